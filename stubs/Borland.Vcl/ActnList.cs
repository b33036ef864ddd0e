// Stand-in for Borland's VCL for .NET: the Borland.Vcl.ActnList unit (action lists and actions),
// headless and written from the callers. An action's state is shown by the menu items and controls
// that follow it; a shortcut of an action in a form's action list runs the action.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace Borland.Vcl.ActnList
{
  /// <summary>
  /// Action lists hold actions; running an action goes through its list's OnExecute, then its own
  /// handler, then the application's controls, and each change to a shown property is passed to the
  /// menu items and controls registered as its clients.
  /// </summary>
  public enum TActionListState { asNormal, asSuspended, asSuspendedEnabled }
  public delegate void TActionEvent(TBasicAction Action, ref bool Handled);

  /// <summary>An action that belongs to an action list and a category.</summary>
  public partial class TContainedAction : TBasicAction, IComponentParent
  {
    /// <summary>Read from a form's layout, an action is a child of its action list.</summary>
    public void SetParentComponent(Component AParent) { if (AParent is TCustomActionList l) ActionList = l; }
    void IComponentParent.SetParentComponent(Component AParent) => SetParentComponent(AParent);
    internal TCustomActionList FActionList;
    string FCategory = "";

    public TContainedAction() : this(null) { }
    public TContainedAction(Component AOwner) : base(AOwner) { }

    public string Category { get => FCategory; set { FCategory = value ?? ""; } }
    public TCustomActionList ActionList
    {
      get => FActionList;
      set
      {
        if (FActionList == value) return;
        FActionList?.RemoveAction(this);
        value?.AddAction(this);
      }
    }
    public int Index
    {
      get => FActionList == null ? -1 : FActionList.FActions.IndexOf(this);
      set
      {
        if (FActionList == null) return;
        List<TContainedAction> l = FActionList.FActions;
        l.Remove(this);
        l.Insert(System.Math.Max(0, System.Math.Min(value, l.Count)), this);
      }
    }

    /// <summary>Runs through the action list's OnExecute first, then the action's own, then asks the
    /// application's controls (the focused one first) whether one of them is its target.</summary>
    public override bool Execute()
    {
      if (FActionList != null && FActionList.ExecuteAction(this)) return true;
      if (base.Execute()) return true;
      return Borland.Vcl.Forms.Unit.Application.ExecuteAction(this);
    }
    public override bool Update()
    {
      if (FActionList != null && FActionList.UpdateAction(this)) return true;
      if (base.Update()) return true;
      return Borland.Vcl.Forms.Unit.Application.UpdateAction(this);
    }
    /// <summary>Whether the target (a control asked by the application) is one this action works on.</summary>
    public virtual bool HandlesTarget(object Target) => false;
    public virtual void UpdateTarget(object Target) { }
    public virtual void ExecuteTarget(object Target) { }
    public virtual bool DoHint(ref string HintStr) => true;
    public Component GetParentComponent() => FActionList;
    public bool HasParent() => FActionList != null;
    /// <summary>
    /// Only the base is called here; the VCL also sets ActionList from the reader's parent when
    /// that is an action list. In this stub, SetParentComponent does that attaching instead.
    /// </summary>
    protected internal override void ReadState(TReader Reader)
    {
      base.ReadState(Reader);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing) FActionList?.RemoveAction(this);
      base.Dispose(disposing);
    }
  }

  /// <summary>An action with what its clients show: caption, checked, enabled, visible, hint, shortcut, image.</summary>
  public partial class TCustomAction : TContainedAction
  {
    string FCaption = "", FHint = "";
    bool FChecked, FEnabled = true, FVisible = true, FAutoCheck, FDisableIfNoHandler = true;
    TShortCut FShortCut;
    int FImageIndex = -1, FGroupIndex, FHelpContext;
    internal readonly List<object> FClients = new List<object>();

    public TCustomAction() : this(null) { }
    public TCustomAction(Component AOwner) : base(AOwner) { }

    public string Caption { get => FCaption; set { if (FCaption != value) { FCaption = value ?? ""; Change(); } } }
    public bool Checked
    {
      get => FChecked;
      set
      {
        if (FChecked == value) return;
        FChecked = value;
        if (value && FGroupIndex > 0 && FActionList != null)
          foreach (TContainedAction a in FActionList.FActions)
            if (a != this && a is TCustomAction ca && ca.FGroupIndex == FGroupIndex) { ca.FChecked = false; ca.Change(); }
        Change();
      }
    }
    public bool Enabled { get => FEnabled; set { if (FEnabled != value) { FEnabled = value; Change(); } } }
    public bool Visible { get => FVisible; set { if (FVisible != value) { FVisible = value; Change(); } } }
    public string Hint { get => FHint; set { if (FHint != value) { FHint = value ?? ""; Change(); } } }
    public TShortCut ShortCut { get => FShortCut; set { if (FShortCut != value) { FShortCut = value; Change(); } } }
    public int ImageIndex { get => FImageIndex; set { if (FImageIndex != value) { FImageIndex = value; Change(); } } }
    public int GroupIndex { get => FGroupIndex; set { FGroupIndex = value; Change(); } }
    public int HelpContext { get => FHelpContext; set => FHelpContext = value; }
    public bool AutoCheck { get => FAutoCheck; set { FAutoCheck = value; Change(); } }
    public bool DisableIfNoHandler { get => FDisableIfNoHandler; set => FDisableIfNoHandler = value; }
    public TStrings SecondaryShortCuts { get; } = new TStringList();
    public bool Checking { get; private set; }
    public TNotifyEvent OnHint { get; set; }

    public void RegisterClient(object Client) { if (!FClients.Contains(Client)) FClients.Add(Client); }
    public void UnRegisterClient(object Client) => FClients.Remove(Client);
    public int ClientCount => FClients.Count;

    /// <summary>Tells the clients (menu items, controls) what the action now shows.</summary>
    protected internal virtual void Change()
    {
      foreach (object c in FClients.ToArray())
      {
        if (c is Borland.Vcl.Menus.TMenuItem mi && mi.Action == this) mi.ActionChange(this, false);
        else if (c is Borland.Vcl.Controls.TControl ctl && ctl.Action == this) ctl.ActionChange(this, false);
      }
    }

    public override bool Execute()
    {
      if (!FEnabled) return false;
      if (FAutoCheck) { Checking = true; try { Checked = !Checked; } finally { Checking = false; } }
      return base.Execute();
    }
    public override bool Update()
    {
      bool r = base.Update();
      if (!r && FDisableIfNoHandler && OnExecute == null && GetType() == typeof(TAction)) Enabled = false;
      return r;
    }
    public virtual void Assign(MarshalByRefObject Source)
    {
      if (Source is TCustomAction a)
      {
        Caption = a.Caption; Checked = a.Checked; Enabled = a.Enabled; Visible = a.Visible; Hint = a.Hint;
        ShortCut = a.ShortCut; ImageIndex = a.ImageIndex; GroupIndex = a.GroupIndex; HelpContext = a.HelpContext;
        AutoCheck = a.AutoCheck; Category = a.Category;
      }
      else TPersistentHelper.Assign(this, Source);
    }
    /// <summary>
    /// OnHint is never called here, so every hint is shown unchanged. The VCL's
    /// TCustomAction.DoHint calls OnHint with the hint text and lets it change the text or hide the
    /// hint.
    /// </summary>
    public override bool DoHint(ref string HintStr) => true;
  }

  public partial class TAction : TCustomAction
  {
    public TAction() : this(null) { }
    public TAction(Component AOwner) : base(AOwner) { DisableIfNoHandler = true; }
  }

  /// <summary>A list of actions; a component of the form that runs the action of a shortcut.</summary>
  public partial class TCustomActionList : Component, IComponentEvents
  {
    internal readonly List<TContainedAction> FActions = new List<TContainedAction>();

    public TCustomActionList() : this(null) { }
    public TCustomActionList(Component AOwner) { TComponentHelper.Create(this, AOwner); }

    public string Name { get => TComponentHelper.GetName(this); set => TComponentHelper.ChangeComponentName(this, value); }
    public Component Owner => TComponentHelper.get_Owner(this);
    public object Tag { get => TComponentHelper.GetTag(this); set => TComponentHelper.SetTag(this, value); }
    public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);

    public TActionEvent OnExecute { get; set; }
    public TActionEvent OnUpdate { get; set; }
    public TNotifyEvent OnChange { get; set; }
    public TActionListState State { get; set; }
    public Borland.Vcl.ImgList.TCustomImageList Images { get; set; }

    public IndexedActions Actions => new IndexedActions(this);
    public struct IndexedActions
    {
      readonly TCustomActionList FOwner;
      internal IndexedActions(TCustomActionList AOwner) { FOwner = AOwner; }
      public TContainedAction this[int Index] => FOwner.FActions[Index];
      public int Count => FOwner.FActions.Count;
    }
    public IEnumerator<TContainedAction> GetEnumerator() => new List<TContainedAction>(FActions).GetEnumerator();

    internal void AddAction(TContainedAction Action)
    {
      if (Action.FActionList != null) Action.FActionList.RemoveAction(Action);
      FActions.Add(Action);
      Action.FActionList = this;
      TComponentHelper.FreeNotification(Action, this);
      OnChange?.Invoke(this);
    }
    internal void RemoveAction(TContainedAction Action)
    {
      if (FActions.Remove(Action)) { Action.FActionList = null; OnChange?.Invoke(this); }
    }

    public virtual bool ExecuteAction(TBasicAction Action)
    {
      bool handled = false;
      if (State != TActionListState.asNormal) return State == TActionListState.asSuspended;
      OnExecute?.Invoke(Action, ref handled);
      return handled;
    }
    public virtual bool UpdateAction(TBasicAction Action)
    {
      bool handled = false;
      if (State != TActionListState.asNormal) return State == TActionListState.asSuspended;
      OnUpdate?.Invoke(Action, ref handled);
      return handled;
    }

    /// <summary>Runs the enabled action with this shortcut; answers whether there was one.</summary>
    public bool IsShortCut(TShortCut ShortCut)
    {
      if (ShortCut == 0 || State != TActionListState.asNormal) return false;
      foreach (TContainedAction a in FActions.ToArray())
        if (a is TCustomAction ca && (ca.ShortCut == ShortCut || HasSecondary(ca, ShortCut)))
        {
          ca.Update();
          if (!ca.Enabled) return false;
          ca.Execute();
          return true;
        }
      return false;
    }
    static bool HasSecondary(TCustomAction a, TShortCut sc)
    {
      for (int i = 0; i < a.SecondaryShortCuts.Count; i++)
        if (Borland.Vcl.Menus.Unit.TextToShortCut(a.SecondaryShortCuts[i]) == sc) return true;
      return false;
    }
    /// <summary>Updates every action (as the application does when idle).</summary>
    public void UpdateActions() { foreach (TContainedAction a in FActions.ToArray()) a.Update(); }

    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
    {
      foreach (TContainedAction a in FActions.ToArray()) if (TComponentHelper.get_Owner(a) == Root) Proc(a);
    }
    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        if (AComponent is TContainedAction a) RemoveAction(a);
        if (AComponent == Images) Images = null;
      }
    }
    protected internal virtual void SetChildOrder(Component Child, int Order)
    {
      if (Child is TContainedAction a && FActions.Remove(a)) FActions.Insert(System.Math.Max(0, System.Math.Min(Order, FActions.Count)), a);
    }
    void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root) => GetChildren(Proc, Root);
    void IComponentEvents.Notification(Component AComponent, TOperation Operation) => Notification(AComponent, Operation);
    void IComponentEvents.SetChildOrder(Component Child, int Order) => SetChildOrder(Child, Order);
  }

  public partial class TActionList : TCustomActionList
  {
    public TActionList() : this(null) { }
    public TActionList(Component AOwner) : base(AOwner) { }
  }

  public partial class Unit
  {
    /// <summary>The action classes registered for the IDE's action list editor, by category.</summary>
    public static readonly List<(string Category, ClassReference Class, ClassReference Resource)> RegisteredActions = new List<(string, ClassReference, ClassReference)>();

    /// <summary>
    /// The classes are only added to RegisteredActions. The VCL passes them to the registration
    /// hook the IDE installs and raises an exception when no hook is set.
    /// </summary>
    public static void RegisterActions(string CategoryName, ClassReference[] AClasses, ClassReference Resource)
    {
      foreach (ClassReference c in AClasses) RegisteredActions.Add((CategoryName, c, Resource));
    }
  }
}

