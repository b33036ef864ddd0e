/*
 * Draws a print preview of the pages produced by an attached TecCustomPrinter, one page at a time,
 * scaled to the zoom and framed by view margins with a drop shadow. Zoom can be fixed (zmCustom)
 * or derived from the client size (zmPageWidth, zmWholePage) by UpdateZoom, which runs after
 * resizing, window creation, a printer change and a mode change. Page, Zoom and ScrollOffset share
 * a pattern: the setter clamps through SetPage or CheckOffset, then resyncs the scroll bars with
 * AdjustScrollBar and repaints. Scroll-bar, wheel and key messages are turned into either page
 * changes or scroll-offset changes, depending on the zoom mode.
 */
using System;
using Borland.Vcl.Messages;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Forms;

namespace ecPrint
{
  public partial class TecCustomPreview : TCustomControl
  {
    /// <summary>
    /// Source of page count, printer metrics and page drawing; cleared by Notification when the
    /// printer component is removed.
    /// </summary>
    internal TecCustomPrinter FSyntPrinter;
    internal TBorderStyle FBorderStyle;
    internal int FPage;
    /// <summary>
    /// Zoom in percent; 100 draws the page at its physical size at screen resolution.
    /// </summary>
    internal int FZoom;
    internal int FShadowSize;
    /// <summary>
    /// Pixel offset of the view into the page area; after CheckOffset it may be negative, which
    /// centers a page smaller than the client area.
    /// </summary>
    internal Borland.Vcl.Types.TPoint FScrollOffset;
    internal TPreviewZoomMode FZoomMode;
    internal Borland.Vcl.Classes.TNotifyEvent FOnZoomChanged;
    internal Borland.Vcl.Classes.TNotifyEvent FOnPageChanged;
    /// <summary>
    /// Blank space in pixels kept around the page on each side; it is part of the scrollable
    /// extent.
    /// </summary>
    protected internal Borland.Vcl.Types.TRect FViewMargin;

    [Borland.Delphi.System.MessageMethod((uint)Borland.Vcl.Messages.Msgs.WM_ERASEBKGND)]
    internal virtual void WMEraseBkgnd(ref TWMEraseBkgnd Msg)
    {
      // Returning 1 suppresses the default background erase; Paint fills the background itself,
      // around the page, which avoids a flash of the whole area.
      Msg.Result = 1;
    }

    [Borland.Delphi.System.MessageMethod((uint)Borland.Vcl.Messages.Msgs.WM_VSCROLL)]
    internal virtual void WMVScroll(ref Borland.Vcl.Messages.TWMScroll Message)
    {
      this.VertScroll(Message.ScrollCode, Message.Pos);
    }

    [Borland.Delphi.System.MessageMethod((uint)Borland.Vcl.Messages.Msgs.WM_HSCROLL)]
    internal virtual void WMHScroll(ref Borland.Vcl.Messages.TWMScroll Message)
    {
      this.HorzScroll(Message.ScrollCode, Message.Pos);
    }

    [Borland.Delphi.System.MessageMethod((uint)Borland.Vcl.Controls.Msgs.CM_MOUSEWHEEL)]
    internal virtual void CMMouseWheel(ref Borland.Vcl.Controls.TCMMouseWheel Message)
    {
      // One notch is a delta of 120, so in whole-page mode each notch moves one page, backward
      // when the wheel turns away from the user; in other modes the delta is used directly as a
      // vertical pixel scroll.
      if (FZoomMode == TPreviewZoomMode.zmWholePage) Page = Page - Message.WheelDelta / 120;
      else ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X, ScrollOffset.Y - Message.WheelDelta);
      Message.Result = 1;
    }

    [Borland.Delphi.System.MessageMethod((uint)Borland.Vcl.Messages.Msgs.WM_SIZE)]
    internal virtual void WMSize(ref Borland.Vcl.Messages.TWMSize Message)
    {
      base.WMSize(ref Message);
      // The page-width and whole-page zooms depend on the client size, so they are recomputed
      // after the base handler updates it.
      UpdateZoom();
    }

