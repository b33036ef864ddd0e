/*
 * Exposes the syntax memo control's inherited settings and callbacks as public, designer-visible
 * members, and supplies a class reference that builds memos for an owner. Every property, event,
 * get_/set_ method and stored_ check in the class hides a base member with new and forwards
 * straight to the same member on TCustomSyntaxMemo. Values and handlers therefore live only in the
 * base object, and no state is added here. Attributes carry what the forwarding does not:
 * Browsable flags, DefaultValue defaults, In markers on setter parameters and Synchronized locking
 * on callback accessors. The static constructors chain, so touching the factory first initializes
 * TSyntaxMemo, which in turn initializes Unit.
 */
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using System.ComponentModel.Design;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Forms;
using System.Runtime.CompilerServices;
using Borland.Vcl.Graphics;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Menus;


namespace lorvoRo
{
  /// <summary>
  /// Each member is declared new rather than overridden. Code that holds the object as
  /// TCustomSyntaxMemo reaches the base members directly and skips these wrappers, so logic added
  /// to a wrapper here would run only through TSyntaxMemo-typed references.
  /// </summary>
  public class TSyntaxMemo: TCustomSyntaxMemo
  {
    /// <summary>
    /// Browsable(true) lists the text lines in the property grid. The getter and setter pass the
    /// evriLin.TSyntMemoStrings reference through unchanged; whether an assigned collection is kept
    /// or copied is decided by the base setter, not here.
    /// </summary>
    [BrowsableAttribute(true)]
    public new evriLin.TSyntMemoStrings Lines
    {
      get
      {
          return base.Lines;
      }
      // [param: In] puts InAttribute on the implicit value parameter. That attribute only affects
      // interop marshalling, so for managed callers this setter behaves the same as the unmarked
      // ones further down (BlockIndent, Align, Color and others).
      [param: In]
      set
      {
          base. Lines = value;
      }
    }
    /// <summary>
    /// The analyzer, the text source and the object-typed members below carry no DefaultValue, so
    /// there is no declared default for the designer to compare the current object against.
    /// </summary>
    [BrowsableAttribute(true)]
    public new ixteLio.TSyntAnalyzer SyntaxAnalyzer
    {
      get
      {
          return base.SyntaxAnalyzer;
      }
      [param: In]
      set
      {
          base. SyntaxAnalyzer = value;
      }
    }
    /// <summary>
    /// The setter has no null check, so assigning null passes null to the base setter as is; what a
    /// missing text source means for painting or analysis is up to the base.
    /// </summary>
    [BrowsableAttribute(true)]
    public new ixteLio.TSyntTextSource TextSource
    {
      get
      {
          return base.TextSource;
      }
      [param: In]
      set
      {
          base. TextSource = value;
      }
    }
    /// <summary>
    /// TabList, NonPrinted, LineNumbers and Gutter are settings objects reached through the getter.
    /// Changing their members in place never goes through this setter; only replacing the whole
    /// object does.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TTabList TabList
    {
      get
      {
          return base.TabList;
      }
      [param: In]
      set
      {
          base. TabList = value;
      }
    }
    [BrowsableAttribute(true)]
    public new TNonPrinted NonPrinted
    {
      get
      {
          return base.NonPrinted;
      }
      [param: In]
      set
      {
          base. NonPrinted = value;
      }
    }
    [BrowsableAttribute(true)]
    public new TLineNumbers LineNumbers
    {
      get
      {
          return base.LineNumbers;
      }
      [param: In]
      set
      {
          base. LineNumbers = value;
      }
    }
    /// <summary>
    /// Gutter works with the OnGetGutterImage and OnGutterClick callbacks declared further down.
    /// Nothing in this class links them, so any link between the gutter object and those handlers
    /// lives in the base.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TGutter Gutter
    {
      get
      {
          return base.Gutter;
      }
      [param: In]
      set
      {
          base. Gutter = value;
      }
    }
    [BrowsableAttribute(true)]
    public new THintProps HintProps
    {
      get
      {
          return base.HintProps;
      }
      [param: In]
      set
      {
          base. HintProps = value;
      }
    }
    /// <summary>
    /// KeyMapping has its type qualified by ecKeyMap. The getter hands back the base's object
    /// itself, so code that edits it changes the memo's key handling directly, without going
    /// through the setter.
    /// </summary>
    [BrowsableAttribute(true)]
    public new ecKeyMap.TSyntKeyMapping KeyMapping
    {
      get
      {
          return base.KeyMapping;
      }
      [param: In]
      set
      {
          base. KeyMapping = value;
      }
    }
    /// <summary>
    /// UserRanges and UserStyles are held by the base. These wrappers add no validation, so an
    /// inconsistent pair, such as ranges that name styles not present, reaches the base unchecked.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TUserRanges UserRanges
    {
      get
      {
          return base.UserRanges;
      }
      [param: In]
      set
      {
          base. UserRanges = value;
      }
    }
    [BrowsableAttribute(true)]
    public new ixteLio.TSyntStyles UserStyles
    {
      get
      {
          return base.UserStyles;
      }
      [param: In]
      set
      {
          base. UserStyles = value;
      }
    }
    /// <summary>
    /// The animation settings object works with the OnAnimate callback further down; both forward
    /// to the base with no extra handling.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TSyntAnimation Animation
    {
      get
      {
          return base.Animation;
      }
      [param: In]
      set
      {
          base. Animation = value;
      }
    }
    /// <summary>
    /// ReplaceMode is a plain flag forwarded as is. Whether typing overwrites or inserts at the
    /// caret is implemented in the base.
    /// </summary>
    [DefaultValue( (short)(0))]
    [BrowsableAttribute(true)]
    public new bool ReplaceMode
    {
      get
      {
          return base.ReplaceMode;
      }
      [param: In]
      set
      {
          base. ReplaceMode = value;
      }
    }
    /// <summary>
    /// DefaultValue 1000 is the value the designer treats as default. The setter does no range
    /// check, so 0 or a negative limit passes to the base unchanged.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValue( (int)(1000))]
    public new int UndoLimit
    {
      get
      {
          return base.UndoLimit;
      }
      [param: In]
      set
      {
          base. UndoLimit = value;
      }
    }
    /// <summary>
    /// tmSpaces is recorded as the default tab mode. If the base's own initial TabMode changes,
    /// this attribute does not follow it.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValue( TTabMode.tmSpaces)]
    public new TTabMode TabMode
    {
      get
      {
          return base.TabMode;
      }
      [param: In]
      set
      {
          base. TabMode = value;
      }
    }
    /// <summary>
    /// ShowRightMargin, RightMarginColor and RightMargin (default 80) are three separate
    /// pass-throughs. Nothing here ties the column to the flag or the color.
    /// </summary>
    [DefaultValue( (short)(-1))]
    [BrowsableAttribute(true)]
    public new bool ShowRightMargin
    {
      get
      {
          return base.ShowRightMargin;
      }
      [param: In]
      set
      {
          base. ShowRightMargin = value;
      }
    }
    /// <summary>
    /// The default here is crIBeam, while DragCursor further down defaults to crDrag. These are two
    /// separate cursors: one is shown over the text and the other during a drag.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValue( TCursor.crIBeam)]
    public new TCursor Cursor
    {
      get
      {
          return base.Cursor;
      }
      [param: In]
      set
      {
          base. Cursor = value;
      }
    }
    [DefaultValue( (int)(-16777201))]
    [BrowsableAttribute(true)]
    public new TColor RightMarginColor
    {
      get
      {
          return base.RightMarginColor;
      }
      [param: In]
      set
      {
          base. RightMarginColor = value;
      }
    }
    /// <summary>
    /// The setter does no range check, so a column of 0 or less is handed to the base as given.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValue( (int)(80))]
    public new int RightMargin
    {
      get
      {
          return base.RightMargin;
      }
      [param: In]
      set
      {
          base. RightMargin = value;
      }
    }
    /// <summary>
    /// The default ssBoth is recorded for the designer only. Setting ScrollBars or FlatScrollBars
    /// just forwards, and the base decides how the scroll bars change.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValue( TScrollStyle.ssBoth)]
    public new TScrollStyle ScrollBars
    {
      get
      {
          return base.ScrollBars;
      }
      [param: In]
      set
      {
          base. ScrollBars = value;
      }
    }
    /// <summary>
    /// TextMargin, BlockIndent and StapleOffset all record 2 as their default. Each is an
    /// independent int passed to the base without bounds checks.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValue( (int)(2))]
    public new int TextMargin
    {
      get
      {
          return base.TextMargin;
      }
      [param: In]
      set
      {
          base. TextMargin = value;
      }
    }
    /// <summary>
    /// This setter lacks the [param: In] marker used by most setters above. Because that marker
    /// matters only to marshalling, assigning through it works the same.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValue( (int)(2))]
    public new int BlockIndent
    {
      get
      {
          return base.BlockIndent;
      }
      set
      {
          base. BlockIndent = value;
      }
    }
    /// <summary>
    /// The default recorded here is -1. The value, negative or not, reaches the base untouched, and
    /// how a given level affects folding is decided there.
    /// </summary>
    [DefaultValue( (int)(-1))]
    [BrowsableAttribute(true)]
    public new int CollapseLevel
    {
      get
      {
          return base.CollapseLevel;
      }
      set
      {
          base. CollapseLevel = value;
      }
    }
    /// <summary>
    /// StaplePen returns the base's TPen instance. Changing its color or width in place bypasses
    /// this setter, so any repaint on change depends on the base watching the pen.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TPen StaplePen
    {
      get
      {
          return base.StaplePen;
      }
      [param: In]
      set
      {
          base. StaplePen = value;
      }
    }
    [BrowsableAttribute(true)]
    [DefaultValue( (int)(2))]
    public new int StapleOffset
    {
      get
      {
          return base.StapleOffset;
      }
      [param: In]
      set
      {
          base. StapleOffset = value;
      }
    }
    /// <summary>
    /// WordWrap is forwarded as a flag. How line wrapping interacts with the right margin or the
    /// scroll bars is handled in the base, not in these setters.
    /// </summary>
    [DefaultValue( (short)(0))]
    [BrowsableAttribute(true)]
    public new bool WordWrap
    {
      get
      {
          return base.WordWrap;
      }
      [param: In]
      set
      {
          base. WordWrap = value;
      }
    }
    /// <summary>
    /// IncSearchBack and IncSearchIgnoreCase set the direction and case rule for incremental
    /// search. The OnIncSearchChange callback below reports that search's changes, and all three
    /// forward with no extra handling.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValue( (short)(0))]
    public new bool IncSearchBack
    {
      get
      {
          return base.IncSearchBack;
      }
      [param: In]
      set
      {
          base. IncSearchBack = value;
      }
    }
    [DefaultValue( (short)(-1))]
    [BrowsableAttribute(true)]
    public new bool IncSearchIgnoreCase
    {
      get
      {
          return base.IncSearchIgnoreCase;
      }
      [param: In]
      set
      {
          base. IncSearchIgnoreCase = value;
      }
    }
    /// <summary>
    /// A default of 0 is recorded. Any integer, including a negative one, is forwarded without
    /// clamping.
    /// </summary>
    [DefaultValue( (int)(0))]
    [BrowsableAttribute(true)]
    public new int LineSpacing
    {
      get
      {
          return base.LineSpacing;
      }
      [param: In]
      set
      {
          base. LineSpacing = value;
      }
    }
    [DefaultValue( (short)(0))]
    [BrowsableAttribute(true)]
    public new bool FlatScrollBars
    {
      get
      {
          return base.FlatScrollBars;
      }
      [param: In]
      set
      {
          base. FlatScrollBars = value;
      }
    }
    /// <summary>
    /// The default is stored as a raw integer colour value. It must be kept in step with the base
    /// by hand, because nothing in this class derives it.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValue( (int)(12632256))]
    public new TColor CollapseBreakColor
    {
      get
      {
          return base.CollapseBreakColor;
      }
      [param: In]
      set
      {
          base. CollapseBreakColor = value;
      }
    }
    /// <summary>
    /// CollapseStyle and CollapseBreakColor describe how collapsed regions are drawn; both only
    /// pass through, and the drawing is done elsewhere.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValue( TCollapseStyle.csRegionName)]
    public new TCollapseStyle CollapseStyle
    {
      get
      {
          return base.CollapseStyle;
      }
      [param: In]
      set
      {
          base. CollapseStyle = value;
      }
    }
    [BrowsableAttribute(true)]
    public new TDefaultStyles DefaultStyles
    {
      get
      {
          return base.DefaultStyles;
      }
      [param: In]
      set
      {
          base. DefaultStyles = value;
      }
    }
    /// <summary>
    /// InTextImages and InTextImageList are set separately. Nothing here checks that the image list
    /// holds the images the other setting refers to.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TInTextImages InTextImages
    {
      get
      {
          return base.InTextImages;
      }
      [param: In]
      set
      {
          base. InTextImages = value;
      }
    }
    [BrowsableAttribute(true)]
    public new TImageList InTextImageList
    {
      get
      {
          return base.InTextImageList;
      }
      [param: In]
      set
      {
          base. InTextImageList = value;
      }
    }
    /// <summary>
    /// LineStateDisplay is an object-typed pass-through without a default; its members are edited
    /// on the returned instance.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TLineStateDisplay LineStateDisplay
    {
      get
      {
          return base.LineStateDisplay;
      }
      [param: In]
      set
      {
          base. LineStateDisplay = value;
      }
    }
    /// <summary>
    /// DefaultPopup is a flag, while PopupMenu further down holds a TPopupMenu object. They are
    /// forwarded independently, and which menu actually appears when both are set is decided by the
    /// base.
    /// </summary>
    [DefaultValue( (short)(-1))]
    [BrowsableAttribute(true)]
    public new bool DefaultPopup
    {
      get
      {
          return base.DefaultPopup;
      }
      set
      {
          base. DefaultPopup = value;
      }
    }

