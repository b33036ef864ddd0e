/*
 * Declares the key-mapping dialog form and its creation factory. The form holds a TKeyMapGrid,
 * which lists commands and edits the keys of whatever mapping its KeyMapping property holds, two
 * buttons, and a TSyntKeyMapping; the constructors only pass their arguments to TForm.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Buttons;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Grids;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.ImgList;
using Borland.Vcl.Forms;
using Borland.Vcl.Dialogs;
using Borland.Vcl.ExtCtrls;
using Borland.Delphi.System;
using Borland.Vcl.Menus;

namespace ecKeyMapDlg {

  public partial class TKeyMapDlg: TForm {
    /// <summary>
    /// The grid that lists each command with its first and second key and takes F2, Delete and
    /// Backspace to record, clear or reset a key.
    /// </summary>
    public TKeyMapGrid KeyMapGrid1;
    public TButton Button1;
    public TButton Button2;
    /// <summary>
    /// Holds the dialog's key mapping; when FReadOnly is set it stays unfilled and nothing is
    /// written back from it.
    /// </summary>
    public ecKeyMap.TSyntKeyMapping SyntKeyMapping1;
    /// <summary>
    /// Set when the dialog only shows the key mapping; SyntKeyMapping1 is then not filled and
    /// nothing is written back.
    /// </summary>
    internal bool FReadOnly;

    public TKeyMapDlg(Component AOwner): base(AOwner) {
    }

    /// <summary>
    /// Dummy and b go to the TForm constructor unchanged.
    /// </summary>
    public TKeyMapDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy,
    [In] [DefaultParameterValue(default(FormCreateOptions))] FormCreateOptions b): base(AOwner, Dummy, b) {
    }

    #region class TKeyMapDlg Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class KeyMapFormFactory: TForm.FormClass {
      /// <summary>
      /// Records the TForm factory as parent, so this factory sits under it in the chain of form
      /// factories.
      /// </summary>
      public KeyMapFormFactory() {
        FInstanceTypeHandle = typeof(TKeyMapDlg).TypeHandle;
        FClassParent = TForm.FormClass.instance;
      }

      static KeyMapFormFactory() {
        instance = new KeyMapFormFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TKeyMapDlg).TypeHandle);
      }

      /// <summary>
      /// The two CreateInstance overloads match the form's two constructors.
      /// </summary>
      public override object CreateInstance(Component AOwner) {
        return new TKeyMapDlg(AOwner);
      }

      public override object CreateInstance(Component AOwner, [DefaultParameterValue(0)] int Dummy,
      [In] [DefaultParameterValue(default(FormCreateOptions))] FormCreateOptions b) {
        return new TKeyMapDlg(AOwner, Dummy, b);
      }
    }
    #endregion

  }
}
