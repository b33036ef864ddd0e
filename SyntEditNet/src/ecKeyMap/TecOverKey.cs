using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.System;

namespace ecKeyMap {
  /// <summary>
  /// Представляет собой клавишу, которая эффективна в определенном состоянии
  /// </summary>
  public partial class TecOverKey {
    internal int FCommand;
    internal uint[] FKey;

    /// <summary>
    /// A new key has no command and both key slots empty (0).
    /// </summary>
    public TecOverKey() {
      FKey = new uint[2];
    }

    public void Free() {
    }

    /// <summary>
    /// Text form "Command,Key0,Key1" in decimal; the key mapping wraps each one in brackets.
    /// Reading throws on a malformed text, so the caller can drop that entry.
    /// </summary>
    internal string GetAsString() {
      return ((Borland.Vcl.SysUtils.Unit.IntToStr(FCommand) + ",") + (Borland.Vcl.SysUtils.Unit.IntToStr((int)FKey[0]) + ("," + Borland.Vcl.SysUtils.Unit.IntToStr((int)FKey[1]))));
    }

    internal void SetAsString(string Value) {
      string[] parts;
      parts = Value.Split(',');
      if (parts.Length != 3) {
        throw new Borland.Vcl.SysUtils.EConvertError("Invalid key text: " + Value);
      }
      FCommand = Borland.Vcl.SysUtils.Unit.StrToInt(parts[0].Trim());
      FKey[0] = ((uint)Borland.Vcl.SysUtils.Unit.StrToInt(parts[1].Trim()));
      FKey[1] = ((uint)Borland.Vcl.SysUtils.Unit.StrToInt(parts[2].Trim()));
    }

    /// <summary>
    /// Command number (ecCmdConst) the keys run.
    /// </summary>
    public int Command {
      get { return FCommand; }
      set { FCommand = value; }
    }

    /// <summary>
    /// Two key slots in stored shortcut form: low 16 bits the first key, high 16 bits the second
    /// key of a two-key sequence (see ecKeyToString). 0 means no key.
    /// </summary>
    public uint[] Key {
      get { return FKey; }
    }

    public string AsString {
      get { return GetAsString(); }
      set { SetAsString(value); }
    }

    #region class TecOverKey Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class OverKeyFactory: ClassReference {
      public static new OverKeyFactory instance;

      /// <summary>
      /// Root factory for state-dependent keys, and parent of the command key factory.
      /// </summary>
      public OverKeyFactory() {
        FInstanceTypeHandle = typeof(TecOverKey).TypeHandle;
      }

      static OverKeyFactory() {
        instance = new OverKeyFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TecOverKey).TypeHandle);
      }

      public virtual object CreateInstance() {
        return new TecOverKey();
      }
    }
    #endregion

  }
}
