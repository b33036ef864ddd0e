using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;
using Borland.Vcl.Types;
using ecSyntGramma;
using evriLin;

namespace ixteLio {
  /// <summary>
  /// One token of the analyzed text: StartPos and EndPos are zero-based character positions, the
  /// end exclusive. Rule is the token rule that matched it, or the tag-detect block rule that
  /// restyled it.
  /// </summary>
  public class TSyntToken : ecLists.TRange {
    internal int FTokenType;
    internal TRuleCollectionItem FRule;

    public TSyntToken(TRuleCollectionItem ARule, int AStartPos, int AEndPos, int ATokenType) : base(AStartPos, AEndPos) {
      FRule = ARule;
      FTokenType = ATokenType;
    }

    [Browsable(false)]
    public int TokenType { get { return FTokenType; } }

    [Browsable(false)]
    public TRuleCollectionItem Rule { get { return FRule; } }

    /// <summary>
    /// The style of the token's rule, or null.
    /// </summary>
    [Browsable(false)]
    public TSyntaxFormat Style { get { return FRule != null ? FRule.Style : null; } }

    [Browsable(false)]
    public int Length { get { return FEndPos - FStartPos; } }

    static TSyntToken() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  /// <summary>
  /// A range opened by a btRangeStart block rule: StartIdx and EndIdx are token indexes (EndIdx
  /// -1 while the range is not closed). Ranges nest; Level counts the parents.
  /// </summary>
  public class TTextRange : ecLists.TSortedItem {
    internal int FStartIdx;
    internal int FEndIdx = -1;
    internal int FIdentIdx;
    internal TTagBlockCondition FRule;
    internal TTextRange FParent;
    internal int FIndex;
    internal int FDropIdx = -1;
    internal int FCondIndex;
    internal TBlockStaple FStaple;

    protected internal override int GetKey() { return FStartIdx; }

    internal int GetLevel() {
      int Res = 0;
      for (TTextRange R = FParent; R != null; R = R.FParent) Res++;
      return Res;
    }

    /// <summary>
    /// True while the range can still be closed: not closed and not given up.
    /// </summary>
    internal bool IsOpen() { return FEndIdx == -1 && FDropIdx == -1; }

    public TTextRange(TTagBlockCondition ARule, int AStartIdx, int AIdentIdx) {
      FRule = ARule;
      FStartIdx = AStartIdx;
      FIdentIdx = AIdentIdx;
    }

    [Browsable(false)]
    public int StartIdx { get { return FStartIdx; } }

    [Browsable(false)]
    public int EndIdx { get { return FEndIdx; } }

    [Browsable(false)]
    public int IdentIdx { get { return FIdentIdx; } }

    [Browsable(false)]
    public TTagBlockCondition Rule { get { return FRule; } }

    [Browsable(false)]
    public TTextRange Parent { get { return FParent; } }

    [Browsable(false)]
    public int Level { get { return GetLevel(); } }

    [Browsable(false)]
    public int Index { get { return FIndex; } }

    [Browsable(false)]
    public bool IsClosed { get { return FEndIdx != -1; } }

    static TTextRange() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  /// <summary>
  /// Text analyzed by a sub-lexer. CondStartPos..StartPos is the start condition, EndPos..
  /// CondEndPos the end condition; EndPos is -1 while the end was not found.
  /// </summary>
  public class TSubLexerRange : ecLists.TRange {
    internal TSubAnalyzerRule FRule;
    internal int FCondStartPos;
    internal int FCondEndPos = -1;

    public TSubLexerRange(TSubAnalyzerRule ARule, int ACondStartPos, int AStartPos) : base(AStartPos, -1) {
      FRule = ARule;
      FCondStartPos = ACondStartPos;
    }

    [Browsable(false)]
    public TSubAnalyzerRule Rule { get { return FRule; } }

    [Browsable(false)]
    public int CondStartPos { get { return FCondStartPos; } }

    [Browsable(false)]
    public int CondEndPos { get { return FCondEndPos; } }

    static TSubLexerRange() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  /// <summary>
  /// The vertical line an editor draws beside a range whose rule has DrawStaple. XPos is worked out
  /// by the editor (-1 until then).
  /// </summary>
  public class TBlockStaple {
    public int XPos = -1;
    internal TTextRange FRange;

    public TBlockStaple(TTextRange ARange) {
      FRange = ARange;
    }

    [Browsable(false)]
    public TTextRange Range { get { return FRange; } }

    public void Free() { TObjectHelper.Free(this); }

    static TBlockStaple() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  /// <summary>
  /// A separator line found by a btLineBreak rule at token TokenIdx.
  /// </summary>
  public class TLineBreak {
    internal int FTokenIdx;
    internal TTagBlockCondition FRule;

