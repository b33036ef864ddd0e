// Stand-in for Borland's VCL for .NET: the IDE's design interfaces (DesignIntf, DesignEditors) as a
// design-time package calls them, headless and written from the callers. The IDE is represented by
// the registrations and the designer interface; whoever plays the IDE implements IDesigner.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Borland.Delphi.System;
using Borland.Vcl.Design.DesignEditors;

namespace Borland.Vcl.Design.DesignIntf
{
  [Flags]
  public enum TPropertyAttributes
  {
    paValueList = 1, paSubProperties = 2, paDialog = 4, paMultiSelect = 8, paAutoUpdate = 16,
    paSortList = 32, paReadOnly = 64, paRevertable = 128
  }

  /// <summary>The designer of the form being edited: told when a component has changed.</summary>
  public partial interface IDesigner60
  {
    void Modified();
  }

  public partial interface IDesigner : IDesigner60 { }

  /// <summary>The IDE's registry of component and property editors.</summary>
  public partial class Unit
  {
    static readonly List<(ClassReference Component, ClassReference Editor)> FComponentEditors = new List<(ClassReference, ClassReference)>();
    static readonly List<(Type PropType, ClassReference Component, string Name, ClassReference Editor)> FPropertyEditors =
      new List<(Type, ClassReference, string, ClassReference)>();

    public static void RegisterComponentEditor(ClassReference ComponentClass, ClassReference ComponentEditor)
    {
      lock (FComponentEditors) FComponentEditors.Add((ComponentClass, ComponentEditor));
    }

    public static void RegisterPropertyEditor(Type PropertyType, ClassReference ComponentClass, string PropertyName, ClassReference EditorClass)
    {
      lock (FPropertyEditors) FPropertyEditors.Add((PropertyType, ComponentClass, PropertyName ?? "", EditorClass));
    }

    /// <summary>Distance from a type up to an ancestor, or -1 when it is not one.</summary>
    static int Depth(Type T, Type Ancestor)
    {
      for (int d = 0; T != null; T = T.BaseType, d++)
        if (T == Ancestor) return d;
      return -1;
    }

    /// <summary>The editor the IDE uses for a component: the one registered for its nearest class
    /// (the later registration wins for the same class); a plain TComponentEditor when none is.</summary>
    public static TComponentEditor GetComponentEditor(Component AComponent, IDesigner ADesigner)
    {
      ClassReference best = null; int bestDepth = int.MaxValue;
      lock (FComponentEditors)
        foreach (var r in FComponentEditors)
        {
          int d = Depth(AComponent.GetType(), r.Component.InstanceType);
          if (d >= 0 && d <= bestDepth) { best = r.Editor; bestDepth = d; }
        }
      if (best == null) return new TComponentEditor(AComponent, ADesigner);
      if (best is TComponentEditor._Class c) return (TComponentEditor)c.Create(AComponent, ADesigner);
      return (TComponentEditor)Activator.CreateInstance(best.InstanceType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
        null, new object[] { AComponent, ADesigner }, null);
    }

    /// <summary>The editor the IDE uses for a property of an object: the one registered for the property's
    /// type (or an ancestor), the object's nearest class and the property's name (or any name); null when none is.</summary>
    public static TPropertyEditor GetPropertyEditor(MarshalByRefObject AObject, string PropName, IDesigner ADesigner)
    {
      PropertyInfo p = AObject.GetType().GetProperty(PropName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      if (p == null) return null;
      ClassReference best = null; int bestDepth = int.MaxValue;
      lock (FPropertyEditors)
        foreach (var r in FPropertyEditors)
        {
          if (!r.PropType.IsAssignableFrom(p.PropertyType)) continue;
          if (r.Name != "" && !string.Equals(r.Name, PropName, StringComparison.OrdinalIgnoreCase)) continue;
          int d = r.Component == null ? int.MaxValue - 1 : Depth(AObject.GetType(), r.Component.InstanceType);
          if (d >= 0 && d <= bestDepth) { best = r.Editor; bestDepth = d; }
        }
      if (best == null) return null;
      var e = (TPropertyEditor)Activator.CreateInstance(best.InstanceType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
        null, new object[] { ADesigner, 1 }, null);
      e.SetPropEntry(0, AObject, p);
      return e;
    }
  }
}

namespace Borland.Vcl.Design.DesignEditors
{
  using Borland.Vcl.Classes;
  using Borland.Vcl.Design.DesignIntf;

  /// <summary>The editor of a component in the designer: its verbs for the context menu.</summary>
  public partial class TComponentEditor
  {
    /// <summary>The class reference of a component editor: creates the editor for a component.</summary>
    public partial class _Class : ClassReference
    {
      public static _Class _ = new _Class();
      public _Class() { FInstanceTypeHandle = typeof(TComponentEditor).TypeHandle; }
      public virtual object Create(Component AComponent, IDesigner ADesigner) =>
        Activator.CreateInstance(InstanceType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { AComponent, ADesigner }, null);
    }

    readonly Component FComponent;
    readonly IDesigner FDesigner;

    public TComponentEditor(Component AComponent, IDesigner ADesigner) { FComponent = AComponent; FDesigner = ADesigner; }

    public Component Component => FComponent;
    public IDesigner Designer => FDesigner;

    public virtual void ExecuteVerb(int Index) { }
    public virtual string GetVerb(int Index) => "";
    public virtual int GetVerbCount() => 0;
  }

  /// <summary>The editor of one property of the selected components in the object inspector.</summary>
  public partial class TPropertyEditor
  {
    readonly IDesigner FDesigner;
    readonly (MarshalByRefObject Instance, PropertyInfo Prop)[] FPropList;

    public TPropertyEditor(IDesigner ADesigner, int APropCount)
    {
      FDesigner = ADesigner;
      FPropList = new (MarshalByRefObject, PropertyInfo)[global::System.Math.Max(APropCount, 0)];
    }

    public IDesigner Designer => FDesigner;

    public void SetPropEntry(int Index, MarshalByRefObject AInstance, PropertyInfo AProp) => FPropList[Index] = (AInstance, AProp);
    public MarshalByRefObject GetComponent(int Index) => FPropList[Index].Instance;

    protected object GetPropValue() => FPropList[0].Prop.GetValue(FPropList[0].Instance);
    public int GetOrdValue() => Convert.ToInt32(GetPropValue());

    public virtual TPropertyAttributes GetAttributes() => TPropertyAttributes.paRevertable;
    public virtual string GetValue() => Convert.ToString(GetPropValue()) ?? "";
    public virtual void GetValues(TGetStrProc Proc) { }
    public virtual void Edit() { }
  }

  public partial class TOrdinalProperty : TPropertyEditor
  {
    public TOrdinalProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
    public override TPropertyAttributes GetAttributes() => TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
  }

  public partial class TStringProperty : TPropertyEditor
  {
    public TStringProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
    public override TPropertyAttributes GetAttributes() => TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
  }

  /// <summary>An object-valued property: shown with its own properties below it.</summary>
  public partial class TClassProperty : TPropertyEditor
  {
    public TClassProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
    public override TPropertyAttributes GetAttributes() => TPropertyAttributes.paSubProperties | TPropertyAttributes.paReadOnly;
  }

  /// <summary>A shortcut property.</summary>
  public partial class TShortCutProperty : TOrdinalProperty
  {
    public TShortCutProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
    public override TPropertyAttributes GetAttributes() => TPropertyAttributes.paMultiSelect | TPropertyAttributes.paValueList | TPropertyAttributes.paRevertable;
  }
}
