/*
 * Starts the syntax-dialog unit's dependencies in a fixed order, then calls the empty Initialize
 * hook. Its order differs from the other dialog units: Classes, Controls and StdCtrls come first,
 * the editor units follow, and SysUtils, Windows, ExtCtrls and Forms are started near the end.
 */
namespace ecSyntDlg 
{
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Messages = Borland.Vcl.Messages;
using SysUtils = Borland.Vcl.SysUtils;
using Classes = Borland.Vcl.Classes;
using Variants = Borland.Vcl.Variants;
using Windows = Borland.Vcl.Windows;
using StrUtils = Borland.Vcl.StrUtils;
using Contnrs = Borland.Vcl.Contnrs;
using Graphics = Borland.Vcl.Graphics;
using Controls = Borland.Vcl.Controls;
using Forms = Borland.Vcl.Forms;
using Dialogs = Borland.Vcl.Dialogs;
using StdCtrls = Borland.Vcl.StdCtrls;
using ExtCtrls = Borland.Vcl.ExtCtrls;
using evriLin = evriLin;
using ixteLio = ixteLio;
using lorvoRo = lorvoRo;
using ecZRegExpr = ecZRegExpr;
using ecFTextDlg = ecFTextDlg;
using ecFReplDlg = ecFReplDlg;
using ecPropManager = ecPropManager;

public class Unit
{
  /// <summary>
  /// Runs once, on first static access. Units listed later may already have been started by an
  /// earlier dependency, in which case their call here does nothing.
  /// </summary>
  static Unit()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
    // ecFTextDlg, ecZRegExpr, lorvoRo, ixteLio and evriLin are started before ecFReplDlg, and
    // ecFReplDlg itself starts ecFTextDlg. So the text dialog is always ready when the replace
    // dialog starts.
    RuntimeHelpers.RunClassConstructor(typeof(ecFTextDlg.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ecZRegExpr.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(evriLin.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ecFReplDlg.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
    // Forms is last in this list. It may already have been started through ecFTextDlg, which
    // starts it itself.
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
    Initialize();
  }

  public static void Initialize()
  {
  }
}
}
