/*
 * Collects shared helpers for the syntax units. DrawBorder and GetBorderLineWidth cover border
 * line drawing and the width each line style takes. SetDefaultModifiers gives a regex its fixed
 * default flags. The remaining helpers save and load a component in object text format. The file
 * helpers open a file stream and hand it to the stream helpers, which convert between text and the
 * binary form through a memory buffer. The static constructor runs the dependent units'
 * constructors in order, then registers the analyzer class.
 */
namespace ixteLio.Units {
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

sealed public class ixteLio {
	/// <summary>
	/// Collapse-state codes: non-negative values are typed byte and negative values sbyte.
	/// </summary>
	public const byte csCollapsed = 1;
	public const byte csCollapsible = 0;
	public const sbyte csCollapseEnd = (sbyte)-1;
	public const sbyte csInCollapse = (sbyte)-2;
	public const sbyte csOutCollapse = (sbyte)-3;

	[TResourceKeyStringAttribute]
	public const string SecDefaultTokenTypeNames = "ixteLio:SecDefaultTokenTypeNames";
	internal static bool CheckExistingName = false;

	/// <summary>
	/// Lists ecStlDlg, and ecStlDlg lists this class back. The runtime does not rerun a class
	/// constructor already in progress on the same thread, so that call returns while this one is
	/// unfinished.
	/// </summary>
	static ixteLio() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecZRegExpr.Units.ecZRegExpr).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(evriLin.Units.evriLin).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecLists.Units.ecLists).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecSyntGramma.Units.ecSyntGramma).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecCustDlg.Units.ecCustDlg).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecSyntLexFm.Units.ecSyntLexFm).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecLexLibDlg.Units.ecLexLibDlg).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecSyntDlg.Units.ecSyntDlg).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecStlDlg.Units.ecStlDlg).TypeHandle);
		RegisterSyntAnalyzerClass();
	}

	// Draw border line form (P1 - P2) with specified style (actual for text attribute for example)
	public static void DrawBorder(TCanvas Canvas, TBorderLineType bType, TPoint p1, TPoint p2) {
		// Resets the width first so a wider pen from an earlier call does not carry over. Only
		// blSolid2 and blSolid3 widen it again below.
		Canvas.Pen.Width = 1;
		switch (bType) {
		// blNone returns before any drawing, but only after the pen width has already been set to
		// 1.
		case TBorderLineType.blNone: return;
		case TBorderLineType.blSolid: case TBorderLineType.blDouble: Canvas.Pen.Style = TPenStyle.psSolid; break;
		case TBorderLineType.blDash: Canvas.Pen.Style = TPenStyle.psDash; break;
		case TBorderLineType.blDot: Canvas.Pen.Style = TPenStyle.psDot; break;
		case TBorderLineType.blDashDot: Canvas.Pen.Style = TPenStyle.psDashDot; break;
		case TBorderLineType.blDashDotDot: Canvas.Pen.Style = TPenStyle.psDashDotDot; break;
		case TBorderLineType.blSolid2: Canvas.Pen.Style = TPenStyle.psSolid; Canvas.Pen.Width = 2; break;
		case TBorderLineType.blSolid3: Canvas.Pen.Style = TPenStyle.psSolid; Canvas.Pen.Width = 3; break;
		case TBorderLineType.blWavyLine: Canvas.Pen.Style = TPenStyle.psSolid; break;
		}
		// Double lines are two solid one-pixel lines, one pixel either side of the segment. A
		// non-horizontal segment, even a diagonal one, is shifted in X. This matches the width of
		// 3 from GetBorderLineWidth.
		if (bType == TBorderLineType.blDouble)
			if (p1.Y == p2.Y) {
				Canvas.MoveTo(p1.X, p1.Y - 1);
				Canvas.LineTo(p2.X, p2.Y - 1);
				Canvas.MoveTo(p1.X, p1.Y + 1);
				Canvas.LineTo(p2.X, p2.Y + 1);
			}
			else {
				Canvas.MoveTo(p1.X - 1, p1.Y);
				Canvas.LineTo(p2.X - 1, p2.Y);
				Canvas.MoveTo(p1.X + 1, p1.Y);
				Canvas.LineTo(p2.X + 1, p2.Y);
			}
		else
			if (bType == TBorderLineType.blWavyLine && (p1.Y == p2.Y || p1.X == p2.X)) {
				int x, y, h;
				if (p1.Y == p2.Y) {
					// Here y holds the X position and x holds the Y position. For p1=(0,10) and
					// p2=(6,10), it draws to (2,8), (4,10), (6,8), a 2-pixel zigzag above the
					// baseline. If p2.X is less than p1.X+2, only MoveTo runs and nothing is
					// drawn.
					y = p1.X;
					h = 1;
					Canvas.MoveTo(p1.X, p1.Y);
					while (y <= p2.X - 2) {
						y += 2;
						x = p1.Y - (h << 1);
						h = 1 - h;
						Canvas.LineTo(y, x);
					}
				}
				else {
					// Zigzags between p1.X+1 and p1.X-1 in 2-pixel steps. For p1=(5,0) and
					// p2=(5,4), it draws to (6,2), then (4,4).
					x = p1.Y;
					h = 1;
					Canvas.MoveTo(p1.X, p1.Y);
					while (x <= p2.Y - 2) {
						x += 2;
						y = p1.X + (h << 1) - 1;
						h = 1 - h;
						Canvas.LineTo(y, x);
					}

				}

			}
			else {
				Canvas.MoveTo(p1.X, p1.Y);
				Canvas.LineTo(p2.X, p2.Y);
			}
	}

	// Return border line width for specified line type
	public static int GetBorderLineWidth(TBorderLineType bType) {
		// Defaults to 1 for the dash, dot and single solid styles. These widths match the pen
		// widths and offsets DrawBorder uses.
		int result = 1;
		switch (bType) {
		case TBorderLineType.blNone: result = 0; break;
		case TBorderLineType.blSolid2: result = 2; break;
		case TBorderLineType.blSolid3: result = 3; break;
		case TBorderLineType.blWavyLine: result = 2; break;
		case TBorderLineType.blDouble: result = 3; break;
		}
		return result;
	}

	// Initialize default modifiers
	internal static void SetDefaultModifiers(ecZRegExpr.TecRegExpr RegExpr) {
		// Every regex passed in gets the same flag set: I, G, M and X are on and S is off,
		// whatever was set before.
		RegExpr.ModifierI = true;
		RegExpr.ModifierG = true;
		RegExpr.ModifierS = false;
		RegExpr.ModifierM = true;
		RegExpr.ModifierX = true;
	}

	// Save component to stream in obj text format
	public static void SaveComponentToStream(Component Component, TStream Stream) {
		// The component is written in binary form into a memory buffer first, because the text
		// conversion reads from a stream.
		TStream tmpStream = new TMemoryStream();
		try {
			tmpStream.WriteComponent(Component);
			// Rewinds the buffer. Without this, the conversion would start at the end of what was
			// just written and read nothing.
			tmpStream.Position = 0;
			// The text is written at Stream's current position, and Stream stays open for the
			// caller.
			Classes.ObjectBinaryToText(tmpStream, Stream);
		}
		finally {
			tmpStream.Free();
		}
	}

	// Save component to file in obj text format
	public static void SaveComponentToFile(Component Component, [In] string FileName) {
		// Opens FileName with the fixed mode flags shown. The finally block frees the file stream
		// whether or not saving throws.
		TStream tmpStream = new TFileStream(FileName, (ushort)0xFFFF);
		try {
			SaveComponentToStream(Component, tmpStream);
		}
		finally {
			tmpStream.Free();
		}
	}

	// Load component from stream in obj text format
	public static void LoadComponentFromStream(Component Component, TStream Stream, TReaderError OnError = null) {
		TMemoryStream tmpStream = new TMemoryStream();
		try {
			// Reads the text from Stream's current position and writes the binary form into the
			// memory buffer, which is rewound before reading.
			Classes.ObjectTextToBinary(Stream, tmpStream);
			tmpStream.Position = 0;
			// The reader uses a 4096-byte buffer over the memory stream. A null OnError leaves the
			// reader's own error handling in place.
			TReader Reader = new TReader(tmpStream, 4096);
			Reader.OnError = OnError;
			try {
				// Reads the data into the existing Component instead of creating a new one.
				Reader.ReadRootComponent(Component);
			}
			finally {
				// The reader is freed in the inner finally before the memory stream it reads from
				// is released.
				Reader.Free();
			}
		}
		finally {
			tmpStream.Free();
		}
	}

	// Load component from file in obj text format
	public static void LoadComponentFromFile(Component Component, [In] string FileName, TReaderError OnError = null) {
		// Opens FileName with the read mode flags shown, then delegates. The stream is freed even
		// when loading throws.
		TStream tmpFile = new TFileStream(FileName, (ushort)0x20);
		try {
			LoadComponentFromStream(Component, tmpFile, OnError);
		}
		finally {
			tmpFile.Free();
		}
	}

	public static void RegisterSyntAnalyzerClass() {
		// Registers the analyzer class with Classes so that streaming can find it by class name;
		// the static constructor calls this once when the unit first loads.
		Classes.RegisterClass((ObjectClass)TLibSyntAnalyzer.LibSyntAnalyzerMetaclass.Instance);
	}
}
}
