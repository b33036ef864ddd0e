using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.ActnList;
using lorvoRo;

namespace ecActns
{
	/// <summary>
	/// Base of the editor actions. The target is the memo given in SyntMemo; without one it is the
	/// syntax memo that has the focus, as for the VCL's edit actions.
	/// </summary>
	public class TecSyntMemoAction : TAction
	{
		internal TCustomSyntaxMemo FSyntMemo;

		public TecSyntMemoAction(Component AOwner) : base(AOwner)
		{
		}

		static TecSyntMemoAction()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecActns.Unit).TypeHandle);
		}

		internal void SetSyntMemo(TCustomSyntaxMemo Value)
		{
			if (FSyntMemo != Value)
			{
				FSyntMemo = Value;
				// Free notification lets the action drop the memo when it is destroyed.
				if (Value != null) TComponentHelper.FreeNotification(Value, this);
			}
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove && AComponent == FSyntMemo)
				FSyntMemo = null;
		}

		protected internal virtual TCustomSyntaxMemo GetControl(object Target)
		{
			return Target as TCustomSyntaxMemo;
		}

		/// <summary>
		/// A fixed memo is the only target and need not have the focus; otherwise any focused
		/// syntax memo is.
		/// </summary>
		public override bool HandlesTarget(object Target)
		{
			if (FSyntMemo != null)
				return Target == FSyntMemo;
			return Target is TCustomSyntaxMemo && ((TCustomSyntaxMemo)Target).Focused();
		}

		/// <summary>
		/// The memo the action works on now: SyntMemo, or the focused syntax memo of the active
		/// form; null when there is none.
		/// </summary>
		protected internal TCustomSyntaxMemo FindTarget()
		{
			TWinControl c;
			if (FSyntMemo != null)
				return FSyntMemo;
			c = Borland.Vcl.Forms.Unit.Screen.ActiveControl;
			if (c != null && HandlesTarget(c))
				return GetControl(c);
			return null;
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = true;
		}

		public override void ExecuteTarget(object Target)
		{
		}

		/// <summary>
		/// Runs the action list's and the action's own handlers first; when none of them handles
		/// the action it goes to its target memo.
		/// </summary>
		public override bool Execute()
		{
			TCustomSyntaxMemo memo;
			if (base.Execute())
				return true;
			memo = FindTarget();
			if (memo != null && Enabled)
			{
				ExecuteTarget(memo);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Without a handler and without a target memo the action is disabled.
		/// </summary>
		public override bool Update()
		{
			TCustomSyntaxMemo memo;
			bool result = base.Update();
			if (!result)
			{
				memo = FindTarget();
				if (memo != null)
				{
					UpdateTarget(memo);
					result = true;
				}
				else if (OnExecute == null)
					Enabled = false;
			}
			return result;
		}

		/// <summary>
		/// The first component of the class among the components of the memo's owner (its form).
		/// </summary>
		protected internal static Component FindOwned(TCustomSyntaxMemo Memo, Type AClass)
		{
			Component owner;
			int i;
			if (Memo == null) return null;
			owner = TComponentHelper.get_Owner(Memo);
			if (owner == null) return null;
			for (i = 0; i < TComponentHelper.get_ComponentCount(owner); i++)
				if (AClass.IsInstanceOfType(TComponentHelper.get_Components(owner, i)))
					return TComponentHelper.get_Components(owner, i);
			return null;
		}

		[Browsable(true)]
		public TCustomSyntaxMemo SyntMemo
		{
			get { return FSyntMemo; }
			set { SetSyntMemo(value); }
		}
	}

	/// <summary>
	/// An action that runs one editor command (ecCmdConst) of its memo and is enabled as the memo
	/// says the command is.
	/// </summary>
	public class TecCustomCommandAction : TecSyntMemoAction
	{
		internal int FCommand;

		public TecCustomCommandAction(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = GetControl(Target).IsCommandEnabled(FCommand, null);
		}

		public override void ExecuteTarget(object Target)
		{
			GetControl(Target).ExecCommand(FCommand, null);
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public int Command
		{
			get { return FCommand; }
			set { FCommand = value; }
		}
	}

	/// <summary>
	/// The command action whose command is chosen in the designer from the command table.
	/// </summary>
	public class TecCommandAction : TecCustomCommandAction
	{
		public TecCommandAction(Component AOwner) : base(AOwner)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class CommandActionFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static CommandActionFactory Instance = new CommandActionFactory();

			public CommandActionFactory() : base(typeof(TecCommandAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecCommandAction(AOwner); }
		}
	}
}
