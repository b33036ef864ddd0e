/*
 * Wraps a TStylesCollection in a loadable component that creates the collection in either
 * constructor and frees it once on Dispose. Assigning Styles copies the new contents into the
 * existing collection instead of replacing the object. Customize hands that collection to a
 * style-editing dialog. The nested StylesFactory metaclass builds TSyntStyles instances, with or
 * without an owner.
 */
using System;
using Inprise = Borland.Vcl.SysUtils;
using System.ComponentModel;
using Borland.Vcl;
using ecStlDlg;

namespace ixteLio {
  public partial class TSyntStyles : TLoadableComponent, IDisposable {
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class StylesFactory : TLoadableComponent.LoadableComponentMetaclass {
      public static StylesFactory sharedInstance;
      public StylesFactory() {
        FInstanceTypeHandle = typeof(TSyntStyles).TypeHandle;
        FClassParent = TLoadableComponent.LoadableComponentMetaclass.Prototype;
      }
      static StylesFactory(){
        sharedInstance = new StylesFactory();
        // Forces the static initialization of TSyntStyles once the shared factory exists.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntStyles).TypeHandle);
      }
      public override object CreateInstance(System.ComponentModel.Component AOwner) { return new TSyntStyles(AOwner); }
      public override object CreateInstance() { return new TSyntStyles(); }
    }
    /// <summary>
    /// Assign copies into the collection the constructor created, so FStyles keeps referring to
    /// that same object.
    /// </summary>
    internal void SetStyles([System.Runtime.InteropServices.In] TStylesCollection Value) { Styles.Assign(Value); }
    /// <summary>
    /// FStyles is created in this constructor and in the parameterless one.
    /// </summary>
    public TSyntStyles(Component AOwner) : base(AOwner) { FStyles = new TStylesCollection(); }
    public TSyntStyles() {
      FStyles = new TStylesCollection();
    }
    public virtual void Dispose()  {
      // Disposed_ makes a repeated Dispose skip freeing the collection a second time.
      if (!Disposed_)
      {
        FStyles.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }
    public bool Customize()  {
      // Returns the dialog's result for the owned collection.
      return ecStlDlg.Unit.EditStylesCollection(Styles);
    }
    [Browsable(true)]
    public TStylesCollection Styles {
      get {
        return FStyles;
      }
      [param: System.Runtime.InteropServices.In]
      set {
        SetStyles(value);
      }
    }
  } /* TSyntStyles */
}

namespace ixteLio {
  public partial class TSyntStyles {
    internal TStylesCollection FStyles;
    protected internal bool Disposed_;
  }
}
