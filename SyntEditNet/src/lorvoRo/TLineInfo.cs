using System;
using Borland.Vcl.Classes;
using Borland.Delphi.System;

namespace lorvoRo
{
    /// <summary>
    /// Measured layout of one text line: the height of each screen row (sub-line) it takes, the
    /// character positions where word wrap breaks it, its width, its edit state, and whether it
    /// is hidden or must be measured again.
    /// </summary>
    public class TLineInfo : IDisposable
    {
        internal TList FWordBreaks;
        internal TList FHeights;
        internal bool FInvalid;
        internal bool FHidden;
        internal int FWidth;
        internal TLineState FState;

        public TLineInfo()
        {
            FWordBreaks = new TList();
            FHeights = new TList();
            FInvalid = true;
        }

        public void Dispose()
        {
            FWordBreaks.Free();
            FHeights.Free();
        }

        /// <summary>
        /// Forgets the measured rows and breaks; the edit state is kept.
        /// </summary>
        public void Clear()
        {
            FWordBreaks.Clear();
            FHeights.Clear();
            FWidth = 0;
        }

        /// <summary>
        /// Position (in the line) where sub-line Index + 1 starts, or 0 when there is no such break.
        /// </summary>
        public int get_WordBreaks(int Index)
        {
            if (Index < 0 || Index >= FWordBreaks.Count)
                return 0;
            return (int)FWordBreaks[Index];
        }

        /// <summary>
        /// Stores the break that ends sub-line Index; an index just past the last break appends one.
        /// </summary>
        public void set_WordBreaks(int Index, int Value)
        {
            while (FWordBreaks.Count <= Index)
                FWordBreaks.Add(0);
            FWordBreaks[Index] = Value;
        }

        /// <summary>
        /// Height in pixels of sub-line Index; setting an index past the end grows the list.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("LineHeights")]
        public int this[int Index]
        {
            get
            {
                if (Index < 0 || Index >= FHeights.Count)
                    return 0;
                return (int)FHeights[Index];
            }
            set
            {
                while (FHeights.Count <= Index)
                    FHeights.Add(0);
                FHeights[Index] = value;
            }
        }

        /// <summary>
        /// Number of screen rows of the line: one more than the number of wrap breaks.
        /// </summary>
        public int LineCount
        {
            get { return FWordBreaks.Count + 1; }
        }

        /// <summary>
        /// Total height of the line's screen rows; a hidden line has none.
        /// </summary>
        public int Height
        {
            get
            {
                int Result = 0;
                if (FHidden)
                    return 0;
                for (int i = 0; i < LineCount; i++)
                    Result = Result + this[i];
                return Result;
            }
        }

        /// <summary>
        /// The sub-line that holds character position Pos of the line.
        /// </summary>
        public int SubLineForPos(int Pos)
        {
            int Result = 0;
            while (Result < FWordBreaks.Count && (int)FWordBreaks[Result] <= Pos)
                Result++;
            return Result;
        }

        public bool Invalid
        {
            get { return FInvalid; }
        }

        public bool Hidden
        {
            get { return FHidden; }
        }

        public int Width
        {
            get { return FWidth; }
        }

        public TLineState State
        {
            get { return FState; }
            set { FState = value; }
        }
    }
}
