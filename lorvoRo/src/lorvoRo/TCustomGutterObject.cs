/*
 * A gutter item that carries a line, an image from an image list, a hint, a margin, a band, a
 * popup menu and colours. Each setter stores its value and calls Changed(false) so the owning
 * collection learns that this single item changed, except that the image-list setter does so only
 * when the list really changes and the popup-menu setter never does. Both constructors call Init
 * first. The line-and-image constructor creates an item outside any collection, which matters
 * because the image-list setter registers a free notification only when Collection is set, and the
 * popup-menu setter ignores its value entirely without one. CheckLine decides whether the item
 * belongs to a given line, and an optional single handler can override that answer.
 */
namespace lorvoRo
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using ecKeyMap;
using ixteLio;
using evriLin;
using lorvoRo;
using System.ComponentModel;
/// <summary>
///  represents graphical object displayed in
///  the control's gutter
/// </summary>
[Borland.Delphi.TUnitNameAttribute("lorvoRo")]
public partial class TCustomGutterObject : Borland.Vcl.Classes.TCollectionItem
{
    /// <summary>
    /// index of an image from assigned TImageList, that should be
    /// displayed at this place
    /// </summary>
    [BrowsableAttribute(true), DefaultValue(-1)]
    public int ImageIndex
    {
        get
        {
            return this.FImageIndex;
        }
        
        [param: In]
        set
        {
            SetImageIndex(value);
        }
        
    }
    
    [BrowsableAttribute(true)]
    public Borland.Vcl.Controls.TImageList ImageList
    {
        get
        {
            return this.FImageList;
        }
        
        [param: In]
        set
        {
            SetImageList(value);
        }
        
    }
    
    /// <summary>
    ///  a text to be displayed as a hint
    /// </summary>
    [BrowsableAttribute(true)]
    public string Hint
    {
        get
        {
            return this.FHint;
        }
        
        [param: In]
        set
        {
            SetHint(value);
        }
        
    }
    
    /// <summary>
    ///  indent from the gutter side (in pixel)
    /// </summary>
    [BrowsableAttribute(true), DefaultValue(-1)]
    public int Margin
    {
        get
        {
            return this.FMargin;
        }
        
        [param: In]
        set
        {
            SetMargin(value);
        }
        
    }
    
    /// <summary>
    ///  number of gutter band containing this object
    /// </summary>
    [BrowsableAttribute(true), DefaultValue(-1)]
    public int Band
    {
        get
        {
            return this.FBand;
        }
        
        [param: In]
        set
        {
            SetBand(value);
        }
        
    }
    
    /// <summary>
    ///  popup menu to be shown under this object
    /// </summary>
    [BrowsableAttribute(true)]
    public Borland.Vcl.Menus.TPopupMenu PopupMenu
    {
        get
        {
            return this.FPopupMenu;
        }
        
        [param: In]
        set
        {
            SetPopupMenu(value);
        }
        
    }
    
    /// <summary>
    /// foreground color of this object
    /// </summary>
    [BrowsableAttribute(true), DefaultValue(536870911)]
    public Borland.Vcl.Graphics.TColor ForeColor
    {
        get
        {
            return this.FForeColor;
        }
        
        [param: In]
        set
        {
            SetForeColor(value);
        }
        
    }
    
    /// <summary>
    /// background color of this object
    /// </summary>
    [BrowsableAttribute(true), DefaultValue(536870911)]
    public Borland.Vcl.Graphics.TColor BgColor
    {
        get
        {
            return this.FBgColor;
        }
        
        [param: In]
        set
        {
            SetBgColor(value);
        }
        
    }
    
    /// <summary>
    ///  invert the colors of this object if the line is selected
    /// </summary>
    [BrowsableAttribute(true), DefaultValue((short)0)]
    public bool SelInvertColors
    {
        get
        {
            return this.FSelInvertColors;
        }
        
        [param: In]
        set
        {
            SetSelInvertColors(value);
        }
        
    }
    