    public TLineBreak(TTagBlockCondition ARule, int ATokenIdx) {
      FRule = ARule;
      FTokenIdx = ATokenIdx;
    }

    [Browsable(false)]
    public TTagBlockCondition Rule { get { return FRule; } }

    [Browsable(false)]
    public int TokenIdx { get { return FTokenIdx; } }

    public void Free() { TObjectHelper.Free(this); }

    static TLineBreak() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  /// <summary>
  /// Collects the text changes that come while the analysis is not running, so that it restarts
  /// from the earliest changed position.
  /// </summary>
  public class TChangeFixer {
    internal int FMinPos = -1;

    public void Add(int Pos) {
      if (Pos < 0) Pos = 0;
      if (FMinPos == -1 || Pos < FMinPos) FMinPos = Pos;
    }

    public void Clear() { FMinPos = -1; }

    /// <summary>
    /// The earliest changed position, or -1 when nothing changed.
    /// </summary>
    public int MinPos { get { return FMinPos; } }

    public void Free() { TObjectHelper.Free(this); }

    static TChangeFixer() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  /// <summary>
  /// The results of analyzing a text with a lexer and its sub-lexers: tokens, text ranges,
  /// sub-lexer ranges and separators. Analysis runs forward from where the results end, so after a
  /// change only the text from the changed position on is analyzed again.
  /// </summary>
  public partial class TParserResults : TTokenHolder, IDisposable {
    internal TSyntAnalyzer FOwner;
    internal TGetTextSource FGetText;
    internal TList FTagList;
    internal TList FRanges;
    internal TList FSubLexerBlocks;
    internal TList FLineBreaks;
    internal TList FOpened;
    internal int FPos;
    internal bool FFinished;
    internal bool FAnalyzing;
    internal TChangeFixer FChanges;
    protected internal bool Disposed_;

    internal TSyntMemoStrings GetLines() {
      return FGetText != null ? FGetText() : null;
    }

    internal string GetText() {
      TSyntMemoStrings L = GetLines();
      return L == null || L.FText == null ? "" : L.FText;
    }

    internal TSyntToken GetTags(int Index) { return (TSyntToken)FTagList[Index]; }
    internal int GetTagCount() { return FTagList.Count; }
    internal TTextRange GetRanges(int Index) { return (TTextRange)FRanges[Index]; }
    internal int GetRangeCount() { return FRanges.Count; }
    internal TSubLexerRange GetSubLexerRange(int Index) { return (TSubLexerRange)FSubLexerBlocks[Index]; }
    internal int GetSubLexerRangeCount() { return FSubLexerBlocks.Count; }

    protected internal override int GetTokenCount() { return FTagList.Count; }
    protected internal override string GetTokenStr(int Index) { return get_TagStr(Index); }
    protected internal override int GetTokenType(int Index) { return GetTags(Index).TokenType; }

    public TParserResults(TSyntAnalyzer AOwner, TGetTextSource GetText) {
      FOwner = AOwner;
      FGetText = GetText;
      FTagList = new Borland.Vcl.Contnrs.TObjectList();
      FRanges = new Borland.Vcl.Contnrs.TObjectList();
      FSubLexerBlocks = new Borland.Vcl.Contnrs.TObjectList();
      FLineBreaks = new Borland.Vcl.Contnrs.TObjectList();
      FOpened = new TList();
      FChanges = new TChangeFixer();
    }

    public virtual void Dispose() {
      if (!Disposed_) {
        FTagList.Free();
        FRanges.Free();
        FSubLexerBlocks.Free();
        FLineBreaks.Free();
        FOpened.Free();
        FChanges.Free();
        Disposed_ = true;
      }
    }

    public void Free() { TObjectHelper.Free(this); }

    /// <summary>
    /// Drops every result; the next analysis starts at the beginning of the text.
    /// </summary>
    public virtual void Clear() {
      FTagList.Clear();
      FRanges.Clear();
      FSubLexerBlocks.Clear();
      FLineBreaks.Clear();
      FOpened.Clear();
      FChanges.Clear();
      FPos = 0;
      FFinished = false;
    }

    /// <summary>
    /// Drops the results from the token that holds or follows Pos on, and reopens what they had
    /// closed, so the analysis goes on from there. With RestartFromLineStart it goes back to the
    /// start of that token's line.
    /// </summary>
    public virtual void ChangedAtPos(int APos) {
      if (APos < 0) APos = 0;
      int N = FTagList.Count;
      // The token before the change may grow (an identifier typed on), so it goes as well.
      while (N > 0 && GetTags(N - 1).EndPos >= APos) N--;
      if (FOwner != null && FOwner.RestartFromLineStart) {
        TSyntMemoStrings L = GetLines();
        if (L != null && N > 0) {
          int LineStart = L.CaretToStr(Borland.Vcl.Types.Unit.Point(0, L.StrToCaret(GetTags(N - 1).StartPos).Y));
          while (N > 0 && GetTags(N - 1).EndPos > LineStart) N--;
        }
      }
      int NewPos = N > 0 ? GetTags(N - 1).EndPos : 0;
      if (NewPos > APos) NewPos = APos;
      TruncateTo(N, NewPos);
    }

