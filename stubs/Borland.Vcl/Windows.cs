// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Windows unit (the Win32 routines that compute,
// and global memory and clipboard data kept in this process), headless and written from the callers.
// Windows are numbers mapped to their controls: messages, focus, caret, scroll bars and painting go to them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using Borland.Vcl.Messages;

namespace Borland.Vcl.Windows
{
  public partial class Unit
  {
    public const uint GMEM_MOVEABLE = 0x0002;
    public const uint GMEM_DDESHARE = 0x2000;
    public const uint NORM_IGNORECASE = 0x0001;
    public const ushort CF_TEXT = 1;
    public const ushort CF_UNICODETEXT = 13;

    public static bool IsCharAlphaW(char ch) => char.IsLetter(ch);

    /// <summary>Compares cch1/cch2 characters (-1: the whole string); answers 1 (less), 2 (equal) or 3 (greater).</summary>
    public static int CompareStringW(int Locale, uint dwCmpFlags, string lpString1, int cchCount1, string lpString2, int cchCount2)
    {
      string a = lpString1 ?? "", b = lpString2 ?? "";
      if (cchCount1 >= 0 && cchCount1 < a.Length) a = a.Substring(0, cchCount1);
      if (cchCount2 >= 0 && cchCount2 < b.Length) b = b.Substring(0, cchCount2);
      // The Locale argument is ignored and every comparison uses the invariant culture, unlike
      // Win32, which compares by the given locale.
      int c = string.Compare(a, b, CultureInfo.InvariantCulture, (dwCmpFlags & NORM_IGNORECASE) != 0 ? CompareOptions.IgnoreCase : CompareOptions.None);
      return System.Math.Sign(c) + 2;
    }

    public static int CompareString(uint Locale, uint dwCmpFlags, string lpString1, int cchCount1, string lpString2, int cchCount2) =>
      CompareStringW((int)Locale, dwCmpFlags, lpString1, cchCount1, lpString2, cchCount2);
    public static int CompareString(int Locale, uint dwCmpFlags, string lpString1, int cchCount1, string lpString2, int cchCount2) =>
      CompareStringW(Locale, dwCmpFlags, lpString1, cchCount1, lpString2, cchCount2);

    public static bool SetRect(out Borland.Vcl.Types.TRect lprc, int xLeft, int yTop, int xRight, int yBottom)
    {
      lprc = new Borland.Vcl.Types.TRect(xLeft, yTop, xRight, yBottom);
      return true;
    }
    public static bool SetRectEmpty(out Borland.Vcl.Types.TRect lprc) { lprc = new Borland.Vcl.Types.TRect(0, 0, 0, 0); return true; }
    public static bool CopyRect(out Borland.Vcl.Types.TRect lprcDst, Borland.Vcl.Types.TRect lprcSrc) { lprcDst = lprcSrc; return true; }
    public static bool InflateRect(ref Borland.Vcl.Types.TRect lprc, int dx, int dy)
    {
      lprc.Left -= dx; lprc.Top -= dy; lprc.Right += dx; lprc.Bottom += dy;
      return true;
    }
    public static bool OffsetRect(ref Borland.Vcl.Types.TRect lprc, int dx, int dy)
    {
      lprc.Left += dx; lprc.Top += dy; lprc.Right += dx; lprc.Bottom += dy;
      return true;
    }
    public static bool IsRectEmpty(Borland.Vcl.Types.TRect lprc) => lprc.Right <= lprc.Left || lprc.Bottom <= lprc.Top;
    public static bool PtInRect(Borland.Vcl.Types.TRect lprc, Borland.Vcl.Types.TPoint pt) =>
      pt.X >= lprc.Left && pt.X < lprc.Right && pt.Y >= lprc.Top && pt.Y < lprc.Bottom;
    public static bool EqualRect(Borland.Vcl.Types.TRect lprc1, Borland.Vcl.Types.TRect lprc2) =>
      lprc1.Left == lprc2.Left && lprc1.Top == lprc2.Top && lprc1.Right == lprc2.Right && lprc1.Bottom == lprc2.Bottom;

    /// <summary>
    /// A product that does not fit in an int wraps in the cast here, unlike Win32 MulDiv, which
    /// returns -1 on overflow as it does for a zero denominator.
    /// </summary>
    public static int MulDiv(int nNumber, int nNumerator, int nDenominator)
    {
      if (nDenominator == 0) return -1;
      return (int)System.Math.Round((long)nNumber * nNumerator / (double)nDenominator, MidpointRounding.AwayFromZero);
    }

    public static uint GetTickCount() => (uint)Environment.TickCount;

    // Global memory: a handle maps to a block of unmanaged memory.
    static readonly Dictionary<int, (IntPtr Ptr, uint Size)> FGlobals = new Dictionary<int, (IntPtr, uint)>();
    static int FNextHandle = 0x100;

    /// <summary>
    /// The flags are ignored and the block is not zeroed, so GMEM_ZEROINIT has no effect here,
    /// unlike Win32.
    /// </summary>
    public static int GlobalAlloc(uint uFlags, uint dwBytes)
    {
      IntPtr p = Marshal.AllocHGlobal((int)System.Math.Max(dwBytes, 1));
      int h = ++FNextHandle;
      FGlobals[h] = (p, dwBytes);
      return h;
    }
    public static IntPtr GlobalLock(int hMem) => FGlobals.TryGetValue(hMem, out var g) ? g.Ptr : IntPtr.Zero;
    /// <summary>
    /// Any known handle gives true, unlike Win32, which keeps a lock count and returns zero once
    /// the block is fully unlocked.
    /// </summary>
    public static bool GlobalUnlock(int hMem) => FGlobals.ContainsKey(hMem);
    public static uint GlobalSize(int hMem) => FGlobals.TryGetValue(hMem, out var g) ? g.Size : 0;
    /// <summary>
    /// Always returns 0, whereas Win32 returns the handle itself when freeing fails.
    /// </summary>
    public static int GlobalFree(int hMem)
    {
      if (FGlobals.Remove(hMem, out var g)) Marshal.FreeHGlobal(g.Ptr);
      return 0;
    }

