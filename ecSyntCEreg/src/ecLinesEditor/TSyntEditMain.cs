/*
 * Hosts a syntax memo editor with a status bar, file dialogs and bookmark menus. Caret moves and
 * edits refresh the status bar panels. Opening goes through OpenFile, which loads the memo and
 * records the path in FFileName. New clears that path. Save As offers the path in its dialog and
 * replaces it once a save completes. Bookmark menu items pass their Tag as the bookmark number to
 * the memo. Before the popup menu shows, each item is checked if its bookmark is set.
 */
using Borland.Delphi;
using Borland.Vcl;
using ecActns;
using ecStylesCombo;
using ixteLio;
using ecSyntDlg;
using lorvoRo;
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using System.Runtime.InteropServices;

namespace ecLinesEditor
{
	[TUnitNameAttribute("ecLinesEditor")]
	public class TSyntEditMain : TForm
	{

		#region Implements TSyntEditMain

		public TSyntaxMemo SyntaxMemo1;
		public TActionList ActionList1;
		/// <summary>
		/// Panel 0 shows the caret position, panel 1 the modified flag and panel 2 insert or
		/// overwrite mode.
		/// </summary>
		public TStatusBar SB;
		public TSyntFindDialog SyntFindDialog1;
		public TAction actOpen;
		public TOpenDialog OD;
		public TSaveDialog SD;
		public TToolBar ToolBar1;
		public TToolButton ToolButton1;
		public TToolButton ToolButton2;
		public TToolButton ToolButton3;
		public TToolButton ToolButton4;
		public TToolButton ToolButton5;
		public TToolButton ToolButton6;
		public TToolButton ToolButton7;
		public TToolButton ToolButton8;
		public TToolButton ToolButton9;
		public TToolButton ToolButton10;
		public TToolButton ToolButton11;
		public TToolButton ToolButton12;
		public TToolButton ToolButton13;
		public TToolButton ToolButton14;
		public TToolButton ToolButton15;
		public TSyntReplaceDialog SyntReplaceDialog1;
		public TToolButton ToolButton16;
		public TMainMenu MainMenu1;
		public TAction actNewFile;
		public TAction actSaveAs;
		public TMenuItem File1;
		public TMenuItem Edit1;
		public TMenuItem New1;
		public TMenuItem Open1;
		public TMenuItem Saveas1;
		public TMenuItem Copy1;
		public TMenuItem Cut1;
		public TMenuItem Paste1;
		public TMenuItem Delete1;
		public TMenuItem N2;
		public TMenuItem N3;
		public TMenuItem Undo1;
		public TMenuItem Redo1;
		public TMenuItem Findnext1;
		public TMenuItem Replace1;
		public TMenuItem Options1;
		public TMenuItem N4;
		public TMenuItem SelectAll1;
		public TPopupMenu PopupMenu1;
		public TMenuItem Copy2;
		public TMenuItem Cut2;
		public TMenuItem Paste2;
		public TMenuItem Delete2;
		public TMenuItem N7;
		public TMenuItem ogglebookmarks1;
		public TMenuItem Gotobookmarks1;
		/// <summary>
		/// The popup handler finds these items by the name pattern "Bookmark" + digit + "1" for
		/// toggle items or "2" for goto items, so renaming them breaks the checkmarks.
		/// </summary>
		public TMenuItem Bookmark01;
		public TMenuItem Bookmark11;
		public TMenuItem Bookmark21;
		public TMenuItem Bookmark31;
		public TMenuItem Bookmark41;
		public TMenuItem Bookmark51;
		public TMenuItem Bookmark61;
		public TMenuItem Bookmark71;
		public TMenuItem Bookmark81;
		public TMenuItem Bookmark91;
		public TMenuItem Bookmark02;
		public TMenuItem Bookmark12;
		public TMenuItem Bookmark22;
		public TMenuItem Bookmark32;
		public TMenuItem Bookmark42;
		public TMenuItem Bookmark52;
		public TMenuItem Bookmark62;
		public TMenuItem Bookmark72;
		public TMenuItem Bookmark82;
		public TMenuItem Bookmark92;
		public TToolButton ToolButton17;
		public TMenuItem SyntaxHighlignting2;
		public TMenuItem View1;
		public TMenuItem FullExpand1;
		public TMenuItem FullCollapse1;
		public TEditPaste EditPaste1;
		public TEditSelectAll EditSelectAll1;
		public TEditUndo EditUndo1;
		public TEditDelete EditDelete1;
		public TMenuItem actShowNonPrinted1;
		public TEditCopy EditCopy1;
		public TEditCut EditCut1;
		public TMenuItem N10;
		public TToolButton ToolButton19;
		public TToolButton ToolButton20;
		public TToolButton ToolButton21;
		public TImageList ImageList1;
		public TMenuItem KeyMapping1;
		public TMenuItem Action11;
		public TecCommandAction ecCommandRedo;
		public TecCommandAction ecCommandAction1;
		public TecCommandAction ecCommandAction2;
		public TecFullCollapse ecFullCollapse1;
		public TecFullExpand ecFullExpand1;
		public TecCommandAction ecCommandAction3;
		public TMenuItem CollapseSelection1;
		public TecSearch ecSearch1;
		public TecSearchAgain ecSearchAgain1;
		public TecReplace ecReplace1;
		public TToolButton ToolButton24;
		public TToolButton ToolButton25;
		public TToolButton ToolButton26;
		public TToolButton ToolButton27;
		public TToolButton ToolButton28;
		public TToolButton ToolButton29;
		public TToolButton ToolButton30;
		public TToolButton ToolButton31;
		public TMenuItem Userstyles1;
		public TecUserRangeDelete ecUserRangeDelete1;
		public TecUserRangeCollapsable ecUserRangeCollapsable1;
		public TecUserRangeTopLine ecUserRangeTopLine1;
		public TecUserRangeBottomLine ecUserRangeBottomLine1;
		public TecUserRangeLineHighlight ecUserRangeLineHighlight1;
		public TMenuItem Userranges1;
		public TMenuItem Makecollapsible1;
		public TMenuItem Rangetopline1;
		public TMenuItem Rangebottomline1;
		public TMenuItem Highlightlines1;
		public TMenuItem Deleterange1;
		public TMenuItem N1;
		public TPanel Panel1;
		public TButton Button1;
		public TButton Button2;
		public TecToggleNonPrinted ecToggleNonPrinted1;
		public TecToggleWordWrap ecToggleWordWrap1;
		public TMenuItem Wordwrap1;
		public TToolButton ToolButton18;
		public TecCustomizeLexerPropertiesAction ecCustomizeLexerPropertiesAction1;
		public TecCustomizeUserStylesAction ecCustomizeUserStylesAction1;
		public TecCustomizeKeyMappingAction ecCustomizeKeyMappingAction1;
		public TUserStylesCombo UserStylesCombo1;

