using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;

namespace ixteLio {
  /// <summary>
  /// Формат подсветки синтаксиса
  /// </summary>
  public partial class TSyntaxFormat: TSyntCollectionItem {
    #region class TSyntaxFormat Class Autoregistraion

    #region SyntaxFormatFactory Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class SyntaxFormatFactory: TSyntCollectionItem.SyntCollectionItemFactory {
      /// <summary>
      /// Formats derive directly from the syntax item base, and so does their factory.
      /// </summary>
      public SyntaxFormatFactory() {
        FInstanceTypeHandle = typeof(TSyntaxFormat).TypeHandle;
        FClassParent = TSyntCollectionItem.SyntCollectionItemFactory.instance;
      }

      static SyntaxFormatFactory() {
        instance = new SyntaxFormatFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TSyntaxFormat).TypeHandle);
      }

      /// <summary>
      /// The new format is added to the collection passed in.
      /// </summary>
      public override object CreateInstance(TCollection Collection) {
        return new TSyntaxFormat(Collection);
      }
    }
    #endregion

    #endregion

  }
}