    // Clipboard formats and data, held in this process.
    static readonly Dictionary<string, uint> FFormats = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase);
    internal static readonly Dictionary<uint, int> FClipboard = new Dictionary<uint, int>();

    /// <summary>
    /// Formats are registered in this process only, not system-wide as in Win32.
    /// </summary>
    public static uint RegisterClipboardFormat(string lpszFormat)
    {
      if (!FFormats.TryGetValue(lpszFormat, out uint f)) FFormats[lpszFormat] = f = (uint)(0xC000 + FFormats.Count);
      return f;
    }
    public const ushort CF_OEMTEXT = 7;
    static readonly HashSet<uint> FSynthesized = new HashSet<uint>();
    static bool IsText(uint f) => f == CF_TEXT || f == CF_OEMTEXT || f == CF_UNICODETEXT;
    /// <summary>The data of a format; an 8-bit text format missing is made from the UTF-16 text and the other way round.</summary>
    public static int GetClipboardData(uint uFormat)
    {
      if (FClipboard.TryGetValue(uFormat, out int h)) return h;
      if (!IsText(uFormat)) return 0;
      foreach (uint f in new uint[] { CF_UNICODETEXT, CF_TEXT, CF_OEMTEXT })
        if (FClipboard.TryGetValue(f, out int src))
        {
          IntPtr p = GlobalLock(src);
          int size = (int)GlobalSize(src);
          string s = f == CF_UNICODETEXT ? Marshal.PtrToStringUni(p, size / 2) : Marshal.PtrToStringAnsi(p, size);
          int z = s.IndexOf('\0');
          if (z >= 0) s = s.Substring(0, z);
          // Both 8-bit formats are made with Latin-1, unlike Win32, which converts CF_TEXT and
          // CF_OEMTEXT through the ANSI and OEM code pages.
          byte[] b = uFormat == CF_UNICODETEXT ? System.Text.Encoding.Unicode.GetBytes(s + "\0") : System.Text.Encoding.Latin1.GetBytes(s + "\0");
          int nh = GlobalAlloc(GMEM_MOVEABLE, (uint)b.Length);
          Marshal.Copy(b, 0, GlobalLock(nh), b.Length);
          FClipboard[uFormat] = nh;
          FSynthesized.Add(uFormat);
          return nh;
        }
      return 0;
    }
    public static int SetClipboardData(uint uFormat, int hMem)
    {
      // text set in one format makes the made-up copies in the others stale
      if (IsText(uFormat))
        foreach (uint f in new uint[] { CF_UNICODETEXT, CF_TEXT, CF_OEMTEXT })
          if (f != uFormat && FSynthesized.Remove(f) && FClipboard.TryGetValue(f, out int stale)) { FClipboard.Remove(f); GlobalFree(stale); }
      FSynthesized.Remove(uFormat);
      if (FClipboard.TryGetValue(uFormat, out int old) && old != hMem) GlobalFree(old);
      FClipboard[uFormat] = hMem;
      return hMem;
    }
    public static bool IsClipboardFormatAvailable(uint format) =>
      FClipboard.ContainsKey(format) || (IsText(format) && (FClipboard.ContainsKey(CF_TEXT) || FClipboard.ContainsKey(CF_OEMTEXT) || FClipboard.ContainsKey(CF_UNICODETEXT)));
    public static bool EmptyClipboard()
    {
      foreach (int h in FClipboard.Values) GlobalFree(h);
      FClipboard.Clear();
      FSynthesized.Clear();
      return true;
    }
  }
}

namespace Borland.Vcl.Windows
{
  /// <summary>Marks a number that is a window handle.</summary>
  [AttributeUsage(AttributeTargets.All)]
  public partial class HWNDAttribute : Attribute { }

  /// <summary>A window procedure.</summary>
  public delegate int TFNWndProc(uint hWnd, uint Msg, int wParam, int lParam);
  public delegate void TFNTimerProc(uint hWnd, uint uMsg, uint idEvent, uint dwTime);

  [Flags]
  public enum TOwnerDrawState
  {
    odSelected = 1, odGrayed = 2, odDisabled = 4, odChecked = 8, odFocused = 16, odDefault = 32, odHotLight = 64,
    odInactive = 128, odNoAccel = 256, odNoFocusRect = 512, odReserved1 = 1024, odReserved2 = 2048, odComboBoxEdit = 4096
  }

  public struct tagMSG
  {
    public uint hwnd;
    public uint message;
    public int wParam;
    public int lParam;
    public uint time;
    public Borland.Vcl.Types.TPoint pt;
  }

  public struct tagSCROLLINFO
  {
    public uint cbSize;
    public uint fMask;
    public int nMin;
    public int nMax;
    public uint nPage;
    public int nPos;
    public int nTrackPos;
  }

  public struct tagTEXTMETRIC
  {
    public int tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth,
      tmWeight, tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
    public char tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar;
    public byte tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet;
  }

  public partial struct tagPAINTSTRUCT
  {
    public uint hdc;
    public Borland.Vcl.Types.TRect rcPaint;
  }

  public struct tagWINDOWPOS
  {
    public uint hwnd, hwndInsertAfter;
    public int x, y, cx, cy;
    public uint flags;
  }

  /// <summary>Win32 constants under the name some callers use.</summary>
  public partial class Consts : Unit { }

  /// <summary>Win32 constants, the unsigned window styles among them.</summary>
  public partial class Unit
  {
    public const uint WS_POPUP = 0x80000000, WS_CLIPCHILDREN = 0x02000000, WS_CAPTION = 0x00C00000, WS_BORDER = 0x00800000,
      WS_VSCROLL = 0x00200000, WS_HSCROLL = 0x00100000, WS_THICKFRAME = 0x00040000;
    public const uint WS_EX_CLIENTEDGE = 0x200;
    public const uint CS_SAVEBITS = 0x800;

    public const int SB_HORZ = 0, SB_VERT = 1, SB_BOTH = 3;
    public const int SB_LINEUP = 0, SB_LINEDOWN = 1, SB_PAGEUP = 2, SB_PAGEDOWN = 3, SB_THUMBPOSITION = 4, SB_THUMBTRACK = 5,
      SB_TOP = 6, SB_BOTTOM = 7;
    public const int SIF_RANGE = 1, SIF_PAGE = 2, SIF_POS = 4, SIF_DISABLENOSCROLL = 8, SIF_TRACKPOS = 16, SIF_ALL = 23;

