using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.System;

namespace ecKeyMap {
  /// <summary>
  /// Представляет собой клавишу, которая эффективна в определенном состоянии
  /// </summary>
  public partial class TecOverKey {
    #region class TecOverKey Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class OverKeyFactory: ClassReference {
      /// <summary>
      /// Root factory for state-dependent keys, and parent of the command key factory.
      /// </summary>
      public OverKeyFactory() {
        FInstanceTypeHandle = typeof(TecOverKey).TypeHandle;
      }

      static OverKeyFactory() {
        instance = new OverKeyFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TecOverKey).TypeHandle);
      }

      public virtual object CreateInstance() {
        return new TecOverKey();
      }
    }
    #endregion

  }
}
