/*
 * Spell-checks an editor's text as a highlighter. ValidateRange splits a span into words,
 * CheckRange passes each word to CheckWord, and each word that fails is added through AddHltRange
 * as an error range. A word is judged by the dictionary, which an OnCheckWord handler may
 * overrule, while an OnCheckText handler takes whole spans instead. Setting Dictionary registers
 * the checker as a client of that dictionary, clears results and reruns analysis; AddToDictionary
 * stores a word and drops its existing error ranges.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using ecExtHighlight;
using ecLists;
using ixteLio;
using evriLin;


namespace ecSpell {
  
  public partial class TecSpellChecker: TCustomHighlighter, ixteLio.IecSyntClient {
    /// <summary>
    /// OnCheckWord holds one handler: add replaces any earlier one, and remove clears it only when
    /// the same delegate is passed. The Synchronized accessors lock on the checker instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCheckWordEvent get_OnCheckWord() { return FOnCheckWord; }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCheckWord(TCheckWordEvent Value) { FOnCheckWord = Value; }

    public event TCheckWordEvent OnCheckWord {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnCheckWord(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (ReferenceEquals(get_OnCheckWord(), value)) set_OnCheckWord(null); }
    }

    /// <summary>
    /// OnCheckText follows the same single-handler rule; while it is set, ValidateRange hands it
    /// each span and does no word splitting of its own.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCheckTextEvent get_OnCheckText() { return FOnCheckText; }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCheckText(TCheckTextEvent Value) { FOnCheckText = Value; }

    public event TCheckTextEvent OnCheckText {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnCheckText(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (ReferenceEquals(get_OnCheckText(), value)) set_OnCheckText(null); }
    }

    // Methods

    internal void FormatChanged() {
    }

    /// <summary>
    /// IecSyntClient calls are routed to the internal methods; FormatChanged does nothing.
    /// </summary>
    void ixteLio.IecSyntClient.FormatChanged() {
      this.FormatChanged();
    }

    /// <summary>
    /// When the client reports that its work is finished, the text is checked again, but only while
    /// the checker is Active.
    /// </summary>
    internal void Finished() {
      if (Active) RunAnalysis();
    }

    void ixteLio.IecSyntClient.Finished() {
      this.Finished();
    }

    /// <summary>
    /// The same dictionary assigned again does nothing. Otherwise the checker moves its client
    /// registration from the old dictionary to the new one before Clear and RunAnalysis, so old
    /// errors vanish and the text is rechecked against the new words.
    /// </summary>
    internal void SetDictionary([In] TecDictionary Value) {
      if (!Object.Equals(FDictionary, Value)) {
        if (FDictionary != null) FDictionary.RemoveClient(this);
        FDictionary = Value;
        if (FDictionary != null) FDictionary.AddClient(this);
        Clear();
        RunAnalysis();
      }
    }

    /// <summary>
    /// Positions here are 1-based and AEnd is exclusive. The span is split into words of IsWordChar
    /// characters, each checked in turn; the result tells the caller how far checking went.
    /// </summary>
    protected internal override int ValidateRange([In] string AText, int AStart, int AEnd) {
      TextPosition TextPos = default(TextPosition);
      TextPos.AText = AText;
      TextPos.Count = (AText?.Length ?? 0);
      int Result = AEnd;
      // A start past the end of the text checks nothing and returns AEnd as given.
      if (AStart > TextPos.Count) return Result;
      // AEnd is clamped to one past the last character: with a text of length 5 and AEnd 9, AEnd
      // becomes 6.
      if (AEnd > TextPos.Count) AEnd = TextPos.Count + 1;
      // The handler gets the clamped AEnd, but the result is the AEnd as passed, captured before
      // the clamp.
      if (FOnCheckText != null) {
        FOnCheckText(this, AText, AStart, AEnd);
        return Result;
      }
      // If AStart lands inside a word, the rest of that word is skipped first, so a partial word
      // at the span start is not checked; then the non-word characters before the next word are
      // skipped.
      if (AStart > 1 && IsWordChar(AText[AStart - 1 - 1])) SkipWord(this, ref TextPos, ref AStart, true);
      SkipWord(this, ref TextPos, ref AStart, false);
      // Each pass checks one whole word and moves to the start of the next. A word that starts
      // before AEnd is checked in full, even where it runs past AEnd.
      if (AStart < AEnd) do {
        int iWord;
        iWord = AStart;
        SkipWord(this, ref TextPos, ref iWord, true);
        if (iWord > AStart) CheckRange(ref TextPos, this, AStart, iWord - AStart);
        else iWord++;
        AStart = iWord;
        SkipWord(this, ref TextPos, ref AStart, false);
      } while (AStart < AEnd);
      // For "ab cd" with AStart 1 and AEnd 3, "ab" is checked, AStart moves to 4 (the start of
      // "cd"), the loop ends and 3 is returned.
      return AStart - 1;
    }

    protected internal bool CheckWord([In] string AWord) {
      bool result;
      // An empty word or one starting with a digit is accepted without any lookup, so a token like
      // "42nd" is never flagged.
      if ((AWord?.Length ?? 0) == 0 || evriLin.Unit.IsDigit(AWord[0])) return true;
      // The dictionary decides first; a handler can then overrule it through the ref result. With
      // neither a handler nor a dictionary, every word passes.
      if (FDictionary != null) result = FDictionary.CheckWord(AWord); else result = false;
      if (FOnCheckWord != null) FOnCheckWord(this, AWord, ref result);
      else if (FDictionary == null) result = true;
      return result;
    }

    /// <summary>
    /// Error ranges are 0-based with an exclusive end, so StartPos + 1 turns them into the 1-based
    /// start WStrCopy takes: range 3..5 copies characters 4 and 5. The backward walk keeps indexes
    /// valid while deleting. Returns how many ranges were removed, 0 when no editor is set.
    /// </summary>
    protected internal int RemoveErrors([In] string AWord) {
      TRange Range;
      int i, TextLen, Result = 0;
      if (Editor != null) {
        TextLen = this.Editor.Lines.TextLength();
        for (i = FRanges.Count - 1; i >= 0; i--) {
          Range = FRanges[i];
          // Ranges that begin at or past the text length are skipped, since there is no text there
          // to compare.
          if (Range.StartPos < TextLen && Borland.Delphi.System.Unit.WStrCmp(
            Borland.Delphi.System.Unit.WStrCopy(Editor.Lines.FText, Range.StartPos + 1, Range.EndPos - Range.StartPos), AWord) == 0) {
            FRanges.Delete(i);
            Result++;
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// True only with an editor and either a check handler or a dictionary holding at least one
    /// active sub-dictionary that is not special or has words; an empty special sub-dictionary does
    /// not count.
    /// </summary>
    protected internal bool GetCanCheck() {
      int LastIdx, j;
      bool Result = Editor != null;
      if (Result) {
        Result = (FOnCheckText != null || FOnCheckWord != null);
        if (!Result && FDictionary != null) {
          j = 0; LastIdx = FDictionary.Count - 1;
          // The guard skips an empty dictionary, and the do-while then visits indexes 0 through
          // LastIdx.
          if (LastIdx >= j) do {
            if (FDictionary[j].Active) {
              if (!FDictionary.IsSpecial(FDictionary[j]) || FDictionary[j].Words.Count > 0) {
                Result = true;
                break;
              }
            }
          } while (j++ != LastIdx);
        }
      }
      return Result;
    }

    /// <summary>
    /// Underscore is never a word character and apostrophe always is, so "don't" is one word and
    /// "a_b" is two.
    /// </summary>
    protected internal bool IsWordChar(char C) {
      int Result;
      if ((!evriLin.Unit.IsWordChar(C) || C == '_') && C != '\'') Result = 0;
      else Result = 1;
      return Result != 0;
    }

    // Properties

    /// <summary>
    /// True, если есть возможность проверки
    /// </summary>
    [Browsable(false)]
    public bool CanCheck { get { return GetCanCheck(); } }

    /// <summary>
    /// Пользовательский словарь
    /// </summary>
    [Browsable(true)]
    public TecDictionary Dictionary { get { return FDictionary; } [param: In] set { SetDictionary(value); } }

    /// <summary>
    /// These four properties are redeclared with new only to change their attributes; get and set
    /// pass straight to the base members.
    /// </summary>
    [Browsable(true)]
    public new TSyntaxFormat Style { get { return base.Style; } [param: In] set { base.Style = value; } }

    [Browsable(true)]
    public new lorvoRo.TCustomSyntaxMemo Editor { get { return base.Editor; } [param: In] set { base.Editor = value; } }

    [Browsable(true)]
    [DefaultValue((short)-1)]
    public new bool Active { get { return base.Active; } [param: In] set { base.Active = value; } }

    [Browsable(true)]
    [DefaultValue((short)-1)]
    public new bool Highlighting { get { return base.Highlighting; } [param: In] set { base.Highlighting = value; } }

    // Constructors

    public TecSpellChecker(Component AOwner): base(AOwner) {
      // Errors are shown by a wavy bottom border drawn in clRed over the clNone background set
      // below; the text format itself is not changed.
      Style.FormatType = ixteLio.TFormatType.ftBackGround;
      Style.BgColor = Borland.Vcl.Graphics.TColor.clNone;
      Style.BorderColorBottom = Borland.Vcl.Graphics.TColor.clRed;
      Style.BorderTypeBottom = ixteLio.TBorderLineType.blWavyLine;
    }

    // Methods

    /// <summary>
    /// Добавить неизвестное слово в словарь
    /// </summary>
    /// <param name="AWord">Неизвестное слово</param>
    /// <param name="Dict">Словарь, в который добавляется слово</param>
    public bool AddToDictionary([In] string AWord, TecDictionaryWords Dict) {
      // Returns false when the checker has no dictionary, even though the word goes into Dict,
      // which is passed separately.
      bool Result;
      if (FDictionary != null) {
        int Ord;
        // Counts as added only when Dict is active and AddWord succeeds; only then are error
        // ranges holding exactly that text removed.
        if (!Dict.Active || !Dict.AddWord(AWord)) Ord = 0;
        else Ord = 1;
        Result = (Ord != 0);
        if (Result) RemoveErrors(AWord);
      } else Result = false;
      return Result;
    }

    #region Unit startup/shutdown

    /// <summary>
    /// Runs the Unit class constructor before the checker type is first used.
    /// </summary>
    static TecSpellChecker() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    #region class TecSpellChecker Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class SpellCheckerFactory: TCustomHighlighter.HighlighterClass {
      public SpellCheckerFactory() {
        FInstanceTypeHandle = typeof(TecSpellChecker).TypeHandle;
        FClassParent = TCustomHighlighter.HighlighterClass.instance;
      }

      /// <summary>
      /// Forcing TecSpellChecker's static constructor here also runs Unit's class constructor
      /// through it.
      /// </summary>
      static SpellCheckerFactory() {
        instance = new SpellCheckerFactory();

        // Make sure contained types are initialized. 
        RuntimeHelpers.RunClassConstructor(typeof(TecSpellChecker).TypeHandle);
      }

      public override object CreateInstance(Component AOwner) {
        return new TecSpellChecker(AOwner);
      }
    }
    #endregion

    #endregion

    // Code from the former implementation part

    private static void CheckRange([In] ref TextPosition b, [In] TecSpellChecker Self, int s, int len) {
      // Converts 1-based s and len to a 0-based range with an exclusive end: s 4 and len 2 give
      // 3..5.
      if (len > 0 && !Self.CheckWord(Borland.Delphi.System.Unit.WStrCopy(b.AText, s, len))) Self.AddHltRange(s - 1, s + len - 1);
    }

    /// <summary>
    /// The XOR picks the run to skip: with WordChar true it advances over word characters, with
    /// false over non-word ones, and it always stops at Count + 1.
    /// </summary>
    private static void SkipWord([In] TecSpellChecker Self, [In] ref TextPosition b, ref int Pos, bool WordChar) {
      while (Pos <= b.Count && WordChar ^ !Self.IsWordChar(b.AText[Pos - 1])) Pos = Pos + 1;
    }
  };
}
