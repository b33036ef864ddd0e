/*
 * Opens the lexer-editing dialog on a working copy and starts the units it needs. CustomizeLexer
 * loads the given TSyntAnalyzer into the form's FSynt and keeps a reference to the original in
 * FEditSynt. It shows the form modally and writes FSynt back into the analyzer only when the user
 * confirms. The static constructor starts more units than any other here, including ecsnColEdit,
 * ecsnCodeTempl and ecCodeTemplDlg, before calling the empty Initialize.
 */
namespace ecSyntLexFm 
{
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Messages = Borland.Vcl.Messages;
using SysUtils = Borland.Vcl.SysUtils;
using Classes = Borland.Vcl.Classes;
using Variants = Borland.Vcl.Variants;
using ImgList = Borland.Vcl.ImgList;
using Windows = Borland.Vcl.Windows;
using Types = Borland.Vcl.Types;
using Contnrs = Borland.Vcl.Contnrs;
using Graphics = Borland.Vcl.Graphics;
using Controls = Borland.Vcl.Controls;
using Forms = Borland.Vcl.Forms;
using Dialogs = Borland.Vcl.Dialogs;
using Buttons = Borland.Vcl.Buttons;
using StdCtrls = Borland.Vcl.StdCtrls;
using ixteLio = ixteLio;
using ComCtrls = Borland.Vcl.ComCtrls;
using ExtCtrls = Borland.Vcl.ExtCtrls;
using lorvoRo = lorvoRo;
using ecsnColEdit = ecsnColEdit;
using ecsnStyleEdit = ecsnStyleEdit;
using evriLin = evriLin;
using selnoRo = selnoRo;
using ecSyntGramma = ecSyntGramma;
using ecsnCodeTempl = ecsnCodeTempl;
using ecCodeTemplDlg = ecCodeTemplDlg;
using ecPropManager = ecPropManager;

public class Unit
{
  /// <summary>
  /// An internal flag shared across the assembly. It starts as false, and no shown method reads or
  /// writes it.
  /// </summary>
  internal static bool Toke_Rule = false;

  /// <summary>
  /// Returns true after an OK result and false for any other modal result. The form is freed in
  /// both cases.
  /// </summary>
  public static bool CustomizeLexer(ixteLio.TSyntAnalyzer SyntAnal)
  {
    TSyntLexerDlg AForm = new TSyntLexerDlg(null);
    try
    {
      // FSynt receives a copy of the analyzer's settings through Assign, so edits in the dialog go
      // to FSynt rather than straight to SyntAnal.
      AForm.FSynt.Assign(SyntAnal);
      // Keeps the caller's analyzer itself next to the working copy, so the dialog can reach the
      // object being edited.
      AForm.FEditSynt = SyntAnal;
      if(AForm.ShowModal()==Controls.Unit.mrOk)
      {
        // Copying back happens only for mrOk. After a cancel, this method does not write FSynt
        // into SyntAnal.
        SyntAnal.Assign(AForm.FSynt);
        return true;
      }
      return false;
    }
    finally
    {AForm.Free();}
  }

  /// <summary>
  /// The class constructor runs once. ecsnColEdit's own constructor starts this unit again. On the
  /// same thread the runtime does not rerun a class constructor that is already in progress, so
  /// that call returns at once and the two units do not start each other endlessly.
  /// </summary>
  static Unit()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ComCtrls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ecsnColEdit.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Buttons.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ecsnStyleEdit.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ecsnCodeTempl.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ImgList.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(selnoRo.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ecSyntGramma.Unit).TypeHandle);
    // ecCodeTemplDlg is started after ecsnCodeTempl, which starts it as well, so this call
    // normally finds it already done.
    RuntimeHelpers.RunClassConstructor(typeof(ecCodeTemplDlg.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(evriLin.Unit).TypeHandle);
    Initialize();
  }

  /// <summary>
  /// Sets the control's Enabled property to En. A null control raises on the property access.
  /// </summary>
  internal static void EnableEdit(Controls.TControl Edit, bool En)
  {
      Edit.Enabled = En;
  }

  /// <summary>
  /// An empty hook, called last by the static constructor.
  /// </summary>
  public static void Initialize()
  {
  }
}
}
