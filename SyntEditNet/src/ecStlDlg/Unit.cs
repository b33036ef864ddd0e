/*
 * Edits a styles collection through a modal dialog and starts the units that dialog needs.
 * EditStylesCollection puts the caller's TStylesCollection into the form's SyntStyles1 and shows
 * the form. Only on an OK result does it copy the edited styles back into the caller's collection
 * with Assign. The static constructor runs its dependencies in the listed order, then the empty
 * Initialize.
 */
namespace ecStlDlg 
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
using ecsnColEdit = ecsnColEdit;
using ecsnStyleEdit = ecsnStyleEdit;
using StdCtrls = Borland.Vcl.StdCtrls;
using ixteLio = ixteLio;
using ecPropManager = ecPropManager;

public class Unit
{
  /// <summary>
  /// Returns true only when the dialog closes with mrOk. Any other modal result returns false and
  /// skips the copy-back.
  /// </summary>
  public static bool EditStylesCollection(ixteLio.TStylesCollection AStyles)
  {
    // The form is created with a null owner, so the finally block must free it on every path,
    // including early returns and exceptions.
    TStylesColEdit AForm = new TStylesColEdit(null);
    try
    {
      AForm.SyntStyles1.Styles = AStyles;
      if(AForm.ShowModal()==Controls.Unit.mrOk)
      {
        // Assign runs while the form is still alive, because the source collection belongs to
        // SyntStyles1 and the form is freed right after.
        AStyles.Assign(AForm.SyntStyles1.Styles);
        return true;
      }
      return false;
    }
    finally
    {AForm.Free();}
  }

  /// <summary>
  /// Starts ecsnColEdit and ecsnStyleEdit before ixteLio and ecPropManager. Each is started only
  /// once however many units list it.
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
    RuntimeHelpers.RunClassConstructor(typeof(ecsnColEdit.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ecsnStyleEdit.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Unit).TypeHandle);
    Initialize();
  }

  /// <summary>
  /// An empty hook, run after all dependencies.
  /// </summary>
  public static void Initialize()
  {
  }
}
}
