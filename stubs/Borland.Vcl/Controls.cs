// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Controls unit, headless and written from the callers.
// A control is a System.ComponentModel.Component whose Delphi virtuals come through IComponentEvents.
// A window handle is a number mapped to its control; messages sent to it reach the control's
// WndProc and its [MessageMethod] handlers. Painting draws on a recording canvas.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.Types;
using Borland.Vcl.Menus;
using Borland.Vcl.WinUtils;
using M = Borland.Vcl.Messages.Unit;

namespace Borland.Vcl.Controls
{
  public enum TCursor : short
  {
    crSizeAll = -22, crHandPoint = -21, crHelp = -20, crAppStart = -19, crNo = -18, crSQLWait = -17,
    crMultiDrag = -16, crVSplit = -15, crHSplit = -14, crNoDrop = -13, crDrag = -12, crHourGlass = -11,
    crUpArrow = -10, crSizeWE = -9, crSizeNWSE = -8, crSizeNS = -7, crSizeNESW = -6, crSize = -5,
    crIBeam = -4, crCross = -3, crArrow = -2, crNone = -1, crDefault = 0
  }

  public enum TMouseButton { mbLeft, mbRight, mbMiddle }
  public enum TModalResult { mrNone = 0, mrOk = 1, mrCancel = 2, mrAbort = 3, mrRetry = 4, mrIgnore = 5, mrYes = 6, mrNo = 7, mrAll = 8, mrNoToAll = 9, mrYesToAll = 10 }
  public enum TAlign { alNone, alTop, alBottom, alLeft, alRight, alClient, alCustom }
  [Flags] public enum TAnchors { akLeft = 1, akTop = 2, akRight = 4, akBottom = 8 }
  public enum TDragMode { dmManual, dmAutomatic }
  public enum TDragKind { dkDrag, dkDock }
  public enum TDragState { dsDragEnter, dsDragLeave, dsDragMove }
  public enum TBevelCut { bvNone, bvLowered, bvRaised, bvSpace }
  public enum TBevelKind { bkNone, bkTile, bkSoft, bkFlat }
  [Flags] public enum TBevelEdges { beLeft = 1, beTop = 2, beRight = 4, beBottom = 8 }
  public enum TTabOrder : short { }
  public enum TBevelWidth : int { }
  public enum TImeMode { imDisable, imClose, imOpen, imDontCare, imSAlpha, imAlpha, imHira, imSKata, imKata, imChinese, imSHanguel, imHanguel }

  [Flags]
  public enum TControlState
  {
    csLButtonDown = 1, csClicked = 2, csPalette = 4, csReadingState = 8, csAlignmentNeeded = 16,
    csFocusing = 32, csCreating = 64, csPaintCopy = 128, csCustomPaint = 256, csDestroyingHandle = 512,
    csDocking = 1024, csDesignerHide = 2048, csPanning = 4096
  }

  [Flags]
  public enum TControlStyle
  {
    csAcceptsControls = 1, csCaptureMouse = 2, csDesignInteractive = 4, csClickEvents = 8, csFramed = 16,
    csSetCaption = 32, csOpaque = 64, csDoubleClicks = 128, csFixedWidth = 256, csFixedHeight = 512,
    csNoDesignVisible = 1024, csReplicatable = 2048, csNoStdEvents = 4096, csDisplayDragImage = 8192,
    csReflector = 16384, csActionClient = 32768, csMenuEvents = 65536, csNeedsBorderPaint = 131072,
    csParentBackground = 262144, csPannable = 524288
  }

  /// <summary>What a window is created with.</summary>
  public partial struct TCreateParams
  {
    public string Caption;
    public uint Style;
    public uint ExStyle;
    public int X, Y, Width, Height;
    public uint WndParent;
    public object Param;
    public string WinClassName;
  }

