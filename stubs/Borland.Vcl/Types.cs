// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Types unit, headless and written from the callers.
namespace Borland.Vcl.Types
{
  public struct TPoint
  {
    public int X, Y;
    public TPoint(int AX, int AY) { X = AX; Y = AY; }
    public override string ToString() => "(" + X + "," + Y + ")";
  }

  public struct TSize
  {
    public int cx, cy;
    public TSize(int ACx, int ACy) { cx = ACx; cy = ACy; }
  }

  public struct TRect
  {
    public int Left, Top, Right, Bottom;
    public TRect(int ALeft, int ATop, int ARight, int ABottom) { Left = ALeft; Top = ATop; Right = ARight; Bottom = ABottom; }
    public TPoint TopLeft { get => new TPoint(Left, Top); set { Left = value.X; Top = value.Y; } }
    public TPoint BottomRight { get => new TPoint(Right, Bottom); set { Right = value.X; Bottom = value.Y; } }
  }

  public class Unit
  {
    public static TPoint Point(int AX, int AY) => new TPoint(AX, AY);
    public static TRect Rect(int ALeft, int ATop, int ARight, int ABottom) => new TRect(ALeft, ATop, ARight, ABottom);
    public static TRect Bounds(int ALeft, int ATop, int AWidth, int AHeight) => new TRect(ALeft, ATop, ALeft + AWidth, ATop + AHeight);
  }
}
