using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.ActnList;
using lorvoRo;
using ecSyntDlg;

namespace ecActns
{
	/// <summary>
	/// Base of the search actions. They use the find dialog given in FindDialog; without one they
	/// share a dialog of their own, so the text found by one is searched again by the others.
	/// </summary>
	public class TecSearchAction : TecSyntMemoAction
	{
		internal TSyntFindDialog FFindDialog;
		internal static TSyntFindDialog FDefaultFindDialog;
		internal bool FNeedsFindText;

		public TecSearchAction(Component AOwner) : base(AOwner)
		{
		}

		internal void SetFindDialog(TSyntFindDialog Value)
		{
			FFindDialog = Value;
			if (Value != null) TComponentHelper.FreeNotification(Value, this);
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove && AComponent == FFindDialog)
				FFindDialog = null;
		}

		/// <summary>
		/// The dialog the action searches with, linked to the target memo.
		/// </summary>
		protected internal virtual TSyntFindDialog GetDialog(TCustomSyntaxMemo Memo)
		{
			TSyntFindDialog result = FFindDialog;
			if (result == null)
			{
				if (FDefaultFindDialog == null)
					FDefaultFindDialog = new TSyntFindDialog(null);
				result = FDefaultFindDialog;
			}
			result.Control = Memo;
			return result;
		}

		/// <summary>
		/// Whether there is a text to search for (entered in the dialog before).
		/// </summary>
		protected internal bool HasFindText(TCustomSyntaxMemo Memo)
		{
			string s = GetDialog(Memo).FindText;
			return s != null && s != "";
		}

		/// <summary>
		/// Whether the action may work on the memo at all; a replace action needs one that may be
		/// changed.
		/// </summary>
		protected internal virtual bool CanWorkOn(TCustomSyntaxMemo Memo)
		{
			return true;
		}

