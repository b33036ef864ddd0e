#pragma warning disable 109

using System;
using Borland.Delphi.System;
using System.Runtime.InteropServices;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.StdActns;
using Borland.Vcl.Types;
using prileTor;
using ixteLio;
using Component = System.ComponentModel.Component;

namespace lorvoRo
{
	public partial class TCustomSyntaxMemo : TCustomControl, IecTextClient, IecSyntClient
	{
		/// <summary>
		/// Commands below 300 are caret moves. Adding 100 extends a normal selection and adding 200
		/// extends a column selection, so 104 is command 4 with a normal selection and 204 is
		/// command 4 with a column selection.
		/// </summary>
		public virtual void ExecCommand(int Command, [DefaultParameterValue(null)] object Data)
		{
			int i = 0;
			int j;
			int l = 0;
			CommandHolder u;
			u.Command = Command;
			if (u.Command < 300)
			{
                if (u.Command > 200)
                {
					SelectMode = TSyntSelectionMode.msColumn;
					// Strip the selection offset so the switch below only sees the base move
					// number.
					u.Command -= 200;
				}
                else if (u.Command > 100)
                {
                    if (SelectMode == TSyntSelectionMode.msNone) SelectMode = TSyntSelectionMode.msNormal;
                    u.Command -= 100;
                }
                else if ((FOptions & TSyntaxMemoOptions.soKeepSelMode) == 0) SelectMode = TSyntSelectionMode.msNone;
				// FShiftDown is true only for the duration of the move, so the caret setter can
				// extend the selection; the finally block clears it even if the move throws.
				FShiftDown = SelectMode != TSyntSelectionMode.msNone;
				try
				{
                    // With soSmartCaret, ProcessCaretCommand gets the first chance and may rewrite
                    // u; the switch runs only when it reports the command as not handled.
                    if ((FOptions & TSyntaxMemoOptions.soSmartCaret) == 0 || !ProcessCaretCommand(this, ref u))
                    {
                        switch (u.Command)
                        {
                            case 0:
                                break;
                            case 1:
                            case 20:
                                // Command 20 always wraps to the end of the previous line at
                                // column 0. Command 1 wraps there only under soKeepCaretInText,
                                // and otherwise stays on the line.
                                if ((FOptions & TSyntaxMemoOptions.soKeepCaretInText) == 0 && u.Command != 20 ||
                                    FCaretPos.X > 0) CaretPos = SkipHidden(FCaretPos.X - 1, FCaretPos.Y, false);
                                else CaretPos = SkipHidden(LineLength(FCaretPos.Y - 1), FCaretPos.Y - 1, false);
                                break;
                            case 2:
                                // Under soKeepCaretInText, moving right at the end of the line
                                // wraps to column 0 of the next line; otherwise the caret may go
                                // past the text.
                                if ((FOptions & TSyntaxMemoOptions.soKeepCaretInText) == 0 ||
                                    FCaretPos.X < LineLength(FCaretPos.Y)) CaretPos = SkipHidden(FCaretPos.X + 1, FCaretPos.Y, true);
                                else CaretPos = SkipHidden(0, FCaretPos.Y + 1, true);
                                break;
                            case 3:
                                CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y - 1, false);
                                break;
                            case 4:
                                CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y + 1, true);
                                break;
                            case 5:
                                CaretPos = FindPrevWordStart(this, FCaretPos);
                                break;
                            case 6:
                                CaretPos = FindNextWordEnd(this, FCaretPos);
                                break;
                            case 7:
                                CaretPos = Borland.Vcl.Types.Unit.Point(0, FCaretPos.Y);
                                break;
                            case 8:
                                CaretPos = Borland.Vcl.Types.Unit.Point(LineLength(FCaretPos.Y), FCaretPos.Y);
                                break;
                            case 9:
                                // A page move keeps one line of overlap, so with 30 visible lines
                                // the caret moves 29.
                                CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y - VisibleLines() + 1, false);
                                break;
                            case 10:
                                CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y + VisibleLines() - 1, true);
                                break;
                            case 11:
                                CaretPos = SkipHidden(FCaretPos.X + VisibleCols(), FCaretPos.Y, true);
                                break;
                            case 12:
                                CaretPos = SkipHidden(Math.Max(FCaretPos.X - VisibleCols(), 0), FCaretPos.Y, false);
                                break;
                            case 13:
                                CaretPos = SkipHidden(FCaretPos.X, TopLine, false);
                                break;
                            case 14:
                                CaretPos = SkipHidden(FCaretPos.X, TopLine + VisibleLines() - 1, true);
                                break;
                            case 15:
                                CaretPos = Borland.Vcl.Types.Unit.Point(0, 0);
                                break;
                            case 16:
                                CaretStrPos = Lines.TextLength();
                                break;
                            case 17:
                                if (Data == null) return;
                                CaretPos = (TPoint) Data;
                                break;
                            case 18:
                                if (FCaretPos.Y < Lines.Count)
                                {
                                    // Home toggles. If the caret is already at or before the first
                                    // non-space character it goes to column 0, otherwise to that
                                    // character.
                                    i = FirstNonSpaceIndex(Lines.get_Strings(FCaretPos.Y));
                                    if (i >= FCaretPos.X) i = 0;
                                    CaretPos = Borland.Vcl.Types.Unit.Point(i, FCaretPos.Y);
                                }
                                break;
                            case 19:
                                if (FCaretPos.Y < Lines.Count)
                                {
                                    i = LastNonSpaceIndex(Lines.get_Strings(FCaretPos.Y));
                                    // End toggles the same way between the last non-space
                                    // character and the true end of the line.
                                    if (i == FCaretPos.X) i = LineLength(FCaretPos.Y);
                                    CaretPos = Borland.Vcl.Types.Unit.Point(i, FCaretPos.Y);
                                }
                                break;
                        }
                    }
				}
				finally
				{
					FShiftDown = false;
				}
			}
			else
			{
				switch (u.Command)
				{
					case 301:
						CopyToClipboard();
						break;
					case 302:
						CutToClipboard();
						break;
					case 303:
						PasteFromClipboard();
						break;
					case 304:
						Undo();
						break;
					case 305:
						Redo();
						break;
					case 306:
						SelectAll();
						break;
					case 307:
						ClearSelection();
						break;
                    case 308:
						if ((Options & TSyntaxMemoOptions.soCopyAsRTF) != 0) CopyToClipboard();
                        else
                        {
                            FOptions |= TSyntaxMemoOptions.soCopyAsRTF;
                            CopyToClipboard();
                            FOptions &= ~TSyntaxMemoOptions.soCopyAsRTF;
                        }
						break;
					case 311:
						ScrollPosY -= 1;
						break;
					case 312:
						ScrollPosY += 1;
						break;
					case 313:
						ScrollPosX -= 1;
						break;
					case 314:
						ScrollPosX += 1;
						break;
					case 315:
						ScrollPosY -= VisibleLines();
						break;
					case 316:
						ScrollPosY += VisibleLines();
						break;
					case 317:
						ScrollPosX -= VisibleCols();
						break;
					case 318:
						ScrollPosX += VisibleCols();
						break;
					case 319:
						ScrollPosY = 0;
						break;
                    case 320:
						if (Lines.Count == 0) ScrollPosY = 0;
                        else ScrollPosY = LineToLog(Lines.Count - 1, GetLineInfo(Lines.Count - 1).LineCount - 1);
						break;
					case 321:
						ScrollPosX = 0;
						break;
					case 322:
						ScrollPosX = 800;
						break;
					case 331:
						// With overwritten blocks, backspace only removes the selection. At column
						// 0 it deletes the preceding line break and so joins the lines.
						if (HaveSelection() && (FOptions & TSyntaxMemoOptions.soOverwriteBlocks) != 0) ClearSelection();
                        else if (FCaretPos.X == 0) DeleteText(-1);
                        else if (FCaretPos.Y < Lines.Count && FCaretPos.X <= LineLength(FCaretPos.Y))
						{
							string s = Lines.get_Strings(FCaretPos.Y);
							i = GetIndentWidth(this, s);
							// GetIndentWidth returns -1 here, so the caret column is used as the
							// indent.
							if (i == -1) i = FCaretPos.X;
							// When the caret sits exactly at the indent, soBackUnindent deletes
							// back to the parent line's indent instead of one character.
							// FindParentIndentLine minus i is negative, so the deletion runs
							// backwards.
							if ((FOptions & TSyntaxMemoOptions.soBackUnindent) != 0 && FCaretPos.X == i)
							{
								DeleteText(FindParentIndentLine(this, FCaretPos.Y - 1, i) - i);
							}
							else DeleteText(-1);
						}
						else
						{
							// The caret is beyond the end of the line or below the last line, so
							// there is no text to delete and it only steps left.
							CaretPos = Borland.Vcl.Types.Unit.Point(FCaretPos.X - 1, FCaretPos.Y);
						}
						break;
					case 332:
						if (HaveSelection() && (FOptions & TSyntaxMemoOptions.soOverwriteBlocks) != 0) ClearSelection();
                        else if (FCaretPos.Y < Lines.Count && FCaretPos.X < LineLength(FCaretPos.Y)) DeleteText(1);
                        else
						{
							// Past the end of the line, pad with spaces up to the caret so the
							// following delete removes the line break and pulls the next line up
							// to the caret column. For example, caret X=10 on a 6-character line
							// inserts 4 spaces.
							// The spaces are inserted from the line end, so InsertText adds no padding
							// of its own.
							i = FCaretPos.X - LineLength(FCaretPos.Y);
							FCaretPos.X -= i;
							InsertText(Borland.Delphi.System.Unit.StringOfChar(' ', i));
							DeleteText(1);
						}
						break;
                    case 333:
						DeleteText(CountCharsForward(this, CaretStrPos));
						break;
					case 334:
						DeleteText(-CountCharsBackward(this, CaretStrPos));
						break;
					case 335:
						// The deletion is capped at the line length, so a caret in the space past
						// the end never deletes into the previous line.
						DeleteText(-Math.Min(LineLength(FCaretPos.Y), FCaretPos.X));
						break;
					case 336:
						if (FCaretPos.X >= LineLength(FCaretPos.Y)) return;
                        DeleteText(LineLength(FCaretPos.Y) - FCaretPos.X);
						break;
					case 337:
						if (Lines.Count <= FCaretPos.Y) return;
                        CaretPos = Borland.Vcl.Types.Unit.Point(0, FCaretPos.Y);
						DeleteText(Lines.LineSpace(FCaretPos.Y));
						break;
					case 338:
						CaretPos = Borland.Vcl.Types.Unit.Point(0, 0);
						DeleteText(Lines.TextLength());
						break;
					case 341:
						if (Data == null) return;
						char c = (char) Data;
						// Control characters below 32 are ignored; line breaks and tabs come
						// through their own commands.
						if (c < 32) return;
						{
							int lineCount = Lines.Count;
							TPoint caret = CaretPos;
							TPoint linePos;
							if (lineCount > caret.Y)
							{
							    linePos = CaretPos;
							    i = LineLength(linePos.Y);
							}
							else i = 0;
							TPoint insertPos = CaretPos;
                            // Overwrite mode replaces a character only when the caret is inside
                            // the line's text and nothing is selected. Past the end of the line,
                            // or with a selection, the character is inserted instead.
                            if (insertPos.X < i && FReplaceMode && FSelLength == 0)
                            {
                                if (ReplaceText(CaretStrPos, 1, c.ToString())) CaretStrPos += 1;
                            }
                            else InsertText(c.ToString());
							if (FOnInsertChar == null) return;
							// The caret now sits after the new character, so CaretStrPos - 1 is
							// the character's own position.
							FOnInsertChar(this, c, CaretStrPos - 1);
						}
						break;
					case 342:
						if (Data == null) return;
						InsertText(Data as string);
						break;
					case 339:
						// The new line takes the indentation of the line this one belongs to, as
						// found by FindParentIndentLine.
						if ((FOptions & TSyntaxMemoOptions.soAutoIndentMode) != 0)
							InsertText("\r\n" + MakeIndentString(this, FindParentIndentLine(this, FCaretPos.Y, FCaretPos.X + 1)));
						else InsertText("\r\n");
						break;
                    case 340:
						// Opens a new line after the caret but leaves the caret where it was.
						TPoint temp1 = CaretPos;
						InsertText("\r\n");
						CaretPos = temp1;
						break;
					case 350:
						ShiftSelection(FBlockIndent, false);
						break;
					case 351:
						ShiftSelection(-FBlockIndent, false);
						break;
					case 352:
						TPoint temp2;
						TTabMode mode = TabMode;
                        switch (mode)
                        {
                            case TTabMode.tmSpaces:
                            case TTabMode.tmSmartTab:
                                // Tab stops are computed in logical columns, so tab characters
                                // already in the line count at their displayed width.
                                temp2 = LinesPosToLog(FCaretPos);
                                i = temp2.X;
                                if (TabMode == TTabMode.tmSpaces) j = TabList.NextTab(i);
							    else j = FindNextWordStartLog(this, i, FCaretPos.Y);
                                // Inside the text, the gap is filled with spaces. At or past the
                                // end of the line, only the caret moves, so no trailing spaces are
                                // added.
                                if (FCaretPos.X < LineLength(FCaretPos.Y))
                                    InsertText(Borland.Delphi.System.Unit.StringOfChar(' ', j - i));
                                else CaretPos = Borland.Vcl.Types.Unit.Point(j, FCaretPos.Y);
                                break;
                            case TTabMode.tmTabChar:
                                InsertText("\t");
                                break;
                        }
						break;
					case 353:
						InsertText("\t");
						break;
					case 360:
					case 361:
					case 362:
					case 363:
						WordRangeAtPos(CaretPos, ref l, ref i);
						if (i <= l) return;
                        // The offset from 360 selects the case change, 0 to 3. The range runs from
                        // l to i, and an empty word returns early.
                        ChangeTextCase(this, l, i - l, u.Command - 360);
						break;
					case 365:
					case 366:
					case 367:
					case 368:
						// With no selection, only the character at the caret changes. A column
						// selection needs the block-aware variant.
						if (!HaveSelection()) ChangeTextCase(this, CaretStrPos, 1, u.Command - 365);
                        else if (SelectMode != TSyntSelectionMode.msColumn) ChangeTextCase(this, FSelStart, FSelLength, u.Command - 365);
                        else ChangeBlockCase(this, u.Command - 365);
						break;
					case 371:
						ReplaceMode = false;
						break;
					case 372:
						ReplaceMode = true;
						break;
					case 373:
						ReplaceMode = !ReplaceMode;
						break;
					case 374:
						SelectMode = TSyntSelectionMode.msNormal;
						break;
					case 375:
						SelectMode = TSyntSelectionMode.msColumn;
						break;
					case 376:
						SelectMode = TSyntSelectionMode.msLine;
						break;
					case 401:
					case 402:
					case 403:
					case 404:
					case 405:
					case 406:
					case 407:
					case 408:
					case 409:
					case 410:
						// Commands 401 to 410 map to bookmarks 0 to 9, and 411 to 420 toggle the
						// same slots.
						GotoBookmark(u.Command - 401);
						break;
					case 411:
					case 412:
					case 413:
					case 414:
					case 415:
					case 416:
					case 417:
					case 418:
					case 419:
					case 420:
						ToggleBookmark(u.Command - 411);
						break;
					case 430:
						if (Data == null) DropMarker(CaretPos);
                        else DropMarker((TPoint) Data);
						break;
					case 431:
						CollectMarker();
						break;
					case 432:
						SwapMarker();
						break;
					case 433:
						JumpToMatchDelim();
						break;
					case 520:
						ToggleCollapse(FCaretPos.Y);
						break;
					case 521:
						CollapseNearest(FCaretPos.Y);
						break;
					case 522:
						// This only expands, so it acts only when the line reports state 1.
						if (IsLineCollapsed(FCaretPos.Y) != 1) return;
                        ToggleCollapse(FCaretPos.Y);
						break;
					case 523:
						FullCollapse();
						break;
					case 524:
						FullExpand();
						break;
					case 525:
						// The arguments are text offsets, from selection start to selection end.
						CollapseLines(this.FSelStart, this.FSelStart + this.FSelLength);
						break;
					case 530:
						NonPrinted.Visible = !NonPrinted.Visible;
						break;
					case 550:
						IncSearchStart(-1);
						break;
				}
			}
		}

		public virtual bool IsCommandEnabled(int Command, [DefaultParameterValue(null)] object Data)
		{
			int i = 0;
			int j = 0;
			// Selection-extending variants (101 to 299) share the enabled state of their base move
			// command.
			if (Command < 300) Command %= 100;
			switch (Command)
			{
				case 1:
					if ((FOptions & TSyntaxMemoOptions.soKeepCaretInText) != 0)
						return FCaretPos.X > 0 || FCaretPos.Y > 0;
					return FCaretPos.X > 0;
				case 3:
				case 9:
					return FCaretPos.Y > 0;
				case 4:
				case 10:
				case 14:
				case 16:
					return FCaretPos.Y < Lines.Count - 1;
				case 7:
				case 11:
				case 13:
				case 15:
					return FCaretPos.X > 0;
				case 8:
					return FCaretPos.X < LineLength(FCaretPos.Y) - 1;
				case 17:
					return Data != null;
				case 301:
				case 308:
					return HaveSelection();
				case 302:
				case 307:
					return HaveSelection() && !ReadOnly && CanClearSelection();
				case 303:
					return CanPaste;
				case 304:
					return CanUndo;
				case 305:
					return CanRedo();
				case 306:
					return Lines.Count > 0;
				case 311:
				case 315:
				case 319:
					return ScrollPosY > 0;
				case 312:
				case 316:
				case 320:
					return ScrollPosY < FLineCount - 2;
				case 313:
				case 317:
				case 321:
					return ScrollPosX > 0;
				case 331:
					return !ReadOnly && (FCaretPos.X > 0 || FCaretPos.Y > 0);
				case 332:
				case 333:
				case 334:
				case 335:
				case 336:
				case 337:
				case 338:
				case 350:
				case 351:
					return !ReadOnly && Lines.Count > 0;
				case 339:
				case 340:
				case 352:
				case 353:
					return !ReadOnly && CanInsertText(CaretStrPos);
				case 341:
				case 342:
					return Data != null && !ReadOnly && CanInsertText(CaretStrPos);
				case 360:
				case 361:
				case 362:
				case 363:
					WordRangeAtPos(CaretPos, ref i, ref j);
					return j > i && !ReadOnly;
				case 365:
				case 366:
				case 367:
				case 373:
					return !ReadOnly;
				case 371:
					return !ReadOnly && ReplaceMode;
				case 372:
					return !ReadOnly && !ReplaceMode;
				case 375:
					return (FOptions & TSyntaxMemoOptions.soEnableBlockSel) != 0;
				case 401:
				case 402:
				case 403:
				case 404:
				case 405:
				case 406:
				case 407:
				case 408:
				case 409:
				case 410:
					// A slot value of -1 means the bookmark is not set.
					return get_Bookmarks(Command - 401) != -1;
				case 431:
				case 432:
					return FMarkers.Count > 0;
				case 520:
					return IsLineCollapsed(CaretPos.Y) >= 0;
				case 521:
					i = IsLineCollapsed(FCaretPos.Y);
					// Collapsing to the nearest block is allowed for states 0, -1 and -2, but not
					// for an already collapsed line (1).
					return i == 0 || i == -1 || i == -2;
				case 522:
					return IsLineCollapsed(FCaretPos.Y) == 1;
				case 523:
					return SyntObj != null || FUserRanges.FCollapsible.Count > 0;
				case 524:
					return FCollapsed.Count > 0;
				case 525:
					// Only a stream selection that spans at least two lines can be collapsed.
					return SelectMode != TSyntSelectionMode.msColumn && FSelLength > 0 &&
						StrPosToCaretPos(FSelStart).Y < StrPosToCaretPos(FSelStart + FSelLength).Y;
				// Any command not listed is always reported as enabled.
				default:
					return true;
			}
        }

		public override bool UpdateAction(TBasicAction Action)
		{
		    bool result;
			if (Action is TEditAction)
			{
                // Edit actions are claimed only while the memo has focus. Returning false lets the
                // action look for another target. Edit actions of other kinds keep their current
                // Enabled state.
                result = Focused();
			    if (result)
                    if (Action is TEditCopy) (Action as TEditAction).Enabled = HaveSelection();
                    else if (Action is TEditCut || Action is TEditDelete)
                    {
                        int ar;
                        if (!HaveSelection() || ReadOnly) ar = 0;
                        else ar = 1;
                        (Action as TEditAction).Enabled = ar != 0;
                    }
                    else if (Action is TEditPaste) (Action as TEditAction).Enabled = CanPaste;
                    else if (Action is TEditUndo) (Action as TEditAction).Enabled = CanUndo;
                    else if (Action is TEditSelectAll) (Action as TEditAction).Enabled = Lines.Count > 0;
			}
            else result = base.UpdateAction(Action);

		    return result;
		}

		public override bool ExecuteAction(TBasicAction Action)
		{
		    bool result;
			if (Action is TEditAction)
			{
			    // Every edit action is reported as handled; kinds not listed here do nothing.
			    result = true;
			    if (Action is TEditCut) CutToClipboard();
			    else if (Action is TEditCopy) CopyToClipboard();
			    else if (Action is TEditPaste) PasteFromClipboard();
			    else if (Action is TEditDelete) ClearSelection();
			    else if (Action is TEditUndo) Undo();
			    else if (Action is TEditSelectAll) SelectAll();
			}
            else result = base.ExecuteAction(Action);

		    return result;
		}

		public void AddClient(object Client)
		{
		    // Null and duplicate clients are ignored.
		    if (FSyntClients.IndexOf(Client) == -1 && Client != null)
            {
                FSyntClients.Add(Client);
                // Registering for free notification lets this control hear when a component client
                // is destroyed.
                if (Client is Component) TComponentHelper.FreeNotification((Component) Client, this);
            }
		}

		public void RemoveClient(object Client)
		{
			FSyntClients.Remove(Client);
		}

		public void ExportToRtf([In] string FileName)
		{
			TRTFSyntExport temp = new TRTFSyntExport(null);
			// The exporter is freed in finally, even when saving fails.
			try
			{
				temp.SyntMemo = this;
				temp.SaveToFile(FileName);
			}
			finally
			{
				temp.Free();
			}
		}

		public void ExportToHTML([In] string FileName)
		{
			THTMLSyntExport temp = new THTMLSyntExport(null);
			try
			{
				temp.SyntMemo = this;
				temp.SaveToFile(FileName);
			}
			finally
			{
				temp.Free();
			}
		}

		public void BeginUpdate()
		{
		    // Only the outermost BeginUpdate opens an undo group, so nested edits undo as one
		    // step.
		    if (FUpdateCount == 0) BeginUndoGroup();
		    FUpdateCount++;
		}

		public void EndUpdate()
		{
            FUpdateCount--;
            // The count is clamped at zero, so an extra EndUpdate still closes the group and
            // refreshes instead of going negative.
            if (FUpdateCount <= 0)
            {
                FUpdateCount = 0;
                EndUndoGroup();
                FSyncEditing.Validate();
                UpdateEditor();
            }
		}

		public void InsertText(string s)
		{
			bool flag;
			int pos;
			// Null or empty text does nothing. Insertion also stops silently if a selection cannot
			// be cleared or the caret position does not accept text.
			if ((s ?? "") != "")
			{
				if (!HaveSelection() || CanClearSelection())
				{
					if (CanInsertText(CaretStrPos))
					{
						BeginUpdate();
						try
						{
                            if (HaveSelection() && (FOptions & TSyntaxMemoOptions.soOverwriteBlocks) != 0) ClearSelection();
                            int ur;
						    // When the caret is past the end of an existing line, spaces are
						    // prepended to fill the gap, except for a bare line break. For
						    // example, caret X=8 on a 5-character line turns "ab" into "   ab".
						    if (FCaretPos.Y >= Lines.Count || FCaretPos.X <= LineLength(FCaretPos.Y) || s == "\r\n") ur = 0;
						    else ur = 1;
						    flag = ur != 0;
                            if (flag) s = Borland.Delphi.System.Unit.StringOfChar(' ', FCaretPos.X - LineLength(FCaretPos.Y)) + s;
						    pos = CaretStrPos;
                            // Padded text bypasses synchronized editing. Otherwise SyncInsDelOper
                            // may apply the insert itself, and only when it declines is the undo
                            // record written and the text inserted here.
                            if (flag || !SyncInsDelOper(ref pos, 0, s))
                            {
                                AddUndo(TTextOperation.toInsert, s, "", pos, true);
                                IntInsertText(pos, s);
                            }

						    pos += s?.Length ?? 0;
							// While the caret is driven externally, it is left where it is.
							if (!FExternCaretChange) CaretStrPos = pos;
						}
						finally
						{
							EndUpdate();
						}
					}
				}
			}
		}

		public void DeleteText(int Count)
		{
		    int TextLen;
			TextLen = CaretStrPos;
			// A positive Count deletes forward from the caret and a negative Count deletes
			// backward. The flag is passed to the undo record.
			bool oldCount = Count > 0;
            if (Count < 0)
            {
                if (TextLen == 0) return;
			    Count = -Count;
                // A backward delete longer than the text before the caret is clamped at offset 0.
                // For example, caret 3 with Count -5 deletes 3 characters from 0.
                if (TextLen < Count)
                {
                    Count = TextLen;
					TextLen = 0;
				}
                else TextLen -= Count;
            }
			// Deletion never runs past the end of the text, and a zero result does nothing.
			Count = Math.Min(Count, Lines.TextLength() - TextLen);
			if (Count > 0 && CanDeleteText(TextLen, Count))
			{
				BeginUpdate();
				try
				{
					// If either end of the range falls inside a two-character line break, the
					// range is widened so a break is never split in half.
					if (IsInsideLineBreak(this, Count + TextLen)) Count++;
					if (IsInsideLineBreak(this, TextLen))
					{
						Count++;
						TextLen--;
					}

				    if (!SyncInsDelOper(ref TextLen, -Count, ""))
                    {
                        // SubString is 1-based, hence TextLen + 1 for the 0-based offset.
                        AddUndo(TTextOperation.toDelete, "", Lines.SubString(TextLen + 1, Count), TextLen, !oldCount);
                        IntDeleteText(TextLen, Count);
                    }

				    if (!FExternCaretChange) CaretStrPos = TextLen;
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		public void MoveText(TPoint toCaretPos, bool Copying)
		{
		    int right;
		    // This local hides the property of the same name, so assignments below move only the
		    // insert offset. The caret changes through SetSelection.
		    int CaretStrPos;
		    int left;
		    int spaces;
		    int p;
		    string s;
		    TStringList strs;
			// The target must lie outside the selection and on an existing line or the one just
			// after the last.
			if (!PosInSelection(toCaretPos) && toCaretPos.Y >= 0 && toCaretPos.Y <= Lines.Count && HaveSelection())
			{
				if (Copying || CanClearSelection())
				{
					if (CanInsertText(CaretPosToStrPos(toCaretPos)))
					{
						BeginUpdate();
						try
						{
							if (SelectMode != TSyntSelectionMode.msColumn)
							{
							    CaretStrPos = CaretPosToStrPos(toCaretPos);
							    string s1 = Lines.SubString(FSelStart + 1, FSelLength);
							    spaces = toCaretPos.X - LineLength(toCaretPos.Y);
							    if (!Copying)
							    {
							        // In a move, the source is deleted first, so a target after it
							        // shifts back by the selection length. For example, selection
							        // 10..15 with target 30 inserts at 25.
							        if (CaretStrPos > FSelStart) CaretStrPos -= FSelLength;
							        AddUndo(TTextOperation.toDelete, "", s1, FSelStart, true);
							        IntDeleteText(FSelStart, FSelLength);
							    }

							    if (spaces > 0) s1 = Borland.Delphi.System.Unit.StringOfChar(' ', spaces) + s1;
							    else spaces = 0;
							    AddUndo(TTextOperation.toInsert, s1, "", CaretStrPos, true);
							    IntInsertText(CaretStrPos, s1);
							    CaretStrPos += spaces;
							    // The padding spaces are excluded, so the new selection covers
							    // exactly the moved text.
							    SetSelection(CaretStrPos, (s1?.Length ?? 0) - spaces);
							}
							else
							{
                                // When a block moves within its own rows to the right of itself,
                                // the target X is reduced by the block width, because clearing the
                                // block shifts the text left.
                                if (!Copying && toCaretPos.Y >= FBlock.Top && toCaretPos.Y <= FBlock.Bottom)
                                {
                                    left = LogToLinesPos(Borland.Vcl.Types.Unit.Point(FBlock.Left, toCaretPos.Y)).X;
                                    right = LogToLinesPos(Borland.Vcl.Types.Unit.Point(FBlock.Right, toCaretPos.Y)).X;
                                    if (toCaretPos.X > right) toCaretPos.X = toCaretPos.X - (right - left);
                                }

                                strs = new TStringList();
								try
								{
									strs.Text = GetSelText();
									if (!Copying) ClearSelection();
									InsertTextBlock(strs, toCaretPos);
                                    p = toCaretPos.X;
                                    s = strs.get_Strings(strs.Count - 1);
                                    // The caret ends after the last line of the inserted block,
                                    // offset by the target column.
                                    CaretPos = Borland.Vcl.Types.Unit.Point(p + (s?.Length ?? 0), toCaretPos.Y + strs.Count - 1);
								}
								finally
								{
									strs.Free();
								}
							}
						}
						finally
						{
							EndUpdate();
						}
					}
				}
			}
		}
	}
}
