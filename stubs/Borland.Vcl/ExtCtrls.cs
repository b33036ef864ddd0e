// Stand-in for Borland's VCL for .NET: the Borland.Vcl.ExtCtrls unit (panels, timers, splitters,
// images, paint boxes, bevels, shapes, radio groups, colour boxes), headless and written from the callers.
// A timer runs when the application processes messages after its interval.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Types;
using Msgs = Borland.Vcl.Messages.Msgs;

namespace Borland.Vcl.ExtCtrls
{
  /// <summary>
  /// Headless versions of the extended controls, which keep their state in internal fields,
  /// invalidate on visible changes, draw with simple canvas calls and write themselves to the
  /// screen text through AppendScreenText. The timer puts itself in the application's timer list,
  /// so the application fires it while it processes messages.
  /// </summary>
  public enum TBevelShape { bsBox, bsFrame, bsTopLine, bsBottomLine, bsLeftLine, bsRightLine, bsSpacer }
  public enum TBevelStyle { bsLowered, bsRaised }
  public enum TShapeType { stRectangle, stSquare, stRoundRect, stRoundSquare, stEllipse, stCircle }
  [Flags]
  public enum TColorBoxStyle
  {
    cbStandardColors = 1, cbExtendedColors = 2, cbSystemColors = 4, cbIncludeNone = 8, cbIncludeDefault = 16,
    cbCustomColor = 32, cbPrettyNames = 64, cbCustomColors = 128
  }

  public delegate void TGetColorsEvent(TCustomColorBox Sender, TStrings Items);

  // ---------------------------------------------------------------- timer
  /// <summary>A timer: while enabled, with an interval and an OnTimer handler, it runs when the application
  /// processes messages after its interval has passed.</summary>
  public partial class TTimer : Component, IComponentEvents
  {
    internal bool FEnabled = true;
    internal uint FInterval = 1000;
    internal TNotifyEvent FOnTimer;

    public TTimer() : this(null) { }
    public TTimer(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
    }

    public string Name { get => TComponentHelper.GetName(this); set => TComponentHelper.ChangeComponentName(this, value); }
    public Component Owner => TComponentHelper.get_Owner(this);
    public object Tag { get => TComponentHelper.GetTag(this); set => TComponentHelper.SetTag(this, value); }
    public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);
    public void Free() => Dispose();

    public bool Enabled { get => FEnabled; set { if (FEnabled != value) { FEnabled = value; UpdateTimer(); } } }
    public uint Interval { get => FInterval; set { if (FInterval != value) { FInterval = value; UpdateTimer(); } } }
    public TNotifyEvent OnTimer { get => FOnTimer; set { FOnTimer = value; UpdateTimer(); } }

    /// <summary>
    /// Unlike the VCL, which sets a Windows timer, this stub registers the callback with the
    /// application, so OnTimer runs only while the application processes messages. The interval is
    /// capped at int.MaxValue milliseconds.
    /// </summary>
    void UpdateTimer()
    {
      Borland.Vcl.Forms.TApplication app = Borland.Vcl.Forms.Unit.Application;
      app.UnregisterTimer(this);
      if (FEnabled && FInterval != 0 && FOnTimer != null && (ComponentState & TComponentState.csDesigning) == 0)
        app.RegisterTimer(this, (int)System.Math.Min(FInterval, int.MaxValue), Timer);
    }

