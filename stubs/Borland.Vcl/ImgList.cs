// Stand-in for Borland's VCL for .NET: the Borland.Vcl.ImgList unit (image lists), headless and written
// from the callers. An image list keeps how many images of what size it holds; drawing one records it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;
using Borland.Vcl.Types;

namespace Borland.Vcl.ImgList
{


  public partial class TCustomImageList : Component, IComponentEvents, IPersistent
  {
    int FWidth = 16, FHeight = 16;
    readonly List<TBitmap> FImages = new List<TBitmap>();

    public TCustomImageList() : this(null) { }
    public TCustomImageList(Component AOwner) { TComponentHelper.Create(this, AOwner); }
    public TCustomImageList(int AWidth, int AHeight) : this(null) { FWidth = AWidth; FHeight = AHeight; }

    public string Name { get => TComponentHelper.GetName(this); set => TComponentHelper.ChangeComponentName(this, value); }
    public Component Owner => TComponentHelper.get_Owner(this);
    public object Tag { get => TComponentHelper.GetTag(this); set => TComponentHelper.SetTag(this, value); }
    public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);
    public void Free() => Dispose();

    public int Width { get => FWidth; set { if (FWidth != value) { FWidth = value; Clear(); } } }
    public int Height { get => FHeight; set { if (FHeight != value) { FHeight = value; Clear(); } } }
    public int Count => FImages.Count;
    public TColor BkColor { get; set; } = TColor.clNone;
    public bool Masked { get; set; } = true;
    public TNotifyEvent OnChange { get; set; }
    /// <summary>
    /// Derived from the object's hash code, where in the VCL it is the handle of a Windows image
    /// list.
    /// </summary>
    public uint Handle => (uint)(GetHashCode() & 0x7FFFFFFF);

    protected internal virtual void Change()
    {
      OnChange?.Invoke(this);
    }

    /// <summary>
    /// Makes a blank bitmap of the list's size and ignores Image, so Add, Insert and Replace keep
    /// no pixels, where the VCL copies the image (and the Mask, when Masked) into the list.
    /// </summary>
    TBitmap Copy(TBitmap Image)
    {
      TBitmap b = new TBitmap { Width = FWidth, Height = FHeight };
      return b;
    }
    public int Add(TBitmap Image, TBitmap Mask) { FImages.Add(Copy(Image)); Change(); return FImages.Count - 1; }
    public void Insert(int Index, TBitmap Image, TBitmap Mask) { FImages.Insert(Index, Copy(Image)); Change(); }
    public void Replace(int Index, TBitmap Image, TBitmap Mask) { FImages[Index] = Copy(Image); Change(); }
    public void Delete(int Index)
    {
      if (Index < 0) return;
      if (Index >= FImages.Count) throw new EInvalidOperation("Invalid ImageList Index");
      FImages.RemoveAt(Index);
      Change();
    }
    public void Move(int CurIndex, int NewIndex)
    {
      TBitmap b = FImages[CurIndex];
      FImages.RemoveAt(CurIndex);
      FImages.Insert(NewIndex, b);
      Change();
    }
    public void Clear() { FImages.Clear(); Change(); }

    /// <summary>Drawing an image records a frame of the image's size on the canvas.</summary>
    public void Draw(TCanvas Canvas, int X, int Y, int Index, bool Enabled = true)
    {
      if (Canvas == null || Index < 0 || Index >= FImages.Count) return;
      Canvas.Texts.Add(new TTextRecord
      {
        Kind = TTextRecord.TKind.Frame, X = X, Y = Y, Rect = new TRect(X, Y, X + FWidth, Y + FHeight),
        Text = "", Color = TColor.clNone, BrushColor = TColor.clNone, CharWidth = Index
      });
    }

    public void LoadFromResourceName(int Instance, string ResName) { FImages.Add(Copy(null)); Change(); }

    public virtual void Assign(MarshalByRefObject Source)
    {
      if (Source is TCustomImageList l)
      {
        FWidth = l.FWidth; FHeight = l.FHeight;
        FImages.Clear();
        for (int i = 0; i < l.Count; i++) FImages.Add(Copy(null));
        BkColor = l.BkColor; Masked = l.Masked;
        Change();
      }
      else TPersistentHelper.Assign(this, Source);
    }
    protected internal virtual void AssignTo(MarshalByRefObject Dest) => TPersistentHelper.AssignTo(this, Dest);
    protected internal virtual void DefineProperties(TFiler Filer) { }
    void IPersistent.AssignTo(MarshalByRefObject Dest) => AssignTo(Dest);
    void IPersistent.DefineProperties(TFiler Filer) => DefineProperties(Filer);
    MarshalByRefObject IPersistent.GetOwner() => Owner;
  }
}

namespace Borland.Vcl.ImgList
{
  public partial class Unit { }
}

namespace Borland.Vcl.Controls
{
  public partial class TImageList : Borland.Vcl.ImgList.TCustomImageList
  {
    public TImageList() : this(null) { }
    public TImageList(Component AOwner) : base(AOwner) { }
  }
}
