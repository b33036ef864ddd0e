/*
 * Mouse handling, hints, editing helpers and the lifetime of the syntax memo control. Mouse-up and
 * mouse-move finish or track three kinds of drag: caret selection (FDragging), dragging a block
 * staple to re-indent (FDragStaple), and drag-and-drop of the selected text (FDragText). A hover
 * timer then shows gutter, collapsed-text or token hints, and FHintSense keeps a shown hint alive
 * while the mouse stays inside it. Undo and redo replay TUndoRec entries through IntInsertText and
 * IntDeleteText, which also clear FExternCaretChange. The constructor creates every owned helper
 * and sets the defaults, and Destroy frees them once, guarded by Disposed_.
 */
using System;
using Borland.Delphi.System;
using Borland.Vcl.Variants;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Types;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Menus;
using ecKeyMap;
using ixteLio;
using evriLin;

namespace lorvoRo
{
    public partial class TCustomSyntaxMemo : TCustomControl, IecTextClient, IecSyntClient
    {
        protected internal override void MouseUp(Borland.Vcl.Controls.TMouseButton Button, Borland.Vcl.Classes.TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            // Any click ends a pending or shown hint and stops the drag-scroll timer, so
            // auto-scrolling cannot keep running after the button is released.
            ResetHint();
            FDragging = false;
            FScrollTimer.Enabled = false;

            if (FDragStaple != null)
            {
                // W first holds the default character width, then is reused as the target indent
                // column. For example, X=200, left margin 40, staple XPos 80, width 8 and
                // ScrollPosX 0 give (200-40-80)/8 = 10, so lines of the staple's block are
                // indented to column 10.
                var W = DefTextExt().cx;
                W = (int)System.Math.Round((double)(X - FMargine.Left - FDragStaple.XPos) / W + ScrollPosX);
                int FirstLine = 0, LastLine = 0;
                // The staple's first and last line come back by reference and give the line range
                // that IndentLines re-indents as one block.
                SyntObj.GetStapleLines(FDragStaple, ref FirstLine, ref LastLine);
                IndentLines(FirstLine, LastLine, W, false);
                FDragStaple = null;
            }

            if (FDragText)
            {
                // The flag is cleared before the drop so later mouse moves no longer show the drag
                // cursor, even if MoveText raises.
                FDragText = false;
                var DropPos = MouseToCaret(X, Y);

                // Dropping back inside the selection is treated as a plain click: the selection is
                // dropped and the caret moves there, and no text moves.
                if (PosInSelection(DropPos))
                {
                    ResetSelection();
                    CaretPos = DropPos;
                }
                else
                {
                    // The second argument is true only when Ctrl is held at release time, so the
                    // drop behaves differently with Ctrl down.
                    MoveText(DropPos, ((int)Shift & (int)Borland.Vcl.Classes.TShiftState.ssCtrl) != 0);
                }

            }

        }

        protected internal override void MouseMove(Borland.Vcl.Classes.TShiftState Shift, int X, int Y)
        {
            base.MouseMove(Shift, X, Y);

            // Four exclusive states: a selection drag moves the caret, a staple drag keeps the
            // split cursor, hover (no text drag) picks a cursor and restarts the hint timer, and a
            // text drag shows where the text would land.
            if (FDragging)
            {

                // The caret only follows the mouse inside the text area; outside it FScrollTimer,
                // started elsewhere, is what scrolls.
                if (Borland.Vcl.Types.Unit.PtInRect(TextArea(), Borland.Vcl.Types.Unit.Point(X, Y)))
                {
                    CaretPos = MouseToCaret(X, Y);
                }

            }
            else if (FDragStaple != null)
            {
                SetCursorShape(this, Borland.Vcl.Controls.TCursor.crHSplit);
            }
            else if (!(FDragText))
            {

                if (X < FMargine.Left)
                {
                    SetCursorShape(this, Borland.Vcl.Controls.TCursor.crDefault);
                }
                else if (!(FReadOnly) && IsOverStaple(X, Y) != null && ((int)Shift & (int)Borland.Vcl.Classes.TShiftState.ssCtrl) != 0)
                {
                    SetCursorShape(this, Borland.Vcl.Controls.TCursor.crHSplit);
                }
                else
                {
                    SetCursorShape(this, GetCursor(X, Y, Shift));
                }

                // Leaving FHintSense hides the current hint and restarts the timer, so a new hint
                // needs the mouse to rest again; moves inside the rectangle keep the hint up.
                if (!(Borland.Vcl.Types.Unit.PtInRect(FHintSense, Borland.Vcl.Types.Unit.Point(X, Y))))
                {
                    ResetHint();
                    FHintTimer.Enabled = true;
                }

            }
            else
            {

                if (X < FMargine.Left)
                {
                    SetCursorShape(this, Borland.Vcl.Controls.TCursor.crDefault);
                }
                else
                {

                    var DropPos = MouseToCaret(X, Y);

                    // A drop point inside the selection would leave the text in place, so the
                    // default cursor is shown instead of the drag cursor.
                    if (PosInSelection(DropPos))
                    {
                        SetCursorShape(this, Borland.Vcl.Controls.TCursor.crDefault);
                    }
                    else
                    {
                        SetCursorShape(this, DragCursor);
                    }

                    // The caret tracks the drop point so the user sees where the text will be
                    // inserted; FDragText is always true in this branch.
                    if (FDragText && Borland.Vcl.Types.Unit.PtInRect(TextArea(), Borland.Vcl.Types.Unit.Point(X, Y)))
                    {
                        CaretPos = DropPos;
                    }

                }

            }

        }

