/*
 * Holds the settings of a syntax memo's gutter: visibility, width, colours, band layout,
 * fold-button images, gutter objects, collapse pen, separator, popup menu and an optional
 * off-screen bitmap. Each property setter stores the value, or copies it into an object the gutter
 * owns, and then asks the owning TCustomSyntaxMemo to act. Settings that change the gutter's
 * footprint make it recompute its margin, and the rest only make it repaint. GetBandBound and
 * ExpBtnRect turn band widths into horizontal pixel ranges and a fold-button rectangle. The
 * persistence and class-reference members forward to TPersistentHelper and TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Controls;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;
using Borland.Vcl.Menus;
using Borland.Vcl.Types;
using Borland.Vcl.ImgList;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Printers;

namespace lorvoRo
{
	public partial class TGutter : MarshalByRefObject, IDisposable, IPersistent
	{
		/// <summary>
		/// Every setter calls into this memo, so it must be set before any property is assigned.
		/// </summary>
		internal TCustomSyntaxMemo FOwner;
		internal bool FVisible;
		internal int FWidth;
		internal TColor FColor;
		/// <summary>
		/// Only referenced, never freed here; SetImages registers the memo for a free notification
		/// on it.
		/// </summary>
		internal TImageList FImages;
		internal TBitmap FExpandButtons;
		internal TGutterBands FBands;
		internal TGutterObjects FObjects;
		/// <summary>
		/// Index into Bands of the band whose right edge the fold button is aligned to; -1 means no
		/// band, so the whole gutter width is used.
		/// </summary>
		internal int FExpBtnBand;
		internal bool FShowSeparator;
		internal TPen FCollapsePen;
		internal bool FShowCollapseLine;
		/// <summary>
		/// Non-null exactly when double buffering is on; DoubleBufered reads its state from this
		/// field alone.
		/// </summary>
		internal TBitmap FBuffer;
		internal TPopupMenu FPopupMenu;
		internal TColor FSeparatorColor;
		protected internal bool Disposed_;
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class GutterClass : ClassReference
		{
			/// <summary>
			/// Single shared class-reference instance; its static constructor also forces TGutter's
			/// class constructor to run.
			/// </summary>
			public static readonly TGutter.GutterClass TypeInfo;

			public GutterClass() : base()
				{
					FInstanceTypeHandle = typeof(TGutter).TypeHandle;
				}
				
			static GutterClass()
				{
					TypeInfo = new TGutter.GutterClass();
					global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGutter).TypeHandle);
				}

			/// <summary>
			/// Builds a gutter through the public constructor, so a class reference can create one
			/// for a given memo.
			/// </summary>
			public virtual object CreateInstance(TCustomSyntaxMemo AOwner)
				{
                    return new TGutter(AOwner);
				}
		}
		
		internal void SetColor([In] TColor Value)
		{
			FColor = Value;
			// Colour changes don't alter the gutter's size, so a repaint of the gutter is enough.
			FOwner.InvalidateGutter();
		}
		
		internal void SetExpandButtons([In] TBitmap Value)
		{
			// The bitmap is copied into the gutter's own image rather than keeping the caller's
			// reference, so the caller keeps ownership of Value.
			FExpandButtons.Assign(Value);
			FOwner.InvalidateGutter();
		}
		
		internal void SetImages([In] TImageList Value)
		{
			// Reassigning the same list is skipped, so no repeated free notification or repaint.
			if (!System.Object.Equals(FImages, Value))
				{
					FImages = Value;
					if (FImages != null)
						FImages.FreeNotification(FOwner);
					FOwner.InvalidateGutter();
				}
		}
		
		internal void SetVisible([In] bool Value)
		{
			FVisible = Value;
			// Showing or hiding the gutter changes where text starts, so the memo recomputes its
			// margin instead of just repainting.
			FOwner.UpdateMargin();
		}
		
		internal void SetWidth([In] int Value)
		{
			FWidth = Value;
			FOwner.UpdateMargin();
		}
		
		internal void SetBands([In] TGutterBands Value)
		{
			FBands.Assign(Value);
			Owner.InvalidateGutter();
		}
		
		internal void SetObjects([In] TGutterObjects Value)
		{
			FObjects.Assign(Value);
			// Unlike the other setters, this repaints the whole memo, not only the gutter.
			Owner.Invalidate();
		}
		
		internal void SetExpBtnBand([In] int Value)
		{
			FExpBtnBand = Value;
			Owner.InvalidateGutter();
		}
		
		internal void SetShowSeparator([In] bool Value)
		{
			FShowSeparator = Value;
			// The separator affects the margin, so it goes through UpdateMargin like Visible and
			// Width.
			Owner.UpdateMargin();
		}
		
		internal void SetCollapsePen([In] TPen Value)
		{
			FCollapsePen.Assign(Value);
			FOwner.InvalidateGutter();
		}
		
		internal void SetShowCollapseLine([In] bool Value)
		{
			FShowCollapseLine = Value;
			FOwner.InvalidateGutter();
		}
		
		internal bool GetDoubleBufered()
		{
			return FBuffer != null;
		}
		
		internal void SetDoubleBufered([In] bool Value)
		{
			// Only acts on a real change, so turning it on twice does not replace an existing
			// bitmap.
			if (Value != GetDoubleBufered())
				if (Value)
					FBuffer = new TBitmap();
				else
					{
						// FreeAndNil takes an object by reference, so the field goes through a
						// local of type object; casting back stores null in FBuffer.
						object buffer = FBuffer;
						Borland.Vcl.SysUtils.Unit.FreeAndNil(ref buffer);
						FBuffer = buffer as TBitmap;
					}
		}
		
		internal void SetPopupMenu([In] TPopupMenu Value)
		{
			if (Owner != null)
				{
					// The popup menu is only stored when the gutter has an owner; with no owner
					// the call does nothing.
					if (Value != null)
						Owner.FreeNotification(Value);
					FPopupMenu = Value;
				}
		}
		
		internal void SetSeparatorColor([In] TColor Value)
		{
			FSeparatorColor = Value;
			FOwner.InvalidateGutter();
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return FOwner;
		}
		
		MarshalByRefObject IPersistent.GetOwner()
		{
			return this.GetOwner();
		}
		
		public TGutter(TCustomSyntaxMemo AOwner) : base()
			{
				// Runs the persistence base set-up before any field is filled in.
				TPersistentHelper.Create(this);
				FOwner = AOwner;
				FBands = new TGutterBands(this, TGutterBand.GutterBandFactory.TypeInfo);
				FExpandButtons = new TBitmap();
				// The default fold-button images come from this module's resources under the
				// name STDEXPANDBUTTONS.
				FExpandButtons.LoadFromResourceName((int)Marshal.GetHINSTANCE(typeof(TGutter).Module), "STDEXPANDBUTTONS");
				// Fields are written directly instead of through the setters, so the memo gets no
				// InvalidateGutter or UpdateMargin calls while the gutter is still being built.
				FVisible = true;
				FWidth = 30;
				FColor = TColor.clBtnFace;
				FObjects = new TGutterObjects(this, TCustomGutterObject.GutterObjectFactory.TypeInfo);
				FShowSeparator = true;
				FExpBtnBand = -1;
				FCollapsePen = new TPen();
				FCollapsePen.Color = TColor.clGray;
				FShowCollapseLine = true;
				// A buffer is created here, so a new gutter starts double buffered.
				FBuffer = new TBitmap();
				FSeparatorColor = TColor.clGray;
			}
		
		public virtual void Dispose()
		{
			// The flag turns later calls into no-ops, so owned objects are freed once; Images and
			// PopupMenu are only referenced and are left alone.
			if (!Disposed_)
				{
					FExpandButtons.Free();
					FBands.Free();
					FObjects.Free();
					FCollapsePen.Free();
					// The buffer may already be gone if double buffering was switched off.
					if (FBuffer != null)
						FBuffer.Free();
					Disposed_ = true;
				}
		}
		
		public virtual void Assign(MarshalByRefObject Source)
		{
			// A source that is not a TGutter is ignored. Only the listed settings are copied;
			// SeparatorColor, PopupMenu and the buffer keep their current values.
			if (Source is TGutter)
				{
					TGutter gutter = (TGutter)Source;
					FWidth = gutter.Width;
					FColor = gutter.Color;
					FVisible = gutter.Visible;
					FExpandButtons.Assign(gutter.ExpandButtons);
					// Goes through the property so SetImages registers the free notification; the
					// other values are written to fields and trigger no repaint or margin update
					// here.
					Images = gutter.Images;
					FBands.Assign(gutter.Bands);
					FObjects.Assign(gutter.Objects);
					FExpBtnBand = gutter.ExpBtnBand;
					FShowSeparator = gutter.ShowSeparator;
					FCollapsePen.Assign(gutter.CollapsePen);
					FShowCollapseLine = gutter.ShowCollapseLine;
				}
		}
		
		/// <summary>
		/// Returns the horizontal range of a band: X is the sum of the widths of all earlier bands,
		/// Y is X plus the band's own width. Example with widths 16, 20, 12 and BandIndex 2: the
		/// loop adds 16 and 20 to give X 36, then Y is 36+12, so 48. Index 0 skips the loop and
		/// gives 0 and the first band's width. An index out of range, such as -1, gives 0 and the
		/// whole gutter Width.
		/// </summary>
		public TPoint GetBandBound(int BandIndex)
		{
			int limit, band;
			TPoint bound = new TPoint();
			bound.X = 0;
			if (BandIndex >= 0 & BandIndex < Bands.Count)
				{
					limit = BandIndex - 1;
					band = 0;
					if (band <= limit)
						{
							// limit becomes BandIndex, the exclusive stop for the do-while, which
							// therefore runs only when at least one band precedes BandIndex.
							limit++;
							do
								{
									bound.X = bound.X + Bands[band].Width;
									band++;
								}
							while (!(band==limit));
						}
					bound.Y = bound.X + Bands[BandIndex].Width;
				}
			else
				bound.Y = Width;
			return bound;
		}
		
		/// <summary>
		/// Places the fold button flush against the right edge of band ExpBtnBand, one pixel in,
		/// and centres it vertically between Y1 and Y2.
		/// </summary>
		public TRect ExpBtnRect(int Y1, int Y2)
		{
			TSize btnSize = new TSize();
			// Without a button bitmap the size of a "+" in the memo's font is used instead.
			if (ExpandButtons.Empty)
				{
					Owner.Canvas.Font = Owner.Font;
					btnSize = Owner.Canvas.TextExtent("+");
				}
			else
				{
					// The bitmap holds two button images side by side, so one button is half its
					// width.
					btnSize.cx = ExpandButtons.Width / 2;
					btnSize.cy = ExpandButtons.Height;
				}
			// Example: an 18x9 bitmap gives a 9x9 button; with the band's right edge at 48, Y1 0
			// and Y2 15, the left is 48-9-1 = 38 and the top is (15+0-9)/2 = 3.
			return Borland.Vcl.Types.Unit.Bounds(GetBandBound(ExpBtnBand).Y - btnSize.cx - 1, (Y2 + Y1 - btnSize.cy) / 2, btnSize.cx, btnSize.cy);
		}
		
		[BrowsableAttribute(false)]
		public TCustomSyntaxMemo Owner
		{
			get
			{
				return FOwner;
			}
		}
		
		[DefaultValueAttribute((short)(-1))]
		[BrowsableAttribute(true)]
		public bool Visible
		{
			get
			{
				return FVisible;
			}
			
			[param: In()]
			set
			{
				SetVisible(value);
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(30)]
		public int Width
		{
			get
			{
				return FWidth;
			}
			
			[param: In()]
			set
			{
				SetWidth(value);
			}
		}
		
		[DefaultValueAttribute(-16777201)]
		[BrowsableAttribute(true)]
		public TColor Color
		{
			get
			{
				return FColor;
			}
			
			[param: In()]
			set
			{
				SetColor(value);
			}
		}
		
		[BrowsableAttribute(true)]
		public TImageList Images
		{
			get
			{
				return FImages;
			}
			
			[param: In()]
			set
			{
				SetImages(value);
			}
		}
		
		[BrowsableAttribute(true)]
		public TBitmap ExpandButtons
		{
			get
			{
				return FExpandButtons;
			}
			
			[param: In()]
			set
			{
				SetExpandButtons(value);
			}
		}
		
		[BrowsableAttribute(true)]
		public TGutterBands Bands
		{
			get
			{
				return FBands;
			}
			
			[param: In()]
			set
			{
				SetBands(value);
			}
		}
		
		[BrowsableAttribute(true)]
		public TGutterObjects Objects
		{
			get
			{
				return FObjects;
			}
			
			[param: In()]
			set
			{
				SetObjects(value);
			}
		}
		
		[BrowsableAttribute(true)]
		public int ExpBtnBand
		{
			get
			{
				return FExpBtnBand;
			}
			
			[param: In()]
			set
			{
				SetExpBtnBand(value);
			}
		}
		
		[DefaultValueAttribute((short)(-1))]
		[BrowsableAttribute(true)]
		public bool ShowSeparator
		{
			get
			{
				return FShowSeparator;
			}
			
			[param: In()]
			set
			{
				SetShowSeparator(value);
			}
		}
		
		[BrowsableAttribute(true)]
		public TPen CollapsePen
		{
			get
			{
				return FCollapsePen;
			}
			
			[param: In()]
			set
			{
				SetCollapsePen(value);
			}
		}
		
		[DefaultValueAttribute((short)(-1))]
		[BrowsableAttribute(true)]
		public bool ShowCollapseLine
		{
			get
			{
				return FShowCollapseLine;
			}
			
			[param: In()]
			set
			{
				SetShowCollapseLine(value);
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool DoubleBufered
		{
			get
			{
				// Reports whether a buffer bitmap currently exists; the setter creates or frees
				// it.
				return GetDoubleBufered();
			}
			
			[param: In()]
			set
			{
				SetDoubleBufered(value);
			}
		}
		
		[BrowsableAttribute(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				return FPopupMenu;
			}
			
			[param: In()]
			set
			{
				SetPopupMenu(value);
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(8421504)]
		public TColor SeparatorColor
		{
			get
			{
				return FSeparatorColor;
			}
			
			[param: In()]
			set
			{
				SetSeparatorColor(value);
			}
		}
		
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			// The persistence members here and below forward to the shared helpers, passing this
			// gutter.
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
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
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// The static class-level queries take the class reference as Self instead of an instance.
		/// </summary>
		public static string ClassName(TGutter.GutterClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(TGutter.GutterClass Self, [In()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(TGutter.GutterClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		public static System.Type ClassInfo(TGutter.GutterClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(TGutter.GutterClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static global::System.Reflection.MemberInfo MethodAddress(TGutter.GutterClass Self, [In()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(TGutter.GutterClass Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TGutter()
		{
			// Makes sure the unit's class constructor has run before TGutter is used.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
