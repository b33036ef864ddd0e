/*
 * Turns numbered editor commands into caret moves, selection changes, clipboard and undo calls,
 * text edits, bookmarks, folding and scrolling, and reports whether each command is currently
 * enabled. ExecCommand treats commands below 300 as caret moves that may extend a selection; the
 * rest are direct actions. Text changes go through InsertText and DeleteText. Both wrap their work
 * in BeginUpdate and EndUpdate, so nested edits share one undo group and the editor refreshes
 * once, when the outermost EndUpdate runs. UpdateAction and ExecuteAction map the standard VCL
 * edit actions onto the same clipboard and undo calls. MoveText moves or copies the selection,
 * with separate paths for stream and column selections.
 */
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
		/// A command below 300 above the smColSelection or smSelection base is reduced by that base
		/// and turns on column or normal selection first, so one switch serves both plain and
		/// extending moves. Data carries the target point, character or string for commands that
		/// need one.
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
                // The column base is tested before the normal one, so a value above both is taken
                // as a column move.
                if (u.Command > ecCmdConst.Unit.smColSelection)
                {
					SelectMode = TSyntSelectionMode.msColumn;
					u.Command -= ecCmdConst.Unit.smColSelection;
				}
                else if (u.Command > ecCmdConst.Unit.smSelection)
                {
                    // A line or column mode that is already active is kept. Only a mode of none
                    // becomes normal.
                    if (SelectMode == TSyntSelectionMode.msNone) SelectMode = TSyntSelectionMode.msNormal;
                    u.Command -= ecCmdConst.Unit.smSelection;
                }
                else if ((FOptions & TSyntaxMemoOptions.soKeepSelMode) == 0) SelectMode = TSyntSelectionMode.msNone;
				// FShiftDown stays set only for this move. The finally block clears it even when a
				// case returns early or throws.
				FShiftDown = SelectMode != TSyntSelectionMode.msNone;
				try
				{
                    // With soSmartCaret, ProcessCaretCommand sees the command first, and u is
                    // passed by ref. The switch below runs only when that call returns false.
                    if ((FOptions & TSyntaxMemoOptions.soSmartCaret) == 0 || !ProcessCaretCommand(this, ref u))
                    {
                        switch (u.Command)
                        {
                            case 0:
                                break;
                            // Across this switch, the last SkipHidden argument is false when the
                            // new position lies toward the start of the text and true when it lies
                            // toward the end.
                            case ecCmdConst.Unit.smLeft:
                            case ecCmdConst.Unit.smLeftUp:
                                // With soKeepCaretInText, or for smLeftUp, a caret at column 0
                                // wraps to the end of the previous line. For example, caret (0,3)
                                // becomes SkipHidden(LineLength(2), 2).
                                if ((FOptions & TSyntaxMemoOptions.soKeepCaretInText) == 0 && u.Command != ecCmdConst.Unit.smLeftUp ||
                                    FCaretPos.X > 0) CaretPos = SkipHidden(FCaretPos.X - 1, FCaretPos.Y, false);
                                else CaretPos = SkipHidden(LineLength(FCaretPos.Y - 1), FCaretPos.Y - 1, false);
                                break;
                            case ecCmdConst.Unit.smRight:
                                // Without soKeepCaretInText the caret may move past the line end.
                                // With it, a caret at the line end wraps to column 0 of the next
                                // line.
                                if ((FOptions & TSyntaxMemoOptions.soKeepCaretInText) == 0 ||
                                    FCaretPos.X < LineLength(FCaretPos.Y)) CaretPos = SkipHidden(FCaretPos.X + 1, FCaretPos.Y, true);
                                else CaretPos = SkipHidden(0, FCaretPos.Y + 1, true);
                                break;
                            case ecCmdConst.Unit.smUp:
                                CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y - 1, false);
                                break;
                            case ecCmdConst.Unit.smDown:
                                CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y + 1, true);
                                break;
                            case ecCmdConst.Unit.smWordLeft:
                                CaretPos = FindPrevWordStart(this, FCaretPos);
                                break;
                            case ecCmdConst.Unit.smWordRight:
                                CaretPos = FindNextWordEnd(this, FCaretPos);
                                break;
                            case ecCmdConst.Unit.smLineStart:
                                CaretPos = Borland.Vcl.Types.Unit.Point(0, FCaretPos.Y);
                                break;
                            case ecCmdConst.Unit.smLineEnd:
                                CaretPos = Borland.Vcl.Types.Unit.Point(LineLength(FCaretPos.Y), FCaretPos.Y);
                                break;
                            case ecCmdConst.Unit.smPageUp:
                                CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y - VisibleLines() + 1, false);
                                break;
                            case ecCmdConst.Unit.smPageDown:
                                CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y + VisibleLines() - 1, true);
                                break;
                            case ecCmdConst.Unit.smPageLeft:
                                CaretPos = SkipHidden(FCaretPos.X + VisibleCols(), FCaretPos.Y, true);
                                break;
                            case ecCmdConst.Unit.smPageRight:
                                // Math.Max keeps the column from dropping below 0.
                                CaretPos = SkipHidden(Math.Max(FCaretPos.X - VisibleCols(), 0), FCaretPos.Y, false);
                                break;
                            case ecCmdConst.Unit.smPageTop:
                                CaretPos = SkipHidden(FCaretPos.X, TopLine, false);
                                break;
                            case ecCmdConst.Unit.smPageBottom:
                                CaretPos = SkipHidden(FCaretPos.X, TopLine + VisibleLines() - 1, true);
                                break;
                            case ecCmdConst.Unit.smEditorTop:
                                CaretPos = Borland.Vcl.Types.Unit.Point(0, 0);
                                break;
                            case ecCmdConst.Unit.smEditorBottom:
                                // This sets a string offset instead of a point: the full text
                                // length, which is the position after the last character.
                                CaretStrPos = Lines.TextLength();
                                break;
                            case ecCmdConst.Unit.smGotoXY:
                                // With no target point the command does nothing, and the finally
                                // block still clears FShiftDown.
                                if (Data == null) return;
                                CaretPos = (TPoint) Data;
                                break;
                            case ecCmdConst.Unit.smFirstLetter:
                                if (FCaretPos.Y < Lines.Count)
                                {
                                    i = FirstNonSpaceIndex(Lines.get_Strings(FCaretPos.Y));
                                    // This alternates between the first non-space character and
                                    // column 0. On "    foo", X=0 or X=7 goes to 4, and X=4 or X=2
                                    // goes to 0.
                                    if (i >= FCaretPos.X) i = 0;
                                    CaretPos = Borland.Vcl.Types.Unit.Point(i, FCaretPos.Y);
                                }
                                break;
                            case ecCmdConst.Unit.smLastLetter:
                                if (FCaretPos.Y < Lines.Count)
                                {
                                    i = LastNonSpaceIndex(Lines.get_Strings(FCaretPos.Y));
                                    // When the caret already sits on the last non-space index, it
                                    // goes on to the line end instead.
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
				// Commands from 300 up ignore the selection bases, and FShiftDown stays false for
				// them.
				switch (u.Command)
				{
					case ecCmdConst.Unit.smCopy:
						CopyToClipboard();
						break;
					case ecCmdConst.Unit.smCut:
						CutToClipboard();
						break;
					case ecCmdConst.Unit.smPaste:
						PasteFromClipboard();
						break;
					case ecCmdConst.Unit.smUndo:
						Undo();
						break;
					case ecCmdConst.Unit.smRedo:
						Redo();
						break;
					case ecCmdConst.Unit.smSelectAll:
						SelectAll();
						break;
					case ecCmdConst.Unit.smClearSelection:
						ClearSelection();
						break;
                    case ecCmdConst.Unit.smCopyAsRTF:
						// When soCopyAsRTF is not already on, it is set for this one copy and then
						// cleared, leaving the option as it was.
						if ((Options & TSyntaxMemoOptions.soCopyAsRTF) != 0) CopyToClipboard();
                        else
                        {
                            FOptions |= TSyntaxMemoOptions.soCopyAsRTF;
                            CopyToClipboard();
                            FOptions &= ~TSyntaxMemoOptions.soCopyAsRTF;
                        }
						break;
					case ecCmdConst.Unit.smScrollUp:
						ScrollPosY -= 1;
						break;
					case ecCmdConst.Unit.smScrollDown:
						ScrollPosY += 1;
						break;
					case ecCmdConst.Unit.smScrollLeft:
						ScrollPosX -= 1;
						break;
					case ecCmdConst.Unit.smScrollRight:
						ScrollPosX += 1;
						break;
					case ecCmdConst.Unit.smScrollPageUp:
						ScrollPosY -= VisibleLines();
						break;
					case ecCmdConst.Unit.smScrollPageDown:
						ScrollPosY += VisibleLines();
						break;
					case ecCmdConst.Unit.smScrollPageLeft:
						ScrollPosX -= VisibleCols();
						break;
					case ecCmdConst.Unit.smScrollPageRight:
						ScrollPosX += VisibleCols();
						break;
					case ecCmdConst.Unit.smScrollAbsUp:
						ScrollPosY = 0;
						break;
                    case ecCmdConst.Unit.smScrollAbsDown:
						// An empty text scrolls to 0. Otherwise LineToLog gives the logical row of
						// the last display row of the last text line.
						if (Lines.Count == 0) ScrollPosY = 0;
                        else ScrollPosY = LineToLog(Lines.Count - 1, GetLineInfo(Lines.Count - 1).LineCount - 1);
						break;
					case ecCmdConst.Unit.smScrollAbsLeft:
						ScrollPosX = 0;
						break;
					case ecCmdConst.Unit.smScrollAbsRight:
						ScrollPosX = 800;
						break;
					case ecCmdConst.Unit.smDeleteLastChar:
						// Backspace with a selection and soOverwriteBlocks only clears the
						// selection. At column 0 it deletes one character back, and DeleteText
						// widens that to the whole line break.
						if (HaveSelection() && (FOptions & TSyntaxMemoOptions.soOverwriteBlocks) != 0) ClearSelection();
                        else if (FCaretPos.X == 0) DeleteText(-1);
                        else if (FCaretPos.Y < Lines.Count && FCaretPos.X <= LineLength(FCaretPos.Y))
						{
							string s = Lines.get_Strings(FCaretPos.Y);
							// A result of -1 becomes the caret column, so the back-unindent test
							// below then holds whenever soBackUnindent is set.
							i = GetIndentWidth(this, s);
							if (i == -1) i = FCaretPos.X;
							if ((FOptions & TSyntaxMemoOptions.soBackUnindent) != 0 && FCaretPos.X == i)
							{
								// The distance to the parent indent is deleted backwards. With i=8
								// and a parent indent of 4, DeleteText(-4) removes four
								// characters.
								DeleteText(FindParentIndentLine(this, FCaretPos.Y - 1, i) - i);
							}
							else DeleteText(-1);
						}
						else
						{
							// Past the end of the line, or below the last line, backspace only
							// moves the caret left and deletes nothing.
							CaretPos = Borland.Vcl.Types.Unit.Point(FCaretPos.X - 1, FCaretPos.Y);
						}
						break;
					case ecCmdConst.Unit.smDeleteChar:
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
							// Writing the field instead of CaretPos puts the caret at the line end
							// without going through the property.
							FCaretPos.X -= i;
							InsertText(Borland.Delphi.System.Unit.StringOfChar(' ', i));
							// The caret is now back at its old column, so this delete takes the
							// line break after the padding. DeleteText widens it to both
							// characters of the break.
							DeleteText(1);
						}
						break;
                    case ecCmdConst.Unit.smDeleteWord:
						DeleteText(CountCharsForward(this, CaretStrPos));
						break;
					case ecCmdConst.Unit.smDeleteLastWord:
						DeleteText(-CountCharsBackward(this, CaretStrPos));
						break;
					case ecCmdConst.Unit.smDeleteBOL:
						// Math.Min limits the deletion to real characters. A caret at X=10 on a
						// 6-character line deletes 6.
						DeleteText(-Math.Min(LineLength(FCaretPos.Y), FCaretPos.X));
						break;
					case ecCmdConst.Unit.smDeleteEOL:
						// With nothing between the caret and the line end there is nothing to
						// delete.
						if (FCaretPos.X >= LineLength(FCaretPos.Y)) return;
                        DeleteText(LineLength(FCaretPos.Y) - FCaretPos.X);
						break;
					case ecCmdConst.Unit.smDeleteLine:
						// A caret below the last line has no line to delete.
						if (Lines.Count <= FCaretPos.Y) return;
                        // The caret goes to column 0 first because DeleteText deletes from the
                        // caret, so the deletion starts at the beginning of the line.
                        CaretPos = Borland.Vcl.Types.Unit.Point(0, FCaretPos.Y);
						DeleteText(Lines.LineSpace(FCaretPos.Y));
						break;
					case ecCmdConst.Unit.smClearAll:
						CaretPos = Borland.Vcl.Types.Unit.Point(0, 0);
						DeleteText(Lines.TextLength());
						break;
					case ecCmdConst.Unit.smChar:
						if (Data == null) return;
						char c = (char) Data;
						// Control characters below 32 are dropped. Tabs and line breaks come in
						// through their own commands.
						if (c < 32) return;
						{
							if (Lines.Count > CaretPos.Y) i = LineLength(CaretPos.Y);
							else i = 0;
                            // A character is overwritten only inside the line, in replace mode and
                            // with no selection. At or past the line end it is inserted. The caret
                            // advances only if ReplaceText succeeds.
                            if (CaretPos.X < i && FReplaceMode && FSelLength == 0)
                            {
                                if (ReplaceText(CaretStrPos, 1, c.ToString())) CaretStrPos += 1;
                            }
                            else InsertText(c.ToString());
							if (FOnInsertChar == null) return;
							// After a normal insert or replace the caret sits just after the new
							// character, so CaretStrPos - 1 is that character's offset.
							FOnInsertChar(this, c, CaretStrPos - 1);
						}
						break;
					case ecCmdConst.Unit.smString:
						if (Data == null) return;
						InsertText(Data as string);
						break;
					case ecCmdConst.Unit.smLineBreak:
						if ((FOptions & TSyntaxMemoOptions.soAutoIndentMode) != 0)
							InsertText("\r\n" + MakeIndentString(this, FindParentIndentLine(this, FCaretPos.Y, FCaretPos.X + 1)));
						else InsertText("\r\n");
						break;
                    case ecCmdConst.Unit.smInsertLine:
						// The break is inserted at the caret and the caret is put back, so a new
						// line opens below while the caret stays where it was.
						TPoint oldCaret = CaretPos;
						InsertText("\r\n");
						CaretPos = oldCaret;
						break;
					case ecCmdConst.Unit.smBlockIndent:
						// FBlockIndent shifts the selection right, and its negation shifts it back
						// left.
						ShiftSelection(FBlockIndent, false);
						break;
					case ecCmdConst.Unit.smBlockUnindent:
						ShiftSelection(-FBlockIndent, false);
						break;
					case ecCmdConst.Unit.smTab:
                        switch (TabMode)
                        {
                            case TTabMode.tmSpaces:
                            case TTabMode.tmSmartTab:
                                // Work is done in logical columns, so tabs earlier in the line are
                                // counted by display width. j - i spaces fill the gap: i=5 and j=8
                                // insert three.
                                i = LinesPosToLog(FCaretPos).X;
                                if (TabMode == TTabMode.tmSpaces) j = TabList.NextTab(i);
							    else j = FindNextWordStartLog(this, i, FCaretPos.Y);
                                // Inside the text the gap is filled with spaces. At or past the
                                // line end the caret just moves to column j and no characters are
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
					case ecCmdConst.Unit.smTabChar:
						InsertText("\t");
						break;
					case ecCmdConst.Unit.smUpperCase:
					case ecCmdConst.Unit.smLowerCase:
					case ecCmdConst.Unit.smToggleCase:
					case ecCmdConst.Unit.smTitleCase:
						// WordRangeAtPos sets l to the start and i to the end of the word at the
						// caret. An empty range means there is no word and nothing changes.
						WordRangeAtPos(CaretPos, ref l, ref i);
						if (i <= l) return;
                        // The offset from smUpperCase is passed as the kind of case change.
                        ChangeTextCase(this, l, i - l, u.Command - ecCmdConst.Unit.smUpperCase);
						break;
					case ecCmdConst.Unit.smUpperCaseBlock:
					case ecCmdConst.Unit.smLowerCaseBlock:
					case ecCmdConst.Unit.smToggleCaseBlock:
					case ecCmdConst.Unit.smTitleCaseBlock:
						// With no selection only the character at the caret changes. A column
						// selection goes through ChangeBlockCase, other selections through the
						// FSelStart and FSelLength range.
						if (!HaveSelection()) ChangeTextCase(this, CaretStrPos, 1, u.Command - ecCmdConst.Unit.smUpperCaseBlock);
                        else if (SelectMode != TSyntSelectionMode.msColumn) ChangeTextCase(this, FSelStart, FSelLength, u.Command - ecCmdConst.Unit.smUpperCaseBlock);
                        else ChangeBlockCase(this, u.Command - ecCmdConst.Unit.smUpperCaseBlock);
						break;
					case ecCmdConst.Unit.smInsertMode:
						ReplaceMode = false;
						break;
					case ecCmdConst.Unit.smOverwriteMode:
						ReplaceMode = true;
						break;
					case ecCmdConst.Unit.smToggleMode:
						ReplaceMode = !ReplaceMode;
						break;
					case ecCmdConst.Unit.smNormalSelect:
						SelectMode = TSyntSelectionMode.msNormal;
						break;
					case ecCmdConst.Unit.smColumnSelect:
						SelectMode = TSyntSelectionMode.msColumn;
						break;
					case ecCmdConst.Unit.smLineSelect:
						SelectMode = TSyntSelectionMode.msLine;
						break;
					case ecCmdConst.Unit.smGotoBookmark0:
					case ecCmdConst.Unit.smGotoBookmark1:
					case ecCmdConst.Unit.smGotoBookmark2:
					case ecCmdConst.Unit.smGotoBookmark3:
					case ecCmdConst.Unit.smGotoBookmark4:
					case ecCmdConst.Unit.smGotoBookmark5:
					case ecCmdConst.Unit.smGotoBookmark6:
					case ecCmdConst.Unit.smGotoBookmark7:
					case ecCmdConst.Unit.smGotoBookmark8:
					case ecCmdConst.Unit.smGotoBookmark9:
						// The bookmark index is the offset from smGotoBookmark0. The set commands
						// below compute it the same way from smSetBookmark0 and toggle that
						// bookmark.
						GotoBookmark(u.Command - ecCmdConst.Unit.smGotoBookmark0);
						break;
					case ecCmdConst.Unit.smSetBookmark0:
					case ecCmdConst.Unit.smSetBookmark1:
					case ecCmdConst.Unit.smSetBookmark2:
					case ecCmdConst.Unit.smSetBookmark3:
					case ecCmdConst.Unit.smSetBookmark4:
					case ecCmdConst.Unit.smSetBookmark5:
					case ecCmdConst.Unit.smSetBookmark6:
					case ecCmdConst.Unit.smSetBookmark7:
					case ecCmdConst.Unit.smSetBookmark8:
					case ecCmdConst.Unit.smSetBookmark9:
						ToggleBookmark(u.Command - ecCmdConst.Unit.smSetBookmark0);
						break;
					case ecCmdConst.Unit.smDropMarker:
						// With no point given, the marker is dropped at the caret.
						if (Data == null) DropMarker(CaretPos);
                        else DropMarker((TPoint) Data);
						break;
					case ecCmdConst.Unit.smCollectMarker:
						CollectMarker();
						break;
					case ecCmdConst.Unit.smSwapMarker:
						SwapMarker();
						break;
					case ecCmdConst.Unit.smChangeRangeSide:
						JumpToMatchDelim();
						break;
					case ecCmdConst.Unit.smToggleCollapse:
						ToggleCollapse(FCaretPos.Y);
						break;
					case ecCmdConst.Unit.smCollapse:
						CollapseNearest(FCaretPos.Y);
						break;
					case ecCmdConst.Unit.smExpand:
						// The line is toggled only when IsLineCollapsed returns 1, the same test
						// IsCommandEnabled uses for smExpand.
						if (IsLineCollapsed(FCaretPos.Y) != 1) return;
                        ToggleCollapse(FCaretPos.Y);
						break;
					case ecCmdConst.Unit.smFullCollapse:
						FullCollapse();
						break;
					case ecCmdConst.Unit.smFullExpand:
						FullExpand();
						break;
					case ecCmdConst.Unit.smCollapseSelection:
						// The range is given as string offsets of the selection start and end.
						CollapseLines(this.FSelStart, this.FSelStart + this.FSelLength);
						break;
					case ecCmdConst.Unit.smToggleNonPrinted:
						NonPrinted.Visible = !NonPrinted.Visible;
						break;
					case ecCmdConst.Unit.smIncrementalSearch:
						IncSearchStart(-1);
						break;
				}
			}
		}

		/// <summary>
		/// This mirrors ExecCommand's cases for enabling UI. Commands not listed fall to default
		/// and count as enabled.
		/// </summary>
		public virtual bool IsCommandEnabled(int Command, [DefaultParameterValue(null)] object Data)
		{
			int i = 0;
			int j = 0;
			// Commands below 300 fold to their remainder modulo 100, so 205 and 105 both test as
			// 5. Values from 300 up are unchanged.
			if (Command < 300) Command %= 100;
			switch (Command)
			{
				case ecCmdConst.Unit.smLeft:
					if ((FOptions & TSyntaxMemoOptions.soKeepCaretInText) != 0)
						return FCaretPos.X > 0 || FCaretPos.Y > 0;
					return FCaretPos.X > 0;
				case ecCmdConst.Unit.smUp:
				case ecCmdConst.Unit.smPageUp:
					return FCaretPos.Y > 0;
				case ecCmdConst.Unit.smDown:
				case ecCmdConst.Unit.smPageDown:
				case ecCmdConst.Unit.smPageBottom:
				case ecCmdConst.Unit.smEditorBottom:
					// These are disabled on the last line or below it, and always when the text is
					// empty.
					return FCaretPos.Y < Lines.Count - 1;
				case ecCmdConst.Unit.smLineStart:
				case ecCmdConst.Unit.smPageLeft:
				case ecCmdConst.Unit.smPageTop:
				case ecCmdConst.Unit.smEditorTop:
					return FCaretPos.X > 0;
				case ecCmdConst.Unit.smLineEnd:
					return FCaretPos.X < LineLength(FCaretPos.Y) - 1;
				case ecCmdConst.Unit.smGotoXY:
					return Data != null;
				case ecCmdConst.Unit.smCopy:
				case ecCmdConst.Unit.smCopyAsRTF:
					return HaveSelection();
				case ecCmdConst.Unit.smCut:
				case ecCmdConst.Unit.smClearSelection:
					// Cut and clear need a selection, a writable editor and CanClearSelection.
					// Copy needs only a selection.
					return HaveSelection() && !ReadOnly && CanClearSelection();
				case ecCmdConst.Unit.smPaste:
					return CanPaste;
				case ecCmdConst.Unit.smUndo:
					return CanUndo;
				case ecCmdConst.Unit.smRedo:
					return CanRedo();
				case ecCmdConst.Unit.smSelectAll:
					return Lines.Count > 0;
				case ecCmdConst.Unit.smScrollUp:
				case ecCmdConst.Unit.smScrollPageUp:
				case ecCmdConst.Unit.smScrollAbsUp:
					return ScrollPosY > 0;
				case ecCmdConst.Unit.smScrollDown:
				case ecCmdConst.Unit.smScrollPageDown:
				case ecCmdConst.Unit.smScrollAbsDown:
					return ScrollPosY < FLineCount - 2;
				case ecCmdConst.Unit.smScrollLeft:
				case ecCmdConst.Unit.smScrollPageLeft:
				case ecCmdConst.Unit.smScrollAbsLeft:
					return ScrollPosX > 0;
				case ecCmdConst.Unit.smDeleteLastChar:
					// Backspace is enabled everywhere except at the very start of the text.
					return !ReadOnly && (FCaretPos.X > 0 || FCaretPos.Y > 0);
				case ecCmdConst.Unit.smDeleteChar:
				case ecCmdConst.Unit.smDeleteWord:
				case ecCmdConst.Unit.smDeleteLastWord:
				case ecCmdConst.Unit.smDeleteBOL:
				case ecCmdConst.Unit.smDeleteEOL:
				case ecCmdConst.Unit.smDeleteLine:
				case ecCmdConst.Unit.smClearAll:
				case ecCmdConst.Unit.smBlockIndent:
				case ecCmdConst.Unit.smBlockUnindent:
					return !ReadOnly && Lines.Count > 0;
				case ecCmdConst.Unit.smLineBreak:
				case ecCmdConst.Unit.smInsertLine:
				case ecCmdConst.Unit.smTab:
				case ecCmdConst.Unit.smTabChar:
					// Insertions check CanInsertText at the caret's string offset, the same offset
					// InsertText checks.
					return !ReadOnly && CanInsertText(CaretStrPos);
				case ecCmdConst.Unit.smChar:
				case ecCmdConst.Unit.smString:
					return Data != null && !ReadOnly && CanInsertText(CaretStrPos);
				case ecCmdConst.Unit.smUpperCase:
				case ecCmdConst.Unit.smLowerCase:
				case ecCmdConst.Unit.smToggleCase:
				case ecCmdConst.Unit.smTitleCase:
					WordRangeAtPos(CaretPos, ref i, ref j);
					return j > i && !ReadOnly;
				case ecCmdConst.Unit.smUpperCaseBlock:
				case ecCmdConst.Unit.smLowerCaseBlock:
				case ecCmdConst.Unit.smToggleCaseBlock:
				case ecCmdConst.Unit.smToggleMode:
					return !ReadOnly;
				case ecCmdConst.Unit.smInsertMode:
					return !ReadOnly && ReplaceMode;
				case ecCmdConst.Unit.smOverwriteMode:
					return !ReadOnly && !ReplaceMode;
				case ecCmdConst.Unit.smColumnSelect:
					return (FOptions & TSyntaxMemoOptions.soEnableBlockSel) != 0;
				case ecCmdConst.Unit.smGotoBookmark0:
				case ecCmdConst.Unit.smGotoBookmark1:
				case ecCmdConst.Unit.smGotoBookmark2:
				case ecCmdConst.Unit.smGotoBookmark3:
				case ecCmdConst.Unit.smGotoBookmark4:
				case ecCmdConst.Unit.smGotoBookmark5:
				case ecCmdConst.Unit.smGotoBookmark6:
				case ecCmdConst.Unit.smGotoBookmark7:
				case ecCmdConst.Unit.smGotoBookmark8:
				case ecCmdConst.Unit.smGotoBookmark9:
					// Bookmarks that were never set read as -1 and disable the jump.
					return get_Bookmarks(Command - ecCmdConst.Unit.smGotoBookmark0) != -1;
				case ecCmdConst.Unit.smCollectMarker:
				case ecCmdConst.Unit.smSwapMarker:
					return FMarkers.Count > 0;
				case ecCmdConst.Unit.smToggleCollapse:
					return IsLineCollapsed(CaretPos.Y) >= 0;
				case ecCmdConst.Unit.smCollapse:
					i = IsLineCollapsed(FCaretPos.Y);
					return i == 0 || i == -1 || i == -2;
				case ecCmdConst.Unit.smExpand:
					return IsLineCollapsed(FCaretPos.Y) == 1;
				case ecCmdConst.Unit.smFullCollapse:
					return SyntObj != null || FUserRanges.FCollapsible.Count > 0;
				case ecCmdConst.Unit.smFullExpand:
					return FCollapsed.Count > 0;
				case ecCmdConst.Unit.smCollapseSelection:
					// Collapsing a selection needs a stream selection whose start and end fall on
					// different lines.
					return SelectMode != TSyntSelectionMode.msColumn && FSelLength > 0 &&
						StrPosToCaretPos(FSelStart).Y < StrPosToCaretPos(FSelStart + FSelLength).Y;
				default:
					return true;
			}
        }

		/// <summary>
		/// For an edit action the result is whether the control has focus. Enabled is updated only
		/// when it does, so an unfocused control returns false and leaves the action unchanged.
		/// </summary>
		public override bool UpdateAction(TBasicAction Action)
		{
		    bool result;
			if (Action is TEditAction)
			{
                result = Focused();
			    if (result)
                    if (Action is TEditCopy) (Action as TEditAction).Enabled = HaveSelection();
                    else if (Action is TEditCut || Action is TEditDelete)
                    {
                        int ar;
                        // Cut and Delete are enabled only with a selection in a writable editor.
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

		/// <summary>
		/// Every TEditAction is reported as handled, including subclasses not listed here. Other
		/// actions go to the base class.
		/// </summary>
		public override bool ExecuteAction(TBasicAction Action)
		{
		    bool result;
			if (Action is TEditAction)
			{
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
                // Components are registered for free notification with this control.
                if (Client is Component) TComponentHelper.FreeNotification((Component) Client, this);
            }
		}

		public void RemoveClient(object Client)
		{
			FSyntClients.Remove(Client);
		}

		public void ExportToRtf([In] string FileName)
		{
			// The exporter has no owner, so it is freed in finally even if saving throws.
			TRTFSyntExport exporter = new TRTFSyntExport(null);
			try
			{
				exporter.SyntMemo = this;
				exporter.SaveToFile(FileName);
			}
			finally
			{
				exporter.Free();
			}
		}

		public void ExportToHTML([In] string FileName)
		{
			// This follows the same create, assign, save and free sequence as ExportToRtf, with
			// the HTML exporter.
			THTMLSyntExport exporter = new THTMLSyntExport(null);
			try
			{
				exporter.SyntMemo = this;
				exporter.SaveToFile(FileName);
			}
			finally
			{
				exporter.Free();
			}
		}

		public void BeginUpdate()
		{
		    // Only the outermost call opens an undo group. Nested calls only raise the count.
		    if (FUpdateCount == 0) BeginUndoGroup();
		    FUpdateCount++;
		}

		public void EndUpdate()
		{
            FUpdateCount--;
            // The count is clamped at 0, so an extra EndUpdate cannot push it negative. Each call
            // that leaves it at 0 closes the undo group, validates sync editing and refreshes the
            // editor, in that order.
            if (FUpdateCount <= 0)
            {
                FUpdateCount = 0;
                EndUndoGroup();
                FSyncEditing.Validate();
                UpdateEditor();
            }
		}

		/// <summary>
		/// Inserts s at the caret, giving it its own undo entry, and then moves the caret to the
		/// end of the inserted text.
		/// </summary>
		public void InsertText(string s)
		{
			bool padded;
			int pos;
			// Null and empty strings do nothing.
			if ((s ?? "") != "")
			{
				// A selection blocks the insert unless it can be cleared. The caret offset must
				// also accept text.
				if (!HaveSelection() || CanClearSelection())
				{
					if (CanInsertText(CaretStrPos))
					{
						BeginUpdate();
						try
						{
                            if (HaveSelection() && (FOptions & TSyntaxMemoOptions.soOverwriteBlocks) != 0) ClearSelection();
                            int ur;
						    // Text is padded when the caret is past the end of an existing line
						    // and s is not a bare line break. At X=10 on a 6-character line,
						    // inserting "x" inserts four spaces and then "x".
						    if (FCaretPos.Y >= Lines.Count || FCaretPos.X <= LineLength(FCaretPos.Y) || s == "\r\n") ur = 0;
						    else ur = 1;
						    padded = ur != 0;
                            if (padded) s = Borland.Delphi.System.Unit.StringOfChar(' ', FCaretPos.X - LineLength(FCaretPos.Y)) + s;
						    pos = CaretStrPos;
                            // Padded text always takes the plain path. Otherwise, when
                            // SyncInsDelOper returns true, the undo record and IntInsertText are
                            // skipped. pos is passed by ref and may be adjusted.
                            if (padded || !SyncInsDelOper(ref pos, 0, s))
                            {
                                AddUndo(TTextOperation.toInsert, s, "", pos, true);
                                IntInsertText(pos, s);
                            }

						    pos += s?.Length ?? 0;
							// FExternCaretChange leaves the caret where it is. Otherwise the caret
							// goes after the inserted text.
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

		/// <summary>
		/// Count is signed. A negative count deletes backwards from the caret, a positive one
		/// deletes forwards.
		/// </summary>
		public void DeleteText(int Count)
		{
		    int pos;
			pos = CaretStrPos;
			bool deleteForward = Count > 0;
            if (Count < 0)
            {
                if (pos == 0) return;
			    Count = -Count;
                // A backward deletion stops at the start of the text. At offset 3, Count -5
                // deletes three characters from offset 0.
                if (pos < Count)
                {
                    Count = pos;
					pos = 0;
				}
                else pos -= Count;
            }
			// A forward deletion stops at the end of the text. A count that ends up at 0 makes the
			// whole call do nothing.
			Count = Math.Min(Count, Lines.TextLength() - pos);
			if (Count > 0 && CanDeleteText(pos, Count))
			{
				BeginUpdate();
				try
				{
					// If either end falls between the two characters of a line break, the range
					// widens by one so the break is never split. Backspace at the start of a line
					// lands between them, becoming Count 2 starting one character earlier.
					if (IsInsideLineBreak(this, Count + pos)) Count++;
					if (IsInsideLineBreak(this, pos))
					{
						Count++;
						pos--;
					}

				    // As in InsertText, when SyncInsDelOper returns true the normal undo record
				    // and IntDeleteText are skipped.
				    if (!SyncInsDelOper(ref pos, -Count, ""))
                    {
                        // SubString is 1-based, hence pos + 1 for the 0-based offset.
                        AddUndo(TTextOperation.toDelete, "", Lines.SubString(pos + 1, Count), pos, !deleteForward);
                        IntDeleteText(pos, Count);
                    }

				    // The caret goes to the start of the deleted range unless an outside caret
				    // change is in progress.
				    if (!FExternCaretChange) CaretStrPos = pos;
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		/// <summary>
		/// Moves the selection to toCaretPos, or copies it when Copying is true. Stream and column
		/// selections take different paths.
		/// </summary>
		public void MoveText(TPoint toCaretPos, bool Copying)
		{
		    int right;
		    // Assignments to insertPos below move only the insert offset. The caret changes through
		    // SetSelection.
		    int insertPos;
		    int left;
		    int spaces;
		    string lastLine;
		    TStringList strs;
			// The target must lie outside the selection, on an existing line or the one just after
			// the last, and there must be a selection.
			if (!PosInSelection(toCaretPos) && toCaretPos.Y >= 0 && toCaretPos.Y <= Lines.Count && HaveSelection())
			{
				// A copy leaves the selection in place, so only a move needs CanClearSelection.
				if (Copying || CanClearSelection())
				{
					if (CanInsertText(CaretPosToStrPos(toCaretPos)))
					{
						BeginUpdate();
						try
						{
							if (SelectMode != TSyntSelectionMode.msColumn)
							{
							    insertPos = CaretPosToStrPos(toCaretPos);
							    string movedText = Lines.SubString(FSelStart + 1, FSelLength);
							    // The padding is measured from the target line before any
							    // deletion. A target at X=10 on a 6-character line needs 4 spaces.
							    spaces = toCaretPos.X - LineLength(toCaretPos.Y);
							    if (!Copying)
							    {
							        // The deletion happens before the insert, so a target after
							        // the selection shifts left by the selection length. With
							        // start 10, length 5 and target 30, the text goes to 25.
							        if (insertPos > FSelStart) insertPos -= FSelLength;
							        AddUndo(TTextOperation.toDelete, "", movedText, FSelStart, true);
							        IntDeleteText(FSelStart, FSelLength);
							    }

							    if (spaces > 0) movedText = Borland.Delphi.System.Unit.StringOfChar(' ', spaces) + movedText;
							    else spaces = 0;
							    AddUndo(TTextOperation.toInsert, movedText, "", insertPos, true);
							    IntInsertText(insertPos, movedText);
							    // The new selection starts after the padding and covers only the
							    // moved text.
							    insertPos += spaces;
							    SetSelection(insertPos, (movedText?.Length ?? 0) - spaces);
							}
							else
							{
                                // When moving within the block's own rows to a point right of the
                                // block, the target shifts left by the block's width on that row,
                                // because the block is removed first.
                                if (!Copying && toCaretPos.Y >= FBlock.Top && toCaretPos.Y <= FBlock.Bottom)
                                {
                                    left = LogToLinesPos(Borland.Vcl.Types.Unit.Point(FBlock.Left, toCaretPos.Y)).X;
                                    right = LogToLinesPos(Borland.Vcl.Types.Unit.Point(FBlock.Right, toCaretPos.Y)).X;
                                    if (toCaretPos.X > right) toCaretPos.X = toCaretPos.X - (right - left);
                                }

                                strs = new TStringList();
								try
								{
									// The selected text is read before ClearSelection removes it.
									strs.Text = GetSelText();
									if (!Copying) ClearSelection();
									InsertTextBlock(strs, toCaretPos);
                                    lastLine = strs.get_Strings(strs.Count - 1);
                                    // The caret ends after the last inserted row: its column is
                                    // the target column plus that row's length.
                                    CaretPos = Borland.Vcl.Types.Unit.Point(toCaretPos.X + (lastLine?.Length ?? 0), toCaretPos.Y + strs.Count - 1);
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
