// Stand-in for Borland's VCL for .NET: the Borland.Vcl.ToolWin unit (the base of tool bars),
// headless and written from the callers.
using System;
using System.ComponentModel;
using Borland.Vcl.Controls;

namespace Borland.Vcl.ToolWin
{
  /// <summary>A windowed control, the base of tool bars.</summary>
  public partial class TToolWindow : TWinControl
  {
    public TToolWindow() : this(null) { }
    public TToolWindow(Component AOwner) : base(AOwner) { }

  }

  public class Unit
  {
  }
}
