/*
 * Starts the code-template unit's dependencies before its statics can be used. The static
 * constructor runs the framework units, then ixteLio and lorvoRo, the control units,
 * ecCodeTemplDlg and finally evriLin, and then calls the empty Initialize hook.
 */
namespace ecsnCodeTempl 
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
using ixteLio = ixteLio;
using lorvoRo = lorvoRo;
using ExtCtrls = Borland.Vcl.ExtCtrls;
using StdCtrls = Borland.Vcl.StdCtrls;
using ComCtrls = Borland.Vcl.ComCtrls;
using ecCodeTemplDlg = ecCodeTemplDlg;
using evriLin = evriLin;

public class Unit
{
  /// <summary>
  /// Dependencies are started in the order listed. That order includes ixteLio and lorvoRo
  /// before ecCodeTemplDlg, so their statics are ready whenever this unit's initialization code
  /// touches them.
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
    RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ComCtrls.Unit).TypeHandle);
    // ecCodeTemplDlg starts ecPropManager itself. The framework units it lists have already run by
    // this point, so only its own constructor and ecPropManager's do new work here.
    RuntimeHelpers.RunClassConstructor(typeof(ecCodeTemplDlg.Unit).TypeHandle);
    // evriLin is started last. The units before it cannot rely on its statics during their own
    // startup through this constructor, unless they start evriLin themselves.
    RuntimeHelpers.RunClassConstructor(typeof(evriLin.Unit).TypeHandle);
    Initialize();
  }

  /// <summary>
  /// Empty. It runs after every dependency listed above.
  /// </summary>
  public static void Initialize()
  {
  }
}
}