    public const int DLGC_WANTARROWS = 1, DLGC_WANTALLKEYS = 4, DLGC_WANTCHARS = 0x80;

    public const int VK_CANCEL = 3, VK_BACK = 8, VK_TAB = 9, VK_RETURN = 13, VK_SHIFT = 16, VK_CONTROL = 17, VK_MENU = 18,
      VK_ESCAPE = 27, VK_SPACE = 32, VK_PRIOR = 33, VK_NEXT = 34, VK_END = 35, VK_HOME = 36, VK_LEFT = 37, VK_UP = 38,
      VK_RIGHT = 39, VK_DOWN = 40, VK_EXECUTE = 43, VK_INSERT = 45, VK_DELETE = 46, VK_APPS = 93, VK_MULTIPLY = 106,
      VK_ADD = 107, VK_SUBTRACT = 109, VK_DIVIDE = 111, VK_F1 = 112, VK_F2 = 113;

    public const uint HKEY_CLASSES_ROOT = 0x80000000, HKEY_CURRENT_USER = 0x80000001, HKEY_LOCAL_MACHINE = 0x80000002,
      HKEY_USERS = 0x80000003, HKEY_CURRENT_CONFIG = 0x80000005, HKEY_DYN_DATA = 0x80000006;
    public const int MM_TEXT = 1, MM_ANISOTROPIC = 8;
    public const int GWL_WNDPROC = -4, GWL_STYLE = -16;
    public const int PM_NOREMOVE = 0, PM_REMOVE = 1;
    public const uint HWND_TOP = 0, HWND_TOPMOST = 0xFFFFFFFF;
    public const uint SWP_NOSIZE = 1, SWP_NOMOVE = 2, SWP_NOZORDER = 4, SWP_NOACTIVATE = 0x10, SWP_SHOWWINDOW = 0x40,
      SWP_HIDEWINDOW = 0x80;
    public const int SW_HIDE = 0;
    public const uint RDW_INVALIDATE = 1, RDW_ERASE = 4, RDW_UPDATENOW = 0x100, RDW_FRAME = 0x400;
    public const uint DT_CENTER = 1, DT_RIGHT = 2, DT_VCENTER = 4, DT_BOTTOM = 8, DT_SINGLELINE = 0x20, DT_NOCLIP = 0x100,
      DT_CALCRECT = 0x400, DT_NOPREFIX = 0x800;
    public const int LOGPIXELSX = 88, LOGPIXELSY = 90, HORZRES = 8, VERTRES = 10, PHYSICALWIDTH = 110, PHYSICALHEIGHT = 111,
      PHYSICALOFFSETX = 112, PHYSICALOFFSETY = 113, BITSPIXEL = 12, PLANES = 14;
    public const int MB_OKCANCEL = 1, MB_ABORTRETRYIGNORE = 2, MB_YESNOCANCEL = 3, MB_YESNO = 4, MB_RETRYCANCEL = 5,
      MB_ICONEXCLAMATION = 0x30;
    public const int IDOK = 1, IDCANCEL = 2, IDABORT = 3, IDRETRY = 4, IDIGNORE = 5, IDYES = 6, IDNO = 7;

    /// <summary>Shows the message on the application's output; the answer is the user's next input line.</summary>
    public static int MessageBox(uint hWnd, string lpText, string lpCaption, uint uType) =>
      Borland.Vcl.Forms.Unit.Application.MessageBox(lpText, lpCaption, (int)uType);
    public const int SIMPLEREGION = 2, COMPLEXREGION = 3, ERROR = 0;
    public const int GW_CHILD = 5;
  }

  /// <summary>What a window keeps beside its control: style, procedure, scroll bars, visibility.</summary>
  internal partial class TWindowData
  {
    public uint Style;
    public TFNWndProc Proc;
    public int ProcId;
    public readonly tagSCROLLINFO[] Scroll = new tagSCROLLINFO[2];
    public readonly bool[] ScrollShown = new bool[2];
  }

  public partial class Unit
  {
    // ---- windows ----
    static readonly Dictionary<uint, TWindowData> FWindows = new Dictionary<uint, TWindowData>();
    static readonly Dictionary<int, TFNWndProc> FProcs = new Dictionary<int, TFNWndProc>();
    static int FNextProc = 0x1000;

    internal static TWindowData Window(uint hWnd) => FWindows.TryGetValue(hWnd, out TWindowData w) ? w : null;
    static Borland.Vcl.Controls.TWinControl Control(uint hWnd) => Borland.Vcl.Controls.Unit.FindControl(hWnd);

    static int RegisterProc(TFNWndProc Proc)
    {
      foreach (var p in FProcs) if (p.Value == Proc) return p.Key;
      int id = ++FNextProc;
      FProcs[id] = Proc;
      return id;
    }

    /// <summary>A new window: its procedure hands each message to its control's WindowProc.</summary>
    internal static void InitWindow(uint hWnd, uint Style)
    {
      TWindowData w = new TWindowData { Style = Style };
      w.Proc = (h, m, wp, lp) =>
      {
        Borland.Vcl.Controls.TWinControl c = Control(h);
        if (c == null) return 0;
        TMessage msg = new TMessage((int)m, wp, lp);
        c.WindowProc(ref msg);
        return msg.Result;
      };
      w.ProcId = RegisterProc(w.Proc);
      w.ScrollShown[0] = (Style & WS_HSCROLL) != 0;
      w.ScrollShown[1] = (Style & WS_VSCROLL) != 0;
      FWindows[hWnd] = w;
    }
    internal static void DoneWindow(uint hWnd)
    {
      if (FCaretOwner == hWnd) DestroyCaret();
      FWindows.Remove(hWnd);
      FPosted.RemoveAll(m => m.hwnd == hWnd);
      foreach (var t in new List<(uint, uint)>(FTimers.Keys)) if (t.Item1 == hWnd) FTimers.Remove(t);
    }

