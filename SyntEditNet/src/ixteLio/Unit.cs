/*
 * Shared helpers for the syntax components. It holds a few small signed constants, a resource key
 * for default token type names, and routines that draw border lines on a canvas and report how
 * wide they are, in a way that agrees with the drawing. The Save and Load routines round-trip a
 * component through VCL streaming in text form, passing through an in-memory binary stream each
 * way. The static constructor runs ixteLio once, which registers TLibSyntAnalyzer so that streamed
 * text naming it can be read back.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Contnrs;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;
using evriLin;
using ecZRegExpr;
using System.Runtime.InteropServices;

namespace ixteLio
{
	public class Unit
	{
		public const byte csCollapsed = 1;
		public const byte csCollapsible = 0;
		public const sbyte csCollapseEnd = -1;
		public const sbyte csInCollapse = -2;
		public const sbyte csOutCollapse = -3;
		[Borland.Delphi.System.TResourceKeyString]
		public const string SecDefaultTokenTypeNames = "ixteLio:SecDefaultTokenTypeNames";

		internal static bool CheckExistingName = false;

		/// <summary>
		/// Token type names a new lexer starts with, one a line; token rules refer to them by index.
		/// </summary>
		internal const string DefaultTokenTypeNames = "Unknown\r\nComment\r\nId\r\nSymbol\r\nString\r\nNumber\r\nPreprocessor";

		/// <summary>
		/// True while the component is being read from a stream (csLoading), when names of styles
		/// and blocks are kept as text until Loaded resolves them.
		/// </summary>
		internal static bool InLoading(System.ComponentModel.Component C)
		{
			// A null component counts as not loading.
			return C != null && (TComponentHelper.get_ComponentState(C) & TComponentState.csLoading) != 0;
		}

		static Unit()
		{
			ixteLio();
		}

		#region Static Members

		/// <summary>
		/// Draws one border segment from p1 to p2 in the style bType. Pen width is reset to 1
		/// first, so styles that don't set it never keep a wider pen from an earlier call; blNone
		/// returns before anything is drawn.
		/// </summary>
		public static void DrawBorder(TCanvas Canvas, TBorderLineType bType, TPoint p1, TPoint p2)
		{
			Canvas.Pen.Width = 1;
			switch (bType)
			{
				case TBorderLineType.blSolid:
				case TBorderLineType.blDouble:
					Canvas.Pen.Style = TPenStyle.psSolid;
					break;
				case TBorderLineType.blDash:
					Canvas.Pen.Style = TPenStyle.psDash;
					break;
				case TBorderLineType.blDot:
					Canvas.Pen.Style = TPenStyle.psDot;
					break;
				case TBorderLineType.blDashDot:
					Canvas.Pen.Style = TPenStyle.psDashDot;
					break;
				case TBorderLineType.blDashDotDot:
					Canvas.Pen.Style = TPenStyle.psDashDotDot;
					break;
				case TBorderLineType.blSolid2:
					Canvas.Pen.Style = TPenStyle.psSolid;
					Canvas.Pen.Width = 2;
					break;
				case TBorderLineType.blSolid3:
					Canvas.Pen.Style = TPenStyle.psSolid;
					Canvas.Pen.Width = 3;
					break;
				case TBorderLineType.blWavyLine:
					Canvas.Pen.Style = TPenStyle.psSolid;
					break;
				case TBorderLineType.blNone:
					return;
			}
			// A double border is two 1-pixel lines, one pixel on either side of the given line.
			// They are offset in Y when p1 and p2 share a Y, otherwise in X, so the pair spans 3
			// pixels as GetBorderLineWidth reports.
			if (bType == TBorderLineType.blDouble)
				if (p1.Y == p2.Y)
				{
					Canvas.MoveTo(p1.X, p1.Y - 1);
					Canvas.LineTo(p2.X, p2.Y - 1);
					Canvas.MoveTo(p1.X, p1.Y + 1);
					Canvas.LineTo(p2.X, p2.Y + 1);
				}
				else
				{
					Canvas.MoveTo(p1.X - 1, p1.Y);
					Canvas.LineTo(p2.X - 1, p2.Y);
					Canvas.MoveTo(p1.X + 1, p1.Y);
					Canvas.LineTo(p2.X + 1, p2.Y);
				}
			else
			{
				// Wavy lines are drawn only for horizontal or vertical segments; a diagonal one
				// falls back to a straight line.
				if (bType == TBorderLineType.blWavyLine)
					if ((p1.Y == p2.Y) || (p1.X == p2.X))
					{
						// Horizontal zigzag in 2-pixel steps, alternating between p1.Y-2 and p1.Y.
						// From (0,10) to (6,10) it draws to (2,8), (4,10) and (6,8); then x=6
						// exceeds 6-2 and the loop stops.
						if (p1.Y == p2.Y)
						{
							//horizontal line
							int x = p1.X;
							int bia = 1;
							Canvas.MoveTo(p1.X, p1.Y);
							while (x <= p2.X - 2)
							{
								x += 2;
								int y = p1.Y - (bia << 1);
								bia = 1 - bia;
								Canvas.LineTo(x, y);
							}
						}
						else
						{
							// The vertical case alternates x between p1.X+1 and p1.X-1 every 2
							// pixels; from (5,0) the points are (6,2), (4,4) and so on toward
							// p2.Y.
							int y = p1.Y;
							int bia = 1;
							Canvas.MoveTo(p1.X, p1.Y);
							while (y <= p2.Y - 2)
							{
								y += 2;
								int x = p1.X + (bia << 1) - 1;
								bia = 1 - bia;
								Canvas.LineTo(x, y);
							}
						}
					}
					else
					{
						Canvas.MoveTo(p1.X, p1.Y);
						Canvas.LineTo(p2.X, p2.Y);
					}
				else
				{
					Canvas.MoveTo(p1.X, p1.Y);
					Canvas.LineTo(p2.X, p2.Y);
				}
			}
		}

		/// <summary>
		/// Pixels a border style occupies: 0 for blNone, 2 for blSolid2 and for the wavy zigzag's
		/// height, 3 for blSolid3 and for a double line (two lines plus the gap between them), and
		/// 1 for the other styles.
		/// </summary>
		public static int GetBorderLineWidth(TBorderLineType bType)
		{
			int res = 1;
			switch (bType)
			{
				case TBorderLineType.blNone:
					res = 0; break;
				case TBorderLineType.blSolid2:
					res = 2; break;
				case TBorderLineType.blSolid3:
					res = 3; break;
				case TBorderLineType.blWavyLine:
					res = 2; break;
				case TBorderLineType.blDouble:
					res = 3; break;
			}
			return res;
		}

		/// <summary>
		/// Applies a fixed modifier set to the expression: I, G, M and X on, S off.
		/// </summary>
		internal static void SetDefaultModifiers(TecRegExpr RegExpr)
		{
			RegExpr.ModifierI = true;
			RegExpr.ModifierG = true;
			RegExpr.ModifierS = false;
			RegExpr.ModifierM = true;
			RegExpr.ModifierX = true;
		}

		/// <summary>
		/// Writes Component in VCL text form. It is streamed in binary into a memory buffer,
		/// rewound to position 0 so ObjectBinaryToText reads from the start, then converted into
		/// Stream.
		/// </summary>
		public static void SaveComponentToStream(System.ComponentModel.Component /* or descendant */ Component, TStream Stream)
		{
			TStream Temp = new TMemoryStream();
			try
			{
				Temp.WriteComponent(Component);
				Temp.Position = 0;
				Borland.Vcl.Classes.Unit.ObjectBinaryToText(Temp, Stream);
			}
			finally
			{
				Temp.Free();
			}
		}

		public static void SaveComponentToFile(System.ComponentModel.Component /* or descendant */ Component, [In] string FileName)
		{
			TStream Stream = new TFileStream(FileName, TFileStream.fmCreate);
			try
			{
				SaveComponentToStream(Component, Stream);
			}
			finally
			{
				Stream.Free();
			}
		}

		/// <summary>
		/// Reverse of SaveComponentToStream: text from Stream is converted to binary in memory,
		/// rewound, and read into the existing Component as root by a TReader with a 4096-byte
		/// buffer. OnError may be null and is handed to the reader; the nested finally blocks free
		/// the reader before the buffer.
		/// </summary>
		public static void LoadComponentFromStream(System.ComponentModel.Component /* or descendant */ Component, TStream Stream, [DefaultParameterValue(null)] TReaderError OnError)
		{
			TStream Temp = new TMemoryStream();
			try
			{
				Borland.Vcl.Classes.Unit.ObjectTextToBinary(Stream, Temp);
				Temp.Position = 0;
				TReader Reader = new TReader(Temp, 4096);
				Reader.OnError = OnError;
				try
				{
					Reader.ReadRootComponent(Component);
				}
				finally
				{
					Reader.Free();
				}
			}
			finally
			{
				Temp.Free();
			}
		}

		public static void LoadComponentFromFile(System.ComponentModel.Component /* or descendant */ Component, [In] string FileName, [DefaultParameterValue(null)] TReaderError OnError)
		{
			// Opened read-only, with other writers locked out while it is loaded.
			TStream Stream = new TFileStream(FileName, TFileStream.fmOpenRead | TFileStream.fmShareDenyWrite);
			try
			{
				LoadComponentFromStream(Component, Stream, OnError);
			}
			finally
			{
				Stream.Free();
			}
		}

		#endregion

		/// <summary>
		/// Registers TLibSyntAnalyzer through its factory's class reference, so the streaming
		/// system can find the class by name when reading components.
		/// </summary>
		public static void ixteLio()
		{
			Borland.Vcl.Classes.Unit.RegisterClass((ClassReference)TLibSyntAnalyzer.LibSyntAnalyzerFactory.Instance);
		}
	
		private class SyntAnalTypeHolder {
			internal IecTextClient IecTextClient;
			internal IecSyntClient IecSyntClient;
			internal IlorvoRoClient IlorvoRoClient;
			internal IlorvoRoPlugIn IlorvoRoPlugIn;
			internal IecExternalFormatter IecExternalFormatter;
			internal TLineBreakPos TLineBreakPos;
			internal TLineBreakBound TLineBreakBound;
			internal TVertAlignment TVertAlignment;
			internal TFormatType TFormatType;
			internal TOnMatchToken TOnMatchToken;
			internal TSyntCollectionItem TSyntCollectionItem;
			internal TSyntItemChanged TSyntItemChanged;
			internal TRuleCollectionItem TRuleCollectionItem;
			internal TBorderLineType TBorderLineType;
			internal TSyntaxFormat TSyntaxFormat;
			internal TSyntToken TSyntToken;
			internal TLineBreak TLineBreak;
			internal TLineBreakRange TLineBreakRange;
			internal TTextRange TTextRange;
			internal TSubLexerRange TSubLexerRange;
			internal TBlockStaple TBlockStaple;
			internal TStyledRange TStyledRange;
			internal TTagConditionType TTagConditionType;
			internal TSingleTagCondition TSingleTagCondition;
			internal TConditionCollection TConditionCollection;
			internal TTagBlockType TTagBlockType;
			internal THighlightPos THighlightPos;
			internal TDynamicHighlight TDynamicHighlight;
			internal TTagBlockCondition TTagBlockCondition;
			internal TMouseClickEvent TMouseClickEvent;
			internal TTokenRule TTokenRule;
			internal TSubAnalyzerRule TSubAnalyzerRule;
			internal TCodeTemplate TCodeTemplate;
			internal TCodeTemplates TCodeTemplates;
			internal TChangeFixer TChangeFixer;
			internal TGetTextSource TGetTextSource;
			internal TParserResults TParserResults;
			internal TStyleEntry TStyleEntry;
		}
	}
}
