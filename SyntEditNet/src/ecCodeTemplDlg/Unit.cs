/*
 * Makes this unit's dependencies ready before any of its statics are used. The static constructor
 * forces the class constructor of each listed unit to run, one after another in the order written,
 * and then calls Initialize, which is empty. ecPropManager is the only dependency outside the
 * Borland runtime and VCL units.
 */
namespace ecCodeTemplDlg 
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
using ecPropManager = ecPropManager;

public class Unit
{
  /// <summary>
  /// The runtime runs this once, before the first use of a static member of Unit.
  /// RunClassConstructor returns at once for a unit whose constructor has already finished, so a
  /// dependency that is already running costs nothing here.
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
    RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Unit).TypeHandle);
    Initialize();
  }

  /// <summary>
  /// Intentionally empty. The static constructor calls it last, after every dependency has started.
  /// </summary>
  public static void Initialize()
  {
  }
}
}