		public void SyntaxMemo1CaretPosChanged(object Sender)
		{
			// The position is formatted X first, then Y, with two leading spaces; X=4, Y=12 gives
			// "  4: 12".
			TPoint tmp = SyntaxMemo1.CaretPos;
			SB.Panels[0].Text = "  " + SysUtils.Format("%d: %d", new object[] { tmp.X, tmp.Y });
		}

		public void SyntaxMemo1Change(object Sender)
		{
			// Both panels are rewritten from the memo's current state on every change rather than
			// toggled, so they cannot drift out of step.
			if (SyntaxMemo1.Modified)
				SB.Panels[1].Text = "Modified";
			else
				SB.Panels[1].Text = "";
			if (SyntaxMemo1.ReplaceMode)
				SB.Panels[2].Text = "Overwrite";
			else
				SB.Panels[2].Text = "Insert";
		}

		public void actOpenExecute(object Sender)
		{
			// A cancelled dialog loads nothing and leaves FFileName as it was.
			if (OD.Execute())
				OpenFile(OD.FileName);
		}

		public void actNewFileExecute(object Sender)
		{
			SyntaxMemo1.Lines.Clear();
			// Modified is reset after the lines are cleared, so the new empty buffer counts as
			// unchanged. The empty FFileName means the next Save As offers no name.
			SyntaxMemo1.Modified = false;
			FFileName = "";
		}