		/// <summary>
		/// The actions that go to a match (FNeedsFindText) are enabled only when there is a text
		/// to search for.
		/// </summary>
		public override void UpdateTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			Enabled = CanWorkOn(memo) && (!FNeedsFindText || HasFindText(memo));
		}

		/// <summary>
		/// Repeats the last search; with no text searched for yet, the dialog asks for one.
		/// </summary>
		protected internal void SearchAgainTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			if (HasFindText(memo))
				GetDialog(memo).SearchAgain();
			else
				GetDialog(memo).Execute();
		}

		[Browsable(true)]
		public TSyntFindDialog FindDialog
		{
			get { return FFindDialog; }
			set { SetFindDialog(value); }
		}
	}

	/// <summary>
	/// Base of the replace actions: they work with the replace dialog given in ReplaceDialog, or
	/// with a shared one of their own, and only on a memo that may be changed.
	/// </summary>
	public class TecReplaceAction : TecSearchAction
	{
		internal TSyntReplaceDialog FReplaceDialog;
		internal static TSyntReplaceDialog FDefaultReplaceDialog;

		public TecReplaceAction(Component AOwner) : base(AOwner)
		{
		}

		internal void SetReplaceDialog(TSyntReplaceDialog Value)
		{
			FReplaceDialog = Value;
			if (Value != null) TComponentHelper.FreeNotification(Value, this);
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove && AComponent == FReplaceDialog)
				FReplaceDialog = null;
		}

		protected internal override TSyntFindDialog GetDialog(TCustomSyntaxMemo Memo)
		{
			TSyntReplaceDialog result = FReplaceDialog;
			if (result == null)
			{
				if (FDefaultReplaceDialog == null)
					FDefaultReplaceDialog = new TSyntReplaceDialog(null);
				result = FDefaultReplaceDialog;
			}
			result.Control = Memo;
			return result;
		}

		protected internal override bool CanWorkOn(TCustomSyntaxMemo Memo)
		{
			return !Memo.ReadOnly;
		}

		[Browsable(true)]
		public TSyntReplaceDialog ReplaceDialog
		{
			get { return FReplaceDialog; }
			set { SetReplaceDialog(value); }
		}
	}

	/// <summary>
	/// Shows the find dialog and searches for the text entered.
	/// </summary>
	public class TecSearch : TecSearchAction
	{
		public TecSearch(Component AOwner) : base(AOwner)
		{
		}

		public override void ExecuteTarget(object Target)
		{
			GetDialog(GetControl(Target)).Execute();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SearchFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static SearchFactory Instance = new SearchFactory();

			public SearchFactory() : base(typeof(TecSearch)) { }

			public override object CreateInstance(Component AOwner) { return new TecSearch(AOwner); }
		}
	}

	/// <summary>
	/// Repeats the last search in its direction.
	/// </summary>
	public class TecSearchAgain : TecSearchAction
	{
		public TecSearchAgain(Component AOwner) : base(AOwner)
		{
		}

		public override void ExecuteTarget(object Target)
		{
			SearchAgainTarget(Target);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SearchAgainFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static SearchAgainFactory Instance = new SearchAgainFactory();

			public SearchAgainFactory() : base(typeof(TecSearchAgain)) { }

			public override object CreateInstance(Component AOwner) { return new TecSearchAgain(AOwner); }
		}
	}

	/// <summary>
	/// Finds the next match after the caret. Enabled when there is a text to search for.
	/// </summary>
	public class TecSearchNext : TecSearchAction
	{
		public TecSearchNext(Component AOwner) : base(AOwner)
		{
			FNeedsFindText = true;
		}

		public override void ExecuteTarget(object Target)
		{
			GetDialog(GetControl(Target)).FindNext();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SearchNextFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static SearchNextFactory Instance = new SearchNextFactory();

			public SearchNextFactory() : base(typeof(TecSearchNext)) { }

			public override object CreateInstance(Component AOwner) { return new TecSearchNext(AOwner); }
		}
	}

	/// <summary>
	/// Finds the previous match before the caret. Enabled when there is a text to search for.
	/// </summary>
	public class TecSearchPrior : TecSearchAction
	{
		public TecSearchPrior(Component AOwner) : base(AOwner)
		{
			FNeedsFindText = true;
		}

		public override void ExecuteTarget(object Target)
		{
			GetDialog(GetControl(Target)).FindPrev();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SearchPriorFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static SearchPriorFactory Instance = new SearchPriorFactory();

			public SearchPriorFactory() : base(typeof(TecSearchPrior)) { }

			public override object CreateInstance(Component AOwner) { return new TecSearchPrior(AOwner); }
		}
	}

	/// <summary>
	/// Marks every match. Enabled when there is a text to search for.
	/// </summary>
	public class TecSearchAll : TecSearchAction
	{
		public TecSearchAll(Component AOwner) : base(AOwner)
		{
			FNeedsFindText = true;
		}

		public override void ExecuteTarget(object Target)
		{
			GetDialog(GetControl(Target)).FindAll();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SearchAllFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static SearchAllFactory Instance = new SearchAllFactory();

			public SearchAllFactory() : base(typeof(TecSearchAll)) { }

			public override object CreateInstance(Component AOwner) { return new TecSearchAll(AOwner); }
		}
	}

	/// <summary>
	/// Finds the first match. Enabled when there is a text to search for.
	/// </summary>
	public class TecSearchFirst : TecSearchAction
	{
		public TecSearchFirst(Component AOwner) : base(AOwner)
		{
			FNeedsFindText = true;
		}

		public override void ExecuteTarget(object Target)
		{
			GetDialog(GetControl(Target)).FindFirst();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SearchFirstFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static SearchFirstFactory Instance = new SearchFirstFactory();

			public SearchFirstFactory() : base(typeof(TecSearchFirst)) { }

			public override object CreateInstance(Component AOwner) { return new TecSearchFirst(AOwner); }
		}
	}

	/// <summary>
	/// Finds the last match. Enabled when there is a text to search for.
	/// </summary>
	public class TecSearchLast : TecSearchAction
	{
		public TecSearchLast(Component AOwner) : base(AOwner)
		{
			FNeedsFindText = true;
		}

		public override void ExecuteTarget(object Target)
		{
			GetDialog(GetControl(Target)).FindLast();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SearchLastFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static SearchLastFactory Instance = new SearchLastFactory();

			public SearchLastFactory() : base(typeof(TecSearchLast)) { }

			public override object CreateInstance(Component AOwner) { return new TecSearchLast(AOwner); }
		}
	}

	/// <summary>
	/// Shows the replace dialog and replaces as entered.
	/// </summary>
	public class TecReplace : TecReplaceAction
	{
		public TecReplace(Component AOwner) : base(AOwner)
		{
		}

		public override void ExecuteTarget(object Target)
		{
			GetDialog(GetControl(Target)).Execute();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ReplaceFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ReplaceFactory Instance = new ReplaceFactory();

			public ReplaceFactory() : base(typeof(TecReplace)) { }

			public override object CreateInstance(Component AOwner) { return new TecReplace(AOwner); }
		}
	}

	/// <summary>
	/// Repeats the last replace in its direction.
	/// </summary>
	public class TecReplaceAgain : TecReplaceAction
	{
		public TecReplaceAgain(Component AOwner) : base(AOwner)
		{
		}

		public override void ExecuteTarget(object Target)
		{
			SearchAgainTarget(Target);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ReplaceAgainFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ReplaceAgainFactory Instance = new ReplaceAgainFactory();

			public ReplaceAgainFactory() : base(typeof(TecReplaceAgain)) { }

			public override object CreateInstance(Component AOwner) { return new TecReplaceAgain(AOwner); }
		}
	}

	/// <summary>
	/// Replaces the next match after the caret. Enabled when there is a text to search for.
	/// </summary>
	public class TecReplaceNext : TecReplaceAction
	{
		public TecReplaceNext(Component AOwner) : base(AOwner)
		{
			FNeedsFindText = true;
		}

		public override void ExecuteTarget(object Target)
		{
			GetDialog(GetControl(Target)).FindNext();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ReplaceNextFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ReplaceNextFactory Instance = new ReplaceNextFactory();

			public ReplaceNextFactory() : base(typeof(TecReplaceNext)) { }

			public override object CreateInstance(Component AOwner) { return new TecReplaceNext(AOwner); }
		}
	}

	/// <summary>
	/// Replaces the previous match before the caret. Enabled when there is a text to search for.
	/// </summary>
	public class TecReplacePrior : TecReplaceAction
	{
		public TecReplacePrior(Component AOwner) : base(AOwner)
		{
			FNeedsFindText = true;
		}

		public override void ExecuteTarget(object Target)
		{
			GetDialog(GetControl(Target)).FindPrev();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ReplacePriorFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ReplacePriorFactory Instance = new ReplacePriorFactory();

			public ReplacePriorFactory() : base(typeof(TecReplacePrior)) { }

			public override object CreateInstance(Component AOwner) { return new TecReplacePrior(AOwner); }
		}
	}

	/// <summary>
	/// Replaces every match. Enabled when there is a text to search for.
	/// </summary>
	public class TecReplaceAll : TecReplaceAction
	{
		public TecReplaceAll(Component AOwner) : base(AOwner)
		{
			FNeedsFindText = true;
		}

		public override void ExecuteTarget(object Target)
		{
			GetDialog(GetControl(Target)).FindAll();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ReplaceAllFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ReplaceAllFactory Instance = new ReplaceAllFactory();

			public ReplaceAllFactory() : base(typeof(TecReplaceAll)) { }

			public override object CreateInstance(Component AOwner) { return new TecReplaceAll(AOwner); }
		}
	}

	/// <summary>
	/// Replaces the first match. Enabled when there is a text to search for.
	/// </summary>
	public class TecReplaceFirst : TecReplaceAction
	{
		public TecReplaceFirst(Component AOwner) : base(AOwner)
		{
			FNeedsFindText = true;
		}

		public override void ExecuteTarget(object Target)
		{
			GetDialog(GetControl(Target)).FindFirst();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ReplaceFirstFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ReplaceFirstFactory Instance = new ReplaceFirstFactory();

			public ReplaceFirstFactory() : base(typeof(TecReplaceFirst)) { }

			public override object CreateInstance(Component AOwner) { return new TecReplaceFirst(AOwner); }
		}
	}

	/// <summary>
	/// Replaces the last match. Enabled when there is a text to search for.
	/// </summary>
	public class TecReplaceLast : TecReplaceAction
	{
		public TecReplaceLast(Component AOwner) : base(AOwner)
		{
			FNeedsFindText = true;
		}

		public override void ExecuteTarget(object Target)
		{
			GetDialog(GetControl(Target)).FindLast();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ReplaceLastFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ReplaceLastFactory Instance = new ReplaceLastFactory();

			public ReplaceLastFactory() : base(typeof(TecReplaceLast)) { }

			public override object CreateInstance(Component AOwner) { return new TecReplaceLast(AOwner); }
		}
	}

	/// <summary>
	/// Starts the incremental search at the caret: the keys typed next are searched for.
	/// </summary>
	public class TecIncrementalSearch : TecCustomCommandAction
	{
		public TecIncrementalSearch(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smIncrementalSearch;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class IncrementalSearchFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static IncrementalSearchFactory Instance = new IncrementalSearchFactory();

			public IncrementalSearchFactory() : base(typeof(TecIncrementalSearch)) { }

			public override object CreateInstance(Component AOwner) { return new TecIncrementalSearch(AOwner); }
		}
	}

	/// <summary>
	/// Base of the actions that find the word at the caret again, as a whole word with its case,
	/// going on from the other end of the text when it is not found before it.
	/// </summary>
	public class TecFindCurrentWordAction : TecSyntMemoAction
	{
		internal bool FBackward;

		public TecFindCurrentWordAction(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			int s = 0;
			int e = 0;
			memo.WordRangeAtPos(memo.CaretPos, ref s, ref e);
			Enabled = e > s;
		}

		/// <summary>
		/// The word is [s, e) in 0-based text offsets; the finder takes 1-based positions and gives
		/// back the match start and the position just past it.
		/// </summary>
		public override void ExecuteTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			TTextFinder finder;
			string text;
			int s = 0;
			int e = 0;
			int start;
			int stop;
			bool found;
			memo.WordRangeAtPos(memo.CaretPos, ref s, ref e);
			if (e <= s) return;
			text = memo.Lines.FText;
			finder = new TTextFinder(null);
			try
			{
				finder.FindText = text.Substring(s, e - s);
				finder.Flags = TSearchOptions.ftWholeWordOnly | TSearchOptions.ftCaseSensitive;
				if (FBackward)
				{
					start = 1;
					stop = s;
					found = s > 0 && finder.Find(text, ref start, ref stop, true);
					if (!found)
					{
						start = e + 1;
						stop = 0;
						found = finder.Find(text, ref start, ref stop, true);
					}
				}
				else
				{
					start = e + 1;
					stop = 0;
					found = finder.Find(text, ref start, ref stop, false);
					if (!found)
					{
						start = 1;
						stop = s;
						found = s > 0 && finder.Find(text, ref start, ref stop, false);
					}
				}
				if (found)
					memo.SetSelection(start - 1, stop - start);
			}
			finally
			{
				finder.Free();
			}
		}
	}

	/// <summary>
	/// Selects the next occurrence of the word at the caret.
	/// </summary>
	public class TecFindCurrentWordNextAction : TecFindCurrentWordAction
	{
		public TecFindCurrentWordNextAction(Component AOwner) : base(AOwner)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class FindCurrentWordNextFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static FindCurrentWordNextFactory Instance = new FindCurrentWordNextFactory();

			public FindCurrentWordNextFactory() : base(typeof(TecFindCurrentWordNextAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecFindCurrentWordNextAction(AOwner); }
		}
	}

	/// <summary>
	/// Selects the previous occurrence of the word at the caret.
	/// </summary>
	public class TecFindCurrentWordPriorAction : TecFindCurrentWordAction
	{
		public TecFindCurrentWordPriorAction(Component AOwner) : base(AOwner)
		{
			FBackward = true;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class FindCurrentWordPriorFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static FindCurrentWordPriorFactory Instance = new FindCurrentWordPriorFactory();

			public FindCurrentWordPriorFactory() : base(typeof(TecFindCurrentWordPriorAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecFindCurrentWordPriorAction(AOwner); }
		}
	}
}
