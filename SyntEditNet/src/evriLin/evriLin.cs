/*
 * Keeps an editor's text as one string, FText, plus FLines, the 0-based offset where each line
 * starts, and implements the TStrings line interface on top of them. Whole-text operations rebuild
 * FLines with GetLines. InsertTxt and DeleteTxt instead edit FText in place and patch only the
 * affected offsets. Each change is reported to the single OnChange handler as a position, a
 * character count and a line-count delta. The class also loads and saves the text with a chosen
 * coding and line-break style, and streams it as a "Strings" property.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Types;
using ecLists;
using System;
using System.Runtime.InteropServices;

namespace evriLin {
    #region Types
    // TSyntMemoStrings
    public partial class TSyntMemoStrings : TStrings, IDisposable {
        internal TList FLines;
        internal TTextChangedEvent FOnChange;
        internal TTextCoding FTextCoding;
        internal TList FUndoList;
        internal int FRedoCount;
        internal TTextFormat FTextFormat;
        internal bool FSkipSignature;
        /// <summary>
        /// Public, but writing it directly leaves FLines stale until UpdateLines runs.
        /// </summary>
        public string FText;
        internal void UpdateLines() => GetLines(FText, FLines);
        /// <summary>
        /// A break ends the current line: its start is recorded, then a "\r" and a following "\n"
        /// are skipped so CRLF counts once. Text that ends right after a break returns without a
        /// start for the empty tail, so "a\r\n" has one line. For "ab\r\ncd" the starts are 0 and
        /// 4, and empty text gives none.
        /// </summary>
        internal void GetLines([In] string AText, TList List) {
            List.Clear();
            int I;
            int len = AText?.Length ?? 0;
            if (len != 0) {
                int last_start = 1;
                I = 1;
                while (I <= len) {
                    if (Unit.IsLineBreak(AText[I - 1])) {
                        List.Add(last_start - 1);
                        if (AText[I - 1] == '\r') {
                            I++;
                            if (I > len)
                                return;
                        }
                        if (AText[I - 1] == '\n') {
                            I++;
                            if (I > len)
                                return;
                        }
                        last_start = I;
                    } else
                        I++;
                }
                List.Add(last_start - 1);
            }
        }
        internal char GetChar(int Index) => FText[Index - 1];
        /// <summary>
        /// Index is 1-based. The length does not change, so line offsets only need rebuilding when
        /// a break is written or overwritten.
        /// </summary>
        internal void SetChar(int Index, [In] char Value) {
            bool wasLineBreak = Unit.IsLineBreak(FText[Index - 1]);
            FText = FText.Substring(0, Index - 1) + Value + FText.Substring(Index);
            if (Unit.IsLineBreak(Value) || wasLineBreak) UpdateLines();
            Changed(Index - 1, 0, 0);
        }
        /// <summary>
        /// Loads one string per line through Clear and Add, between BeginUpdate and EndUpdate.
        /// </summary>
        internal void ReadDataAnsi(TReader Reader) {
            Reader.ReadListBegin();
            this.BeginUpdate();
            try {
                Clear();
                while (!Reader.EndOfList()) Add(Reader.ReadString());
            } finally {
                this.EndUpdate();
            }
            Reader.ReadListEnd();
        }
        internal void WriteDataAnsi(TWriter Writer) {
            Writer.WriteListBegin();
            // Each line is written through Get, so line breaks are not included.
            for (int i = 0, loopEnd_ = this.Count; i < loopEnd_; i++) Writer.WriteString(Get(i));
            Writer.WriteListEnd();
        }
        protected internal override void DefineProperties(TFiler Filer) {
            FilerHolder holder = default(FilerHolder);
            holder.Filer = Filer;
            // ShouldSerializeStrings decides whether the property is written at all.
            holder.Filer.DefineProperty("Strings", new TReaderProc(ReadDataAnsi), new TWriterProc(WriteDataAnsi), ShouldSerializeStrings(this, ref holder));
        }
        /// <summary>
        /// LineIndex is 1-based, so the -1 gives the 0-based start, and LineLength leaves the line
        /// break out.
        /// </summary>
        protected internal override string Get(int Index) => FText.Substring(LineIndex(Index) - 1, LineLength(Index));
        protected internal override int GetCount() => FLines.Count;
        protected internal override string GetTextStr() => FText;
        /// <summary>
        /// Only the line's text is replaced and its break stays, because the deleted length is
        /// LineLength rather than LineSpace.
        /// </summary>
        protected internal override void Put(int Index, [In] string S) {
            int lineStart = (int)FLines[Index];
            DeleteTxt(lineStart, LineLength(Index));
            InsertTxt(S, lineStart);
        }
        /// <summary>
        /// Passes position -1 to Changed, the same value Clear passes when the whole text is
        /// replaced.
        /// </summary>
        protected internal override void SetTextStr([In] string Value) {
            FText = Value;
            UpdateLines();
            Changed(-1, 0, 0);
        }
        protected internal void Changed(int Pos, int Count, int LineChange) {
            if (FOnChange != null) FOnChange(this, Pos, Count, LineChange);
        }
        // OnChange
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TTextChangedEvent get_OnChange() => FOnChange;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(TTextChangedEvent Value) => FOnChange = Value;
        /// <summary>
        /// Only one handler is held: adding replaces any earlier one, and removing clears it only
        /// when the same handler is passed.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public event TTextChangedEvent OnChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnChange(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnChange() == value) this.set_OnChange(null);
            }
        }
        // Chars
        [System.Runtime.CompilerServices.IndexerName("Chars")]
        [System.ComponentModel.Browsable(false)]
        public char this[int Index] { get {
            return GetChar(Index);
        } set {
            SetChar(Index, value);
        }
        }
        // TextCoding
        [System.ComponentModel.Browsable(false)]
        public TTextCoding TextCoding { get {
            return FTextCoding;
        } set {
            FTextCoding = value;
        }
        }
        // TextFormat
        [System.ComponentModel.Browsable(false)]
        public TTextFormat TextFormat { get {
            return FTextFormat;
        } set {
            FTextFormat = value;
        }
        }
        // SkipSignature
        [System.ComponentModel.Browsable(false)]
        public bool SkipSignature { get {
            return FSkipSignature;
        } set {
            FSkipSignature = value;
        }
        }
        // UndoList
        [System.ComponentModel.Browsable(false)]
        public TList UndoList { get {
            return FUndoList;
        } }
        // RedoCount
        [System.ComponentModel.Browsable(false)]
        public int RedoCount { get {
            return FRedoCount;
        } set {
            FRedoCount = value;
        }
        }
        // Create
        public TSyntMemoStrings()
        {
            FLines = new TList();
            FText = "";
            FTextCoding = TTextCoding.tcAnsi;
            FUndoList = new Borland.Vcl.Contnrs.TObjectList();
            SkipSignature = false;
            FTextFormat = TTextFormat.tfDefault;
            // Empty text gives an empty FLines, so a new instance has Count 0.
            UpdateLines();
        }
        protected internal bool Disposed_;
        public virtual void Dispose() {
            if (!Disposed_) {
                FLines.Free();
                FUndoList.Free();
                Disposed_ = true;
            }
        }
        // Clear
        public override void Clear()
        {
            FText = "";
            UpdateLines();
            Changed(-1, 0, 0);
        }
        // Delete
        public override void Delete(int Index) => DeleteTxt(LineIndex(Index) - 1, LineSpace(Index));
        // Insert
        public override void Insert(int Index, [In] string S)
        {
            // Index may equal Count to append after the last line; any other Index inserts S and a
            // break before that line's start.
            if ((Index < 0) || (Index > FLines.Count))
                Error(Borland.Delphi.System.Unit.LoadResString(typeof(Unit), "evriLin:SecListIndexError"), Index);
            try {
                if (Index == FLines.Count) {
                    // If the last line already ends with a break, InsertTxt clamps the end to
                    // before that break, so a break and the new text go there; otherwise a break
                    // must come first to close the current last line.
                    if (!IsNullEnd())
                        InsertTxt("\r\n" + S, FText?.Length ?? 0);
                    else if (GetCount() > 0)
                        InsertTxt("\r\n" + S, FText?.Length ?? 0);
                    else
                        InsertTxt(S, FText?.Length ?? 0);
                } else
                    InsertTxt(S + "\r\n", (int)FLines[Index]);
            } finally {}
        }
        // AddStrings
        public override void AddStrings(TStrings Strings) {
            // An empty source changes nothing and raises no event.
            if (Strings.Count == 0) return;
            int oldLen = FText?.Length ?? 0;
            int lineCount = GetCount();
            // Without this break, the first added line would join the current last line; FLines is
            // then rebuilt rather than patched.
            if ((lineCount > 0) && IsNullEnd()) FText += "\r\n";
            int oldCount = Count;
            FText += Strings.Text;
            UpdateLines();
            // Reports the old length as the position, then the characters added and the lines
            // gained.
            Changed(oldLen, (FText?.Length ?? 0) - oldLen, Count - oldCount);
        }
        // LoadFromStream
        /// <summary>
        /// The coding is taken from the stream's signature (none means ANSI) and kept for saving.
        /// </summary>
        public override void LoadFromStream(TStream Stream)
        {
            string s = "";
            FTextCoding = Unit.GetStreamFormat(Stream);
            Unit.ReadStringFromStream(ref s, Stream, FTextCoding);
            SetTextStr(s);
        }
        // SaveToStream
        /// <summary>
        /// Writes the text in TextCoding, led by its signature unless SkipSignature is set. A
        /// TextFormat other than tfDefault turns every line break into that one.
        /// </summary>
        public override void SaveToStream(TStream Stream)
        {
            string s = FText ?? "";
            // With tfCR, "a\rb\r\nc" becomes "a\nb\nc" after the first two replacements and then
            // "a\rb\rc". Folding every break to "\n" first keeps CRLF from being converted twice.
            if (FTextFormat != TTextFormat.tfDefault) {
                string br = FTextFormat == TTextFormat.tfCR_NL ? "\r\n" : (FTextFormat == TTextFormat.tfCR ? "\r" : "\n");
                s = s.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", br);
            }
            if (!FSkipSignature) Unit.WriteTextSignature(Stream, FTextCoding);
            Unit.WriteStringToStream(ref s, Stream, FTextCoding);
        }
        // LineLength
        public int LineLength(int Index)
        {
            if (FLines.Count == 0) return 0;
            int len = LineSpace(Index);
            int start = (int)FLines[Index];
            while ((len > 0) && Unit.IsLineBreak(FText[start + len - 1])) len--;
            return len;
        }
        // LineSpace
        public int LineSpace(int Index) => FLines.Count == 0 ? 0 : (Index < FLines.Count - 1 ? (int)FLines[Index + 1] - (int)FLines[Index] : (FText?.Length ?? 0) - (int)FLines[FLines.Count - 1]);
        // LineIndex
        public int LineIndex(int Index) => (int)FLines[Index] + 1;
        // InsertTxt
        public void InsertTxt([In] string s, int Pos)
        {
            int sl, nextLine, j;
            int oldLineCount = FLines.Count;
            // Pos is a 0-based offset. Converting it to a caret and back clamps it to the end of
            // its line's text, so an insertion aimed inside a line break lands before the break.
            TPoint p = StrToCaret(Pos);
            sl = s?.Length ?? 0;
            Pos = CaretToStr(p);
            Unit.InsertStr(s, ref FText, Pos + 1);
            // With no lines yet there are no offsets to patch, so they are built from scratch.
            if (FLines.Count == 0)
                UpdateLines();
            else {
                TList insStarts = new TList();
                try {
                    GetLines(s, insStarts);
                    nextLine = p.Y + 1;
                    for (j = FLines.Count - 1; j >= nextLine; j--)
                        FLines[j] = (int)FLines[j] + sl;
                    FLines.Capacity = FLines.Count + insStarts.Count;
                    // Entry 0 of insStarts is the insertion line itself, which already exists, so only
                    // the breaks inside s add starts.
                    for (j = 1; j <= insStarts.Count - 1; j++)
                        InsertLineStart(this, p.Y + j, (int)FLines[p.Y] + p.X + (int)insStarts[j]);
                    // GetLines drops the empty tail after a final break, so that line's start,
                    // just past the inserted text, is added here.
                    if (sl > 0 && Unit.IsLineBreak(s[sl - 1])) InsertLineStart(this, p.Y + insStarts.Count, (int)FLines[p.Y] + p.X + sl);
                } finally {
                    insStarts.Free();
                }
            }
            Changed(Pos, sl, FLines.Count - oldLineCount);
        }
        // DeleteTxt
        public void DeleteTxt(int Pos, int Count)
        {
            int lineStart, j;
            int oldLineCount = FLines.Count;
            // Pos is 0-based and used unclamped. Later lines whose start falls within Pos + Count
            // merge into line p.Y and lose their entry, and the rest shift left by Count. Deleting
            // the "\r\n" at 2 in "ab\r\ncd\r\nef" (starts 0, 4, 8) drops 4 and moves 8 to 6.
            TPoint p = StrToCaret(Pos);
            Unit.DeleteStr(ref FText, Pos + 1, Count);
            for (j = FLines.Count - 1; j >= p.Y + 1; j--) {
                lineStart = (int)FLines[j];
                if (lineStart <= (Pos + Count))
                    FLines.Delete(j);
                else
                    FLines[j] = lineStart - Count;
            }
            Changed(Pos, -Count, FLines.Count - oldLineCount);
        }
        // SubString
        public string SubString(int Pos, int Count) => Borland.Delphi.System.Unit.Copy(FText, Pos, Count);
        // TextLength
        public int TextLength() => FText?.Length ?? 0;
        // IsNullEnd
        public bool IsNullEnd() => (FLines.Count == 0) || (LineSpace(FLines.Count - 1) == LineLength(FLines.Count - 1));
        // IsLineEmpty
        public bool IsLineEmpty(int Line) => Unit.IsStringEmpty(base[Line]);
        // ContainUnicode
        public bool ContainUnicode() => false;
		// CaretToStr
        public int CaretToStr([In] TPoint p)
        {
            // Rows at or past Count map to the text's end and negative rows map to 0. A column
            // past the line's text is cut to its length, so (5, 0) in "ab\r\ncd" gives 2.
            int r;
			if (p.Y >= Count) r = TextLength();
			else if (p.Y < 0) r = 0;
			else {
				r = LineIndex(p.Y) - 1;
				if (p.X > LineLength(p.Y)) r += LineLength(p.Y); else r += p.X;
			}
			return r;
        }
        // StrToCaret
        public TPoint StrToCaret(int p)
        {
            // Offsets at or below 0, and any line index QuickSearch yields outside FLines, map to
            // (0, 0). The column is cut to the line's text, so an offset inside a line break
            // reports the end of that line.
            TPoint r = default(TPoint);
            if (p <= 0) r = Borland.Vcl.Types.Unit.Point(0, 0);
			else {
				ecLists.Unit.QuickSearch(FLines, Unit.CompareLineIndex, p, ref r.Y);
				if (r.Y >= FLines.Count || r.Y < 0) r = Borland.Vcl.Types.Unit.Point(0, 0);
				else {
					r.X = p - (int)FLines[r.Y];
					if (r.X > LineLength(r.Y)) r.X = LineLength(r.Y);
				}
			}
			return r;
        }
        // InsertLineStart
        private static void InsertLineStart([In] TSyntMemoStrings Self, int Line, int Index)
        {
            // Appends when Line is past the last entry, otherwise inserts, so the offsets stay in
            // line order.
            if (Line >= Self.FLines.Count) Self.FLines.Add(Index); else Self.FLines.Insert(Line, Index);
        }
        // ShouldSerializeStrings
        private static bool ShouldSerializeStrings([In] TSyntMemoStrings Self, [In] ref FilerHolder Holder)
        {
            // With an ancestor, the strings are written unless the ancestor is a TSyntMemoStrings
            // that Equals this one. With no ancestor, they are written only when there is at least
            // one line.
            bool _result;
            if (Holder.Filer.Ancestor != null) {
                _result = true;
                if (Holder.Filer.Ancestor is TSyntMemoStrings) _result = !Self.Equals(Holder.Filer.Ancestor as TSyntMemoStrings);
            } else _result = Self.Count > 0;
            return _result;
        }
    }
    public partial class TzStringList : TStringList {
    }
    #endregion
}