        protected internal override void Resize()
        {
            base.Resize();

            // With word wrap not bound to the right margin, wrap points depend on the client
            // width, so all line heights must be recomputed after a resize.
            if (FWordWrap && (int)(FOptions & TSyntaxMemoOptions.soBreakOnRightMargin) == 0)
            {
                ResetLineHeights(true, 0, -1);
            }

            if ((int)(FOptions & TSyntaxMemoOptions.soScrollLastLine) != 0)
            {
                // When scrolling past the last line is allowed, the scroll range itself depends on
                // the visible height and is rebuilt.
                AdjustScrollBar();
            }
            else
            {
                // Assigning the current value again runs the ScrollPosY setter with the new client
                // size, so whatever limits it applies are re-checked.
                ScrollPosY = ScrollPosY;
            }

            UpdateCaretPos();
        }

        /// <summary>
        /// Routes a gutter click: gutter objects of the line get first chance, then the gutter's
        /// popup menu (right button) or the OnGutterClick event. FLineInfos is filled only for the
        /// call and always cleared in finally.
        /// </summary>
        protected internal virtual void GutterClick(int Line, Borland.Vcl.Controls.TMouseButton Button, Borland.Vcl.Classes.TShiftState Shift, Borland.Vcl.Types.TPoint XY)
        {
            
            GetLineInfos(Line); try
            {

                TCustomGutterObject GutterObj;

                for (int I = 0, loopTo = FLineInfos.Count - 1; I <= loopTo; I++)
                {
                    GutterObj = FLineInfos[I] as TCustomGutterObject;
                    if (!(Borland.Vcl.Types.Unit.IsRectEmpty(GutterObj.FBounds)) && Borland.Vcl.Types.Unit.PtInRect(GutterObj.FBounds, XY))
                    {

                        // A left click is consumed only by an object that has OnClick; an object
                        // without one lets the loop continue, and the click may reach
                        // OnGutterClick.
                        if (Button == Borland.Vcl.Controls.TMouseButton.mbLeft)
                        {

                            if (GutterObj.get_OnClick() != null)
                            {
                                GutterObj.get_OnClick()(GutterObj, Line, Shift);
                                return;
                            }

                        }
                        else if (Button == Borland.Vcl.Controls.TMouseButton.mbRight && GutterObj.PopupMenu != null)
                        {
                            // Popup menus take screen coordinates, so the client point is
                            // converted first.
                            var ScreenPt = ClientToScreen(XY);
                            GutterObj.PopupMenu.Popup(ScreenPt.X, ScreenPt.Y);
                            return;
                        }

                    }

                }

                // This is reached only when no object consumed the click; a left click on a gutter
                // with a popup menu still goes to OnGutterClick.
                if (FGutter.PopupMenu != null && Button == Borland.Vcl.Controls.TMouseButton.mbRight)
                {
                    var ScreenPt = ClientToScreen(XY);
                    FGutter.PopupMenu.Popup(ScreenPt.X, ScreenPt.Y);
                }
                else if (FOnGutterClick != null)
                {
                    FOnGutterClick(this, Line, Button, Shift, XY);
                }

            }
            finally
            {
                ClearLineInfos();
            }

        }

        /// <summary>
        /// Replaces every tab in S with spaces up to the next tab stop, where Strt is the column of
        /// S's first character. It returns the 1-based index, in the expanded string, of the first
        /// character above the space code, or 0 if there is none. Example: Strt 0 and S = tab then
        /// "ab"; if NextTab(0) is 4, the tab becomes 4 spaces and the result is 5.
        /// </summary>
        protected internal int ExpandTabs(ref string S, int Strt)
        {
            var I = 1;
            int C = default;
            var Result = 0;

            while (I <= (S?.Length ?? 0))
            {

                if (S[I - 1] == '\u0009')
                {
                    // The column of the tab is Strt plus its 0-based index, and C becomes the
                    // number of spaces up to the next stop.
                    C = Strt + (I - 1);
                    C = TabList.NextTab(C) - C;
                    Borland.Delphi.System.Unit.Delete(ref S, I, 1);
                    Borland.Delphi.System.Unit.Insert(Borland.Delphi.System.Unit.StringOfChar(' ', C), ref S, I);
                    // Skipping the inserted spaces keeps them from being scanned again; they are
                    // never above the space code, so they cannot become the result.
                    I += C;
                }
                else
                {

                    if (S[I - 1] > 32U && Result == 0)
                    {
                        Result = I;
                    }

                    I += 1;
                }

            }

            return Result;
        }

        /// <summary>
        /// Counts the rows that fit in the client height. IterateVisibleLines with CountLogLines
        /// walks visible lines from the top line, given the pixel height H and count V by
        /// reference. Any height left in H is then filled with rows of default height. For example,
        /// 45 pixels left with a default height of 15 adds 3.
        /// </summary>
        protected internal int VisibleLines()
        {
            var V = 0;
            int H = ClientHeight - FMargine.Top - FMargine.Bottom;
            IterateVisibleLines(CountLogLines, FLeftTopPos.Y, ref H, ref V, true, true);
            V += H / DefTextExt().cy;
            return V;
        }

