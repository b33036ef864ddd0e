// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Mask unit, headless and written from the callers.
// The mask is kept; the text is edited as in a plain edit.
using System.ComponentModel;
using Borland.Vcl.StdCtrls;

namespace Borland.Vcl.Mask
{
  /// <summary>An edit with an input mask: typing asks EditCanModify first, Escape resets it.</summary>
  public partial class TCustomMaskEdit : TCustomEdit
  {
    internal string FEditMask = "";

    public TCustomMaskEdit() : this(null) { }
    public TCustomMaskEdit(Component AOwner) : base(AOwner) { }

    public string EditMask { get => FEditMask; set { FEditMask = value ?? ""; Invalidate(); } }
    /// <summary>The text as edited (with the mask's literals, which this stand-in does not add).</summary>
    public string EditText { get => GetText(); set => SetText(value); }
    public bool IsMasked => FEditMask != "";

    protected internal virtual bool EditCanModify() => true;
    protected internal virtual void Reset() { }
    /// <summary>Checks the text against the mask; there is no mask checking here.</summary>
    public virtual void ValidateEdit() { }

    protected internal override void KeyPress(ref char Key)
    {
      base.KeyPress(ref Key);
      if (Key == '\x1B') { Reset(); Key = '\0'; return; }
      if ((Key >= ' ' || Key == '\b') && !ReadOnly && !EditCanModify()) Key = '\0';
    }
  }

  public class Unit
  {
  }
}
