using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;
using ecCodeTemplDlg;
using ixteLio;
using lorvoRo;

namespace ecsnCodeTempl
{
	/// <summary>
	/// Frame editing a list of code templates. ListBox1 lists them by name, SyntaxMemo2 shows and
	/// edits the code of the chosen one; its owner may give it an analyzer so the code is
	/// highlighted. AddBtn asks the name and description of a new template, DeleteBtn removes the
	/// chosen one.
	/// </summary>
	public partial class TSyntCodeTemplFrame : TFrame
	{
		public TListBox ListBox1;
		public TSyntaxMemo SyntaxMemo2;
		public TButton AddBtn;
		public TButton DeleteBtn;

		internal TCodeTemplates FTemplates;
		// set while the chosen template's code is shown, so showing it does not write it back
		private bool FShowing;

		internal void SetTemplates([In] TCodeTemplates Value)
		{
			FTemplates = Value;
			FillList(0);
		}

		/// <summary>
		/// Lists the templates by name and chooses the one at Index (the last one when Index is past
		/// the end).
		/// </summary>
		internal void FillList(int Index)
		{
			ListBox1.Items.Clear();
			for (int i = 0; i < FTemplates.Count; i++)
				ListBox1.Items.Add(FTemplates[i].Name);
			ListBox1.ItemIndex = Math.Min(Index, ListBox1.Items.Count - 1);
			ListBox1Click(ListBox1);
		}

		public void ListBox1Click(object Sender)
		{
			FShowing = true;
			try
			{
				if (ListBox1.ItemIndex >= 0)
					SyntaxMemo2.Lines.Assign(FTemplates[ListBox1.ItemIndex].Code);
				else
					SyntaxMemo2.Lines.Clear();
			}
			finally
			{
				FShowing = false;
			}
			SyntaxMemo2.ReadOnly = ListBox1.ItemIndex < 0;
		}

		public void SyntaxMemo2Change(object Sender)
		{
			if (ListBox1.ItemIndex >= 0 && !FShowing)
				FTemplates[ListBox1.ItemIndex].Code = SyntaxMemo2.Lines;
		}

		/// <summary>
		/// A template is found by its name, so an empty name or the name of another template is
		/// refused.
		/// </summary>
		public void AddBtnClick(object Sender)
		{
			TAddTemplateDlg dlg = new TAddTemplateDlg(null);
			try
			{
				if (dlg.ShowModal() == Borland.Vcl.Controls.Unit.mrOk)
				{
					if (dlg.Edit1.Text == "" || FTemplates.FindTemplate(dlg.Edit1.Text) != null)
						throw new Exception("Template name \"" + dlg.Edit1.Text + "\" is empty or used");
					TCodeTemplate t = FTemplates.Add();
					t.Name = dlg.Edit1.Text;
					t.Description = dlg.Edit2.Text;
					FillList(FTemplates.Count - 1);
				}
			}
			finally
			{
				dlg.Free();
			}
		}

		public void DeleteBtnClick(object Sender)
		{
			if (ListBox1.ItemIndex >= 0)
			{
				FTemplates.Delete(ListBox1.ItemIndex);
				FillList(ListBox1.ItemIndex);
			}
		}

		static TSyntCodeTemplFrame()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecsnCodeTempl.Unit).TypeHandle);
		}

		public TSyntCodeTemplFrame(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// The edited templates. The frame works on the collection it is given, without a copy.
		/// </summary>
		[Browsable(false)]
		public TCodeTemplates Templates
		{
			get { return FTemplates; }
			set { SetTemplates(value); }
		}
	}
}
