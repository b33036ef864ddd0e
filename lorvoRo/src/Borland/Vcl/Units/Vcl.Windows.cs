/*
 * Gathers platform-invoke declarations for kernel32, gdi32 and user32 calls. They cover string
 * comparison, timing, global memory and clipboard transfer, device-context drawing and clipping,
 * carets, scrolling, window subclassing and messages. Three managed helpers split a packed
 * COLORREF into its color bytes. Handles pass as 32-bit int or uint values tagged with marker
 * attributes, and Win32 BOOL results come back as LongBool. The static constructor makes the
 * System and Types initializers run before this class's empty initializer. Callers must follow the
 * usual Win32 pairing rules, such as releasing each DC they obtain and deleting each GDI object
 * they create.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Borland.Vcl.Units
{
    internal sealed class Windows
    {
        /// <summary>
        /// CharSet.Auto marshals the strings as Unicode on NT-family Windows. The result is 1, 2 or
        /// 3 for less, equal or greater, and 0 on failure, so subtracting 2 gives a signed
        /// comparison. A count of -1 reads a string up to its terminating null.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "CompareString", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int CompareString(uint Locale, uint dwCmpFlags, string lpString1, int cchCount1, string lpString2, int cchCount2);
        
        /// <summary>
        /// Same comparison bound explicitly to the wide-character entry point, so the strings
        /// always go across as UTF-16.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "CompareStringW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int CompareStringW(uint Locale, uint dwCmpFlags, string lpString1, int cchCount1, string lpString2, int cchCount2);
        
        /// <summary>
        /// Milliseconds since system start as a 32-bit count that wraps to zero after about 49.7
        /// days. Compute elapsed time by unsigned subtraction, which stays correct across one wrap:
        /// start 0xFFFFFF00 and now 0x00000100 give 0x200, or 512 ms.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "GetTickCount", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern uint GetTickCount();
        
        /// <summary>
        /// Returns a memory handle, or zero on failure. For clipboard text, allocate a movable
        /// block, fill it between GlobalLock and GlobalUnlock, then hand the handle to
        /// SetClipboardData.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "GlobalAlloc", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int GlobalAlloc(uint uFlags, uint dwBytes);
        
        /// <summary>
        /// Returns zero on success. Never free a handle that SetClipboardData has accepted, because
        /// the clipboard then owns it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "GlobalFree", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int GlobalFree(int hMem);
        
        /// <summary>
        /// Returns the block's address, or IntPtr.Zero on failure; each successful lock needs a
        /// matching GlobalUnlock.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "GlobalLock", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern IntPtr GlobalLock(int hMem);
        
        /// <summary>
        /// The size can exceed what GlobalAlloc was asked for, so read clipboard text up to its
        /// terminator rather than trusting this size alone.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "GlobalSize", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern uint GlobalSize(int hMem);
        
        /// <summary>
        /// Returns false once the lock count reaches zero, so a false result is not by itself an
        /// error.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "GlobalUnlock", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool GlobalUnlock(int hMem);
        
        /// <summary>
        /// Computes nNumber * nNumerator / nDenominator with a 64-bit intermediate and rounds to
        /// nearest: MulDiv(10, 96, 72) is 960 / 72 = 13.33, giving 13. It returns -1 on overflow or
        /// a zero denominator.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "MulDiv", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int MulDiv(int nNumber, int nNumerator, int nDenominator);
        
        /// <summary>
        /// Arguments are left, top, right, bottom; the caller owns the new region and must release
        /// it with DeleteObject.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "CreateRectRgn", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        [return: HRGN]
        internal static extern uint CreateRectRgn(int p1, int p2, int p3, int p4);
        
        /// <summary>
        /// Deleting fails for an object still selected into a DC, so first select back the object
        /// that SelectObject returned.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "DeleteObject", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool DeleteObject([HGDIOBJ]uint p1);
        
        /// <summary>
        /// Returns the complexity of the resulting clip region, with 0 meaning error.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "ExcludeClipRect", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int ExcludeClipRect([HDC]uint DC, int LeftRect, int TopRect, int RightRect, int BottomRect);
        
        /// <summary>
        /// Copies the DC's clip region into a region that must already exist, e.g. one from
        /// CreateRectRgn. Returns 1 when copied, 0 when the DC has no clip region and -1 on error.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "GetClipRgn", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int GetClipRgn([HDC]uint DC, [HRGN]uint rgn);
        
        /// <summary>
        /// Often combined with MulDiv, e.g. pixels per logical inch to scale point sizes into
        /// pixels.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "GetDeviceCaps", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int GetDeviceCaps([HDC]uint DC, int Index);
        
        /// <summary>
        /// Reports metrics for the font currently selected into the DC, so select the font first.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "GetTextMetrics", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool GetTextMetrics([HDC]uint DC, out tagTEXTMETRIC TM);
        
        /// <summary>
        /// Narrows clipping to the intersection; with GetClipRgn and SelectClipRgn it can save and
        /// restore clipping around one paint step.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "IntersectClipRect", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int IntersectClipRect([HDC]uint DC, int X1, int Y1, int X2, int Y2);
        
        /// <summary>
        /// Tells whether any part of the rectangle lies inside the DC's clip area, letting paint
        /// code skip hidden items.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "RectVisible", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool RectVisible([HDC]uint DC, [System.Runtime.InteropServices.In]ref TRect Rect);
        
        /// <summary>
        /// Draws with the selected pen and fills with the selected brush.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "Rectangle", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool Rectangle([HDC]uint DC, int X1, int Y1, int X2, int Y2);
        
        /// <summary>
        /// The region is copied into the DC, so the caller still owns and must delete it; passing
        /// zero removes clipping.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "SelectClipRgn", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int SelectClipRgn([HDC]uint DC, [HRGN]uint Region);
        
        /// <summary>
        /// Returns the previously selected object, which should be selected back before the DC is
        /// released or the new object is deleted.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "SelectObject", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        [return: HGDIOBJ]
        internal static extern uint SelectObject([HDC]uint DC, [HGDIOBJ]uint p2);
        
        /// <summary>
        /// The mapping mode decides how the window and viewport extents set below turn logical
        /// units into device units.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "SetMapMode", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int SetMapMode([HDC]uint DC, int p2);
        
        /// <summary>
        /// Passing IntPtr.Zero as the last argument skips returning the previous extent; the same
        /// holds for the two calls below.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "SetViewportExtEx", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool SetViewportExtEx([HDC]uint DC, int XExt, int YExt, IntPtr Size);
        
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "SetViewportOrgEx", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool SetViewportOrgEx([HDC]uint DC, int X, int Y, IntPtr Point);
        
        [System.Runtime.InteropServices.DllImport("GDI32.DLL", EntryPoint = "SetWindowExtEx", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool SetWindowExtEx([HDC]uint DC, int XExt, int YExt, IntPtr Size);
        
        /// <summary>
        /// Overload for forwarding a message to a window procedure held as a managed delegate.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "CallWindowProc", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int CallWindowProc(TFNWndProc lpPrevWndFunc, [HWND]uint hWnd, uint Msg, int wParam, int lParam);
        
        /// <summary>
        /// Overload for forwarding to a previous window procedure held as a raw pointer, such as
        /// the one returned by the delegate overload of SetWindowLong.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "CallWindowProc", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int CallWindowProc(IntPtr lpPrevWndFunc, [HWND]uint hWnd, uint Msg, int wParam, int lParam);
        
        /// <summary>
        /// A zero bitmap gives a solid caret of the given size; the new caret stays hidden until
        /// ShowCaret.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "CreateCaret", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool CreateCaret([HWND]uint hWnd, [HBITMAP]uint hBitmap, int nWidth, int nHeight);
        
        /// <summary>
        /// A thread has only one caret, so it is destroyed when the owning window gives it up.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "DestroyCaret", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool DestroyCaret();
        
        /// <summary>
        /// The focus rectangle is drawn with XOR, so a second call with the same rectangle erases
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "DrawFocusRect", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool DrawFocusRect([HDC]uint hDC, [System.Runtime.InteropServices.In]ref TRect lprc);
        
        /// <summary>
        /// With nCount -1 the text is read to its null terminator. The rectangle is passed by
        /// reference because flags such as DT_CALCRECT write the measured size back instead of
        /// drawing. Returns the text height.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "DrawText", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int DrawText([HDC]uint hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat);
        
        /// <summary>
        /// Returns zero when the format is unavailable. The handle stays owned by the clipboard:
        /// lock it to read, unlock it, and never free it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "GetClipboardData", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int GetClipboardData(uint uFormat);
        
        /// <summary>
        /// Each DC from GetDC or GetWindowDC must be returned with ReleaseDC using the same window
        /// handle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "GetDC", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        [return: HDC]
        internal static extern uint GetDC([HWND]uint hWnd);
        
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "GetSystemMetrics", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int GetSystemMetrics(int nIndex);
        
        /// <summary>
        /// Covers the whole window, including the non-client area, whereas GetDC covers only the
        /// client area.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "GetWindowDC", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        [return: HDC]
        internal static extern uint GetWindowDC([HWND]uint hWnd);
        
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "GetWindowLong", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int GetWindowLong([HWND]uint hWnd, int nIndex);
        
        /// <summary>
        /// Negative amounts shrink the rectangle: 0,0,10,10 inflated by -1,-1 becomes 1,1,9,9.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "InflateRect", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool InflateRect(ref TRect lprc, int dx, int dy);
        
        /// <summary>
        /// The rectangle is only read; bErase requests that the background be erased when the area
        /// is repainted.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "InvalidateRect", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool InvalidateRect([HWND]uint hWnd, [System.Runtime.InteropServices.In]ref TRect lpRect, LongBool bErase);
        
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "IsCharAlphaW", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool IsCharAlphaW(char ch);
        
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "IsWindowVisible", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool IsWindowVisible([HWND]uint hWnd);
        
        /// <summary>
        /// Returns the identifier of the button the user chose, or 0 on failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "MessageBox", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int MessageBox([HWND]uint hWnd, string lpText, string lpCaption, uint uType);
        
        /// <summary>
        /// wRemoveMsg decides whether a matching message is taken off the queue. The call returns
        /// false at once when none is waiting instead of blocking.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "PeekMessage", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool PeekMessage(out tagMSG lpMsg, [HWND]uint hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);
        
        /// <summary>
        /// The same name yields the same format id in every process; 0 means failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "RegisterClipboardFormat", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern uint RegisterClipboardFormat(string lpszFormat);
        
        /// <summary>
        /// Returns 1 when the DC was released.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "ReleaseDC", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int ReleaseDC([HWND]uint hWnd, [HDC]uint hDC);
        
        /// <summary>
        /// IntPtr.Zero for both rectangles scrolls the whole client area, and the uncovered strip
        /// is invalidated for repainting.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "ScrollWindow", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool ScrollWindow([HWND]uint hWnd, int XAmount, int YAmount, IntPtr Rect, IntPtr ClipRect);
        
        /// <summary>
        /// The call is synchronous and returns the target window procedure's result only after it
        /// has handled the message.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SendMessage", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int SendMessage([HWND]uint hWnd, uint Msg, int wParam, int lParam);
        
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SetCaretPos", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool SetCaretPos(int X, int Y);
        
        /// <summary>
        /// The clipboard must be open when this is called; on success the system owns hMem.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SetClipboardData", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int SetClipboardData(uint uFormat, int hMem);
        
        /// <summary>
        /// Returns the previous cursor so it can be restored later.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SetCursor", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        [return: HICON]
        internal static extern uint SetCursor([HICON]uint hCursor);
        
        /// <summary>
        /// Returns the window that had focus before, or zero.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SetFocus", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        [return: HWND]
        internal static extern uint SetFocus([HWND]uint hWnd);
        
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SetParent", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        [return: HWND]
        internal static extern uint SetParent([HWND]uint hWndChild, [HWND]uint hWndNewParent);
        
        /// <summary>
        /// The coordinates are stored as given, with no reordering of left and right or top and
        /// bottom.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SetRect", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool SetRect(out TRect lprc, int xLeft, int yTop, int xRight, int yBottom);
        
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SetRectEmpty", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool SetRectEmpty(out TRect lprc);
        
        /// <summary>
        /// Returns the new position of the scroll box; Redraw repaints the bar.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SetScrollInfo", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int SetScrollInfo([HWND]uint hWnd, int BarFlag, [System.Runtime.InteropServices.In]ref tagSCROLLINFO ScrollInfo, LongBool Redraw);
        
        /// <summary>
        /// Integer overload for style bits and other plain values.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SetWindowLong", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern int SetWindowLong([HWND]uint hWnd, int nIndex, int dwNewLong);
        
        /// <summary>
        /// Subclassing overload that returns the previous window procedure for CallWindowProc. The
        /// delegate must stay referenced in managed code while the window can call it, because the
        /// unmanaged pointer does not keep it alive.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SetWindowLong", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern IntPtr SetWindowLong([HWND]uint hWnd, int nIndex, TFNWndProc dwNewLong);
        
        /// <summary>
        /// uFlags choose which of position, size and z-order the call ignores.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SetWindowPos", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool SetWindowPos([HWND]uint hWnd, [HWND]uint hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "ShowCaret", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool ShowCaret([HWND]uint hWnd);
        
        /// <summary>
        /// wBar chooses the horizontal bar, the vertical bar or both.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "ShowScrollBar", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool ShowScrollBar([HWND]uint hWnd, int wBar, LongBool bShow);
        
        /// <summary>
        /// Returns whether the window was visible before the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "ShowWindow", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool ShowWindow([HWND]uint hWnd, int nCmdShow);
        /// <summary>
        /// A COLORREF is laid out as 0x00BBGGRR, so red is the low byte: 0x00336699 gives R 0x99, G
        /// 0x66, B 0x33.
        /// </summary>
        internal static byte GetRValue(uint rgb)
        {
            byte result = (byte)(rgb);
            return result;
        }
        
        internal static byte GetGValue(uint rgb)
        {
            byte result = (byte)(rgb >> 8);
            return result;
        }
        
        internal static byte GetBValue(uint rgb)
        {
            byte result = (byte)(rgb >> 16);
            return result;
        }
        
        internal static void InitializeWindowsUnit()
        {
        }
        
        /// <summary>
        /// Forces the System and Types initializers to run, each at most once, before this class's
        /// empty InitializeWindowsUnit.
        /// </summary>
        static Windows()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            InitializeWindowsUnit();
        }
    }
}
