using System;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
// ---------------------------------------------------------------------------

namespace ecLists {
  public partial class TSortedList: IDisposable {
    internal TList FList;

    /// <summary>
    /// Items are kept in ascending order of their keys; with OwnObjects the list frees them.
    /// </summary>
    public TSortedList(bool OwnObjects) {
      if (OwnObjects) FList = new Borland.Vcl.Contnrs.TObjectList();
      else FList = new TList();
    }

    public virtual void Dispose() => FList.Free();

    public int Count { get { return FList.Count; } }

    public TSortedItem this[int Index] { get { return FList[Index] as TSortedItem; } }

    /// <summary>
    /// Inserts after the last item whose key is not above the new item's key.
    /// </summary>
    public int Add(TSortedItem Item) {
      int i = -1;
      Unit.QuickSearch(FList, Unit.ItemCmp, Item.GetKey(), ref i);
      while ((i < FList.Count - 1) && ((FList[i + 1] as TSortedItem).GetKey() <= Item.GetKey())) i++;
      FList.Insert(i + 1, Item);
      return i + 1;
    }

    public void Delete(int Index) => FList.Delete(Index);

    public void Clear() => FList.Clear();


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
