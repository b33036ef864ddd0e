// Stand-in for Borland's VCL for .NET: the Borland.Vcl.IniFiles unit (ini files read from and
// written to real files), headless and written from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace Borland.Vcl.IniFiles
{
  /// <summary>Sections of name=value pairs; names compare without case.</summary>
  public abstract partial class TCustomIniFile : IDisposable
  {
    protected internal string FFileName;
    public TCustomIniFile(string FileName) { FFileName = FileName ?? ""; }
    public string FileName => FFileName;

    public abstract string ReadString(string Section, string Ident, string Default);
    public abstract void WriteString(string Section, string Ident, string Value);
    public abstract void ReadSection(string Section, TStrings Strings);
    public abstract void ReadSections(TStrings Strings);
    public abstract void ReadSectionValues(string Section, TStrings Strings);
    public abstract void EraseSection(string Section);
    public abstract void DeleteKey(string Section, string Ident);
    public abstract void UpdateFile();

    public virtual bool ValueExists(string Section, string Ident)
    {
      TStringList l = new TStringList();
      ReadSection(Section, l);
      return l.IndexOf(Ident) >= 0;
    }

    /// <summary>Decimal or $hex; a value that is not a number gives Default.</summary>
    public virtual int ReadInteger(string Section, string Ident, int Default)
    {
      string s = ReadString(Section, Ident, "");
      return Borland.Vcl.SysUtils.Unit.StrToIntDef(s, Default);
    }
    public virtual void WriteInteger(string Section, string Ident, int Value) => WriteString(Section, Ident, Value.ToString(CultureInfo.InvariantCulture));
    public virtual bool ReadBool(string Section, string Ident, bool Default) => ReadInteger(Section, Ident, Default ? 1 : 0) != 0;
    public virtual void WriteBool(string Section, string Ident, bool Value) => WriteString(Section, Ident, Value ? "1" : "0");
    public virtual double ReadFloat(string Section, string Ident, double Default) =>
      Borland.Vcl.SysUtils.Unit.StrToFloatDef(ReadString(Section, Ident, ""), Default);
    public virtual void WriteFloat(string Section, string Ident, double Value) => WriteString(Section, Ident, Borland.Vcl.SysUtils.Unit.FloatToStr(Value));

    public virtual void Dispose() { }
    public void Free() => Dispose();
  }

  /// <summary>An ini file held in memory; UpdateFile writes it back.</summary>
  public partial class TMemIniFile : TCustomIniFile
  {
    internal readonly List<(string Name, List<KeyValuePair<string, string>> Values)> FSections = new List<(string, List<KeyValuePair<string, string>>)>();

    public TMemIniFile(string FileName) : base(FileName) { Load(); }

    internal void Load()
    {
      FSections.Clear();
      if (FFileName == "" || !File.Exists(FFileName)) return;
      List<KeyValuePair<string, string>> cur = null;
      foreach (string raw in File.ReadAllLines(FFileName, Encoding.UTF8))
      {
        string line = raw.Trim();
        if (line == "" || line.StartsWith(";")) continue;
        if (line.StartsWith("[") && line.EndsWith("]"))
        {
          string name = line.Substring(1, line.Length - 2);
          cur = Section(name, true);
          continue;
        }
        if (cur == null) continue;
        int p = raw.IndexOf('=');
        if (p < 0) cur.Add(new KeyValuePair<string, string>(line, ""));
        else cur.Add(new KeyValuePair<string, string>(raw.Substring(0, p).Trim(), raw.Substring(p + 1)));
      }
    }

    internal List<KeyValuePair<string, string>> Section(string Name, bool Create)
    {
      foreach ((string Name, List<KeyValuePair<string, string>> Values) s in FSections)
        if (string.Equals(s.Name, Name, StringComparison.OrdinalIgnoreCase)) return s.Values;
      if (!Create) return null;
      List<KeyValuePair<string, string>> l = new List<KeyValuePair<string, string>>();
      FSections.Add((Name, l));
      return l;
    }

    static int IndexOfKey(List<KeyValuePair<string, string>> L, string Ident)
    {
      for (int i = 0; i < L.Count; i++) if (string.Equals(L[i].Key, Ident, StringComparison.OrdinalIgnoreCase)) return i;
      return -1;
    }

    public override string ReadString(string Section, string Ident, string Default)
    {
      List<KeyValuePair<string, string>> l = this.Section(Section, false);
      int i = l == null ? -1 : IndexOfKey(l, Ident);
      return i < 0 ? Default : l[i].Value;
    }
    public override void WriteString(string Section, string Ident, string Value)
    {
      List<KeyValuePair<string, string>> l = this.Section(Section, true);
      int i = IndexOfKey(l, Ident);
      KeyValuePair<string, string> kv = new KeyValuePair<string, string>(Ident, Value ?? "");
      if (i < 0) l.Add(kv); else l[i] = kv;
    }
    public override void ReadSection(string Section, TStrings Strings)
    {
      Strings.BeginUpdate();
      try
      {
        Strings.Clear();
        List<KeyValuePair<string, string>> l = this.Section(Section, false);
        if (l != null) foreach (KeyValuePair<string, string> kv in l) Strings.Add(kv.Key);
      }
      finally { Strings.EndUpdate(); }
    }
    public override void ReadSections(TStrings Strings)
    {
      Strings.BeginUpdate();
      try
      {
        Strings.Clear();
        foreach ((string Name, List<KeyValuePair<string, string>> Values) s in FSections) Strings.Add(s.Name);
      }
      finally { Strings.EndUpdate(); }
    }
    public override void ReadSectionValues(string Section, TStrings Strings)
    {
      Strings.BeginUpdate();
      try
      {
        Strings.Clear();
        List<KeyValuePair<string, string>> l = this.Section(Section, false);
        if (l != null) foreach (KeyValuePair<string, string> kv in l) Strings.Add(kv.Key + "=" + kv.Value);
      }
      finally { Strings.EndUpdate(); }
    }
    public override void EraseSection(string Section) =>
      FSections.RemoveAll(s => string.Equals(s.Name, Section, StringComparison.OrdinalIgnoreCase));
    public override void DeleteKey(string Section, string Ident)
    {
      List<KeyValuePair<string, string>> l = this.Section(Section, false);
      int i = l == null ? -1 : IndexOfKey(l, Ident);
      if (i >= 0) l.RemoveAt(i);
    }
    public void Clear() => FSections.Clear();

    public override void UpdateFile()
    {
      if (FFileName == "") return;
      StringBuilder sb = new StringBuilder();
      foreach ((string Name, List<KeyValuePair<string, string>> Values) s in FSections)
      {
        sb.Append('[').Append(s.Name).Append("]\r\n");
        foreach (KeyValuePair<string, string> kv in s.Values) sb.Append(kv.Key).Append('=').Append(kv.Value).Append("\r\n");
        sb.Append("\r\n");
      }
      // Missing folders are created here, while the VCL's UpdateFile creates none and raises an
      // exception when the folder does not exist.
      string dir = Path.GetDirectoryName(Path.GetFullPath(FFileName));
      if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
      File.WriteAllText(FFileName, sb.ToString(), new UTF8Encoding(false));
    }

    public override void Dispose() { }
  }

  /// <summary>An ini file whose every change is written to the file at once.</summary>
  public partial class TIniFile : TMemIniFile
  {
    public TIniFile(string FileName) : base(FileName) { }

    public override string ReadString(string Section, string Ident, string Default)
    {
      Load();
      return base.ReadString(Section, Ident, Default);
    }
    public override void WriteString(string Section, string Ident, string Value)
    {
      Load();
      base.WriteString(Section, Ident, Value);
      // The whole file is rewritten from what Load parsed, so lines starting with ';' and blank
      // lines disappear after any write, unlike the VCL's TIniFile, whose Windows profile calls
      // change only the affected entry.
      UpdateFile();
    }
    public override void EraseSection(string Section)
    {
      Load();
      base.EraseSection(Section);
      UpdateFile();
    }
    public override void DeleteKey(string Section, string Ident)
    {
      Load();
      base.DeleteKey(Section, Ident);
      UpdateFile();
    }
    public override void ReadSection(string Section, TStrings Strings) { Load(); base.ReadSection(Section, Strings); }
    public override void ReadSections(TStrings Strings) { Load(); base.ReadSections(Strings); }
    public override void ReadSectionValues(string Section, TStrings Strings) { Load(); base.ReadSectionValues(Section, Strings); }
  }

  public partial class Unit { }
}
