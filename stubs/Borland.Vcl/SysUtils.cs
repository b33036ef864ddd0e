// Stand-in for Borland's VCL for .NET: the Borland.Vcl.SysUtils unit, headless and written from the callers.
using System;
using System.Globalization;

namespace Borland.Vcl.SysUtils
{
  public class EConvertError : Exception { public EConvertError(string Msg) : base(Msg) { } }

  public class Unit
  {
    /// <summary>Decimal, or hexadecimal after '$' or "0x"; anything else raises EConvertError.</summary>
    public static int StrToInt(string S)
    {
      int r = 0;
      if (!TryStrToInt(S, ref r)) throw new EConvertError("'" + S + "' is not a valid integer value");
      return r;
    }
    public static int StrToIntDef(string S, int Default)
    {
      int r = 0;
      return TryStrToInt(S, ref r) ? r : Default;
    }
    public static bool TryStrToInt(string S, ref int Value)
    {
      string s = (S ?? "").Trim();
      bool neg = s.StartsWith("-");
      if (neg || s.StartsWith("+")) s = s.Substring(1);
      bool ok;
      long v;
      if (s.StartsWith("$")) ok = long.TryParse(s.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out v);
      else if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) ok = long.TryParse(s.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out v);
      else ok = long.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out v);
      if (!ok || v > 0xFFFFFFFFL) return false;
      Value = neg ? -(int)v : (int)v;
      return true;
    }
    public static string IntToStr(int Value) => Value.ToString(CultureInfo.InvariantCulture);
    public static string IntToStr(long Value) => Value.ToString(CultureInfo.InvariantCulture);
    public static string IntToHex(int Value, int Digits) => Value.ToString("X" + Digits);
    public static string Trim(string S) => (S ?? "").Trim(TrimChars());
    public static string TrimLeft(string S) => (S ?? "").TrimStart(TrimChars());
    public static string TrimRight(string S) => (S ?? "").TrimEnd(TrimChars());
    static char[] TrimChars()
    {
      char[] c = new char[33];
      for (int i = 0; i <= 32; i++) c[i] = (char)i;
      return c;
    }
    public static string UpperCase(string S) => (S ?? "").ToUpperInvariant();
    public static string LowerCase(string S) => (S ?? "").ToLowerInvariant();
    public static string AnsiUpperCase(string S) => (S ?? "").ToUpper();
    public static string AnsiLowerCase(string S) => (S ?? "").ToLower();
    public static int CompareText(string S1, string S2) => string.Compare(S1, S2, StringComparison.OrdinalIgnoreCase);
    public static int CompareStr(string S1, string S2) => string.CompareOrdinal(S1, S2);
    public static bool SameText(string S1, string S2) => CompareText(S1, S2) == 0;
    public static int AnsiCompareText(string S1, string S2) => string.Compare(S1, S2, StringComparison.CurrentCultureIgnoreCase);
    public static int AnsiCompareStr(string S1, string S2) => string.Compare(S1, S2, StringComparison.CurrentCulture);
    public static bool FileExists(string FileName) => System.IO.File.Exists(FileName);
    public static bool DeleteFile(string FileName)
    {
      if (!System.IO.File.Exists(FileName)) return false;
      System.IO.File.Delete(FileName);
      return true;
    }
    public static string ExtractFileName(string FileName) => System.IO.Path.GetFileName(FileName ?? "");
    public static string ExtractFilePath(string FileName)
    {
      string d = System.IO.Path.GetDirectoryName(FileName ?? "");
      return string.IsNullOrEmpty(d) ? "" : d + System.IO.Path.DirectorySeparatorChar;
    }
    public static string ExtractFileExt(string FileName) => System.IO.Path.GetExtension(FileName ?? "");
    public static string ChangeFileExt(string FileName, string Extension) => System.IO.Path.ChangeExtension(FileName ?? "", Extension);
  }
}
