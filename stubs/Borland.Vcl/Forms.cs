// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Forms unit, headless and written from the callers.
using Borland.Vcl.Controls;

namespace Borland.Vcl.Forms
{
  public class TScreen
  {
    public TCursor Cursor { get; set; } = TCursor.crDefault;
  }

  public class Unit
  {
    public static readonly TScreen Screen = new TScreen();
  }
}
