/*
 * Splits a syntax memo's lines into printed pages and draws any one of those pages. UpdatePages
 * measures each visible line on the printer canvas, or on a screen canvas when no printer is
 * installed. It keeps one TLineInfo per memo line in FLineHeights and each page's starting line
 * and sub-line in FPageLines. PrintToCanvas reads both lists to find one page's line range. It
 * draws the header, footer and side fields through PrintField and renders the text through
 * ProcessLine under Windows clip regions. UpdatePages must run before printing, because PageCount
 * is simply FPageLines.Count; setting Options reruns it.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Contnrs;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Types;
using Borland.Vcl.StdCtrls;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Runtime.InteropServices;
using lorvoRo;
using evriLin;
using static Borland.Delphi.System.Unit;

namespace ecPrint
{
	[TUnitName("ecPrint")]
	public partial class TecSyntPrinter : TecCustomPrinter
	{
		/// <summary>
		/// Registers a free notification on the new memo so that Notification can clear FSyntMemo
		/// when that memo is destroyed.
		/// </summary>
		internal void SetSyntMemo([In] TCustomSyntaxMemo Value)
		{
			if (!object.Equals(FSyntMemo, Value))
			{
				FSyntMemo = Value;
				TCustomSyntaxMemo fSyntMemo = FSyntMemo;
				if (fSyntMemo != null)
				{
					fSyntMemo.FreeNotification(this);
				}
			}
		}

		/// <summary>
		/// Options such as word wrap and hiding collapsed blocks change line heights, so the page
		/// layout is rebuilt immediately.
		/// </summary>
		internal void SetOptions([In] TSyntMemoPrintOptions Value)
		{
			FOptions = Value;
			UpdatePages();
		}

		/// <summary>
		/// Keeps the font's point size while moving it to the printer's vertical DPI; setting Size
		/// again recomputes the pixel height, e.g. 10 pt at 600 dpi gives -MulDiv(10,600,72) = -83.
		/// </summary>
		internal void CanvasChanging(object Sender)
		{
			if (PrnInfo.Inch.Y != PrnCanvas.Font.PixelsPerInch)
			{
				TFont font = PrnCanvas.Font;
				int size = PrnCanvas.Font.Size;
				font.PixelsPerInch = PrnInfo.Inch.Y;
				PrnCanvas.Font.Size = size;
			}
		}

		protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove && object.Equals(AComponent, FSyntMemo))
			{
				FSyntMemo = null;
			}
		}

		/// <summary>
		/// Stays zero until UpdatePages has run with a memo assigned.
		/// </summary>
		protected internal override int GetPageCount()
		{
			return FPageLines.Count;
		}

		protected internal override void PrintToCanvas(TCanvas Canvas, int Page)
		{
			TCustomSyntaxMemo syntMemo = FSyntMemo;
			// Pages are numbered from 1.
			if (syntMemo != null && Page > 0 && Page <= PageCount)
			{
				uint handle = Canvas.Handle;
				TRect printRect = GetPrintRect();
				uint printRgn = Borland.Vcl.Windows.Unit.CreateRectRgn(printRect.Left, printRect.Top, printRect.Right, printRect.Bottom);
				// On a printer canvas the print rectangle is selected first; GetClipRgn then
				// copies the current clip into printRgn, leaving the rectangle unchanged only if
				// no clip exists.
				if (string.Equals(Canvas.GetType().Name, "TPrinterCanvas", StringComparison.OrdinalIgnoreCase))
				{
					Borland.Vcl.Windows.Unit.SelectClipRgn(Canvas.Handle, printRgn);
				}
				Borland.Vcl.Windows.Unit.GetClipRgn(handle, printRgn);
				TRect fields = GetFields(Canvas);
				TRect textRect = default(TRect);
				textRect.Left = printRect.Left + fields.Left;
				textRect.Top = printRect.Top + fields.Top;
				textRect.Right = printRect.Right - fields.Right;
				textRect.Bottom = printRect.Bottom - fields.Bottom;
				// Narrows the clip to the text area; the ClipRect and textRgn taken below both
				// reflect this narrowed clip.
				Borland.Vcl.Windows.Unit.IntersectClipRect(handle, textRect.Left, textRect.Top, textRect.Right, textRect.Bottom);
				TRect clipRect = Canvas.ClipRect;
				uint textRgn = Borland.Vcl.Windows.Unit.CreateRectRgn(textRect.Left, textRect.Top, textRect.Right, textRect.Bottom);
				Borland.Vcl.Windows.Unit.GetClipRgn(handle, textRgn);
				syntMemo.PrintOptions = FOptions;
				FCurPage = Page;
				Borland.Vcl.Windows.Unit.SelectClipRgn(Canvas.Handle, printRgn);
				if (0 < fields.Top)
				{
					PrintField(Canvas, Borland.Vcl.Types.Unit.Rect(printRect.Left, printRect.Top, printRect.Right, printRect.Top + fields.Top), TecPrintSide.psHeader);
				}
				if (0 < fields.Bottom)
				{
					PrintField(Canvas, Borland.Vcl.Types.Unit.Rect(printRect.Left, printRect.Bottom - fields.Bottom, printRect.Right, printRect.Bottom), TecPrintSide.psFooter);
				}
				bool printLineFields = fields.Left > 0 || fields.Right > 0;
				int top = textRect.Top;
				Borland.Vcl.Windows.Unit.SelectClipRgn(Canvas.Handle, textRgn);
				// FPageLines entries are TPageBreak objects that mark where each page starts.
				TPageBreak pageStart = FPageLines[Page - 1] as TPageBreak;
				int firstLine = pageStart.Line;
				int subLine = pageStart.SubLine;
				TPageBreak nextBreak = null;
				int lastLine;
				if (Page >= FPageLines.Count)
				{
					lastLine = syntMemo.Lines.Count - 1;
				}
				else
				{
					nextBreak = FPageLines[Page] as TPageBreak;
					if (nextBreak.SubLine == 0)
					{
						lastLine = nextBreak.Line - 1;
					}
					else
					{
						lastLine = nextBreak.Line;
					}
				}
				for (int line = firstLine; line <= lastLine; line++)
				{
					// Slots of hidden or collapsed lines stay null and are skipped without moving
					// top.
					if (FLineHeights[line] is TLineInfo lineInfo)
					{
						int lastSubLine;
						if (line == lastLine && Page < FPageLines.Count && nextBreak.SubLine > 0)
						{
							lastSubLine = nextBreak.SubLine - 1;
						}
						else
						{
							lastSubLine = lineInfo.LineCount - 1;
						}
						// Adds only the heights of the sub-lines that fall on this page.
						int bottom = top;
						for (int i = subLine; i <= lastSubLine; i++)
						{
							bottom += lineInfo[i];
						}
						// Lines that start below the clip bottom are not drawn.
						if (top < clipRect.Bottom)
						{
							if (printLineFields)
							{
								FCurLine = line;
								if (fields.Left > 0)
								{
									// Side fields lie outside the text area, so the wider print
									// region is selected for them and the text region is restored
									// afterwards.
									Borland.Vcl.Windows.Unit.SelectClipRgn(Canvas.Handle, printRgn);
									PrintField(Canvas, Borland.Vcl.Types.Unit.Rect(printRect.Left, top, printRect.Left + fields.Left, bottom), TecPrintSide.psLineLeft);
								}
								if (fields.Right > 0)
								{
									Borland.Vcl.Windows.Unit.SelectClipRgn(Canvas.Handle, printRgn);
									PrintField(Canvas, Borland.Vcl.Types.Unit.Rect(printRect.Right - fields.Right, top, printRect.Right, bottom), TecPrintSide.psLineRight);
								}
								Borland.Vcl.Windows.Unit.SelectClipRgn(Canvas.Handle, textRgn);
							}
							// Mode 1 draws the line; the point gives the first and last sub-line
							// to render.
							syntMemo.ProcessLine(Canvas, lineInfo, line, 1, Borland.Vcl.Types.Unit.Rect(textRect.Left, top, textRect.Right, bottom), Borland.Vcl.Types.Unit.Point(subLine, lastSubLine));
							top = bottom;
							subLine = 0;
						}
					}
				}
				Borland.Vcl.Windows.Unit.DeleteObject(textRgn);
				Borland.Vcl.Windows.Unit.DeleteObject(printRgn);
			}
		}

		/// <summary>
		/// Intersects the clip with R. Because this narrows whatever region is selected, callers
		/// reselect a full region before each call. Only the footer (centered page number) and the
		/// left field (1-based, vertically centered line number) draw text here.
		/// </summary>
		protected internal virtual void PrintField(TCanvas Canvas, TRect R, TecPrintSide Side)
		{
			Borland.Vcl.Windows.Unit.IntersectClipRect(Canvas.Handle, R.Left, R.Top, R.Right, R.Bottom);
			Canvas.Font = FSyntMemo.LineNumbers.Font;
			Canvas.Brush.Style = TBrushStyle.bsClear;
			switch (Side)
			{
				case TecPrintSide.psFooter:
				{
					string text = "Page " + Borland.Vcl.SysUtils.Unit.IntToStr(FCurPage);
					TSize extent = Canvas.TextExtent(text);
					Canvas.TextOut((R.Left + R.Right - extent.cx) / 2, R.Bottom - extent.cy, text);
					break;
				}
				case TecPrintSide.psLineLeft:
				{
					string text = Borland.Vcl.SysUtils.Unit.IntToStr(FCurLine + 1);
					TSize extent = Canvas.TextExtent(text);
					Canvas.TextOut(R.Left, (R.Bottom + R.Top - extent.cy) / 2, text);
					break;
				}
			}
			Canvas.Brush.Style = TBrushStyle.bsSolid;
		}

		/// <summary>
		/// Returns field sizes, not coordinates: Left, Top, Right and Bottom are widths and heights
		/// subtracted from the print rectangle. The handler is called by hand so that the DPI
		/// adjustment happens before any measuring.
		/// </summary>
		protected internal virtual TRect GetFields(TCanvas Canvas)
		{
			Canvas.Font = FSyntMemo.LineNumbers.Font;
			TNotifyEvent onChanging = Canvas.OnChanging;
			if (onChanging != null)
			{
				onChanging(Canvas);
			}
			// The footer gets twice the height of "Page"; the header and the right field get no
			// space here.
			TRect result = Borland.Vcl.Types.Unit.Rect(0, 0, 0, Canvas.TextHeight("Page") * 2);
			if ((FOptions & TSyntMemoPrintOptions.mpLineNumbers) != 0)
			{
				// Six digit widths are reserved for line numbers when mpLineNumbers is set.
				result.Left = Canvas.TextWidth("000000");
			}
			return result;
		}

		public TecSyntPrinter(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			// Defaults are word wrap, block highlight and background colour.
			FOptions = TSyntMemoPrintOptions.mpWordWrap | TSyntMemoPrintOptions.mpBlockHighlight | TSyntMemoPrintOptions.mpBackColor;
			FPageLines = new TObjectList();
			FLineHeights = new TObjectList();
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				FPageLines.Clear();
				FLineHeights.Clear();
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override void UpdatePages()
		{
			base.UpdatePages();
			FPageLines.Clear();
			FLineHeights.Clear();
			PrnCanvas = new TCanvas();
			// With no printers installed, a screen device context stands in for measuring and is
			// released in the finally block.
			bool useScreenDC = Borland.Vcl.Printers.Unit.Printer().Printers.Count == 0;
			if (useScreenDC)
			{
				PrnCanvas.Handle = Borland.Vcl.Windows.Unit.GetDC(0u);
			}
			else
			{
				PrnCanvas.Handle = Borland.Vcl.Printers.Unit.Printer().Handle;
			}
			PrnCanvas.OnChanging = this.CanvasChanging;
			evriLin.Unit.StartWait();
			try
			{
				// Returning inside try still runs the finally block; FPageLines stays empty, so
				// PageCount is 0.
				if (FSyntMemo == null)
				{
					return;
				}
				TRect printRect = GetPrintRect();
				TRect fields = GetFields(PrnCanvas);
				printRect.Left = printRect.Left + fields.Left;
				printRect.Top = printRect.Top + fields.Top;
				printRect.Right = printRect.Right - fields.Right;
				printRect.Bottom = printRect.Bottom - fields.Bottom;
				// Setting Count creates null slots so that indices match memo line numbers.
				FLineHeights.Count = FSyntMemo.Lines.Count;
				FPageLines.Add(new TPageBreak(0, 0));
				int top = printRect.Top;
				FSyntMemo.PrintOptions = FOptions;
				int lastLine = FSyntMemo.Lines.Count - 1;
				for (int line = 0; line <= lastLine; line++)
				{
					if ((FOptions & TSyntMemoPrintOptions.mpHideCollapsed) == 0 || FSyntMemo.Collapsed.IsLineVisible(line))
					{
						TLineInfo lineInfo = new TLineInfo();
						// Mode 2 only measures the line into lineInfo against the text rectangle.
						FSyntMemo.ProcessLine(PrnCanvas, lineInfo, line, 2, printRect, Borland.Vcl.Types.Unit.Point(0, 0));
						if (lineInfo.FHidden)
						{
							// Hidden lines are freed and their slot stays null.
							lineInfo.Free();
						}
						else
						{
							FLineHeights[line] = lineInfo;
							TOnForceNewPage onForceNewPage = FOnForceNewPage;
							if (onForceNewPage != null)
							{
								bool forceNewPage = false;
								// A forced break places the whole line at the top of a new page,
								// and its sub-lines are not checked for overflow.
								onForceNewPage(this, printRect, line, lineInfo.Height, top, ref forceNewPage);
								if (forceNewPage)
								{
									top = printRect.Top + lineInfo.Height;
									FPageLines.Add(new TPageBreak(line, 0));
									continue;
								}
							}
							for (int subLine = 0; subLine <= lineInfo.LineCount - 1; subLine++)
							{
								int lineHeight = lineInfo[subLine];
								// A sub-line that would pass the bottom starts a new page, e.g.
								// bottom 1000, top 980, height 30 gives a break at this sub-line
								// and top = printRect.Top + 30.
								if (top + lineHeight > printRect.Bottom)
								{
									top = printRect.Top + lineHeight;
									FPageLines.Add(new TPageBreak(line, subLine));
								}
								else
								{
									top += lineHeight;
								}
							}
						}
					}
				}
			}
			finally
			{
				evriLin.Unit.StopWait();
				if (useScreenDC)
				{
					Borland.Vcl.Windows.Unit.ReleaseDC(0u, PrnCanvas.Handle);
				}
				PrnCanvas.Free();
			}
		}

		/// <summary>
		/// Copies margins, options and orientation only; the memo and the event handler are not
		/// copied. Sources of any other type are ignored.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TecSyntPrinter srcPrinter)
			{
				FMarginRight = srcPrinter.FMarginRight;
				FMarginLeft = srcPrinter.FMarginLeft;
				FMarginBottom = srcPrinter.FMarginBottom;
				FMarginTop = srcPrinter.FMarginTop;
				FOptions = srcPrinter.FOptions;
				Orientation = srcPrinter.Orientation;
			}
		}

		[Browsable(true)]
		public TCustomSyntaxMemo SyntMemo
		{
			get
			{
				return FSyntMemo;
			}
			[param: In]
			set
			{
				SetSyntMemo(value);
			}
		}

		[Browsable(true)]
		public TSyntMemoPrintOptions Options
		{
			get
			{
				return FOptions;
			}
			[param: In]
			set
			{
				SetOptions(value);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TOnForceNewPage get_OnForceNewPage()
		{
			return FOnForceNewPage;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnForceNewPage(TOnForceNewPage Value)
		{
			FOnForceNewPage = Value;
		}

		/// <summary>
		/// Holds a single handler: add replaces it, and remove clears it only when the same
		/// delegate is passed.
		/// </summary>
		public event TOnForceNewPage OnForceNewPage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnForceNewPage(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnForceNewPage() == (object)value)
				{
					set_OnForceNewPage(null);
				}
			}
		}

		/// <summary>
		/// Forces the ecPrint unit's static initialization before this class is used.
		/// </summary>
		static TecSyntPrinter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecPrint.Unit).TypeHandle);
		}

		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public partial class SyntPrinterFactory : TecCustomPrinter.PrinterClass
		{
			/// <summary>
			/// Ties this factory to TecSyntPrinter and to the shared base factory as its parent.
			/// </summary>
			public SyntPrinterFactory()
			{
				FInstanceTypeHandle = typeof(TecSyntPrinter).TypeHandle;
				FClassParent = TecCustomPrinter.PrinterClass.sharedInstance;
			}

			/// <summary>
			/// Also runs TecSyntPrinter's static constructor, which in turn initializes the ecPrint
			/// unit.
			/// </summary>
			static SyntPrinterFactory()
			{
				we = new SyntPrinterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TecSyntPrinter).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TecSyntPrinter(AOwner);
			}
		}
	}
}