    internal void TruncateTo(int N, int NewPos) {
      while (FTagList.Count > N) FTagList.Delete(FTagList.Count - 1);
      for (int i = FRanges.Count - 1; i >= 0; i--) {
        TTextRange R = GetRanges(i);
        if (R.FStartIdx >= N) FRanges.Delete(i);
        else {
          if (R.FEndIdx >= N) R.FEndIdx = -1;
          if (R.FDropIdx >= N) R.FDropIdx = -1;
          R.FStaple = null;
        }
      }
      FOpened.Clear();
      for (int i = 0; i < FRanges.Count; i++)
        if (GetRanges(i).IsOpen()) FOpened.Add(FRanges[i]);
      for (int i = FSubLexerBlocks.Count - 1; i >= 0; i--) {
        TSubLexerRange S = GetSubLexerRange(i);
        if (S.FCondStartPos >= NewPos) FSubLexerBlocks.Delete(i);
        else if (S.FEndPos != -1 && S.FCondEndPos > NewPos) {
          S.FEndPos = -1;
          S.FCondEndPos = -1;
        }
      }
      for (int i = FLineBreaks.Count - 1; i >= 0; i--)
        if (((TLineBreak)FLineBreaks[i]).FTokenIdx >= N) FLineBreaks.Delete(i);
      FPos = NewPos;
      FFinished = false;
    }

    /// <summary>
    /// The sub-lexer range that is open at the analysis position, or null.
    /// </summary>
    internal TSubLexerRange OpenSubLexer() {
      if (FSubLexerBlocks.Count == 0) return null;
      TSubLexerRange S = GetSubLexerRange(FSubLexerBlocks.Count - 1);
      return S.FEndPos == -1 ? S : null;
    }

    internal TTextRange TopRange() {
      return FOpened.Count > 0 ? (TTextRange)FOpened[FOpened.Count - 1] : null;
    }

    /// <summary>
    /// Whether a rule may fire here: it must be enabled, and when it names a Block it must (or,
    /// with NotParent, must not) be inside a range of that block - the innermost one with
    /// StrictParent, any of them otherwise.
    /// </summary>
    internal bool IsEnabled(TRuleCollectionItem Rule) {
      if (!Rule.Enabled) return false;
      if (Rule.Block == null) return true;
      bool Inside = false;
      TTextRange R = TopRange();
      if (Rule.StrictParent) Inside = R != null && object.Equals(R.FRule, Rule.Block);
      else
        for (; R != null; R = R.FParent)
          if (object.Equals(R.FRule, Rule.Block)) { Inside = true; break; }
      return Rule.NotParent ? !Inside : Inside;
    }

    /// <summary>
    /// The length of the token that Rule finds at the zero-based position P (its column limits
    /// and OnMatchToken handler are applied), or 0.
    /// </summary>
    internal int MatchToken(TTokenRule Rule, string Text, int P) {
      if (Rule.ColumnFrom > 0 || Rule.ColumnTo > 0) {
        int Col = 0;
        for (int i = P - 1; i >= 0 && Text[i] != '\n' && Text[i] != '\r'; i--) Col++;
        if (Rule.ColumnFrom > 0 && Col < Rule.ColumnFrom) return 0;
        if (Rule.ColumnTo > 0 && Col > Rule.ColumnTo) return 0;
      }
      int Len = Rule.Match(Text, P + 1);
      if (Rule.get_OnMatchToken() != null) Rule.get_OnMatchToken()(Rule, this, Text, P + 1, ref Len);
      return Len;
    }