namespace Borland.Vcl.StdActns
{
  /// <summary>The action that carries the application's current hint.</summary>
  public partial class THintAction : Borland.Vcl.ActnList.TCustomAction
  {
    public THintAction() : this(null) { }
    public THintAction(Component AOwner) : base(AOwner) { DisableIfNoHandler = false; }
  }

  public partial class Unit { }

  /// <summary>An action on the focused edit control: the edit's own clipboard and undo methods do the work.</summary>
  public partial class TEditAction : Borland.Vcl.ActnList.TCustomAction
  {
    Borland.Vcl.Controls.TWinControl FControl;
    public TEditAction() : this(null) { }
    public TEditAction(Component AOwner) : base(AOwner) { DisableIfNoHandler = false; }
    /// <summary>A fixed edit control; else the focused one.</summary>
    public Borland.Vcl.Controls.TWinControl Control
    {
      get => FControl;
      set { FControl = value; if (value != null) TComponentHelper.FreeNotification(value, this); }
    }
    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove && AComponent == FControl) FControl = null;
    }

    /// <summary>An edit control: one of the edit or combo box classes.</summary>
    internal static bool IsEdit(object Target)
    {
      for (Type t = Target?.GetType(); t != null; t = t.BaseType)
        if (t.Name == "TCustomEdit" || t.Name == "TCustomComboBox") return true;
      return false;
    }
    protected static object Get(object Target, string Prop) =>
      Target.GetType().GetProperty(Prop, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.GetValue(Target);
    protected static void Call(object Target, string Method) =>
      Target.GetType().GetMethod(Method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(Target, null);
    protected static bool HasSelection(object Target) => Get(Target, "SelLength") is int n && n > 0;
    protected static bool IsReadOnly(object Target) => Get(Target, "ReadOnly") is bool b && b;

    /// <summary>
    /// A fixed Control is a target here even when it is not focused, and combo boxes count as
    /// edits. The VCL's TEditAction requires the target to be focused in both cases and accepts
    /// only TCustomEdit when no Control is set.
    /// </summary>
    public override bool HandlesTarget(object Target) =>
      (FControl != null && Target == FControl) || (FControl == null && Target is Borland.Vcl.Controls.TWinControl w && w.Focused() && IsEdit(Target));
  }

  public partial class TEditCut : TEditAction
  {
    public TEditCut() : this(null) { }
    public TEditCut(Component AOwner) : base(AOwner) { }
    public override void UpdateTarget(object Target) => Enabled = HasSelection(Target) && !IsReadOnly(Target);
    public override void ExecuteTarget(object Target) => Call(Target, "CutToClipboard");
  }
  public partial class TEditCopy : TEditAction
  {
    public TEditCopy() : this(null) { }
    public TEditCopy(Component AOwner) : base(AOwner) { }
    public override void UpdateTarget(object Target) => Enabled = HasSelection(Target);
    public override void ExecuteTarget(object Target) => Call(Target, "CopyToClipboard");
  }
  public partial class TEditPaste : TEditAction
  {
    public TEditPaste() : this(null) { }
    public TEditPaste(Component AOwner) : base(AOwner) { }
    public override void UpdateTarget(object Target) =>
      Enabled = !IsReadOnly(Target) && Borland.Vcl.Clipbrd.Unit.Clipboard().HasFormat(Borland.Vcl.Windows.Unit.CF_UNICODETEXT);
    public override void ExecuteTarget(object Target) => Call(Target, "PasteFromClipboard");
  }
  public partial class TEditSelectAll : TEditAction
  {
    public TEditSelectAll() : this(null) { }
    public TEditSelectAll(Component AOwner) : base(AOwner) { }
    public override void UpdateTarget(object Target) => Enabled = (Get(Target, "Text") as string ?? "").Length > 0;
    public override void ExecuteTarget(object Target) => Call(Target, "SelectAll");
  }
  public partial class TEditUndo : TEditAction
  {
    public TEditUndo() : this(null) { }
    public TEditUndo(Component AOwner) : base(AOwner) { }
    public override void UpdateTarget(object Target) => Enabled = Get(Target, "CanUndo") is bool b && b;
    public override void ExecuteTarget(object Target) => Call(Target, "Undo");
  }
  public partial class TEditDelete : TEditAction
  {
    public TEditDelete() : this(null) { }
    public TEditDelete(Component AOwner) : base(AOwner) { }
    public override void UpdateTarget(object Target) => Enabled = HasSelection(Target) && !IsReadOnly(Target);
    public override void ExecuteTarget(object Target) => Call(Target, "ClearSelection");
  }
}
