/*
 * Declares an internal TControl subclass with no members of its own beyond a constructor that
 * passes the owner to TControl. Its factory records TControl's factory as parent and builds
 * instances from an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;

namespace ecPropManager {
  /// <summary>
  /// Вспомогательный класс
  /// </summary>
  internal partial class TControlHack: TControl {
    #region class TControlHack Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    protected internal partial class ControlAccessorFactory: TControl.ControlClass {
      public ControlAccessorFactory() {
        FInstanceTypeHandle = typeof(TControlHack).TypeHandle;
        FClassParent = TControl.ControlClass.instance;
      }

      static ControlAccessorFactory() {
        instance = new ControlAccessorFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TControlHack).TypeHandle);
      }

      /// <summary>
      /// The owner is passed on unchanged to the TControl constructor.
      /// </summary>
      public override object CreateInstance(Component AOwner) {
        return new TControlHack(AOwner);
      }
    }
    #endregion

    public TControlHack(Component AOwner) : base(AOwner) {
    }
  }
}
