using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Controls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Grids;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Clipbrd;

namespace ecKeyMapDlg {
  public partial class TKeyMapGrid: TDrawGrid {
    public TKeyMapGrid(Component AOwner): base(AOwner) {
    }

    #region class TKeyMapGrid Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class KeyMapGridFactory: TDrawGrid.DrawGridClass {
      /// <summary>
      /// Chains to the TDrawGrid factory so the key map grid can be created as a draw grid.
      /// </summary>
      public KeyMapGridFactory() {
        FInstanceTypeHandle = typeof(TKeyMapGrid).TypeHandle;
        FClassParent = TDrawGrid.DrawGridClass.instance;
      }

      static KeyMapGridFactory() {
        instance = new KeyMapGridFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TKeyMapGrid).TypeHandle);
      }

      public override object CreateInstance(Component AOwner) {
        return new TKeyMapGrid(AOwner);
      }
    }
    #endregion

  }
}
