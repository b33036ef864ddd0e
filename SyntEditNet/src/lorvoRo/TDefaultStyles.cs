/*
 * Keeps four editor display formats, for the current line, search marks, selection marks and
 * collapse marks, on behalf of one syntax memo control. The constructor builds each format with
 * its default look and hooks its change event to StyleChanged, which repaints the owner. The
 * setters and Assign copy values into these owned formats and never swap the instances, so the
 * event hooks stay in place for the object's whole life. Dispose frees the formats once. The
 * persistence and class-info members pass their work to the VCL helper classes.
 */
namespace lorvoRo
{
using ecLists;
using ixteLio;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;

  // TDefaultStyles

  /// <summary>
  /// Хранит коллекцию стилей по умолчанию
  /// </summary>
  public partial class TDefaultStyles : System.MarshalByRefObject, System.IDisposable, Borland.Vcl.Classes.IPersistent
  {
    /// <summary>
    /// StyleChanged calls Invalidate on this field with no null check, so a null owner given to the
    /// constructor makes any style change throw.
    /// </summary>
    internal TCustomSyntaxMemo FOwner;
    /// <summary>
    /// These four formats are created in the constructor and freed in Dispose, so this object owns
    /// them and callers must not free them.
    /// </summary>
    internal TSyntaxFormat FCurrentLine;
    internal TSyntaxFormat FSearchMark;
    internal TSyntaxFormat FSelectioMark;
    internal TSyntaxFormat FCollapseMark;
    protected internal bool Disposed_;

    /// <summary>
    /// Each setter copies the value into the owned format rather than keeping the reference, so the
    /// caller keeps ownership of Value.
    /// </summary>
    internal void SetCurrentLine(TSyntaxFormat Value)
    {
      FCurrentLine.Assign(Value);
      StyleChanged(FCurrentLine);
    }

    internal void SetSearchMark(TSyntaxFormat Value)
    {
      FSearchMark.Assign(Value);
      StyleChanged(FSearchMark);
    }

    internal void SetSelectioMark(TSyntaxFormat Value)
    {
      FSelectioMark.Assign(Value);
      StyleChanged(FSelectioMark);
    }

    /// <summary>
    /// Any change to one of the styles repaints the whole owner control.
    /// </summary>
    internal void StyleChanged(object Sender)
    {
      FOwner.Invalidate();
    }

    internal void SetCollapseMark(TSyntaxFormat Value)
    {
      FCollapseMark.Assign(Value);
      StyleChanged(FCollapseMark);
    }

    /// <summary>
    /// Each format gets StyleChanged as its change handler, so edits made through the property
    /// getters also repaint the control.
    /// </summary>
    public TDefaultStyles(TCustomSyntaxMemo AOwner)
    {
      TPersistentHelper.Create(this);
      FOwner = AOwner;
      FCurrentLine = new TSyntaxFormat(null);
      // A background format with a clNone colour gives no visible current-line tint until a colour
      // is set.
      FCurrentLine.FormatType = TFormatType.ftBackGround;
      FCurrentLine.BgColor = TColor.clNone;
      // The change handler is attached only after the defaults are set, so building the defaults
      // does not invalidate the owner while it may still be under construction.
      FCurrentLine.set_OnChange(new TNotifyEvent(StyleChanged));
      FSearchMark = new TSyntaxFormat(null);
      FSearchMark.FormatType = TFormatType.ftColor;
      FSearchMark.Font.Color = TColor.clWhite;
      FSearchMark.BgColor = TColor.clBlack;
      // The search mark defaults to white text on black.
      FSearchMark.set_OnChange(new TNotifyEvent(StyleChanged));
      FSelectioMark = new TSyntaxFormat(null);
      FSelectioMark.FormatType = TFormatType.ftColor;
      // The selection mark uses the system highlight colours, so it follows the user's colour
      // scheme.
      FSelectioMark.Font.Color = TColor.clHighlightText;
      FSelectioMark.BgColor = TColor.clHighlight;
      FSelectioMark.set_OnChange(new TNotifyEvent(StyleChanged));
      FCollapseMark = new TSyntaxFormat(null);
      FCollapseMark.FormatType = TFormatType.ftColor;
      FCollapseMark.Font.Color = TColor.clSilver;
      // The collapse mark is boxed on all four sides, in the same colour as its text.
      for (int i = 0; i < 4; i++)
      {
        FCollapseMark.set_BorderColors(i, TColor.clSilver);
        // The indexer sets the border line type for side i, and the loop covers sides 0 to 3.
        FCollapseMark[i] = TBorderLineType.blSolid;
      }
      FCollapseMark.set_OnChange(new TNotifyEvent(StyleChanged));
    }