    /// <summary>
    /// Adds token rules' results from the analysis position on, until the text ends or the
    /// position passes APos (-1 = to the end).
    /// </summary>
    internal void AnalyzeTo(int APos) {
      if (FAnalyzing || FOwner == null) return;
      FAnalyzing = true;
      try {
        string Text = GetText();
        int Len = Text.Length;
        if (FChanges.MinPos != -1) {
          ChangedAtPos(FChanges.MinPos);
          FChanges.Clear();
        }
        if (FPos == 0 && FTagList.Count == 0) StartSubLexers(Text);
        while (FPos < Len && (APos < 0 || FPos <= APos)) {
          TSubLexerRange Sub = OpenSubLexer();
          TSyntAnalyzer Lexer = FOwner;
          if (Sub != null) {
            // The end condition closes the sub-lexer; its text is the outer lexer's again.
            if (!Sub.FRule.ToTextEnd) {
              int EL = Sub.FRule.MatchEnd(Text, FPos + 1);
              if (EL > 0) {
                Sub.FEndPos = FPos;
                Sub.FCondEndPos = FPos + EL;
                continue;
              }
            }
            if (Sub.FRule.SyntAnalyzer != null) Lexer = Sub.FRule.SyntAnalyzer;
          } else if (TryOpenSubLexer(Text)) continue;
          char C = Text[FPos];
          bool IsBreak = C == '\r' || C == '\n';
          if (Lexer.SkipSpaces && (C == ' ' || C == '\t' || C == '\f' || (IsBreak && !Lexer.ParseEndOfLine))) {
            FPos++;
            continue;
          }
          int Found = 0;
          TTokenRule Rule = null;
          for (int i = 0; i < Lexer.TokenRules.Count; i++) {
            TTokenRule R = Lexer.TokenRules[i];
            if (R.IsInvalid || !IsEnabled(R)) continue;
            int L = MatchToken(R, Text, FPos);
            if (Sub != null && L > 0 && !Sub.FRule.ToTextEnd) {
              // A token inside a sub-lexer never runs over the sub-lexer's end condition.
              for (int k = FPos + 1; k < FPos + L; k++)
                if (Sub.FRule.MatchEnd(Text, k + 1) > 0) { L = k - FPos; break; }
            }
            if (L > 0) { Found = L; Rule = R; break; }
          }
          if (Found == 0) {
            FPos++;
            continue;
          }
          FTagList.Add(new TSyntToken(Rule, FPos, FPos + Found, Rule.TokenType));
          FPos += Found;
          ApplyBlockRules(Lexer, Text, FTagList.Count - 1);
        }
        if (FPos >= Len && !FFinished) FinishAnalysis();
      } finally {
        FAnalyzing = false;
      }
    }

    internal void StartSubLexers(string Text) {
      for (int i = 0; i < FOwner.SubAnalyzers.Count; i++) {
        TSubAnalyzerRule R = FOwner.SubAnalyzers[i];
        if (R.FromTextBegin && R.Enabled && !R.IsInvalid) {
          FSubLexerBlocks.Add(new TSubLexerRange(R, 0, 0));
          return;
        }
      }
    }

    /// <summary>
    /// Opens the first sub-lexer whose start condition matches at the analysis position. The
    /// start condition's text stays with the outer lexer unless the rule includes the bounds.
    /// </summary>
    internal bool TryOpenSubLexer(string Text) {
      for (int i = 0; i < FOwner.SubAnalyzers.Count; i++) {
        TSubAnalyzerRule R = FOwner.SubAnalyzers[i];
        if (R.IsInvalid || !IsEnabled(R)) continue;
        int L = R.MatchStart(Text, FPos + 1);
        if (L > 0) {
          if (FSubLexerBlocks.Count > 0) {
            TSubLexerRange Last = GetSubLexerRange(FSubLexerBlocks.Count - 1);
            // The same start found again right after its sub-lexer closed is not a new start.
            if (Last.FCondStartPos == FPos) return false;
          }
          FSubLexerBlocks.Add(new TSubLexerRange(R, FPos, FPos + L));
          // The start condition is analyzed by the outer lexer's token rules.
          int Stop = FPos + L;
          string T = Text;
          while (FPos < Stop) {
            char C = T[FPos];
            if (C == ' ' || C == '\t' || C == '\r' || C == '\n') { FPos++; continue; }
            int Found = 0;
            TTokenRule Rule = null;
            for (int k = 0; k < FOwner.TokenRules.Count; k++) {
              TTokenRule TR = FOwner.TokenRules[k];
              if (TR.IsInvalid || !IsEnabled(TR)) continue;
              int TL = MatchToken(TR, T, FPos);
              if (TL > 0) { Found = Math.Min(TL, Stop - FPos); Rule = TR; break; }
            }
            if (Found == 0) { FPos++; continue; }
            FTagList.Add(new TSyntToken(Rule, FPos, FPos + Found, Rule.TokenType));
            FPos += Found;
            ApplyBlockRules(FOwner, T, FTagList.Count - 1);
          }
          return true;
        }
      }
      return false;
    }

    internal string TokenText(string Text, int Idx) {
      TSyntToken T = GetTags(Idx);
      if (T.EndPos > Text.Length) return "";
      return Text.Substring(T.StartPos, T.EndPos - T.StartPos);
    }

