/*
 * Editing services for the syntax memo control: matching-delimiter jumps, collection of style
 * entries for painting, repainting and resetting per-line layout data, file loading and saving,
 * bookmarks, a marker stack, user ranges, incremental search start and stop, conversion between
 * text lines and logical (wrapped) lines, caret scrolling, and the public property wrappers.
 * GetStyleList is the hub for drawing. It asks the syntax analyzer, user ranges, an event handler,
 * search marks, external formatters and sync editing in turn to append entries to one
 * caller-supplied list, passing each source's returned bound to UpdateBound. FLinesDesc holds one
 * TLineInfo slot per text line and is resized to Lines.Count before heights are reset. FMarkers is
 * used as a stack: DropMarker pushes, CollectMarker pops, and SwapMarker exchanges the caret with
 * the top entry.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Vcl;

namespace lorvoRo
{
	public partial class TCustomSyntaxMemo: Borland.Vcl.TCustomControl, ixteLio.IecTextClient, ixteLio.IecSyntClient
	{

		/// <summary>
		/// Moves the caret between the two ends of a paired range. Each closed range is scanned in
		/// analyzer order, and the first one whose start tag or end tag contains the caret wins.
		/// The caret then goes to the StartPos of the opposite tag. The method returns false
		/// without moving the caret when there is no analyzer or no tag contains the caret.
		/// </summary>
		public bool JumpToMatchDelim()
		{
			bool Result = false;
			int Pos = 0, Cnt = 0;
			ixteLio.TClientSyntAnalyzer an = default;
			if (SyntObj != null)
			{
				Pos = CaretStrPos;
				an = SyntObj;
				Cnt = an.RangeCount;
				for (int Idx = 0; Idx < Cnt; Idx++)
				{
					// A range whose EndIdx is -1 has no closing tag, so there is no partner to
					// jump to.
					if (an[Idx].EndIdx == -1)
						continue;
					// Both bounds are inclusive. For a start tag spanning 10..11, a caret at 10 or
					// 11 matches and moves to the end tag's StartPos.
					if ((an.get_Tags(an[Idx].StartIdx).StartPos <= Pos) && (an.get_Tags(an[Idx].StartIdx).EndPos >= Pos))
					{
						CaretStrPos = an.get_Tags(an[Idx].EndIdx).StartPos;
						Result = true;
						break;
					}
					if ((an.get_Tags(an[Idx].EndIdx).StartPos <= Pos) && (an.get_Tags(an[Idx].EndIdx).EndPos >= Pos))
					{
						CaretStrPos = an.get_Tags(an[Idx].StartIdx).StartPos;
						Result = true;
						break;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Drops collapsed ranges, markers, bookmarks, user ranges and undo history together;
		/// LoadFromFile calls this after replacing the text.
		/// </summary>
		public void ClearCustObject()
		{
			FCollapsed.Clear();
			FMarkers.Clear();
			FBookmarks.Clear();
			FUserRanges.Clear();
			ClearUndo();
		}

		/// <summary>
		/// Appends to List the style entries that apply at CurPos and returns a bound, which starts
		/// at the text length and is passed through UpdateBound for each source. Flags select the
		/// sources: 2 gives analyzer range styles (8 is handed on as the analyzer's extra flag), 4
		/// the token style, 16 user ranges, 32 the OnGetStyleEntry event and 64 search marks.
		/// External formatters among the syntax clients and sync editing are consulted regardless
		/// of Flags.
		/// </summary>
		public int GetStyleList(int CurPos, Borland.Vcl.TList List, int Flags)
		{
			CursorResult state = default;
			TSearchMark mark = default;
			int i = 0;
			bool Dummy = false;
			int FBound = 0;
			ixteLio.TSyntaxFormat f = default;
			ixteLio.IecExternalFormatter ext = default;
			state.CurPos = CurPos;

			// The starting bound is the full text length, so with no source reporting anything the
			// caller gets the end of the text.
			state.res = Lines.TextLength();

			if (SyntObj != null)
			{
				if ((2 & Flags) != 0)
					UpdateBound(ref state, SyntObj.GetRangeStyles(state.CurPos,  List, (8 & Flags) != 0));
				if ((4 & Flags) != 0)
					UpdateBound(ref state, SyntObj.GetTokenStyle(state.CurPos,  List));
			}
			if ((16 & Flags) != 0)
				UpdateBound(ref state, FUserRanges.GetRangeStyles(state.CurPos, List));
			if ((null != FOnGetStyleEntry) && (32 & Flags) != 0)
			{
				// The handler receives -1 as its bound and may overwrite it through the ref
				// parameter before UpdateBound sees it.
				FBound = -1;
				FOnGetStyleEntry(this, state.CurPos, List, ref FBound);
				UpdateBound(ref state, FBound);
			}
			if ((64 & Flags) != 0)
			{
				FBound = 0;
				// The count-minus-one, increment, then do-while pattern walks indices 0..Count-1
				// and skips the loop entirely when there are no search marks.
				i = FSearchMarks.Count - 1;
				if (i >= FBound)
				{
					i++;
					do
					{
						mark = FSearchMarks[FBound] as TSearchMark;
						// A mark starting after CurPos contributes only its start as a bound, and
						// scanning continues. A mark covering CurPos adds a styled entry and stops
						// the scan. For a mark at 20 with length 5 and CurPos 22, the entry spans
						// 20..25 and 25 goes to UpdateBound.
						if (mark.MarkPos > state.CurPos)
						{
							UpdateBound(ref state, mark.MarkPos);
						}
						else if ((mark.MarkPos <= state.CurPos) && (mark.MarkPos + mark.MarkLength > state.CurPos))
						{
							// The analyzer owner's SearchMatch format is used when it exists;
							// otherwise the control's default search-mark style is used.
							if ((SyntObj != null) && (SyntObj.Owner.SearchMatch != null))
								f = SyntObj.Owner.SearchMatch;
							else
								f = FDefaultStyles.FSearchMark;
							List.Add(new ixteLio.TStyleEntry(f, mark.MarkPos, mark.MarkPos + mark.MarkLength, true));
							UpdateBound(ref state, mark.MarkPos + mark.MarkLength);
							break;
						}
						FBound++;
					} while (FBound != i);
				}
			}
			FBound = 0;
			i = FSyntClients.Count - 1;
			if (i >= FBound )
			{
				i++;
				do
				{
					// Only clients that Supports reports as IecExternalFormatter contribute; the
					// result flag guards the call, since ext is only assigned for supporting
					// clients.
					object client = FSyntClients[FBound];
					object Supports=null;
					Dummy = Borland.Vcl.Units.SysUtils.Supports(client, typeof(ixteLio.IecExternalFormatter).TypeHandle, out Supports);
					ext = Supports as ixteLio.IecExternalFormatter;
                    if (Dummy)
					{
						UpdateBound(ref state, ext.GetStyleList(state.CurPos, List));
					}
					FBound++;
				}
				while (FBound != i) ;
			}

			// Sync editing is asked last and without any flag check, so its entries follow all
			// others in List.
			UpdateBound(ref state, FSyncEditing.GetStyleList(state.CurPos, List));
			int Result = state.res;
			return Result;
		}


		/// <summary>
		/// Repaints from the top of StartPos's line down to the bottom margin, so every line below
		/// the start is redrawn as well. When UpdateHeights is set, heights are reset only for the
		/// lines from StartPos to EndPos. An empty or reversed range does nothing.
		/// </summary>
		public void InvalidateTextRange(int StartPos, int EndPos, bool UpdateHeights)
		{
			int LinStart = 0, Y = 0, LinEnd = 0;
			Borland.Vcl.TRect r = default;
			if (EndPos > StartPos)
			{
				Borland.Vcl.TPoint p = this.StrPosToCaretPos(StartPos);
				LinStart = p.Y;
				p = this.StrPosToCaretPos(EndPos);
				LinEnd = p.Y;
				if (UpdateHeights)
					ResetLineHeights(false, LinStart, LinEnd);
				// If the first affected line starts at or below the client height, it is not on
				// screen and nothing is invalidated.
				Y = CaretToMouse(0, LinStart).Y;
				if (Y < base.ClientHeight)
				{
					r = Borland.Vcl.Units.Types.Rect(this.FMargine.Left, Y, base.ClientWidth  - this.FMargine.Right, base.ClientHeight  - this.FMargine.Bottom);
                    // The last argument false asks Windows not to erase the background before the
                    // repaint.
                    Borland.Vcl.Units.Windows.InvalidateRect(base.Handle, ref r, false);
				}
			}
		}


		/// <summary>
		/// Maps a client point to the analyzer's token index by going from mouse to caret to string
		/// position. It returns -1 when the point is outside TextArea or no analyzer is attached.
		/// </summary>
		public int TokenAtPos(Borland.Vcl.TPoint Pos)
		{
			int Result;
			if (Borland.Vcl.Units.Types.PtInRect(TextArea(), Pos)
                && (SyntObj != null))
				Result = SyntObj.TokenAtPos(CaretPosToStrPos(MouseToCaret(Pos.X, Pos.Y)));
			else
				Result = -1;
			return Result;
		}

		/// <summary>
		/// Always false when CollapseStyle is 0. Otherwise the line under Y is found, with Y passed
		/// by reference to LineAtPos. ProcessLine then runs for that line with the point, and a
		/// positive X in its result counts as a hit.
		/// </summary>
		public bool IsOverCollapsedTextIcon(int X, int Y)
		{
			bool Result = false;
			int i = 0;
			if (FCollapseStyle != 0)
			{
				i = LineAtPos(ref Y);
				if ((i >= 0) && (i <= Lines.Count  - 1))
				{
					if (ProcessLine(Canvas, GetLineInfo(i), i, 5, GetLineRect(i), Borland.Vcl.Units.Types.Point(X, Y)).X > 0)
					    Result = true;
				}
			}
			return Result;
		}

		/// <summary>
		/// Marks the line descriptors FromLine..ToLine invalid so their heights are recomputed;
		/// with DoClear it also clears them and then recounts logical lines. A ToLine of -1, or one
		/// past the last line, means through the last descriptor. For example, FromLine 3 and
		/// ToLine -1 with 10 lines covers 3..9.
		/// </summary>
		public void ResetLineHeights([System.Runtime.InteropServices.DefaultParameterValue(false)] bool DoClear, [System.Runtime.InteropServices.DefaultParameterValue(0)] int FromLine, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int ToLine)
		{
			// The descriptor list is first sized to match Lines, and the logical line count is
			// recomputed, so the indices below exist.
			if (Lines.Count != FLinesDesc.Count)
			{
				FLinesDesc.Count = Lines.Count;
				CalcLineCount();
			}
			int ToL = 0, Idx = 0;
			if (ToLine == -1 || ToLine >= Lines.Count)
				ToL = FLinesDesc.Count - 1;
			else
				ToL = ToLine;
			Idx = FromLine;
			if (ToL >= Idx )
			{
				ToL++;
				do
				{
					// Slots can be null, for lines whose info has not been built yet; those are
					// skipped.
					if (FLinesDesc[Idx] != null)  
					{
						(FLinesDesc[Idx] as TLineInfo).FInvalid = true;
                        if (DoClear)
                            (FLinesDesc[Idx] as TLineInfo).Clear();
					}
					Idx++;
				}
				while (Idx != ToL) ;
			}
            // Clearing descriptors changes how many logical lines each text line occupies, so the
            // total is recounted.
            if (DoClear)
                CalcLineCount();
		}

		/// <summary>
		/// Sets the state of each existing descriptor in the range back to lsNormal. Unlike
		/// ResetLineHeights, this does not resize FLinesDesc, so each index is also checked against
		/// its count.
		/// </summary>
		public void ResetLineStates([System.Runtime.InteropServices.DefaultParameterValue(0)] int FromLine, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int ToLine)
		{
			int ToL = 0, Idx = 0;
			if (ToLine == -1 || ToLine >= Lines.Count)
				ToL = FLinesDesc.Count - 1;
			else
				ToL = ToLine;
			Idx = FromLine;
			if (ToL >= Idx )
			{
				ToL++;
				do
				{
					if ((Idx < FLinesDesc.Count) && (FLinesDesc[Idx] != null))  
					{
						(FLinesDesc[Idx] as TLineInfo).State = lorvoRo.TLineState.lsNormal;
					}
					Idx++;
				}
				while (Idx != ToL) ;
			}
		}

		/// <summary>
		/// The finally block runs even if loading throws. Stale bookmarks, markers, collapsed
		/// ranges and undo are then dropped, Modified is cleared and the caret returns to (0,0).
		/// </summary>
		public void LoadFromFile([System.Runtime.InteropServices.In]string FileName)
		{
			try
			{
				this.Lines.LoadFromFile(FileName);
			}
			finally
			{
				ClearCustObject();
				Modified = false;
				CaretPos = Borland.Vcl.Units.Types.Point(0, 0);
			}
		}

		/// <summary>
		/// Without soKeepTrailingBlanks, trailing blanks are removed first, and the soUndoAfterSave
		/// flag is passed on to that step. With blanks kept and soUndoAfterSave off, undo history
		/// is cleared. Modified is reset after saving only when soUndoAfterSave is off.
		/// </summary>
		public void SaveToFile([System.Runtime.InteropServices.In]string FileName)
		{
			if ((FOptions & TSyntaxMemoOptions.soKeepTrailingBlanks)  == 0)
			{
				RemoveTrailingBlanks((FOptions & TSyntaxMemoOptions.soUndoAfterSave)  != 0);
			}
			else if ((FOptions & TSyntaxMemoOptions.soUndoAfterSave)  == 0)
			{
				ClearUndo();
			}
			Lines.SaveToFile(FileName);
			if ((FOptions & TSyntaxMemoOptions.soUndoAfterSave)  == 0)
				Modified = false;
		}

		public void ClearBookmarks()
		{
			FBookmarks.Clear();
		}

		/// <summary>
		/// With no bookmark at Index, one is set at the caret. A bookmark on the caret's line is
		/// removed. A bookmark on another line is moved to the caret. The control is repainted in
		/// every case.
		/// </summary>
		public void ToggleBookmark(int Index)
		{
			TBookmark mark = GetBookmarkObj(Index);
			if (mark == null)
                SetBookmark(Index, CaretStrPos);
			else if (CaretPos.Y == mark.Line)
                mark.Free();
			else
                mark.Position = CaretStrPos;
			this.Invalidate();
		}

		/// <summary>
		/// Does nothing if bookmark Index is not set; otherwise moves the caret there and plays the
		/// bookmark animation.
		/// </summary>
		public void GotoBookmark(int Index)
		{
			TBookmark mark = GetBookmarkObj(Index);
			if (mark != null)
			{
				CaretStrPos = mark.Position;
				AnimateCaret(this.FAnimation.BookmarkAnim);
			}
		}

		/// <summary>
		/// Returns the BmIndex of the first bookmark in list order lying on Line, or -1 when none
		/// does or the list is empty.
		/// </summary>
		public int BookmarkForLine(int Line)
		{
			int Idx = 0, Cnt = 0;
			Cnt = FBookmarks.Count - 1;
			if (Cnt >= Idx)
			{
				Cnt++;
				do
				{
					if (FBookmarks[Idx].Line == Line)
						return FBookmarks[Idx].BmIndex;
					Idx++;
				} while (Idx != Cnt);
			}
			return -1;
		}

		/// <summary>
		/// Records the current scroll position, the given caret point and its string position, then
		/// appends the marker to the end of FMarkers, which is the top of the stack.
		/// </summary>
		public TMarker CreateMarker(Borland.Vcl.TPoint cp)
		{
			TMarker m = new TMarker();
			m.FScrollPos = FLeftTopPos;
			m.FCaretPos = cp;
			m.FPos = CaretPosToStrPos(cp);
			FMarkers.Add(m);
			return m;
		}

		public void DropMarker(Borland.Vcl.TPoint Pos)
		{
            CreateMarker(Pos);
			this.Invalidate();
			AnimateCaret(this.FAnimation.MarkerAnim);
		}

		/// <summary>
		/// Pops the most recently pushed marker and jumps to it; returns false and does nothing
		/// when the stack is empty.
		/// </summary>
		public bool CollectMarker()
		{
			bool Result = FMarkers.Count > 0;
			if (Result)
			{
				GotoMarker(FMarkers.Last() as TMarker);
                FMarkers.Delete(FMarkers.Count - 1);
				this.Invalidate();
				AnimateCaret(this.FAnimation.MarkerAnim);
			}
			return Result;
		}

		/// <summary>
		/// Pushes the caret first, then jumps to the marker that was on top before the push (now
		/// second from the end) and removes it. With markers [A,B] and caret C, the stack becomes
		/// [A,B,C], the caret moves to B and the stack ends as [A,C]. The Count &gt; 0 check
		/// guarantees that index Count - 2 exists after the push.
		/// </summary>
		public bool SwapMarker()
		{
			bool Result = FMarkers.Count > 0;
			if (Result)
			{
                CreateMarker(CaretPos);
				GotoMarker(FMarkers[FMarkers.Count - 2] as TMarker);
                FMarkers.Delete(FMarkers.Count - 2);
				this.Invalidate();
				AnimateCaret(this.FAnimation.MarkerAnim);
			}
			return Result;
		}

		/// <summary>
		/// The animation point is the caret's column at the last pixel row of its line: the line
		/// top plus SingleLineHeight minus 1.
		/// </summary>
		public void AnimateCaret(TAnimationType AnimType)
		{
			TPoint pt = this.CaretToMouse(FCaretPos.X, FCaretPos.Y);
			pt.Y = pt.Y + this.SingleLineHeight(FCaretPos.Y)  - 1;
			FAnimation.Animate(pt, AnimType);
		}




		/// <summary>
		/// With a selection, the range matching the selection is looked up; otherwise the range at
		/// the caret position is used.
		/// </summary>
		public TUserRange CurrentUserRange()
		{
			TUserRange Result;
			if (this.SelLength > 0)
				Result = UserRanges.RangeAtSel(this.SelStart, this.SelLength);
			else
				Result = UserRanges.RangeAtPos(CaretStrPos);
			return Result;
		}

		/// <summary>
		/// Creates a user range over the current selection; returns null without adding anything
		/// when the selection is empty.
		/// </summary>
		public TUserRange CreateUserRange([System.Runtime.InteropServices.DefaultParameterValue(false)] bool ACollapsable, [System.Runtime.InteropServices.DefaultParameterValue("")] string AStyle, [System.Runtime.InteropServices.DefaultParameterValue(ixteLio.TLineBreakBound.lbNone)] ixteLio.TLineBreakBound ALineBreaks)
		{
			TUserRange Result;
			if (this.SelLength > 0)
                Result = UserRanges.AddRange(this.SelStart, this.SelStart + this.SelLength, ACollapsable, AStyle, ALineBreaks);
			else
				Result = null;
			return Result;
		}

        /// <summary>
        /// Has no effect until the window handle exists. Focuses the control, clears the search
        /// string and picks the starting position. FromPos -1 means the caret; any other value is
        /// clamped into 0..TextLength-1, and for empty text it ends up 0. Listeners are then told
        /// the search started.
        /// </summary>
        public void IncSearchStart([System.Runtime.InteropServices.DefaultParameterValue(-1)] int FromPos)
        {
            if(HandleAllocated())
            {
                if(!Focused())
                    Borland.Vcl.Units.Windows.SetFocus(base.Handle);
                FIncSearch = true;
                FIncSearchStr = "";

                if(FromPos == -1)
                    FIncSearchPos = CaretStrPos;
                else
                {
                    FIncSearchPos = FromPos;
                    if(FIncSearchPos >= TextLength)
                        FIncSearchPos = TextLength - 1;
                    if(FIncSearchPos < 0)
                        FIncSearchPos = 0;
                }
                if(FIncSearchChange != null)
                    FIncSearchChange(this, lorvoRo.TIncSearchState.isStart);
            }
        }

        /// <summary>
        /// Only an active search is stopped, so the isStop notification fires once even if this is
        /// called repeatedly.
        /// </summary>
        public void IncSearchStop()
        {
            if(FIncSearch)
            {
                FIncSearch = false;
                if(FIncSearchChange != null)
                    FIncSearchChange(this, lorvoRo.TIncSearchState.isStop);
            }
        }

        public void LogToLine(int LogLine, ref int Line, ref int SubLine)
        {
            if (LogLine < 0)
                LogLine = 0;
            Line = IterateVisibleLines(new TLineIterator(this.ScanLog), 0, ref LogLine, ref Units.lorvoRo.NULL, false, true);
            if (Line < Lines.Count && FLinesDesc[Line] != null)
                SubLine = (FLinesDesc[Line] as TLineInfo).LineCount + LogLine;
            else
                SubLine = 0;
        }

        /// <summary>
        /// The inverse of LogToLine. A SubLine at or beyond the line's LineCount counts as 0.
        /// CountLines then adds, into RemainingLog, the logical lines of the visible lines walked
        /// from Line - 1 with the direction flag set to false.
        /// </summary>
        public int LineToLog(int Line, int SubLine)
        {
            TLineInfo li = GetLineInfo(Line);
            int RemainingLog;
            if (SubLine < li.LineCount)
                RemainingLog = SubLine;
            else
                RemainingLog = 0;
            IterateVisibleLines(new TLineIterator(this.CountLines), Line - 1, ref RemainingLog, ref Units.lorvoRo.NULL, false, false);
            return RemainingLog;
        }



        /// <summary>
        /// Counts logical lines over all visible text lines. The scroll bar is adjusted only when
        /// the total differs from the stored FLineCount.
        /// </summary>
        public int CalcLineCount()
        {
            int Result = 0;
            IterateVisibleLines(new TLineIterator(CountLines), 0, ref Result, ref Units.lorvoRo.NULL, false, true);
            if(FLineCount != Result)
            {
                FLineCount = Result;
                AdjustScrollBar();
            }
            return Result;
        }


        /// <summary>
        /// Brings the caret into view. A hidden caret line is shown first, and CollapsedChanged
        /// runs if that changed anything. The caret point is then taken relative to the text area.
        /// </summary>
        public void ScrollCaret()
		{
			int x = 0, LogLine = 0;
			int yPos = 0;
			TPoint p = default;
			TextHeightState TextHeight = default;
			if (ShowLine(FCaretPos.Y))
                CollapsedChanged();
			p = CaretToMouse(FCaretPos.X, FCaretPos.Y);
			p.X = p.X - FMargine.Left;
			p.Y = p.Y - FMargine.Top;
			// Despite its name, yPos holds the usable text width, which is compared against the
			// caret's X below.
			yPos = base.ClientWidth - FMargine.Right - FMargine.Left;
			TextHeight.tHeight = base.ClientHeight - FMargine.Top - FMargine.Bottom;
			x = FLeftTopPos.X;
            // Horizontal scrolling applies only when lines are not wrapped, or are broken on the
            // right margin. It moves by whole default character widths. For p.X = -25 with a width
            // of 8, Floor(-3.125) = -4, so x moves 4 columns left.
            if (!FWordWrap || (FOptions & TSyntaxMemoOptions.soBreakOnRightMargin)  != 0)
			{
				if (p.X < 0)
					x += Borland.Vcl.Units.Math.Floor(p.X / (double)DefTextExt().cx);
				else if (p.X > yPos)
					x += Borland.Vcl.Units.Math.Ceil((p.X - yPos) / (double)DefTextExt().cx);
			} 
			// If the caret's whole line fits vertically, only a changed horizontal offset is
			// applied.
			if ((p.Y >= 0) && (p.Y + SingleLineHeight(FCaretPos.Y)  <= TextHeight.tHeight))
			{
				if (x != FLeftTopPos.X)
				{
					FLeftTopPos.X = x;
					UpdateEditor();
				}
			}
			else
			{
				// Otherwise the horizontal offset is set directly. A caret above the view becomes
				// the top logical line, and one below is handled by ScrollToBottom with the text
				// height.
				FLeftTopPos.X = x;
				LogLine = LineToLog(FCaretPos.Y, GetLineInfo(FCaretPos.Y).SubLineForPos(FCaretPos.X));
				if (p.Y < 0)
					ScrollPosY = LogLine;
				else
					ScrollToBottom(this, ref TextHeight);
			}
		}

        /// <summary>
        /// Finds the nearest visible line from Line, searching forward when Grow is true and
        /// backward otherwise. The result is clamped so it never moves opposite to that direction.
        /// </summary>
        public int SkipInvisible(int Line, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool Grow)
        {
            int Result = IterateVisibleLines(new TLineIterator(VisDetect), Line, ref Units.lorvoRo.NULL, ref Units.lorvoRo.NULL, true, Grow);
            if (Grow)
            {
                if (Result < Line)
                    Result = Line;
            }
            else if (Result > Line)
                Result = Line;
            return Result;
        }




        [System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TPoint CaretPos
		{
			get
			{
				Borland.Vcl.TPoint Result = FCaretPos;
				return Result;
			}
			set { SetCaretPos(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public int CaretStrPos
		{
			get
			{
				int Result = GetCaretStrPos();
				return Result;
			}
            [param: System.Runtime.InteropServices.In]
			set { SetCaretStrPos(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public int TopLine
		{
			get
			{
				int Result = GetTopLine();
				return Result;
			}
			set { SetTopLine(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public int ScrollPosY
		{
			get
			{
				// ScrollPosY is measured in logical lines, unlike TopLine.
				int Result = GetLogTopLine();
				return Result;
			}
			set { SetLogTopLine(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public int ScrollPosX
		{
			get
			{
				int Result = GetScrollPosX();
				return Result;
			}
			set { SetScrollPosX(value); }
		}

        /// <summary>
        /// Exposes the per-line layout info as an indexer named LineInfos, through GetLineInfo.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("LineInfos")]
		[System.ComponentModel.Browsable(false)]
		public TLineInfo this[int Line]
        {
            get
            {
                TLineInfo Result = GetLineInfo(Line);
                return Result;
            }
        }

		/// <summary>
		/// Getter of the indexed Bookmarks property: the position stored for bookmark Index, as
		/// returned by GetBookmark.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public int get_Bookmarks(int Index)
        {
            int Result = GetBookmark(Index);
            return Result;
         }

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Bookmarks(int Index, [System.Runtime.InteropServices.In]int Value)
		{
			SetBookmark(Index, Value);
		}

		[System.ComponentModel.Browsable(false)]
		public TCollapsedRanges Collapsed
		{
			get
			{
                TCollapsedRanges Result = FCollapsed;
				return Result;
			}
		}

        [System.ComponentModel.Browsable(false)]
		public ixteLio.TClientSyntAnalyzer SyntObj
		{
			get
            {
                ixteLio.TClientSyntAnalyzer Result = GetSyntObj();
                return Result;
            }
        }

		[System.ComponentModel.Browsable(false)]
		public TBookmarks BookmarkObj
		{
			get
			{
                TBookmarks Result = FBookmarks;
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool CanUndo
		{
			get
			{
				bool Result = GetCanUndo();
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool CanPaste
		{
			get
			{
				bool Result = GetCanPaste();
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool Modified
		{
			get
			{
				bool Result = GetModified();
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetModified(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public int SelLength
		{
			get
			{
				int Result = GetSelLength();
				return Result;
			}
            [param: System.Runtime.InteropServices.In]
			set { SetSelLength(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public int SelStart
		{
			get
			{
				int Result = GetSelStart();
				return Result;
			}
            [param: System.Runtime.InteropServices.In]
			set { SetSelStart(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public string SelText
		{
			get
			{
				string Result = GetSelText();
				return Result;
			}
            [param: System.Runtime.InteropServices.In]
            set { SetSelText(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TRect SelRect
		{
			get
			{
                // Returns the stored FBlock rectangle of the selection.
                Borland.Vcl.TRect Result = FBlock;
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int TextLength
        {
			get
			{
                int Result = GetTextLength();
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TSyntSelectionMode SelectMode
		{
			get
			{
				TSyntSelectionMode Result = FSelectMode;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetSelectMode(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string IncSearchStr
		{
			get
			{
				string Result = FIncSearchStr;
				return Result;
			}
            [param: System.Runtime.InteropServices.In]
            set { SetIncSearchStr(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public bool IncSearchBack
		{
			get
			{
				bool Result = FIncSearchBack;
				return Result;
			}
            [param: System.Runtime.InteropServices.In]
            set { SetIncSearchBack(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public bool IncSearchIgnoreCase
		{
			get
			{
				bool Result = FIncSearchIgnoreCase;
				return Result;
			}
            [param: System.Runtime.InteropServices.In]
            set { SetIncSearchIgnoreCase(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public TSyntMemoPrintOptions PrintOptions
		{
			get
			{
                TSyntMemoPrintOptions Result = FPrintOptions;
				return Result;
			}
			set { FPrintOptions = value; }
		}


        [System.ComponentModel.Browsable(false)]
        [TCaption]
        public string Text 
        { 
            [return: TCaption]
            get
            {
                string Result = base.Text;
                return Result;
			}
            [param: System.Runtime.InteropServices.In]
			[param: TCaption]
            set { base.Text = value; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public TFont get_Font()
        {
            TFont Result = base.Font;
            return Result;
        }

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public bool stored_Font() { bool Result = base.stored_Font() ; return Result; }

        [System.Runtime.CompilerServices.SpecialName]
        public TColor get_Color()
        {
            TColor Result = base.Color;
            return Result;
        }

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Color(TColor Value)
        {
            base.Color = Value;
        }

        public bool stored_Color() { bool Result = base.stored_Color() ; return Result; }

        [System.ComponentModel.Browsable(false)]
		public TCanvas Canvas
        {
			get
			{
                TCanvas Result = base.Canvas;
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public evriLin.TSyntMemoStrings Lines
		{
			get
			{
				 evriLin.TSyntMemoStrings Result = GetLines();
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetLines(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public ixteLio.TSyntAnalyzer SyntaxAnalyzer
		{
			get
			{
				ixteLio.TSyntAnalyzer Result = GetSyntRanges();
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetSyntRanges(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public ixteLio.TSyntTextSource TextSource
		{
			get
			{
				ixteLio.TSyntTextSource Result = FTextSource;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetTextSource(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public TTabList TabList
		{
			get
			{
				TTabList Result = FTabList;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetTabList(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public TNonPrinted NonPrinted
		{
			get
			{
				TNonPrinted Result = FNonPrinted;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetNonPrinted(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public TLineNumbers LineNumbers
		{
			get
			{
				TLineNumbers Result = FLineNumbers;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetLineNumbers(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public TGutter Gutter
		{
			get
			{
				TGutter Result = FGutter;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetGutter(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public THintProps HintProps
		{
			get
			{
				THintProps Result = FHintProps;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetHintProps(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public ecKeyMap.TSyntKeyMapping KeyMapping
		{
			get
			{
				ecKeyMap.TSyntKeyMapping Result = FKeyMapping;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetKeyMapping(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public TUserRanges UserRanges
		{
			get
			{
				TUserRanges Result = FUserRanges;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetUserRanges(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public ixteLio.TSyntStyles UserStyles
		{
			get
			{
				ixteLio.TSyntStyles Result = FUserStyles;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetUserStyles(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public TSyntAnimation Animation
		{
			get
			{
				TSyntAnimation Result = FAnimation;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetAnimation(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public bool ReplaceMode
		{
			get
			{
				bool Result = FReplaceMode;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetReplaceMode(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public int UndoLimit
		{
			get
			{
				int Result = FUndoLimit;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetUndoLimit(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public TTabMode TabMode
		{
			get
			{
				TTabMode Result = FTabMode;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetTabMode(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public bool ShowRightMargin
		{
			get
			{
				bool Result = FShowRightMargin;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetShowRightMargin(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TCursor Cursor
		{
			get
			{
				Borland.Vcl.TCursor Result = FCursor;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetCursor(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TColor RightMarginColor
		{
			get
			{
				Borland.Vcl.TColor Result = FRightMarginColor;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetRightMarginColor(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public int RightMargin
		{
			get
			{
				int Result = FRightMargin;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetRightMargin(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TScrollStyle ScrollBars
		{
			get
			{
				Borland.Vcl.TScrollStyle Result = FScrollBars;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetScrollBars(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public int TextMargin
		{
			get
			{
				int Result = FTextMargin;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetTextMargin(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public int BlockIndent
		{
			get
			{
				int Result = FBlockIndent;
				return Result;
			}
			// Assigned directly with no setter call, so changing it does not repaint.
			set { FBlockIndent = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public int CollapseLevel
		{
			get
			{
				int Result = FCollpseLevel;
				return Result;
			}
			// Stored in FCollpseLevel, with no setter call.
			set { FCollpseLevel = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TPen StaplePen
		{
			get
			{
				Borland.Vcl.TPen Result = FStaplePen;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetStaplePen(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public int StapleOffset
		{
			get
			{
				int Result = FStapleOffset;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetStapleOffset(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public bool WordWrap
		{
			get
			{
				bool Result = FWordWrap;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetWordWrap(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public int LineSpacing
		{
			get
			{
				int Result = FLineSpacing;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetLineSpacing(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public bool FlatScrollBars
		{
			get
			{
				bool Result = FFlatScrollBars;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetFlatScrollBars(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public TDefaultStyles DefaultStyles
		{
			get
			{
				TDefaultStyles Result = FDefaultStyles;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetDefaultStyles(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TColor CollapseBreakColor
		{
			get
			{
				Borland.Vcl.TColor Result = FCollapseBreakColor;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetCollapseBreakColor(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public TCollapseStyle CollapseStyle
		{
			get
			{
				TCollapseStyle Result = FCollapseStyle;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetCollapseStyle(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public TInTextImages InTextImages
		{
			get
			{
				TInTextImages Result = FInTextImages;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set { SetInTextImages(value); }
		}
	}
}
