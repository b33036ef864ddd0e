/*
 * Shows a modal key-mapping dialog over a copy of a mapping and writes the edits back only when
 * the user confirms. EditKeyMapping creates a TKeyMapDlg, copies the caller's mapping into the
 * dialog's SyntKeyMapping1 and runs the dialog. It copies the result back on OK and frees the
 * dialog in every case.
 */
namespace ecKeyMapDlg.Units {
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.Windows;
using static Borland.Vcl.Units.Messages;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.Types;
using static Borland.Vcl.Units.Classes;
using static Borland.Vcl.Units.Graphics;
using static Borland.Vcl.Units.Controls;
using static Borland.Vcl.Units.Forms;
using static Borland.Vcl.Units.Dialogs;
using static Borland.Vcl.Units.StdCtrls;
using static Borland.Vcl.Units.Grids;
using static Borland.Vcl.Units.Menus;
using static Borland.Vcl.Units.ExtCtrls;
using static ecKeyMap.Units.ecKeyMap;
using static ecPropManager.Units.ecPropManager;

using System.ComponentModel;
using static System.Runtime.CompilerServices.RuntimeHelpers;
public sealed class ecKeyMapDlg {


  // ecKeyMapDlg //


  struct DialogFields
  {
    public TKeyMapGrid TKeyMapGrid;
    public TKeyMapDlg TKeyMapDlg;
  } // DialogFields


  /// <summary>
  /// Returns true only when the dialog closes with mrOk; a null KeyMapping opens the dialog
  /// read-only.
  /// </summary>
  static public bool EditKeyMapping(ecKeyMap.TSyntKeyMapping KeyMapping)
  {
    bool LResult;
    // The dialog is created without an owner, so the finally block must free it.
    TKeyMapDlg Dlg = new TKeyMapDlg((Component)null);

    try
    {
      Dlg.FReadOnly = KeyMapping == null;
      // Edits are made on the copy in SyntKeyMapping1, so cancelling leaves the caller's mapping
      // unchanged.
      if (!Dlg.FReadOnly)
        Dlg.SyntKeyMapping1.Assign(KeyMapping);
      LResult = Dlg.ShowModal() == mrOk;
      // FReadOnly is checked again because it is set exactly when KeyMapping is null, so Assign is
      // never called on null.
      if (!Dlg.FReadOnly && LResult)
        KeyMapping.Assign(Dlg.SyntKeyMapping1);
    }
    finally
    {
      Dlg.Free();
    }
    return LResult;
  } // EditKeyMapping

  /// <summary>
  /// Runs the class constructors of all imported units before the empty Initialize, so their static
  /// state exists first.
  /// </summary>
  static ecKeyMapDlg() {
    RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
    RunClassConstructor(typeof(ecKeyMap.Units.ecKeyMap).TypeHandle);
    RunClassConstructor(typeof(ecPropManager.Units.ecPropManager).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
    Initialize();
  }
  public static void Initialize() {
  }
}
}
