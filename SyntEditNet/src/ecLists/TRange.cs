/*
 * Declares a range of text positions that a sorted list orders by its start, plus a factory for
 * it. TRangeList reads and shifts the two fields directly to merge and move ranges.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi.System;

namespace ecLists
{
  public partial class TRange: TSortedItem
  {
    /// <summary>
    /// StartPos is inclusive and EndPos exclusive, as TRangeList treats them: a range 3..5 holds
    /// positions 3 and 4, so Size is 2.
    /// </summary>
    internal int FStartPos;
    internal int FEndPos;

    public TRange(int AStartPos, int AEndPos) {
      FStartPos = AStartPos;
      FEndPos = AEndPos;
    }

    /// <summary>
    /// Start position is the sort key, so in a sorted list ranges come in order of where they
    /// begin.
    /// </summary>
    protected internal override int GetKey() => FStartPos;

    public int StartPos { get { return FStartPos; } }
    public int EndPos { get { return FEndPos; } }
    /// <summary>Length of the range in characters.</summary>
    public int Size { get { return FEndPos - FStartPos; } }

    #region class TRange Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class RangeFactory: TSortedItem.SortedItemFactory
    {
      public RangeFactory() {
        FInstanceTypeHandle = typeof(TRange).TypeHandle;
        FClassParent = TSortedItem.SortedItemFactory.instance;
      }

      static RangeFactory() {
        instance = new RangeFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TRange).TypeHandle);
      }

      /// <summary>
      /// The factory builds ranges only from explicit positions; it has no parameterless form.
      /// </summary>
      public virtual object CreateInstance(int AStartPos, int AEndPos) {
        return new TRange(AStartPos, AEndPos);
      }
    }
    #endregion

  }
}
