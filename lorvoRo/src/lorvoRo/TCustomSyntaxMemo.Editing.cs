/*
 * Editing operations of the syntax memo: moving, copying, replacing and pasting text in stream or
 * column selection mode, tab expansion, grouped undo and redo, conversions between string offsets,
 * caret positions, logical (tab-expanded) columns and mouse points, folding of syntax and user
 * ranges, indenting and trailing-blank removal. Most changes run between BeginUpdate and
 * EndUpdate, change Lines through IntInsertText or IntDeleteText, and record each change with
 * AddUndo. Stream selections live in FSelStart/FSelLength, column selections in FBlock as logical
 * columns and line rows, and folded ranges in FCollapsed. Undo and redo records share
 * Lines.UndoList, where the last RedoCount entries are the redoable ones.
 */
#pragma warning disable 109

using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using prileTor;
using evriLin;
using ixteLio;

namespace lorvoRo
{

	public partial class TCustomSyntaxMemo : Borland.Vcl.TCustomControl, ixteLio.IecTextClient, ixteLio.IecSyntClient
	{
		public void MoveText(Borland.Vcl.TPoint toCaretPos, bool Copying)
		{
			// Moving needs a target outside the selection, a row from 0 up to Lines.Count (one
			// past the last line, to append), and an existing selection.
			if (!(PosInSelection(toCaretPos)) && toCaretPos.Y >= 0 && toCaretPos.Y <= Lines.Count && (HaveSelection()))
				if (Copying || (CanClearSelection()))
					if (CanInsertText(CaretPosToStrPos(toCaretPos)))
					{
						{
							BeginUpdate();
							try
							{
								if (SelectMode != TSyntSelectionMode.msColumn)
								{
									// p is the target as a string offset. i is how far the target
									// column lies past the end of its line, and that many spaces
									// of padding go in front of the text.
									int p = CaretPosToStrPos(toCaretPos);
									string c = Lines.SubString(FSelStart + 1, FSelLength);
									int i = toCaretPos.X - LineLength(toCaretPos.Y);
									if (!(Copying))
									{
										// Deleting the selection first moves any later target
										// left. For example, with a selection at 10 of length 5
										// and a target at 20, the text goes in at 15.
										if (p > FSelStart)
											p = p - FSelLength;
										AddUndo(TTextOperation.toDelete, "", c, FSelStart, true);
										IntDeleteText(FSelStart, FSelLength);
									}
									if (i > 0)
										c = (Borland.Delphi.Units.System.StringOfChar(' ', i)) + c;
									else
										i = 0;
									AddUndo(TTextOperation.toInsert, c, "", p, true);
									IntInsertText(p, c);
									p = p + i;
									// The new selection starts after the padding and covers only
									// the moved text, so the padding is not selected.
									SetSelection(p, (c?.Length ?? 0) - i);
								}
								else
								{
									// When the block is moved within its own rows, clearing it
									// first pulls text right of the block left by the block's
									// width in characters, so the target column is moved back by
									// that width.
									if (!(Copying) && (toCaretPos.Y >= FBlock.Top && toCaretPos.Y <= FBlock.Bottom))
									{
										Borland.Vcl.TPoint a = LogToLinesPos(Borland.Vcl.Units.Types.Point(FBlock.Left,toCaretPos.Y));
										int left = a.X;
										int right = LogToLinesPos(Borland.Vcl.Units.Types.Point(FBlock.Right,toCaretPos.Y)).X;
										if (toCaretPos.X > right)
											toCaretPos.X = toCaretPos.X - (right - left);
									}
									{
										TStringList b = new TStringList();
										try
										{
											b.Text = GetSelText();
											if (!(Copying))
											{
												ClearSelection();
											}
											// Each line of the block goes onto successive rows
											// from the target row. The caret then lands after the
											// last inserted line's text.
											InsertTextBlock(b, toCaretPos);
											{
												int cp = toCaretPos.X;
												string p = b.get_Strings((b.Count - 1));
												CaretPos = Borland.Vcl.Units.Types.Point(cp + (p?.Length ?? 0),toCaretPos.Y + b.Count - 1);
											}
										}
										finally
										{
											b.Free();
										}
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

		/// <summary>
		/// Returns whether the range may be deleted. When SyncInsDelOper returns true, this method
		/// changes no text and adds no undo record itself, and it may change Pos by reference.
		/// </summary>
		public bool ReplaceText(int Pos, int Count, [System.Runtime.InteropServices.In()] string RepStr)
		{
			bool Result = CanDeleteText(Pos, Count);
			if (Result)
			{
				BeginUpdate();
				try
				{
					if (!(SyncInsDelOper(ref Pos, -Count, RepStr)))
					{
						string oldText;
						// SubString takes a one-based start, hence Pos + 1. The old text is kept
						// so that one toInsert record holds both the new and the replaced text.
						oldText = Lines.SubString(Pos + 1, Count);
						IntDeleteText(Pos, Count);
						IntInsertText(Pos, RepStr);
						AddUndo(TTextOperation.toInsert, RepStr, oldText, Pos, true);
					}
				}
				finally
				{
					EndUpdate();
				}
			}
			return Result;
		}

		/// <summary>
		/// Inserts each string of Block on a new row starting at CarPos, padding with spaces up to
		/// column CarPos.X. Returns the string offset just after the last inserted text, or 0 for
		/// an empty block.
		/// </summary>
		public int InsertTextBlock(Borland.Vcl.TStrings Block, Borland.Vcl.TPoint CarPos)
		{
			int Result;
			BeginUpdate();
			try
			{
				Result = 0;
				int i = 0;
				int iCnt = Block.Count - 1;
				while (i <= iCnt)
				{
					string S = Block.get_Strings(i);
					// Rows past the end of the text are appended at the end. When
					// Lines.IsNullEnd() is true, the line is wrapped in line breaks.
					if (CarPos.Y >= Lines.Count)
					{
						S = (Borland.Delphi.Units.System.StringOfChar(' ', CarPos.X)) + S;
						if (Lines.IsNullEnd())
							S = "\r\n" + S + "\r\n";
						Result = Lines.TextLength();
					}
					else
					{
						// StringOfChar with a count of zero or less gives an empty string, so no
						// padding goes in when the line already reaches the column.
						S = (Borland.Delphi.Units.System.StringOfChar(' ', CarPos.X - LineLength(CarPos.Y))) + S;
						Result = CaretPosToStrPos(CarPos);
					}
					// A line that may not be inserted is skipped, but the next string still goes
					// to the following row.
					if (CanInsertText(Result))
					{
						IntInsertText(Result, S);
						AddUndo(TTextOperation.toInsert, S, "", Result, true);
						Result = Result + (S?.Length ?? 0);
					}
					CarPos.Y = CarPos.Y + 1;
					i++;
				}
			}
			finally
			{
				EndUpdate();
			}
			return Result;
		}

		/// <summary>
		/// Repaints and updates the scroll bar and caret only outside any BeginUpdate nesting.
		/// </summary>
		public void UpdateEditor()
		{
			if (FUpdateCount == 0)
			{
				this.Invalidate();
				AdjustScrollBar();
				UpdateCaretPos();
			}
		}

		/// <summary>
		/// Replaces each tab in the range with spaces up to the next tab stop. An AEnd of -1 means
		/// the end of the text.
		/// </summary>
		public void ConvertTabs(int AStart, int AEnd)
		{
			int i;
			int Spaces;
			BeginUpdate();
			try
			{
				if (AEnd == -1)
					AEnd = Lines.TextLength();
				{
					// The loop walks backwards, so longer replacement text never shifts positions
					// it has yet to visit.
					i = AEnd;
					while (i >= AStart)
					{
						// Lines[i] is read while the replacement starts at i - 1, so this indexer
						// runs one ahead of the zero-based offsets ReplaceText takes.
						if (Lines[i] == '\t')
						{
							Spaces = LinesPosToLog(StrPosToCaretPos(i)).X;
							// The space count is the gap from the computed logical column to
							// TabList's next stop. For example, column 5 with a next stop of 8
							// gives 3 spaces.
							Spaces = TabList.NextTab(Spaces) - Spaces;
							ReplaceText(i - 1, 1, Borland.Delphi.Units.System.StringOfChar(' ', Spaces));
						}
						i--;
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Moves a position off folded or hidden-styled text. With Grow it moves forward, otherwise
		/// backward. The row is clamped into 0..Lines.Count-1.
		/// </summary>
		public Borland.Vcl.TPoint SkipHidden(int X, int Line, bool Grow)
		{
			Borland.Vcl.TPoint Result;
			int j;
			int LCol;
			int RCol;
			int RowLen;
			Result.Y = SkipInvisible(Line, Grow);
			if (Result.Y >= Lines.Count)
				Result.Y = Lines.Count - 1;
			if (Result.Y < 0)
				Result.Y = 0;
			Result.X = X;
			int ColPos = 0;
			if (CollapseStyle != TCollapseStyle.csNone && !string.IsNullOrEmpty(GetColRangeTextAtPos(Result.Y, ref ColPos)))
			{
				// ColPos comes back as a string offset and is turned into a one-based column
				// within the row, where the folded range's text starts.
				ColPos = ColPos - Lines.LineIndex(Result.Y) + 1;
				if (ColPos < Result.X)
				{
					// Past the fold start, growing jumps to column 0 of the first row after the
					// collapsed range (cr.Line + cr.LineCount). Otherwise the column is clamped to
					// the fold start.
					if (Grow)
					{
						Result.X = 0;
						TCollapsedRange cr = FCollapsed.GetCollapsed(Result.Y);
						if (cr != null)
						{
							Result.Y = cr.Line + cr.LineCount;
						}
					}
					else
						Result.X = ColPos;
				}
			}

			RowLen = Lines.LineLength(Result.Y);
			// Only a column strictly inside the row is checked for hidden style, one character at
			// a time from offset j. SetCanvasAtPos sets FHiddenStyle for the character it is
			// given.
			if (X < RowLen && X != 0)
			{
				j = CaretPosToStrPos(Result);
				if (Grow)
				{
					int iCnt = Result.X;
					LCol = RowLen;
					RCol = iCnt;
					int iCnt0 = LCol;
					int i0 = RCol;
					// Growing probes at most RowLen - X + 1 characters to the right and stops at
					// the first character that is not hidden.
					LCol = LCol - RCol + 1;
					if (iCnt0 >= i0)
					{
						do
						{
							SetCanvasAtPos(Canvas, j);
							if (!(FHiddenStyle))
								break;
							j = j + 1;
							Result.X = Result.X + 1;
							LCol = LCol - 1;
						}
						while (LCol != 0);
					}
				}
				else
				{
					// Shrinking probes at most X + 1 characters to the left, down to column 0,
					// with the same stop rule.
					int i = Result.X;
					if (i >= 0)
					{
						do
						{
							SetCanvasAtPos(Canvas, j);
							if (!(FHiddenStyle))
								break;
							j = j - 1;
							Result.X = Result.X - 1;
							i = i - 1;
						}
						while (i != -1);
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// The group index is one past the group of the newest undoable record (at UndoList.Count -
		/// RedoCount - 1), or 0 when none exists. A nested call recomputes it.
		/// </summary>
		public void BeginUndoGroup()
		{
			FGroupUndoCount++;
			TSyntMemoStrings iCnt = Lines;
			if (iCnt.UndoList.Count - iCnt.RedoCount > 0)
				FGroupIndex = ((iCnt.UndoList.get_Items((iCnt.UndoList.Count - iCnt.RedoCount - 1)) as TUndoRec).GroupIndex)+ 1;
			else
				FGroupIndex = 0;
		}

		/// <summary>
		/// Only when the nesting count falls to zero or below is it reset, and the group index set
		/// back to -1.
		/// </summary>
		public void EndUndoGroup()
		{
			FGroupUndoCount--;
			if (FGroupUndoCount <= 0)
			{
				FGroupUndoCount = 0;
				FGroupIndex = -1;
			}
		}

		public void Undo()
		{
			int prevGroup;
			int prevPos;
			// One SingleUndo runs per pass. Passes go on while undoable records remain,
			// soGroupUndo is set, and the next record has the same GroupIndex as the one just
			// undone.
			if (CanUndo)
			{
				BeginUpdate();
				try
				{
					TSyntMemoStrings iCnt;
					iCnt = Lines;
					do
					{
						// The group is read before SingleUndo, because the loop test then compares
						// it with the record that has become next.
						prevGroup = (iCnt.UndoList.get_Items((iCnt.UndoList.Count - iCnt.RedoCount - 1)) as TUndoRec).GroupIndex;
						prevPos = SingleUndo();
					}
					while (!(iCnt.UndoList.Count - iCnt.RedoCount <= 0 || (FOptions & TSyntaxMemoOptions.soGroupUndo) == 0 || (iCnt.UndoList.get_Items((iCnt.UndoList.Count - iCnt.RedoCount - 1)) as TUndoRec).GroupIndex != prevGroup));
					// The caret goes to the position returned by the last undone record.
					CaretStrPos = prevPos;
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		public void Redo()
		{
			int prevGroup;
			int prevPos;
			if (CanRedo())
			{
				// FSkipUndo stays raised for the whole loop and is lowered in finally, so it is
				// cleared even if a SingleRedo throws.
				FSkipUndo = true;

				{
					BeginUpdate();
					try
					{
						TSyntMemoStrings iCnt;
						iCnt = Lines;
						do
						{
							// The next redoable record sits at UndoList.Count - RedoCount, just
							// after the last undoable one.
							prevGroup = (iCnt.UndoList.get_Items((iCnt.UndoList.Count - iCnt.RedoCount)) as TUndoRec).GroupIndex;
							prevPos = SingleRedo();
						}
						while (!(Lines.RedoCount <= 0 || (FOptions & TSyntaxMemoOptions.soGroupRedo) == 0 || (iCnt.UndoList.get_Items((iCnt.UndoList.Count - iCnt.RedoCount)) as TUndoRec).GroupIndex != prevGroup));
						CaretStrPos = prevPos;
					}
					finally
					{
						FSkipUndo = false;
						EndUpdate();
					}
				}
			}
		}

		public void ClearUndo()
		{
			// Redo records share the list, so clearing it and zeroing RedoCount drops both
			// histories.
			Lines.UndoList.Clear();
			Lines.RedoCount = 0;
		}

		public bool CanRedo()
		{
			bool Result = Lines.RedoCount > 0;
			return Result;
		}

		/// <summary>
		/// Empties the text and the custom objects, then puts the caret at the origin, all as one
		/// update.
		/// </summary>
		public void Clear()
		{
			BeginUpdate();
			try
			{
				Lines.Clear();
				ClearCustObject();
				CaretPos = Borland.Vcl.Units.Types.Point(0,0);
			}
			finally
			{
				EndUpdate();
			}
		}

		public void ClearSelection()
		{

			if (CanClearSelection())
			{
				BeginUpdate();
				try
				{
					// Column blocks are cleared row by row from the bottom up. FBlock.Left and
					// Right are logical columns, so each row converts them to character indexes.
					if (SelectMode == TSyntSelectionMode.msColumn)
					{
						int tmp = FBlock.Bottom;
						int k;
						int LCol;
						int RCol;
						int j = FBlock.Top;
						k = tmp;
						if (j <= k)
						{
							j--;
							do
							{
								Borland.Vcl.TPoint tmp0 = LogToLinesPos(Borland.Vcl.Units.Types.Point(FBlock.Left,k));
								LCol = tmp0.X;
								RCol = LogToLinesPos(Borland.Vcl.Units.Types.Point(FBlock.Right,k)).X;
								int len = LineLength(k);
								// Rows shorter than the block's left edge are left alone.
								// Otherwise the deletion stops at the line end; for example,
								// length 10, LCol 4 and RCol 12 delete 6 characters.
								if (len > LCol)
								{
									// The field is set directly because DeleteText removes the
									// given count from the caret.
									FCaretPos = Borland.Vcl.Units.Types.Point(LCol,k);
									DeleteText(Borland.Vcl.Units.Math.Min(len, RCol) - LCol);
								}
								k--;
							}
							while (k != j);
						}
					}
					else
					{
						FCaretPos = StrPosToCaretPos(FSelStart);
						DeleteText(FSelLength);
					}
					// Clears the stream length and empties FBlock, so that neither selection
					// survives.
					ResetSelection();
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		public void ResetSelection()
		{
			FSelLength = 0;
			Borland.Vcl.Units.Windows.SetRectEmpty(out FBlock);
		}

		public void CopyToClipboard()
		{
			TPlainTextSyntExport syntExport;
			if (HaveSelection())
			{
				// soCopyAsRTF picks the RTF exporter, which is a TPlainTextSyntExport as well. The
				// exporter is freed even if the export fails.
				if ((FOptions & TSyntaxMemoOptions.soCopyAsRTF) != 0)
					syntExport = new TRTFSyntExport(null);
				else
					syntExport = new TPlainTextSyntExport(null);
				try
				{
					syntExport.SyntMemo = this;
					syntExport.ExportSelection();
					syntExport.SaveToClipboard();
				}
				finally
				{
					syntExport.Free();
				}
			}
		}

		public void CutToClipboard()
		{
			// ClearSelection checks CanClearSelection itself, so a selection that may not be
			// cleared is copied but kept.
			CopyToClipboard();
			ClearSelection();
		}

		public void PasteFromClipboard()
		{
			TStringList strings;
			int len;
			int retEnd;
			BeginUpdate();
			try
			{
				string text = evriLin.Units.evriLin.GetClipboardText();
				// This early return is still inside the try, so EndUpdate runs.
				if (string.IsNullOrEmpty(text) || FReadOnly)
					return;
				retEnd = CaretStrPos;
				if (evriLin.Units.evriLin.GetClipboardBlockType() != TBlockType.btColumn)
				{
					InsertText(text);
					// ConvertTabs takes one-based indexes, so the pasted span is retEnd + 1 to
					// retEnd + text.Length.
					if (TabMode != TTabMode.tsNone)
						ConvertTabs(retEnd + 1, retEnd + text.Length);
				}
				else
				{
					strings = new TStringList();
					strings.Text = text;
					try
					{
						if ((HaveSelection()) && (FOptions & TSyntaxMemoOptions.soOverwriteBlocks) != 0)
						{
							ClearSelection();
						}
						{
							Borland.Vcl.TPoint p;
							Borland.Vcl.TPoint tmp = CaretPos;
							// The caret target is the current column plus the current block width,
							// on the row of the last inserted line.
							p = Borland.Vcl.Units.Types.Point(tmp.X + FBlock.Right - FBlock.Left, CaretPos.Y + strings.Count - 1);
							len = InsertTextBlock(strings, CaretPos);
							CaretPos = p;
						}
						if (TabMode != TTabMode.tsNone)
							ConvertTabs(retEnd + 1, len + 1);
					}
					finally
					{
						strings.Free();
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		public void SelectAll()
		{
			IntSetSelection(0, Lines.TextLength());
		}

		public void SetSelection(int sStart, int sLength)
		{
			// A non-empty selection that does not begin at the caret puts the caret at its end and
			// the anchor FDragPos at its start. For example, (10, 5) gives caret 15 and anchor 10.
			if (sLength != 0 && CaretStrPos != sStart)
			{
				CaretStrPos = sStart + sLength;
				FDragPos = sStart;
			}
			IntSetSelection(sStart, sLength);
		}

		public Borland.Vcl.TPoint MouseToCaret(int X, int Y)
		{
			Borland.Vcl.TPoint Result;
			// LineAtPos turns Y into an offset within the found row. Points above the text map to
			// (0,0), and points below the last row map to the end of the text.
			Result.Y = LineAtPos(ref Y);
			if (Result.Y < 0)
				Result = Borland.Vcl.Units.Types.Point(0,0);
			else
				if (Result.Y > Lines.Count - 1)
					Result = StrPosToCaretPos(Lines.TextLength());
				else
					Result.X = ProcessLine(Canvas, GetLineInfo(Result.Y), Result.Y, TLSAction.ecmCaret, GetLineRect(Result.Y), Borland.Vcl.Units.Types.Point(X,Y)).X;
			return Result;
		}

		public Borland.Vcl.TPoint CaretToMouse(int cX, int cY)
		{
			Borland.Vcl.TPoint Result = new Borland.Vcl.TPoint();
			Borland.Vcl.TPoint pos;
			int h = 0;
			// LineBound gives the row's top edge. ProcessLine in ecmPoint mode adds the X and the
			// Y offset within the row, and an X of 0 is replaced by the left margin.
			LineBound(cY, ref Result.Y, ref h);
			pos = ProcessLine(Canvas, GetLineInfo(cY), cY, TLSAction.ecmPoint, GetLineRect(cY), Borland.Vcl.Units.Types.Point(cX,0));
			Result.X = pos.X;
			if (Result.X == 0)
				Result.X = FMargine.Left;
			Result.Y = Result.Y + pos.Y;
			return Result;
		}

		public int CaretPosToStrPos([System.Runtime.InteropServices.In()] Borland.Vcl.TPoint p)
		{
			int Result = Lines.CaretToStr(p);
			return Result;
		}

		public Borland.Vcl.TPoint StrPosToCaretPos(int p)
		{
			Borland.Vcl.TPoint Result = Lines.StrToCaret(p);
			return Result;
		}

		/// <summary>
		/// Converts a character column to a logical column by expanding tabs through
		/// TabList.NextTab. Columns past the line end count one each, and rows out of range are
		/// returned unchanged.
		/// </summary>
		public Borland.Vcl.TPoint LinesPosToLog(Borland.Vcl.TPoint Pos)
		{
			int i;
			int iCnt;
			Borland.Vcl.TPoint Result = Pos;
			if (Pos.Y >= 0 && Pos.Y < Lines.Count)
			{
				string S = Lines.get_Strings(Pos.Y);
				Result.X = 0;
				// For example, in "\tab" with NextTab(0) = 4, X = 2 gives 4 after the tab and 5
				// after 'a'.
				iCnt = Borland.Vcl.Units.Math.Min(Pos.X, (S?.Length ?? 0));
				i = 1;
				if (iCnt >= i)
				{
					iCnt++;
					do
					{
						if (S[i - 1] == '\t')
							Result.X = TabList.NextTab(Result.X);
						else
							Result.X = Result.X + 1;
						i++;
					}
					while (i != iCnt);
				}
				if (Pos.X > (S?.Length ?? 0))
					Result.X = Result.X + (Pos.X - (S?.Length ?? 0));
			}
			return Result;
		}

		/// <summary>
		/// This is the reverse of LinesPosToLog. It returns the index of the character whose width
		/// passes Pos.X, so a logical column inside a tab maps to the tab itself.
		/// </summary>
		public Borland.Vcl.TPoint LogToLinesPos(Borland.Vcl.TPoint Pos)
		{
			Borland.Vcl.TPoint Result = Pos;
			if (Pos.Y >= 0 && Pos.Y < Lines.Count)
			{
				string S = Lines.get_Strings(Pos.Y);
				Result.X = 0;
				int n = 0;
				while (Result.X < (S?.Length ?? 0))
				{
					if (S[Result.X + 1 - 1] != '\t')
						n++;
					else
						n = TabList.NextTab(n);
					// With "\tab", NextTab(0) = 4 and Pos.X = 5: the tab makes n 4, 'a' makes it
					// 5, and 'b' makes it 6 > 5, so the result is 2.
					if (n > Pos.X)
						return Result;
					Result.X = Result.X + 1;
				}
				// Logical columns past the line end add one character each.
				Result.X = Result.X + (Pos.X - n);
			}
			return Result;
		}

		public int SingleLineHeight(int Line)
		{
			int Result;
			if (Lines.Count == 0)
				Result = 0;
			else
			{
				TLineInfo li = GetLineInfo(Line);
				// This returns the first entry of the line info, while LineHeight returns its full
				// Height. Both give 0 while the control is hidden.
				if (Visible)
					Result = li[0];
				else
					Result = 0;
			}
			return Result;
		}

		public int LineHeight(int Line)
		{
			int Result;
			// Rows hidden inside a collapsed range have height 0.
			if (!(FCollapsed.IsLineVisible(Line)))
				Result = 0;
			else
			{
				TLineInfo li = GetLineInfo(Line);
				if (Visible)
					Result = li.Height;
				else
					Result = 0;
			}
			return Result;
		}

		public int LineAtPos(ref int Y)
		{
			int Result;
			if (Lines.Count == 0)
				Result = 0;
			else
			{
				// Y is made relative to the top of the text. Positive offsets are scanned down
				// from the top visible row, and negative ones up from the row above it.
				Y = Y - SourceTopLinePos();
				if (Y >= 0)
					Result = IterateVisibleLines(IsLineAtPos, FLeftTopPos.Y, ref Y, ref lorvoRo.Units.lorvoRo.NULL, true, true);
				else
				{
					Y = -Y;
					Result = IterateVisibleLines(IsLineAtPos, FLeftTopPos.Y - 1, ref Y, ref lorvoRo.Units.lorvoRo.NULL, true, false);
					if (Result < Lines.Count)
						Y = GetLineInfo(Result).Height - Y;
				}
			}
			return Result;
		}

		public void SetSearchMark(int sStart, int sLength, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool DoAdd)
		{
			TSearchMark sm;
			// A length of zero or less is ignored. Without DoAdd, all marks are replaced and the
			// control repaints. With DoAdd, the mark is appended with no repaint.
			if (sLength > 0)
			{
				sm = new TSearchMark();
				sm.MarkPos = sStart;
				sm.MarkLength = sLength;
				if (!(DoAdd))
					FSearchMarks.Clear();
				FSearchMarks.Add(sm);
				if (!(DoAdd))
				{
					{
						this.Invalidate();
						UpdateCaretPos();
					}
				}
			}
		}

		public void ResetSearchMarks()
		{
			if (FSearchMarks.Count > 0)
			{
				BeginUpdate();
				FSearchMarks.Clear();
				EndUpdate();
			}
		}

		/// <summary>
		/// Returns -3 for rows out of range and 1 for a collapsed row. Otherwise it returns the
		/// larger of the syntax object's and user ranges' line states, and with no syntax object
		/// only the user state can raise it above -3.
		/// </summary>
		public int IsLineCollapsed(int Line)
		{
			int U;
			int Result = -3;
			if (Line >= 0 && Line < Lines.Count)
			{
				TCollapsedRange cr = FCollapsed.GetCollapsed(Line);
				if (cr != null)
					Result = 1;
				else
				{
					if (SyntObj != null)
						Result = SyntObj.GetLineState(Line);
					U = FUserRanges.GetLineState(Line);
					if (U > Result)
						Result = U;
				}
			}
			return Result;
		}

		public bool ToggleCollapse(int Line)
		{
			int idx;
			TTextRange ar;
			TUserRange ur;
			bool Result;
			if (Line < 0 || Line >= Lines.Count)
				Result = false;
			else
				Result = true;
			if (Result)
			{
				// Cached heights for the row are reset before the fold state changes.
				ResetLineHeights(true, Line, Line);
				idx = FCollapsed.GetCollapsedIndex(Line);
				if (idx != -1)
				{
					// A collapsed row is expanded. Otherwise a syntax range at the row is
					// collapsed, or failing that a user range. The result is false when there is
					// neither.
					FCollapsed.Delete(idx);
					CollapsedChanged();
				}
				else
				{
					ar = null;
					if (SyntObj != null)
						ar = SyntObj.GetRangeAtLine(Line);
					if (ar != null)
						CollapseRange(ar, true);
					else
					{
						ur = UserRanges.GetCollapsible(Line);
						if (ur != null)
							CollapseUserRange(ur, true);
						else
							Result = false;
					}
				}
			}
			return Result;
		}

		public void CollapseRange(TTextRange Range, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool Update)
		{
			int l1;
			int l2;
			TCollapsedRange a;
			// The range bound holds the start and end string offsets in X and Y.
			Borland.Vcl.TPoint b = SyntObj.GetRangeBound(Range);
			Borland.Vcl.TPoint ap = StrPosToCaretPos(b.X);
			l1 = ap.Y;
			Borland.Vcl.TPoint bp = StrPosToCaretPos(b.Y);
			// An end at column 0 belongs to the previous row. For example, an end at the start of
			// row 7 makes row 6 the last one.
			if (bp.X > 0)
				l2 = bp.Y;
			else
				l2 = bp.Y - 1;
			if (l1 < l2)
			{
				// Only ranges spanning two or more rows fold. soCallapseEmptyLines also folds the
				// blank rows that follow.
				if ((FOptions & TSyntaxMemoOptions.soCallapseEmptyLines) != 0)
					while (l2 < Lines.Count - 1 && (Lines.IsLineEmpty(l2 + 1)))
						l2++;
				a = new TCollapsedRange(l1, b.X, b.Y, l2 - l1 + 1);
				a.FColText = SyntObj.GetCollapsedText(Range);
				FCollapsed.Add(a);
				if (Update)
				{
					// With Update, the caret is pulled back off any row that just became hidden
					// before listeners are told.
					CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y, false);
					CollapsedChanged();
				}
			}
		}

		public void CollapseUserRange(TUserRange Range, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool Update)
		{
			int e = Range.FEndLine;
			if ((FOptions & TSyntaxMemoOptions.soCallapseEmptyLines) != 0)
				while (e < Lines.Count - 1 && (Lines.IsLineEmpty(e + 1)))
					e++;
			// The user range's own start and end offsets are stored. Single-row ranges are not
			// rejected here.
			FCollapsed.Add(new TCollapsedRange(Range.FStartLine, Range.StartPos, Range.EndPos, e - Range.FStartLine + 1));
			if (Update)
			{
				CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y, false);
				CollapsedChanged();
			}
		}

		public void FullExpand()
		{
			if (FCollapsed.Count > 0)
			{
				FCollapsed.Clear();
				CollapsedChanged();
			}
		}

		public void FullCollapse()
		{
			int i;
			FCollapsed.Clear();
			if (SyntObj != null)
			{
				// Ranges are re-analyzed first. Every closed range (EndIdx != -1) not marked
				// NotCollapsed is folded, either at FCollpseLevel or at all levels when that is
				// -1.
				SyntObj.Analyze();
				int iCnt0 = SyntObj.RangeCount - 1;
				i = 0;
				if (iCnt0 >= i)
				{
					iCnt0++;
					do
					{
						if (!(SyntObj[i].Rule.NotCollapsed) && SyntObj[i].EndIdx != -1)
							if (FCollpseLevel == -1 || SyntObj[i].Level == FCollpseLevel)
								CollapseRange(SyntObj[i], false);
						i++;
					}
					while (i != iCnt0);
				}
			}
			int iCnt1 = UserRanges.Count - 1;
			i = 0;
			if (iCnt1 >= i)
			{
				iCnt1++;
				do
				{
					if (UserRanges[i].FStartLine < UserRanges[i].FEndLine)
						CollapseUserRange(UserRanges[i], false);
					i++;
				}
				while (i != iCnt1);
			}
			CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y, false);
			CollapsedChanged();
		}

		public void CollapseLines(int StartPos, int EndPos)
		{
			int StartLine, EndLine;
			TCollapsedRange a;
			Borland.Vcl.TPoint tmp = StrPosToCaretPos(StartPos);
			StartLine = tmp.Y;
			EndLine = StrPosToCaretPos(EndPos).Y;
			// Only spans of two or more rows that lie inside the text are folded. These are
			// flagged FUser.
			if (EndLine > StartLine && EndLine < Lines.Count && StartLine >= 0)
			{
				a = new TCollapsedRange(StartLine, StartPos, EndPos, EndLine - StartLine + 1);
				a.FUser = true;
				FCollapsed.Add(a);
				CollapsedChanged();
				CaretPos = SkipHidden(FCaretPos.X, FCaretPos.Y, false);
			}
		}

		public void CollapseNearest(int Line)
		{
			if (SyntObj != null)
			{
				// The range nearest the caret's offset is used.
				TTextRange tr = SyntObj.GetNearestColRange(CaretStrPos);
				if (tr != null)
					CollapseRange(tr, true);
			}
		}

		public bool ShowLine(int aLine)
		{
			TCollapsedRange cr;
			int i;
			TCollapsedRanges crl;
			bool Result = false;
			crl = FCollapsed;
			// Collapsed ranges are walked from the end, so deleting one does not skip the next. A
			// range is removed when aLine is one of its hidden rows; for example, a range at row
			// 10 with 5 rows hides rows 11–14, not 10.
			i = FCollapsed.Count - 1;
			if (i >= 0)
			{
				do
				{
					cr = crl[i];
					if (aLine > cr.Line && aLine - cr.Line < cr.LineCount)
					{
						crl.FList.Delete(i);
						// The header row's cached line info is marked invalid and cleared, so it
						// is rebuilt without the fold.
						if (cr.Line < FLinesDesc.Count && (FLinesDesc.get_Items(cr.Line)) != null)
						{
							TLineInfo li = FLinesDesc.get_Items(cr.Line) as TLineInfo;
							li.FInvalid = true;
							li.Clear();
						}
						Result = true;
					}
					i--;
				}
				while (i != -1);
			}
			if (Result)
			{
				FCollapsed.UpdateDiaps();
				CalcLineCount();
				AdjustScrollBar();
			}
			return Result;
		}

		public string WordAtPos(Borland.Vcl.TPoint p)
		{
			string Result;
			int j = 0;
			int i = 0;
			WordRangeAtPos(p, ref j, ref i);
			Result = Lines.SubString(j + 1, i - j);
			return Result;
		}

		/// <summary>
		/// Finds the word around Pos as string offsets. It leaves the outputs untouched on empty
		/// text, and gives an empty range at the row start for an empty or missing row.
		/// </summary>
		public void WordRangeAtPos(Borland.Vcl.TPoint Pos, ref int wStart, ref int wEnd)
		{
			int begX;
			int endX;
			string sLine;
			if (Lines.Count == 0)
				return;
			if (Pos.Y < Lines.Count)
			{
				sLine = Lines.get_Strings(Pos.Y);
			}
			else
			{
				sLine = "";
			}
			// begX is a one-based column clamped to the line length. It moves left while the
			// character before it is a word character.
			begX = Borland.Vcl.Units.Math.Min(Pos.X + 1, (sLine?.Length ?? 0));
			if (begX > 1)
			{
				{
					do
					{
						if (!(evriLin.Units.evriLin.IsWordChar(sLine[begX - 1 - 1])))
							break ;
						begX--;
					}
					while (!(begX <= 1));
				}
			}
			if (begX == 0)
			{
				{
					wStart = CaretPosToStrPos(Borland.Vcl.Units.Types.Point(0,Pos.Y));
					wEnd = wStart;
				}
				return;
			}
			endX = begX;
			// For "foo bar" with Pos.X = 5, begX stops at 5 and endX runs to 8, so the offsets
			// cover columns 4 to 7, "bar".
			while (!(endX <= 0 || endX > (sLine?.Length ?? 0) || !(evriLin.Units.evriLin.IsWordChar(sLine[endX - 1]))))
				endX++;
			wStart = CaretPosToStrPos(Borland.Vcl.Units.Types.Point(begX - 1,Pos.Y));
			wEnd = CaretPosToStrPos(Borland.Vcl.Units.Types.Point(endX - 1,Pos.Y));
		}

		public void SelectWord()
		{
			int wEnd = 0, wStart = 0;
			WordRangeAtPos(CaretPos, ref wStart, ref wEnd);
			// With no word under the caret, the caret moves to wEnd + 1 and the selection length
			// is zeroed.
			if (wEnd == wStart)
			{
				CaretStrPos = wEnd + 1;
				SelLength = 0;
			}
			else
				SetSelection(wStart, wEnd - wStart);
		}

		public void ShiftSelection(int Count, bool BreakAlign)
		{
			int sl, el;
			if (!(ReadOnly))
			{
				if (SelectMode == TSyntSelectionMode.msColumn)
				{
					sl = FBlock.Top;
					el = FBlock.Bottom;
				}
				else
					if (FSelLength == 0)
					{
						Borland.Vcl.TPoint tmp0 = CaretPos;
						sl = tmp0.Y;
						el = sl;
					}
					else
					{
						Borland.Vcl.TPoint tmp1 = StrPosToCaretPos(FSelStart);
						sl = tmp1.Y;
						// The last row is that of the selection's last character, so a selection
						// ending just after a line break does not indent the next row.
						el = StrPosToCaretPos(FSelStart + FSelLength - 1).Y;
					}
				IndentLines(sl, el, Count, BreakAlign);
			}
		}

		/// <summary>
		/// Indents rows sl..el by Count spaces, or unindents them when Count is negative. Blank or
		/// whitespace-only rows are never changed. The selection or block is kept on the same text.
		/// </summary>
		public void IndentLines(int sl, int el, int Count, bool BreakAlign)
		{
			int p;
			int spaces;
			int LR;
			int OldSelLength;
			int OldSelPos;
			string S;
			Borland.Vcl.TRect OldBlock;
			if (el < Lines.Count && sl < Lines.Count)
			{
				// Unless BreakAlign is set, the unindent shrinks to the smallest leading
				// whitespace of any non-blank row, keeping relative alignment. For example, rows
				// with 2 and 6 leading spaces turn Count -4 into -2.
				if (Count < 0 && !(BreakAlign))
				{
					int cPCnt = sl;
					int iPCnt = el;
					p = cPCnt;
					if (iPCnt >= p)
					{
						iPCnt++;
						do
						{
							S = Lines.get_Strings(p);
							spaces = CountLeadingWhitespace(S);
							if (spaces < -Count)
							{
								if (spaces < (S?.Length ?? 0))
									Count = -spaces;
							}
							p++;
						}
						while (p != iPCnt);
					}
				}
				if (Count != 0)
				{
					OldSelLength = FSelLength;
					OldSelPos = FSelStart;
					OldBlock = FBlock;
					BeginUpdate();
					try
					{
						int uPCnt = sl;
						int tPCnt = el;
						p = uPCnt;
						if (tPCnt >= p)
						{
							tPCnt++;
							do
							{
								S = Lines.get_Strings(p);
								spaces = CountLeadingWhitespace(S);
								if (spaces < (S?.Length ?? 0))
								{
									LR = CaretPosToStrPos(Borland.Vcl.Units.Types.Point(0,p));
									if (Count > 0)
									{
										S = Borland.Delphi.Units.System.StringOfChar(' ', Count);
										AddUndo(TTextOperation.toInsert, S, "", LR, true);
										IntInsertText(LR, S);
										// An insert at or before the selection start moves the
										// start. An insert inside the selection lengthens it.
										if (LR <= OldSelPos)
											OldSelPos = OldSelPos + Count;
										else
											if (LR < OldSelPos + OldSelLength)
												OldSelLength = OldSelLength + Count;
										if (CaretPos.Y == p)
											CaretPos = Borland.Vcl.Units.Types.Point(CaretPos.X + Count,CaretPos.Y);
									}
									else
										if (spaces != 0)
										{
											if (spaces > -Count)
												spaces = -Count;
											AddUndo(TTextOperation.toDelete, "", S.Substring(0, spaces), LR, true);
											IntDeleteText(LR, spaces);
											// Deletion overlapping the selection start trims it.
											// For example, LR 100, 4 spaces and a selection at 102
											// of length 10 become a selection at 100 of length 8.
											if (LR + spaces <= OldSelPos)
												OldSelPos = OldSelPos - spaces;
											else if (LR <= OldSelPos)
											{
												OldSelLength = OldSelLength - (spaces - (OldSelPos - LR));
												OldSelPos = LR;
											}
											else
												if (LR < OldSelPos + OldSelLength)
													OldSelLength = OldSelLength - Borland.Vcl.Units.Math.Min(spaces, OldSelPos + OldSelLength -
														LR);
											if (CaretPos.Y == p)
												CaretPos = Borland.Vcl.Units.Types.Point(Borland.Vcl.Units.Math.Max(0, CaretPos.X - spaces),CaretPos.Y);
										}
								}
								p++;
							}
							while (p != tPCnt);
						}
						if (SelectMode == TSyntSelectionMode.msColumn)
						{
							// The column block moves by Count logical columns, even for rows that
							// had fewer spaces to remove.
							FBlock = OldBlock;
							FBlock.Left = FBlock.Left + Count;
							FBlock.Right = FBlock.Right + Count;
						}
						else
						{
							IntSetSelection(OldSelPos, OldSelLength);
						}
					}
					finally
					{
						EndUpdate();
					}
				}
			}
		}

		public void RemoveTrailingBlanks(bool WithUndo)
		{
			int i;
			int TrailCount;
			string s;
			if (!(ReadOnly) && Lines.Count != 0)
			{
				BeginUpdate();
				try
				{
					{
						// Rows are walked bottom up, so deletions never shift the offsets of rows
						// still to be handled.
						int iCnt = Lines.Count - 1;
						i = iCnt;
						if (iCnt >= 0)
						{
							do
							{
								s = Lines.get_Strings(i);
								TrailCount = 0;
								while (TrailCount < (s?.Length ?? 0) && (evriLin.Units.evriLin.IsSpaceChar(s[(s?.Length ?? 0) - TrailCount - 1])))
									TrailCount++;
								if (TrailCount != 0)
								{
									if (WithUndo)
									{
										// LineIndex is one-based here: p feeds the one-based
										// SubString, while deletion uses p - 1.
										int p = Lines.LineIndex(i) + (s?.Length ?? 0) - TrailCount;
										AddUndo(TTextOperation.toDelete, "", Lines.SubString(
											p ,TrailCount), p - 1, true);
										IntDeleteText(p - 1, TrailCount);
									}
									else
										IntDeleteText(Lines.LineIndex(i) + (s?.Length ?? 0) - TrailCount - 1,TrailCount);
								}
								i--;
							}
							while (i != -1);
						}
					}
					// Without undo, the whole history is dropped, since earlier records were not
					// adjusted for these unrecorded deletions.
					if (!(WithUndo))
						ClearUndo();
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		/// <summary>
		/// Returns the style of the token rule at the offset, or null when there is no syntax
		/// object, no token or no rule.
		/// </summary>
		public TSyntaxFormat FormatAtPos(int aPos)
		{
			int i;
			TSyntaxFormat Result = null;
			if (SyntObj != null)
			{
				i = SyntObj.TokenAtPos(aPos);
				if (i != -1)
				{
					TSyntToken tok = SyntObj.get_Tags(i);
					if (tok.Rule != null)
						Result = tok.Rule.Style;
				}
			}
			return Result;
		}

	}

}
