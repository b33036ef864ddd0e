// Stand-in for Borland's VCL for .NET: the Borland.Vcl.SysUtils unit, headless and written from the callers.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Borland.Delphi.System;

namespace Borland.Vcl.SysUtils
{
  public partial class EConvertError : Borland.Delphi.System.EConvertError { public EConvertError(string Msg) : base(Msg) { } }
  /// <summary>The silent exception: it ends an operation without a message.</summary>
  public partial class EAbort : Exception { public EAbort(string Msg) : base(Msg) { } }
  public partial class EInOutError : Exception { public EInOutError(string Msg) : base(Msg) { } }
  public partial class EOSError : Exception { public EOSError(string Msg) : base(Msg) { } }

  public enum TFloatFormat { ffGeneral, ffExponent, ffFixed, ffNumber, ffCurrency }
  public enum TReplaceFlag { rfReplaceAll, rfIgnoreCase }
  [Flags, TSetElementType(typeof(TReplaceFlag))]
  public enum TReplaceFlags { rfReplaceAll = 1, rfIgnoreCase = 2 }

  /// <summary>What the system locale is like.</summary>
  public partial struct TSysLocale
  {
    public int DefaultLCID, PriLangID, SubLangID;
    public bool FarEast, MiddleEast;
  }

  /// <summary>Creating exceptions of a class given by its class reference.</summary>
  public static class ExceptionHelper
  {
    public static Exception Create(ClassReference AClass, string Msg) => Make(AClass, Msg);
    public static Exception CreateFmt(ClassReference AClass, string Msg, object[] Args) => Make(AClass, Unit.Format(Msg, Args));
    static Exception Make(ClassReference AClass, string Msg)
    {
      Type t = AClass?.InstanceType ?? typeof(Exception);
      ConstructorInfo c = t.GetConstructor(new[] { typeof(string) });
      return c != null ? (Exception)c.Invoke(new object[] { Msg }) : new Exception(Msg);
    }
  }

  public partial class Unit
  {
    public const int fmOpenRead = 0x0000, fmOpenWrite = 0x0001, fmOpenReadWrite = 0x0002,
      fmShareCompat = 0x0000, fmShareExclusive = 0x0010, fmShareDenyWrite = 0x0020, fmShareDenyRead = 0x0030, fmShareDenyNone = 0x0040;

