using System.ComponentModel;
using Borland.Vcl.ActnList;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;
using ecSpell;

namespace ecDictDlg
{
	/// <summary>
	/// Dialog listing the word lists of a dictionary: a ticked list is searched, a file is added
	/// as a new list, and a list that is not the skipped or user's one can be deleted. Each change
	/// goes to the dictionary at once.
	/// </summary>
	public class TDictionariesDlg : TForm
	{
		internal TecDictionary FDictionary;
		public TToolBar ToolBar1;
		public TToolButton ToolButton1;
		public TToolButton ToolButton2;
		public TListView LV;
		public TButton Button1;
		public TActionList ActionList1;
		public TAction actAdd;
		public TAction actDelete;
		public TImageList ImageList1;
		public TOpenDialog OpenDialog1;

		public TDictionariesDlg(Component AOwner)
			: base(AOwner)
		{
		}

		public TecDictionary Dictionary
		{
			get { return FDictionary; }
			set { FDictionary = value; }
		}

		/// <summary>
		/// One row a word list, in search order: its title, ticked when active, then its language
		/// and file.
		/// </summary>
		internal void FillList()
		{
			int Sel = LV.ItemIndex;
			LV.Items.Clear();
			if (FDictionary == null) return;
			for (int i = 0; i < FDictionary.Count; i++)
			{
				TListItem Item = LV.Items.Add();
				Item.Data = FDictionary[i];
				Item.Caption = FDictionary[i].Title;
				Item.SubItems.Add(FDictionary[i].Language);
				Item.SubItems.Add(FDictionary[i].FileName);
				Item.Checked = FDictionary[i].Active;
			}
			LV.ItemIndex = System.Math.Min(Sel, LV.Items.Count - 1);
		}

		internal TecDictionaryWords SelectedWords()
		{
			return LV.Selected == null ? null : LV.Selected.Data as TecDictionaryWords;
		}

		public void FormShow(object Sender)
		{
			FillList();
		}

		public void LVChange(object Sender, TListItem Item, TItemChange Change)
		{
			if (Change == TItemChange.ctState && Item.Data is TecDictionaryWords)
				((TecDictionaryWords)Item.Data).Active = Item.Checked;
		}

		/// <summary>
		/// The picked file becomes a new word list titled by its name.
		/// </summary>
		public void actAddExecute(object Sender)
		{
			if (OpenDialog1.Execute())
			{
				FDictionary.Add(Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(OpenDialog1.FileName), ""), OpenDialog1.FileName);
				FillList();
				LV.ItemIndex = LV.Items.Count - 1;
			}
		}

		public void actDeleteExecute(object Sender)
		{
			SelectedWords().Free();
			FillList();
		}

		public void actDeleteUpdate(object Sender)
		{
			actDelete.Enabled = FDictionary != null && FDictionary.CanDelete(SelectedWords());
		}
	}
}
