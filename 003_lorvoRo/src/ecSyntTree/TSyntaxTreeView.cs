using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.ComCtrls;
using lorvoRo;

namespace ecSyntTree
{
	/// <summary>
	/// Tree view of the syntax ranges of an editor's analyzer.
	/// </summary>
	public class TSyntaxTreeView : TCustomTreeView
	{
		internal TCustomSyntaxMemo FSyntMemo;
		internal TSyntaxTreeAction FAction;
		internal TGreateTreeNodeEvent FOnCreateNode;

		public TSyntaxTreeView(Component AOwner)
			: base(AOwner)
		{
			FAction = TSyntaxTreeAction.staDefault;
		}

		public TCustomSyntaxMemo SyntMemo { get { return FSyntMemo; } set { FSyntMemo = value; } }

		public TSyntaxTreeAction Action { get { return FAction; } set { FAction = value; } }

		public TGreateTreeNodeEvent OnCreateNode { get { return FOnCreateNode; } set { FOnCreateNode = value; } }

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SyntaxTreeViewFactory : Borland.Delphi.System.ClassReference
		{
			public static SyntaxTreeViewFactory SharedSyntaxTreeViewFactory = new SyntaxTreeViewFactory();

			public SyntaxTreeViewFactory() : base(typeof(TSyntaxTreeView)) { }

			public virtual object CreateInstance(Component AOwner) { return new TSyntaxTreeView(AOwner); }
		}

		static TSyntaxTreeView()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecSyntTree.Unit).TypeHandle);
		}
	}
}
