/*
 * Declares the factory objects for TecRegExpr and its node classes. Every factory keeps one shared
 * instance created by its static constructor, which then runs the static constructor of the class
 * it builds. The factory links follow the node hierarchy: TreRootNode's factory links to
 * TreSubExpr's, which, like TreBranchNode's, links to TreListNodeBase's, which links to
 * TRENodeBase's. The factories of TCharSetNode, TSpecCheckNode, TCharSeqNode and TRefNode also
 * link to TRENodeBase's. Each node factory's CreateInstance passes the owning TreSubExpr to the
 * node constructor.
 */
namespace ecZRegExpr
{
	[Borland.Delphi.TUnitNameAttribute("ecZRegExpr")]
	public partial class TecRegExpr : System.IDisposable
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ObjectRef : Borland.Delphi.ObjectClass
		{
			/// <summary>
			/// TecRegExpr's factory sets only the handle and has no parent link.
			/// </summary>
			public ObjectRef()
			{
				base.FInstanceTypeHandle = typeof(TecRegExpr).TypeHandle;
			}

			static ObjectRef()
			{
				rf = new TecRegExpr.ObjectRef();
				// The shared factory is stored before TecRegExpr's static constructor runs, the
				// same order every factory here uses.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TecRegExpr).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TecRegExpr();
			}
		}
	}

	internal partial class TreRootNode : TreSubExpr
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class RootNodeFactory : TreSubExpr.SubExprFactory
		{
			public RootNodeFactory()
			{
				// The base SubExprFactory constructor first sets the handle to TreSubExpr; this
				// assignment overrides it, so it must stay in this body, which C# runs after the
				// base call.
				base.FInstanceTypeHandle = typeof(TreRootNode).TypeHandle;
				// Reading this static field makes C# run SubExprFactory's static constructor first
				// if it has not started, and that constructor stores the field before anything
				// else.
				FClassParent = TreSubExpr.SubExprFactory.rh;
			}

			static RootNodeFactory()
			{
				rg = new TreRootNode.RootNodeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreRootNode).TypeHandle);
			}

			public override object CreateInstance(TreSubExpr AOwner)
			{
				return new TreRootNode(AOwner);
			}
		}
	}

	internal partial class TreSubExpr : TreListNodeBase
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SubExprFactory : TreListNodeBase.ListNodeBaseFactory
		{
			public SubExprFactory()
			{
				base.FInstanceTypeHandle = typeof(TreSubExpr).TypeHandle;
				// With this link, TreRootNode's factory reaches TRENodeBase's factory in three
				// parent steps.
				FClassParent = TreListNodeBase.ListNodeBaseFactory.ri;
			}

			static SubExprFactory()
			{
				rh = new TreSubExpr.SubExprFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreSubExpr).TypeHandle);
			}

			public override object CreateInstance(TreSubExpr AOwner)
			{
				return new TreSubExpr(AOwner);
			}
		}
	}

	internal abstract partial class TreListNodeBase : TRENodeBase, System.IDisposable
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ListNodeBaseFactory : TRENodeBase.NodeBaseFactory
		{
			public ListNodeBaseFactory()
			{
				base.FInstanceTypeHandle = typeof(TreListNodeBase).TypeHandle;
				// ListNodeBaseFactory sits between NodeBaseFactory and both the subexpression and
				// branch factories.
				FClassParent = TRENodeBase.NodeBaseFactory.rj;
			}

			static ListNodeBaseFactory()
			{
				ri = new TreListNodeBase.ListNodeBaseFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreListNodeBase).TypeHandle);
			}

			public override object CreateInstance(TreSubExpr AOwner)
			{
				return System.Activator.CreateInstance(typeof(TreListNodeBase), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { AOwner }, null);
			}
		}
	}

	internal abstract partial class TRENodeBase
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class NodeBaseFactory : Borland.Delphi.ObjectClass
		{
			public NodeBaseFactory()
			{
				// NodeBaseFactory sets only the handle and no parent link; it is the top of this
				// factory chain.
				base.FInstanceTypeHandle = typeof(TRENodeBase).TypeHandle;
			}

			static NodeBaseFactory()
			{
				rj = new TRENodeBase.NodeBaseFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRENodeBase).TypeHandle);
			}

			/// <summary>
			/// Declared virtual with a TreSubExpr owner and overridden by each node factory here,
			/// so a caller holding a NodeBaseFactory reference gets the node type of the factory it
			/// actually has.
			/// </summary>
			public virtual object CreateInstance(TreSubExpr AOwner)
			{
				return System.Activator.CreateInstance(typeof(TRENodeBase), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { AOwner }, null);
			}
		}
	}

	internal partial class TreBranchNode : TreListNodeBase
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class BranchNodeFactory : TreListNodeBase.ListNodeBaseFactory
		{
			public BranchNodeFactory()
			{
				base.FInstanceTypeHandle = typeof(TreBranchNode).TypeHandle;
				// Branch nodes link straight to the list-node base factory and skip TreSubExpr,
				// just as TreBranchNode derives from TreListNodeBase.
				FClassParent = TreListNodeBase.ListNodeBaseFactory.ri;
			}

			static BranchNodeFactory()
			{
				rk = new TreBranchNode.BranchNodeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreBranchNode).TypeHandle);
			}

			public override object CreateInstance(TreSubExpr AOwner)
			{
				return new TreBranchNode(AOwner);
			}
		}
	}

	internal partial class TCharSetNode : TRENodeBase
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CharSetNodeFactory : TRENodeBase.NodeBaseFactory
		{
			public CharSetNodeFactory()
			{
				base.FInstanceTypeHandle = typeof(TCharSetNode).TypeHandle;
				// Like the other leaf node factories, this links directly to NodeBaseFactory's
				// shared object.
				FClassParent = TRENodeBase.NodeBaseFactory.rj;
			}

			static CharSetNodeFactory()
			{
				rl = new TCharSetNode.CharSetNodeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCharSetNode).TypeHandle);
			}

			public override object CreateInstance(TreSubExpr AOwner)
			{
				return new TCharSetNode(AOwner);
			}
		}
	}

	internal partial class TSpecCheckNode : TRENodeBase
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SpecCheckNodeFactory : TRENodeBase.NodeBaseFactory
		{
			public SpecCheckNodeFactory()
			{
				base.FInstanceTypeHandle = typeof(TSpecCheckNode).TypeHandle;
				// The handle set here replaces the one NodeBaseFactory's constructor stored.
				FClassParent = TRENodeBase.NodeBaseFactory.rj;
			}

			static SpecCheckNodeFactory()
			{
				rm = new TSpecCheckNode.SpecCheckNodeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSpecCheckNode).TypeHandle);
			}

			public override object CreateInstance(TreSubExpr AOwner)
			{
				return new TSpecCheckNode(AOwner);
			}
		}
	}

	internal partial class TCharSeqNode : TRENodeBase
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CharSeqNodeFactory : TRENodeBase.NodeBaseFactory
		{
			public CharSeqNodeFactory()
			{
				base.FInstanceTypeHandle = typeof(TCharSeqNode).TypeHandle;
				FClassParent = TRENodeBase.NodeBaseFactory.rj;
			}

			static CharSeqNodeFactory()
			{
				rn = new TCharSeqNode.CharSeqNodeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCharSeqNode).TypeHandle);
			}

			public override object CreateInstance(TreSubExpr AOwner)
			{
				return new TCharSeqNode(AOwner);
			}
		}
	}

	internal partial class TRefNode : TRENodeBase
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class RefNodeFactory : TRENodeBase.NodeBaseFactory
		{
			public RefNodeFactory()
			{
				base.FInstanceTypeHandle = typeof(TRefNode).TypeHandle;
				FClassParent = TRENodeBase.NodeBaseFactory.rj;
			}

			static RefNodeFactory()
			{
				ro = new TRefNode.RefNodeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRefNode).TypeHandle);
			}

			public override object CreateInstance(TreSubExpr AOwner)
			{
				return new TRefNode(AOwner);
			}
		}
	}
}
