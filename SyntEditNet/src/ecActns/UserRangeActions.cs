using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.ActnList;
using lorvoRo;
using ixteLio;

namespace ecActns
{
	/// <summary>
	/// Base of the user range actions: they work on the user range at the selection (or caret).
	/// Where there is no range but a selection, setting an attribute makes a range of the selection.
	/// </summary>
	public class TecUserRangeAction : TecSyntMemoAction
	{
		public TecUserRangeAction(Component AOwner) : base(AOwner)
		{
		}

		protected internal TUserRange GetRange(TCustomSyntaxMemo Memo)
		{
			return Memo.CurrentUserRange();
		}

		/// <summary>
		/// Whether the attribute is set on the range; false without a range.
		/// </summary>
		protected internal virtual bool GetAttr(TUserRange Range)
		{
			return false;
		}

		protected internal virtual void SetAttr(TUserRange Range, bool Value)
		{
		}

		public override void UpdateTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			TUserRange range = GetRange(memo);
			Enabled = range != null || memo.SelLength > 0;
			Checked = range != null && GetAttr(range);
		}

		public override void ExecuteTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			TUserRange range = GetRange(memo);
			if (range == null)
			{
				range = memo.CreateUserRange(false, "", (TLineBreakBound)0);
				if (range == null) return;
				SetAttr(range, true);
			}
			else
				SetAttr(range, !GetAttr(range));
			memo.Invalidate();
		}
	}

	/// <summary>
	/// Deletes the user range at the selection or caret; enabled when there is one.
	/// </summary>
	public class TecUserRangeDelete : TecSyntMemoAction
	{
		public TecUserRangeDelete(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = GetControl(Target).CurrentUserRange() != null;
		}

		public override void ExecuteTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			TUserRange range = memo.CurrentUserRange();
			if (range != null)
			{
				range.Free();
				memo.Invalidate();
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class UserRangeDeleteFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static UserRangeDeleteFactory Instance = new UserRangeDeleteFactory();

			public UserRangeDeleteFactory() : base(typeof(TecUserRangeDelete)) { }

			public override object CreateInstance(Component AOwner) { return new TecUserRangeDelete(AOwner); }
		}
	}

	/// <summary>
	/// Makes the user range collapsible or not; checked while it is.
	/// </summary>
	public class TecUserRangeCollapsable : TecUserRangeAction
	{
		public TecUserRangeCollapsable(Component AOwner) : base(AOwner)
		{
		}

		protected internal override bool GetAttr(TUserRange Range)
		{
			return Range.Collapsable;
		}

		protected internal override void SetAttr(TUserRange Range, bool Value)
		{
			Range.Collapsable = Value;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class UserRangeCollapsableFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static UserRangeCollapsableFactory Instance = new UserRangeCollapsableFactory();

			public UserRangeCollapsableFactory() : base(typeof(TecUserRangeCollapsable)) { }

			public override object CreateInstance(Component AOwner) { return new TecUserRangeCollapsable(AOwner); }
		}
	}

	/// <summary>
	/// Shows or hides the line drawn above the user range; checked while it is shown.
	/// </summary>
	public class TecUserRangeTopLine : TecUserRangeAction
	{
		public TecUserRangeTopLine(Component AOwner) : base(AOwner)
		{
		}

		protected internal override bool GetAttr(TUserRange Range)
		{
			return (Range.LineBreaks & TLineBreakBound.lbTop) != 0;
		}

		protected internal override void SetAttr(TUserRange Range, bool Value)
		{
			if (Value) Range.LineBreaks = Range.LineBreaks | TLineBreakBound.lbTop;
			else Range.LineBreaks = Range.LineBreaks & ~TLineBreakBound.lbTop;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TopLineFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static TopLineFactory Instance = new TopLineFactory();

			public TopLineFactory() : base(typeof(TecUserRangeTopLine)) { }

			public override object CreateInstance(Component AOwner) { return new TecUserRangeTopLine(AOwner); }
		}
	}

	/// <summary>
	/// Shows or hides the line drawn below the user range; checked while it is shown.
	/// </summary>
	public class TecUserRangeBottomLine : TecUserRangeAction
	{
		public TecUserRangeBottomLine(Component AOwner) : base(AOwner)
		{
		}

		protected internal override bool GetAttr(TUserRange Range)
		{
			return (Range.LineBreaks & TLineBreakBound.lbBottom) != 0;
		}

		protected internal override void SetAttr(TUserRange Range, bool Value)
		{
			if (Value) Range.LineBreaks = Range.LineBreaks | TLineBreakBound.lbBottom;
			else Range.LineBreaks = Range.LineBreaks & ~TLineBreakBound.lbBottom;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class BottomLineFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static BottomLineFactory Instance = new BottomLineFactory();

			public BottomLineFactory() : base(typeof(TecUserRangeBottomLine)) { }

			public override object CreateInstance(Component AOwner) { return new TecUserRangeBottomLine(AOwner); }
		}
	}

	/// <summary>
	/// Highlights the lines of the user range or not; checked while they are.
	/// </summary>
	public class TecUserRangeLineHighlight : TecUserRangeAction
	{
		public TecUserRangeLineHighlight(Component AOwner) : base(AOwner)
		{
		}

		protected internal override bool GetAttr(TUserRange Range)
		{
			return Range.HighlightLines;
		}

		protected internal override void SetAttr(TUserRange Range, bool Value)
		{
			Range.HighlightLines = Value;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class LineHighlightFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static LineHighlightFactory Instance = new LineHighlightFactory();

			public LineHighlightFactory() : base(typeof(TecUserRangeLineHighlight)) { }

			public override object CreateInstance(Component AOwner) { return new TecUserRangeLineHighlight(AOwner); }
		}
	}
}
