/*
 * Keeps an ordered collection of TGutterBand items owned by a gutter. Item access is cast to
 * TGutterBand, and storing into a slot copies values into the existing item. Any item change makes
 * the owning gutter's memo repaint the gutter. GutterBandsClass is the class reference that
 * creates new instances for a given owner and item class.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace lorvoRo
{
	public class TGutterBands : TOwnedCollection
	{
		internal TGutterBand GetItem(int Index)
		{
			// The cast assumes every item was created with the band item class passed to the
			// constructor.
			return (TGutterBand)base[Index];
		}
		
		internal void SetItem(int Index, [In()] TGutterBand Value)
		{
			// Copies Value's settings into the existing item, so the collection keeps its own
			// object and the caller keeps Value.
			base[Index].Assign(Value);
		}
		
		/// <summary>
		/// Reached through the owner chain; this needs the collection's owner to be a TGutter, as
		/// the gutter's constructor sets up.
		/// </summary>
		protected internal override void Update(TCollectionItem Item)
		{
			((TGutter)GetOwner()).Owner.InvalidateGutter();
		}
		
		public TGutterBand Add()
		{
			return (TGutterBand)base.Add();
		}
		
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[BrowsableAttribute(false)]
		public TGutterBand this[int Index]
		{
			get
			{
				return GetItem(Index);
			}
			
			[param: In()]
			set
			{
				SetItem(Index, value);
			}
		}
		
		static TGutterBands()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// AOwner becomes the collection owner that Update casts back to TGutter.
		/// </summary>
		public TGutterBands(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItemClass))] TCollectionItem.__n60825413b35711fca7359582 ItemClass) : base(AOwner, ItemClass)
			{
			}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class GutterBandsClass : TOwnedCollection.__n8a68af197ef94bce945cea73
		{
			public static readonly TGutterBands.GutterBandsClass TypeInfo;
			
			public GutterBandsClass() : base()
				{
					FInstanceTypeHandle = typeof(TGutterBands).TypeHandle;
					// Links this class reference to the parent collection's class reference.
					FClassParent = TOwnedCollection.__n8a68af197ef94bce945cea73.__nb235c1e93c71e7796b98d39c;
				}
			
			static GutterBandsClass()
				{
					TypeInfo = new TGutterBands.GutterBandsClass();
					global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGutterBands).TypeHandle);
				}
			
			public override object CreateInstance(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItemClass))] TCollectionItem.__n60825413b35711fca7359582 ItemClass)
				{
					return new TGutterBands(AOwner, ItemClass);
				}
		}
	}
}
