// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Graphics unit. Nothing is shown: text is
// measured with fixed-pitch metrics computed from the font, and what is drawn is recorded on the
// canvas (text runs with position and colours, filled rectangles, lines), so a run can read it back.
using System;
using System.Collections.Generic;
using System.Text;
using Borland.Vcl.Classes;
using Borland.Vcl.Types;

namespace Borland.Vcl.Graphics
{
  public enum TColor : int
  {
    clScrollBar = unchecked((int)0xFF000000), clBackground = unchecked((int)0xFF000001), clActiveCaption = unchecked((int)0xFF000002),
    clInactiveCaption = unchecked((int)0xFF000003), clMenu = unchecked((int)0xFF000004), clWindow = unchecked((int)0xFF000005),
    clWindowFrame = unchecked((int)0xFF000006), clMenuText = unchecked((int)0xFF000007), clWindowText = unchecked((int)0xFF000008),
    clCaptionText = unchecked((int)0xFF000009), clActiveBorder = unchecked((int)0xFF00000A), clInactiveBorder = unchecked((int)0xFF00000B),
    clAppWorkSpace = unchecked((int)0xFF00000C), clHighlight = unchecked((int)0xFF00000D), clHighlightText = unchecked((int)0xFF00000E),
    clBtnFace = unchecked((int)0xFF00000F), clBtnShadow = unchecked((int)0xFF000010), clGrayText = unchecked((int)0xFF000011),
    clBtnText = unchecked((int)0xFF000012), clInactiveCaptionText = unchecked((int)0xFF000013), clBtnHighlight = unchecked((int)0xFF000014),
    cl3DDkShadow = unchecked((int)0xFF000015), cl3DLight = unchecked((int)0xFF000016), clInfoText = unchecked((int)0xFF000017),
    clInfoBk = unchecked((int)0xFF000018), clHotLight = unchecked((int)0xFF00001A), clGradientActiveCaption = unchecked((int)0xFF00001B),
    clGradientInactiveCaption = unchecked((int)0xFF00001C), clMenuHighlight = unchecked((int)0xFF00001D), clMenuBar = unchecked((int)0xFF00001E),
    clBlack = 0x000000, clMaroon = 0x000080, clGreen = 0x008000, clOlive = 0x008080, clNavy = 0x800000, clPurple = 0x800080,
    clTeal = 0x808000, clGray = 0x808080, clSilver = 0xC0C0C0, clRed = 0x0000FF, clLime = 0x00FF00, clYellow = 0x00FFFF,
    clBlue = 0xFF0000, clFuchsia = 0xFF00FF, clAqua = 0xFFFF00, clLtGray = 0xC0C0C0, clDkGray = 0x808080, clWhite = 0xFFFFFF,
    clMoneyGreen = 0xC0DCC0, clSkyBlue = 0xF0CAA6, clCream = 0xF0FBFF, clMedGray = 0xA4A0A0,
    clNone = 0x1FFFFFFF, clDefault = 0x20000000
  }

  [Flags] public enum TFontStyles : byte { fsBold = 1, fsItalic = 2, fsUnderline = 4, fsStrikeOut = 8 }
  public enum TFontCharset : byte
  {
    ANSI_CHARSET = 0, DEFAULT_CHARSET = 1, SYMBOL_CHARSET = 2, MAC_CHARSET = 77, SHIFTJIS_CHARSET = 128, HANGEUL_CHARSET = 129,
    JOHAB_CHARSET = 130, GB2312_CHARSET = 134, CHINESEBIG5_CHARSET = 136, GREEK_CHARSET = 161, TURKISH_CHARSET = 162,
    VIETNAMESE_CHARSET = 163, HEBREW_CHARSET = 177, ARABIC_CHARSET = 178, BALTIC_CHARSET = 186, RUSSIAN_CHARSET = 204,
    THAI_CHARSET = 222, EASTEUROPE_CHARSET = 238, OEM_CHARSET = 255
  }
  public enum TBrushStyle { bsSolid, bsClear, bsHorizontal, bsVertical, bsFDiagonal, bsBDiagonal, bsCross, bsDiagCross }
  public enum TPenStyle { psSolid, psDash, psDot, psDashDot, psDashDotDot, psClear, psInsideFrame }
  public enum TPenMode { pmBlack, pmWhite, pmNop, pmNot, pmCopy, pmNotCopy, pmMergePenNot, pmMaskPenNot, pmMergeNotPen, pmMaskNotPen, pmMerge, pmNotMerge, pmMask, pmNotMask, pmXor, pmNotXor }
  [Flags] public enum TCanvasStates { csHandleValid = 1, csFontValid = 2, csPenValid = 4, csBrushValid = 8 }
  public enum TTextLayout { tlTop, tlCenter, tlBottom }

