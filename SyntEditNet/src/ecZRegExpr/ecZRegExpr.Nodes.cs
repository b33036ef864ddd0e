/*
 * Registers creation factories for the regular-expression class and for its tree nodes. Each
 * factory records the type it builds and the factory of that type's base class, so the factories
 * form a chain parallel to the class hierarchy: TRENodeBase under TreListNodeBase under TreSubExpr
 * under TreRootNode, with TreBranchNode beside TreSubExpr and the character-set, special-check,
 * sequence and reference nodes directly under TRENodeBase. Node factories take the owning
 * TreSubExpr, and each static constructor creates the shared factory instance and then runs the
 * static constructor of the type it describes.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.System;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;

namespace ecZRegExpr {
  /// <summary>
  /// Регулярное выражение
  /// </summary>
  public partial class TecRegExpr: IDisposable {
    #region class TecRegExpr Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class RegExprEngineFactory: ClassReference {
      /// <summary>
      /// No parent factory is recorded here: the expression object heads its own chain, apart from
      /// the node factories.
      /// </summary>
      public RegExprEngineFactory() {
        FInstanceTypeHandle = typeof(TecRegExpr).TypeHandle;
      }

      static RegExprEngineFactory() {
        instance = new RegExprEngineFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TecRegExpr).TypeHandle);
      }

      /// <summary>
      /// An expression is built with no arguments, so a caller sets its pattern afterwards.
      /// </summary>
      public virtual object CreateInstance() {
        return new TecRegExpr();
      }
    }
    #endregion

  }
}

namespace ecZRegExpr {
  /// <summary>
  /// Верхний вершинный узел дерева
  /// </summary>
  internal partial class TreRootNode: TreSubExpr {
    #region class TreRootNode Class Autoregistraion

    #region RegExRootNodeFactory Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    protected internal partial class RegExRootNodeFactory: TreSubExpr.RegExSubExprFactory {
      /// <summary>
      /// The root node is a kind of sub-expression, so its parent factory is the sub-expression
      /// factory.
      /// </summary>
      public RegExRootNodeFactory() {
        FInstanceTypeHandle = typeof(TreRootNode).TypeHandle;
        FClassParent = TreSubExpr.RegExSubExprFactory.instance;
      }

      static RegExRootNodeFactory() {
        instance = new RegExRootNodeFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TreRootNode).TypeHandle);
      }

      /// <summary>
      /// Even the root is built with a TreSubExpr owner argument, like every other node type.
      /// </summary>
      public override object CreateInstance(TreSubExpr AOwner) {
        return new TreRootNode(AOwner);
      }
    }
    #endregion

    #endregion

  }
}

namespace ecZRegExpr {
  /// <summary>
  /// Родительский класс для поддеревьев
  /// </summary>
  internal partial class TreSubExpr: TreListNodeBase {
    #region class TreSubExpr Class Autoregistraion

    #region RegExSubExprFactory Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal partial class RegExSubExprFactory: TreListNodeBase.RegExListNodeBaseFactory {
      /// <summary>
      /// Sub-expressions are list nodes, so this factory hangs under the list-node factory and is
      /// itself the parent of the root-node factory.
      /// </summary>
      public RegExSubExprFactory() {
        FInstanceTypeHandle = typeof(TreSubExpr).TypeHandle;
        FClassParent = TreListNodeBase.RegExListNodeBaseFactory.instance;
      }

      static RegExSubExprFactory() {
        instance = new RegExSubExprFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TreSubExpr).TypeHandle);
      }

      /// <summary>
      /// Builds a plain sub-expression inside AOwner; the root node reuses this shape through its
      /// own factory.
      /// </summary>
      public override object CreateInstance(TreSubExpr AOwner) {
        return new TreSubExpr(AOwner);
      }
    }
    #endregion

    #endregion

  }
}

namespace ecZRegExpr {
  /// <summary>
  /// Базовый класс для составного вершинного узла дерева
  /// </summary>
  internal abstract partial class TreListNodeBase: TRENodeBase, IDisposable {
    #region class TreListNodeBase Class Autoregistraion

    #region RegExListNodeBaseFactory Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal partial class RegExListNodeBaseFactory: TRENodeBase.RegExNodeBaseFactory {
      /// <summary>
      /// List nodes, the common base of sub-expressions and branches, sit directly under the base
      /// node factory.
      /// </summary>
      public RegExListNodeBaseFactory() {
        FInstanceTypeHandle = typeof(TreListNodeBase).TypeHandle;
        FClassParent = TRENodeBase.RegExNodeBaseFactory.instance;
      }

      static RegExListNodeBaseFactory() {
        instance = new RegExListNodeBaseFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TreListNodeBase).TypeHandle);
      }

      /// <summary>
      /// Goes through reflection instead of new, with Public and NonPublic instance binding, so the
      /// single-argument constructor taking AOwner is looked up whatever its access level.
      /// </summary>
      public override object CreateInstance(TreSubExpr AOwner) {
        return Activator.CreateInstance(typeof(TreListNodeBase),
          BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { AOwner }, null);
      }
    }
    #endregion

    #endregion

  }
}

namespace ecZRegExpr {

  /// <summary>
  /// Базовый класс для вершинного узла дерева
  /// </summary>
  internal abstract partial class TRENodeBase {
    #region class TRENodeBase Class Autoregistraion

    #region RegExNodeBaseFactory Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal partial class RegExNodeBaseFactory: ClassReference {
      /// <summary>
      /// Top of the node chain: no parent factory is recorded, and every other node factory names
      /// this one, directly or through the list-node factory.
      /// </summary>
      public RegExNodeBaseFactory() {
        FInstanceTypeHandle = typeof(TRENodeBase).TypeHandle;
      }

      static RegExNodeBaseFactory() {
        instance = new RegExNodeBaseFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TRENodeBase).TypeHandle);
      }

      /// <summary>
      /// Uses the same reflection lookup as the list-node factory, passing AOwner as the only
      /// constructor argument.
      /// </summary>
      public virtual object CreateInstance(TreSubExpr AOwner) {
        return Activator.CreateInstance(typeof(TRENodeBase),
          BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { AOwner }, null);
      }
    }
    #endregion

    #endregion

  }
}

namespace ecZRegExpr {

  /// <summary>
  /// Ветвящийся узел
  /// </summary>
  internal partial class TreBranchNode: TreListNodeBase {
    #region class TreBranchNode Class Autoregistraion

    #region RegExBranchNodeFactory Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal partial class RegExBranchNodeFactory: TreListNodeBase.RegExListNodeBaseFactory {
      /// <summary>
      /// Branch nodes are list nodes beside sub-expressions, not under them, so their parent is the
      /// list-node factory.
      /// </summary>
      public RegExBranchNodeFactory() {
        FInstanceTypeHandle = typeof(TreBranchNode).TypeHandle;
        FClassParent = TreListNodeBase.RegExListNodeBaseFactory.instance;
      }

      static RegExBranchNodeFactory() {
        instance = new RegExBranchNodeFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TreBranchNode).TypeHandle);
      }

      /// <summary>
      /// A branch is created inside the sub-expression given as AOwner.
      /// </summary>
      public override object CreateInstance(TreSubExpr AOwner) {
        return new TreBranchNode(AOwner);
      }
    }
    #endregion

    #endregion

  }
}

namespace ecZRegExpr {

  /// <summary>
  /// Представляет собой набор символов
  /// </summary>
  internal partial class TCharSetNode: TRENodeBase {
    #region class TCharSetNode Class Autoregistraion

    #region CharSetNodeFactory Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    protected internal partial class CharSetNodeFactory: TRENodeBase.RegExNodeBaseFactory {
      /// <summary>
      /// Character-set nodes derive straight from the base node, not from the list node, so they
      /// hold no child list of their own.
      /// </summary>
      public CharSetNodeFactory() {
        FInstanceTypeHandle = typeof(TCharSetNode).TypeHandle;
        FClassParent = TRENodeBase.RegExNodeBaseFactory.instance;
      }

      static CharSetNodeFactory() {
        instance = new CharSetNodeFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TCharSetNode).TypeHandle);
      }

      /// <summary>
      /// The set node is built inside AOwner; its characters are supplied later.
      /// </summary>
      public override object CreateInstance(TreSubExpr AOwner) {
        return new TCharSetNode(AOwner);
      }
    }
    #endregion

    #endregion

  }
}

namespace ecZRegExpr {

  internal partial class TSpecCheckNode: TRENodeBase {
    #region class TSpecCheckNode Class Autoregistraion

    #region SpecCheckNodeFactory Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    protected internal partial class SpecCheckNodeFactory: TRENodeBase.RegExNodeBaseFactory {
      /// <summary>
      /// The special-check node is another direct child of the base node factory.
      /// </summary>
      public SpecCheckNodeFactory() {
        FInstanceTypeHandle = typeof(TSpecCheckNode).TypeHandle;
        FClassParent = TRENodeBase.RegExNodeBaseFactory.instance;
      }

      static SpecCheckNodeFactory() {
        instance = new SpecCheckNodeFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TSpecCheckNode).TypeHandle);
      }

      /// <summary>
      /// Built inside AOwner like the other leaf nodes.
      /// </summary>
      public override object CreateInstance(TreSubExpr AOwner) {
        return new TSpecCheckNode(AOwner);
      }
    }
    #endregion

    #endregion

  }
}

namespace ecZRegExpr {

  /// <summary>
  /// Узел, представляющий собой строку из одного и более символов
  /// </summary>
  internal partial class TCharSeqNode: TRENodeBase {
    #region class TCharSeqNode Class Autoregistraion

    #region CharSeqNodeFactory Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal partial class CharSeqNodeFactory: TRENodeBase.RegExNodeBaseFactory {
      /// <summary>
      /// Character-sequence nodes are leaf nodes under the base node factory.
      /// </summary>
      public CharSeqNodeFactory() {
        FInstanceTypeHandle = typeof(TCharSeqNode).TypeHandle;
        FClassParent = TRENodeBase.RegExNodeBaseFactory.instance;
      }

      static CharSeqNodeFactory() {
        instance = new CharSeqNodeFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TCharSeqNode).TypeHandle);
      }

      /// <summary>
      /// The sequence node is created empty of characters and owned by AOwner.
      /// </summary>
      public override object CreateInstance(TreSubExpr AOwner) {
        return new TCharSeqNode(AOwner);
      }
    }
    #endregion

    #endregion

  }
}

namespace ecZRegExpr {

  /// <summary>
  /// Представляет собой ссылку на часть, найденной регулярным выражением, строки
  /// </summary>
  internal partial class TRefNode: TRENodeBase {
    #region class TRefNode Class Autoregistraion

    #region RefNodeFactory Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal partial class RefNodeFactory: TRENodeBase.RegExNodeBaseFactory {
      /// <summary>
      /// Reference nodes are leaf nodes too, registered under the base node factory.
      /// </summary>
      public RefNodeFactory() {
        FInstanceTypeHandle = typeof(TRefNode).TypeHandle;
        FClassParent = TRENodeBase.RegExNodeBaseFactory.instance;
      }

      static RefNodeFactory() {
        instance = new RefNodeFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TRefNode).TypeHandle);
      }

      /// <summary>
      /// The reference node gets its owner here; which captured part it refers to is set later.
      /// </summary>
      public override object CreateInstance(TreSubExpr AOwner) {
        return new TRefNode(AOwner);
      }
    }
    #endregion

    #endregion

  }
}
