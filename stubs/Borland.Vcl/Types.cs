// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Types unit, headless and written from the callers.
namespace Borland.Vcl.Types
{
  public partial struct TPoint
  {
    public int X, Y;
    public TPoint(int AX, int AY) { X = AX; Y = AY; }
    public override string ToString() => "(" + X + "," + Y + ")";
  }

  public partial struct TSize
  {
    public int cx, cy;
    public TSize(int ACx, int ACy) { cx = ACx; cy = ACy; }
  }

  public partial struct TRect
  {
    public int Left, Top, Right, Bottom;
    public TRect(int ALeft, int ATop, int ARight, int ABottom) { Left = ALeft; Top = ATop; Right = ARight; Bottom = ABottom; }
    public TPoint TopLeft { get => new TPoint(Left, Top); set { Left = value.X; Top = value.Y; } }
    public TPoint BottomRight { get => new TPoint(Right, Bottom); set { Right = value.X; Bottom = value.Y; } }
  }

  public partial class Unit
  {
    public static TPoint Point(int AX, int AY) => new TPoint(AX, AY);
    public static TRect Rect(int ALeft, int ATop, int ARight, int ABottom) => new TRect(ALeft, ATop, ARight, ABottom);
    public static TRect Bounds(int ALeft, int ATop, int AWidth, int AHeight) => new TRect(ALeft, ATop, ALeft + AWidth, ATop + AHeight);
    public static TSize Size(int ACx, int ACy) => new TSize(ACx, ACy);
    /// <summary>Whether the point lies in the rectangle (right and bottom edges excluded).</summary>
    public static bool PtInRect(TRect Rect, TPoint P) => P.X >= Rect.Left && P.X < Rect.Right && P.Y >= Rect.Top && P.Y < Rect.Bottom;
    public static bool IsRectEmpty(TRect Rect) => Rect.Right <= Rect.Left || Rect.Bottom <= Rect.Top;
    public static bool OffsetRect(ref TRect Rect, int DX, int DY)
    {
      Rect.Left += DX; Rect.Right += DX; Rect.Top += DY; Rect.Bottom += DY;
      return true;
    }
    public static bool EqualRect(TRect R1, TRect R2) => R1.Left == R2.Left && R1.Top == R2.Top && R1.Right == R2.Right && R1.Bottom == R2.Bottom;
  }
}
