/*
 * Declares factory objects for the sorted-list and range classes. Each factory holds its class's
 * type handle and keeps one shared instance, created in its static constructor. After storing that
 * instance, the static constructor forces the class's own static constructor to run. RangeFactory
 * derives from SortedItemFactory and links to its shared instance, mirroring TRange deriving from
 * TSortedItem, while the list and collection factories have no parent link.
 */
namespace ecLists
{
	[Borland.Delphi.TUnitNameAttribute("ecLists")]
	public abstract partial class TSortedItem
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SortedItemFactory : Borland.Delphi.ObjectClass
		{
			public SortedItemFactory()
			{
				base.FInstanceTypeHandle = typeof(TSortedItem).TypeHandle;
			}

			static SortedItemFactory()
			{
				qy = new TSortedItem.SortedItemFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSortedItem).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return System.Activator.CreateInstance(typeof(TSortedItem), true);
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("ecLists")]
	public partial class TSortedList : System.IDisposable
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SortedListFactory : Borland.Delphi.ObjectClass
		{
			public SortedListFactory()
			{
				base.FInstanceTypeHandle = typeof(TSortedList).TypeHandle;
			}

			static SortedListFactory()
			{
				qz = new TSortedList.SortedListFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSortedList).TypeHandle);
			}

			public virtual object CreateInstance(bool OwnObjects)
			{
				// OwnObjects is forwarded unchanged and has no default, unlike UnionSiblings
				// below.
				return new TSortedList(OwnObjects);
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("ecLists")]
	public partial class TRange : TSortedItem
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class RangeFactory : TSortedItem.SortedItemFactory
		{
			public RangeFactory()
			{
				// This runs after the base SortedItemFactory constructor, which set the handle to
				// TSortedItem; overwriting it here makes the factory describe TRange.
				base.FInstanceTypeHandle = typeof(TRange).TypeHandle;
				// Reading this static field makes C# run SortedItemFactory's static constructor
				// first if it has not started, and that constructor stores the field before
				// anything else.
				FClassParent = TSortedItem.SortedItemFactory.qy;
			}

			static RangeFactory()
			{
				ra = new TRange.RangeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRange).TypeHandle);
			}

			/// <summary>
			/// Builds a range directly from its two positions; no check of their order is made
			/// here.
			/// </summary>
			public virtual object CreateInstance(int AStartPos, int AEndPos)
			{
				return new TRange(AStartPos, AEndPos);
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("ecLists")]
	public partial class TRangeList : System.IDisposable
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class RangeListFactory : Borland.Delphi.ObjectClass
		{
			public RangeListFactory()
			{
				base.FInstanceTypeHandle = typeof(TRangeList).TypeHandle;
			}

			static RangeListFactory()
			{
				rb = new TRangeList.RangeListFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRangeList).TypeHandle);
			}

			/// <summary>
			/// UnionSiblings defaults to true when the caller omits it.
			/// </summary>
			public virtual object CreateInstance([System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)] bool UnionSiblings)
			{
				return new TRangeList(UnionSiblings);
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("ecLists")]
	public partial class TRangeCollection : System.IDisposable
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class RangeCollectionFactory : Borland.Delphi.ObjectClass
		{
			public RangeCollectionFactory()
			{
				base.FInstanceTypeHandle = typeof(TRangeCollection).TypeHandle;
			}

			static RangeCollectionFactory()
			{
				rc = new TRangeCollection.RangeCollectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRangeCollection).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TRangeCollection();
			}
		}
	}
}
