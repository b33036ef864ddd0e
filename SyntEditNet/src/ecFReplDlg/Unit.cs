/*
 * Starts the dependencies of the find-and-replace dialog unit in a fixed order before its statics
 * can be used. Each listed unit's class constructor is forced to run, and then the empty
 * Initialize hook is called. Besides the Borland units, the only dependency is ecFTextDlg.
 */
namespace ecFReplDlg 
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
using ecFTextDlg = ecFTextDlg;
using StdCtrls = Borland.Vcl.StdCtrls;
using ExtCtrls = Borland.Vcl.ExtCtrls;

public class Unit
{
  /// <summary>
  /// The runtime runs this once per application domain. Reordering the calls changes which unit
  /// finishes starting first, which matters only if one unit's startup code reads another's
  /// statics.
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
    // ecFTextDlg starts the same framework units again in its own constructor. Those are already
    // running or finished by this point, so the nested calls return without rerunning them.
    RuntimeHelpers.RunClassConstructor(typeof(ecFTextDlg.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
    Initialize();
  }

  /// <summary>
  /// An empty hook, called as the last step of the static constructor.
  /// </summary>
  public static void Initialize()
  {
  }
}
}