    /// <summary>
    /// The sync-edit settings object works with the OnCanSyncEdit callback below. The wrapper
    /// passes the object through and does not consult that callback.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TSyntSyncEdit SyncEditing
    {
      get
      {
          return base.SyncEditing;
      }
      [param: In]
      set
      {
          base. SyncEditing = value;
      }
    }
    /// <summary>
    /// The option set's default is recorded as one integer, 8398789. Nothing derives it from the
    /// members of TSyntaxMemoOptions, so the number has to be updated by hand if the base's default
    /// options change.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValue( (int)(8398789))]
    public new TSyntaxMemoOptions Options
    {
      get
      {
          return base.Options;
      }
      [param: In]
      set
      {
          base. Options = value;
      }
    }
    /// <summary>
    /// BorderStyle, CharCase and ReadOnly are standard edit settings forwarded unchanged.
    /// </summary>
    [DefaultValue( TBorderStyle.bsSingle)]
    [BrowsableAttribute(true)]
    public new TBorderStyle BorderStyle
    {
      get
      {
          return base.BorderStyle;
      }
      [param: In]
      set
      {
          base. BorderStyle = value;
      }
    }
    [BrowsableAttribute(true)]
    [DefaultValue( TEditCharCase.ecNormal)]
    public new TEditCharCase CharCase
    {
      get
      {
          return base.CharCase;
      }
      [param: In]
      set
      {
          base. CharCase = value;
      }
    }
    /// <summary>
    /// Whether ReadOnly blocks only typing or also programmatic edits through Lines is decided by
    /// the base, since this setter only forwards the flag.
    /// </summary>
    [DefaultValue( (short)(0))]
    [BrowsableAttribute(true)]
    public new bool ReadOnly
    {
      get
      {
          return base.ReadOnly;
      }
      [param: In]
      set
      {
          base. ReadOnly = value;
      }
    }

