using System;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
// ---------------------------------------------------------------------------

namespace ecLists {
  public partial class TSortedList: IDisposable {

    #region class TSortedList Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class SortedListFactory: ClassReference {
      /// <summary>
      /// Factory for TSortedList; it is a root factory with no parent set.
      /// </summary>
      public SortedListFactory() {
        FInstanceTypeHandle = typeof(TSortedList).TypeHandle;
      }

      static SortedListFactory() {
        instance = new SortedListFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TSortedList).TypeHandle);
      }

      /// <summary>
      /// OwnObjects is passed straight through to the new list's constructor.
      /// </summary>
      public virtual object CreateInstance(bool OwnObjects) {
        return new TSortedList(OwnObjects);
      }
    }
    #endregion

  }
}
