/*
 * Makes sure the Borland runtime and VCL units this dialog unit needs are started before any of
 * its statics are touched. The static constructor runs their class constructors in the listed
 * order and then calls the empty Initialize.
 */
namespace ecFTextDlg 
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
using StdCtrls = Borland.Vcl.StdCtrls;
using ExtCtrls = Borland.Vcl.ExtCtrls;

public class Unit
{
  /// <summary>
  /// Runs once. Every unit listed here is a Borland framework unit, so this unit has no ordering
  /// tie to the other editor units.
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
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
    Initialize();
  }

  /// <summary>
  /// Left empty. It runs last, after all dependencies.
  /// </summary>
  public static void Initialize()
  {
  }
}
}
