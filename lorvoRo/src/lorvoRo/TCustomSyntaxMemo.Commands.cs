/*
 * Runs numbered editor commands and reports whether each one is currently available. ExecCommand
 * treats codes below 300 as caret moves, using 101-199 and 201-299 to add a selection mode. Codes
 * from 300 up run scrolling, clipboard, editing, case, bookmark, marker and folding actions.
 * IsCommandEnabled uses the same numbering, and UpdateAction and ExecuteAction route the standard
 * edit actions to the same operations. Most text changes go through InsertText and DeleteText,
 * which bracket their change with BeginUpdate and EndUpdate. That bracket puts the change in one
 * undo group, and the editor is refreshed when the outermost EndUpdate runs.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

using ixteLio;
using evriLin;
using prileTor;

namespace lorvoRo
{
	public partial class TCustomSyntaxMemo : TCustomControl, IecTextClient, IecSyntClient
	{
		#region Methods
		/// <summary>
		/// Data is read only by commands 17 and 430 (a boxed TPoint), 341 (a boxed char) and 342 (a
		/// string), and the other commands ignore it.
		/// </summary>
		public virtual void ExecCommand(int Command, [DefaultParameterValue(null)] object Data)
		{
			int i = 0;
			int k = 0;
			// Self holds the command after the selection offset is removed, and it is passed by
			// ref to TrySmartCaretMove.
			CommandState Self = default(CommandState);
			Self.Command = Command;
			char c = (char)0x0;
			string m = "";
			TPoint p = default(TPoint);
			TPoint s = default(TPoint);
			TPoint x = default(TPoint);
			TPoint y = default(TPoint);
			TPoint _as = default(TPoint);

			if (Self.Command < 300)
			{
				// For example, 204 switches to column selection and then runs as 4 (one line
				// down), and 104 extends a normal selection before moving down.
				if (Self.Command > 200)
				{
					SelectMode = TSyntSelectionMode.msColumn;
					Self.Command = Self.Command - 200;
				}
				else if (Self.Command > 100)
				{
					if (SelectMode == TSyntSelectionMode.msNone)
						SelectMode = TSyntSelectionMode.msNormal;
					Self.Command = Self.Command - 100;
				}
				else if (0 == (TSyntaxMemoOptions.soKeepSelMode & FOptions))
				{
					SelectMode = TSyntSelectionMode.msNone;
				}
				// FShiftDown follows the selection mode only while the move runs, and the finally
				// block clears it even if a move throws.
				FShiftDown = SelectMode != TSyntSelectionMode.msNone;
				try
				{
					// With soSmartCaret on, TrySmartCaretMove gets the first chance, and the
					// switch runs only when it returns false.
					if (0 == (TSyntaxMemoOptions.soSmartCaret & FOptions) || !TrySmartCaretMove(this, ref Self))
					{
						switch (Self.Command)
						{
							case 0:
								break;
							case 1:
							case 20:
								// Moves left on the same line when X > 0, or for command 1 when
								// soKeepCaretInText is off. Otherwise it wraps to the end of the
								// previous line: caret (0,5) goes to (LineLength(4),4), and
								// command 20 always wraps at column 0.
								if (0 == (TSyntaxMemoOptions.soKeepCaretInText & FOptions) && Self.Command != 20 || FCaretPos.X > 0)
								{
									// In this switch the last SkipHidden argument is false for
									// moves toward the start of the text and true for moves toward
									// the end.
									CaretPos = SkipHidden(FCaretPos.X - 1, FCaretPos.Y, false);
								}
								else
								{
									CaretPos = SkipHidden(LineLength(FCaretPos.Y - 1), FCaretPos.Y - 1, false);
								}

								break;

							case 2:
								// Without soKeepCaretInText the caret may go past the line end;
								// with it, moving right at the end wraps to column 0 of the next
								// line.
								if (0 == (TSyntaxMemoOptions.soKeepCaretInText & FOptions) || FCaretPos.X < LineLength(FCaretPos.Y))
								{
									CaretPos = SkipHidden(FCaretPos.X + 1, FCaretPos.Y, true);
								}
								else
								{
									CaretPos = SkipHidden(0, FCaretPos.Y + 1, true);
								}

								break;

							case 3:
								CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y - 1, false);
								break;
							case 4:
								CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y + 1, true);
								break;
							case 5:
								CaretPos = FindWordStart(this, FCaretPos);
								break;
							case 6:
								CaretPos = FindWordEnd(this, FCaretPos);
								break;
							case 7:
								CaretPos = Types.Point(0, FCaretPos.Y);
								break;
							case 8:
								CaretPos = Types.Point(LineLength(FCaretPos.Y), FCaretPos.Y);
								break;
							case 9:
								// Page moves go one line less than the visible count: with 30
								// visible lines the caret moves 29 rows.
								CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y - (VisibleLines() - 1), false);
								break;
							case 10:
								CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y + (VisibleLines() - 1), true);
								break;
							case 11:
								CaretPos = SkipHidden(FCaretPos.X + VisibleCols(), FCaretPos.Y, true);
								break;
							case 12:
								// Moving left by a screen width is clamped at column 0, while
								// moving right by a screen width is not clamped here.
								CaretPos = SkipHidden(Math.Max(FCaretPos.X - VisibleCols(), 0), FCaretPos.Y, false);
								break;
							case 13:
								CaretPos = SkipHidden(FCaretPos.X, TopLine, false);
								break;
							case 14:
								CaretPos = SkipHidden(FCaretPos.X, TopLine + (VisibleLines() - 1), true);
								break;
							case 15:
								CaretPos = Types.Point(0, 0);
								break;
							case 16:
								// Uses a string position, so the caret lands after the last
								// character of the whole text.
								CaretStrPos = Lines.TextLength();
								break;
							case 17:
								// A null Data leaves the caret where it is.
								if (Data == null)
									break;
								CaretPos = (TPoint)Data;
								break;

							case 18:
								if (FCaretPos.Y >= Lines.Count)
									break;
								// Jumps to the first non-blank character, or to column 0 when the
								// caret is already at or before it. In "    foo" the caret goes
								// from 6 to 4, and from 4 to 0.
								i = FirstNonBlankIndex(Lines[FCaretPos.Y]);
								if (i >= FCaretPos.X)
									i = 0;
								CaretPos = Types.Point(i, FCaretPos.Y);
								break;
							case 19:
								if (FCaretPos.Y >= Lines.Count)
									break;
								// Jumps to the last non-blank index; if the caret is already
								// there, it goes to the line end instead, so repeating the command
								// alternates.
								i = LastNonBlankIndex(Lines[FCaretPos.Y]);
								if (i == FCaretPos.X)
									i = LineLength(FCaretPos.Y);
								CaretPos = Types.Point(i, FCaretPos.Y);
								break;
						}
					}
				}
				finally
				{
					// The reset sits in finally, so the flag is cleared even when a move throws.
					FShiftDown = false;
				}
			}
			else
			{
				// Codes from 300 up are used as given, with no selection-offset handling.
				switch (Self.Command)
				{
					case 311:
						ScrollPosY = ScrollPosY - 1;
						break;
					case 312:
						ScrollPosY = ScrollPosY + 1;
						break;
					case 313:
						ScrollPosX = ScrollPosX - 1;
						break;
					case 314:
						ScrollPosX = ScrollPosX + 1;
						break;
					case 315:
						ScrollPosY = ScrollPosY - VisibleLines();
						break;
					case 316:
						ScrollPosY = ScrollPosY + VisibleLines();
						break;
					case 317:
						ScrollPosX = ScrollPosX - VisibleCols();
						break;
					case 318:
						ScrollPosX = ScrollPosX + VisibleCols();
						break;
					case 319:
						ScrollPosY = 0;
						break;
					case 320:
						if ((Lines.Count == 0))
						{
							ScrollPosY = 0;
						}
						else
						{
							// Passes the last text line and the index of its last sub-line
							// (LineCount - 1) to LineToLog, so the scroll position lands on the
							// final display row.
							ScrollPosY = LineToLog(Lines.Count - 1, 
							GetLineInfo(Lines.Count - 1).LineCount - 1);
						}

						break;
					case 321:
						ScrollPosX = 0;
						break;
					case 322:
						ScrollPosX = 800;
						break;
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
						// If RTF copy is off, it is switched on for this copy by clearing analyzer
						// mode and setting soCopyAsRTF before copying. The options are restored
						// after the copy.
						if (0 == (TSyntaxMemoOptions.soCopyAsRTF & Options))
						{
							// o keeps the full option set, so the restore in finally also runs
							// when the copy throws.
							TSyntaxMemoOptions o = FOptions;
							FOptions = FOptions & ~TSyntaxMemoOptions.soAnalyzerMode;
							FOptions |= TSyntaxMemoOptions.soCopyAsRTF;
							try
							{
								CopyToClipboard();
							}
							finally
							{
								FOptions = o;
							}
						}
						else
						{
							CopyToClipboard();
						}

						break;
					case 332:
						// With a selection and soOverwriteBlocks set, forward delete only clears
						// the selection.
						if (HaveSelection() && 0 != (TSyntaxMemoOptions.soOverwriteBlocks & FOptions))
						{
							ClearSelection();
						}
						else
						{
							// Inside the line text, one character is deleted. Past the line end,
							// spaces are first inserted up to the caret column, and then one
							// character is deleted forward from there.
							if (FCaretPos.Y < Lines.Count && FCaretPos.X < LineLength(FCaretPos.Y))
								DeleteText(1);
							else
							{
								InsertText(Borland.Delphi.Units.System.StringOfChar(' ', FCaretPos.X - LineLength(FCaretPos.Y)));
								DeleteText(1);
							}
						}

						break;
					case 331:
						if (HaveSelection() && 0 != (TSyntaxMemoOptions.soOverwriteBlocks & FOptions))
						{
							ClearSelection();
						}
						else
						{
							// At column 0, deleting backward removes the line break before the
							// caret.
							if (FCaretPos.X == 0)
								DeleteText(-1);
							else if (FCaretPos.Y < Lines.Count && FCaretPos.X <= LineLength(FCaretPos.Y))
							{
								m = Lines[FCaretPos.Y];
								// A MeasureIndent result of -1 is treated as if the indent equals
								// the caret column.
								i = MeasureIndent(this, m);
								if (i == -1)
									i = FCaretPos.X;
								// With soBackUnindent and the caret exactly at the indent, the
								// text back to an earlier indent found by FindIndentLine is
								// deleted. For example, indent 8 and a found indent of 4 give
								// DeleteText(-4).
								if ((0 != (FOptions & TSyntaxMemoOptions.soBackUnindent)) && FCaretPos.X == i)
									DeleteText(FindIndentLine(this, FCaretPos.Y - 1, i) - i);
								else
									DeleteText(-1);
							}
							else
							    CaretPos = Types.Point(FCaretPos.X - 1, FCaretPos.Y);
						}

						break;
					case 337:
						// The caret goes to column 0 first, then the amount reported by
						// Lines.LineSpace for that line is deleted forward.
						if (Lines.Count <= FCaretPos.Y)
							break;
						CaretPos = Types.Point(0, FCaretPos.Y);
						DeleteText(Lines.LineSpace(FCaretPos.Y));
						break;
					case 333:
						// The word-sized counts come from CountCharsForward and
						// CountCharsBackward; the backward count is negated to delete toward the
						// start.
						DeleteText(CountCharsForward(this, CaretStrPos));
						break;
					case 334:
						DeleteText(-CountCharsBackward(this, CaretStrPos));
						break;
					case 335:
						// Deletes from the line start to the caret, clamped to the line length
						// when the caret is past the end.
						DeleteText(-Math.Min(LineLength(FCaretPos.Y), FCaretPos.X));
						break;
					case 336:
						// Nothing is deleted when the caret is at or past the line end.
						if (FCaretPos.X >= LineLength(FCaretPos.Y))
							break;
						DeleteText(LineLength(FCaretPos.Y) - FCaretPos.X);
						break;
					case 338:
						// The caret is moved to the start first, so deleting the full text length
						// removes everything.
						CaretPos = Types.Point(0, 0);
						DeleteText(Lines.TextLength());
						break;
					case 341:
						if (Data == null)
							break;
						// Data must be a boxed char, and control characters below space are
						// ignored.
						c = (char)Data;
                        if (c < ' ')
						{
							break;
						}

						// i is the caret line's length, or 0 when the caret is below the last
						// line, so overwrite never applies there.
						int cp = Lines.Count;
						s = CaretPos;
						if (cp > s.Y)
						{
							x = CaretPos;
							i = LineLength(x.Y);
						}
						else
						{
							i = 0;
						}

						y = CaretPos;
						// Overwrite needs replace mode, no selection and the caret inside the line
						// text. The caret advances only if ReplaceText returns true; in every
						// other case the char is inserted.
						if ((y.X < i && FReplaceMode && FSelLength == 0))
						{
							if (ReplaceText(CaretStrPos, 1, c.ToString()))
							    CaretStrPos = CaretStrPos + 1;
                        }
						else
						    InsertText(c.ToString());

                        if (FOnInsertChar != null)
						{
						    // CaretStrPos - 1 is passed as the position of the character just
						    // typed, read after the caret has been moved.
						    FOnInsertChar(this, c, CaretStrPos - 1);
						}

						break;

                    case 342:
						if (Data == null)
							break;
						// A Data value that is not a string becomes null, and InsertText ignores
						// null.
						InsertText(Data as string);
						break;
					case 339:
						// With auto-indent, the line break is followed by filler text for the
						// indent that FindIndentLine finds from the current line at column X + 1.
						if ((0 != (FOptions & TSyntaxMemoOptions.soAutoIndentMode)))
						    InsertText(string.Concat("\r\n", 
								MakeFillerText(this, FindIndentLine(this, FCaretPos.Y, FCaretPos.X + 1))));
						else
						    InsertText("\r\n");

                        break;
					case 340:
						// Inserts a line break after the caret: the caret is put back at its saved
						// position, so the break follows it.
						p = CaretPos;
						InsertText("\r\n");
						CaretPos = p;
						break;
					case 350:
						// Commands 350 and 351 shift the selection by FBlockIndent in opposite
						// directions.
						ShiftSelection(FBlockIndent, false);
						break;
					case 351:
						ShiftSelection(-FBlockIndent, false);
						break;
					case 352:
                        switch (TabMode)
						{
							case TTabMode.tmSpaces:
							case TTabMode.tmSmartTab:
								// i is the caret's column from LinesPosToLog, and k is the target
								// column from the tab list or the smart-tab rule. If NextTab
								// returns 8 for column 5, three spaces are inserted.
								_as = LinesPosToLog(FCaretPos);
								i = _as.X;
								if (TabMode == TTabMode.tmSpaces)
									k = TabList.NextTab(i);
								else
								    k = GetSmartTabPos(this, i, FCaretPos.Y);
								// Inside the line text spaces are inserted; at or past the line
								// end the caret only moves to column k, and nothing is inserted.
								if (FCaretPos.X < LineLength(FCaretPos.Y))
								{
								    InsertText(Borland.Delphi.Units.System.StringOfChar(' ', k - i));
								}
								else
    								CaretPos = Types.Point(k, FCaretPos.Y);

                                break;
							case TTabMode.tmTabChar:
								InsertText("\t");
								break;
						}
						break;
					case 353:
						// Always inserts a tab character, whatever TabMode is set to.
						InsertText("\t");
						break;
					case 360:
					case 361:
					case 362:
					case 363:
						// i and k receive the word range at the caret; an empty range does
						// nothing, and Command - 360 (0 to 3) picks the case mode.
						WordRangeAtPos(CaretPos, ref i, ref k);
						if (k <= i)
							break;
						ChangeTextCase(this, i, k - i, Self.Command - 360);
						break;
					case 365:
					case 366:
					case 367:
					case 368:
						// With no selection, one character at the caret is changed. A non-column
						// selection uses FSelStart and FSelLength, and a column selection goes
						// through ChangeColumnSelCase.
						if (!HaveSelection())
						{
							ChangeTextCase(this, CaretStrPos, 1, Self.Command - 365);
						}
						else if (SelectMode != TSyntSelectionMode.msColumn)
						    ChangeTextCase(this, FSelStart, FSelLength, Self.Command - 365);
						else
						    ChangeColumnSelCase(this, Self.Command - 365);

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
						// Codes 401-410 go to bookmarks 0-9, and 411-420 toggle the same indices.
						GotoBookmark(Self.Command - 401);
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
						ToggleBookmark(Self.Command - 411);
						break;
					case 430:
						// The marker goes at the caret unless a TPoint is passed in Data.
						if (Data == null)
							DropMarker(CaretPos);
						else
						    DropMarker((TPoint)Data);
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
						// Toggles only when IsLineCollapsed returns 1, the same test
						// IsCommandEnabled uses for 522.
						if (IsLineCollapsed(FCaretPos.Y) != 1)
							break;
						ToggleCollapse(FCaretPos.Y);
						break;
					case 523:
						FullCollapse();
						break;
					case 524:
						FullExpand();
						break;
					case 525:
						// Passes the selection's start and end string positions to CollapseLines.
						CollapseLines(FSelStart, FSelStart + FSelLength);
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

		/// <summary>
		/// Codes below 300 are reduced modulo 100, so 104 and 204 are checked as 4 and selection
		/// variants are enabled exactly like the plain move. Any code not listed, such as 2, 5, 6
		/// or 12, returns true.
		/// </summary>
		public virtual bool IsCommandEnabled(int Command, [DefaultParameterValue(null)] object Data)
		{
			bool Result = false;
			int i = 0;
			int k = 0;
			if (Command < 300)
			{
				Command = Command % 100;
			}

			switch (Command)
			{
				case 1:
					// With soKeepCaretInText, moving left is enabled everywhere except (0,0);
					// without it, only when X > 0.
					if ((0 != (TSyntaxMemoOptions.soKeepCaretInText & FOptions)))
						Result = FCaretPos.X > 0 || FCaretPos.Y > 0;
					else if ((0 == (TSyntaxMemoOptions.soKeepCaretInText & FOptions)))
						Result = FCaretPos.X > 0;
					break;
				case 3:
					Result = FCaretPos.Y > 0;
					break;
				case 4:
					Result = FCaretPos.Y < Lines.Count - 1;
					break;
				case 7:
					Result = FCaretPos.X > 0;
					break;
				case 8:
					// Enabled only when X is at least two columns before the line end.
					Result = FCaretPos.X < LineLength(FCaretPos.Y) - 1;
					break;
				case 9:
					Result = FCaretPos.Y > 0;
					break;
				case 10:
					Result = FCaretPos.Y < Lines.Count - 1;
					break;
				case 11:
					Result = FCaretPos.X > 0;
					break;
				case 13:
					Result = FCaretPos.X > 0;
					break;
				case 14:
					Result = FCaretPos.Y < Lines.Count - 1;
					break;
				case 15:
					Result = FCaretPos.X > 0;
					break;
				case 16:
					Result = FCaretPos.Y < Lines.Count - 1;
					break;
				case 17:
					Result = Data != null;
					break;
				case 311:
				case 315:
				case 319:
					Result = ScrollPosY > 0;
					break;
				case 312:
				case 316:
				case 320:
					Result = ScrollPosY < FLineCount - 2;
					break;
				case 313:
				case 317:
				case 321:
					Result = ScrollPosX > 0;
					break;
				case 301:
				case 308:
					Result = HaveSelection();
					break;
				case 302:
					Result = HaveSelection() && !ReadOnly && CanClearSelection();
					break;
				case 303:
					Result = CanPaste;
					break;
				case 304:
					Result = CanUndo;
					break;
				case 305:
					Result = CanRedo();
					break;
				case 306:
					Result = Lines.Count > 0;
					break;
				case 307:
					Result = HaveSelection() && !ReadOnly && CanClearSelection();
					break;
				case 331:
					Result = !ReadOnly && (FCaretPos.X > 0 || FCaretPos.Y > 0);
					break;
				case 332:
				case 333:
				case 334:
				case 335:
				case 336:
				case 337:
				case 338:
					Result = !ReadOnly && Lines.Count > 0;
					break;
				case 341:
				case 342:
					// Inserting needs non-null Data, a writable control and CanInsertText at the
					// caret.
					Result = Data != null && !ReadOnly && CanInsertText(CaretStrPos);
					break;
				case 339:
				case 340:
				case 352:
				case 353:
					Result = !ReadOnly && CanInsertText(CaretStrPos);
					break;
				case 350:
				case 351:
					Result = !ReadOnly && Lines.Count > 0;
					break;
				case 360:
				case 361:
				case 362:
				case 363:
					WordRangeAtPos(CaretPos, ref i, ref k);
					Result = k > i && !ReadOnly;
					break;
				case 365:
                case 366:
				case 367:
					Result = !ReadOnly;
					break;
                case 371:
					Result = !ReadOnly && ReplaceMode;
					break;
				case 372:
					Result = !ReadOnly && !ReplaceMode;
					break;
				case 373:
					Result = !ReadOnly;
					break;
				case 375:
					Result = (0 != (TSyntaxMemoOptions.soEnableBlockSel & FOptions));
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
					// A bookmark is enabled when its index holds a value other than -1.
					Result = !(get_Bookmarks(Command - 401) == -1);
					break;
				case 431:
				case 432:
					Result = FMarkers.Count > 0;
					break;
				case 520:
					Result = IsLineCollapsed(CaretPos.Y) >= 0;
					break;
				case 521:
					i = IsLineCollapsed(FCaretPos.Y);
					// 521 accepts the IsLineCollapsed results 0, -1 and -2, while 520 accepts any
					// result of 0 or above.
					Result = i == 0 || i == -1 || i == -2;
					break;
				case 522:
					Result = IsLineCollapsed(FCaretPos.Y) == 1;
					break;
				case 523:
					Result = (null != SyntObj) || FUserRanges.FCollapsible.Count > 0;
					break;
				case 524:
					Result = FCollapsed.Count > 0;
					break;
				case 525:
					// Needs a non-column selection whose start row is above its end row, so it
					// spans at least two lines.
					Result = SelectMode != TSyntSelectionMode.msColumn && FSelLength > 0 && StrPosToCaretPos(FSelStart).Y < StrPosToCaretPos(FSelStart + FSelLength).Y;
					break;
				default:
					Result = true;
					break;
			}
			return Result;
		}

		#region UpdateAction
		/// <summary>
		/// Handles every TEditAction. When the control is not focused it returns false and leaves
		/// Enabled alone, and other edit-action types get true with Enabled unchanged.
		/// </summary>
		public override bool UpdateAction(TBasicAction Action)
		{
			bool Result = false;
			if ((Action as TEditAction) != null)
			{
				Result = Focused();
				if (Result)
				{
					if ((Action as TEditCopy) != null)
					{
						(Action as TEditAction).Enabled = HaveSelection();
					}
					else if ((Action as TEditCut) != null || 
						(Action as TEditDelete) != null)
					{
						(Action as TEditAction).Enabled = (HaveSelection() && !ReadOnly);
					}
					else if ((Action as TEditPaste) != null)
					{
						(Action as TEditAction).Enabled = CanPaste;
					}
					else if ((Action as TEditUndo) != null)
					{
						(Action as TEditAction).Enabled = CanUndo;
					}
					else if ((Action as TEditSelectAll) != null)
					{
						(Action as TEditAction).Enabled = Lines.Count > 0;
					}
				}
			}
			else
			{
				Result = base.UpdateAction(Action);
			}

			return Result;
		}
		#endregion

		#region ExecuteAction
		/// <summary>
		/// Returns true for any TEditAction, including types that match no branch and so do
		/// nothing.
		/// </summary>
		public override bool ExecuteAction(TBasicAction Action)
		{
			bool Result = false;
			if ((Action as TEditAction) != null)
			{
				Result = true;
				if ((Action as TEditCut) != null)
				{
					CutToClipboard();
				}
				else if ((Action as TEditCopy) != null)
				{
					CopyToClipboard();
				}
				else if ((Action as TEditPaste) != null)
				{
					PasteFromClipboard();
				}
				else if ((Action as TEditDelete) != null)
				{
					ClearSelection();
				}
				else if ((Action as TEditUndo) != null)
				{
					Undo();
				}
				else if ((Action as TEditSelectAll) != null)
				{
					SelectAll();
				}
			}
			else
			{
				Result = base.ExecuteAction(Action);
			}

			return Result;
		}
		#endregion

		public void AddClient(object Client)
		{
			// Null and duplicate clients are ignored, and for components FreeNotification asks the
			// VCL to tell this control when the client is freed.
			if (FSyntClients.IndexOf(Client) == -1 && Client != null)
			{
				FSyntClients.Add(Client);
				if (Client is Component)
				{
					TComponentHelper.FreeNotification((Component)Client, this);
				}
			}
		}

		public void RemoveClient(object Client)
		{
			FSyntClients.Remove(Client);
		}

		public void ExportToRtf([In()] string FileName)
		{
			// Each exporter is created with no owner and is freed in finally, even when saving
			// fails.
			TRTFSyntExport Exporter = new TRTFSyntExport(null);
			try
			{
				Exporter.SyntMemo = this;
				Exporter.SaveToFile(FileName);
			}
			finally
			{
				Exporter.Free();
			}
		}

		public void ExportToHTML([In()] string FileName)
		{
			THTMLSyntExport Exporter = new THTMLSyntExport(null);
			try
			{
				Exporter.SyntMemo = this;
				Exporter.SaveToFile(FileName);
			}
			finally
			{
				Exporter.Free();
			}
		}

		public void BeginUpdate()
		{
			// Only the outermost BeginUpdate opens an undo group, so nested edits share one group.
			if (FUpdateCount == 0)
			    BeginUndoGroup();

            FUpdateCount++;
		}

		public void EndUpdate()
		{
			FUpdateCount--;
			// When the count reaches zero, the undo group is closed, FSyncEditing is validated and
			// the editor is refreshed. An extra unmatched call is clamped to zero but still runs
			// these steps.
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
			int i = 0;
			// Nothing happens for null or empty text, for a selection that cannot be cleared, or
			// when CanInsertText refuses the caret position.
			if (string.IsNullOrEmpty(s))
				return;
			if (HaveSelection() && !CanClearSelection())
				return;
			if (!CanInsertText(CaretStrPos))
				return;
			BeginUpdate();
			try
			{
				if (HaveSelection() && 0 != (TSyntaxMemoOptions.soOverwriteBlocks & FOptions))
					ClearSelection();
				// When the caret is past the end of an existing line, the text is prefixed with
				// spaces up to the caret, unless it is a bare line break. For example, line "ab"
				// with X=5 and s "x" inserts "   x".
				bool b = FCaretPos.Y < Lines.Count && FCaretPos.X > LineLength(FCaretPos.Y) && s != "\r\n";
				if (b)
					s = Borland.Delphi.Units.System.StringOfChar(' ', FCaretPos.X - LineLength(FCaretPos.Y)) + s;
				i = CaretStrPos;
				// Padded text skips SyncInsDelOper because of short-circuit evaluation. Otherwise,
				// when SyncInsDelOper returns true, no undo record or IntInsertText happens here.
				if (b || (false == SyncInsDelOper(ref i, 0, s)))
				{
					AddUndo(TTextOperation.toInsert, s, "", i, true);
					IntInsertText(i, s);
				}

				// The caret moves to the end of the inserted text unless FExternCaretChange is
				// set.
				i += s.Length;
				if (FExternCaretChange == false)
				    CaretStrPos = i;
			}
			finally
			{
				EndUpdate();
			}
		}

		public void DeleteText(int Count)
		{
			int p = 0;
			// A positive Count deletes forward from the caret and a negative one deletes backward,
			// and b records which direction was asked for.
			bool b = Count > 0;
			p = CaretStrPos;
			if (Count < 0)
			{
				if (p == 0)
					return;
				Count = -Count;
				// A backward delete is clamped at the text start: caret 3 with Count -5 gives p 0
				// and Count 3.
				if (p < Count)
				{
					Count = p;
					p = 0;
				}
				else
					p -= Count;
			}

			// The count is clamped to the text after p, so deleting at the very end does nothing.
			Count = Math.Min(Count, Lines.TextLength() - p);
			if (Count > 0 && CanDeleteText(p, Count))
			{
				BeginUpdate();
				try
				{
					// When IsCrLfAt reports a line break at the end position, the count grows by
					// one; at the start, the range also widens one character back.
					if (IsCrLfAt(this, Count + p))
						Count++;
					if (IsCrLfAt(this, p))
					{
						Count++;
						p--;
					}

					if ((!SyncInsDelOper(ref p, -Count, "")))
					{
						// SubString takes p + 1 as its offset, and the last argument is true for
						// backward deletes.
						AddUndo(TTextOperation.toDelete, "", Lines.SubString(p + 1, Count), p, !b);
						IntDeleteText(p, Count);
					}

					// The caret moves to the start of the deleted range unless FExternCaretChange
					// is set.
					if (FExternCaretChange == false)
						CaretStrPos = p;
				}
				finally
				{
					EndUpdate();
				}
			}
		}
		#endregion
	}
}
