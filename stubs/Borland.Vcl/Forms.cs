// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Forms unit (forms, frames, the screen),
// headless and written from the callers. The application object and its input loop are in Application.cs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Menus;
using Borland.Vcl.Messages;
using Msgs = Borland.Vcl.Messages.Msgs;
using Borland.Vcl.Types;

namespace Borland.Vcl.Forms
{
  public enum TBorderStyle { bsNone, bsSingle }
  /// <summary>Options of the constructor that makes a form without streaming its layout.</summary>
  [Flags] public enum FormCreateOptions { }
  public enum TFormBorderStyle { bsNone, bsSingle, bsSizeable, bsDialog, bsToolWindow, bsSizeToolWin }
  public enum TPosition { poDesigned, poDefault, poDefaultPosOnly, poDefaultSizeOnly, poScreenCenter, poDesktopCenter, poMainFormCenter, poOwnerFormCenter }
  public enum TCloseAction { caNone, caHide, caFree, caMinimize }
  [Flags] public enum TBorderIcons { biSystemMenu = 1, biMinimize = 2, biMaximize = 4, biHelp = 8 }
  public enum TScrollBarKind { sbHorizontal, sbVertical }
  [Flags] public enum TFormState { fsCreating = 1, fsVisible = 2, fsShowing = 4, fsModal = 8, fsCreatedMDIChild = 16, fsActivated = 32 }

  public delegate void TCloseEvent(object Sender, ref TCloseAction Action);
  public delegate void TCloseQueryEvent(object Sender, ref bool CanClose);
  public delegate void TShortCutEvent(ref TWMKey Msg, ref bool Handled);
  public delegate void TExceptionEvent(object Sender, Exception E);
  public delegate void TIdleEvent(object Sender, ref bool Done);

  public partial class EOutOfResources : Exception { public EOutOfResources(string Msg) : base(Msg) { } }

  /// <summary>A scroll bar of a scrolling control; position and range are kept.</summary>
  public partial class TControlScrollBar : TPersistent
  {
    public TControlScrollBar() { }
    public int Position { get; set; }
    public int Range { get; set; }
    public int Increment { get; set; } = 8;
    public bool Visible { get; set; } = true;
    public bool Tracking { get; set; }
    public TScrollBarKind Kind { get; set; }
  }

  public partial class TScrollingWinControl : TWinControl
  {
    public TScrollingWinControl() : this(null) { }
    public TScrollingWinControl(Component AOwner) : base(AOwner)
    {
      HorzScrollBar = new TControlScrollBar { Kind = TScrollBarKind.sbHorizontal };
      VertScrollBar = new TControlScrollBar { Kind = TScrollBarKind.sbVertical };
    }
    public TControlScrollBar HorzScrollBar { get; }
    public TControlScrollBar VertScrollBar { get; }
  }

  /// <summary>A form: a top-level control that owns its components, has an active control and may be shown modally.</summary>
  public partial class TCustomForm : TScrollingWinControl
  {
    internal TWinControl FActiveControl;
    internal TModalResult FModalResult;
    internal TFormState FFormState;
    internal TMainMenu FMenu;
    internal TFormBorderStyle FBorderStyle = TFormBorderStyle.bsSizeable;

    /// <summary>The class reference of forms: creates one for an owner, with or without its layout.</summary>
    public partial class CustomFormClass : ControlClass
    {
      public static new CustomFormClass instance = new CustomFormClass();
      public CustomFormClass() { FInstanceTypeHandle = typeof(TCustomForm).TypeHandle; FClassParent = ControlClass.instance; }
      public virtual object CreateInstance(Component AOwner, int Dummy, FormCreateOptions b) =>
        Activator.CreateInstance(InstanceType, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { AOwner, Dummy, b }, null);
    }