    /// <summary>
    /// Anchors has no DefaultValue. The stored_Anchors method that follows is the persistence hint
    /// exposed for it here.
    /// </summary>
    [BrowsableAttribute(true)]
    public new Borland.Vcl.Controls.TAnchors Anchors
    {
      get
      {
          return base.Anchors;
      }
        set
        {
          base. Anchors = value;
        }
    }
    /// <summary>
    /// Being public, this method exposes base.stored_Anchors() to any caller. It returns that
    /// answer unchanged, so it cannot disagree with the base.
    /// </summary>
    public bool stored_Anchors()
    {return base.stored_Anchors();}
    /// <summary>
    /// Align forwards to the base. Its default alNone is only declared for the designer.
    /// </summary>
    [DefaultValue( TAlign.alNone)]
    [BrowsableAttribute(true)]
    public new TAlign Align
    {
      get
      {
          return base.Align;
      }
        set
        {
          base. Align = value;
        }
    }

    /// <summary>
    /// The bevel settings (edges, inner, kind and outer) are independent enum and set values. The
    /// default for the edge set is recorded as the integer 15.
    /// </summary>
    [DefaultValue( (short)(15))]
    [BrowsableAttribute(true)]
    public new Borland.Vcl.Controls.TBevelEdges BevelEdges
    {
      get
      {
          return base.BevelEdges;
      }
      [param: In]
      set
      {
          base. BevelEdges = value;
      }
    }
    [DefaultValue( TBevelCut.bvRaised)]
    [BrowsableAttribute(true)]
    public new TBevelCut BevelInner
    {
      get
      {
          return base.BevelInner;
      }
      [param: In]
      set
      {
          base. BevelInner = value;
      }
    }
    [DefaultValue( TBevelKind.bkNone)]
    [BrowsableAttribute(true)]
    public new TBevelKind BevelKind
    {
      get
      {
          return base.BevelKind;
      }
      [param: In]
      set
      {
          base. BevelKind = value;
      }
    }
    [BrowsableAttribute(true)]
    [DefaultValue( TBevelCut.bvLowered)]
    public new TBevelCut BevelOuter
    {
      get
      {
          return base.BevelOuter;
      }
      [param: In]
      set
      {
          base. BevelOuter = value;
      }
    }
    [DefaultValue( TBiDiMode.bdLeftToRight)]
    [BrowsableAttribute(true)]
    public new TBiDiMode BiDiMode
    {
      get
      {
          return base.BiDiMode;
      }
      [param: In]
      set
      {
          base. BiDiMode = value;
      }
    }
    /// <summary>
    /// BiDiMode carries both a DefaultValue and this stored_ check. They are separate sources of
    /// persistence information, and ParentBiDiMode below is forwarded as well; nothing here
    /// reconciles the three.
    /// </summary>
    public bool stored_BiDiMode()
    {return base.stored_BiDiMode();}
    /// <summary>
    /// Color records a raw integer default and has a stored_ check, and ParentColor further down
    /// also forwards. Any rule that setting Color clears ParentColor belongs to the base.
    /// </summary>
    [DefaultValue( (int)(-2147483643))]
    [BrowsableAttribute(true)]
    public new TColor Color
    {
      get
      {
          return base.Color;
      }
        set
        {
          base. Color = value;
        }
    }
    public bool stored_Color()
    {return base.stored_Color();}
    [BrowsableAttribute(true)]
    public new TSizeConstraints Constraints
    {
      get
      {
          return base.Constraints;
      }
      [param: In]
      set
      {
          base. Constraints = value;
      }
    }
    /// <summary>
    /// Browsable(false) hides Ctl3D from the property grid but leaves it public. Code can still
    /// read and set it, and stored_Ctl3D still reports the base's answer.
    /// </summary>
    [BrowsableAttribute(false)]
    public new bool Ctl3D
    {
      get
      {
          return base.Ctl3D;
      }
        set
        {
          base. Ctl3D = value;
        }
    }
    public bool stored_Ctl3D()
    {return base.stored_Ctl3D();}
    [DefaultValue( TCursor.crDrag)]
    [BrowsableAttribute(true)]
    public new TCursor DragCursor
    {
      get
      {
          return base.DragCursor;
      }
      set
      {
          base. DragCursor = value;
      }
    }
    [DefaultValue( TDragKind.dkDrag)]
    [BrowsableAttribute(true)]
    public new TDragKind DragKind
    {
      get
      {
          return base.DragKind;
      }
      set
      {
          base. DragKind = value;
      }
    }
    [DefaultValue( TDragMode.dmManual)]
    [BrowsableAttribute(true)]
    public new TDragMode DragMode
    {
      get
      {
          return base.DragMode;
      }
      set
      {
          base. DragMode = value;
      }
    }
    /// <summary>
    /// Enabled, ShowHint and Visible have no DefaultValue; each relies on its stored_ method below
    /// for persistence hints.
    /// </summary>
    [BrowsableAttribute(true)]
    public new bool Enabled
    {
      get
      {
          return base.Enabled;
      }
        set
        {
          base. Enabled = value;
        }
    }
    public bool stored_Enabled()
    {return base.stored_Enabled();}
    /// <summary>
    /// The getter returns the base's TFont object, so changing its members in place bypasses this
    /// setter. ParentFont further down is a separate pass-through.
    /// </summary>
    [BrowsableAttribute(true)]
    public new TFont Font
    {
      get
      {
          return base.Font;
      }
        set
        {
          base. Font = value;
        }
    }
    public bool stored_Font()
    {return base.stored_Font();}
    [DefaultValue( TImeMode.imDontCare)]
    [BrowsableAttribute(true)]
    public new TImeMode ImeMode
    {
      get
      {
          return base.ImeMode;
      }
      set
      {
          base. ImeMode = value;
      }
    }
    /// <summary>
    /// TImeName is attached three times: to the property, to the getter's return value and to the
    /// setter's value parameter. Reflection finds it on whichever of the three is inspected, and
    /// the string itself, null included, passes through unchanged.
    /// </summary>
    [TImeName]
    [BrowsableAttribute(true)]
    public new string ImeName
    {
      [return: TImeName]
      get
      {
          return base.ImeName;
      }
      [param: TImeName]
      set
      {
          base. ImeName = value;
      }
    }
    [DefaultValue( (short)(-1))]
    [BrowsableAttribute(true)]
    public new bool ParentBiDiMode
    {
      get
      {
          return base.ParentBiDiMode;
      }
      set
      {
          base. ParentBiDiMode = value;
      }
    }
    [DefaultValue( (short)(-1))]
    [BrowsableAttribute(true)]
    public new bool ParentColor
    {
      get
      {
          return base.ParentColor;
      }
      set
      {
          base. ParentColor = value;
      }
    }
    [DefaultValue( (short)(-1))]
    [BrowsableAttribute(true)]
    public new bool ParentCtl3D
    {
      get
      {
          return base.ParentCtl3D;
      }
      set
      {
          base. ParentCtl3D = value;
      }
    }
    [DefaultValue( (short)(-1))]
    [BrowsableAttribute(true)]
    public new bool ParentFont
    {
      get
      {
          return base.ParentFont;
      }
      set
      {
          base. ParentFont = value;
      }
    }
    [DefaultValue( (short)(-1))]
    [BrowsableAttribute(true)]
    public new bool ParentShowHint
    {
      get
      {
          return base.ParentShowHint;
      }
      set
      {
          base. ParentShowHint = value;
      }
    }
    [BrowsableAttribute(true)]
    public new TPopupMenu PopupMenu
    {
      get
      {
          return base.PopupMenu;
      }
      set
      {
          base. PopupMenu = value;
      }
    }
    [BrowsableAttribute(true)]
    public new bool ShowHint
    {
      get
      {
          return base.ShowHint;
      }
        set
        {
          base. ShowHint = value;
        }
    }
    public bool stored_ShowHint()
    {return base.stored_ShowHint();}
    /// <summary>
    /// The TabOrder default is recorded as -1 cast to short. The value is forwarded unchanged;
    /// TabStop below defaults to false in the same short-typed form.
    /// </summary>
    [DefaultValue( (short)(-1))]
    [BrowsableAttribute(true)]
    public new TTabOrder TabOrder
    {
      get
      {
          return base.TabOrder;
      }
      set
      {
          base. TabOrder = value;
      }
    }
    [DefaultValue( (short)(0))]
    [BrowsableAttribute(true)]
    public new bool TabStop
    {
      get
      {
          return base.TabStop;
      }
      set
      {
          base. TabStop = value;
      }
    }
    [BrowsableAttribute(true)]
    public new bool Visible
    {
      get
      {
          return base.Visible;
      }
        set
        {
          base. Visible = value;
        }
    }
    public bool stored_Visible()
    {return base.stored_Visible();}
    /// <summary>
    /// MethodImplOptions.Synchronized on an instance method locks on this object for the whole
    /// call. This getter, the matching setter and the event's add and remove below therefore all
    /// take the one lock that every other Synchronized member of the memo uses.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnCaretPosChanged()
    {return base.get_OnCaretPosChanged();}
    /// <summary>
    /// The set_ method hands the delegate to the base setter, while the event's add below goes
    /// through the base's += accessor. If both are used on one callback, the base decides whether a
    /// set_ call drops handlers that were added.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCaretPosChanged( TNotifyEvent Value)
    { base.set_OnCaretPosChanged( Value);}
    /// <summary>
    /// This hides the base event. Subscribing through a TSyntaxMemo reference calls this add, which
    /// locks the memo and then forwards to the base event's add, so handlers added here and through
    /// the base reach the same base accessor.
    /// </summary>
    public new event TNotifyEvent OnCaretPosChanged
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnCaretPosChanged += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnCaretPosChanged -= value;
        }
    }
    /// <summary>
    /// This is the same get_/set_/event group as OnCaretPosChanged. Every such group in this class
    /// has this exact shape, so a change to locking or forwarding should be made to all of them
    /// together.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGetGutterImageEvent get_OnGetGutterImage()
    {return base.get_OnGetGutterImage();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetGutterImage( TGetGutterImageEvent Value)
    { base.set_OnGetGutterImage( Value);}
    public new event TGetGutterImageEvent OnGetGutterImage
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnGetGutterImage += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnGetGutterImage -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGetLineHighlightEvent get_OnLineHighLight()
    {return base.get_OnLineHighLight();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnLineHighLight( TGetLineHighlightEvent Value)
    { base.set_OnLineHighLight( Value);}
    public new event TGetLineHighlightEvent OnLineHighLight
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnLineHighLight += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnLineHighLight -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGutterClickEvent get_OnGutterClick()
    {return base.get_OnGutterClick();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGutterClick( TGutterClickEvent Value)
    { base.set_OnGutterClick( Value);}
    public new event TGutterClickEvent OnGutterClick
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnGutterClick += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnGutterClick -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGetTokenHintEvent get_OnGetTokenHint()
    {return base.get_OnGetTokenHint();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetTokenHint( TGetTokenHintEvent Value)
    { base.set_OnGetTokenHint( Value);}
    public new event TGetTokenHintEvent OnGetTokenHint
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnGetTokenHint += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnGetTokenHint -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAfterInsertChar get_OnInsertChar()
    {return base.get_OnInsertChar();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnInsertChar( TAfterInsertChar Value)
    { base.set_OnInsertChar( Value);}
    public new event TAfterInsertChar OnInsertChar
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnInsertChar += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnInsertChar -= value;
        }
    }
    /// <summary>
    /// OnCanResize is a delegate-typed property, not an event. Writing += on it compiles to a get
    /// followed by a set, and each takes the lock on its own, so the read-combine-write is not a
    /// single locked step.
    /// </summary>
    public new TCanResizeEvent OnCanResize
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnCanResize;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnCanResize = value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange()
    {return base.get_OnChange();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange( TNotifyEvent Value)
    { base.set_OnChange( Value);}
    /// <summary>
    /// OnChange is a plain TNotifyEvent, while OnTextChanged below carries
    /// evriLin.TTextChangedEvent. Both only forward, and which one fires for a given edit is
    /// decided in the base.
    /// </summary>
    public new event TNotifyEvent OnChange
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnChange += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnChange -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGetLineNumberStringEvent get_OnGetLineNumberStr()
    {return base.get_OnGetLineNumberStr();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetLineNumberStr( TGetLineNumberStringEvent Value)
    { base.set_OnGetLineNumberStr( Value);}
    public new event TGetLineNumberStringEvent OnGetLineNumberStr
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnGetLineNumberStr += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnGetLineNumberStr -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDrawTokenEvent get_OnDrawToken()
    {return base.get_OnDrawToken();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawToken( TDrawTokenEvent Value)
    { base.set_OnDrawToken( Value);}
    public new event TDrawTokenEvent OnDrawToken
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnDrawToken += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnDrawToken -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLineDrawEvent get_OnBeforeLineDraw()
    {return base.get_OnBeforeLineDraw();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnBeforeLineDraw( TLineDrawEvent Value)
    { base.set_OnBeforeLineDraw( Value);}
    /// <summary>
    /// OnBeforeLineDraw and OnAfterLineDraw share the TLineDrawEvent type, so one handler method
    /// can be subscribed to both. They still forward to two distinct base events.
    /// </summary>
    public new event TLineDrawEvent OnBeforeLineDraw
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnBeforeLineDraw += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnBeforeLineDraw -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLineDrawEvent get_OnAfterLineDraw()
    {return base.get_OnAfterLineDraw();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAfterLineDraw( TLineDrawEvent Value)
    { base.set_OnAfterLineDraw( Value);}
    public new event TLineDrawEvent OnAfterLineDraw
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnAfterLineDraw += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnAfterLineDraw -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TSetBookmarkEvent get_OnSetBookmark()
    {return base.get_OnSetBookmark();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSetBookmark( TSetBookmarkEvent Value)
    { base.set_OnSetBookmark( Value);}
    public new event TSetBookmarkEvent OnSetBookmark
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnSetBookmark += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnSetBookmark -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAnimateEvent get_OnAnimate()
    {return base.get_OnAnimate();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAnimate( TAnimateEvent Value)
    { base.set_OnAnimate( Value);}
    public new event TAnimateEvent OnAnimate
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnAnimate += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnAnimate -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TIncSearchChangeEvent get_OnIncSearchChange()
    {return base.get_OnIncSearchChange();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnIncSearchChange( TIncSearchChangeEvent Value)
    { base.set_OnIncSearchChange( Value);}
    public new event TIncSearchChangeEvent OnIncSearchChange
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnIncSearchChange += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnIncSearchChange -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public evriLin.TTextChangedEvent get_OnTextChanged()
    {return base.get_OnTextChanged();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnTextChanged( evriLin.TTextChangedEvent Value)
    { base.set_OnTextChanged( Value);}
    public new event evriLin.TTextChangedEvent OnTextChanged
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnTextChanged += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnTextChanged -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGetStyleEntryEvent get_OnGetStyleEntry()
    {return base.get_OnGetStyleEntry();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetStyleEntry( TGetStyleEntryEvent Value)
    { base.set_OnGetStyleEntry( Value);}
    public new event TGetStyleEntryEvent OnGetStyleEntry
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnGetStyleEntry += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnGetStyleEntry -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseEnter()
    {return base.get_OnMouseEnter();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseEnter( TNotifyEvent Value)
    { base.set_OnMouseEnter( Value);}
    /// <summary>
    /// OnMouseEnter and OnMouseLeave are event groups like those above. The mouse button, move and
    /// wheel callbacks further down are delegate-typed properties instead.
    /// </summary>
    public new event TNotifyEvent OnMouseEnter
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnMouseEnter += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnMouseEnter -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseLeave()
    {return base.get_OnMouseLeave();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseLeave( TNotifyEvent Value)
    { base.set_OnMouseLeave( Value);}
    public new event TNotifyEvent OnMouseLeave
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnMouseLeave += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnMouseLeave -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnFinishAnalysis()
    {return base.get_OnFinishAnalysis();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnFinishAnalysis( TNotifyEvent Value)
    { base.set_OnFinishAnalysis( Value);}
    public new event TNotifyEvent OnFinishAnalysis
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnFinishAnalysis += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnFinishAnalysis -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGetMouseSelMode get_OnGetMouseSelMode()
    {return base.get_OnGetMouseSelMode();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetMouseSelMode( TGetMouseSelMode Value)
    { base.set_OnGetMouseSelMode( Value);}
    public new event TGetMouseSelMode OnGetMouseSelMode
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnGetMouseSelMode += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnGetMouseSelMode -= value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCanSyncEditEvent get_OnCanSyncEdit()
    {return base.get_OnCanSyncEdit();}
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCanSyncEdit( TCanSyncEditEvent Value)
    { base.set_OnCanSyncEdit( Value);}
    public new event TCanSyncEditEvent OnCanSyncEdit
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          base.OnCanSyncEdit += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          base.OnCanSyncEdit -= value;
        }
    }

    /// <summary>
    /// From here on the control callbacks are delegate-typed properties with Synchronized
    /// accessors. Assigning one passes a single delegate to the base setter, and OnClick is the
    /// only one with a stored_ check.
    /// </summary>
    public new TNotifyEvent OnClick
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnClick;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnClick = value;
        }
    }
    /// <summary>
    /// The check is Synchronized like its property's accessors, so it takes the same lock on the
    /// memo as they do.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool stored_OnClick()
    {return base.stored_OnClick();}
    public new TConstrainedResizeEvent OnConstrainedResize
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnConstrainedResize;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnConstrainedResize = value;
        }
    }
    public new TContextPopupEvent OnContextPopup
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnContextPopup;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnContextPopup = value;
        }
    }
    public new TNotifyEvent OnDblClick
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnDblClick;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnDblClick = value;
        }
    }
    public new TDragDropEvent OnDragDrop
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnDragDrop;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnDragDrop = value;
        }
    }
    public new TDragOverEvent OnDragOver
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnDragOver;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnDragOver = value;
        }
    }
    /// <summary>
    /// OnEndDock and OnEndDrag both use TEndDragEvent, so a single handler method fits either one.
    /// </summary>
    public new TEndDragEvent OnEndDock
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnEndDock;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnEndDock = value;
        }
    }
    public new TEndDragEvent OnEndDrag
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnEndDrag;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnEndDrag = value;
        }
    }
    public new TNotifyEvent OnEnter
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnEnter;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnEnter = value;
        }
    }
    public new TNotifyEvent OnExit
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnExit;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnExit = value;
        }
    }
    /// <summary>
    /// OnKeyDown and OnKeyUp share TKeyEvent, while OnKeyPress uses TKeyPressEvent, so a key-press
    /// handler is not interchangeable with the other two.
    /// </summary>
    public new TKeyEvent OnKeyDown
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnKeyDown;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnKeyDown = value;
        }
    }
    public new TKeyPressEvent OnKeyPress
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnKeyPress;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnKeyPress = value;
        }
    }
    public new TKeyEvent OnKeyUp
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnKeyUp;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnKeyUp = value;
        }
    }
    /// <summary>
    /// OnMouseDown and OnMouseUp share TMouseEvent; OnMouseMove has its own TMouseMoveEvent type.
    /// </summary>
    public new TMouseEvent OnMouseDown
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnMouseDown;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnMouseDown = value;
        }
    }
    public new TMouseMoveEvent OnMouseMove
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnMouseMove;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnMouseMove = value;
        }
    }
    public new TMouseEvent OnMouseUp
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnMouseUp;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnMouseUp = value;
        }
    }
    public new TMouseWheelEvent OnMouseWheel
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnMouseWheel;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnMouseWheel = value;
        }
    }
    /// <summary>
    /// OnMouseWheelDown and OnMouseWheelUp share TMouseWheelUpDownEvent, which is separate from the
    /// TMouseWheelEvent used by OnMouseWheel.
    /// </summary>
    public new TMouseWheelUpDownEvent OnMouseWheelDown
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnMouseWheelDown;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnMouseWheelDown = value;
        }
    }
    public new TMouseWheelUpDownEvent OnMouseWheelUp
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnMouseWheelUp;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnMouseWheelUp = value;
        }
    }
    public new TNotifyEvent OnResize
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnResize;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnResize = value;
        }
    }
    /// <summary>
    /// OnStartDock and OnStartDrag use different delegate types, unlike the paired end callbacks
    /// above.
    /// </summary>
    public new TStartDockEvent OnStartDock
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnStartDock;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnStartDock = value;
        }
    }
    public new TStartDragEvent OnStartDrag
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnStartDrag;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
          base. OnStartDrag = value;
        }
    }

      /// <summary>
      /// This forces Unit's class constructor to run before any static member of TSyntaxMemo is
      /// used or the first memo is built. RunClassConstructor has no further effect once that
      /// constructor has already run.
      /// </summary>
      static TSyntaxMemo() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

    /// <summary>
    /// The owner goes to the base constructor and nothing else is set here. The defaults named in
    /// the DefaultValue attributes above therefore have to be applied by the base.
    /// </summary>
    public TSyntaxMemo ( Component AOwner) : base ( AOwner)
    {
    }

    /// <summary>
    /// The class reference of TSyntaxMemo, registered on the component palette; it creates memos
    /// for an owner.
    /// </summary>
    public class SyntaxMemoFactory : TControl.ControlClass
    {
      /// <summary>
      /// The static constructor assigns this field a new factory. The field is public and not
      /// readonly, and the public constructor lets other instances be made.
      /// </summary>
      public static SyntaxMemoFactory Instance;

      static SyntaxMemoFactory()
      {
        // Instance is assigned before TSyntaxMemo's class constructor is forced, so it is already
        // set while that constructor, and through it Unit's, runs.
        Instance = new SyntaxMemoFactory();
        // Touching the factory therefore initializes TSyntaxMemo and, through TSyntaxMemo's static
        // constructor, Unit, even before any memo is created.
        RuntimeHelpers.RunClassConstructor(typeof(TSyntaxMemo).TypeHandle);
      }

      public SyntaxMemoFactory()
      {
        // This records the type this class reference stands for. It must match the type that
        // CreateInstance below constructs.
        FInstanceTypeHandle = typeof(TSyntaxMemo).TypeHandle;
        // TControl.ControlClass is this factory's base type, so FClassParent is set to that base
        // type's shared class reference.
        FClassParent = TControl.ControlClass.instance;
      }

      /// <summary>
      /// The owner passes straight to the TSyntaxMemo constructor and on to the base, so how a null
      /// owner is treated is decided there.
      /// </summary>
      public override object CreateInstance(Component AOwner)
      {
        return new TSyntaxMemo(AOwner);
      }
    }

  } // TSyntaxMemo

} // lorvoRo