    public virtual void Dispose()
    {
      // The Disposed_ flag turns a second Dispose into a no-op, so the four formats are never
      // freed twice.
      if (!Disposed_)
      {
        FSearchMark.Free();
        FSelectioMark.Free();
        FCurrentLine.Free();
        FCollapseMark.Free();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Assigning through the formats fires their change handlers, so the owner repaints with no
    /// extra call here.
    /// </summary>
    public virtual void Assign(System.MarshalByRefObject Source)
    {
      // A source of any other type is ignored, with no exception and no change.
      if (Source is TDefaultStyles)
      {
        TDefaultStyles src = (TDefaultStyles)Source;
        // All four formats are copied, in the order search, selection, current line, collapse. The
        // owned instances stay the same objects, so their change hooks survive the copy.
        FSearchMark.Assign(src.FSearchMark);
        FSelectioMark.Assign(src.FSelectioMark);
        FCurrentLine.Assign(src.FCurrentLine);
        FCollapseMark.Assign(src.FCollapseMark);
      }
    }

    /// <summary>
    /// The getter returns the live owned instance, so a caller that edits it changes the style in
    /// place. The setter copies from the value it is given.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public TSyntaxFormat SelectioMark
    {
      get { return FSelectioMark; }
      set { SetSelectioMark(value); }
    }

    [System.ComponentModel.Browsable(true)]
    public TSyntaxFormat SearchMark
    {
      get { return FSearchMark; }
      set { SetSearchMark(value); }
    }

    [System.ComponentModel.Browsable(true)]
    public TSyntaxFormat CurrentLine
    {
      get { return FCurrentLine; }
      set { SetCurrentLine(value); }
    }

    [System.ComponentModel.Browsable(true)]
    public TSyntaxFormat CollapseMark
    {
      get { return FCollapseMark; }
      set { SetCollapseMark(value); }
    }

    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      // Persistence calls, such as AssignTo, DefineProperties, GetOwner and the name path, are
      // passed to TPersistentHelper with this object as the target.
      TPersistentHelper.AssignTo(this, Dest);
    }

    /// <summary>
    /// Explicit interface members route calls made through IPersistent to the protected virtual
    /// versions, so overrides in derived classes still take effect.
    /// </summary>
    void IPersistent.AssignTo(System.MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }

    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TPersistentHelper.DefineProperties(this, Filer);
    }

    void IPersistent.DefineProperties(TFiler Filer)
    {
      DefineProperties(Filer);
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return TPersistentHelper.GetOwner(this);
    }

    System.MarshalByRefObject IPersistent.GetOwner()
    {
      return GetOwner();
    }

    public virtual string GetNamePath()
    {
      return TPersistentHelper.GetNamePath(this);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    public void Free()
    {
      // Free goes through TObjectHelper, in the Delphi style of freeing objects.
      Borland.Delphi.System.TObjectHelper.Free(this);
    }

    [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
    public Borland.Delphi.System.ClassReference ClassType()
    {
      return Borland.Delphi.System.TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Class-level queries take a DefaultStylesClassInfo as Self, which acts as the class reference
    /// for TDefaultStyles, and pass it to TObjectHelper.
    /// </summary>
    public static string ClassName(DefaultStylesClassInfo Self)
    {
      return Borland.Delphi.System.TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(DefaultStylesClassInfo Self, string Name)
    {
      return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
    public static Borland.Delphi.System.ClassReference ClassParent(DefaultStylesClassInfo Self)
    {
      return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
    }

    public static System.Type ClassInfo(DefaultStylesClassInfo Self)
    {
      return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(DefaultStylesClassInfo Self, Borland.Delphi.System.ClassReference AClass)
    {
      return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static System.Reflection.MemberInfo MethodAddress(DefaultStylesClassInfo Self, string AName)
    {
      return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(DefaultStylesClassInfo Self, System.Reflection.MemberInfo ACode)
    {
      return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress(string AName)
    {
      return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class DefaultStylesClassInfo : Borland.Delphi.System.ClassReference
    {
      public DefaultStylesClassInfo()
      {
        // The class reference is tied to the TDefaultStyles type handle, so it identifies this
        // class in the class queries above.
        FInstanceTypeHandle = typeof(TDefaultStyles).TypeHandle;
      }

      public virtual object CreateInstance(TCustomSyntaxMemo AOwner)
      {
        // CreateInstance gives a class-reference way to build a TDefaultStyles for a given owner,
        // the same as calling the constructor directly.
        return new TDefaultStyles(AOwner);
      }
    }
  }
}