    public TCustomForm() : this(null) { }
    public TCustomForm(Component AOwner) : this(AOwner, 0) { InitializeForm(); }
    /// <summary>A form made without streaming its layout in.</summary>
    public TCustomForm(Component AOwner, int Dummy, FormCreateOptions b = 0) : base(AOwner)
    {
      FVisible = false;
      FControlStyle |= TControlStyle.csAcceptsControls;
      FWidth = 320; FHeight = 240;
      Unit.Screen.AddForm(this);
    }

    /// <summary>The constructor's part: the form's layout is streamed in from its resource, then it is set going.</summary>
    internal void InitializeForm()
    {
      FFormState |= TFormState.fsCreating;
      try
      {
        if (GetType() != typeof(TForm) && GetType() != typeof(TCustomForm))
          if (!Unit.InitResource(this, typeof(TCustomForm)))
            throw new EResNotFound("Resource " + GetType().Name + " not found");
        DoCreate();
      }
      finally { FFormState &= ~TFormState.fsCreating; }
      if ((FFormState & TFormState.fsVisible) != 0)
      {
        FFormState &= ~TFormState.fsVisible;
        Visible = true;
      }
    }

    public TNotifyEvent OnCreate { get; set; }
    public TNotifyEvent OnDestroy { get; set; }
    public TNotifyEvent OnShow { get; set; }
    public TNotifyEvent OnHide { get; set; }
    public TNotifyEvent OnActivate { get; set; }
    public TNotifyEvent OnDeactivate { get; set; }
    public TNotifyEvent OnPaint { get; set; }
    public TCloseEvent OnClose { get; set; }
    public TCloseQueryEvent OnCloseQuery { get; set; }
    public TShortCutEvent OnShortCut { get; set; }

    public bool KeyPreview { get; set; }
    public TPosition Position { get; set; }
    public TFormBorderStyle BorderStyle { get => FBorderStyle; set => FBorderStyle = value; }
    public int PixelsPerInch { get; set; } = 96;
    public bool OldCreateOrder { get; set; }
    public int TextHeight { get; set; } = 13;
    public TMainMenu Menu { get => FMenu; set { FMenu = value; if (value != null) TComponentHelper.FreeNotification(value, this); } }
    public TModalResult ModalResult { get => FModalResult; set => FModalResult = value; }
    public bool Active => Unit.Screen.ActiveForm == this;
    public TWinControl ActiveControl
    {
      get => FActiveControl;
      set
      {
        if (FActiveControl == value) return;
        if (value != null && (value == this || value.ParentForm() != this)) throw new EInvalidOperation("Cannot focus a disabled or invisible window");
        if (value != null && Visible && value.CanFocus()) { FocusControl(value); return; }
        FActiveControl = value;
      }
    }
    public TCanvas Canvas { get; } = new TCanvas();
    public string get_Caption() => Caption;
    public void set_Caption(string Value) => Caption = Value;

