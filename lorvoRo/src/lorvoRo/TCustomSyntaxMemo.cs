/*
 * Part of a text-editing control with syntax highlighting that handles Windows window messages,
 * manages the caret, records grouped undo entries, syncs the scroll bars, paints the gutter column
 * and stores property values. Scroll and wheel messages become ExecCommand calls or writes to
 * ScrollPosX/ScrollPosY, and AdjustScrollBar maps those positions back onto the native bars. The
 * text comes from GetLines, which uses an attached text source and otherwise the control's own
 * FLines. Undo records live in Lines.UndoList, with any redo entries kept at its tail. While
 * FUpdateCount is nonzero, caret placement and scroll bar syncing are skipped.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace lorvoRo
{
	[TUnitName("lorvoRo")]
	public partial class TCustomSyntaxMemo : Borland.Vcl.TCustomControl, ixteLio.IecTextClient, ixteLio.IecSyntClient
	{
		internal evriLin.TSyntMemoStrings FLines = null;
		internal TPoint FLeftTopPos = new TPoint();
		/// <summary>
		/// Start and length of a stream selection, as offsets into the whole text; column
		/// selections use FBlock instead.
		/// </summary>
		internal int FSelStart = 0;
		internal int FSelLength = 0;
		internal TPoint FCaretPos = new TPoint();
		internal bool FDragging = false;
		internal bool FDragText = false;
		internal int FDragPos = 0;
		internal TRect FMargine = new TRect();
		internal TTimer FScrollTimer = null;
		internal bool FSkipUndo = false;
		internal bool FReplaceMode = false;
		/// <summary>
		/// Largest number of undo records kept; CutUndoList trims nothing while this is zero or
		/// negative.
		/// </summary>
		internal int FUndoLimit = 0;
		internal TNotifyEvent FOnCaretPosChanged = null;
		internal TTabMode FTabMode;
		internal TGetGutterImageEvent FOnGetGutterImage = null;
		internal bool FShowRightMargin = false;
		internal TCursor FCursor;
		internal int FRightMargin = 0;
		internal TColor FRightMarginColor = 0;
		internal ixteLio.TVertAlignment FVertAlignment;
		internal bool FShiftDown = false;
		internal TBookmarks FBookmarks = null;
		internal TRect FBlock = new TRect();
		internal TPoint FDragPosCaret = new TPoint();
		internal TCollapsedRanges FCollapsed = null;
		internal TGetLineHighlightEvent FOnLineHighLight = null;
		internal bool FModified = false;
		internal TScrollStyle FScrollBars;
		internal TList FSyntClients = null;
		internal TList FLineInfos;
		internal THintWindow FHint = null;
		internal TTimer FHintTimer = null;
		internal int FTextMargin = 0;
		internal TGutterClickEvent FOnGutterClick = null;
		internal TRect FHintSense = new TRect();
		internal TGetTokenHintEvent FOnGetTokenHint = null;
		internal TAfterInsertChar FOnInsertChar = null;
		internal int FBlockIndent = 0;
		/// <summary>
		/// Group given to a new undo record that does not continue the previous edit; -1 means use
		/// the last record's group plus one.
		/// </summary>
		internal int FGroupIndex;
		internal TShortCut FFirstKey = 0;
		internal TSyntaxMemoOptions FOptions;
		internal bool FReadOnly = false;
		internal TNotifyEvent FOnChange = null;
		internal TBorderStyle FBorderStyle;
		internal TEditCharCase FCharCase = TEditCharCase.ecNormal;
		internal TGetLineNumberStringEvent FOnGetLineNumberStr = null;
		internal int FCollpseLevel = 0;
		internal TList FSearchMarks;
		internal TList FMarkers;
		internal bool FHiddenStyle = false;
		internal TDrawTokenEvent FOnDrawToken = null;
		internal TLineDrawEvent FOnBeforeLineDraw = null;
		internal TLineDrawEvent FOnAfterLineDraw = null;
		internal TSetBookmarkEvent FOnSetBookmark = null;
		internal TUserRanges FUserRanges = null;
		internal TPen FStaplePen = null;
		internal int FStapleOffset = 0;
		internal ixteLio.TBlockStaple FDragStaple;
		internal TAnimateEvent FOnAnimate = null;
		internal bool FWordWrap = false;
		internal TSyntMemoPrintOptions FPrintOptions = null;
		internal TSyntSelectionMode FSelectMode;
		internal bool FExternCaretChange = false;
		internal bool FIncSearch = false;
		internal int FIncSearchPos = 0;
		internal bool FIncSearchBack = false;
		internal string FIncSearchStr;
		internal TIncSearchChangeEvent FIncSearchChange = null;
		internal bool FIncSearchIgnoreCase = false;
		internal int FLineSpacing = 0;
		internal evriLin.TTextChangedEvent FOnTextChanged = null;
		internal TGetStyleEntryEvent FOnGetStyleEntry = null;
		internal TNotifyEvent FOnMouseLeave = null;
		internal TNotifyEvent FOnMouseEnter = null;
		internal bool FFlatScrollBars = false;
		internal TCollapseStyle FCollapseStyle;
		internal TColor FCollapseBreakColor = 0;
		internal TNotifyEvent FOnFinishAnalysis = null;
		internal TImageList FInTextImageList = null;
		internal TInTextImages FInTextImages = null;
		internal int FGroupUndoCount = 0;
		internal TList FLinesDesc = null;
		internal TLineInfo FDefaultLineDesc = null;
		internal int FTopSubLine = 0;
		/// <summary>
		/// Line count used for the vertical scroll range, together with VisibleLines.
		/// </summary>
		internal int FLineCount = 0;
		/// <summary>
		/// Nesting depth of update batches; while it is nonzero, UpdateCaretPos and AdjustScrollBar
		/// return at once.
		/// </summary>
		internal int FUpdateCount = 0;
		internal bool FDefaultPopup;
		internal TPopupMenu FDefPopup = null;
		internal TGetMouseSelMode FOnGetMouseSelMode = null;
		internal TCanSyncEditEvent FOnCanSyncEdit = null;
		
		[MessageMethodAttribute(277)]
		virtual public void WMVScroll(ref TWMScroll Message)
		{
			TPoint P = new TPoint(0, 0);
			TRect HiddenRect = new TRect(0, 0, 0, 0);
			string hs = "";
			int pa = 0;
			// Most scroll codes become editor commands. Code 4 is ignored, and code 5 sets the
			// position directly from the thumb.
			switch (Message.ScrollCode)
			{
				case 0:
					this.ExecCommand(311, null);
					break;
				
				case 1:
					this.ExecCommand(312, null);
					break;
				
				case 2:
					this.ExecCommand(315, null);
					break;
				
				case 3:
					this.ExecCommand(316, null);
					break;
				
				case 4:
					break;
				
				case 5:
					pa = this.FLineCount;
					if ((this.FOptions & TSyntaxMemoOptions.soScrollLastLine) != 0)
					{
						pa = pa + this.VisibleLines();
					}
					pa = Borland.Vcl.Units.Math.Ceil(pa / 32767.0);
					if ((pa <= 0))
					{
						pa = 1;
					}
					this.ScrollPosY = Message.Pos * pa;
					// While the thumb is dragged, a hint showing the new top line (counted from 1)
					// is placed at the right edge of the client area, at the mouse's height.
					if ((this.FHintProps.ShowHints & TShowHint.shFollowLine) != 0)
					{
						hs = "Line: " + Borland.Vcl.Units.SysUtils.IntToStr(this.TopLine + 1);
						HiddenRect = this.FHint.CalcHintRect(100, hs, null);
						P = this.ClientToScreen(Borland.Vcl.Units.Types.Point(this.ClientWidth, 0));
						Borland.Vcl.Units.Types.OffsetRect(ref HiddenRect, P.X - HiddenRect.Right, Borland.Vcl.Units.Controls.Mouse.CursorPos.Y);
						this.ShowHintWnd(hs, HiddenRect, 0);
					}
					break;
				
				case 6:
					this.ExecCommand(319, null);
					break;
				
				case 7:
					this.ExecCommand(320, null);
					break;
				
			}
			Message.Result = 0;
		}
		
		[MessageMethodAttribute(276)]
		virtual public void WMHScroll(ref TWMScroll Message)
		{
			switch (Message.ScrollCode)
			{
				case 1:
					this.ExecCommand(314, null);
					break;
				
				case 3:
					this.ExecCommand(318, null);
					break;
				
				case 7:
					this.ExecCommand(322, null);
					break;
				
				case 0:
					this.ExecCommand(313, null);
					break;
				
				case 2:
					this.ExecCommand(317, null);
					break;
				
				case 6:
					this.ExecCommand(321, null);
					break;
				
				// Both thumb codes set the horizontal position without scaling, because
				// AdjustScrollBar never sets a horizontal range above 800 columns or the right
				// margin.
				case 4:
				case 5:
					this.ScrollPosX = Message.Pos;
					break;
				
			}
			Message.Result = 0;
		}
		
		/// <summary>
		/// Does nothing and does not call the inherited handler, so no background erase is done for
		/// this message.
		/// </summary>
		[MessageMethodAttribute(20)]
		virtual public void WMEraseBkgnd(ref TWMEraseBkgnd Message)
		{
		}
		
		[MessageMethodAttribute(7)]
		virtual public void WMSetFocus(ref TWMSetFocus Message)
		{
			base.WMSetFocus(ref Message);
			this.IntCreateCaret();
			this.UpdateCaretPos();
			// If either option bit in mask 192 is set, the whole control is repainted when focus
			// changes; WMKillFocus does the same.
			if (((int)this.FOptions & 192) != 0)
			{
				this.Invalidate();
			}
			if ((this.FOptions & TSyntaxMemoOptions.soAutoSelect) != 0)
			{
				this.SelectAll();
			}
		}
		
		[MessageMethodAttribute(8)]
		virtual public void WMKillFocus(ref TWMKillFocus Message)
		{
			base.WMKillFocus(ref Message);
			// The caret is destroyed on focus loss; WMSetFocus creates it again.
			Borland.Vcl.Units.Windows.DestroyCaret();
			this.ResetHint();
			this.IncSearchStop();
			if (((int)this.FOptions & 192) != 0)
			{
				this.Invalidate();
			}
		}
		
		[MessageMethodAttribute(45123)]
		virtual public void CMMouseWheel(ref TCMMouseWheel Message)
		{
			// Integer division by 40 turns a wheel delta of 120 into 3 lines; a positive delta
			// moves toward the top. Result 1 marks the message as handled.
			this.ScrollPosY = this.ScrollPosY - (Message.WheelDelta / 40);
			Message.Result = 1;
			this.ResetHint();
		}
		
		[MessageMethodAttribute(135)]
		virtual public void WMGetDlgCode(ref TWMNoParams Message)
		{
			// Base dialog code, with bit 2 added in every tab mode except tmDialog.
			Message.Result = 133;
			if (this.FTabMode != TTabMode.tmDialog)
			{
				Message.Result = Message.Result | 2;
			}
		}
		
		[MessageMethodAttribute(48384)]
		virtual public void CNKeyDown(ref TWMKey Message)
		{
			// Key code 46 is not passed to the inherited handler.
			if ((Message.CharCode != 46)) base.CNKeyDown(ref Message);
		}
		
		[MessageMethodAttribute(45075)]
		virtual public void CMMouseEnter(ref TMessage Message)
		{
			this.MouseEnter();
		}
		
		[MessageMethodAttribute(45076)]
		virtual public void CMMouseLeave(ref TMessage Message)
		{
			this.MouseLeave();
		}
		
		internal void UpdateCaretPos()
		{
			TPoint P = new TPoint(0, 0);
			// Nothing is placed during an update batch, when the control is unfocused, or when it
			// is read-only without soAlwaysShowCaret.
			if (((this.FUpdateCount != 0) || !this.Focused())) return;
			if ((this.ReadOnly && (this.FOptions & TSyntaxMemoOptions.soAlwaysShowCaret) == 0)) return;
			if (((int)TComponentHelper.get_ComponentState(this) & 16) != 0) return;
			// A caret line above the top line, or a caret left of the text margin after horizontal
			// scrolling, gets no caret at all rather than one drawn over other content.
			if ((this.FCaretPos.Y < this.TopLine))
			{
				Borland.Vcl.Units.Windows.DestroyCaret();
				return;
			}
			P = this.CaretToMouse(this.FCaretPos.X, this.FCaretPos.Y);
			if ((P.X < this.FMargine.Left))
			{
				Borland.Vcl.Units.Windows.DestroyCaret();
				return;
			}
			this.IntCreateCaret();
			Borland.Vcl.Units.Windows.SetCaretPos(P.X, P.Y);
		}
		
		internal void DoDragScroll(object Sender)
		{
			TPoint P = new TPoint(0, 0);
			P = this.ScreenToClient(Borland.Vcl.Units.Controls.Mouse.CursorPos);
			// Only while the mouse is outside the text area is the caret moved to the position
			// under it; inside, this does nothing.
			if (!Borland.Vcl.Units.Types.PtInRect(this.TextArea(), P))
			{
				this.CaretPos = this.MouseToCaret(P.X, P.Y);
			}
		}
		
		internal void SetLines([In] evriLin.TSyntMemoStrings Value)
		{
			// Copies the content into whatever GetLines returns, which may be an attached text
			// source.
			this.Lines.Assign(Value);
		}
		
		internal void IntCreateCaret()
		{
			int h = 0;
			int i = 0;
			if ((this.ReadOnly && (this.FOptions & TSyntaxMemoOptions.soAlwaysShowCaret) == 0) || (((int)TComponentHelper.get_ComponentState(this) & 16) != 0)) return;
			// Caret height is the caret line's height, falling back to the font's height when that
			// line reports zero.
			h = this.SingleLineHeight(this.FCaretPos.Y);
			if ((h == 0))
			{
				h = this.DefTextExt().cy;
			}
			if (this.FReplaceMode)
			{
				// In replace mode the caret is as wide as the character under it, measured with
				// that position's style set on the canvas. At or past the end of the line it is 2
				// pixels, the same as in insert mode.
				if ((((this.FCaretPos.Y < this.Lines.Count)) && (this.FCaretPos.X < this.LineLength(this.FCaretPos.Y))))
				{
					i = this.CaretStrPos;
					this.SetCanvasAtPos(this.Canvas, i);
					i = evriLin.Units.evriLin.ecTextExtent(this.Canvas, this.Lines.FText[i].ToString(), 1, -1).cx;
				}
				else
				{
					i = 2;
				}
				Borland.Vcl.Units.Windows.CreateCaret(this.Handle, 0, i, h);
			}
			else
			{
				Borland.Vcl.Units.Windows.CreateCaret(this.Handle, 0, 2, h);
			}
			Borland.Vcl.Units.Windows.ShowCaret(this.Handle);
		}
		
		internal void CutUndoList()
		{
			if ((this.FUndoLimit > 0))
			{
				// The oldest records are dropped first. FModified is set because the remaining
				// history no longer reaches the unchanged state.
				while ((this.Lines.UndoList.Count > this.FUndoLimit))
				{
					this.Lines.UndoList.Delete(0);
					this.FModified = true;
				}
			}
		}
		
		internal void ClearRedo()
		{
			int i = 0;
			int g = 0;
			
			// Redo records are the last RedoCount entries of UndoList. For example, with 10
			// entries and RedoCount 3, the last 3 are removed, leaving 7.
			g = this.Lines.RedoCount;
			for (i = 1; i <= g; ++i)
			{
				this.Lines.UndoList.Delete(this.Lines.UndoList.Count - 1);
			}
			this.Lines.RedoCount = 0;
		}
		
		internal void AddUndo(TTextOperation op, string aInsTxt, string aDelTxt, int aPos, [DefaultParameterValue(true)] bool MovedCaret)
		{
			TUndoRec URec = null;
			TUndoRec ULast = null;
			int i = 0;
			// Any new edit discards pending redo before it is recorded.
			if (this.FSkipUndo) return;
			this.ClearRedo();
			URec = new TUndoRec();
			URec.Operation = op;
			URec.InsText = aInsTxt;
			URec.DelText = aDelTxt;
			URec.Position = aPos;
			URec.CaretChanged = MovedCaret;
			if ((this.Lines.UndoList.Count == 0))
			{
				i = 0;
			}
			else
			{
				ULast = this.Lines.UndoList.Last() as TUndoRec;
				// A record joins the previous group when it has the same operation and continues
				// it. Delete with MovedCaret: the previous position is 1 (its DelText length)
				// above aPos, so deleting "a" at 10 and then at 9 groups. Insert with MovedCaret:
				// inserting "ab" at 5 and then at 7 groups, since 7-2=5. Without MovedCaret the
				// positions must be equal.
				if ((op == ULast.Operation) && ((((op == TTextOperation.toDelete) && ((ULast.Position == aPos + Borland.Vcl.Units.Math.IfThen(MovedCaret, ULast.DelText != null ? ULast.DelText.Length : 0, 0))))) || ((op == TTextOperation.toInsert) && ((ULast.Position == aPos - Borland.Vcl.Units.Math.IfThen(MovedCaret, (ULast.InsText != null ? ULast.InsText.Length : 0), 0))))))
				{
					i = ULast.GroupIndex;
				}
				else
				{
					if ((this.FGroupIndex != (-1)))
					{
						i = this.FGroupIndex;
					}
					else
					{
						i = ULast.GroupIndex + 1;
					}
				}
			}
			URec.GroupIndex = i;
			this.Lines.UndoList.Add(URec);
			// Trimming comes after the add, so the list never stays above FUndoLimit.
			this.CutUndoList();
		}
		
		internal void SetUndoLimit([In] int Value)
		{
			this.FUndoLimit = Value;
			this.ClearRedo();
			this.CutUndoList();
		}
		
		internal void SetSyntRanges([In] ixteLio.TSyntAnalyzer Value)
		{
			// The comparison is with the analyzer that owns the current client object, not with
			// the client itself.
			if ((object.Equals(this.GetSyntRanges(), Value)))
				return;
			if ((this.FSyntRanges != null))
			{
				this.FSyntRanges.Free();
			}
			if ((Value != null))
			{
				// AddClient returns a per-editor client object that this control owns and frees
				// when the analyzer changes.
				this.FSyntRanges = Value.AddClient(this, new ixteLio.TGetTextSource(this.GetLines));
			}
			else
			{
				this.FSyntRanges = null;
			}
			if ((this.FSyntRanges != null))
			{
				this.FSyntRanges.Owner.FreeNotification(this);
			}
			// Line heights are reset and all collapsed blocks are expanded inside one batch, so
			// repainting and scroll syncing happen once in EndUpdate.
			this.BeginUpdate();
			try
			{
				this.ResetLineHeights(true, 0, -1);
				this.FullExpand();
				if ((this.FSyntRanges == null))
				{
					// Finished is called directly only when no analyzer is attached.
					this.Finished();
				}
			}
			finally
			{
				this.EndUpdate();
			}
		}
		
		internal void SetTabMode([In] TTabMode Value)
		{
			if ((this.FTabMode != Value))
			{
				this.FTabMode = Value;
			}
		}
		
		internal void UpdateMargin()
		{
			int l = 0;
			// Left margin = text margin + gutter width + 2 for the separator. For example, 2 + 30
			// + 2 = 34. The gutter counts only when it is visible with a positive width.
			l = this.FTextMargin;
			if ((this.FGutter.Visible && (this.FGutter.Width > 0)))
			{
				if (this.FGutter.ShowSeparator)
				{
					l = l + 2;
				}
				l = l + this.FGutter.Width;
			}
			// Repaints only when the margin actually changes.
			if ((this.FMargine.Left != l))
			{
				this.FMargine.Left = l;
				this.Invalidate();
			}
		}
		
		internal void SetShowRightMargin([In] bool Value)
		{
			this.FShowRightMargin = Value;
			this.Invalidate();
		}
		
		internal int LineLength(int Index)
		{
			int LineLength = 0;
			// An index outside the line list gives 0 instead of failing.
			if (((Index >= 0) && (Index < this.Lines.Count)))
			{
				LineLength = this.Lines.LineLength(Index);
			}
			else
			{
				LineLength = 0;
			}
			return LineLength;
		}
		
		unsafe internal void AdjustScrollBar()
		{
			tagSCROLLINFO SInfo = new tagSCROLLINFO();
			int i = 0;
			int ii = 0;
			bool HasHorzBar = false;
			if (((this.FUpdateCount != 0) || !base.HandleAllocated())) return;
			SInfo.cbSize = (uint)sizeof(tagSCROLLINFO);
			SInfo.fMask = 23;
			SInfo.nMin = 0;
			if ((this.FScrollBars == TScrollStyle.ssVertical) || (this.FScrollBars == TScrollStyle.ssBoth))
			{
				// Uses the same factor c as WMVScroll. For example, 100000 lines with 40 visible
				// gives c = 4, a page of 10 and a maximum of 24999; soScrollLastLine lowers the
				// maximum by one more.
				i = this.VisibleLines();
				ii = this.FLineCount;
				if ((this.FOptions & TSyntaxMemoOptions.soScrollLastLine) != 0)
				{
					ii = ii + this.VisibleLines();
				}
				int c = Borland.Vcl.Units.Math.Ceil(ii / 32767.0);
				if ((c <= 0))
				{
					c = 1;
				}
				SInfo.nPage = (uint)(i / c);
				SInfo.nMax = (ii / c) - 1;
				if ((this.FOptions & TSyntaxMemoOptions.soScrollLastLine) != 0)
				{
					SInfo.nMax = SInfo.nMax - 1;
				}
				SInfo.nPos = this.ScrollPosY / c;
				if (this.FFlatScrollBars)
				{
					Borland.Vcl.Units.FlatSB.FlatSB_SetScrollInfo(this.Handle, 1, SInfo, (LongBool)(-1));
				}
				else
				{
					Borland.Vcl.Units.Windows.SetScrollInfo(this.Handle, 1, ref SInfo, (LongBool)(-1));
				}
			}
			HasHorzBar = (this.FScrollBars == TScrollStyle.ssBoth) || (this.FScrollBars == TScrollStyle.ssHorizontal);
			// With word wrap, the horizontal bar is shown only when soBreakOnRightMargin is set
			// and either the view is scrolled right or the text area is narrower than right margin
			// × average width (80 columns × 8 px = 640 px).
			if (HasHorzBar && this.FWordWrap)
			{
				if ((this.FOptions & TSyntaxMemoOptions.soBreakOnRightMargin) != 0)
				{
					HasHorzBar = !((this.ScrollPosX <= 0) && (this.ClientWidth - this.FMargine.Right - this.FMargine.Left >= this.FRightMargin * this.DefTextExt().cx));
				}
				else
				{
					HasHorzBar = false;
				}
			}
			if (this.FFlatScrollBars)
			{
				Borland.Vcl.Units.FlatSB.FlatSB_ShowScrollBar(this.Handle, 0, (LongBool)(-(HasHorzBar ? 1 : 0)));
			}
			else
			{
				Borland.Vcl.Units.Windows.ShowScrollBar(this.Handle, 0, (LongBool)(-(HasHorzBar ? 1 : 0)));
			}
			if (HasHorzBar)
			{
				SInfo.nPage = (uint)this.VisibleCols();
				if (this.FWordWrap && ((this.FOptions & TSyntaxMemoOptions.soBreakOnRightMargin) != 0))
				{
					SInfo.nMax = this.FRightMargin;
				}
				else
				{
					// Without a wrap limit, the horizontal range is a fixed 800 columns.
					SInfo.nMax = 800;
				}
				SInfo.nPos = this.ScrollPosX;
				if (this.FFlatScrollBars)
				{
					Borland.Vcl.Units.FlatSB.FlatSB_SetScrollInfo(this.Handle, 0, SInfo, (LongBool)(-1));
				}
				else
				{
					Borland.Vcl.Units.Windows.SetScrollInfo(this.Handle, 0, ref SInfo, (LongBool)(-1));
				}
			}
		}
		
		internal void SetCursor([In] TCursor Value)
		{
			this.FCursor = Value;
			base.Cursor = Value;
		}
		
		internal void SetRightMargin([In] int Value)
		{
			this.FRightMargin = Value;
			this.Invalidate();
		}
		
		internal void SetRightMarginColor([In] TColor Value)
		{
			this.FRightMarginColor = Value;
			this.Invalidate();
		}
		
		internal bool PosInSelection(int aPos)
		{
			if ((this.SelectMode == TSyntSelectionMode.msColumn))
			{
				// Column selections are tested through the caret-position overload, so both
				// overloads give the same answer in each mode.
				return this.PosInSelection(this.StrPosToCaretPos(aPos));
			}
			else
			{
				// Half-open range: start 5, length 3 contains 5, 6 and 7 but not 8, and an empty
				// selection contains nothing.
				return ((aPos >= this.FSelStart) && (aPos < this.FSelStart + this.FSelLength));
			}
		}
		
		internal bool PosInSelection(TPoint aCaretPos)
		{
			TPoint pl = new TPoint(0, 0);
			TPoint pr = new TPoint(0, 0);
			if ((this.SelectMode == TSyntSelectionMode.msColumn))
			{
				// Line limits are inclusive. Block edges are mapped to each line's own positions
				// with LogToLinesPos before X is compared, and the right edge is excluded.
				if ((aCaretPos.Y < this.FBlock.Top || aCaretPos.Y > this.FBlock.Bottom))
					return false;
				pl = this.LogToLinesPos(Borland.Vcl.Units.Types.Point(this.FBlock.Left, aCaretPos.Y));
				pr = this.LogToLinesPos(Borland.Vcl.Units.Types.Point(this.FBlock.Right, aCaretPos.Y));
				return ((aCaretPos.X >= pl.X && aCaretPos.X < pr.X));
			}
			else
			{
				return this.PosInSelection(this.CaretPosToStrPos(aCaretPos));
			}
		}
		
		internal ixteLio.TSyntAnalyzer GetSyntRanges()
		{
			return ((this.FSyntRanges != null) ? this.FSyntRanges.Owner : null);
		}
		
		internal TBookmark GetBookmarkObj(int Index)
		{
			int i = 0;
			
			// Linear search by bookmark number; null means that bookmark is not set.
			for (i = 0; i < this.FBookmarks.Count; ++i)
			{
				if ((this.FBookmarks[i].BmIndex == Index))
				{
					return this.FBookmarks[i];
				}
			}
			return null;
		}
		
		internal int GetBookmark(int Index)
		{
			int GetBookmark = 0;
			TBookmark bm = null;
			bm = this.GetBookmarkObj(Index);
			if ((bm != null))
			{
				GetBookmark = bm.Position;
			}
			else
			{
				// -1 stands for an unset bookmark.
				GetBookmark = -1;
			}
			return GetBookmark;
		}
		
		internal void SetBookmark(int Index, [In] int Value)
		{
			TBookmark bm = null;
			bool Agree = false;
			bm = this.GetBookmarkObj(Index);
			if ((bm != null))
			{
				// Moving an existing bookmark does not raise FOnSetBookmark.
				bm.Position = Value;
			}
			else
			{
				bm = this.FBookmarks.Add();
				bm.FBmIndex = Index;
				bm.Position = Value;
				Agree = true;
				if ((this.FOnSetBookmark != null))
				{
					// The handler may set Agree to false to reject a new bookmark; it is then
					// freed and no repaint happens.
					this.FOnSetBookmark(this, bm, ref Agree);
				}
				if ((Agree == false))
				{
					bm.Free();
					return;
				}
			}
			this.Invalidate();
		}
		
		internal void SetReplaceMode([In] bool Value)
		{
			if ((this.FReplaceMode != Value))
			{
				this.FReplaceMode = Value;
				if ((this.Focused()))
				{
					// The caret is recreated because its width depends on the replace mode; see
					// IntCreateCaret.
					Borland.Vcl.Units.Windows.DestroyCaret();
					this.IntCreateCaret();
				}
				this.Change();
			}
		}
		
		internal void SetScrollBars([In] TScrollStyle Value)
		{
			if ((this.FScrollBars != Value))
			{
				this.FScrollBars = Value;
				// Changing the scroll bar style recreates the window handle.
				base.RecreateWnd();
			}
		}
		
		internal void DrawGutterLine(int y1, int y2, int Line, int LineColState)
		{
			LineDrawState state = default(LineDrawState);
			int y = 0;
			int j = 0;
			int g = 0;
			int w = 0;
			int h = 0;
			TGutterObject gob = null;
			TImageList il = null;
			TRect r = new TRect();
			
			state.Line = Line;
			state.BottomEdge = y2;
			state.TopEdge = y1;
			y = state.TopEdge;
			// When double buffered, drawing goes to a buffer sized to the gutter and one line,
			// with coordinates shifted so the line starts at 0. The buffer is then copied to the
			// control at the original y.
			if ((this.FGutter.DoubleBufered))
			{
				state.BottomEdge = state.BottomEdge - state.TopEdge;
				state.TopEdge = 0;
				((TGraphic)(this.FGutter.FBuffer)).Width = this.FGutter.Width;
				((TGraphic)(this.FGutter.FBuffer)).Height = state.BottomEdge;
				state.Canvas = this.FGutter.FBuffer.Canvas;
			}
			else
			{
				state.Canvas = this.Canvas;
			}
			this.FillGutterBackground(state.Line, state.TopEdge, state.BottomEdge, state.Canvas);
			state.Canvas.Brush.Style = TBrushStyle.bsClear;
			// The last argument is true when gutter objects exist or the line has an expand
			// button.
			PaintLineNumber(ref state, this, (this.FLineInfos.Count > 0) || (LineColState >= 0));
			g = this.FLineInfos.Count - 1;
			for (j = 0; j <= g; ++j)
			{
				gob = this.FLineInfos.get_Items(j) as TGutterObject;
				if ((gob.ImageList != null))
				{
					il = gob.ImageList;
				}
				else
				{
					il = this.FGutter.Images;
				}
				if ((((il != null)) && !Borland.Vcl.Units.Types.IsRectEmpty(gob.FBounds)))
				{
					// Object bounds are in control coordinates, so y is subtracted and the
					// buffer-relative top added back.
					il.Draw(state.Canvas, gob.FBounds.Left, (gob.FBounds.Top - y) + state.TopEdge, gob.ImageIndex, true);
				}
			}
			// LineColState -3 draws no fold line. Values of 0 or more mean the line has an expand
			// button, and -1 also draws a horizontal stroke at the bottom.
			if (((LineColState > (-3)) && this.FGutter.ShowCollapseLine))
			{
				r = this.FGutter.ExpBtnRect(state.TopEdge, state.BottomEdge);
				state.Canvas.Pen = this.FGutter.CollapsePen;
				r.Left = (r.Left + r.Right) / 2;
				if ((LineColState >= 0))
				{
					if ((((state.Line == 0)) || (this.IsLineCollapsed(state.Line - 1) == (-3))))
					{
						state.Canvas.MoveTo(r.Left, (state.TopEdge + state.BottomEdge) / 2);
					}
					else
					{
						state.Canvas.MoveTo(r.Left, state.TopEdge);
					}
				}
				else
				{
					state.Canvas.MoveTo(r.Left, state.TopEdge);
				}
				state.Canvas.LineTo(r.Left, state.BottomEdge);
				if ((LineColState == (-1)))
				{
					state.Canvas.MoveTo(r.Left, state.BottomEdge - (state.Canvas.Pen.Width));
					state.Canvas.LineTo(r.Right, state.BottomEdge - (state.Canvas.Pen.Width));
				}
			}
			if ((LineColState >= 0))
			{
				// Without a button bitmap, "-" or "+" is drawn as text. Otherwise the bitmap is a
				// strip of frames selected by state: with a 9-pixel button, state 1 copies from x
				// = 9. Its bottom-left pixel gives the transparent colour.
				if ((((TGraphic)(this.FGutter.ExpandButtons)).Empty))
				{
					if ((LineColState == 0))
					{
						state.Text = "-";
					}
					else
					{
						state.Text = "+";
					}
					r = this.FGutter.ExpBtnRect(state.TopEdge, state.BottomEdge);
					state.Canvas.TextOut(r.Left, r.Top, state.Text);
				}
				else
				{
					r = this.FGutter.ExpBtnRect(state.TopEdge, state.BottomEdge);
					w = r.Right - r.Left;
					h = r.Bottom - r.Top;
					state.Canvas.BrushCopy(r, this.FGutter.ExpandButtons, Borland.Vcl.Units.Types.Bounds(LineColState * w, 0, w, h), this.FGutter.ExpandButtons.Canvas.get_Pixels(0, h - 1));
				}
			}
			if ((this.FGutter.DoubleBufered))
			{
				this.Canvas.Draw(0, y, this.FGutter.FBuffer);
			}
			else
			{
				// Restores the solid brush that was set to clear above; the buffered canvas is not
				// restored.
				this.Canvas.Brush.Style = TBrushStyle.bsSolid;
			}
		}
		
		internal void UpdateCollapsed()
		{
			TCollapsedRange R = null;
			ixteLio.TTextRange rng = null;
			TPoint P = new TPoint(0, 0);
			TPoint P1 = new TPoint(0, 0);
			int y1 = 0;
			int y2 = 0;
			int i = 0;
			
			// Walks backwards so Delete does not shift entries not yet visited.
			for (i = this.FCollapsed.Count - 1; i >= 0; --i)
			{
				R = this.FCollapsed[i];
				// Only non-user ranges not yet validated are checked, and only when an analyzer
				// object exists.
				if (!R.FValide && !R.FUser && this.SyntObj != null)
				{
					rng = this.SyntObj.RangeAtPos(R.FPos);
					if ((rng == null))
					{
						this.FCollapsed.Delete(i);
					}
					else
					{
						P = this.SyntObj.GetRangeBound(rng);
						// A range whose bounds are equal is left invalid for a later pass; one on
						// a single line is removed.
						if ((P.X != P.Y))
						{
							P1 = this.StrPosToCaretPos(P.X);
							y1 = P1.Y;
							y2 = this.StrPosToCaretPos(P.Y).Y;
							if ((y1 >= y2))
							{
								this.FCollapsed.Delete(i);
							}
							else
							{
								R.FValide = true;
								R.FLine = y1;
								R.FEnd = P.Y;
								R.FLineCount = (y2 - y1) + 1;
							}
						}
					}
				}
			}
			this.UpdateEditor();
		}
		
		internal TSize DefTextExt()
		{
			tagTEXTMETRIC tm = new tagTEXTMETRIC();
			uint DC = 0;
			uint f1 = 0;
			TSize result = new TSize();
			// Measures with a screen device context. The old font is selected back and the context
			// released in finally, even if measuring fails.
			DC = Borland.Vcl.Units.Windows.GetDC(0);
			try
			{
				if ((this.SyntObj != null))
				{
					f1 = Borland.Vcl.Units.Windows.SelectObject(DC, this.SyntObj.Owner.DefaultStyle.Font.Handle);
				}
				else
				{
					f1 = Borland.Vcl.Units.Windows.SelectObject(DC, this.Font.Handle);
				}
				Borland.Vcl.Units.Windows.GetTextMetrics(DC, out tm);
				Borland.Vcl.Units.Windows.SelectObject(DC, f1);
			}
			finally
			{
				Borland.Vcl.Units.Windows.ReleaseDC(0, DC);
			}
			// Average character width and full line height of the default font, recomputed on each
			// call.
			result.cx = tm.tmAveCharWidth;
			result.cy = tm.tmHeight;
			return result;
		}
		
		internal evriLin.TSyntMemoStrings GetLines()
		{
			return ((this.FTextSource == null) ? this.FLines : this.FTextSource.Lines);
		}
		
		internal void SetTextSource([In] ixteLio.TSyntTextSource Value)
		{
			if ((object.Equals(this.FTextSource, Value)))
				return;
			if ((this.FTextSource != null))
			{
				// The old source is detached before the new one is attached, so the control is a
				// client of at most one source.
				this.FTextSource.RemoveClient(this);
			}
			this.FTextSource = Value;
			if ((this.FTextSource != null))
			{
				this.FTextSource.AddClient(this);
				this.FTextSource.FreeNotification(this);
			}
			// After switching sources the text is treated as changed, and the caret is moved to
			// the start.
			this.TextChanged(null, -1, 0, 0);
			this.CaretPos = Borland.Vcl.Units.Types.Point(0, 0);
			this.Invalidate();
		}
		
		internal void SetTabList([In] TTabList Value)
		{
			// Tab stops affect layout, so the editor is updated and not just repainted; the
			// setters below copy values and only repaint.
			this.FTabList.Assign(Value);
			this.UpdateEditor();
		}
		
		internal void SetNonPrinted([In] TNonPrinted Value)
		{
			this.FNonPrinted.Assign(Value);
			this.Invalidate();
		}
		
		internal void SetLineNumbers([In] TLineNumbers Value)
		{
			this.FLineNumbers.Assign(Value);
			this.Invalidate();
		}
		
		internal void SetGutter([In] TGutter Value)
		{
			this.FGutter.Assign(Value);
			this.Invalidate();
		}
	}
}