    /// <summary>
    /// Runs the block rules of Lexer on the token N that was just added.
    /// </summary>
    internal void ApplyBlockRules(TSyntAnalyzer Lexer, string Text, int N) {
      for (int i = 0; i < Lexer.BlockRules.Count; i++) {
        TTagBlockCondition B = Lexer.BlockRules[i];
        if (B.IsInvalid || !IsEnabled(B)) continue;
        int RefIdx = N;
        int First = B.Check(Text, this, N, ref RefIdx);
        if (First == -1) continue;
        bool Fired = true;
        switch (B.BlockType) {
          case TTagBlockType.btTagDetect:
            for (int k = First; k <= N; k++)
              if (B.Style != null || B.TokenType != -1) {
                TSyntToken T = GetTags(k);
                T.FRule = B;
                if (B.TokenType != -1) T.FTokenType = B.TokenType;
              }
            break;
          case TTagBlockType.btLineBreak:
            FLineBreaks.Add(new TLineBreak(B, RefIdx));
            break;
          case TTagBlockType.btRangeStart:
            OpenRange(B, Text, RefIdx, N);
            break;
          case TTagBlockType.btRangeEnd:
            Fired = CloseRange(B, Text, RefIdx, N);
            break;
        }
        if (Fired && B.CancelNextRules) break;
      }
    }

    internal void OpenRange(TTagBlockCondition B, string Text, int RefIdx, int N) {
      // SelfClose and NoEndRule ranges end where the next range of the same rule starts.
      if (B.SelfClose || B.NoEndRule) {
        TTextRange Top = TopRange();
        if (Top != null && object.Equals(Top.FRule, B)) {
          Top.FEndIdx = RefIdx > Top.FStartIdx ? RefIdx - 1 : RefIdx;
          FOpened.Remove(Top);
        }
      }
      int Ident = RefIdx + B.IdentIndex;
      if (Ident < 0) Ident = 0;
      if (Ident > N) Ident = N;
      TTextRange R = new TTextRange(B, RefIdx, Ident);
      R.FParent = TopRange();
      R.FIndex = FRanges.Count;
      FRanges.Add(R);
      FOpened.Add(R);
    }

    internal static bool Closes(TTagBlockCondition EndRule, TTagBlockCondition StartRule) {
      if (object.Equals(EndRule.BlockEndCond, StartRule) || object.Equals(StartRule.BlockEndCond, EndRule)) return true;
      // An end rule naming no start closes any range whose start rule names no end.
      return EndRule.BlockEndCond == null && StartRule.BlockEndCond == null;
    }

    /// <summary>
    /// Closes the innermost open range that End closes. Ranges opened inside it that are still
    /// open are given up (they stay without an end).
    /// </summary>
    internal bool CloseRange(TTagBlockCondition EndRule, string Text, int RefIdx, int N) {
      for (int i = FOpened.Count - 1; i >= 0; i--) {
        TTextRange R = (TTextRange)FOpened[i];
        if (!Closes(EndRule, R.FRule)) continue;
        if (R.FRule.SameIdent && string.Compare(TokenText(Text, R.FIdentIdx), TokenText(Text, RefIdx), StringComparison.OrdinalIgnoreCase) != 0) continue;
        for (int k = FOpened.Count - 1; k > i; k--) {
          TTextRange Inner = (TTextRange)FOpened[k];
          if (Inner.FRule.NoEndRule) Inner.FEndIdx = RefIdx > Inner.FStartIdx ? RefIdx - 1 : RefIdx;
          else Inner.FDropIdx = N;
          FOpened.Delete(k);
        }
        R.FEndIdx = RefIdx < R.FStartIdx ? R.FStartIdx : RefIdx;
        FOpened.Delete(i);
        return true;
      }
      return false;
    }

    /// <summary>
    /// At the end of the text, ranges whose rule says EndOfTextClose (and NoEndRule ranges) close
    /// on the last token.
    /// </summary>
    internal void FinishAnalysis() {
      int Last = FTagList.Count - 1;
      if (Last >= 0)
        for (int i = FOpened.Count - 1; i >= 0; i--) {
          TTextRange R = (TTextRange)FOpened[i];
          if (R.FRule.EndOfTextClose || R.FRule.NoEndRule) {
            R.FEndIdx = Last;
            FOpened.Delete(i);
          }
        }
      FFinished = true;
      Finished();
    }

    /// <summary>
    /// Called when the analysis reached the end of the text.
    /// </summary>
    protected internal virtual void Finished() {
    }

    /// <summary>
    /// Analyzes the whole text.
    /// </summary>
    public void Analyze() {
      AnalyzeTo(-1);
    }

    /// <summary>
    /// Makes sure the text is analyzed up to APos.
    /// </summary>
    public void TryAppend(int APos) {
      if (!FFinished && (APos < 0 || FPos <= APos || FChanges.MinPos != -1)) AnalyzeTo(APos);
    }

