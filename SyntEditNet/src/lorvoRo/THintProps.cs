/*
 * Holds the hint settings of a syntax memo: a flag set of hint kinds to show, a delay and four
 * positive integer limits kept in this object, while Color and Font are read and written straight
 * through the owner's FHint, so this object keeps no copy of them. The constructor fills in the
 * defaults that the DefaultValue attributes declare. Every integer setter rejects zero or negative
 * values with an exception. Assign copies all eight properties from another instance through those
 * same setters. The remaining members forward the persistence and class-reference protocol to the
 * library helpers.
 */
namespace lorvoRo
{
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

  public partial class THintProps : System.MarshalByRefObject, Borland.Vcl.Classes.IPersistent
  {
    /// <summary>
    /// Owning memo. Color and Font go through its FHint, so both the owner and its FHint must be
    /// non-null before either property is used.
    /// </summary>
    internal TCustomSyntaxMemo FOwner;
    /// <summary>
    /// Flag combination; the constructor sets four flags joined with bitwise OR.
    /// </summary>
    internal TSyntShowHints FShowHints;
    /// <summary>
    /// The setters keep each of these five integers at 1 or more; internal code that writes the
    /// fields directly skips that check.
    /// </summary>
    internal Int32 FDelayBefore;
    internal Int32 FTimeCollapsed;
    internal Int32 FTimeGutter;
    internal Int32 FTimeTokens;
    internal Int32 FCollapsedLines;

    /// <summary>
    /// There is no backing field: the value lives on the owner's hint object, so anything else
    /// holding the same owner sees the same colour and font.
    /// </summary>
    internal Borland.Vcl.Graphics.TColor GetColor()
    {
      return FOwner.FHint.Color;
    }

    internal Borland.Vcl.Graphics.TFont GetFont()
    {
      return FOwner.FHint.Font;
    }

    internal void SetColor([In]Borland.Vcl.Graphics.TColor Value)
    {
      FOwner.FHint.Color = Value;
    }

    /// <summary>
    /// Example: 0 or -100 throws and leaves the old value in place, while 1 is stored. The four
    /// setters below apply the same check with the same message.
    /// </summary>
    internal void SetDelayBefore([In]Int32 Value)
    {
      if (Value <= 0)
        throw new Exception("Time must be greater 0");
      FDelayBefore = Value;
    }

    internal void SetFont([In]Borland.Vcl.Graphics.TFont Value)
    {
      FOwner.FHint.Font = Value;
    }

    internal void SetShowHints([In]TSyntShowHints Value)
    {
      FShowHints = Value;
    }

    internal void SetTimeCollapsed([In]Int32 Value)
    {
      if (Value <= 0)
        throw new Exception("Time must be greater 0");
      FTimeCollapsed = Value;
    }

    internal void SetTimeGutter([In]Int32 Value)
    {
      if (Value <= 0)
        throw new Exception("Time must be greater 0");
      FTimeGutter = Value;
    }

    internal void SetTimeTokens([In]Int32 Value)
    {
      if (Value <= 0)
        throw new Exception("Time must be greater 0");
      FTimeTokens = Value;
    }

    internal void SetCollapsedLines([In]Int32 Value)
    {
      if (Value <= 0)
        throw new Exception("Time must be greater 0");
      FCollapsedLines = Value;
    }

    /// <summary>
    /// These defaults match the DefaultValue attributes on the properties (500, 10000, 5000, 10000,
    /// 20). Font and colour are not touched here, so they start as the owner's hint already has
    /// them.
    /// </summary>
    public THintProps(TCustomSyntaxMemo AOwner) : base()
    {
      Borland.Vcl.Classes.TPersistentHelper.Create(this);
      FOwner = AOwner;
      FTimeGutter = 5000;
      FTimeTokens = 10000;
      FDelayBefore = 500;
      FTimeCollapsed = 10000;
      FCollapsedLines = 20;
      // Goes through the property setter, which stores the flags unchanged.
      ShowHints = TSyntShowHints.shScroll | TSyntShowHints.shCollapsed | TSyntShowHints.shGutter | TSyntShowHints.shTokens;
    }

