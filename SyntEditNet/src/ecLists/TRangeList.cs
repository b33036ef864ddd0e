using System;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
// ---------------------------------------------------------------------------

namespace ecLists {
  public partial class TRangeList: IDisposable {
    internal TList FList;
    internal bool FUnionSiblings;

    /// <summary>
    /// Holds non-overlapping ranges sorted by start and owns them. With UnionSiblings a range
    /// added next to or across others is merged with them into one.
    /// </summary>
    public TRangeList([DefaultParameterValue(true)] bool UnionSiblings) {
      FList = new Borland.Vcl.Contnrs.TObjectList();
      FUnionSiblings = UnionSiblings;
    }

    public virtual void Dispose() => FList.Free();

    public int Count { get { return FList.Count; } }

    public TRange this[int Index] { get { return FList[Index] as TRange; } }

    public void Delete(int Index) => FList.Delete(Index);

    public void Clear() => FList.Clear();

    /// <summary>
    /// Index of the range that holds Pos (StartPos &lt;= Pos &lt; EndPos), or -1.
    /// </summary>
    public int RangeAt(int Pos) {
      int i = -1;
      if (Unit.QuickSearch(FList, Unit.RangeCmp, Pos, ref i)) return i;
      return -1;
    }

    /// <summary>
    /// Index of the first range that ends after Pos: the one holding Pos or the next one after
    /// it; -1 when every range ends at or before Pos.
    /// </summary>
    public int NextAt(int Pos) {
      int i = -1;
      if (Unit.QuickSearch(FList, Unit.RangeCmp, Pos, ref i)) return i;
      i++;
      if (i < 0) i = 0;
      while ((i < FList.Count) && (this[i].FEndPos <= Pos)) i++;
      if (i >= FList.Count) return -1;
      return i;
    }

    /// <summary>
    /// Inserts Range in start order. With UnionSiblings, ranges that overlap or touch it are
    /// merged into it and removed.
    /// </summary>
    public int Add(TRange Range) {
      int i = -1;
      Unit.QuickSearch(FList, Unit.RangeCmp, Range.FStartPos, ref i);
      while ((i >= 0) && (this[i].FStartPos > Range.FStartPos)) i--;
      i++;
      if (FUnionSiblings) {
        if ((i > 0) && (this[i - 1].FEndPos >= Range.FStartPos)) {
          i--;
          if (this[i].FStartPos < Range.FStartPos) Range.FStartPos = this[i].FStartPos;
          if (this[i].FEndPos > Range.FEndPos) Range.FEndPos = this[i].FEndPos;
          FList.Delete(i);
        }
        while ((i < FList.Count) && (this[i].FStartPos <= Range.FEndPos)) {
          if (this[i].FEndPos > Range.FEndPos) Range.FEndPos = this[i].FEndPos;
          FList.Delete(i);
        }
      }
      FList.Insert(i, Range);
      return i;
    }

    /// <summary>
    /// Removes every range that shares a position with AStart..AEnd (end exclusive).
    /// </summary>
    public void DeleteIntersected(int AStart, int AEnd) {
      for (int i = FList.Count - 1; i >= 0; i--)
        if ((this[i].FStartPos < AEnd) && (this[i].FEndPos > AStart)) FList.Delete(i);
    }

    /// <summary>
    /// Follows a text change of Count characters at Pos (a negative Count is a deletion):
    /// later ranges move, a range holding Pos grows or shrinks, and ranges inside a deleted
    /// span are dropped.
    /// </summary>
    public void ContentChanged(int Pos, int Count) {
      for (int i = FList.Count - 1; i >= 0; i--) {
        TRange r = this[i];
        if (Count >= 0) {
          if (r.FStartPos >= Pos) r.FStartPos += Count;
          if (r.FEndPos > Pos) r.FEndPos += Count;
        } else {
          int DelEnd = Pos - Count;
          if ((r.FStartPos >= Pos) && (r.FEndPos <= DelEnd)) {
            FList.Delete(i);
            continue;
          }
          r.FStartPos = ShiftDeleted(r.FStartPos, Pos, DelEnd);
          r.FEndPos = ShiftDeleted(r.FEndPos, Pos, DelEnd);
        }
      }
    }

    static int ShiftDeleted(int P, int Pos, int DelEnd) {
      if (P >= DelEnd) return P - (DelEnd - Pos);
      if (P > Pos) return Pos;
      return P;
    }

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
