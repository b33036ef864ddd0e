/*
 * Wraps a list that the constructor creates empty and that Dispose releases. A nested factory
 * records the collection's type and builds new instances. Its static constructor sets the shared
 * instance first, then forces the collection's own class constructor to run.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
// ---------------------------------------------------------------------------

namespace ecLists {
  public partial class TRangeCollection: IDisposable {
    internal TList FList;

    public TRangeCollection() {
      FList = new Borland.Vcl.Contnrs.TObjectList();
    }

    /// <summary>
    /// Calls Free on the list the constructor made, so the collection should not be used after
    /// Dispose.
    /// </summary>
    public virtual void Dispose() => FList.Free();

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

      /// <summary>
      /// Each call returns a separate, empty collection; nothing is cached or reused.
      /// </summary>
      public virtual object CreateInstance() {
        return new TRangeCollection();
      }
    }
    #endregion

  }
}