        protected internal int VisibleCols()
        {
            // Width between the left and right margins divided by the default character width,
            // rounded down. For example, 805 pixels with 8-pixel characters gives 100 columns; a
            // negative width is clamped to 0.
            double W = ClientWidth - FMargine.Left - FMargine.Right;
            int Result = Borland.Vcl.Math.Unit.Floor(W / DefTextExt().cx);

            if (Result < 0)
            {
                Result = 0;
            }

            return Result;
        }

        protected internal Borland.Vcl.Types.TRect TextArea()
        {
            var R = default(Borland.Vcl.Types.TRect);
            Borland.Vcl.Windows.Unit.SetRect(out R, FMargine.Left, FMargine.Top, ClientWidth - FMargine.Left, ClientHeight - FMargine.Bottom);
            return R;
        }

        protected internal int CurrentFontHeight(Borland.Vcl.Graphics.TCanvas Canvas)
        {
            // The canvas font's height is measured with a single capital W.
            return Canvas.TextHeight("W");
        }

        /// <summary>
        /// Undoes the newest record not yet undone and returns the caret position to use. With
        /// Count 5 and RedoCount 0, record 4 is undone and RedoCount becomes 1, so SingleRedo finds
        /// the same record at 5-1 = 4.
        /// </summary>
        protected internal int SingleUndo()
        {
            var R = Lines.UndoList[Lines.UndoList.Count - Lines.RedoCount - 1] as TUndoRec;
            var NewPos = R.Position;

            switch (R.Operation)
            {
                // An insert record can also carry deleted text (typing over a selection): the
                // inserted text is removed and the deleted text put back at the same position.
                case TTextOperation.toInsert:
                    IntDeleteText(R.Position, R.InsText?.Length ?? 0);
                    IntInsertText(R.Position, R.DelText);

                    if (R.CaretChanged)
                    {
                        // When the recorded edit moved the caret, the caret is placed after the
                        // restored text.
                        NewPos += R.DelText?.Length ?? 0;
                    }

                    break;
                case TTextOperation.toDelete:
                    IntInsertText(R.Position, R.DelText);

                    if (R.CaretChanged)
                    {
                        NewPos += R.DelText?.Length ?? 0;
                    }

                    break;
            }

            Lines.RedoCount = Lines.RedoCount + 1;
            return NewPos;
        }

        protected internal int SingleRedo()
        {
            // Index Count - RedoCount is the oldest undone record, the one SingleUndo touched
            // last; RedoCount is decremented afterwards so the two stay paired.
            var R = Lines.UndoList[Lines.UndoList.Count - Lines.RedoCount] as TUndoRec;
            var NewPos = R.Position;

            switch (R.Operation)
            {
                case TTextOperation.toInsert:
                    // Redo replays the insert: any text that was replaced is removed again and the
                    // inserted text goes back in, with the caret after it if it moved originally.
                    IntDeleteText(R.Position, R.DelText?.Length ?? 0);
                    IntInsertText(R.Position, R.InsText);

                    if (R.CaretChanged)
                    {
                        NewPos += R.InsText?.Length ?? 0;
                    }

                    break;
                case TTextOperation.toDelete:
                    IntDeleteText(R.Position, R.DelText?.Length ?? 0);
                    break;
            }

            Lines.RedoCount = Lines.RedoCount - 1;
            return NewPos;
        }

        protected internal void IntInsertText(int APos, string S)
        {
            // The flag is cleared before each internal edit; CaretPosChanged sets it again, so it
            // records whether the caret moved after the last internal edit.
            FExternCaretChange = false;
            Lines.InsertTxt(S, APos);
        }

        protected internal void IntDeleteText(int APos, int Count)
        {
            FExternCaretChange = false;
            Lines.DeleteTxt(APos, Count);
        }

        protected internal void InvalidateGutter()
        {
            // Only the left strip up to FMargine.Left is invalidated, with no background erase.
            // Nothing happens before the window handle exists.
            if (FGutter.Visible && HandleAllocated())
            {
                var R = Borland.Vcl.Types.Unit.Rect(0, 0, FMargine.Left, ClientHeight);
                Borland.Vcl.Windows.Unit.InvalidateRect(Handle, ref R, false);
            }

        }

        protected internal virtual void Change()
        {
            if (FOnChange != null)
            {
                FOnChange(this);
            }
        }

        protected internal virtual bool CaretPosChanged()
        {
            // After FSyncEditing, each client with IlorvoRoClient is asked in turn. Because of the
            // short-circuit, once R is true the remaining clients' CaretPosChanged is not called.
            FExternCaretChange = true;
            var R = FSyncEditing.CaretPosChanged();

            for (int I = 0, loopTo = FSyntClients.Count - 1; I <= loopTo; I++)
            {

                if (Borland.Vcl.SysUtils.Unit.Supports(FSyntClients[I], typeof(ixteLio.IlorvoRoClient).TypeHandle, out object Intf))
                {
                    var Client = Intf as IlorvoRoClient;

                    if (R || Client.CaretPosChanged())
                    {
                        R = true;
                    }

                }

            }

            return R;
        }

