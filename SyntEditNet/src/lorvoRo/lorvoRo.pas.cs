/*
 * Extends the syntax memo control with several groups of behaviour. It hit-tests tokens and
 * collapsed-text icons under the mouse, and keeps the per-line descriptors in FLinesDesc in step
 * with Lines while resetting their heights and states. It loads and saves files under option flags
 * for trailing blanks and undo, and manages bookmarks and a stack of position markers held in
 * FMarkers. It also starts and stops incremental search, converts between logical (wrapped,
 * visible) lines and line/sub-line pairs through IterateVisibleLines, and scrolls the view to the
 * caret. Most properties and single-handler events forward to getter, setter or backing fields.
 */
using System;

namespace lorvoRo
{
    using Borland.Vcl.Menus;
    using Borland.Delphi.System;
    using Borland.Vcl.Classes;
    using Borland.Vcl;
    using Borland.Vcl.Types;
    using Borland.Delphi;
    using Borland.Vcl.StdCtrls;
    using Borland.Vcl.Graphics;
    using Borland.Vcl.Controls;
    using Borland.Vcl.Forms;
    using ixteLio;
    using evriLin;
    using ecKeyMap;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    public partial class TCustomSyntaxMemo : Borland.Vcl.Controls.TCustomControl, ixteLio.IecTextClient, ixteLio.IecSyntClient
    {
        /// <summary>
        /// Returns -1 when the point lies outside the text area or no syntax analyzer is attached.
        /// Otherwise the mouse point becomes a caret position, then a character offset, and the
        /// analyzer's own TokenAtPos maps that offset to a token index.
        /// </summary>
        public int TokenAtPos(TPoint Pos)
        {
            if (Borland.Vcl.Types.Unit.PtInRect(TextArea(), Pos))
            {
                if (SyntObj != null)
                    return SyntObj.TokenAtPos(CaretPosToStrPos(MouseToCaret(Pos.X, Pos.Y)));
                else return -1;
            }
            else return -1;
        } 
        /// <summary>
        /// Returns false at once for the csLineSeparator collapse style. For other styles it lays
        /// out the line under Y with ProcessLine, passing the mode value 5 and the mouse point, and
        /// counts a hit when the returned point has a positive X.
        /// </summary>
        public bool IsOverCollapsedTextIcon(int X, int Y)
        {
            int vLine = 0;
            bool result = false;
            if (FCollapseStyle != TCollapseStyle.csLineSeparator)
            {
                // LineAtPos takes Y by reference, so the Y later passed to Point is the value
                // LineAtPos leaves behind, not necessarily the original mouse Y.
                vLine = LineAtPos(ref Y);
                // A row outside 0..Lines.Count-1, such as blank space below the last line, leaves
                // the result false without calling ProcessLine.
                if ((vLine >= 0) && (vLine < Lines.Count))
                {
                    if (ProcessLine(Canvas, GetLineInfo(vLine), vLine, 5, GetLineRect(vLine), 
                      Borland.Vcl.Types.Unit.Point(X, Y)).X > 0)
                            result = true;
                }
            }
            return result;
        } 

        /// <summary>
        /// Reset height information about lines
        /// </summary>
        /// <param name="DoClear">true - clear metrics info</param>
        /// <param name="FromLine"> initial line</param>
        /// <param name="ToLine"> last line</param>
        public void ResetLineHeights([DefaultParameterValue(false)] bool DoClear, [DefaultParameterValueAttribute(0)] int FromLine, [DefaultParameterValueAttribute(-1)] int ToLine)
        {
            // FLinesDesc must hold exactly one slot per line before it is indexed below. When the
            // counts differ it is resized and the logical line count is recomputed, so FLineCount
            // and the scroll bar follow the new size.
            if (Lines.Count != FLinesDesc.Count)
            {
                FLinesDesc.Count = Lines.Count;
                CalcLineCount();
            };
            {
                int stop = -1;
                // ToLine of -1, or any value past the last line, means "to the end". With 10
                // lines, ToLine = -1 gives stop = 9, while ToLine = 4 gives stop = 4.
                if (ToLine == -1 || ToLine >= Lines.Count)
                    stop = FLinesDesc.Count - 1;
                else stop = ToLine;
                var last = stop;
                int i = FromLine;
                // The do-while body always runs once, so this guard is what turns a range with
                // FromLine above stop into a no-op.
                if (last >= i)
                {
                    int limit = last + 1;
                    do
                    {
                        // Null slots have no descriptor; they are skipped and stay null, so only
                        // existing TLineInfo objects are flagged.
                        if (FLinesDesc[i] != null)
                        {
                            (FLinesDesc[i] as TLineInfo).FInvalid = true;
                            if (DoClear)
                                (FLinesDesc[i] as TLineInfo).Clear();
                        };
                        i = i + 1;
                    } while (i != limit);
                };
                // Cleared descriptors change the sub-line totals, so the logical line count is
                // recounted. Without DoClear the count is only recounted when the resize branch
                // above ran.
                if (DoClear)
                    CalcLineCount();
            };
        } 

        /// <summary>
        /// Resets line state for a given range
        /// </summary>
        /// <param name="FromLine">from line</param>
        /// <param name="ToLine">to line</param>
        public void ResetLineStates([DefaultParameterValueAttribute(0)] int FromLine, [DefaultParameterValueAttribute(-1)] int ToLine)
        {
            // Uses the same end-of-range rule as ResetLineHeights but never resizes FLinesDesc.
            // The i < FLinesDesc.Count test below covers a list shorter than Lines: with 10 lines,
            // 6 descriptors and ToLine = 8, stop is 8 and indices 6..8 are skipped.
            int stop = -1;
            if (ToLine == -1 || ToLine >= Lines.Count)
                stop = FLinesDesc.Count - 1;
            else stop = ToLine;
            var last = stop;
            int i = FromLine;
            if (last >= i)
            {
                int limit = last + 1;
                do
                {
                    // Only existing descriptors are set back to lsNormal; null slots stay null.
                    if (i < FLinesDesc.Count && FLinesDesc[i] != null)
                        (FLinesDesc[i] as TLineInfo).State = TLineState.lsNormal;
                    i = i + 1;
                } while (i != limit);
            };
        }

        /// <summary>
        /// Loads text into a Memo
        /// </summary>
        /// <param name="FileName">Name of file to load</param>
        public void LoadFromFile([In] string FileName)
        {
            // The finally block runs whether or not loading succeeds. Custom objects are cleared,
            // Modified is reset and the caret goes to (0,0) even after a failed load, and the
            // exception still propagates afterwards.
            try
            {
                Lines.LoadFromFile(FileName);
            }
            finally
            {
                ClearCustObject();
                Modified = false;
                CaretPos = Borland.Vcl.Types.Unit.Point(0, 0);
            };
        }

        /// <summary>
        /// Saves text to a file.
        /// </summary>
        /// <param name="FileName">Name of file to save text to.</param>
        public void SaveToFile([In] string FileName)
        {
            // Without soKeepTrailingBlanks, trailing blanks are stripped before writing, and
            // whether soUndoAfterSave is set is passed along to RemoveTrailingBlanks. When blanks
            // are kept and soUndoAfterSave is not set, the undo history is cleared here instead.
            if ((FOptions & TSyntaxMemoOptions.soKeepTrailingBlanks) == 0)
                RemoveTrailingBlanks(((FOptions & TSyntaxMemoOptions.soUndoAfterSave) != 0));
            else
            {
                if ((FOptions & TSyntaxMemoOptions.soUndoAfterSave) == 0)
                    ClearUndo();
            };
            // The file is written only after any trailing-blank removal, so the saved text is the
            // trimmed text.
            Lines.SaveToFile(FileName);
            // With soUndoAfterSave set, Modified keeps whatever value it had before the save.
            if ((FOptions & TSyntaxMemoOptions.soUndoAfterSave) == 0)
                Modified = false;
        }

        /// <summary>
        /// Clears bookmark list
        /// </summary>
        public void ClearBookmarks()
        {
            FBookmarks.Clear();
        }

        /// <summary>
        /// Toggles bookmark.
        /// </summary>
        /// <param name="Index">0..9 - bookmark index</param>
        public void ToggleBookmark(int Index)
        {
            // Handles three cases: no bookmark with this index, in which case one is set at the
            // caret offset; a bookmark on the caret's line, which is freed; and a bookmark on
            // another line, which is moved to the caret offset. The control is repainted in every
            // case.
            TBookmark bm;
            bm = GetBookmarkObj(Index);
            if (bm == null)
                SetBookmark(Index, CaretStrPos);
            else
            {
                if (CaretPos.Y == bm.Line)
                    bm.Free();
                else bm.Position = CaretStrPos;
            };
            this.Invalidate();
        } 

        /// <summary>
        /// Goes to bookmark
        /// </summary>
        /// <param name="Index">0..9 - bookmark index.</param>
        public void GotoBookmark(int Index)
        { TBookmark bm;
            // An index with no bookmark does nothing: the caret does not move and no animation
            // plays.
            bm = GetBookmarkObj(Index);
            if (bm != null)
            {
                // The caret is placed by character offset, so the bookmark's Position rather than
                // its Line decides where the caret lands.
                CaretStrPos = bm.Position;
                AnimateCaret(FAnimation.BookmarkAnim);
            }
        } 

        /// <summary>
        /// Returns bookmark index for a given line
        /// </summary>
        public int BookmarkForLine(int Line)
        {
            // Linear scan over the bookmark list. When several bookmarks share a line, the first
            // in list order wins. An empty list, or no match, returns -1.
            var last = FBookmarks.Count - 1;
            int i = 0;
            if (last >= i)
            {
                int limit = last + 1;
                do
                {
                    if (FBookmarks[i].Line == Line)
                        return FBookmarks[i].BmIndex;
                    i = i + 1;
                } while (i != limit);
            };
            return -1;
        } 

        /// <summary>
        /// Creates a syntax memo marker a given position
        /// </summary>
        /// <param name="cp">Caret position</param>
        /// <returns>Returns Syntax memo instance of TMarker.</returns>
        public TMarker CreateMarker(TPoint cp)
        { TMarker m;
            // A marker records the current scroll position, the given caret point and that point's
            // character offset. It is appended to FMarkers, whose last entry CollectMarker and
            // SwapMarker treat as the top of a stack.
            m = new TMarker();
            m.FScrollPos = FLeftTopPos;
            m.FCaretPos = cp;
            m.FPos = CaretPosToStrPos(cp);
            FMarkers.Add(m);
            return m;
        }

        /// <summary>
        /// Creates marker at a given position
        /// </summary>
        /// <param name="Pos">Logical position</param>
        public void DropMarker(TPoint Pos)
        {
            // Invalidate repaints so the new marker can be drawn. The animation uses the current
            // caret position (FCaretPos), not Pos, so it plays at the caret even when Pos points
            // elsewhere.
            CreateMarker(Pos);
            this.Invalidate();
            AnimateCaret(FAnimation.MarkerAnim);
        }

        /// <summary>
        /// Collects the last marker
        /// </summary>
        public bool CollectMarker()
        {
            // Pops the most recent marker. The caret is moved to it with GotoMarker before it is
            // deleted, because the marker is still read from the list at that point. Returns false
            // and does nothing when the list is empty.
            bool result = FMarkers.Count > 0;
            if (result)
            {
                GotoMarker(FMarkers.Last() as TMarker);
                FMarkers.Delete(FMarkers.Count - 1);
                this.Invalidate();
                AnimateCaret(FAnimation.MarkerAnim);
            };
            return result;
        } 

        /// <summary>
        /// Swaps between two last markers
        /// </summary>
        /// <returns>false if no markers</returns>
        public bool SwapMarker()
        {
            // Pushes the caret as a new marker, then jumps to the marker that was last before the
            // push and removes it. Markers [A,B] with caret at C become [A,B,C], the caret goes to
            // B, and the list ends as [A,C]. The Count > 0 check makes index Count-2 valid after
            // the push.
            bool result = FMarkers.Count > 0;
            if (result)
            {
                CreateMarker(CaretPos);
                GotoMarker(FMarkers[FMarkers.Count - 2] as TMarker);
                FMarkers.Delete(FMarkers.Count - 2);
                this.Invalidate();
                AnimateCaret(FAnimation.MarkerAnim);
            };
            return result;
        } 

        /// <summary>
        /// Animates caret for a given type animation
        /// </summary>
        /// <param name="AnimType">Animation type</param>
        public void AnimateCaret(TAnimationType AnimType)
        { TPoint cp;
            // The caret becomes a client-area point whose Y is then moved to the last pixel row of
            // the caret's line. A line top of 40 and a height of 16 give Y = 55.
            cp = CaretToMouse(FCaretPos.X, FCaretPos.Y);
            cp.Y = cp.Y + SingleLineHeight(FCaretPos.Y) - 1;
            FAnimation.Animate(cp, AnimType);
        }

        /// <summary>
        /// Returns user range at the curent position
        /// </summary>
        /// <returns>Returns user range instance or nil</returns>
        public TUserRange CurrentUserRange()
        {
            // With a selection, the lookup matches the range against the selection's start and
            // length. Otherwise it looks up the range at the caret's character offset.
            if (SelLength > 0)
                return UserRanges.RangeAtSel(SelStart, SelLength);
            else return UserRanges.RangeAtPos(CaretStrPos);
        }

        /// <summary>
        /// Creates user range at selection
        /// </summary>
        /// <returns>New user range or nil</returns>
        public TUserRange CreateUserRange([DefaultParameterValue(false)] bool ACollapsable, [DefaultParameterValue("")] string AStyle, [DefaultParameterValue(default(TLineBreakBound))] TLineBreakBound ALineBreaks)
        {
            // The range covers SelStart to SelStart + SelLength; a selection starting at 10 with
            // length 5 gives 10 and 15. An empty selection adds nothing and returns null.
            if (SelLength > 0)
                return UserRanges.AddRange(SelStart, SelStart + SelLength, ACollapsable, 
                  AStyle, ALineBreaks);
            else return null;
        } 

        /// <summary>
        /// Starts incremental search
        /// </summary>
        /// <param name="FromPos">Position where search start; if FromPos == -1 then from cursor</param>
        public void IncSearchStart([DefaultParameterValue(-1)] int FromPos)
        {
            // Does nothing, not even raising the start event, until the control has a window
            // handle. Focus is moved to the control when it does not already have it.
            if (HandleAllocated())
            {
                if (!this.Focused())
                    Borland.Vcl.Windows.Unit.SetFocus(Handle);
                FIncSearch = true;
                // Each start resets the search string to empty. The field is written directly,
                // bypassing SetIncSearchStr.
                FIncSearchStr = "";
                if (FromPos == -1)
                    FIncSearchPos = CaretStrPos;
                else
                {
                    FIncSearchPos = FromPos;
                    // An explicit FromPos is clamped into 0..TextLength-1. With 100 characters,
                    // 250 becomes 99 and -5 becomes 0. For empty text, TextLength-1 is -1, and the
                    // next check raises it to 0.
                    if (FIncSearchPos >= TextLength)
                        FIncSearchPos = TextLength - 1;
                    if (FIncSearchPos < 0)
                        FIncSearchPos = 0;
                };
                // Listeners receive isStart only after the search fields are set up, so they see
                // the new search position.
                if (FIncSearchChange != null)
                    FIncSearchChange(this, TIncSearchState.isStart);
            };
        } 

        /// <summary>
        /// Stops incremental search
        /// </summary>
        public void IncSearchStop()
        {
            // Only an active search raises isStop, so a second call, or a call with no active
            // search, raises no event.
            if (FIncSearch)
            {
                FIncSearch = false;
                if (FIncSearchChange != null)
                    FIncSearchChange(this, TIncSearchState.isStop);
            };
        }

        /// <summary>
        /// Converts logical line to a line and sub-line indexes
        /// </summary>
        /// <param name="LogLine">logical Line</param>
        /// <param name="Line">line index</param>
        /// <param name="SubLine">sub-line index</param>
        public void LogToLine(int LogLine, ref int Line, ref int SubLine)
        {
            if (LogLine < 0)
                LogLine = 0;
            Line = IterateVisibleLines(new TLineIterator(ScanLog), 0, ref LogLine, ref Unit.NULL, false, 
              true);
            // A line past the end, or one without a descriptor, reports SubLine 0.
            if (Line < Lines.Count && FLinesDesc[Line] != null)
                SubLine = (FLinesDesc[Line] as TLineInfo).LineCount + LogLine;
            else SubLine = 0;
        } 

        /// <summary>
        /// Converts line and sub-line indexes to a logical line
        /// </summary>
        /// <param name="Line">Line</param>
        /// <param name="SubLine">Sub-line</param>
        /// <returns>Logical-line</returns>
        public int LineToLog(int Line, int SubLine)
        {
            var lineInfo = GetLineInfo(Line);
            int startSubLine;
            if (SubLine < lineInfo.LineCount)
                startSubLine = SubLine;
            else startSubLine = 0;
            int logLine = startSubLine;
            // CountLines iterates from the previous line with the direction flag false, opposite
            // to the forward walks elsewhere. It adds the sub-lines of the visible lines before
            // Line onto the starting sub-line, giving the logical index.
            IterateVisibleLines(new TLineIterator(CountLines), Line - 1, ref logLine, ref Unit.NULL, false, false);
            return logLine;
        } 

        /// <summary>
        /// Recounts number of lines (by iterating of all lines)
        /// </summary>
        /// <returns>Recounted number of lines</returns>
        public int CalcLineCount()
        { int lineCount;
            lineCount = 0;
            IterateVisibleLines(new TLineIterator(CountLines), 0, ref lineCount, ref Unit.NULL, false, true);
            if (FLineCount != lineCount)
            {
                FLineCount = lineCount;
                AdjustScrollBar();
            };
            return lineCount;
        } 

        /// <summary>
        /// Scrolls screen to the caret.
        /// </summary>
        public void ScrollCaret()
        { int logLine; TPoint cp; int Left; int width; HeightHolder heightHolder;
            // When ShowLine returns true, CollapsedChanged runs before anything is measured, so
            // the caret coordinates below reflect the changed collapse state.
            if (ShowLine(FCaretPos.Y))
            {
                CollapsedChanged();
            };
            // The caret point is made relative to the text area by removing the margins, and width
            // and height are the text area's size. The view edges are then 0..width and
            // 0..tHeight.
            cp = CaretToMouse(FCaretPos.X, FCaretPos.Y);
            cp.X = cp.X - FMargine.Left;
            cp.Y = cp.Y - FMargine.Top;
            width = base.ClientWidth - FMargine.Right - FMargine.Left;
            heightHolder.tHeight = base.ClientHeight - FMargine.Top - FMargine.Bottom;
            Left = FLeftTopPos.X;
            // Horizontal scrolling happens only without word wrap, or with soBreakOnRightMargin.
            // The shift is in default-character widths: with a width of 8, cp.X = -20 gives
            // Floor(-2.5) = -3 columns, and a caret 10 pixels past the right edge gives Ceil(1.25)
            // = 2 columns.
            if (!FWordWrap || (FOptions & TSyntaxMemoOptions.soBreakOnRightMargin) != 0)
            {
                if (cp.X < 0)
                    Left = Left + Borland.Vcl.Math.Unit.Floor((double)cp.X / DefTextExt().cx);
                else if (cp.X > width)
                        Left = Left + Borland.Vcl.Math.Unit.Ceil((cp.X - (double)width) / DefTextExt().cx);
            };
            // When the caret's whole line fits vertically, only the horizontal position can
            // change, and UpdateEditor runs only if it actually changed.
            if (cp.Y >= 0 && cp.Y + SingleLineHeight(FCaretPos.Y) <= heightHolder.tHeight)
            {
                if (Left != FLeftTopPos.X)
                {
                    FLeftTopPos.X = Left;
                    UpdateEditor();
                }
            }
            else
            {
                FLeftTopPos.X = Left;
                // The target logical line is the caret line combined with the sub-line that holds
                // the caret's column.
                logLine = LineToLog(FCaretPos.Y, GetLineInfo(FCaretPos.Y).SubLineForPos(FCaretPos.X));
                // A caret above the view becomes the top line. A caret below the view is handled
                // by AdjustTopLineForHeight, which uses the text area height in heightHolder.
                if (cp.Y < 0)
                    ScrollPosY = logLine;
                else AdjustTopLineForHeight(this, ref heightHolder);
            }
        }

        /// <summary>
        /// Skips invisible lines.
        /// </summary>
        /// <param name="Line">given Line</param>
        /// <param name="Grow">shows way where visible line will be getting</param>
        /// <returns>visible line near to swiped Line</returns>
        public int SkipInvisible(int Line, [DefaultParameterValue(true)] bool Grow)
        {
            // VisDetect iteration starts at Line and moves in the direction Grow chooses. The
            // result is then clamped so it never moves against that direction: with Grow it is at
            // least Line, and without it at most Line.
            int result = IterateVisibleLines(new TLineIterator(VisDetect), Line, ref Unit.NULL, ref Unit.NULL, true, 
              Grow);
            if (Grow)
            {
                if (result < Line)
                    result = Line;
            }
            else
            {
                if (result > Line)
                    result = Line;
            };
            return result;
        }

        /// <summary>
        /// Caret as a (column, line) point; Y is the line index that bookmarks and ScrollCaret
        /// compare against. Assignments go through SetCaretPos.
        /// </summary>
        [BrowsableAttribute(false)]
        public TPoint CaretPos
        {
            get
            { 
                return FCaretPos;
            }
            set
            { 
                SetCaretPos(value);
            }
        }

        /// <summary>
        /// Caret as a character offset into the whole text, the form used by bookmarks, markers,
        /// user ranges and incremental search.
        /// </summary>
        [BrowsableAttribute(false)]
        public int CaretStrPos
        {
            get
            { 
                return GetCaretStrPos();
            }
            [param: In]
            set
            { 
                SetCaretStrPos(value);
            }
        }

        /// <summary>
        /// Top visible line as reported by GetTopLine, distinct from ScrollPosY, which works in
        /// logical lines.
        /// </summary>
        [BrowsableAttribute(false)]
        public int TopLine
        {
            get
            { 
                return GetTopLine();
            }
            set
            { 
                SetTopLine(value);
            }
        }

        /// <summary>
        /// Top position in logical lines, the units of LineToLog; ScrollCaret assigns it when the
        /// caret is above the view.
        /// </summary>
        [BrowsableAttribute(false)]
        public int ScrollPosY
        {
            get
            { 
                return GetLogTopLine();
            }
            set
            { 
                SetLogTopLine(value);
            }
        }

        [BrowsableAttribute(false)]
        public int ScrollPosX
        {
            get
            { 
                return GetScrollPosX();
            }
            set
            { 
                SetScrollPosX(value);
            }
        }

        /// <summary>
        /// Read-only indexer, published under the name LineInfos, that returns GetLineInfo for a
        /// line. It is the same accessor that hit-testing and LineToLog use.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("LineInfos")]
        [BrowsableAttribute(false)]
        public TLineInfo this[int Line]
        {
            get
            { 
                return GetLineInfo(Line);
            }
        }

        /// <summary>
        /// Indexed bookmark read, paired with set_Bookmarks, that reads through GetBookmark.
        /// </summary>
        public int get_Bookmarks(int Index)
        { 
            return GetBookmark(Index);
        }

        /// <summary>
        /// Writes through the same SetBookmark that ToggleBookmark calls. The value is a character
        /// offset, as CaretStrPos is.
        /// </summary>
        public void set_Bookmarks(int Index, [In] int Value)
        { 
            SetBookmark(Index, Value);
        }

        [BrowsableAttribute(false)]
        public TCollapsedRanges Collapsed
        {
            get
            { 
                return FCollapsed;
            }
        }

        /// <summary>
        /// Resolved through GetSyntObj on every read. Callers such as TokenAtPos must allow for
        /// null.
        /// </summary>
        [BrowsableAttribute(false)]
        public TClientSyntAnalyzer SyntObj
        {
            get
            { 
                return GetSyntObj();
            }
        }

        /// <summary>
        /// Exposes the FBookmarks list itself, the same list ClearBookmarks empties and
        /// BookmarkForLine scans.
        /// </summary>
        [BrowsableAttribute(false)]
        public TBookmarks BookmarkObj
        {
            get
            { 
                return FBookmarks;
            }
        }

        [BrowsableAttribute(false)]
        public bool CanUndo
        {
            get
            { 
                return GetCanUndo();
            }
        }

        [BrowsableAttribute(false)]
        public bool CanPaste
        {
            get
            { 
                return GetCanPaste();
            }
        }

        /// <summary>
        /// LoadFromFile always clears this flag; SaveToFile clears it only when soUndoAfterSave is
        /// not set.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool Modified
        {
            get
            { 
                return GetModified();
            }
            [param: In]
            set
            { 
                SetModified(value);
            }
        }

        /// <summary>
        /// A value above 0 means there is a selection; CurrentUserRange and CreateUserRange branch
        /// on this.
        /// </summary>
        [BrowsableAttribute(false)]
        public int SelLength
        {
            get
            { 
                return GetSelLength();
            }
            [param: In]
            set
            { 
                SetSelLength(value);
            }
        }

        /// <summary>
        /// Start offset of the selection, combined with SelLength to give range ends.
        /// </summary>
        [BrowsableAttribute(false)]
        public int SelStart
        {
            get
            { 
                return GetSelStart();
            }
            [param: In]
            set
            { 
                SetSelStart(value);
            }
        }

        [BrowsableAttribute(false)]
        public string SelText
        {
            get
            { 
                return GetSelText();
            }
            [param: In]
            set
            { 
                SetSelText(value);
            }
        }

        /// <summary>
        /// Returns the FBlock rectangle directly, with no getter logic.
        /// </summary>
        [BrowsableAttribute(false)]
        public TRect SelRect
        {
            get
            { 
                return FBlock;
            }
        }

        /// <summary>
        /// Used by IncSearchStart as the upper bound when clamping a start position.
        /// </summary>
        [BrowsableAttribute(false)]
        public int TextLength
        {
            get
            { 
                return GetTextLength();
            }
        }

        [BrowsableAttribute(false)]
        public TSyntSelectionMode SelectMode
        {
            get
            { 
                return FSelectMode;
            }
            [param: In]
            set
            { 
                SetSelectMode(value);
            }
        }

        /// <summary>
        /// Reads return the field; writes go through SetIncSearchStr, unlike the direct reset in
        /// IncSearchStart.
        /// </summary>
        [BrowsableAttribute(false)]
        public string IncSearchStr
        {
            get
            { 
                return FIncSearchStr;
            }
            [param: In]
            set
            { 
                SetIncSearchStr(value);
            }
        }

        [BrowsableAttribute(false)]
        public bool IncSearchBack
        {
            get
            { 
                return FIncSearchBack;
            }
            [param: In]
            set
            { 
                SetIncSearchBack(value);
            }
        }

        [BrowsableAttribute(false)]
        public bool IncSearchIgnoreCase
        {
            get
            { 
                return FIncSearchIgnoreCase;
            }
            [param: In]
            set
            { 
                SetIncSearchIgnoreCase(value);
            }
        }

        /// <summary>
        /// Stored and returned as is, with no setter side effects.
        /// </summary>
        [BrowsableAttribute(false)]
        public TSyntMemoPrintOptions PrintOptions
        {
            get
            { 
                return FPrintOptions;
            }
            set
            { 
                FPrintOptions = value;
            }
        }

        /// <summary>
        /// Forwards both ways to the inherited Text, carrying the TCaption attribute on the value.
        /// </summary>
        [BrowsableAttribute(false)]
        public string Text
        {
            [return: Borland.Vcl.Controls.TCaption()]
            get
            { 
                return base.Text;
            }
            [param: In]
            [param: Borland.Vcl.Controls.TCaption()]
            set
            { 
                base.Text = value;
            }
        }

        /// <summary>
        /// Font and Color are exposed through get_, set_ and stored_ methods that each delegate
        /// straight to the inherited member.
        /// </summary>
        public TFont get_Font()
        { 
            return base.Font;
        }

        public void set_Font(TFont Value)
        { 
            base.Font = Value;
        }

        public bool stored_Font()
        { 
            return base.stored_Font();
        }

        public TColor get_Color()
        { 
            return base.Color;
        }

        public void set_Color(TColor Value)
        { 
            base.Color = Value;
        }

        public bool stored_Color()
        { 
            return base.stored_Color();
        }

        /// <summary>
        /// Inherited canvas; IsOverCollapsedTextIcon passes it to ProcessLine for layout.
        /// </summary>
        [BrowsableAttribute(false)]
        public TCanvas Canvas
        {
            get
            { 
                return base.Canvas;
            }
        }

        /// <summary>
        /// Line storage read through GetLines and replaced through SetLines. FLinesDesc is kept at
        /// the same count by ResetLineHeights.
        /// </summary>
        [BrowsableAttribute(false)]
        public TSyntMemoStrings Lines
        {
            get
            { 
                return GetLines();
            }
            [param: In]
            set
            { 
                SetLines(value);
            }
        }

        /// <summary>
        /// Read through GetSyntRanges and written through SetSyntRanges. It is a separate property
        /// from SyntObj, which is read through GetSyntObj.
        /// </summary>
        [BrowsableAttribute(false)]
        public TSyntAnalyzer SyntaxAnalyzer
        {
            get
            { 
                return GetSyntRanges();
            }
            [param: In]
            set
            { 
                SetSyntRanges(value);
            }
        }

        [BrowsableAttribute(false)]
        public TSyntTextSource TextSource
        {
            get
            { 
                return FTextSource;
            }
            [param: In]
            set
            { 
                SetTextSource(value);
            }
        }

        [BrowsableAttribute(false)]
        public TTabList TabList
        {
            get
            { 
                return FTabList;
            }
            [param: In]
            set
            { 
                SetTabList(value);
            }
        }

        [BrowsableAttribute(false)]
        public TNonPrinted NonPrinted
        {
            get
            { 
                return FNonPrinted;
            }
            [param: In]
            set
            { 
                SetNonPrinted(value);
            }
        }

        [BrowsableAttribute(false)]
        public TLineNumbers LineNumbers
        {
            get
            { 
                return FLineNumbers;
            }
            [param: In]
            set
            { 
                SetLineNumbers(value);
            }
        }

        [BrowsableAttribute(false)]
        public TGutter Gutter
        {
            get
            { 
                return FGutter;
            }
            [param: In]
            set
            { 
                SetGutter(value);
            }
        }

        [BrowsableAttribute(false)]
        public THintProps HintProps
        {
            get
            { 
                return FHintProps;
            }
            [param: In]
            set
            { 
                SetHintProps(value);
            }
        }

        [BrowsableAttribute(false)]
        public TSyntKeyMapping KeyMapping
        {
            get
            { 
                return FKeyMapping;
            }
            [param: In]
            set
            { 
                SetKeyMapping(value);
            }
        }

        [BrowsableAttribute(false)]
        public TUserRanges UserRanges
        {
            get
            { 
                return FUserRanges;
            }
            [param: In]
            set
            { 
                SetUserRanges(value);
            }
        }

        [BrowsableAttribute(false)]
        public TSyntStyles UserStyles
        {
            get
            { 
                return FUserStyles;
            }
            [param: In]
            set
            { 
                SetUserStyles(value);
            }
        }

        [BrowsableAttribute(false)]
        public TSyntAnimation Animation
        {
            get
            { 
                return FAnimation;
            }
            [param: In]
            set
            { 
                SetAnimation(value);
            }
        }

        [BrowsableAttribute(false)]
        public bool ReplaceMode
        {
            get
            { 
                return FReplaceMode;
            }
            [param: In]
            set
            { 
                SetReplaceMode(value);
            }
        }

        [BrowsableAttribute(false)]
        public int UndoLimit
        {
            get
            { 
                return FUndoLimit;
            }
            [param: In]
            set
            { 
                SetUndoLimit(value);
            }
        }

        [BrowsableAttribute(false)]
        public TTabMode TabMode
        {
            get
            { 
                return FTabMode;
            }
            [param: In]
            set
            { 
                SetTabMode(value);
            }
        }

        [BrowsableAttribute(false)]
        public bool ShowRightMargin
        {
            get
            { 
                return FShowRightMargin;
            }
            [param: In]
            set
            { 
                SetShowRightMargin(value);
            }
        }

        [BrowsableAttribute(false)]
        public Borland.Vcl.Controls.TCursor Cursor
        {
            get
            { 
                return FCursor;
            }
            [param: In]
            set
            { 
                SetCursor(value);
            }
        }

        [BrowsableAttribute(false)]
        public TColor RightMarginColor
        {
            get
            { 
                return FRightMarginColor;
            }
            [param: In]
            set
            { 
                SetRightMarginColor(value);
            }
        }

        [BrowsableAttribute(false)]
        public int RightMargin
        {
            get
            { 
                return FRightMargin;
            }
            [param: In]
            set
            { 
                SetRightMargin(value);
            }
        }

        [BrowsableAttribute(false)]
        public Borland.Vcl.StdCtrls.TScrollStyle ScrollBars
        {
            get
            { 
                return FScrollBars;
            }
            [param: In]
            set
            { 
                SetScrollBars(value);
            }
        }

        [BrowsableAttribute(false)]
        public int TextMargin
        {
            get
            { 
                return FTextMargin;
            }
            [param: In]
            set
            { 
                SetTextMargin(value);
            }
        }

        /// <summary>
        /// Plain field with no setter logic.
        /// </summary>
        [BrowsableAttribute(false)]
        public int BlockIndent
        {
            get
            { 
                return FBlockIndent;
            }
            set
            { 
                FBlockIndent = value;
            }
        }

        /// <summary>
        /// Plain field stored in FCollpseLevel with no setter logic.
        /// </summary>
        [BrowsableAttribute(false)]
        public int CollapseLevel
        {
            get
            { 
                return FCollpseLevel;
            }
            set
            { 
                FCollpseLevel = value;
            }
        }

        [BrowsableAttribute(false)]
        public TPen StaplePen
        {
            get
            { 
                return FStaplePen;
            }
            [param: In]
            set
            { 
                SetStaplePen(value);
            }
        }

        [BrowsableAttribute(false)]
        public int StapleOffset
        {
            get
            { 
                return FStapleOffset;
            }
            [param: In]
            set
            { 
                SetStapleOffset(value);
            }
        }

        /// <summary>
        /// ScrollCaret reads the backing field to decide whether horizontal scrolling applies.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool WordWrap
        {
            get
            { 
                return FWordWrap;
            }
            [param: In]
            set
            { 
                SetWordWrap(value);
            }
        }

        [BrowsableAttribute(false)]
        public int LineSpacing
        {
            get
            { 
                return FLineSpacing;
            }
            [param: In]
            set
            { 
                SetLineSpacing(value);
            }
        }

        [BrowsableAttribute(false)]
        public bool FlatScrollBars
        {
            get
            { 
                return FFlatScrollBars;
            }
            [param: In]
            set
            { 
                SetFlatScrollBars(value);
            }
        }

        [BrowsableAttribute(false)]
        public TDefaultStyles DefaultStyles
        {
            get
            { 
                return FDefaultStyles;
            }
            [param: In]
            set
            { 
                SetDefaultStyles(value);
            }
        }

        [BrowsableAttribute(false)]
        public TColor CollapseBreakColor
        {
            get
            { 
                return FCollapseBreakColor;
            }
            [param: In]
            set
            { 
                SetCollapseBreakColor(value);
            }
        }

        /// <summary>
        /// csLineSeparator makes IsOverCollapsedTextIcon always return false.
        /// </summary>
        [BrowsableAttribute(false)]
        public TCollapseStyle CollapseStyle
        {
            get
            { 
                return FCollapseStyle;
            }
            [param: In]
            set
            { 
                SetCollapseStyle(value);
            }
        }

        [BrowsableAttribute(false)]
        public TInTextImages InTextImages
        {
            get
            { 
                return FInTextImages;
            }
            [param: In]
            set
            { 
                SetInTextImages(value);
            }
        }

        [BrowsableAttribute(false)]
        public Borland.Vcl.Controls.TImageList InTextImageList
        {
            get
            { 
                return FInTextImageList;
            }
            [param: In]
            set
            { 
                SetInTextImageList(value);
            }
        }

        [BrowsableAttribute(false)]
        public TLineStateDisplay LineStateDisplay
        {
            get
            { 
                return FLineStateDisplay;
            }
            [param: In]
            set
            { 
                SetLineStateDisplay(value);
            }
        }

        /// <summary>
        /// Plain field with no setter logic.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool DefaultPopup
        {
            get
            { 
                return FDefaultPopup;
            }
            set
            { 
                FDefaultPopup = value;
            }
        }

        [BrowsableAttribute(false)]
        public TSyntSyncEdit SyncEditing
        {
            get
            { 
                return FSyncEditing;
            }
            [param: In]
            set
            { 
                SetSyncEditing(value);
            }
        }

        /// <summary>
        /// Flag set whose soKeepTrailingBlanks, soUndoAfterSave and soBreakOnRightMargin bits drive
        /// SaveToFile and ScrollCaret.
        /// </summary>
        [BrowsableAttribute(false)]
        public TSyntaxMemoOptions Options
        {
            get
            { 
                return FOptions;
            }
            [param: In]
            set
            { 
                SetOptions(value);
            }
        }

        [BrowsableAttribute(false)]
        public Borland.Vcl.Forms.TBorderStyle BorderStyle
        {
            get
            { 
                return FBorderStyle;
            }
            [param: In]
            set
            { 
                SetBorderStyle(value);
            }
        }

        [BrowsableAttribute(false)]
        public TEditCharCase CharCase
        {
            get
            { 
                return FCharCase;
            }
            [param: In]
            set
            { 
                SetCharCase(value);
            }
        }

        [BrowsableAttribute(false)]
        public bool ReadOnly
        {
            get
            { 
                return FReadOnly;
            }
            [param: In]
            set
            { 
                SetReadOnly(value);
            }
        }

        /// <summary>
        /// Event accessors lock the instance through Synchronized, and each event holds a single
        /// handler in its backing field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnCaretPosChanged()
        { 
            return FOnCaretPosChanged;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCaretPosChanged(TNotifyEvent Value)
        { 
            FOnCaretPosChanged = Value;
        }

        /// <summary>
        /// Adding replaces any handler already stored rather than combining them. Removing clears
        /// the field only when the given delegate is the one stored, so removing any other delegate
        /// does nothing.
        /// </summary>
        [BrowsableAttribute(false)]
        public event TNotifyEvent OnCaretPosChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnCaretPosChanged(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            { 
                if (get_OnCaretPosChanged() == (object)value)
                    set_OnCaretPosChanged(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TGetGutterImageEvent get_OnGetGutterImage()
        { 
            return FOnGetGutterImage;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetGutterImage(TGetGutterImageEvent Value)
        { 
            FOnGetGutterImage = Value;
        }

        /// <summary>
        /// Single-handler event; adding replaces the stored handler and removing clears only a
        /// matching one.
        /// </summary>
        [BrowsableAttribute(false)]
        public event TGetGutterImageEvent OnGetGutterImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnGetGutterImage(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            { 
                if (get_OnGetGutterImage() == (object)value)
                    set_OnGetGutterImage(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TGetLineHighlightEvent get_OnLineHighLight()
        { 
            return FOnLineHighLight;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnLineHighLight(TGetLineHighlightEvent Value)
        { 
            FOnLineHighLight = Value;
        }

        /// <summary>
        /// Single-handler event with the same replace-on-add and match-on-remove rules.
        /// </summary>
        [BrowsableAttribute(false)]
        public event TGetLineHighlightEvent OnLineHighLight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnLineHighLight(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            { 
                if (get_OnLineHighLight() == (object)value)
                    set_OnLineHighLight(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TGutterClickEvent get_OnGutterClick()
        { 
            return FOnGutterClick;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGutterClick(TGutterClickEvent Value)
        { 
            FOnGutterClick = Value;
        }

        /// <summary>
        /// Single-handler event with the same replace-on-add and match-on-remove rules.
        /// </summary>
        [BrowsableAttribute(false)]
        public event TGutterClickEvent OnGutterClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnGutterClick(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            { 
                if (get_OnGutterClick() == (object)value)
                    set_OnGutterClick(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TGetTokenHintEvent get_OnGetTokenHint()
        { 
            return FOnGetTokenHint;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetTokenHint(TGetTokenHintEvent Value)
        { 
            FOnGetTokenHint = Value;
        }

        /// <summary>
        /// Single-handler event with the same replace-on-add and match-on-remove rules.
        /// </summary>
        [BrowsableAttribute(false)]
        public event TGetTokenHintEvent OnGetTokenHint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnGetTokenHint(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            { 
                if (get_OnGetTokenHint() == (object)value)
                    set_OnGetTokenHint(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TAfterInsertChar get_OnInsertChar()
        { 
            return FOnInsertChar;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnInsertChar(TAfterInsertChar Value)
        { 
            FOnInsertChar = Value;
        }

        /// <summary>
        /// Single-handler event with the same replace-on-add and match-on-remove rules.
        /// </summary>
        [BrowsableAttribute(false)]
        public event TAfterInsertChar OnInsertChar
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnInsertChar(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            { 
                if (get_OnInsertChar() == (object)value)
                    set_OnInsertChar(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        { 
            return FOnChange;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        { 
            FOnChange = Value;
        }

        /// <summary>
        /// Single-handler change event; adding a second handler replaces the first.
        /// </summary>
        [BrowsableAttribute(false)]
        public event TNotifyEvent OnChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnChange(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            { 
                if (get_OnChange() == (object)value)
                    set_OnChange(null);
            }
        }
    }
}