    /// <summary>Delivers a message to the window's current procedure and answers its result.</summary>
    public static int SendMessage(uint hWnd, uint Msg, int wParam, int lParam)
    {
      TWindowData w = Window(hWnd);
      return w == null ? 0 : w.Proc(hWnd, Msg, wParam, lParam);
    }
    public static int SendMessage(uint hWnd, int Msg, int wParam, int lParam) => SendMessage(hWnd, (uint)Msg, wParam, lParam);

    static readonly List<tagMSG> FPosted = new List<tagMSG>();
    /// <summary>Queues a message; the application delivers it when it processes messages.</summary>
    public static bool PostMessage(uint hWnd, uint Msg, int wParam, int lParam)
    {
      FPosted.Add(new tagMSG { hwnd = hWnd, message = Msg, wParam = wParam, lParam = lParam, time = GetTickCount() });
      return true;
    }
    public static bool PostMessage(uint hWnd, int Msg, int wParam, int lParam) => PostMessage(hWnd, (uint)Msg, wParam, lParam);
    public static bool PeekMessage(out tagMSG lpMsg, uint hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg)
    {
      for (int i = 0; i < FPosted.Count; i++)
      {
        tagMSG m = FPosted[i];
        if (hWnd != 0 && m.hwnd != hWnd) continue;
        if ((wMsgFilterMin != 0 || wMsgFilterMax != 0) && (m.message < wMsgFilterMin || m.message > wMsgFilterMax)) continue;
        if ((wRemoveMsg & PM_REMOVE) != 0) FPosted.RemoveAt(i);
        lpMsg = m;
        return true;
      }
      lpMsg = default;
      return false;
    }
    public static bool PeekMessage(out tagMSG lpMsg, uint hWnd, int wMsgFilterMin, int wMsgFilterMax, int wRemoveMsg) =>
      PeekMessage(out lpMsg, hWnd, (uint)wMsgFilterMin, (uint)wMsgFilterMax, (uint)wRemoveMsg);
    public static int DispatchMessage(ref tagMSG lpMsg) => SendMessage(lpMsg.hwnd, lpMsg.message, lpMsg.wParam, lpMsg.lParam);
    /// <summary>
    /// Always false and posts no WM_CHAR, unlike Win32, which turns key messages into character
    /// messages.
    /// </summary>
    public static bool TranslateMessage(ref tagMSG lpMsg) => false;

    // ---- window procedures ----
    public static int GetWindowLong(uint hWnd, int nIndex)
    {
      TWindowData w = Window(hWnd);
      if (w == null) return 0;
      // Indices other than GWL_WNDPROC and GWL_STYLE give 0, where Win32 returns the window's
      // actual value for that index.
      switch (nIndex)
      {
        case GWL_WNDPROC: return w.ProcId;
        case GWL_STYLE: return (int)w.Style;
        default: return 0;
      }
    }
    public static int SetWindowLong(uint hWnd, int nIndex, int dwNewLong)
    {
      TWindowData w = Window(hWnd);
      if (w == null) return 0;
      int old = GetWindowLong(hWnd, nIndex);
      switch (nIndex)
      {
        case GWL_WNDPROC:
          if (FProcs.TryGetValue(dwNewLong, out TFNWndProc p)) { w.Proc = p; w.ProcId = dwNewLong; }
          break;
        case GWL_STYLE: w.Style = (uint)dwNewLong; break;
      }
      return old;
    }
    public static int SetWindowLong(uint hWnd, int nIndex, TFNWndProc dwNewLong)
    {
      TWindowData w = Window(hWnd);
      if (w == null || nIndex != GWL_WNDPROC) return 0;
      int old = w.ProcId;
      w.Proc = dwNewLong;
      w.ProcId = RegisterProc(dwNewLong);
      return old;
    }
    public static int CallWindowProc(IntPtr lpPrevWndFunc, uint hWnd, uint Msg, int wParam, int lParam) =>
      FProcs.TryGetValue((int)lpPrevWndFunc, out TFNWndProc p) ? p(hWnd, Msg, wParam, lParam) : 0;
    public static int CallWindowProc(TFNWndProc lpPrevWndFunc, uint hWnd, uint Msg, int wParam, int lParam) =>
      lpPrevWndFunc == null ? 0 : lpPrevWndFunc(hWnd, Msg, wParam, lParam);

    // ---- focus and keyboard ----
    internal static uint FFocus;
    public static uint GetFocus() => FFocus;
    public static uint SetFocus(uint hWnd)
    {
      uint old = FFocus;
      Borland.Vcl.Controls.TWinControl c = Control(hWnd);
      if (c != null) c.SetFocus(); else FFocus = hWnd;
      return old;
    }

    static readonly byte[] FKeyState = new byte[256];
    /// <summary>The high bit is set while the key is down.</summary>
    public static short GetKeyState(int nVirtKey) => (short)((FKeyState[nVirtKey & 0xFF] & 0x80) != 0 ? unchecked((short)0xFF80) : (FKeyState[nVirtKey & 0xFF] & 1));
    /// <summary>The input loop presses and releases keys here.</summary>
    public static void SetKeyDown(int nVirtKey, bool Down)
    {
      if (Down) FKeyState[nVirtKey & 0xFF] |= 0x80; else FKeyState[nVirtKey & 0xFF] &= 0x7F;
    }
    /// <summary>
    /// Only letters, digits and space map. Punctuation gives -1 here, whereas Win32 returns the key
    /// that types the character on the current layout.
    /// </summary>
    public static short VkKeyScan(char ch)
    {
      if (ch >= 'a' && ch <= 'z') return (short)(ch - 32);
      if (ch >= 'A' && ch <= 'Z') return (short)(ch | 0x100);
      if (ch >= '0' && ch <= '9') return (short)ch;
      if (ch == ' ') return VK_SPACE;
      return -1;
    }