  public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
  public delegate void TMouseMoveEvent(object Sender, TShiftState Shift, int X, int Y);
  public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);
  public delegate void TKeyPressEvent(object Sender, ref char Key);
  public delegate void TContextPopupEvent(object Sender, TPoint MousePos, ref bool Handled);
  public delegate void TMouseWheelEvent(object Sender, TShiftState Shift, int WheelDelta, TPoint MousePos, ref bool Handled);
  public delegate void TMouseWheelUpDownEvent(object Sender, TShiftState Shift, TPoint MousePos, ref bool Handled);
  public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
  public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
  public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
  public delegate void TStartDragEvent(object Sender, ref TDragObject DragObject);

  public delegate void TCanResizeEvent(object Sender, ref int NewWidth, ref int NewHeight, ref bool Resize);
  public delegate void TConstrainedResizeEvent(object Sender, ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight);
  public delegate void TStartDockEvent(object Sender, ref TDragDockObject DragObject);

  public partial class TDragObject : MarshalByRefObject, IDisposable { public virtual void Dispose() { } }
  public partial class TDragDockObject : TDragObject { }

  /// <summary>Marks a property as a control's caption for the designer.</summary>
  [AttributeUsage(AttributeTargets.All)]
  public partial class TCaptionAttribute : Attribute { public TCaptionAttribute() { } }
  /// <summary>Marks a property as an input method editor name for the designer.</summary>
  [AttributeUsage(AttributeTargets.All)]
  public partial class TImeNameAttribute : Attribute { public TImeNameAttribute() { } }

  /// <summary>The mouse wheel message as a control gets it.</summary>
  public partial class TCMMouseWheel : TMessage
  {
    public TCMMouseWheel() { }
    public TCMMouseWheel(TMessage Source) : base(Source) { }
    public TShiftState ShiftState { get => (TShiftState)(ushort)WParamLo; set => WParamLo = (ushort)(int)value; }
    public short WheelDelta { get => (short)WParamHi; set => WParamHi = (ushort)value; }
    public short XPos { get => (short)LParamLo; set => LParamLo = (ushort)value; }
    public short YPos { get => (short)LParamHi; set => LParamHi = (ushort)value; }
    public TPoint Pos { get => new TPoint(XPos, YPos); set { XPos = (short)value.X; YPos = (short)value.Y; } }
  }

  public partial class TCMHintShow : TMessage
  {
    public TCMHintShow() { }
    public TCMHintShow(TMessage Source) : base(Source) { }
  }

  /// <summary>Window handles: a handle is a number that maps to its control.</summary>
  public static partial class THandles
  {
    static readonly Dictionary<uint, TWinControl> FMap = new Dictionary<uint, TWinControl>();
    static uint FNext = 0x10000;

    internal static uint Allocate(TWinControl Control)
    {
      uint h = FNext += 4;
      FMap[h] = Control;
      return h;
    }
    internal static void Release(uint Handle) => FMap.Remove(Handle);
    public static TWinControl Find(uint Handle) => Handle != 0 && FMap.TryGetValue(Handle, out var c) ? c : null;
  }

  /// <summary>The mouse: where it is and which control holds it.</summary>
  public partial class TMouse
  {
    TPoint FCursorPos;
    public TPoint CursorPos { get => FCursorPos; set => FCursorPos = value; }
    public uint Capture
    {
      get => Unit.CaptureControl is TWinControl w && w.HandleAllocated() ? w.Handle : 0;
      set => Unit.CaptureControl = THandles.Find(value);
    }
  }

  public partial class TControl : Component, IComponentEvents, IComponentParent, IPersistent
  {
    internal TWinControl FParent;
    internal int FLeft, FTop, FWidth, FHeight;
    internal bool FVisible = true, FEnabled = true;
    internal string FText = "";
    internal TFont FFont;
    /// <summary>
    /// Controls start at clBtnFace here. VCL's TControl constructor starts FColor at clWindow.
    /// </summary>
    internal TColor FColor = TColor.clBtnFace;
    internal bool FParentFont = true, FParentColor = true, FParentShowHint = true, FShowHint;
    internal TCursor FCursor = TCursor.crDefault;
    internal string FHint = "";
    internal TPopupMenu FPopupMenu;
    internal TAlign FAlign;
    internal TAnchors FAnchors = TAnchors.akLeft | TAnchors.akTop;
    internal TControlStyle FControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
    internal TControlState FControlState;
    internal TBasicAction FAction;
    internal TWndMethod FWindowProc;
    internal bool FCtl3D = true, FParentCtl3D = true;
    internal bool FInvalid;

    /// <summary>The class reference of controls: creates one of its class for an owner.</summary>
    public partial class ControlClass : ClassReference
    {
      public static new ControlClass instance = new ControlClass();
      public ControlClass() { FInstanceTypeHandle = typeof(TControl).TypeHandle; }
      public virtual object CreateInstance(Component AOwner) =>
        Activator.CreateInstance(InstanceType, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { AOwner }, null);
      public override object CreateInstance() => CreateInstance(null);
    }

    /// <summary>The class descriptor of a control type as the data-aware units name it; derived types'
    /// descriptors chain to it.</summary>
    public partial class __Class : ControlClass
    {
      public static __Class Instance = new __Class();
      public __Class() { FInstanceTypeHandle = typeof(TControl).TypeHandle; }
      public virtual object Create(Component AOwner) => CreateInstance(AOwner);
    }

    public TControl() : this(null) { }
    public TControl(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      FWindowProc = WndProc;
      FFont = new TFont();
      FFont.OnChange = FontChanged;
    }

    // ---- component members, as instance members of a control ----
    public string Name { get => TComponentHelper.GetName(this); set => TComponentHelper.ChangeComponentName(this, value); }
    public Component Owner => TComponentHelper.get_Owner(this);
    public int ComponentCount => TComponentHelper.get_ComponentCount(this);
    public Component get_Components(int Index) => TComponentHelper.get_Components(this, Index);
    public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);
    public object Tag { get => TComponentHelper.GetTag(this); set => TComponentHelper.SetTag(this, value); }
    public Component FindComponent(string AName) => TComponentHelper.FindComponent(this, AName);
    public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);
    public void RemoveFreeNotification(Component AComponent) => TComponentHelper.RemoveFreeNotification(this, AComponent);
    public void InsertComponent(Component AComponent) => TComponentHelper.InsertComponent(this, AComponent);
    public void RemoveComponent(Component AComponent) => TComponentHelper.RemoveComponent(this, AComponent);
    public void Free() => Dispose();

    bool IsLoading => (ComponentState & TComponentState.csLoading) != 0;
    internal bool IsDesigning => (ComponentState & TComponentState.csDesigning) != 0;

    // ---- the component's overridables ----
    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) => TComponentHelper.GetChildren(this, Proc, Root);
    protected internal virtual Component GetChildOwner() => TComponentHelper.GetChildOwner(this);
    protected internal virtual Component GetChildParent() => TComponentHelper.GetChildParent(this);
    protected internal virtual void Loaded()
    {
      TComponentHelper.Loaded(this);
      if (FParent != null && FParentFont) TakeParentFont(FParent.Font);
      RequestAlign();
    }
    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        if (AComponent == FPopupMenu) FPopupMenu = null;
        if (AComponent == FAction) FAction = null;
      }
    }
    protected internal virtual void ReadState(TReader Reader)
    {
      FControlState |= TControlState.csReadingState;
      try { TComponentHelper.ReadState(this, Reader); }
      finally { FControlState &= ~TControlState.csReadingState; }
    }
    protected internal virtual void WriteState(TWriter Writer) => TComponentHelper.WriteState(this, Writer);
    protected internal virtual void SetName(string NewName)
    {
      bool changeText = (FControlStyle & TControlStyle.csSetCaption) != 0 && Name == FText && !IsLoading;
      TComponentHelper.SetName(this, NewName);
      if (changeText) Text = NewName;
    }
    protected internal virtual void SetChildOrder(Component Child, int Order) { }
    protected internal virtual void ValidateContainer(Component AComponent) => TComponentHelper.ValidateContainer(this, AComponent);
    protected internal virtual void ValidateInsert(Component AComponent) => TComponentHelper.ValidateInsert(this, AComponent);
    protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName) => TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    /// <summary>The control runs the action when it is the action's target.</summary>
    public virtual bool ExecuteAction(TBasicAction Action)
    {
      if (Action is Borland.Vcl.ActnList.TContainedAction a && a.HandlesTarget(this)) { a.ExecuteTarget(this); return true; }
      return false;
    }
    public virtual bool UpdateAction(TBasicAction Action)
    {
      if (Action is Borland.Vcl.ActnList.TContainedAction a && a.HandlesTarget(this)) { a.UpdateTarget(this); return true; }
      return false;
    }
    public virtual Component GetParentComponent() => FParent;
    public virtual bool HasParent() => true;
    protected internal virtual void SetParentComponent(Component Value)
    {
      if (Value is TWinControl w) Parent = w;
    }
    void IComponentParent.SetParentComponent(Component Value) => SetParentComponent(Value);

    void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root) => GetChildren(Proc, Root);
    Component IComponentEvents.GetChildOwner() => GetChildOwner();
    Component IComponentEvents.GetChildParent() => GetChildParent();
    void IComponentEvents.Loaded() => Loaded();
    void IComponentEvents.Notification(Component AComponent, TOperation Operation) => Notification(AComponent, Operation);
    void IComponentEvents.ReadState(TReader Reader) => ReadState(Reader);
    void IComponentEvents.SetChildOrder(Component Child, int Order) => SetChildOrder(Child, Order);
    void IComponentEvents.SetName(string NewName) => SetName(NewName);
    void IComponentEvents.ValidateRename(Component AComponent, string CurName, string NewName) => ValidateRename(AComponent, CurName, NewName);
    void IComponentEvents.ValidateContainer(Component AComponent) => ValidateContainer(AComponent);
    void IComponentEvents.ValidateInsert(Component AComponent) => ValidateInsert(AComponent);
    void IComponentEvents.WriteState(TWriter Writer) => WriteState(Writer);

    bool FDestroyCalled, FDestroyed;
    /// <summary>Set by a destructor override once its work is done, so a second call does nothing.</summary>
    protected internal bool Disposed_;

    /// <summary>Freeing a control runs its Destroy (the override chain ends here, in the component's disposal).</summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && !FDestroyCalled) { FDestroyCalled = true; Destroy(); return; }
      if (!disposing) base.Dispose(false);
    }
    public virtual void Destroy()
    {
      FDestroyCalled = true;
      if (FDestroyed) return;
      FDestroyed = true;
      TComponentHelper.Destroying(this);
      if (Unit.CaptureControl == this) Unit.CaptureControl = null;
      if (FParent != null) FParent.RemoveControl(this);
      base.Dispose(true);
    }

    // ---- persistence ----
    public virtual void Assign(MarshalByRefObject Source) => TPersistentHelper.Assign(this, Source);
    protected internal virtual void AssignTo(MarshalByRefObject Dest) => TPersistentHelper.AssignTo(this, Dest);
    protected internal virtual void DefineProperties(TFiler Filer) => TComponentHelper.DefineProperties(this, Filer);
    void IPersistent.AssignTo(MarshalByRefObject Dest) => AssignTo(Dest);
    void IPersistent.DefineProperties(TFiler Filer) => DefineProperties(Filer);
    MarshalByRefObject IPersistent.GetOwner() => Owner;

    // ---- events ----
    public TNotifyEvent OnClick { get; set; }
    public TNotifyEvent OnDblClick { get; set; }
    public TNotifyEvent OnResize { get; set; }
    public TMouseEvent OnMouseDown { get; set; }
    public TMouseEvent OnMouseUp { get; set; }
    public TMouseMoveEvent OnMouseMove { get; set; }
    public TContextPopupEvent OnContextPopup { get; set; }
    public TMouseWheelEvent OnMouseWheel { get; set; }
    public TMouseWheelUpDownEvent OnMouseWheelDown { get; set; }
    public TMouseWheelUpDownEvent OnMouseWheelUp { get; set; }
    public TDragOverEvent OnDragOver { get; set; }
    public TDragDropEvent OnDragDrop { get; set; }
    public TEndDragEvent OnEndDrag { get; set; }
    public TCanResizeEvent OnCanResize { get; set; }
    public TConstrainedResizeEvent OnConstrainedResize { get; set; }
    public TStartDockEvent OnStartDock { get; set; }
    public TEndDragEvent OnEndDock { get; set; }
    public TStartDragEvent OnStartDrag { get; set; }

    // ---- properties ----
    public TWndMethod WindowProc { get => FWindowProc; set => FWindowProc = value ?? WndProc; }
    public TControlStyle ControlStyle { get => FControlStyle; set => FControlStyle = value; }
    public TControlState ControlState { get => FControlState; set => FControlState = value; }
    public TWinControl Parent { get => FParent; set => SetParent(value); }
    public int Left { get => FLeft; set => SetBounds(value, FTop, FWidth, FHeight); }
    public int Top { get => FTop; set => SetBounds(FLeft, value, FWidth, FHeight); }
    public int Width { get => FWidth; set => SetBounds(FLeft, FTop, value, FHeight); }
    public int Height { get => FHeight; set => SetBounds(FLeft, FTop, FWidth, value); }
    public TRect BoundsRect
    {
      get => new TRect(FLeft, FTop, FLeft + FWidth, FTop + FHeight);
      set => SetBounds(value.Left, value.Top, value.Right - value.Left, value.Bottom - value.Top);
    }
    public int ClientWidth { get => ClientRect.Right; set => SetClientSize(new TPoint(value, ClientHeight)); }
    public int ClientHeight { get => ClientRect.Bottom; set => SetClientSize(new TPoint(ClientWidth, value)); }
    public TPoint ClientOrigin
    {
      get
      {
        TPoint p = new TPoint(FLeft, FTop);
        if (FParent != null) { TPoint o = FParent.ClientOrigin; p.X += o.X; p.Y += o.Y; }
        return p;
      }
    }
    public virtual TRect ClientRect => new TRect(0, 0, FWidth, FHeight);
    public TRect GetClientRect() => ClientRect;
    /// <summary>Paints the control on its canvas, which starts with the control's font and colour.</summary>
    internal void PaintOn(TCanvas Canvas, Action Paint)
    {
      Canvas.BeginPaint(ClientRect);
      try
      {
        Canvas.Font.Assign(Font);
        Canvas.Brush.Color = Color;
        Paint();
      }
      finally { Canvas.EndPaint(); }
    }
    public bool Visible { get => FVisible; set => SetVisible(value); }
    public bool Enabled { get => GetEnabled(); set => SetEnabled(value); }
    public TFont Font { get => FFont; set => FFont.Assign(value); }
    public TColor Color { get => FColor; set => SetColor(value); }
    public bool ParentFont { get => FParentFont; set { FParentFont = value; if (value && FParent != null) TakeParentFont(FParent.Font); } }
    public bool ParentColor { get => FParentColor; set { FParentColor = value; if (value && FParent != null) FColor = FParent.Color; } }
    public bool ParentShowHint { get => FParentShowHint; set => FParentShowHint = value; }
    public bool ShowHint { get => FShowHint; set { FShowHint = value; FParentShowHint = false; } }
    public string Hint { get => FHint; set => FHint = value ?? ""; }
    public TCursor Cursor { get => FCursor; set => FCursor = value; }
    public TCursor DragCursor { get; set; } = TCursor.crDrag;
    public TDragMode DragMode { get; set; }
    public TDragKind DragKind { get; set; }
    /// <summary>
    /// Only the alignment changes here. VCL's SetAlign also sets Anchors to suit the alignment;
    /// alTop, for one, gives akLeft, akTop and akRight.
    /// </summary>
    public TAlign Align { get => FAlign; set { if (FAlign != value) { FAlign = value; RequestAlign(); } } }
    public TAnchors Anchors { get => FAnchors; set => FAnchors = value; }
    /// <summary>
    /// No CM_CTL3DCHANGED is sent, so CMCtl3DChanged does not run when this value changes. VCL's
    /// setter sends that message whenever the value changes.
    /// </summary>
    public bool Ctl3D { get => FCtl3D; set { FCtl3D = value; FParentCtl3D = false; } }
    public bool ParentCtl3D { get => FParentCtl3D; set => FParentCtl3D = value; }
    public TBiDiMode BiDiMode { get; set; }
    public bool ParentBiDiMode { get; set; } = true;
    public virtual TPopupMenu PopupMenu
    {
      get => FPopupMenu;
      set
      {
        FPopupMenu = value;
        if (value != null) TComponentHelper.FreeNotification(value, this);
      }
    }
    public string Caption { get => GetText(); set => SetText(value); }
    public string Text { get => GetText(); set => SetText(value); }
    public TBasicAction Action
    {
      get => FAction;
      set
      {
        if (FAction is Borland.Vcl.ActnList.TCustomAction old) old.UnRegisterClient(this);
        FAction = value;
        if (value != null)
        {
          TComponentHelper.FreeNotification(value, this);
          if (value is Borland.Vcl.ActnList.TCustomAction a) a.RegisterClient(this);
          // while a layout streams in, the action only fills what the control leaves at its defaults
          ActionChange(value, ((ComponentState | TComponentHelper.get_ComponentState(value)) & TComponentState.csLoading) != 0);
        }
      }
    }
    public bool MouseCapture
    {
      get => Unit.CaptureControl == this;
      set { if (value) Unit.CaptureControl = this; else if (Unit.CaptureControl == this) Unit.CaptureControl = null; }
    }
    TSizeConstraints FConstraints;
    public TSizeConstraints Constraints { get => FConstraints ??= new TSizeConstraints(this); set => Constraints.Assign(value); }

    // What the designer writes: a property is stored unless its parent or action supplies it.
    bool ActionSupplies => FAction is Borland.Vcl.ActnList.TCustomAction;
    public bool stored_Font() => !FParentFont;
    public bool stored_Color() => !FParentColor;
    public bool stored_ShowHint() => !FParentShowHint;
    public bool stored_Ctl3D() => !FParentCtl3D;
    public bool stored_BiDiMode() => !ParentBiDiMode;
    public bool stored_Anchors() => FAnchors != (TAnchors.akLeft | TAnchors.akTop);
    public bool stored_Enabled() => !ActionSupplies;
    public bool stored_Visible() => !ActionSupplies;
    public bool stored_OnClick() => !ActionSupplies;
    public bool stored_Caption() => !ActionSupplies;

    // Right-to-left: this stand-in lays everything out left to right unless the mode says otherwise.
    public virtual bool UseRightToLeftAlignment() => BiDiMode == TBiDiMode.bdRightToLeft;
    public virtual bool UseRightToLeftReading() => BiDiMode != TBiDiMode.bdLeftToRight;
    public virtual bool UseRightToLeftScrollBar() => BiDiMode == TBiDiMode.bdRightToLeft || BiDiMode == TBiDiMode.bdRightToLeftNoAlign;
    public bool IsRightToLeft() => BiDiMode != TBiDiMode.bdLeftToRight;

    /// <summary>A control takes over what its action shows.</summary>
    protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
    {
      if (Sender is Borland.Vcl.ActnList.TCustomAction a)
      {
        if (!CheckDefaults || Caption == "") Caption = a.Caption;
        if (!CheckDefaults || Enabled) Enabled = a.Enabled;
        if (!CheckDefaults || Hint == "") Hint = a.Hint;
        if (!CheckDefaults || Visible) Visible = a.Visible;
        if (!CheckDefaults || OnClick == null) OnClick = a.OnExecute;
      }
    }

    protected internal virtual string GetText() => FText;
    protected internal virtual void SetText(string Value)
    {
      Value ??= "";
      if (FText == Value) return;
      FText = Value;
      Perform(M.CM_TEXTCHANGED, 0, 0);
    }
    public virtual string GetTextBuf() => GetText();
    public void SetTextBuf(string Buffer) => SetText(Buffer);

    protected internal virtual bool GetEnabled() => FEnabled;
    protected internal virtual void SetEnabled(bool Value)
    {
      if (FEnabled == Value) return;
      FEnabled = Value;
      Perform(M.CM_ENABLEDCHANGED, 0, 0);
    }
    protected internal virtual void SetVisible(bool Value)
    {
      if (FVisible == Value) return;
      FVisible = Value;
      Perform(M.CM_VISIBLECHANGED, Value ? 1 : 0, 0);
      RequestAlign();
    }
    protected internal virtual void SetColor(TColor Value)
    {
      if (FColor == Value) return;
      FColor = Value;
      FParentColor = false;
      Perform(M.CM_COLORCHANGED, 0, 0);
    }
    bool FTakingParentFont;
    /// <summary>The parent's font becomes this control's, which still follows its parent.</summary>
    internal void TakeParentFont(TFont AFont)
    {
      FTakingParentFont = true;
      try { FFont.Assign(AFont); }
      finally { FTakingParentFont = false; }
    }
    void FontChanged(object Sender)
    {
      if (!FTakingParentFont) FParentFont = false;
      Perform(M.CM_FONTCHANGED, 0, 0);
    }

    protected internal virtual void SetParent(TWinControl AParent)
    {
      if (FParent == AParent) return;
      if (AParent == this) throw new EInvalidOperation("A control cannot have itself as its parent");
      if (FParent != null) FParent.RemoveControl(this);
      if (AParent != null) AParent.InsertControl(this);
    }

    /// <summary>
    /// The new size is taken as given: OnCanResize, OnConstrainedResize and Constraints are not
    /// consulted. VCL's SetBounds first runs the size through CheckNewSize, which can change it or
    /// keep the old one.
    /// </summary>
    public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
    {
      if (ALeft == FLeft && ATop == FTop && AWidth == FWidth && AHeight == FHeight) return;
      bool resized = AWidth != FWidth || AHeight != FHeight;
      FLeft = ALeft; FTop = ATop; FWidth = AWidth; FHeight = AHeight;
      BoundsChanged(resized);
    }
    internal virtual void BoundsChanged(bool Resized)
    {
      if (Resized) { Resize(); RequestAlign(); }
      Invalidate();
    }
    protected internal virtual void SetClientSize(TPoint Value)
    {
      TRect r = ClientRect;
      SetBounds(FLeft, FTop, FWidth - r.Right + Value.X, FHeight - r.Bottom + Value.Y);
    }
    protected internal virtual void Resize() { OnResize?.Invoke(this); }
    protected internal virtual void RequestAlign() { if (FParent != null) FParent.AlignControls(); }

    public void Show() { Visible = true; if (FParent != null) FParent.ShowControl(this); }
    public void Hide() => Visible = false;
    public void BringToFront() { if (FParent != null) FParent.SetZOrder(this, true); }
    public bool Showing => FVisible && (FParent == null ? this is TWinControl w && w.ParentWindow != 0 || this is Borland.Vcl.Forms.TCustomForm : FParent.Showing);

    public TPoint ClientToScreen(TPoint Point)
    {
      TPoint o = ClientOrigin;
      return new TPoint(Point.X + o.X, Point.Y + o.Y);
    }
    public TPoint ScreenToClient(TPoint Point)
    {
      TPoint o = ClientOrigin;
      return new TPoint(Point.X - o.X, Point.Y - o.Y);
    }

    // ---- painting ----
    /// <summary>The control paints again when the application next updates the screen.</summary>
    public virtual void Invalidate()
    {
      FInvalid = true;
    }
    public virtual void Update() { FParent?.Update(); }
    public virtual void Repaint() { Invalidate(); Update(); }
    public virtual void Refresh() => Repaint();

    // ---- messages ----
    /// <summary>Sends a message straight to this control's WindowProc and answers its result.</summary>
    public int Perform(int Msg, int WParam, int LParam)
    {
      TMessage m = new TMessage(Msg, WParam, LParam);
      FWindowProc(ref m);
      return m.Result;
    }
    /// <summary>
    /// The rectangle never reaches the handler and comes back unchanged. In VCL this overload hands
    /// the rectangle to the message, so a handler can read or fill it.
    /// </summary>
    public int Perform(int Msg, int WParam, ref TRect LParam)
    {
      TMessage m = new TMessage(Msg, WParam, 0);
      FWindowProc(ref m);
      return m.Result;
    }
    public int Perform(TMessage Message)
    {
      FWindowProc(ref Message);
      return Message.Result;
    }

    protected internal virtual void WndProc(ref TMessage Message)
    {
      switch (Message.Msg)
      {
        case M.WM_LBUTTONDOWN:
        case M.WM_LBUTTONDBLCLK:
          if ((FControlStyle & TControlStyle.csCaptureMouse) != 0) MouseCapture = true;
          if ((FControlStyle & TControlStyle.csClickEvents) != 0) FControlState |= TControlState.csClicked;
          break;
        case M.WM_LBUTTONUP:
          FControlState &= ~TControlState.csClicked;
          break;
        case M.WM_MOUSEMOVE:
          // The pointer position is just the last WM_MOUSEMOVE a control got, turned into screen
          // coordinates. For example, LParam 0x00140032 at client origin (100, 40) gives (150,
          // 60). VCL's Mouse.CursorPos reads the system cursor instead, and setting it moves that
          // cursor.
          Unit.Mouse.CursorPos = ClientToScreen(new TPoint((short)(Message.LParam & 0xFFFF), (short)(Message.LParam >> 16)));
          break;
      }
      object m = Message;
      Dispatch(ref m);
    }

    /// <summary>Calls the method marked with the message's number (the most derived one), else DefaultHandler.</summary>
    public virtual void Dispatch(ref object Message)
    {
      int msg = Message is TMessage tm ? tm.Msg : -1;
      if (msg < 0) { TObjectHelper.Dispatch(this, ref Message); return; }
      System.Reflection.MethodInfo m = Unit.MessageMethod(GetType(), msg);
      if (m == null) { DefaultHandler(ref Message); return; }
      Type pt = m.GetParameters()[0].ParameterType;
      if (pt.IsByRef) pt = pt.GetElementType();
      object[] args = { pt.IsInstanceOfType(Message) ? Message : Activator.CreateInstance(pt, Message) };
      try { m.Invoke(this, args); }
      catch (System.Reflection.TargetInvocationException e) when (e.InnerException != null)
      {
        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
      }
    }

    /// <summary>What happens to a message no handler takes.</summary>
    public virtual void DefaultHandler(ref object Message)
    {
      if (Message is TMessage m)
        switch (m.Msg)
        {
          // Only the text length is answered here. VCL's TControl.DefaultHandler also answers
          // WM_GETTEXT and WM_SETTEXT, which get no answer in this stub.
          case M.WM_GETTEXTLENGTH: m.Result = GetText().Length; break;
        }
    }

    // Message handlers of every control.
    [MessageMethod(M.WM_LBUTTONDOWN)]
    protected internal virtual void WMLButtonDown(ref TWMMouse Message) => DoMouseDown(Message, TMouseButton.mbLeft, TShiftState.ssLeft);
    [MessageMethod(M.WM_RBUTTONDOWN)]
    protected internal virtual void WMRButtonDown(ref TWMMouse Message) => DoMouseDown(Message, TMouseButton.mbRight, TShiftState.ssRight);
    [MessageMethod(M.WM_MBUTTONDOWN)]
    protected internal virtual void WMMButtonDown(ref TWMMouse Message) => DoMouseDown(Message, TMouseButton.mbMiddle, TShiftState.ssMiddle);
    [MessageMethod(M.WM_LBUTTONDBLCLK)]
    protected internal virtual void WMLButtonDblClk(ref TWMMouse Message)
    {
      if ((FControlStyle & TControlStyle.csDoubleClicks) != 0) DblClick();
      DoMouseDown(Message, TMouseButton.mbLeft, TShiftState.ssLeft | TShiftState.ssDouble);
    }
    [MessageMethod(M.WM_RBUTTONDBLCLK)]
    protected internal virtual void WMRButtonDblClk(ref TWMMouse Message) => DoMouseDown(Message, TMouseButton.mbRight, TShiftState.ssRight | TShiftState.ssDouble);
    [MessageMethod(M.WM_MOUSEMOVE)]
    protected internal virtual void WMMouseMove(ref TWMMouse Message)
    {
      MouseMove(Unit.KeysToShiftState(Message.Keys), Message.XPos, Message.YPos);
    }
    [MessageMethod(M.WM_LBUTTONUP)]
    protected internal virtual void WMLButtonUp(ref TWMMouse Message)
    {
      // WndProc has already cleared csClicked before this handler runs, so clicked rests on
      // csClickEvents alone. Any left button up inside the client area therefore clicks, and the
      // click comes after OnMouseUp. In VCL, csClicked is set by a left button down on this
      // control and cleared here, and Click comes before DoMouseUp.
      bool clicked = (FControlState & TControlState.csClicked) != 0 || (FControlStyle & TControlStyle.csClickEvents) != 0;
      if (MouseCapture) MouseCapture = false;
      DoMouseUp(Message, TMouseButton.mbLeft);
      if (clicked && (FControlStyle & TControlStyle.csClickEvents) != 0 && PtInClient(Message.XPos, Message.YPos)) Click();
    }
    [MessageMethod(M.WM_RBUTTONUP)]
    protected internal virtual void WMRButtonUp(ref TWMMouse Message)
    {
      DoMouseUp(Message, TMouseButton.mbRight);
      TPoint p = ClientToScreen(new TPoint(Message.XPos, Message.YPos));
      // The context menu is raised here, straight after OnMouseUp. On Windows, the system's
      // default window procedure sends WM_CONTEXTMENU in answer to the right button coming up.
      Perform(M.WM_CONTEXTMENU, 0, (p.X & 0xFFFF) | (p.Y << 16));
    }
    [MessageMethod(M.WM_MBUTTONUP)]
    protected internal virtual void WMMButtonUp(ref TWMMouse Message) => DoMouseUp(Message, TMouseButton.mbMiddle);
    [MessageMethod(M.WM_MOUSEWHEEL)]
    protected internal virtual void WMMouseWheel(ref TWMMouseWheel Message)
    {
      TCMMouseWheel m = new TCMMouseWheel(new TMessage(M.CM_MOUSEWHEEL, Message.WParam, Message.LParam));
      m.ShiftState = Unit.KeysToShiftState(Message.Keys);
      Message.Result = Perform(m);
    }
    [MessageMethod(M.CM_MOUSEWHEEL)]
    protected internal virtual void CMMouseWheel(ref TCMMouseWheel Message)
    {
      if (DoMouseWheel(Message.ShiftState, Message.WheelDelta, Message.Pos)) Message.Result = 1;
      else if (FParent != null) Message.Result = FParent.Perform(Message);
    }
    [MessageMethod(M.WM_CONTEXTMENU)]
    protected internal virtual void WMContextMenu(ref TMessage Message)
    {
      if (Message.Result != 0) return;
      TPoint p = new TPoint((short)(Message.LParam & 0xFFFF), (short)(Message.LParam >> 16));
      TPoint cp = ScreenToClient(p);
      bool handled = false;
      DoContextPopup(cp, ref handled);
      if (handled) { Message.Result = 1; return; }
      TPopupMenu pm = GetPopupMenu();
      if (pm != null && pm.AutoPopup)
      {
        pm.PopupComponent = this;
        pm.Popup(p.X, p.Y);
        Message.Result = 1;
      }
    }
    [MessageMethod(M.CM_TEXTCHANGED)]
    protected internal virtual void CMTextChanged(ref TMessage Message) => Invalidate();
    [MessageMethod(M.CM_FONTCHANGED)]
    protected internal virtual void CMFontChanged(ref TMessage Message)
    {
      Invalidate();
      // Children that follow the parent font take it directly, and children that follow the parent
      // colour are handled the same way below. VCL sends each child CM_PARENTFONTCHANGED or
      // CM_PARENTCOLORCHANGED instead, so a child's handlers for those messages never run here.
      if (this is TWinControl w)
        foreach (TControl c in w.FControls.ToArray()) if (c.FParentFont) c.TakeParentFont(FFont);
    }
    [MessageMethod(M.CM_COLORCHANGED)]
    protected internal virtual void CMColorChanged(ref TMessage Message)
    {
      Invalidate();
      if (this is TWinControl w)
        foreach (TControl c in w.FControls.ToArray()) if (c.FParentColor && c.FColor != FColor) { c.FColor = FColor; c.Perform(M.CM_COLORCHANGED, 0, 0); }
    }
    [MessageMethod(M.CM_ENABLEDCHANGED)]
    protected internal virtual void CMEnabledChanged(ref TMessage Message) => Invalidate();
    [MessageMethod(M.CM_VISIBLECHANGED)]
    protected internal virtual void CMVisibleChanged(ref TMessage Message) => Invalidate();
    [MessageMethod(M.CM_MOUSEENTER)]
    protected internal virtual void CMMouseEnter(ref TMessage Message) { }
    [MessageMethod(M.CM_MOUSELEAVE)]
    protected internal virtual void CMMouseLeave(ref TMessage Message) { }
    [MessageMethod(M.CM_HINTSHOW)]
    protected internal virtual void CMHintShow(ref TMessage Message) { }
    [MessageMethod(M.CM_CTL3DCHANGED)]
    protected internal virtual void CMCtl3DChanged(ref TMessage Message) => Invalidate();
    [MessageMethod(M.WM_CANCELMODE)]
    protected internal virtual void WMCancelMode(ref TWMNoParams Message) { if (MouseCapture) MouseCapture = false; }

    bool PtInClient(int X, int Y) { TRect r = ClientRect; return X >= r.Left && X < r.Right && Y >= r.Top && Y < r.Bottom; }

    /// <summary>
    /// Mouse events are raised even when ControlStyle holds csNoStdEvents. VCL's DoMouseDown,
    /// DoMouseUp and WMMouseMove skip MouseDown, MouseUp and MouseMove for such a control.
    /// </summary>
    void DoMouseDown(TWMMouse Message, TMouseButton Button, TShiftState Shift)
    {
      MouseDown(Button, Unit.KeysToShiftState(Message.Keys) | Shift, Message.XPos, Message.YPos);
    }
    void DoMouseUp(TWMMouse Message, TMouseButton Button)
    {
      MouseUp(Button, Unit.KeysToShiftState(Message.Keys), Message.XPos, Message.YPos);
    }

    protected internal virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y) => OnMouseDown?.Invoke(this, Button, Shift, X, Y);
    protected internal virtual void MouseMove(TShiftState Shift, int X, int Y) => OnMouseMove?.Invoke(this, Shift, X, Y);
    protected internal virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) => OnMouseUp?.Invoke(this, Button, Shift, X, Y);
    protected internal virtual bool DoMouseWheel(TShiftState Shift, int WheelDelta, TPoint MousePos)
    {
      bool handled = false;
      OnMouseWheel?.Invoke(this, Shift, WheelDelta, MousePos, ref handled);
      if (!handled)
      {
        if (WheelDelta < 0) handled = DoMouseWheelDown(Shift, MousePos);
        else if (WheelDelta > 0) handled = DoMouseWheelUp(Shift, MousePos);
      }
      return handled;
    }
    protected internal virtual bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
    {
      bool handled = false;
      OnMouseWheelDown?.Invoke(this, Shift, MousePos, ref handled);
      return handled;
    }
    protected internal virtual bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
    {
      bool handled = false;
      OnMouseWheelUp?.Invoke(this, Shift, MousePos, ref handled);
      return handled;
    }
    protected internal virtual void DoContextPopup(TPoint MousePos, ref bool Handled) => OnContextPopup?.Invoke(this, MousePos, ref Handled);
    protected internal virtual TPopupMenu GetPopupMenu() => FPopupMenu;

    /// <summary>The click: its action runs when it has one, else OnClick.</summary>
    public virtual void Click()
    {
      if (OnClick != null && (FAction == null || OnClick != (TNotifyEvent)FAction.OnExecute)) OnClick(this);
      else if (FAction != null && !IsDesigning) FAction.Execute();
      else OnClick?.Invoke(this);
    }
    protected internal virtual void DblClick() => OnDblClick?.Invoke(this);

    /// <summary>
    /// Always false, even with DragMode dmAutomatic. In VCL it is true while this control is the
    /// one being dragged.
    /// </summary>
    public bool Dragging() => false;
    protected internal virtual void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
    {
      Accept = false;
      if (OnDragOver != null) { Accept = true; OnDragOver(this, Source, X, Y, State, ref Accept); }
    }
    public virtual void DragDrop(object Source, int X, int Y) => OnDragDrop?.Invoke(this, Source, X, Y);

    /// <summary>What the control shows, as text lines for the screen print (a painted control: what it drew).</summary>
    protected internal virtual void AppendScreenText(System.Text.StringBuilder Sb)
    {
      TCanvas c = this is TCustomControl cc ? cc.Canvas : this is TGraphicControl gc ? gc.Canvas : null;
      string t = c?.RenderText() ?? "";
      if (t.Trim() != "") { Sb.Append('[').Append(Name).Append("]\n").Append(t); return; }
      // a control that paints nothing shows its text
      string text = GetText();
      if (!string.IsNullOrEmpty(text)) Sb.Append('[').Append(Name).Append("] ").Append(text.Replace("\r\n", "\n").Replace("\n", " | ")).Append('\n');
    }

    /// <summary>The form that holds this control, or null.</summary>
    internal Borland.Vcl.Forms.TCustomForm ParentForm()
    {
      TControl c = this;
      while (c.FParent != null) c = c.FParent;
      return c as Borland.Vcl.Forms.TCustomForm;
    }
  }

  /// <summary>Size limits of a control; kept, not enforced.</summary>
  public partial class TSizeConstraints : TPersistent
  {
    public TSizeConstraints(TControl Control) { this.Control = Control; }
    public TControl Control { get; }
    /// <summary>
    /// Nothing here calls OnChange. VCL's TSizeConstraints calls Change, and so OnChange, whenever
    /// a limit is set to a new value or assigned.
    /// </summary>
    public TNotifyEvent OnChange { get; set; }
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TSizeConstraints c) { MaxHeight = c.MaxHeight; MaxWidth = c.MaxWidth; MinHeight = c.MinHeight; MinWidth = c.MinWidth; }
      else base.Assign(Source);
    }
    public int MaxHeight { get; set; }
    public int MaxWidth { get; set; }
    public int MinHeight { get; set; }
    public int MinWidth { get; set; }
  }

  /// <summary>A control with a window handle, children and the keyboard focus.</summary>
  public partial class TWinControl : TControl
  {
    internal readonly List<TControl> FControls = new List<TControl>();
    internal uint FHandle;
    internal uint FParentWindow;
    internal bool FTabStop;
    /// <summary>The windowed children in tab order (the paint order is FControls').</summary>
    internal readonly List<TWinControl> FTabList = new List<TWinControl>();

    public TWinControl() : this(null) { }
    public TWinControl(Component AOwner) : base(AOwner)
    {
      FColor = TColor.clBtnFace;
    }

    public TKeyEvent OnKeyDown { get; set; }
    public TKeyEvent OnKeyUp { get; set; }
    public TKeyPressEvent OnKeyPress { get; set; }
    public TNotifyEvent OnEnter { get; set; }
    public TNotifyEvent OnExit { get; set; }

    public int ControlCount => FControls.Count;
    public TControl get_Controls(int Index) => FControls[Index];
    public IndexedControls Controls => new IndexedControls(this);
    public struct IndexedControls
    {
      readonly TWinControl FOwner;
      internal IndexedControls(TWinControl AOwner) { FOwner = AOwner; }
      public TControl this[int Index] => FOwner.FControls[Index];
      public int Count => FOwner.FControls.Count;
    }
    public bool TabStop { get => FTabStop; set => FTabStop = value; }
    public TTabOrder TabOrder
    {
      get => (TTabOrder)(FParent == null ? -1 : FParent.FTabList.IndexOf(this));
      set
      {
        if (FParent == null || (int)value < 0) return;
        FParent.FTabList.Remove(this);
        FParent.FTabList.Insert(System.Math.Min((int)value, FParent.FTabList.Count), this);
      }
    }
    public uint ParentWindow { get => FParentWindow; set => FParentWindow = value; }
    public TBevelCut BevelInner { get; set; }
    public TBevelCut BevelOuter { get; set; } = TBevelCut.bvLowered;
    public TBevelKind BevelKind { get; set; }
    public TBevelEdges BevelEdges { get; set; } = TBevelEdges.beLeft | TBevelEdges.beTop | TBevelEdges.beRight | TBevelEdges.beBottom;
    public TBevelWidth BevelWidth { get; set; } = (TBevelWidth)1;
    public TBrush Brush { get; } = new TBrush();
    public TImeMode ImeMode { get; set; } = TImeMode.imDontCare;
    public string ImeName { get; set; } = "";

    /// <summary>The children a form's layout writes: the child controls the root owns.</summary>
    protected internal override void GetChildren(TGetChildProc Proc, Component Root)
    {
      foreach (TControl c in FControls.ToArray()) if (c.Owner == Root) Proc(c);
    }
    protected internal override void Loaded()
    {
      base.Loaded();
      AlignControls();
    }

    internal void InsertControl(TControl AControl)
    {
      AControl.FParent = this;
      FControls.Add(AControl);
      if (AControl is TWinControl tw) FTabList.Add(tw);
      // Font and colour are copied to the new child directly. VCL's InsertControl sends the child
      // CM_PARENTFONTCHANGED, CM_PARENTCOLORCHANGED and the other parent-changed messages instead.
      if (AControl.FParentFont) AControl.TakeParentFont(FFont);
      if (AControl.FParentColor) AControl.FColor = FColor;
      // WParam is 0 here, so a handler cannot tell which control came. VCL sends CM_CONTROLCHANGE
      // with the inserted control in WParam and True in LParam, and sends CM_CONTROLLISTCHANGE as
      // well.
      Perform(M.CM_CONTROLCHANGE, 0, 1);
      if (AControl is TWinControl w && w.FVisible && HandleAllocated() && (ComponentState & TComponentState.csLoading) == 0) w.HandleNeeded();
      AControl.RequestAlign();
      AControl.Invalidate();
    }
    internal void RemoveControl(TControl AControl)
    {
      if (AControl is TWinControl w)
      {
        Borland.Vcl.Forms.TCustomForm f = ParentForm();
        if (f != null) f.ControlRemoving(w);
        if (Unit.FFocusedControl != null && (Unit.FFocusedControl == w || w.ContainsControl(Unit.FFocusedControl))) Unit.FFocusedControl = null;
      }
      // No CM_CONTROLCHANGE is sent on removal. VCL's RemoveControl sends it with the control in
      // WParam and False in LParam.
      FControls.Remove(AControl);
      if (AControl is TWinControl tw) FTabList.Remove(tw);
      AControl.FParent = null;
      AlignControls();
      Invalidate();
    }
    public bool ContainsControl(TControl Control)
    {
      for (TControl c = Control; c != null; c = c.FParent) if (c == this) return true;
      return false;
    }
    internal void SetZOrder(TControl AControl, bool TopMost)
    {
      FControls.Remove(AControl);
      if (TopMost) FControls.Add(AControl); else FControls.Insert(0, AControl);
      Invalidate();
    }
    internal virtual void ShowControl(TControl AControl) { FParent?.ShowControl(this); }
    protected internal virtual void GetTabOrderList(List<TWinControl> List)
    {
      foreach (TWinControl w in FTabList.ToArray()) { List.Add(w); w.GetTabOrderList(List); }
    }

    /// <summary>Lays the aligned children out in the client area.</summary>
    internal virtual void AlignControls()
    {
      // Children of one alignment are placed in FControls order, which is the paint order, and
      // anchors, alCustom and constraints are not applied. VCL places each alignment's children by
      // their current position (for alTop, the smallest Top goes first) and also moves anchored
      // controls when the parent resizes.
      if ((ComponentState & TComponentState.csLoading) != 0) return;
      TRect r = ClientRect;
      foreach (TAlign a in new[] { TAlign.alTop, TAlign.alBottom, TAlign.alLeft, TAlign.alRight, TAlign.alClient })
        foreach (TControl c in FControls.ToArray())
        {
          if (c.FAlign != a || !c.FVisible) continue;
          switch (a)
          {
            case TAlign.alTop: c.SetBounds(r.Left, r.Top, r.Right - r.Left, c.FHeight); r.Top += c.FHeight; break;
            case TAlign.alBottom: c.SetBounds(r.Left, r.Bottom - c.FHeight, r.Right - r.Left, c.FHeight); r.Bottom -= c.FHeight; break;
            case TAlign.alLeft: c.SetBounds(r.Left, r.Top, c.FWidth, r.Bottom - r.Top); r.Left += c.FWidth; break;
            case TAlign.alRight: c.SetBounds(r.Right - c.FWidth, r.Top, c.FWidth, r.Bottom - r.Top); r.Right -= c.FWidth; break;
            case TAlign.alClient: c.SetBounds(r.Left, r.Top, System.Math.Max(0, r.Right - r.Left), System.Math.Max(0, r.Bottom - r.Top)); break;
          }
        }
    }
    internal override void BoundsChanged(bool Resized)
    {
      if (Resized)
      {
        if (HandleAllocated()) Perform(M.WM_SIZE, 0, (FWidth & 0xFFFF) | (FHeight << 16));
        else Resize();
        AlignControls();
        FParent?.AlignControls();
      }
      Invalidate();
    }

    // ---- the handle ----
    public uint Handle { get { HandleNeeded(); return FHandle; } }
    public bool HandleAllocated() => FHandle != 0;
    public void HandleNeeded()
    {
      if (FHandle != 0) return;
      if (FParent != null) FParent.HandleNeeded();
      CreateHandle();
    }
    protected internal virtual void CreateHandle()
    {
      if (FHandle == 0)
      {
        FControlState |= TControlState.csCreating;
        try { CreateWnd(); }
        finally { FControlState &= ~TControlState.csCreating; }
      }
    }
    protected internal virtual void CreateParams(ref TCreateParams Params)
    {
      Params.Caption = FText;
      // VCL's CreateParams also adds WS_CLIPCHILDREN and WS_EX_CONTROLPARENT when ControlStyle
      // holds csAcceptsControls, which this code does not do.
      Params.Style = 0x40000000u | 0x04000000u; // child window, clipped siblings
      if (FVisible) Params.Style |= 0x10000000u;
      if (!FEnabled) Params.Style |= 0x08000000u;
      if (FTabStop) Params.Style |= 0x00010000u;
      Params.X = FLeft; Params.Y = FTop; Params.Width = FWidth; Params.Height = FHeight;
      Params.WndParent = FParent != null && FParent.HandleAllocated() ? FParent.FHandle : FParentWindow;
      Params.WinClassName = GetType().Name;
    }
    internal TCreateParams FCreateParams;
    protected internal virtual void CreateWnd()
    {
      TCreateParams p = new TCreateParams();
      CreateParams(ref p);
      FCreateParams = p;
      CreateWindowHandle(p);
      Perform(M.WM_CREATE, 0, 0);
      foreach (TControl c in FControls.ToArray())
        if (c is TWinControl w && w.FVisible) w.HandleNeeded();
    }
    protected internal virtual void CreateWindowHandle(TCreateParams Params)
    {
      FHandle = THandles.Allocate(this);
      Windows.Unit.InitWindow(FHandle, Params.Style);
    }
    protected internal virtual void DestroyWnd()
    {
      foreach (TControl c in FControls.ToArray())
        if (c is TWinControl w && w.HandleAllocated()) w.DestroyHandle();
      DestroyWindowHandle();
    }
    protected internal virtual void DestroyWindowHandle()
    {
      if (FHandle == 0) return;
      Perform(M.WM_DESTROY, 0, 0);
      if (Windows.Unit.GetFocus() == FHandle) Windows.Unit.FFocus = 0;
      Windows.Unit.DoneWindow(FHandle);
      THandles.Release(FHandle);
      FHandle = 0;
    }
    public void DestroyHandle()
    {
      if (FHandle == 0) return;
      FControlState |= TControlState.csDestroyingHandle;
      try { DestroyWnd(); }
      finally { FControlState &= ~TControlState.csDestroyingHandle; }
    }
    protected internal virtual void RecreateWnd()
    {
      if (!HandleAllocated()) return;
      DestroyHandle();
      HandleNeeded();
    }
    /// <summary>A windowed control takes its window and its child controls with it.</summary>
    public override void Destroy()
    {
      if (FParent != null) FParent.RemoveControl(this);
      if (FHandle != 0) DestroyHandle();
      foreach (TControl c in FControls.ToArray())
      {
        FControls.Remove(c);
        if (c is TWinControl tw) FTabList.Remove(tw);
        c.FParent = null;
        c.Dispose();
      }
      base.Destroy();
    }

    // ---- painting ----
    /// <summary>Paints now what is invalid in this control and its children.</summary>
    public override void Update()
    {
      if (!FVisible) return;
      if (!HandleAllocated())
      {
        // a control on its own gets a window when asked to paint; a child waits for its parent's
        if (FParent != null && !FParent.HandleAllocated()) return;
        HandleNeeded();
      }
      if (FInvalid)
      {
        FInvalid = false;
        Perform(M.WM_PAINT, 0, 0);
      }
      foreach (TControl c in FControls.ToArray())
        if (c.FVisible)
        {
          if (c is TWinControl w) w.Update();
          else if (c.FInvalid) { c.FInvalid = false; c.Perform(M.WM_PAINT, 0, 0); }
        }
    }
    public override void Repaint() { Invalidate(); Update(); }
    protected internal virtual void PaintWindow(int DC) { }

    // ---- focus ----
    public virtual bool CanFocus()
    {
      // Here the walk runs to the topmost parent, the form included, and a control with no form
      // can still focus. VCL's CanFocus answers false when there is no parent form and checks
      // Visible and Enabled only up to that form, not on the form itself.
      for (TControl c = this; c != null; c = c.FParent)
        if (!c.FVisible || !c.Enabled) return false;
      return true;
    }
    public bool Focused() => FHandle != 0 && Windows.Unit.GetFocus() == FHandle;
    public virtual void SetFocus()
    {
      Borland.Vcl.Forms.TCustomForm f = ParentForm();
      if (f != null) f.FocusControl(this);
      else Unit.FocusWindow(this);
    }
    public void SelectFirst() { List<TWinControl> l = new List<TWinControl>(); GetTabOrderList(l); foreach (TWinControl w in l) if (w.TabStop && w.CanFocus()) { w.SetFocus(); return; } }
    public virtual TWinControl FindNextControl(TWinControl CurControl, bool GoForward, bool CheckTabStop, bool CheckParent)
    {
      List<TWinControl> l = new List<TWinControl>();
      GetTabOrderList(l);
      if (l.Count == 0) return null;
      int i = l.IndexOf(CurControl);
      for (int n = 0; n < l.Count; n++)
      {
        i = GoForward ? (i + 1) % l.Count : (i <= 0 ? l.Count - 1 : i - 1);
        TWinControl w = l[i];
        if ((!CheckTabStop || w.TabStop) && (!CheckParent || w.FParent == this) && w.CanFocus()) return w;
      }
      return null;
    }
    public void SelectNext(TWinControl CurControl, bool GoForward, bool CheckTabStop)
    {
      TWinControl w = FindNextControl(CurControl, GoForward, CheckTabStop, false);
      w?.SetFocus();
    }

    [MessageMethod(M.WM_SETFOCUS)]
    protected internal virtual void WMSetFocus(ref TWMSetFocus Message) { }
    [MessageMethod(M.WM_KILLFOCUS)]
    protected internal virtual void WMKillFocus(ref TWMKillFocus Message) { }
    [MessageMethod(M.CM_ENTER)]
    protected internal virtual void CMEnter(ref TWMNoParams Message) => DoEnter();
    [MessageMethod(M.CM_EXIT)]
    protected internal virtual void CMExit(ref TWMNoParams Message) => DoExit();
    protected internal virtual void DoEnter() => OnEnter?.Invoke(this);
    protected internal virtual void DoExit() => OnExit?.Invoke(this);

    [MessageMethod(M.WM_SIZE)]
    protected internal virtual void WMSize(ref TWMSize Message)
    {
      Resize();
    }
    [MessageMethod(M.WM_WINDOWPOSCHANGED)]
    protected internal virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message) { }
    [MessageMethod(M.WM_WINDOWPOSCHANGING)]
    protected internal virtual void WMWindowPosChanging(ref TWMWindowPosMsg Message) { }
    [MessageMethod(M.WM_PAINT)]
    protected internal virtual void WMPaint(ref TWMPaint Message) => PaintHandler(ref Message);
    [MessageMethod(M.WM_ERASEBKGND)]
    protected internal virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message) { Message.Result = 1; }
    internal virtual void PaintHandler(ref TWMPaint Message) => PaintWindow((int)Message.DC);
    [MessageMethod(M.WM_GETDLGCODE)]
    protected internal virtual void WMGetDlgCode(ref TWMNoParams Message) { }
    [MessageMethod(M.WM_COMMAND)]
    protected internal virtual void WMCommand(ref TWMCommand Message) { }
    [MessageMethod(M.WM_TIMER)]
    protected internal virtual void WMTimer(ref TWMTimer Message) { }
    [MessageMethod(M.WM_HSCROLL)]
    protected internal virtual void WMHScroll(ref TWMScroll Message) { }
    [MessageMethod(M.WM_VSCROLL)]
    protected internal virtual void WMVScroll(ref TWMScroll Message) { }

    // ---- keyboard ----
    /// <summary>A key before it reaches the control: menu shortcuts, then dialog keys.</summary>
    [MessageMethod(M.CN_KEYDOWN)]
    protected internal virtual void CNKeyDown(ref TWMKey Message)
    {
      Message.Result = 1;
      if (IsMenuKey(Message)) return;
      if ((ComponentState & TComponentState.csDesigning) == 0)
      {
        if (GetParentChildKey(Message)) return;
        int mask = 0;
        switch (Message.CharCode)
        {
          case Windows.Unit.VK_TAB: mask = 2; break;
          case Windows.Unit.VK_LEFT: case Windows.Unit.VK_RIGHT: case Windows.Unit.VK_UP: case Windows.Unit.VK_DOWN: mask = 1; break;
          case Windows.Unit.VK_RETURN: case Windows.Unit.VK_EXECUTE: case Windows.Unit.VK_ESCAPE: case Windows.Unit.VK_CANCEL: mask = 4; break;
        }
        if (mask != 0 && (Perform(M.CM_WANTSPECIALKEY, Message.CharCode, Message.KeyData) == 0)
            && (Perform(M.WM_GETDLGCODE, 0, 0) & mask) == 0
            && GetParentForm(this) is TWinControl form && form.Perform(M.CM_DIALOGKEY, Message.CharCode, Message.KeyData) != 0)
          return;
      }
      Message.Result = 0;
    }
    [MessageMethod(M.CN_CHAR)]
    protected internal virtual void CNChar(ref TWMKey Message)
    {
      // Result is 0 on every path, and no CM_DIALOGCHAR goes to the form. VCL's CNChar offers the
      // character to the parent form as CM_DIALOGCHAR unless WM_GETDLGCODE reports DLGC_WANTCHARS,
      // and answers 1 when the form takes it.
      if (Message.CharCode < 32 && !"\r\t\b\x1B".Contains((char)Message.CharCode)) { Message.Result = 0; return; }
      Message.Result = 0;
    }
    bool GetParentChildKey(TWMKey Message)
    {
      for (TWinControl p = FParent; p != null; p = p.FParent)
        if (p.Perform(M.CM_CHILDKEY, Message.CharCode, 0) != 0) return true;
      return false;
    }
    static TControl GetParentForm(TControl c) => c.ParentForm();
    bool IsMenuKey(TWMKey Message)
    {
      if (IsDesigning) return false;
      for (TControl c = this; c != null; c = c.FParent)
        if (c.FPopupMenu != null && c.FPopupMenu.IsShortCut(Message)) return true;
      Borland.Vcl.Forms.TCustomForm f = ParentForm();
      return f != null && f.IsShortCut(Message);
    }

    [MessageMethod(M.WM_KEYDOWN)]
    protected internal virtual void WMKeyDown(ref TWMKey Message)
    {
      DoKeyDown(Message);
    }
    [MessageMethod(M.WM_SYSKEYDOWN)]
    protected internal virtual void WMSysKeyDown(ref TWMKey Message) => DoKeyDown(Message);
    [MessageMethod(M.WM_KEYUP)]
    protected internal virtual void WMKeyUp(ref TWMKey Message) => DoKeyUp(Message);
    [MessageMethod(M.WM_SYSKEYUP)]
    protected internal virtual void WMSysKeyUp(ref TWMKey Message) => DoKeyUp(Message);
    [MessageMethod(M.WM_CHAR)]
    protected internal virtual void WMChar(ref TWMKey Message)
    {
      DoKeyPress(Message);
    }

    internal bool DoKeyDown(TWMKey Message) => DoKey(Message, true);
    internal bool DoKeyUp(TWMKey Message) => DoKey(Message, false);
    /// <summary>A key going down or up: the parent form's key preview first, then the control's own
    /// handler unless it has no standard events; true when one of them took the key.</summary>
    bool DoKey(TWMKey Message, bool Down)
    {
      Borland.Vcl.Forms.TCustomForm f = ParentForm();
      if (f != null && f != this && f.KeyPreview && f.HandleKey(new TWMKey(Message), Down)) return true;
      return (FControlStyle & TControlStyle.csNoStdEvents) == 0 && HandleKey(Message, Down);
    }
    internal bool DoKeyPress(TWMKey Message)
    {
      Borland.Vcl.Forms.TCustomForm f = ParentForm();
      if (f != null && f != this && f.KeyPreview && f.HandleKeyPress(new TWMKey(Message))) return true;
      return (FControlStyle & TControlStyle.csNoStdEvents) == 0 && HandleKeyPress(Message);
    }
    /// <summary>The control's own KeyDown or KeyUp for the message's key; true when it cleared the key.</summary>
    internal bool HandleKey(TWMKey Message, bool Down)
    {
      ushort key = Message.CharCode;
      TShiftState shift = Unit.KeyDataToShiftState(Message.KeyData);
      if (Down) KeyDown(ref key, shift); else KeyUp(ref key, shift);
      Message.CharCode = key;
      return key == 0;
    }
    /// <summary>The control's own KeyPress for the message's character; true when it cleared it.</summary>
    internal bool HandleKeyPress(TWMKey Message)
    {
      char ch = (char)Message.CharCode;
      KeyPress(ref ch);
      Message.CharCode = ch;
      return ch == '\0';
    }
    protected internal virtual void KeyDown(ref ushort Key, TShiftState Shift) => OnKeyDown?.Invoke(this, ref Key, Shift);
    protected internal virtual void KeyUp(ref ushort Key, TShiftState Shift) => OnKeyUp?.Invoke(this, ref Key, Shift);
    protected internal virtual void KeyPress(ref char Key) => OnKeyPress?.Invoke(this, ref Key);

    /// <summary>Messages no handler took: typing into a plain control changes nothing, text messages read and write the text.</summary>
    public override void DefaultHandler(ref object Message)
    {
      if (Message is TMessage m)
        switch (m.Msg)
        {
          case M.WM_GETDLGCODE: m.Result = 0; return;
          case M.WM_SETFOCUS:
          case M.WM_KILLFOCUS:
            return;
        }
      base.DefaultHandler(ref Message);
    }
  }

  /// <summary>A windowed control that paints itself on its own canvas.</summary>
  public partial class TCustomControl : TWinControl
  {
    internal TCanvas FCanvas;

    public TCustomControl() : this(null) { }
    public TCustomControl(Component AOwner) : base(AOwner)
    {
      FCanvas = new TControlCanvas(this);
    }
    public TCanvas Canvas => FCanvas;
    protected internal virtual void Paint() { }
    internal override void PaintHandler(ref TWMPaint Message) => PaintOn(FCanvas, Paint);
    protected internal override void PaintWindow(int DC) => Paint();
  }

  /// <summary>A control without a window that paints on its parent's surface, recorded on its own canvas.</summary>
  public partial class TGraphicControl : TControl
  {
    internal TCanvas FCanvas;

    public TGraphicControl() : this(null) { }
    public TGraphicControl(Component AOwner) : base(AOwner)
    {
      FCanvas = new TControlCanvas(this);
    }
    public TCanvas Canvas => FCanvas;
    protected internal virtual void Paint() { }
    [MessageMethod(M.WM_PAINT)]
    protected internal virtual void WMPaint(ref TWMPaint Message) => PaintOn(FCanvas, Paint);
    public override void Update() { if (FInvalid && FVisible) { FInvalid = false; Perform(M.WM_PAINT, 0, 0); } }
  }

  /// <summary>The canvas of a control: it draws in the control's client coordinates.</summary>
  public partial class TControlCanvas : TCanvas
  {
    public TControlCanvas() { }
    public TControlCanvas(TControl AControl) { Control = AControl; }
    public TControl Control { get; set; }
  }

  /// <summary>A hint window: shows one text at a rectangle.</summary>
  public partial class THintWindow : TCustomControl
  {
    public THintWindow() : this(null) { }
    public THintWindow(Component AOwner) : base(AOwner)
    {
      FVisible = false;
      FColor = TColor.clInfoBk;
    }
    public virtual TRect CalcHintRect(int MaxWidth, string AHint, object AData)
    {
      string[] lines = (AHint ?? "").Replace("\r\n", "\n").Split('\n');
      int w = 0;
      foreach (string l in lines) w = System.Math.Max(w, Canvas.TextWidth(l));
      if (MaxWidth > 0 && w > MaxWidth) w = MaxWidth;
      return new TRect(0, 0, w + 6, lines.Length * Canvas.TextHeight("W") + 4);
    }
    public virtual void ActivateHint(TRect Rect, string AHint)
    {
      Caption = AHint;
      BoundsRect = Rect;
      FVisible = true;
      HandleNeeded();
      Invalidate();
    }
    protected internal override void Paint()
    {
      Canvas.TextOut(2, 2, Caption);
    }
  }

  /// <summary>The control messages under the name some callers use.</summary>
  public partial class Msgs : Unit { }

  /// <summary>The unit's routines and state: capture, focus, the mouse.</summary>
  public partial class Unit
  {
    public const int CM_BASE = Borland.Vcl.Messages.Unit.CM_BASE;
    public const int CM_ACTIVATE = Borland.Vcl.Messages.Unit.CM_ACTIVATE;
    public const int CM_DEACTIVATE = Borland.Vcl.Messages.Unit.CM_DEACTIVATE;
    public const int CM_GOTFOCUS = Borland.Vcl.Messages.Unit.CM_GOTFOCUS;
    public const int CM_LOSTFOCUS = Borland.Vcl.Messages.Unit.CM_LOSTFOCUS;
    public const int CM_CANCELMODE = Borland.Vcl.Messages.Unit.CM_CANCELMODE;
    public const int CM_DIALOGKEY = Borland.Vcl.Messages.Unit.CM_DIALOGKEY;
    public const int CM_DIALOGCHAR = Borland.Vcl.Messages.Unit.CM_DIALOGCHAR;
    public const int CM_FOCUSCHANGED = Borland.Vcl.Messages.Unit.CM_FOCUSCHANGED;
    public const int CM_PARENTFONTCHANGED = Borland.Vcl.Messages.Unit.CM_PARENTFONTCHANGED;
    public const int CM_PARENTCOLORCHANGED = Borland.Vcl.Messages.Unit.CM_PARENTCOLORCHANGED;
    public const int CM_HITTEST = Borland.Vcl.Messages.Unit.CM_HITTEST;
    public const int CM_VISIBLECHANGED = Borland.Vcl.Messages.Unit.CM_VISIBLECHANGED;
    public const int CM_ENABLEDCHANGED = Borland.Vcl.Messages.Unit.CM_ENABLEDCHANGED;
    public const int CM_COLORCHANGED = Borland.Vcl.Messages.Unit.CM_COLORCHANGED;
    public const int CM_FONTCHANGED = Borland.Vcl.Messages.Unit.CM_FONTCHANGED;
    public const int CM_CURSORCHANGED = Borland.Vcl.Messages.Unit.CM_CURSORCHANGED;
    public const int CM_CTL3DCHANGED = Borland.Vcl.Messages.Unit.CM_CTL3DCHANGED;
    public const int CM_PARENTCTL3DCHANGED = Borland.Vcl.Messages.Unit.CM_PARENTCTL3DCHANGED;
    public const int CM_TEXTCHANGED = Borland.Vcl.Messages.Unit.CM_TEXTCHANGED;
    public const int CM_MOUSEENTER = Borland.Vcl.Messages.Unit.CM_MOUSEENTER;
    public const int CM_MOUSELEAVE = Borland.Vcl.Messages.Unit.CM_MOUSELEAVE;
    public const int CM_MENUCHANGED = Borland.Vcl.Messages.Unit.CM_MENUCHANGED;
    public const int CM_APPKEYDOWN = Borland.Vcl.Messages.Unit.CM_APPKEYDOWN;
    public const int CM_APPSYSCOMMAND = Borland.Vcl.Messages.Unit.CM_APPSYSCOMMAND;
    public const int CM_BUTTONPRESSED = Borland.Vcl.Messages.Unit.CM_BUTTONPRESSED;
    public const int CM_SHOWINGCHANGED = Borland.Vcl.Messages.Unit.CM_SHOWINGCHANGED;
    public const int CM_ENTER = Borland.Vcl.Messages.Unit.CM_ENTER;
    public const int CM_EXIT = Borland.Vcl.Messages.Unit.CM_EXIT;
    public const int CM_DESIGNHITTEST = Borland.Vcl.Messages.Unit.CM_DESIGNHITTEST;
    public const int CM_ICONCHANGED = Borland.Vcl.Messages.Unit.CM_ICONCHANGED;
    public const int CM_WANTSPECIALKEY = Borland.Vcl.Messages.Unit.CM_WANTSPECIALKEY;
    public const int CM_INVOKEHELP = Borland.Vcl.Messages.Unit.CM_INVOKEHELP;
    public const int CM_WINDOWHOOK = Borland.Vcl.Messages.Unit.CM_WINDOWHOOK;
    public const int CM_RELEASE = Borland.Vcl.Messages.Unit.CM_RELEASE;
    public const int CM_SHOWHINTCHANGED = Borland.Vcl.Messages.Unit.CM_SHOWHINTCHANGED;
    public const int CM_PARENTSHOWHINTCHANGED = Borland.Vcl.Messages.Unit.CM_PARENTSHOWHINTCHANGED;
    public const int CM_SYSCOLORCHANGE = Borland.Vcl.Messages.Unit.CM_SYSCOLORCHANGE;
    public const int CM_WININICHANGE = Borland.Vcl.Messages.Unit.CM_WININICHANGE;
    public const int CM_FONTCHANGE = Borland.Vcl.Messages.Unit.CM_FONTCHANGE;
    public const int CM_TIMECHANGE = Borland.Vcl.Messages.Unit.CM_TIMECHANGE;
    public const int CM_TABSTOPCHANGED = Borland.Vcl.Messages.Unit.CM_TABSTOPCHANGED;
    public const int CM_UIACTIVATE = Borland.Vcl.Messages.Unit.CM_UIACTIVATE;
    public const int CM_UIDEACTIVATE = Borland.Vcl.Messages.Unit.CM_UIDEACTIVATE;
    public const int CM_DOCWINDOWACTIVATE = Borland.Vcl.Messages.Unit.CM_DOCWINDOWACTIVATE;
    public const int CM_CONTROLLISTCHANGE = Borland.Vcl.Messages.Unit.CM_CONTROLLISTCHANGE;
    public const int CM_GETDATALINK = Borland.Vcl.Messages.Unit.CM_GETDATALINK;
    public const int CM_CHILDKEY = Borland.Vcl.Messages.Unit.CM_CHILDKEY;
    public const int CM_DRAG = Borland.Vcl.Messages.Unit.CM_DRAG;
    public const int CM_HINTSHOW = Borland.Vcl.Messages.Unit.CM_HINTSHOW;
    public const int CM_DIALOGHANDLE = Borland.Vcl.Messages.Unit.CM_DIALOGHANDLE;
    public const int CM_ISTOOLCONTROL = Borland.Vcl.Messages.Unit.CM_ISTOOLCONTROL;
    public const int CM_RECREATEWND = Borland.Vcl.Messages.Unit.CM_RECREATEWND;
    public const int CM_INVALIDATE = Borland.Vcl.Messages.Unit.CM_INVALIDATE;
    public const int CM_SYSFONTCHANGED = Borland.Vcl.Messages.Unit.CM_SYSFONTCHANGED;
    public const int CM_CONTROLCHANGE = Borland.Vcl.Messages.Unit.CM_CONTROLCHANGE;
    public const int CM_CHANGED = Borland.Vcl.Messages.Unit.CM_CHANGED;
    public const int CM_DOCKCLIENT = Borland.Vcl.Messages.Unit.CM_DOCKCLIENT;
    public const int CM_UNDOCKCLIENT = Borland.Vcl.Messages.Unit.CM_UNDOCKCLIENT;
    public const int CM_FLOAT = Borland.Vcl.Messages.Unit.CM_FLOAT;
    public const int CM_BORDERCHANGED = Borland.Vcl.Messages.Unit.CM_BORDERCHANGED;
    public const int CM_BIDIMODECHANGED = Borland.Vcl.Messages.Unit.CM_BIDIMODECHANGED;
    public const int CM_PARENTBIDIMODECHANGED = Borland.Vcl.Messages.Unit.CM_PARENTBIDIMODECHANGED;
    public const int CM_ALLCHILDRENFLIPPED = Borland.Vcl.Messages.Unit.CM_ALLCHILDRENFLIPPED;
    public const int CM_ACTIONUPDATE = Borland.Vcl.Messages.Unit.CM_ACTIONUPDATE;
    public const int CM_ACTIONEXECUTE = Borland.Vcl.Messages.Unit.CM_ACTIONEXECUTE;
    public const int CM_HINTSHOWPAUSE = Borland.Vcl.Messages.Unit.CM_HINTSHOWPAUSE;
    public const int CM_DOCKNOTIFICATION = Borland.Vcl.Messages.Unit.CM_DOCKNOTIFICATION;
    public const int CM_MOUSEWHEEL = Borland.Vcl.Messages.Unit.CM_MOUSEWHEEL;
    public const int CM_ISSHORTCUT = Borland.Vcl.Messages.Unit.CM_ISSHORTCUT;
    public const int CN_BASE = Borland.Vcl.Messages.Unit.CN_BASE;
    public const int CN_COMMAND = Borland.Vcl.Messages.Unit.CN_COMMAND;
    public const int CN_KEYDOWN = Borland.Vcl.Messages.Unit.CN_KEYDOWN;
    public const int CN_KEYUP = Borland.Vcl.Messages.Unit.CN_KEYUP;
    public const int CN_CHAR = Borland.Vcl.Messages.Unit.CN_CHAR;
    public const int CN_SYSKEYDOWN = Borland.Vcl.Messages.Unit.CN_SYSKEYDOWN;
    public const int CN_SYSCHAR = Borland.Vcl.Messages.Unit.CN_SYSCHAR;
    public const int CN_HSCROLL = Borland.Vcl.Messages.Unit.CN_HSCROLL;
    public const int CN_VSCROLL = Borland.Vcl.Messages.Unit.CN_VSCROLL;

    public const TCursor crDefault = TCursor.crDefault, crNone = TCursor.crNone, crArrow = TCursor.crArrow, crCross = TCursor.crCross,
      crIBeam = TCursor.crIBeam, crSize = TCursor.crSize, crSizeNESW = TCursor.crSizeNESW, crSizeNS = TCursor.crSizeNS,
      crSizeNWSE = TCursor.crSizeNWSE, crSizeWE = TCursor.crSizeWE, crUpArrow = TCursor.crUpArrow, crHourGlass = TCursor.crHourGlass,
      crDrag = TCursor.crDrag, crNoDrop = TCursor.crNoDrop, crHSplit = TCursor.crHSplit, crVSplit = TCursor.crVSplit,
      crMultiDrag = TCursor.crMultiDrag, crSQLWait = TCursor.crSQLWait, crNo = TCursor.crNo, crAppStart = TCursor.crAppStart,
      crHelp = TCursor.crHelp, crHandPoint = TCursor.crHandPoint, crSizeAll = TCursor.crSizeAll;
    /// <summary>Edit styles of the alignments (left, right, centre), left-to-right and right-to-left.</summary>
    public static readonly uint[,] AlignStyle = { { 0, 2, 1 }, { 2, 0, 1 } };
    /// <summary>Right-to-left reading swaps left and right alignment.</summary>
    public static void ChangeBiDiModeAlignment(ref TAlignment Alignment)
    {
      if (Alignment == TAlignment.taLeftJustify) Alignment = TAlignment.taRightJustify;
      else if (Alignment == TAlignment.taRightJustify) Alignment = TAlignment.taLeftJustify;
    }
    public const int mrNone = 0, mrOk = 1, mrCancel = 2, mrAbort = 3, mrRetry = 4, mrIgnore = 5, mrYes = 6, mrNo = 7, mrAll = 8, mrNoToAll = 9, mrYesToAll = 10;
    public static readonly TMouse Mouse = new TMouse();
    public static bool NewStyleControls = true;
    internal static TControl CaptureControl;
    internal static TWinControl FFocusedControl;

    static readonly System.Collections.Concurrent.ConcurrentDictionary<(Type, int), System.Reflection.MethodInfo> FMessageMethods =
      new System.Collections.Concurrent.ConcurrentDictionary<(Type, int), System.Reflection.MethodInfo>();
    /// <summary>The method of the type (or of the nearest base) marked with the message number, found once.</summary>
    internal static System.Reflection.MethodInfo MessageMethod(Type T, int Msg) => FMessageMethods.GetOrAdd((T, Msg), key =>
    {
      const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
        System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
      for (Type t = key.Item1; t != null; t = t.BaseType)
        foreach (System.Reflection.MethodInfo m in t.GetMethods(all))
        {
          if (m.GetParameters().Length != 1) continue;
          foreach (object a in m.GetCustomAttributes(typeof(MessageMethodAttribute), false))
            if (((MessageMethodAttribute)a).Message == key.Item2) return m;
        }
      return null;
    });


    public static TWinControl FindControl(uint Handle) => THandles.Find(Handle);

    /// <summary>Moves the focus: the old control hears CM_EXIT and WM_KILLFOCUS, the new one WM_SETFOCUS and CM_ENTER;
    /// the containers (not forms) that the focus leaves hear CM_EXIT after it, those it comes into CM_ENTER before it.</summary>
    internal static void FocusWindow(TWinControl Control)
    {
      TWinControl old = FindControl(Windows.Unit.FFocus);
      if (old == Control && Control != null && Control.HandleAllocated()) return;
      uint newHandle = Control == null ? 0 : Control.Handle;
      if (old != null)
      {
        old.Perform(M.CM_EXIT, 0, 0);
        for (TWinControl p = old.Parent; p != null && !(p is Forms.TCustomForm) && !(Control != null && p.ContainsControl(Control)); p = p.Parent)
          p.Perform(M.CM_EXIT, 0, 0);
        Windows.Unit.FFocus = 0;
        old.Perform(M.WM_KILLFOCUS, (int)newHandle, 0);
      }
      Windows.Unit.FFocus = newHandle;
      FFocusedControl = Control;
      if (Control != null)
      {
        Control.Perform(M.WM_SETFOCUS, (int)(old?.FHandle ?? 0), 0);
        List<TWinControl> entered = new List<TWinControl>();
        for (TWinControl p = Control.Parent; p != null && !(p is Forms.TCustomForm) && !(old != null && p.ContainsControl(old)); p = p.Parent)
          entered.Insert(0, p);
        foreach (TWinControl p in entered) p.Perform(M.CM_ENTER, 0, 0);
        Control.Perform(M.CM_ENTER, 0, 0);
      }
    }

    public static TShiftState KeysToShiftState(int Keys)
    {
      TShiftState s = 0;
      if ((Keys & 4) != 0) s |= TShiftState.ssShift;
      if ((Keys & 8) != 0) s |= TShiftState.ssCtrl;
      if ((Keys & 1) != 0) s |= TShiftState.ssLeft;
      if ((Keys & 2) != 0) s |= TShiftState.ssRight;
      if ((Keys & 16) != 0) s |= TShiftState.ssMiddle;
      if (Windows.Unit.GetKeyState(Windows.Unit.VK_MENU) < 0) s |= TShiftState.ssAlt;
      return s;
    }
    /// <summary>The modifiers as the keyboard state holds them.</summary>
    public static TShiftState KeyDataToShiftState(int KeyData)
    {
      TShiftState s = 0;
      if (Windows.Unit.GetKeyState(Windows.Unit.VK_SHIFT) < 0) s |= TShiftState.ssShift;
      if (Windows.Unit.GetKeyState(Windows.Unit.VK_CONTROL) < 0) s |= TShiftState.ssCtrl;
      if (Windows.Unit.GetKeyState(Windows.Unit.VK_MENU) < 0) s |= TShiftState.ssAlt;
      return s;
    }
  }

}
