/*
 * Holds the hint settings of a syntax memo owner: a delay, display times and a collapsed line
 * count kept as positive integers, a flag set choosing which kinds of hint appear, and a font and
 * color that are not stored here but read from and written to the owner's FHint object. The
 * constructor fills in defaults that match the DefaultValue attributes, and Assign copies all
 * eight properties through the public setters so the same checks apply. Persistence, naming and
 * class-level queries are forwarded to TPersistentHelper and TObjectHelper. A nested metaclass
 * builds instances for a given owner.
 */
namespace lorvoRo
{
using Borland.Delphi;
using Borland.Vcl;
using System;                                              
using System.ComponentModel;                               
using System.Runtime.InteropServices;

// ------------------------------
//          THintProps
// ------------------------------

[TUnitName("lorvoRo")]
public partial class THintProps : System.MarshalByRefObject, IPersistentHost
{
    /// <summary>
    /// Font lives on the owner's hint object, so reading or writing it acts on that shared hint
    /// rather than on a value held by this instance.
    /// </summary>
    [Browsable(true)]
    public TFont Font
    {
        get
        {
            TFont Result = GetFont();
            return Result;
        }
        [param: In]
        set
        {
            SetFont(value);
        }
    }
    /// <summary>
    /// Like Font, Color is passed straight through to the owner's FHint, so two THintProps with the
    /// same owner would see the same color.
    /// </summary>
    [Browsable(true)]
    public TColor Color
    {
        get
        {
            TColor Result = GetColor();
            return Result;
        }
        [param: In]
        set
        {
            SetColor(value);
        }
    }
    /// <summary>
    /// ShowHints is a flag set, so several hint kinds can be on at once; the setter stores the
    /// value unchecked.
    /// </summary>
    [Browsable(true)]
    public TSyntShowHints ShowHints
    {
        get
        {
            TSyntShowHints Result = FShowHints;
            return Result;
        }
        [param: In]
        set
        {
            SetShowHints(value);
        }
    }
    /// <summary>
    /// The setter rejects zero and negative values, so 0 throws while 1 is stored.
    /// </summary>
    [DefaultValue(500)]
    [Browsable(true)]
    public int DelayBefore
    {
        get
        {
            int Result = FDelayBefore;
            return Result;
        }
        [param: In]
        set
        {
            SetDelayBefore(value);
        }
    }
    [DefaultValue(10000)]
    [Browsable(true)]
    public int TimeCollapsed
    {
        get
        {
            int Result = FTimeCollapsed;
            return Result;
        }
        [param: In]
        set
        {
            SetTimeCollapsed(value);
        }
    }
    [DefaultValue(5000)]
    [Browsable(true)]
    public int TimeGutter
    {
        get
        {
            int Result = FTimeGutter;
            return Result;
        }
        [param: In]
        set
        {
            SetTimeGutter(value);
        }
    }
    [DefaultValue(10000)]
    [Browsable(true)]
    public int TimeTokens
    {
        get
        {
            int Result = FTimeTokens;
            return Result;
        }
        [param: In]
        set
        {
            SetTimeTokens(value);
        }
    }
    /// <summary>
    /// CollapsedLines goes through the same positive check as the time values.
    /// </summary>
    [DefaultValue(20)]
    [Browsable(true)]
    public int CollapsedLines
    {
        get
        {
            int Result = FCollapsedLines;
            return Result;
        }
        [param: In]
        set
        {
            SetCollapsedLines(value);
        }
    }
    internal TColor GetColor()
    {
        TColor Result = FOwner.FHint.Color;
        return Result;
    }
    internal TFont GetFont()
    {
        TFont Result = FOwner.FHint.Font;
        return Result;
    }
    internal void SetColor([In] TColor Value)
    {
        FOwner.FHint.Color = Value;
    }
    internal void SetDelayBefore([In] int Value)
    {
        // The check runs before the field is written, so a rejected value leaves the previous one
        // in place; for example, setting -1 after 500 keeps 500.
        if (Value <= 0)
            throw new Exception("Time must be greater 0");
        FDelayBefore = Value;
    }
    internal void SetFont([In] TFont Value)
    {
        FOwner.FHint.Font = Value;
    }
    internal void SetShowHints([In] TSyntShowHints Value)
    {
        FShowHints = Value;
    }
    internal void SetTimeCollapsed([In] int Value)
    {
        if (Value <= 0)
            throw new Exception("Time must be greater 0");
        FTimeCollapsed = Value;
    }
    internal void SetTimeGutter([In] int Value)
    {
        if (Value <= 0)
            throw new Exception("Time must be greater 0");
        FTimeGutter = Value;
    }
    internal void SetTimeTokens([In] int Value)
    {
        if (Value <= 0)
            throw new Exception("Time must be greater 0");
        FTimeTokens = Value;
    }
    internal void SetCollapsedLines([In] int Value)
    {
        if (Value <= 0)
            throw new Exception("Time must be greater 0");
        FCollapsedLines = Value;
    }
    /// <summary>
    /// TPersistentHelper.Create runs first, then FOwner is set before anything that touches Font or
    /// Color. The numeric fields are written directly, which bypasses the setters' checks; this is
    /// sound only while these constants stay above zero.
    /// </summary>
    public THintProps([In] TCustomSyntaxMemo AOwner) : base()
    {
        TPersistentHelper.Create(this);
        FOwner = AOwner;
        FTimeGutter = 5000;
        FTimeTokens = 10000;
        FDelayBefore = 500;
        FTimeCollapsed = 10000;
        FCollapsedLines = 20;
        // ShowHints starts with all four named hint kinds enabled.
        ShowHints = TSyntShowHints.shScroll | TSyntShowHints.shCollapsed | TSyntShowHints.shGutter | TSyntShowHints.shTokens;
    }
    /// <summary>
    /// A source that is not a THintProps is ignored without error. Font and Color are handed on to
    /// this owner's hint, and the numeric values pass through the setters again, so they are
    /// checked once more on the way in.
    /// </summary>
    public virtual void Assign([In] System.MarshalByRefObject Source)
    {
        if (Source is THintProps)
        {
            THintProps The_Source = (THintProps) Source;
            Font = The_Source.Font;
            Color = The_Source.Color;
            ShowHints = The_Source.ShowHints;
            DelayBefore = The_Source.DelayBefore;
            TimeCollapsed = The_Source.TimeCollapsed;
            TimeGutter = The_Source.TimeGutter;
            TimeTokens = The_Source.TimeTokens;
            CollapsedLines = The_Source.CollapsedLines;
        }
    }
    /// <summary>
    /// AssignTo is left to TPersistentHelper, because Assign only handles a THintProps source.
    /// </summary>
    protected internal virtual void AssignTo([In] System.MarshalByRefObject Dest)
    {
        TPersistentHelper.AssignTo(this, Dest);
    }
    /// <summary>
    /// Each explicit interface member forwards to the matching virtual method, so an override in a
    /// subclass is reached when the object is called through IPersistentHost.
    /// </summary>
    void IPersistentHost.AssignTo(System.MarshalByRefObject Dest)
    {
        this.AssignTo(Dest);
    }
    protected internal virtual void DefineProperties([In] TFiler Filer)
    {
        TPersistentHelper.DefineProperties(this, Filer);
    }
    void IPersistentHost.DefineProperties(TFiler Filer)
    {
        this.DefineProperties(Filer);
    }
    protected internal virtual System.MarshalByRefObject GetOwner()
    {
        System.MarshalByRefObject Result = TPersistentHelper.GetOwner(this);
        return Result;
    }
    System.MarshalByRefObject IPersistentHost.GetOwner()
    {
        return this.GetOwner();
    }
    public virtual string GetNamePath()
    {
        string Result = TPersistentHelper.GetNamePath(this);
        return Result;
    }
    public virtual IDesignerNotify GetRootDesigner()
    {
        IDesignerNotify Result = TPersistentHelper.GetRootDesigner(this);
        return Result;
    }
    /// <summary>
    /// Free and the members below delegate to TObjectHelper with this instance as the target.
    /// </summary>
    public void Free()
    {
        TObjectHelper.Free(this);
    }
    [return: TAliasType(typeof(ObjectClass))]
    public ObjectClass ClassType()
    {
        ObjectClass Result = TObjectHelper.ClassType(this);
        return Result;
    }
    [TMethodAttribute(0x4)]
    public static string ClassName(HintPropsMetaclass Self)
    {
        string Result = TObjectHelper.ClassName(Self);
        return Result;
    }
    [TMethodAttribute(0x4)]
    public static bool ClassNameIs(HintPropsMetaclass Self, [In] string Name)
    {
        bool Result = TObjectHelper.ClassNameIs(Self, Name);
        return Result;
    }
    [TMethodAttribute(0x4)]
    [return: TAliasType(typeof(ObjectClass))]
    public static ObjectClass ClassParent(HintPropsMetaclass Self)
    {
        ObjectClass Result = TObjectHelper.ClassParent(Self);
        return Result;
    }
    [TMethodAttribute(0x4)]
    public static System.Type ClassInfo(HintPropsMetaclass Self)
    {
        System.Type Result = TObjectHelper.ClassInfo(Self);
        return Result;
    }
    [TMethodAttribute(0x4)]
    public static bool InheritsFrom(HintPropsMetaclass Self, ObjectClass AClass)
    {
        bool Result = TObjectHelper.InheritsFrom(Self, AClass);
        return Result;
    }
    [TMethodAttribute(0x4)]
    public static System.Reflection.MemberInfo MethodAddress(HintPropsMetaclass Self, [In] string AName)
    {
        System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
        return Result;
    }
    [TMethodAttribute(0x4)]
    public static string MethodName(HintPropsMetaclass Self, System.Reflection.MemberInfo ACode)
    {
        string Result = TObjectHelper.MethodName(Self, ACode);
        return Result;
    }
    public object FieldAddress([In] string AName)
    {
        object Result = TObjectHelper.FieldAddress(this, AName);
        return Result;
    }
    public void Dispatch(ref object Message)
    {
        TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Forces the unit's class constructor to run so that unit-level setup is finished before this
    /// type is used.
    /// </summary>
    static THintProps()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
    }
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class HintPropsMetaclass : ObjectClass
    {
        /// <summary>
        /// FInstanceTypeHandle binds this metaclass to THintProps, so helper queries given the
        /// metaclass describe that type.
        /// </summary>
        public HintPropsMetaclass() : base()
        {
            FInstanceTypeHandle = typeof(THintProps).TypeHandle;
        }
        /// <summary>
        /// The new instance is returned typed as object, and the caller casts it. The owner passed
        /// in becomes the source of Font and Color.
        /// </summary>
        public virtual object CreateInstance([In] TCustomSyntaxMemo AOwner)
        {
            object Result = new THintProps(AOwner);
            return Result;
        }
        /// <summary>
        /// Builds sharedInstance and then runs the THintProps class constructor, which in turn runs
        /// the unit's class constructor, so using the metaclass first still triggers the same
        /// setup.
        /// </summary>
        static HintPropsMetaclass()
        {
            sharedInstance = new THintProps.HintPropsMetaclass();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THintProps).TypeHandle);
        }
    }
}
}