  /// <summary>Handles of fonts and canvases: a number that maps to its object.</summary>
  public static partial class TGdiHandles
  {
    static readonly Dictionary<uint, object> FMap = new Dictionary<uint, object>();
    static uint FNext = 0x40000;
    public static uint Allocate(object Obj) { uint h = FNext += 4; FMap[h] = Obj; return h; }
    public static void Release(uint Handle) => FMap.Remove(Handle);
    public static object Find(uint Handle) => Handle != 0 && FMap.TryGetValue(Handle, out object o) ? o : null;
  }

  /// <summary>A graphics object that tells its owner when it changes.</summary>
  public partial class TGraphicsObject : TPersistent
  {
    public void Free() { }
    public TNotifyEvent OnChange { get; set; }
    protected internal virtual void Changed() => OnChange?.Invoke(this);
  }

  public partial class TFont : TGraphicsObject
  {
    string FName = "MS Sans Serif";
    int FHeight = -11;
    TColor FColor = TColor.clWindowText;
    TFontStyles FStyle;
    TFontCharset FCharset = TFontCharset.DEFAULT_CHARSET;
    uint FHandle;

    public TFont() { }

    public string Name { get => FName; set { if (FName != value) { FName = value; Changed(); } } }
    public int Height { get => FHeight; set { if (FHeight != value) { FHeight = value; Changed(); } } }
    public int PixelsPerInch { get; set; } = 96;
    public int Size
    {
      get => -Borland.Vcl.Windows.Unit.MulDiv(FHeight, 72, PixelsPerInch);
      set => Height = -Borland.Vcl.Windows.Unit.MulDiv(value, PixelsPerInch, 72);
    }
    public TColor Color { get => FColor; set { if (FColor != value) { FColor = value; Changed(); } } }
    public TFontStyles Style { get => FStyle; set { if (FStyle != value) { FStyle = value; Changed(); } } }
    public TFontCharset Charset { get => FCharset; set { if (FCharset != value) { FCharset = value; Changed(); } } }
    /// <summary>A font handle: a number that maps back to this font.</summary>
    public uint Handle
    {
      get { if (FHandle == 0) FHandle = TGdiHandles.Allocate(this); return FHandle; }
      // Only a handle that maps to a different TFont has an effect, and then that font's
      // properties are copied; any other value is ignored, while the VCL accepts any font handle.
      set { if (TGdiHandles.Find(value) is TFont f && f != this) Assign(f); }
    }

