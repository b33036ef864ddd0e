/*
 * Starts the collection-editor unit's dependencies in order, then calls the empty Initialize hook.
 * Its list ends with ecImpRulesDlg and ecSyntLexFm. ecSyntLexFm in turn lists this unit, so the
 * two units start each other. Whichever is touched first runs its constructor to the end, and the
 * nested call back into it returns at once.
 */
namespace ecsnColEdit 
{
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Messages = Borland.Vcl.Messages;
using SysUtils = Borland.Vcl.SysUtils;
using Classes = Borland.Vcl.Classes;
using Variants = Borland.Vcl.Variants;
using Types = Borland.Vcl.Types;
using TypInfo = Borland.Vcl.TypInfo;
using Contnrs = Borland.Vcl.Contnrs;
using Graphics = Borland.Vcl.Graphics;
using Controls = Borland.Vcl.Controls;
using Forms = Borland.Vcl.Forms;
using Dialogs = Borland.Vcl.Dialogs;
using StdCtrls = Borland.Vcl.StdCtrls;
using ixteLio = ixteLio;
using Buttons = Borland.Vcl.Buttons;
using ExtCtrls = Borland.Vcl.ExtCtrls;
using ecImpRulesDlg = ecImpRulesDlg;
using ecSyntLexFm = ecSyntLexFm;

public class Unit
{
  /// <summary>
  /// Runs once. By the time ecSyntLexFm is reached at the end, every framework unit and ixteLio are
  /// already started, so ecSyntLexFm's repeats of them are no-ops.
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
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Buttons.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
    // ecImpRulesDlg brings in ComCtrls and ecPropManager, which appear nowhere else in this list.
    RuntimeHelpers.RunClassConstructor(typeof(ecImpRulesDlg.Unit).TypeHandle);
    // If this unit is started first, ecSyntLexFm's constructor runs fully here while this
    // constructor is still unfinished. Its call back to ecsnColEdit returns without waiting, and
    // this unit's Initialize has not yet run at that point.
    RuntimeHelpers.RunClassConstructor(typeof(ecSyntLexFm.Unit).TypeHandle);
    Initialize();
  }

  /// <summary>
  /// An empty hook, reached only after ecSyntLexFm has finished.
  /// </summary>
  public static void Initialize()
  {
  }
}
}