    /// <summary>
    /// The index of the token holding the zero-based position APos, or -1.
    /// </summary>
    public int TokenAtPos(int APos) {
      TryAppend(APos);
      int L = 0, H = FTagList.Count - 1;
      while (L <= H) {
        int M = (L + H) / 2;
        TSyntToken T = GetTags(M);
        if (APos < T.StartPos) H = M - 1;
        else if (APos >= T.EndPos) L = M + 1;
        else return M;
      }
      return -1;
    }

    /// <summary>
    /// The index of the first token that starts at or after APos, or the token count.
    /// </summary>
    public int NextTokenAt(int APos) {
      int L = 0, H = FTagList.Count - 1, Res = FTagList.Count;
      while (L <= H) {
        int M = (L + H) / 2;
        if (GetTags(M).StartPos >= APos) { Res = M; H = M - 1; } else L = M + 1;
      }
      return Res;
    }

    public TSyntToken get_Tags(int Index) { return GetTags(Index); }

    [IndexerName("Ranges")]
    [Browsable(false)]
    public TTextRange this[int Index] { get { return GetRanges(Index); } }

    [Browsable(false)]
    public int TagCount { get { return GetTagCount(); } }

    [Browsable(false)]
    public int RangeCount { get { return GetRangeCount(); } }

    [Browsable(false)]
    public int SubLexerRangeCount { get { return GetSubLexerRangeCount(); } }

    public TSubLexerRange get_SubLexerRanges(int Index) { return GetSubLexerRange(Index); }

    public string get_TagStr(int Index) { return TokenText(GetText(), Index); }

    /// <summary>
    /// Line (Y) and column (X) of the start of token Index.
    /// </summary>
    public TPoint get_TagPos(int Index) {
      TSyntMemoStrings L = GetLines();
      if (L == null) return Borland.Vcl.Types.Unit.Point(GetTags(Index).StartPos, 0);
      return L.StrToCaret(GetTags(Index).StartPos);
    }

    [Browsable(false)]
    public TSyntAnalyzer Owner { get { return FOwner; } }

    [Browsable(false)]
    public bool IsFinished { get { return FFinished; } }

    static TParserResults() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  /// <summary>
  /// The analysis of one editor's text: keeps up with its changes and answers what the editor
  /// paints - token and range styles, separators, fold states, staples.
  /// </summary>
  public partial class TClientSyntAnalyzer : TParserResults, IecTextClient {
    internal object FClient;

    public TClientSyntAnalyzer(TSyntAnalyzer AOwner, object AClient, TGetTextSource GetText) : base(AOwner, GetText) {
      FClient = AClient;
    }

    public override void Dispose() {
      if (!Disposed_) {
        if (FOwner != null) FOwner.RemoveClient(this);
        base.Dispose();
      }
    }

    protected internal override void Finished() {
      if (FClient is IecSyntClient) ((IecSyntClient)FClient).Finished();
    }

    internal void FormatChanged() {
      if (FClient is IecSyntClient) ((IecSyntClient)FClient).FormatChanged();
    }

    /// <summary>
    /// The lexer's rules changed: everything is analyzed again.
    /// </summary>
    internal void Refresh() {
      Clear();
      IdleAppend();
      FormatChanged();
    }

    /// <summary>
    /// The text changed at Pos. A change larger than the lexer's FullRefreshSize drops all results.
    /// </summary>
    public void TextChanged(int Pos, int Count, int Line, int LineChange) {
      if (Pos < 0 || (FOwner != null && FOwner.FullRefreshSize > 0 && Math.Abs(Count) > FOwner.FullRefreshSize)) Clear();
      else ChangedAtPos(Pos);
      IdleAppend();
    }

    void IecTextClient.TextChanged(object Sender, int Pos, int Count, int LineChange) {
      TextChanged(Pos, Count, 0, LineChange);
    }

    /// <summary>
    /// Goes on with the analysis. There is no idle time here, so the rest of the text is
    /// analyzed at once, and the client hears Finished.
    /// </summary>
    public void IdleAppend() {
      AnalyzeTo(-1);
    }

    public void AppendToPos(int APos) {
      TryAppend(APos);
    }

    internal int LineOfPos(int Pos) {
      TSyntMemoStrings L = GetLines();
      return L == null ? 0 : L.StrToCaret(Pos).Y;
    }

    internal int RangeEndPos(TTextRange R) {
      return R.FEndIdx == -1 ? -1 : GetTags(R.FEndIdx).EndPos;
    }

    /// <summary>
    /// X is the start position of the range's first token, Y the end of its last token (the text
    /// end when the range is open).
    /// </summary>
    public TPoint GetRangeBound(TTextRange Range) {
      int S = GetTags(Range.FStartIdx).StartPos;
      int E = Range.FEndIdx == -1 ? GetText().Length : GetTags(Range.FEndIdx).EndPos;
      return Borland.Vcl.Types.Unit.Point(S, E);
    }