    [Borland.Delphi.System.MessageMethod((uint)Borland.Vcl.Messages.Msgs.WM_GETDLGCODE)]
    internal virtual void WMGetDlgCode(ref TWMNoParams Message)
    {
      // Requesting arrow and all other keys keeps a dialog from using them for focus navigation,
      // so they reach KeyDown.
      Message.Result = Borland.Vcl.Windows.Consts.DLGC_WANTARROWS | Borland.Vcl.Windows.Consts.DLGC_WANTALLKEYS;
    }

    internal void SetBorderStyle(TBorderStyle Value)
    {
      if (Value != FBorderStyle)
      {
        // The border bits are applied only in CreateParams, so the window has to be recreated for
        // the change to show.
        FBorderStyle = Value; RecreateWnd();
      }
    }

    internal void SetPage(int Value)
    {
      // Clamps to 1..PageCount, with the lower bound applied last; with no printer PageCount is 0,
      // so the value becomes 1.
      if (Value > PageCount) Value = PageCount;
      if (Value < 1) Value = 1;
      if (FPage != Value)
      {
        FPage = Value; Invalidate();
        if (FOnPageChanged != null) FOnPageChanged(this);
        // In whole-page mode the vertical scroll bar shows the page number, so it is resynced
        // here.
        if (FZoomMode == TPreviewZoomMode.zmWholePage) AdjustScrollBar();
      }
    }

    internal void SetZoom(int Value)
    {
      // Non-positive zooms fall back to 100%; the update runs even for an unchanged value when the
      // mode was not custom, because setting Zoom always switches to zmCustom.
      if (Value <= 0) Value = 100;
      if (FZoom != Value || FZoomMode != TPreviewZoomMode.zmCustom)
      {
        FZoom = Value; FZoomMode = TPreviewZoomMode.zmCustom; CheckOffset(); AdjustScrollBar(); Invalidate();
        if (FOnZoomChanged != null) FOnZoomChanged(this);
      }
    }

    internal void SetScrollOffset(Borland.Vcl.Types.TPoint Value)
    {
      Borland.Vcl.Types.TPoint OldOffs = FScrollOffset;
      // CheckOffset may clamp the requested value, so the real movement is measured against the
      // clamped offset.
      FScrollOffset = Value; CheckOffset();
      Borland.Vcl.Types.TPoint dS = new Borland.Vcl.Types.TPoint();
      dS.X = OldOffs.X - FScrollOffset.X;
      dS.Y = OldOffs.Y - FScrollOffset.Y;
      if (dS.X != 0 || dS.Y != 0)
      {
        // ScrollWindow shifts the pixels already on screen by the offset difference, for example
        // by -10 horizontally when the offset grows by 10, and invalidates only the exposed strip;
        // Update then repaints that strip at once.
        Borland.Vcl.Windows.Unit.ScrollWindow(Handle, dS.X, dS.Y, System.IntPtr.Zero, System.IntPtr.Zero);
        Update(); AdjustScrollBar();
      }
    }

    internal void SetSyntPrinter(TecCustomPrinter Value)
    {
      if (!object.Equals(FSyntPrinter, Value))
      {
        FSyntPrinter = Value;
        // FreeNotification makes the printer report its removal to Notification so the reference
        // does not outlive it.
        if (FSyntPrinter != null) FSyntPrinter.FreeNotification(this);
        // Page = 0 is clamped to 1, which resets the view to the first page of the new printer.
        Page = 0; UpdateZoom();
      }
    }

    internal void SetZoomMode(TPreviewZoomMode Value)
    {
      if (FZoomMode != Value)
      {
        FZoomMode = Value; UpdateZoom();
      }
    }

