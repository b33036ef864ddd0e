using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Classes;
using ecZRegExpr;

namespace ixteLio {
  /// <summary>
  /// Базовый коллекционный элемент правил
  /// </summary>
  public partial class TRuleCollectionItem: TSyntCollectionItem {
    #region class TRuleCollectionItem Class Autoregistraion

    #region RuleCollectionItemFactory Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class RuleCollectionItemFactory: TSyntCollectionItem.SyntCollectionItemFactory {
      /// <summary>
      /// Rule items sit between the syntax item base and concrete rules such as tokens and
      /// conditions.
      /// </summary>
      public RuleCollectionItemFactory() {
        FInstanceTypeHandle = typeof(TRuleCollectionItem).TypeHandle;
        FClassParent = TSyntCollectionItem.SyntCollectionItemFactory.instance;
      }

      static RuleCollectionItemFactory() {
        instance = new RuleCollectionItemFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TRuleCollectionItem).TypeHandle);
      }

      /// <summary>
      /// Creates a plain rule item inside the given collection; derived factories override this to
      /// build concrete rules.
      /// </summary>
      public override object CreateInstance(TCollection Collection) {
        return new TRuleCollectionItem(Collection);
      }
    }
    #endregion

    #endregion

  }

  /// <summary>
  /// Представляет собой токен
  /// </summary>
  public partial class TTokenRule: TRuleCollectionItem {
    #region class TTokenRule Class Autoregistraion

    #region TokenRuleFactory Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class TokenRuleFactory: TRuleCollectionItem.RuleCollectionItemFactory {
      /// <summary>
      /// Token rules derive from rule items, so this factory chains to the rule item factory.
      /// </summary>
      public TokenRuleFactory() {
        FInstanceTypeHandle = typeof(TTokenRule).TypeHandle;
        FClassParent = TRuleCollectionItem.RuleCollectionItemFactory.instance;
      }

      static TokenRuleFactory() {
        instance = new TokenRuleFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TTokenRule).TypeHandle);
      }

      /// <summary>
      /// The new token rule belongs to the collection passed in.
      /// </summary>
      public override object CreateInstance(TCollection Collection) {
        return new TTokenRule(Collection);
      }
    }
    #endregion

    #endregion

  }
}