    /// <summary>
    /// The innermost closed range that holds APos, or null.
    /// </summary>
    public TTextRange RangeAtPos(int APos) {
      Analyze();
      TTextRange Res = null;
      for (int i = 0; i < FRanges.Count; i++) {
        TTextRange R = GetRanges(i);
        if (R.FEndIdx == -1) continue;
        TPoint B = GetRangeBound(R);
        if (B.X <= APos && APos < B.Y && (Res == null || R.FStartIdx >= Res.FStartIdx)) Res = R;
      }
      return Res;
    }

    /// <summary>
    /// A collapsible range that starts on Line and ends on a later line, the outermost first.
    /// </summary>
    public TTextRange GetRangeAtLine(int Line) {
      Analyze();
      for (int i = 0; i < FRanges.Count; i++) {
        TTextRange R = GetRanges(i);
        if (R.FEndIdx == -1 || R.FRule.NotCollapsed) continue;
        TPoint B = GetRangeBound(R);
        if (LineOfPos(B.X) == Line && LineOfPos(B.Y) > Line) return R;
      }
      return null;
    }

    /// <summary>
    /// The innermost collapsible multi-line range that holds APos, or null.
    /// </summary>
    public TTextRange GetNearestColRange(int APos) {
      Analyze();
      TTextRange Res = null;
      for (int i = 0; i < FRanges.Count; i++) {
        TTextRange R = GetRanges(i);
        if (R.FEndIdx == -1 || R.FRule.NotCollapsed) continue;
        TPoint B = GetRangeBound(R);
        if (B.X <= APos && APos <= B.Y && LineOfPos(B.Y) > LineOfPos(B.X) && (Res == null || R.FStartIdx >= Res.FStartIdx)) Res = R;
      }
      return Res;
    }

    /// <summary>
    /// The fold state of Line, as the editor's gutter shows it: 0 a collapsible range starts here,
    /// -1 one ends here, -2 inside one, -3 outside all.
    /// </summary>
    public int GetLineState(int Line) {
      Analyze();
      int Res = Unit.csOutCollapse;
      for (int i = 0; i < FRanges.Count; i++) {
        TTextRange R = GetRanges(i);
        if (R.FEndIdx == -1 || R.FRule.NotCollapsed) continue;
        TPoint B = GetRangeBound(R);
        int S = LineOfPos(B.X), E = LineOfPos(B.Y);
        if (E <= S) continue;
        int St;
        if (Line == S) St = Unit.csCollapsible;
        else if (Line == E) St = Unit.csCollapseEnd;
        else if (Line > S && Line < E) St = Unit.csInCollapse;
        else St = Unit.csOutCollapse;
        if (St > Res) Res = St;
      }
      return Res;
    }

    /// <summary>
    /// The text shown for a collapsed range: the rule's CollapseFmt with %s0..%s9 replaced by the
    /// text of the tokens from the range start on, or the range's first line followed by "...".
    /// </summary>
    public string GetCollapsedText(TTextRange Range) {
      string Text = GetText();
      string Fmt = Range.FRule.CollapseFmt;
      if (!string.IsNullOrEmpty(Fmt)) {
        string Res = Fmt;
        for (int k = 9; k >= 0; k--) {
          string Key = "%s" + k.ToString();
          if (Res.IndexOf(Key, StringComparison.Ordinal) >= 0) {
            int Idx = Range.FStartIdx + k;
            Res = Res.Replace(Key, Idx < FTagList.Count ? TokenText(Text, Idx) : "");
          }
        }
        return Res;
      }
      TPoint B = GetRangeBound(Range);
      int E = B.X;
      while (E < Text.Length && Text[E] != '\r' && Text[E] != '\n') E++;
      return Text.Substring(B.X, E - B.X).Trim() + " ...";
    }

    /// <summary>
    /// The separator colour of Line (clNone when it has none). A btLineBreak rule draws it above
    /// the token's line (lbTop) or below it (lbBottom, the top of the next line).
    /// </summary>
    public TColor GetLineBreak(int Line) {
      Analyze();
      for (int i = 0; i < FLineBreaks.Count; i++) {
        TLineBreak LB = (TLineBreak)FLineBreaks[i];
        if (LB.FTokenIdx >= FTagList.Count) continue;
        int L = LineOfPos(GetTags(LB.FTokenIdx).StartPos);
        if (LB.FRule.LinePos == TLineBreakPos.lbBottom) L++;
        if (L == Line) {
          TSyntaxFormat F = LB.FRule.Style;
          if (F != null) return F.Font.Color;
          return Borland.Vcl.Graphics.Unit.clBlack;
        }
      }
      return Borland.Vcl.Graphics.Unit.clNone;
    }

