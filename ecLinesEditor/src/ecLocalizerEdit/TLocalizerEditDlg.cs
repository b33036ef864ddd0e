/*
 * Fills a text memo with lists of localizable properties and lets the user open and save that
 * text. The properties come either from fresh instances of a fixed set of dialog forms or from
 * whatever component FCmpOwner refers to. Both gathering buttons collect into a temporary string
 * list through ecPropManager and then replace the whole memo text with it. FCmpOwner must be
 * assigned by the caller before Button4 does anything.
 */
namespace ecLocalizerEdit {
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
using lorvoRo;
using ixteLio;
using Borland.Vcl.ActnList;
using ecActns;
using Borland.Vcl.ImgList;
using Borland.Vcl.Dialogs;
using ecSyntDlg;
using Borland.Vcl.TypInfo;
using ecPropManager;
using ecAutoReplDlg;
using ecCodeTemplDlg;
using ecCodeTemplListDlg;
using ecCustDlg;
using ecCustEditDlg;
using ecFReplDlg;
using ecFTextDlg;
using ecImpRulesDlg;
using ecKeyMapDlg;
using ecLexLibDlg;
using ecPageSetup;
using ecPreviewFm;
using ecStlDlg;
using ecSyntLexFm;

public class TLocalizerEditDlg : TForm {

	public TLocalizerEditDlg(Component AOwner) 
		: base(AOwner)
	{
	}

	public TLocalizerEditDlg(Component AOwner, int Dummy) 
		: base(AOwner, Dummy)
	{
	}
	public void actOpenExecute(Object Sender) {
		if (OpenDialog1.Execute()) 
      SyntaxMemo1.LoadFromFile(OpenDialog1.FileName);
	}

	public void actSaveExecute(Object Sender) {
		if (SaveDialog1.Execute()) 
        SyntaxMemo1.SaveToFile(SaveDialog1.FileName);
	}

	/// <summary>
	/// Each class is instantiated only long enough to read its properties, and the list follows the
	/// order of these calls. The finally block copies whatever was gathered into the memo even if
	/// one class throws, then frees the list, and the exception still propagates.
	/// </summary>
	public void Button3Click(Object Sender) {
    TStringList st;
    st = new TStringList();
    try
    {
      AddLocalizableProps(st, typeof(TAutoReplDlg));
      AddLocalizableProps(st, typeof(TAddTemplateDlg));
      AddLocalizableProps(st, typeof(TCodeTemplatesDlg));
      AddLocalizableProps(st, typeof(TCustomSyntDlg));
      AddLocalizableProps(st, typeof(TCustSyntMemoDlg));
      AddLocalizableProps(st, typeof(TReplaceTextDlg));
      AddLocalizableProps(st, typeof(TFindTextDlg));
      AddLocalizableProps(st, typeof(TImportRules));
      AddLocalizableProps(st, typeof(TKeyMapDlg));
      AddLocalizableProps(st, typeof(TLexerLibraryDlg));
      AddLocalizableProps(st, typeof(TPageSetupDlg));
      AddLocalizableProps(st, typeof(TSyntPreviewForm));
      AddLocalizableProps(st, typeof(TStylesColEdit));
      AddLocalizableProps(st, typeof(TSyntLexerDlg));
    }
    finally 
    {
      SyntaxMemo1.Lines.Text = st.Text;
      st.Free();
    }
	}

	private static void AddLocalizableProps(TStringList st, Type Cls) {
		// Passing a single null argument selects a one-parameter public constructor, so each
		// listed class needs one that accepts a null reference. The instance is freed even when
		// property collection fails.
		Component tempcmp = (Component)Activator.CreateInstance(Cls, new object[] { null });
    try
    {
      ecPropManager.Unit.AddLocalizableProps(tempcmp, st);
    }
    finally { Borland.Delphi.System.TObjectHelper.Free(tempcmp); }
	}

	/// <summary>
	/// Does nothing when FCmpOwner is null. Otherwise the memo text is replaced, not appended to,
	/// with the properties of that one component.
	/// </summary>
	public void Button4Click(Object Sender) {
    TStringList list;
    if (FCmpOwner != null) 
    {
      list = new TStringList();
      try
      {
        ecPropManager.Unit.AddLocalizableProps(FCmpOwner, list);
      }
      finally 
      {
        SyntaxMemo1.Lines.Text = list.Text;
        list.Free();
      }
    }
	}
	public TPanel Panel1;
	public TButton Button1;
	public TButton Button2;
	public TSyntaxMemo SyntaxMemo1;
	public TSyntAnalyzer SyntAnalyzer1;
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
	public TActionList ActionList1;
	public TecCut ecCut1;
	public TecCopy ecCopy1;
	public TecPaste ecPaste1;
	public TecClear ecClear1;
	public TecUndo ecUndo1;
	public TecRedo ecRedo1;
	public TecToggleWordWrap ecToggleWordWrap1;
	public TAction actOpen;
	public TAction actSave;
	public TImageList ImageList1;
	public TSaveDialog SaveDialog1;
	public TOpenDialog OpenDialog1;
	public TToolButton ToolButton13;
	public TButton Button3;
	public TSyntFindDialog SyntFindDialog1;
	public TSyntReplaceDialog SyntReplaceDialog1;
	public TecSearch ecSearch1;
	public TecReplace ecReplace1;
	public TToolButton ToolButton14;
	public TToolButton ToolButton15;
	public TecToggleNonPrinted ecToggleNonPrinted1;
	public TToolButton ToolButton16;
	public TToolButton ToolButton17;
	/// <summary>
	/// Holds the component whose properties Button4 lists; nothing in this class assigns it.
	/// </summary>
	public Component FCmpOwner;
	public TButton Button4;
}
}
