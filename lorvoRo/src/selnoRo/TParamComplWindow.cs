/*
 * A hint window that lists the declarations in FOwner.FItems, one per line. Each declaration is
 * split at FOwner.DeclSeparator, and the part at index FOwner.ParamNumber is drawn in bold.
 * CalcSize and Paint split the items the same way and skip the same items, those with no part at
 * that index. As a result, the size CalcSize returns fits what Paint draws, with a 2-pixel left
 * inset and the margins added at the end.
 */
namespace selnoRo
{
	using Borland.Delphi;
	using Borland.Vcl;
	using System.ComponentModel;
	using Borland.Vcl.Classes;
	using Borland.Vcl.Controls;
	using Borland.Vcl.Forms;
	using Borland.Vcl.Graphics;
	using Borland.Vcl.Types;
	using System;
	
	internal partial class TParamComplWindow : THintWindow
	{
		protected internal override void Paint()
		{
			base.Paint();
			int y = 0;
			bool first = true;
			Canvas.Font = Font;
			Canvas.Pen.Color = Borland.Vcl.Graphics.Unit.clGray;
			TStringList SL = new TStringList();
			try
			{
				for(int i = 0, lastItem = FOwner.FItems.Count - 1; i <= lastItem; i++)
				{
					string s = FOwner.FItems[i];
					SL.Clear();
					int p;
					do
					{
						// Pos is 1-based, so each kept part ends with its separator. For example,
						// "f(a,b)" with ',' yields "f(a," and then "b)".
						p = Borland.Delphi.System.Unit.Pos(FOwner.DeclSeparator.ToString(), s);
						if(p == 0)
						{
							SL.Add(s);
						}
						else
						{
							SL.Add(s.Substring(0, p));
							s = s.Substring(p);
						}
					}
					while(p != 0);
					// An item with no part at ParamNumber is neither drawn nor given height. For
					// example, ParamNumber 2 skips "f(a,b)", which has only two parts.
					if(FOwner.ParamNumber < SL.Count)
					{
						int x = 2;
						for(int j = 0, lastPart = SL.Count - 1; j <= lastPart; j++)
						{
							if(j == FOwner.ParamNumber)
							{
								Canvas.Font.Style = TFontStyles.fsBold;
							}
							else
							{
								Canvas.Font.Style = new TFontStyles();
							}
							Canvas.TextOut(x, y, SL[j]);
							x = x + Canvas.TextWidth(SL[j]);
						}
						// Every drawn line after the first gets a gray divider across its top
						// edge.
						if(!first)
						{
							Canvas.MoveTo(1, y);
							Canvas.LineTo(ClientWidth - 1, y);
						}
						// Each line is the height of "W" plus one pixel, the same step CalcSize
						// adds per drawn line.
						y = y + Canvas.TextHeight("W") + 1;
						first = false;
					}
				}
			}
			finally
			{
				SL.Free();
			}
		}

		protected internal TSize CalcSize()
		{
			TSize result;
			result = new TSize();
			result.cx = 0;
			result.cy = 0;
			Canvas.Font = Font;
			for(int i = 0, lastItem = FOwner.FItems.Count - 1; i <= lastItem; i++)
			{
				string s = FOwner.FItems[i];
				int width = 0;
				int count = 0;
				int p;
				do
				{
					string part;
					p = Borland.Delphi.System.Unit.Pos(FOwner.DeclSeparator.ToString(), s);
					if(p == 0)
					{
						part = s;
					}
					else
					{
						part = s.Substring(0, p);
						s = s.Substring(p);
					}
					// The font style is set before measuring, because bold text is wider and the
					// widths must match what Paint draws.
					if(count == FOwner.ParamNumber)
					{
						Canvas.Font.Style = TFontStyles.fsBold;
					}
					else
					{
						Canvas.Font.Style = new TFontStyles();
					}
					width = width + Canvas.TextWidth(part);
					count++;
				}
				while(p != 0);
				if(count > FOwner.ParamNumber)
				{
					if(width > result.cx)
					{
						result.cx = width;
					}
					result.cy = result.cy + Canvas.TextHeight("W") + 1;
				}
			}
			// Margins of 6 in width and 4 in height are added only when at least one line is
			// drawn. With no lines the size stays 0 by 0.
			if(result.cy > 0)
			{
				result.cx = result.cx + 6;
				result.cy = result.cy + 4;
			}
			return result;
		}

		/// <summary>
		/// Hides ParentFont from the designer. Get and set pass straight through to the base
		/// property.
		/// </summary>
		[BrowsableAttribute(false)]
		public bool ParentFont
		{
			get
			{
				return base.ParentFont;
			}
			set
			{
				base.ParentFont = value;
			}
		}

		// **************************************************************************
		// TParamComplWindow
		// **************************************************************************
		public TParamComplWindow(Component AOwner) : base(AOwner)
		{
		}
	}
}