    // ---- the caret ----
    internal static uint FCaretOwner;
    internal static int FCaretWidth, FCaretHeight, FCaretHide;
    internal static Borland.Vcl.Types.TPoint FCaretPos;
    public static bool CreateCaret(uint hWnd, uint hBitmap, int nWidth, int nHeight)
    {
      FCaretOwner = hWnd; FCaretWidth = nWidth; FCaretHeight = nHeight; FCaretHide = 1;
      return true;
    }
    public static bool DestroyCaret() { FCaretOwner = 0; FCaretHide = 1; return true; }
    public static bool ShowCaret(uint hWnd) { if (FCaretOwner != 0 && FCaretHide > 0) FCaretHide--; return FCaretOwner != 0; }
    public static bool SetCaretPos(int X, int Y) { FCaretPos = new Borland.Vcl.Types.TPoint(X, Y); return FCaretOwner != 0; }
    /// <summary>Whether the caret is shown, and where (for reading back what the user sees).</summary>

    // ---- scroll bars: kept per window ----
    static int Bar(int nBar) => nBar == SB_HORZ ? 0 : 1;
    public static int SetScrollInfo(uint hWnd, int nBar, ref tagSCROLLINFO lpsi, bool bRedraw)
    {
      TWindowData w = Window(hWnd);
      if (w == null || nBar > SB_VERT) return 0;
      ref tagSCROLLINFO s = ref w.Scroll[Bar(nBar)];
      if ((lpsi.fMask & SIF_RANGE) != 0) { s.nMin = lpsi.nMin; s.nMax = lpsi.nMax; }
      if ((lpsi.fMask & SIF_PAGE) != 0) s.nPage = lpsi.nPage;
      if ((lpsi.fMask & SIF_POS) != 0) s.nPos = lpsi.nPos;
      // the position stays inside the range the page leaves
      int max = s.nMax - System.Math.Max((int)s.nPage - 1, 0);
      if (s.nPos > max) s.nPos = max;
      if (s.nPos < s.nMin) s.nPos = s.nMin;
      bool needed = s.nMax > s.nMin && (s.nPage == 0 || s.nPage <= (uint)(s.nMax - s.nMin));
      if ((lpsi.fMask & SIF_DISABLENOSCROLL) == 0 && (lpsi.fMask & (SIF_RANGE | SIF_PAGE)) != 0) w.ScrollShown[Bar(nBar)] = needed;
      return s.nPos;
    }
    public static bool GetScrollInfo(uint hWnd, int nBar, ref tagSCROLLINFO lpsi)
    {
      TWindowData w = Window(hWnd);
      if (w == null || nBar > SB_VERT) return false;
      tagSCROLLINFO s = w.Scroll[Bar(nBar)];
      if ((lpsi.fMask & SIF_RANGE) != 0) { lpsi.nMin = s.nMin; lpsi.nMax = s.nMax; }
      if ((lpsi.fMask & SIF_PAGE) != 0) lpsi.nPage = s.nPage;
      if ((lpsi.fMask & SIF_POS) != 0) lpsi.nPos = s.nPos;
      // The track position is the stored position, not the live thumb position that Win32 reports
      // while the user drags.
      if ((lpsi.fMask & SIF_TRACKPOS) != 0) lpsi.nTrackPos = s.nPos;
      return true;
    }
    public static bool ShowScrollBar(uint hWnd, int wBar, bool bShow)
    {
      TWindowData w = Window(hWnd);
      if (w == null) return false;
      if (wBar == SB_HORZ || wBar == SB_BOTH) w.ScrollShown[0] = bShow;
      if (wBar == SB_VERT || wBar == SB_BOTH) w.ScrollShown[1] = bShow;
      return true;
    }
    /// <summary>Whether the window shows the scroll bar (for reading back what the user sees).</summary>

    // ---- window placement and painting ----
    public static bool SetWindowPos(uint hWnd, uint hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags)
    {
      Borland.Vcl.Controls.TWinControl c = Control(hWnd);
      if (c == null) return false;
      int l = c.Left, t = c.Top, w = c.Width, h = c.Height;
      if ((uFlags & SWP_NOMOVE) == 0) { l = X; t = Y; }
      if ((uFlags & SWP_NOSIZE) == 0) { w = cx; h = cy; }
      c.SetBounds(l, t, w, h);
      if ((uFlags & SWP_SHOWWINDOW) != 0) c.FVisible = true;
      if ((uFlags & SWP_HIDEWINDOW) != 0) c.FVisible = false;
      if ((uFlags & (SWP_SHOWWINDOW | SWP_HIDEWINDOW)) != 0) c.Invalidate();
      return true;
    }
    public static bool ShowWindow(uint hWnd, int nCmdShow)
    {
      Borland.Vcl.Controls.TWinControl c = Control(hWnd);
      if (c == null) return false;
      bool was = c.FVisible;
      c.FVisible = nCmdShow != SW_HIDE;
      c.Invalidate();
      return was;
    }
    public static bool IsWindowVisible(uint hWnd) => Control(hWnd) is Borland.Vcl.Controls.TWinControl c && c.Showing;
    public static uint GetWindow(uint hWnd, uint uCmd)
    {
      Borland.Vcl.Controls.TWinControl c = Control(hWnd);
      if (c == null) return 0;
      // Only GW_CHILD is handled, and other commands such as GW_HWNDNEXT give 0, unlike Win32.
      if (uCmd == GW_CHILD)
        for (int i = 0; i < c.ControlCount; i++)
          if (c.get_Controls(i) is Borland.Vcl.Controls.TWinControl w && w.HandleAllocated()) return w.Handle;
      return 0;
    }
    public static bool GetClientRect(uint hWnd, out Borland.Vcl.Types.TRect lpRect)
    {
      Borland.Vcl.Controls.TWinControl c = Control(hWnd);
      lpRect = c == null ? default : c.ClientRect;
      return c != null;
    }
    public static int MapWindowPoints(uint hWndFrom, uint hWndTo, Borland.Vcl.Types.TPoint[] lpPoints, uint cPoints)
    {
      // A handle with no control counts as the screen, with origin (0,0), rather than failing as
      // an invalid window does in Win32.
      Borland.Vcl.Types.TPoint a = Control(hWndFrom)?.ClientOrigin ?? default, b = Control(hWndTo)?.ClientOrigin ?? default;
      for (int i = 0; i < cPoints && i < lpPoints.Length; i++) { lpPoints[i].X += a.X - b.X; lpPoints[i].Y += a.Y - b.Y; }
      return ((a.Y - b.Y) << 16) | ((a.X - b.X) & 0xFFFF);
    }
    public static bool ClientToScreen(uint hWnd, ref Borland.Vcl.Types.TPoint lpPoint)
    {
      // An unknown handle leaves the point unchanged and still gives true, whereas Win32 fails.
      Borland.Vcl.Types.TPoint o = Control(hWnd)?.ClientOrigin ?? default;
      lpPoint.X += o.X; lpPoint.Y += o.Y;
      return true;
    }
    public static bool ScreenToClient(uint hWnd, ref Borland.Vcl.Types.TPoint lpPoint)
    {
      Borland.Vcl.Types.TPoint o = Control(hWnd)?.ClientOrigin ?? default;
      lpPoint.X -= o.X; lpPoint.Y -= o.Y;
      return true;
    }
    /// <summary>
    /// Returns 0 rather than the previous cursor, as Win32 does.
    /// </summary>
    public static uint SetCursor(uint hCursor) => 0;
    public static uint SetCursor(int hCursor) => 0;
    public static bool MessageBeep(uint uType) => true;

