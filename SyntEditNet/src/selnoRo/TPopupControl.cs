/*
 * Shows one window control as a floating, topmost popup over a parent window control. It hides the
 * popup again when the parent receives a click, focus loss, mouse wheel, Escape key or certain
 * other messages. Show positions and shows the popup and then subclasses both windows, swapping
 * their window procedures for thunks made in the constructor. ParentWndProc and PopupWndProc
 * receive the messages and pass them on to the saved originals. CloseUp writes those originals
 * back. Each path that changes or loses the parent or popup (the two setters, Notification, Show
 * and Dispose) calls it first, so the restore reaches the windows that were actually subclassed.
 * The remaining members forward the component protocol to library helpers.
 */
namespace selnoRo
{
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

  public partial class TPopupControl : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.Classes.IComponentEvents, Borland.Vcl.Classes.IPersistent
  {
    /// <summary>
    /// Window the popup is shown over. Both setters keep the popup's Parent equal to it.
    /// </summary>
    internal Borland.Vcl.Controls.TWinControl FParent;
    internal Borland.Vcl.Controls.TWinControl FPopup;
    /// <summary>
    /// Thunks from MakeObjectInstance that route window messages to ParentWndProc and PopupWndProc.
    /// They are made once in the constructor and freed in Dispose.
    /// </summary>
    internal Borland.Vcl.Windows.TFNWndProc FParentWndProc;
    internal Borland.Vcl.Windows.TFNWndProc FPopupWndProc;
    /// <summary>
    /// Original window procedures, read in Show and written back in CloseUp. They are meaningful
    /// only while FVisible is true.
    /// </summary>
    internal System.IntPtr _FParentWndProc;
    internal System.IntPtr _FPopupWndProc;
    /// <summary>
    /// Set just before Show subclasses the windows and cleared by CloseUp. While it is true,
    /// CloseUp assumes both windows are subclassed.
    /// </summary>
    internal bool FVisible;
    /// <summary>
    /// Guards Dispose so that a second call does nothing.
    /// </summary>
    protected internal bool Disposed_;
    /// <summary>
    /// Closing first restores the old parent's window procedure while FParent still points to it.
    /// After the swap, the new parent is watched for removal and an existing popup is moved under
    /// it. A null value leaves the popup without a parent.
    /// </summary>
    internal void SetParent([In]Borland.Vcl.Controls.TWinControl Value)
    {
      if (!object.Equals(FParent, Value))
      {
        CloseUp(false);
        FParent = Value;
        if (FParent != null)
          FParent.FreeNotification(this);
        if (FPopup != null)
          FPopup.Parent = FParent;
      }
    }

    /// <summary>
    /// Same order as SetParent: close while the old popup is still referenced, then adopt the new
    /// one and give it the current parent, which may be null.
    /// </summary>
    internal void SetPopup([In]Borland.Vcl.Controls.TWinControl Value)
    {
      if (!object.Equals(FPopup, Value))
      {
        CloseUp(false);
        FPopup = Value;
        if (FPopup != null)
        {
          FPopup.FreeNotification(this);
          FPopup.Parent = FParent;
        }
      }
    }

