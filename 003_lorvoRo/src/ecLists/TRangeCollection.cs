using System;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
// ---------------------------------------------------------------------------

namespace ecLists {
  public partial class TRangeCollection: IDisposable {
    #region class TRangeCollection Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class RangeCollectionFactory: ClassReference {
      /// <summary>
      /// Factory for TRangeCollection; it is a root factory with no parent set.
      /// </summary>
      public RangeCollectionFactory() {
        FInstanceTypeHandle = typeof(TRangeCollection).TypeHandle;
      }

      static RangeCollectionFactory() {
        instance = new RangeCollectionFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TRangeCollection).TypeHandle);
      }

      public virtual object CreateInstance() {
        return new TRangeCollection();
      }
    }
    #endregion

  }
}
