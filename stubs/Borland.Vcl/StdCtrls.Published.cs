// Stand-in for Borland's VCL for .NET: the texts the standard controls publish, so that the run-time
// type information (the localizer, the property manager) sees a button's Caption, Hint and Font and
// a memo's Lines.
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;

namespace Borland.Vcl.StdCtrls
{
  public partial class TButton
  {
    public string get_Caption() => Caption;
    public void set_Caption(string Value) => Caption = Value;
    public string get_Hint() => Hint;
    public void set_Hint(string Value) => Hint = Value;
    public TFont get_Font() => Font;
    public void set_Font(TFont Value) => Font = Value;
  }

  public partial class TMemo
  {
    public TStrings get_Lines() => Lines;
    public void set_Lines(TStrings Value) => Lines = Value;
  }
}
