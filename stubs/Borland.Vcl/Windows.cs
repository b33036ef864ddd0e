// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Windows unit (the Win32 routines that compute,
// and global memory and clipboard data kept in this process), headless and written from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Borland.Vcl.Windows
{
  public class Unit
  {
    public const uint GMEM_MOVEABLE = 0x0002;
    public const uint GMEM_DDESHARE = 0x2000;
    public const uint NORM_IGNORECASE = 0x0001;
    public const ushort CF_TEXT = 1;
    public const ushort CF_UNICODETEXT = 13;

    public static bool IsCharAlphaW(char ch) => char.IsLetter(ch);
    public static bool IsCharAlphaNumericW(char ch) => char.IsLetterOrDigit(ch);

    /// <summary>Compares cch1/cch2 characters (-1: the whole string); answers 1 (less), 2 (equal) or 3 (greater).</summary>
    public static int CompareStringW(int Locale, uint dwCmpFlags, string lpString1, int cchCount1, string lpString2, int cchCount2)
    {
      string a = lpString1 ?? "", b = lpString2 ?? "";
      if (cchCount1 >= 0 && cchCount1 < a.Length) a = a.Substring(0, cchCount1);
      if (cchCount2 >= 0 && cchCount2 < b.Length) b = b.Substring(0, cchCount2);
      int c = string.Compare(a, b, CultureInfo.InvariantCulture, (dwCmpFlags & NORM_IGNORECASE) != 0 ? CompareOptions.IgnoreCase : CompareOptions.None);
      return Math.Sign(c) + 2;
    }

    public static int MulDiv(int nNumber, int nNumerator, int nDenominator)
    {
      if (nDenominator == 0) return -1;
      return (int)Math.Round((long)nNumber * nNumerator / (double)nDenominator, MidpointRounding.AwayFromZero);
    }

    public static uint GetTickCount() => (uint)Environment.TickCount;

    // Global memory: a handle maps to a block of unmanaged memory.
    static readonly Dictionary<int, (IntPtr Ptr, uint Size)> FGlobals = new Dictionary<int, (IntPtr, uint)>();
    static int FNextHandle = 0x100;

    public static int GlobalAlloc(uint uFlags, uint dwBytes)
    {
      IntPtr p = Marshal.AllocHGlobal((int)Math.Max(dwBytes, 1));
      int h = ++FNextHandle;
      FGlobals[h] = (p, dwBytes);
      return h;
    }
    public static IntPtr GlobalLock(int hMem) => FGlobals.TryGetValue(hMem, out var g) ? g.Ptr : IntPtr.Zero;
    public static bool GlobalUnlock(int hMem) => FGlobals.ContainsKey(hMem);
    public static uint GlobalSize(int hMem) => FGlobals.TryGetValue(hMem, out var g) ? g.Size : 0;
    public static int GlobalFree(int hMem)
    {
      if (FGlobals.Remove(hMem, out var g)) Marshal.FreeHGlobal(g.Ptr);
      return 0;
    }

    // Clipboard formats and data, held in this process.
    static readonly Dictionary<string, uint> FFormats = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase);
    internal static readonly Dictionary<uint, int> FClipboard = new Dictionary<uint, int>();

    public static uint RegisterClipboardFormat(string lpszFormat)
    {
      if (!FFormats.TryGetValue(lpszFormat, out uint f)) FFormats[lpszFormat] = f = (uint)(0xC000 + FFormats.Count);
      return f;
    }
    public static int GetClipboardData(uint uFormat) => FClipboard.TryGetValue(uFormat, out int h) ? h : 0;
    public static int SetClipboardData(uint uFormat, int hMem)
    {
      if (FClipboard.TryGetValue(uFormat, out int old) && old != hMem) GlobalFree(old);
      FClipboard[uFormat] = hMem;
      return hMem;
    }
    public static bool IsClipboardFormatAvailable(uint format) => FClipboard.ContainsKey(format);
    public static bool EmptyClipboard()
    {
      foreach (int h in FClipboard.Values) GlobalFree(h);
      FClipboard.Clear();
      return true;
    }
  }
}