    /// <summary>
    /// The setters from here on store the new value without range or equality checks and call
    /// Changed(false), which in VCL collections reports an update for this item alone; assigning an
    /// identical value still notifies.
    /// </summary>
    internal void SetBgColor([In] Borland.Vcl.Graphics.TColor Value)
    {
        this.FBgColor = Value;
        Changed(false);
    }
    
    internal void SetForeColor([In] Borland.Vcl.Graphics.TColor Value)
    {
        this.FForeColor = Value;
        Changed(false);
    }
    
    internal void SetHint([In] string Value)
    {
        this.FHint = Value;
        Changed(false);
    }
    
    internal void SetImageIndex([In] int Value)
    {
        this.FImageIndex = Value;
        Changed(false);
    }
    
    internal void SetImageList([In] Borland.Vcl.Controls.TImageList Value)
    {
        // Compares first, so assigning the same list again neither re-registers it nor raises
        // Changed.
        if (!object.Equals(this.FImageList, Value))
        {
            this.FImageList = Value;
            // store in image list link and notify it on free ...
            if ((this.FImageList != null) && (this.Collection != null))
            {
                // The collection's owner must be a TGutter, and that gutter's FOwner is registered
                // to hear when the list is freed. An item not yet in a collection stores the list
                // without registering.
                this.FImageList.FreeNotification(((TGutter) this.Collection.Owner).FOwner);
            }
            
            Changed(false);
        }
        
    }
    
    internal void SetLine([In] int Value)
    {
        this.FLine = Value;
        Changed(false);
    }
    
    internal void SetMargin([In] int Value)
    {
        this.FMargin = Value;
        Changed(false);
    }
    
    internal void SetSelInvertColors([In] bool Value)
    {
        this.FSelInvertColors = Value;
        Changed(false);
    }
    
    internal void SetBand([In] int Value)
    {
        this.FBand = Value;
        Changed(false);
    }
    
    /// <summary>
    /// Line is the row CheckLine matches against; its setter goes through SetLine and so notifies
    /// the collection.
    /// </summary>
    protected internal int Line
    {
        get
        {
            return this.FLine;
        }
        
        [param: In]
        set
        {
            SetLine(value);
        }
        
    }
    
