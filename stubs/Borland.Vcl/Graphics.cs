// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Graphics unit. Nothing is shown: text is
// measured with fixed-pitch metrics computed from the font, and what is drawn is recorded.
using System.Collections.Generic;
using Borland.Vcl.Classes;
using Borland.Vcl.Types;

namespace Borland.Vcl.Graphics
{
  public enum TColor : int { clBlack = 0, clWindowText = unchecked((int)0xFF000008), clWindow = unchecked((int)0xFF000005), clWhite = 0xFFFFFF, clNone = 0x1FFFFFFF, clDefault = 0x20000000 }

  public class TFont : TPersistent
  {
    public string Name { get; set; } = "Courier New";
    public int Height { get; set; } = -13;
    public int Size { get => -Height * 72 / 96; set => Height = -Borland.Vcl.Windows.Unit.MulDiv(value, 96, 72); }
    public TColor Color { get; set; } = TColor.clWindowText;

    public override void Assign(System.MarshalByRefObject Source)
    {
      if (Source is TFont f) { Name = f.Name; Height = f.Height; Color = f.Color; }
      else base.Assign(Source);
    }
  }

  /// <summary>One piece of text drawn on a canvas, with where it went.</summary>
  public class TTextRecord
  {
    public int X, Y;
    public string Text;
    public TColor Color;
  }

  public class TCanvas : TPersistent
  {
    public TFont Font { get; } = new TFont();
    public TNotifyEvent OnChanging { get; set; }
    public TNotifyEvent OnChange { get; set; }
    public readonly List<TTextRecord> Texts = new List<TTextRecord>();

    int CharHeight => System.Math.Abs(Font.Height) + 2;
    int CharWidth => (System.Math.Abs(Font.Height) * 6 + 5) / 10;

    public TSize TextExtent(string Text) => new TSize((Text?.Length ?? 0) * CharWidth, CharHeight);
    public int TextWidth(string Text) => TextExtent(Text).cx;
    public int TextHeight(string Text) => TextExtent(Text).cy;

    public void TextOut(int X, int Y, string Text)
    {
      Texts.Add(new TTextRecord { X = X, Y = Y, Text = Text, Color = Font.Color });
    }
  }
}
