// Stand-in for Borland's VCL for .NET: the Borland.Vcl.ToolWin unit (the base of tool bars),
// headless and written from the callers.
using System;
using System.ComponentModel;
using Borland.Vcl.Controls;

namespace Borland.Vcl.ToolWin
{
  [Flags]
  public enum TEdgeBorders { ebLeft = 1, ebTop = 2, ebRight = 4, ebBottom = 8 }
  public enum TEdgeStyle { esNone, esRaised, esLowered }

  /// <summary>A windowed control with edges, the base of tool bars.</summary>
  public partial class TToolWindow : TWinControl
  {
    internal TEdgeBorders FEdgeBorders = TEdgeBorders.ebTop;
    internal TEdgeStyle FEdgeInner = TEdgeStyle.esRaised, FEdgeOuter = TEdgeStyle.esLowered;

    public TToolWindow() : this(null) { }
    public TToolWindow(Component AOwner) : base(AOwner) { }

    public TEdgeBorders EdgeBorders { get => FEdgeBorders; set { FEdgeBorders = value; Invalidate(); } }
    public TEdgeStyle EdgeInner { get => FEdgeInner; set { FEdgeInner = value; Invalidate(); } }
    public TEdgeStyle EdgeOuter { get => FEdgeOuter; set { FEdgeOuter = value; Invalidate(); } }
  }

  public class Unit
  {
  }
}
