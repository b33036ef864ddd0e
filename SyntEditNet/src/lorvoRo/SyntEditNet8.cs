/*
 * Holds three sets of options that a TCustomSyntaxMemo owns. TNonPrinted sets the glyphs and font
 * used to show spaces, tabs and line breaks. TLineNumbers sets up the gutter numbering and builds
 * the text for each line number. TSyntAnimation uses a timer to draw a shape that shrinks on the
 * memo's canvas. Most setters store the new value and then ask the owner to repaint, usually only
 * while the feature is visible. Each class passes its IPersistent and class-level members on to
 * TPersistentHelper or TObjectHelper, has a nested metaclass that creates instances, and frees the
 * font or timer it owns once, guarded by Disposed_.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;

namespace lorvoRo
{
  public partial class TNonPrinted : MarshalByRefObject, IDisposable, Borland.Vcl.Classes.IPersistent
  {
    /// <summary>
    /// The memo that the setters repaint. It is passed in at construction, and Dispose neither
    /// frees nor clears it.
    /// </summary>
    internal TCustomSyntaxMemo FOwner;
    /// <summary>
    /// Created in the constructor and freed in Dispose. The Color property reads and writes this
    /// font's colour, so the glyph colour lives here even when UseFont is false.
    /// </summary>
    internal Borland.Vcl.Graphics.TFont FFont;
    internal char FSpaceChar;
    internal char FTabChar;
    internal char FLineBreakChar;
    /// <summary>
    /// Gates the repaint in every setter except SetVisible itself.
    /// </summary>
    internal bool FVisible;
    internal bool FUseFont;
    /// <summary>
    /// Set by Dispose so a second call does not free FFont again.
    /// </summary>
    protected internal bool Disposed_;
    /// <summary>
    /// The colour is stored on the font rather than in a field of its own. The whole memo is
    /// invalidated only when the marks are shown, because hidden marks need no repaint.
    /// </summary>
    internal void SetColor([In] Borland.Vcl.Graphics.TColor Value)
    {
      FFont.@Color = Value;
      if ( Visible )
        FOwner.@Invalidate();
    }
    /// <summary>
    /// Assign loads Value's settings into the owned font instead of keeping Value's reference, so
    /// this object still owns FFont. A repaint is needed only when the marks are shown and actually
    /// drawn with this font.
    /// </summary>
    internal void SetFont([In] Borland.Vcl.Graphics.TFont Value)
    {
      FFont.Assign(Value);
      if ( (Visible && UseFont) )
        FOwner.@Invalidate();
    }
    internal void SetLineBreakChar([In] char Value)
    {
      FLineBreakChar = Value;
      if ( Visible )
        FOwner.@Invalidate();
    }
    internal void SetSpaceChar([In] char Value)
    {
      FSpaceChar = Value;
      if ( Visible )
        FOwner.@Invalidate();
    }
    internal void SetTabChar([In] char Value)
    {
      FTabChar = Value;
      if ( Visible )
        FOwner.@Invalidate();
    }
    internal void SetUseFont([In] bool Value)
    {
      FUseFont = Value;
      if ( Visible )
        FOwner.@Invalidate();
    }
    /// <summary>
    /// Because of the comparison, setting the same value again does nothing. Unlike the other
    /// setters, this one calls UpdateEditor rather than Invalidate, and it does so whether the
    /// marks are being shown or hidden.
    /// </summary>
    internal void SetVisible([In] bool Value)
    {
      if ( FVisible != Value )
      {
        FVisible = Value;
        FOwner.@UpdateEditor();
      }
    }
    internal Borland.Vcl.Graphics.TColor GetColor()
    {
      return FFont.@Color;
    }
    /// <summary>
    /// TPersistentHelper.Create runs before any field is set. The three glyph code points match the
    /// DefaultValue attributes on SpaceChar, TabChar and LineBreakChar. Visible and UseFont keep
    /// their default of false.
    /// </summary>
    public TNonPrinted(TCustomSyntaxMemo AOwner):
      base()
    {
      TPersistentHelper.Create(this);
      FOwner = AOwner;
      FSpaceChar = (char)0xB7 /* unicode char */;
      FTabChar = (char)0x203A /* unicode char */;
      FLineBreakChar = (char)0xB6 /* unicode char */;
      FFont = new TFont();
      FFont.@Color = Borland.Vcl.Graphics.TColor.clSilver;
    }
    /// <summary>
    /// Frees the font on the first call only. Later calls find Disposed_ set and return.
    /// </summary>
    public virtual void Dispose()
    {
      if ( ! Disposed_ )
      {
        FFont.@Free();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// Fields are written directly rather than through the setters, so an Assign never invalidates
    /// or updates the owner. A source of any other type is ignored without error. The font is
    /// copied with FFont.Assign, so the two instances keep separate font objects.
    /// </summary>
    public virtual void Assign(System.MarshalByRefObject Source)
    {
      if ( Source is TNonPrinted )
      {
        TNonPrinted Src = (TNonPrinted)(Source);
        FSpaceChar = Src.@SpaceChar;
        FTabChar = Src.@TabChar;
        FLineBreakChar = Src.@LineBreakChar;
        FFont.Assign(Src.@Font);
        FVisible = Src.@Visible;
        FUseFont = Src.@UseFont;
      }
    }

    [ Browsable(false) ]
    public TCustomSyntaxMemo Owner
    {
      get
      {
        return FOwner;
      }
    }

    /// <summary>
    /// The setter goes through SetVisible, which skips the editor update when the value does not
    /// change.
    /// </summary>
    [ DefaultValue((short)0) ][ Browsable(true) ]
    public bool Visible
    {
      get
      {
        return FVisible;
      }
      [param: In]
      set
      {
        SetVisible(value);
      }
    }

    /// <summary>
    /// Backed by FFont.Color, so changing Font.Color through the Font property changes this value
    /// too.
    /// </summary>
    [ DefaultValue(12632256) ][ Browsable(true) ]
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

    [ DefaultValue((short)0) ][ Browsable(true) ]
    public bool UseFont
    {
      get
      {
        return FUseFont;
      }
      [param: In]
      set
      {
        SetUseFont(value);
      }
    }

    /// <summary>
    /// The getter returns the owned font itself. No OnChange handler is attached to it, so edits
    /// made through the returned object do not trigger a repaint on their own.
    /// </summary>
    [ Browsable(true) ]
    public Borland.Vcl.Graphics.TFont Font
    {
      get
      {
        return FFont;
      }
      [param: In]
      set
      {
        SetFont(value);
      }
    }

    [ DefaultValue('›') ][ Browsable(true) ]
    public char TabChar
    {
      get
      {
        return FTabChar;
      }
      [param: In]
      set
      {
        SetTabChar(value);
      }
    }

    [ DefaultValue('·') ][ Browsable(true) ]
    public char SpaceChar
    {
      get
      {
        return FSpaceChar;
      }
      [param: In]
      set
      {
        SetSpaceChar(value);
      }
    }

    [ DefaultValue('¶') ][ Browsable(true) ]
    public char LineBreakChar
    {
      get
      {
        return FLineBreakChar;
      }
      [param: In]
      set
      {
        SetLineBreakChar(value);
      }
    }
    /// <summary>
    /// The explicit IPersistent members below call these protected virtual methods, so a subclass
    /// override also takes effect when the object is used through the interface.
    /// </summary>
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }
    void Borland.Vcl.Classes.IPersistent.AssignTo(System.MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }
    protected internal virtual void DefineProperties(Borland.Vcl.Classes.TFiler Filer)
    {
      TPersistentHelper.DefineProperties(this, Filer);
    }
    void Borland.Vcl.Classes.IPersistent.DefineProperties(Borland.Vcl.Classes.TFiler Filer)
    {
      DefineProperties(Filer);
    }
    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return TPersistentHelper.GetOwner(this);
    }
    System.MarshalByRefObject Borland.Vcl.Classes.IPersistent.GetOwner()
    {
      return GetOwner();
    }
    public virtual string GetNamePath()
    {
      return TPersistentHelper.GetNamePath(this);
    }
    public virtual Borland.Vcl.Classes.IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }
    /// <summary>
    /// Delegates to TObjectHelper.Free; Dispose is the method that releases FFont.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    [return: TAliasType(typeof(TClass))]
    public Borland.Delphi.System.ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    /// <summary>
    /// These static members take the metaclass as Self, in the way Delphi class methods do, and
    /// pass it to TObjectHelper.
    /// </summary>
    public static string ClassName(NonPrintedMeta Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    public static bool ClassNameIs(NonPrintedMeta Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [return: TAliasType(typeof(TClass))]
    public static Borland.Delphi.System.ClassReference ClassParent(NonPrintedMeta Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    public static System.Type ClassInfo(NonPrintedMeta Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    public static bool InheritsFrom(NonPrintedMeta Self, Borland.Delphi.System.ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    public static System.Reflection.MemberInfo MethodAddress(NonPrintedMeta Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    public static string MethodName(NonPrintedMeta Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Metaclass for TNonPrinted. Its instance constructor records TNonPrinted's type handle, and
    /// CreateInstance builds a new object for the given owner.
    /// </summary>
    [ ComVisible(false) ][ CLSCompliant(false) ]
    public class NonPrintedMeta: Borland.Delphi.System.ClassReference
    {
      public NonPrintedMeta()
      {
        FInstanceTypeHandle = typeof(TNonPrinted).TypeHandle;
      }
      /// <summary>
      /// Creates the shared MetaInstance and forces TNonPrinted's static constructor to run, so the
      /// unit initialisation is done before the metaclass is used.
      /// </summary>
      static NonPrintedMeta()
      {
        MetaInstance = new NonPrintedMeta();
        RuntimeHelpers.RunClassConstructor(typeof(TNonPrinted).TypeHandle);
      }
      public virtual object CreateInstance(TCustomSyntaxMemo AOwner)
      {
        return new TNonPrinted(AOwner);
      }
    }
    /// <summary>
    /// Assigned by NonPrintedMeta's static constructor, not by TNonPrinted.
    /// </summary>
    static NonPrintedMeta MetaInstance;
    /// <summary>
    /// Running Unit's class constructor first makes sure the unit-level initialisation has happened
    /// before any TNonPrinted is used.
    /// </summary>
    static TNonPrinted()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  public partial class TLineNumbers : MarshalByRefObject, IDisposable, Borland.Vcl.Classes.IPersistent
  {
    /// <summary>
    /// The memo whose gutter is invalidated. It is not freed here.
    /// </summary>
    internal TCustomSyntaxMemo FOwner;
    internal bool FVisible;
    internal Borland.Vcl.Graphics.TColor FUnderColor;
    /// <summary>
    /// Owned font. Its OnChange is wired to FontChanged in the constructor.
    /// </summary>
    internal Borland.Vcl.Graphics.TFont FFont;
    internal int FMargin;
    internal Borland.Vcl.Classes.TAlignment FAlignment;
    internal ixteLio.TVertAlignment FVertAlignment;
    /// <summary>
    /// Starts at -1 and is stored and repainted here, but nothing in this class reads it.
    /// </summary>
    internal int FBand;
    internal int FFirstLineNumber;
    /// <summary>
    /// A 1-based line at which numbering begins. Zero or less, such as the default -1, means no
    /// lower bound.
    /// </summary>
    internal int FNumberingStart;
    /// <summary>
    /// A 1-based last numbered line. Zero or less means no upper bound.
    /// </summary>
    internal int FNumberingEnd;
    protected internal bool Disposed_;
    /// <summary>
    /// Repaints only the gutter, and only while numbers are shown.
    /// </summary>
    internal void Update()
    {
      if ( Visible )
        FOwner.InvalidateGutter();
    }
    internal void SetColor([In] Borland.Vcl.Graphics.TColor Value)
    {
      FUnderColor = Value;
      Update();
    }
    internal void SetFont([In] TFont Value)
    {
      FFont.Assign(Value);
      Update();
    }
    /// <summary>
    /// Always invalidates the gutter instead of calling Update. Update would skip the repaint after
    /// hiding, which would leave the old numbers on screen.
    /// </summary>
    internal void SetVisible([In] bool Value)
    {
      FVisible = Value;
      FOwner.InvalidateGutter();
    }
    /// <summary>
    /// Because this is the font's OnChange handler, edits made directly through the Font getter
    /// also repaint the gutter.
    /// </summary>
    internal void FontChanged(object Sender)
    {
      Update();
    }
    internal void SetAlignment([In] Borland.Vcl.Classes.TAlignment Value)
    {
      FAlignment = Value;
      Update();
    }
    /// <summary>
    /// No range check; any int is stored.
    /// </summary>
    internal void SetMargin([In] int Value)
    {
      FMargin = Value;
      Update();
    }
    internal void SetVertAlignment([In] ixteLio.TVertAlignment Value)
    {
      FVertAlignment = Value;
      Update();
    }
    internal void SetBand([In] int Value)
    {
      FBand = Value;
      Update();
    }
    internal void SetFirstLineNumber([In] int Value)
    {
      FFirstLineNumber = Value;
      Update();
    }
    internal void SetNumberingEnd([In] int Value)
    {
      FNumberingEnd = Value;
      Update();
    }
    internal void SetNumberingStart([In] int Value)
    {
      FNumberingStart = Value;
      Update();
    }
    /// <summary>
    /// Defaults are a 7-point Courier New font, visible numbers, no under colour, a margin of 2,
    /// right and centre alignment, and numbering limits turned off (-1).
    /// </summary>
    public TLineNumbers(TCustomSyntaxMemo AOwner):
      base()
    {
      TPersistentHelper.Create(this);
      FOwner = AOwner;
      FFont = new TFont();
      FFont.Name = "Courier New";
      FFont.Size = 7;
      FFont.OnChange = FontChanged;
      FVisible = true;
      FUnderColor = Borland.Vcl.Graphics.TColor.clNone;
      FMargin = 2;
      FAlignment = Borland.Vcl.Classes.TAlignment.taRightJustify;
      FVertAlignment = ixteLio.TVertAlignment.vaCenter;
      FBand = -1;
      FFirstLineNumber = 1;
      FNumberingStart = -1;
      FNumberingEnd = -1;
    }
    /// <summary>
    /// Frees the owned font once. FontChanged stays attached to it until then.
    /// </summary>
    public virtual void Dispose()
    {
      if ( ! Disposed_ )
      {
        FFont.@Free();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// Copies only Visible, UnderColor and Font. Alignment, margin, band and the numbering settings
    /// keep their current values. Visible and UnderColor are written directly without a repaint;
    /// the font copy goes through FFont, whose OnChange is wired to FontChanged.
    /// </summary>
    public virtual void Assign(System.MarshalByRefObject Source)
    {
      if ( Source is TLineNumbers )
      {
        TLineNumbers Src = (TLineNumbers)(Source);
        FVisible = Src.@Visible;
        FUnderColor = Src.@UnderColor;
        FFont.Assign(Src.@Font);
      }
    }
    public string GetNumberString(int Line)
    {
      int LNum;
      string Result = null;
      if ( (FNumberingStart > 0 && Line + 1 < FNumberingStart) || (FNumberingEnd > 0 && Line + 1 > FNumberingEnd) )
        return "";
      LNum = Line + FFirstLineNumber;
      if ( FNumberingStart > 0 )
        LNum -= FNumberingStart - 1;
      Result = Borland.Vcl.SysUtils.Unit.IntToStr(LNum);
      // The owner's handler receives this object and the zero-based Line. It may replace the
      // default digits through the ref parameter.
      if ( FOwner.FOnGetLineNumberStr != null )
        FOwner.FOnGetLineNumberStr(this,Line, ref Result);
      return Result;
    }

    [ Browsable(false) ]
    public TCustomSyntaxMemo Owner
    {
      get
      {
        return FOwner;
      }
    }

    /// <summary>
    /// The setter always invalidates the gutter, even when the value is unchanged.
    /// </summary>
    [ DefaultValue((short)(-1)) ][ Browsable(true) ]
    public bool Visible
    {
      get
      {
        return FVisible;
      }
      [param: In]
      set
      {
        SetVisible(value);
      }
    }

    [ DefaultValue(536870911) ][ Browsable(true) ]
    public Borland.Vcl.Graphics.TColor UnderColor
    {
      get
      {
        return FUnderColor;
      }
      [param: In]
      set
      {
        SetColor(value);
      }
    }

    [ DefaultValue(2) ][ Browsable(true) ]
    public int Margin
    {
      get
      {
        return FMargin;
      }
      [param: In]
      set
      {
        SetMargin(value);
      }
    }

    [ DefaultValue((short)1) ][ Browsable(true) ]
    public Borland.Vcl.Classes.TAlignment Alignment
    {
      get
      {
        return FAlignment;
      }
      [param: In]
      set
      {
        SetAlignment(value);
      }
    }

    [ DefaultValue((short)1) ][ Browsable(true) ]
    public ixteLio.TVertAlignment VertAlignment
    {
      get
      {
        return FVertAlignment;
      }
      [param: In]
      set
      {
        SetVertAlignment(value);
      }
    }

    [ Browsable(true) ]
    public Borland.Vcl.Graphics.TFont Font
    {
      get
      {
        return FFont;
      }
      [param: In]
      set
      {
        SetFont(value);
      }
    }

    [ Browsable(true) ]
    public int Band
    {
      get
      {
        return FBand;
      }
      [param: In]
      set
      {
        SetBand(value);
      }
    }

    /// <summary>
    /// The number shown on the first numbered line. It is an offset and is not checked against
    /// NumberingStart.
    /// </summary>
    [ DefaultValue(1) ][ Browsable(true) ]
    public int FirstLineNumber
    {
      get
      {
        return FFirstLineNumber;
      }
      [param: In]
      set
      {
        SetFirstLineNumber(value);
      }
    }

    /// <summary>
    /// Values of zero or less turn the lower limit off. A positive value also shifts the count so
    /// that this line shows FirstLineNumber.
    /// </summary>
    [ DefaultValue(-1) ][ Browsable(true) ]
    public int NumberingStart
    {
      get
      {
        return FNumberingStart;
      }
      [param: In]
      set
      {
        SetNumberingStart(value);
      }
    }

    /// <summary>
    /// Values of zero or less turn the upper limit off. A positive value only hides the numbers
    /// after it and does not change the count.
    /// </summary>
    [ DefaultValue(-1) ][ Browsable(true) ]
    public int NumberingEnd
    {
      get
      {
        return FNumberingEnd;
      }
      [param: In]
      set
      {
        SetNumberingEnd(value);
      }
    }
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }
    void Borland.Vcl.Classes.IPersistent.AssignTo(System.MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }
    protected internal virtual void DefineProperties(Borland.Vcl.Classes.TFiler Filer)
    {
      TPersistentHelper.DefineProperties(this, Filer);
    }
    void Borland.Vcl.Classes.IPersistent.DefineProperties(Borland.Vcl.Classes.TFiler Filer)
    {
      DefineProperties(Filer);
    }
    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return TPersistentHelper.GetOwner(this);
    }
    System.MarshalByRefObject Borland.Vcl.Classes.IPersistent.GetOwner()
    {
      return GetOwner();
    }
    public virtual string GetNamePath()
    {
      return TPersistentHelper.GetNamePath(this);
    }
    public virtual Borland.Vcl.Classes.IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    [return: TAliasType(typeof(TClass))]
    public Borland.Delphi.System.ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    public static string ClassName(LineNumbersMeta Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    public static bool ClassNameIs(LineNumbersMeta Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [return: TAliasType(typeof(TClass))]
    public static Borland.Delphi.System.ClassReference ClassParent(LineNumbersMeta Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    public static System.Type ClassInfo(LineNumbersMeta Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    public static bool InheritsFrom(LineNumbersMeta Self, Borland.Delphi.System.ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    public static System.Reflection.MemberInfo MethodAddress(LineNumbersMeta Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    public static string MethodName(LineNumbersMeta Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Metaclass for TLineNumbers, shaped like NonPrintedMeta. Its static constructor fills
    /// MetaInstance and runs TLineNumbers' static constructor.
    /// </summary>
    [ ComVisible(false) ][ CLSCompliant(false) ]
    public class LineNumbersMeta: Borland.Delphi.System.ClassReference
    {
      public LineNumbersMeta()
      {
        FInstanceTypeHandle = typeof(TLineNumbers).TypeHandle;
      }
      static LineNumbersMeta()
      {
        MetaInstance = new LineNumbersMeta();
        RuntimeHelpers.RunClassConstructor(typeof(TLineNumbers).TypeHandle);
      }
      public virtual object CreateInstance(TCustomSyntaxMemo AOwner)
      {
        return new TLineNumbers(AOwner);
      }
    }
    static LineNumbersMeta MetaInstance;
    /// <summary>
    /// Runs Unit's class constructor so the unit initialisation comes before any use of
    /// TLineNumbers.
    /// </summary>
    static TLineNumbers()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  public partial class TSyntAnimation : MarshalByRefObject, IDisposable, Borland.Vcl.Classes.IPersistent
  {
    internal TCustomSyntaxMemo FOwner;
    /// <summary>
    /// Created with the memo as its owner component and also freed in Dispose. OnTimer drives the
    /// shrinking frames.
    /// </summary>
    internal TTimer FTimer;
    internal bool FEnabled;
    /// <summary>
    /// The starting half-size of each new animation.
    /// </summary>
    internal int FRadius;
    /// <summary>
    /// The number of pixels the half-size shrinks per tick. SetStep keeps it positive.
    /// </summary>
    internal int FStep;
    /// <summary>
    /// Stored and copied by Assign. Animate takes its shape as an argument and does not read this
    /// field or FBookmarkAnim.
    /// </summary>
    internal TAnimationType FMarkerAnim;
    internal TAnimationType FBookmarkAnim;
    /// <summary>
    /// Centre of the current animation. FSize is its current half-size.
    /// </summary>
    internal TPoint FPoint;
    internal int FSize;
    /// <summary>
    /// True while a frame is on screen that must be erased by drawing it again.
    /// </summary>
    internal bool FHaveDrawn;
    internal TAnimationType FAnimType;
    protected internal bool Disposed_;
    /// <summary>
    /// With pmNotXor, drawing the same shape twice puts the original pixels back, which is how both
    /// DoTimer and Reset erase a frame. The clear brush draws outlines only. R is a square of side
    /// 2 * FSize around FPoint; for a point (50,40) and size 30 it is (20,10,80,70).
    /// </summary>
    internal void DrawAnim()
    {
      TCanvas Canvas = FOwner.@Canvas;
      Canvas.@Pen.@Mode = Borland.Vcl.Graphics.TPenMode.@pmNotXor;
      Canvas.@Brush.Style = Borland.Vcl.Graphics.TBrushStyle.@bsClear;
      Canvas.@Pen.@Color = Borland.Vcl.Graphics.TColor.clBlack;
      TRect R = Borland.Vcl.Types.Unit.Rect(FPoint.X - FSize, FPoint.Y - FSize, FPoint.X + FSize, FPoint.Y + FSize);
      switch ( FAnimType )
      {
        case TAnimationType.atCircle:
          Canvas.@Ellipse(R);
          break;
        case TAnimationType.atRect:
          Canvas.@Rectangle(R);
          break;
        case TAnimationType.atRoundRect:
          // The corner rounding is half the current size, so the corners shrink along with the
          // shape.
          Canvas.@RoundRect(R.@Left, R.@Top, R.@Right, R.@Bottom, FSize / 2, FSize / 2);
          break;
        case TAnimationType.atEllipse:
          // Squashes the square vertically. With size 30 the ellipse spans 60 pixels across and 30
          // down.
          Canvas.@Ellipse(R.@Left, R.@Top + FSize / 2, R.@Right, R.@Bottom - FSize / 2);
          break;
        case TAnimationType.atCustom:
          // The custom handler draws with the pen already in NotXor mode and a clear brush. Its
          // drawing must also undo itself when repeated, or the erase step will leave marks.
          if ( FOwner.FOnAnimate != null )
            FOwner.FOnAnimate(FOwner, FPoint, FSize);
          break;
        case TAnimationType.atNone:
          break;
      }
      // Resets the canvas to a solid brush and copy mode, not to whatever it held before, so later
      // painting on the memo canvas is unaffected.
      Canvas.@Brush.Style = Borland.Vcl.Graphics.TBrushStyle.@bsSolid;
      Canvas.@Pen.@Mode = Borland.Vcl.Graphics.TPenMode.@pmCopy;
    }
    /// <summary>
    /// Each tick erases the previous frame and shrinks the size. It then either draws the smaller
    /// frame or stops the timer. With radius 100 and step 10, frames of size 90 down to 10 are
    /// drawn over ten ticks, and the tenth tick only erases.
    /// </summary>
    internal void DoTimer(object Sender)
    {
      if ( FHaveDrawn )
        DrawAnim();
      FSize = FSize - FStep;
      if ( FSize <= 0 )
        FTimer.@Enabled = false;
      else
        DrawAnim();
      // Tied to the timer state, so after the last tick nothing is recorded as on screen and Reset
      // has nothing to erase.
      FHaveDrawn = FTimer.@Enabled;
    }
    /// <summary>
    /// The timer's unsigned interval is returned as an int.
    /// </summary>
    internal int GetInterval()
    {
      return (int)(FTimer.@Interval);
    }
    /// <summary>
    /// Value is cast to unsigned with no range check.
    /// </summary>
    internal void SetInterval([In] int Value)
    {
      FTimer.@Interval = (uint)(Value);
    }
    /// <summary>
    /// Zero and negative values are ignored. This keeps FSize falling on every tick so that DoTimer
    /// always reaches zero and stops the timer.
    /// </summary>
    internal void SetStep([In] int Value)
    {
      if ( Value > 0 )
        FStep = Value;
    }
    /// <summary>
    /// The defaults are a 10 ms interval, a radius of 100, a step of 10, animation turned on, a
    /// circle for markers and a rectangle for bookmarks.
    /// </summary>
    public TSyntAnimation(TCustomSyntaxMemo AOwner):
      base()
    {
      TPersistentHelper.Create(this);
      FTimer = new TTimer(AOwner);
      FTimer.@Interval = 10;
      FTimer.OnTimer = DoTimer;
      FOwner = AOwner;
      FEnabled = true;
      FRadius = 100;
      FStep = 10;
      FMarkerAnim = TAnimationType.atCircle;
      FBookmarkAnim = TAnimationType.atRect;
    }
    /// <summary>
    /// Frees the timer once. An animation still on screen is not erased here.
    /// </summary>
    public virtual void Dispose()
    {
      if ( ! Disposed_ )
      {
        FTimer.@Free();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// Goes through the properties, so Interval reaches the timer and Step passes SetStep's check.
    /// The running state (point, size and drawn flag) is not copied.
    /// </summary>
    public virtual void Assign(System.MarshalByRefObject Source)
    {
      if ( Source is TSyntAnimation )
      {
        TSyntAnimation Src = (TSyntAnimation)(Source);
        this.@MarkerAnim = Src.@MarkerAnim;
        this.@BookmarkAnim = Src.@BookmarkAnim;
        this.@Enabled = Src.@Enabled;
        this.@Interval = Src.@Interval;
        this.@Radius = Src.@Radius;
        this.@Step = Src.@Step;
      }
    }
    /// <summary>
    /// Starts a new animation at Pt with the size set to Radius. Nothing happens when animation is
    /// disabled or the type is atNone. A frame still showing is erased first, and FHaveDrawn is
    /// cleared so the first tick does not erase a frame that was never drawn.
    /// </summary>
    public void Animate(TPoint Pt, TAnimationType AnimType)
    {
      if ( FEnabled && AnimType != TAnimationType.atNone )
      {
        if ( FHaveDrawn )
          DrawAnim();
        FTimer.@Enabled = true;
        FPoint = Pt;
        FSize = FRadius;
        FHaveDrawn = false;
        FAnimType = AnimType;
      }
    }
    /// <summary>
    /// Stops the timer and erases the current frame by drawing it once more. Between Animate and
    /// the first tick FHaveDrawn is false, so in that window this call leaves the timer running.
    /// </summary>
    public void Reset()
    {
      if ( FHaveDrawn )
      {
        FTimer.@Enabled = false;
        DrawAnim();
        FHaveDrawn = false;
      }
    }

    /// <summary>
    /// Only checked by Animate. Turning it off does not stop an animation that is already running.
    /// </summary>
    [ DefaultValue((short)(-1)) ][ Browsable(true) ]
    public bool Enabled
    {
      get
      {
        return FEnabled;
      }
      set
      {
        FEnabled = value;
      }
    }

    [ DefaultValue(10) ][ Browsable(true) ]
    public int Interval
    {
      get
      {
        return GetInterval();
      }
      [param: In]
      set
      {
        SetInterval(value);
      }
    }

    /// <summary>
    /// Not validated. A radius no larger than Step stops on the first tick without drawing
    /// anything; for example, radius 5 with step 10 gives -5.
    /// </summary>
    [ DefaultValue(100) ][ Browsable(true) ]
    public int Radius
    {
      get
      {
        return FRadius;
      }
      set
      {
        FRadius = value;
      }
    }

    /// <summary>
    /// Assignments of zero or less are dropped by SetStep and keep the previous value.
    /// </summary>
    [ DefaultValue(10) ][ Browsable(true) ]
    public int Step
    {
      get
      {
        return FStep;
      }
      [param: In]
      set
      {
        SetStep(value);
      }
    }

    [ DefaultValue((short)1) ][ Browsable(true) ]
    public TAnimationType MarkerAnim
    {
      get
      {
        return FMarkerAnim;
      }
      set
      {
        FMarkerAnim = value;
      }
    }

    [ DefaultValue((short)2) ][ Browsable(true) ]
    public TAnimationType BookmarkAnim
    {
      get
      {
        return FBookmarkAnim;
      }
      set
      {
        FBookmarkAnim = value;
      }
    }
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }
    void Borland.Vcl.Classes.IPersistent.AssignTo(System.MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }
    protected internal virtual void DefineProperties(Borland.Vcl.Classes.TFiler Filer)
    {
      TPersistentHelper.DefineProperties(this, Filer);
    }
    void Borland.Vcl.Classes.IPersistent.DefineProperties(Borland.Vcl.Classes.TFiler Filer)
    {
      DefineProperties(Filer);
    }
    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return TPersistentHelper.GetOwner(this);
    }
    System.MarshalByRefObject Borland.Vcl.Classes.IPersistent.GetOwner()
    {
      return GetOwner();
    }
    public virtual string GetNamePath()
    {
      return TPersistentHelper.GetNamePath(this);
    }
    public virtual Borland.Vcl.Classes.IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    [return: TAliasType(typeof(TClass))]
    public Borland.Delphi.System.ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    public static string ClassName(SyntAnimationMeta Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    public static bool ClassNameIs(SyntAnimationMeta Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [return: TAliasType(typeof(TClass))]
    public static Borland.Delphi.System.ClassReference ClassParent(SyntAnimationMeta Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    public static System.Type ClassInfo(SyntAnimationMeta Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    public static bool InheritsFrom(SyntAnimationMeta Self, Borland.Delphi.System.ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    public static System.Reflection.MemberInfo MethodAddress(SyntAnimationMeta Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    public static string MethodName(SyntAnimationMeta Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Metaclass for TSyntAnimation. It records the type handle, and CreateInstance builds an
    /// animation for the given memo.
    /// </summary>
    [ ComVisible(false) ][ CLSCompliant(false) ]
    public class SyntAnimationMeta: Borland.Delphi.System.ClassReference
    {
      public SyntAnimationMeta()
      {
        FInstanceTypeHandle = typeof(TSyntAnimation).TypeHandle;
      }
      /// <summary>
      /// Fills MetaInstance and runs TSyntAnimation's static constructor before the metaclass is
      /// used.
      /// </summary>
      static SyntAnimationMeta()
      {
        MetaInstance = new SyntAnimationMeta();
        RuntimeHelpers.RunClassConstructor(typeof(TSyntAnimation).TypeHandle);
      }
      public virtual object CreateInstance(TCustomSyntaxMemo AOwner)
      {
        return new TSyntAnimation(AOwner);
      }
    }
    static SyntAnimationMeta MetaInstance;
    /// <summary>
    /// Runs Unit's class constructor so the unit initialisation comes before any TSyntAnimation is
    /// used.
    /// </summary>
    static TSyntAnimation()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