    protected internal virtual void DoCreate() => OnCreate?.Invoke(this);
    protected internal virtual void DoDestroy() => OnDestroy?.Invoke(this);
    protected internal virtual void DoShow() => OnShow?.Invoke(this);
    protected internal virtual void DoHide() => OnHide?.Invoke(this);
    protected internal virtual void Activate() => OnActivate?.Invoke(this);
    protected internal virtual void Deactivate() => OnDeactivate?.Invoke(this);

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        if (AComponent == FMenu) FMenu = null;
        if (AComponent == FActiveControl) FActiveControl = null;
      }
    }

    protected internal override void SetVisible(bool Value)
    {
      // while the layout streams in, a visible form is only marked; it shows once it is created
      if ((ComponentState & TComponentState.csLoading) != 0 || (FFormState & TFormState.fsCreating) != 0)
      {
        if (Value) FFormState |= TFormState.fsVisible; else FFormState &= ~TFormState.fsVisible;
        return;
      }
      if (FVisible == Value) return;
      if (Value)
      {
        base.SetVisible(true);
        HandleNeeded();
        DoShow();
        Unit.Screen.SetActiveForm(this);
        if (FActiveControl == null || !FActiveControl.CanFocus()) SelectFirst();
        else FocusControl(FActiveControl);
        Update();
      }
      else
      {
        DoHide();
        base.SetVisible(false);
        Unit.Screen.FormHidden(this);
      }
    }
    public new void Show() { Visible = true; BringToFront(); }
    public new void BringToFront() => Unit.Screen.SetActiveForm(this);
    /// <summary>
    /// Here the form is added to the application's FReleased list. The VCL's Release instead posts
    /// CM_RELEASE to the form, which frees it once the messages already queued are handled.
    /// </summary>
    public void Release() => Unit.Application.FReleased.Add(this);

    /// <summary>Makes the control the form's active one; it gets the keyboard when the form is the active form.</summary>
    public virtual void FocusControl(TWinControl Control)
    {
      FActiveControl = Control;
      if (Control != null && Visible && Control.CanFocus() && (Unit.Screen.ActiveForm == this || Unit.Screen.ActiveForm == null))
        Borland.Vcl.Controls.Unit.FocusWindow(Control);
    }
    internal void ControlRemoving(TWinControl AControl)
    {
      if (FActiveControl != null && (FActiveControl == AControl || AControl.ContainsControl(FActiveControl))) FActiveControl = null;
    }

    /// <summary>Whether the key is a shortcut of the form's menu or of one of its action lists; if so it is run.</summary>
    public virtual bool IsShortCut(TWMKey Message)
    {
      bool handled = false;
      TWMKey m = Message;
      OnShortCut?.Invoke(ref m, ref handled);
      if (handled) return true;
      if (FMenu != null && FMenu.IsShortCut(Message)) return true;
      TShortCut sc = Borland.Vcl.Menus.Unit.ShortCutFromMessage(Message);
      for (int i = 0; i < ComponentCount; i++)
        if (get_Components(i) is Borland.Vcl.ActnList.TCustomActionList al && al.IsShortCut(sc)) return true;
      return false;
    }

    public bool CloseQuery()
    {
      bool canClose = true;
      OnCloseQuery?.Invoke(this, ref canClose);
      return canClose;
    }
    /// <summary>A modal form closes by taking mrCancel (its modal loop then asks OnCloseQuery and OnClose);
    /// another form asks them now, and the main form's closing ends the application.</summary>
    public void Close()
    {
      if ((FFormState & TFormState.fsModal) != 0) { FModalResult = TModalResult.mrCancel; return; }
      if (!CloseQuery()) return;
      // Here the main form starts at caFree. The VCL starts each form that is not an MDI child at
      // caHide, so an OnClose handler on the main form sees a different starting action here.
      TCloseAction action = (FFormState & TFormState.fsModal) != 0 ? TCloseAction.caHide : (this == Unit.Application.MainForm ? TCloseAction.caFree : TCloseAction.caHide);
      DoClose(ref action);
      if (action == TCloseAction.caNone) return;
      if ((FFormState & TFormState.fsModal) != 0) { if (FModalResult == TModalResult.mrNone) FModalResult = TModalResult.mrCancel; return; }
      if (this == Unit.Application.MainForm) { Unit.Application.Terminate(); Hide(); return; }
      // Here caMinimize falls through to Hide, where the VCL minimizes the form instead; only
      // caFree releases it.
      if (action == TCloseAction.caFree) Release();
      else Hide();
    }
    protected internal virtual void DoClose(ref TCloseAction Action) => OnClose?.Invoke(this, ref Action);

    /// <summary>Shows the form and reads the user's input until its ModalResult is set; no input left answers mrCancel.</summary>
    public virtual int ShowModal()
    {
      // No check is made here that the form is hidden, enabled and not already modal. The VCL's
      // ShowModal raises EInvalidOperation in each of those cases.
      Unit.Screen.FModalForms.Add(this);
      TCustomForm prevActive = Unit.Screen.ActiveForm;
      FModalResult = TModalResult.mrNone;
      FFormState |= TFormState.fsModal;
      try
      {
        Show();
        Unit.Application.ModalLoop(this);
        return (int)FModalResult;
      }
      finally
      {
        FFormState &= ~TFormState.fsModal;
        Unit.Screen.FModalForms.Remove(this);
        Hide();
        if (prevActive != null && prevActive != this && prevActive.Visible) Unit.Screen.SetActiveForm(prevActive);
      }
    }

    [MessageMethod(Msgs.CM_DIALOGKEY)]
    protected internal virtual void CMDialogKey(ref TWMKey Message)
    {
      // Only Tab, Return and Escape are handled here. The VCL's form also moves focus among the
      // active control's siblings with the arrow keys.
      switch (Message.CharCode)
      {
        case Windows.Unit.VK_TAB:
          if (FActiveControl != null)
          {
            SelectNext(FActiveControl, Borland.Vcl.Controls.Unit.KeyDataToShiftState(0).HasFlag(TShiftState.ssShift) == false, true);
            Message.Result = 1;
            return;
          }
          break;
        case Windows.Unit.VK_RETURN:
        case Windows.Unit.VK_ESCAPE:
          foreach (TControl c in AllControls(this))
            if (c.Perform(Msgs.CM_DIALOGKEY, Message.CharCode, Message.KeyData) != 0) { Message.Result = 1; return; }
          break;
      }
    }
    internal static IEnumerable<TControl> AllControls(TWinControl Root)
    {
      foreach (TControl c in Root.FControls.ToArray())
      {
        yield return c;
        if (c is TWinControl w) foreach (TControl d in AllControls(w)) yield return d;
      }
    }

    internal override void ShowControl(TControl AControl) { }

    /// <summary>The components a form writes: those it owns that have no other parent, then its controls.</summary>
    protected internal override void GetChildren(TGetChildProc Proc, Component Root)
    {
      for (int i = 0; i < ComponentCount; i++)
      {
        Component c = get_Components(i);
        if (c is TControl || c is TMenuItem || (c is Borland.Vcl.ActnList.TContainedAction a && a.ActionList != null)) continue;
        Proc(c);
      }
      base.GetChildren(Proc, Root);
    }

    /// <summary>Lets the actions of the form's action lists and menus update (as the application does when idle).</summary>
    public void UpdateActions()
    {
      for (int i = 0; i < ComponentCount; i++)
        if (get_Components(i) is Borland.Vcl.ActnList.TCustomActionList al) al.UpdateActions();
      if (FMenu != null) foreach (TMenuItem mi in TMenu.AllItems(FMenu.Items)) mi.InitiateAction();
    }
    protected internal virtual void Paint() { OnPaint?.Invoke(this); }
    internal override void PaintHandler(ref TWMPaint Message)
    {
      Canvas.BeginPaint(ClientRect);
      try { Paint(); }
      finally { Canvas.EndPaint(); }
    }

    public override void Destroy()
    {
      if ((ComponentState & TComponentState.csDestroying) == 0)
      {
        try { DoDestroy(); } catch (Exception e) { Unit.Application.HandleException(this, e); }
      }
      Unit.Screen.RemoveForm(this);
      Unit.Screen.FModalForms.Remove(this);
      base.Destroy();
    }
  }

  public partial class TForm : TCustomForm
  {
    public partial class FormClass : CustomFormClass
    {
      public static new FormClass instance = new FormClass();
      public FormClass() { FInstanceTypeHandle = typeof(TForm).TypeHandle; FClassParent = CustomFormClass.instance; }
    }

    public TForm() : this(null) { }
    public TForm(Component AOwner) : base(AOwner, 0) { InitializeForm(); }
    public TForm(Component AOwner, int Dummy, FormCreateOptions b = 0) : base(AOwner, Dummy, b) { }
  }

  /// <summary>A frame: a container of controls that streams its layout in as a form does.</summary>
  public partial class TCustomFrame : TScrollingWinControl
  {
    public TCustomFrame() : this(null) { }
    public TCustomFrame(Component AOwner) : base(AOwner)
    {
      FControlStyle |= TControlStyle.csAcceptsControls;
      FWidth = 320; FHeight = 240;
      // A missing layout resource is ignored here. The VCL's frame raises EResNotFound for it, as
      // a form does.
      if (GetType() != typeof(TFrame) && GetType() != typeof(TCustomFrame))
        Unit.InitResource(this, typeof(TCustomFrame));
    }
  }
  /// <summary>A container of non-visual components that streams its layout in as a form does.</summary>
  public partial class TDataModule : Component, IComponentEvents
  {
    public TDataModule() : this(null) { }
    public TDataModule(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      if (GetType() != typeof(TDataModule))
        if (!Unit.InitResource(this, typeof(TDataModule)))
          throw new EResNotFound("Resource " + GetType().Name + " not found");
      OnCreate?.Invoke(this);
    }
    public TDataModule(Component AOwner, int Dummy) { TComponentHelper.Create(this, AOwner); }
    public string Name { get => TComponentHelper.GetName(this); set => TComponentHelper.ChangeComponentName(this, value); }
    public Component Owner => TComponentHelper.get_Owner(this);
    public int ComponentCount => TComponentHelper.get_ComponentCount(this);
    public Component get_Components(int Index) => TComponentHelper.get_Components(this, Index);
    public Component FindComponent(string AName) => TComponentHelper.FindComponent(this, AName);
    public TNotifyEvent OnCreate { get; set; }
    public TNotifyEvent OnDestroy { get; set; }
    public bool OldCreateOrder { get; set; }

    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
    {
      for (int i = 0; i < ComponentCount; i++)
      {
        Component c = get_Components(i);
        if (!(c is TControl ctl && ctl.Parent != null) && !(c is Borland.Vcl.Menus.TMenuItem) && !(c is Borland.Vcl.ActnList.TContainedAction a && a.ActionList != null)) Proc(c);
      }
    }
    protected internal virtual void Notification(Component AComponent, TOperation Operation) => TComponentHelper.Notification(this, AComponent, Operation);
    protected internal virtual void Loaded() => TComponentHelper.Loaded(this);
    void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root) => GetChildren(Proc, Root);
    Component IComponentEvents.GetChildOwner() => this;
    void IComponentEvents.Loaded() => Loaded();
    void IComponentEvents.Notification(Component AComponent, TOperation Operation) => Notification(AComponent, Operation);
    protected override void Dispose(bool disposing)
    {
      if (disposing && (TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0) { try { OnDestroy?.Invoke(this); } catch { } }
      base.Dispose(disposing);
    }
  }

  public partial class TFrame : TCustomFrame
  {
    public TFrame() : this(null) { }
    public TFrame(Component AOwner) : base(AOwner) { }
  }


  /// <summary>The screen: the forms, the active form and control, the cursor.</summary>
  public partial class TScreen
  {
    internal readonly List<TCustomForm> FForms = new List<TCustomForm>();
    internal readonly List<TCustomForm> FModalForms = new List<TCustomForm>();
    internal TCustomForm FActiveForm;

    public TCursor Cursor { get; set; } = TCursor.crDefault;
    /// <summary>A cursor handle: the cursor's number, as no cursors are loaded.</summary>
    public uint get_Cursors(int Index) => (uint)(Index & 0xFFFF) | 0x10000;
    public IReadOnlyList<TCustomForm> Forms => FForms;
    public TCustomForm ActiveForm => FActiveForm;
    public TWinControl ActiveControl => FActiveForm?.FActiveControl;
    /// <summary>
    /// The screen size and the 96 dots per inch are fixed, settable values here. The VCL reads them
    /// from the display and exposes them as read-only properties.
    /// </summary>
    public int Width { get; set; } = 1024;
    public int Height { get; set; } = 768;
    public int PixelsPerInch { get; set; } = 96;
    public TNotifyEvent OnActiveFormChange { get; set; }


    internal void AddForm(TCustomForm Form) { if (!FForms.Contains(Form)) FForms.Add(Form); }
    internal void RemoveForm(TCustomForm Form)
    {
      FForms.Remove(Form);
      if (FActiveForm == Form) FActiveForm = null;
    }
    internal void SetActiveForm(TCustomForm Form)
    {
      if (FActiveForm == Form) return;
      TCustomForm old = FActiveForm;
      FActiveForm = Form;
      FForms.Remove(Form); FForms.Insert(0, Form);
      old?.Deactivate();
      if (Form != null && Form.Visible)
      {
        // the form's active control gets the keyboard back
        if (Form.FActiveControl != null && Form.FActiveControl.CanFocus()) Borland.Vcl.Controls.Unit.FocusWindow(Form.FActiveControl);
        else if (Form.HandleAllocated()) Borland.Vcl.Controls.Unit.FocusWindow(Form);
      }
      Form?.Activate();
      OnActiveFormChange?.Invoke(this);
    }
    internal void FormHidden(TCustomForm Form)
    {
      if (FActiveForm != Form) return;
      FActiveForm = null;
      foreach (TCustomForm f in FForms) if (f != Form && f.Visible) { SetActiveForm(f); break; }
    }
  }

  public partial class Unit
  {
    public static readonly TScreen Screen = new TScreen();
    public static readonly TApplication Application = new TApplication(null);

    public static TCustomForm GetParentForm(TControl Control)
    {
      while (Control.Parent != null) Control = Control.Parent;
      return Control as TCustomForm;
    }

    /// <summary>Streams a form's, frame's or data module's layout in: Borland.Vcl.Classes.Unit.InitInheritedComponent
    /// when the Classes unit has it, else the layout resource of each class from the one after RootAncestor
    /// down to the instance's own (a text or binary form resource named after the class) is read into it.
    /// Answers whether a layout was found.</summary>
    internal static bool InitResource(Component Instance, Type RootAncestor)
    {
      Type u = typeof(TPersistent).Assembly.GetType("Borland.Vcl.Classes.Unit");
      System.Reflection.MethodInfo m = null;
      if (u != null)
        foreach (System.Reflection.MethodInfo mi in u.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
          if (mi.Name == "InitInheritedComponent" && mi.GetParameters().Length == 2) { m = mi; break; }
      if (m != null)
      {
        object ancestor = m.GetParameters()[1].ParameterType == typeof(Type) ? RootAncestor : (object)new ClassReference(RootAncestor);
        try { object r = m.Invoke(null, new object[] { Instance, ancestor }); return !(r is bool b) || b; }
        catch (System.Reflection.TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
      }
      List<Type> chain = new List<Type>();
      for (Type t = Instance.GetType(); t != null && t != RootAncestor && t != typeof(TForm) && t != typeof(TFrame); t = t.BaseType) chain.Insert(0, t);
      bool found = false;
      foreach (Type t in chain)
      {
        TStream res;
        try { res = new TResourceStream(0, t.Name, "RT_RCDATA"); }
        catch (EResNotFound) { continue; }
        found = true;
        TStream bin = res;
        byte[] head = new byte[4];
        int n = res.Read(ref head, 0, 4);
        res.Position = 0;
        if (!(n == 4 && head[0] == (byte)'T' && head[1] == (byte)'P' && head[2] == (byte)'F' && head[3] == (byte)'0'))
        {
          bin = new TMemoryStream();
          Borland.Vcl.Classes.Unit.ObjectTextToBinary(res, bin);
          bin.Position = 0;
        }
        new TReader(bin).ReadRootComponent(Instance);
      }
      return found;
    }
  }
}
