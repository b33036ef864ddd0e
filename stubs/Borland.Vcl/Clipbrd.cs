// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Clipbrd unit, an in-process clipboard,
// headless and written from the callers. Text is kept null-terminated as UTF-16 (CF_UNICODETEXT);
// the 8-bit text formats are made from it when asked for, as Windows does.
using System;
using System.Runtime.InteropServices;
using System.Text;
using W = Borland.Vcl.Windows.Unit;

namespace Borland.Vcl.Clipbrd
{
  public partial class TClipboard
  {
    int FOpenRefCount;

    public void Open() => FOpenRefCount++;
    public void Close() { if (FOpenRefCount > 0) FOpenRefCount--; }
    public void Clear() => W.EmptyClipboard();
    public bool HasFormat(ushort Format) => W.IsClipboardFormatAvailable(Format);

    /// <summary>Setting the text empties the clipboard first.</summary>
    public string AsText
    {
      get
      {
        int h = W.GetClipboardData(W.CF_UNICODETEXT);
        if (h == 0) return "";
        string s = Marshal.PtrToStringUni(W.GlobalLock(h), (int)W.GlobalSize(h) / 2);
        int z = s.IndexOf('\0');
        return z >= 0 ? s.Substring(0, z) : s;
      }
      set
      {
        Open();
        try
        {
          Clear();
          byte[] b = Encoding.Unicode.GetBytes((value ?? "") + "\0");
          int h = W.GlobalAlloc(W.GMEM_MOVEABLE, (uint)b.Length);
          Marshal.Copy(b, 0, W.GlobalLock(h), b.Length);
          W.SetClipboardData(W.CF_UNICODETEXT, h);
        }
        finally { Close(); }
      }
    }
    public void SetTextBuf(string Buffer) => AsText = Buffer;
    public string GetTextBuf() => AsText;
  }

  public partial class Unit
  {
    static TClipboard FClipboard;
    public static TClipboard Clipboard() => FClipboard ??= new TClipboard();
  }
}
