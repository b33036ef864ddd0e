/*
 * Supports a memo for writing component property references. Auto-completion offers the named
 * components owned by FRoot, or the non-method properties of the object that the dotted path
 * before the caret resolves to through ecPropManager.ExtractObject. A block rule accepts a tag
 * only at column 0 and only when FRoot owns a component with that name. Both handlers share FRoot
 * and FTempl, which are assigned from outside this class.
 */
namespace ecPropListDlg {
using System;
using System.ComponentModel;
using System.Reflection;
using Borland.Vcl;
using Borland.Vcl.Types;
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
using Borland.Vcl.ImgList;
using Borland.Vcl.ActnList;
using selnoRo;
using lorvoRo;
using ixteLio;
using Borland.Vcl.TypInfo;
using ecPropManager;
using ecActns;
using Borland.Vcl.Dialogs;

public class TPropsListDlg : TForm {

	public TPropsListDlg(Component AOwner) 
		: base(AOwner)
	{
	}

	public TPropsListDlg(Component AOwner, int Dummy) 
		: base(AOwner, Dummy)
	{
	}
	/// <summary>
	/// Holds the root whose owned components form the top level of completion and block matching;
	/// while it is null, the block check rejects every block.
	/// </summary>
	internal Component FRoot;
	internal Object FTempl;
	public TToolBar ToolBar1;
	public TSyntaxMemo SyntaxMemo1;
	public TActionList ActionList1;
	public TImageList ImageList1;
	public TToolButton ToolButton1;
	public TToolButton ToolButton2;
	public TAutoCompletePopup AutoCompletePopup1;
	public TSyntStyles SyntStyles1;
	public TecCut ecCut1;
	public TecCopy ecCopy1;
	public TecPaste ecPaste1;
	public TecClear ecClear1;
	public TecUndo ecUndo1;
	public TecRedo ecRedo1;
	public TecToggleWordWrap ecToggleWordWrap1;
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
	public TPanel Panel1;
	public TButton Button1;
	public TButton Button2;
	public TSyntAnalyzer SyntAnalyzer1;
	public TAction actOpen;
	public TAction actSave;
	public TSaveDialog SaveDialog1;
	public TOpenDialog OpenDialog1;
	public void AutoCompletePopup1GetAutoCompleteList(Object Sender, TPoint Pos, TStrings List, TStrings Display) {
    Component cmp;
    int i;
    String sRow, arr;
    Object o;

    if (SyntaxMemo1.Lines.Count == 0)
      sRow = "";
    else
      sRow = ((TStrings)SyntaxMemo1.Lines)[Pos.Y] ?? "";
    // Takes the text left of the caret, clamping Pos.X to the row length, then trims it and drops
    // one trailing dot. On the row "Form1.Button1." with the caret at 14, this yields
    // "Form1.Button1".
    arr = Borland.Vcl.SysUtils.Unit.Trim(sRow.Substring(0, Math.Max(0, Math.Min(Pos.X, sRow.Length)))) ?? "";
    if (arr.Length > 0)
    if (arr[arr.Length - 1] == '.') arr = arr.Remove(arr.Length - 1, 1);

    //populate list of root components
    if (arr == "")
    {
      // Only components with a non-empty Name are offered, and the display text wraps the name and
      // the type in style markers.
      for (i = 0 ; i <= TComponentHelper.get_ComponentCount(FRoot) - 1 ; i++)
      {
        cmp = TComponentHelper.get_Components(FRoot, i);
        if (!String.IsNullOrEmpty(TComponentHelper.get_Name(cmp)))
        {
          List.Add(TComponentHelper.get_Name(cmp));
          Display.Add(@"\s2\" + TComponentHelper.get_Name(cmp) + @"\s3\: " + cmp.GetType().Name);
        }
      }
    }

    // Runs even for an empty path. Properties are listed only when an object comes back and
    // ExtractObject has consumed the whole path, leaving arr empty.
    o = ecPropManager.Unit.ExtractObject(FTempl, FRoot, ref arr, false);

    if (o != null) 
      if (String.IsNullOrEmpty(arr))
      {
        MemberInfo[] props = Borland.Vcl.TypInfo.Unit.GetPropList(o);
        if (props != null)
          foreach (MemberInfo prop in props)
            if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(prop)) != TTypeKind.tkMethod)
            {
              List.Add(prop.Name);
              Display.Add(@"\s1\" + prop.Name + @"\s3\: " + TPropInfoHelper.PropType(prop).Name);
            }
      }
	}

	public void SyntAnalyzer1BlockRules0BlockCheck(Object Sender, TClientSyntAnalyzer Client, String Text, ref int RefIdx, ref bool Accept) {
    // Accept stays true only if it was already true, the tag starts at column 0 and FRoot owns a
    // component named by the tag's text. A tag "Button1" at column 4 is rejected.
    if (Accept && (Client.get_TagPos(RefIdx).X == 0) && (FRoot != null) && 
      (TComponentHelper.FindComponent(FRoot, Client.get_TagStr(RefIdx)) != null))
      Accept = true;
    else
      Accept = false;
	}

	public void actOpenExecute(Object Sender) {
		if (OpenDialog1.Execute()) 
      SyntaxMemo1.LoadFromFile(OpenDialog1.FileName);
	}

	public void actSaveExecute(Object Sender) {
		if (SaveDialog1.Execute()) 
      SyntaxMemo1.SaveToFile(SaveDialog1.FileName);
	}
}
}
