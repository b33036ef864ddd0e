using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Graphics;
using ecZRegExpr;

namespace ixteLio {
  /// <summary>
  /// Базовый коллекционный элемент
  /// </summary>
  public partial class TSyntCollectionItem: TCollectionItem {
    #region class TSyntCollectionItem Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class SyntCollectionItemFactory: TCollectionItem.__n60825413b35711fca7359582 {
      public static SyntCollectionItemFactory Prototype;

      /// <summary>
      /// Base of the syntax collection item factory chain; it links to the VCL collection item
      /// factory.
      /// </summary>
      public SyntCollectionItemFactory() {
        FInstanceTypeHandle = typeof(TSyntCollectionItem).TypeHandle;
        FClassParent = TCollectionItem.__n60825413b35711fca7359582.__nb235c1e93c71e7796b98d39c;
      }

      static SyntCollectionItemFactory() {
        Prototype = new SyntCollectionItemFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TSyntCollectionItem).TypeHandle);
      }

      public override object CreateInstance(TCollection Collection) {
        return new TSyntCollectionItem(Collection);
      }
    }
    #endregion

  }
}

namespace ixteLio {
  /// <summary>
  /// Members every lexer item shares: a name (shown as DisplayName), an enabled flag, and the
  /// hooks the analyzer calls after loading and when checking rules.
  /// </summary>
  public partial class TSyntCollectionItem {
    internal string FName;
    internal bool FEnabled = true;

    public TSyntCollectionItem(TCollection Collection) : base(Collection) {
    }

    /// <summary>
    /// An unnamed item is shown as its base name followed by its index, e.g. "Style 3".
    /// </summary>
    protected internal override string GetDisplayName() {
      if (!string.IsNullOrEmpty(FName)) return FName;
      return GetItemBaseName() + " " + Borland.Vcl.SysUtils.Unit.IntToStr(Index);
    }

    protected internal override void SetDisplayName([In] string Value) {
      FName = Value;
      Changed(false);
    }

    protected internal virtual string GetItemBaseName() {
      return "Item";
    }

    /// <summary>
    /// Called by the owning collection once the analyzer has finished loading.
    /// </summary>
    protected internal virtual void Loaded() {
    }

    protected internal virtual bool GetIsInvalid() {
      return false;
    }

    internal void SetEnabled([In] bool Value) {
      if (FEnabled != Value) {
        FEnabled = Value;
        Changed(false);
      }
    }

    protected internal override void AssignTo(MarshalByRefObject Dest) {
      if (Dest is TSyntCollectionItem) {
        TSyntCollectionItem D = (TSyntCollectionItem)Dest;
        D.FName = FName;
        D.FEnabled = FEnabled;
      } else base.AssignTo(Dest);
    }

    [System.ComponentModel.Browsable(false)]
    public bool IsInvalid {
      get { return GetIsInvalid(); }
    }

    [System.ComponentModel.Browsable(true)]
    public string DisplayName {
      get { return GetDisplayName(); }
      [param: In]
      set { SetDisplayName(value); }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue(true)]
    public bool Enabled {
      get { return FEnabled; }
      [param: In]
      set { SetEnabled(value); }
    }

    static TSyntCollectionItem() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
