using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Graphics;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;

namespace ecKeyMap {
  /// <summary>
  /// Представляет собой командную клавишу
  /// </summary>
  public partial class TecCommand: TecOverKey {
    internal string FCaption;
    internal string FDescription;

    public TecCommand() {
      FCaption = "";
      FDescription = "";
    }

    /// <summary>
    /// Builds a command of the table with its default keys.
    /// </summary>
    public TecCommand(int ACommand, string ACaption, string ADescription, uint AKey1, uint AKey2) : this() {
      FCommand = ACommand;
      FCaption = ACaption;
      FDescription = ADescription;
      FKey[0] = AKey1;
      FKey[1] = AKey2;
    }

    /// <summary>
    /// Menu caption of the command, with its '&amp;' accelerator; empty for the selection variants.
    /// </summary>
    public string Caption {
      get { return FCaption; }
      set { FCaption = value; }
    }

    public string Description {
      get { return FDescription; }
      set { FDescription = value; }
    }

    #region class TecCommand Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class KeyCommandFactory: TecOverKey.OverKeyFactory {
      public static new KeyCommandFactory instance;

      /// <summary>
      /// Command keys derive from TecOverKey, so this factory chains to the OverKey factory.
      /// </summary>
      public KeyCommandFactory() {
        FInstanceTypeHandle = typeof(TecCommand).TypeHandle;
        FClassParent = TecOverKey.OverKeyFactory.instance;
      }

      static KeyCommandFactory() {
        instance = new KeyCommandFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TecCommand).TypeHandle);
      }

      public override object CreateInstance() {
        return new TecCommand();
      }
    }
    #endregion

  }
}
