using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Graphics;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;

namespace ecKeyMap {
  /// <summary>
  /// Представляет собой командную клавишу
  /// </summary>
  public partial class TecCommand: TecOverKey {
    #region class TecCommand Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class KeyCommandFactory: TecOverKey.OverKeyFactory {
      /// <summary>
      /// Command keys derive from TecOverKey, so this factory chains to the OverKey factory.
      /// </summary>
      public KeyCommandFactory() {
        FInstanceTypeHandle = typeof(TecCommand).TypeHandle;
        FClassParent = TecOverKey.OverKeyFactory.instance;
      }

      static KeyCommandFactory() {
        instance = new KeyCommandFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TecCommand).TypeHandle);
      }

      public override object CreateInstance() {
        return new TecCommand();
      }
    }
    #endregion

  }
}