    protected internal virtual void Timer() => FOnTimer?.Invoke(this);

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        FEnabled = false;
        Borland.Vcl.Forms.Unit.Application.UnregisterTimer(this);
        if ((ComponentState & TComponentState.csDestroying) == 0) TComponentHelper.Destroying(this);
      }
      base.Dispose(disposing);
    }

    void IComponentEvents.Loaded() { TComponentHelper.Loaded(this); UpdateTimer(); }
  }

  // ---------------------------------------------------------------- panels
  /// <summary>A panel: a container that shows its caption.</summary>
  public partial class TCustomPanel : TCustomControl
  {
    internal TAlignment FAlignment = TAlignment.taCenter;
    internal TBorderStyle FBorderStyle;
    internal bool FFullRepaint = true, FLocked, FParentBackground = true;

    public TCustomPanel() : this(null) { }
    public TCustomPanel(Component AOwner) : base(AOwner)
    {
      FWidth = 185; FHeight = 41;
      FControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents |
        TControlStyle.csSetCaption | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csReplicatable;
      BevelOuter = TBevelCut.bvRaised;
    }

    public TAlignment Alignment { get => FAlignment; set { FAlignment = value; Invalidate(); } }
    public TBorderStyle BorderStyle { get => FBorderStyle; set { FBorderStyle = value; Invalidate(); } }
    public bool FullRepaint { get => FFullRepaint; set => FFullRepaint = value; }
    public bool Locked { get => FLocked; set => FLocked = value; }

    /// <summary>
    /// The stub draws only the caption, centred vertically and placed by Alignment; the VCL panel
    /// also fills its background with Color and draws its bevels and border.
    /// </summary>
    protected internal override void Paint()
    {
      string t = Caption;
      if (string.IsNullOrEmpty(t)) return;
      TRect r = ClientRect;
      int w = Canvas.TextWidth(t), h = Canvas.TextHeight(t);
      int x = FAlignment == TAlignment.taLeftJustify ? r.Left + 2 : FAlignment == TAlignment.taRightJustify ? r.Right - w - 2 : (r.Left + r.Right - w) / 2;
      Canvas.TextOut(System.Math.Max(0, x), System.Math.Max(0, (r.Top + r.Bottom - h) / 2), t);
    }
    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      if (!string.IsNullOrEmpty(Caption)) ScreenLines.Add(Sb, this, "", Caption);
    }
  }

  public partial class TPanel : TCustomPanel
  {
    public TPanel() : this(null) { }
    public TPanel(Component AOwner) : base(AOwner) { }
  }

  // ---------------------------------------------------------------- splitter
  /// <summary>A splitter: resizes the control aligned before it.</summary>
  public partial class TSplitter : TGraphicControl
  {
    internal int FMinSize = 30;

    public TSplitter() : this(null) { }
    public TSplitter(Component AOwner) : base(AOwner)
    {
      FAlign = TAlign.alLeft;
      FWidth = 3; FHeight = 100;
      FCursor = TCursor.crHSplit;
    }

    public int MinSize { get => FMinSize; set => FMinSize = value; }
    public TNotifyEvent OnPaint { get; set; }

    /// <summary>
    /// Only OnPaint runs here; the VCL splitter fills its own area before it calls OnPaint.
    /// </summary>
    protected internal override void Paint() => OnPaint?.Invoke(this);
    protected internal override void AppendScreenText(StringBuilder Sb) { }
  }

  // ---------------------------------------------------------------- image, paint box, bevel, shape
  public partial class TImage : TGraphicControl
  {
    internal TPicture FPicture;
    internal bool FAutoSize, FCenter, FStretch, FTransparent, FProportional, FIncrementalDisplay;

    public TImage() : this(null) { }
    public TImage(Component AOwner) : base(AOwner)
    {
      FWidth = 105; FHeight = 105;
      FPicture = new TPicture();
      FPicture.OnChange = PictureChanged;
    }

    public bool AutoSize { get => FAutoSize; set => FAutoSize = value; }
    public bool Center { get => FCenter; set { FCenter = value; Invalidate(); } }
    public bool Transparent { get => FTransparent; set { FTransparent = value; Invalidate(); } }

    void PictureChanged(object Sender)
    {
      if (FAutoSize && FPicture.Width > 0 && FPicture.Height > 0) SetBounds(FLeft, FTop, FPicture.Width, FPicture.Height);
      Invalidate();
    }
    /// <summary>
    /// Center and Proportional are ignored here: the graphic is drawn at the top-left or stretched
    /// over the client area, while the VCL image also centres it or scales it proportionally when
    /// asked.
    /// </summary>
    protected internal override void Paint()
    {
      if (FPicture.Graphic == null) return;
      if (FStretch) Canvas.StretchDraw(ClientRect, FPicture.Graphic);
      else Canvas.Draw(0, 0, FPicture.Graphic);
    }
    protected internal override void AppendScreenText(StringBuilder Sb) { }
  }

  public partial class TPaintBox : TGraphicControl
  {
    public TPaintBox() : this(null) { }
    public TPaintBox(Component AOwner) : base(AOwner)
    {
      FWidth = 105; FHeight = 105;
      FControlStyle |= TControlStyle.csReplicatable;
    }
    public TNotifyEvent OnPaint { get; set; }
    protected internal override void Paint() => OnPaint?.Invoke(this);
  }

  public partial class TBevel : TGraphicControl
  {
    internal TBevelShape FShape = TBevelShape.bsBox;
    internal TBevelStyle FStyle = TBevelStyle.bsLowered;

    public TBevel() : this(null) { }
    public TBevel(Component AOwner) : base(AOwner)
    {
      FWidth = 50; FHeight = 50;
      FControlStyle |= TControlStyle.csReplicatable;
    }
    public TBevelShape Shape { get => FShape; set { FShape = value; Invalidate(); } }
    public TBevelStyle Style { get => FStyle; set { FStyle = value; Invalidate(); } }
    protected internal override void AppendScreenText(StringBuilder Sb) { }
  }

  public partial class TShape : TGraphicControl
  {
    internal TShapeType FShape;
    internal TPen FPen = new TPen();
    internal TBrush FBrush = new TBrush();

    public TShape() : this(null) { }
    public TShape(Component AOwner) : base(AOwner)
    {
      FWidth = 65; FHeight = 65;
      FPen.OnChange = StyleChanged;
      FBrush.OnChange = StyleChanged;
    }
    public TShapeType Shape { get => FShape; set { FShape = value; Invalidate(); } }
    public TPen Pen { get => FPen; set => FPen.Assign(value); }
    public TBrush Brush { get => FBrush; set => FBrush.Assign(value); }
    public void StyleChanged(object Sender) => Invalidate();
    /// <summary>
    /// Here stSquare and both rounded shapes draw a plain rectangle and stCircle draws an ellipse
    /// over the whole client area. The VCL makes the square and circle equal-sided, rounds the
    /// corners and insets the outline by the pen width.
    /// </summary>
    protected internal override void Paint()
    {
      Canvas.Pen.Assign(FPen);
      Canvas.Brush.Assign(FBrush);
      TRect r = ClientRect;
      if (FShape == TShapeType.stEllipse || FShape == TShapeType.stCircle) Canvas.Ellipse(r);
      else Canvas.Rectangle(r);
    }
    protected internal override void AppendScreenText(StringBuilder Sb) { }
  }

  // ---------------------------------------------------------------- radio group
  /// <summary>A group of radio buttons given by Items; ItemIndex is the checked one, and checking one runs OnClick.</summary>
  public partial class TCustomRadioGroup : TCustomGroupBox
  {
    internal TStrings FItems;
    internal int FItemIndex = -1, FColumns = 1;
    internal bool FReading, FUpdating;

    public TCustomRadioGroup() : this(null) { }
    public TCustomRadioGroup(Component AOwner) : base(AOwner)
    {
      FItems = new TStringList();
      ((TStringList)FItems).OnChange = ItemsChange;
    }

    public TStrings Items { get => FItems; set => FItems.Assign(value); }
    public int Columns { get => FColumns; set => FColumns = System.Math.Max(1, System.Math.Min(16, value)); }
    public int ItemIndex { get => FItemIndex; set => SetItemIndex(value); }

    void ItemsChange(object Sender)
    {
      if (FItemIndex >= FItems.Count) FItemIndex = FItems.Count - 1;
      Invalidate();
    }

    protected internal virtual void SetItemIndex(int Value)
    {
      if ((ComponentState & TComponentState.csLoading) != 0) { FItemIndex = Value; return; }
      if (Value < -1) Value = -1;
      if (Value >= FItems.Count) Value = FItems.Count - 1;
      if (FItemIndex == Value) return;
      FItemIndex = Value;
      Invalidate();
      if (Value >= 0 && !FUpdating) ButtonClick();
    }
    /// <summary>A button became checked: Changed and OnClick run, whoever checked it.</summary>
    void ButtonClick()
    {
      FUpdating = true;
      try { Changed(); Click(); }
      finally { FUpdating = false; }
    }
    /// <summary>What a user's click on a button, or its key, does: only then is CanModify asked first.</summary>
    public void UserSelect(int Index)
    {
      if (CanModify()) SetItemIndex(Index);
    }
    protected internal virtual bool CanModify() => true;
    protected internal virtual void Changed() { }

    protected internal override void Paint()
    {
      Canvas.TextOut(8, 0, ScreenLines.Strip(Caption));
      for (int i = 0; i < FItems.Count; i++)
        Canvas.TextOut(8, 16 + i * Canvas.TextHeight("W"), (i == FItemIndex ? "(o) " : "( ) ") + ScreenLines.Strip(FItems.get_Strings(i)));
    }
    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      ScreenLines.Add(Sb, this, "group", ScreenLines.Strip(Caption));
      for (int i = 0; i < FItems.Count; i++)
        Sb.Append(i == FItemIndex ? "  (o) " : "  ( ) ").Append(ScreenLines.Strip(FItems.get_Strings(i))).Append('\n');
    }
  }

  public partial class TRadioGroup : TCustomRadioGroup
  {
    public TRadioGroup() : this(null) { }
    public TRadioGroup(Component AOwner) : base(AOwner) { }
  }

  // ---------------------------------------------------------------- colour box
  /// <summary>A combo box of colours: each item's object is its colour; Selected is the colour of the item index.</summary>
  public partial class TCustomColorBox : TCustomComboBox
  {
    internal TColorBoxStyle FColorStyle = TColorBoxStyle.cbStandardColors | TColorBoxStyle.cbExtendedColors | TColorBoxStyle.cbSystemColors;
    internal TColor FSelectedColor = TColor.clBlack;

    public TCustomColorBox() : this(null) { }
    public TCustomColorBox(Component AOwner) : base(AOwner)
    {
      FStyle = TComboBoxStyle.csOwnerDrawFixed;
      PopulateList();
    }

    public TGetColorsEvent OnGetColors { get; set; }
    public new TColorBoxStyle Style { get => FColorStyle; set { if (FColorStyle != value) { FColorStyle = value; PopulateList(); } } }

    internal static TColor ToColor(object O)
    {
      if (O == null) return TColor.clBlack;
      if (O is TColor c) return c;
      return (TColor)unchecked((int)Convert.ToInt64(O));
    }

    static readonly TColor[] FStandard =
    {
      TColor.clBlack, TColor.clMaroon, TColor.clGreen, TColor.clOlive, TColor.clNavy, TColor.clPurple, TColor.clTeal, TColor.clGray,
      TColor.clSilver, TColor.clRed, TColor.clLime, TColor.clYellow, TColor.clBlue, TColor.clFuchsia, TColor.clAqua, TColor.clWhite
    };
    static readonly TColor[] FExtended = { TColor.clMoneyGreen, TColor.clSkyBlue, TColor.clCream, TColor.clMedGray };
    static readonly TColor[] FSystem =
    {
      TColor.clScrollBar, TColor.clBackground, TColor.clActiveCaption, TColor.clInactiveCaption, TColor.clMenu, TColor.clWindow,
      TColor.clWindowFrame, TColor.clMenuText, TColor.clWindowText, TColor.clCaptionText, TColor.clActiveBorder, TColor.clInactiveBorder,
      TColor.clAppWorkSpace, TColor.clHighlight, TColor.clHighlightText, TColor.clBtnFace, TColor.clBtnShadow, TColor.clGrayText,
      TColor.clBtnText, TColor.clInactiveCaptionText, TColor.clBtnHighlight, TColor.cl3DDkShadow, TColor.cl3DLight, TColor.clInfoText,
      TColor.clInfoBk
    };

    string NameOf(TColor C)
    {
      string n = Borland.Vcl.Graphics.Unit.ColorToString(C);
      if ((FColorStyle & TColorBoxStyle.cbPrettyNames) != 0 && n.StartsWith("cl")) n = n.Substring(2);
      return n;
    }

    /// <summary>Fills the list with the colours the style asks for, keeping the selected colour.</summary>
    protected internal virtual void PopulateList()
    {
      TColor keep = FItemIndex >= 0 ? Selected : FSelectedColor;
      FItems.BeginUpdate();
      try
      {
        FItems.Clear();
        if ((FColorStyle & TColorBoxStyle.cbCustomColor) != 0) FItems.AddObject("Custom...", (object)(int)TColor.clBlack);
        if ((FColorStyle & TColorBoxStyle.cbStandardColors) != 0) foreach (TColor c in FStandard) FItems.AddObject(NameOf(c), (object)(int)c);
        if ((FColorStyle & TColorBoxStyle.cbExtendedColors) != 0) foreach (TColor c in FExtended) FItems.AddObject(NameOf(c), (object)(int)c);
        if ((FColorStyle & TColorBoxStyle.cbSystemColors) != 0) foreach (TColor c in FSystem) FItems.AddObject(NameOf(c), (object)(int)c);
        if ((FColorStyle & TColorBoxStyle.cbIncludeNone) != 0) FItems.AddObject(NameOf(TColor.clNone), (object)(int)TColor.clNone);
        if ((FColorStyle & TColorBoxStyle.cbIncludeDefault) != 0) FItems.AddObject(NameOf(TColor.clDefault), (object)(int)TColor.clDefault);
        OnGetColors?.Invoke(this, FItems);
      }
      finally { FItems.EndUpdate(); }
      FItemIndex = -1;
      Selected = keep;
    }

    public TColor Selected
    {
      get => FItemIndex >= 0 && FItemIndex < FItems.Count ? ToColor(FItems.get_Objects(FItemIndex)) : FSelectedColor;
      set
      {
        FSelectedColor = value;
        int start = (FColorStyle & TColorBoxStyle.cbCustomColor) != 0 ? 1 : 0;
        for (int i = start; i < FItems.Count; i++)
          if (ToColor(FItems.get_Objects(i)) == value) { SetItemIndex(i); return; }
        if (start == 1 && FItems.Count > 0)
        {
          FItems.set_Objects(0, (object)(int)value);
          SetItemIndex(0);
        }
        else SetItemIndex(-1);
      }
    }

    protected internal override void DrawItem(int Index, TRect Rect, Borland.Vcl.Windows.TOwnerDrawState State)
    {
      if (OnDrawItem != null) { base.DrawItem(Index, Rect, State); return; }
      // The default drawing writes only the name, 18 pixels in; the VCL colour box also paints a
      // swatch of the item's colour in that space.
      FCanvas.FillRect(Rect);
      if (Index >= 0 && Index < FItems.Count) FCanvas.TextOut(Rect.Left + 18, Rect.Top, FItems.get_Strings(Index));
    }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      ScreenLines.Add(Sb, this, "color", FItemIndex >= 0 ? FItems.get_Strings(FItemIndex) : Borland.Vcl.Graphics.Unit.ColorToString(FSelectedColor));
    }
  }

  public partial class TColorBox : TCustomColorBox
  {
    public TColorBox() : this(null) { }
    public TColorBox(Component AOwner) : base(AOwner) { }
  }

  public class Unit
  {
  }
}