        /// <summary>
        /// Extends analysis up to APos: first the syntax object's parse is asked to reach APos,
        /// then every client with IecExternalFormatter is told to analyze to the same position.
        /// </summary>
        protected internal virtual void AnalyzeToPos(int APos)
        {

            if (SyntObj != null)
            {
                SyntObj.TryAppend(APos);
            }

            for (int I = 0, loopTo = FSyntClients.Count - 1; I <= loopTo; I++)
            {
                if (Borland.Vcl.SysUtils.Unit.Supports(FSyntClients[I], typeof(ixteLio.IecExternalFormatter).TypeHandle, out object Intf))
                {
                    var Ext = Intf as IecExternalFormatter;

                    if (!(Ext == null))
                    {
                        Ext.AnalyzeToPos(APos);
                    }

                }

            }

        }

        /// <summary>
        /// Shows the hint at FHintRect and reuses the hover timer as a hide timer: Interval becomes
        /// ResetTime and Tag 1 makes the next tick hide the hint.
        /// </summary>
        protected internal void ShowHintWnd([System.Runtime.InteropServices.In] string Text, Borland.Vcl.Types.TRect FHintRect, int ResetTime)
        {
            FHint.ActivateHint(FHintRect, Text);
            FHint.Update();
            FHintTimer.Enabled = true;
            FHintTimer.Interval = (uint)ResetTime;
            FHintTimer.Tag = 1;
        }

        /// <summary>
        /// Handler of the hint timer. Tag 1 means a hint has been shown for its time, so it is
        /// hidden. Otherwise the mouse has rested long enough and the hint of what lies under it
        /// is shown, as far as ShowHints allows: over the gutter the text of a collapsed line
        /// (shCollapsed) or a gutter object's hint (shGutter); over the text the collapsed-text
        /// icon's lines (shCollapsed), an in-text image's hint (shGutter) or the hint of the token
        /// (shTokens). FHintSense is the area the mouse may move in without the hint being reset.
        /// </summary>
        internal void HintTimer(object Sender)
        {
            // The timer is one-shot; it is re-enabled only by MouseMove or ShowHintWnd.
            FHintTimer.Enabled = false;
            if ((int)VariantHelper.op_Implicit(FHintTimer.Tag) == 1)
            {
                ResetHint();
                return;
            }

            var MousePt = ScreenToClient(Borland.Vcl.Controls.Unit.Mouse.CursorPos);
            // Nothing is shown when the mouse has left the client area or the text is empty.
            if (!Borland.Vcl.Types.Unit.PtInRect(ClientRect, MousePt) || Lines.Count == 0)
                return;
            var Y = MousePt.Y;
            // LineAtPos takes Y by reference and gives the line under the mouse; a line outside
            // 0..Count-1 means no text row there.
            var Line = LineAtPos(ref Y);
            string HintText;
            Borland.Vcl.Types.TPoint ScreenPt;
            Borland.Vcl.Types.TRect HintRect;

            // The gutter zone stops FTextMargin pixels left of the text, so the gap just before
            // the text counts as text.
            if (MousePt.X < FMargine.Left - FTextMargin)
            {
                if (Line < 0 || Line > Lines.Count - 1)
                    return;
                if ((FHintProps.ShowHints & TSyntShowHints.shGutter) != 0)
                {
                    GetLineInfos(Line);
                    try
                    {
                        for (int I = 0, loopTo = FLineInfos.Count - 1; I <= loopTo; I++)
                        {
                            var GutterObj = FLineInfos[I] as TCustomGutterObject;
                            if (!Borland.Vcl.Types.Unit.IsRectEmpty(GutterObj.FBounds) && Borland.Vcl.Types.Unit.PtInRect(GutterObj.FBounds, MousePt) &&
                                !string.IsNullOrEmpty(GutterObj.Hint))
                            {
                                // The object's own bounds become the sense area, so the hint stays
                                // while the mouse is over that object.
                                FHintSense = GutterObj.FBounds;
                                ScreenPt = ClientToScreen(Borland.Vcl.Types.Unit.Point(GutterObj.FBounds.Left, GutterObj.FBounds.Bottom));
                                // The hint width is limited to the room between the object and the
                                // right screen edge, then the rectangle is moved to sit under the
                                // object.
                                HintRect = FHint.CalcHintRect(Borland.Vcl.Forms.Unit.Screen.Width - ScreenPt.X, GutterObj.Hint, null);
                                Borland.Vcl.Types.Unit.OffsetRect(ref HintRect, ScreenPt.X, ScreenPt.Y);
                                ShowHintWnd(GutterObj.Hint, HintRect, FHintProps.TimeGutter);
                                return;
                            }
                        }
                    }
                    finally
                    {
                        ClearLineInfos();
                    }
                }

                if ((FHintProps.ShowHints & TSyntShowHints.shCollapsed) != 0 && FCollapsed.GetCollapsed(Line) != null)
                {
                    // The collapsed-line hint is anchored to the full gutter width of that line.
                    HintRect = GetLineRect(Line);
                    HintRect.Left = 0;
                    HintRect.Right = FMargine.Left;
                    ShowCollapsedHint(Line, HintRect);
                }

                return;
            }

            // Over the text the tests run in order: the collapsed-text icon, then an in-text
            // image, then the token. The first helper that shows a hint ends the search.
            if ((FHintProps.ShowHints & TSyntShowHints.shCollapsed) != 0 && CollapsedTextIconHint(MousePt.X, MousePt.Y))
                return;
            if ((FHintProps.ShowHints & TSyntShowHints.shGutter) != 0 && InTextImageHint(MousePt.X, MousePt.Y))
                return;

            if ((FHintProps.ShowHints & TSyntShowHints.shTokens) != 0 && SyntObj != null)
            {
                var Token = TokenAtPos(MousePt);
                if (Token != -1)
                {
                    // HintText starts empty, so no hint is shown unless the OnGetTokenHint handler
                    // fills it in.
                    HintText = "";
                    GetTokenHint(Token, ref HintText);
                    if (!string.IsNullOrEmpty(HintText))
                    {
                        var TokenTag = SyntObj.get_Tags(Token);
                        var StartPt = StrPosToCaretPos(TokenTag.StartPos);
                        var EndPt = StrPosToCaretPos(TokenTag.EndPos);
                        FHintSense.TopLeft = CaretToMouse(StartPt.X, StartPt.Y);
                        // The sense area spans the token from its start to its end when both are
                        // on one line, or to the client's right edge when the token wraps onto
                        // later lines. It is always one line high.
                        if (EndPt.Y == StartPt.Y)
                            FHintSense.Right = CaretToMouse(EndPt.X, EndPt.Y).X;
                        else
                            FHintSense.Right = ClientWidth;
                        FHintSense.Bottom = FHintSense.Top + SingleLineHeight(StartPt.Y);
                        // The hint appears below the token line at the mouse's X position.
                        ScreenPt = ClientToScreen(Borland.Vcl.Types.Unit.Point(MousePt.X, FHintSense.Bottom));
                        HintRect = FHint.CalcHintRect(Borland.Vcl.Forms.Unit.Screen.Width - ScreenPt.X, HintText, null);
                        Borland.Vcl.Types.Unit.OffsetRect(ref HintRect, ScreenPt.X, ScreenPt.Y);
                        ShowHintWnd(HintText, HintRect, FHintProps.TimeTokens);
                    }
                }
            }
        }