    /// <summary>
    /// The rectangle is ignored and the whole control is invalidated, unlike Win32, which adds only
    /// that rectangle to the update region.
    /// </summary>
    public static bool InvalidateRect(uint hWnd, ref Borland.Vcl.Types.TRect lpRect, bool bErase) { Control(hWnd)?.Invalidate(); return true; }
    public static bool InvalidateRect(uint hWnd, IntPtr lpRect, bool bErase) { Control(hWnd)?.Invalidate(); return true; }
    public static bool RedrawWindow(uint hWnd, IntPtr lprcUpdate, uint hrgnUpdate, uint flags)
    {
      Borland.Vcl.Controls.TWinControl c = Control(hWnd);
      if (c == null) return false;
      if ((flags & RDW_INVALIDATE) != 0) c.Invalidate();
      if ((flags & RDW_UPDATENOW) != 0) c.Update();
      return true;
    }
    public static bool RedrawWindow(uint hWnd, IntPtr lprcUpdate, int hrgnUpdate, uint flags) => RedrawWindow(hWnd, lprcUpdate, (uint)hrgnUpdate, flags);
    /// <summary>
    /// No pixels are moved; the whole control is only invalidated, unlike Win32, which scrolls the
    /// window's contents.
    /// </summary>
    public static bool ScrollWindow(uint hWnd, int XAmount, int YAmount, IntPtr lpRect, IntPtr lpClipRect) { Control(hWnd)?.Invalidate(); return true; }
    public static uint BeginPaint(uint hWnd, out tagPAINTSTRUCT lpPaint)
    {
      Borland.Vcl.Controls.TWinControl c = Control(hWnd);
      uint dc = GetDC(hWnd);
      // rcPaint is the whole client rectangle, not the update region Win32 would give.
      lpPaint = new tagPAINTSTRUCT { hdc = dc, rcPaint = c?.ClientRect ?? default };
      return dc;
    }
    public static bool EndPaint(uint hWnd, ref tagPAINTSTRUCT lpPaint) => true;
    /// <summary>
    /// The border and caption sizes are fixed figures rather than system metrics, and bMenu is
    /// ignored, where Win32 adds the menu bar's height.
    /// </summary>
    public static bool AdjustWindowRectEx(ref Borland.Vcl.Types.TRect lpRect, uint dwStyle, bool bMenu, uint dwExStyle)
    {
      int b = 0;
      if ((dwStyle & WS_BORDER) != 0) b += 1;
      if ((dwExStyle & WS_EX_CLIENTEDGE) != 0) b += 2;
      if ((dwStyle & WS_THICKFRAME) != 0) b += 3;
      lpRect.Left -= b; lpRect.Top -= b; lpRect.Right += b; lpRect.Bottom += b;
      if ((dwStyle & WS_CAPTION) == WS_CAPTION) lpRect.Top -= 18;
      return true;
    }

    // ---- device contexts: a DC is a canvas handle ----
    static readonly Dictionary<uint, uint> FWindowDCs = new Dictionary<uint, uint>();
    /// <summary>The window's canvas handle (a screen canvas for 0).</summary>
    public static uint GetDC(uint hWnd)
    {
      if (hWnd != 0 && Control(hWnd) is Borland.Vcl.Controls.TCustomControl cc) return cc.Canvas.Handle;
      if (!FWindowDCs.TryGetValue(hWnd, out uint dc)) FWindowDCs[hWnd] = dc = new Borland.Vcl.Graphics.TCanvas().Handle;
      return dc;
    }
    public static int ReleaseDC(uint hWnd, uint hDC) => 1;
    static Borland.Vcl.Graphics.TCanvas Canvas(uint DC) => Borland.Vcl.Graphics.TCanvas.FromHandle(DC);

