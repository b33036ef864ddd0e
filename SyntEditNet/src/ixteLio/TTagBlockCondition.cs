/*
 * Defines the rules a syntax analyzer applies to its tokens and to raw text. A block rule holds an
 * ordered collection of single-token conditions. Check walks those conditions from the last to the
 * first against the tokens ending at a given index, can widen the match with a grammar rule, and
 * lets an event handler move the reference token or refuse the match. Each setter calls Changed,
 * and a change to a condition reaches the owning block rule through the condition collection's
 * Update. Links to other rules, styles and grammar rules are kept as names while the analyzer
 * loads and are turned into objects in Loaded. Sub-lexer rules pair a start and an end regular
 * expression with another analyzer, and register the owning analyzer with it as a master lexer.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using ecSyntGramma;
using ecZRegExpr;

namespace ixteLio {
  /// <summary>
  /// Lets the user accept or refuse a block rule that matched; RefIdx is the token the rule refers
  /// to and may be moved.
  /// </summary>
  public delegate void TBlockCheckEvent(object Sender, TClientSyntAnalyzer Client, string Text, ref int RefIdx, ref bool Accept);

  /// <summary>
  /// One condition of a block rule: it tests one token by its type (a bit set of token types, 0 =
  /// any type) and by its text (a list of words, or of regular expressions for tcMask).
  /// </summary>
  public partial class TSingleTagCondition : TCollectionItem {
    /// <summary>
    /// Owned by the condition: created in the constructor and freed in Destroy. Setting TagList
    /// copies the given lines into this list instead of keeping the caller's list.
    /// </summary>
    internal TStrings FTagList;
    internal TTagConditionType FCondType;
    /// <summary>
    /// Bit i set means token type i is accepted. The value 0 accepts every type, and types outside
    /// 0..31 can pass only when it is 0.
    /// </summary>
    internal uint FTokenTypes;
    internal bool FIgnoreCase;

    /// <summary>
    /// Each setter stores the value and calls Changed(false), which the condition collection passes
    /// on to the owning block rule.
    /// </summary>
    internal void SetTagList([In] TStrings Value) {
      FTagList.Assign(Value);
      Changed(false);
    }

    internal void SetCondType([In] TTagConditionType Value) {
      FCondType = Value;
      Changed(false);
    }

    internal void SetTokenTypes([In] uint Value) {
      FTokenTypes = Value;
      Changed(false);
    }

    internal void SetIgnoreCase([In] bool Value) {
      FIgnoreCase = Value;
      Changed(false);
    }

    /// <summary>
    /// Hooked to the list's OnChange in the constructor, so editing the tag lines in place counts
    /// as a change, just as assigning a new list does.
    /// </summary>
    internal void TagListChanged(object Sender) {
      Changed(false);
    }

    /// <summary>
    /// A new condition compares text for equality, case-sensitively and with no token type filter,
    /// until it is configured otherwise.
    /// </summary>
    public TSingleTagCondition(TCollection Collection) : base(Collection) {
      FCondType = TTagConditionType.tcEqual;
      FTagList = new TStringList();
      ((TStringList)FTagList).OnChange += TagListChanged;
    }

    /// <summary>
    /// The Disposed_ flag makes a second Destroy call do nothing, so the tag list is freed only
    /// once.
    /// </summary>
    public override void Destroy() {
      if (!Disposed_) {
        FTagList.Free();
        base.Destroy();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Copies all four settings from another condition. Any other kind of source goes to the base
    /// class, which decides whether it can be assigned.
    /// </summary>
    public override void Assign(MarshalByRefObject Source) {
      if (Source is TSingleTagCondition) {
        TSingleTagCondition Src = (TSingleTagCondition)Source;
        FCondType = Src.FCondType;
        FTokenTypes = Src.FTokenTypes;
        FIgnoreCase = Src.FIgnoreCase;
        FTagList.Assign(Src.FTagList);
      } else base.Assign(Source);
    }

    /// <summary>
    /// The plain test of a token, before the condition type is applied: the token type must be in
    /// TokenTypes (when any is set) and the text must be one of the tags (when any is given; for
    /// tcMask each tag is a regular expression that must match the whole text).
    /// </summary>
    internal bool TokenFits([In] string Text, int TokenType) {
      // Example: TokenTypes = 5 sets bits 0 and 2, so token type 2 passes (5 & 4 is not 0) and
      // type 1 fails. A negative type, or one above 31, fails whenever any bit is set, and this
      // also keeps the shift within 32 bits.
      if (FTokenTypes != 0)
        if (TokenType < 0 || TokenType > 31 || (FTokenTypes & ((uint)1 << TokenType)) == 0) return false;
      // With no tags, only the token type is tested and any text fits.
      if (FTagList == null || FTagList.Count == 0) return true;
      for (int i = 0; i < FTagList.Count; i++) {
        string Tag = FTagList.get_Strings(i);
        if (FCondType == TTagConditionType.tcMask) {
          // A fresh expression is compiled for each tag on each call, with case sensitivity taken
          // from IgnoreCase.
          TecRegExpr R = new TecRegExpr();
          try {
            R.ModifierI = FIgnoreCase;
            R.Expression = Tag;
            // The match starts at the first character and must cover the whole text. So the mask
            // "ab" fits "ab" but not "abc", because the match length 2 differs from 3. Empty text
            // never fits a mask.
            if (R.MatchLength(Text, 1) == (Text ?? "").Length && (Text ?? "").Length > 0) return true;
          } catch (Exception) {
          } finally {
            // Runs whether the tag fit, did not fit or threw. A tag that throws is dropped by the
            // empty catch above, and the loop goes on to the next tag.
            R.Free();
          }
        } else if (string.Compare(Tag, Text, FIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) == 0) return true;
      }
      // Tags were given and none of them fit the text.
      return false;
    }

    /// <summary>
    /// True when the token satisfies this condition: tcNotEqual inverts the test, the other types
    /// take it as it is (a tcSkip condition tells which tokens may be skipped).
    /// </summary>
    public bool CheckToken([In] string Text, int TokenType) {
      // Example: with tcNotEqual and the tags "begin" and "end", the token "if" satisfies the
      // condition and "end" does not. With no tags and no type bits, Fits is always true, so such
      // a tcNotEqual condition is never satisfied.
      bool Fits = TokenFits(Text, TokenType);
      if (FCondType == TTagConditionType.tcNotEqual) return !Fits;
      return Fits;
    }

    [Browsable(true)]
    public TStrings TagList {
      get { return FTagList; }
      [param: In]
      set { SetTagList(value); }
    }

    [Browsable(true)]
    [DefaultValue((short)TTagConditionType.tcEqual)]
    public TTagConditionType CondType {
      get { return FCondType; }
      [param: In]
      set { SetCondType(value); }
    }

    [Browsable(true)]
    [DefaultValue(0)]
    public uint TokenTypes {
      get { return FTokenTypes; }
      [param: In]
      set { SetTokenTypes(value); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool IgnoreCase {
      get { return FIgnoreCase; }
      [param: In]
      set { SetIgnoreCase(value); }
    }

    /// <summary>
    /// Runs the unit's class constructor before this type is first used, so unit-level setup is in
    /// place. The other types here do the same in their static constructors.
    /// </summary>
    static TSingleTagCondition() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class SingleTagConditionFactory : TCollectionItem.__n60825413b35711fca7359582 {
      /// <summary>
      /// The single shared factory, created by the static constructor below. The condition
      /// collection hands it to its base so that new items are created as TSingleTagCondition.
      /// </summary>
      public static SingleTagConditionFactory Prototype;

      public SingleTagConditionFactory() {
        FInstanceTypeHandle = typeof(TSingleTagCondition).TypeHandle;
        FClassParent = TCollectionItem.__n60825413b35711fca7359582.__nb235c1e93c71e7796b98d39c;
      }

      static SingleTagConditionFactory() {
        Prototype = new SingleTagConditionFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TSingleTagCondition).TypeHandle);
      }

      /// <summary>
      /// Called when the collection adds an item; the new condition joins the given collection.
      /// </summary>
      public override object CreateInstance(TCollection Collection) {
        return new TSingleTagCondition(Collection);
      }
    }
  }

  public partial class TConditionCollection {
    /// <summary>
    /// The block rule these conditions belong to; set once by the constructor.
    /// </summary>
    internal TTagBlockCondition FOwner;

    internal TSingleTagCondition GetItem(int Index) {
      return (TSingleTagCondition)base.get_Items(Index);
    }

    /// <summary>
    /// Reports the block rule as the collection's owner.
    /// </summary>
    protected internal override MarshalByRefObject GetOwner() {
      return FOwner;
    }

    /// <summary>
    /// A change of any condition is a change of the owning block rule.
    /// </summary>
    protected internal override void Update(TCollectionItem Item) {
      base.Update(Item);
      // A null owner means the collection stands alone, and then only the base notification
      // happens.
      if (FOwner != null) FOwner.Changed(false);
    }

    public TConditionCollection(TTagBlockCondition AOwner) : base(TSingleTagCondition.SingleTagConditionFactory.Prototype) {
      FOwner = AOwner;
    }

    /// <summary>
    /// Returns the new item already typed as a condition.
    /// </summary>
    public TSingleTagCondition Add() {
      return (TSingleTagCondition)base.Add();
    }

    [IndexerName("Items")]
    [Browsable(false)]
    public TSingleTagCondition this[int Index] {
      get { return GetItem(Index); }
    }

    static TConditionCollection() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  /// <summary>
  /// A block rule. Its conditions are matched against the last tokens, the last condition against
  /// the newest token. What follows a match depends on BlockType: the tokens get the rule's style
  /// (btTagDetect), a line separator is drawn (btLineBreak), a text range opens (btRangeStart) or
  /// the matching open range closes (btRangeEnd).
  /// </summary>
  public partial class TTagBlockCondition {
    /// <summary>
    /// Owned by the rule: created in the constructor and freed in Destroy. Assigning ConditionList
    /// copies into this collection.
    /// </summary>
    internal TConditionCollection FConditions;
    internal TTagBlockType FBlockType;
    /// <summary>
    /// The resolved link to the rule that closes the range. FBlockEndName holds that rule's name
    /// while the analyzer loads, and Loaded turns the name into this link.
    /// </summary>
    internal TTagBlockCondition FBlockEndCond;
    internal string FBlockEndName;
    internal TLineBreakPos FLinePos;
    internal int FIdentIndex;
    internal int FBlockOffset;
    internal bool FEndOfTextClose;
    internal bool FNotCollapsed;
    internal bool FSameIdent;
    internal bool FHighlight;
    internal bool FInvertColors;
    /// <summary>
    /// Rules are shown in the tree unless told otherwise.
    /// </summary>
    internal bool FDisplayInTree = true;
    internal bool FRefToCondEnd;
    internal string FNameFmt;
    internal string FGroupFmt;
    internal string FCollapseFmt;
    internal TDynamicHighlight FDynHighlight;
    internal THighlightPos FHighlightPos;
    internal bool FDynSelectMin;
    internal bool FCancelNextRules;
    internal bool FDrawStaple;
    internal int FGroupIndex;
    internal bool FSelfClose;
    internal bool FNoEndRule;
    /// <summary>
    /// -1 matches its DefaultValue attribute, so a stored form can leave this value out.
    /// </summary>
    internal int FTokenType = -1;
    internal string FGrammaRuleName;
    /// <summary>
    /// A cache filled on demand by GetGrammaRule. It is cleared when the name changes, in Loaded
    /// and in copies, so the next lookup uses the current grammar.
    /// </summary>
    internal TParserRule FGrammaRule;
    internal string FTreeItemStyle;
    internal string FTreeGroupStyle;
    internal TSyntaxFormat FTreeItemStyleObj;
    internal TSyntaxFormat FTreeGroupStyleObj;
    internal int FTreeItemImage = -1;
    internal int FTreeGroupImage = -1;
    /// <summary>
    /// Holds a single handler, not a list: adding one through OnBlockCheck replaces any earlier
    /// handler.
    /// </summary>
    internal TBlockCheckEvent FOnBlockCheck;

    internal TSyntAnalyzer GetAnalyzer() {
      // Null when the rule sits in a collection that is not a TSyntCollection. In that case name
      // lookups are skipped and IsLoading reports false.
      return Collection is TSyntCollection ? ((TSyntCollection)Collection).SyntOwner : null;
    }

    internal bool IsLoading() {
      TSyntAnalyzer SA = GetAnalyzer();
      // Loading means the owning analyzer component is still reading its stored state, so other
      // rules and formats may not exist yet.
      return SA != null && (TComponentHelper.get_ComponentState(SA) & TComponentState.csLoading) != 0;
    }

    internal void SetConditions([In] TConditionCollection Value) {
      // Copies the given conditions into the owned collection; the caller keeps its own
      // collection.
      FConditions.Assign(Value);
    }

    internal string GetBlockEndName() {
      // While loading, the link is not yet resolved, so the stored name is returned. Afterwards
      // the name is read from the linked rule, so it follows a rename of that rule. It is empty
      // when no rule is linked.
      if (IsLoading()) return FBlockEndName;
      return FBlockEndCond != null ? FBlockEndCond.DisplayName : "";
    }

    internal void SetBlockEndName([In] string Value) {
      TSyntAnalyzer SA = GetAnalyzer();
      FBlockEndName = Value;
      // Outside loading, the name is resolved at once; an unknown name, or one naming an item that
      // is not a block rule, leaves the link null. During loading only the name is kept, and
      // Loaded resolves it.
      if (SA != null && !IsLoading()) {
        FBlockEndCond = SA.BlockRules.ItemByName(Value) as TTagBlockCondition;
        Changed(false);
      }
    }

    internal void SetBlockEndCond([In] TTagBlockCondition Value) {
      FBlockEndCond = Value;
      Changed(false);
    }

    internal string GetTreeItemStyle() {
      return ValidStyleName(FTreeItemStyle, FTreeItemStyleObj);
    }

    internal void SetTreeItemStyle([In] string Value) {
      ValidSetStyle(Value, ref FTreeItemStyle, ref FTreeItemStyleObj);
    }

    internal string GetTreeGroupStyle() {
      return ValidStyleName(FTreeGroupStyle, FTreeGroupStyleObj);
    }

    internal void SetTreeGroupStyle([In] string Value) {
      ValidSetStyle(Value, ref FTreeGroupStyle, ref FTreeGroupStyleObj);
    }

    /// <summary>
    /// Dropping the cached rule makes the next GetGrammaRule call look up the new name.
    /// </summary>
    internal void SetGrammaRuleName([In] string Value) {
      FGrammaRuleName = Value;
      FGrammaRule = null;
      Changed(false);
    }

    /// <summary>
    /// The grammar rule named by GrammaRuleName, looked up in the analyzer's grammar when first
    /// needed.
    /// </summary>
    internal TParserRule GetGrammaRule() {
      // An empty name or a missing analyzer leaves the result null. If the lookup gives null, the
      // cache stays empty and the next call tries again.
      if (FGrammaRule == null && !string.IsNullOrEmpty(FGrammaRuleName)) {
        TSyntAnalyzer SA = GetAnalyzer();
        if (SA != null) FGrammaRule = SA.Gramma.ParserRuleByName(FGrammaRuleName);
      }
      return FGrammaRule;
    }

    protected internal override string GetItemBaseName() {
      return "Tag block rule";
    }

    /// <summary>
    /// A rule is invalid when it has no conditions, or when every condition is tcSkip, because then
    /// no token is required to fit.
    /// </summary>
    protected internal override bool GetIsInvalid() {
      if (FConditions == null || FConditions.Count == 0) return true;
      for (int i = 0; i < FConditions.Count; i++)
        if (FConditions[i].CondType != TTagConditionType.tcSkip) return false;
      return true;
    }

    /// <summary>
    /// Runs after the analyzer has read its stored state, so names saved in it can now be turned
    /// into objects. An end-rule link that is already set is kept.
    /// </summary>
    protected internal override void Loaded() {
      base.Loaded();
      TSyntAnalyzer SA = GetAnalyzer();
      if (SA == null) return;
      if (!string.IsNullOrEmpty(FBlockEndName) && FBlockEndCond == null)
        FBlockEndCond = SA.BlockRules.ItemByName(FBlockEndName) as TTagBlockCondition;
      if (!string.IsNullOrEmpty(FTreeItemStyle))
        FTreeItemStyleObj = SA.Formats.ItemByName(FTreeItemStyle) as TSyntaxFormat;
      if (!string.IsNullOrEmpty(FTreeGroupStyle))
        FTreeGroupStyleObj = SA.Formats.ItemByName(FTreeGroupStyle) as TSyntaxFormat;
      // The grammar may have been loaded or replaced as well, so the cached rule is dropped and
      // looked up again on demand.
      FGrammaRule = null;
    }

    protected internal override void AssignTo(MarshalByRefObject Dest) {
      // Plain fields are copied directly. The block-end name and the tree style names go through
      // the properties, so the destination resolves them against its own analyzer; the grammar
      // cache is cleared for the same reason.
      base.AssignTo(Dest);
      if (Dest is TTagBlockCondition) {
        TTagBlockCondition D = (TTagBlockCondition)Dest;
        D.FConditions.Assign(FConditions);
        D.FBlockType = FBlockType;
        D.BlockEndName = BlockEndName;
        D.FLinePos = FLinePos;
        D.FIdentIndex = FIdentIndex;
        D.FBlockOffset = FBlockOffset;
        D.FEndOfTextClose = FEndOfTextClose;
        D.FNotCollapsed = FNotCollapsed;
        D.FSameIdent = FSameIdent;
        D.FHighlight = FHighlight;
        D.FInvertColors = FInvertColors;
        D.FDisplayInTree = FDisplayInTree;
        D.FRefToCondEnd = FRefToCondEnd;
        D.FNameFmt = FNameFmt;
        D.FGroupFmt = FGroupFmt;
        D.FCollapseFmt = FCollapseFmt;
        D.FDynHighlight = FDynHighlight;
        D.FHighlightPos = FHighlightPos;
        D.FDynSelectMin = FDynSelectMin;
        D.FCancelNextRules = FCancelNextRules;
        D.FDrawStaple = FDrawStaple;
        D.FGroupIndex = FGroupIndex;
        D.FSelfClose = FSelfClose;
        D.FNoEndRule = FNoEndRule;
        D.FTokenType = FTokenType;
        D.FGrammaRuleName = FGrammaRuleName;
        D.FGrammaRule = null;
        D.TreeItemStyle = TreeItemStyle;
        D.TreeGroupStyle = TreeGroupStyle;
        D.FTreeItemImage = FTreeItemImage;
        D.FTreeGroupImage = FTreeGroupImage;
        // The handler is shared, not duplicated: both rules call the same delegate.
        D.FOnBlockCheck = FOnBlockCheck;
      }
    }

    /// <summary>
    /// Defaults: the separator line is at the top and highlighting applies at any position.
    /// </summary>
    public TTagBlockCondition(TCollection Collection) : base(Collection) {
      FConditions = new TConditionCollection(this);
      FLinePos = TLineBreakPos.lbTop;
      FHighlightPos = THighlightPos.cpAny;
    }

    /// <summary>
    /// Frees the owned condition collection once; any later call does nothing.
    /// </summary>
    public override void Destroy() {
      if (!Disposed_) {
        FConditions.Free();
        base.Destroy();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Matches the conditions against the tokens ending at token N: the last condition must fit
    /// token N, the one before it token N-1, and so on; tcSkip conditions pass over any number of
    /// fitting tokens. Returns the index of the earliest matched token, or -1. RefIdx receives the
    /// token the rule refers to: the first matched token (the last one with RefToCondEnd), moved
    /// by BlockOffset.
    /// </summary>
    public int Check([In] string Source, TParserResults Tags, int N, ref int RefIdx) {
      // Example with conditions A, B, C and N = 10: C must fit token 10, B token 9 and A token 8;
      // Idx ends at 7, so First is 8. If B is tcSkip instead, C fits token 10, B consumes tokens 9
      // and 8 while they fit it, and A must then fit the next earlier token.
      int Idx = N;
      // No conditions, or no token to start from, means no match.
      if (FConditions.Count == 0 || N < 0) return -1;
      for (int k = FConditions.Count - 1; k >= 0; k--) {
        TSingleTagCondition Cond = FConditions[k];
        if (Cond.CondType == TTagConditionType.tcSkip) {
          while (Idx >= 0 && Cond.CheckToken(Tags.get_TagStr(Idx), Tags.get_Tags(Idx).TokenType)) Idx--;
          continue;
        }
        if (Idx < 0) return -1;
        if (!Cond.CheckToken(Tags.get_TagStr(Idx), Tags.get_Tags(Idx).TokenType)) return -1;
        Idx--;
      }
      int First = Idx + 1;
      // This happens only when nothing was consumed: every condition is tcSkip and none fit token
      // N, which leaves First = N + 1.
      if (First > N) return -1;
      // A grammar rule, when named, must cover the tokens up to N as well.
      TParserRule GR = GetGrammaRule();
      if (GR != null) {
        TGrammaAnalyzer G = GetAnalyzer().Gramma;
        // A start of -1 rejects the match. An earlier start widens the match back to that token.
        int Start = G.MatchEndingAt(GR, Tags, N, First);
        if (Start == -1) return -1;
        if (Start < First) First = Start;
      }
      // Example: First = 8 and BlockOffset = -2 give RefIdx = 6. With RefToCondEnd, N = 10 and
      // BlockOffset = 3 give 13, which is clamped to 10. The clamps keep RefIdx between 0 and N.
      RefIdx = (FRefToCondEnd ? N : First) + FBlockOffset;
      if (RefIdx < 0) RefIdx = 0;
      if (RefIdx > N) RefIdx = N;
      // The handler sees the clamped RefIdx and may change it; the new value is not clamped again.
      // A refusal makes the whole check fail. Tags reaches the handler as the client analyzer only
      // when it is one, and as null otherwise.
      if (FOnBlockCheck != null) {
        bool Accept = true;
        FOnBlockCheck(this, Tags as TClientSyntAnalyzer, Source, ref RefIdx, ref Accept);
        if (!Accept) return -1;
      }
      // On success, the return value is the earliest matched token and RefIdx has been set. On
      // each -1 path before RefIdx is computed, RefIdx keeps the value the caller passed in.
      return First;
    }

    [Browsable(true)]
    public TConditionCollection ConditionList {
      get { return FConditions; }
      [param: In]
      set { SetConditions(value); }
    }

    [Browsable(true)]
    [DefaultValue((short)TTagBlockType.btTagDetect)]
    public TTagBlockType BlockType {
      get { return FBlockType; }
      set { FBlockType = value; Changed(false); }
    }

    [Browsable(false)]
    public TTagBlockCondition BlockEndCond {
      get { return FBlockEndCond; }
      [param: In]
      set { SetBlockEndCond(value); }
    }

    /// <summary>
    /// BlockEnd and BlockEndName share the same getter and setter; only BlockEnd is shown in the
    /// designer.
    /// </summary>
    [Browsable(true)]
    public string BlockEnd {
      get { return GetBlockEndName(); }
      [param: In]
      set { SetBlockEndName(value); }
    }

    [Browsable(false)]
    public string BlockEndName {
      get { return GetBlockEndName(); }
      [param: In]
      set { SetBlockEndName(value); }
    }

    [Browsable(true)]
    [DefaultValue((short)TLineBreakPos.lbTop)]
    public TLineBreakPos LinePos {
      get { return FLinePos; }
      set { FLinePos = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(0)]
    public int IdentIndex {
      get { return FIdentIndex; }
      set { FIdentIndex = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(0)]
    public int BlockOffset {
      get { return FBlockOffset; }
      set { FBlockOffset = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool EndOfTextClose {
      get { return FEndOfTextClose; }
      set { FEndOfTextClose = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool NotCollapsed {
      get { return FNotCollapsed; }
      set { FNotCollapsed = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool SameIdent {
      get { return FSameIdent; }
      set { FSameIdent = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool Highlight {
      get { return FHighlight; }
      set { FHighlight = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool InvertColors {
      get { return FInvertColors; }
      set { FInvertColors = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(true)]
    public bool DisplayInTree {
      get { return FDisplayInTree; }
      set { FDisplayInTree = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool RefToCondEnd {
      get { return FRefToCondEnd; }
      set { FRefToCondEnd = value; Changed(false); }
    }

    [Browsable(true)]
    public string NameFmt {
      get { return FNameFmt; }
      set { FNameFmt = value; Changed(false); }
    }

    [Browsable(true)]
    public string GroupFmt {
      get { return FGroupFmt; }
      set { FGroupFmt = value; Changed(false); }
    }

    [Browsable(true)]
    public string CollapseFmt {
      get { return FCollapseFmt; }
      set { FCollapseFmt = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue((short)TDynamicHighlight.dhNone)]
    public TDynamicHighlight DynHighlight {
      get { return FDynHighlight; }
      set { FDynHighlight = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue((short)THighlightPos.cpAny)]
    public THighlightPos HighlightPos {
      get { return FHighlightPos; }
      set { FHighlightPos = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool DynSelectMin {
      get { return FDynSelectMin; }
      set { FDynSelectMin = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool CancelNextRules {
      get { return FCancelNextRules; }
      set { FCancelNextRules = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool DrawStaple {
      get { return FDrawStaple; }
      set { FDrawStaple = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(0)]
    public int GroupIndex {
      get { return FGroupIndex; }
      set { FGroupIndex = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool SelfClose {
      get { return FSelfClose; }
      set { FSelfClose = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool NoEndRule {
      get { return FNoEndRule; }
      set { FNoEndRule = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(-1)]
    public int TokenType {
      get { return FTokenType; }
      set { FTokenType = value; Changed(false); }
    }

    [Browsable(true)]
    public string GrammaRuleName {
      get { return FGrammaRuleName; }
      [param: In]
      set { SetGrammaRuleName(value); }
    }

    [Browsable(true)]
    public string TreeItemStyle {
      get { return GetTreeItemStyle(); }
      [param: In]
      set { SetTreeItemStyle(value); }
    }

    [Browsable(true)]
    public string TreeGroupStyle {
      get { return GetTreeGroupStyle(); }
      [param: In]
      set { SetTreeGroupStyle(value); }
    }

    /// <summary>
    /// Set through TreeItemStyle and by Loaded; read-only here.
    /// </summary>
    [Browsable(false)]
    public TSyntaxFormat TreeItemStyleObj {
      get { return FTreeItemStyleObj; }
    }

    [Browsable(false)]
    public TSyntaxFormat TreeGroupStyleObj {
      get { return FTreeGroupStyleObj; }
    }

    [Browsable(true)]
    [DefaultValue(-1)]
    public int TreeItemImage {
      get { return FTreeItemImage; }
      set { FTreeItemImage = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(-1)]
    public int TreeGroupImage {
      get { return FTreeGroupImage; }
      set { FTreeGroupImage = value; Changed(false); }
    }

    /// <summary>
    /// Synchronized: the get and set lock on this rule, so handler updates from different threads
    /// do not interleave.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TBlockCheckEvent get_OnBlockCheck() {
      return FOnBlockCheck;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnBlockCheck(TBlockCheckEvent Value) {
      FOnBlockCheck = Value;
    }

    /// <summary>
    /// Adding a handler replaces the current one. Removing clears it only when that same delegate
    /// is held, and otherwise does nothing.
    /// </summary>
    public event TBlockCheckEvent OnBlockCheck {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnBlockCheck(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnBlockCheck() == value) set_OnBlockCheck(null); }
    }

    static TTagBlockCondition() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  /// <summary>
  /// The block rules of an analyzer.
  /// </summary>
  public partial class TBlockRuleCollection : TSyntCollection {
    internal TTagBlockCondition GetItem(int Index) {
      return (TTagBlockCondition)base[Index];
    }

    /// <summary>
    /// Items are created through the block rule factory prototype, so each added item is a
    /// TTagBlockCondition.
    /// </summary>
    public TBlockRuleCollection() : base(TTagBlockCondition.TagBlockConditionFactory.Prototype) {
    }

    public TTagBlockCondition Add() {
      return (TTagBlockCondition)base.Add();
    }

    [IndexerName("Items")]
    [Browsable(false)]
    public TTagBlockCondition this[int Index] {
      get { return GetItem(Index); }
    }

    static TBlockRuleCollection() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [CLSCompliant(false), ComVisible(false)]
    public partial class BlockRuleCollectionMetaclass : TSyntCollection.SyntCollectionMetaclass {
      /// <summary>
      /// The shared metaclass, created by the static constructor; CreateInstance returns a new,
      /// empty block rule collection.
      /// </summary>
      public static BlockRuleCollectionMetaclass Prototype;

      public BlockRuleCollectionMetaclass() {
        FInstanceTypeHandle = typeof(TBlockRuleCollection).TypeHandle;
        FClassParent = TSyntCollection.SyntCollectionMetaclass.Prototype;
      }

      static BlockRuleCollectionMetaclass() {
        Prototype = new BlockRuleCollectionMetaclass();
        RuntimeHelpers.RunClassConstructor(typeof(TBlockRuleCollection).TypeHandle);
      }

      public override object CreateInstance() {
        return new TBlockRuleCollection();
      }
    }
  }

  /// <summary>
  /// A sub-lexer rule: text from a match of StartExpression up to a match of EndExpression is
  /// analyzed by SyntAnalyzer. FromTextBegin opens the sub-lexer at the start of the text,
  /// ToTextEnd lets it run to the end of the text.
  /// </summary>
  public partial class TSubAnalyzerRule : TRuleCollectionItem {
    /// <summary>
    /// Both expressions are owned by the rule and get the default modifiers in the constructor.
    /// </summary>
    internal TecRegExpr FStartRegExpr;
    internal TecRegExpr FEndRegExpr;
    /// <summary>
    /// The lexer used between the bounds. While this link stands, the owning analyzer is registered
    /// as its master lexer.
    /// </summary>
    internal TSyntAnalyzer FSyntAnalyzer;
    internal bool FFromTextBegin;
    internal bool FToTextEnd;
    internal bool FIncludeBounds;

    internal string GetStartExpression() {
      return FStartRegExpr.Expression;
    }

    internal void SetStartExpression([In] string Value) {
      // An expression that fails to set is passed to the application's exception handler instead
      // of being thrown to the caller. The change is reported either way.
      try {
        FStartRegExpr.Expression = Value;
      } catch (Exception) {
        Borland.Vcl.Forms.Unit.Application.HandleException(this);
      }
      Changed(false);
    }

    internal string GetEndExpression() {
      return FEndRegExpr.Expression;
    }

    internal void SetEndExpression([In] string Value) {
      try {
        FEndRegExpr.Expression = Value;
      } catch (Exception) {
        Borland.Vcl.Forms.Unit.Application.HandleException(this);
      }
      Changed(false);
    }

    /// <summary>
    /// A lexer cannot be its own sub-lexer; such an assignment is ignored.
    /// </summary>
    internal void SetSyntAnalyzer([In] TSyntAnalyzer Value) {
      // Example: for a rule of analyzer X, setting SyntAnalyzer to X is ignored. Switching from Y
      // to Z removes X from Y's master lexers and adds it to Z's. Without an owning analyzer, only
      // the field changes.
      TSyntAnalyzer Own = Collection is TSyntCollection ? ((TSyntCollection)Collection).SyntOwner : null;
      if (Value != null && object.Equals(Value, Own)) return;
      // Setting the same analyzer again does nothing, so X is not added to its master lexers a
      // second time.
      if (!object.Equals(FSyntAnalyzer, Value)) {
        if (FSyntAnalyzer != null && Own != null) FSyntAnalyzer.RemoveMasterLexer(Own);
        FSyntAnalyzer = Value;
        if (FSyntAnalyzer != null && Own != null) FSyntAnalyzer.AddMasterLexer(Own);
        Changed(false);
      }
    }

    protected internal override string GetItemBaseName() {
      return "Sub lexer rule";
    }

    protected internal override bool GetIsInvalid() {
      // Invalid without a sub-lexer, or when either expression is invalid.
      return FSyntAnalyzer == null || FStartRegExpr.IsInvalid || FEndRegExpr.IsInvalid;
    }

    protected internal override void AssignTo(MarshalByRefObject Dest) {
      base.AssignTo(Dest);
      if (Dest is TSubAnalyzerRule) {
        TSubAnalyzerRule D = (TSubAnalyzerRule)Dest;
        // Goes through the properties, so the destination registers its own owner as master of the
        // sub-lexer.
        D.StartExpression = StartExpression;
        D.EndExpression = EndExpression;
        D.SyntAnalyzer = SyntAnalyzer;
        D.FFromTextBegin = FFromTextBegin;
        D.FToTextEnd = FToTextEnd;
        D.FIncludeBounds = FIncludeBounds;
      }
    }

    public TSubAnalyzerRule(TCollection Collection) : base(Collection) {
      FStartRegExpr = new TecRegExpr();
      FEndRegExpr = new TecRegExpr();
      Unit.SetDefaultModifiers(FStartRegExpr);
      Unit.SetDefaultModifiers(FEndRegExpr);
    }

    public override void Destroy() {
      if (!Disposed_) {
        // Clearing the link first takes the owner out of the sub-lexer's master lexers before the
        // expressions are freed.
        SyntAnalyzer = null;
        FStartRegExpr.Free();
        FEndRegExpr.Free();
        base.Destroy();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Length of the start condition's match at the one-based position Pos, 0 when none.
    /// </summary>
    public int MatchStart([In] string Source, int Pos) {
      // An error while matching counts as no match.
      try {
        return FStartRegExpr.MatchLength(Source, Pos);
      } catch (Exception) {
        return 0;
      }
    }

    /// <summary>
    /// Works like MatchStart for the end expression: the match length at Pos, or 0 when nothing
    /// matches or an error occurs.
    /// </summary>
    public int MatchEnd([In] string Source, int Pos) {
      try {
        return FEndRegExpr.MatchLength(Source, Pos);
      } catch (Exception) {
        return 0;
      }
    }

    [Browsable(true)]
    public string StartExpression {
      get { return GetStartExpression(); }
      [param: In]
      set { SetStartExpression(value); }
    }

    [Browsable(true)]
    public string EndExpression {
      get { return GetEndExpression(); }
      [param: In]
      set { SetEndExpression(value); }
    }

    [Browsable(true)]
    public TSyntAnalyzer SyntAnalyzer {
      get { return FSyntAnalyzer; }
      [param: In]
      set { SetSyntAnalyzer(value); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool FromTextBegin {
      get { return FFromTextBegin; }
      set { FFromTextBegin = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool ToTextEnd {
      get { return FToTextEnd; }
      set { FToTextEnd = value; Changed(false); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool IncludeBounds {
      get { return FIncludeBounds; }
      set { FIncludeBounds = value; Changed(false); }
    }

    static TSubAnalyzerRule() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class SubAnalyzerRuleFactory : TRuleCollectionItem.RuleCollectionItemFactory {
      public static SubAnalyzerRuleFactory Prototype;

      public SubAnalyzerRuleFactory() {
        FInstanceTypeHandle = typeof(TSubAnalyzerRule).TypeHandle;
        FClassParent = TRuleCollectionItem.RuleCollectionItemFactory.Prototype;
      }

      static SubAnalyzerRuleFactory() {
        Prototype = new SubAnalyzerRuleFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TSubAnalyzerRule).TypeHandle);
      }

      /// <summary>
      /// Called when the collection adds an item; the new rule joins the given collection.
      /// </summary>
      public override object CreateInstance(TCollection Collection) {
        return new TSubAnalyzerRule(Collection);
      }
    }
  }

  public partial class TSubAnalyzerRules : TSyntCollection {
    internal TSubAnalyzerRule GetItem(int Index) {
      return (TSubAnalyzerRule)base[Index];
    }

    /// <summary>
    /// Items are created through the sub-lexer rule factory, so each added item is a
    /// TSubAnalyzerRule.
    /// </summary>
    public TSubAnalyzerRules() : base(TSubAnalyzerRule.SubAnalyzerRuleFactory.Prototype) {
    }

    public TSubAnalyzerRule Add() {
      return (TSubAnalyzerRule)base.Add();
    }

    [IndexerName("Items")]
    [Browsable(false)]
    public TSubAnalyzerRule this[int Index] {
      get { return GetItem(Index); }
    }

    static TSubAnalyzerRules() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [CLSCompliant(false), ComVisible(false)]
    public partial class SubAnalyzerRulesMetaclass : TSyntCollection.SyntCollectionMetaclass {
      /// <summary>
      /// The shared metaclass, created by the static constructor; CreateInstance returns a new,
      /// empty sub-lexer rule collection.
      /// </summary>
      public static SubAnalyzerRulesMetaclass Prototype;

      public SubAnalyzerRulesMetaclass() {
        FInstanceTypeHandle = typeof(TSubAnalyzerRules).TypeHandle;
        FClassParent = TSyntCollection.SyntCollectionMetaclass.Prototype;
      }

      static SubAnalyzerRulesMetaclass() {
        Prototype = new SubAnalyzerRulesMetaclass();
        RuntimeHelpers.RunClassConstructor(typeof(TSubAnalyzerRules).TypeHandle);
      }

      public override object CreateInstance() {
        return new TSubAnalyzerRules();
      }
    }
  }
}
