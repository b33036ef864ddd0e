using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.ActnList;
using lorvoRo;

namespace ecActns
{
	/// <summary>
	/// Base of the bookmark actions: BookmarkIndex is the bookmark (0..9) they work on.
	/// </summary>
	public class TecBookmarkAction : TecSyntMemoAction
	{
		internal int FBookmarkIndex;

		public TecBookmarkAction(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Whether the memo has the bookmark; -1 is the memo's answer for an unset one.
		/// </summary>
		protected internal bool BookmarkSet(TCustomSyntaxMemo Memo)
		{
			return Memo.get_Bookmarks(FBookmarkIndex) != -1;
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public int BookmarkIndex
		{
			get { return FBookmarkIndex; }
			set { FBookmarkIndex = value; }
		}
	}

	/// <summary>
	/// Moves the caret to the bookmark; enabled when the bookmark is set.
	/// </summary>
	public class TecBookmarkGotoAction : TecBookmarkAction
	{
		public TecBookmarkGotoAction(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = BookmarkSet(GetControl(Target));
		}

		public override void ExecuteTarget(object Target)
		{
			GetControl(Target).GotoBookmark(FBookmarkIndex);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class BookmarkGotoFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static BookmarkGotoFactory Instance = new BookmarkGotoFactory();

			public BookmarkGotoFactory() : base(typeof(TecBookmarkGotoAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecBookmarkGotoAction(AOwner); }
		}
	}

	/// <summary>
	/// Sets the bookmark at the caret, or moves it there; checked while the bookmark is set.
	/// </summary>
	public class TecBookmarkSetAction : TecBookmarkAction
	{
		public TecBookmarkSetAction(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = true;
			Checked = BookmarkSet(GetControl(Target));
		}

		public override void ExecuteTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			memo.set_Bookmarks(FBookmarkIndex, memo.CaretStrPos);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class BookmarkSetFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static BookmarkSetFactory Instance = new BookmarkSetFactory();

			public BookmarkSetFactory() : base(typeof(TecBookmarkSetAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecBookmarkSetAction(AOwner); }
		}
	}

	/// <summary>
	/// Removes the bookmark; enabled when the bookmark is set.
	/// </summary>
	public class TecBookmarkClearAction : TecBookmarkAction
	{
		public TecBookmarkClearAction(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = BookmarkSet(GetControl(Target));
		}

		public override void ExecuteTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			TBookmark bm = memo.GetBookmarkObj(FBookmarkIndex);
			if (bm != null)
			{
				bm.Free();
				// The gutter shows the bookmarks, so the memo is repainted.
				memo.Invalidate();
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class BookmarkClearFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static BookmarkClearFactory Instance = new BookmarkClearFactory();

			public BookmarkClearFactory() : base(typeof(TecBookmarkClearAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecBookmarkClearAction(AOwner); }
		}
	}

	/// <summary>
	/// Toggles the bookmark at the caret line; checked while the bookmark is set.
	/// </summary>
	public class TecBookmarkToggleAction : TecBookmarkAction
	{
		public TecBookmarkToggleAction(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = true;
			Checked = BookmarkSet(GetControl(Target));
		}

		public override void ExecuteTarget(object Target)
		{
			GetControl(Target).ToggleBookmark(FBookmarkIndex);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class BookmarkToggleFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static BookmarkToggleFactory Instance = new BookmarkToggleFactory();

			public BookmarkToggleFactory() : base(typeof(TecBookmarkToggleAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecBookmarkToggleAction(AOwner); }
		}
	}

	/// <summary>
	/// Removes every bookmark; enabled when the memo has any.
	/// </summary>
	public class TecBookmarkClearAllAction : TecSyntMemoAction
	{
		public TecBookmarkClearAllAction(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = GetControl(Target).FBookmarks.Count > 0;
		}

		public override void ExecuteTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			memo.ClearBookmarks();
			memo.Invalidate();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class BookmarkClearAllFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static BookmarkClearAllFactory Instance = new BookmarkClearAllFactory();

			public BookmarkClearAllFactory() : base(typeof(TecBookmarkClearAllAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecBookmarkClearAllAction(AOwner); }
		}
	}
}
