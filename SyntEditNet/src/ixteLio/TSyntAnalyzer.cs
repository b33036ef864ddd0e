/*
 * Defines a lexer component and the library that holds lexers. A lexer keeps styles, rule
 * collections, string lists and a grammar, and relays their change events along two paths. Rule
 * edits go through Change, which refreshes every client analysis and then every master lexer that
 * uses this one. Style edits go through FormatChanged, which only asks clients and masters to
 * repaint. FChangeLock and loading state silence Change, so Clear, Assign and LoadFromStream raise
 * the lock, do their work and notify once. The library keeps its lexers in FList, streams them as
 * children, tracks a Modified flag and picks a lexer by file extension or by name.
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
using evriLin;

namespace ixteLio {
  /// <summary>
  /// A lexer: styles, token rules (regular expressions), block rules (ranges, separators, tag
  /// detection), sub-lexer rules and a grammar. Each text that uses it gets its own
  /// TClientSyntAnalyzer through AddClient; the lexer tells them when its rules or styles change.
  /// </summary>
  public partial class TSyntAnalyzer : TLoadableComponent, IDisposable {
    /// <summary>
    /// Style collection; its OnChange goes to FormatsChanged, so editing a style only repaints and
    /// never re-analyzes.
    /// </summary>
    internal TStylesCollection FFormats;
    /// <summary>
    /// This collection, the block rules and the sub-lexer rules all report to RulesChanged, so any
    /// edit to them re-analyzes every client.
    /// </summary>
    internal TTokenRuleCollection FTokenRules;
    internal TBlockRuleCollection FBlockRules;
    internal TSubAnalyzerRules FSubAnalyzers;
    internal TCodeTemplates FCodeTemplates;
    internal TStrings FSampleText;
    internal TStrings FTokenTypeNames;
    internal TStrings FNotes;
    internal TGrammaAnalyzer FGrammaParser;
    /// <summary>
    /// Extension list that FindAnalyzer splits on spaces, commas and semicolons.
    /// </summary>
    internal string FExtentions;
    internal string FLexerName;
    internal int FFullRefreshSize;
    /// <summary>
    /// Starts true to agree with the DefaultValue(true) on SkipSpaces.
    /// </summary>
    internal bool FSkipSpaces = true;
    internal bool FRestartFromLineStart;
    internal bool FParseEndOfLine;
    internal bool FInternal;
    /// <summary>
    /// These four fields hold the resolved style objects; the name fields below hold the names read
    /// while loading until Loaded resolves them.
    /// </summary>
    internal TSyntaxFormat FMarkedBlock;
    internal TSyntaxFormat FSearchMatch;
    internal TSyntaxFormat FCurrentLine;
    internal TSyntaxFormat FDefaultStyle;
    internal string FMarkedBlockName;
    internal string FSearchMatchName;
    internal string FCurrentLineName;
    internal string FDefaultStyleName;
    /// <summary>
    /// One TClientSyntAnalyzer per analyzed text, added by AddClient and taken out by RemoveClient.
    /// </summary>
    internal TList FClientList;
    /// <summary>
    /// Lexers that Change and FormatChanged pass the notice on to; entries come from AddMasterLexer
    /// and are dropped by RemoveMasterLexer or Notification.
    /// </summary>
    internal TList FMasters;
    internal TNotifyEvent FOnChange;
    /// <summary>
    /// While above zero, Change returns at once; bulk operations raise it and call Change
    /// themselves afterwards.
    /// </summary>
    internal int FChangeLock;
    protected internal bool Disposed_;

    /// <summary>
    /// Each of these setters copies the value's contents into the instance this lexer already owns
    /// and never swaps the field, so the OnChange hooks made in the constructor stay attached.
    /// </summary>
    internal void SetFormats([In] TStylesCollection Value) { FFormats.Assign(Value); }
    internal void SetTokenRules([In] TTokenRuleCollection Value) { FTokenRules.Assign(Value); }
    internal void SetBlockRules([In] TBlockRuleCollection Value) { FBlockRules.Assign(Value); }
    internal void SetSubAnalyzers([In] TSubAnalyzerRules Value) { FSubAnalyzers.Assign(Value); }
    internal void SetCodeTemplates([In] TCodeTemplates Value) { FCodeTemplates.Assign(Value); }
    internal void SetSampleText([In] TStrings Value) { FSampleText.Assign(Value); }
    internal void SetNotes([In] TStrings Value) { FNotes.Assign(Value); }
    internal void SetGramma([In] TGrammaAnalyzer Value) { FGrammaParser.Assign(Value); }

    /// <summary>
    /// Token type names are kept one a line; when the list is emptied the default names come back.
    /// </summary>
    internal void SetTokenTypeNames([In] TStrings Value) {
      FTokenTypeNames.Assign(Value);
    }

    /// <summary>
    /// Runs on every edit of the token type names list.
    /// </summary>
    internal void TokenTypeNamesChanged(object Sender) {
      // An empty list outside loading is refilled with the defaults; during loading an empty list
      // is left alone while the stream fills it.
      if (FTokenTypeNames.Count == 0 && !Unit.InLoading(this)) {
        TStrings L = FTokenTypeNames;
        ((TStringList)L).OnChange -= TokenTypeNamesChanged;
        // The resource string is used unless the lookup hands back the identifier itself, in which
        // case the built-in DefaultTokenTypeNames is used.
        L.Text = Borland.Delphi.System.Unit.LoadResString(typeof(Unit), Unit.SecDefaultTokenTypeNames) == Unit.SecDefaultTokenTypeNames ? Unit.DefaultTokenTypeNames : Borland.Delphi.System.Unit.LoadResString(typeof(Unit), Unit.SecDefaultTokenTypeNames);
        ((TStringList)L).OnChange += TokenTypeNamesChanged;
      }
      // Relinks the grammar to the list before Change, so grammar parsing sees the current names.
      FGrammaParser.FTokenTypeNames = FTokenTypeNames;
      Change();
    }

    internal void SetSkipSpaces([In] bool Value) { FSkipSpaces = Value; Change(); }
    internal void SetRestartFromLineStart([In] bool Value) { FRestartFromLineStart = Value; }
    internal void SetParseEndOfLine([In] bool Value) { FParseEndOfLine = Value; Change(); }
    internal void SetFullRefreshSize([In] int Value) { FFullRefreshSize = Value; }

    /// <summary>
    /// While loading, returns the raw name read from the file; otherwise returns the resolved
    /// style's DisplayName, or "" when no style is set.
    /// </summary>
    internal string StyleName(string AName, TSyntaxFormat AStyle) {
      if (Unit.InLoading(this)) return AName;
      return AStyle != null ? AStyle.DisplayName : "";
    }

    /// <summary>
    /// A null or empty name gives null without a lookup, and a name with no matching style also
    /// gives null through the as cast.
    /// </summary>
    internal TSyntaxFormat FindStyle(string AName) {
      return string.IsNullOrEmpty(AName) ? null : FFormats.ItemByName(AName) as TSyntaxFormat;
    }

    /// <summary>
    /// Any change of a rule collection makes every client analyze its text again.
    /// </summary>
    internal void RulesChanged(TCollection Sender, TSyntCollectionItem Item) {
      Change();
    }

    internal void FormatsChanged(TCollection Sender, TSyntCollectionItem Item) {
      FormatChanged();
    }

    /// <summary>
    /// Sets every block rule's FGrammaRule to null before refreshing, so no block keeps a link made
    /// for the previous grammar.
    /// </summary>
    internal void GrammaChanged(object Sender) {
      for (int i = 0; i < FBlockRules.Count; i++) FBlockRules[i].FGrammaRule = null;
      Change();
    }

    /// <summary>
    /// Tells the clients (and the lexers using this one as a sub-lexer) that the rules changed:
    /// their results are dropped and the text analyzed again.
    /// </summary>
    protected internal virtual void Change() {
      // When the lock is held or the component is loading, this returns before anything else, so
      // neither clients, masters nor FOnChange hear of the change.
      if (FChangeLock > 0 || Unit.InLoading(this)) return;
      ClearClientContents();
      // Masters are refreshed after this lexer's own clients, and each master's Change recurses
      // into its own masters.
      for (int i = 0; i < FMasters.Count; i++) ((TSyntAnalyzer)FMasters[i]).Change();
      if (FOnChange != null) FOnChange(this);
    }

    /// <summary>
    /// Styles changed: nothing to analyze again, but every editor repaints.
    /// </summary>
    public void FormatChanged() {
      // Only asks for a repaint, because client results do not depend on styles.
      for (int i = 0; i < FClientList.Count; i++) ((TClientSyntAnalyzer)FClientList[i]).FormatChanged();
      for (int i = 0; i < FMasters.Count; i++) ((TSyntAnalyzer)FMasters[i]).FormatChanged();
    }

    internal void AddMasterLexer(TSyntAnalyzer SA) {
      // Null and duplicate entries are ignored; FreeNotification makes the master's removal reach
      // Notification, which then drops it from FMasters.
      if (SA != null && FMasters.IndexOf(SA) == -1) {
        FMasters.Add(SA);
        FreeNotification(SA);
      }
    }

    internal void RemoveMasterLexer(TSyntAnalyzer SA) {
      FMasters.Remove(SA);
    }

    internal void RemoveClient(TClientSyntAnalyzer Client) {
      FClientList.Remove(Client);
    }

    /// <summary>
    /// Resolves the style names read from a lexer file into the styles of this lexer.
    /// </summary>
    protected internal override void Loaded() {
      // Runs after streaming; at this point the style collection is filled, so the stored names
      // can be turned into styles.
      base.Loaded();
      FMarkedBlock = FindStyle(FMarkedBlockName);
      FSearchMatch = FindStyle(FSearchMatchName);
      FCurrentLine = FindStyle(FCurrentLineName);
      FDefaultStyle = FindStyle(FDefaultStyleName);
      // The collections finish their own loading only after the four style links are resolved.
      FFormats.Loaded();
      FTokenRules.Loaded();
      FBlockRules.Loaded();
      FSubAnalyzers.Loaded();
      FGrammaParser.FTokenTypeNames = FTokenTypeNames;
      // Assigns the grammar to itself so its setter runs again now that FTokenTypeNames is linked.
      FGrammaParser.Gramma = FGrammaParser.Gramma;
      // Loading silenced every earlier Change, so this single call refreshes the clients.
      Change();
    }

    protected internal override void Notification(Component AComponent, TOperation Operation) {
      base.Notification(AComponent, Operation);
      // Applies only when another lexer is removed: it stops being a master, and any sub-lexer
      // rule that points at it is unset.
      if (Operation == TOperation.opRemove && !object.Equals(AComponent, this) && AComponent is TSyntAnalyzer) {
        FMasters.Remove(AComponent);
        for (int i = 0; i < FSubAnalyzers.Count; i++)
          if (object.Equals(FSubAnalyzers[i].FSyntAnalyzer, AComponent)) FSubAnalyzers[i].FSyntAnalyzer = null;
        Change();
      }
    }

    /// <summary>
    /// The lexer's rules are read from a lexer file as one component. Reading replaces the rules,
    /// so old ones are cleared first.
    /// </summary>
    public override void LoadFromStream([In] TStream Stream) {
      // Clear raises the lock to 2 and lowers it back to 1 before its own Change, so that Change
      // returns at once; only the calls after the finally block notify.
      FChangeLock++;
      try {
        Clear();
        base.LoadFromStream(Stream);
      } finally {
        FChangeLock--;
      }
      Change();
      // The styles are replaced as well, so editors are told to repaint too.
      FormatChanged();
    }

    public TSyntAnalyzer(Component AOwner) : base(AOwner) {
      // Rule collections are wired to RulesChanged and styles to FormatsChanged; SyntOwner links
      // each collection back to this lexer.
      FClientList = new TList();
      FMasters = new TList();
      FFormats = new TStylesCollection();
      FFormats.SyntOwner = this;
      FFormats.OnChange += FormatsChanged;
      FTokenRules = new TTokenRuleCollection();
      FTokenRules.SyntOwner = this;
      FTokenRules.OnChange += RulesChanged;
      FBlockRules = new TBlockRuleCollection();
      FBlockRules.SyntOwner = this;
      FBlockRules.OnChange += RulesChanged;
      FSubAnalyzers = new TSubAnalyzerRules();
      FSubAnalyzers.SyntOwner = this;
      FSubAnalyzers.OnChange += RulesChanged;
      FCodeTemplates = new TCodeTemplates(this);
      FSampleText = new TStringList();
      FNotes = new TStringList();
      FTokenTypeNames = new TStringList();
      FGrammaParser = new TGrammaAnalyzer();
      FGrammaParser.set_OnChange(GrammaChanged);
      // The defaults are filled in before the OnChange handler is attached, so building the lexer
      // does not run TokenTypeNamesChanged.
      FTokenTypeNames.Text = Unit.DefaultTokenTypeNames;
      ((TStringList)FTokenTypeNames).OnChange += TokenTypeNamesChanged;
      FGrammaParser.FTokenTypeNames = FTokenTypeNames;
    }

    public TSyntAnalyzer() : this(null) {
    }

    public virtual void Dispose() {
      if (!Disposed_) {
        // The lock is raised and never lowered, so nothing torn down below can start a Change.
        FChangeLock++;
        while (FClientList.Count > 0) ((TClientSyntAnalyzer)FClientList[FClientList.Count - 1]).Free();
        // Unsets each sub-lexer rule's SyntAnalyzer link before the rule collection is freed.
        for (int i = 0; i < FSubAnalyzers.Count; i++) FSubAnalyzers[i].SyntAnalyzer = null;
        // The style handler is detached before the styles are freed.
        FFormats.OnChange -= FormatsChanged;
        FTokenRules.Free();
        FBlockRules.Free();
        FSubAnalyzers.Free();
        FFormats.Free();
        FCodeTemplates.Free();
        FSampleText.Free();
        FNotes.Free();
        FTokenTypeNames.Free();
        FGrammaParser.Free();
        FClientList.Free();
        FMasters.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Copies the rules of another lexer: collections are copied item by item, and the names in
    /// them are resolved against this lexer's own styles and blocks.
    /// </summary>
    public override void Assign(MarshalByRefObject Source) {
      if (Source is TSyntAnalyzer) {
        TSyntAnalyzer Src = (TSyntAnalyzer)Source;
        // The lock turns the many collection change events into the one Change and FormatChanged
        // after the finally block.
        FChangeLock++;
        try {
          FFormats.Assign(Src.FFormats);
          FBlockRules.Assign(Src.FBlockRules);
          FTokenRules.Assign(Src.FTokenRules);
          FSubAnalyzers.Assign(Src.FSubAnalyzers);
          // Block rules name their end conditions; these only resolve once all are present.
          for (int i = 0; i < FBlockRules.Count && i < Src.FBlockRules.Count; i++)
            FBlockRules[i].BlockEndName = Src.FBlockRules[i].BlockEndName;
          FCodeTemplates.Assign(Src.FCodeTemplates);
          FSampleText.Assign(Src.FSampleText);
          FNotes.Assign(Src.FNotes);
          FTokenTypeNames.Assign(Src.FTokenTypeNames);
          FGrammaParser.Assign(Src.FGrammaParser);
          FExtentions = Src.FExtentions;
          FLexerName = Src.FLexerName;
          FFullRefreshSize = Src.FFullRefreshSize;
          FSkipSpaces = Src.FSkipSpaces;
          FRestartFromLineStart = Src.FRestartFromLineStart;
          FParseEndOfLine = Src.FParseEndOfLine;
          // The source's style names are looked up among this lexer's styles, so the links point
          // at its own copies; a name missing here gives null.
          FMarkedBlock = FindStyle(Src.MarkedBlockStyle);
          FSearchMatch = FindStyle(Src.SearchMatchStyle);
          FCurrentLine = FindStyle(Src.CurrentLineStyle);
          FDefaultStyle = FindStyle(Src.DefaultStyleName);
        } finally {
          FChangeLock--;
        }
        Change();
        FormatChanged();
      } else base.Assign(Source);
    }

    /// <summary>
    /// Removes every rule, style and text of the lexer.
    /// </summary>
    public void Clear() {
      // Collection clears each raise their own change events; the lock lets them run without each
      // starting a refresh.
      FChangeLock++;
      try {
        FMarkedBlock = null;
        FSearchMatch = null;
        FCurrentLine = null;
        FDefaultStyle = null;
        // Block rules and token rules are cleared before the styles they may refer to.
        FBlockRules.Clear();
        FTokenRules.Clear();
        FSubAnalyzers.Clear();
        FFormats.Clear();
        FCodeTemplates.Clear();
        FSampleText.Clear();
        FNotes.Clear();
        FGrammaParser.Clear();
        FExtentions = "";
        FLexerName = "";
      } finally {
        FChangeLock--;
      }
      // One refresh after everything is empty.
      Change();
    }

    /// <summary>
    /// Creates the analysis of one text. AOwner is told of the results (IecSyntClient), and
    /// GetText gives the text each time it is analyzed.
    /// </summary>
    public TClientSyntAnalyzer AddClient(object AOwner, TGetTextSource GetText) {
      // The client is registered in FClientList, so Change and FormatChanged reach it from now on.
      TClientSyntAnalyzer Res = new TClientSyntAnalyzer(this, AOwner, GetText);
      FClientList.Add(Res);
      return Res;
    }

    /// <summary>
    /// Drops the results of every client; each analyzes its text again and its editor repaints.
    /// </summary>
    public void ClearClientContents() {
      // Refresh is called on each client in list order.
      for (int i = 0; i < FClientList.Count; i++) ((TClientSyntAnalyzer)FClientList[i]).Refresh();
    }

    public bool Customize() {
      return ecCustDlg.Unit.CustomizeHighlightingStyles(this);
    }

    public bool CustomizeLexer() {
      return ecSyntLexFm.Unit.CustomizeLexer(this);
    }

    [Browsable(true)]
    public TStylesCollection Formats { get { return FFormats; } [param: In] set { SetFormats(value); } }

    [Browsable(true)]
    public TBlockRuleCollection BlockRules { get { return FBlockRules; } [param: In] set { SetBlockRules(value); } }

    [Browsable(true)]
    public TTokenRuleCollection TokenRules { get { return FTokenRules; } [param: In] set { SetTokenRules(value); } }

    [Browsable(true)]
    public TSubAnalyzerRules SubAnalyzers { get { return FSubAnalyzers; } [param: In] set { SetSubAnalyzers(value); } }

    [Browsable(true)]
    public TCodeTemplates CodeTemplates { get { return FCodeTemplates; } [param: In] set { SetCodeTemplates(value); } }

    [Browsable(true)]
    public TStrings SampleText { get { return FSampleText; } [param: In] set { SetSampleText(value); } }

    [Browsable(true)]
    public TStrings TokenTypeNames { get { return FTokenTypeNames; } [param: In] set { SetTokenTypeNames(value); } }

    [Browsable(true)]
    public TStrings Notes { get { return FNotes; } [param: In] set { SetNotes(value); } }

    [Browsable(true)]
    public TGrammaAnalyzer Gramma { get { return FGrammaParser; } [param: In] set { SetGramma(value); } }

    [Browsable(true)]
    public string Extentions { get { return FExtentions; } set { FExtentions = value; } }

    [Browsable(true)]
    public string LexerName { get { return FLexerName; } set { FLexerName = value; } }

    [Browsable(true)]
    [DefaultValue(0)]
    public int FullRefreshSize { get { return FFullRefreshSize; } [param: In] set { SetFullRefreshSize(value); } }

    [Browsable(true)]
    [DefaultValue(true)]
    public bool SkipSpaces { get { return FSkipSpaces; } [param: In] set { SetSkipSpaces(value); } }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool RestartFromLineStart { get { return FRestartFromLineStart; } [param: In] set { SetRestartFromLineStart(value); } }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool ParseEndOfLine { get { return FParseEndOfLine; } [param: In] set { SetParseEndOfLine(value); } }

    /// <summary>A lexer of a library that the library dialog lists unchecked (hidden from users).</summary>
    [Browsable(true)]
    [DefaultValue(false)]
    public bool Internal { get { return FInternal; } set { FInternal = value; } }

    [Browsable(false)]
    public TSyntaxFormat MarkedBlock { get { return FMarkedBlock; } set { FMarkedBlock = value; FormatChanged(); } }

    [Browsable(false)]
    public TSyntaxFormat SearchMatch { get { return FSearchMatch; } set { FSearchMatch = value; FormatChanged(); } }

    [Browsable(false)]
    public TSyntaxFormat CurrentLine { get { return FCurrentLine; } set { FCurrentLine = value; FormatChanged(); } }

    /// <summary>
    /// The style of text no token or range styles; a lexer without one gets a style made for it.
    /// </summary>
    [Browsable(false)]
    public TSyntaxFormat DefaultStyle {
      get {
        // A lexer without a default style gets one on first read: a new style named "Default" is
        // added to Formats, and later reads return it.
        if (FDefaultStyle == null) {
          FDefaultStyle = FFormats.Add();
          FDefaultStyle.DisplayName = "Default";
        }
        return FDefaultStyle;
      }
      set { FDefaultStyle = value; FormatChanged(); }
    }

    [Browsable(true)]
    public string MarkedBlockStyle {
      get { return StyleName(FMarkedBlockName, FMarkedBlock); }
      // While loading, only the name is stored for Loaded to resolve; afterwards the style is
      // looked up at once, and an unknown name sets the link to null. The three setters below work
      // the same way.
      set { if (Unit.InLoading(this)) FMarkedBlockName = value; else MarkedBlock = FindStyle(value); }
    }

    [Browsable(true)]
    public string SearchMatchStyle {
      get { return StyleName(FSearchMatchName, FSearchMatch); }
      set { if (Unit.InLoading(this)) FSearchMatchName = value; else SearchMatch = FindStyle(value); }
    }

    [Browsable(true)]
    public string CurrentLineStyle {
      get { return StyleName(FCurrentLineName, FCurrentLine); }
      set { if (Unit.InLoading(this)) FCurrentLineName = value; else CurrentLine = FindStyle(value); }
    }

    [Browsable(true)]
    public string DefaultStyleName {
      get { return StyleName(FDefaultStyleName, FDefaultStyle); }
      set { if (Unit.InLoading(this)) FDefaultStyleName = value; else DefaultStyle = FindStyle(value); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange() { return FOnChange; }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value) { FOnChange = Value; }

    /// <summary>
    /// Holds one handler only: adding replaces any earlier handler, and removing clears it only
    /// when the same delegate is passed.
    /// </summary>
    public event TNotifyEvent OnChange {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnChange(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnChange() == value) set_OnChange(null); }
    }

    /// <summary>
    /// Runs Unit's class constructor so the Unit statics that instances read, such as
    /// DefaultTokenTypeNames, are set up first.
    /// </summary>
    static TSyntAnalyzer() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [CLSCompliant(false), ComVisible(false)]
    public partial class SyntAnalyzerFactory : TLoadableComponent.LoadableComponentMetaclass {
      public static SyntAnalyzerFactory Instance;

      public SyntAnalyzerFactory() {
        FInstanceTypeHandle = typeof(TSyntAnalyzer).TypeHandle;
        FClassParent = TLoadableComponent.LoadableComponentMetaclass.Prototype;
      }

      static SyntAnalyzerFactory() {
        // The shared Instance is built first; then TSyntAnalyzer's class constructor is forced to
        // run.
        Instance = new SyntAnalyzerFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TSyntAnalyzer).TypeHandle);
      }

      /// <summary>
      /// The overload with an owner and the one without both build a plain TSyntAnalyzer.
      /// </summary>
      public override object CreateInstance(Component AOwner) { return new TSyntAnalyzer(AOwner); }
      public override object CreateInstance() { return new TSyntAnalyzer(); }
    }
  }

  /// <summary>
  /// A library of lexers: it owns TLibSyntAnalyzer children, is saved to and loaded from one file,
  /// and finds the lexer for a file by its extension.
  /// </summary>
  public partial class TSyntaxManager : TLoadableComponent, IDisposable {
    /// <summary>
    /// Lexers of the library in order; the order decides which lexer FindAnalyzer and
    /// FindAnalyzerByName return first.
    /// </summary>
    internal TList FList;
    internal bool FModified;
    internal TNotifyEvent FOnChange;
    protected internal bool Disposed_;

    internal TSyntAnalyzer GetAnalyzer(int Index) {
      return (TSyntAnalyzer)FList[Index];
    }

    internal int GetAnalyzerCount() {
      return FList.Count;
    }

    /// <summary>
    /// Each lexer in FList is streamed as a child of the library, in list order.
    /// </summary>
    protected internal override void GetChildren(TGetChildProc Proc, Component Root) {
      for (int i = 0; i < FList.Count; i++) Proc((Component)FList[i]);
    }

    /// <summary>
    /// Clear sets FModified and fires Changed; after reading, FModified is reset so a freshly
    /// loaded library counts as unchanged.
    /// </summary>
    public override void LoadFromStream([In] TStream Stream) {
      Clear();
      base.LoadFromStream(Stream);
      FModified = false;
      Changed();
    }

    public override void SaveToFile([In] string FileName) {
      base.SaveToFile(FileName);
      // Saving counts as the unmodified state; LoadFromStream is the only other method here that
      // resets the flag.
      FModified = false;
    }

    internal void Changed() {
      if (FOnChange != null) FOnChange(this);
    }

    public TSyntaxManager(Component AOwner) : base(AOwner) {
      FList = new TList();
    }

    public TSyntaxManager() : this(null) {
    }

    public virtual void Dispose() {
      if (!Disposed_) {
        Clear();
        FList.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Adds a new, empty lexer to the library and returns it.
    /// </summary>
    public TSyntAnalyzer AddAnalyzer() {
      // The new lexer is owned by the library's owner, or by the library itself when it has none;
      // SetParentComponent attaches it to this library.
      TLibSyntAnalyzer Res = new TLibSyntAnalyzer(Borland.Vcl.Classes.TComponentHelper.get_Owner(this) ?? this);
      Res.SetParentComponent(this);
      FModified = true;
      Changed();
      return Res;
    }

    public void Clear() {
      while (FList.Count > 0) ((TSyntAnalyzer)FList[FList.Count - 1]).Free();
      FModified = true;
      Changed();
    }

    public void Move(int CurIndex, int NewIndex) {
      // Reordering changes which lexer wins when two claim the same extension, so it marks the
      // library as modified.
      FList.Move(CurIndex, NewIndex);
      FModified = true;
      Changed();
    }

    /// <summary>
    /// The first lexer whose Extentions list (separated by spaces, commas or semicolons) holds the
    /// extension of FileName, or null.
    /// </summary>
    public TSyntAnalyzer FindAnalyzer([In] string FileName) {
      // Example: for "Main.PAS", Ext is ".PAS" and then "PAS"; an Extentions value of "pas;
      // .dpr,inc" splits into "pas", ".dpr" and "inc", dots are trimmed, and "pas" matches
      // regardless of case.
      string Ext = Borland.Vcl.SysUtils.Unit.ExtractFileExt(FileName);
      if (Ext.StartsWith(".")) Ext = Ext.Substring(1);
      for (int i = 0; i < FList.Count; i++) {
        string L = GetAnalyzer(i).Extentions ?? "";
        foreach (string E in L.Split(new char[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
          if (string.Compare(E.TrimStart('.'), Ext, StringComparison.OrdinalIgnoreCase) == 0) return GetAnalyzer(i);
      }
      return null;
    }

    public TSyntAnalyzer FindAnalyzerByName([In] string Name) {
      // Names compare ordinally with case ignored; the first match in list order is returned,
      // otherwise null.
      for (int i = 0; i < FList.Count; i++)
        if (string.Compare(GetAnalyzer(i).LexerName, Name, StringComparison.OrdinalIgnoreCase) == 0) return GetAnalyzer(i);
      return null;
    }

    public bool Customize() {
      return ecLexLibDlg.Unit.CustomizeLexerLib(this);
    }

    [Browsable(false)]
    public int AnalyzerCount { get { return GetAnalyzerCount(); } }

    [IndexerName("Analyzers")]
    [Browsable(false)]
    public TSyntAnalyzer this[int Index] { get { return GetAnalyzer(Index); } }

    [Browsable(false)]
    public bool Modified { get { return FModified; } set { FModified = value; } }

    [Browsable(true)]
    public new string FileName { get { return base.FileName; } [param: In] set { base.FileName = value; } }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange() { return FOnChange; }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value) { FOnChange = Value; }

    public event TNotifyEvent OnChange {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnChange(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnChange() == value) set_OnChange(null); }
    }

    /// <summary>
    /// Ensures Unit's statics are initialized before the library is used.
    /// </summary>
    static TSyntaxManager() {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [CLSCompliant(false), ComVisible(false)]
    public partial class SyntaxManagerFactory : TLoadableComponent.LoadableComponentMetaclass {
      public static SyntaxManagerFactory Instance;

      public SyntaxManagerFactory() {
        FInstanceTypeHandle = typeof(TSyntaxManager).TypeHandle;
        FClassParent = TLoadableComponent.LoadableComponentMetaclass.Prototype;
      }

      static SyntaxManagerFactory() {
        // Like SyntAnalyzerFactory, this builds the shared Instance and then forces
        // TSyntaxManager's class constructor to run.
        Instance = new SyntaxManagerFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TSyntaxManager).TypeHandle);
      }

      public override object CreateInstance(Component AOwner) { return new TSyntaxManager(AOwner); }
      public override object CreateInstance() { return new TSyntaxManager(); }
    }
  }
}
