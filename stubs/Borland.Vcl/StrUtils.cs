// Stand-in for Borland's VCL for .NET: the Borland.Vcl.StrUtils unit; positions are one-based as in
// Delphi. Headless and written from the callers.
using System;
using System.Text;

namespace Borland.Vcl.StrUtils
{
  public partial class Unit
  {
    /// <summary>The one-based position of SubStr in S at or after Offset; 0 when absent.</summary>
    public static int PosEx(string SubStr, string S, int Offset)
    {
      if (string.IsNullOrEmpty(SubStr) || S == null || Offset < 1 || Offset > S.Length) return 0;
      return S.IndexOf(SubStr, Offset - 1, StringComparison.Ordinal) + 1;
    }
    public static int PosEx(string SubStr, string S) => PosEx(SubStr, S, 1);
    public static string LeftStr(string AText, int ACount) =>
      ACount <= 0 ? "" : (AText ?? "").Substring(0, System.Math.Min(ACount, (AText ?? "").Length));
    public static string RightStr(string AText, int ACount)
    {
      AText ??= "";
      if (ACount <= 0) return "";
      return ACount >= AText.Length ? AText : AText.Substring(AText.Length - ACount);
    }
    public static string ReplaceText(string AText, string AFromText, string AToText) =>
      string.IsNullOrEmpty(AFromText) ? AText ?? "" : (AText ?? "").Replace(AFromText, AToText ?? "", StringComparison.OrdinalIgnoreCase);
    public static string IfThen(bool AValue, string ATrue, string AFalse) => AValue ? ATrue : AFalse;
  }
}
