/*
 * Shows one page of an attached printer component as a zoomed, scrollable on-screen preview with a
 * drop shadow and margins. Zoom, page and scroll offset are set through the setters, which clamp
 * their values and redraw the control. They then call CheckOffset, AdjustScrollBar and Invalidate
 * in that order, so the offset is valid before the scroll bars and painting read it. Window
 * messages, keys and the mouse wheel all end up in the same Page and ScrollOffset setters. Paint
 * maps printer coordinates onto the zoomed page rectangle and lets the printer draw the current
 * page there.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace ecPrint
{
	public partial class TecCustomPreview : TCustomControl
	{
		private const int WM_SIZE = 0x0005;
		private const int WM_ERASEBKGND = 0x0014;
		private const int WM_GETDLGCODE = 0x0087;
		private const int WM_HSCROLL = 0x0114;
		private const int WM_VSCROLL = 0x0115;
		private const int CM_MOUSEWHEEL = 0xB043;
		private const uint WS_HSCROLL = 0x00100000;
		private const uint WS_VSCROLL = 0x00200000;
		private const uint WS_BORDER = 0x00800000;
		private const uint WS_CLIPCHILDREN = 0x02000000;
		private const uint WS_EX_CLIENTEDGE = 0x00000200;
		private const int SB_HORZ = 0;
		private const int SB_VERT = 1;
		private const uint SIF_RANGE = 0x0001;
		private const uint SIF_PAGE = 0x0002;
		private const uint SIF_POS = 0x0004;
		private const uint SIF_DISABLENOSCROLL = 0x0008;
		private const uint SIF_TRACKPOS = 0x0010;
		private const int MM_ANISOTROPIC = 8;
		private const int VK_PRIOR = 33;
		private const int VK_NEXT = 34;
		private const int VK_END = 35;
		private const int VK_HOME = 36;
		private const int VK_LEFT = 37;
		private const int VK_UP = 38;
		private const int VK_RIGHT = 39;
		private const int VK_DOWN = 40;
		private const int CsDesigning = 16;
		private const int SsCtrl = 4;

		internal TBorderStyle FBorderStyle;
		internal int FPage;
		/// <summary>
		/// Zoom as a percentage; CalcPageSize scales the page's 100% screen size by FZoom/100.
		/// </summary>
		internal int FZoom;
		internal int FShadowSize;
		/// <summary>
		/// Pixel offset of the view into the padded page area; CheckOffset makes it negative on an
		/// axis where the page is smaller than the client, which centres the page.
		/// </summary>
		internal TPoint FScrollOffset;
		internal TPreviewZoomMode FZoomMode;
		internal TNotifyEvent FOnZoomChanged;
		internal TNotifyEvent FOnPageChanged;
		/// <summary>
		/// Gap in client pixels around the page (30 left/right, 20 top/bottom by default), counted
		/// into the scrollable extent.
		/// </summary>
		protected internal TRect FViewMargin;

		[MessageMethod(WM_ERASEBKGND)]
		public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Msg)
		{
			Msg.Result = 1;
		}
		[MessageMethod(WM_VSCROLL)]
		public virtual void WMVScroll(ref TWMScroll Message)
		{
			VertScroll(Message.ScrollCode, Message.Pos);
		}
		[MessageMethod(WM_HSCROLL)]
		public virtual void WMHScroll(ref TWMScroll Message)
		{
			HorzScroll(Message.ScrollCode, Message.Pos);
		}
		[MessageMethod(CM_MOUSEWHEEL)]
		public virtual void CMMouseWheel(ref TCMMouseWheel Message)
		{
			if (FZoomMode == TPreviewZoomMode.zmWholePage)
			{
				// One wheel notch is 120 units, so a delta of 240 moves back two pages; integer
				// division makes a partial delta such as 60 move nothing.
				Page -= Message.WheelDelta / 120;
			}
			else
			{
				ScrollOffset = Types.Point(ScrollOffset.X, ScrollOffset.Y - Message.WheelDelta);
			}
			Message.Result = 1;
		}
		[MessageMethod(WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message)
		{
			base.WMSize(ref Message);
			// The zoom is recomputed on every resize because the page-width and whole-page modes
			// derive FZoom from the client size.
			UpdateZoom();
		}
		[MessageMethod(WM_GETDLGCODE)]
		public virtual void WMGetDlgCode(ref TWMNoParams Message)
		{
			Message.Result = 5;
		}
		internal void SetBorderStyle(TBorderStyle Value)
		{
			if (Value != this.FBorderStyle)
			{
				this.FBorderStyle = Value;
				// The border style is applied only in CreateParams, so the window must be
				// recreated for a change to show.
				base.RecreateWnd();
			}
		}
		internal void SetPage(int Value)
		{
			// The upper clamp comes before the lower one, so with PageCount 0 the page still ends
			// up 1.
			if (Value > PageCount)
			{
				Value = PageCount;
			}
			if (Value < 1)
			{
				Value = 1;
			}
			if (this.FPage != Value)
			{
				this.FPage = Value;
				Invalidate();
				if (FOnPageChanged != null)
				{
					FOnPageChanged(this);
				}
				// Only in whole-page mode does the vertical scroll bar track the page number, so
				// only then does it need updating.
				if (FZoomMode == TPreviewZoomMode.zmWholePage)
				{
					AdjustScrollBar();
				}
			}
		}
		internal void SetZoom(int Value)
		{
			// A zero or negative zoom falls back to 100%.
			if (Value <= 0)
			{
				Value = 100;
			}
			// Setting any zoom, even the current value, switches to custom mode when another mode
			// was active, so the scroll state is rebuilt for free scrolling.
			if ((this.FZoom != Value) || (FZoomMode != TPreviewZoomMode.zmCustom))
			{
				this.FZoom = Value;
				FZoomMode = TPreviewZoomMode.zmCustom;
				CheckOffset();
				AdjustScrollBar();
				Invalidate();
				if (FOnZoomChanged != null)
				{
					FOnZoomChanged(this);
				}
			}
		}
		internal void SetScrollOffset(TPoint Value)
		{
			TPoint p = FScrollOffset;
			// Assign first and let CheckOffset clamp, so the delta below compares the old offset
			// with the offset that is actually used.
			this.FScrollOffset = Value;
			CheckOffset();
			TPoint d = Types.Point(p.X - FScrollOffset.X, p.Y - FScrollOffset.Y);
			if ((d.X != 0) || (d.Y != 0))
			{
				// ScrollWindow moves the existing pixels by the delta, and Update then paints only
				// the exposed strip at once; a clamped request that ends up unchanged scrolls
				// nothing.
				Windows.ScrollWindow(Handle, d.X, d.Y, IntPtr.Zero, IntPtr.Zero);
				Update();
				AdjustScrollBar();
			}
		}
		internal void SetSyntPrinter(TecCustomPrinter Value)
		{
			if (!object.Equals(FSyntPrinter, Value))
			{
				this.FSyntPrinter = Value;
				if (FSyntPrinter != null)
				{
					// Registers for removal notice so Notification can clear the reference if the
					// printer is destroyed.
					FSyntPrinter.FreeNotification(this);
				}
				// Page 0 is clamped to 1 by SetPage, so a new printer always starts on its first
				// page.
				Page = 0;
				UpdateZoom();
			}
		}
		internal void SetZoomMode(TPreviewZoomMode Value)
		{
			if (this.FZoomMode != Value)
			{
				this.FZoomMode = Value;
				UpdateZoom();
			}
		}
		internal void UpdateZoom()
		{
			int oldZoom = FZoom;
			if (FSyntPrinter != null)
			{
				TecPrinterInfo inf = FSyntPrinter.PrnInfo;

				int pageSizePix;

				switch (FZoomMode)
				{
					case TPreviewZoomMode.zmPageWidth:
						// Page width in printer units, times ScreenInch/Inch, gives the page width
						// in screen pixels at 100%; e.g. 4960 units at 600 per inch and 96 screen
						// dpi is about 794 px.
						pageSizePix = Windows.MulDiv(inf.PageSize.X, inf.ScreenInch.X, inf.Inch.X);
						// Zoom is the available width as a percentage of that, e.g. (800 - 60) *
						// 100 / 794 = 93.
						FZoom = Windows.MulDiv(ClientWidth - FViewMargin.Left - FViewMargin.Right, 100, pageSizePix);
						break;
					case TPreviewZoomMode.zmWholePage:
						int zoomY = Windows.MulDiv(inf.PageSize.Y, inf.ScreenInch.Y, inf.Inch.Y);
						int zoomX = Windows.MulDiv(inf.PageSize.X, inf.ScreenInch.X, inf.Inch.X);
						zoomY = Windows.MulDiv(ClientHeight - FViewMargin.Top - FViewMargin.Bottom, 100, zoomY);
						zoomX = Windows.MulDiv(ClientWidth - FViewMargin.Left - FViewMargin.Right, 100, zoomX);
						// The smaller of the two fitting zooms is kept so the whole page fits both
						// ways; in custom mode FZoom is left as set.
						if (zoomY < zoomX)
						{
							FZoom = zoomY;
						}
						else
						{
							FZoom = zoomX;
						}
						break;
				}
			}
			CheckOffset();
			AdjustScrollBar();
			Invalidate();
			if ((oldZoom != FZoom) && (FOnZoomChanged != null))
			{
				FOnZoomChanged(this);
			}
		}
		internal void CheckOffset()
		{
			TPoint PageSize = CalcPageSize();
			int X = PageSize.X + FViewMargin.Left + FViewMargin.Right - ClientWidth;
			int Y = PageSize.Y + FViewMargin.Top + FViewMargin.Bottom - ClientHeight;
			// Clamps the offset to 0 through PageSize + margins - client, then overrides it on any
			// axis where the content is smaller than the client; e.g. content 660 wide in an 800
			// px client gives X = -140, offset -70, and the page starts 100 px from the left.
			if (FScrollOffset.X < 0)
			{
				FScrollOffset.X = 0;
			}
			if (FScrollOffset.Y < 0)
			{
				FScrollOffset.Y = 0;
			}
			if (FScrollOffset.X > X)
			{
				FScrollOffset.X = X;
			}
			if (FScrollOffset.Y > Y)
			{
				FScrollOffset.Y = Y;
			}
			if (X < 0)
			{
				FScrollOffset.X = X / 2;
			}
			if (Y < 0)
			{
				FScrollOffset.Y = Y / 2;
			}
		}
		internal void CanvasChanging(object Sender)
		{
			// Font resolution follows the printer's vertical dpi so text drawn through Paint's
			// mapping has printer metrics; Size is read first and written back so the point size
			// survives the resolution change.
			if ((FSyntPrinter != null) && (FSyntPrinter.PrnInfo.Inch.Y != Canvas.Font.PixelsPerInch))
			{
				int fontSize = Canvas.Font.Size;
				Canvas.Font.PixelsPerInch = FSyntPrinter.PrnInfo.Inch.Y;
				Canvas.Font.Size = fontSize;
			}
		}
		internal int GetPageCount()
		{
			int Result = 0;
			if (FSyntPrinter != null)
			{
				// Without a printer the count is 0, and SetPage then still holds page 1.
				Result = FSyntPrinter.PageCount;
			}
			else
			{
				Result = 0;
			}
			return Result;
		}
		internal void HorzScroll(int Code, int nPos)
		{
			switch (Code)
			{
				// Codes 0 and 1 step one pixel, 2 and 3 a client width, 6 goes to the start, 4 and
				// 5 take the thumb position.
				case 0:
					ScrollOffset = Types.Point(ScrollOffset.X - 1, ScrollOffset.Y);
					break;
				case 2:
					ScrollOffset = Types.Point(ScrollOffset.X - ClientWidth, ScrollOffset.Y);
					break;
				case 6:
					ScrollOffset = Types.Point(0, ScrollOffset.Y);
					break;
				case 1:
					ScrollOffset = Types.Point(ScrollOffset.X + 1, ScrollOffset.Y);
					break;
				case 3:
					ScrollOffset = Types.Point(ScrollOffset.X + ClientWidth, ScrollOffset.Y);
					break;
				case 7:
					// An oversize value that CheckOffset clamps to the far edge of the page.
					ScrollOffset = Types.Point(100000, ScrollOffset.Y);
					break;
				case 4:
				case 5:
					ScrollOffset = Types.Point(nPos, ScrollOffset.Y);
					break;
			}
		}
		internal void VertScroll(int Code, int nPos)
		{
			// In whole-page mode the vertical bar pages instead of scrolling, and the setter's
			// clamp keeps Page within 1..PageCount.
			if (FZoomMode == TPreviewZoomMode.zmWholePage)
			{
				switch (Code)
				{
					case 0:
					case 2:
						Page--;
						break;
					case 6:
						Page = 1;
						break;
					case 1:
					case 3:
						Page++;
						break;
					case 7:
						Page = PageCount;
						break;
					case 4:
					case 5:
						Page = nPos;
						break;
				}
				return;
			}
			switch (Code)
			{
				case 0:
					ScrollOffset = Types.Point(ScrollOffset.X, ScrollOffset.Y - 1);
					break;
				case 2:
					ScrollOffset = Types.Point(ScrollOffset.X, ScrollOffset.Y - ClientHeight);
					break;
				case 6:
					ScrollOffset = Types.Point(ScrollOffset.X, 0);
					break;
				case 1:
					ScrollOffset = Types.Point(ScrollOffset.X, ScrollOffset.Y + 1);
					break;
				case 3:
					ScrollOffset = Types.Point(ScrollOffset.X, ScrollOffset.Y + ClientHeight);
					break;
				case 7:
					ScrollOffset = Types.Point(ScrollOffset.X, 100000);
					break;
				case 4:
				case 5:
					ScrollOffset = Types.Point(ScrollOffset.X, nPos);
					break;
			}
		}
		protected override void Paint()
		{
			TCanvas canvas = Canvas;

			// The printer draws the page only outside design state; otherwise the fallback
			// placeholder is drawn.
			if ((FSyntPrinter != null) && (((int)TComponentHelper.get_ComponentState(this) & CsDesigning) == 0))
			{
				TPoint pageSize = CalcPageSize();
				TRect pageRect = new TRect();
				// The page rectangle in client pixels, shifted left and up by the scroll offset.
				pageRect.Left = FViewMargin.Left - FScrollOffset.X;
				pageRect.Top = FViewMargin.Top - FScrollOffset.Y;
				pageRect.Right = pageSize.X + pageRect.Left;
				pageRect.Bottom = pageSize.Y + pageRect.Top;
				uint region = Windows.CreateRectRgn(pageRect.Left, pageRect.Top, pageRect.Right, pageRect.Bottom);
				// Saves the canvas clip region into region before DrawPage excludes the page and
				// shadow, so the background fill covers only the area around them and the saved
				// region can be selected back afterwards.
				Windows.GetClipRgn(canvas.Handle, region);
				DrawPage(pageRect);
				canvas.Brush.Color = Color;
				canvas.Brush.Style = TBrushStyle.bsSolid;
				canvas.Pen.Style = TPenStyle.psClear;
				canvas.FillRect(canvas.ClipRect);
				Windows.SelectClipRgn(canvas.Handle, region);
				Windows.DeleteObject(region);
				TecPrinterInfo inf = FSyntPrinter.PrnInfo;
				// Anisotropic mapping with window extent = page size in printer units and viewport
				// extent = zoomed page size in pixels lets the printer draw in its own units.
				Windows.SetMapMode(canvas.Handle, MM_ANISOTROPIC);
				Windows.SetWindowExtEx(canvas.Handle, inf.PageSize.X, inf.PageSize.Y, IntPtr.Zero);
				Windows.SetViewportExtEx(canvas.Handle, pageSize.X, pageSize.Y, IntPtr.Zero);
				TPoint pt = new TPoint();
				// The viewport origin is moved past the printer's minimum margin (scaled to
				// pixels), so logical 0,0 is the corner of the printable area.
				pt.X = Windows.MulDiv(inf.MinMargin.Left, pageSize.X, inf.PageSize.X) + FViewMargin.Left - FScrollOffset.X;
				pt.Y = Windows.MulDiv(inf.MinMargin.Top, pageSize.Y, inf.PageSize.Y) + FViewMargin.Top - FScrollOffset.Y;
				Windows.SetViewportOrgEx(canvas.Handle, pt.X, pt.Y, IntPtr.Zero);
				// Given in logical printer units, this clip keeps drawing inside the printable
				// size.
				Windows.IntersectClipRect(canvas.Handle, 0, 0, inf.PrintSize.X, inf.PrintSize.Y);
				FSyntPrinter.PrintToCanvas(Canvas, FPage);
			}
			else
			{
				canvas.Brush.Color = Color;
				canvas.Brush.Style = TBrushStyle.bsSolid;
				canvas.Pen.Style = TPenStyle.psClear;
				canvas.FillRect(canvas.ClipRect);
				canvas.Brush.Color = Graphics.clWhite;
				canvas.Brush.Style = TBrushStyle.bsSolid;
				canvas.Pen.Color = Graphics.clBlack;
				canvas.Pen.Width = 1;
				canvas.Pen.Style = TPenStyle.psSolid;
				TPoint pt = new TPoint();
				// A 50 by 70 white rectangle centred in the client stands in for the page.
				pt.X = (ClientWidth - 50) / 2;
				pt.Y = (ClientHeight - 70) / 2;
				canvas.Rectangle(Types.Rect(pt.X, pt.Y, pt.X + 50, pt.Y + 70));
			}
		}
		protected override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// The border style indexes PreviewConsts.BorderStyles to get extra style bits.
			Params.Style = Params.Style | WS_HSCROLL | WS_VSCROLL | PreviewConsts.BorderStyles[(int)FBorderStyle] | WS_CLIPCHILDREN;
			if (Controls.NewStyleControls && Ctl3D && FBorderStyle == TBorderStyle.bsSingle)
			{
				// With 3D controls and a single border, the flat border is swapped for a sunken
				// client edge.
				Params.Style &= ~WS_BORDER;
				Params.ExStyle = Params.ExStyle | WS_EX_CLIENTEDGE;
			}
		}
		protected override void CreateWnd()
		{
			base.CreateWnd();
			// Runs once the handle exists, since AdjustScrollBar does nothing without one.
			UpdateZoom();
		}
		protected override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if ((Operation == TOperation.opRemove) && object.Equals(AComponent, FSyntPrinter))
			{
				this.FSyntPrinter = null;
			}
		}
		protected override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			// Taking focus on click is what routes the keys to KeyDown.
			this.SetFocus();
		}
		protected override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			base.KeyDown(ref Key, Shift);
			// Arrow keys scroll 10 px, or 50 px with Ctrl held; the page keys change pages in
			// every zoom mode.
			int d = 10;
			if (((int)Shift & SsCtrl) != 0)
			{
				d = 50;
			}
			switch (Key)
			{
				case VK_PRIOR:
					Page--;
					break;
				case VK_NEXT:
					Page++;
					break;
				case VK_END:
					Page = PageCount;
					break;
				case VK_HOME:
					Page = 1;
					break;
				case VK_LEFT:
					ScrollOffset = Types.Point(ScrollOffset.X - d, ScrollOffset.Y);
					break;
				case VK_RIGHT:
					ScrollOffset = Types.Point(ScrollOffset.X + d, ScrollOffset.Y);
					break;
				case VK_UP:
					ScrollOffset = Types.Point(ScrollOffset.X, ScrollOffset.Y - d);
					break;
				case VK_DOWN:
					ScrollOffset = Types.Point(ScrollOffset.X, ScrollOffset.Y + d);
					break;
			}
		}
		protected internal unsafe void AdjustScrollBar()
		{
			// The scroll bars can be set up only once a window handle exists; calls made earlier
			// are ignored until CreateWnd calls UpdateZoom.
			if (base.HandleAllocated())
			{
				tagSCROLLINFO si = new tagSCROLLINFO();
				si.nMin = 0;
				si.cbSize = (uint)sizeof(tagSCROLLINFO);
				// SIF_DISABLENOSCROLL keeps a bar visible but disabled when the whole range fits.
				si.fMask = SIF_RANGE | SIF_PAGE | SIF_POS | SIF_DISABLENOSCROLL | SIF_TRACKPOS;
				TPoint pageSize = CalcPageSize();
				bool isDesign;
				// isDesign is true only outside design state with a printer attached, and the bars
				// are shown only then.
				if ((((int)TComponentHelper.get_ComponentState(this) & CsDesigning) == 0) && (FSyntPrinter != null))
				{
					isDesign = true;
				}
				else
				{
					isDesign = false;
				}
				// The horizontal bar is needed only in custom zoom; the fitting modes never
				// overflow the width.
				Windows.ShowScrollBar(Handle, SB_HORZ, (LongBool)(((FZoomMode == TPreviewZoomMode.zmCustom) && isDesign) ? -1 : 0));
				Windows.ShowScrollBar(Handle, SB_VERT, (LongBool)(isDesign ? -1 : 0));
				if (isDesign)
				{
					switch (FZoomMode)
					{
						case TPreviewZoomMode.zmPageWidth:
							// The range is the full padded page height and the page size is the
							// client height, matching the limits CheckOffset enforces.
							si.nMax = pageSize.Y + FViewMargin.Top + FViewMargin.Bottom;
							si.nPos = FScrollOffset.Y;
							si.nPage = (uint)ClientHeight;
							Windows.SetScrollInfo(Handle, SB_VERT, ref si, (LongBool)(-1));
							break;
						case TPreviewZoomMode.zmWholePage:
							if (isDesign)
							{
								// Here the bar counts pages: range 1..PageCount, one page per
								// thumb.
								si.nMin = 1;
								si.nMax = PageCount;
								si.nPos = Page;
								si.nPage = 1;
								Windows.SetScrollInfo(Handle, SB_VERT, ref si, (LongBool)(-1));
							}
							break;
						case TPreviewZoomMode.zmCustom:
							si.nMax = pageSize.X + FViewMargin.Left + FViewMargin.Right;
							si.nPos = FScrollOffset.X;
							si.nPage = (uint)ClientWidth;
							Windows.SetScrollInfo(Handle, SB_HORZ, ref si, (LongBool)(-1));
							si.nMax = pageSize.Y + FViewMargin.Top + FViewMargin.Bottom;
							si.nPos = FScrollOffset.Y;
							si.nPage = (uint)ClientHeight;
							Windows.SetScrollInfo(Handle, SB_VERT, ref si, (LongBool)(-1));
							break;
					}
				}
			}
		}
		protected internal TPoint CalcPageSize()
		{
			TPoint Result = new TPoint();
			if (FSyntPrinter == null)
			{
				Result = Types.Point(0, 0);
			}
			else
			{
				TecPrinterInfo inf = FSyntPrinter.PrnInfo;
				// Page size in printer units converted to screen pixels, then scaled by zoom; e.g.
				// 794 px at zoom 50 gives 397.
				Result.X = Windows.MulDiv(Windows.MulDiv(inf.PageSize.X, inf.ScreenInch.X, inf.Inch.X), FZoom, 100);
				Result.Y = Windows.MulDiv(Windows.MulDiv(inf.PageSize.Y, inf.ScreenInch.Y, inf.Inch.Y), FZoom, 100);
			}
			return Result;
		}
		protected internal virtual void DrawPage(TRect R)
		{
			TCanvas canvas = Canvas;
			canvas.Brush.Color = Graphics.clWhite;
			canvas.Brush.Style = TBrushStyle.bsSolid;
			canvas.Pen.Color = Graphics.clBlack;
			canvas.Pen.Width = 1;
			canvas.Pen.Style = TPenStyle.psSolid;
			canvas.Rectangle(R);
			canvas.Brush.Color = Graphics.cl3DDkShadow;
			// The shadow strips sit along the bottom and right, shifted FShadowSize pixels down
			// and right.
			canvas.FillRect(Types.Rect(R.Left + FShadowSize, R.Bottom, R.Right + FShadowSize, R.Bottom + FShadowSize));
			// Each strip and the page itself are removed from the clip so Paint's later background
			// fill does not paint over them.
			Windows.ExcludeClipRect(canvas.Handle, R.Left + FShadowSize, R.Bottom, R.Right + FShadowSize, R.Bottom + FShadowSize);
			canvas.FillRect(Types.Rect(R.Right, R.Top + FShadowSize, R.Right + FShadowSize, R.Bottom));
			Windows.ExcludeClipRect(canvas.Handle, R.Right, R.Top + FShadowSize, R.Right + FShadowSize, R.Bottom);
			Windows.ExcludeClipRect(canvas.Handle, R.Left, R.Top, R.Right, R.Bottom);
		}
		public TecCustomPreview(Component AOwner) : base(AOwner)
		{
			FBorderStyle = TBorderStyle.bsSingle;
			Align = TAlign.alClient;
			Color = Graphics.clAppWorkSpace;
			FViewMargin = Types.Rect(30, 20, 30, 20);
			FShadowSize = 10;
			FZoom = 100;
			// Every canvas change passes through CanvasChanging, which keeps the font resolution
			// tied to the printer.
			Canvas.OnChange += new TNotifyEvent(CanvasChanging);
		}
		public void UpdatePreview()
		{
			if (FSyntPrinter != null)
			{
				// Pages are rebuilt first so the zoom, offset clamp and page-count scroll range
				// are recomputed against the new pages.
				FSyntPrinter.UpdatePages();
				UpdateZoom();
			}
		}
		[Browsable(false)]
		public TBorderStyle BorderStyle
		{
			get
			{
				TBorderStyle result = FBorderStyle;
				return result;
			}
			set
			{
				SetBorderStyle(value);
			}
		}
		[Browsable(false)]
		public int Page
		{
			get
			{
				int result = FPage;
				return result;
			}
			set
			{
				// Goes through SetPage, so out-of-range values are clamped and OnPageChanged fires
				// only on an actual change.
				SetPage(value);
			}
		}
		[Browsable(false)]
		public int PageCount
		{
			get
			{
				int result = GetPageCount();
				return result;
			}
		}
		[Browsable(false)]
		public TPoint ScrollOffset
		{
			get
			{
				TPoint result = FScrollOffset;
				return result;
			}
			set
			{
				SetScrollOffset(value);
			}
		}
		[Browsable(false)]
		public TecCustomPrinter SyntPrinter
		{
			get
			{
				TecCustomPrinter result = FSyntPrinter;
				return result;
			}
			set
			{
				SetSyntPrinter(value);
			}
		}
		[Browsable(false)]
		public int Zoom
		{
			get
			{
				int result = FZoom;
				return result;
			}
			set
			{
				SetZoom(value);
			}
		}
		[Browsable(false)]
		public TPreviewZoomMode ZoomMode
		{
			get
			{
				TPreviewZoomMode result = FZoomMode;
				return result;
			}
			set
			{
				SetZoomMode(value);
			}
		}
		[Browsable(false)]
		public event TNotifyEvent OnZoomChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Holds a single handler: adding replaces the previous one, and removal clears it
				// only when the given handler is the current one.
				set_OnZoomChanged(value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnZoomChanged() == value)
				{
					set_OnZoomChanged(null);
				}
			}
		}
		[Browsable(false)]
		public event TNotifyEvent OnPageChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// As with OnZoomChanged, one handler is held, and removing a handler that is not
				// current leaves it in place.
				set_OnPageChanged(value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnPageChanged() == value)
				{
					set_OnPageChanged(null);
				}
			}
		}
	}
}
