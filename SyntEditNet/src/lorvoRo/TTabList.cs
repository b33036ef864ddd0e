using System;
using Borland.Vcl.Classes;
using Borland.Delphi.System;

namespace lorvoRo
{
    /// <summary>
    /// The memo's tab stops, as increasing columns. Past the last stop the tabs go on at the
    /// distance between the last two stops (or at the only stop's width).
    /// </summary>
    public class TTabList : TPersistent, IDisposable
    {
        internal TCustomSyntaxMemo FOwner;
        internal TList FList;

        public TTabList(TCustomSyntaxMemo AOwner)
        {
            FOwner = AOwner;
            FList = new TList();
        }

        public void Dispose()
        {
            FList.Free();
        }

        protected internal override MarshalByRefObject GetOwner()
        {
            return FOwner;
        }

        public int Count
        {
            get { return FList.Count; }
        }

        public int this[int Index]
        {
            get { return (int)FList[Index]; }
        }

        /// <summary>
        /// Adds a tab stop; a stop not right of the last one is ignored.
        /// </summary>
        public void Add(int Value)
        {
            if (Value > 0 && (FList.Count == 0 || Value > this[FList.Count - 1]))
                FList.Add(Value);
        }

        public void Clear()
        {
            FList.Clear();
        }

        /// <summary>
        /// The first tab stop right of column Pos.
        /// </summary>
        public int NextTab(int Pos)
        {
            int i;
            int Step;
            int Last;
            if (FList.Count == 0)
                return Pos + 1;
            for (i = 0; i < FList.Count; i++)
                if (this[i] > Pos)
                    return this[i];
            Last = this[FList.Count - 1];
            if (FList.Count > 1)
                Step = Last - this[FList.Count - 2];
            else
                Step = Last;
            return Last + ((Pos - Last) / Step + 1) * Step;
        }

        /// <summary>
        /// The stops as text, separated by spaces ("4 8 12"); setting it reads numbers separated by
        /// spaces, commas or semicolons.
        /// </summary>
        public string AsString
        {
            get
            {
                string Result = "";
                for (int i = 0; i < FList.Count; i++)
                {
                    if (i > 0)
                        Result = Result + " ";
                    Result = Result + this[i].ToString();
                }
                return Result;
            }
            set
            {
                FList.Clear();
                foreach (string S in (value ?? "").Split(new char[] { ' ', ',', ';', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int N;
                    if (int.TryParse(S, out N))
                        Add(N);
                }
                if (FOwner != null)
                    FOwner.UpdateEditor();
            }
        }

        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TTabList)
            {
                FList.Clear();
                TTabList Src = (TTabList)Source;
                for (int i = 0; i < Src.Count; i++)
                    FList.Add(Src[i]);
            }
            else
                base.Assign(Source);
        }
    }

    /// <summary>
    /// A tab found in a line being laid out: its position in the line and the number of columns
    /// it takes.
    /// </summary>
    public class TTabPos
    {
        public int Pos;
        public int Count;
    }
}
