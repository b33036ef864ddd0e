/*
 * Grammar items and parse-tree nodes. TParserRuleItem describes one element of a rule branch:
 * literal text matched with or without case, a token type, or a nested parser rule, each with
 * repetition bounds. Parse results form a tree of TParserNode objects. Branch nodes own their
 * child nodes, and term nodes are leaves that record a single token index. A branch node takes
 * FirstToken from its last child and LastToken from its first child, so children are expected with
 * the latest tokens first.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
namespace ecSyntGramma
{
  [TUnitName("ecSyntGramma")]
  public class TParserRuleItem
  {
    internal TParserItemType FItemType;
    internal string FTerminal;
    internal int FTokenType;
    internal TParserRule FParserRule;
    internal TParserRuleBranch FBranch;
    internal int FRepMin;
    internal int FRepMax;

    public TParserRuleItem()
    {
      // -1 means no token type is set, and IsValid treats it as invalid for token-rule items.
      FTokenType = -1;
      // Repetition bounds default to exactly one occurrence.
      FRepMin = 1;
      FRepMax = 1;
    }

    /// <summary>
    /// An item is valid only if the field used by its item type is filled in: non-empty text for
    /// terminals, a token type other than -1, or an assigned rule.
    /// </summary>
    public bool IsValid()
    {
      switch (FItemType)
      {
        case TParserItemType.itTerminal:
        case TParserItemType.itTerminalNoCase:
          return !string.IsNullOrEmpty(FTerminal);
        case TParserItemType.itTokenRule:
          return FTokenType != -1;
        case TParserItemType.itParserRule:
          return FParserRule != null;
        default:
          // Any other item type is never valid.
          return false;
      }
    }

    [Browsable(false)]
    public TParserItemType ItemType
    {
      get { return FItemType; }
    }

    [Browsable(false)]
    public string Terminal
    {
      get { return FTerminal; }
    }

    [Browsable(false)]
    public int TokenType
    {
      get { return FTokenType; }
    }

    [Browsable(false)]
    public TParserRule ParserRule
    {
      get { return FParserRule; }
    }

    [Browsable(false)]
    public TParserRuleBranch Branch
    {
      get { return FBranch; }
    }

    [Browsable(false)]
    public int RepMin
    {
      get { return FRepMin; }
    }

    [Browsable(false)]
    public int RepMax
    {
      get { return FRepMax; }
    }
  }

  [TUnitName("ecSyntGramma")]
  public abstract class TParserNode
  {
    protected internal abstract int GetCount();
    protected internal abstract TParserNode GetNodes(int Index);
    protected internal abstract int GetFirstToken();
    protected internal abstract int GetLastToken();

    [Browsable(false)]
    public int Count
    {
      get { return GetCount(); }
    }

    [Browsable(false)]
    [IndexerName("Nodes")]
    public TParserNode this[int Index]
    {
      get { return GetNodes(Index); }
    }

    [Browsable(false)]
    public int FirstToken
    {
      get { return GetFirstToken(); }
    }

    [Browsable(false)]
    public int LastToken
    {
      get { return GetLastToken(); }
    }
  }

  [TUnitName("ecSyntGramma")]
  public class TParserBranchNode : TParserNode, IDisposable
  {
    /// <summary>
    /// Stays null until the first Add, and GetCount and GetNodes handle the null case. As a
    /// TObjectList it owns its items, so freeing it also frees the child nodes.
    /// </summary>
    internal TList FNodes;
    internal TParserRuleBranch FRule;
    /// <summary>
    /// Guards Dispose so the child list is freed only once.
    /// </summary>
    protected internal bool Disposed_;

    protected internal override int GetCount()
    {
      if (FNodes == null)
        return 0;
      return FNodes.Count;
    }

    protected internal override TParserNode GetNodes(int Index)
    {
      if (FNodes != null)
        return FNodes.get_Items(Index) as TParserNode;
      return null;
    }

    protected internal override int GetFirstToken()
    {
      // For example, with children c0 covering tokens 7..9, c1 covering 4..6 and c2 covering 1..3,
      // FirstToken comes from c2 and is 1, while LastToken comes from c0 and is 9.
      if (Count > 0)
        return this[Count - 1].FirstToken;
      // A branch with no children covers no tokens, so it reports -1.
      return -1;
    }

    protected internal override int GetLastToken()
    {
      if (Count > 0)
        return this[0].LastToken;
      return -1;
    }

    public TParserBranchNode(TParserRuleBranch ARule)
    {
      FRule = ARule;
    }

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        if (FNodes != null)
          FNodes.Free();
        Disposed_ = true;
      }
    }

    public void Add(TParserNode Node)
    {
      if (FNodes == null)
        FNodes = new TObjectList();
      FNodes.Add(Node);
    }

    [Browsable(false)]
    public TParserRuleBranch Rule
    {
      get { return FRule; }
    }
  }

  [TUnitName("ecSyntGramma")]
  public class TParserTermNode : TParserNode
  {
    internal TParserRuleItem FRule;
    /// <summary>
    /// A leaf covers one token, so this index is both its first and its last token.
    /// </summary>
    internal int FTokenIndex;

    protected internal override int GetCount()
    {
      return 0;
    }

    protected internal override TParserNode GetNodes(int Index)
    {
      return null;
    }

    protected internal override int GetFirstToken()
    {
      return FTokenIndex;
    }

    protected internal override int GetLastToken()
    {
      return FTokenIndex;
    }

    public TParserTermNode(TParserRuleItem ARule, int ATokenIndex)
    {
      FRule = ARule;
      FTokenIndex = ATokenIndex;
    }

    [Browsable(false)]
    public TParserRuleItem Rule
    {
      get { return FRule; }
    }
  }
}