    /// <summary>
    /// Any other source type, including null, is ignored silently, with no error and no fallback to
    /// a generic assign. Because each value passes through a setter, the source's integers are
    /// checked again. Font and Color are copied into this owner's hint, not stored here.
    /// </summary>
    public virtual void Assign(System.MarshalByRefObject Source)
    {
      if (Source is THintProps)
      {
        THintProps H = ((THintProps)(Source));
        Font = H.Font;
        Color = H.Color;
        ShowHints = H.ShowHints;
        DelayBefore = H.DelayBefore;
        TimeCollapsed = H.TimeCollapsed;
        TimeGutter = H.TimeGutter;
        TimeTokens = H.TimeTokens;
        CollapsedLines = H.CollapsedLines;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public Borland.Vcl.Graphics.TFont Font
    {
      get
      {
        return GetFont();
      }

      [param: In]
      set
      {
        SetFont(value);
      }

    }

    [System.ComponentModel.Browsable(true)]
    public Borland.Vcl.Graphics.TColor Color
    {
      get
      {
        return GetColor();
      }

      [param: In]
      set
      {
        SetColor(value);
      }

    }

    [System.ComponentModel.Browsable(true)]
    public TSyntShowHints ShowHints
    {
      get
      {
        return FShowHints;
      }

      [param: In]
      set
      {
        SetShowHints(value);
      }

    }

    /// <summary>
    /// DefaultValue only tells designers and streaming what the constructor already sets; it
    /// assigns nothing by itself.
    /// </summary>
    [System.ComponentModel.DefaultValue(500), System.ComponentModel.Browsable(true)]
    public Int32 DelayBefore
    {
      get
      {
        return FDelayBefore;
      }

      [param: In]
      set
      {
        SetDelayBefore(value);
      }

    }

    [System.ComponentModel.DefaultValue(10000), System.ComponentModel.Browsable(true)]
    public Int32 TimeCollapsed
    {
      get
      {
        return FTimeCollapsed;
      }

      [param: In]
      set
      {
        SetTimeCollapsed(value);
      }

    }

    [System.ComponentModel.DefaultValue(5000), System.ComponentModel.Browsable(true)]
    public Int32 TimeGutter
    {
      get
      {
        return FTimeGutter;
      }

      [param: In]
      set
      {
        SetTimeGutter(value);
      }

    }

    [System.ComponentModel.DefaultValue(10000), System.ComponentModel.Browsable(true)]
    public Int32 TimeTokens
    {
      get
      {
        return FTimeTokens;
      }

      [param: In]
      set
      {
        SetTimeTokens(value);
      }

    }

    [System.ComponentModel.DefaultValue(20), System.ComponentModel.Browsable(true)]
    public Int32 CollapsedLines
    {
      get
      {
        return FCollapsedLines;
      }

      [param: In]
      set
      {
        SetCollapsedLines(value);
      }

    }

    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      Borland.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
    }

    /// <summary>
    /// Explicit interface members like this one forward to the protected virtual method, so a
    /// subclass override is also reached through IPersistent.
    /// </summary>
    void Borland.Vcl.Classes.IPersistent.AssignTo(System.MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }

    protected internal virtual void DefineProperties(Borland.Vcl.Classes.TFiler Filer)
    {
      Borland.Vcl.Classes.TPersistentHelper.DefineProperties(this, Filer);
    }

    void Borland.Vcl.Classes.IPersistent.DefineProperties(Borland.Vcl.Classes.TFiler Filer)
    {
      DefineProperties(Filer);
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return Borland.Vcl.Classes.TPersistentHelper.GetOwner(this);
    }

    System.MarshalByRefObject Borland.Vcl.Classes.IPersistent.GetOwner()
    {
      return GetOwner();
    }

    public virtual string GetNamePath()
    {
      return Borland.Vcl.Classes.TPersistentHelper.GetNamePath(this);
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

    public static string ClassName(HintPropsClass Self)
    {
      return Borland.Delphi.System.TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(HintPropsClass Self, [In]string Name)
    {
      return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
    public static Borland.Delphi.System.ClassReference ClassParent(HintPropsClass Self)
    {
      return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
    }

    public static Type ClassInfo(HintPropsClass Self)
    {
      return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(HintPropsClass Self, Borland.Delphi.System.ClassReference AClass)
    {
      return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static System.Reflection.MemberInfo MethodAddress(HintPropsClass Self, [In]string AName)
    {
      return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(HintPropsClass Self, System.Reflection.MemberInfo ACode)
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
    /// Forces the type initializer of Unit in this namespace to run before THintProps is first
    /// used.
    /// </summary>
    static THintProps()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [ComVisible(false), CLSCompliantAttribute(false)]
    public partial class HintPropsClass : Borland.Delphi.System.ClassReference
    {
      /// <summary>
      /// Single class-reference instance, created once by the static constructor below.
      /// </summary>
      static HintPropsClass HintPropsClassObject;

      public HintPropsClass() : base()
      {
        FInstanceTypeHandle = typeof(THintProps).TypeHandle;
      }

      static HintPropsClass()
      {
        HintPropsClassObject = new HintPropsClass();
        // Running THintProps's type initializer here means the Unit initialization above also
        // happens as soon as the class reference is touched.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THintProps).TypeHandle);
      }

      /// <summary>
      /// Builds a new hint-properties object for the given owner. The result is typed as object, so
      /// callers must cast it.
      /// </summary>
      public virtual object CreateInstance(TCustomSyntaxMemo AOwner)
      {
        return new THintProps(AOwner);
      }
    }
  }
}
