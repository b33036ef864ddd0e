/*
 * Measures the current printer's page in device pixels through GetDeviceCaps: its pixels per inch,
 * the offset of the printable area, the physical page size and the printable size. When no printer
 * is installed, fixed portrait or landscape values are used instead. Update then derives the
 * minimum margins from these and reads the screen's pixels per inch, so it must run before any
 * field is read.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Printers;
using Borland.Vcl.Types;

namespace ecPrint
{
	public class TecPrinterInfo
	{
		private const int HORZRES = 8;
		private const int VERTRES = 10;
		private const int LOGPIXELSX = 88;
		private const int LOGPIXELSY = 90;
		private const int PHYSICALWIDTH = 110;
		private const int PHYSICALHEIGHT = 111;
		private const int PHYSICALOFFSETX = 112;
		private const int PHYSICALOFFSETY = 113;

		public TPoint Inch;
		public TPoint Offset;
		public TPoint PageSize;
		public TPoint PrintSize;
		public TRect MinMargin;
		public TPoint ScreenInch;
		public int PrnIndex;

		public void Free()
		{
			Borland.Delphi.System.TObjectHelper.Free(this);
		}

		/// <summary>
		/// Orientation is consulted only when no printer is installed; otherwise every value comes
		/// from the printer's current handle.
		/// </summary>
		public void Update(TPrinterOrientation Orientation)
		{
			uint dc;
			if (Borland.Vcl.Printers.Unit.Printer().Printers.Count > 0)
			{
				dc = Borland.Vcl.Printers.Unit.Printer().Handle;
				Inch.X = Borland.Vcl.Windows.Unit.GetDeviceCaps(dc, LOGPIXELSX);
				Inch.Y = Borland.Vcl.Windows.Unit.GetDeviceCaps(dc, LOGPIXELSY);
				Offset.X = Borland.Vcl.Windows.Unit.GetDeviceCaps(dc, PHYSICALOFFSETX);
				Offset.Y = Borland.Vcl.Windows.Unit.GetDeviceCaps(dc, PHYSICALOFFSETY);
				PageSize.X = Borland.Vcl.Windows.Unit.GetDeviceCaps(dc, PHYSICALWIDTH);
				PageSize.Y = Borland.Vcl.Windows.Unit.GetDeviceCaps(dc, PHYSICALHEIGHT);
				PrintSize.X = Borland.Vcl.Windows.Unit.GetDeviceCaps(dc, HORZRES);
				PrintSize.Y = Borland.Vcl.Windows.Unit.GetDeviceCaps(dc, VERTRES);
			}
			else
			{
				Inch = Borland.Vcl.Types.Unit.Point(600, 600);
				if (Orientation == TPrinterOrientation.poPortrait)
				{
					Offset = Borland.Vcl.Types.Unit.Point(130, 150);
					PageSize = Borland.Vcl.Types.Unit.Point(4960, 7015);
					PrintSize = Borland.Vcl.Types.Unit.Point(4676, 6744);
				}
				else
				{
					Offset = Borland.Vcl.Types.Unit.Point(151, 110);
					PageSize = Borland.Vcl.Types.Unit.Point(7015, 4960);
					PrintSize = Borland.Vcl.Types.Unit.Point(6714, 4702);
				}
			}
			// The minimum margins are what lies outside the printable area. For the portrait
			// fallback, right = 4960 - 4676 - 130 = 154 and bottom = 7015 - 6744 - 150 = 121.
			MinMargin.Left = Offset.X;
			MinMargin.Top = Offset.Y;
			MinMargin.Right = PageSize.X - PrintSize.X - Offset.X;
			MinMargin.Bottom = PageSize.Y - PrintSize.Y - Offset.Y;
			// The screen's device context from GetDC(0) is released right after the two reads.
			// This step runs whether or not a printer exists.
			dc = Borland.Vcl.Windows.Unit.GetDC(0);
			ScreenInch.X = Borland.Vcl.Windows.Unit.GetDeviceCaps(dc, LOGPIXELSX);
			ScreenInch.Y = Borland.Vcl.Windows.Unit.GetDeviceCaps(dc, LOGPIXELSY);
			Borland.Vcl.Windows.Unit.ReleaseDC(0, dc);
		}
	}
}
