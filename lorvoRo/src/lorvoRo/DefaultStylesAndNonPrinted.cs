/*
 * Holds two groups of display settings for a TCustomSyntaxMemo owner. TDefaultStyles keeps four
 * ixteLio.TSyntaxFormat objects named CurrentLine, SearchMark, SelectioMark and CollapseMark.
 * TNonPrinted keeps three substitute characters (SpaceChar, TabChar, LineBreakChar), a font, and
 * the Visible and UseFont flags. Each class builds its owned objects in the constructor, frees
 * them in a Dispose guarded by Disposed_, and copies from another instance of the same class in
 * Assign. Property setters copy the incoming value into the existing owned object instead of
 * replacing the field, then ask the owner to redraw: TDefaultStyles always does so through
 * StyleChanged, and TNonPrinted only while Visible. The remaining members forward persistence and
 * class-level queries to shared helpers, and each nested factory builds a new instance for a given
 * owner.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Borland.Vcl;

namespace lorvoRo
{
	[Borland.Delphi.TUnitNameAttribute("lorvoRo")]
	public partial class TDefaultStyles : MarshalByRefObject, IDisposable, IPersistentHost
	{
        
        /// <summary>
        /// Copies Value's settings into the FCurrentLine object built in the constructor rather
        /// than swapping in Value, so the field never changes identity. It then calls StyleChanged
        /// so the owner is invalidated after every set; the three other Set methods follow the same
        /// copy-then-repaint order.
        /// </summary>
        internal void SetCurrentLine(ixteLio.TSyntaxFormat Value)
        {
            FCurrentLine.Assign(Value);
            StyleChanged(FCurrentLine);
        }



        internal void SetSearchMark(ixteLio.TSyntaxFormat Value)
        {
            FSearchMark.Assign(Value);
            StyleChanged(FSearchMark);
        }



        internal void SetSelectioMark(ixteLio.TSyntaxFormat Value)
        {
            FSelectioMark.Assign(Value);
            StyleChanged(FSelectioMark);
        }



        /// <summary>
        /// Used both as the OnChange handler of all four formats and as the direct repaint call
        /// from the setters. Sender is ignored, so any change to any format invalidates the whole
        /// owner control, which is reached by casting FOwner to TWinControl.
        /// </summary>
        internal void StyleChanged(Object Sender)
        {
            ((TWinControl)FOwner).Invalidate();
        }



        internal void SetCollapseMark(ixteLio.TSyntaxFormat Value)
        {
            FCollapseMark.Assign(Value);
            StyleChanged(FCollapseMark);
        }




        

//'--- Methods ----------------------


        public TDefaultStyles(TCustomSyntaxMemo AOwner)
        {
            // Runs the shared persistent setup before any field is set. The owner is only stored
            // here and is not owned: Dispose never frees it.
            TPersistentHelper.Create(this);
            FOwner = AOwner;
            // Each format is created with a null argument and then given its defaults. OnChange is
            // attached only after those defaults are assigned, so the initial property sets cannot
            // reach StyleChanged through the handler.
            FCurrentLine = new ixteLio.TSyntaxFormat(null);
            FCurrentLine.FormatType = ixteLio.TFormatType.ftBackGround;
            // Only the current-line format uses ftBackGround and sets just a background color. The
            // other three use ftColor with a font color, and all but CollapseMark also set a
            // background color.
            FCurrentLine.BgColor = (TColor)0x1FFFFFFF;
            FCurrentLine.set_OnChange(new TNotifyEvent(StyleChanged));
            FSearchMark = new ixteLio.TSyntaxFormat(null);
            FSearchMark.FormatType = ixteLio.TFormatType.ftColor;
            FSearchMark.Font.Color = (TColor)0xFFFFFF;
            FSearchMark.BgColor = (TColor)0x000000;
            FSearchMark.set_OnChange(new TNotifyEvent(StyleChanged));
            FSelectioMark = new ixteLio.TSyntaxFormat(null);
            FSelectioMark.FormatType = ixteLio.TFormatType.ftColor;
            FSelectioMark.Font.Color = (TColor)(-16777202);
            FSelectioMark.BgColor = (TColor)(-16777203);
            FSelectioMark.set_OnChange(new TNotifyEvent(StyleChanged));
            FCollapseMark = new ixteLio.TSyntaxFormat(null);
            FCollapseMark.FormatType = ixteLio.TFormatType.ftColor;
            FCollapseMark.Font.Color = (TColor)0xC0C0C0;
            {
                // Gives border indices 0, 1, 2 and 3 the same color and a solid line type. The
                // loop stops when b reaches 4, so it runs exactly four times.
                int b = 0;
                do
                {
                    FCollapseMark.set_BorderColors(b, (TColor)0xC0C0C0);
                    FCollapseMark[b] = ixteLio.TBorderLineType.blSolid;
                    b++;
                } while (b != 4);
            }
            FCollapseMark.set_OnChange(new TNotifyEvent(StyleChanged));
        }



        /// <summary>
        /// The Disposed_ flag turns a second call into a no-op, so each of the four formats is
        /// freed at most once.
        /// </summary>
        public virtual void Dispose()
        {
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
        /// Only another TDefaultStyles is accepted, and any other source is ignored without error.
        /// Each of the four formats is copied into the existing objects, and this method makes no
        /// direct StyleChanged call.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            if (Source is TDefaultStyles)
            {
                TDefaultStyles b = (TDefaultStyles)Source;
                FSearchMark.Assign(b.FSearchMark);
                FSelectioMark.Assign(b.FSelectioMark);
                FCurrentLine.Assign(b.FCurrentLine);
                FCollapseMark.Assign(b.FCollapseMark);
            }
        }




//'=== Properties ==================

        [
        Browsable(true)
        ]
        public ixteLio.TSyntaxFormat SelectioMark
        {
            // The getter hands out the live owned object, so edits made through the returned
            // reference change this instance's format directly. The setter, by contrast, copies
            // the value in.
            get
            {
                ixteLio.TSyntaxFormat b = FSelectioMark;
                return b;
            }
            set
            {
                SetSelectioMark(value);
            }
        }



        [
        Browsable(true)
        ]
        public ixteLio.TSyntaxFormat SearchMark
        {
            get
            {
                ixteLio.TSyntaxFormat b = FSearchMark;
                return b;
            }
            set
            {
                SetSearchMark(value);
            }
        }



        [
        Browsable(true)
        ]
        public ixteLio.TSyntaxFormat CurrentLine
        {
            get
            {
                ixteLio.TSyntaxFormat b = FCurrentLine;
                return b;
            }
            set
            {
                SetCurrentLine(value);
            }
        }



        [
        Browsable(true)
        ]
        public ixteLio.TSyntaxFormat CollapseMark
        {
            get
            {
                ixteLio.TSyntaxFormat b = FCollapseMark;
                return b;
            }
            set
            {
                SetCollapseMark(value);
            }
        }




//'--- Persistence and object support ----------------------

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }



        /// <summary>
        /// Explicit interface members forward to the protected virtual methods, so an override in a
        /// subclass is also reached when the object is used through IPersistentHost.
        /// </summary>
        void IPersistentHost.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }



        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }



        void IPersistentHost.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }



        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }



        MarshalByRefObject IPersistentHost.GetOwner()
        {
            return this.GetOwner();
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
            Borland.Delphi.TObjectHelper.Free(this);
        }



        public Borland.Delphi.ObjectClass ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }



        /// <summary>
        /// Class-level members take the DefaultStylesFactory object as Self instead of an instance
        /// and pass it to TObjectHelper, so they can be called without any TDefaultStyles existing.
        /// </summary>
        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static string ClassName(DefaultStylesFactory Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName(Self);
        }



        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static bool ClassNameIs(DefaultStylesFactory Self, string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }



        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static Borland.Delphi.ObjectClass ClassParent(DefaultStylesFactory Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent(Self);
        }



        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static Type ClassInfo(DefaultStylesFactory Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo(Self);
        }



        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static bool InheritsFrom(DefaultStylesFactory Self, Borland.Delphi.ObjectClass AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }



        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static MemberInfo MethodAddress(DefaultStylesFactory Self, string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }



        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static string MethodName(DefaultStylesFactory Self, MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
        }



        public object FieldAddress(string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }



        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }



        static TDefaultStyles()
        {
            // Forces the class constructor of lorvoRo.Units.lorvoRo to run before TDefaultStyles
            // is first used. RunClassConstructor does nothing if that constructor has already run.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
        }



        [
        CLSCompliant(false),
        System.Runtime.InteropServices.ComVisible(false)
        ]
        public partial class DefaultStylesFactory : Borland.Delphi.ObjectClass
        {
            public DefaultStylesFactory()
            {
                // Records TDefaultStyles as the instance type this factory stands for.
                FInstanceTypeHandle = typeof(TDefaultStyles).TypeHandle;
            }



            static DefaultStylesFactory()
            {
                // Assigns vh first and only then forces the TDefaultStyles class constructor,
                // which in turn forces lorvoRo.Units.lorvoRo.
                vh = new DefaultStylesFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDefaultStyles).TypeHandle);
            }



            public virtual object CreateInstance(TCustomSyntaxMemo AOwner)
            {
                // The result is typed as object, so callers must cast it. Each call builds a
                // separate TDefaultStyles with its own four formats.
                object b = new TDefaultStyles(AOwner);
                return b;
            }
        }
	}




    [Borland.Delphi.TUnitNameAttribute("lorvoRo")]
    public partial class TNonPrinted : MarshalByRefObject, IDisposable, IPersistentHost
    {
        
        /// <summary>
        /// The color lives only in FFont, so Color and Font.Color always read the same value. The
        /// owner is invalidated only while Visible, whether or not UseFont is set.
        /// </summary>
        internal void SetColor(TColor Value)
        {
            FFont.Color = Value;
            if (Visible)
            {
                ((TWinControl)FOwner).Invalidate();
            }
        }



        /// <summary>
        /// Copies Value into the owned FFont. A repaint is requested only when Visible and UseFont
        /// are both true, so a font change made while UseFont is false updates state without a
        /// redraw.
        /// </summary>
        internal void SetFont(TFont Value)
        {
            FFont.Assign(Value);
            if (Visible && UseFont)
            {
                ((TWinControl)FOwner).Invalidate();
            }
        }



        /// <summary>
        /// The character is stored even while hidden, so it is in place the next time Visible turns
        /// on. There is no unchanged-value check, so setting the same character still invalidates
        /// while Visible; SetSpaceChar and SetTabChar behave the same way.
        /// </summary>
        internal void SetLineBreakChar(char Value)
        {
            FLineBreakChar = Value;
            if (Visible)
            {
                ((TWinControl)FOwner).Invalidate();
            }
        }



        internal void SetSpaceChar(char Value)
        {
            FSpaceChar = Value;
            if (Visible)
            {
                ((TWinControl)FOwner).Invalidate();
            }
        }



        internal void SetTabChar(char Value)
        {
            FTabChar = Value;
            if (Visible)
            {
                ((TWinControl)FOwner).Invalidate();
            }
        }



        /// <summary>
        /// Invalidates while Visible even if Value equals the current flag.
        /// </summary>
        internal void SetUseFont(bool Value)
        {
            FUseFont = Value;
            if (Visible)
            {
                ((TWinControl)FOwner).Invalidate();
            }
        }



        /// <summary>
        /// Unlike the other setters, this one acts only on a real change and calls the owner's
        /// UpdateEditor instead of Invalidate. Setting the current value does nothing.
        /// </summary>
        internal void SetVisible(bool Value)
        {
            if (FVisible != Value)
            {
                FVisible = Value;
                FOwner.UpdateEditor();
            }
        }



        internal TColor GetColor()
        {
            TColor b = FFont.Color;
            return b;
        }




//'=== Methods ========================

        public TNonPrinted(TCustomSyntaxMemo AOwner)
        {
            // Visible and UseFont stay at the C# field default of false. The three characters and
            // the font color set here match the DefaultValue attributes on the properties below.
            TPersistentHelper.Create(this);
            FOwner = AOwner;
            FSpaceChar = '·';
            FTabChar = '›';
            FLineBreakChar = '¶';
            FFont = new TFont();
            FFont.Color = (TColor)0xC0C0C0;
        }



        /// <summary>
        /// Frees only the font this object created, never the owner, and the Disposed_ flag keeps a
        /// second call from freeing FFont again.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FFont.Free();
                Disposed_ = true;
            }
        }



        /// <summary>
        /// Copies fields directly and bypasses the setters, so neither Invalidate nor UpdateEditor
        /// is called, even when Visible changes. Sources of any other type are ignored.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            if (Source is TNonPrinted)
            {
                TNonPrinted b = (TNonPrinted)Source;
                FSpaceChar = b.SpaceChar;
                FTabChar = b.TabChar;
                FLineBreakChar = b.LineBreakChar;
                FFont.Assign(b.Font);
                FVisible = b.Visible;
                FUseFont = b.UseFont;
            }
        }




//'=== Properties ==================

        [
        Browsable(false)
        ]
        public TCustomSyntaxMemo Owner
        {
            // Read-only and hidden from the designer. It returns the memo passed to the
            // constructor.
            get
            {
                TCustomSyntaxMemo b = FOwner;
                return b;
            }
        }



        [
        Browsable(true),
        DefaultValue(((short)(0)))
        ]
        public bool Visible
        {
            get
            {
                bool b = FVisible;
                return b;
            }
            set
            {
                SetVisible(value);
            }
        }



        /// <summary>
        /// 0xC0C0C0 is the same value the constructor gives FFont.Color, which this property reads.
        /// </summary>
        [
        Browsable(true),
        DefaultValue(((int)(0xC0C0C0)))
        ]
        public TColor Color
        {
            get
            {
                TColor b = GetColor();
                return b;
            }
            set
            {
                SetColor(value);
            }
        }



        [
        Browsable(true),
        DefaultValue(((short)(0)))
        ]
        public bool UseFont
        {
            get
            {
                bool b = FUseFont;
                return b;
            }
            set
            {
                SetUseFont(value);
            }
        }



        [
        Browsable(true)
        ]
        public TFont Font
        {
            // Returns the live FFont, so changes made through it go straight to the owned font,
            // and this class requests no repaint for them. Assigning the property instead copies
            // the value in through SetFont.
            get
            {
                TFont b = FFont;
                return b;
            }
            set
            {
                SetFont(value);
            }
        }



        /// <summary>
        /// 0x203A is the code of the character literal assigned to FTabChar in the constructor.
        /// </summary>
        [
        Browsable(true),
        DefaultValue(((char)(0x203A)))
        ]
        public char TabChar
        {
            get
            {
                char b = FTabChar;
                return b;
            }
            set
            {
                SetTabChar(value);
            }
        }



        /// <summary>
        /// 0xB7 is the code of the character literal assigned to FSpaceChar in the constructor.
        /// </summary>
        [
        Browsable(true),
        DefaultValue(((char)(0xB7)))
        ]
        public char SpaceChar
        {
            get
            {
                char b = FSpaceChar;
                return b;
            }
            set
            {
                SetSpaceChar(value);
            }
        }



        /// <summary>
        /// 0xB6 is the code of the character literal assigned to FLineBreakChar in the constructor.
        /// </summary>
        [
        Browsable(true),
        DefaultValue(((char)(0xB6)))
        ]
        public char LineBreakChar
        {
            get
            {
                char b = FLineBreakChar;
                return b;
            }
            set
            {
                SetLineBreakChar(value);
            }
        }




//'--- Persistence and object support ----------------------

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }



        /// <summary>
        /// Forwards to the protected virtual AssignTo, so subclass overrides are honored through
        /// the interface, as in TDefaultStyles.
        /// </summary>
        void IPersistentHost.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }



        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }



        void IPersistentHost.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }



        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }



        MarshalByRefObject IPersistentHost.GetOwner()
        {
            return this.GetOwner();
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
            Borland.Delphi.TObjectHelper.Free(this);
        }



        public Borland.Delphi.ObjectClass ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }



        /// <summary>
        /// Takes the NonPrintedFactory object as Self, so these queries need no TNonPrinted
        /// instance.
        /// </summary>
        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static string ClassName(NonPrintedFactory Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName(Self);
        }



        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static bool ClassNameIs(NonPrintedFactory Self, string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }



        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static Borland.Delphi.ObjectClass ClassParent(NonPrintedFactory Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent(Self);
        }



        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static Type ClassInfo(NonPrintedFactory Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo(Self);
        }



        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static bool InheritsFrom(NonPrintedFactory Self, Borland.Delphi.ObjectClass AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }



        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static MemberInfo MethodAddress(NonPrintedFactory Self, string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }



        [
        Borland.Delphi.TMethodAttribute(4u)
        ]
        public static string MethodName(NonPrintedFactory Self, MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
        }



        public object FieldAddress(string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }



        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }



        static TNonPrinted()
        {
            // Forces the lorvoRo.Units.lorvoRo class constructor before TNonPrinted is first used.
            // This has no effect if that constructor already ran.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
        }



        [
        System.Runtime.InteropServices.ComVisible(false),
        CLSCompliant(false)
        ]
        public partial class NonPrintedFactory : Borland.Delphi.ObjectClass
        {
            public NonPrintedFactory()
            {
                // Records TNonPrinted as the instance type this factory stands for.
                FInstanceTypeHandle = typeof(TNonPrinted).TypeHandle;
            }



            static NonPrintedFactory()
            {
                // Assigns vi before forcing the TNonPrinted class constructor, mirroring the order
                // in DefaultStylesFactory.
                vi = new NonPrintedFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNonPrinted).TypeHandle);
            }



            public virtual object CreateInstance(TCustomSyntaxMemo AOwner)
            {
                // Each call returns a new TNonPrinted typed as object, with its own font and the
                // constructor defaults.
                object b = new TNonPrinted(AOwner);
                return b;
            }
        }
    }
}
