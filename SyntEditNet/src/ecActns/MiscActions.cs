/*
 * Editor actions that either hand a fixed command code to the inherited command-action base or
 * override UpdateTarget and ExecuteTarget to read and flip a state of the target memo.
 * UpdateTarget sets Enabled and Checked from that state, and ExecuteTarget toggles it. Each action
 * has a nested factory with a static Instance whose CreateInstance builds a new action for a given
 * owner. The syntax-tree sync action keeps an optional link to a tree view and clears it through
 * free notification when that view is removed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.ActnList;
using lorvoRo;
using ecSyntTree;

namespace ecActns
{
	/// <summary>
	/// Collapses or expands the range at the caret line.
	/// </summary>
	public class TecToggleCollapse : TecCustomCommandAction
	{
		/// <summary>
		/// This action only stores its command code; the inherited command handling does the
		/// collapsing, so it needs no UpdateTarget or ExecuteTarget of its own.
		/// </summary>
		public TecToggleCollapse(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smToggleCollapse;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ToggleCollapseFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			/// <summary>
			/// There is one factory per action class; CreateInstance gives a new action each time,
			/// owned by AOwner.
			/// </summary>
			public static ToggleCollapseFactory Instance = new ToggleCollapseFactory();

			public ToggleCollapseFactory() : base(typeof(TecToggleCollapse)) { }

			public override object CreateInstance(Component AOwner) { return new TecToggleCollapse(AOwner); }
		}
	}

	/// <summary>
	/// Collapses every range.
	/// </summary>
	public class TecFullCollapse : TecCustomCommandAction
	{
		public TecFullCollapse(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smFullCollapse;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class FullCollapseFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static FullCollapseFactory Instance = new FullCollapseFactory();

			public FullCollapseFactory() : base(typeof(TecFullCollapse)) { }

			public override object CreateInstance(Component AOwner) { return new TecFullCollapse(AOwner); }
		}
	}

	/// <summary>
	/// Expands every collapsed range.
	/// </summary>
	public class TecFullExpand : TecCustomCommandAction
	{
		public TecFullExpand(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smFullExpand;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class FullExpandFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static FullExpandFactory Instance = new FullExpandFactory();

			public FullExpandFactory() : base(typeof(TecFullExpand)) { }

			public override object CreateInstance(Component AOwner) { return new TecFullExpand(AOwner); }
		}
	}

	/// <summary>
	/// Shows or hides the non-printed characters; checked while they are shown.
	/// </summary>
	public class TecToggleNonPrinted : TecCustomCommandAction
	{
		public TecToggleNonPrinted(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smToggleNonPrinted;
		}

		public override void UpdateTarget(object Target)
		{
			base.UpdateTarget(Target);
			// The base update runs first, then Checked is set from the memo's non-printed
			// visibility on every update.
			Checked = GetControl(Target).NonPrinted.Visible;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ToggleNonPrintedFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ToggleNonPrintedFactory Instance = new ToggleNonPrintedFactory();

			public ToggleNonPrintedFactory() : base(typeof(TecToggleNonPrinted)) { }

			public override object CreateInstance(Component AOwner) { return new TecToggleNonPrinted(AOwner); }
		}
	}

	/// <summary>
	/// Turns word wrap on or off; checked while it is on.
	/// </summary>
	public class TecToggleWordWrap : TecSyntMemoAction
	{
		public TecToggleWordWrap(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			// Enabled is set to true for any target, so word wrap can always be switched.
			Enabled = true;
			Checked = GetControl(Target).WordWrap;
		}

		public override void ExecuteTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			// This flips the current value, so running the action twice restores the original
			// setting.
			memo.WordWrap = !memo.WordWrap;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ToggleWordWrapFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ToggleWordWrapFactory Instance = new ToggleWordWrapFactory();

			public ToggleWordWrapFactory() : base(typeof(TecToggleWordWrap)) { }

			public override object CreateInstance(Component AOwner) { return new TecToggleWordWrap(AOwner); }
		}
	}

	/// <summary>
	/// Makes the syntax tree view follow its memo or not; checked while it does.
	/// </summary>
	public class TecToggleSyntTreeSync : TecSyntMemoAction
	{
		public TecToggleSyntTreeSync(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// An explicit link set through SyntTree; while it is null, a tree is looked up from the
		/// memo instead.
		/// </summary>
		internal TSyntaxTreeView FSyntTree;

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// This drops the link when the linked tree is removed, so later updates do not use it
			// and fall back to the lookup.
			if (Operation == TOperation.opRemove && AComponent == FSyntTree)
				FSyntTree = null;
		}

		protected internal TSyntaxTreeView GetSyntTree(TCustomSyntaxMemo Memo)
		{
			if (FSyntTree != null) return FSyntTree;
			// The explicit link wins; otherwise FindOwned is asked with the memo and the type, and
			// a null result is handled by both callers.
			return (TSyntaxTreeView)FindOwned(Memo, typeof(TSyntaxTreeView));
		}

		public override void UpdateTarget(object Target)
		{
			TSyntaxTreeView tree = GetSyntTree(GetControl(Target));
			Enabled = tree != null;
			// Any value other than staNone counts as synced, so the action shows checked for
			// staDefault and for any other action value.
			Checked = tree != null && tree.FAction != TSyntaxTreeAction.staNone;
		}

		public override void ExecuteTarget(object Target)
		{
			TSyntaxTreeView tree = GetSyntTree(GetControl(Target));
			if (tree == null) return;
			// Switching off always stores staNone and switching on always stores staDefault; a
			// tree that had some other non-none action comes back as staDefault after two runs.
			if (tree.FAction != TSyntaxTreeAction.staNone)
				tree.FAction = TSyntaxTreeAction.staNone;
			else
				tree.FAction = TSyntaxTreeAction.staDefault;
		}

		[Browsable(true)]
		public TSyntaxTreeView SyntTree
		{
			get { return FSyntTree; }
			set
			{
				FSyntTree = value;
				// Registering for free notification makes Notification receive opRemove for this
				// tree, which clears the link.
				if (value != null) TComponentHelper.FreeNotification(value, this);
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SyntTreeSyncFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static SyntTreeSyncFactory Instance = new SyntTreeSyncFactory();

			public SyntTreeSyncFactory() : base(typeof(TecToggleSyntTreeSync)) { }

			public override object CreateInstance(Component AOwner) { return new TecToggleSyntTreeSync(AOwner); }
		}
	}

	/// <summary>
	/// Starts synchronous editing of the words repeated in the selection, or ends it; checked while it is on.
	/// </summary>
	public class TecSyncEditMode : TecSyntMemoAction
	{
		public TecSyncEditMode(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			// Sync editing counts as on while it holds at least one entry.
			Checked = memo.SyncEditing.Count > 0;
			// Example: with Count 0 and SelLength 0 the action is disabled; once entries exist it
			// stays enabled without a selection, so the mode can be ended.
			Enabled = memo.SyncEditing.Enabled && (Checked || memo.SelLength > 0);
		}

		public override void ExecuteTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			if (memo.SyncEditing.Count > 0)
			{
				memo.SyncEditing.Clear();
				// The memo is invalidated after the entries are cleared so that it repaints.
				memo.Invalidate();
			}
			else
				memo.SyncEditing.AddCurSelection();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SyncEditModeFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static SyncEditModeFactory Instance = new SyncEditModeFactory();

			public SyncEditModeFactory() : base(typeof(TecSyncEditMode)) { }

			public override object CreateInstance(Component AOwner) { return new TecSyncEditMode(AOwner); }
		}
	}
}
