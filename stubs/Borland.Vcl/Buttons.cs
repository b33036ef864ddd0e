// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Buttons unit (speed buttons and bitmap
// buttons), headless and written from the callers.
using System;
using System.ComponentModel;
using System.Text;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.StdCtrls;
using Msgs = Borland.Vcl.Messages.Msgs;

namespace Borland.Vcl.Buttons
{
  public enum TButtonState { bsUp, bsDisabled, bsDown, bsExclusive }
  public enum TButtonLayout { blGlyphLeft, blGlyphRight, blGlyphTop, blGlyphBottom }
  public enum TNumGlyphs : byte { n1 = 1, n2 = 2, n3 = 3, n4 = 4 }
  public enum TBitBtnKind { bkCustom, bkOK, bkCancel, bkHelp, bkYes, bkNo, bkClose, bkAbort, bkRetry, bkIgnore, bkAll }

  /// <summary>A flat button without a window; with a GroupIndex it stays down until another of its group goes down.</summary>
  public partial class TSpeedButton : TGraphicControl
  {
    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public partial class __Class : ClassReference
    {
      public static __Class Instance = new __Class();
      public __Class() { FInstanceTypeHandle = typeof(TSpeedButton).TypeHandle; }
      public virtual object Create(Component AOwner) => new TSpeedButton(AOwner);
    }

    protected internal TButtonState FState = TButtonState.bsUp;
    internal int FGroupIndex, FSpacing = 4, FMargin = -1;
    internal bool FDown, FAllowAllUp, FFlat, FTransparent = true;
    internal TBitmap FGlyph;
    internal TNumGlyphs FNumGlyphs = TNumGlyphs.n1;
    internal TButtonLayout FLayout;

    public TSpeedButton() : this(null) { }
    public TSpeedButton(Component AOwner) : base(AOwner)
    {
      FWidth = 23; FHeight = 22;
      FGlyph = new TBitmap();
      FControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csDoubleClicks;
      FParentFont = true;
    }

    public int GroupIndex { get => FGroupIndex; set { FGroupIndex = value; UpdateExclusive(); } }
    public bool Down
    {
      get => FDown;
      set
      {
        if (FGroupIndex == 0) value = false;
        if (FDown == value) return;
        if (FDown && !FAllowAllUp) return;
        FDown = value;
        FState = value ? TButtonState.bsExclusive : TButtonState.bsUp;
        if (value) UpdateExclusive();
        Invalidate();
      }
    }
    public bool AllowAllUp { get => FAllowAllUp; set { FAllowAllUp = value; UpdateExclusive(); } }
    public bool Flat { get => FFlat; set { FFlat = value; Invalidate(); } }
    public bool Transparent { get => FTransparent; set { FTransparent = value; Invalidate(); } }
    public TBitmap Glyph { get => FGlyph; set { FGlyph.Assign(value); Invalidate(); } }
    public TNumGlyphs NumGlyphs { get => FNumGlyphs; set { FNumGlyphs = value; Invalidate(); } }
    public TButtonLayout Layout { get => FLayout; set { FLayout = value; Invalidate(); } }
    public int Spacing { get => FSpacing; set { FSpacing = value; Invalidate(); } }
    public int Margin { get => FMargin; set { FMargin = value; Invalidate(); } }

    /// <summary>Releases the other buttons of the same group on the same parent.</summary>
    void UpdateExclusive()
    {
      if (FGroupIndex == 0 || FParent == null || !FDown) return;
      foreach (TControl c in FParent.FControls)
        if (c != this && c is TSpeedButton b && b.FGroupIndex == FGroupIndex && b.FDown)
        {
          b.FDown = false;
          b.FState = TButtonState.bsUp;
          // AllowAllUp reaches only the buttons released here, and only when this button is down.
          // VCL passes it to every other button of the group.
          b.FAllowAllUp = FAllowAllUp;
          b.Invalidate();
        }
    }

    protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      base.MouseDown(Button, Shift, X, Y);
      if (Button == TMouseButton.mbLeft && Enabled)
      {
        if (!FDown) { FState = TButtonState.bsDown; Invalidate(); }
      }
    }
    protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      base.MouseUp(Button, Shift, X, Y);
      if (!FDown) { FState = TButtonState.bsUp; Invalidate(); }
    }

    /// <summary>A grouped button goes down (or up, when all may be up) before its click runs.</summary>
    public override void Click()
    {
      // Calling Click on a grouped button toggles Down here. VCL makes that change in MouseUp and
      // leaves Click to run only the OnClick event.
      if (FGroupIndex != 0) Down = !FDown || !FAllowAllUp ? true : false;
      base.Click();
    }

    /// <summary>
    /// Draws only the stripped caption at (2, 2). VCL paints the frame and the glyph, placed by
    /// Layout, Margin and Spacing.
    /// </summary>
    protected internal override void Paint()
    {
      string c = ScreenLines.Strip(Caption);
      if (c != "") Canvas.TextOut(2, 2, c);
    }
    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      string c = ScreenLines.Strip(Caption);
      if (c == "") c = Hint != "" ? Hint : Name;
      if (FDown) c = "*" + c + "*";
      ScreenLines.Add(Sb, this, "button", c);
    }
  }

  /// <summary>A push button with a glyph; its kind gives a caption and a modal result.</summary>
  public partial class TBitBtn : TButton
  {
    internal TBitmap FGlyph = new TBitmap();
    internal TBitBtnKind FKind;
    internal TNumGlyphs FNumGlyphs = TNumGlyphs.n1;
    internal TButtonLayout FLayout;
    internal int FSpacing = 4, FMargin = -1;

    public TBitBtn() : this(null) { }
    public TBitBtn(Component AOwner) : base(AOwner) { }

    public TBitmap Glyph { get => FGlyph; set => FGlyph.Assign(value); }
    public TNumGlyphs NumGlyphs { get => FNumGlyphs; set => FNumGlyphs = value; }
    public TButtonLayout Layout { get => FLayout; set => FLayout = value; }
    public int Spacing { get => FSpacing; set => FSpacing = value; }
    public int Margin { get => FMargin; set => FMargin = value; }
    public TBitBtnKind Kind
    {
      get => FKind;
      set
      {
        // Unlike VCL, this stub loads no glyph and leaves NumGlyphs as it is. bkYes does not set
        // Default and bkNo does not set Cancel. The caption is kept unless it is empty or equal to
        // Name, where VCL replaces it whenever the form is not loading.
        FKind = value;
        switch (value)
        {
          case TBitBtnKind.bkOK: ModalResult = TModalResult.mrOk; Default = true; if (Caption == "" || Caption == Name) Caption = "OK"; break;
          case TBitBtnKind.bkCancel: ModalResult = TModalResult.mrCancel; Cancel = true; if (Caption == "" || Caption == Name) Caption = "Cancel"; break;
          case TBitBtnKind.bkYes: ModalResult = TModalResult.mrYes; if (Caption == "" || Caption == Name) Caption = "&Yes"; break;
          case TBitBtnKind.bkNo: ModalResult = TModalResult.mrNo; if (Caption == "" || Caption == Name) Caption = "&No"; break;
          case TBitBtnKind.bkAbort: ModalResult = TModalResult.mrAbort; if (Caption == "" || Caption == Name) Caption = "Abort"; break;
          case TBitBtnKind.bkRetry: ModalResult = TModalResult.mrRetry; if (Caption == "" || Caption == Name) Caption = "&Retry"; break;
          case TBitBtnKind.bkIgnore: ModalResult = TModalResult.mrIgnore; if (Caption == "" || Caption == Name) Caption = "&Ignore"; break;
          case TBitBtnKind.bkAll: ModalResult = TModalResult.mrAll; if (Caption == "" || Caption == Name) Caption = "&All"; break;
          case TBitBtnKind.bkClose: if (Caption == "" || Caption == Name) Caption = "&Close"; break;
          case TBitBtnKind.bkHelp: if (Caption == "" || Caption == Name) Caption = "&Help"; break;
        }
      }
    }

    /// <summary>A close button closes its form.</summary>
    public override void Click()
    {
      if (FKind == TBitBtnKind.bkClose)
      {
        Borland.Vcl.Forms.TCustomForm f = Borland.Vcl.Forms.Unit.GetParentForm(this);
        if (f != null) { f.Close(); return; }
      }
      base.Click();
    }
  }

  public class Unit
  {
  }
}
