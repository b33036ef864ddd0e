/*
 * Holds the editing operations of the memo control: replacing and inserting text, expanding tabs,
 * undo and redo, clipboard transfer, selection, converting between caret, mouse and tab-expanded
 * columns, collapsing ranges, word lookup, indentation, and gathering styles for painting. Most
 * edits run inside BeginUpdate/EndUpdate, so redrawing waits until the outermost batch ends, and
 * UpdateEditor only redraws when FUpdateCount is zero. Text changes go through IntInsertText or
 * IntDeleteText paired with AddUndo. Undo and Redo walk Lines.UndoList, using Lines.RedoCount as
 * the boundary between done and undone records and GroupIndex to replay several records together.
 * Positions appear either as flat string offsets or as caret points (X column, Y line) converted
 * by Lines, and collapse changes end with CollapsedChanged plus a caret move through SkipHidden.
 */
using System;
using Borland.Delphi.System;
using Borland.Vcl.Types;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;

namespace lorvoRo
{
    public partial class TCustomSyntaxMemo : TCustomControl, ixteLio.IecTextClient, ixteLio.IecSyntClient
    {
        /// <summary>
        /// Replaces Count characters at the zero-based offset Pos with RepStr as one undo record.
        /// It returns false and changes nothing when CanDeleteText refuses the span.
        /// </summary>
        public bool ReplaceText(int Pos, int Count, string RepStr)
        {
            bool result = CanDeleteText(Pos, Count);
            if (result)
            {
                BeginUpdate();
                try 
                {
                    // SyncInsDelOper sees the edit first, with the deletion passed as a negative
                    // count, and may adjust Pos by ref. When it returns true, the edit is treated
                    // as handled and nothing below runs.
                    if (!SyncInsDelOper(ref Pos, -Count, RepStr))
                    {
                        // The removed text is read before the deletion because the undo record
                        // needs it. SubString gets Pos + 1, the same shift WordAtPos uses.
                        string delStr = Lines.SubString(Pos + 1, Count);
                        IntDeleteText(Pos, Count);
                        IntInsertText(Pos, RepStr);
                        // A single toInsert record carries both the new and the removed text, so
                        // one undo step restores the replaced span.
                        AddUndo(TTextOperation.toInsert, RepStr, delStr, Pos, true);
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
            return result;
        }

        /// <summary>
        /// Writes each line of Block at column CarPos.X, one row per line, starting at row
        /// CarPos.Y, for pasting column blocks. It returns the offset just past the last inserted
        /// piece.
        /// </summary>
        public int InsertTextBlock(TStrings Block, TPoint CarPos)
        {
            BeginUpdate();
            int pos = 0;
            try
            {
                for (int i = 0; i < Block.Count; i++)
                {
                    string s = Block.get_Strings(i);
                    // Rows past the end of the text are appended at the text's end, padded with
                    // CarPos.X spaces, because no existing line exists to pad.
                    if (CarPos.Y >= Lines.Count)
                    {
                        s = Borland.Delphi.System.Unit.StringOfChar(' ', CarPos.X) + s;
                        // When Lines.IsNullEnd() is true, the piece is wrapped in CR LF on both
                        // sides before it is appended.
                        if (Lines.IsNullEnd()) s = "\r\n" + s + "\r\n";
                        pos = Lines.TextLength();
                    }
                    else
                    {
                        // Only the gap between the line's length and the target column is padded.
                        // For example, a line of length 3 with CarPos.X = 6 gets three spaces
                        // before the block text.
                        s = Borland.Delphi.System.Unit.StringOfChar(' ', CarPos.X - LineLength(CarPos.Y)) + s;
                        pos = CaretPosToStrPos(CarPos);
                    }
                    // A piece that CanInsertText refuses is skipped, but the row still advances,
                    // so later lines keep their rows.
                    if (CanInsertText(pos))
                    {
                        IntInsertText(pos, s);
                        AddUndo(TTextOperation.toInsert, s, "", pos, true);
                        // pos moves past the inserted text so that, after the loop, it marks the
                        // end of the block. PasteFromClipboard uses this value to bound tab
                        // conversion.
                        pos = pos + (s?.Length ?? 0);
                    }
                    CarPos.Y = CarPos.Y + 1;
                }
            }
            finally
            {
                EndUpdate();
            }
            return pos;
        }

        /// <summary>
        /// Repaints, adjusts the scroll bar and moves the caret only when no update batch is open.
        /// While BeginUpdate calls are pending, it does nothing.
        /// </summary>
        public void UpdateEditor()
        {
            if (FUpdateCount == 0)
            {
                Invalidate();
                AdjustScrollBar();
                UpdateCaretPos();
            }
        }

        /// <summary>
        /// Replaces each tab between AStart and AEnd with spaces up to the next tab stop. AEnd =
        /// -1, or any value beyond the text, means the end of the text.
        /// </summary>
        public void ConvertTabs(int AStart, int AEnd)
        {
            BeginUpdate();
            try
            {
                if (AEnd == -1 || AEnd > Lines.TextLength()) AEnd = Lines.TextLength();
                // The loop walks backwards because each replacement changes the text length, and
                // positions not yet visited must not shift.
                for (int p = AEnd; p >= AStart; p--)
                {
                    // The character test uses p, while ReplaceText gets p - 1, so p counts from
                    // one here and the range bounds passed in follow that shift.
                    if (Lines[p] == '\t')
                    {
                        // The tab's display column comes from StrPosToCaretPos followed by
                        // LinesPosToLog. Its width is the distance to the next stop; for example,
                        // if NextTab(5) returns 8, the tab becomes 3 spaces.
                        int x = LinesPosToLog(StrPosToCaretPos(p - 1)).X;
                        x = TabList.NextTab(x) - x;
                        // Each tab goes through ReplaceText, so every tab gets its own undo
                        // record.
                        ReplaceText(p - 1, 1, Borland.Delphi.System.Unit.StringOfChar(' ', x));
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Moves a caret point off hidden text. The line comes from SkipInvisible and is clamped to
        /// the text. A column past the start of collapsed text either moves below the collapsed
        /// range (Grow) or to that start. The point then steps right (Grow) or left across
        /// characters drawn with the hidden style.
        /// </summary>
        public TPoint SkipHidden(int X, int Line, bool Grow)
        {
            TPoint res = new TPoint();
            res.Y = SkipInvisible(Line, Grow);
            // The upper clamp runs first and the lower clamp second, so with no lines the result
            // row is 0.
            if (res.Y >= Lines.Count) res.Y = Lines.Count - 1;
            if (res.Y < 0) res.Y = 0;
            res.X = X;
            int colPos = 0;
            if (CollapseStyle != default(TCollapseStyle) &&
                !string.IsNullOrEmpty(GetColRangeTextAtPos(res.Y, ref colPos)))
            {
                // colPos is turned from a text offset into a column of the line by subtracting the
                // line's start index and adding one. For example, start index 100 and offset 104
                // give 5.
                colPos = colPos - Lines.LineIndex(res.Y) + 1;
                if (colPos < res.X)
                {
                    if (Grow)
                    {
                        res.X = 0;
                        TCollapsedRange c = FCollapsed.GetCollapsed(res.Y);
                        if (c != null) res.Y = c.Line + c.LineCount;
                    }
                    else res.X = colPos;
                }
            }
            int len = Lines.LineLength(res.Y);
            // The hidden-style scan runs only when X lies inside the line and is not column 0.
            if (X < len && X != 0)
            {
                int pos = CaretPosToStrPos(res);
                if (Grow)
                {
                    // Each step calls SetCanvasAtPos, which sets FHiddenStyle for that position.
                    // The walk right stops at the first character without the hidden style, after
                    // at most len - X + 1 steps.
                    for (int n = len - res.X + 1; n > 0; n--)
                    {
                        SetCanvasAtPos(Canvas, pos);
                        if (!FHiddenStyle) break;
                        pos++;
                        res.X = res.X + 1;
                    }
                }
                else
                {
                    // Mirror of the Grow walk, stepping left at most X + 1 times.
                    for (int n = res.X; n >= 0; n--)
                    {
                        SetCanvasAtPos(Canvas, pos);
                        if (!FHiddenStyle) break;
                        pos--;
                        res.X = res.X - 1;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Opens a possibly nested undo group. The group index is one more than the group of the
        /// last undoable record, at index Count - RedoCount - 1, or 0 when nothing is undoable. For
        /// example, 5 records with 2 redoable use record 2's group plus one.
        /// </summary>
        public void BeginUndoGroup()
        {
            FGroupUndoCount++;
            evriLin.TSyntMemoStrings sl = Lines;
            if (sl.UndoList.Count - sl.RedoCount > 0)
                FGroupIndex = (sl.UndoList.get_Items(sl.UndoList.Count - sl.RedoCount - 1) as TUndoRec).GroupIndex + 1;
            else
                FGroupIndex = 0;
        }

        public void EndUndoGroup()
        {
            // Only when the count reaches zero or below is it pinned at 0 and FGroupIndex set to
            // -1, so extra calls cannot drive it negative.
            FGroupUndoCount--;
            if (FGroupUndoCount <= 0)
            {
                FGroupUndoCount = 0;
                FGroupIndex = -1;
            }
        }

        /// <summary>
        /// Undoes records until none remain undoable, soGroupUndo is off, or the next record has a
        /// different GroupIndex. With the option off, each call undoes exactly one record.
        /// </summary>
        public void Undo()
        {
            if (CanUndo)
            {
                BeginUpdate();
                try 
                {
                    evriLin.TSyntMemoStrings sl = Lines;
                    int groupIdx, pos;
                    do
                    {
                        // The group is read before SingleUndo, because SingleUndo moves the
                        // boundary that selects the next record.
                        groupIdx = (sl.UndoList.get_Items(sl.UndoList.Count - sl.RedoCount - 1) as TUndoRec).GroupIndex;
                        pos = SingleUndo();
                    } while (!(sl.UndoList.Count - sl.RedoCount <= 0 ||
                        ((FOptions & TSyntaxMemoOptions.soGroupUndo) == 0 || 
                        (sl.UndoList.get_Items(sl.UndoList.Count - sl.RedoCount - 1) as TUndoRec).GroupIndex != groupIdx)));
                    // The caret goes to the position returned by the last SingleUndo of the group.
                    CaretStrPos = pos;
                }
                finally
                {
                    EndUpdate();	
                }
            }
        }

        /// <summary>
        /// Mirror of Undo. The first redoable record sits at index UndoList.Count - RedoCount, and
        /// grouping follows soGroupRedo.
        /// </summary>
        public void Redo()
        {
            if (CanRedo())
            {
                // FSkipUndo stays true for the whole replay and is cleared in the finally block
                // even if SingleRedo throws.
                FSkipUndo = true;
                BeginUpdate();
                try 
                {
                    evriLin.TSyntMemoStrings sl = Lines;
                    int groupIdx, pos;
                    do
                    {
                        groupIdx = (sl.UndoList.get_Items(sl.UndoList.Count - sl.RedoCount) as TUndoRec).GroupIndex;
                        pos = SingleRedo();
                    } while (!(Lines.RedoCount <= 0 ||
                        ((FOptions & TSyntaxMemoOptions.soGroupRedo) == 0 ||
                        (sl.UndoList.get_Items(sl.UndoList.Count - sl.RedoCount) as TUndoRec).GroupIndex != groupIdx)));
                    CaretStrPos = pos;
                }
                finally
                {
                    FSkipUndo = false;
                    EndUpdate();	
                }
            }
        }

        public void ClearUndo()
        {
            // Resetting RedoCount together with the list keeps the Count - RedoCount boundary
            // arithmetic valid on an empty list.
            Lines.UndoList.Clear();
            Lines.RedoCount = 0;
        }

        public bool CanRedo() => Lines.RedoCount > 0;

        /// <summary>
        /// Empties the text, collapsed ranges, markers, bookmarks, user ranges and undo history,
        /// then puts the caret at the origin, all in one update batch.
        /// </summary>
        public void Clear()
        {
            BeginUpdate();
            try
            {
                Lines.Clear();
                ClearCustObject();
                CaretPos = Borland.Vcl.Types.Unit.Point(0, 0);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Deletes the selected text. In column mode it deletes each row's slice of the block;
        /// otherwise it deletes FSelLength characters from FSelStart. The selection is reset
        /// afterwards.
        /// </summary>
        public void ClearSelection()
        {
            if (CanClearSelection())
            {
                BeginUpdate();
                try
                {
                    if (SelectMode == TSyntSelectionMode.msColumn)
                    {
                        // Rows are handled from bottom to top. Block columns are logical, so each
                        // row converts them through LogToLinesPos, because tabs make string
                        // columns differ.
                        for (int y = FBlock.Bottom; y >= FBlock.Top; y--)
                        {
                            int left = LogToLinesPos(Borland.Vcl.Types.Unit.Point(FBlock.Left, y)).X;
                            int right = LogToLinesPos(Borland.Vcl.Types.Unit.Point(FBlock.Right, y)).X;
                            int len = LineLength(y);
                            // Rows shorter than the block's left edge are skipped, and the right
                            // edge is clipped to the line. For example, a line of length 8 with a
                            // block from 5 to 12 loses 3 characters.
                            if (len > left)
                            {
                                // DeleteText takes only a count, so the caret field is placed at
                                // the slice start first.
                                FCaretPos = Borland.Vcl.Types.Unit.Point(left, y);
                                DeleteText(Borland.Vcl.Math.Unit.Min(len, right) - left);
                            }
                        }
                    }
                    else
                    {
                        FCaretPos = StrPosToCaretPos(FSelStart);
                        DeleteText(FSelLength);
                    }
                    ResetSelection();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Empties the selection by zeroing its length and the column block. FSelStart is left as
        /// it was.
        /// </summary>
        public void ResetSelection()
        {
            FSelLength = 0;
            Borland.Vcl.Windows.Unit.SetRectEmpty(out FBlock);
        }

        /// <summary>
        /// Does nothing without a selection. Otherwise it exports the selection to the clipboard as
        /// RTF when soCopyAsRTF is set, or as plain text otherwise. The exporter is freed in
        /// finally.
        /// </summary>
        public void CopyToClipboard()
        {
            if (HaveSelection())
            {
                prileTor.TPlainTextSyntExport export;
                if ((FOptions & TSyntaxMemoOptions.soCopyAsRTF) != 0)
                {
                    export = new prileTor.TRTFSyntExport(null);
                }
                else
                {
                    export = new prileTor.TPlainTextSyntExport(null);
                }
                try
                {
                    export.SyntMemo = this;
                    export.ExportSelection();
                    export.SaveToClipboard();
                }
                finally
                {
                    export.Free();
                }
            }
        }

        /// <summary>
        /// The clearing step goes through ClearSelection's own CanClearSelection check, so the copy
        /// can happen even when the removal does not.
        /// </summary>
        public void CutToClipboard()
        {
            CopyToClipboard();
            ClearSelection();
        }

        public void PasteFromClipboard()
        {
            BeginUpdate();
            try
            {
                string text = evriLin.Unit.GetClipboardText();
                // This return still runs EndUpdate through the outer finally block.
                if (string.IsNullOrEmpty(text) || FReadOnly)
                {
                    return;
                }
                // The caret offset is saved before inserting, to bound the later tab conversion.
                int pos = CaretStrPos;
                // Any block type other than 2 is inserted as stream text at the caret. Type 2 goes
                // through the line-by-line block path.
                if (evriLin.Unit.GetClipboardBlockType() != 2)
                {
                    InsertText(text);
                    if (TabMode != TTabMode.tmTabChar)
                    {
                        // Tabs in the pasted text are expanded unless TabMode is tmTabChar. The
                        // bounds use ConvertTabs' one-based positions.
                        ConvertTabs(pos + 1, pos + text.Length);
                    }
                }
                else
                {
                    TStringList lst = new TStringList();
                    lst.Text = text;
                    try
                    {
                        if (HaveSelection() && (FOptions & TSyntaxMemoOptions.soOverwriteBlocks) != 0)
                        {
                            ClearSelection();
                        }
                        // The new caret is computed before insertion, from the current block width
                        // and the pasted line count. If ClearSelection ran just above, FBlock is
                        // empty and the width adds nothing.
                        TPoint newCaret = Borland.Vcl.Types.Unit.Point(CaretPos.X + (FBlock.Right - FBlock.Left),
                            CaretPos.Y + lst.Count - 1);
                        int blockEnd = InsertTextBlock(lst, CaretPos);
                        CaretPos = newCaret;
                        if (TabMode != TTabMode.tmTabChar)
                        {
                            // blockEnd is the end of the inserted block; the tab conversion covers
                            // from the paste start up to that end.
                            ConvertTabs(pos + 1, blockEnd + 1);
                        }
                    }
                    finally
                    {
                        lst.Free();
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public void SelectAll() => IntSetSelection(0, Lines.TextLength());

        /// <summary>
        /// Column mode needs a positive width and at least one row. Stream mode needs a positive
        /// length.
        /// </summary>
        public bool HaveSelection()
        {
            if (SelectMode == TSyntSelectionMode.msColumn)
            {
                return FBlock.Left < FBlock.Right && FBlock.Top <= FBlock.Bottom;
            }
            else return FSelLength > 0;
        }

        /// <summary>
        /// When a non-empty selection starts away from the caret, the caret moves to its end and
        /// FDragPos anchors its start before the selection is stored.
        /// </summary>
        public void SetSelection(int sStart, int sLength)
        {
            if (sLength != 0 && CaretStrPos != sStart)
            {
                CaretStrPos = sStart + sLength;
                FDragPos = sStart;
            }
            IntSetSelection(sStart, sLength);
        }

        /// <summary>
        /// Converts a pixel point to a caret point. Points above the first line give (0, 0), points
        /// below the last line give the end of the text, and otherwise ProcessLine is called with 3
        /// and returns the column as X.
        /// </summary>
        public TPoint MouseToCaret(int X, int Y)
        {
            TPoint res = new TPoint();
            // LineAtPos also rewrites Y to the offset inside the found line, and that adjusted Y
            // is what ProcessLine receives.
            res.Y = LineAtPos(ref Y);
            if (res.Y < 0)
                res = Borland.Vcl.Types.Unit.Point(0, 0);
            else if (res.Y > (Lines.Count - 1))
                res = StrPosToCaretPos(Lines.TextLength());
            else
                res.X = ProcessLine(Canvas, GetLineInfo(res.Y), res.Y, 
                    3, GetLineRect(res.Y), 
                    Borland.Vcl.Types.Unit.Point(X, Y)).X;
            return res;
        }

        /// <summary>
        /// Converts a caret point to pixels. LineBound supplies the line's top, and ProcessLine
        /// called with 4 gives the offset inside the line.
        /// </summary>
        public TPoint CaretToMouse(int cX, int cY)
        {
            TPoint res = new TPoint(), tmp;
            int bottom = default;
            LineBound(cY, ref res.Y, ref bottom);
            tmp = ProcessLine(Canvas, GetLineInfo(cY), cY, 
                4, GetLineRect(cY),
                Borland.Vcl.Types.Unit.Point(cX, 0));
            res.X = tmp.X;
            // A zero X result is replaced by the left margin.
            if (res.X == 0) res.X = FMargine.Left;
            res.Y = res.Y + tmp.Y;
            return res;
        }

        public int CaretPosToStrPos(TPoint p) => Lines.CaretToStr(p);

        public TPoint StrPosToCaretPos(int p) => Lines.StrToCaret(p);

        /// <summary>
        /// Converts a string column to a tab-expanded display column. For example, "\tab" with X =
        /// 2 and NextTab(0) = 4 gives 5. Columns past the line end add one each, and rows outside
        /// the text are returned unchanged.
        /// </summary>
        public TPoint LinesPosToLog(TPoint Pos)
        {
            TPoint res = Pos;
            if (Pos.Y >= 0 && Pos.Y < Lines.Count)
            {
                string str = Lines.get_Strings(Pos.Y);
                int len = str?.Length ?? 0;
                res.X = 0;
                for (int i = 1, last = Borland.Vcl.Math.Unit.Min(Pos.X, len); i <= last; i++)
                {
                    if (str[i-1] == '\t')
                        res.X = TabList.NextTab(res.X);
                    else
                        res.X++;
                }
                if (Pos.X > len) res.X = res.X + (Pos.X - len);
            }
            return res;
        }

        /// <summary>
        /// Inverse of LinesPosToLog: it returns the first character whose end column exceeds Pos.X,
        /// so a column inside a tab maps to the tab. For example, "\tab" with NextTab(0) = 4 and
        /// Pos.X = 2 gives 0.
        /// </summary>
        public TPoint LogToLinesPos(TPoint Pos)
        {
            TPoint res = Pos;
            if (Pos.Y >= 0 && Pos.Y < Lines.Count)
            {
                string str = Lines.get_Strings(Pos.Y);
                res.X = 0;
                int col = 0;
                while (res.X < (str?.Length ?? 0))
                {
                    if (str[res.X] != '\t')
                        col++;
                    else
                        col = TabList.NextTab(col);
                    if (col > Pos.X) return res;
                    res.X++;
                }
                // When the column lies past the line's end, the remaining columns are added one
                // for one.
                res.X = res.X + (Pos.X - col);
            }
            return res;
        }

        /// <summary>
        /// Returns info[0] of the line's info, or 0 when there are no lines or the control is not
        /// visible.
        /// </summary>
        public int SingleLineHeight(int Line)
        {
            if (Lines.Count == 0)
                return 0;
            else
            {
                TLineInfo info = GetLineInfo(Line);
                if (Visible)
                    return info[0];
                else
                    return 0;
            }
        }

        /// <summary>
        /// Returns 0 for lines hidden by collapsing or when the control is not visible; otherwise
        /// it returns the line's measured height.
        /// </summary>
        public int LineHeight(int Line)
        {
            if (!FCollapsed.IsLineVisible(Line))
                return 0;
            else
            {
                TLineInfo info = GetLineInfo(Line);
                if (Visible)
                    return info.Height;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Finds the line under pixel Y. Y is in/out and ends as the offset inside that line.
        /// Points below the first visible line search forward from FLeftTopPos.Y; points above
        /// search backward from the line above it.
        /// </summary>
        public int LineAtPos(ref int Y)
        {
            int res;
            if (Lines.Count == 0)
                res = 0;
            else
            {
                Y = Y - SourceTopLinePos();
                if (Y >= 0)
                    res = IterateVisibleLines(new TLineIterator(IsLineAtPos),
                        FLeftTopPos.Y, ref Y, ref Unit.NULL, true, true);
                else
                {
                    Y = -Y;
                    res = IterateVisibleLines(new TLineIterator(IsLineAtPos),
                        FLeftTopPos.Y - 1, ref Y, ref Unit.NULL, true, false);
                    // The backward search leaves Y measured from the line's bottom, so it is
                    // subtracted from the height. For example, height 16 and Y 5 give 11.
                    if (res < Lines.Count) Y = GetLineInfo(res).Height - Y;
                }
            }
            return res;
        }

        /// <summary>
        /// Lengths of zero or less are ignored. Without DoAdd, the old marks are replaced and the
        /// control repaints at once. With DoAdd, the mark is appended with no repaint, so several
        /// marks can be added before one redraw.
        /// </summary>
        public void SetSearchMark(int sStart, int sLength, bool DoAdd = false)
        {
            if (sLength > 0)
            {
                TSearchMark mark = new TSearchMark();
                mark.MarkPos = sStart;
                mark.MarkLength = sLength;
                if (!DoAdd)
                    FSearchMarks.Clear();
                FSearchMarks.Add(mark);
                if (!DoAdd)
                {
                    Invalidate();
                    UpdateCaretPos();
                }
            }
        }

        public void ResetSearchMarks()
        {
            // The update pair lets EndUpdate repaint after clearing. When there are no marks,
            // nothing happens.
            if (FSearchMarks.Count > 0)
            {
                BeginUpdate();
                FSearchMarks.Clear();
                EndUpdate();
            }
        }

        /// <summary>
        /// Returns -3 for lines outside the text and 1 when FCollapsed reports a range at the line.
        /// Otherwise it returns the larger of the analyzer's state and the user ranges' state;
        /// without an analyzer, the user state is compared against -3.
        /// </summary>
        public int IsLineCollapsed(int Line)
        {
            int res = -3;

            if (Line >= 0 && Line < Lines.Count)
            {
                TCollapsedRange c = FCollapsed.GetCollapsed(Line);
                if (c != null)
                    res = 1;
                else
                {
                    if (SyntObj != null)
                        res = SyntObj.GetLineState(Line);
                    int state = FUserRanges.GetLineState(Line);
                    if (state > res)
                        res = state;
                }
            }
            return res;
        }

        /// <summary>
        /// Expands the collapsed range at the line if there is one; otherwise it collapses the
        /// analyzer's range at the line, or failing that a collapsible user range. Returns false
        /// for out-of-range lines or when nothing can be collapsed.
        /// </summary>
        public bool ToggleCollapse(int Line)
        {
            bool res = (Line >= 0 && Line < Lines.Count);
            if (res)
            {
                // Heights of this one line are reset before either change, so it is remeasured.
                ResetLineHeights(true, Line, Line);
                int idx = FCollapsed.GetCollapsedIndex(Line);
                if (idx != -1)
                {
                    FCollapsed.Delete(idx);
                    CollapsedChanged();
                }
                else
                {
                    if (SyntObj != null)
                    {
                        ixteLio.TTextRange trange = SyntObj.GetRangeAtLine(Line);
                        if (trange != null)
                        {
                            CollapseRange(trange, true);
                            // Returning here skips the user-range check, so analyzer ranges win
                            // over user ranges.
                            return res;
                        }
                    }
                    TUserRange urange = UserRanges.GetCollapsible(Line);
                    if (urange != null)
                        CollapseUserRange(urange, true);
                    else
                        res = false;
                }
            }
            return res;
        }

        /// <summary>
        /// Collapses an analyzer range over the lines its bounds span and stores the analyzer's
        /// collapsed text with it.
        /// </summary>
        public void CollapseRange(ixteLio.TTextRange Range, bool Update = true)
        {
            int endLine;
            int startLine;
            TCollapsedRange collapsed;
            TPoint bounds = SyntObj.GetRangeBound(Range);
            startLine = StrPosToCaretPos(bounds.X).Y;
            TPoint endPos = StrPosToCaretPos(bounds.Y);
            if (endPos.X > 0) endLine = endPos.Y;
            else endLine = endPos.Y - 1;
            // Only ranges covering at least two lines are collapsed.
            if (startLine < endLine)
            {
                if ((FOptions & TSyntaxMemoOptions.soCallapseEmptyLines) != 0)
                    for (; endLine < (Lines.Count - 1) && Lines.IsLineEmpty(endLine + 1); endLine++);
                collapsed = new TCollapsedRange(startLine, bounds.X, bounds.Y, endLine - startLine + 1);
                collapsed.FColText = SyntObj.GetCollapsedText(Range);
                FCollapsed.Add(collapsed);
                // Update = false lets FullCollapse add many ranges and refresh only once.
                if (Update) { CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y, false); CollapsedChanged(); }
            }
        }

        /// <summary>
        /// Collapses a user range from FStartLine to FEndLine, optionally extended over the empty
        /// lines that follow. There is no multi-line check here; FullCollapse checks before calling
        /// it.
        /// </summary>
        public void CollapseUserRange(TUserRange Range, bool Update = true)
        {
            int endLine = Range.FEndLine;
            if ((FOptions & TSyntaxMemoOptions.soCallapseEmptyLines) != 0)
                for (; endLine < (Lines.Count - 1) && Lines.IsLineEmpty(endLine + 1); endLine++);
            FCollapsed.Add(new TCollapsedRange(Range.FStartLine, Range.StartPos,
            Range.EndPos, (endLine - Range.FStartLine) + 1));
            if (Update) { CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y, false); CollapsedChanged(); }
        }

        /// <summary>
        /// CollapsedChanged is only called when something was actually expanded.
        /// </summary>
        public void FullExpand()
        {
            if (FCollapsed.Count > 0)
            {
                FCollapsed.Clear();
                CollapsedChanged();
            }
        }

        /// <summary>
        /// Re-analyzes the text, then collapses every closed range (EndIdx != -1) not marked
        /// NotCollapsed, limited to FCollpseLevel unless that is -1, and every multi-line user
        /// range. The caret move and change notice happen once at the end.
        /// </summary>
        public void FullCollapse()
        {
            FCollapsed.Clear();
            int i;
            if (SyntObj != null)
            {
                SyntObj.Analyze();
                for (i = 0; i <= SyntObj.RangeCount - 1; i++)
                    if (!SyntObj[i].Rule.NotCollapsed && SyntObj[i].EndIdx != -1)
                        if (FCollpseLevel == -1 || SyntObj[i].Level == FCollpseLevel)
                            CollapseRange(SyntObj[i], false);
            }
            for (i = 0; i <= UserRanges.Count - 1; i++)
                if (UserRanges[i].FStartLine < UserRanges[i].FEndLine)
                    CollapseUserRange(UserRanges[i], false);
            CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y, false);
            CollapsedChanged();
        }

        /// <summary>
        /// Collapses the lines holding two text offsets as a range flagged FUser, only when the
        /// lines are distinct and inside the text.
        /// </summary>
        public void CollapseLines(int StartPos, int EndPos)
        {
            int startLine = StrPosToCaretPos(StartPos).Y;
            int endLine = StrPosToCaretPos(EndPos).Y;
            if (endLine > startLine && endLine < Lines.Count && startLine >= 0)
            {
                TCollapsedRange range = new TCollapsedRange(startLine, StartPos, EndPos,
                    endLine - startLine + 1);
                range.FUser = true;
                FCollapsed.Add(range);
                CollapsedChanged();
                CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y, false);
            }
        }

        /// <summary>
        /// Collapses the collapsible range the analyzer finds nearest the caret offset; the Line
        /// argument is not read here.
        /// </summary>
        public void CollapseNearest(int Line)
        {
            if (SyntObj != null)
            {
                ixteLio.TTextRange range = SyntObj.GetNearestColRange(CaretStrPos);
                if (range != null) CollapseRange(range, true);
            }
        }

        public bool ShowLine(int aLine)
        {
            TCollapsedRange c;
            int i;
            TCollapsedRanges lst;
            bool res = false;
            lst = FCollapsed;
            // The loop counts down so that deleting an entry does not shift indices still to be
            // visited.
            for (i = FCollapsed.Count - 1; i >= 0; --i)
            {
                c = lst[i];
                if (aLine > c.Line && aLine - c.Line < c.LineCount)
                {
                    // Entries are deleted directly from FList, so UpdateDiaps, the line count and
                    // the scroll bar are refreshed once after the loop.
                    lst.FList.Delete(i);
                    // The cached info of the range's first line is invalidated so that line is
                    // remeasured now that it is expanded.
                    if (c.Line < FLinesDesc.Count && FLinesDesc.get_Items(c.Line) != null)
                    {
                        TLineInfo info = FLinesDesc.get_Items(c.Line) as TLineInfo;
                        info.FInvalid = true;
                        info.Clear();
                    }
                    res = true;
                }
            }
            if (res)
            {
                FCollapsed.UpdateDiaps();
                CalcLineCount();
                AdjustScrollBar();
            }
            return res;
        }

        /// <summary>
        /// Returns the word around point p, or an empty string when WordRangeAtPos finds an empty
        /// range.
        /// </summary>
        public string WordAtPos(TPoint p)
        {
            int wordStart = default, wordEnd = default;
            WordRangeAtPos(p, ref wordStart, ref wordEnd);
            return Lines.SubString(wordStart + 1, wordEnd - wordStart);
        }

        /// <summary>
        /// Writes the flat offsets of the word at Pos into wStart and wEnd. Both are left unchanged
        /// when there are no lines, and rows past the end are treated as empty.
        /// </summary>
        public void WordRangeAtPos(TPoint Pos, ref int wStart, ref int wEnd)
        {
            if (Lines.Count != 0)
            {
                int startIdx, endIdx;
                string S;
                if (Pos.Y < Lines.Count) S = Lines.get_Strings(Pos.Y);
                else S = "";
                // One-based index of the character at the caret, clamped to the line length.
                startIdx = Borland.Vcl.Math.Unit.Min(Pos.X + 1, S?.Length ?? 0);
                // Scans left from the caret to the start of the word. startIdx is one-based here
                // and indexes S with a -1 shift.
                if (startIdx > 1)
                    do
                    {
                        if (!evriLin.Unit.IsWordChar(S[startIdx - 1 - 1])) break;
                        --startIdx;
                    } while (startIdx > 1);
                // startIdx is 0 only for an empty line, so both ends fall at the line's start.
                if (startIdx == 0)
                {
                    wStart = CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(0, Pos.Y));
                    wEnd = wStart;
                }
                else
                {
                    endIdx = startIdx;
                    while (endIdx > 0 && endIdx <= (S?.Length ?? 0) && evriLin.Unit.IsWordChar(S[endIdx-1])) ++endIdx;
                    wStart = CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(startIdx - 1, Pos.Y));
                    wEnd = CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(endIdx - 1, Pos.Y));
                }
            }
        }

        public void SelectWord()
        {
            int wordEnd = default, wordStart = default;
            // wordStart receives the start and wordEnd receives the end. An empty word just places
            // the caret, with no selection.
            WordRangeAtPos(CaretPos, ref wordStart, ref wordEnd);
            if (wordEnd == wordStart)
            {
                CaretStrPos = wordEnd + 1;
                SelLength = 0;
            }
            else SetSelection(wordStart, wordEnd - wordStart);
        }

        /// <summary>
        /// Indents or unindents the lines touched by the selection: the column block's rows, the
        /// caret line when nothing is selected, or the lines of the first and last selected
        /// characters. A read-only memo is left alone.
        /// </summary>
        public void ShiftSelection(int Count, bool BreakAlign)
        {
            if (!ReadOnly)
            {
                int startLine, endLine;
                if (SelectMode == TSyntSelectionMode.msColumn)
                {
                    startLine = FBlock.Top;
                    endLine = FBlock.Bottom;
                }
                else
                {
                    if (FSelLength == 0)
                    {
                        startLine = CaretPos.Y;
                        endLine = startLine;
                    }
                    else
                    {
                        startLine = StrPosToCaretPos(FSelStart).Y;
                        // Using the last selected character, not the end offset, keeps a selection
                        // that ends just after a line break from including the next line.
                        endLine = StrPosToCaretPos(FSelStart + FSelLength - 1).Y;
                    }
                }
                IndentLines(startLine, endLine, Count, BreakAlign);
            }
        }

        /// <summary>
        /// Inserts Count spaces at the start of each line from sl to el, or removes leading blanks
        /// when Count is negative. The stream selection or column block is shifted to follow the
        /// text.
        /// </summary>
        public void IndentLines(int sl, int el, int Count, bool BreakAlign)
        {
            if (el < Lines.Count && sl < Lines.Count)
            {
                int blanks, selLength, line, lineStart, selStart;
                string s;
                TRect selBlock;
                // Without BreakAlign, a negative Count is reduced to the smallest leading-blank
                // run among non-blank lines, so relative alignment survives. For example, a
                // request of -4 with one line indented 2 becomes -2 for all lines.
                if (Count < 0 && !BreakAlign)
                    for (line = sl; line <= el; line++)
                    {
                        s = Lines.get_Strings(line);
                        blanks = CountLeadingBlanks(s);
                        if ((blanks < -Count) && (blanks < (s?.Length ?? 0))) Count = -blanks;
                    }
                if (Count != 0)
                {
                    // Copies of the selection are adjusted after each line's edit and applied once
                    // at the end.
                    selLength = FSelLength;
                    selStart = FSelStart;
                    selBlock = FBlock;
                    BeginUpdate();
                    try 
                    {
                        for (line = sl; line <= el; line++)
                        {
                            s = Lines.get_Strings(line);
                            blanks = CountLeadingBlanks(s);
                            // Lines that are empty or all blank are left untouched.
                            if (blanks < (s?.Length ?? 0))
                            {
                                lineStart = CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(0, line));
                                if (Count > 0)
                                {
                                    s = Borland.Delphi.System.Unit.StringOfChar(' ', Count);
                                    AddUndo(TTextOperation.toInsert, s, "", lineStart, true);
                                    IntInsertText(lineStart, s);
                                    // Inserting at or before the selection start shifts the start;
                                    // inserting inside the selection lengthens it.
                                    if (lineStart <= selStart) selStart = selStart + Count;
                                    else if (lineStart < selStart + selLength) selLength = selLength + Count;
                                    if (CaretPos.Y == line)
                                        CaretPos = Borland.Vcl.Types.Unit.Point(CaretPos.X + Count, CaretPos.Y);
                                }
                                else if (blanks != 0)
                                {
                                    // Each line loses at most its own leading blanks.
                                    if (blanks > -(Count)) blanks = -(Count);
                                    AddUndo(TTextOperation.toDelete, "", s.Substring(0, blanks), lineStart, true);
                                    IntDeleteText(lineStart, blanks);
                                    // Removal before the start shifts it; removal across the start
                                    // trims the length and moves the start to the line start;
                                    // removal inside trims the length. For example, start 10, line
                                    // start 8 and 4 blanks give length minus 2 and start 8.
                                    if ((lineStart + blanks) <= selStart) selStart = selStart - blanks;
                                    else if (lineStart <= selStart)
                                    {
                                        selLength = selLength - (blanks - (selStart - lineStart));
                                        selStart = lineStart;
                                    }
                                    else if (lineStart < (selStart + selLength)) selLength = selLength - Borland.Vcl.Math.Unit.Min(blanks, selStart + selLength - lineStart);
                                    if (CaretPos.Y == line)
                                        CaretPos = Borland.Vcl.Types.Unit.Point(Borland.Vcl.Math.Unit.Max(0, CaretPos.X - blanks), CaretPos.Y);
                                }
                            }
                        }
                        // The column block moves sideways by Count, which may already have been
                        // reduced above.
                        if (SelectMode == TSyntSelectionMode.msColumn)
                        {
                            FBlock = selBlock;
                            FBlock.Left = FBlock.Left + Count;
                            FBlock.Right = FBlock.Right + Count;
                        }
                        else IntSetSelection(selStart, selLength);
                    }
                    finally
                    {
                        EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes trailing space characters from every line, working from the last line up. A
        /// read-only or empty memo is left alone.
        /// </summary>
        public void RemoveTrailingBlanks(bool WithUndo)
        {
            if (!ReadOnly && Lines.Count != 0)
            {
                BeginUpdate();
                try
                {
                    int line, len, blanks;
                    string s;
                    for (line = Lines.Count - 1; line >= 0; --line)
                    {
                        s = Lines.get_Strings(line);
                        len = s?.Length ?? 0;
                        for (blanks = 0; blanks < len && evriLin.Unit.IsSpaceChar(s[len-1-blanks]); ++blanks) ;
                        if (blanks != 0)
                        {
                            // p is the first trailing blank counted from the line index. SubString
                            // receives p, while the deletion and undo offset use p - 1.
                            int p = Lines.LineIndex(line) + len - blanks;
                            if (WithUndo) AddUndo(TTextOperation.toDelete, "", Lines.SubString(p, blanks), p - 1, true);
                            IntDeleteText(p - 1, blanks);
                        }
                    }
                    // Without undo records, the whole history is cleared, because the unrecorded
                    // deletions shift the positions that the existing records refer to.
                    if (!WithUndo) ClearUndo();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Returns the style of the rule behind the token at aPos, or null when there is no
        /// analyzer, no token, or the token has no rule.
        /// </summary>
        public ixteLio.TSyntaxFormat FormatAtPos(int aPos)
        {
            int token;
            ixteLio.TSyntaxFormat res = null;
            if (SyntObj != null)
            {
                token = SyntObj.TokenAtPos(aPos);
                if (token != -1)
                {
                    ixteLio.TSyntToken t = SyntObj.get_Tags(token);
                    if (t.Rule != null) res = t.Rule.Style;
                }
            }
            return res;
        }

        /// <summary>
        /// Scans closed ranges in order. A caret inside a range's start tag, ends included, jumps
        /// to the start of its end tag, and a caret inside the end tag jumps to the start of the
        /// start tag. The first match wins; returns false if none applies.
        /// </summary>
        public bool JumpToMatchDelim()
        {
            bool res = false;
            if (SyntObj != null)
            {
                int caret = CaretStrPos;
                ixteLio.TClientSyntAnalyzer analyzer = SyntObj;
                for (var i = 0; i <= analyzer.RangeCount - 1; i++)
                    if (analyzer[i].EndIdx != -1)
                    {
                        if ((analyzer.get_Tags(analyzer[i].StartIdx).StartPos <= caret) &&
                        (analyzer.get_Tags(analyzer[i].StartIdx).EndPos >= caret))
                        {
                            CaretStrPos = analyzer.get_Tags(analyzer[i].EndIdx).StartPos;
                            res = true;
                            break;
                        }
                        else if ((analyzer.get_Tags(analyzer[i].EndIdx).StartPos <= caret) &&
                           (analyzer.get_Tags(analyzer[i].EndIdx).EndPos >= caret))
                        {
                            CaretStrPos = analyzer.get_Tags(analyzer[i].StartIdx).StartPos;
                            res = true;
                            break;
                        }
                    }
            }
            return res;
        }

        /// <summary>
        /// Drops collapsed ranges, markers, bookmarks, user ranges and undo history, while leaving
        /// the text unchanged.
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
        /// Returns list of styles for position CurPos in code
        /// </summary>
        /// <param name="CurPos">Caret position</param>
        /// <param name="List">Styles are added to this list</param>
        /// <param name="Flags">2 = syntax ranges
        /// 4 = syntax tokens
        /// 8 = ranges in Display mode
        /// 16 = user ranges
        /// 32 = event GetStyleEntry
        /// 64 = search marks</param>
        /// <returns>Position of next object in code</returns>
        public int GetStyleList(int CurPos, TList List, int Flags)
        {
            // cur carries the queried position and the nearest next break, which starts at the
            // text length. Each source passes its own next break through ClampNextBreak.
            CursorResult cur = default(CursorResult);
            int n, nextBreak;
            TSearchMark mark;
            bool supported;
            ixteLio.TSyntaxFormat style;
            ixteLio.IecExternalFormatter formatter;
            object intf;

            cur.CurPos = CurPos;
            cur.res = Lines.TextLength();
            if (SyntObj != null)
            {
                if ((2 & Flags) != 0)
                    ClampNextBreak(ref cur, SyntObj.GetRangeStyles(cur.CurPos, List,
                        (8 & Flags) != 0));
                if ((4 & Flags) != 0)
                    ClampNextBreak(ref cur, SyntObj.GetTokenStyle(cur.CurPos, List));
            }
            if ((16 & Flags) != 0)
                ClampNextBreak(ref cur, FUserRanges.GetRangeStyles(cur.CurPos, List));

            if (FOnGetStyleEntry != null && (32 & Flags) != 0)
            {
                // The event gets -1 as its preset next break.
                nextBreak = -1;
                FOnGetStyleEntry(this, cur.CurPos, List, ref nextBreak);
                ClampNextBreak(ref cur, nextBreak);
            }
            if ((64 & Flags) != 0)
            {
                for (n = 0; n <= FSearchMarks.Count - 1; n++)
                {
                    mark = FSearchMarks.get_Items(n) as TSearchMark;
                    // A mark after the position only contributes its start as a break. A mark
                    // covering the position adds one entry, using the analyzer owner's SearchMatch
                    // style or the default, contributes its end, and ends the scan, so at most one
                    // mark style is added per call.
                    if (mark.MarkPos > cur.CurPos)
                        ClampNextBreak(ref cur, mark.MarkPos);
                    else if (mark.MarkPos <= cur.CurPos && (mark.MarkPos + mark.MarkLength) > cur.CurPos)
                    {
                        if (SyntObj != null && SyntObj.Owner.SearchMatch != null)
                            style = SyntObj.Owner.SearchMatch;
                        else style = FDefaultStyles.FSearchMark;
                        List.Add(new ixteLio.TStyleEntry(style, mark.MarkPos,
                            (mark.MarkPos + mark.MarkLength), true));
                        ClampNextBreak(ref cur, mark.MarkPos + mark.MarkLength);
                        break;
                    }
                }
            }
            for (n = 0; n <= FSyntClients.Count - 1; n++)
            {
                // Only clients that support IecExternalFormatter add styles and breaks.
                supported = Borland.Vcl.SysUtils.Unit.Supports(FSyntClients.get_Items(n),
                    typeof(ixteLio.IecExternalFormatter).TypeHandle, out intf);
                formatter = intf as ixteLio.IecExternalFormatter;
                if (supported)
                    ClampNextBreak(ref cur, formatter.GetStyleList(cur.CurPos, List));
            }
            // Synchronized-editing styles are added last, after all other sources.
            ClampNextBreak(ref cur, FSyncEditing.GetStyleList(cur.CurPos, List));
            return cur.res;
        }

        /// <summary>
        /// Empty or reversed ranges do nothing. Otherwise, line heights may be reset, and the area
        /// from the first line's top down to the client bottom is invalidated, unless that top lies
        /// below the client area.
        /// </summary>
        public void InvalidateTextRange(int StartPos, int EndPos, bool UpdateHeights)
        {
            if (EndPos > StartPos)
            {
                int startLine = StrPosToCaretPos(StartPos).Y;
                int top;
                int endLine = StrPosToCaretPos(EndPos).Y;
                if (UpdateHeights) ResetLineHeights(false, startLine, endLine);
                top = CaretToMouse(0, startLine).Y;
                if (top < ClientHeight)
                {
                    TRect rect = Borland.Vcl.Types.Unit.Rect(FMargine.Left, top,
                        ClientWidth - FMargine.Right, ClientHeight - FMargine.Bottom);
                    // The last argument is InvalidateRect's erase flag, passed as false.
                    Borland.Vcl.Windows.Unit.InvalidateRect(Handle, ref rect, false);
                }
            }
        }

    }
}
