/*
 * Implements the core of a syntax-highlighting memo control: it handles Windows scroll, focus,
 * wheel and key messages, and manages the caret, the scroll bars, undo records, bookmarks,
 * collapsed ranges and gutter painting. Scroll messages become editor commands or writes to
 * ScrollPosX/ScrollPosY, and AdjustScrollBar pushes the state back to the scroll bars using the
 * same line scale factor as thumb tracking. Text comes from GetLines, which returns either the
 * control's own FLines or the attached text source's lines. Caret and scroll-bar updates are
 * skipped while FUpdateCount is nonzero, so callers wrap bulk changes in BeginUpdate/EndUpdate.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl.Types;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Menus;

namespace lorvoRo
{
    public partial class TCustomSyntaxMemo : TCustomControl, ixteLio.IecTextClient, ixteLio.IecSyntClient
    {
        internal evriLin.TSyntMemoStrings FLines;

        internal TPoint FLeftTopPos;

        /// <summary>
        /// Start of the stream selection; together with FSelLength it forms the half-open range
        /// [FSelStart, FSelStart + FSelLength) that PosInSelection tests.
        /// </summary>
        internal int FSelStart;

        internal int FSelLength;

        /// <summary>
        /// Caret location with Y as the line index; UpdateCaretPos and IntCreateCaret read it to
        /// place and size the system caret.
        /// </summary>
        internal TPoint FCaretPos;

        internal bool FDragging;

        internal bool FDragText;

        internal int FDragPos;

        /// <summary>
        /// Text area insets; UpdateMargin sets Left to the text margin plus the gutter width, and
        /// UpdateCaretPos hides the caret when it falls left of Left.
        /// </summary>
        internal TRect FMargine;

        internal TTimer FScrollTimer;

        /// <summary>
        /// When true, AddUndo records nothing.
        /// </summary>
        internal bool FSkipUndo;

        /// <summary>
        /// Overwrite mode; in this mode IntCreateCaret makes the caret as wide as the character
        /// under it.
        /// </summary>
        internal bool FReplaceMode;

        /// <summary>
        /// Maximum number of undo records; CutUndoList enforces it only when the value is above
        /// zero.
        /// </summary>
        internal int FUndoLimit;

        internal TNotifyEvent FOnCaretPosChanged;

        internal TTabMode FTabMode;

        internal TGetGutterImageEvent FOnGetGutterImage;

        internal bool FShowRightMargin;

        internal TCursor FCursor;

        internal int FRightMargin;

        internal TColor FRightMarginColor;

        internal ixteLio.TVertAlignment FVertAlignment;

        internal bool FShiftDown;

        internal TBookmarks FBookmarks;

        /// <summary>
        /// Column-mode selection block: Top and Bottom are line indexes, Left and Right are logical
        /// columns that PosInSelection maps to each line.
        /// </summary>
        internal TRect FBlock;

        internal TPoint FDragPosCaret;

        /// <summary>
        /// Collapsed ranges; UpdateCollapsed revalidates their bounds against the syntax analyzer.
        /// </summary>
        internal TCollapsedRanges FCollapsed;

        internal TGetLineHighlightEvent FOnLineHighLight;

        internal bool FModified;

        internal TScrollStyle FScrollBars;

        internal TList FSyntClients;

        /// <summary>
        /// Gutter objects that DrawGutterLine paints with their own or the gutter's image list.
        /// </summary>
        internal TList FLineInfos;

        internal THintWindow FHint;

        internal TTimer FHintTimer;

        internal int FTextMargin;

        internal TGutterClickEvent FOnGutterClick;

        internal TRect FHintSense;

        internal TGetTokenHintEvent FOnGetTokenHint;

        internal TAfterInsertChar FOnInsertChar;

        internal int FBlockIndent;

        /// <summary>
        /// Undo group forced on new records whenever they do not merge with the previous one; -1
        /// means no forced group.
        /// </summary>
        internal int FGroupIndex;

        internal TShortCut FFirstKey;

        internal TSyntaxMemoOptions FOptions;

        internal bool FReadOnly;

        internal TNotifyEvent FOnChange;

        internal Borland.Vcl.Forms.TBorderStyle FBorderStyle;

        internal TEditCharCase FCharCase;

        internal TGetLineNumberStringEvent FOnGetLineNumberStr;

        internal int FCollpseLevel;

        internal TList FSearchMarks;

        internal TList FMarkers;

        internal bool FHiddenStyle;

        internal TDrawTokenEvent FOnDrawToken;

        internal TLineDrawEvent FOnBeforeLineDraw;

        internal TLineDrawEvent FOnAfterLineDraw;

        internal TSetBookmarkEvent FOnSetBookmark;

        internal TUserRanges FUserRanges;

        internal TPen FStaplePen;

        internal int FStapleOffset;

        internal ixteLio.TBlockStaple FDragStaple;

        internal TAnimateEvent FOnAnimate;

        internal bool FWordWrap;

        internal TSyntMemoPrintOptions FPrintOptions;

        internal TSyntSelectionMode FSelectMode;

        internal bool FExternCaretChange;

        internal bool FIncSearch;

        internal int FIncSearchPos;

        internal bool FIncSearchBack;

        internal string FIncSearchStr;

        internal TIncSearchChangeEvent FIncSearchChange;

        internal bool FIncSearchIgnoreCase;

        internal int FLineSpacing;

        internal evriLin.TTextChangedEvent FOnTextChanged;

        internal TGetStyleEntryEvent FOnGetStyleEntry;

        internal TNotifyEvent FOnMouseLeave;

        internal TNotifyEvent FOnMouseEnter;

        internal bool FFlatScrollBars;

        internal TCollapseStyle FCollapseStyle;

        internal TColor FCollapseBreakColor;

        internal TNotifyEvent FOnFinishAnalysis;

        internal TImageList FInTextImageList;

        internal TInTextImages FInTextImages;

        /// <summary>
        /// Nonzero while an update is in progress; UpdateCaretPos and AdjustScrollBar do nothing
        /// until it returns to zero.
        /// </summary>
        internal int FGroupUndoCount;

        internal TList FLinesDesc;

        internal TLineInfo FDefaultLineDesc;

        internal int FTopSubLine;

        /// <summary>
        /// Line count used for the vertical scroll range in WMVScroll and AdjustScrollBar.
        /// </summary>
        internal int FLineCount;

        internal int FUpdateCount;

        internal bool FDefaultPopup;

        internal TPopupMenu FDefPopup;

        internal TGetMouseSelMode FOnGetMouseSelMode;

        internal TCanSyncEditEvent FOnCanSyncEdit;

        /// <summary>
        /// Client object that AddClient returns from the analyzer; its Owner is the analyzer
        /// itself, which GetSyntRanges returns.
        /// </summary>
        internal ixteLio.TClientSyntAnalyzer FSyntRanges;

        /// <summary>
        /// When assigned, GetLines returns this source's lines instead of FLines.
        /// </summary>
        internal ixteLio.TSyntTextSource FTextSource;

        internal TTabList FTabList;

        internal TNonPrinted FNonPrinted;

        internal TLineNumbers FLineNumbers;

        internal TGutter FGutter;

        internal THintProps FHintProps;

        internal ecKeyMap.TSyntKeyMapping FKeyMapping;

        internal ixteLio.TSyntStyles FUserStyles;

        internal TSyntAnimation FAnimation;

        internal TDefaultStyles FDefaultStyles;

        internal TLineStateDisplay FLineStateDisplay;

        internal TSyntSyncEdit FSyncEditing;

        /// <summary>
        /// Maps vertical scroll-bar actions onto editor scroll commands, except for thumb tracking,
        /// which sets ScrollPosY directly.
        /// </summary>
        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.WM_VSCROLL)]
        internal virtual void WMVScroll(ref TWMScroll Message)
        {
            int i;

            TRect R;

            string S;

            TPoint P, MP;
            // SB_THUMBPOSITION is ignored here because SB_THUMBTRACK has already moved the view
            // while the thumb was dragged.
            switch (Message.ScrollCode)
            {
                case SB_LINEUP:
                    ExecCommand(ecCmdConst.Unit.smScrollUp, null);
                    break;
                case SB_LINEDOWN:
                    ExecCommand(ecCmdConst.Unit.smScrollDown, null);
                    break;
                case SB_PAGEUP:
                    ExecCommand(ecCmdConst.Unit.smScrollPageUp, null);
                    break;
                case SB_PAGEDOWN:
                    ExecCommand(ecCmdConst.Unit.smScrollPageDown, null);
                    break;
                case SB_THUMBPOSITION:
                    break;
                case SB_THUMBTRACK:
                    // Thumb positions are scaled by i so that large documents still fit in a range
                    // of 32767. Example: 100000 lines gives i = ceil(3.05) = 4, so thumb position
                    // 1000 becomes ScrollPosY 4000. AdjustScrollBar divides by the same factor.
                    i = FLineCount;
                    if ((FOptions & TSyntaxMemoOptions.soScrollLastLine) != 0)
                    {
                        // With soScrollLastLine the range grows by one page, so the last line can
                        // be scrolled up to the top.
                        i = i + VisibleLines();
                    }

                    i = Borland.Vcl.Math.Unit.Ceil(i / 32767.0);
                    // A zero line count gives a factor of 0; forcing 1 keeps the multiplication
                    // meaningful.
                    if (i <= 0)
                    {
                        i = 1;
                    }

                    ScrollPosY = Message.Pos * i;
                    if (((byte)FHintProps.ShowHints & (byte)TSyntShowHints.shScroll) != 0)
                    {
                        // Shows the new top line as a 1-based number while the thumb is dragged.
                        S = "Line: " + Borland.Vcl.SysUtils.Unit.IntToStr(TopLine + 1);
                        R = FHint.CalcHintRect(100, S, null);
                        // Right client edge in screen coordinates; the offset moves the hint
                        // rectangle so its right edge lands exactly at P.X, and MP.Y places it
                        // vertically at the mouse cursor.
                        P = ClientToScreen(Borland.Vcl.Types.Unit.Point(ClientWidth, 0));
                        var offset = P.X - R.Right;
                        MP = Borland.Vcl.Controls.Unit.Mouse.CursorPos;
                        Borland.Vcl.Types.Unit.OffsetRect(ref R, offset, MP.Y);
                        ShowHintWnd(S, R, 0);
                    }

                    break;
                case SB_TOP:
                    ExecCommand(ecCmdConst.Unit.smScrollAbsUp, null);
                    break;
                case SB_BOTTOM:
                    ExecCommand(ecCmdConst.Unit.smScrollAbsDown, null);
                    break;
            }

            // Zero result marks the message as handled.
            Message.Result = 0;
        }

        /// <summary>
        /// Maps horizontal scroll actions to editor commands; both thumb codes set ScrollPosX
        /// directly, without any scaling.
        /// </summary>
        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.WM_HSCROLL)]
        internal virtual void WMHScroll(ref TWMScroll Message)
        {
            switch (Message.ScrollCode)
            {
                case SB_LINEUP:
                    ExecCommand(ecCmdConst.Unit.smScrollLeft, null);
                    break;
                case SB_LINEDOWN:
                    ExecCommand(ecCmdConst.Unit.smScrollRight, null);
                    break;
                case SB_BOTTOM:
                    ExecCommand(ecCmdConst.Unit.smScrollAbsRight, null);
                    break;
                case SB_TOP:
                    ExecCommand(ecCmdConst.Unit.smScrollAbsLeft, null);
                    break;
                case SB_PAGEUP:
                    ExecCommand(ecCmdConst.Unit.smScrollPageLeft, null);
                    break;
                case SB_PAGEDOWN:
                    ExecCommand(ecCmdConst.Unit.smScrollPageRight, null);
                    break;
                case SB_THUMBPOSITION:
                case SB_THUMBTRACK:
                    ScrollPosX = Message.Pos;
                    break;
            }

            Message.Result = 0;
        }

        /// <summary>
        /// Empty handler, so the default background erase never runs for this control.
        /// </summary>
        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.WM_ERASEBKGND)]
        internal virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
        {
        }

        /// <summary>
        /// The caret is created again on every focus gain, because WMKillFocus destroys it.
        /// </summary>
        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.WM_SETFOCUS)]
        internal virtual void WMSetFocus(ref TWMSetFocus Message)
        {
            base.WMSetFocus(ref Message);
            IntCreateCaret();
            UpdateCaretPos();
            // Selection drawing depends on focus when either hide option is set, so a repaint is
            // needed.
            if (((int)(TSyntaxMemoOptions.soHideSelection | TSyntaxMemoOptions.soHideDynamic) & (int)(uint)FOptions) != 0) Invalidate();
            if ((FOptions & TSyntaxMemoOptions.soAutoSelect) != 0) SelectAll();
        }

        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.WM_KILLFOCUS)]
        internal virtual void WMKillFocus(ref TWMKillFocus Message)
        {
            // Destroys the caret, drops any hint and ends incremental search; the repaint below
            // redraws the selection for the unfocused state.
            base.WMKillFocus(ref Message);
            Borland.Vcl.Windows.Unit.DestroyCaret();
            ResetHint();
            IncSearchStop();
            if (((int)(TSyntaxMemoOptions.soHideSelection | TSyntaxMemoOptions.soHideDynamic) & (int)(uint)FOptions) != 0) Invalidate();
        }

        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.CM_MOUSEWHEEL)]
        internal virtual void CMMouseWheel(ref TCMMouseWheel Message)
        {
            // Each 40 units of wheel delta scroll one line; a standard notch of 120 moves the view
            // up three lines, and a negative delta moves it down.
            ScrollPosY -= Message.WheelDelta / 40;
            // Result 1 reports the wheel message as handled.
            Message.Result = 1;
            ResetHint();
        }

        /// <summary>
        /// Asks the dialog manager to pass arrow keys, all keys and characters to the editor, and
        /// adds bit value 2 unless the tab mode is tmDialog.
        /// </summary>
        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.WM_GETDLGCODE)]
        internal virtual void WMGetDlgCode(ref TWMNoParams Message)
        {
            Message.Result = Borland.Vcl.Windows.Unit.DLGC_WANTARROWS | Borland.Vcl.Windows.Unit.DLGC_WANTALLKEYS | Borland.Vcl.Windows.Unit.DLGC_WANTCHARS;
            if (FTabMode != TTabMode.tmDialog)
                Message.Result = Message.Result | 2;
        }

        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.CN_KEYDOWN)]
        internal virtual void CNKeyDown(ref TWMKey Message)
        {
            // The Delete key is not passed to the inherited CN_KEYDOWN handling; every other key
            // is.
            if (Message.CharCode != Borland.Vcl.Windows.Unit.VK_DELETE) base.CNKeyDown(ref Message);
        }

        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.CM_MOUSEENTER)]
        internal virtual void CMMouseEnter(ref TMessage Message)
        {
            MouseEnter();
        }

        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.CM_MOUSELEAVE)]
        internal virtual void CMMouseLeave(ref TMessage Message)
        {
            MouseLeave();
        }

        /// <summary>
        /// Scroll-code values compared against TWMScroll.ScrollCode in WMVScroll and WMHScroll.
        /// </summary>
        internal const int SB_LINEUP = 0;

        internal const int SB_LINEDOWN = 1;

        internal const int SB_PAGEUP = 2;

        internal const int SB_PAGEDOWN = 3;

        internal const int SB_THUMBPOSITION = 4;

        internal const int SB_THUMBTRACK = 5;

        internal const int SB_TOP = 6;

        internal const int SB_BOTTOM = 7;

        /// <summary>
        /// Shows the caret only when no update is pending, the control is focused, it is editable
        /// or soAlwaysShowCaret is set, and it is not in design mode.
        /// </summary>
        internal void UpdateCaretPos()
        {
            // The caret is destroyed when its line is above the top visible line or its pixel X
            // falls left of the text margin; otherwise it is created again and moved to the pixel
            // position from CaretToMouse.
            if (FUpdateCount == 0 && this.Focused())
                if (!ReadOnly || (FOptions & TSyntaxMemoOptions.soAlwaysShowCaret) != 0)
                    if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) == 0)
                        if (((FCaretPos.Y < TopLine)))
                            Borland.Vcl.Windows.Unit.DestroyCaret();
                        else
                        {
                            var CaretPt = CaretToMouse(FCaretPos.X, FCaretPos.Y);
                            if (((CaretPt.X < FMargine.Left)))
                                Borland.Vcl.Windows.Unit.DestroyCaret();
                            else
                            {
                                IntCreateCaret();
                                Borland.Vcl.Windows.Unit.SetCaretPos(CaretPt.X, CaretPt.Y);
                            }

                        }

        }

        /// <summary>
        /// Moves the caret to the text position under the mouse only while the cursor is outside
        /// TextArea(), so that caret movement can drive the view while a drag leaves the text area.
        /// </summary>
        internal void DoDragScroll(object Sender)
        {
            var P = ScreenToClient(Borland.Vcl.Controls.Unit.Mouse.CursorPos);
            if (((!Borland.Vcl.Types.Unit.PtInRect(TextArea(), P))))
                CaretPos = MouseToCaret(P.X, P.Y);
        }

        /// <summary>
        /// Copies the content of Value into the current Lines with Assign; the Lines object itself
        /// is not replaced.
        /// </summary>
        internal void SetLines([In] evriLin.TSyntMemoStrings Value)
        {
            Lines.Assign(Value);
        }

        /// <summary>
        /// Creates and shows the system caret under the same editability and design-mode conditions
        /// as UpdateCaretPos.
        /// </summary>
        internal void IntCreateCaret()
        {
            int CW, H;
            if (!ReadOnly || (FOptions & TSyntaxMemoOptions.soAlwaysShowCaret) != 0)
                if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) == 0)
                {
                    // The caret is as tall as the caret line; a zero height falls back to the
                    // default font height from DefTextExt.
                    H = SingleLineHeight(FCaretPos.Y);
                    if (H == 0)
                        H = DefTextExt().cy;
                    if (FReplaceMode)
                    {
                        // In overwrite mode the caret spans the character at the caret, measured
                        // with the canvas set up for that text position; past the end of the line
                        // or the text it is 2 pixels wide.
                        if (FCaretPos.Y < Lines.Count && FCaretPos.X < LineLength(FCaretPos.Y))
                        {
                            CW = CaretStrPos;
                            SetCanvasAtPos(Canvas, CW);
                            CW = evriLin.Unit.ecTextExtent(Canvas, Lines.FText[CW + 1 - 1].ToString(), 1, -1).cx;
                        }
                        else
                            CW = 2;
                        Borland.Vcl.Windows.Unit.CreateCaret(Handle, 0u, CW, H);
                    }
                    else
                        Borland.Vcl.Windows.Unit.CreateCaret(Handle, 0u, 2, H);
                    Borland.Vcl.Windows.Unit.ShowCaret(Handle);
                }

        }

        /// <summary>
        /// Removes the oldest undo records (index 0) until the count is within FUndoLimit; the
        /// increment step sets FModified after each removal, so it changes only if something was
        /// removed.
        /// </summary>
        internal void CutUndoList()
        {
            if (FUndoLimit > 0)
                for (; Lines.UndoList.Count > FUndoLimit; FModified = true)
                    Lines.UndoList.Delete(0);
        }

        /// <summary>
        /// Redo records sit at the tail of UndoList; this removes RedoCount of them from the end
        /// and resets the counter.
        /// </summary>
        internal void ClearRedo()
        {
            int RedoCount = Lines.RedoCount;
            for (int i = 1; i <= RedoCount; i++)
                Lines.UndoList.Delete(Lines.UndoList.Count - 1);

            Lines.RedoCount = 0;
        }

        /// <summary>
        /// Appends an undo record unless FSkipUndo is set. Any redo history is dropped first, and
        /// the record is then grouped with the previous one when the edits are contiguous.
        /// </summary>
        internal void AddUndo(TTextOperation op, string aInsTxt, string aDelTxt, int aPos, [Optional, DefaultParameterValue(true)] bool MovedCaret)
        {
            TUndoRec R, Last;
            if (!FSkipUndo)
            {
                ClearRedo();
                R = new TUndoRec();
                R.Operation = op;
                R.InsText = aInsTxt;
                R.DelText = aDelTxt;
                R.Position = aPos;
                R.CaretChanged = MovedCaret;
                if (Lines.UndoList.Count == 0)
                    R.GroupIndex = 0;
                else
                {
                    Last = Lines.UndoList.Last() as TUndoRec;
                    // Contiguous edits share a group. Delete example: the last delete was at 10
                    // with DelText length 1 and the caret moved, so a new delete at 9 gives 9 + 1
                    // = 10 and merges. Insert example: the last insert was "a" at 5, so a new
                    // insert at 6 gives 6 - 1 = 5 and merges. With MovedCaret false, the positions
                    // must be equal.
                    if (Last.Operation == op &&
                        ((op == TTextOperation.toDelete && Last.Position == aPos + Borland.Vcl.Math.Unit.IfThen(MovedCaret, Last.DelText?.Length ?? 0, 0)) ||
                         (op == TTextOperation.toInsert && Last.Position == aPos - Borland.Vcl.Math.Unit.IfThen(MovedCaret, Last.InsText?.Length ?? 0, 0))))
                        R.GroupIndex = Last.GroupIndex;
                    else if (FGroupIndex != -1)
                        R.GroupIndex = FGroupIndex;
                    else
                        R.GroupIndex = Last.GroupIndex + 1;
                }

                Lines.UndoList.Add(R);
                // Trimming runs after the add, so the new record counts toward the limit.
                CutUndoList();
            }

        }

        /// <summary>
        /// Changing the limit drops redo history and trims old records at once.
        /// </summary>
        internal void SetUndoLimit([In] int Value)
        {
            FUndoLimit = Value;
            ClearRedo();
            CutUndoList();
        }

        /// <summary>
        /// Switches the syntax analyzer. The old client object is freed, and a new one is
        /// registered with GetLines as its text supplier.
        /// </summary>
        internal void SetSyntRanges([In] ixteLio.TSyntAnalyzer Value)
        {
            if (!object.Equals(GetSyntRanges(), Value))
            {
                if (FSyntRanges != null) FSyntRanges.Free();
                if (Value != null)
                    FSyntRanges = Value.AddClient(this as ixteLio.IecSyntClient, new ixteLio.TGetTextSource(GetLines));
                else
                    FSyntRanges = null;
                // Free notification lets the control learn when the analyzer component is
                // destroyed.
                if (FSyntRanges != null) FSyntRanges.Owner.FreeNotification(this);
                // Line heights and collapsing depend on the analyzer, so they are reset inside one
                // update; with no analyzer, Finished() is called directly.
                BeginUpdate();
                try
                {
                    ResetLineHeights(true, 0, -1);
                    FullExpand();
                    if (FSyntRanges == null) Finished();
                }
                finally
                {
                    EndUpdate();
                }

            }

        }

        internal void SetTabMode([In] TTabMode Value)
        {
            if (FTabMode != Value)
            {
                FTabMode = Value;
            }

        }

        /// <summary>
        /// Left margin = text margin + gutter width + 2 when the separator is shown. Example:
        /// margin 2 and a 30-pixel gutter with separator give 34. The control repaints only when
        /// the value changes.
        /// </summary>
        internal void UpdateMargin()
        {
            int L;
            L = FTextMargin;
            if (FGutter.Visible && FGutter.Width > 0)
            {
                if (FGutter.ShowSeparator) L += 2;
                L += FGutter.Width;
            }

            if ((FMargine.Left != L))
            {
                FMargine.Left = L;
                Invalidate();
            }

        }

        internal void SetShowRightMargin([In] bool Value)
        {
            FShowRightMargin = Value;
            Invalidate();
        }

        /// <summary>
        /// Returns 0 for any index outside the line range instead of passing it to Lines.
        /// </summary>
        internal int LineLength(int Index)
        {
            if (Index >= 0 && Index < Lines.Count)
                return Lines.LineLength(Index);
            else
                return 0;
        }

        /// <summary>
        /// Syncs the scroll bars with the current view; it does nothing during an update or before
        /// the window handle exists. The same SI record is reused for both bars.
        /// </summary>
        unsafe internal void AdjustScrollBar()
        {
            Borland.Vcl.Windows.tagSCROLLINFO SI = default(Borland.Vcl.Windows.tagSCROLLINFO);
            int LC;
            if (FUpdateCount == 0 && HandleAllocated())
            {
                SI.cbSize = (uint)sizeof(Borland.Vcl.Windows.tagSCROLLINFO);
                SI.fMask = Borland.Vcl.Windows.Unit.SIF_ALL;
                SI.nMin = 0;
                bool ShowHorzScrBar;
                switch (FScrollBars)
                {
                    case TScrollStyle.ssVertical:
                    case TScrollStyle.ssBoth:
                        var VL = VisibleLines();
                        int TotalLines;
                        TotalLines = FLineCount;
                        if ((FOptions & TSyntaxMemoOptions.soScrollLastLine) != 0)
                        {
                            TotalLines = TotalLines + VisibleLines();
                        }

                        // Same scale factor as in WMVScroll, so thumb positions and ScrollPosY
                        // agree. Example: 70000 lines gives LC = 3, nMax = 23332 and nPos =
                        // ScrollPosY / 3.
                        LC = Borland.Vcl.Math.Unit.Ceil(TotalLines / 32767.0);
                        if (LC <= 0)
                        {
                            LC = 1;
                        }

                        SI.nPage = (uint)(VL / LC);
                        SI.nMax = TotalLines / LC - 1;
                        // With soScrollLastLine the total already includes one extra page, and the
                        // maximum is lowered by one more.
                        if ((FOptions & TSyntaxMemoOptions.soScrollLastLine) != 0)
                        {
                            SI.nMax = SI.nMax - 1;
                        }

                        SI.nPos = ScrollPosY / LC;
                        if (FFlatScrollBars)
                        {
                            Borland.Vcl.FlatSB.Unit.FlatSB_SetScrollInfo(Handle, Borland.Vcl.Windows.Unit.SB_VERT, SI, true);
                        }
                        else
                        {
                            Borland.Vcl.Windows.Unit.SetScrollInfo(Handle, Borland.Vcl.Windows.Unit.SB_VERT, ref SI, true);
                        }
                        break;
                }

                ShowHorzScrBar = FScrollBars == TScrollStyle.ssHorizontal || FScrollBars == TScrollStyle.ssBoth;
                // With word wrap, the horizontal bar appears only under soBreakOnRightMargin, and
                // then only if the view is already scrolled or the text area is narrower than
                // FRightMargin average-width characters.
                if (ShowHorzScrBar && FWordWrap)
                {
                    if ((FOptions & TSyntaxMemoOptions.soBreakOnRightMargin) != 0)
                    {
                        ShowHorzScrBar = ScrollPosX > 0 || ClientWidth - FMargine.Right - FMargine.Left < FRightMargin * DefTextExt().cx;
                    }
                    else
                    {
                        ShowHorzScrBar = false;
                    }

                }

                if (FFlatScrollBars)
                {
                    Borland.Vcl.FlatSB.Unit.FlatSB_ShowScrollBar(Handle, Borland.Vcl.Windows.Unit.SB_HORZ, ShowHorzScrBar);
                }
                else
                {
                    Borland.Vcl.Windows.Unit.ShowScrollBar(Handle, Borland.Vcl.Windows.Unit.SB_HORZ, ShowHorzScrBar);
                }

                if (ShowHorzScrBar)
                {
                    SI.nPage = (uint)VisibleCols();
                    // Horizontal range in columns: the right margin when wrapping on it, otherwise
                    // a fixed 800 columns.
                    if (FWordWrap && (FOptions & TSyntaxMemoOptions.soBreakOnRightMargin) != 0)
                    {
                        SI.nMax = FRightMargin;
                    }
                    else
                    {
                        SI.nMax = 800;
                    }

                    SI.nPos = ScrollPosX;
                    if (FFlatScrollBars)
                    {
                        Borland.Vcl.FlatSB.Unit.FlatSB_SetScrollInfo(Handle, Borland.Vcl.Windows.Unit.SB_HORZ, SI, true);
                    }
                    else
                    {
                        Borland.Vcl.Windows.Unit.SetScrollInfo(Handle, Borland.Vcl.Windows.Unit.SB_HORZ, ref SI, true);
                    }

                }

            }

        }

        /// <summary>
        /// Stores the cursor in FCursor and also applies it to the inherited Cursor property.
        /// </summary>
        internal void SetCursor([In] TCursor Value)
        {
            FCursor = Value;
            base.Cursor = Value;
        }

        internal void SetRightMargin([In] int Value)
        {
            FRightMargin = Value;
            Invalidate();
        }

        internal void SetRightMarginColor([In] TColor Value)
        {
            FRightMarginColor = Value;
            Invalidate();
        }

        /// <summary>
        /// In column mode the stream position is converted to a caret point and checked against
        /// FBlock; otherwise it is tested against the half-open stream range. Example: FSelStart 10
        /// and FSelLength 5 contain positions 10 through 14.
        /// </summary>
        internal bool PosInSelection(int aPos)
        {
            if (SelectMode == TSyntSelectionMode.msColumn)
                return PosInSelection(StrPosToCaretPos(aPos));
            else
                return (aPos >= FSelStart && aPos < FSelStart + FSelLength);

        }

        /// <summary>
        /// The two overloads call each other only across modes, so the recursion stops after one
        /// hop.
        /// </summary>
        internal bool PosInSelection(TPoint aCaretPos)
        {
            if (SelectMode == TSyntSelectionMode.msColumn)
            {
                if (((aCaretPos.Y < FBlock.Top || aCaretPos.Y > FBlock.Bottom)))
                    return false;
                // Block columns are logical; they are converted to character positions on this
                // line, and X must lie in [X1, X2).
                var X1 = LogToLinesPos(Borland.Vcl.Types.Unit.Point(FBlock.Left, aCaretPos.Y)).X;
                var X2 = LogToLinesPos(Borland.Vcl.Types.Unit.Point(FBlock.Right, aCaretPos.Y)).X;
                return (aCaretPos.X >= X1 && aCaretPos.X < X2);
            }
            else
                return PosInSelection(CaretPosToStrPos(aCaretPos));

        }

        internal ixteLio.TSyntAnalyzer GetSyntRanges()
        {
            return (FSyntRanges != null) ? FSyntRanges.Owner : null;
        }

        /// <summary>
        /// Linear search by bookmark number; returns null when none is set.
        /// </summary>
        internal TBookmark GetBookmarkObj(int Index)
        {
            for (int I = 0; I < FBookmarks.Count; I++)
                if (FBookmarks[I].BmIndex == Index)
                    return FBookmarks[I];

            return null;
        }

        /// <summary>
        /// Returns the text position of bookmark Index, or -1 when it is not set.
        /// </summary>
        internal int GetBookmark(int Index)
        {
            int Result;
            TBookmark B;
            B = GetBookmarkObj(Index);
            if (B != null)
                Result = B.Position;
            else
                Result = -1;
            return Result;
        }

        /// <summary>
        /// Moves an existing bookmark. A new bookmark is added first and then offered to
        /// FOnSetBookmark, which can veto it by clearing AddOk; a vetoed bookmark is freed and no
        /// repaint occurs.
        /// </summary>
        internal void SetBookmark(int Index, [In] int Value)
        {
            TBookmark B;
            bool AddOk;
            B = GetBookmarkObj(Index);
            if (B != null)
                B.Position = Value;
            else
            {
                B = FBookmarks.Add();
                B.FBmIndex = Index;
                B.Position = Value;
                AddOk = true;
                if (FOnSetBookmark != null)
                    FOnSetBookmark(this, B, ref AddOk);
                if (!AddOk)
                {
                    B.Free();
                    return;
                }

            }

            Invalidate();
        }

        /// <summary>
        /// The caret width depends on this mode, so a focused control rebuilds its caret right
        /// away.
        /// </summary>
        internal void SetReplaceMode([In] bool Value)
        {
            if (FReplaceMode != Value)
            {
                FReplaceMode = Value;
                if (this.Focused())
                {
                    Borland.Vcl.Windows.Unit.DestroyCaret();
                    IntCreateCaret();
                }

                Change();
            }

        }

        /// <summary>
        /// The window is recreated so the new scroll-bar style takes effect.
        /// </summary>
        internal void SetScrollBars([In] TScrollStyle Value)
        {
            if (FScrollBars != Value)
            {
                FScrollBars = Value;
                RecreateWnd();
            }

        }

        /// <summary>
        /// Paints the gutter for one line between y1 and y2: background, line number, gutter object
        /// images, collapse line and expand button.
        /// </summary>
        internal void DrawGutterLine(int y1, int y2, int Line, int LineColState)
        {
            LinePaintState State = default(LinePaintState);
            State.Line = Line;
            State.Bottom = y2;
            State.Top = y1;
            TCustomGutterObject GutterObj;
            TImageList Images;
            int i, BtnWidth, BtnHeight;
            TRect R;
            // VarY keeps the real top. When double buffering, drawing happens in the buffer from y
            // = 0, and the buffer is copied to VarY at the end.
            int VarY = State.Top;
            if (FGutter.DoubleBufered)
            {
                State.Bottom = State.Bottom - State.Top;
                State.Top = 0;
                FGutter.FBuffer.Width = FGutter.Width;
                FGutter.FBuffer.Height = State.Bottom;
                State.Canvas = FGutter.FBuffer.Canvas;
            }
            else
                State.Canvas = Canvas;
            FillGutterBackground(State.Line, State.Top, State.Bottom, State.Canvas);
            State.Canvas.Brush.Style = TBrushStyle.bsClear;

            // The line number is skipped only when LineColState is negative and there are no
            // gutter objects.
            DrawLineNumber(ref State, this, !(LineColState < 0 && FLineInfos.Count <= 0));
            int LastInfo = FLineInfos.Count - 1;
            for (i = 0; i <= LastInfo; i++)
            {
                GutterObj = FLineInfos.get_Items(i) as TCustomGutterObject;
                if (GutterObj.ImageList != null)
                    Images = GutterObj.ImageList;
                else
                    Images = FGutter.Images;
                if (Images != null && !Borland.Vcl.Types.Unit.IsRectEmpty(GutterObj.FBounds))
                    Images.Draw(State.Canvas, GutterObj.FBounds.Left, GutterObj.FBounds.Top - VarY + State.Top, GutterObj.ImageIndex, true);
            }

            if (LineColState > -3 && FGutter.ShowCollapseLine)
            {
                R = FGutter.ExpBtnRect(State.Top, State.Bottom);
                State.Canvas.Pen = FGutter.CollapsePen;
                R.Left = (R.Left + R.Right) / 2;
                if (LineColState >= 0 && (State.Line == 0 || IsLineCollapsed(State.Line - 1) == -3))
                    State.Canvas.MoveTo(R.Left, (State.Top + State.Bottom) / 2);
                else
                    State.Canvas.MoveTo(R.Left, State.Top);
                State.Canvas.LineTo(R.Left, State.Bottom);
                if (LineColState == -1)
                {
                    State.Canvas.MoveTo(R.Left, State.Bottom - State.Canvas.Pen.Width);
                    State.Canvas.LineTo(R.Right, State.Bottom - State.Canvas.Pen.Width);
                }

            }

            // Expand button for non-negative states: without a button bitmap it is text, "-" for
            // state 0 and "+" otherwise; with a bitmap, the state selects a button-wide cell, and
            // the bottom-left pixel is the transparent color.
            if (LineColState >= 0)
                if (FGutter.ExpandButtons.Empty)
                {
                    if (LineColState == 0)
                        State.Text = "-";
                    else
                        State.Text = "+";
                    R = FGutter.ExpBtnRect(State.Top, State.Bottom);
                    State.Canvas.TextOut(R.Left, R.Top, State.Text);
                }
                else
                {
                    R = FGutter.ExpBtnRect(State.Top, State.Bottom);
                    BtnWidth = R.Right - R.Left;
                    BtnHeight = R.Bottom - R.Top;
                    State.Canvas.BrushCopy(R, FGutter.ExpandButtons, Borland.Vcl.Types.Unit.Bounds(LineColState * BtnWidth, 0, BtnWidth, BtnHeight), FGutter.ExpandButtons.Canvas.get_Pixels(0, BtnHeight - 1));
                }

            if (FGutter.DoubleBufered)
                Canvas.Draw(0, VarY, FGutter.FBuffer);
            else
            {
                Canvas.Brush.Style = TBrushStyle.bsSolid;
            }

        }

        /// <summary>
        /// Recomputes collapsed ranges that are not valid and not user-defined, walking backward so
        /// Delete(N) never shifts entries still to be visited.
        /// </summary>
        internal void UpdateCollapsed()
        {
            TCollapsedRange C;
            int N;

            TPoint TR;
            for (N = FCollapsed.Count - 1; N >= 0; N--)
            {
                C = FCollapsed[N];
                if (!C.FValide && !C.FUser && SyntObj != null)
                {
                    var R = SyntObj.RangeAtPos(C.FPos);
                    if (R == null)
                        FCollapsed.Delete(N);
                    else
                    {
                        TR = SyntObj.GetRangeBound(R);
                        if ((TR.X != TR.Y))
                        {
                            int FirstLine;
                            FirstLine = StrPosToCaretPos(TR.X).Y;
                            int LastLine;
                            LastLine = StrPosToCaretPos(TR.Y).Y;
                            if ((FirstLine >= LastLine))
                                FCollapsed.Delete(N);
                            else
                            {
                                C.FValide = true;
                                C.FLine = FirstLine;
                                C.FEnd = TR.Y;
                                C.FLineCount = LastLine - FirstLine + 1;
                            }

                        }

                    }

                }

            }

            UpdateEditor();
        }

        /// <summary>
        /// Measures the average character width and line height of the analyzer's default-style
        /// font, or the control font when there is no analyzer, on a screen DC.
        /// </summary>
        internal TSize DefTextExt()
        {
            uint DC, OldFont;

            TSize Result = default(TSize);
            Borland.Vcl.Windows.tagTEXTMETRIC TM;
            DC = Borland.Vcl.Windows.Unit.GetDC(0u);
            try
            {
                if ((SyntObj != null))
                    OldFont = Borland.Vcl.Windows.Unit.SelectObject(DC, SyntObj.Owner.DefaultStyle.Font.Handle);
                else
                    OldFont = Borland.Vcl.Windows.Unit.SelectObject(DC, Font.Handle);
                Borland.Vcl.Windows.Unit.GetTextMetrics(DC, out TM);
                // The previous font is selected back before the DC is released in finally.
                Borland.Vcl.Windows.Unit.SelectObject(DC, OldFont);
            }
            finally
            {
                Borland.Vcl.Windows.Unit.ReleaseDC(0u, DC);
            }

            Result.cx = TM.tmAveCharWidth;
            Result.cy = TM.tmHeight;
            return Result;
        }

        /// <summary>
        /// All text access goes through here, so an attached text source takes over fully from
        /// FLines.
        /// </summary>
        internal evriLin.TSyntMemoStrings GetLines()
        {
            if ((FTextSource == null))
                return FLines;
            else
                return FTextSource.Lines;
        }

        /// <summary>
        /// Moves the control to a new text source. It unregisters from the old one and registers
        /// with the new one, requesting free notification. It then signals a full text change,
        /// resets the caret to the start and repaints.
        /// </summary>
        internal void SetTextSource([In] ixteLio.TSyntTextSource Value)
        {
            if (!object.Equals(FTextSource, Value))
            {
                if ((FTextSource != null))
                    FTextSource.RemoveClient(this);
                FTextSource = Value;
                if ((FTextSource != null))
                {
                    FTextSource.AddClient(this);
                    FTextSource.FreeNotification(this);
                }

                TextChanged(null, -1, 0, 0);
                CaretPos = Borland.Vcl.Types.Unit.Point(0, 0);
                Invalidate();
            }

        }

        /// <summary>
        /// The tab, non-printed, line-number and gutter setters copy the incoming settings with
        /// Assign; tab changes need a full editor update, while the others only need a repaint.
        /// </summary>
        internal void SetTabList([In] TTabList Value)
        {
            FTabList.Assign(Value);
            UpdateEditor();
        }

        internal void SetNonPrinted([In] TNonPrinted Value)
        {
            FNonPrinted.Assign(Value);
            Invalidate();
        }

        internal void SetLineNumbers([In] TLineNumbers Value)
        {
            FLineNumbers.Assign(Value);
            Invalidate();
        }

        internal void SetGutter([In] TGutter Value)
        {
            FGutter.Assign(Value);
            Invalidate();
        }
    }
}
