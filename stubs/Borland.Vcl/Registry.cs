// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Registry unit over an in-memory store
// shared by the process (no real registry), headless and written from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace Borland.Vcl.Registry
{
  public partial class ERegistryException : Exception { public ERegistryException(string Msg) : base(Msg) { } }

  public enum TRegDataType { rdUnknown, rdString, rdExpandString, rdInteger, rdBinary }

  /// <summary>A key of the in-memory registry: named values and sub-keys.</summary>
  internal class TRegNode
  {
    public readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    public readonly Dictionary<string, TRegNode> Keys = new Dictionary<string, TRegNode>(StringComparer.OrdinalIgnoreCase);
  }

  /// <summary>Keys and values under the predefined root keys.</summary>
  public partial class TRegistry : IDisposable
  {
    internal static readonly Dictionary<uint, TRegNode> FStore = new Dictionary<uint, TRegNode>();
    public const uint HKEY_CURRENT_USER = 0x80000001;

    uint FRootKey = HKEY_CURRENT_USER;
    string FCurrentPath = "";
    TRegNode FCurrent;

    public TRegistry() { }
    public TRegistry(uint AAccess) { Access = AAccess; }

    /// <summary>
    /// Access is only stored here and never limits reads or writes. In VCL it is the access mask
    /// used when keys are opened, so a read-only mask makes writes fail.
    /// </summary>
    public uint Access { get; set; }
    public uint RootKey
    {
      get => FRootKey;
      set { if (FRootKey != value) { CloseKey(); FRootKey = value; } }
    }
    public string CurrentPath => FCurrentPath;

    static string[] Split(string Key) => (Key ?? "").Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

    /// <summary>The node of Key (relative to the open key unless it starts with a backslash).</summary>
    TRegNode Resolve(string Key, bool Create, out string FullPath)
    {
      lock (FStore)
      {
        bool absolute = (Key ?? "").StartsWith("\\") || FCurrent == null;
        if (!FStore.TryGetValue(FRootKey, out TRegNode n)) FStore[FRootKey] = n = new TRegNode();
        List<string> path = new List<string>();
        if (!absolute) { n = FCurrent; path.AddRange(Split(FCurrentPath)); }
        foreach (string part in Split(Key))
        {
          if (!n.Keys.TryGetValue(part, out TRegNode next))
          {
            if (!Create) { FullPath = null; return null; }
            n.Keys[part] = next = new TRegNode();
          }
          n = next;
          path.Add(part);
        }
        FullPath = string.Join("\\", path);
        return n;
      }
    }

    public bool OpenKey(string Key, bool CanCreate)
    {
      TRegNode n = Resolve(Key, CanCreate, out string full);
      if (n == null) return false;
      FCurrent = n;
      FCurrentPath = full;
      return true;
    }
    public void CloseKey()
    {
      FCurrent = null;
      FCurrentPath = "";
    }
    public bool DeleteKey(string Key)
    {
      string[] parts = Split(Key);
      if (parts.Length == 0) return false;
      string parent = string.Join("\\", parts, 0, parts.Length - 1);
      if ((Key ?? "").StartsWith("\\")) parent = "\\" + parent;
      TRegNode p = Resolve(parent, false, out string _);
      lock (FStore)
      {
        if (p == null || !p.Keys.Remove(parts[parts.Length - 1])) return false;
      }
      return true;
    }

    TRegNode Current => FCurrent ?? Resolve("", true, out string _);

    public bool ValueExists(string Name)
    {
      lock (FStore) return Current.Values.ContainsKey(Name ?? "");
    }
    void Put(string Name, object Value)
    {
      lock (FStore)
      {
        TRegNode n = Current;
        n.Values[Name ?? ""] = Value;
      }
    }
    object Get(string Name)
    {
      lock (FStore) return Current.Values.TryGetValue(Name ?? "", out object v) ? v : null;
    }
    public TRegDataType GetDataType(string ValueName)
    {
      object v = Get(ValueName);
      return v is string ? TRegDataType.rdString : v is int ? TRegDataType.rdInteger : v is byte[] ? TRegDataType.rdBinary : TRegDataType.rdUnknown;
    }

    public void WriteString(string Name, string Value) => Put(Name, Value ?? "");
    /// <summary>A missing value reads as the empty string.</summary>
    public string ReadString(string Name)
    {
      object v = Get(Name);
      if (v == null) return "";
      if (v is string s) return s;
      throw new ERegistryException("Invalid data type for '" + Name + "'");
    }
    public void WriteInteger(string Name, int Value) => Put(Name, Value);
    public int ReadInteger(string Name)
    {
      object v = Get(Name);
      if (v is int i) return i;
      throw new ERegistryException("Invalid data type for '" + Name + "'");
    }
    public void WriteBool(string Name, bool Value) => WriteInteger(Name, Value ? 1 : 0);
    public bool ReadBool(string Name) => ReadInteger(Name) != 0;
    public void WriteFloat(string Name, double Value) => Put(Name, BitConverter.GetBytes(Value));
    public double ReadFloat(string Name)
    {
      if (Get(Name) is byte[] b && b.Length == 8) return BitConverter.ToDouble(b, 0);
      throw new ERegistryException("Invalid data type for '" + Name + "'");
    }
    public int ReadBinaryData(string Name, ref byte[] Buffer, int BufSize)
    {
      if (!(Get(Name) is byte[] b)) throw new ERegistryException("Invalid data type for '" + Name + "'");
      // A value longer than BufSize is cut to BufSize bytes here. VCL instead raises
      // ERegistryException when the binary data does not fit in BufSize.
      int n = System.Math.Min(BufSize, b.Length);
      if (Buffer == null || Buffer.Length < n) Buffer = new byte[n];
      Array.Copy(b, Buffer, n);
      return n;
    }

    public virtual void Dispose() => CloseKey();
    public void Free() => Dispose();
  }

  /// <summary>The registry seen as an ini file: sections are sub-keys of the opened key.</summary>
  public partial class TRegIniFile : TRegistry
  {
    readonly string FFileName;
    public TRegIniFile(string FileName) { FFileName = FileName ?? ""; OpenKey(FFileName, true); }
    public string FileName => FFileName;

    T InSection<T>(string Section, Func<T> F)
    {
      string old = CurrentPath;
      try
      {
        if (!string.IsNullOrEmpty(Section)) OpenKey("\\" + (old == "" ? "" : old + "\\") + Section, true);
        return F();
      }
      finally { OpenKey("\\" + old, true); }
    }
    public string ReadString(string Section, string Ident, string Default) =>
      InSection(Section, () => ValueExists(Ident) ? ReadString(Ident) : Default);
    public void WriteString(string Section, string Ident, string Value) => InSection(Section, () => { WriteString(Ident, Value); return 0; });
    public int ReadInteger(string Section, string Ident, int Default) =>
      InSection(Section, () => ValueExists(Ident) && GetDataType(Ident) == TRegDataType.rdInteger ? ReadInteger(Ident) : Default);
    public void WriteInteger(string Section, string Ident, int Value) => InSection(Section, () => { WriteInteger(Ident, Value); return 0; });
    public bool ReadBool(string Section, string Ident, bool Default) => ReadInteger(Section, Ident, Default ? 1 : 0) != 0;
    public void WriteBool(string Section, string Ident, bool Value) => WriteInteger(Section, Ident, Value ? 1 : 0);
    public void EraseSection(string Section) => DeleteKey("\\" + (CurrentPath == "" ? "" : CurrentPath + "\\") + Section);
  }

  public partial class Unit { }
}
