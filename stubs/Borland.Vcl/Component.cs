// Stand-in for Borland's VCL for .NET: the component model of Borland.Vcl.Classes. As in VCL for
// .NET, a component is a System.ComponentModel.Component; TComponentHelper keeps its owner, name,
// owned components, tag, state and free notifications, and calls the component's overrides
// through IComponentEvents. Headless and written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
  public enum TOperation { opInsert, opRemove }

  [Flags]
  public enum TComponentState
  {
    csLoading = 1, csReading = 2, csWriting = 4, csDestroying = 8, csDesigning = 16, csAncestor = 32,
    csUpdating = 64, csFixups = 128, csFreeNotification = 256, csInline = 512, csDesignInstance = 1024
  }

  [AttributeUsage(AttributeTargets.All)]
  public partial class TComponentNameAttribute : Attribute { }

  public delegate void TGetChildProc(Component Child);

  /// <summary>The overridable methods of a component, called by TComponentHelper; a component
  /// that does not override one gets TComponentHelper's own.</summary>
  public interface IComponentEvents
  {
    void GetChildren(TGetChildProc Proc, Component Root) => TComponentHelper.GetChildren((Component)this, Proc, Root);
    Component GetChildOwner() => TComponentHelper.GetChildOwner((Component)this);
    Component GetChildParent() => TComponentHelper.GetChildParent((Component)this);
    void Loaded() => TComponentHelper.Loaded((Component)this);
    void Notification(Component AComponent, TOperation Operation) => TComponentHelper.Notification((Component)this, AComponent, Operation);
    void PaletteCreated() { }
    void ReadState(TReader Reader) => TComponentHelper.ReadState((Component)this, Reader);
    void SetChildOrder(Component Child, int Order) { }
    void SetName(string NewName) => TComponentHelper.SetName((Component)this, NewName);
    void Updating() => TComponentHelper.Updating((Component)this);
    void Updated() => TComponentHelper.Updated((Component)this);
    void ValidateRename(Component AComponent, string CurName, string NewName) => TComponentHelper.ValidateRename((Component)this, AComponent, CurName, NewName);
    void ValidateContainer(Component AComponent) => TComponentHelper.ValidateContainer((Component)this, AComponent);
    void ValidateInsert(Component AComponent) => TComponentHelper.ValidateInsert((Component)this, AComponent);
    void WriteState(TWriter Writer) => TComponentHelper.WriteState((Component)this, Writer);
  }

  /// <summary>The overridable methods of a persistent object, called by TPersistentHelper.</summary>
  public interface IPersistent
  {
    void AssignTo(MarshalByRefObject Dest);
    void DefineProperties(TFiler Filer);
    MarshalByRefObject GetOwner();
  }

  public partial class EComponentError : Exception { public EComponentError(string Msg) : base(Msg) { } }

  /// <summary>What VCL keeps in a component: owner, name, owned components, tag and state.</summary>
  internal class TComponentData
  {
    public Component Owner;
    public string Name = "";
    public object Tag = 0;
    public TComponentState State;
    public readonly List<Component> Components = new List<Component>();
    public List<Component> FreeNotifies;
    public int DesignLeft, DesignTop;
  }

  public static partial class TComponentHelper
  {
    static readonly ConditionalWeakTable<Component, TComponentData> FData = new ConditionalWeakTable<Component, TComponentData>();

    internal static TComponentData Data(Component Self) => FData.GetValue(Self, c =>
    {
      c.Disposed += (s, e) => HandleDisposed(c, s, e);
      return new TComponentData();
    });

    static IComponentEvents Events(Component Self) => Self as IComponentEvents;

    /// <summary>The constructor's part: the new component joins AOwner's components.</summary>
    public static void Create(Component Self, Component AOwner)
    {
      Data(Self);
      if (AOwner != null) InsertComponent(AOwner, Self);
    }

    public static Component get_Owner(Component Self) => Self == null ? null : Data(Self).Owner;
    public static Component GetOwner(Component Self) => get_Owner(Self);
    public static int get_ComponentCount(Component Self) => Data(Self).Components.Count;
    public static Component get_Components(Component Self, int Index) => Data(Self).Components[Index];
    public static TComponentEnumerator GetEnumerator(Component Self) => new TComponentEnumerator(Self);
    public static TComponentState get_ComponentState(Component Self) => Data(Self).State;
    internal static void Include(Component Self, TComponentState Flags) => Data(Self).State |= Flags;
    internal static void Exclude(Component Self, TComponentState Flags) => Data(Self).State &= ~Flags;

    public static object GetTag(Component Self) => Data(Self).Tag;
    public static object get_Tag(Component Self) => GetTag(Self);
    public static void SetTag(Component Self, object Value) => Data(Self).Tag = Value;

    public static string GetName(Component Self) => Data(Self).Name;
    public static string get_Name(Component Self) => GetName(Self);
    /// <summary>
    /// Always true here. In VCL the Name property is declared stored False, because the filer
    /// writes a component's name on its own rather than among its properties.
    /// </summary>
    public static bool stored_Name(Component Self) => true;

    /// <summary>Renames through the component's own SetName.</summary>
    public static void ChangeComponentName(Component Instance, string NewName)
    {
      if (Events(Instance) is IComponentEvents ev) ev.SetName(NewName);
      else SetName(Instance, NewName);
    }

    /// <summary>Checks the name and that no sibling holds it, then takes it.</summary>
    public static void SetName(Component Self, string NewName)
    {
      NewName ??= "";
      TComponentData d = Data(Self);
      if (d.Name == NewName) return;
      if (NewName != "" && !IsValidIdent(NewName)) throw new EComponentError("'" + NewName + "' is not a valid component name");
      if (d.Owner != null) ValidateRenameOf(d.Owner, Self, d.Name, NewName);
      else ValidateRename(Self, null, d.Name, NewName);
      ChangeName(Self, NewName);
    }
    static void ValidateRenameOf(Component Owner, Component AComponent, string CurName, string NewName)
    {
      if (Events(Owner) is IComponentEvents ev) ev.ValidateRename(AComponent, CurName, NewName);
      else ValidateRename(Owner, AComponent, CurName, NewName);
    }
    public static void ChangeName(Component Self, string NewName)
    {
      SetReference(Self, false);
      Data(Self).Name = NewName ?? "";
      SetReference(Self, true);
    }

    /// <summary>The owner's field of the component's name (a form's field for its control) is
    /// pointed at the component, or cleared when Enable is false.</summary>
    static void SetReference(Component Self, bool Enable)
    {
      TComponentData d = Data(Self);
      if (d.Owner == null || string.IsNullOrEmpty(d.Name)) return;
      const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.IgnoreCase;
      System.Reflection.FieldInfo f = d.Owner.GetType().GetField(d.Name, all);
      if (f == null || f.IsInitOnly || !f.FieldType.IsInstanceOfType(Self)) return;
      if (Enable) f.SetValue(d.Owner, Self);
      else if (ReferenceEquals(f.GetValue(d.Owner), Self)) f.SetValue(d.Owner, null);
    }

    public static bool IsValidIdent(string Ident)
    {
      // char.IsLetter and char.IsLetterOrDigit accept any Unicode letter or digit, so a name
      // starting with 'é' passes here. VCL's IsValidIdent accepts only ASCII letters, digits and
      // the underscore.
      if (string.IsNullOrEmpty(Ident) || !(char.IsLetter(Ident[0]) || Ident[0] == '_')) return false;
      foreach (char c in Ident) if (!(char.IsLetterOrDigit(c) || c == '_')) return false;
      return true;
    }

    public static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName)
    {
      if (AComponent != null && !string.Equals(CurName, NewName, StringComparison.OrdinalIgnoreCase) && FindComponent(Self, NewName) != null)
        throw new EComponentError("A component named " + NewName + " already exists");
    }

    public static Component FindComponent(Component Self, string AName)
    {
      if (Self == null || string.IsNullOrEmpty(AName)) return null;
      foreach (Component c in Data(Self).Components)
        if (string.Equals(GetName(c), AName, StringComparison.OrdinalIgnoreCase)) return c;
      return null;
    }

    public static void ValidateContainer(Component Self, Component AComponent)
    {
      if (Events(AComponent) is IComponentEvents ev) ev.ValidateInsert(Self);
    }
    public static void ValidateInsert(Component Self, Component AComponent) { }

    /// <summary>AComponent becomes owned by Self; every owned component hears of it.</summary>
    public static void InsertComponent(Component Self, Component AComponent)
    {
      if (Events(AComponent) is IComponentEvents ev) ev.ValidateContainer(Self);
      else ValidateContainer(Self, AComponent);
      ValidateRenameOf(Self, AComponent, null, GetName(AComponent));
      TComponentData d = Data(AComponent);
      if (d.Owner != null) RemoveComponent(d.Owner, AComponent);
      Data(Self).Components.Add(AComponent);
      d.Owner = Self;
      SetReference(AComponent, true);
      if ((Data(Self).State & TComponentState.csDesigning) != 0) SetDesigning(AComponent, true);
      Notify(Self, AComponent, TOperation.opInsert);
    }

    public static void RemoveComponent(Component Self, Component AComponent)
    {
      SetReference(AComponent, false);
      Notify(Self, AComponent, TOperation.opRemove);
      Data(Self).Components.Remove(AComponent);
      Data(AComponent).Owner = null;
    }

    static void Notify(Component Owner, Component AComponent, TOperation Operation)
    {
      if ((Data(Owner).State & TComponentState.csDestroying) != 0) return;
      CallNotification(Owner, AComponent, Operation);
      foreach (Component c in Data(Owner).Components.ToArray()) CallNotification(c, AComponent, Operation);
    }
    static void CallNotification(Component Target, Component AComponent, TOperation Operation)
    {
      if (Events(Target) is IComponentEvents ev) ev.Notification(AComponent, Operation);
      else Notification(Target, AComponent, Operation);
    }

    /// <summary>The default Notification: forgets a removed component that asked to be told.</summary>
    public static void Notification(Component Self, Component AComponent, TOperation Operation)
    {
      // This default does not pass the notice on to the components Self owns, so Notify reaches
      // only an owner and its direct components. In VCL, TComponent.Notification forwards each
      // notice to every owned component, last first, so it reaches all levels of ownership.
      if (Operation == TOperation.opRemove && AComponent != null) RemoveFreeNotification(Self, AComponent);
    }

    /// <summary>AComponent is told (opRemove) when Self goes, and the other way round.</summary>
    public static void FreeNotification(Component Self, Component AComponent)
    {
      // Every pair gets linked here. VCL's FreeNotification skips the two lists when both
      // components have the same non-null owner, since that owner's notices reach them anyway; it
      // then only sets csFreeNotification.
      if (AComponent == null || AComponent == Self) return;
      TComponentData d = Data(Self);
      d.FreeNotifies ??= new List<Component>();
      if (!d.FreeNotifies.Contains(AComponent))
      {
        d.FreeNotifies.Add(AComponent);
        FreeNotification(AComponent, Self);
      }
      d.State |= TComponentState.csFreeNotification;
    }
    public static void RemoveFreeNotification(Component Self, Component AComponent)
    {
      Data(Self).FreeNotifies?.Remove(AComponent);
      Data(AComponent).FreeNotifies?.Remove(Self);
    }

    /// <summary>
    /// Only Self is marked here. VCL's Destroying also calls Destroying on every owned component,
    /// so they carry csDestroying as well.
    /// </summary>
    public static void Destroying(Component Self) => Data(Self).State |= TComponentState.csDestroying;

    public static void DestroyComponents(Component Self)
    {
      List<Component> list = Data(Self).Components;
      while (list.Count > 0)
      {
        Component c = list[list.Count - 1];
        RemoveComponent(Self, c);
        ((IDisposable)c).Dispose(); // a class that redeclares Dispose is reached through the interface
      }
    }

    /// <summary>When a component is disposed: its owned components go, the owner lets it go, and those that asked are told.</summary>
    public static void HandleDisposed(Component Self, object Sender, EventArgs Args)
    {
      if (!FData.TryGetValue(Self, out TComponentData d)) return;
      d.State |= TComponentState.csDestroying;
      // Here the owned components are disposed before the free notifications go out. VCL's
      // TComponent.Destroy sends those first (RemoveFreeNotifications) and then calls
      // DestroyComponents.
      DestroyComponents(Self);
      if (d.FreeNotifies != null)
        foreach (Component c in d.FreeNotifies.ToArray())
        {
          d.FreeNotifies.Remove(c);
          Data(c).FreeNotifies?.Remove(Self);
          CallNotification(c, Self, TOperation.opRemove);
        }
      if (d.Owner != null) RemoveComponent(d.Owner, Self);
    }

    public static void Loaded(Component Self) => Data(Self).State &= ~TComponentState.csLoading;
    public static void Updating(Component Self) => Data(Self).State |= TComponentState.csUpdating;
    public static void Updated(Component Self) => Data(Self).State &= ~TComponentState.csUpdating;
    public static void PaletteCreated(Component Self) { }
    public static void SetAncestor(Component Self, bool Value) => SetFlag(Self, TComponentState.csAncestor, Value);
    public static void SetInline(Component Self, bool Value) => SetFlag(Self, TComponentState.csInline, Value);
    public static void SetDesignInstance(Component Self, bool Value) => SetFlag(Self, TComponentState.csDesignInstance, Value);
    public static void SetDesigning(Component Self, bool Value, bool SetChildren = true)
    {
      SetFlag(Self, TComponentState.csDesigning, Value);
      if (SetChildren) foreach (Component c in Data(Self).Components) SetDesigning(c, Value);
    }
    static void SetFlag(Component Self, TComponentState Flag, bool Value)
    {
      if (Value) Data(Self).State |= Flag; else Data(Self).State &= ~Flag;
    }

    /// <summary>
    /// Ignored here. VCL's SetSubComponent adds or removes csSubComponent in ComponentStyle, which
    /// the filer uses to write the component inline with the property that holds it.
    /// </summary>
    public static void SetSubComponent(Component Self, bool IsSubComponent) { }
    public static void SetChildOrder(Component Self, Component Child, int Order) { }
    public static Component GetChildOwner(Component Self) => null;
    public static Component GetChildParent(Component Self) => Self;
    public static Component GetParentComponent(Component Self) => null;
    public static bool HasParent(Component Self) => false;
    public static void SetParentComponent(Component Self, Component Value) { }
    public static void SetComponentParent(Component Instance, Component Parent)
    {
      if (Instance is IComponentParent p) p.SetParentComponent(Parent);
    }

    /// <summary>The components a root writes: those it owns that have no parent.</summary>
    public static void GetChildren(Component Self, TGetChildProc Proc, Component Root) { }

    public static string GetNamePath(Component Self) => GetName(Self);
    public static TComponentSite GetSiteObject(Component Self) => Self.Site as TComponentSite;
    /// <summary>
    /// Always false here. VCL's TComponent.ExecuteAction runs the action's ExecuteTarget on Self
    /// and answers true when the action's HandlesTarget accepts Self. UpdateAction does the same
    /// with UpdateTarget.
    /// </summary>
    public static bool ExecuteAction(Component Self, TBasicAction Action) => false;
    public static bool UpdateAction(Component Self, TBasicAction Action) => false;
    public static bool IsImplementorOf(Component Self, object I) => I != null && ReferenceEquals(I, Self);
    public static bool ReferenceInterface(Component Self, object I, TOperation Operation)
    {
      if (I is Component c)
      {
        if (Operation == TOperation.opInsert) FreeNotification(c, Self);
        else RemoveFreeNotification(c, Self);
        return true;
      }
      return false;
    }
    public static void UpdateRegistry(ClassReference Self, bool Register, string ClassID, string ProgID) { }
  }

  /// <summary>Walks the components a component owns.</summary>
  public class TComponentEnumerator : System.Collections.Generic.IEnumerator<Component>
  {
    int FIndex = -1;
    readonly Component FComponent;
    public TComponentEnumerator(Component AComponent) { FComponent = AComponent; }
    public Component Current => TComponentHelper.get_Components(FComponent, FIndex);
    public Component GetCurrent() => Current;
    public bool MoveNext() => ++FIndex < TComponentHelper.get_ComponentCount(FComponent);
    public void Reset() => FIndex = -1;
    object System.Collections.IEnumerator.Current => Current;
    void IDisposable.Dispose() { }
  }

  /// <summary>A component that has a parent (a control) can be given one while streaming.</summary>
  public interface IComponentParent
  {
    void SetParentComponent(Component Value);
  }

  /// <summary>The default behaviour of persistent objects, for those that are not TPersistent.</summary>
  public static partial class TPersistentHelper
  {
    public static void Create(MarshalByRefObject Self) { }

    public static void Assign(MarshalByRefObject Self, MarshalByRefObject Source)
    {
      if (Source is IPersistent p) p.AssignTo(Self);
      else AssignTo(Source, Self);
    }

    public static void AssignTo(MarshalByRefObject Self, MarshalByRefObject Dest) =>
      throw new Exception(string.Format("Cannot assign a {0} to a {1}", Self == null ? "nil" : Self.GetType().Name, Dest?.GetType().Name));

    public static void DefineProperties(MarshalByRefObject Self, TFiler Filer) { }
    public static MarshalByRefObject GetOwner(MarshalByRefObject Self) => Self is Component c ? TComponentHelper.get_Owner(c) : null;
    public static string GetNamePath(MarshalByRefObject Self) => Self is Component c ? TComponentHelper.GetNamePath(c) : Self?.GetType().Name;

    /// <summary>The name path of any persistent object, through its own GetNamePath where it has one.</summary>
    internal static string GetNamePathOf(MarshalByRefObject Self)
    {
      if (Self == null) return "";
      if (Self is TPersistent p) return p.GetNamePath();
      System.Reflection.MethodInfo m = Self.GetType().GetMethod("GetNamePath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, null, Type.EmptyTypes, null);
      if (m != null && m.ReturnType == typeof(string)) return (string)m.Invoke(Self, null);
      return GetNamePath(Self);
    }
    public static IDesignerNotify GetRootDesigner(MarshalByRefObject Self) =>
      (GetOwner(Self) is MarshalByRefObject o) ? (o is IPersistent ? null : GetRootDesigner(o)) : null;
  }

  /// <summary>The IDE's designer as a persistent object sees it.</summary>
  public interface IDesignerNotify
  {
    void Modified();
    void Notification(MarshalByRefObject AnObject, TOperation Operation);
  }

  /// <summary>An action: Execute runs its OnExecute.</summary>
  public partial class TBasicAction : Component, IComponentEvents
  {
    public TNotifyEvent OnExecute { get; set; }
    public TNotifyEvent OnUpdate { get; set; }
    public TBasicAction() { }
    public TBasicAction(Component AOwner) { TComponentHelper.Create(this, AOwner); }

    /// <summary>The class reference of an action class: creates an action with an owner.</summary>
    public class ActionClassReference : ClassReference
    {
      public ActionClassReference() { }
      public ActionClassReference(Type AType) : base(AType) { }
      public virtual object CreateInstance(Component AOwner) => Activator.CreateInstance(InstanceType, AOwner);
    }

    public virtual bool Execute()
    {
      if (OnExecute == null) return false;
      OnExecute(this);
      return true;
    }
    public virtual bool Update()
    {
      if (OnUpdate == null) return false;
      OnUpdate(this);
      return true;
    }

    public string get_Name() => TComponentHelper.GetName(this);
    public void set_Name(string Value) => TComponentHelper.SetName(this, Value);

    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) => TComponentHelper.GetChildren(this, Proc, Root);
    protected internal virtual Component GetChildOwner() => TComponentHelper.GetChildOwner(this);
    protected internal virtual Component GetChildParent() => TComponentHelper.GetChildParent(this);
    protected internal virtual void Loaded() => TComponentHelper.Loaded(this);
    protected internal virtual void Notification(Component AComponent, TOperation Operation) => TComponentHelper.Notification(this, AComponent, Operation);
    protected internal virtual void ReadState(TReader Reader) => TComponentHelper.ReadState(this, Reader);
    protected internal virtual void WriteState(TWriter Writer) => TComponentHelper.WriteState(this, Writer);
    protected internal virtual void SetName(string NewName) => TComponentHelper.SetName(this, NewName);
    void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root) => GetChildren(Proc, Root);
    Component IComponentEvents.GetChildOwner() => GetChildOwner();
    Component IComponentEvents.GetChildParent() => GetChildParent();
    void IComponentEvents.Loaded() => Loaded();
    void IComponentEvents.Notification(Component AComponent, TOperation Operation) => Notification(AComponent, Operation);
    void IComponentEvents.ReadState(TReader Reader) => ReadState(Reader);
    void IComponentEvents.SetName(string NewName) => SetName(NewName);
    void IComponentEvents.WriteState(TWriter Writer) => WriteState(Writer);
  }
}
