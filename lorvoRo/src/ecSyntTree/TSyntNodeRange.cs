/*
 * A range built on ecLists.TRange that also carries a tree node and a style index. Both are
 * exposed read-only and hidden from the designer.
 */
namespace ecSyntTree
{
	using Borland.Delphi;
	using Borland.Vcl;
	using System.ComponentModel;

	[TUnitName("ecSyntTree")]
	public class TSyntNodeRange : ecLists.TRange
	{
		protected internal TTreeNode FNode;
		protected internal int FStyleIdx;
		[BrowsableAttribute(false)]
		public TTreeNode Node
		{
			get
			{
				TTreeNode result = FNode;
				return result;
			}
		}

		[BrowsableAttribute(false)]
		public int StyleIdx
		{
			get
			{
				int result = FStyleIdx;
				return result;
			}
		}

		public TSyntNodeRange(int AStartPos, int AEndPos) : base(AStartPos, AEndPos)
		{
		}
	}
}