        protected internal virtual void GetTokenHint(int TokenIndex, ref string HintText)
        {

            if (FOnGetTokenHint != null)
            {
                FOnGetTokenHint(this, TokenIndex, ref HintText);
            }

        }

        /// <summary>
        /// Draws a small red triangle pointing up, 8 pixels wide and 4 high, with its base centered
        /// on X,Y. The brush color is restored afterwards.
        /// </summary>
        protected internal virtual void DrawMarker(Borland.Vcl.Graphics.TCanvas Canvas, int X, int Y)
        {
            var OldColor = Canvas.Brush.Color;
            Canvas.Brush.Color = Borland.Vcl.Graphics.Unit.clRed;
            Canvas.Pen.Color = Borland.Vcl.Graphics.Unit.clBlack;
            Canvas.Polygon(new Borland.Vcl.Types.TPoint[] { Borland.Vcl.Types.Unit.Point(X - 4, Y), Borland.Vcl.Types.Unit.Point(X + 4, Y), Borland.Vcl.Types.Unit.Point(X, Y - 4) });
            Canvas.Brush.Color = OldColor;
        }

        protected internal void IntSetSelection(int sStart, int sLength)
        {
            // Positions past the end are clamped to the text length. A range that would run past
            // the end is reduced to an empty selection, not trimmed: with length 100, start 90 and
            // length 20, the length becomes 0.
            var TextLen = Lines.TextLength();

            if (sStart > TextLen)
            {
                sStart = TextLen;
            }

            if (sLength + sStart > TextLen)
            {
                sLength = 0;
            }

            if ((int)(FOptions & TSyntaxMemoOptions.soDisableSelection) != 0)
            {
                sLength = 0;
            }

            if (sStart != FSelStart || sLength != FSelLength)
            {
                // A repaint is needed only if the old or the new selection is visible; moving an
                // empty selection does not repaint.
                var Redraw = sLength > 0 || FSelLength > 0;
                FSelStart = sStart;
                FSelLength = sLength;

                if (Redraw)
                {
                    this.Invalidate();
                }

            }

        }

        protected internal virtual void DrawStaple(Borland.Vcl.Graphics.TCanvas Canvas, int X, int Y1, int Y2, bool AFirstLine, bool ALastLine, int Level)
        {
            // The vertical stroke spans Y1..Y2, and 10-pixel ticks mark the block's first and last
            // line. The bottom tick is drawn at Y2-1 so it stays inside the range.
            Canvas.MoveTo(X, Y1);
            Canvas.LineTo(X, Y2);

            if (AFirstLine)
            {
                Canvas.MoveTo(X, Y1);
                Canvas.LineTo(X + 10, Y1);
            }

            if (ALastLine)
            {
                Canvas.MoveTo(X, Y2 - 1);
                Canvas.LineTo(X + 10, Y2 - 1);
            }

        }

        protected internal virtual void MouseEnter()
        {
            if (FOnMouseEnter != null)
            {
                FOnMouseEnter(this);
            }

        }

        protected internal virtual void MouseLeave()
        {
            if (FOnMouseLeave != null)
            {
                FOnMouseLeave(this);
            }

        }