    /// <summary>
    /// Recomputes FZoom from the client size in the fitted modes and leaves it unchanged in
    /// zmCustom, then reclamps, resyncs and repaints, raising OnZoomChanged only if the value
    /// changed.
    /// </summary>
    internal void UpdateZoom()
    {
      TecPrinterInfo Info;
      int OldZoom = FZoom;
      if (FSyntPrinter != null)
      {
        Info = FSyntPrinter.PrnInfo;
        {
          if (FZoomMode == TPreviewZoomMode.zmPageWidth)
          {
            // Page width in screen pixels at 100%: printer units are scaled by screen dots per
            // inch over printer dots per inch, for example 4800 * 96 / 600 = 768.
            int VScale = Borland.Vcl.Windows.Unit.MulDiv(Info.PageSize.X, Info.ScreenInch.X, Info.Inch.X);
            // The zoom that makes the page fill the client width minus margins; with a client
            // width of 828 and margins of 30 each, 768 * 100 / 768 gives 100.
            FZoom = Borland.Vcl.Windows.Unit.MulDiv(ClientWidth - FViewMargin.Left - FViewMargin.Right, 100, VScale);
          }
          else
          {
            if (FZoomMode == TPreviewZoomMode.zmWholePage)
            {
              int VScale = Borland.Vcl.Windows.Unit.MulDiv(Info.PageSize.Y, Info.ScreenInch.Y, Info.Inch.Y);
              int HScale = Borland.Vcl.Windows.Unit.MulDiv(Info.PageSize.X, Info.ScreenInch.X, Info.Inch.X);
              VScale = Borland.Vcl.Windows.Unit.MulDiv(ClientHeight - FViewMargin.Top - FViewMargin.Bottom, 100, VScale);
              HScale = Borland.Vcl.Windows.Unit.MulDiv(ClientWidth - FViewMargin.Left - FViewMargin.Right, 100, HScale);
              // Takes the smaller of the height and width fits so the whole page is visible in
              // both directions.
              if (VScale < HScale) FZoom = VScale; else FZoom = HScale;
            }
          }
        }
      }
      CheckOffset(); AdjustScrollBar(); Invalidate();
      if (OldZoom != FZoom && FOnZoomChanged != null) FOnZoomChanged(this);
    }

    /// <summary>
    /// Keeps FScrollOffset within 0..(page size + margins - client size) on each axis. When the
    /// content is smaller than the client, the maximum is negative and the offset is set to half of
    /// it, which centers the page; for example a content width of 444 in a client of 800 gives
    /// -356, so X = -178.
    /// </summary>
    internal void CheckOffset()
    {
      int MaxHScr; int MaxVScr;
      Borland.Vcl.Types.TPoint PSize = CalcPageSize();
      MaxHScr = PSize.X + FViewMargin.Left + FViewMargin.Right - ClientWidth;
      MaxVScr = PSize.Y + FViewMargin.Top + FViewMargin.Bottom - ClientHeight;
      if (FScrollOffset.X < 0) FScrollOffset.X = 0;
      if (FScrollOffset.Y < 0) FScrollOffset.Y = 0;
      if (FScrollOffset.X > MaxHScr) FScrollOffset.X = MaxHScr;
      if (FScrollOffset.Y > MaxVScr) FScrollOffset.Y = MaxVScr;
      // These two lines run after the clamps and override them whenever the content fits.
      if (MaxHScr < 0) FScrollOffset.X = MaxHScr / 2;
      if (MaxVScr < 0) FScrollOffset.Y = MaxVScr / 2;
    }

    internal void CanvasChanging(object Sender)
    {
      // Makes the canvas font resolve its point size against the printer's vertical resolution,
      // which the mapped drawing in Paint uses as its logical units.
      if (FSyntPrinter != null && FSyntPrinter.PrnInfo.Inch.Y != Canvas.Font.PixelsPerInch)
      {
        // Size is read before the resolution changes and set again afterwards, so the font keeps
        // its point size at the new resolution.
        int FS = Canvas.Font.Size; Canvas.Font.PixelsPerInch = FSyntPrinter.PrnInfo.Inch.Y; Canvas.Font.Size = FS;
      }
    }

    internal int GetPageCount()
    {
      if (FSyntPrinter != null) return FSyntPrinter.PageCount;
      else return 0;
    }