    // Locale settings, fixed to the invariant forms so runs are repeatable.
    public static string DecimalSeparator = ".";
    public static string ThousandSeparator = ",";
    public static string CurrencyString = "$";
    public static byte CurrencyFormat = 0;
    public static byte NegCurrFormat = 0;
    public static byte CurrencyDecimals = 2;
    public static TSysLocale SysLocale = new TSysLocale { DefaultLCID = 0x0409, PriLangID = 0x09, SubLangID = 0x01 };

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
      long v = 0;
      if (!TryStrToInt64(S, ref v) || v > 0xFFFFFFFFL || v < int.MinValue) return false;
      Value = unchecked((int)v);
      return true;
    }
    public static bool TryStrToInt64(string S, ref long Value)
    {
      string s = (S ?? "").Trim();
      bool neg = s.StartsWith("-");
      if (neg || s.StartsWith("+")) s = s.Substring(1);
      bool ok;
      ulong v;
      if (s.StartsWith("$")) ok = ulong.TryParse(s.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out v);
      else if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) ok = ulong.TryParse(s.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out v);
      else ok = ulong.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out v);
      if (!ok) return false;
      Value = neg ? -unchecked((long)v) : unchecked((long)v);
      return true;
    }
    public static long StrToInt64(string S)
    {
      long r = 0;
      if (!TryStrToInt64(S, ref r)) throw new EConvertError("'" + S + "' is not a valid integer value");
      return r;
    }
    public static ulong StrToUInt64(string S)
    {
      string s = (S ?? "").Trim();
      if (s.StartsWith("$") && ulong.TryParse(s.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out ulong h)) return h;
      if (ulong.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out ulong v)) return v;
      throw new EConvertError("'" + S + "' is not a valid integer value");
    }
    public static string IntToStr(int Value) => Value.ToString(CultureInfo.InvariantCulture);
    public static string IntToStr(long Value) => Value.ToString(CultureInfo.InvariantCulture);
    public static string IntToHex(int Value, int Digits) => Value.ToString("X" + Digits);
    public static string IntToHex(long Value, int Digits) => Value.ToString("X" + Digits);

    static NumberFormatInfo Nfi()
    {
      NumberFormatInfo n = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
      n.NumberDecimalSeparator = DecimalSeparator;
      n.NumberGroupSeparator = ThousandSeparator;
      n.CurrencyDecimalSeparator = DecimalSeparator;
      n.CurrencyGroupSeparator = ThousandSeparator;
      n.CurrencySymbol = CurrencyString;
      return n;
    }
    public static bool TryStrToFloat(string S, ref double Value) =>
      double.TryParse((S ?? "").Trim(), NumberStyles.Float, Nfi(), out Value);
    public static double StrToFloat(string S)
    {
      double r = 0;
      if (!TryStrToFloat(S, ref r)) throw new EConvertError("'" + S + "' is not a valid floating point value");
      return r;
    }
    public static double StrToFloatDef(string S, double Default)
    {
      double r = 0;
      return TryStrToFloat(S, ref r) ? r : Default;
    }
    /// <summary>Up to 15 significant digits, as short as the value allows.</summary>
    public static string FloatToStr(double Value) => Value.ToString("G15", Nfi());

    public static string Trim(string S) => (S ?? "").Trim(TrimChars());
    static char[] TrimChars()
    {
      char[] c = new char[33];
      for (int i = 0; i <= 32; i++) c[i] = (char)i;
      return c;
    }
    /// <summary>
    /// UpperCase and LowerCase here change every letter that has an invariant case mapping, unlike
    /// Delphi's UpperCase and LowerCase, which change only the ASCII letters a to z and A to Z.
    /// </summary>
    public static string UpperCase(string S) => (S ?? "").ToUpperInvariant();
    public static string LowerCase(string S) => (S ?? "").ToLowerInvariant();
    /// <summary>
    /// CompareText and SameText here ignore case for every letter that OrdinalIgnoreCase covers,
    /// unlike Delphi's CompareText, which folds only ASCII letters.
    /// </summary>
    public static int CompareText(string S1, string S2) => string.Compare(S1 ?? "", S2 ?? "", StringComparison.OrdinalIgnoreCase);
    public static int CompareStr(string S1, string S2) => string.CompareOrdinal(S1 ?? "", S2 ?? "");
    public static bool SameText(string S1, string S2) => CompareText(S1, S2) == 0;
    public static int AnsiCompareText(string S1, string S2) => string.Compare(S1, S2, StringComparison.CurrentCultureIgnoreCase);

    /// <summary>S between Quote characters, the quotes inside doubled.</summary>
    public static string AnsiQuotedStr(string S, char Quote) =>
      Quote + (S ?? "").Replace(Quote.ToString(), new string(Quote, 2)) + Quote;
    /// <summary>S without its AQuote quotes and with doubled quotes made single; unquoted text as it is.</summary>
    public static string DequotedStr(string S, char AQuote) => AnsiDequotedStr(S, AQuote);
    public static string AnsiDequotedStr(string S, char AQuote)
    {
      if (string.IsNullOrEmpty(S) || S[0] != AQuote) return S ?? "";
      StringBuilder sb = new StringBuilder();
      int i = 1;
      while (i < S.Length)
      {
        if (S[i] == AQuote)
        {
          if (i + 1 < S.Length && S[i + 1] == AQuote) { sb.Append(AQuote); i += 2; continue; }
          return sb.ToString();
        }
        sb.Append(S[i++]);
      }
      return S;
    }

    /// <summary>Replaces the first (or with rfReplaceAll every) occurrence of OldPattern.</summary>
    public static string StringReplace(string S, string OldPattern, string NewPattern, TReplaceFlags Flags)
    {
      S ??= "";
      if (string.IsNullOrEmpty(OldPattern)) return S;
      StringComparison cmp = (Flags & TReplaceFlags.rfIgnoreCase) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
      StringBuilder sb = new StringBuilder();
      int start = 0;
      while (true)
      {
        int i = S.IndexOf(OldPattern, start, cmp);
        if (i < 0) break;
        sb.Append(S, start, i - start).Append(NewPattern);
        start = i + OldPattern.Length;
        if ((Flags & TReplaceFlags.rfReplaceAll) == 0) break;
      }
      sb.Append(S, start, S.Length - start);
      return sb.ToString();
    }

    /// <summary>Every line break (CR, LF or CRLF) in the given style.</summary>
    public static string AdjustLineBreaks(string S, TTextLineBreakStyle Style)
    {
      string nl = Style == TTextLineBreakStyle.tlbsCRLF ? "\r\n" : "\n";
      StringBuilder sb = new StringBuilder();
      S ??= "";
      for (int i = 0; i < S.Length; i++)
      {
        char c = S[i];
        if (c == '\r') { sb.Append(nl); if (i + 1 < S.Length && S[i + 1] == '\n') i++; }
        else if (c == '\n') sb.Append(nl);
        else sb.Append(c);
      }
      return sb.ToString();
    }
    public static string AdjustLineBreaks(string S) => AdjustLineBreaks(S, TTextLineBreakStyle.tlbsCRLF);

    /// <summary>Places the currency symbol as CurrencyFormat says: 0 $1, 1 1$, 2 $ 1, 3 1 $.</summary>
    public static string AddCurrencySymbol(string Value, string CurrSymbol, byte CurrFormat)
    {
      switch (CurrFormat)
      {
        case 0: return CurrSymbol + Value;
        case 1: return Value + CurrSymbol;
        case 2: return CurrSymbol + " " + Value;
        default: return Value + " " + CurrSymbol;
      }
    }
    /// <summary>Places the symbol and the sign of a negative amount as NegCurrFormat (0..15) says.</summary>
    public static string AddNegCurrencySymbol(string Value, string CurrSymbol, byte CurrFormat)
    {
      string v = Value, s = CurrSymbol;
      switch (CurrFormat)
      {
        case 0: return "(" + s + v + ")";
        case 1: return "-" + s + v;
        case 2: return s + "-" + v;
        case 3: return s + v + "-";
        case 4: return "(" + v + s + ")";
        case 5: return "-" + v + s;
        case 6: return v + "-" + s;
        case 7: return v + s + "-";
        case 8: return "-" + v + " " + s;
        case 9: return "-" + s + " " + v;
        case 10: return v + " " + s + "-";
        case 11: return s + " " + v + "-";
        case 12: return s + " -" + v;
        case 13: return v + "- " + s;
        case 14: return "(" + s + " " + v + ")";
        default: return "(" + v + " " + s + ")";
      }
    }

    /// <summary>Delphi's Format: %[index:][-][width][.prec]type with d u x e f g n m p s, and %%.</summary>
    public static string Format(string Fmt, object[] Args)
    {
      Args ??= new object[0];
      StringBuilder sb = new StringBuilder();
      int argIndex = 0;
      int i = 0;
      Fmt ??= "";
      while (i < Fmt.Length)
      {
        char c = Fmt[i];
        if (c != '%') { sb.Append(c); i++; continue; }
        i++;
        if (i < Fmt.Length && Fmt[i] == '%') { sb.Append('%'); i++; continue; }
        int start = i;
        int? index = null;
        int num = ReadNum(Fmt, ref i, Args, ref argIndex, out bool hadNum);
        if (i < Fmt.Length && Fmt[i] == ':') { index = hadNum ? num : 0; i++; argIndex = index.Value; }
        else i = start;
        bool left = false;
        if (i < Fmt.Length && Fmt[i] == '-') { left = true; i++; }
        int width = ReadNum(Fmt, ref i, Args, ref argIndex, out bool hasWidth);
        int prec = -1;
        if (i < Fmt.Length && Fmt[i] == '.')
        {
          i++;
          prec = ReadNum(Fmt, ref i, Args, ref argIndex, out bool hp);
          if (!hp) prec = 0;
        }
        if (i >= Fmt.Length) throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
        char t = char.ToLowerInvariant(Fmt[i++]);
        if (argIndex >= Args.Length) throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
        object a = Args[argIndex++];
        string s = FormatArg(t, a, prec, Fmt);
        if (hasWidth && s.Length < width) s = left ? s.PadRight(width) : s.PadLeft(width);
        sb.Append(s);
      }
      return sb.ToString();
    }

    static int ReadNum(string F, ref int i, object[] Args, ref int ArgIndex, out bool Had)
    {
      Had = false;
      if (i < F.Length && F[i] == '*')
      {
        i++;
        Had = true;
        return Convert.ToInt32(Args[ArgIndex++], CultureInfo.InvariantCulture);
      }
      int r = 0;
      while (i < F.Length && char.IsDigit(F[i])) { r = r * 10 + (F[i] - '0'); i++; Had = true; }
      return r;
    }

    static string FormatArg(char T, object A, int Prec, string Fmt)
    {
      NumberFormatInfo n = Nfi();
      switch (T)
      {
        case 'd':
          {
            if (!Borland.Vcl.Classes.TPublished.TryOrdinal(A, out long v)) throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
            string s = System.Math.Abs(v).ToString(CultureInfo.InvariantCulture);
            if (Prec > s.Length) s = s.PadLeft(Prec, '0');
            return v < 0 ? "-" + s : s;
          }
        case 'u':
          {
            if (!Borland.Vcl.Classes.TPublished.TryOrdinal(A, out long v)) throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
            string s = (A is int ? (ulong)(uint)(int)v : (ulong)v).ToString(CultureInfo.InvariantCulture);
            return Prec > s.Length ? s.PadLeft(Prec, '0') : s;
          }
        case 'x':
          {
            if (!Borland.Vcl.Classes.TPublished.TryOrdinal(A, out long v)) throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
            string s = A is long || A is ulong ? v.ToString("X") : ((int)v).ToString("X");
            return Prec > s.Length ? s.PadLeft(Prec, '0') : s;
          }
        case 'e': return ToDouble(A, Fmt).ToString("E" + (Prec < 0 ? 14 : System.Math.Max(Prec - 1, 0)), n);
        case 'f': return ToDouble(A, Fmt).ToString("F" + (Prec < 0 ? 2 : Prec), n);
        case 'g': return ToDouble(A, Fmt).ToString("G" + (Prec < 0 ? 15 : Prec), n);
        case 'n': return ToDouble(A, Fmt).ToString("N" + (Prec < 0 ? 2 : Prec), n);
        // The amount is laid out by the invariant culture's currency patterns, so changing
        // CurrencyFormat or NegCurrFormat does not change the output in this stub. Delphi's %m
        // places the symbol and sign as those two settings say.
        case 'm': return ToDouble(A, Fmt).ToString("C" + (Prec < 0 ? CurrencyDecimals : Prec), n);
        // This stub prints the argument's hash code as eight hex digits, unlike Delphi's %p, which
        // prints the pointer value.
        case 'p': return (A == null ? 0 : A.GetHashCode()).ToString("X8");
        case 's':
          {
            string s = A switch { null => "", string str => str, char ch => ch.ToString(), IFormattable f => f.ToString(null, n), _ => A.ToString() };
            return Prec >= 0 && s.Length > Prec ? s.Substring(0, Prec) : s;
          }
        default: throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
      }
    }
    static double ToDouble(object A, string Fmt)
    {
      if (A is IConvertible && !(A is string) && !(A is char) && !(A is bool)) return Convert.ToDouble(A, CultureInfo.InvariantCulture);
      throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
    }

    /// <summary>Frees the object and sets the reference to nil.</summary>
    public static void FreeAndNil<T>(ref T Obj) where T : class
    {
      object o = Obj;
      Obj = null;
      if (o != null) o.Free();
    }

    /// <summary>Whether the object implements the interface; Intf is the object when it does.</summary>
    public static bool Supports(object Instance, RuntimeTypeHandle IID, out object Intf)
    {
      Type t = Type.GetTypeFromHandle(IID);
      Intf = Instance != null && t.IsInstanceOfType(Instance) ? Instance : null;
      return Intf != null;
    }
    public static bool Supports(object Instance, RuntimeTypeHandle IID) => Supports(Instance, IID, out object _);
    public static bool Supports(object Instance, Type IID, out object Intf) => Supports(Instance, IID.TypeHandle, out Intf);
    public static bool Supports(object Instance, Type IID) => Supports(Instance, IID.TypeHandle, out object _);

    /// <summary>Ends the current operation silently.</summary>
    public static void Abort() => throw new EAbort("Operation aborted");

    /// <summary>
    /// A forward slash also counts as a delimiter in this stub, unlike Delphi on Windows, where
    /// ExtractFileName and ExtractFilePath split only at the backslash path delimiter and the colon
    /// drive delimiter.
    /// </summary>
    static int LastDelim(string S)
    {
      S ??= "";
      return System.Math.Max(S.LastIndexOf('\\'), System.Math.Max(S.LastIndexOf('/'), S.LastIndexOf(':')));
    }
    public static string ExtractFileName(string FileName) => (FileName ?? "").Substring(LastDelim(FileName) + 1);
    public static string ExtractFilePath(string FileName) => (FileName ?? "").Substring(0, LastDelim(FileName) + 1);
    public static string ExtractFileDir(string FileName)
    {
      string p = ExtractFilePath(FileName);
      if (p.Length > 1 && (p.EndsWith("\\") || p.EndsWith("/")) && p[p.Length - 2] != ':') p = p.Substring(0, p.Length - 1);
      return p;
    }
    public static string ExtractFileExt(string FileName)
    {
      string n = ExtractFileName(FileName);
      int i = n.LastIndexOf('.');
      return i < 0 ? "" : n.Substring(i);
    }
    public static string ChangeFileExt(string FileName, string Extension)
    {
      FileName ??= "";
      int d = LastDelim(FileName);
      int i = FileName.LastIndexOf('.');
      return (i > d ? FileName.Substring(0, i) : FileName) + (Extension ?? "");
    }

    public static DateTime Now() => DateTime.Now;
    public static DateTime Time() => new DateTime(1899, 12, 30) + DateTime.Now.TimeOfDay;
    /// <summary>
    /// The date is always written in the invariant short date form, month/day/year, unlike Delphi's
    /// DateToStr, which follows the locale's short date format.
    /// </summary>
    public static string DateToStr(DateTime DateTime) => DateTime.ToString("d", CultureInfo.InvariantCulture);

    public static bool IsValidIdent(string Ident) => Borland.Vcl.Classes.TComponentHelper.IsValidIdent(Ident);
  }
}
