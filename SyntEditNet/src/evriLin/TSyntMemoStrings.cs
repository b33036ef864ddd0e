/*
 * Registers the creation factory for TSyntMemoStrings, a TStrings subclass. The factory records
 * TStrings' factory as its parent and builds instances with the parameterless constructor.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace evriLin {
  public partial class TSyntMemoStrings: TStrings, IDisposable {
    #region class TSyntMemoStrings Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class SyntMemoStringsFactory: TStrings.StringsClass {
      public SyntMemoStringsFactory() {
        FInstanceTypeHandle = typeof(TSyntMemoStrings).TypeHandle;
        FClassParent = TStrings.StringsClass.instance;
      }

      /// <summary>
      /// The static constructor creates the shared factory instance, then runs TSyntMemoStrings'
      /// own static constructor.
      /// </summary>
      static SyntMemoStringsFactory() {
        instance = new SyntMemoStringsFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TSyntMemoStrings).TypeHandle);
      }

      public override object CreateInstance() {
        return new TSyntMemoStrings();
      }
    }
    #endregion

  }
}