    /// <summary>
    /// Line steps move 1 pixel and page steps move one client width; every result passes through
    /// SetScrollOffset, which clamps it.
    /// </summary>
    internal void HorzScroll(int Code, int nPos)
    {
      switch (Code)
      {
        case Borland.Vcl.Windows.Consts.SB_LINEUP:
          ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X - 1, ScrollOffset.Y);
          break;
        case Borland.Vcl.Windows.Consts.SB_PAGEUP:
          ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X - ClientWidth, ScrollOffset.Y);
          break;
        case Borland.Vcl.Windows.Consts.SB_TOP:
          ScrollOffset = Borland.Vcl.Types.Unit.Point(0, ScrollOffset.Y);
          break;
        case Borland.Vcl.Windows.Consts.SB_LINEDOWN:
          ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X + 1, ScrollOffset.Y);
          break;
        case Borland.Vcl.Windows.Consts.SB_PAGEDOWN:
          ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X + ClientWidth, ScrollOffset.Y);
          break;
        case Borland.Vcl.Windows.Consts.SB_BOTTOM:
          // A large value that CheckOffset clamps to the rightmost valid offset.
          ScrollOffset = Borland.Vcl.Types.Unit.Point(100000, ScrollOffset.Y);
          break;
        case Borland.Vcl.Windows.Consts.SB_THUMBPOSITION:
        case Borland.Vcl.Windows.Consts.SB_THUMBTRACK:
          ScrollOffset = Borland.Vcl.Types.Unit.Point(nPos, ScrollOffset.Y);
          break;
      }
    }

    internal void VertScroll(int Code, int nPos)
    {
      // In whole-page mode the vertical bar's range is page numbers (see AdjustScrollBar), so each
      // code maps to a page change and the thumb position is a page number.
      if (FZoomMode == TPreviewZoomMode.zmWholePage)
        switch (Code)
        {
          case Borland.Vcl.Windows.Consts.SB_LINEUP:
            Page = Page - 1;
            break;
          case Borland.Vcl.Windows.Consts.SB_PAGEUP:
            Page = Page - 1;
            break;
          case Borland.Vcl.Windows.Consts.SB_TOP:
            Page = 1;
            break;
          case Borland.Vcl.Windows.Consts.SB_LINEDOWN:
            Page = Page + 1;
            break;
          case Borland.Vcl.Windows.Consts.SB_PAGEDOWN:
            Page = Page + 1;
            break;
          case Borland.Vcl.Windows.Consts.SB_BOTTOM:
            Page = PageCount;
            break;
          case Borland.Vcl.Windows.Consts.SB_THUMBPOSITION:
          case Borland.Vcl.Windows.Consts.SB_THUMBTRACK:
            Page = nPos;
            break;
        }
      else
        switch (Code)
        {
          case Borland.Vcl.Windows.Consts.SB_LINEUP:
            ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X, ScrollOffset.Y - 1);
            break;
          case Borland.Vcl.Windows.Consts.SB_PAGEUP:
            ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X, ScrollOffset.Y - ClientHeight);
            break;
          case Borland.Vcl.Windows.Consts.SB_TOP:
            ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X, 0);
            break;
          case Borland.Vcl.Windows.Consts.SB_LINEDOWN:
            ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X, ScrollOffset.Y + 1);
            break;
          case Borland.Vcl.Windows.Consts.SB_PAGEDOWN:
            ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X, ScrollOffset.Y + ClientHeight);
            break;
          case Borland.Vcl.Windows.Consts.SB_BOTTOM:
            // Clamped by CheckOffset to the bottommost valid offset.
            ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X, 100000);
            break;
          case Borland.Vcl.Windows.Consts.SB_THUMBPOSITION:
          case Borland.Vcl.Windows.Consts.SB_THUMBTRACK:
            ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X, nPos);
            break;
        }
    }

    /// <summary>
    /// With a printer attached at run time, draws the page frame and shadow, fills the remaining
    /// background, then switches to a mapping from printer units to the scaled page and lets the
    /// printer draw the current page. Otherwise draws a small placeholder page rectangle in the
    /// center.
    /// </summary>
    protected internal override void Paint()
    {
      TCanvas aCanvas = Canvas;
      TecPrinterInfo Info;
      Borland.Vcl.Types.TPoint Ofs = new Borland.Vcl.Types.TPoint();
      if (FSyntPrinter != null && (Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Borland.Vcl.Classes.TComponentState.csDesigning) == 0)
      {
        Borland.Vcl.Types.TPoint PSize = CalcPageSize();
        Borland.Vcl.Types.TRect R = new Borland.Vcl.Types.TRect();
        R.Left = FViewMargin.Left - FScrollOffset.X;
        R.Top = FViewMargin.Top - FScrollOffset.Y;
        R.Right = PSize.X + R.Left;
        R.Bottom = PSize.Y + R.Top;
        // The region starts as the page rectangle; GetClipRgn then copies the canvas's current
        // clip into it, keeping it for restoring after DrawPage's exclusions.
        uint ClpRg = Borland.Vcl.Windows.Unit.CreateRectRgn(R.Left, R.Top, R.Right, R.Bottom);
        Borland.Vcl.Windows.Unit.GetClipRgn(aCanvas.Handle, ClpRg);
        DrawPage(R);
        aCanvas.Brush.Color = Color;
        aCanvas.Brush.Style = Borland.Vcl.Graphics.TBrushStyle.bsSolid;
        aCanvas.Pen.Style = Borland.Vcl.Graphics.TPenStyle.psClear;
        // DrawPage has excluded the page and shadow from the clip, so this fill paints only the
        // background around them.
        aCanvas.FillRect(aCanvas.ClipRect);
        Borland.Vcl.Windows.Unit.SelectClipRgn(aCanvas.Handle, ClpRg);
        Borland.Vcl.Windows.Unit.DeleteObject(ClpRg);
        Info = FSyntPrinter.PrnInfo;
        // Anisotropic mapping scales each axis on its own: printer page size in logical units maps
        // onto PSize pixels.
        Borland.Vcl.Windows.Unit.SetMapMode(aCanvas.Handle, Borland.Vcl.Windows.Consts.MM_ANISOTROPIC);
        Borland.Vcl.Windows.Unit.SetWindowExtEx(aCanvas.Handle, Info.PageSize.X, Info.PageSize.Y, System.IntPtr.Zero);
        Borland.Vcl.Windows.Unit.SetViewportExtEx(aCanvas.Handle, PSize.X, PSize.Y, System.IntPtr.Zero);
        // The device origin is moved to where the printable area begins: the printer's minimum
        // top-left margin scaled to screen pixels, plus the view margin, minus the scroll offset.
        Ofs.X = Borland.Vcl.Windows.Unit.MulDiv(Info.MinMargin.Left, PSize.X, Info.PageSize.X) + FViewMargin.Left - FScrollOffset.X;
        Ofs.Y = Borland.Vcl.Windows.Unit.MulDiv(Info.MinMargin.Top, PSize.Y, Info.PageSize.Y) + FViewMargin.Top - FScrollOffset.Y;
        Borland.Vcl.Windows.Unit.SetViewportOrgEx(aCanvas.Handle, Ofs.X, Ofs.Y, System.IntPtr.Zero);
        // In the mapped logical units this clips drawing to the printable size, measured from the
        // new origin.
        Borland.Vcl.Windows.Unit.IntersectClipRect(aCanvas.Handle, 0, 0, Info.PrintSize.X, Info.PrintSize.Y);
        FSyntPrinter.PrintToCanvas(Canvas, FPage);
      }
      else
      {
        aCanvas.Brush.Color = Color;
        aCanvas.Brush.Style = Borland.Vcl.Graphics.TBrushStyle.bsSolid;
        aCanvas.Pen.Style = Borland.Vcl.Graphics.TPenStyle.psClear;
        aCanvas.FillRect(aCanvas.ClipRect);
        aCanvas.Brush.Color = TColors.clWhite;
        aCanvas.Brush.Style = Borland.Vcl.Graphics.TBrushStyle.bsSolid;
        aCanvas.Pen.Color = TColors.clBlack;
        aCanvas.Pen.Width = 1;
        aCanvas.Pen.Style = Borland.Vcl.Graphics.TPenStyle.psSolid;
        Ofs.X = (ClientWidth - 50) / 2;
        // The placeholder is a 50 by 70 pixel rectangle centered in the client area.
        Ofs.Y = (ClientHeight - 70) / 2;
        aCanvas.Rectangle(Borland.Vcl.Types.Unit.Rect(Ofs.X, Ofs.Y, Ofs.X + 50, Ofs.Y + 70));
      }
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      // Always requests both scroll bars, plus the border bits looked up for the current border
      // style.
      Params.Style = Params.Style | Borland.Vcl.Windows.Consts.WS_HSCROLL | Borland.Vcl.Windows.Consts.WS_VSCROLL | BorderStyleTable.BorderStyles[(int)FBorderStyle] | Borland.Vcl.Windows.Consts.WS_CLIPCHILDREN;
      if (Borland.Vcl.Controls.Unit.NewStyleControls && Ctl3D && FBorderStyle == TBorderStyle.bsSingle)
      {
        // With 3D controls enabled a single border is drawn as a sunken client edge instead of a
        // flat WS_BORDER.
        Params.Style = Params.Style & ~ Borland.Vcl.Windows.Consts.WS_BORDER;
        Params.ExStyle = Params.ExStyle | Borland.Vcl.Windows.Consts.WS_EX_CLIENTEDGE;
      }
    }

    protected internal override void CreateWnd()
    {
      // UpdateZoom runs only after the handle exists, because AdjustScrollBar does nothing without
      // one.
      base.CreateWnd(); UpdateZoom();
    }

    protected internal override void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == Borland.Vcl.Classes.TOperation.opRemove && object.Equals(AComponent, FSyntPrinter)) FSyntPrinter = null;
    }

    protected internal override void MouseDown(TMouseButton Button, Borland.Vcl.Classes.TShiftState Shift, int X, int Y)
    {
      base.MouseDown(Button, Shift, X, Y);
      // Taking focus on a click lets the control receive the keys handled in KeyDown.
      SetFocus();
    }

    protected internal override void KeyDown(ref ushort Key, Borland.Vcl.Classes.TShiftState Shift)
    {
      base.KeyDown(ref Key, Shift);
      // Arrow keys scroll by 10 pixels, or by 50 with Ctrl held; page keys change the page in
      // every zoom mode.
      int SL = 10;
      if ((Shift & Borland.Vcl.Classes.TShiftState.ssCtrl) != 0) SL = 50;
      switch (Key)
      {
        case Borland.Vcl.Windows.Consts.VK_PRIOR:
          Page = Page - 1;
          break;
        case Borland.Vcl.Windows.Consts.VK_NEXT:
          Page = Page + 1;
          break;
        case Borland.Vcl.Windows.Consts.VK_END:
          Page = PageCount;
          break;
        case Borland.Vcl.Windows.Consts.VK_HOME:
          Page = 1;
          break;
        case Borland.Vcl.Windows.Consts.VK_LEFT:
          ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X - SL, ScrollOffset.Y);
          break;
        case Borland.Vcl.Windows.Consts.VK_RIGHT:
          ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X + SL, ScrollOffset.Y);
          break;
        case Borland.Vcl.Windows.Consts.VK_UP:
          ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X, ScrollOffset.Y - SL);
          break;
        case Borland.Vcl.Windows.Consts.VK_DOWN:
          ScrollOffset = Borland.Vcl.Types.Unit.Point(ScrollOffset.X, ScrollOffset.Y + SL);
          break;
      }
    }

    /// <summary>
    /// Does nothing until the window handle exists. The horizontal bar is shown only in custom
    /// zoom, and the vertical bar whenever a printer is attached outside design time;
    /// SIF_DISABLENOSCROLL disables a bar instead of hiding it when nothing needs scrolling.
    /// </summary>
    protected internal void AdjustScrollBar()
    {
      if (HandleAllocated())
      {
        bool VertCust; Borland.Vcl.Windows.tagSCROLLINFO SI = new Borland.Vcl.Windows.tagSCROLLINFO();
        SI.nMin = 0;
        SI.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(Borland.Vcl.Windows.tagSCROLLINFO));
        SI.fMask = Borland.Vcl.Windows.Consts.SIF_ALL | Borland.Vcl.Windows.Consts.SIF_DISABLENOSCROLL;
        Borland.Vcl.Types.TPoint PSize = CalcPageSize();
        VertCust = (Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Borland.Vcl.Classes.TComponentState.csDesigning) == 0
          && FSyntPrinter != null;
        Borland.Vcl.Windows.Unit.ShowScrollBar(Handle, Borland.Vcl.Windows.Consts.SB_HORZ, FZoomMode == TPreviewZoomMode.zmCustom && VertCust);
        Borland.Vcl.Windows.Unit.ShowScrollBar(Handle, Borland.Vcl.Windows.Consts.SB_VERT, VertCust);
        if (VertCust)
        {
          TPreviewZoomMode Mode = FZoomMode;
          if (Mode == TPreviewZoomMode.zmPageWidth)
          {
            // In page-width mode the vertical bar covers the page height plus margins in pixels,
            // with one client height as the page size.
            SI.nMax = PSize.Y + FViewMargin.Top + FViewMargin.Bottom;
            SI.nPos = FScrollOffset.Y;
            SI.nPage = (uint)ClientHeight;
            Borland.Vcl.Windows.Unit.SetScrollInfo(Handle, Borland.Vcl.Windows.Consts.SB_VERT, ref SI, true);
          }
          else
          {
            if (Mode == TPreviewZoomMode.zmWholePage)
            {
              // In whole-page mode the bar counts pages: range 1..PageCount, one page per step.
              SI.nMin = 1;
              SI.nMax = PageCount;
              SI.nPos = Page;
              SI.nPage = 1;
              Borland.Vcl.Windows.Unit.SetScrollInfo(Handle, Borland.Vcl.Windows.Consts.SB_VERT, ref SI, true);
            }
            else
            {
              // In custom zoom both bars use pixel extents; the same SCROLLINFO is reused, so each
              // field is set again before the second call.
              SI.nMax = PSize.X + FViewMargin.Left + FViewMargin.Right;
              SI.nPos = FScrollOffset.X;
              SI.nPage = (uint)ClientWidth;
              Borland.Vcl.Windows.Unit.SetScrollInfo(Handle, Borland.Vcl.Windows.Consts.SB_HORZ, ref SI, true);
              SI.nMax = PSize.Y + FViewMargin.Top + FViewMargin.Bottom;
              SI.nPos = FScrollOffset.Y;
              SI.nPage = (uint)ClientHeight;
              Borland.Vcl.Windows.Unit.SetScrollInfo(Handle, Borland.Vcl.Windows.Consts.SB_VERT, ref SI, true);
            }
          }
        }
      }
    }

    /// <summary>
    /// Size of the whole page in screen pixels at the current zoom, or (0, 0) without a printer;
    /// for example 4800 printer units at 600 dpi on a 96 dpi screen at 50% give 384.
    /// </summary>
    protected internal Borland.Vcl.Types.TPoint CalcPageSize()
    {
      TecPrinterInfo Info;
      Borland.Vcl.Types.TPoint Result;
      if (FSyntPrinter == null) Result = Borland.Vcl.Types.Unit.Point(0, 0);
      else
      {
        Info = FSyntPrinter.PrnInfo;
        Result.X = Borland.Vcl.Windows.Unit.MulDiv(Borland.Vcl.Windows.Unit.MulDiv(Info.PageSize.X, Info.ScreenInch.X, Info.Inch.X), FZoom, 100);
        Result.Y = Borland.Vcl.Windows.Unit.MulDiv(Borland.Vcl.Windows.Unit.MulDiv(Info.PageSize.Y, Info.ScreenInch.Y, Info.Inch.Y), FZoom, 100);
      }
      return Result;
    }

    /// <summary>
    /// Draws the white page with a black frame and two shadow strips, offset by FShadowSize, along
    /// the bottom and right edges. All three areas are then excluded from the clip, so Paint's
    /// background fill does not cover them.
    /// </summary>
    protected internal virtual void DrawPage(Borland.Vcl.Types.TRect R)
    {
      TCanvas aCanvas = Canvas;
      aCanvas.Brush.Color = TColors.clWhite;
      aCanvas.Brush.Style = Borland.Vcl.Graphics.TBrushStyle.bsSolid;
      aCanvas.Pen.Color = TColors.clBlack;
      aCanvas.Pen.Width = 1;
      aCanvas.Pen.Style = Borland.Vcl.Graphics.TPenStyle.psSolid;
      aCanvas.Rectangle(R);
      aCanvas.Brush.Color = TColors.cl3DDkShadow;
      aCanvas.FillRect(Borland.Vcl.Types.Unit.Rect(R.Left + FShadowSize, R.Bottom, R.Right + FShadowSize, R.Bottom + FShadowSize));
      Borland.Vcl.Windows.Unit.ExcludeClipRect(aCanvas.Handle, R.Left + FShadowSize, R.Bottom, R.Right + FShadowSize, R.Bottom + FShadowSize);
      aCanvas.FillRect(Borland.Vcl.Types.Unit.Rect(R.Right, R.Top + FShadowSize, R.Right + FShadowSize, R.Bottom));
      Borland.Vcl.Windows.Unit.ExcludeClipRect(aCanvas.Handle, R.Right, R.Top + FShadowSize, R.Right + FShadowSize, R.Bottom);
      Borland.Vcl.Windows.Unit.ExcludeClipRect(aCanvas.Handle, R.Left, R.Top, R.Right, R.Bottom);
    }

    public TecCustomPreview(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
      FBorderStyle = TBorderStyle.bsSingle; Align = TAlign.alClient; Color = TColors.clAppWorkSpace;
      // Default view margins are 30 pixels left and right and 20 pixels top and bottom, with a 10
      // pixel shadow and 100% zoom.
      FViewMargin = Borland.Vcl.Types.Unit.Rect(30, 20, 30, 20); FShadowSize = 10; FZoom = 100;
      // Hooked so that CanvasChanging can adjust the font resolution each time the canvas changes.
      Canvas.OnChange = new Borland.Vcl.Classes.TNotifyEvent(CanvasChanging);
    }

    public void UpdatePreview()
    {
      if (FSyntPrinter != null)
      {
        // Pages are rebuilt first so that the page count and metrics used by UpdateZoom are
        // current.
        FSyntPrinter.UpdatePages(); UpdateZoom();
      }
    }

    // properties

    [System.ComponentModel.Browsable(false)]
    public TBorderStyle BorderStyle
    {
      get { return FBorderStyle; }
      set { SetBorderStyle(value); }
    }

    [System.ComponentModel.Browsable(false)]
    public int Page
    {
      get { return FPage; }
      set { SetPage(value); }
    }

    [System.ComponentModel.Browsable(false)]
    public int PageCount
    {
      get { return GetPageCount(); }
    }

    [System.ComponentModel.Browsable(false)]
    public Borland.Vcl.Types.TPoint ScrollOffset
    {
      get { return FScrollOffset; }
      set { SetScrollOffset(value); }
    }

    [System.ComponentModel.Browsable(false)]
    public TecCustomPrinter SyntPrinter
    {
      get { return FSyntPrinter; }
      set { SetSyntPrinter(value); }
    }

    [System.ComponentModel.Browsable(false)]
    public int Zoom
    {
      get { return FZoom; }
      set { SetZoom(value); }
    }

    [System.ComponentModel.Browsable(false)]
    public TPreviewZoomMode ZoomMode
    {
      get { return FZoomMode; }
      set { SetZoomMode(value); }
    }

    // events

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public Borland.Vcl.Classes.TNotifyEvent get_OnZoomChanged()
    {
      return FOnZoomChanged;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnZoomChanged(Borland.Vcl.Classes.TNotifyEvent Value)
    {
      FOnZoomChanged = Value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public Borland.Vcl.Classes.TNotifyEvent get_OnPageChanged()
    {
      return FOnPageChanged;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnPageChanged(Borland.Vcl.Classes.TNotifyEvent Value)
    {
      FOnPageChanged = Value;
    }


    [System.ComponentModel.Browsable(false)]
    public event Borland.Vcl.Classes.TNotifyEvent OnZoomChanged
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        // Assigning replaces any previously attached handler rather than combining them, so at
        // most one handler is held.
        FOnZoomChanged = value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        // Removes the handler only if it is the one currently stored.
        if (FOnZoomChanged == value) FOnZoomChanged = null;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public event Borland.Vcl.Classes.TNotifyEvent OnPageChanged
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        // Same single-handler rule as OnZoomChanged: a new handler replaces the old one.
        FOnPageChanged = value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        if (FOnPageChanged == value) FOnPageChanged = null;
      }
    }
  }
}