    /// <summary>
    /// The base component handling runs first. Then, on removal, an open popup is closed and the
    /// matching reference is cleared. Because this is an else-if, a component held in both fields
    /// clears only FPopup.
    /// </summary>
    protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation)
    {
      Borland.Vcl.Classes.TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation == Borland.Vcl.Classes.TOperation.opRemove)
      {
        // Closing must come before clearing, because CloseUp uses both FPopup.Handle and
        // FParent.Handle to restore the procedures.
        if (object.Equals(AComponent, FPopup) || object.Equals(AComponent, FParent))
          CloseUp(false);
        if (object.Equals(AComponent, FPopup))
          FPopup = null;
        else if (object.Equals(AComponent, FParent))
          FParent = null;
      }
    }

    void Borland.Vcl.Classes.IComponentEvents.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation)
    {
      Notification(AComponent, Operation);
    }

    /// <summary>
    /// Runs in place of the parent's window procedure while the popup is open, and its checks apply
    /// only when FVisible is true. In every case except Escape, the message is then passed on to
    /// the original procedure. This still works right after CloseUp, because _FParentWndProc keeps
    /// holding that original.
    /// </summary>
    protected internal virtual void ParentWndProc(ref Borland.Vcl.Messages.TMessage Message)
    {
      if (FVisible)
      {
        switch (Message.Msg)
        {
          case Borland.Vcl.Messages.Unit.WM_KILLFOCUS:
          case Borland.Vcl.Messages.Unit.WM_CANCELMODE:
          case Borland.Vcl.Messages.Unit.WM_NCLBUTTONDOWN:
          case Borland.Vcl.Messages.Unit.WM_NCRBUTTONDOWN:
          case Borland.Vcl.Messages.Unit.WM_NCMBUTTONDOWN:
          case Borland.Vcl.Messages.Unit.WM_LBUTTONDOWN:
          case Borland.Vcl.Messages.Unit.WM_RBUTTONDOWN:
          case Borland.Vcl.Messages.Unit.WM_MBUTTONDOWN:
          case Borland.Vcl.Messages.Unit.WM_MOUSEWHEEL:
            {
              CloseUp(false);
            }
            break;
          case Borland.Vcl.Messages.Unit.WM_KEYDOWN:
            {
              // Escape is consumed: after closing, the method returns without calling the original
              // procedure, so the parent never sees this key press and Message.Result is left as
              // it was.
              if (Message.WParam == Borland.Vcl.Windows.Unit.VK_ESCAPE)
              {
                CloseUp(false);
                return;
              }
            }
            break;
          // For message 0xB104 the popup stays open only if LParam is the handle of the parent or
          // of the popup itself; any other value closes it.
          case 0xB104:
            {
              if (!(Message.LParam == (int)FParent.Handle || Message.LParam == (int)FPopup.Handle))
                CloseUp(false);
            }
            break;
        }
      }
      // Forwards with the parent's handle, so the parent keeps its normal handling of every
      // message it is not made to swallow.
      Message.Result = Borland.Vcl.Windows.Unit.CallWindowProc(_FParentWndProc, FParent.Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
    }

    /// <summary>
    /// Pure pass-through to the popup's saved procedure. A subclass can override it to react to
    /// popup messages before forwarding them.
    /// </summary>
    protected internal virtual void PopupWndProc(ref Borland.Vcl.Messages.TMessage Message)
    {
      Message.Result = Borland.Vcl.Windows.Unit.CallWindowProc(_FPopupWndProc, FPopup.Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
    }

    /// <summary>
    /// Hook called by Show after the popup handle exists and before it is positioned. Returning
    /// false leaves the popup hidden and nothing subclassed.
    /// </summary>
    protected internal virtual bool PreparePopup()
    {
      return true;
    }

    /// <summary>
    /// Needs a parent and a popup, and the parent's handle must already exist; otherwise Show only
    /// closes any open popup. Example: with FParent null, the call ends right after CloseUp.
    /// </summary>
    protected internal virtual void Show(Borland.Vcl.Types.TRect Rect)
    {
      // Closing first matters. If the popup were still open, GetWindowLong below would read the
      // thunk instead of the original procedure, and CloseUp could never put the real one back.
      CloseUp(false);
      if (FParent != null && FParent.HandleAllocated() && FPopup != null)
      {
        // Kept hidden until SetWindowPos shows it with SWP_SHOWWINDOW.
        FPopup.Visible = false;
        FPopup.HandleNeeded();
        if (FPopup.HandleAllocated() && PreparePopup())
        {
          // BoundsRect sets the size. SetWindowPos then keeps that size (SWP_NOSIZE), moves the
          // popup to Rect's top-left, makes it topmost and shows it without activating it, so
          // focus does not move to the popup.
          FPopup.BoundsRect = Rect;
          Borland.Vcl.Windows.Unit.SetWindowPos(FPopup.Handle, Borland.Vcl.Windows.Unit.HWND_TOPMOST, Rect.Left, Rect.Top, 0, 0, Borland.Vcl.Windows.Unit.SWP_NOSIZE | Borland.Vcl.Windows.Unit.SWP_NOACTIVATE | Borland.Vcl.Windows.Unit.SWP_SHOWWINDOW);
          FVisible = true;
          // Focus goes back to the parent so that its keyboard and focus messages, such as
          // WM_KEYDOWN for Escape and WM_KILLFOCUS, reach ParentWndProc.
          Borland.Vcl.Windows.Unit.SetFocus(FParent.Handle);
          // Each original procedure is saved before its window gets the thunk; the popup is
          // swapped first, then the parent.
          _FPopupWndProc = ((IntPtr)Borland.Vcl.Windows.Unit.GetWindowLong(FPopup.Handle, Borland.Vcl.Windows.Unit.GWL_WNDPROC));
          Borland.Vcl.Windows.Unit.SetWindowLong(FPopup.Handle, Borland.Vcl.Windows.Unit.GWL_WNDPROC, FPopupWndProc);
          _FParentWndProc = ((IntPtr)Borland.Vcl.Windows.Unit.GetWindowLong(FParent.Handle, Borland.Vcl.Windows.Unit.GWL_WNDPROC));
          Borland.Vcl.Windows.Unit.SetWindowLong(FParent.Handle, Borland.Vcl.Windows.Unit.GWL_WNDPROC, FParentWndProc);
        }
      }
    }

    /// <summary>
    /// Protected; assigning it runs SetParent, which closes an open popup.
    /// </summary>
    protected internal Borland.Vcl.Controls.TWinControl Parent
    {
      get
      {
        return FParent;
      }

      [param: In]
      set
      {
        SetParent(value);
      }

    }

    protected internal Borland.Vcl.Controls.TWinControl Popup
    {
      get
      {
        return FPopup;
      }

      [param: In]
      set
      {
        SetPopup(value);
      }

    }

    /// <summary>
    /// The thunks are made here once and reused by every Show. The owner is handed to the library's
    /// component creation.
    /// </summary>
    public TPopupControl(System.ComponentModel.Component AOwner) : base()
    {
      Borland.Vcl.Classes.TComponentHelper.Create(this, AOwner);
      FParentWndProc = Borland.Vcl.WinUtils.Unit.MakeObjectInstance(new Borland.Vcl.WinUtils.TWndMethod(ParentWndProc));
      FPopupWndProc = Borland.Vcl.WinUtils.Unit.MakeObjectInstance(new Borland.Vcl.WinUtils.TWndMethod(PopupWndProc));
    }

    /// <summary>
    /// Closing first restores both windows before their thunks are freed, since a window still
    /// pointing at a freed thunk would call into released memory. The popup is freed next, and then
    /// the base component is disposed.
    /// </summary>
    public virtual new void Dispose()
    {
      if (!Disposed_)
      {
        CloseUp(false);
        Borland.Vcl.WinUtils.Unit.FreeObjectInstance(FParentWndProc);
        Borland.Vcl.WinUtils.Unit.FreeObjectInstance(FPopupWndProc);
        // The melmenex is owned by this component and freed with it.
        if (FPopup != null)
          FPopup.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Does nothing unless the popup is open. It restores the saved procedures using the current
    /// handles, so FPopup and FParent must still be the windows that Show subclassed. The popup is
    /// hidden without moving, resizing, reordering or activating anything.
    /// </summary>
    public virtual void CloseUp(bool Accept)
    {
      if (Visible)
      {
        FVisible = false;
        Borland.Vcl.Windows.Unit.SetWindowPos(FPopup.Handle, Borland.Vcl.Windows.Unit.HWND_TOP, 0, 0, 0, 0, Borland.Vcl.Windows.Unit.SWP_HIDEWINDOW | Borland.Vcl.Windows.Unit.SWP_NOMOVE | Borland.Vcl.Windows.Unit.SWP_NOACTIVATE | Borland.Vcl.Windows.Unit.SWP_NOSIZE | Borland.Vcl.Windows.Unit.SWP_NOZORDER);
        Borland.Vcl.Windows.Unit.SetWindowLong(FPopup.Handle, Borland.Vcl.Windows.Unit.GWL_WNDPROC, (Int32)_FPopupWndProc);
        Borland.Vcl.Windows.Unit.SetWindowLong(FParent.Handle, Borland.Vcl.Windows.Unit.GWL_WNDPROC, (Int32)_FParentWndProc);
      }
    }

    /// <summary>
    /// Read-only; it changes only through Show and CloseUp.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public bool Visible
    {
      get
      {
        return FVisible;
      }

    }

    /// <summary>
    /// From here on, the component members forward to TComponentHelper or TPersistentHelper with
    /// this instance and add no behaviour of their own.
    /// </summary>
    [return: Borland.Vcl.Classes.TComponentName]
    protected internal string GetName()
    {
      return Borland.Vcl.Classes.TComponentHelper.GetName(this);
    }

    [return: Borland.Vcl.Classes.TComponentName]
    [System.Runtime.CompilerServices.SpecialName]
    public string get_Name()
    {
      return GetName();
    }

    protected internal virtual void SetName([In, Borland.Vcl.Classes.TComponentName]string NewName)
    {
      Borland.Vcl.Classes.TComponentHelper.SetName(this, NewName);
    }

    /// <summary>
    /// Explicit interface members forward to the protected virtual ones, so subclass overrides are
    /// also reached through IComponentEvents and IPersistent.
    /// </summary>
    void Borland.Vcl.Classes.IComponentEvents.SetName(string NewName)
    {
      SetName(NewName);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Name([In, Borland.Vcl.Classes.TComponentName]string NewName)
    {
      SetName(NewName);
    }

    public bool stored_Name()
    {
      return Borland.Vcl.Classes.TComponentHelper.stored_Name(this);
    }

    [return: Borland.Vcl.Variants.Variant]
    protected internal object GetTag()
    {
      return Borland.Vcl.Classes.TComponentHelper.GetTag(this);
    }

    /// <summary>
    /// Tag is held by the library helper, not by a field of this class.
    /// </summary>
    [Borland.Vcl.Variants.Variant, System.ComponentModel.Browsable(true)]
    public object Tag
    {
      [return: Borland.Vcl.Variants.Variant]
      get
      {
        return GetTag();
      }

      [param: Borland.Vcl.Variants.Variant]
      set
      {
        SetTag(value);
      }

    }

    protected internal void SetTag([Borland.Vcl.Variants.Variant]object Value)
    {
      Borland.Vcl.Classes.TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName([In, Borland.Vcl.Classes.TComponentName]string NewName)
    {
      Borland.Vcl.Classes.TComponentHelper.ChangeName(this, NewName);
    }

    protected internal virtual void DefineProperties(Borland.Vcl.Classes.TFiler Filer)
    {
      Borland.Vcl.Classes.TComponentHelper.DefineProperties(this, Filer);
    }

    void Borland.Vcl.Classes.IPersistent.DefineProperties(Borland.Vcl.Classes.TFiler Filer)
    {
      DefineProperties(Filer);
    }

    protected internal virtual void GetChildren(Borland.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      Borland.Vcl.Classes.TComponentHelper.GetChildren(this, Proc, Root);
    }

    void Borland.Vcl.Classes.IComponentEvents.GetChildren(Borland.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      GetChildren(Proc, Root);
    }

    protected internal virtual System.ComponentModel.Component GetChildOwner()
    {
      return Borland.Vcl.Classes.TComponentHelper.GetChildOwner(this);
    }

    System.ComponentModel.Component Borland.Vcl.Classes.IComponentEvents.GetChildOwner()
    {
      return GetChildOwner();
    }

    protected internal virtual System.ComponentModel.Component GetChildParent()
    {
      return Borland.Vcl.Classes.TComponentHelper.GetChildParent(this);
    }

    System.ComponentModel.Component Borland.Vcl.Classes.IComponentEvents.GetChildParent()
    {
      return GetChildParent();
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return Borland.Vcl.Classes.TComponentHelper.GetOwner(this);
    }

    System.MarshalByRefObject Borland.Vcl.Classes.IPersistent.GetOwner()
    {
      return GetOwner();
    }

    protected internal Borland.Vcl.Classes.TComponentSite GetSiteObject()
    {
      return Borland.Vcl.Classes.TComponentHelper.GetSiteObject(this);
    }

    protected internal void HandleDisposed(object Sender, EventArgs Args)
    {
      Borland.Vcl.Classes.TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected internal virtual void Loaded()
    {
      Borland.Vcl.Classes.TComponentHelper.Loaded(this);
    }

    void Borland.Vcl.Classes.IComponentEvents.Loaded()
    {
      Loaded();
    }

    protected internal virtual void PaletteCreated()
    {
      Borland.Vcl.Classes.TComponentHelper.PaletteCreated(this);
    }

    void Borland.Vcl.Classes.IComponentEvents.PaletteCreated()
    {
      PaletteCreated();
    }

    protected internal virtual void ReadState(Borland.Vcl.Classes.TReader Reader)
    {
      Borland.Vcl.Classes.TComponentHelper.ReadState(this, Reader);
    }

    void Borland.Vcl.Classes.IComponentEvents.ReadState(Borland.Vcl.Classes.TReader Reader)
    {
      ReadState(Reader);
    }

    protected internal void SetAncestor(bool Value)
    {
      Borland.Vcl.Classes.TComponentHelper.SetAncestor(this, Value);
    }

    /// <summary>
    /// SetChildren defaults to true through DefaultParameterValue for callers that honour optional
    /// parameters.
    /// </summary>
    protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)]bool SetChildren)
    {
      Borland.Vcl.Classes.TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected internal void SetInline(bool Value)
    {
      Borland.Vcl.Classes.TComponentHelper.SetInline(this, Value);
    }

    protected internal void SetDesignInstance(bool Value)
    {
      Borland.Vcl.Classes.TComponentHelper.SetDesignInstance(this, Value);
    }

    protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, Int32 Order)
    {
      Borland.Vcl.Classes.TComponentHelper.SetChildOrder(this, Child, Order);
    }

    void Borland.Vcl.Classes.IComponentEvents.SetChildOrder(System.ComponentModel.Component Child, Int32 Order)
    {
      SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating()
    {
      Borland.Vcl.Classes.TComponentHelper.Updating(this);
    }

    void Borland.Vcl.Classes.IComponentEvents.Updating()
    {
      Updating();
    }

    protected internal virtual void Updated()
    {
      Borland.Vcl.Classes.TComponentHelper.Updated(this);
    }

    void Borland.Vcl.Classes.IComponentEvents.Updated()
    {
      Updated();
    }

    protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In]string CurName, [In]string NewName)
    {
      Borland.Vcl.Classes.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void Borland.Vcl.Classes.IComponentEvents.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
    {
      ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
    {
      Borland.Vcl.Classes.TComponentHelper.ValidateContainer(this, AComponent);
    }

    void Borland.Vcl.Classes.IComponentEvents.ValidateContainer(System.ComponentModel.Component AComponent)
    {
      ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
    {
      Borland.Vcl.Classes.TComponentHelper.ValidateInsert(this, AComponent);
    }

    void Borland.Vcl.Classes.IComponentEvents.ValidateInsert(System.ComponentModel.Component AComponent)
    {
      ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(Borland.Vcl.Classes.TWriter Writer)
    {
      Borland.Vcl.Classes.TComponentHelper.WriteState(this, Writer);
    }

    void Borland.Vcl.Classes.IComponentEvents.WriteState(Borland.Vcl.Classes.TWriter Writer)
    {
      WriteState(Writer);
    }

    public void DestroyComponents()
    {
      Borland.Vcl.Classes.TComponentHelper.DestroyComponents(this);
    }

    public void Destroying()
    {
      Borland.Vcl.Classes.TComponentHelper.Destroying(this);
    }

    public virtual bool ExecuteAction(Borland.Vcl.Classes.TBasicAction Action)
    {
      return Borland.Vcl.Classes.TComponentHelper.ExecuteAction(this, Action);
    }

    public System.ComponentModel.Component FindComponent([In]string AName)
    {
      return Borland.Vcl.Classes.TComponentHelper.FindComponent(this, AName);
    }

    public void FreeNotification(System.ComponentModel.Component AComponent)
    {
      Borland.Vcl.Classes.TComponentHelper.FreeNotification(this, AComponent);
    }

    public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
    {
      Borland.Vcl.Classes.TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public virtual System.ComponentModel.Component GetParentComponent()
    {
      return Borland.Vcl.Classes.TComponentHelper.GetParentComponent(this);
    }

    public virtual string GetNamePath()
    {
      return Borland.Vcl.Classes.TComponentHelper.GetNamePath(this);
    }

    public virtual bool HasParent()
    {
      return Borland.Vcl.Classes.TComponentHelper.HasParent(this);
    }

    public void InsertComponent(System.ComponentModel.Component AComponent)
    {
      Borland.Vcl.Classes.TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(System.ComponentModel.Component AComponent)
    {
      Borland.Vcl.Classes.TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void SetParentComponent(System.ComponentModel.Component Value)
    {
      Borland.Vcl.Classes.TComponentHelper.SetParentComponent(this, Value);
    }

    public void SetSubComponent(bool IsSubComponent)
    {
      Borland.Vcl.Classes.TComponentHelper.SetSubComponent(this, IsSubComponent);
    }

    public virtual bool UpdateAction(Borland.Vcl.Classes.TBasicAction Action)
    {
      return Borland.Vcl.Classes.TComponentHelper.UpdateAction(this, Action);
    }

    public bool IsImplementorOf([In]object I)
    {
      return Borland.Vcl.Classes.TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface([In]object I, Borland.Vcl.Classes.TOperation Operation)
    {
      return Borland.Vcl.Classes.TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    public static void ChangeComponentName(System.ComponentModel.Component Instance, [In]string NewName)
    {
      Borland.Vcl.Classes.TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
    {
      Borland.Vcl.Classes.TComponentHelper.SetComponentParent(Instance, Parent);
    }

    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      Borland.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
    }

    void Borland.Vcl.Classes.IPersistent.AssignTo(System.MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }

    /// <summary>
    /// Uses the generic persistent assign; this class adds no copying of parent or popup.
    /// </summary>
    public virtual void Assign(System.MarshalByRefObject Source)
    {
      Borland.Vcl.Classes.TPersistentHelper.Assign(this, Source);
    }

    public virtual Borland.Vcl.Classes.IDesignerNotify GetRootDesigner()
    {
      return Borland.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
    }

    public void Free()
    {
      Borland.Delphi.System.TObjectHelper.Free(this);
    }

    [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
    public Borland.Delphi.System.ClassReference ClassType()
    {
      return Borland.Delphi.System.TObjectHelper.ClassType(this);
    }

    public static string ClassName(PopupControlClass Self)
    {
      return Borland.Delphi.System.TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(PopupControlClass Self, [In]string Name)
    {
      return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
    public static Borland.Delphi.System.ClassReference ClassParent(PopupControlClass Self)
    {
      return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
    }

    public static Type ClassInfo(PopupControlClass Self)
    {
      return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(PopupControlClass Self, Borland.Delphi.System.ClassReference AClass)
    {
      return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static System.Reflection.MemberInfo MethodAddress(PopupControlClass Self, [In]string AName)
    {
      return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(PopupControlClass Self, System.Reflection.MemberInfo ACode)
    {
      return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
    }

    public Object FieldAddress([In]string AName)
    {
      return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Runs Unit's type initializer for this namespace before TPopupControl is first used.
    /// </summary>
    static TPopupControl()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [ComVisible(false), CLSCompliantAttribute(false)]
    public partial class PopupControlClass : Borland.Delphi.System.ClassReference
    {
      /// <summary>
      /// Public single instance created by the static constructor; it carries the instance type
      /// handle of TPopupControl.
      /// </summary>
      public static PopupControlClass PopupControlClassObject;

      public PopupControlClass() : base()
      {
        FInstanceTypeHandle = typeof(TPopupControl).TypeHandle;
      }

      static PopupControlClass()
      {
        PopupControlClassObject = new PopupControlClass();
        // Running TPopupControl's type initializer here ties the namespace initialization to the
        // first use of the class reference.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPopupControl).TypeHandle);
      }

      /// <summary>
      /// Builds a new popup control owned by AOwner. The result is typed as object, so callers must
      /// cast it.
      /// </summary>
      public virtual object CreateInstance(System.ComponentModel.Component AOwner)
      {
        return new TPopupControl(AOwner);
      }

      /// <summary>
      /// Forwards registry updates to the component helper with this class reference.
      /// </summary>
      protected internal virtual void UpdateRegistry(bool Register, [In]string ClassID, [In]string ProgID)
      {
        Borland.Vcl.Classes.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }
  }
}
