using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.System;

namespace ecKeyMap {
  /// <summary>
  /// Представляет собой массив командных клавиш
  /// </summary>
  public partial class TecCommands: IDisposable {
    #region class TecCommands Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class KeyCommandsFactory: ClassReference {
      /// <summary>
      /// Factory for the command key array; it is a root factory with no parent set.
      /// </summary>
      public KeyCommandsFactory() {
        FInstanceTypeHandle = typeof(TecCommands).TypeHandle;
      }

      static KeyCommandsFactory() {
        instance = new KeyCommandsFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TecCommands).TypeHandle);
      }

      public virtual object CreateInstance() {
        return new TecCommands();
      }
    }
    #endregion

  };
}
