/*
 * Registers factories for the collection of block conditions and for the block-condition item. The
 * collection factory is parented under the base collection factory and builds a collection owned
 * by one TTagBlockCondition; the item factory is parented under the rule item factory, so a block
 * condition is created like any other rule item, inside a given collection. Each factory keeps its
 * shared instance in a static Prototype field, which the static constructor fills.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Classes;
using ecZRegExpr;

namespace ixteLio {
  /// <summary>
  /// Представляет собой коллекцию блоков условий
  /// </summary>
  public partial class TConditionCollection: TCollection {
    #region class TConditionCollection Class Autoregistraion

    #region ConditionCollectionFactory Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ConditionCollectionFactory: TCollection.__n9b6f30f05d18bef4c68d63d9 {
      /// <summary>
      /// Shared instance, made once by the static constructor below.
      /// </summary>
      public static ConditionCollectionFactory Prototype;

      public ConditionCollectionFactory() {
        FInstanceTypeHandle = typeof(TConditionCollection).TypeHandle;
        // The parent is the base collection factory's shared instance, used under the names it
        // has.
        FClassParent = TCollection.__n9b6f30f05d18bef4c68d63d9.__nb235c1e93c71e7796b98d39c;
      }

      static ConditionCollectionFactory() {
        Prototype = new ConditionCollectionFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TConditionCollection).TypeHandle);
      }

      /// <summary>
      /// The new collection is owned by the block condition passed in.
      /// </summary>
      public virtual object CreateInstance(TTagBlockCondition AOwner) {
        return new TConditionCollection(AOwner);
      }
    }
    #endregion

    #endregion

  }

  /// <summary>
  /// Представляет собой блок-условие
  /// </summary>
  public partial class TTagBlockCondition: TRuleCollectionItem {
    #region class TTagBlockCondition Class Autoregistraion

    #region TagBlockConditionFactory Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TagBlockConditionFactory: TRuleCollectionItem.RuleCollectionItemFactory {
      public static TagBlockConditionFactory Prototype;

      public TagBlockConditionFactory() {
        FInstanceTypeHandle = typeof(TTagBlockCondition).TypeHandle;
        // Block conditions are rule items, so this factory sits under the rule item factory.
        FClassParent = TRuleCollectionItem.RuleCollectionItemFactory.Prototype;
      }

      static TagBlockConditionFactory() {
        Prototype = new TagBlockConditionFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TTagBlockCondition).TypeHandle);
      }

      /// <summary>
      /// The block condition is created inside Collection, as every collection item is.
      /// </summary>
      public override object CreateInstance(TCollection Collection) {
        return new TTagBlockCondition(Collection);
      }
    }
    #endregion

    #endregion

  }
}
