/*
 * Provides the factory object for TSyntCollectionItem. A static constructor creates one shared
 * factory and runs the item class's static constructor, the instance constructor sets the type
 * handle and parent link, and CreateInstance builds an item for the given collection.
 */
namespace ixteLio
{
	[Borland.Delphi.TUnitNameAttribute("ixteLio")]
	public partial class TSyntCollectionItem : Borland.Vcl.TCollectionItem
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SyntCollectionItemFactory : Borland.Vcl.TCollectionItem.__n60825413b35711fca7359582
		{
			public SyntCollectionItemFactory()
			{
				base.FInstanceTypeHandle = typeof(TSyntCollectionItem).TypeHandle;
				FClassParent = Borland.Vcl.TCollectionItem.__n60825413b35711fca7359582.__nb235c1e93c71e7796b98d39c;
			}

			static SyntCollectionItemFactory()
			{
				sf = new TSyntCollectionItem.SyntCollectionItemFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntCollectionItem).TypeHandle);
			}

			public override object CreateInstance(Borland.Vcl.TCollection Collection)
			{
				return new TSyntCollectionItem(Collection);
			}
		}
	}
}