    /// Line event handlers
    [BrowsableAttribute(false)]
    protected internal event TOnCheckLine OnCheckLine
    {
        // The event holds one handler: add replaces whatever was there, and remove clears it only
        // when given that same delegate, so removing a different handler has no effect. The
        // accessors lock on this instance.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            set_OnCheckLine(value);
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            if ((object) get_OnCheckLine() == (object) value)
            {
                set_OnCheckLine(null);
            }
            
        }
        
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal TOnCheckLine get_OnCheckLine()
    {
        return this.FOnCheckLine;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_OnCheckLine(TOnCheckLine Value)
    {
        this.FOnCheckLine = Value;
    }
    
    /// <summary>
    /// Starts from an exact match of ALine against FLine, then passes that answer by ref to the
    /// handler, which may change it. Example: FLine 7 and ALine 7 give true before the handler
    /// runs, and with no handler that true is returned.
    /// </summary>
    protected internal virtual bool CheckLine(int ALine)
    {
        bool Result;
        
        Result = ALine == this.FLine;
        if (this.FOnCheckLine != null)
        {
            this.FOnCheckLine(this, ALine, ref Result);
        }
        
        return Result;
    
    }
    
    [BrowsableAttribute(false)]
    protected internal event TOnGutterObjectClick OnClick
    {
        // Same single-handler rule as OnCheckLine: add overwrites, and remove clears only a
        // matching delegate.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            set_OnClick(value);
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            if ((object) get_OnClick() == (object) value)
            {
                set_OnClick(null);
            }
            
        }
        
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal TOnGutterObjectClick get_OnClick()
    {
        return this.FOnClick;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_OnClick(TOnGutterObjectClick Value)
    {
        this.FOnClick = Value;
    }
    
    /// <summary>
    /// Starting values used by both constructors; the -1 given to band, image index and margin
    /// matches the DefaultValue attributes on those published properties. Popup menu, bounds and
    /// both handlers are not touched here.
    /// </summary>
    internal void Init()
    {
        this.FBand = -1;
        this.FLine = -1;
        this.FImageIndex = -1;
        this.FMargin = -1;
        this.FImageList = null;
        this.FHint = "";
        this.FForeColor = Borland.Vcl.Graphics.TColor.clNone;
        this.FBgColor = Borland.Vcl.Graphics.TColor.clNone;
        this.FSelInvertColors = false;
    }
    
    internal void SetPopupMenu([In] Borland.Vcl.Menus.TPopupMenu Value)
    {
        // Without a collection the menu is not stored at all. With one, the owner chain runs from
        // the collection's persistent owner, which must be a TGutter, to that gutter's Owner
        // component, which is registered for the menu's free notification. No Changed call
        // follows.
        if (this.Collection != null)
        {
            System.ComponentModel.Component gutterOwner = ((TGutter) (this.Collection as Borland.Vcl.Classes.IPersistent).GetOwner()).Owner;
            if (Value != null)
            {
                Borland.Vcl.Classes.TComponentHelper.FreeNotification(gutterOwner, Value);
            }
            
            this.FPopupMenu = Value;
        }
        
    }
    
    static TCustomGutterObject()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
    }
    
    [Borland.Delphi.TIdentifierAttribute("CreateObj")]
    public TCustomGutterObject(int ALine, int AImageIndex, [In, DefaultParameterValue(TCustomGutterObject.GutterObjectMode.None)] TCustomGutterObject.GutterObjectMode b) : 
            base(null)
    {
        // Init runs before the arguments are applied, so ALine and AImageIndex replace its -1
        // defaults. base(null) leaves the item outside any collection, and the mode argument b is
        // not used here.
        Init();
        this.FLine = ALine;
        this.FImageIndex = AImageIndex;
    }
    
    public TCustomGutterObject(Borland.Vcl.Classes.TCollection Collection) : 
            base(Collection)
    {
        Init();
    }
    
    public override void Assign(System.MarshalByRefObject Source)
    {
        // Only a gutter object source is copied, and any other source type is ignored. Band,
        // PopupMenu, bounds and handlers are not copied, and Changed is not raised.
        if (Source is TCustomGutterObject)
        {
            TCustomGutterObject gutterObject = (TCustomGutterObject) Source;
            this.FLine = gutterObject.FLine;
            this.FImageIndex = gutterObject.FImageIndex;
            this.FMargin = gutterObject.FMargin;
            this.FImageList = gutterObject.FImageList;
            this.FHint = gutterObject.FHint;
            this.FForeColor = gutterObject.FForeColor;
            this.FBgColor = gutterObject.FBgColor;
            this.FSelInvertColors = gutterObject.FSelInvertColors;
        }
        
    }
    
    internal int FMargin;
    internal int FLine;
    internal int FImageIndex;
    internal string FHint;
    internal Borland.Vcl.Controls.TImageList FImageList;
    internal bool FSelInvertColors;
    internal Borland.Vcl.Graphics.TColor FBgColor;
    internal Borland.Vcl.Graphics.TColor FForeColor;
    internal TOnCheckLine FOnCheckLine;
    internal int FBand;
    internal Borland.Vcl.Menus.TPopupMenu FPopupMenu;
    internal Borland.Vcl.Types.TRect FBounds;
    internal TOnGutterObjectClick FOnClick;
    
    /// <summary>
    /// None is the only member and the constructor's default for its mode argument.
    /// </summary>
    public enum GutterObjectMode : byte
    {
        None = 0,
    }
}
}
