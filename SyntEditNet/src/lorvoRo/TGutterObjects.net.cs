/*
 * Keeps an ordered collection of TCustomGutterObject items owned by a gutter. Item access is cast
 * to the gutter-object type, and storing into a slot copies values into the existing item. An item
 * change repaints the whole memo, but only while the memo is in design mode. GutterObjectsClass is
 * the class reference that creates new instances for a given owner and item class.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace lorvoRo
{
	public class TGutterObjects : TOwnedCollection
	{
		internal TCustomGutterObject GetItem(int Index)
		{
			return (TCustomGutterObject)base[Index];
		}
		
		internal void SetItem(int Index, [In()] TCustomGutterObject Value)
		{
			// Goes through the indexer, which casts the item, then copies Value into it; the
			// stored object is not replaced.
			this[Index].Assign(Value);
		}
		
		protected internal override void Update(TCollectionItem Item)
		{
			TCustomSyntaxMemo memo = ((TGutter)GetOwner()).Owner;
			// The csDesigning bit is tested in the component state, so changes at run time cause
			// no repaint here.
			if (((int)TComponentHelper.get_ComponentState(memo) & (int)TComponentState.csDesigning) != 0)
				memo.Invalidate();
		}
		
		public TCustomGutterObject Add()
		{
			return (TCustomGutterObject)base.Add();
		}
		
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[BrowsableAttribute(false)]
		public TCustomGutterObject this[int Index]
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
		
		static TGutterObjects()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// AOwner must be the TGutter that Update casts back to when an item changes.
		/// </summary>
		public TGutterObjects(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItemClass))] TCollectionItem.__n60825413b35711fca7359582 ItemClass) : base(AOwner, ItemClass)
			{
			}
		
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class GutterObjectsClass : TOwnedCollection.__n8a68af197ef94bce945cea73
		{
			public static readonly TGutterObjects.GutterObjectsClass TypeInfo;
			
			public GutterObjectsClass() : base()
				{
					FInstanceTypeHandle = typeof(TGutterObjects).TypeHandle;
					// Links this class reference to the parent collection's class reference.
					FClassParent = TOwnedCollection.__n8a68af197ef94bce945cea73.__nb235c1e93c71e7796b98d39c;
				}
			
			static GutterObjectsClass()
				{
					TypeInfo = new TGutterObjects.GutterObjectsClass();
					global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGutterObjects).TypeHandle);
				}
			
			public override object CreateInstance(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItemClass))] TCollectionItem.__n60825413b35711fca7359582 ItemClass)
				{
					return new TGutterObjects(AOwner, ItemClass);
				}
		}
	}
}
