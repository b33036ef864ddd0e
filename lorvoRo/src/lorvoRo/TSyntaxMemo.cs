/*
 * Publishes the members of TCustomSyntaxMemo as a ready-to-use editor control. Each property here
 * hides the inherited member of the same name and forwards reads and writes to it, adding only
 * Browsable and DefaultValue metadata for the designer. Other inherited members are reached
 * through get_, set_ and stored_ methods that each forward one call, and editor events are
 * re-exposed as events whose add and remove also go to the base. The class declares no fields, so
 * every value and handler lives in TCustomSyntaxMemo. A static constructor makes sure the lorvoRo
 * unit class is initialized before this type is used.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace lorvoRo
{
    /// <summary>
    /// Ties this class to the lorvoRo unit name that the VCL.NET runtime uses when it resolves
    /// the type.
    /// </summary>
    [TUnitName("lorvoRo")]
    public class TSyntaxMemo : TCustomSyntaxMemo
    {
        /// <summary>
        /// Browsable(true) makes the property appear in the designer's property grid. Lines, like
        /// every property below, hides the inherited member rather than overriding it, so this body
        /// runs only when the caller's reference is typed as TSyntaxMemo. Through a
        /// TCustomSyntaxMemo reference the base member is reached directly. Because the body only
        /// forwards, neither path has behavior that the base member lacks.
        /// </summary>
        [Browsable(true)]
        public evriLin.TSyntMemoStrings Lines
        {
            get { return base.Lines; }
            set { base.Lines = value; }
        }

        /// <summary>
        /// The analyzer and the text source are separate references kept by the base. Setting one
        /// here neither checks nor updates the other, so any link between them is made in
        /// TCustomSyntaxMemo.
        /// </summary>
        [Browsable(true)]
        public ixteLio.TSyntAnalyzer SyntaxAnalyzer
        {
            get { return base.SyntaxAnalyzer; }
            set { base.SyntaxAnalyzer = value; }
        }

        [Browsable(true)]
        public ixteLio.TSyntTextSource TextSource
        {
            get { return base.TextSource; }
            set { base.TextSource = value; }
        }

        [Browsable(true)]
        public TTabList TabList
        {
            get { return base.TabList; }
            set { base.TabList = value; }
        }

        [Browsable(true)]
        public lorvoRo.TNonPrinted NonPrinted
        {
            get { return base.NonPrinted; }
            set { base.NonPrinted = value; }
        }

        [Browsable(true)]
        public TLineNumbers LineNumbers
        {
            get { return base.LineNumbers; }
            set { base.LineNumbers = value; }
        }

        [Browsable(true)]
        public TGutter Gutter
        {
            get { return base.Gutter; }
            set { base.Gutter = value; }
        }

        [Browsable(true)]
        public THintProps HintProps
        {
            get { return base.HintProps; }
            set { base.HintProps = value; }
        }

        /// <summary>
        /// KeyMapping is forwarded unchanged, so any key bindings come from the mapping object held
        /// by the base.
        /// </summary>
        [Browsable(true)]
        public ecKeyMap.TSyntKeyMapping KeyMapping
        {
            get { return base.KeyMapping; }
            set { base.KeyMapping = value; }
        }

        [Browsable(true)]
        public TUserRanges UserRanges
        {
            get { return base.UserRanges; }
            set { base.UserRanges = value; }
        }

        [Browsable(true)]
        public ixteLio.TSyntStyles UserStyles
        {
            get { return base.UserStyles; }
            set { base.UserStyles = value; }
        }

        [Browsable(true)]
        public TSyntAnimation Animation
        {
            get { return base.Animation; }
            set { base.Animation = value; }
        }

        /// <summary>
        /// DefaultValue is metadata only. The designer uses it to decide whether a value differs
        /// from its default and whether to offer a reset, but it never assigns the value. The real
        /// starting value of ReplaceMode, and of every property with this attribute, comes from the
        /// base. If an attribute is changed without a matching change in the base, the designer's
        /// idea of the default and the actual initial value differ.
        /// </summary>
        [DefaultValue(false), Browsable(true)]
        public bool ReplaceMode
        {
            get { return base.ReplaceMode; }
            set { base.ReplaceMode = value; }
        }

        /// <summary>
        /// A value such as 50 is passed to the base setter unchanged. This class applies no range
        /// check, so any limit on UndoLimit is enforced in TCustomSyntaxMemo.
        /// </summary>
        [DefaultValue(1000), Browsable(true)]
        public int UndoLimit
        {
            get { return base.UndoLimit; }
            set { base.UndoLimit = value; }
        }

        /// <summary>
        /// The default is given as an enum member, so the attribute holds a TTabMode value that can
        /// be compared directly with what the getter returns.
        /// </summary>
        [DefaultValue(TTabMode.tmSelectionTabs), Browsable(true)]
        public TTabMode TabMode
        {
            get { return base.TabMode; }
            set { base.TabMode = value; }
        }

        [DefaultValue(-1), Browsable(true)]
        public bool ShowRightMargin
        {
            get { return base.ShowRightMargin; }
            set { base.ShowRightMargin = value; }
        }

        /// <summary>
        /// The (short) cast selects the Int16 constructor of DefaultValueAttribute, so the stored
        /// default is a short rather than an int.
        /// </summary>
        [DefaultValue((short)(-4)), Browsable(true)]
        public TCursor Cursor
        {
            get { return base.Cursor; }
            set { base.Cursor = value; }
        }

        [DefaultValue(-16777201), Browsable(true)]
        public TColor RightMarginColor
        {
            get { return base.RightMarginColor; }
            set { base.RightMarginColor = value; }
        }

        [DefaultValue(80), Browsable(true)]
        public int RightMargin
        {
            get { return base.RightMargin; }
            set { base.RightMargin = value; }
        }

        [DefaultValue(TScrollStyle.ssBoth), Browsable(true)]
        public TScrollStyle ScrollBars
        {
            get { return base.ScrollBars; }
            set { base.ScrollBars = value; }
        }

        [DefaultValue(2), Browsable(true)]
        public int TextMargin
        {
            get { return base.TextMargin; }
            set { base.TextMargin = value; }
        }

        [DefaultValue(2), Browsable(true)]
        public int BlockIndent
        {
            get { return base.BlockIndent; }
            set { base.BlockIndent = value; }
        }

        [DefaultValue(-1), Browsable(true)]
        public int CollapseLevel
        {
            get { return base.CollapseLevel; }
            set { base.CollapseLevel = value; }
        }

        /// <summary>
        /// StaplePen is an object reference. The setter hands that reference to the base, and this
        /// class neither copies nor owns the pen.
        /// </summary>
        [Browsable(true)]
        public TPen StaplePen
        {
            get { return base.StaplePen; }
            set { base.StaplePen = value; }
        }

        [DefaultValue(2), Browsable(true)]
        public int StapleOffset
        {
            get { return base.StapleOffset; }
            set { base.StapleOffset = value; }
        }

        [DefaultValue(false), Browsable(true)]
        public bool WordWrap
        {
            get { return base.WordWrap; }
            set { base.WordWrap = value; }
        }

        [DefaultValue(false), Browsable(true)]
        public bool IncSearchBack
        {
            get { return base.IncSearchBack; }
            set { base.IncSearchBack = value; }
        }

        /// <summary>
        /// Writing DefaultValue and Browsable as two attribute lists has the same effect as the
        /// combined form used elsewhere.
        /// </summary>
        [DefaultValue(-1)]
        [Browsable(true)]
        public bool IncSearchIgnoreCase
        {
            get { return base.IncSearchIgnoreCase; }
            set { base.IncSearchIgnoreCase = value; }
        }

        [DefaultValue(0), Browsable(true)]
        public int LineSpacing
        {
            get { return base.LineSpacing; }
            set { base.LineSpacing = value; }
        }

        [DefaultValue(false), Browsable(true)]
        public bool FlatScrollBars
        {
            get { return base.FlatScrollBars; }
            set { base.FlatScrollBars = value; }
        }

        [DefaultValue(12632256), Browsable(true)]
        public TColor CollapseBreakColor
        {
            get { return base.CollapseBreakColor; }
            set { base.CollapseBreakColor = value; }
        }

        [DefaultValue(TCollapseStyle.cmDblClick), Browsable(true)]
        public TCollapseStyle CollapseStyle
        {
            get { return base.CollapseStyle; }
            set { base.CollapseStyle = value; }
        }

        [Browsable(true)]
        public TDefaultStyles DefaultStyles
        {
            get { return base.DefaultStyles; }
            set { base.DefaultStyles = value; }
        }

        /// <summary>
        /// InTextImages and InTextImageList are forwarded separately. Any rule on how one uses the
        /// other lives in the base.
        /// </summary>
        [Browsable(true)]
        public TInTextImages InTextImages
        {
            get { return base.InTextImages; }
            set { base.InTextImages = value; }
        }

        [Browsable(true)]
        public TImageList InTextImageList
        {
            get { return base.InTextImageList; }
            set { base.InTextImageList = value; }
        }

        [Browsable(true)]
        public TLineStateDisplay LineStateDisplay
        {
            get { return base.LineStateDisplay; }
            set { base.LineStateDisplay = value; }
        }

        /// <summary>
        /// DefaultPopup and PopupMenu are independent forwarded properties. Which menu is shown
        /// when both are set is decided by the base, not here.
        /// </summary>
        [DefaultValue(-1), Browsable(true)]
        public bool DefaultPopup
        {
            get { return base.DefaultPopup; }
            set { base.DefaultPopup = value; }
        }

        [Browsable(true)]
        public TSyntSyncEdit SyncEditing
        {
            get { return base.SyncEditing; }
            set { base.SyncEditing = value; }
        }

        [DefaultValue(8398789), Browsable(true)]
        public TSyntaxMemoOptions Options
        {
            get { return base.Options; }
            set { base.Options = value; }
        }

        [DefaultValue(TBorderStyle.bsSingle), Browsable(true)]
        public TBorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

        [DefaultValue(TEditCharCase.ecNormal), Browsable(true)]
        public TEditCharCase CharCase
        {
            get { return base.CharCase; }
            set { base.CharCase = value; }
        }

        /// <summary>
        /// ReadOnly is only forwarded. This class adds no check of its own on writes made through
        /// Lines or TextSource.
        /// </summary>
        [DefaultValue(false), Browsable(true)]
        public bool ReadOnly
        {
            get { return base.ReadOnly; }
            set { base.ReadOnly = value; }
        }

        /// <summary>
        /// Anchors is not redeclared as a property here, so it gets no Browsable or DefaultValue
        /// metadata. Instead three methods reach it: the getter reads base.Anchors, the setter
        /// assigns it, and stored_Anchors returns whatever the base's stored_Anchors returns.
        /// </summary>
        public TAnchors get_Anchors()
        { return base.Anchors; }

        public void set_Anchors(TAnchors Value)
        { base.Anchors = Value; }

        /// <summary>
        /// This class adds no rule of its own. Whatever the base reports is returned unchanged.
        /// </summary>
        public bool stored_Anchors()
        { return base.stored_Anchors(); }

        [DefaultValue(TAlign.alNone), Browsable(true)]
        public TAlign Align
        {
            get { return base.Align; }
            set { base.Align = value; }
        }

        [DefaultValue(15), Browsable(true)]
        public TBevelEdges BevelEdges
        {
            get { return base.BevelEdges; }
            set { base.BevelEdges = value; }
        }

        [DefaultValue(TBevelCut.bvRaised), Browsable(true)]
        public TBevelCut BevelInner
        {
            get { return base.BevelInner; }
            set { base.BevelInner = value; }
        }

        [DefaultValue(TBevelKind.bkNone), Browsable(true)]
        public TBevelKind BevelKind
        {
            get { return base.BevelKind; }
            set { base.BevelKind = value; }
        }

        [DefaultValue(TBevelCut.bvLowered), Browsable(true)]
        public TBevelCut BevelOuter
        {
            get { return base.BevelOuter; }
            set { base.BevelOuter = value; }
        }

        public TBiDiMode get_BiDiMode()
        { return base.BiDiMode; }

        public void set_BiDiMode(TBiDiMode Value)
        { base.BiDiMode = Value; }

        public bool stored_BiDiMode()
        { return base.stored_BiDiMode(); }

        /// <summary>
        /// Color follows the same three-method pattern as Anchors and BiDiMode. Ctl3D, Enabled,
        /// Font, ShowHint and Visible use it as well.
        /// </summary>
        public TColor get_Color()
        { return base.Color; }

        public void set_Color(TColor Value)
        { base.Color = Value; }

        public bool stored_Color()
        { return base.stored_Color(); }

        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get { return base.Constraints; }
            set { base.Constraints = value; }
        }

        public bool get_Ctl3D()
        { return base.Ctl3D; }

        public void set_Ctl3D(bool Value)
        { base.Ctl3D = Value; }

        public bool stored_Ctl3D()
        { return base.stored_Ctl3D(); }

        /// <summary>
        /// This uses the same short form of DefaultValue as Cursor, so the stored default is again
        /// an Int16.
        /// </summary>
        [DefaultValue((short)(-12)), Browsable(true)]
        public TCursor DragCursor
        {
            get { return base.DragCursor; }
            set { base.DragCursor = value; }
        }

        /// <summary>
        /// DragKind and DragMode are forwarded independently. Setting one does not change the other
        /// here.
        /// </summary>
        [DefaultValue(TDragKind.dkDrag), Browsable(true)]
        public TDragKind DragKind
        {
            get { return base.DragKind; }
            set { base.DragKind = value; }
        }

        [DefaultValue(TDragMode.dmManual), Browsable(true)]
        public TDragMode DragMode
        {
            get { return base.DragMode; }
            set { base.DragMode = value; }
        }

        public bool get_Enabled()
        { return base.Enabled; }

        public void set_Enabled(bool Value)
        { base.Enabled = Value; }

        public bool stored_Enabled()
        { return base.stored_Enabled(); }

        public TFont get_Font()
        { return base.Font; }

        public void set_Font(TFont Value)
        { base.Font = Value; }

        public bool stored_Font()
        { return base.stored_Font(); }

        [DefaultValue(TImeMode.imDontCare), Browsable(true)]
        public TImeMode ImeMode
        {
            get { return base.ImeMode; }
            set { base.ImeMode = value; }
        }

        /// <summary>
        /// TImeName is placed on the property, on the getter's return value and on the setter's
        /// parameter. Code that reflects on any of these three targets therefore finds it.
        /// </summary>
        [TImeName]
        [Browsable(true)]
        public string ImeName
        {
            [return: TImeName]
            get { return base.ImeName; }
            [param: TImeName]
            set { base.ImeName = value; }
        }

        [DefaultValue(-1), Browsable(true)]
        public bool ParentBiDiMode
        {
            get { return base.ParentBiDiMode; }
            set { base.ParentBiDiMode = value; }
        }

        [DefaultValue(-1), Browsable(true)]
        public bool ParentColor
        {
            get { return base.ParentColor; }
            set { base.ParentColor = value; }
        }

        [DefaultValue(-1), Browsable(true)]
        public bool ParentCtl3D
        {
            get { return base.ParentCtl3D; }
            set { base.ParentCtl3D = value; }
        }

        [DefaultValue(-1), Browsable(true)]
        public bool ParentFont
        {
            get { return base.ParentFont; }
            set { base.ParentFont = value; }
        }

        [DefaultValue(-1), Browsable(true)]
        public bool ParentShowHint
        {
            get { return base.ParentShowHint; }
            set { base.ParentShowHint = value; }
        }

        [Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get { return base.PopupMenu; }
            set { base.PopupMenu = value; }
        }

        public bool get_ShowHint()
        { return base.ShowHint; }

        public void set_ShowHint(bool Value)
        { base.ShowHint = Value; }

        public bool stored_ShowHint()
        { return base.stored_ShowHint(); }

        /// <summary>
        /// TabOrder has its own TTabOrder type. Its default of -1 is given as an int in the
        /// attribute.
        /// </summary>
        [DefaultValue(-1), Browsable(true)]
        public TTabOrder TabOrder
        {
            get { return base.TabOrder; }
            set { base.TabOrder = value; }
        }

        [DefaultValue(false), Browsable(true)]
        public bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        public bool get_Visible()
        { return base.Visible; }

        public void set_Visible(bool Value)
        { base.Visible = Value; }

        public bool stored_Visible()
        { return base.stored_Visible(); }

        /// <summary>
        /// Each editor event is exposed twice. One form is a get_/set_ pair calling the base's own
        /// get_ and set_ methods. The other is a C# event whose add and remove use += and -= on the
        /// base event. Nothing here stores handlers, so either form acts only on base state.
        /// </summary>
        public TNotifyEvent get_OnCaretPosChanged()
        { return base.get_OnCaretPosChanged(); }

        public void set_OnCaretPosChanged(TNotifyEvent Value)
        { base.set_OnCaretPosChanged(Value); }

        /// <summary>
        /// Add and remove forward one handler at a time. A remove for a handler that was never
        /// added is passed to the base the same way.
        /// </summary>
        public event TNotifyEvent OnCaretPosChanged
        {
            add { base.OnCaretPosChanged += value;  }
            remove { base.OnCaretPosChanged -= value;  }
        }

        public TGetGutterImageEvent get_OnGetGutterImage()
        { return base.get_OnGetGutterImage(); }

        public void set_OnGetGutterImage(TGetGutterImageEvent Value)
        { base.set_OnGetGutterImage(Value); }

        public event TGetGutterImageEvent OnGetGutterImage
        {
            add { base.OnGetGutterImage +=value;  }
            remove { base.OnGetGutterImage -=value;  }
        }

        public TGetLineHighlightEvent get_OnLineHighLight()
        { return base.get_OnLineHighLight(); }

        public void set_OnLineHighLight(TGetLineHighlightEvent Value)
        { base.set_OnLineHighLight(Value); }

        /// <summary>
        /// OnLineHighLight keeps the base's spelling. Renaming it here would create a separate
        /// member rather than rename the base event.
        /// </summary>
        public event TGetLineHighlightEvent OnLineHighLight
        {
            add { base.OnLineHighLight += value; }
            remove { base.OnLineHighLight -= value; }
        }

        public TGutterClickEvent get_OnGutterClick()
        { return base.get_OnGutterClick(); }

        public void set_OnGutterClick(TGutterClickEvent Value)
        { base.set_OnGutterClick(Value); }

        public event TGutterClickEvent OnGutterClick
        {
            add { base.OnGutterClick += value; }
            remove { base.OnGutterClick -= value; }
        }

        public TGetTokenHintEvent get_OnGetTokenHint()
        { return base.get_OnGetTokenHint(); }

        public void set_OnGetTokenHint(TGetTokenHintEvent Value)
        { base.set_OnGetTokenHint(Value); }

        public event TGetTokenHintEvent OnGetTokenHint
        {
            add { base.OnGetTokenHint += value; }
            remove { base.OnGetTokenHint -= value; }
        }

        public TAfterInsertChar get_OnInsertChar()
        { return base.get_OnInsertChar(); }

        public void set_OnInsertChar(TAfterInsertChar Value)
        { base.set_OnInsertChar(Value); }

        public event TAfterInsertChar OnInsertChar
        {
            add { base.OnInsertChar += value; }
            remove { base.OnInsertChar -= value; }
        }

    /// <summary>
    /// Unlike the editor events above, OnCanResize has only a getter and a setter and uses plain
    /// assignment. set_OnCanResize therefore hands one delegate to the base property instead of
    /// subscribing with +=, and there is no event form for it. The same holds for the control
    /// events from OnConstrainedResize to OnStartDrag.
    /// </summary>
    public TCanResizeEvent get_OnCanResize()
    { return base.OnCanResize; }

    public void set_OnCanResize(TCanResizeEvent Value)
    { base.OnCanResize = Value; }

    /// <summary>
    /// OnChange returns to the three-member pattern of the editor events: get_ and set_ call base
    /// methods, and the event uses += and -=.
    /// </summary>
    public TNotifyEvent get_OnChange()
    { return base.get_OnChange(); }

    public void set_OnChange(TNotifyEvent Value)
    { base.set_OnChange(Value); }

    /// <summary>
    /// OnChange and OnTextChanged are distinct base events with different delegate types.
    /// Subscribing to one does not subscribe to the other.
    /// </summary>
    public event TNotifyEvent OnChange
    {
        add { base.OnChange += value; }
        remove { base.OnChange -= value; }
    }

    public TGetLineNumberStringEvent get_OnGetLineNumberStr()
    { return base.get_OnGetLineNumberStr(); }

    public void set_OnGetLineNumberStr(TGetLineNumberStringEvent Value)
    { base.set_OnGetLineNumberStr(Value); }

    public event TGetLineNumberStringEvent OnGetLineNumberStr
    {
        add { base.OnGetLineNumberStr += value; }
        remove { base.OnGetLineNumberStr -= value; }
    }

    public TDrawTokenEvent get_OnDrawToken()
    { return base.get_OnDrawToken(); }

    public void set_OnDrawToken(TDrawTokenEvent Value)
    { base.set_OnDrawToken(Value); }

    public event TDrawTokenEvent OnDrawToken
    {
        add { base.OnDrawToken += value; }
        remove { base.OnDrawToken -= value; }
    }

    public TLineDrawEvent get_OnBeforeLineDraw()
    { return base.get_OnBeforeLineDraw(); }

    public void set_OnBeforeLineDraw(TLineDrawEvent Value)
    { base.set_OnBeforeLineDraw(Value); }

    public event TLineDrawEvent OnBeforeLineDraw
    {
        add { base.OnBeforeLineDraw += value; }
        remove { base.OnBeforeLineDraw -= value; }
    }

    public TLineDrawEvent get_OnAfterLineDraw()
    { return base.get_OnAfterLineDraw(); }

    public void set_OnAfterLineDraw(TLineDrawEvent Value)
    { base.set_OnAfterLineDraw(Value); }

    public event TLineDrawEvent OnAfterLineDraw
    {
        add { base.OnAfterLineDraw += value; }
        remove { base.OnAfterLineDraw -= value; }
    }

    public TSetBookmarkEvent get_OnSetBookmark()
    { return base.get_OnSetBookmark(); }

    public void set_OnSetBookmark(TSetBookmarkEvent Value)
    { base.set_OnSetBookmark(Value); }

    public event TSetBookmarkEvent OnSetBookmark
    {
        add { base.OnSetBookmark += value; }
        remove { base.OnSetBookmark -= value; }
    }

    public TAnimateEvent get_OnAnimate()
    { return base.get_OnAnimate(); }

    public void set_OnAnimate(TAnimateEvent Value)
    { base.set_OnAnimate(Value); }

    public event TAnimateEvent OnAnimate
    {
        add { base.OnAnimate += value; }
        remove { base.OnAnimate -= value; }
    }

    public TIncSearchChangeEvent get_OnIncSearchChange()
    { return base.get_OnIncSearchChange(); }

    public void set_OnIncSearchChange(TIncSearchChangeEvent Value)
    { base.set_OnIncSearchChange(Value); }

    public event TIncSearchChangeEvent OnIncSearchChange
    {
        add { base.OnIncSearchChange += value; }
        remove { base.OnIncSearchChange -= value; }
    }

    /// <summary>
    /// The delegate type comes from evriLin, the unit that also supplies the Lines type.
    /// </summary>
    public evriLin.TTextChangedEvent get_OnTextChanged()
    { return base.get_OnTextChanged(); }

    /// <summary>
    /// The setter takes the same evriLin delegate type as the getter, so a value read with
    /// get_OnTextChanged can be passed straight back.
    /// </summary>
    public void set_OnTextChanged(evriLin.TTextChangedEvent Value)
    { base.set_OnTextChanged(Value); }

    public event evriLin.TTextChangedEvent OnTextChanged
    {
        add { base.OnTextChanged += value; }
        remove { base.OnTextChanged -= value; }
    }

    public TGetStyleEntryEvent get_OnGetStyleEntry()
    { return base.get_OnGetStyleEntry(); }

    public void set_OnGetStyleEntry(TGetStyleEntryEvent Value)
    { base.set_OnGetStyleEntry(Value); }

    /// <summary>
    /// OnGetStyleEntry, like the other editor events, leaves the handler's effect on styles
    /// entirely to the base.
    /// </summary>
    public event TGetStyleEntryEvent OnGetStyleEntry
    {
        add { base.OnGetStyleEntry += value; }
        remove { base.OnGetStyleEntry -= value; }
    }

    public TNotifyEvent get_OnMouseEnter()
    { return base.get_OnMouseEnter(); }

    public void set_OnMouseEnter(TNotifyEvent Value)
    { base.set_OnMouseEnter(Value); }

    public event TNotifyEvent OnMouseEnter
    {
        add { base.OnMouseEnter += value; }
        remove { base.OnMouseEnter -= value; }
    }

    public TNotifyEvent get_OnMouseLeave()
    { return base.get_OnMouseLeave(); }

    public void set_OnMouseLeave(TNotifyEvent Value)
    { base.set_OnMouseLeave(Value); }

    public event TNotifyEvent OnMouseLeave
    {
        add { base.OnMouseLeave += value; }
        remove { base.OnMouseLeave -= value; }
    }

    /// <summary>
    /// Like OnCaretPosChanged, this event uses TNotifyEvent, so one handler method with that
    /// signature can be attached to both.
    /// </summary>
    public TNotifyEvent get_OnFinishAnalysis()
    { return base.get_OnFinishAnalysis(); }

    public void set_OnFinishAnalysis(TNotifyEvent Value)
    { base.set_OnFinishAnalysis(Value); }

    public event TNotifyEvent OnFinishAnalysis
    {
        add { base.OnFinishAnalysis += value; }
        remove { base.OnFinishAnalysis -= value; }
    }

    public TGetMouseSelMode get_OnGetMouseSelMode()
    { return base.get_OnGetMouseSelMode(); }

    public void set_OnGetMouseSelMode(TGetMouseSelMode Value)
    { base.set_OnGetMouseSelMode(Value); }

    public event TGetMouseSelMode OnGetMouseSelMode
    {
        add { base.OnGetMouseSelMode += value; }
        remove { base.OnGetMouseSelMode -= value; }
    }

    public TCanSyncEditEvent get_OnCanSyncEdit()
    { return base.get_OnCanSyncEdit(); }

    public void set_OnCanSyncEdit(TCanSyncEditEvent Value)
    { base.set_OnCanSyncEdit(Value); }

    public event TCanSyncEditEvent OnCanSyncEdit
    {
        add { base.OnCanSyncEdit += value; }
        remove { base.OnCanSyncEdit -= value; }
    }

    /// <summary>
    /// OnClick pairs its getter and setter with a stored_ method, which no other event here has.
    /// stored_OnClick forwards to the base the same way the property stored_ methods do.
    /// </summary>
    public TNotifyEvent get_OnClick()
    { return base.OnClick; }

    public void set_OnClick(TNotifyEvent Value)
    { base.OnClick = Value; }

    public bool stored_OnClick()
    { return base.stored_OnClick(); }

    public TConstrainedResizeEvent get_OnConstrainedResize()
    { return base.OnConstrainedResize; }

    public void set_OnConstrainedResize(TConstrainedResizeEvent Value)
    { base.OnConstrainedResize = Value; }

    public TContextPopupEvent get_OnContextPopup()
    { return base.OnContextPopup; }

    public void set_OnContextPopup(TContextPopupEvent Value)
    { base.OnContextPopup = Value; }

    public TNotifyEvent get_OnDblClick()
    { return base.OnDblClick; }

    public void set_OnDblClick(TNotifyEvent Value)
    { base.OnDblClick = Value; }

    public TDragDropEvent get_OnDragDrop()
    { return base.OnDragDrop; }

    public void set_OnDragDrop(TDragDropEvent Value)
    { base.OnDragDrop = Value; }

    public TDragOverEvent get_OnDragOver()
    { return base.OnDragOver; }

    public void set_OnDragOver(TDragOverEvent Value)
    { base.OnDragOver = Value; }

    /// <summary>
    /// OnEndDock and OnEndDrag share the TEndDragEvent delegate type, so one handler method can be
    /// assigned to both.
    /// </summary>
    public TEndDragEvent get_OnEndDock()
    { return base.OnEndDock; }

    public void set_OnEndDock(TEndDragEvent Value)
    { base.OnEndDock = Value; }

    public TEndDragEvent get_OnEndDrag()
    { return base.OnEndDrag; }

    public void set_OnEndDrag(TEndDragEvent Value)
    { base.OnEndDrag = Value; }

    public TNotifyEvent get_OnEnter()
    { return base.OnEnter; }

    public void set_OnEnter(TNotifyEvent Value)
    { base.OnEnter = Value; }

    public TNotifyEvent get_OnExit()
    { return base.OnExit; }

    public void set_OnExit(TNotifyEvent Value)
    { base.OnExit = Value; }

    /// <summary>
    /// OnKeyDown and OnKeyUp share TKeyEvent, while OnKeyPress uses its own TKeyPressEvent type.
    /// </summary>
    public TKeyEvent get_OnKeyDown()
    { return base.OnKeyDown; }

    public void set_OnKeyDown(TKeyEvent Value)
    { base.OnKeyDown = Value; }

    public TKeyPressEvent get_OnKeyPress()
    { return base.OnKeyPress; }

    public void set_OnKeyPress(TKeyPressEvent Value)
    { base.OnKeyPress = Value; }

    public TKeyEvent get_OnKeyUp()
    { return base.OnKeyUp; }

    public void set_OnKeyUp(TKeyEvent Value)
    { base.OnKeyUp = Value; }

    /// <summary>
    /// OnMouseDown and OnMouseUp share TMouseEvent. OnMouseMove has its own TMouseMoveEvent type.
    /// </summary>
    public TMouseEvent get_OnMouseDown()
    { return base.OnMouseDown; }

    public void set_OnMouseDown(TMouseEvent Value)
    { base.OnMouseDown = Value; }

    public TMouseMoveEvent get_OnMouseMove()
    { return base.OnMouseMove; }

    public void set_OnMouseMove(TMouseMoveEvent Value)
    { base.OnMouseMove = Value; }

    public TMouseEvent get_OnMouseUp()
    { return base.OnMouseUp; }

    public void set_OnMouseUp(TMouseEvent Value)
    { base.OnMouseUp = Value; }

    public TMouseWheelEvent get_OnMouseWheel()
    { return base.OnMouseWheel; }

    public void set_OnMouseWheel(TMouseWheelEvent Value)
    { base.OnMouseWheel = Value; }

    /// <summary>
    /// OnMouseWheelDown and OnMouseWheelUp share TMouseWheelUpDownEvent. OnMouseWheel uses the
    /// separate TMouseWheelEvent type.
    /// </summary>
    public TMouseWheelUpDownEvent get_OnMouseWheelDown()
    { return base.OnMouseWheelDown; }

    public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
    { base.OnMouseWheelDown = Value; }

    public TMouseWheelUpDownEvent get_OnMouseWheelUp()
    { return base.OnMouseWheelUp; }

    public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
    { base.OnMouseWheelUp = Value; }

    public TNotifyEvent get_OnResize()
    { return base.OnResize; }

    public void set_OnResize(TNotifyEvent Value)
    { base.OnResize = Value; }

    public TStartDockEvent get_OnStartDock()
    { return base.OnStartDock; }

    public void set_OnStartDock(TStartDockEvent Value)
    { base.OnStartDock = Value; }

    public TStartDragEvent get_OnStartDrag()
    { return base.OnStartDrag; }

    public void set_OnStartDrag(TStartDragEvent Value)
    { base.OnStartDrag = Value; }

        /// <summary>
        /// The owner is passed straight to the base constructor, and the body is empty. This class
        /// sets no starting values, so all of them, including those the DefaultValue attributes
        /// describe, are set outside this class.
        /// </summary>
        public TSyntaxMemo(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// The runtime calls a static constructor once per application domain, before the first
        /// instance is created or any static member is used. RunClassConstructor does not repeat a
        /// type initializer that has already run.
        /// </summary>
        static TSyntaxMemo()
        {
            // Forces the static initializer of the lorvoRo unit class to run before this type
            // is used. Unit-level setup therefore exists before any TSyntaxMemo is created,
            // whichever of the two types the runtime would otherwise touch first.
            RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
        }
    }
}