    /// <summary>
    /// Lines of ranges whose rule has Highlight take the rule's style as their colours.
    /// </summary>
    public void GetLineHighlight(int Line, ref bool InvSel, ref TColor bgColor, ref TColor frColor, bool ShowDyn) {
      Analyze();
      for (int i = 0; i < FRanges.Count; i++) {
        TTextRange R = GetRanges(i);
        if (!R.FRule.Highlight || R.FRule.Style == null) continue;
        TPoint B = GetRangeBound(R);
        if (LineOfPos(B.X) <= Line && LineOfPos(B.Y) >= Line) {
          TSyntaxFormat FS = R.FRule.Style;
          if (FS.BgColor != Borland.Vcl.Graphics.Unit.clNone) bgColor = FS.BgColor;
          if (FS.FormatType != TFormatType.ftBackGround && FS.Font.Color != Borland.Vcl.Graphics.Unit.clNone) frColor = FS.Font.Color;
          InvSel = R.FRule.InvertColors;
        }
      }
    }

    /// <summary>
    /// Adds the style of the token at CurPos to List and returns where the styling changes next:
    /// the end of that token, or the start of the next token (where the analysis has got to,
    /// while the next token is not yet found).
    /// </summary>
    public int GetTokenStyle(int CurPos, TList List) {
      TryAppend(CurPos);
      int i = TokenAtPos(CurPos);
      if (i != -1) {
        TSyntToken T = GetTags(i);
        if (T.Style != null) List.Add(new TStyleEntry(T.Style, T.StartPos, T.EndPos, false));
        return T.EndPos;
      }
      int N = NextTokenAt(CurPos);
      return N < FTagList.Count ? GetTags(N).StartPos : FFinished ? -1 : FPos;
    }

    /// <summary>
    /// Adds the styles of the sub-lexer ranges and of the styled text ranges (not the
    /// line-highlighting ones) that hold CurPos, outermost first, and returns the nearest range
    /// bound after CurPos (-1 when none).
    /// </summary>
    public int GetRangeStyles(int CurPos, TList List, bool DisplayMode) {
      TryAppend(CurPos);
      int Next = -1;
      for (int i = 0; i < FSubLexerBlocks.Count; i++) {
        TSubLexerRange S = GetSubLexerRange(i);
        int E = S.FEndPos == -1 ? GetText().Length : S.FEndPos;
        Next = NearestBound(Next, CurPos, S.FStartPos);
        Next = NearestBound(Next, CurPos, E);
        if (S.FRule.Style != null && S.FStartPos <= CurPos && CurPos < E)
          List.Add(new TStyleEntry(S.FRule.Style, S.FStartPos, E, false));
      }
      for (int i = 0; i < FRanges.Count; i++) {
        TTextRange R = GetRanges(i);
        if (R.FRule.Style == null || R.FRule.Highlight || R.FEndIdx == -1) continue;
        TPoint B = GetRangeBound(R);
        Next = NearestBound(Next, CurPos, B.X);
        Next = NearestBound(Next, CurPos, B.Y);
        if (B.X <= CurPos && CurPos < B.Y) List.Add(new TStyleEntry(R.FRule.Style, B.X, B.Y, false));
      }
      return Next;
    }

    internal static int NearestBound(int Next, int CurPos, int Bound) {
      if (Bound > CurPos && (Next == -1 || Bound < Next)) return Bound;
      return Next;
    }

    /// <summary>
    /// The staples of the DrawStaple ranges that cover Line. The same staple object is given for
    /// a range each time, so the position the editor works out for it is kept.
    /// </summary>
    public void GetStaples(int Line, TList List) {
      Analyze();
      for (int i = 0; i < FRanges.Count; i++) {
        TTextRange R = GetRanges(i);
        if (!R.FRule.DrawStaple || R.FEndIdx == -1) continue;
        TPoint B = GetRangeBound(R);
        int S = LineOfPos(B.X), E = LineOfPos(GetTags(R.FEndIdx).StartPos);
        if (S <= Line && Line <= E && S < E) {
          if (R.FStaple == null) R.FStaple = new TBlockStaple(R);
          List.Add(R.FStaple);
        }
      }
    }

    /// <summary>
    /// First and last line of the staple's range: the lines of its first and last token.
    /// </summary>
    public void GetStapleLines(TBlockStaple Staple, ref int FirstLine, ref int LastLine) {
      TTextRange R = Staple.FRange;
      if (R == null || R.FStartIdx >= FTagList.Count) {
        FirstLine = -1;
        LastLine = -1;
        return;
      }
      FirstLine = LineOfPos(GetTags(R.FStartIdx).StartPos);
      LastLine = R.FEndIdx == -1 || R.FEndIdx >= FTagList.Count ? FirstLine : LineOfPos(GetTags(R.FEndIdx).StartPos);
    }

    [Browsable(false)]
    public object Client { get { return FClient; } }

    static TClientSyntAnalyzer() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
