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
    public partial class SyntCollectionItemFactory: TCollectionItem.CollectionItemClass {
      /// <summary>
      /// Base of the syntax collection item factory chain; it links to the VCL collection item
      /// factory.
      /// </summary>
      public SyntCollectionItemFactory() {
        FInstanceTypeHandle = typeof(TSyntCollectionItem).TypeHandle;
        FClassParent = TCollectionItem.CollectionItemClass.instance;
      }

      static SyntCollectionItemFactory() {
        instance = new SyntCollectionItemFactory();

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
