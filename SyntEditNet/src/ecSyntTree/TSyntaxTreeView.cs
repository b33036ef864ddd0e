using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.Classes;
using Borland.Vcl.ComCtrls;
using ecLists;
using ixteLio;
using lorvoRo;

namespace ecSyntTree
{
	/// <summary>
	/// Tree view of the syntax ranges of an editor's analyzer.
	/// </summary>
	public class TSyntaxTreeView : TCustomTreeView, IecSyntClient, IlorvoRoClient
	{
		internal TCustomSyntaxMemo FSyntMemo;
		internal TSyntaxTreeAction FAction;
		internal TGreateTreeNodeEvent FOnCreateNode;
		internal TList FNodeRanges;
		internal bool FSyncing;
		internal bool FBuilding;

		public TSyntaxTreeView(Component AOwner)
			: base(AOwner)
		{
			FAction = TSyntaxTreeAction.staDefault;
			FNodeRanges = new Borland.Vcl.Contnrs.TObjectList();
			ReadOnly = true;
		}

		/// <summary>
		/// The memo whose analyzer ranges are shown; the view is its client, so it is rebuilt when
		/// the memo's analysis finishes and follows the memo's caret.
		/// </summary>
		public TCustomSyntaxMemo SyntMemo
		{
			get { return FSyntMemo; }
			set
			{
				if (FSyntMemo == value) return;
				if (FSyntMemo != null) FSyntMemo.RemoveClient(this);
				FSyntMemo = value;
				if (FSyntMemo != null)
				{
					FSyntMemo.AddClient(this);
					TComponentHelper.FreeNotification(FSyntMemo, this);
				}
				UpdateTree();
			}
		}

		public TSyntaxTreeAction Action { get { return FAction; } set { FAction = value; } }

		public TGreateTreeNodeEvent OnCreateNode { get { return FOnCreateNode; } set { FOnCreateNode = value; } }

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove && AComponent == FSyntMemo)
			{
				FSyntMemo = null;
				UpdateTree();
			}
		}

		/// <summary>
		/// Builds the nodes again from the analyzer's ranges: each range whose rule is displayed in
		/// the tree becomes a node under the node of its nearest displayed parent range (under a
		/// group node when the rule has a GroupFmt), named by the rule's NameFmt (%s0..%s9 are the
		/// range's tokens) or by the range's first line.
		/// </summary>
		public void UpdateTree()
		{
			// Analyzing to the end reports Finished, which would build the nodes a second time.
			if (FBuilding) return;
			FBuilding = true;
			Items.BeginUpdate();
			try
			{
				Items.Clear();
				FNodeRanges.Clear();
				if (FSyntMemo == null || FSyntMemo.SyntObj == null) return;
				TClientSyntAnalyzer An = FSyntMemo.SyntObj;
				An.Analyze();
				System.Collections.Generic.Dictionary<TTextRange, TTreeNode> Nodes = new System.Collections.Generic.Dictionary<TTextRange, TTreeNode>();
				for (int i = 0; i < An.RangeCount; i++)
				{
					TTextRange R = An[i];
					if (R.Rule == null || !R.Rule.DisplayInTree) continue;
					TTreeNode ParentNode = null;
					for (TTextRange P = R.Parent; P != null && ParentNode == null; P = P.Parent)
						Nodes.TryGetValue(P, out ParentNode);
					if (!string.IsNullOrEmpty(R.Rule.GroupFmt))
					{
						string GroupName = FormatName(An, R, R.Rule.GroupFmt);
						TTreeNode Group = ParentNode == null ? Items.GetFirstNode() : ParentNode.GetFirstChild();
						while (Group != null && !(Group.Data == null && Group.Text == GroupName)) Group = Group.GetNextSibling();
						ParentNode = Group ?? Items.AddChild(ParentNode, GroupName);
					}
					TTreeNode Node = Items.AddChildObject(ParentNode, RangeName(An, R), R);
					Nodes[R] = Node;
					Borland.Vcl.Types.TPoint Bound = An.GetRangeBound(R);
					TSyntNodeRange NR = new TSyntNodeRange(Bound.X, Bound.Y);
					NR.FNode = Node;
					NR.FStyleIdx = R.Rule.FTreeItemStyleObj == null ? -1 : R.Rule.FTreeItemStyleObj.Index;
					FNodeRanges.Add(NR);
					if (FOnCreateNode != null) FOnCreateNode(this, Node, R);
				}
			}
			finally
			{
				Items.EndUpdate();
				FBuilding = false;
			}
			SyncWithCaret();
		}

		internal string RangeName(TClientSyntAnalyzer An, TTextRange R)
		{
			if (!string.IsNullOrEmpty(R.Rule.NameFmt)) return FormatName(An, R, R.Rule.NameFmt);
			string Text = FSyntMemo.Lines.Text;
			int LineStart = An.GetRangeBound(R).X, LineEnd = LineStart;
			while (LineEnd < Text.Length && Text[LineEnd] != '\r' && Text[LineEnd] != '\n') LineEnd++;
			return Text.Substring(LineStart, LineEnd - LineStart).Trim();
		}

		internal string FormatName(TClientSyntAnalyzer An, TTextRange R, string Fmt)
		{
			for (int k = 9; k >= 0; k--)
			{
				string Key = "%s" + k.ToString();
				if (Fmt.IndexOf(Key, StringComparison.Ordinal) >= 0)
					Fmt = Fmt.Replace(Key, R.StartIdx + k < An.TagCount ? An.get_TagStr(R.StartIdx + k) : "");
			}
			return Fmt;
		}

		/// <summary>
		/// Selects the node of the innermost range that holds the memo's caret.
		/// </summary>
		internal void SyncWithCaret()
		{
			if (FSyntMemo == null || FAction == TSyntaxTreeAction.staNone || FSyncing) return;
			int Pos = FSyntMemo.CaretStrPos;
			TSyntNodeRange Best = null;
			for (int i = 0; i < FNodeRanges.Count; i++)
			{
				TSyntNodeRange NR = (TSyntNodeRange)FNodeRanges[i];
				if (NR.StartPos <= Pos && Pos < NR.EndPos && (Best == null || NR.Size <= Best.Size)) Best = NR;
			}
			FSyncing = true;
			try { Selected = Best == null ? null : Best.FNode; }
			finally { FSyncing = false; }
		}

		/// <summary>
		/// A node picked in the view moves the memo's caret to its range's start (staDefault,
		/// staMoveCaret) or selects the range's text (staSelect).
		/// </summary>
		protected internal override void Change(TTreeNode Node)
		{
			base.Change(Node);
			if (FSyncing || FSyntMemo == null || Node == null || FAction == TSyntaxTreeAction.staNone) return;
			for (int i = 0; i < FNodeRanges.Count; i++)
			{
				TSyntNodeRange NR = (TSyntNodeRange)FNodeRanges[i];
				if (NR.FNode != Node) continue;
				FSyncing = true;
				try
				{
					if (FAction == TSyntaxTreeAction.staSelect) FSyntMemo.SetSelection(NR.StartPos, NR.Size);
					else FSyntMemo.CaretStrPos = NR.StartPos;
				}
				finally { FSyncing = false; }
				return;
			}
		}

		void IecSyntClient.FormatChanged() { Invalidate(); }

		void IecSyntClient.Finished() { UpdateTree(); }

		bool IlorvoRoClient.CaretPosChanged()
		{
			SyncWithCaret();
			return false;
		}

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
