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
    internal TEdgeStyle FEdgeInner = TEdgeStyle.esRaised, FEdgeOuter = TEdgeStyle.esLowered;

    public TToolWindow() : this(null) { }
    public TToolWindow(Component AOwner) : base(AOwner) { }

  }

  public class Unit
  {
  }
}
