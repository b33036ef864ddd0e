/*
 * A gutter band: a width in pixels plus a background colour and left and right edge colours. Each
 * setter stores its value and calls Changed(false) so the owning collection learns that this item
 * changed. The colours start at clNone through field initializers, and Width starts at zero.
 * Assign copies all four values from another band but raises no notification.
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
///  represents band in a gutter that can contain different graphical objects
///  (image, symbol, etc.)
/// </summary>
[Borland.Delphi.TUnitNameAttribute("lorvoRo")]
public partial class TGutterBand : Borland.Vcl.Classes.TCollectionItem
{
    /// <summary>
    /// width of the band (in pixel)
    /// </summary>
    [BrowsableAttribute(true)]
    public int Width
    {
        get
        {
            return this.FWidth;
        }
        
        [param: In]
        set
        {
            SetWidth(value);
        }
        
    }
    
    /// <summary>
    /// background color of the band
    /// </summary>
    [BrowsableAttribute(true), DefaultValue(536870911)]
    public Borland.Vcl.Graphics.TColor Color
    {
        get
        {
            return this.FColor;
        }
        
        [param: In]
        set
        {
            SetColor(value);
        }
        
    }
    
    /// <summary>
    /// line's color for left edge of the band
    /// </summary>
    [BrowsableAttribute(true), DefaultValue(536870911)]
    public Borland.Vcl.Graphics.TColor LeftBound
    {
        get
        {
            return this.FLeftBound;
        }
        
        [param: In]
        set
        {
            SetLeftBound(value);
        }
        
    }
    
    /// <summary>
    /// line's color for right edge of the band
    /// </summary>
    [BrowsableAttribute(true), DefaultValue(536870911)]
    public Borland.Vcl.Graphics.TColor RightBound
    {
        get
        {
            return this.FRightBound;
        }
        
        [param: In]
        set
        {
            SetRightBound(value);
        }
        
    }
    
    internal Borland.Vcl.Graphics.TColor FRightBound = Borland.Vcl.Graphics.TColor.clNone;
    internal Borland.Vcl.Graphics.TColor FColor = Borland.Vcl.Graphics.TColor.clNone;
    internal Borland.Vcl.Graphics.TColor FLeftBound = Borland.Vcl.Graphics.TColor.clNone;
    internal int FWidth;
    /// <summary>
    /// These setters accept any value, including a negative width, and notify even when the value
    /// is unchanged.
    /// </summary>
    internal void SetColor([In] Borland.Vcl.Graphics.TColor Value)
    {
        this.FColor = Value;
        Changed(false);
    }
    
    internal void SetLeftBound([In] Borland.Vcl.Graphics.TColor Value)
    {
        this.FLeftBound = Value;
        Changed(false);
    }
    
    internal void SetRightBound([In] Borland.Vcl.Graphics.TColor Value)
    {
        this.FRightBound = Value;
        Changed(false);
    }
    
    internal void SetWidth([In] int Value)
    {
        this.FWidth = Value;
        Changed(false);
    }
    
    static TGutterBand()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
    }
    
    /// <summary>
    /// Adds nothing to the base constructor; the defaults come from the field initializers, which
    /// in C# run before it.
    /// </summary>
    public TGutterBand(Borland.Vcl.Classes.TCollection Collection) : 
            base(Collection)
    {
    }
    
    /// <summary>
    /// Only another TGutterBand is copied. base.Assign is not called, so any other source is
    /// ignored without an error, and no Changed notification is raised for the copied values.
    /// </summary>
    public override void Assign(System.MarshalByRefObject Source)
    {
        if (Source is TGutterBand)
        {
            TGutterBand band = (TGutterBand) Source;
            this.FColor = band.FColor;
            this.FLeftBound = band.FLeftBound;
            this.FRightBound = band.FRightBound;
            this.FWidth = band.FWidth;
        }
        
    }
}
}
