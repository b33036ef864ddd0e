using System;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
// ---------------------------------------------------------------------------

namespace ecLists {
  public partial class TRangeList: IDisposable {
    #region class TRangeList Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class RangeListFactory: ClassReference {
      /// <summary>
      /// Factory for TRangeList; it is a root factory with no parent set.
      /// </summary>
      public RangeListFactory() {
        FInstanceTypeHandle = typeof(TRangeList).TypeHandle;
      }

      static RangeListFactory() {
        instance = new RangeListFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TRangeList).TypeHandle);
      }

      /// <summary>
      /// UnionSiblings is true by default and is forwarded to the constructor as given.
      /// </summary>
      public virtual object CreateInstance([DefaultParameterValue(true)]bool UnionSiblings) {
        return new TRangeList(UnionSiblings);
      }
    }
    #endregion

  }
}
