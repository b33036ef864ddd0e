// Stand-in for Borland's VCL for .NET: component streaming of Borland.Vcl.Classes (writing a
// component with its published properties, sub-objects, collections, defined properties and
// children in the binary form, and reading it back), headless and written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
  [Flags]
  public enum TFilerFlags : byte { ffInherited = 1, ffChildPos = 2, ffInline = 4 }

  public static partial class TComponentHelper
  {
    /// <summary>A non-visual component keeps its design position as the defined properties Left and Top.</summary>
    public static void DefineProperties(Component Self, TFiler Filer)
    {
      TComponentData d = Data(Self);
      // Left and Top are written whenever they are nonzero, with no comparison against the filer's
      // ancestor; the VCL writes them only where they differ from the ancestor's design position.
      Filer.DefineProperty("Left", r => d.DesignLeft = r.ReadInteger(), w => w.WriteInteger(d.DesignLeft), d.DesignLeft != 0);
      Filer.DefineProperty("Top", r => d.DesignTop = r.ReadInteger(), w => w.WriteInteger(d.DesignTop), d.DesignTop != 0);
    }

    /// <summary>Reads the component's properties and children.</summary>
    public static void ReadState(Component Self, TReader Reader) => Reader.ReadData(Self);

    /// <summary>Writes the component's header, properties and children.</summary>
    public static void WriteState(Component Self, TWriter Writer) => Writer.WriteData(Self);

    internal static void CallReadState(Component C, TReader Reader)
    {
      if (C is IComponentEvents ev) ev.ReadState(Reader); else ReadState(C, Reader);
    }
    internal static void CallWriteState(Component C, TWriter Writer)
    {
      if (C is IComponentEvents ev) ev.WriteState(Writer); else WriteState(C, Writer);
    }
    internal static void CallLoaded(Component C)
    {
      if (C is IComponentEvents ev) ev.Loaded(); else Loaded(C);
    }
    internal static void CallGetChildren(Component C, TGetChildProc Proc, Component Root)
    {
      if (C is IComponentEvents ev) ev.GetChildren(Proc, Root); else GetChildren(C, Proc, Root);
    }
    internal static Component CallGetChildOwner(Component C) => C is IComponentEvents ev ? ev.GetChildOwner() : GetChildOwner(C);
    internal static Component CallGetChildParent(Component C) => C is IComponentEvents ev ? ev.GetChildParent() : GetChildParent(C);
    internal static void CallSetName(Component C, string Name)
    {
      if (C is IComponentEvents ev) ev.SetName(Name); else SetName(C, Name);
    }
  }

  public abstract partial class TFiler
  {
    /// <summary>Gives a persistent object the chance to define its own properties.</summary>
    internal void CallDefineProperties(object Instance)
    {
      if (Instance is IPersistent p) p.DefineProperties(this);
      else if (Instance is Component c) TComponentHelper.DefineProperties(c, this);
      else if (Instance is MarshalByRefObject m) TPersistentHelper.DefineProperties(m, this);
    }
  }

  public abstract partial class TStream
  {
    /// <summary>Writes Instance (with its owned children as it lists them) in the binary form.</summary>
    public void WriteComponent(Component Instance) => WriteDescendent(Instance, null);

    public void WriteDescendent(Component Instance, Component Ancestor)
    {
      TWriter Writer = new TWriter(this, 4096);
      try { Writer.WriteDescendent(Instance, Ancestor); }
      finally { Writer.Free(); }
    }

    /// <summary>Reads a component written by WriteComponent into Instance, or into a new one when Instance is nil.</summary>
    public Component ReadComponent(Component Instance)
    {
      TReader Reader = new TReader(this, 4096);
      try { return Reader.ReadRootComponent(Instance); }
      finally { Reader.Free(); }
    }
  }

  public partial class TReader
  {
    /// <summary>
    /// BufSize is ignored here, unlike the VCL, where it sets the size of the reader's buffer.
    /// </summary>
    public TReader(TStream Stream, int BufSize) : this(Stream) { }

    public TReaderError OnError { get; set; }
    public Component Owner { get; set; }
    public Component Parent { get; set; }

    readonly List<Component> FLoaded = new List<Component>();
    readonly List<(object Instance, PropertyInfo Prop, string Name, Component Root)> FFixups = new List<(object, PropertyInfo, string, Component)>();

    /// <summary>Asks the OnError handler; true when it handled the error.</summary>
    protected internal virtual bool Error(string Message)
    {
      bool Handled = false;
      OnError?.Invoke(this, Message, ref Handled);
      return Handled;
    }

    public void ReadSignature()
    {
      byte[] b = ReadBytes(4);
      if (b[0] != 'T' || b[1] != 'P' || b[2] != 'F' || b[3] != '0') throw new EReadError("Invalid stream format");
    }

    public void ReadPrefix(out TFilerFlags Flags, out int AChildPos)
    {
      Flags = 0;
      AChildPos = 0;
      byte b = (byte)NextValue();
      if ((b & 0xF0) == 0xF0)
      {
        ReadByte();
        Flags = (TFilerFlags)(b & 0x0F);
        if ((Flags & TFilerFlags.ffChildPos) != 0) AChildPos = ReadInteger();
      }
    }

    /// <summary>Reads the root component: into Root, or into a new component of the stream's class.</summary>
    public Component ReadRootComponent(Component Root)
    {
      ReadSignature();
      ReadPrefix(out TFilerFlags flags, out int pos);
      string className = ReadStr();
      string name = ReadStr();
      if (Root == null)
      {
        Type t = Unit.GetClass(className)?.InstanceType ?? throw new EClassNotFound("Class " + className + " not found");
        Root = CreateComponent(t, null);
      }
      this.Root = Root;
      LookupRoot = Root;
      TComponentHelper.Include(Root, TComponentState.csLoading | TComponentState.csReading);
      FLoaded.Add(Root);
      try
      {
        if (!string.IsNullOrEmpty(name) && (TComponentHelper.get_ComponentState(Root) & TComponentState.csDesigning) == 0)
          TComponentHelper.CallSetName(Root, name);
        TComponentHelper.CallReadState(Root, this);
        TComponentHelper.Exclude(Root, TComponentState.csReading);
        ResolveFixups();
        foreach (Component c in FLoaded.ToArray())
        {
          TComponentHelper.Exclude(c, TComponentState.csReading);
          TComponentHelper.CallLoaded(c);
          TComponentHelper.Exclude(c, TComponentState.csLoading);
        }
      }
      finally
      {
        foreach (Component c in FLoaded) TComponentHelper.Exclude(c, TComponentState.csLoading | TComponentState.csReading);
        FLoaded.Clear();
        FFixups.Clear();
      }
      return Root;
    }

    /// <summary>Creates a component of the class through its (Owner) constructor.</summary>
    internal static Component CreateComponent(Type T, Component AOwner)
    {
      const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
      foreach (ConstructorInfo c in T.GetConstructors(all))
      {
        ParameterInfo[] ps = c.GetParameters();
        if (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(typeof(Component)) || ps.Length == 1 && ps[0].ParameterType == typeof(Component))
          return (Component)c.Invoke(new object[] { AOwner });
      }
      Component r = (Component)Activator.CreateInstance(T, true);
      if (AOwner != null) TComponentHelper.InsertComponent(AOwner, r);
      return r;
    }

    /// <summary>Reads one child component; Component, when given, is read into.</summary>
    public Component ReadComponent(Component Component)
    {
      // The child position from the prefix is not used here, unlike the VCL, which places a child
      // read with that flag at the given position among its parent's children.
      ReadPrefix(out TFilerFlags flags, out int pos);
      string className = ReadStr();
      string name = ReadStr();
      Component result = Component;
      if (result == null && (flags & TFilerFlags.ffInherited) != 0 && Owner != null) result = TComponentHelper.FindComponent(Owner, name);
      if (result == null)
      {
        Type t = Unit.GetClass(className)?.InstanceType;
        if (t == null)
        {
          if (!Error("Class " + className + " not found")) throw new EClassNotFound("Class " + className + " not found");
          SkipComponentBody();
          return null;
        }
        result = CreateComponent(t, Owner);
      }
      TComponentHelper.Include(result, TComponentState.csLoading | TComponentState.csReading);
      FLoaded.Add(result);
      if (Parent != null && !ReferenceEquals(Parent, result)) SetParentOf(result, Parent);
      if (!string.IsNullOrEmpty(name) && TComponentHelper.GetName(result) != name) TComponentHelper.CallSetName(result, name);
      TComponentHelper.CallReadState(result, this);
      TComponentHelper.Exclude(result, TComponentState.csReading);
      return result;
    }

    static void SetParentOf(Component Child, Component AParent)
    {
      if (Child is IComponentParent p) { p.SetParentComponent(AParent); return; }
      MethodInfo m = Child.GetType().GetMethod("SetParentComponent", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Component) }, null);
      m?.Invoke(Child, new object[] { AParent });
    }

    /// <summary>Reads the properties of Instance, then its children (owned by its child owner or the root).</summary>
    public void ReadData(Component Instance)
    {
      while (!EndOfList()) ReadProperty(Instance);
      ReadListEnd();
      Component oldOwner = Owner, oldParent = Parent;
      try
      {
        Owner = TComponentHelper.CallGetChildOwner(Instance) ?? (Root as Component);
        Parent = TComponentHelper.CallGetChildParent(Instance);
        while (!EndOfList()) ReadComponent(null);
        ReadListEnd();
      }
      finally
      {
        Owner = oldOwner;
        Parent = oldParent;
      }
    }

    /// <summary>Reads one property (a dotted path) of AInstance: published properties first, then
    /// those the object defines, then any public property or event of that name.</summary>
    public void ReadProperty(object AInstance)
    {
      string path = ReadStr();
      long start = FStream.Position;
      try
      {
        object target = AInstance;
        string[] parts = path.Split('.');
        for (int i = 0; i < parts.Length - 1; i++)
        {
          PropertyInfo sub = TPublished.Find(target.GetType(), parts[i]);
          object v = sub?.GetValue(target);
          if (v == null) throw new EReadError("Error reading " + TObjectHelper.ClassName(target) + "." + path + ": Property " + parts[i] + " does not exist");
          target = v;
        }
        string name = parts[parts.Length - 1];
        PropertyInfo prop = null;
        foreach (PropertyInfo p in TPublished.Of(target.GetType()))
          if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)) { prop = p; break; }
        if (prop == null)
        {
          string oldName = FPropName;
          bool oldClaimed = FPropClaimed;
          FPropName = name;
          FPropClaimed = false;
          try
          {
            CallDefineProperties(target);
            if (FPropClaimed) return;
          }
          finally
          {
            FPropName = oldName;
            FPropClaimed = oldClaimed;
          }
          prop = TPublished.Find(target.GetType(), name);
        }
        if (prop != null) { ReadPropValue(target, prop); return; }
        EventInfo ev = TPublished.FindEvent(target.GetType(), name);
        if (ev != null)
        {
          Delegate d = ReadMethod(ev.EventHandlerType);
          if (d != null) ev.AddEventHandler(target, d);
          return;
        }
        throw new EReadError("Error reading " + TObjectHelper.ClassName(AInstance) + "." + path + ": Property " + name + " does not exist");
      }
      catch (Exception e)
      {
        string msg = e is TargetInvocationException t && t.InnerException != null ? t.InnerException.Message : e.Message;
        FStream.Position = start;
        SkipValue();
        if (!Error(msg)) throw e is EReadError ? e : new EReadError(msg);
      }
    }

    /// <summary>Reads a value into the property, by the property's type.</summary>
    internal void ReadPropValue(object Instance, PropertyInfo Prop)
    {
      Type t = Prop.PropertyType;
      TValueType next = NextValue();
      if (typeof(TCollection).IsAssignableFrom(t) && next == TValueType.vaCollection)
      {
        TCollection c = (TCollection)Prop.GetValue(Instance);
        if (c == null) throw new EReadError("Collection " + Prop.Name + " is nil");
        ReadCollection(c);
        return;
      }
      if (typeof(Component).IsAssignableFrom(t) || t.IsInterface)
      {
        if (next == TValueType.vaNil) { ReadValue(); Prop.SetValue(Instance, null); return; }
        FFixups.Add((Instance, Prop, ReadIdent(), Root as Component));
        return;
      }
      if (typeof(Delegate).IsAssignableFrom(t))
      {
        Prop.SetValue(Instance, ReadMethod(t));
        return;
      }
      Prop.SetValue(Instance, ReadValueOfType(t, next));
    }

    object ReadValueOfType(Type t, TValueType next)
    {
      Type u = Nullable.GetUnderlyingType(t) ?? t;
      if (TPublished.IsSet(u) && next == TValueType.vaSet) return TPublished.SetFromNames(u, ReadSet());
      if (next == TValueType.vaIdent && !u.IsEnum && u != typeof(string) && u != typeof(bool))
      {
        ReadIdent();
        throw new EReadError("Invalid property value");
      }
      return TPublished.ConvertTo(ReadVariant(), t);
    }

    /// <summary>An event handler: the method of that name on the root.</summary>
    Delegate ReadMethod(Type DelegateType)
    {
      if (NextValue() == TValueType.vaNil) { ReadValue(); return null; }
      string name = ReadIdent();
      object root = LookupRoot ?? Root;
      if (root == null || string.IsNullOrEmpty(name)) return null;
      const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase;
      for (Type rt = root.GetType(); rt != null; rt = rt.BaseType)
        foreach (MethodInfo m in rt.GetMethods(all | BindingFlags.DeclaredOnly))
          if (string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase))
          {
            Delegate d = Delegate.CreateDelegate(DelegateType, root, m, false);
            if (d != null) return d;
          }
      throw new EReadError("Method " + name + " not found in " + TObjectHelper.ClassName(root));
    }

    void ResolveFixups()
    {
      foreach ((object Instance, PropertyInfo Prop, string Name, Component Root) f in FFixups)
      {
        // A name not found here is reported through Error, or thrown, at once; the VCL instead
        // keeps references into roots that are not loaded yet pending until such a root is loaded.
        Component c = FindGlobal(f.Root, f.Name);
        if (c == null)
        {
          if (!Error("Invalid property value: " + f.Name + " not found")) throw new EReadError("Invalid property value: " + f.Name + " not found");
          continue;
        }
        if (f.Prop.PropertyType.IsInstanceOfType(c)) f.Prop.SetValue(f.Instance, c);
      }
      FFixups.Clear();
    }

    static Component FindGlobal(Component Root, string Name)
    {
      if (Root == null || string.IsNullOrEmpty(Name)) return null;
      string[] parts = Name.Split('.');
      Component cur = Root;
      if (parts.Length > 1 && !string.Equals(TComponentHelper.GetName(Root), parts[0], StringComparison.OrdinalIgnoreCase))
      {
        // one of the root owner's components, or a form by that name
        Component owner = TComponentHelper.get_Owner(Root);
        cur = owner == null ? null : TComponentHelper.FindComponent(owner, parts[0]);
        cur ??= System.Linq.Enumerable.FirstOrDefault(Borland.Vcl.Forms.Unit.Screen.Forms,
          f => string.Equals(TComponentHelper.GetName(f), parts[0], StringComparison.OrdinalIgnoreCase));
        if (cur == null) return null;
      }
      int i = parts.Length > 1 ? 1 : 0;
      if (parts.Length == 1 && string.Equals(TComponentHelper.GetName(Root), Name, StringComparison.OrdinalIgnoreCase)) return Root;
      for (; i < parts.Length && cur != null; i++) cur = TComponentHelper.FindComponent(cur, parts[i]);
      return cur;
    }

    /// <summary>Reads the items of a collection: each item's properties, between item and end.</summary>
    public void ReadCollection(TCollection Collection)
    {
      if (ReadValue() != TValueType.vaCollection) throw new EReadError("Invalid property value");
      Collection.BeginUpdate();
      try
      {
        if (!EndOfList()) Collection.Clear();
        while (!EndOfList())
        {
          TValueType v = NextValue();
          if (v == TValueType.vaInt8 || v == TValueType.vaInt16 || v == TValueType.vaInt32) ReadInteger();
          ReadListBegin();
          TCollectionItem item = Collection.Add();
          while (!EndOfList()) ReadProperty(item);
          ReadListEnd();
        }
        ReadListEnd();
      }
      finally { Collection.EndUpdate(); }
    }

    public List<string> ReadSet()
    {
      if (ReadValue() != TValueType.vaSet) throw new EReadError("Invalid property value");
      List<string> r = new List<string>();
      for (string s = ReadStr(); s != ""; s = ReadStr()) r.Add(s);
      return r;
    }

    /// <summary>Reads whatever value comes next as a plain object.</summary>
    public object ReadVariant()
    {
      switch (NextValue())
      {
        case TValueType.vaInt8: case TValueType.vaInt16: case TValueType.vaInt32: return ReadInteger();
        case TValueType.vaInt64: return ReadInt64();
        case TValueType.vaExtended: case TValueType.vaDouble: case TValueType.vaSingle: return ReadFloat();
        case TValueType.vaCurrency: ReadValue(); return BitConverter.ToInt64(ReadBytes(8), 0) / 10000m;
        case TValueType.vaDate: ReadValue(); return DateTime.FromOADate(BitConverter.ToDouble(ReadBytes(8), 0));
        case TValueType.vaString: case TValueType.vaLString: case TValueType.vaWString: case TValueType.vaUTF8String: return ReadString();
        case TValueType.vaTrue: case TValueType.vaFalse: return ReadBoolean();
        case TValueType.vaIdent: return ReadIdent();
        case TValueType.vaNil: ReadValue(); return null;
        case TValueType.vaNull: ReadValue(); return DBNull.Value;
        case TValueType.vaSet: return ReadSet();
        case TValueType.vaBinary: ReadValue(); return ReadBytes(ReadRawInt32());
        case TValueType.vaList:
          {
            ReadValue();
            List<object> l = new List<object>();
            while (!EndOfList()) l.Add(ReadVariant());
            ReadListEnd();
            return l.ToArray();
          }
        default: throw new EReadError("Invalid property value");
      }
    }

    /// <summary>Steps over the next value, whatever it is.</summary>
    public void SkipValue()
    {
      TValueType v = ReadValue();
      switch (v)
      {
        case TValueType.vaNull: case TValueType.vaFalse: case TValueType.vaTrue: case TValueType.vaNil: break;
        case TValueType.vaList:
          while (!EndOfList()) SkipValue();
          ReadValue();
          break;
        case TValueType.vaInt8: Skip(1); break;
        case TValueType.vaInt16: Skip(2); break;
        case TValueType.vaInt32: case TValueType.vaSingle: Skip(4); break;
        case TValueType.vaExtended: Skip(10); break;
        case TValueType.vaString: case TValueType.vaIdent: Skip(ReadByte()); break;
        case TValueType.vaBinary: case TValueType.vaLString: case TValueType.vaUTF8String: Skip(ReadRawInt32()); break;
        case TValueType.vaWString: Skip(ReadRawInt32() * 2L); break;
        case TValueType.vaSet: while (ReadStr() != "") { } break;
        case TValueType.vaCollection:
          while (!EndOfList())
          {
            TValueType n = NextValue();
            if (n == TValueType.vaInt8 || n == TValueType.vaInt16 || n == TValueType.vaInt32) SkipValue();
            ReadListBegin();
            while (!EndOfList()) SkipProperty();
            ReadListEnd();
          }
          ReadValue();
          break;
        case TValueType.vaCurrency: case TValueType.vaDate: case TValueType.vaInt64: case TValueType.vaDouble: Skip(8); break;
        default: throw new EReadError("Invalid property value");
      }
    }
    void Skip(long Count) => FStream.Seek(Count, TSeekOrigin.soCurrent);
    public void SkipProperty()
    {
      ReadStr();
      SkipValue();
    }
    void SkipComponentBody()
    {
      while (!EndOfList()) SkipProperty();
      ReadListEnd();
      while (!EndOfList())
      {
        ReadPrefix(out TFilerFlags f, out int p);
        ReadStr(); ReadStr();
        SkipComponentBody();
      }
      ReadListEnd();
    }
  }

  public partial class TWriter
  {
    /// <summary>
    /// BufSize is ignored here, unlike the VCL, where it sets the size of the writer's buffer.
    /// </summary>
    public TWriter(TStream Stream, int BufSize) : this(Stream) { }

    public void WriteSignature() => Write(new[] { (byte)'T', (byte)'P', (byte)'F', (byte)'0' });

    public void WritePrefix(TFilerFlags Flags, int AChildPos)
    {
      if (Flags == 0) return;
      FStream.Write((byte)(0xF0 | (byte)Flags));
      if ((Flags & TFilerFlags.ffChildPos) != 0) WriteInteger(AChildPos);
    }

    /// <summary>Writes Root and what it lists as its children.</summary>
    public void WriteDescendent(Component Root, Component AAncestor)
    {
      this.Root = Root;
      LookupRoot = Root;
      Ancestor = AAncestor;
      WriteSignature();
      WriteComponent(Root);
    }

    public void WriteComponent(Component Component)
    {
      TComponentHelper.Include(Component, TComponentState.csWriting);
      try { TComponentHelper.CallWriteState(Component, this); }
      finally { TComponentHelper.Exclude(Component, TComponentState.csWriting); }
    }

    /// <summary>The component's class and name, its properties, then its children.</summary>
    public void WriteData(Component Instance)
    {
      // No filer prefix is written, so the inherited, inline and child-position flags never appear
      // in this stub's output, unlike the VCL, which writes them when writing against an ancestor.
      WriteStr(Instance.GetType().Name);
      WriteStr(TComponentHelper.GetName(Instance));
      WriteProperties(Instance);
      WriteListEnd();
      TComponentHelper.CallGetChildren(Instance, WriteComponent, Root as Component);
      WriteListEnd();
    }

    /// <summary>The published properties of Instance, then those it defines.</summary>
    public void WriteProperties(object Instance)
    {
      object oldAncestor = Ancestor;
      if (!(Instance is Component)) Ancestor = null;
      try
      {
        foreach (PropertyInfo p in TPublished.Of(Instance.GetType())) WriteProperty(Instance, p);
        CallDefineProperties(Instance);
      }
      finally { Ancestor = oldAncestor; }
    }

    void WriteProperty(object Instance, PropertyInfo Prop)
    {
      if (!TPublished.IsStored(Instance, Prop)) return;
      object v;
      try { v = Prop.GetValue(Instance); } catch (TargetInvocationException) { return; }
      Type t = Prop.PropertyType;
      string name = FPropPath + Prop.Name;
      if (v is Component c && (typeof(Component).IsAssignableFrom(t) || t.IsInterface || t == typeof(object)))
      {
        string r = ReferenceName(c);
        if (r == null) return;
        WritePropName(name);
        WriteIdent(r);
        return;
      }
      if (v is Delegate d)
      {
        object root = LookupRoot ?? Root;
        if (root == null || !ReferenceEquals(d.Target, root)) return;
        WritePropName(name);
        WriteIdent(d.Method.Name);
        return;
      }
      if (v is TCollection coll)
      {
        if (coll.Count == 0) return;
        WritePropName(name);
        WriteCollection(coll);
        return;
      }
      if (v is MarshalByRefObject sub && !(v is Component))
      {
        string old = FPropPath;
        FPropPath = name + ".";
        try { WriteProperties(sub); }
        finally { FPropPath = old; }
        return;
      }
      if (v == null || v is DBNull || TPublished.IsDefault(Prop, v)) return;
      if (TPublished.DefaultOf(Prop) == null)
      {
        if (v is string s && s == "") return;
        if ((v is double || v is float || v is decimal) && Convert.ToDouble(v, CultureInfo.InvariantCulture) == 0) return;
        if (t == typeof(object) && TPublished.TryOrdinal(v, out long z) && z == 0) return;
      }
      WritePropName(name);
      WriteValueOf(v, t);
    }

    /// <summary>How a component is named from the root: its name, or Owner.Name for another root's.</summary>
    string ReferenceName(Component C)
    {
      Component root = (LookupRoot ?? Root) as Component;
      if (ReferenceEquals(C, root)) return TComponentHelper.GetName(C);
      Component owner = TComponentHelper.get_Owner(C);
      string n = TComponentHelper.GetName(C);
      if (string.IsNullOrEmpty(n)) return null;
      if (owner == null || ReferenceEquals(owner, root)) return n;
      string on = TComponentHelper.GetName(owner);
      return string.IsNullOrEmpty(on) ? null : on + "." + n;
    }

    /// <summary>Writes a plain value by its kind.</summary>
    public void WriteValueOf(object Value, Type DeclaredType)
    {
      switch (Value)
      {
        case null: WriteValue(TValueType.vaNil); return;
        case bool b: WriteBoolean(b); return;
        case string s: WriteString(s); return;
        case char ch: WriteString(ch.ToString()); return;
        case double _: case float _: WriteFloat(Convert.ToDouble(Value, CultureInfo.InvariantCulture)); return;
        case decimal m: WriteValue(TValueType.vaCurrency); Write(BitConverter.GetBytes(decimal.ToInt64(m * 10000m))); return;
        case DateTime dt: WriteValue(TValueType.vaDate); Write(BitConverter.GetBytes(dt.ToOADate())); return;
        case byte[] bytes: WriteValue(TValueType.vaBinary); Write(BitConverter.GetBytes(bytes.Length)); Write(bytes); return;
        case Enum e:
          if (TPublished.IsSet(e.GetType())) { WriteSet(TPublished.SetNames(e)); return; }
          string n = Enum.GetName(e.GetType(), e);
          if (n != null) { WriteIdent(n); return; }
          TPublished.TryOrdinal(e, out long ev);
          WriteInteger(ev);
          return;
        case object[] list:
          WriteListBegin();
          foreach (object o in list) WriteValueOf(o, typeof(object));
          WriteListEnd();
          return;
      }
      if (TPublished.TryOrdinal(Value, out long l))
      {
        WriteInteger(l);
        return;
      }
      foreach (MethodInfo m in Value.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static))
        if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == Value.GetType()
          && (m.ReturnType == typeof(int) || m.ReturnType == typeof(uint) || m.ReturnType == typeof(long)))
        {
          WriteInteger(Convert.ToInt64(m.Invoke(null, new[] { Value }), CultureInfo.InvariantCulture));
          return;
        }
      WriteString(Convert.ToString(Value, CultureInfo.InvariantCulture));
    }

    public void WriteSet(IEnumerable<string> Names)
    {
      WriteValue(TValueType.vaSet);
      foreach (string n in Names) WriteStr(n);
      WriteStr("");
    }

    /// <summary>Each item's properties between item and end.</summary>
    public void WriteCollection(TCollection Value)
    {
      WriteValue(TValueType.vaCollection);
      if (Value != null)
        for (int i = 0; i < Value.Count; i++)
        {
          WriteListBegin();
          string old = FPropPath;
          FPropPath = "";
          try { WriteProperties(Value.get_Items(i)); }
          finally { FPropPath = old; }
          WriteListEnd();
        }
      WriteListEnd();
    }

  }
}