    /// <summary>Selecting a font into a DC sets the canvas's font; answers the handle of the one it had.</summary>
    public static uint SelectObject(uint DC, uint p2)
    {
      Borland.Vcl.Graphics.TCanvas c = Canvas(DC);
      object o = Borland.Vcl.Graphics.TGdiHandles.Find(p2);
      if (c == null) return 0;
      if (o is Borland.Vcl.Graphics.TFont f)
      {
        // the font the DC had comes back as a handle of its own, let go when it is selected again
        Borland.Vcl.Graphics.TFont old = new Borland.Vcl.Graphics.TFont();
        old.Assign(c.Font);
        uint h = old.Handle;
        FSavedFonts.Add(h);
        c.Font.Assign(f);
        if (FSavedFonts.Remove(p2)) Borland.Vcl.Graphics.TGdiHandles.Release(p2);
        return h;
      }
      // Objects other than fonts (pens, brushes, bitmaps, regions) are not selected and give 0,
      // whereas Win32 selects them and returns the previous object.
      return 0;
    }
    static readonly HashSet<uint> FSavedFonts = new HashSet<uint>();
    public static bool DeleteObject(uint p1) { Borland.Vcl.Graphics.TGdiHandles.Release(p1); return true; }
    public static bool GetTextMetrics(uint DC, out tagTEXTMETRIC TM)
    {
      Borland.Vcl.Graphics.TFont f = Canvas(DC)?.Font ?? new Borland.Vcl.Graphics.TFont();
      int h = f.CharHeight;
      TM = new tagTEXTMETRIC
      {
        tmHeight = h, tmAscent = h * 4 / 5, tmDescent = h - h * 4 / 5, tmInternalLeading = 2, tmAveCharWidth = f.CharWidth,
        tmMaxCharWidth = f.CharWidth, tmWeight = (f.Style & Borland.Vcl.Graphics.TFontStyles.fsBold) != 0 ? 700 : 400,
        tmFirstChar = ' ', tmLastChar = '\uFFFF', tmDefaultChar = '?', tmBreakChar = ' ', tmPitchAndFamily = 0x31,
        tmItalic = (byte)((f.Style & Borland.Vcl.Graphics.TFontStyles.fsItalic) != 0 ? 1 : 0), tmCharSet = (byte)f.Charset
      };
      return true;
    }
    /// <summary>The device's figures: a canvas of another device (the printer's) answers its own, else the screen's.</summary>
    public static int GetDeviceCaps(uint DC, int Index)
    {
      if (Canvas(DC)?.FDeviceCaps is Func<int, int> caps) return caps(Index);
      switch (Index)
      {
        // Without a canvas of its own device, the fixed figures of a 96 dpi, 1024 by 768, 32-bit
        // screen come back, not those of a real display.
        case LOGPIXELSX: case LOGPIXELSY: return 96;
        case HORZRES: return 1024;
        case VERTRES: return 768;
        case BITSPIXEL: return 32;
        case PLANES: return 1;
        default: return 0;
      }
    }
    /// <summary>Draws (records) or measures text in the rectangle.</summary>
    public static int DrawText(uint hDC, string lpString, int nCount, ref Borland.Vcl.Types.TRect lpRect, uint uFormat)
    {
      Borland.Vcl.Graphics.TCanvas c = Canvas(hDC) ?? new Borland.Vcl.Graphics.TCanvas();
      string s = lpString ?? "";
      if (nCount >= 0 && nCount < s.Length) s = s.Substring(0, nCount);
      if ((uFormat & DT_NOPREFIX) == 0) s = s.Replace("&&", "\u0001").Replace("&", "").Replace("\u0001", "&");
      // Lines break only at line feeds and are never word-wrapped, unlike Win32 with DT_WORDBREAK.
      // Prefix ampersands are removed rather than underlining the next character.
      string[] lines = (uFormat & DT_SINGLELINE) != 0 ? new[] { s.Replace("\r", "").Replace("\n", " ") } : s.Replace("\r\n", "\n").Split('\n');
      int lh = c.TextHeight("W"), w = 0;
      foreach (string l in lines) w = System.Math.Max(w, c.TextWidth(l));
      int h = lines.Length * lh;
      if ((uFormat & DT_CALCRECT) != 0)
      {
        lpRect.Right = lpRect.Left + w;
        lpRect.Bottom = lpRect.Top + h;
        return h;
      }
      int y = lpRect.Top;
      if ((uFormat & DT_SINGLELINE) != 0 && (uFormat & DT_VCENTER) != 0) y = (lpRect.Top + lpRect.Bottom - lh) / 2;
      else if ((uFormat & DT_SINGLELINE) != 0 && (uFormat & DT_BOTTOM) != 0) y = lpRect.Bottom - lh;
      foreach (string l in lines)
      {
        int x = lpRect.Left, lw = c.TextWidth(l);
        if ((uFormat & DT_CENTER) != 0) x = (lpRect.Left + lpRect.Right - lw) / 2;
        else if ((uFormat & DT_RIGHT) != 0) x = lpRect.Right - lw;
        if ((uFormat & DT_NOCLIP) != 0) c.AddText(x, y, l); else c.AddText(x, y, l, lpRect);
        y += lh;
      }
      return h;
    }
    public static int DrawText(uint hDC, string lpString, int nCount, ref Borland.Vcl.Types.TRect lpRect, int uFormat) => DrawText(hDC, lpString, nCount, ref lpRect, (uint)uFormat);
    public static bool TextOut(uint DC, int X, int Y, string Str, int Count)
    {
      Borland.Vcl.Graphics.TCanvas c = Canvas(DC);
      if (c == null) return false;
      c.AddText(X, Y, Count >= 0 && Count < (Str?.Length ?? 0) ? Str.Substring(0, Count) : Str);
      return true;
    }
    public static int FillRect(uint hDC, ref Borland.Vcl.Types.TRect lprc, uint hbr)
    {
      // The brush handle is ignored, unlike Win32, which fills with the given brush.
      Canvas(hDC)?.FillRect(lprc);
      return 1;
    }
    public static bool DrawFocusRect(uint hDC, ref Borland.Vcl.Types.TRect lprc)
    {
      Canvas(hDC)?.DrawFocusRect(lprc);
      return true;
    }

