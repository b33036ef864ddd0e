using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.System;

namespace ecKeyMap {
  /// <summary>
  /// Представляет собой массив командных клавиш
  /// </summary>
  public partial class TecCommands: IDisposable {
    internal Borland.Vcl.Classes.TList FList;
    protected internal bool Disposed_;

    public TecCommands() {
      FList = new Borland.Vcl.Classes.TList();
    }

    /// <summary>
    /// The commands belong to the table and are released with it.
    /// </summary>
    public virtual void Dispose() {
      if (!Disposed_) {
        Clear();
        Disposed_ = true;
      }
    }

    public void Free() {
      if (this != null) {
        Dispose();
      }
    }

    public void Clear() {
      int i;
      for (i = (FList.Count - 1); i >= 0; i--) {
        ((TecCommand)FList.get_Items(i)).Free();
      }
      FList.Clear();
    }

    /// <summary>
    /// Appends a command with its default keys (stored shortcut values, 0 for none) and returns it.
    /// </summary>
    public TecCommand Add(int Command, string Caption, string Description, uint Key1, uint Key2) {
      TecCommand result;
      result = new TecCommand(Command, Caption, Description, Key1, Key2);
      FList.Add(result);
      return result;
    }

    /// <summary>
    /// The command of that number, or null when the table has none.
    /// </summary>
    public TecCommand FindCommand(int Command) {
      int i;
      TecCommand c;
      for (i = 0; i < FList.Count; i++) {
        c = ((TecCommand)FList.get_Items(i));
        if (c.Command == Command) {
          return c;
        }
      }
      return null;
    }

    /// <summary>
    /// Finds the command whose default key is aKey. Keys are compared on their low 16 bits (the
    /// first key); equal high 16 bits give the command. When aKey has no second key but a stored
    /// key starts with it, the result is -1: aKey is the first key of a two-key sequence. 0 means
    /// no command has the key.
    /// </summary>
    public int CommandForKey(uint aKey) {
      int i;
      int k;
      TecCommand c;
      for (i = 0; i < FList.Count; i++) {
        c = ((TecCommand)FList.get_Items(i));
        for (k = 0; k <= 1; k++) {
          if ((c.Key[k] != 0) && ((c.Key[k] & 0xFFFF) == (aKey & 0xFFFF))) {
            if ((c.Key[k] >> 16) == (aKey >> 16)) {
              return c.Command;
            }
            if ((aKey >> 16) == 0) {
              return -1;
            }
          }
        }
      }
      return 0;
    }

    public int Count {
      get { return FList.Count; }
    }

    public TecCommand get_Items(int Index) {
      return ((TecCommand)FList.get_Items(Index));
    }

    public TecCommand this[int Index] {
      get { return get_Items(Index); }
    }

    #region class TecCommands Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class KeyCommandsFactory: ClassReference {
      public static new KeyCommandsFactory instance;

      /// <summary>
      /// Factory for the command key array; it is a root factory with no parent set.
      /// </summary>
      public KeyCommandsFactory() {
        FInstanceTypeHandle = typeof(TecCommands).TypeHandle;
      }

      static KeyCommandsFactory() {
        instance = new KeyCommandsFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TecCommands).TypeHandle);
      }

      public virtual object CreateInstance() {
        return new TecCommands();
      }
    }
    #endregion

  };
}
