/*
 * Two dialog-driven finders for a syntax memo: one searches and marks matches, and the other,
 * derived from it, replaces them. Execute opens the dialog from CreateDlg, copies the finder's
 * text and flags into it with SetDlgControls, and reads them back with GetDlgControls. It then
 * turns the flags and caret into a range with GetSearchBound and hands that range to Search; the
 * Find methods reach Search through DoSearch without a dialog. Search text, flags and the history
 * lists are kept between calls and shared by these steps. Positions inside the finder are 1-based
 * and become the memo's 0-based offsets at each call into it.
 */
using System.ComponentModel;
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using ecFTextDlg;
using ecFReplDlg;
using ixteLio;
using lorvoRo;
using Borland.Vcl;
using Borland.Vcl.Dialogs;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Messages;
using Borland.Vcl.Classes;
using Borland.Vcl.Menus;
using Borland.Vcl.Graphics;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;

namespace ecSyntDlg
{
	public partial class TSyntFindDialog : TTextFinder
	{
		/// <summary>
		/// Owned list of past search strings, newest first, shown as the dialog's combo items and
		/// freed in Dispose.
		/// </summary>
		internal TStrings FHistory;
		/// <summary>
		/// When true (the constructor's default), the dialog opens with the word at the caret
		/// instead of the last search text, and its scope follows whether a selection exists.
		/// </summary>
		internal bool FAutoFill;
		/// <summary>
		/// Chooses how ShowSearchRes marks the first match: as a real selection when true, as a
		/// search mark otherwise.
		/// </summary>
		internal bool FSelectResult;
		/// <summary>
		/// Format string for TextNotFound; %s takes the search text, and an empty value suppresses
		/// the message.
		/// </summary>
		internal string FNoSearchMsg;
		internal TNotifyEvent FAfterExecute;
		internal TNotifyEvent FOnNotFound;

		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class FindDialogFactory : TTextFinder.TextFinderClass
		{
			public static TSyntFindDialog.FindDialogFactory FindDialogPrototype;
			/// <summary>
			/// Links this factory to the text finder's prototype as its parent; the replace factory
			/// links to this one in turn, so the chain mirrors the class hierarchy.
			/// </summary>
			public FindDialogFactory()
			{
				FInstanceTypeHandle = typeof(TSyntFindDialog).TypeHandle;
				FClassParent = TTextFinder.TextFinderClass.TextFinderPrototype;
			}
			/// <summary>
			/// Creates the shared prototype and forces TSyntFindDialog's static initialization,
			/// which in turn runs the unit's.
			/// </summary>
			static FindDialogFactory()
			{
				FindDialogPrototype = new TSyntFindDialog.FindDialogFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntFindDialog).TypeHandle);
			}
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TSyntFindDialog(AOwner);
			}
		}
		/// <summary>
		/// Runs ecSyntDlg.Unit's class constructor before this type is first used.
		/// </summary>
		static TSyntFindDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecSyntDlg.Unit).TypeHandle);
		}

		public TSyntFindDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FHistory = new TStringList();
			FAutoFill = true;
			FNoSearchMsg = "Search string \'%s\' not found.";
		}

		/// <summary>
		/// Disposed_ makes a second call do nothing; the history is freed before the base class is
		/// disposed.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FHistory.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Returns true only when the dialog is confirmed and a match is found. Any result other
		/// than Cancel counts as confirming, and the All button turns the search into find-all. The
		/// dialog is freed in the finally block whatever the search does.
		/// </summary>
		public virtual bool Execute()
		{
			bool Result;
			TFindTextDlg Dlg;
			TModalResult Res;
			int Start = 0;
			int End = 0;

			Dlg = CreateDlg();
			
			// apply localization
			ecPropManager.Unit.LocalizeObject(Dlg);

			try
			{
				SetDlgControls(Dlg);
				Res = (TModalResult)Dlg.ShowModal();
				
				if(Res != TModalResult.mrCancel)
				{
					// The controls are read before AfterExecute fires, so its handlers see the new
					// text and flags.
					GetDlgControls(Dlg);
					if(FAfterExecute != null) 
						FAfterExecute(this);

					// The bounds depend on the flags just read back, so this must follow
					// GetDlgControls.
					GetSearchBound(ref Start, ref End);
					Result = Search(Start, End, Res == TModalResult.mrAll, (Flags & TSearchOptions.ftBackward) != 0);
				}
				else
					Result = false;

			}
			finally
			{
				Dlg.Free();
			}
			
			return Result;
		}
		/// <summary>
		/// Repeats the last search from the caret, in the direction already stored in the flags.
		/// </summary>
		public bool SearchAgain() { return DoSearch(false, (Flags & TSearchOptions.ftBackward) != 0, true); }
		public bool FindNext() { return DoSearch(false, false, true); }
		public bool FindPrev() { return DoSearch(false, true, true); }
		/// <summary>
		/// FindAll and FindFirst scan the whole text forward, and FindLast scans it backward.
		/// </summary>
		public bool FindAll() { return DoSearch(true, false, false); }
		public bool FindFirst() { return DoSearch(false, false, false); }
		public bool FindLast() { return DoSearch(false, true, false); }
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		public bool AutoFill {get {return FAutoFill;} set {FAutoFill = value;}}
		public string get_NoSearchMsg() { return FNoSearchMsg; }
		public void set_NoSearchMsg(string Value) { FNoSearchMsg = Value; }
		public bool stored_NoSearchMsg() { return true; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_AfterExecute() { return FAfterExecute; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_AfterExecute(TNotifyEvent Value) { FAfterExecute = Value; }
		/// <summary>
		/// Holds one handler, not a list: add replaces any earlier handler, and remove clears it
		/// only when the same delegate is passed.
		/// </summary>
		public event TNotifyEvent AfterExecute {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add{set_AfterExecute(value);} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove{if ((object)get_AfterExecute() == (object)value) set_AfterExecute(null);}}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool SelectResult {get {return FSelectResult;} set {FSelectResult = value;}}
		[System.ComponentModel.Browsable(true)]
		public TStrings History {get {return FHistory;} set {SetHistory(value);}}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnNotFound() { return FOnNotFound; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnNotFound(TNotifyEvent Value) { FOnNotFound = Value; }
		/// <summary>
		/// Same single-handler rule as AfterExecute: a second add overwrites the first.
		/// </summary>
		public event TNotifyEvent OnNotFound {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add{set_OnNotFound(value);} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove{if ((object)get_OnNotFound() == (object)value) set_OnNotFound(null);}}
		
		/// <summary>
		/// Copies the given lines into the owned list instead of keeping the caller's reference.
		/// </summary>
		internal void SetHistory([System.Runtime.InteropServices.In] TStrings Value)
		{
			FHistory.Assign(Value);
		}
		/// <summary>
		/// Moves Text to the top of List, dropping its earlier entry first: ["b","a"] with "a"
		/// becomes ["a","b"], while a new "c" gives ["c","b","a"].
		/// </summary>
		protected internal void SaveHistory(string Text, TStrings List)
		{
			int i;

			i = List.IndexOf(Text);
			if(i != -1) List.Delete(i);
			
			List.Insert(0, Text);
		}

		/// <summary>
		/// GetDlgControls reads back the same mapping, where index 1 means set: RadioGroup1 is
		/// backward, RadioGroup2 entire scope and RadioGroup3 selected text.
		/// </summary>
		protected internal virtual void SetDlgControls(TFindTextDlg Dlg)
		{
			Dlg.ComboBox1.Items = FHistory;
			
			// With autofill the scope follows the editor: a selection sets both entire scope and
			// selected text, and no selection clears both, whatever the stored flags say.
			if(FAutoFill)
			{
				Dlg.ComboBox1.Text = FControl.WordAtPos(FControl.CaretPos);
				if(FControl.SelLength > 0)
				{
					Dlg.RadioGroup2.ItemIndex = 1;
					Dlg.RadioGroup3.ItemIndex = 1;
				}
				else
				{
					Dlg.RadioGroup2.ItemIndex = 0;
					Dlg.RadioGroup3.ItemIndex = 0;
				}
			}
			else
			{
				Dlg.ComboBox1.Text = FFindText;

				if((FFlags & TSearchOptions.ftEntireScope) != 0)
					Dlg.RadioGroup2.ItemIndex = 1;
				else
					Dlg.RadioGroup2.ItemIndex = 0;
				
				if((FFlags & TSearchOptions.ftSelectedText) != 0)
					Dlg.RadioGroup3.ItemIndex = 1;
				else
					Dlg.RadioGroup3.ItemIndex = 0;
			}

			// The option boxes mirror the stored flags in both branches.
			Dlg.CheckBox1.Checked = (FFlags & TSearchOptions.ftCaseSensitive) != 0;
			Dlg.CheckBox2.Checked = (FFlags & TSearchOptions.ftWholeWordOnly) != 0;
			Dlg.CheckBox3.Checked = (FFlags & TSearchOptions.ftRegularExpr) != 0;

			if((FFlags & TSearchOptions.ftBackward) != 0)
				Dlg.RadioGroup1.ItemIndex = 1;
			else
				Dlg.RadioGroup1.ItemIndex = 0;
		}

		/// <summary>
		/// Reads the dialog back: the text goes to the top of the history, and the flags are
		/// rebuilt from the boxes and radio groups in the same way SetDlgControls shows them.
		/// </summary>
		protected internal virtual void GetDlgControls(TFindTextDlg Dlg)
		{
			FFindText = Dlg.ComboBox1.Text;
			if(FFindText != "") SaveHistory(FFindText, FHistory);

			FFlags = 0;
			if(Dlg.CheckBox1.Checked) FFlags |= TSearchOptions.ftCaseSensitive;
			if(Dlg.CheckBox2.Checked) FFlags |= TSearchOptions.ftWholeWordOnly;
			if(Dlg.CheckBox3.Checked) FFlags |= TSearchOptions.ftRegularExpr;
			if(Dlg.RadioGroup1.ItemIndex == 1) FFlags |= TSearchOptions.ftBackward;
			if(Dlg.RadioGroup2.ItemIndex == 1) FFlags |= TSearchOptions.ftEntireScope;
			if(Dlg.RadioGroup3.ItemIndex == 1) FFlags |= TSearchOptions.ftSelectedText;
		}

		/// <summary>
		/// Converts the memo's 0-based selection and caret into 1-based positions; SelStart 9 with
		/// SelLength 5 gives 10..15. Both refs stay as passed when there is no control.
		/// </summary>
		protected internal void GetSearchBound(ref int StrtPos, ref int EndPos)
		{
			int BPos;

			if(FControl != null)
			{
				if((Flags & TSearchOptions.ftSelectedText) != 0)
				{
					StrtPos = FControl.SelStart + 1;
					EndPos = FControl.SelStart + FControl.SelLength + 1;
				}
				else
				{
					StrtPos = 1;
					EndPos = FControl.Lines.TextLength();
				}
				
				// Without entire scope the caret narrows the range and never widens it: in a
				// 100-character text with the caret at 40, forward gives 41..100 and backward
				// gives 1..41.
				if((Flags & TSearchOptions.ftEntireScope) == 0)
				{
					BPos = FControl.CaretStrPos;
					
					if((Flags & TSearchOptions.ftBackward) != 0)
					{
						if(BPos < EndPos)
							EndPos = BPos + 1;
					}
					else
					{
						if(BPos > StrtPos)
							StrtPos = BPos + 1;
					}
				}
			}
		}

		/// <summary>
		/// The replace dialog overrides this, and its SetDlgControls and GetDlgControls cast the
		/// result to TReplaceTextDlg.
		/// </summary>
		protected internal virtual TFindTextDlg CreateDlg()
		{
			return new TFindTextDlg(null);
		}

		/// <summary>
		/// Pos is 1-based and Count is the match length; both become 0-based offsets for the memo.
		/// The caret goes to the match start when searching backward and to its end when searching
		/// forward.
		/// </summary>
		protected internal void ShowSearchRes(int Pos, int Count)
		{
			TCustomSyntaxMemo MM;

			MM = FControl;
		
			if((Flags & TSearchOptions.ftBackward) != 0)
				MM.CaretPos = MM.StrPosToCaretPos(Pos - 1);
			else
				MM.CaretPos = MM.StrPosToCaretPos(Pos + Count - 1);

			if(FSelectResult)
				MM.SetSelection(Pos - 1, Count);
			else
				MM.SetSearchMark(Pos - 1, Count, false);

			if(!MM.Focused()) MM.SetFocus();
		}

		/// <summary>
		/// A handler for OnNotFound replaces the message box; with the text foo, the default
		/// message reads Search string 'foo' not found.
		/// </summary>
		protected internal virtual void TextNotFound()
		{
			if(FOnNotFound != null) 
				FOnNotFound(this);
			else if(FNoSearchMsg != "")
			{
				Borland.Vcl.Dialogs.Unit.MessageDlg(Borland.Vcl.SysUtils.Unit.Format(FNoSearchMsg, new object[] {FFindText}), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
				if(FControl != null && !FControl.Focused()) FControl.SetFocus();
			}
		}
			
		/// <summary>
		/// Find returns each match as Start..End with End exclusive, so End - Start is its length.
		/// The first accepted match goes through ShowSearchRes and later ones get added search
		/// marks; without ToAll the loop stops after the first. Matches that CanAccept rejects
		/// still move the range on.
		/// </summary>
		protected internal virtual bool Search(int StrtPos, int EndPos, bool ToAll, bool ToBack)
		{
			int Start;
			int End;
			bool Res;
			int Count;
				
			if(FFindText != "" && FControl != null)
			{
				Start = StrtPos;
				End = EndPos;
				
				Count = 0;

				while(true)
				{
					if(!Find(FControl.Lines.FText, ref Start, ref End, ToBack)) break;

					// check if the match range can be a result of search
					if(CanAccept(Start, End))
					{
						if(Count == 0)
							ShowSearchRes(Start, End - Start);
						else
							FControl.SetSearchMark(Start - 1, End - Start, true);

						Count++;
						
						if(!ToAll && Count >= 1) break;
					}
					
					//избавимся от зацикливания
					if((Flags & TSearchOptions.ftBackward) != 0)
						if(EndPos > Start) EndPos = Start; else EndPos--;
					else
					{
						// Forward, the next pass starts at the match end, plus one for an empty
						// match so the same spot is not found again; backward, EndPos drops to the
						// match start, or by one if already there. The direction comes from Flags,
						// which both callers set to agree with ToBack.
						StrtPos = End;
						if(Start == End) StrtPos++;
					}
					
					Start = StrtPos;
					End = EndPos;
				}

				Res = Count > 0;

				// Several matches leave marks across the text, so the whole memo is repainted.
				if(Count > 1) FControl.Invalidate();
				if(Count == 0) TextNotFound();
			}
			else
				Res = false;
				
			return Res;	
		}

		/// <summary>
		/// Unlike Execute, this ignores the scope and selected-text flags and never opens the
		/// dialog.
		/// </summary>
		protected internal bool DoSearch(bool ToAll, bool ToBack, bool FromCur)
		{
			int StrtPos;
			int EndPos;
			
			// The direction asked for becomes the finder's, so the caret lands where the next
			// search that way starts (a match's start going back) and SearchAgain keeps it.
			if(ToBack) FFlags |= TSearchOptions.ftBackward; else FFlags &= ~TSearchOptions.ftBackward;
			EndPos = FControl.Lines.TextLength();
			StrtPos = 1;
			// With the caret at 10, forward searches 11..TextLength and backward searches 1..11.
			if(FromCur)
			{
				if(ToBack)
					EndPos = FControl.CaretStrPos + 1;
				else
					StrtPos = FControl.CaretStrPos + 1;
			}

			return Search(StrtPos, EndPos, ToAll, ToBack);
		}

	}
}

namespace ecSyntDlg
{
	public partial class TSyntReplaceDialog : TSyntFindDialog
	{
		/// <summary>
		/// Owned list of past replacement strings, kept newest first by SaveHistory.
		/// </summary>
		internal TStrings FReplHistory;
		internal string FReplaceText;

		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ReplaceDialogFactory : TSyntFindDialog.FindDialogFactory
		{
			public static TSyntReplaceDialog.ReplaceDialogFactory ReplaceDialogPrototype;
			public ReplaceDialogFactory()
			{
				FInstanceTypeHandle = typeof(TSyntReplaceDialog).TypeHandle;
				FClassParent = TSyntFindDialog.FindDialogFactory.FindDialogPrototype;
			}
			static ReplaceDialogFactory()
			{
				ReplaceDialogPrototype = new TSyntReplaceDialog.ReplaceDialogFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntReplaceDialog).TypeHandle);
			}
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TSyntReplaceDialog(AOwner);
			}
		}
		static TSyntReplaceDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecSyntDlg.Unit).TypeHandle);
		}
		
		public TSyntReplaceDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FReplHistory = new TStringList();
		}
		
		/// <summary>
		/// Frees the replacement history, then lets the find dialog free its own.
		/// </summary>
		public override void Dispose()
		{
			if(!Disposed_)
			{
				FReplHistory.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public string ReplaceText {get {return FReplaceText;} set {FReplaceText = value;}}
		[System.ComponentModel.Browsable(true)]
		public TStrings ReplaceHistory {get {return FReplHistory;} set {SetReplHistory(value);}}
		
		internal void SetReplHistory([System.Runtime.InteropServices.In] TStrings Value)
		{
			FReplHistory.Assign(Value);
		}
		
		/// <summary>
		/// The cast holds because CreateDlg here returns a TReplaceTextDlg. The template box is
		/// enabled only if the regular-expression box is checked when the dialog opens.
		/// </summary>
		protected internal override void SetDlgControls(TFindTextDlg Dlg)
		{
			TReplaceTextDlg ReplDlg;

			base.SetDlgControls(Dlg);

			ReplDlg = (TReplaceTextDlg) Dlg;
			ReplDlg.ComboBox2.Items = FReplHistory;
			ReplDlg.ComboBox2.Text = FReplaceText;
			ReplDlg.CheckBox4.Checked = (FFlags & TSearchOptions.ftPromtOnReplace) != 0;
			ReplDlg.CheckBox5.Checked = (FFlags & TSearchOptions.ftReplaceTemplate) != 0;
			ReplDlg.CheckBox5.Enabled = ReplDlg.CheckBox3.Checked;
		}
		
		/// <summary>
		/// The base must run first because it resets FFlags to zero; the prompt and template flags
		/// are added after it.
		/// </summary>
		protected internal override void GetDlgControls(TFindTextDlg Dlg)
		{
			TReplaceTextDlg ReplDlg;

			base.GetDlgControls(Dlg);

			ReplDlg = (TReplaceTextDlg) Dlg;
			FReplaceText = ReplDlg.ComboBox2.Text;
			if(FReplaceText != "") SaveHistory(FReplaceText, FReplHistory);
			if(ReplDlg.CheckBox4.Checked) FFlags |= TSearchOptions.ftPromtOnReplace;
			if(ReplDlg.CheckBox5.Checked) FFlags |= TSearchOptions.ftReplaceTemplate;
		}
		
		protected internal override TFindTextDlg CreateDlg()
		{
			return new TReplaceTextDlg(null);
		}
		
		/// <summary>
		/// Without prompting, the memo stays in one update batch for the whole run. With prompting
		/// it stays unlocked so each match is visible, and is locked once the user picks All.
		/// Returns true only when a replacement was made. A declined or cancelled match still
		/// counts in Cnt, so it suppresses the not-found message without making the result true.
		/// </summary>
		protected internal override bool Search(int StrtPos, int EndPos, bool ToAll, bool ToBack)
		{
			int Start, End;
			bool Res, Locked;
			bool Prompt;
			bool Cancelled;
			int FindLen, CurLen;
			string RepT;
			int Cnt;

			if(FFindText != "" && FControl != null)
			{
				Prompt = (FFlags & TSearchOptions.ftPromtOnReplace) != 0;

				Locked = !Prompt;
				if(Locked) FControl.BeginUpdate();
				// The lock is let go even when the search raises, such as on a bad expression.
				try
				{
				Res = false;
				Cnt = 0;
				Cancelled = false;
				while(true)
				{
					// The range is reread each pass because replacements shift the text after a
					// match.
					End = EndPos;
					Start = StrtPos;
					if(!Find(FControl.Lines.FText, ref Start, ref End, ToBack)) break;

					FindLen = End - Start;
					// CurLen starts at the match length, so a rejected match moves the range on
					// without changing EndPos.
					CurLen = FindLen;

					// check if the match range can be a result of search
					if(CanAccept(Start, End))
					{
						Cnt++;
						
						if(Prompt)
						{
							ShowSearchRes(Start, FindLen);

							// Yes falls through to the replacement, Cancel ends the loop and
							// leaves the text as it is, and All stops asking and replaces every
							// later match.
							switch((TModalResult)Borland.Vcl.Dialogs.Unit.MessageDlg(Borland.Vcl.SysUtils.Unit.Format("Replace this occurence of '%s'?", new object[] {ReplaceText}), TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo | TMsgDlgButtons.mbCancel | TMsgDlgButtons.mbAll, 0))
							{
								case TModalResult.mrCancel:
									Cancelled = true;
									break;
								case TModalResult.mrAll:
									Prompt = false;
									ToAll = true;
									break;
								case TModalResult.mrNo:
									// On "No" the text stays as it is. Going forward the search
									// goes on one character past the match's start, so that match
									// is not found again; the continue skips the range update
									// below.
									if(ToBack)
										EndPos = Start;
									else
										StrtPos = Start + 1;
									continue;
							}

							if(Cancelled) break;
						}
						else if(!Locked)
						{
							Locked = true;
							FControl.BeginUpdate();
						}

						// With both regular expressions and the template flag, FRegExpr.Substitute
						// builds the replacement from the template; otherwise the text is inserted
						// literally.
						if((FFlags & TSearchOptions.ftRegularExpr) != 0 && (FFlags & TSearchOptions.ftReplaceTemplate) != 0)
							RepT = FRegExpr.Substitute(FControl.Lines.FText, FReplaceText);
						else
							RepT = FReplaceText;

						FControl.ReplaceText(Start - 1, FindLen, RepT);

						CurLen = (RepT != null) ? RepT.Length : 0;
						Res = true;

						// This break comes before the range update, and Cnt counts declined
						// matches too, so after a No the next Yes also ends the run.
						if(Cnt >= 1 && !ToAll) break;
					}

					// Going forward, the next pass starts past the inserted text so it is not
					// searched again, and EndPos shifts by the change in length: replacing foo
					// with x when EndPos is 100 leaves 98. An empty replacement steps one past
					// Start.
					if(!ToBack)
					{
						if(CurLen == 0) StrtPos = Start + 1; else StrtPos = Start + CurLen;
						EndPos = EndPos - FindLen + CurLen;
					}
					else
						EndPos = Start;
				}

				if(Cnt == 0) TextNotFound();
				}
				finally
				{
					// This also releases a lock taken partway through the loop after All.
					if(Locked) FControl.EndUpdate();
				}
				// Turns the 1-based next start into a 0-based offset. With ToAll, a last match at
				// 11 replaced by bar leaves StrtPos at 14 and the caret at 13, just after it.
				if(Res) FControl.CaretStrPos = StrtPos - 1;
			}
			else
				Res = false;
				
			return Res;	
		}
	}
}
