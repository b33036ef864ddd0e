using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.Controls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;
using ixteLio;
using lorvoRo;

namespace ecCustDlg
{
	public partial class TCustomSyntDlg : TForm
	{
		public TListBox FormatList;

		public TLabel Label1;

		public TButton Button2;

		public TButton Button3;

		public TFontDialog FontDialog;

		public TSyntaxMemo SyntaxMemo1;

		public ecsnStyleEdit.TSyntStyleFrame SyntStyleFrame1;

		public void LBClick(object Sender)
		{
			// An ItemIndex of -1 means nothing is selected, and a null style clears the style
			// frame.
			if (FormatList.ItemIndex >= 0)
				SyntStyleFrame1.Style = FormatList.Items.get_Objects(FormatList.ItemIndex) as TSyntaxFormat;
			else
				SyntStyleFrame1.Style = null;
		}

		public void SyntaxMemo1MouseDown(object Sender, TMouseButton Button, Borland.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			TSyntaxMemo memo = SyntaxMemo1;
			// Turns the click into a format in three steps: mouse point to caret, caret to string
			// position, then the format at that position. A null format means the text under the
			// click has no style, and the list is left as it is.
			TSyntaxFormat format = memo.FormatAtPos(memo.CaretPosToStrPos(memo.MouseToCaret(X, Y)));
			if (format != null)
			{
				int index = FormatList.Items.IndexOfObject(format);
				// A format that is not in the list leaves the current selection unchanged.
				if (index != -1)
				{
					FormatList.ItemIndex = index;
					// Setting ItemIndex in code does not run the click handler, so LBClick is
					// called here to keep the style frame in step with the list.
					LBClick(FormatList);
				}
			}
			// Abort raises the silent EAbort exception. This stops the mouse-down from being
			// handled any further after the style has been picked from the sample text.
			Borland.Vcl.SysUtils.Unit.Abort();
		}

		public void FormShow(object Sender)
		{
			ecPropManager.Unit.LocalizeObject(this);
			SyntStyleFrame1.DisableStyle = true;
			SyntaxMemo1.Lines.Assign(FSynt.SampleText);
			for (int i = 0; i < FSynt.Formats.Count; i++)
			{
				// Each list entry holds the format object itself, so IndexOfObject in the mouse
				// handler can map a format back to its row.
				FormatList.Items.AddObject(FSynt.Formats[i].DisplayName, FSynt.Formats[i]);
			}
			// Selects the first format only when there is one.
			if (FormatList.Items.Count > 0)
				FormatList.ItemIndex = 0;
			// Called even for an empty list, so the frame then gets a null style.
			LBClick(FormatList);
		}

		static TCustomSyntDlg()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TCustomSyntDlg(Component AOwner) : base(AOwner)
		{
			CreateSynt();
		}


		public TCustomSyntDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(FormCreateOptions))] FormCreateOptions b) : base(AOwner, Dummy, b)
		{
			CreateSynt();
		}

		/// <summary>
		/// The working copy belongs to the dialog and is freed with it; the sample memo shows its
		/// highlighting, so a click there finds the style under the mouse.
		/// </summary>
		internal void CreateSynt()
		{
			FSynt = new TSyntAnalyzer(this);
			if (SyntaxMemo1 != null)
				SyntaxMemo1.SyntaxAnalyzer = FSynt;
		}

		/// <summary>
		/// The dialog's working copy of the analyzer: CustomizeHighlightingStyles assigns the
		/// caller's analyzer into it and copies it back only on OK.
		/// </summary>
		internal TSyntAnalyzer FSynt;
	}
}
