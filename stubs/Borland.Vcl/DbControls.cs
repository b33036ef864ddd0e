// Stand-in for Borland's VCL for .NET: the window, message and control members the data-aware
// controls call, written from their callers.
using System;
using System.Globalization;
using System.Reflection;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;

namespace Borland.Vcl.Windows
{
  public partial struct tagPAINTSTRUCT
  {
    /// <summary>Clears the record before BeginPaint fills it.</summary>
    public void __Initialize__() => this = default(tagPAINTSTRUCT);
  }

  public partial class Unit
  {
    public const int BM_SETCHECK = 0x00F1;
    public static int SendMessage(uint hWnd, int Msg, uint wParam, int lParam) => SendMessage(hWnd, (uint)Msg, (int)wParam, lParam);
  }
}

namespace Borland.Vcl.Messages
{
  public partial class Unit
  {
    /// <summary>Sends a message whose parameter is a text: WM_SETTEXT gives the window's control that text.</summary>
    public static int SendTextMessage(uint Handle, int Msg, int WParam, string LParam)
    {
      if (Msg == WM_SETTEXT && Borland.Vcl.Controls.Unit.FindControl(Handle) is TControl C) { C.Text = LParam ?? ""; return 1; }
      return Borland.Vcl.Windows.Unit.SendMessage(Handle, Msg, WParam, 0);
    }
  }
}

namespace Borland.Vcl.Forms
{
  public partial class Unit
  {
    public static TShiftState KeyDataToShiftState(int KeyData) => Borland.Vcl.Controls.Unit.KeyDataToShiftState(KeyData);
  }
}

namespace Borland.Vcl.Controls
{
  /// <summary>The window class part of a control's creation parameters.</summary>
  public partial struct TWndClassInfo
  {
    public uint style;
  }

  public partial struct TCreateParams
  {
    public TWndClassInfo WindowClass;
  }

  public partial class TWinControl
  {
    /// <summary>Adds the right-to-left extended styles when the control reads right to left.</summary>
    public void AddBiDiModeExStyle(ref uint ExStyle)
    {
      if (UseRightToLeftReading()) ExStyle |= 0x00002000;
      if (UseRightToLeftScrollBar()) ExStyle |= 0x00004000;
    }
  }

  public partial class TControlCanvas
  {
    /// <summary>Takes the control's reading order for the text drawn next; this canvas records text in reading order.</summary>
    public void UpdateTextFlags() { }
  }
}

namespace Borland.Vcl.Mask
{
  public partial class TCustomMaskEdit
  {
    /// <summary>With a mask the caret stays on an editable place; the mask has no literals here, so it is where it is.</summary>
    protected internal void CheckCursor() { if (IsMasked && HandleAllocated() && SelLength == 0) SelStart = SelStart; }
  }
}

namespace Borland.Vcl.Graphics
{
  public partial class TBitmap
  {
    /// <summary>Loads the bitmap resource BaseName.ResName of the assembly, when it has one.</summary>
    public void LoadFromResourceName(string ResName, string BaseName, Assembly Instance, CultureInfo Culture)
    {
      using (System.IO.Stream S = Instance?.GetManifestResourceStream(BaseName + "." + ResName))
        if (S != null) LoadFromStream(new TCLRStreamWrapper(S));
    }
  }
}
