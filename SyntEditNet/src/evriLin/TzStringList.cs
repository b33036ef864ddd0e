/*
 * Registers the creation factory for TzStringList, a TStringList subclass. The factory names
 * TStringList's factory as its parent and builds instances with no arguments.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace evriLin {
  public partial class TzStringList: TStringList {
    #region class TzStringList Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class CustomStringListFactory: TStringList.StringListClass {
      public CustomStringListFactory() {
        FInstanceTypeHandle = typeof(TzStringList).TypeHandle;
        FClassParent = TStringList.StringListClass.instance;
      }

      /// <summary>
      /// The shared factory instance exists once this runs, and TzStringList's static constructor
      /// has run too.
      /// </summary>
      static CustomStringListFactory() {
        instance = new CustomStringListFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TzStringList).TypeHandle);
      }

      public override object CreateInstance() {
        return new TzStringList();
      }
    }
    #endregion

  }
}