        protected internal virtual Borland.Vcl.Controls.TCursor GetCursor(int X, int Y, Borland.Vcl.Classes.TShiftState Shift)
        {

            Borland.Vcl.Controls.TCursor Result;

            // The collapsed-text icon gets a hand cursor, otherwise FCursor is used.
            if (IsOverCollapsedTextIcon(X, Y))
            {
                Result = Borland.Vcl.Controls.TCursor.crHandPoint;
            }
            else
            {
                Result = FCursor;
            }

            for (int I = 0, loopTo = FSyntClients.Count - 1; I <= loopTo; I++)
            {

                // Each plug-in client may change the cursor through the ref argument, in list
                // order, so a later plug-in sees and can override an earlier choice.
                if (Borland.Vcl.SysUtils.Unit.Supports(FSyntClients[I], typeof(ixteLio.IlorvoRoPlugIn).TypeHandle, out object Intf))
                {
                    (Intf as IlorvoRoPlugIn).UpdateCursor(X, Y, Shift, ref Result);
                }

            }

            return Result;
        }

        protected internal virtual TSyntSelectionMode GetMouseSelMode(Borland.Vcl.Classes.TShiftState Shift)
        {
            var Result = TSyntSelectionMode.msNone;

            // Alt alone gives column selection and Alt+Ctrl gives line selection; without Alt the
            // mode stays msNone. The OnGetMouseSelMode handler can still replace the result.
            if (((int)Shift & (int)Borland.Vcl.Classes.TShiftState.ssAlt) != 0)
            {

                if (((int)Shift & (int)Borland.Vcl.Classes.TShiftState.ssCtrl) != 0)
                {
                    Result = TSyntSelectionMode.msLine;
                }
                else
                {
                    Result = TSyntSelectionMode.msColumn;
                }

            }

            if (FOnGetMouseSelMode != null)
            {
                FOnGetMouseSelMode(this, Shift, ref Result);
            }

            return Result;
        }

        protected internal Borland.Vcl.Menus.TPopupMenu CreateStdPopup()
        {
            // Builds the standard edit menu in a fixed order: Undo, Redo, separator, Cut, Copy,
            // Paste, Clear, separator, Select All. The menu is owned by this control.
            var Pick = default(PopupMenuHolder);
            Pick.Result = new Borland.Vcl.Menus.TPopupMenu(this);
            BuildPopupItem(this, ref Pick, ecCmdConst.Unit.smUndo);
            BuildPopupItem(this, ref Pick, ecCmdConst.Unit.smRedo);
            AddPopupLine(this, ref Pick);
            BuildPopupItem(this, ref Pick, ecCmdConst.Unit.smCut);
            BuildPopupItem(this, ref Pick, ecCmdConst.Unit.smCopy);
            BuildPopupItem(this, ref Pick, ecCmdConst.Unit.smPaste);
            BuildPopupItem(this, ref Pick, ecCmdConst.Unit.smClearSelection);
            AddPopupLine(this, ref Pick);
            BuildPopupItem(this, ref Pick, ecCmdConst.Unit.smSelectAll);
            return Pick.Result;
        }

        protected internal virtual bool CanInsertText(int Pos)
        {

            if (ReadOnly)
            {
                return false;
            }
            else
            {

                Borland.Vcl.Classes.TList Styles = new Borland.Vcl.Contnrs.TObjectList();

                try
                {
                    // Insertion is blocked when the styles at Pos include a read-only one.
                    GetStyleList(Pos, Styles, 255);

                    var Allowed = !lorvoRo.Unit.HasReadOnly(Styles);

                    // If Pos itself is read-only, the character before it is checked too, so text
                    // can be typed at the end of a writable segment that directly precedes a
                    // read-only one. Pos 0 has no such neighbour.
                    if (!Allowed && Pos > 0)
                    {
                        Styles.Clear();
                        GetStyleList(Pos - 1, Styles, 255);
                        Allowed = !lorvoRo.Unit.HasReadOnly(Styles);
                    }

                    return Allowed;

                }
                finally
                {
                    Styles.Free();
                }

            }

        }

        protected internal virtual bool CanDeleteText(int Pos, int Count)
        {

            if (ReadOnly)
            {
                return false;
            }
            else
            {

                Borland.Vcl.Classes.TList Styles = new Borland.Vcl.Contnrs.TObjectList();

                // Deletion is allowed if any styled segment in Pos..Pos+Count is not read-only.
                // SegEnd is the end of the segment that holds I.
                for (var I = Pos; I < Pos + Count;)
                {
                    var SegEnd = GetStyleList(I, Styles, 255);

                    if (!lorvoRo.Unit.HasReadOnly(Styles))
                    {
                        Styles.Free();
                        return true;
                    }

                    if (SegEnd < I)
                    {
                        break;
                    }

                    I = SegEnd;
                    Styles.Clear();
                }

                Styles.Free();

                return false;
            }

        }

