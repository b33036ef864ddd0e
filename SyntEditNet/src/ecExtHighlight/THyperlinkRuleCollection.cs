/*
 * Holds hyperlink rules as a collection whose items come from the rule factory. The collection
 * keeps the owning component and reports it as its owner. Any item update clears that owner's
 * highlighting state.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using ecLists;
using ixteLio;
using lorvoRo;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Types;
using Borland.Vcl.Controls;
using Borland.Vcl.Classes;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Forms;

namespace ecExtHighlight {
	public partial class THyperlinkRuleCollection: TSyntCollection {
		internal THyperlinkRule GetItem(int Index) { return base[Index] as THyperlinkRule; }
		/// <summary>
		/// The owner is stored here and returned by GetOwner. It must be a THyperlinkHighlighter
		/// for Update to work.
		/// </summary>
		public THyperlinkRuleCollection(Component AOwner): base(THyperlinkRule.HyperlinkRuleFactory.instance) { FOwner = AOwner; }
		public THyperlinkRule Add() { return base.Add() as THyperlinkRule; }
		/// <summary>
		/// A changed rule invalidates every existing range, so the owner drops its ranges and scan
		/// position. With an owner of any other type the cast yields null and the call throws.
		/// </summary>
		protected internal override void Update(TCollectionItem Item) { (GetOwner() as THyperlinkHighlighter).Clear(); }
		
		[IndexerName("Items")]
		[BrowsableAttribute(false)]
		public THyperlinkRule this[int Index] { get { return GetItem(Index); } }
		protected internal override MarshalByRefObject GetOwner() { return FOwner; }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class CollectionClass: TSyntCollection.SyntCollectionMetaclass {
			public CollectionClass() {
				FInstanceTypeHandle = typeof(THyperlinkRuleCollection).TypeHandle;
				FClassParent = TSyntCollection.SyntCollectionMetaclass.Prototype;
			}
			static CollectionClass() {
				instance = new CollectionClass();
				RuntimeHelpers.RunClassConstructor(typeof(THyperlinkRuleCollection).TypeHandle);
			}
			public virtual object CreateInstance(Component AOwner) {
				return new THyperlinkRuleCollection(AOwner); }
		}
	}
}
