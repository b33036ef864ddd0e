using System;
using Borland.Vcl.Classes;
using Borland.Delphi.System;
using ecLists;

namespace lorvoRo
{
    /// <summary>
    /// One fold of the memo: it starts on line Line at text position FPos, ends at text position
    /// FEnd and spans LineCount lines, of which all but the first are hidden. FColText is the text
    /// shown in place of the hidden lines; a user fold (FUser) is not re-bound to the analyzer's
    /// ranges, and FValide tells that the fold still matches its range after edits.
    /// </summary>
    public class TCollapsedRange : TSortedItem
    {
        internal int FLine;
        internal int FPos;
        internal int FEnd;
        internal int FLineCount;
        internal string FColText;
        internal bool FUser;
        internal bool FValide;

        public TCollapsedRange(int ALine, int APos, int AEnd, int ALineCount)
        {
            FLine = ALine;
            FPos = APos;
            FEnd = AEnd;
            FLineCount = ALineCount;
            FColText = "";
            FValide = true;
        }

        protected internal override int GetKey()
        {
            return FLine;
        }

        public int Line
        {
            get { return FLine; }
        }

        public int LineCount
        {
            get { return FLineCount; }
        }

        public int StartPos
        {
            get { return FPos; }
        }

        public int EndPos
        {
            get { return FEnd; }
        }

        public string CollapsedText
        {
            get { return FColText; }
        }
    }

    /// <summary>
    /// Hidden line spans of the folds, merged where they overlap or touch: each range runs from
    /// the first hidden line to the first line shown again after it.
    /// </summary>
    public class TCollapsedDiaps : TRangeList
    {
        public TCollapsedDiaps() : base(true)
        {
        }

        /// <summary>
        /// Index of the last span that starts at or before Pos, or -1 when every span starts after
        /// it.
        /// </summary>
        public int PriorAt(int Pos)
        {
            int Result = -1;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].StartPos > Pos)
                    break;
                Result = i;
            }
            return Result;
        }
    }

    /// <summary>
    /// The folds of a memo, sorted by their first line, with the merged hidden line spans kept in
    /// FDiaps for walking the visible lines.
    /// </summary>
    public class TCollapsedRanges : TSortedList
    {
        internal TCustomSyntaxMemo FOwner;
        internal TCollapsedDiaps FDiapsList;
        internal int FDiapsStamp;

        public TCollapsedRanges(TCustomSyntaxMemo AOwner) : base(true)
        {
            FOwner = AOwner;
            FDiapsList = new TCollapsedDiaps();
            FDiapsStamp = -1;
        }

        public override void Dispose()
        {
            FDiapsList.Free();
            base.Dispose();
        }

        public new TCollapsedRange this[int Index]
        {
            get { return FList[Index] as TCollapsedRange; }
        }

        /// <summary>
        /// The merged hidden spans, rebuilt whenever a fold was added, removed, moved or resized
        /// since they were last built.
        /// </summary>
        internal TCollapsedDiaps FDiaps
        {
            get
            {
                if (FDiapsStamp != Stamp())
                    UpdateDiaps();
                return FDiapsList;
            }
        }

        internal int Stamp()
        {
            int Result = Count;
            for (int i = 0; i < Count; i++)
                Result = unchecked(Result * 31 + this[i].FLine * 7 + this[i].FLineCount);
            return Result & 0x7FFFFFFF;
        }

        public int Add(TCollapsedRange Range)
        {
            int Result = base.Add(Range);
            UpdateDiaps();
            return Result;
        }

        public new void Delete(int Index)
        {
            base.Delete(Index);
            UpdateDiaps();
        }

        public new void Clear()
        {
            base.Clear();
            UpdateDiaps();
        }

        /// <summary>
        /// Rebuilds the hidden spans from the folds: a fold hides the lines after its first one.
        /// </summary>
        public void UpdateDiaps()
        {
            FDiapsList.Clear();
            for (int i = 0; i < Count; i++)
            {
                TCollapsedRange C = this[i];
                if (C.FLineCount > 1)
                    FDiapsList.Add(new TRange(C.FLine + 1, C.FLine + C.FLineCount));
            }
            FDiapsStamp = Stamp();
        }

        /// <summary>
        /// Index of the fold that starts on Line, or -1.
        /// </summary>
        public int GetCollapsedIndex(int Line)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].FLine == Line)
                    return i;
            return -1;
        }

        /// <summary>
        /// The fold that starts on Line, or null.
        /// </summary>
        public TCollapsedRange GetCollapsed(int Line)
        {
            int i = GetCollapsedIndex(Line);
            if (i == -1)
                return null;
            return this[i];
        }

        /// <summary>
        /// False when Line is one of the lines a fold hides.
        /// </summary>
        public bool IsLineVisible(int Line)
        {
            return FDiaps.RangeAt(Line) == -1;
        }

        /// <summary>
        /// Follows a text change of Count characters at Pos (negative for a deletion) that added
        /// LineChange lines (negative when lines were removed). Folds after the change move; a fold
        /// that holds the change grows or shrinks and must be matched to its range again; a fold
        /// whose start was deleted, or that no longer spans two lines, is dropped.
        /// </summary>
        public void CorrectCollapsed(int Pos, int Count, int LineChange)
        {
            bool Changed = false;
            for (int i = this.Count - 1; i >= 0; i--)
            {
                TCollapsedRange C = this[i];
                if (Count < 0 && C.FPos >= Pos && C.FPos < Pos - Count)
                {
                    FList.Delete(i);
                    Changed = true;
                }
                else if (C.FPos >= Pos)
                {
                    C.FPos = C.FPos + Count;
                    C.FEnd = C.FEnd + Count;
                    C.FLine = C.FLine + LineChange;
                    Changed = true;
                }
                else if (Pos < C.FEnd)
                {
                    C.FEnd = Math.Max(C.FEnd + Count, C.FPos);
                    C.FLineCount = C.FLineCount + LineChange;
                    C.FValide = false;
                    if (C.FLineCount < 2)
                        FList.Delete(i);
                    Changed = true;
                }
            }
            if (Changed)
                UpdateDiaps();
        }
    }
}
