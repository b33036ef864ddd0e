/*
 * Wraps TSyntCollection so that its items come back typed as TTokenRule: Add and the read-only
 * indexer cast what the base collection returns. A nested factory builds new empty collections on
 * request. Both static constructors force another class constructor to run first, so that
 * initialization happens before either type is used.
 */
namespace ixteLio
{

using ecCollections;

[Borland.Delphi.TUnitNameAttribute("ixteLio")]
public class TTokenRuleCollection : TSyntCollection
{
  internal TTokenRule GetItem(int Index)
  {
    // The cast throws InvalidCastException if the stored item is not a TTokenRule.
    TTokenRule result = (TTokenRule)base[Index];
    return result;
  }

  public TTokenRuleCollection() : base(TTokenRule.cv.si)
  {
  }

  public TTokenRule Add()
  {
    // The base creates and stores the new item, and the cast assumes it is a TTokenRule.
    TTokenRule result = (TTokenRule)base.Add();
    return result;
  }

  static TTokenRuleCollection()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
  }
  #region TokenRuleCollectionFactory

  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public class TokenRuleCollectionFactory : TSyntCollection.co
  {
    public TokenRuleCollectionFactory() : base()
    {
      this.FInstanceTypeHandle = typeof(TTokenRuleCollection).TypeHandle;
      this.FClassParent = TSyntCollection.co.se;
    }

    static TokenRuleCollectionFactory()
    {
      sh = new TTokenRuleCollection.TokenRuleCollectionFactory();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTokenRuleCollection).TypeHandle);
    }

    public override object CreateInstance()
    {
      // Each call returns a separate new empty collection.
      object result = new TTokenRuleCollection();
      return result;
    }
  }

  #endregion
  [System.ComponentModel.Browsable(false), System.Runtime.CompilerServices.IndexerName("Items")]
  public TTokenRule this[int Index]
  {
    get
    {
      TTokenRule result = GetItem(Index);
      return result;
    }
  }
}
}
