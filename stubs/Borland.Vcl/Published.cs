// Stand-in for Borland's VCL for .NET: the published properties of a class as the streaming system
// and TypInfo see them, headless and written from the callers. A property is published when it is
// public and marked [Browsable(true)], when a class redeclares it as a public get_X/set_X pair, or
// when the stand-in's class is listed below as publishing it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Borland.Vcl.Controls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;

namespace Borland.Vcl.Classes
{
  /// <summary>A property a class exposes as a public get_X()/set_X(Value) method pair.</summary>
  internal sealed class TMethodPairProperty : PropertyInfo
  {
    readonly string FName;
    readonly MethodInfo FGet, FSet;
    readonly Type FReflected;

    public TMethodPairProperty(string AName, MethodInfo AGet, MethodInfo ASet, Type AReflected)
    {
      FName = AName; FGet = AGet; FSet = ASet; FReflected = AReflected;
    }

    public override string Name => FName;
    public override Type PropertyType => FGet.ReturnType;
    public override Type DeclaringType => FGet.DeclaringType;
    public override Type ReflectedType => FReflected;
    public override PropertyAttributes Attributes => PropertyAttributes.None;
    public override bool CanRead => true;
    public override bool CanWrite => FSet != null;
    public override MethodInfo[] GetAccessors(bool nonPublic) => FSet == null ? new[] { FGet } : new[] { FGet, FSet };
    public override MethodInfo GetGetMethod(bool nonPublic) => FGet;
    public override MethodInfo GetSetMethod(bool nonPublic) => FSet;
    public override ParameterInfo[] GetIndexParameters() => Array.Empty<ParameterInfo>();
    /// <summary>
    /// The index argument is ignored and the getter is always invoked with no arguments. A real
    /// PropertyInfo passes the index on to the getter, and a getter without parameters then throws
    /// when the index is not empty.
    /// </summary>
    public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture) =>
      FGet.Invoke(obj, invokeAttr, binder, null, culture);
    public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
    {
      if (FSet == null) throw new ArgumentException("Property " + FName + " is read-only");
      // Here too the index argument is ignored, and only the value reaches the set_X method.
      FSet.Invoke(obj, invokeAttr, binder, new[] { value }, culture);
    }
    /// <summary>
    /// The attributes come from the get_X method, unlike a real PropertyInfo, whose attributes are
    /// those declared on the property itself. So a [Browsable] or [DefaultValue] on this pair must
    /// sit on the getter to be seen.
    /// </summary>
    public override object[] GetCustomAttributes(bool inherit) => FGet.GetCustomAttributes(inherit);
    public override object[] GetCustomAttributes(Type attributeType, bool inherit) => FGet.GetCustomAttributes(attributeType, inherit);
    public override bool IsDefined(Type attributeType, bool inherit) => FGet.IsDefined(attributeType, inherit);
  }

  /// <summary>Finds the published and the public properties of classes.</summary>
  internal static class TPublished
  {
    const BindingFlags PublicInstance = BindingFlags.Public | BindingFlags.Instance;
    static readonly Dictionary<Type, List<PropertyInfo>> FCache = new Dictionary<Type, List<PropertyInfo>>();

    static bool IsIndexed(PropertyInfo p) => p.GetIndexParameters().Length > 0;

    const string FWinCommon = " Anchors Color Constraints Ctl3D Enabled Font ParentColor ParentCtl3D ParentFont ParentShowHint PopupMenu ShowHint TabOrder TabStop Visible";

    /// <summary>The properties the stand-in's standard controls have from their ancestors and publish,
    /// as the runtime's same classes do (a control's bounds, cursor and hint; an edit's text, ...).</summary>
    static readonly Dictionary<Type, string> FPublishes = new Dictionary<Type, string>
    {
      { typeof(TControl), "Left Top Width Height Cursor Hint" },
      { typeof(TForm), "Action ActiveControl Align Anchors BorderStyle Caption ClientHeight ClientWidth Color Constraints Ctl3D Enabled Font " +
        "HorzScrollBar KeyPreview Menu OldCreateOrder ParentFont PixelsPerInch PopupMenu Position ShowHint VertScrollBar Visible" },
      { typeof(TEdit), "AutoSelect AutoSize BorderStyle CharCase HideSelection MaxLength PasswordChar ReadOnly Text" + FWinCommon },
      { typeof(TMemo), "Align Alignment BorderStyle HideSelection Lines MaxLength ReadOnly ScrollBars WantReturns WantTabs WordWrap" + FWinCommon },
      { typeof(TButton), "Action Anchors Cancel Caption Constraints Default Enabled Font ModalResult ParentFont ParentShowHint PopupMenu ShowHint TabOrder TabStop Visible" },
      { typeof(TCheckBox), "Action Alignment AllowGrayed Caption Checked State" + FWinCommon },
      { typeof(TRadioButton), "Action Alignment Caption Checked" + FWinCommon },
      { typeof(TLabel), "Align Alignment Anchors AutoSize Caption Color Constraints Enabled FocusControl Font Layout ParentColor ParentFont ParentShowHint PopupMenu ShowAccelChar ShowHint Transparent Visible WordWrap" },
      { typeof(TComboBox), "AutoComplete AutoDropDown CharCase DropDownCount ItemHeight ItemIndex Items MaxLength Sorted Style Text" + FWinCommon },
      { typeof(TListBox), "Align BorderStyle Columns IntegralHeight ItemHeight Items MultiSelect Sorted Style" + FWinCommon },
      { typeof(TGroupBox), "Align Caption" + FWinCommon },
      { typeof(TRadioGroup), "Align Caption Columns ItemIndex Items" + FWinCommon },
      { typeof(TPanel), "Align Alignment BevelInner BevelOuter BevelWidth BorderStyle Caption" + FWinCommon },
    };

    /// <summary>The published properties of a class, the base class's first.</summary>
    public static List<PropertyInfo> Of(Type AType)
    {
      lock (FCache)
      {
        if (FCache.TryGetValue(AType, out List<PropertyInfo> r)) return r;
        r = new List<PropertyInfo>();
        Dictionary<string, int> byName = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        List<Type> chain = new List<Type>();
        for (Type t = AType; t != null && t != typeof(object) && t != typeof(MarshalByRefObject) && t != typeof(Component); t = t.BaseType) chain.Insert(0, t);
        foreach (Type t in chain)
        {
          foreach (PropertyInfo p in t.GetProperties(PublicInstance | BindingFlags.DeclaredOnly))
          {
            if (IsIndexed(p) || p.GetGetMethod() == null) continue;
            BrowsableAttribute b = p.GetCustomAttribute<BrowsableAttribute>(true);
            bool published = b != null && b.Browsable;
            if (byName.TryGetValue(p.Name, out int i))
            {
              if (b != null && !b.Browsable) { r[i] = null; byName.Remove(p.Name); }
              else if (published || r[i] != null) r[i] = p;
              continue;
            }
            if (!published && !(b == null && Fallback(AType) && p.GetSetMethod() != null && p.Name != "Handle" && !typeof(Delegate).IsAssignableFrom(p.PropertyType))) continue;
            byName[p.Name] = r.Count;
            r.Add(p);
          }
          foreach (MethodInfo g in t.GetMethods(PublicInstance | BindingFlags.DeclaredOnly))
          {
            if (!g.Name.StartsWith("get_") || g.GetParameters().Length != 0 || g.ReturnType == typeof(void)) continue;
            string name = g.Name.Substring(4);
            if (name == "" || t.GetProperty(name, PublicInstance | BindingFlags.DeclaredOnly) != null) continue;
            MethodInfo s = FindSetter(t, name, g.ReturnType);
            bool persistent = typeof(TPersistent).IsAssignableFrom(g.ReturnType) || typeof(IPersistent).IsAssignableFrom(g.ReturnType);
            if (s == null && !persistent) continue;
            BrowsableAttribute b = g.GetCustomAttribute<BrowsableAttribute>(true);
            if (b != null && !b.Browsable) continue;
            PropertyInfo p = new TMethodPairProperty(name, g, s, AType);
            if (byName.TryGetValue(name, out int i)) r[i] = p;
            else { byName[name] = r.Count; r.Add(p); }
          }
          if (FPublishes.TryGetValue(t, out string listed))
            foreach (string name in listed.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
              if (byName.ContainsKey(name)) continue;
              PropertyInfo p = Array.Find(t.GetProperties(PublicInstance), q => q.Name == name && !IsIndexed(q));
              if (p == null) continue;
              byName[name] = r.Count;
              r.Add(p);
            }
        }
        bool component = typeof(Component).IsAssignableFrom(AType);
        // Name is removed from a component's list. The runtime's TComponent publishes Name with
        // stored False, so TypInfo lists it there even though streaming writes it only in the
        // object's header.
        r.RemoveAll(p => p == null || component && string.Equals(p.Name, "Name", StringComparison.OrdinalIgnoreCase));
        FCache[AType] = r;
        return r;
      }
    }

    /// <summary>The stand-in's own persistent classes that mark no property as published (fonts,
    /// pens, brushes) publish their public read-write properties; those that define their own
    /// properties (string lists) publish none.</summary>
    static bool Fallback(Type AType)
    {
      if (AType.Assembly != typeof(TPublished).Assembly || typeof(Component).IsAssignableFrom(AType)) return false;
      if (typeof(TCollection).IsAssignableFrom(AType) || typeof(TCollectionItem).IsAssignableFrom(AType)) return false;
      MethodInfo d = AType.GetMethod("DefineProperties", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(TFiler) }, null);
      if (d != null && d.DeclaringType != typeof(TPersistent)) return false;
      foreach (PropertyInfo p in AType.GetProperties(PublicInstance))
      {
        BrowsableAttribute b = p.GetCustomAttribute<BrowsableAttribute>(true);
        if (b != null && b.Browsable) return false;
      }
      return true;
    }

    static MethodInfo FindSetter(Type t, string Name, Type ValueType)
    {
      foreach (MethodInfo m in t.GetMethods(PublicInstance))
        if (m.Name == "set_" + Name && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == ValueType) return m;
      return null;
    }

    /// <summary>A property of the class by name: published first, then any public one.</summary>
    public static PropertyInfo Find(Type AType, string Name)
    {
      foreach (PropertyInfo p in Of(AType))
        if (string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase)) return p;
      for (Type t = AType; t != null; t = t.BaseType)
      {
        foreach (PropertyInfo p in t.GetProperties(PublicInstance | BindingFlags.DeclaredOnly))
          if (!IsIndexed(p) && string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase)) return p;
        foreach (MethodInfo g in t.GetMethods(PublicInstance | BindingFlags.DeclaredOnly))
          if (g.GetParameters().Length == 0 && g.ReturnType != typeof(void) && string.Equals(g.Name, "get_" + Name, StringComparison.OrdinalIgnoreCase))
            return new TMethodPairProperty(g.Name.Substring(4), g, FindSetter(AType, g.Name.Substring(4), g.ReturnType), AType);
      }
      return null;
    }

    /// <summary>A public event of the class by name.</summary>
    public static EventInfo FindEvent(Type AType, string Name)
    {
      foreach (EventInfo e in AType.GetEvents(PublicInstance))
        if (string.Equals(e.Name, Name, StringComparison.OrdinalIgnoreCase)) return e;
      return null;
    }

    /// <summary>Whether a published property is stored: its stored_X() method, if any, says.</summary>
    public static bool IsStored(object Instance, PropertyInfo Prop)
    {
      MethodInfo m = Instance.GetType().GetMethod("stored_" + Prop.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
      if (m != null && m.ReturnType == typeof(bool)) return (bool)m.Invoke(Instance, null);
      return true;
    }

    /// <summary>The declared default of a property, or nil when it has none.</summary>
    public static object DefaultOf(PropertyInfo Prop)
    {
      DefaultValueAttribute d = Prop.GetCustomAttribute<DefaultValueAttribute>(true);
      if (d == null && Prop is TMethodPairProperty mp) d = mp.GetGetMethod(false).ReturnParameter.GetCustomAttribute<DefaultValueAttribute>(true);
      return d?.Value;
    }

    /// <summary>The ordinal value of an ordinal, enum, boolean or char value.</summary>
    public static bool TryOrdinal(object Value, out long Result)
    {
      Result = 0;
      switch (Value)
      {
        case null: return false;
        case bool b: Result = b ? 1 : 0; return true;
        case char c: Result = c; return true;
        case Enum e: Result = Convert.ToInt64(Convert.ChangeType(e, Enum.GetUnderlyingType(e.GetType()), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture); return true;
        case sbyte _: case byte _: case short _: case ushort _: case int _: case uint _: case long _:
          Result = Convert.ToInt64(Value, CultureInfo.InvariantCulture); return true;
        case ulong u: Result = unchecked((long)u); return true;
      }
      return false;
    }

    /// <summary>Whether the value equals the declared default (ordinals compare by number).</summary>
    public static bool IsDefault(PropertyInfo Prop, object Value)
    {
      object d = DefaultOf(Prop);
      if (d == null) return false;
      if (TryOrdinal(Value, out long a) && TryOrdinal(d, out long b)) return a == b;
      return Equals(d, Value);
    }

    /// <summary>Converts a value read from a stream to the property's type.</summary>
    public static object ConvertTo(object Value, Type Target)
    {
      if (Value == null) return Target.IsValueType ? Activator.CreateInstance(Target) : null;
      if (Target.IsInstanceOfType(Value)) return Value;
      Type u = Nullable.GetUnderlyingType(Target) ?? Target;
      if (u.IsEnum)
      {
        if (Value is string s) return Enum.Parse(u, s, true);
        return Enum.ToObject(u, Convert.ChangeType(Value, Enum.GetUnderlyingType(u), CultureInfo.InvariantCulture));
      }
      if (u == typeof(char))
      {
        if (Value is string s) return s.Length > 0 ? s[0] : '\0';
        return (char)Convert.ToInt32(Value, CultureInfo.InvariantCulture);
      }
      if (u == typeof(string)) return Convert.ToString(Value, CultureInfo.InvariantCulture);
      if (u == typeof(bool) && Value is string bs) return string.Equals(bs, "True", StringComparison.OrdinalIgnoreCase);
      if (u.IsPrimitive && u != typeof(double) && u != typeof(float) && !(Value is double) && !(Value is float) && TryOrdinal(Value, out long l))
        return FromLong(l, u);
      if (Value is IConvertible && (u.IsPrimitive || u == typeof(decimal) || u == typeof(DateTime)))
        return Convert.ChangeType(Value, u, CultureInfo.InvariantCulture);
      foreach (MethodInfo m in u.GetMethods(BindingFlags.Public | BindingFlags.Static))
        if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == u && m.GetParameters().Length == 1)
        {
          Type pt = m.GetParameters()[0].ParameterType;
          if (pt.IsInstanceOfType(Value)) return m.Invoke(null, new[] { Value });
          if (pt.IsPrimitive && Value is IConvertible)
            try { return m.Invoke(null, new[] { Convert.ChangeType(Value, pt, CultureInfo.InvariantCulture) }); } catch (Exception) { }
        }
      return Convert.ChangeType(Value, u, CultureInfo.InvariantCulture);
    }

    static object FromLong(long l, Type u)
    {
      unchecked
      {
        if (u == typeof(int)) return (int)l;
        if (u == typeof(uint)) return (uint)l;
        if (u == typeof(short)) return (short)l;
        if (u == typeof(ushort)) return (ushort)l;
        if (u == typeof(byte)) return (byte)l;
        if (u == typeof(sbyte)) return (sbyte)l;
        if (u == typeof(ulong)) return (ulong)l;
        if (u == typeof(bool)) return l != 0;
        if (u == typeof(char)) return (char)l;
        return l;
      }
    }

    /// <summary>A [Flags] enum stands for a set.</summary>
    public static bool IsSet(Type T) => T.IsEnum && T.IsDefined(typeof(FlagsAttribute), false);

    /// <summary>The element names of a set value: the single-bit members it holds.</summary>
    public static List<string> SetNames(object Value)
    {
      List<string> r = new List<string>();
      Type t = Value.GetType();
      TryOrdinal(Value, out long v);
      foreach (object m in Enum.GetValues(t))
      {
        TryOrdinal(m, out long bit);
        if (bit == 0 || (bit & (bit - 1)) != 0) continue;
        if ((v & bit) == bit) r.Add(Enum.GetName(t, m));
      }
      return r;
    }

    public static object SetFromNames(Type T, IEnumerable<string> Names)
    {
      long v = 0;
      foreach (string n in Names)
      {
        object m = Enum.Parse(T, n, true);
        TryOrdinal(m, out long bit);
        v |= bit;
      }
      return Enum.ToObject(T, v);
    }
  }
}