    // ---- clipping: regions are rectangles; the canvas keeps the clip rectangle ----
    static readonly Dictionary<uint, Borland.Vcl.Types.TRect> FRegions = new Dictionary<uint, Borland.Vcl.Types.TRect>();
    static uint FNextRgn = 0x80000;
    public static uint CreateRectRgn(int p1, int p2, int p3, int p4)
    {
      uint h = FNextRgn += 4;
      FRegions[h] = new Borland.Vcl.Types.TRect(p1, p2, p3, p4);
      return h;
    }
    public static int GetClipRgn(uint DC, uint rgn)
    {
      Borland.Vcl.Graphics.TCanvas c = Canvas(DC);
      if (c == null || !FRegions.ContainsKey(rgn)) return -1;
      FRegions[rgn] = c.ClipRect;
      return 1;
    }
    public static int SelectClipRgn(uint DC, uint Region)
    {
      Borland.Vcl.Graphics.TCanvas c = Canvas(DC);
      if (c == null) return ERROR;
      if (Region == 0) c.ClipRect = c.FullClip;
      else if (FRegions.TryGetValue(Region, out var r)) c.ClipRect = r;
      return SIMPLEREGION;
    }
    public static int SelectClipRgn(uint DC, int Region) => SelectClipRgn(DC, (uint)Region);
    public static int IntersectClipRect(uint DC, int X1, int Y1, int X2, int Y2)
    {
      Borland.Vcl.Graphics.TCanvas c = Canvas(DC);
      if (c == null) return ERROR;
      Borland.Vcl.Types.TRect r = c.ClipRect;
      c.ClipRect = new Borland.Vcl.Types.TRect(System.Math.Max(r.Left, X1), System.Math.Max(r.Top, Y1), System.Math.Min(r.Right, X2), System.Math.Min(r.Bottom, Y2));
      return SIMPLEREGION;
    }
    /// <summary>
    /// The clip rectangle is left unchanged, unlike Win32, which removes the rectangle from the
    /// clip region.
    /// </summary>
    public static int ExcludeClipRect(uint DC, int X1, int Y1, int X2, int Y2) => Canvas(DC) == null ? ERROR : COMPLEXREGION;
    public static bool RectVisible(uint DC, ref Borland.Vcl.Types.TRect Rect)
    {
      Borland.Vcl.Graphics.TCanvas c = Canvas(DC);
      if (c == null) return true;
      Borland.Vcl.Types.TRect r = c.ClipRect;
      return Rect.Left < r.Right && Rect.Right > r.Left && Rect.Top < r.Bottom && Rect.Bottom > r.Top;
    }
    /// <summary>
    /// Mapping modes, origins and extents have no effect, so no coordinates are transformed, and
    /// the previous mode is not returned as it is in Win32.
    /// </summary>
    public static int SetMapMode(uint DC, int p2) => MM_TEXT;
    public static bool SetWindowOrgEx(uint DC, int X, int Y, IntPtr Point) => true;
    public static bool GetWindowOrgEx(uint DC, out Borland.Vcl.Types.TPoint Point) { Point = default; return true; }
    public static bool SetWindowExtEx(uint DC, int XExt, int YExt, IntPtr Size) => true;
    public static bool SetViewportExtEx(uint DC, int XExt, int YExt, IntPtr Size) => true;
    public static bool SetViewportOrgEx(uint DC, int X, int Y, IntPtr Point) => true;

    // ---- timers: due ones become WM_TIMER messages (or calls) when the application processes messages ----
    internal partial class TTimerData { public uint Interval; public uint Due; public TFNTimerProc Proc; }
    static readonly Dictionary<(uint, uint), TTimerData> FTimers = new Dictionary<(uint, uint), TTimerData>();
    public static uint SetTimer(uint hWnd, uint nIDEvent, uint uElapse, TFNTimerProc lpTimerFunc)
    {
      // With hWnd 0 the timer is keyed by nIDEvent, and that id, or 1, is returned. Win32 ignores
      // nIDEvent there and returns a new id.
      FTimers[(hWnd, nIDEvent)] = new TTimerData { Interval = System.Math.Max(uElapse, 1), Due = GetTickCount() + System.Math.Max(uElapse, 1), Proc = lpTimerFunc };
      return nIDEvent == 0 ? 1 : nIDEvent;
    }
    public static bool KillTimer(uint hWnd, uint uIDEvent) => FTimers.Remove((hWnd, uIDEvent));
    /// <summary>Fires the window timers that are due (all of them when Force is set); answers how many fired.</summary>
    public static int FireDueTimers(bool Force)
    {
      int n = 0;
      uint now = GetTickCount();
      foreach (var kv in new List<KeyValuePair<(uint, uint), TTimerData>>(FTimers))
      {
        if (!FTimers.ContainsKey(kv.Key)) continue;
        TTimerData t = kv.Value;
        if (!Force && (int)(now - t.Due) < 0) continue;
        t.Due = now + t.Interval;
        n++;
        if (t.Proc != null) t.Proc(kv.Key.Item1, (uint)Msgs.WM_TIMER, kv.Key.Item2, now);
        else SendMessage(kv.Key.Item1, (uint)Msgs.WM_TIMER, (int)kv.Key.Item2, 0);
      }
      return n;
    }
  }
}

namespace Borland.Vcl.WinUtils
{
  public delegate void TWndMethod(ref Borland.Vcl.Messages.TMessage Message);

  public partial class Unit
  {
    /// <summary>A window procedure that hands each message to the method.</summary>
    public static Borland.Vcl.Windows.TFNWndProc MakeObjectInstance(TWndMethod Method) => (h, m, wp, lp) =>
    {
      Borland.Vcl.Messages.TMessage msg = new Borland.Vcl.Messages.TMessage((int)m, wp, lp);
      Method(ref msg);
      return msg.Result;
    };
    /// <summary>
    /// Does nothing here, whereas the VCL releases the object instance.
    /// </summary>
    public static void FreeObjectInstance(Borland.Vcl.Windows.TFNWndProc ObjectInstance) { }
  }
}

namespace Borland.Vcl.FlatSB
{
  /// <summary>Flat scroll bars: the window's own scroll bars, as there is nothing to draw.</summary>
  public partial class Unit
  {
    public static bool InitializeFlatSB(uint hWnd) => true;
    public static void UninitializeFlatSB(uint hWnd) { }
    public static int FlatSB_SetScrollInfo(uint hWnd, int BarFlag, Borland.Vcl.Windows.tagSCROLLINFO ScrollInfo, bool Redraw) =>
      Borland.Vcl.Windows.Unit.SetScrollInfo(hWnd, BarFlag, ref ScrollInfo, Redraw);
    public static bool FlatSB_ShowScrollBar(uint hWnd, int wBar, bool bShow) => Borland.Vcl.Windows.Unit.ShowScrollBar(hWnd, wBar, bShow);
  }
}

namespace Borland.Vcl.ShellAPI
{
  /// <summary>The shell: nothing is launched; what was asked is kept so a run can read it.</summary>
  public partial class Unit
  {
    public static readonly List<string> Executed = new List<string>();
    public static int ShellExecute(uint hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd)
    {
      Executed.Add((Operation ?? "") + " " + FileName + (string.IsNullOrEmpty(Parameters) ? "" : " " + Parameters));
      // Nothing is launched. 33 is above 32, which Win32 ShellExecute callers take as success.
      return 33;
    }
  }
}
