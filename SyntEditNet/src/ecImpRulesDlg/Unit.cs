/*
 * Starts the dependencies of the import-rules dialog unit in order before its own statics are
 * used. It first runs the framework units, then ixteLio, ComCtrls and ecPropManager, and then
 * calls the empty Initialize hook.
 */
namespace ecImpRulesDlg 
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
using ixteLio = ixteLio;
using ComCtrls = Borland.Vcl.ComCtrls;
using ecPropManager = ecPropManager;

public class Unit
{
  /// <summary>
  /// The class constructor is triggered by the first static access. The ixteLio and ecPropManager
  /// constructors come after StdCtrls, so the framework controls are ready before those units
  /// start.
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
    // Any framework unit that ixteLio also lists has already run by this point, so the nested
    // calls are no-ops.
    RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ComCtrls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Unit).TypeHandle);
    Initialize();
  }

  /// <summary>
  /// An empty hook, run after every listed dependency.
  /// </summary>
  public static void Initialize()
  {
  }
}
}