        protected internal bool CanClearSelection()
        {
            bool Result = false;

            if (HaveSelection())
            {

                // In column mode each line of the block is checked separately, with its block
                // edges converted to positions in the line.
                if (SelectMode == TSyntSelectionMode.msColumn)
                {
	                int StartX;

	                for (int I = FBlock.Top, loopTo = FBlock.Bottom; I <= loopTo; I++) {
	                    StartX = LogToLinesPos(Borland.Vcl.Types.Unit.Point(FBlock.Left, I)).X;
	                    int EndX = LogToLinesPos(Borland.Vcl.Types.Unit.Point(FBlock.Right, I)).X;
	                    int LineLen = LineLength(I);

	                    // Only lines that reach into the block are checked, and the checked span
	                    // is cut at the line end. For example, StartX 4, EndX 10 and a line of
	                    // length 7 check 3 characters.
	                    if (LineLen > StartX && !(CanDeleteText(CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(StartX, I)), Borland.Vcl.Math.Unit.Min(LineLen, EndX) - StartX)))
	                    {
	                        return false;
	                    }
	                }
                }else
                {

                    if (!(CanDeleteText(FSelStart, FSelLength)))
                    {
                        return false;
                    }

                }
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// Calls Proc on each line from FirstLine that is not hidden inside a collapsed range,
        /// forward when Grow is true and backward otherwise. Proc stops the walk by returning true,
        /// and then State.Result is returned. A finished walk returns Lines.Count forward or -1
        /// backward, and a FirstLine outside the text returns 0.
        /// </summary>
        protected internal int IterateVisibleLines(TLineIterator Proc, int FirstLine, ref int Param1, ref int Param2, bool DefinedLine = false, bool Grow = true)
        {
            var State = default(LineIterationState);
            State.DefinedLine = DefinedLine;
            State.Proc = Proc;

            if (FirstLine < 0 || FirstLine >= Lines.Count)
            {
                State.Result = 0;
            }
            else
            {
                int J = FirstLine;
                var C = FCollapsed.FDiaps.PriorAt(FirstLine);

                if (Grow)
                {

                    // If the range found by PriorAt ends after FirstLine, FirstLine lies in a
                    // hidden part, so the forward walk resumes at the range's EndPos.
                    if (C != -1 && FCollapsed.FDiaps[C].EndPos > FirstLine)
                    {
                        J = FCollapsed.FDiaps[C].EndPos;
                    }

                    for (int D = C + 1, loopTo = FCollapsed.FDiaps.Count - 1; D <= loopTo; D++)
                    {

                        for (int R = J, loopTo1 = FCollapsed.FDiaps[D].StartPos - 1; R <= loopTo1; R++)
                        {
                            if (Prc(ref Param2, ref Param1, ref State, this, R))
                            {
                                return State.Result;
                            }
                        }

                        J = FCollapsed.FDiaps[D].EndPos;
                    }

                    for (int R = J, loopTo2 = Lines.Count - 1; R <= loopTo2; R++)
                    {
                        if (Prc(ref Param2, ref Param1, ref State, this, R))
                        {
                            return State.Result;
                        }
                    }

                    State.Result = Lines.Count;

                }
                else
                {

                    if (C != -1 && FCollapsed.FDiaps[C].EndPos > FirstLine)
                    {
                        // Backward, a FirstLine inside the range restarts just above its StartPos,
                        // and that range is no longer counted as ahead.
                        J = FCollapsed.FDiaps[C].StartPos - 1;
                        C = C - 1;
                    }

                    for (var D = C; D >= 0; D--)
                    {

                        // Walking down to each range's EndPos and then jumping to StartPos-1 skips
                        // the same lines StartPos..EndPos-1 as the forward walk.
                        for (int R = J, loopTo3 = FCollapsed.FDiaps[D].EndPos; R >= loopTo3; R--)
                        {
                            if (Prc(ref Param2, ref Param1, ref State, this, R))
                            {
                                return State.Result;
                            }
                        }

                        J = FCollapsed.FDiaps[D].StartPos - 1;
                    }

                    for (var R = J; R >= 0; R--)
                    {
                        if (Prc(ref Param2, ref Param1, ref State, this, R))
                        {
                            return State.Result;
                        }
                    }

                    State.Result = -1;
                }

            }

            return State.Result;
        }

        protected internal void CollapsedChanged()
        {
            // After a collapse or expand the line count is recalculated before the view is
            // refreshed, since the refresh depends on it.
            CalcLineCount();
            UpdateEditor();
        }

        protected internal int SourceTopLinePos()
        {
            var Result = FMargine.Top;

            // When the top line is wrapped and scrolled by FTopSubLine sub-lines, the heights of
            // those hidden sub-lines are subtracted. With top margin 0 and two hidden sub-lines of
            // 15 pixels, painting starts at -30.
            if (FTopSubLine > 0)
            {

                var Info = GetLineInfo(TopLine);

                for (var I = FTopSubLine - 1; I >= 0; I--)
                {
                    Result -= Info[I];
                }

            }

            return Result;
        }

        public TCustomSyntaxMemo(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // Mouse capture and click events are added to the control style, and the control is
            // marked framed and opaque.
            ControlStyle = ControlStyle | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csFramed | TControlStyle.csOpaque;
            ParentColor = false;
            Color = Borland.Vcl.Graphics.Unit.clWindow;
            Ctl3D = true;
            FBorderStyle = Borland.Vcl.Forms.TBorderStyle.bsSingle;
            Cursor = Borland.Vcl.Controls.TCursor.crIBeam;
            DragCursor = Borland.Vcl.Controls.TCursor.crDrag;
            FLinesDesc = new Borland.Vcl.Contnrs.TObjectList();
            FDefaultLineDesc = new TLineInfo();
            FLines = new evriLin.TSyntMemoStrings();
            // Every change to the text store is routed to TextChanged.
            FLines.set_OnChange(new evriLin.TTextChangedEvent(TextChanged));
            FGutter = new TGutter(this);
            FNonPrinted = new TNonPrinted(this);
            FLineNumbers = new TLineNumbers(this);
            FTabList = new TTabList(this);
            FStaplePen = new Borland.Vcl.Graphics.TPen();
            FStaplePen.Color = Borland.Vcl.Graphics.Unit.clGray;
            FAnimation = new TSyntAnimation(this);
            // The first tab stop is 4.
            FTabList.Add(4);
            Font.Name = "Courier New";
            Font.Size = 10;
            // The drag-scroll timer has no owner, so Destroy frees it explicitly; it fires
            // DoDragScroll every 100 ms while enabled.
            FScrollTimer = new Borland.Vcl.ExtCtrls.TTimer(null);
            FScrollTimer.OnTimer = new Borland.Vcl.Classes.TNotifyEvent(DoDragScroll);
            FScrollTimer.Enabled = false;
            FScrollTimer.Interval = 100;
            FSearchMarks = new Borland.Vcl.Contnrs.TObjectList();
            FBookmarks = new TBookmarks(this);
            FMarkers = new Borland.Vcl.Contnrs.TObjectList();
            FCollapsed = new TCollapsedRanges(this);
            FUserRanges = new TUserRanges(this);
            FDefaultStyles = new TDefaultStyles(this);
            FInTextImages = new TInTextImages();
            FLineStateDisplay = new TLineStateDisplay(this);
            FUndoLimit = 1000;
            FTextMargin = 2;
            FTabMode = TTabMode.tmSpaces;
            FMargine = Borland.Vcl.Types.Unit.Rect(0, 0, 0, 0);
            FShowRightMargin = true;
            FRightMargin = 80;
            FRightMarginColor = Borland.Vcl.Graphics.Unit.clBtnFace;
            // UpdateMargin runs after the margin-related fields (gutter, line numbers,
            // FTextMargin, FMargine) are set, because it works from them.
            UpdateMargin();
            ClearBookmarks();
            Brush.Style = Borland.Vcl.Graphics.TBrushStyle.bsClear;
            FScrollBars = Borland.Vcl.StdCtrls.TScrollStyle.ssBoth;
            FSyntClients = new Borland.Vcl.Classes.TList();
            FLineInfos = new Borland.Vcl.Classes.TList();
            FSyncEditing = new TSyntSyncEdit(this);
            FHintTimer = new Borland.Vcl.ExtCtrls.TTimer(this);
            FHintTimer.Enabled = false;
            FHintTimer.OnTimer = new Borland.Vcl.Classes.TNotifyEvent(HintTimer);
            FHint = new TSyntHintWindow(this);
            FHint.Color = (TColor)0x00C6FFFF;
            FHintProps = new THintProps(this);
            // FreeNotification asks the hint window to notify this control when it is freed.
            FHint.FreeNotification(this);
            FBlockIndent = 2;
            FGroupIndex = -1;
            FFirstKey = (Borland.Vcl.Classes.TShortCut)0;
            FCollpseLevel = -1;
            FOptions = TSyntaxMemoOptions.soOverwriteBlocks | TSyntaxMemoOptions.soEnableBlockSel | TSyntaxMemoOptions.soHideSelection | TSyntaxMemoOptions.soHideDynamic | TSyntaxMemoOptions.soAutoIndentMode | TSyntaxMemoOptions.soBackUnindent | TSyntaxMemoOptions.soGroupUndo | TSyntaxMemoOptions.soDragText | TSyntaxMemoOptions.soScrollLastLine;
            FStapleOffset = 2;
            FIncSearchIgnoreCase = true;
            FCollapseBreakColor = Borland.Vcl.Graphics.Unit.clSilver;
            FCollapseStyle = TCollapseStyle.csRegionName;
            FDefaultPopup = true;
            FDefPopup = null;
            // Line heights are set up last, after the font, wrap options and collapsed ranges
            // exist.
            ResetLineHeights(false, 0, -1);
        }

        public override void Destroy()
        {

            // Disposed_ makes a second Destroy call a no-op; it is set only after the base
            // destructor has run.
            if (!(Disposed_))
            {

                if (FSyntRanges != null)
                {
                    FSyntRanges.Free();
                    FSyntRanges = null;
                }

                FScrollTimer.Free();
                FLines.Free();
                FCollapsed.Free();
                FSyntClients.Free();
                FLineInfos.Free();
                FTabList.Free();
                FNonPrinted.Free();
                FLineNumbers.Free();
                FGutter.Free();
                // FGutter is set to null right after being freed, so it holds no stale object.
                FGutter = null;
                FHintTimer.Free();

                if (FHint != null)
                {
                    FHint.Free();
                }

                FHintProps.Free();
                FSearchMarks.Free();
                FBookmarks.Free();
                FMarkers.Free();
                FUserRanges.Free();
                FStaplePen.Free();
                FAnimation.Free();
                FDefaultStyles.Free();
                FInTextImages.Free();
                FLinesDesc.Free();
                FDefaultLineDesc.Free();
                FLineStateDisplay.Free();
                FSyncEditing.Free();

                // The default popup may never have been created, so it is freed only if present.
                if (FDefPopup != null)
                {
                    FDefPopup.Free();
                }

                base.Destroy();
                Disposed_ = true;
            }

        }
    }
}
