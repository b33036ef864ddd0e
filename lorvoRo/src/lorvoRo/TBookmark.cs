/*
 * A gutter bookmark that keeps an absolute text position and derives its gutter line from it
 * through the memo that owns its TBookmarks collection; apart from that it behaves as a plain
 * gutter object.
 */
namespace lorvoRo
{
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
///  represents bookmark object displayed in
///  the control's gutter
/// </summary>
[Borland.Delphi.TUnitNameAttribute("lorvoRo")]
public partial class TBookmark : TCustomGutterObject
{
    [BrowsableAttribute(false)]
    public int BmIndex
    {
        get
        {
            return this.FBmIndex;
        }
        
    }
    
    [BrowsableAttribute(false)]
    public int Position
    {
        get
        {
            return this.FPosition;
        }
        
        [param: In]
        set
        {
            SetPosition(value);
        }
        
    }
    
    /// <summary>
    /// Stores the text offset, then asks the owning memo to convert it to a caret point and keeps
    /// that point's row as FLine. The item must already sit in a TBookmarks whose FOwner is set,
    /// and FLine is written directly, so no Changed notification follows.
    /// </summary>
    internal void SetPosition([In] int Value)
    {
        this.FPosition = Value;
        this.FLine = ((TBookmarks) this.Collection).FOwner.StrPosToCaretPos(this.FPosition).Y;
    }
    
    static TBookmark()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
    }
    
    [Borland.Delphi.TIdentifierAttribute("CreateObj")]
    public TBookmark(int ALine, int AImageIndex, [In, DefaultParameterValue(TCustomGutterObject.GutterObjectMode.None)] TCustomGutterObject.GutterObjectMode b) : 
            base(ALine, AImageIndex, b)
    {
    }
    
    public TBookmark(Borland.Vcl.Classes.TCollection Collection) : 
            base(Collection)
    {
    }
    
    internal int FBmIndex;
    internal int FPosition;
}
}