		public void actSaveAsExecute(object Sender)
		{
			// The dialog starts with the current path, or with no name after New.
			SD.FileName = FFileName;
			if (SD.Execute())
			{
				SyntaxMemo1.SaveToFile(SD.FileName);
				// FFileName changes only after SaveToFile returns, so a save that throws keeps the
				// previous path.
				FFileName = SD.FileName;
			}
		}

		public void Bookmark91Click(object Sender)
		{
			// One handler serves all toggle items. The sender's Tag picks which of the memo's
			// bookmarks to toggle.
			SyntaxMemo1.ToggleBookmark(Convert.ToInt32(TComponentHelper.get_Tag((Component)Sender)));
		}

		public void Bookmark92Click(object Sender)
		{
			// This is the goto counterpart of the toggle handler and reads the bookmark number
			// from the sender's Tag in the same way.
			SyntaxMemo1.GotoBookmark(Convert.ToInt32(TComponentHelper.get_Tag((Component)Sender)));
		}

		public void PopupMenu1Popup(object Sender)
		{
			int i, j;
			// i runs over bookmarks 0 to 9 and j over the two menus; i=3, j=2 builds "Bookmark32".
			// A result of -1 from get_Bookmarks means that bookmark is not set.
			for (i = 0; i <= 9; i++)
			{
				for (j = 1; j <= 2; j++)
					((TMenuItem)FindComponent("Bookmark" + SysUtils.IntToStr(i) + SysUtils.IntToStr(j))).Checked = !(SyntaxMemo1.get_Bookmarks(i) == -1);
			}
		}

		public void SyntaxMemo1SetBookmark(object Snder, lorvoRo.TBookmark Bookmark, ref bool Accept)
		{
			// Only bookmarks 0 to 9 get an image and hint. Others pass through unchanged, and
			// Accept is never altered. Bookmark 4 gets image 13 + 4 = 17 and hint "Bookmark 4".
			if (Bookmark.BmIndex >= 0 && Bookmark.BmIndex < 10)
			{
				Bookmark.ImageIndex = 13 + Bookmark.BmIndex;
				Bookmark.Hint = "Bookmark " + SysUtils.IntToStr(Bookmark.BmIndex);
			}
		}

		/// <summary>
		/// Holds the path of the current file, or "" after New. It is shared by OpenFile,
		/// actNewFileExecute and actSaveAsExecute.
		/// </summary>
		internal string FFileName;

		/// <summary>
		/// Loads the file and remembers its name in FFileName, so Save As offers that name.
		/// </summary>
		internal void OpenFile(string AFileName)
		{
			// The name is stored after the load, so a load that throws keeps the old name. The
			// caption is set to fixed text, not to the file name.
			SyntaxMemo1.LoadFromFile(AFileName);
			FFileName = AFileName;
			this.Caption = "ValteVel syntax editor";
		}
		#endregion

		#region Support code

		static TSyntEditMain()
		{
			// Runs the unit class's static constructor first, so unit-level initialization happens
			// before this form type is used.
			RuntimeHelpers.RunClassConstructor(typeof(ecLinesEditor.Units.ecLinesEditor).TypeHandle);
		}

		public TSyntEditMain(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// This alternate constructor forwards all its arguments unchanged to the base form
		/// constructor.
		/// </summary>
		[TIdentifierAttribute("CreateNew")]
		public TSyntEditMain(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In(), DefaultParameterValue(default(TCustomForm.__n42ae3995bb5a27f8201ec102))] TCustomForm.__n42ae3995bb5a27f8201ec102 AUnused) : base(AOwner, Dummy, AUnused)
		{
		}

		#endregion

	}
}
