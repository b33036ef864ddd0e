/*
 * Declares the abstract item that sorted lists order by. Each subclass supplies GetKey;
 * TSortedList.Add searches by that key and inserts after the last item whose key is not above it,
 * so items with equal keys stay in insertion order.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Delphi;

namespace ecLists
{
  public abstract partial class TSortedItem
  {
    /// <summary>
    /// The value a sorted list orders its items by.
    /// </summary>
    protected internal abstract int GetKey();

    #region class TSortedItem Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class SortedItemFactory: ClassReference
    {
      /// <summary>
      /// Starts a factory chain: no parent factory is recorded, and subclasses such as TRange name
      /// this one as their parent.
      /// </summary>
      public SortedItemFactory() {
        FInstanceTypeHandle = typeof(TSortedItem).TypeHandle;
      }

      static SortedItemFactory() {
        instance = new SortedItemFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TSortedItem).TypeHandle);
      }

      public virtual object CreateInstance() {
        return Activator.CreateInstance(typeof(TSortedItem), true);
      }
    }
    #endregion

  }
}
