/*
 * Runs a modal lexer-library dialog and starts its dependencies. The static constructor runs the
 * framework, ixteLio, Clipbrd and ecPropManager constructors in the listed order.
 * CustomizeLexerLib builds a TLexerLibraryDlg, hands it the caller's TSyntaxManager, shows it
 * modally and frees it whatever the outcome.
 */
namespace ecLexLibDlg 
{
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Messages = Borland.Vcl.Messages;
using SysUtils = Borland.Vcl.SysUtils;
using Classes = Borland.Vcl.Classes;
using Variants = Borland.Vcl.Variants;
using Contnrs = Borland.Vcl.Contnrs;
using Graphics = Borland.Vcl.Graphics;
using Controls = Borland.Vcl.Controls;
using Forms = Borland.Vcl.Forms;
using Dialogs = Borland.Vcl.Dialogs;
using ComCtrls = Borland.Vcl.ComCtrls;
using StdCtrls = Borland.Vcl.StdCtrls;
using Buttons = Borland.Vcl.Buttons;
using ActnList = Borland.Vcl.ActnList;
using ImgList = Borland.Vcl.ImgList;
using ToolWin = Borland.Vcl.ToolWin;
using ixteLio = ixteLio;
using Clipbrd = Borland.Vcl.Clipbrd;
using ecPropManager = ecPropManager;

public class Unit
{
  /// <summary>
  /// Runs once, before CustomizeLexerLib or Initialize can be reached. As a result, ixteLio is
  /// started before any TSyntaxManager passed in is used by the dialog.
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
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ComCtrls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Buttons.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ActnList.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ImgList.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ToolWin.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Clipbrd.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Unit).TypeHandle);
    Initialize();
  }

  /// <summary>
  /// Returns true whenever ShowModal returns, whatever button closed the dialog. An exception from
  /// the dialog propagates to the caller after the form is freed.
  /// </summary>
  public static bool CustomizeLexerLib(ixteLio.TSyntaxManager LexerLib)
  {
    // The form is created with a null owner, so nothing else frees it. The finally block is the
    // only place it is released.
    TLexerLibraryDlg AForm = new TLexerLibraryDlg(null);
    try
    {
      // The field is set before ShowModal, so the dialog already holds the library when it first
      // shows. No copy is taken here, and the caller's object is the one the dialog sees.
      AForm.FLexLib = LexerLib;
      AForm.ShowModal();
      return true;
    }
    finally
    {AForm.Free();}
  }

  /// <summary>
  /// An empty hook, called at the end of the static constructor.
  /// </summary>
  public static void Initialize()
  {
  }
}
}
