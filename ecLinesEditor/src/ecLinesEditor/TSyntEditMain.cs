/*
 * Runs a syntax-highlighting text editor window, where menu and toolbar actions open, create and
 * save files through the memo while memo events keep the status bar current. FFileName is the
 * state these handlers share: OpenFile and Save As set it, New clears it, and Save As offers it as
 * the default name. Bookmark menu items carry their bookmark index in their Tag. The popup handler
 * checks the items whose bookmark is set, and the set-bookmark event gives indices 0 to 9 a gutter
 * image and a hint.
 */
namespace ecLinesEditor {
using System;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.Windows;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Buttons;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Dialogs;
using lorvoRo;
using ecSyntDlg;
using Borland.Vcl.ActnList;
using ecActns;
using Borland.Vcl.Menus;
using Borland.Vcl.ImgList;
using ecStylesCombo;
using Borland.Vcl.StdActns;

public class TSyntEditMain : TForm {

	public TSyntEditMain(Component AOwner) 
		: base(AOwner)
	{
	}

	public TSyntEditMain(Component AOwner, int Dummy) 
		: base(AOwner, Dummy)
	{
	}
    public TSyntaxMemo SyntaxMemo1;
    public TActionList ActionList1;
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
	
	/// <summary>
	/// Panel 0 shows the caret column and line after two leading spaces, so a caret at X 5, Y 12
	/// shows "  5: 12".
	/// </summary>
	public void SyntaxMemo1CaretPosChanged(Object Sender) {
		SB.Panels[0].Text = $"  {SyntaxMemo1.CaretPos.X}: {SyntaxMemo1.CaretPos.Y}";
	}

	/// <summary>
	/// Panel 1 reports unsaved changes and panel 2 the typing mode, and both are refreshed on every
	/// text change; this assumes SB defines at least three panels.
	/// </summary>
	public void SyntaxMemo1Change(Object Sender) {
		if (SyntaxMemo1.Modified)
      SB.Panels[1].Text = "Modified";
    else
      SB.Panels[1].Text = "";
    if (SyntaxMemo1.ReplaceMode)
      SB.Panels[2].Text = "Overwrite";
    else
      SB.Panels[2].Text = "Insert";
	}

	/// <summary>
	/// Loading goes through OpenFile, which sets FFileName, so Save As after opening offers the
	/// opened file's name.
	/// </summary>
	public void actOpenExecute(Object Sender) {
		if (OD.Execute())
    OpenFile(OD.FileName);
	}

	/// <summary>
	/// Modified is reset after clearing so the empty document counts as unchanged, and FFileName is
	/// emptied so the next Save As starts with no suggested name.
	/// </summary>
	public void actNewFileExecute(Object Sender) {
		SyntaxMemo1.Lines.Clear();
    SyntaxMemo1.Modified = false;
    FFileName = "";
	}

	public void actSaveAsExecute(Object Sender) {
		// The dialog is pre-filled with the current name. FFileName changes only after the user
		// confirms and the save call returns, so a cancelled dialog keeps the old name.
		SD.FileName = FFileName;
    if (SD.Execute())
    {
      SyntaxMemo1.SaveToFile(SD.FileName);
      FFileName = SD.FileName;
    }
	}

	/// <summary>
	/// The bookmark index comes from the clicked item's Tag, not from the handler's name, so any
	/// menu item whose Tag holds an index can share this handler; Sender must be a Component.
	/// </summary>
	public void Bookmark91Click(Object Sender) {
    SyntaxMemo1.ToggleBookmark(Borland.Vcl.Variants.VariantHelper.op_Implicit(TComponentHelper.get_Tag((Component)Sender)));
	}

	/// <summary>
	/// Uses the same Tag convention as the toggle handler, but passes the index to GotoBookmark
	/// instead of toggling it.
	/// </summary>
	public void Bookmark92Click(Object Sender) {
    SyntaxMemo1.GotoBookmark(Borland.Vcl.Variants.VariantHelper.op_Implicit(TComponentHelper.get_Tag((Component)Sender)));
	}

	/// <summary>
	/// Each item name is built from the bookmark index i and the suffix j, so i = 3, j = 2 gives
	/// "Bookmark32". Both items for a bookmark are checked when get_Bookmarks(i) is not -1. The
	/// cast relies on all twenty names from Bookmark01 to Bookmark92 naming TMenuItem components on
	/// this form.
	/// </summary>
	public void PopupMenu1Popup(Object Sender) {
    for (int i = 0 ; i <= 9 ; i++)
      for (int j = 1 ; j <= 2 ; j++)
        ((TMenuItem)FindComponent("Bookmark" + Borland.Vcl.SysUtils.Unit.IntToStr(i) + Borland.Vcl.SysUtils.Unit.IntToStr(j))).Checked = 
          SyntaxMemo1.get_Bookmarks(i) != - 1;
	}

	/// <summary>
	/// Only indices 0 to 9 get an image and a hint, so index 4 gets image 13 + 4 = 17 and the hint
	/// "Bookmark 4". Other indices keep their defaults, and Accept is left as passed in.
	/// </summary>
	public void SyntaxMemo1SetBookmark(Object Snder, TBookmark Bookmark, ref bool Accept) {
		if ((Bookmark.BmIndex >= 0) && (Bookmark.BmIndex < 10))
	    {
	      Bookmark.ImageIndex = 13 + Bookmark.BmIndex;
	      Bookmark.Hint = "Bookmark " + Borland.Vcl.SysUtils.Unit.IntToStr(Bookmark.BmIndex);
	    }
	}
	/// <summary>
	/// Loads a file into the memo, remembers its name in FFileName and sets the window caption.
	/// </summary>
	internal void OpenFile(String AFileName) {
		// The file is loaded before FFileName is touched, so a load that throws leaves the
		// previous name in place; the caption is a fixed text, not the file name.
		SyntaxMemo1.LoadFromFile(AFileName);
    FFileName = AFileName;
    Caption = "ValteVel syntax editor";
	}
	/// <summary>
	/// Holds the current document path, which is empty after New; only Save As reads it, as the
	/// dialog's default name.
	/// </summary>
	internal String FFileName;
}
}