    /// <summary>Fixed-pitch metrics: a cell is 0.6 of the pixel height wide (bold a pixel wider) and the height plus 2 high.</summary>
    public int CharHeight => System.Math.Max(1, System.Math.Abs(FHeight)) + 2;
    public int CharWidth => System.Math.Max(1, (System.Math.Max(1, System.Math.Abs(FHeight)) * 6 + 5) / 10 + ((FStyle & TFontStyles.fsBold) != 0 ? 1 : 0));

    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TFont f)
      {
        FName = f.FName; FHeight = f.FHeight; FColor = f.FColor; FStyle = f.FStyle; FCharset = f.FCharset;
        PixelsPerInch = f.PixelsPerInch;
        Changed();
      }
      else base.Assign(Source);
    }
  }

  public partial class TPen : TGraphicsObject
  {
    TColor FColor = TColor.clBlack;
    int FWidth = 1;
    TPenStyle FStyle;
    TPenMode FMode = TPenMode.pmCopy;
    public TPen() { }
    public TColor Color { get => FColor; set { if (FColor != value) { FColor = value; Changed(); } } }
    public int Width { get => FWidth; set { if (FWidth != value) { FWidth = value; Changed(); } } }
    public TPenStyle Style { get => FStyle; set { if (FStyle != value) { FStyle = value; Changed(); } } }
    public TPenMode Mode { get => FMode; set { if (FMode != value) { FMode = value; Changed(); } } }
    /// <summary>
    /// The handle is just a stored number and stays 0 until set; the VCL creates the pen object
    /// when the handle is read.
    /// </summary>
    public uint Handle { get; set; }
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TPen p) { FColor = p.FColor; FWidth = p.FWidth; FStyle = p.FStyle; FMode = p.FMode; Changed(); }
      else base.Assign(Source);
    }
  }

  public partial class TBrush : TGraphicsObject
  {
    TColor FColor = TColor.clWhite;
    TBrushStyle FStyle;
    public TBrush() { }
    public TColor Color
    {
      get => FColor;
      set { if (FColor != value || FStyle == TBrushStyle.bsClear) { FColor = value; if (FStyle == TBrushStyle.bsClear) FStyle = TBrushStyle.bsSolid; Changed(); } }
    }
    public TBrushStyle Style { get => FStyle; set { if (FStyle != value) { FStyle = value; Changed(); } } }
    public TBitmap Bitmap { get; set; }
    public uint Handle { get; set; }
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TBrush b) { FColor = b.FColor; FStyle = b.FStyle; Changed(); }
      else base.Assign(Source);
    }
  }

  /// <summary>One thing drawn on a canvas: a text run, a filled rectangle, a frame or a line.</summary>
  public partial class TTextRecord
  {
    public enum TKind { Text, Fill, Frame, Line }
    public TKind Kind;
    public int X, Y;
    /// <summary>The area the record covers (for text: the cells of its characters).</summary>
    public TRect Rect;
    public string Text;
    /// <summary>The font colour of text, the pen colour of frames and lines.</summary>
    public TColor Color;
    /// <summary>The brush colour behind text (clNone when the background was left clear), or the fill colour.</summary>
    public TColor BrushColor;
    public TFontStyles Style;
    public int CharWidth, CharHeight;
  }

  public partial class TCanvas : TPersistent
  {
    readonly TFont FFont = new TFont();
    readonly TPen FPen = new TPen();
    readonly TBrush FBrush = new TBrush();
    uint FHandle;
    TPoint FPenPos;
    TRect FClipRect = new TRect(0, 0, 32767, 32767);

    /// <summary>What was drawn, in order.</summary>
    public readonly List<TTextRecord> Texts = new List<TTextRecord>();
    /// <summary>The bitmap this canvas draws on, if any.</summary>
    internal TBitmap FBitmap;

    public TCanvas()
    {
      FFont.OnChange = ObjChanged; FPen.OnChange = ObjChanged; FBrush.OnChange = ObjChanged;
    }
    void ObjChanged(object Sender) { }

    public TNotifyEvent OnChanging { get; set; }
    public TNotifyEvent OnChange { get; set; }
    public TFont Font { get => FFont; set => FFont.Assign(value); }
    public TPen Pen { get => FPen; set => FPen.Assign(value); }
    public TBrush Brush { get => FBrush; set => FBrush.Assign(value); }
    public TCanvasStates State => FHandle != 0 ? TCanvasStates.csHandleValid | TCanvasStates.csFontValid | TCanvasStates.csPenValid | TCanvasStates.csBrushValid : 0;
    public TRect ClipRect { get => FClipRect; set => FClipRect = value; }

    /// <summary>A device context handle: a number that maps back to this canvas.</summary>
    public uint Handle
    {
      get { if (FHandle == 0) FHandle = TGdiHandles.Allocate(this); return FHandle; }
      // Only 0 has an effect here: it releases the number. Any other value is ignored, while the
      // VCL makes the canvas draw on the given device context.
      set { if (value == 0 && FHandle != 0) { TGdiHandles.Release(FHandle); FHandle = 0; } }
    }
    public bool HandleAllocated() => FHandle != 0;
    public static TCanvas FromHandle(uint DC) => TGdiHandles.Find(DC) as TCanvas;

    /// <summary>A full paint starts: the old record goes, the clip is the given area.</summary>
    public void BeginPaint(TRect AClip)
    {
      Texts.Clear();
      FClipRect = AClip;
      FullClip = AClip;
    }
    /// <summary>The clip of the paint under way (what selecting no clip region goes back to).</summary>
    public TRect FullClip { get; private set; } = new TRect(0, 0, 32767, 32767);
    public void EndPaint() { }
    protected internal virtual void Changing() => OnChanging?.Invoke(this);
    protected internal virtual void Changed() => OnChange?.Invoke(this);

    // ---- measuring ----
    public TSize TextExtent(string Text) => new TSize((Text?.Length ?? 0) * FFont.CharWidth, FFont.CharHeight);
    public int TextWidth(string Text) => TextExtent(Text).cx;
    public int TextHeight(string Text) => TextExtent(Text).cy;

    // ---- drawing, recorded ----
    internal void AddText(int X, int Y, string Text, TRect? Clip = null)
    {
      Text ??= "";
      Changing();
      TRect r = new TRect(X, Y, X + Text.Length * FFont.CharWidth, Y + FFont.CharHeight);
      {
        TRect c = FClipRect;
        if (Clip.HasValue) c = new TRect(System.Math.Max(c.Left, Clip.Value.Left), System.Math.Max(c.Top, Clip.Value.Top), System.Math.Min(c.Right, Clip.Value.Right), System.Math.Min(c.Bottom, Clip.Value.Bottom));
        // only the characters that fall inside the clip are seen
        int first = System.Math.Max(0, (c.Left - X + FFont.CharWidth - 1) / FFont.CharWidth);
        int last = System.Math.Min(Text.Length, (c.Right - X) / FFont.CharWidth);
        if (last <= first || r.Bottom <= c.Top || r.Top >= c.Bottom) { Changed(); return; }
        if (first > 0 || last < Text.Length) { X += first * FFont.CharWidth; Text = Text.Substring(first, last - first); r = new TRect(X, Y, X + Text.Length * FFont.CharWidth, Y + FFont.CharHeight); }
      }
      Texts.Add(new TTextRecord
      {
        Kind = TTextRecord.TKind.Text, X = X, Y = Y, Rect = r, Text = Text, Color = FFont.Color,
        BrushColor = FBrush.Style == TBrushStyle.bsClear ? TColor.clNone : FBrush.Color, Style = FFont.Style,
        CharWidth = FFont.CharWidth, CharHeight = FFont.CharHeight
      });
      FPenPos = new TPoint(r.Right, Y);
      Changed();
    }
    internal void AddFill(TRect Rect, TColor Color)
    {
      TRect c = FClipRect;
      Rect = new TRect(System.Math.Max(c.Left, Rect.Left), System.Math.Max(c.Top, Rect.Top), System.Math.Min(c.Right, Rect.Right), System.Math.Min(c.Bottom, Rect.Bottom));
      if (Rect.Right <= Rect.Left || Rect.Bottom <= Rect.Top) return;
      Changing();
      // what the fill hides completely is gone from the record
      // (on a bitmap, only the part of a record inside the bitmap counts)
      TRect f = Rect;
      Texts.RemoveAll(t =>
      {
        TRect r = Area(t);
        if (FBitmap != null) r = new TRect(System.Math.Max(r.Left, 0), System.Math.Max(r.Top, 0), System.Math.Min(r.Right, FBitmap.Width), System.Math.Min(r.Bottom, FBitmap.Height));
        return r.Left >= f.Left && r.Right <= f.Right && r.Top >= f.Top && r.Bottom <= f.Bottom;
      });
      Texts.Add(new TTextRecord { Kind = TTextRecord.TKind.Fill, X = Rect.Left, Y = Rect.Top, Rect = Rect, BrushColor = Color, Color = Color });
      Changed();
    }

    /// <summary>The pixels a record covers: a line is at least one pixel wide and high.</summary>
    static TRect Area(TTextRecord t) => t.Kind != TTextRecord.TKind.Line ? t.Rect :
      new TRect(t.Rect.Left, t.Rect.Top, System.Math.Max(t.Rect.Right, t.Rect.Left + 1), System.Math.Max(t.Rect.Bottom, t.Rect.Top + 1));

    public void TextOut(int X, int Y, string Text) => AddText(X, Y, Text);
    public void TextRect(TRect Rect, int X, int Y, string Text)
    {
      if (FBrush.Style != TBrushStyle.bsClear) AddFill(Rect, FBrush.Color);
      AddText(X, Y, Text, Rect);
    }
    public void FillRect(TRect Rect)
    {
      if (FBrush.Style != TBrushStyle.bsClear) AddFill(Rect, FBrush.Color);
    }
    public void FrameRect(TRect Rect)
    {
      Texts.Add(new TTextRecord { Kind = TTextRecord.TKind.Frame, X = Rect.Left, Y = Rect.Top, Rect = Rect, Color = FBrush.Color, BrushColor = TColor.clNone });
    }
    public void Rectangle(int X1, int Y1, int X2, int Y2) => Rectangle(new TRect(X1, Y1, X2, Y2));
    public void Rectangle(TRect Rect)
    {
      if (FBrush.Style != TBrushStyle.bsClear) AddFill(Rect, FBrush.Color);
      if (FPen.Style != TPenStyle.psClear)
        Texts.Add(new TTextRecord { Kind = TTextRecord.TKind.Frame, X = Rect.Left, Y = Rect.Top, Rect = Rect, Color = FPen.Color, BrushColor = TColor.clNone });
    }
    /// <summary>
    /// RoundRect and both Ellipse overloads record the same fill and frame as Rectangle, with no
    /// rounding; the VCL draws rounded corners and ellipses.
    /// </summary>
    public void RoundRect(int X1, int Y1, int X2, int Y2, int X3, int Y3) => Rectangle(X1, Y1, X2, Y2);
    public void Ellipse(int X1, int Y1, int X2, int Y2) => Rectangle(X1, Y1, X2, Y2);
    public void Ellipse(TRect Rect) => Rectangle(Rect);
    /// <summary>
    /// Recorded as a black frame. The VCL inverts the pixels with a dotted outline, so a second
    /// call erases it; a second call here only adds another record.
    /// </summary>
    public void DrawFocusRect(TRect Rect)
    {
      Texts.Add(new TTextRecord { Kind = TTextRecord.TKind.Frame, X = Rect.Left, Y = Rect.Top, Rect = Rect, Color = TColor.clBlack, BrushColor = TColor.clNone });
    }
    public void MoveTo(int X, int Y) => FPenPos = new TPoint(X, Y);
    public void LineTo(int X, int Y)
    {
      if (FPen.Style != TPenStyle.psClear)
        Texts.Add(new TTextRecord
        {
          Kind = TTextRecord.TKind.Line, X = FPenPos.X, Y = FPenPos.Y,
          Rect = new TRect(System.Math.Min(FPenPos.X, X), System.Math.Min(FPenPos.Y, Y), System.Math.Max(FPenPos.X, X), System.Math.Max(FPenPos.Y, Y)),
          Color = FPen.Color, BrushColor = TColor.clNone
        });
      FPenPos = new TPoint(X, Y);
    }
    /// <summary>
    /// Only the bounding box of the points is recorded, as one frame record that carries the brush
    /// colour. So get_Pixels reports that colour over the whole box, while the VCL fills and
    /// outlines the polygon itself.
    /// </summary>
    public void Polygon(TPoint[] Points)
    {
      if (Points == null || Points.Length == 0) return;
      int l = int.MaxValue, t = int.MaxValue, r = int.MinValue, b = int.MinValue;
      foreach (TPoint p in Points) { l = System.Math.Min(l, p.X); t = System.Math.Min(t, p.Y); r = System.Math.Max(r, p.X); b = System.Math.Max(b, p.Y); }
      Texts.Add(new TTextRecord { Kind = TTextRecord.TKind.Frame, X = l, Y = t, Rect = new TRect(l, t, r, b), Color = FPen.Color, BrushColor = FBrush.Style == TBrushStyle.bsClear ? TColor.clNone : FBrush.Color });
    }
    public void Draw(int X, int Y, TGraphic Graphic)
    {
      if (Graphic == null || Graphic.Empty) return;
      Texts.Add(new TTextRecord { Kind = TTextRecord.TKind.Frame, X = X, Y = Y, Rect = new TRect(X, Y, X + Graphic.Width, Y + Graphic.Height), Color = TColor.clNone, BrushColor = TColor.clNone, Text = "" });
      // a bitmap brings what was drawn on it
      if (Graphic is TBitmap b && b.HasCanvas) CopyRect(new TRect(X, Y, X + b.Width, Y + b.Height), b.Canvas, new TRect(0, 0, b.Width, b.Height));
    }
    /// <summary>
    /// Records only the destination frame and, unlike Draw, brings none of a bitmap's drawn
    /// records; the VCL scales the picture into the rectangle.
    /// </summary>
    public void StretchDraw(TRect Rect, TGraphic Graphic)
    {
      if (Graphic == null || Graphic.Empty) return;
      Texts.Add(new TTextRecord { Kind = TTextRecord.TKind.Frame, X = Rect.Left, Y = Rect.Top, Rect = Rect, Color = TColor.clNone, BrushColor = TColor.clNone, Text = "" });
    }
    /// <summary>
    /// Source and Color are ignored here; the VCL copies the Source part of the bitmap and replaces
    /// Color with the brush.
    /// </summary>
    public void BrushCopy(TRect Dest, TBitmap Bitmap, TRect Source, TColor Color) => StretchDraw(Dest, Bitmap);
    /// <summary>
    /// Records that overlap Source are copied whole and shifted by the difference of the two
    /// top-left corners, with no clipping to Dest and no scaling. For example, Source (0,0,10,10)
    /// to Dest (20,5,30,15) adds 20 to every X and 5 to every Y. The VCL stretches Source to fill
    /// Dest.
    /// </summary>
    public void CopyRect(TRect Dest, TCanvas Canvas, TRect Source)
    {
      if (Canvas == null) return;
      int dx = Dest.Left - Source.Left, dy = Dest.Top - Source.Top;
      foreach (TTextRecord t in Canvas.Texts.ToArray())
        if (Area(t).Left < Source.Right && Area(t).Right > Source.Left && Area(t).Top < Source.Bottom && Area(t).Bottom > Source.Top)
          Texts.Add(new TTextRecord
          {
            Kind = t.Kind, X = t.X + dx, Y = t.Y + dy, Rect = new TRect(t.Rect.Left + dx, t.Rect.Top + dy, t.Rect.Right + dx, t.Rect.Bottom + dy),
            Text = t.Text, Color = t.Color, BrushColor = t.BrushColor, Style = t.Style, CharWidth = t.CharWidth, CharHeight = t.CharHeight
          });
    }
    /// <summary>
    /// Returns the brush colour of the latest record whose rectangle holds the point, or clWhite if
    /// none does. Font and pen colours never count, while the VCL reads the actual pixel.
    /// </summary>
    public TColor get_Pixels(int X, int Y)
    {
      for (int i = Texts.Count - 1; i >= 0; i--)
      {
        TTextRecord t = Texts[i];
        if (X >= t.Rect.Left && X < t.Rect.Right && Y >= t.Rect.Top && Y < t.Rect.Bottom && t.BrushColor != TColor.clNone) return t.BrushColor;
      }
      return TColor.clWhite;
    }
    public void Refresh() { }

    /// <summary>The text of what was drawn: the characters laid on a grid, one line for each row of
    /// text (rows are the distinct tops of the runs, top to bottom); later fills and runs cover earlier ones.</summary>
    public string RenderText()
    {
      int cw = 0;
      Dictionary<int, int> widths = new Dictionary<int, int>();
      // the rows of cells by their top pixel, each cell by its left pixel; a later character at the
      // same place replaces an earlier one; a cell keeps where its run starts and its place in the run
      SortedDictionary<int, SortedDictionary<int, (char C, int W, int H, int Start, int I)>> rows = new SortedDictionary<int, SortedDictionary<int, (char, int, int, int, int)>>();
      foreach (TTextRecord t in Texts)
      {
        if (t.Kind == TTextRecord.TKind.Fill)
        {
          foreach (var row in rows)
          {
            List<int> gone = null;
            foreach (var c in row.Value)
            {
              int cx = c.Key + c.Value.W / 2, cy = row.Key + c.Value.H / 2;
              if (cx >= t.Rect.Left && cx < t.Rect.Right && cy >= t.Rect.Top && cy < t.Rect.Bottom) (gone ??= new List<int>()).Add(c.Key);
            }
            if (gone != null) foreach (int g in gone) row.Value.Remove(g);
          }
        }
        else if (t.Kind == TTextRecord.TKind.Text && !string.IsNullOrEmpty(t.Text))
        {
          int w = System.Math.Max(1, t.CharWidth), h = System.Math.Max(1, t.CharHeight);
          // the column width is the width most characters are drawn in
          widths[w] = (widths.TryGetValue(w, out int k) ? k : 0) + t.Text.Length;
          if (widths[w] > widths.GetValueOrDefault(cw)) cw = w;
          // a run drawn a little lower or higher (a smaller font in the gutter) joins the row its middle falls in
          int y = t.Y;
          foreach (var r in rows) if (System.Math.Abs(r.Key - t.Y) < h / 2) { y = r.Key; break; }
          if (!rows.TryGetValue(y, out var row)) rows[y] = row = new SortedDictionary<int, (char, int, int, int, int)>();
          int left = t.X, right = t.X + t.Text.Length * w;
          // what the run is drawn over is hidden
          List<int> under = null;
          foreach (var c in row) if (c.Key < right && c.Key + c.Value.W > left) (under ??= new List<int>()).Add(c.Key);
          if (under != null) foreach (int u in under) row.Remove(u);
          for (int i = 0; i < t.Text.Length; i++) row[t.X + i * w] = (t.Text[i] < ' ' ? ' ' : t.Text[i], w, h, t.X, i);
        }
      }
      if (cw == 0) cw = FFont.CharWidth;
      StringBuilder sb = new StringBuilder();
      foreach (var row in rows)
      {
        StringBuilder line = new StringBuilder();
        foreach (var c in row.Value)
        {
          // a run's letters stay together from the column its start falls in, a half column rounded up
          int col = System.Math.Max(0, (int)System.Math.Floor(c.Value.Start / (double)cw + 0.5) + c.Value.I);
          while (line.Length < col) line.Append(' ');
          if (line.Length == col) line.Append(c.Value.C); else line[col] = c.Value.C;
        }
        string l = line.ToString().TrimEnd();
        if (l != "") sb.Append(l).Append('\n');
      }
      return sb.ToString();
    }
  }

  /// <summary>A picture of some size; nothing is stored but its size.</summary>
  public abstract partial class TGraphic : TPersistent
  {
    protected int FWidth, FHeight;
    public TNotifyEvent OnChange { get; set; }
    public virtual bool Empty => FWidth == 0 || FHeight == 0;
    public virtual int Width { get => FWidth; set { FWidth = value; Changed(this); } }
    public virtual int Height { get => FHeight; set { FHeight = value; Changed(this); } }
    public bool Transparent { get; set; }
    public bool Modified { get; set; }
    protected internal virtual void Changed(object Sender) { Modified = true; OnChange?.Invoke(this); }
    /// <summary>
    /// Loading and saving do nothing here: no stream or file is read or written, and the size stays
    /// as it was. The VCL classes read and write the image data.
    /// </summary>
    public virtual void LoadFromStream(TStream Stream) { }
    public virtual void SaveToStream(TStream Stream) { }
    public virtual void LoadFromFile(string FileName) { }
    public virtual void SaveToFile(string FileName) { }
  }

  public partial class TBitmap : TGraphic
  {
    TCanvas FCanvas;
    public TBitmap() { }
    public TCanvas Canvas => FCanvas ??= new TCanvas { FBitmap = this };
    internal bool HasCanvas => FCanvas != null;
    public uint Handle { get; set; }
    /// <summary>
    /// Sets a fixed 16 by 16 size whatever the arguments, without raising OnChange; the VCL loads
    /// the named bitmap resource.
    /// </summary>
    public void LoadFromResourceName(int Instance, string ResName) { FWidth = 16; FHeight = 16; }
    public override void Assign(MarshalByRefObject Source)
    {
      // Copies only the size and Transparent, not what was drawn on the source's canvas; the VCL
      // copies the image.
      if (Source is TBitmap b) { FWidth = b.FWidth; FHeight = b.FHeight; Transparent = b.Transparent; Changed(this); }
      else if (Source == null) { FWidth = 0; FHeight = 0; Changed(this); }
      else base.Assign(Source);
    }
  }

  public partial class TIcon : TGraphic
  {
    public TIcon() { FWidth = 32; FHeight = 32; }
    public uint Handle { get; set; }
  }

  public partial class TPicture : TPersistent
  {
    TGraphic FGraphic;
    public TPicture() { }
    /// <summary>
    /// The given graphic is kept by reference, so later changes to it show here; the VCL stores a
    /// copy of it.
    /// </summary>
    public TGraphic Graphic { get => FGraphic; set { FGraphic = value; OnChange?.Invoke(this); } }
    public TBitmap Bitmap
    {
      get { if (!(FGraphic is TBitmap)) FGraphic = new TBitmap(); return (TBitmap)FGraphic; }
      set { Bitmap.Assign(value); }
    }
    public int Width => FGraphic?.Width ?? 0;
    public int Height => FGraphic?.Height ?? 0;
    public TNotifyEvent OnChange { get; set; }
    /// <summary>
    /// The file is always treated as a bitmap, and bitmap loading does nothing here; the VCL picks
    /// the graphic class from the file extension.
    /// </summary>
    public void LoadFromFile(string FileName) { Bitmap.LoadFromFile(FileName); }
    public override void Assign(MarshalByRefObject Source)
    {
      // Another picture's graphic object is shared rather than copied, so both pictures then hold
      // the same object.
      if (Source is TPicture p) { FGraphic = p.FGraphic; OnChange?.Invoke(this); }
      else if (Source is TGraphic g) { FGraphic = g; OnChange?.Invoke(this); }
      else if (Source == null) { FGraphic = null; OnChange?.Invoke(this); }
      else base.Assign(Source);
    }
  }

  /// <summary>The colour constants: the unit's own.</summary>
  public partial class TColors : Unit
  {
  }

  public partial class Unit
  {
    public const TColor clNone = TColor.clNone, clDefault = TColor.clDefault;
    public const TColor clBlack = TColor.clBlack, clMaroon = TColor.clMaroon, clGreen = TColor.clGreen, clOlive = TColor.clOlive,
      clNavy = TColor.clNavy, clPurple = TColor.clPurple, clTeal = TColor.clTeal, clGray = TColor.clGray, clSilver = TColor.clSilver,
      clRed = TColor.clRed, clLime = TColor.clLime, clYellow = TColor.clYellow, clBlue = TColor.clBlue, clFuchsia = TColor.clFuchsia,
      clAqua = TColor.clAqua, clLtGray = TColor.clLtGray, clDkGray = TColor.clDkGray, clWhite = TColor.clWhite,
      clMoneyGreen = TColor.clMoneyGreen, clSkyBlue = TColor.clSkyBlue, clCream = TColor.clCream, clMedGray = TColor.clMedGray;
    public const TColor clScrollBar = TColor.clScrollBar, clBackground = TColor.clBackground, clActiveCaption = TColor.clActiveCaption,
      clInactiveCaption = TColor.clInactiveCaption, clMenu = TColor.clMenu, clWindow = TColor.clWindow, clWindowFrame = TColor.clWindowFrame,
      clMenuText = TColor.clMenuText, clWindowText = TColor.clWindowText, clCaptionText = TColor.clCaptionText,
      clActiveBorder = TColor.clActiveBorder, clInactiveBorder = TColor.clInactiveBorder, clAppWorkSpace = TColor.clAppWorkSpace,
      clHighlight = TColor.clHighlight, clHighlightText = TColor.clHighlightText, clBtnFace = TColor.clBtnFace,
      clBtnShadow = TColor.clBtnShadow, clGrayText = TColor.clGrayText, clBtnText = TColor.clBtnText,
      clInactiveCaptionText = TColor.clInactiveCaptionText, clBtnHighlight = TColor.clBtnHighlight, cl3DDkShadow = TColor.cl3DDkShadow,
      cl3DLight = TColor.cl3DLight, clInfoText = TColor.clInfoText, clInfoBk = TColor.clInfoBk, clHotLight = TColor.clHotLight,
      clMenuHighlight = TColor.clMenuHighlight, clMenuBar = TColor.clMenuBar;

    /// <summary>The RGB value of the system colours of a plain desktop scheme.</summary>
    static readonly int[] FSysColors =
    {
      0xC8C8C8, 0x000000, 0x6A240A, 0x808080, 0xFFFFFF, 0xFFFFFF, 0x000000, 0x000000, 0x000000, 0xFFFFFF,
      0xC0C0C0, 0xC0C0C0, 0x808080, 0x6A240A, 0xFFFFFF, 0xC8D0D4, 0x99A8AC, 0x808080, 0x000000, 0xC8D0D4,
      0xFFFFFF, 0x404040, 0xC8D0D4, 0x000000, 0xE1FFFF, 0xB5B5B5, 0xFF0000, 0xF0CAA6, 0xC0C0C0, 0x6A240A, 0xC8D0D4
    };
    /// <summary>
    /// System colours come from this fixed table, not from the running system's settings; an index
    /// outside the table gives 0, black.
    /// </summary>
    public static int GetSysColor(int Index) => Index >= 0 && Index < FSysColors.Length ? FSysColors[Index] : 0;

    public static int ColorToRGB(TColor Color)
    {
      int c = (int)Color;
      if (c < 0) return GetSysColor(c & 0xFF);
      return c;
    }

    static readonly (TColor, string)[] FColorNames =
    {
      (TColor.clBlack, "clBlack"), (TColor.clMaroon, "clMaroon"), (TColor.clGreen, "clGreen"), (TColor.clOlive, "clOlive"),
      (TColor.clNavy, "clNavy"), (TColor.clPurple, "clPurple"), (TColor.clTeal, "clTeal"), (TColor.clGray, "clGray"),
      (TColor.clSilver, "clSilver"), (TColor.clRed, "clRed"), (TColor.clLime, "clLime"), (TColor.clYellow, "clYellow"),
      (TColor.clBlue, "clBlue"), (TColor.clFuchsia, "clFuchsia"), (TColor.clAqua, "clAqua"), (TColor.clWhite, "clWhite"),
      (TColor.clMoneyGreen, "clMoneyGreen"), (TColor.clSkyBlue, "clSkyBlue"), (TColor.clCream, "clCream"), (TColor.clMedGray, "clMedGray"),
      (TColor.clScrollBar, "clScrollBar"), (TColor.clBackground, "clBackground"), (TColor.clActiveCaption, "clActiveCaption"),
      (TColor.clInactiveCaption, "clInactiveCaption"), (TColor.clMenu, "clMenu"), (TColor.clWindow, "clWindow"),
      (TColor.clWindowFrame, "clWindowFrame"), (TColor.clMenuText, "clMenuText"), (TColor.clWindowText, "clWindowText"),
      (TColor.clCaptionText, "clCaptionText"), (TColor.clActiveBorder, "clActiveBorder"), (TColor.clInactiveBorder, "clInactiveBorder"),
      (TColor.clAppWorkSpace, "clAppWorkSpace"), (TColor.clHighlight, "clHighlight"), (TColor.clHighlightText, "clHighlightText"),
      (TColor.clBtnFace, "clBtnFace"), (TColor.clBtnShadow, "clBtnShadow"), (TColor.clGrayText, "clGrayText"),
      (TColor.clBtnText, "clBtnText"), (TColor.clInactiveCaptionText, "clInactiveCaptionText"), (TColor.clBtnHighlight, "clBtnHighlight"),
      (TColor.cl3DDkShadow, "cl3DDkShadow"), (TColor.cl3DLight, "cl3DLight"), (TColor.clInfoText, "clInfoText"),
      (TColor.clInfoBk, "clInfoBk"), (TColor.clHotLight, "clHotLight"), (TColor.clGradientActiveCaption, "clGradientActiveCaption"),
      (TColor.clGradientInactiveCaption, "clGradientInactiveCaption"), (TColor.clMenuHighlight, "clMenuHighlight"),
      (TColor.clMenuBar, "clMenuBar"), (TColor.clNone, "clNone"), (TColor.clDefault, "clDefault")
    };

    public static string ColorToString(TColor Color)
    {
      foreach (var (c, n) in FColorNames) if (c == Color) return n;
      return "$" + ((int)Color).ToString("X8");
    }
    public static bool IdentToColor(string Ident, out int Color)
    {
      foreach (var (c, n) in FColorNames)
        if (string.Equals(n, Ident, StringComparison.OrdinalIgnoreCase)) { Color = (int)c; return true; }
      Color = 0;
      return false;
    }
    public static TColor StringToColor(string S)
    {
      if (IdentToColor(S, out int c)) return (TColor)c;
      S = (S ?? "").Trim();
      if (S.StartsWith("$")) return (TColor)Convert.ToInt32(S.Substring(1), 16);
      if (S.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) return (TColor)Convert.ToInt32(S.Substring(2), 16);
      return (TColor)int.Parse(S);
    }
  }
}
