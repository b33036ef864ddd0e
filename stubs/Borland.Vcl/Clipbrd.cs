// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Clipbrd unit, an in-process clipboard,
// headless and written from the callers.
using System;
using System.Runtime.InteropServices;
using System.Text;
using W = Borland.Vcl.Windows.Unit;

namespace Borland.Vcl.Clipbrd
{
  public class TClipboard
  {
    int FOpenRefCount;

    public void Open() => FOpenRefCount++;
    public void Close() { if (FOpenRefCount > 0) FOpenRefCount--; }
    public void Clear() => W.EmptyClipboard();
    public bool HasFormat(ushort Format) => W.IsClipboardFormatAvailable(Format);

    /// <summary>Text is kept as UTF-16 in the CF_UNICODETEXT format; setting it empties the clipboard first.</summary>
    public string AsText
    {
      get
      {
        int h = W.GetClipboardData(W.CF_UNICODETEXT);
        if (h == 0) return "";
        return Marshal.PtrToStringUni(W.GlobalLock(h), (int)W.GlobalSize(h) / 2);
      }
      set
      {
        Open();
        try
        {
          Clear();
          byte[] b = Encoding.Unicode.GetBytes(value ?? "");
          int h = W.GlobalAlloc(W.GMEM_MOVEABLE, (uint)b.Length);
          Marshal.Copy(b, 0, W.GlobalLock(h), b.Length);
          W.SetClipboardData(W.CF_UNICODETEXT, h);
        }
        finally { Close(); }
      }
    }
  }

  public class Unit
  {
    static TClipboard FClipboard;
    public static TClipboard Clipboard() => FClipboard ??= new TClipboard();
  }
}
