/*
 * Holds the property accessors and helpers of the syntax memo control: gutter painting and
 * gutter-object layout, line geometry, selection, caret and scroll setters, incremental search,
 * hints for collapsed ranges and in-text images, and per-line lookups of markers, staples and
 * images. Most setters store the value and then either repaint with Invalidate or, when line
 * heights can change, call ResetLineHeights and UpdateEditor. FLeftTopPos holds the top line and
 * the horizontal scroll and is shared by line bounds, hit tests and scrolling. FLinesDesc caches
 * one TLineInfo per line, filled lazily by GetLineInfo. GetLineInfos only appends to FLineInfos,
 * so the list keeps growing unless ClearLineInfos empties it between lines.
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
using Borland.Vcl.Forms;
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
        /// <summary>
        /// Paints the gutter strip for one line's rows y1..y2, walking the bands from x = 0. Each
        /// band of positive width is clipped to the gutter width. For example, with a 40-pixel
        /// gutter and bands of 16 and 30, the bands fill 0..16 and 16..40, and painting stops
        /// there. A Line of -1 skips the line-state colouring.
        /// </summary>
        internal void FillGutterBackground(int Line, int y1, int y2, TCanvas Canvas)
        {
            int index;
            var left = 0;
            Canvas.Pen.Width = 1;
            Canvas.Pen.Style = TPenStyle.psSolid;
            // Bands of width 0 or less are skipped entirely and do not move the left edge.
            var lastBand = Gutter.Bands.Count - 1;
            for (index = 0; index <= lastBand; index++)
                if (Gutter.Bands[index].Width > 0)
                {
                    // Clipping keeps a band from drawing past the gutter's right edge.
                    var Right = Math.Min(left + Gutter.Bands[index].Width, FGutter.Width);
                    // Reached at the first visible band only when the gutter width is 0 or less,
                    // so nothing is painted at all.
                    if (left >= Right)
                        return;
                    if (Gutter.Bands[index].Color != Borland.Vcl.Graphics.Unit.clNone)
                        Canvas.Brush.Color = Gutter.Bands[index].Color;
                    else
                        Canvas.Brush.Color = FGutter.Color;
                    // Modified or new lines recolour only the band chosen by
                    // FLineStateDisplay.Band. A state colour of clNone leaves the band's own
                    // colour in place.
                    if (FLineStateDisplay.Band == index && Line != -1)
                        switch (GetLineInfo(Line).State)
                        {
                            case TLineState.lsModified:
                                if (FLineStateDisplay.ModifiedColor != Borland.Vcl.Graphics.Unit.clNone)
                                    Canvas.Brush.Color = FLineStateDisplay.ModifiedColor;
                                break;
                            case TLineState.lsNew:
                                if (FLineStateDisplay.NewColor != Borland.Vcl.Graphics.Unit.clNone)
                                    Canvas.Brush.Color = FLineStateDisplay.NewColor;
                                break;
                        }
                    // FillRect leaves out the right and bottom edges, so the next band starts
                    // exactly at Right.
                    Canvas.FillRect(Borland.Vcl.Types.Unit.Rect(left, y1, Right, y2));
                    if (Gutter.Bands[index].LeftBound != Borland.Vcl.Graphics.Unit.clNone)
                    {
                        Canvas.Pen.Color = Gutter.Bands[index].LeftBound;
                        Canvas.MoveTo(left, y1);
                        Canvas.LineTo(left, y2);
                    }
                    // The right border is drawn at Right - 1 so that it stays inside the band just
                    // filled.
                    if (Gutter.Bands[index].RightBound != Borland.Vcl.Graphics.Unit.clNone)
                    {
                        Canvas.Pen.Color = Gutter.Bands[index].RightBound;
                        Canvas.MoveTo(Right - 1, y1);
                        Canvas.LineTo(Right - 1, y2);
                    }
                    // The left edge moves by the band's full width, not the clipped width. Once it
                    // reaches the gutter width, the method returns and the trailing fill is
                    // skipped.
                    left = left + Gutter.Bands[index].Width;
                    if (left >= FGutter.Width)
                        return;
                }
            // Any gutter space past the last band is filled with the gutter's own colour.
            Canvas.Brush.Color = FGutter.Color;
            Canvas.FillRect(Borland.Vcl.Types.Unit.Rect(left, y1, FGutter.Width, y2));
        }

        internal void SetTextMargin([In] int Value)
        {
            // UpdateMargin runs after the store so that the margins are recomputed from the new
            // text margin.
            FTextMargin = Value;
            UpdateMargin();
        }

        internal void LineBound(int Line, ref int Y1, ref int Y2)
        {
            int AdjH;
            var Height = 0;
            Y1 = SourceTopLinePos();
            if (Line < FLeftTopPos.Y)
            {
                // For a line above the top, the range runs from Line up to the line just before
                // the top line.
                AdjH = FLeftTopPos.Y - 1;
                IterateVisibleLines(this.CountHeight, Line, ref Height, ref AdjH, false, true);
                Y1 = Y1 - Height;
            }
            else if (Line > FLeftTopPos.Y)
            {
                // For a line below the top, the range runs from the top line to the line just
                // before Line.
                AdjH = Line - 1;
                IterateVisibleLines(this.CountHeight, FLeftTopPos.Y, ref Height, ref AdjH, false, true);
                Y1 = Y1 + Height;
            }
            // GetLineInfo may first measure the line, so its height is current here.
            Y2 = Y1 + GetLineInfo(Line).Height;
        }

        /// <summary>
        /// Empties FLineInfos. Objects that belong to a collection or are bookmarks are only
        /// removed from the list. Free-standing objects, such as ones added by an OnGetGutterImage
        /// handler, are freed here.
        /// </summary>
        internal void ClearLineInfos()
        {
            var last = FLineInfos.Count - 1;
            for (var index = 0; index <= last; index++)
                if ((FLineInfos.get_Items(index) as TCustomGutterObject).Collection == null &&
                    !(FLineInfos.get_Items(index) is TBookmark))
                    TObjectHelper.Free(FLineInfos.get_Items(index));
            FLineInfos.Clear();
        }

        /// <summary>
        /// Gathers the gutter objects that apply to Line into FLineInfos: objects whose CheckLine
        /// accepts the line, then bookmarks on that line, then whatever the OnGetGutterImage
        /// handler adds. It then sets each object's FBounds. The image comes from the object's own
        /// image list or, failing that, the gutter's. An image index outside the list gives an
        /// empty rectangle.
        /// </summary>
        internal void GetLineInfos(int Line)
        {
            TPoint bound;
            TCustomGutterObject gutterObj;
            TImageList images = null!;
            int i = 0, lineTop = default, lineBottom = default;
            var lastObject = Gutter.Objects.Count - 1;
            for (var index = 0; index <= lastObject; index++)
                if (Gutter.Objects[index].CheckLine(Line))
                    FLineInfos.Add(Gutter.Objects[index]);
            var last = FBookmarks.Count - 1;
            for (var index = 0; index <= last; index++)
                if (FBookmarks[index].Line == Line)
                    FLineInfos.Add(FBookmarks[index]);
            if (FOnGetGutterImage != null)
                FOnGetGutterImage(this, Line, FLineInfos);
            // The vertical extent of the line is needed to centre each image.
            LineBound(Line, ref lineTop, ref lineBottom);
            last = FLineInfos.Count - 1;
            for (var index = 0; index <= last; index++)
            {
                gutterObj = FLineInfos.get_Items(index) as TCustomGutterObject;
                if (gutterObj.ImageList != null)
                    images = gutterObj.ImageList;
                else
                    images = FGutter.Images;
                if (images != null && gutterObj.ImageIndex >= 0 && gutterObj.ImageIndex < images.Count)
                {
                    bound = FGutter.GetBandBound(gutterObj.Band);
                    // A Margin of -1 means automatic placement. The image starts 1 pixel into its
                    // band and is pushed right by width + 1 for every later auto-placed object in
                    // the same band. With two 10-pixel images in a band starting at x = 20, the
                    // first lands at 32 and the second at 21.
                    if (gutterObj.Margin == -1)
                    {
                        bound.X = bound.X + 1;
                        var lastInfo = FLineInfos.Count - 1;
                        for (i = index + 1; i <= lastInfo; i++)
                        {
                            var other = FLineInfos.get_Items(i) as TCustomGutterObject;
                            if (other.Band == gutterObj.Band && other.Margin == -1)
                                if (other.ImageList != null)
                                    bound.X = bound.X + (other.ImageList.Width + 1);
                                else if (FGutter.Images != null)
                                    bound.X = bound.X + (FGutter.Images.Width + 1);
                        }
                    }
                    else
                    {
                        // Any other Margin is a fixed pixel offset from the band's left edge.
                        bound.X = bound.X + gutterObj.Margin;
                    }
                    // The image is centred vertically between the line's top (lineTop) and bottom
                    // (lineBottom). For a line from 20 to 36 and a 12-pixel image, top is
                    // (36+20-12)/2 = 22.
                    gutterObj.FBounds = Borland.Vcl.Types.Unit.Bounds(bound.X, (lineBottom + lineTop - images.Height) / 2, images.Width, images.Height);
                }
                else
                {
                    // An empty rectangle marks an object that draws no image on this line.
                    Borland.Vcl.Windows.Unit.SetRectEmpty(out TRect empty);
                    gutterObj.FBounds = empty;
                }
            }
        }

        internal void SetHintProps([In] THintProps Value)
        {
            // Assign copies the values into the control's own object, so the caller keeps
            // ownership of Value.
            FHintProps.Assign(Value);
        }

        internal void SetKeyMapping([In] TSyntKeyMapping Value)
        {
            if (!object.Equals(FKeyMapping, Value))
            {
                // FreeNotification asks the key mapping component to notify this control when it
                // is freed.
                FKeyMapping = Value;
                if (FKeyMapping != null)
                    FKeyMapping.FreeNotification(this);
            }
        }

        internal void SetOptions([In] TSyntaxMemoOptions Value)
        {
            // This is a symmetric difference, so it holds only the flags that flipped. With an old
            // set {A, B} and a new set {B, C}, (A|B|C) & ~B gives {A, C}.
            var changed = (FOptions | Value) & ~(FOptions & Value);
            FOptions = Value;
            // Column selection cannot stay active once block selection is disabled.
            if ((FOptions & TSyntaxMemoOptions.soEnableBlockSel) == 0 &&
                SelectMode == TSyntSelectionMode.msColumn)
                SelectMode = TSyntSelectionMode.msNone;
            // Fixed line height always changes row heights. Breaking on the right margin does so
            // only when word wrap is on. Either case re-measures every line.
            if ((changed & TSyntaxMemoOptions.soFixedLineHeight) != 0 ||
                ((changed & TSyntaxMemoOptions.soBreakOnRightMargin) != 0 && FWordWrap))
            {
                ResetLineHeights(true, 0, -1);
                UpdateEditor();
            }
            else if ((changed & (TSyntaxMemoOptions.soHideSelection | TSyntaxMemoOptions.soHideDynamic)) != 0 &&
                     Focused())
            {
                this.Invalidate();
            }
            // Re-assigning the caret runs SetCaretPos again, so the caret is clamped under the new
            // keep-in-text rule.
            if ((changed & TSyntaxMemoOptions.soKeepCaretInText) != 0)
                CaretPos = CaretPos;
            // Re-assigning runs the scroll setter again, so the changed last-line scrolling rule
            // applies to the current position.
            if ((changed & TSyntaxMemoOptions.soScrollLastLine) != 0)
                ScrollPosY = ScrollPosY;
        }

        internal bool GetCanUndo()
        {
            var lines = Lines;
            // Undo is possible while the undo list holds more entries than the redo count.
            return lines.UndoList.Count - lines.RedoCount > 0;
        }

        internal bool GetModified()
        {
            // Text counts as modified when the flag is set or when undoable changes remain, even
            // if the flag was cleared by other means.
            return FModified == true || Lines.UndoList.Count - Lines.RedoCount > 0;
        }

        internal int GetSelLength()
        {
            return FSelLength;
        }

        internal int GetSelStart()
        {
            return FSelStart;
        }

        /// <summary>
        /// Returns the selected text. In column mode it takes one slice per row of FBlock and ends
        /// every row, including the last, with CR LF. Otherwise it returns the stream selection
        /// from FSelStart. Without a selection it returns an empty string.
        /// </summary>
        internal string GetSelText()
        {
            int row, left, lineLen, bottom;
            var selText = "";
            if (HaveSelection())
            {
                if (SelectMode == TSyntSelectionMode.msColumn)
                {
                    bottom = FBlock.Bottom;
                    for (row = FBlock.Top; row <= bottom; row++)
                    {
                        int right;
                        // FBlock is held in logical (display) columns, so both edges are converted
                        // to positions within the line.
                        left = LogToLinesPos(Borland.Vcl.Types.Unit.Point(FBlock.Left, row)).X;
                        right = LogToLinesPos(Borland.Vcl.Types.Unit.Point(FBlock.Right, row)).X;
                        lineLen = LineLength(row);
                        // A row shorter than the block's left edge contributes only the line
                        // break. The slice stops at the line's end: for columns 2..5 on a
                        // 4-character line, it takes min(4, 5) - 2 = 2 characters.
                        if (lineLen > left)
                            selText = selText + Lines.SubString((CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(left, row)) + 1), Math.Min(lineLen, right) - left);
                        selText = selText + "\r\n";
                    }
                }
                else
                {
                    // SubString takes a 1-based start, hence the + 1 on the 0-based offset.
                    selText = Lines.SubString((FSelStart + 1), FSelLength);
                }
            }
            return selText;
        }

        internal void SetModified([In] bool Value)
        {
            FModified = Value;
            // Clearing the flag alone would not be enough, because GetModified also reports
            // pending undo entries. The undo history and the per-line states are dropped as well.
            if (!Value)
            {
                ClearUndo();
                ResetLineStates(0, -1);
            }
        }

        internal void SetReadOnly([In] bool Value)
        {
            FReadOnly = Value;
            if (Focused())
            {
                // A read-only control shows no caret while focused. The caret comes back when
                // editing is allowed again.
                if (Value)
                    Borland.Vcl.Windows.Unit.DestroyCaret();
                else
                    IntCreateCaret();
            }
        }

        internal void SetSelLength([In] int Value)
        {
            // Both setters route through SetSelection, keeping the other current value.
            SetSelection(SelStart, Value);
        }

        internal void SetSelStart([In] int Value)
        {
            SetSelection(Value, SelLength);
        }

        internal void SetSelText([In] string Value)
        {
            InsertText(Value);
        }

        internal void SetBorderStyle([In] TBorderStyle Value)
        {
            if (FBorderStyle != Value)
            {
                FBorderStyle = Value;
                // The window is recreated so that the new border style takes effect.
                RecreateWnd();
            }
        }

        internal void SetCharCase([In] TEditCharCase Value)
        {
            FCharCase = Value;
            this.Invalidate();
        }

        internal bool GetCanPaste()
        {
            // Pasting needs text on the clipboard and the right to replace the current selection
            // or, with no selection, to insert at the caret's offset.
            var canPaste = Borland.Vcl.Clipbrd.Unit.Clipboard().HasFormat(Borland.Vcl.Windows.Unit.CF_TEXT);
            if (canPaste)
                if (HaveSelection())
                    canPaste = CanClearSelection();
                else
                    canPaste = CanInsertText(CaretStrPos);
            return canPaste;
        }

        /// <summary>
        /// Widens a character range to whole lines. It starts at the first character of the start
        /// line and ends at the first character of the line holding the end, so that end line is
        /// left out.
        /// </summary>
        internal void SetLineSelection(int sStart, int sLength)
        {
            var caret = StrPosToCaretPos(sStart);
            var firstPos = CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(0, caret.Y));
            caret = StrPosToCaretPos(sStart + sLength);
            var endPos = CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(0, caret.Y));
            // With greedy selection, the end line is also taken in, by adding its Lines.LineSpace,
            // as long as it exists.
            if (((FOptions & TSyntaxMemoOptions.soGreedySelect) != 0) &&
                (caret.Y < Lines.Count))
                endPos += Lines.LineSpace(caret.Y);
            IntSetSelection(firstPos, (endPos - firstPos));
        }

        internal int GetCaretStrPos()
        {
            return CaretPosToStrPos(FCaretPos);
        }

        /// <summary>
        /// Moves the caret to Value, kept inside the text: the line is cut to the existing lines
        /// and a negative column to 0; with soKeepCaretInText the column is also cut to the line's
        /// length. The view scrolls to the caret, and when it really moved the clients and
        /// OnCaretPosChanged are told.
        /// </summary>
        internal void SetCaretPos([In] TPoint Value)
        {
            // With empty text, Lines.Count - 1 is -1, so the next check brings the line back to 0.
            if (Value.Y > Lines.Count - 1)
                Value.Y = Lines.Count - 1;
            if (Value.Y < 0)
                Value.Y = 0;
            if (Value.X < 0)
                Value.X = 0;
            if ((FOptions & TSyntaxMemoOptions.soKeepCaretInText) != 0)
                if (Value.Y < Lines.Count)
                {
                    if (Value.X > Lines.LineLength(Value.Y))
                        Value.X = Lines.LineLength(Value.Y);
                }
                else
                    Value.X = 0;
            // Both flags are taken before FCaretPos is overwritten, because they compare against
            // the old position.
            bool lineChanged = Value.Y != FCaretPos.Y;
            bool moved = lineChanged || Value.X != FCaretPos.X;
            FCaretPos = Value;
            // A selecting move (or a mouse drag) selects from the anchor to the caret; any other
            // move makes the caret the anchor.
            if (FShiftDown || FDragging)
            {
                // In stream and line modes, the anchor offset FDragPos and the caret offset bound
                // the selection in either order.
                int p = CaretPosToStrPos(Value);
                if (SelectMode == TSyntSelectionMode.msColumn)
                {
                    // A column block is the logical rectangle spanned by the anchor caret and the
                    // new caret.
                    TPoint a = LinesPosToLog(FDragPosCaret), c = LinesPosToLog(Value);
                    FBlock = Borland.Vcl.Types.Unit.Rect(Math.Min(a.X, c.X), Math.Min(a.Y, c.Y), Math.Max(a.X, c.X), Math.Max(a.Y, c.Y));
                    this.Invalidate();
                }
                else if (SelectMode == TSyntSelectionMode.msLine)
                    SetLineSelection(Math.Min(FDragPos, p), Math.Abs(p - FDragPos));
                else
                    IntSetSelection(Math.Min(FDragPos, p), Math.Abs(p - FDragPos));
            }
            else
            {
                // The offset and caret forms of the anchor are both kept, for stream/line
                // selection and for column selection respectively.
                FDragPos = CaretPosToStrPos(Value);
                FDragPosCaret = Value;
            }
            ScrollCaret();
            UpdateCaretPos();
            if (moved)
            {
                // The focus frame of the current line follows the caret.
                if (lineChanged && (FOptions & TSyntaxMemoOptions.soDrawCurLineFocus) != 0)
                    this.Invalidate();
                CaretPosChanged();
                if (FOnCaretPosChanged != null)
                    FOnCaretPosChanged(this);
            }
        }

        internal void SetCaretStrPos([In] int Value)
        {
            // Converts the character offset to a line/column and goes through the CaretPos setter,
            // so all of its clamping applies.
            CaretPos = StrPosToCaretPos(Value);
        }

        internal void GotoMarker(TMarker Marker)
        {
            // The saved scroll position is restored before the caret is placed.
            ScrollPosX = Marker.FScrollPos.X;
            ScrollPosY = Marker.FScrollPos.Y;
            // Floating markers are positioned by character offset. Otherwise the saved line/column
            // is used.
            if ((FOptions & TSyntaxMemoOptions.soFloatMarkers) != 0)
                CaretStrPos = Marker.Position;
            else
                CaretPos = Marker.FCaretPos;
        }

        internal void SetUserRanges([In] TUserRanges Value)
        {
            FUserRanges.Assign(Value);
        }

        internal void SetUserStyles([In] TSyntStyles Value)
        {
            if (!object.Equals(FUserStyles, Value))
            {
                // The component is stored by reference, and FreeNotification asks it to notify
                // this control when it is freed.
                FUserStyles = Value;
                if (FUserStyles != null)
                    FUserStyles.FreeNotification(this);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets the staple's horizontal pixel position from the smaller indent of its first and
        /// last lines, times the width of a space. For example, an 8-pixel space with indents of 4
        /// and 2 gives 16. With ScrollPosX 3 and an 8-pixel default character width, that becomes
        /// 40.
        /// </summary>
        internal void UpdateStaple(TBlockStaple Staple)
        {
            int startLine = 0, finishLine = 0;
            SyntObj.GetStapleLines(Staple, ref startLine, ref finishLine);
            var startIndent = GetLineIndentWidth(this, startLine);
            var finishIndent = GetLineIndentWidth(this, finishLine);
            // The canvas is set up for the text at this offset before its space width is measured.
            SetCanvasAtPos(Canvas, CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(startLine, 0)));
            Staple.XPos = (Canvas.TextWidth(" ") * Math.Min(startIndent, finishIndent));
            if (ScrollPosX > 0)
                Staple.XPos = Staple.XPos + (ScrollPosX * DefTextExt().cx);
        }

        internal void SetStaplePen([In] TPen Value)
        {
            FStaplePen.Assign(Value);
            this.Invalidate();
        }

        /// <summary>
        /// Finds the block staple under client point X, Y, or returns null. X is converted to an
        /// unscrolled text coordinate. A staple matches when it lies within 1 pixel of XPos -
        /// FStapleOffset. For example, with a margin of 30, XPos 40 and an offset of 2, X values 67
        /// to 69 hit.
        /// </summary>
        internal TBlockStaple? IsOverStaple(int X, int Y)
        {
            TBlockStaple staple;
            int last;
            TList staples;
            int index;
            TBlockStaple? found = null;
            if ((SyntObj != null) && (Lines.Count != 0))
            {
                int textX;
                var line = MouseToCaret(X, Y).Y;
                if ((line >= 0) && (line < Lines.Count))
                {
                    textX = X - FMargine.Left;
                    if (ScrollPosX > 0)
                        textX = textX + (ScrollPosX * DefTextExt().cx);
                    staples = new TList();
                    try
                    {
                        SyntObj.GetStaples(line, staples);
                        last = staples.Count - 1;
                        for (index = 0; index <= last; index++)
                        {
                            staple = staples.get_Items(index) as TBlockStaple;
                            // An XPos of -1 marks a staple that has no position and is never hit.
                            if ((staple.XPos != -1) && ((textX <= ((staple.XPos - FStapleOffset) + 1)) && (textX >= ((staple.XPos - FStapleOffset) - 1))))
                            {
                                found = staples.get_Items(index) as TBlockStaple;
                                break;
                            }
                        }
                    }
                    finally
                    {
                        // The temporary list is freed even if GetStaples throws.
                        staples.Free();
                    }
                }
            }
            return found;
        }

        internal void SetStapleOffset([In] int Value)
        {
            FStapleOffset = Value;
            this.Invalidate();
        }

        internal int GetTextLength()
        {
            return Lines.TextLength();
        }

        internal void SetAnimation([In] TSyntAnimation Value)
        {
            FAnimation.Assign(Value);
        }

        internal TRect GetLineRect(int Line)
        {
            TRect rect;
            // The rectangle is in line-local coordinates, with its top at 0. Its left edge is
            // shifted by the horizontal scroll: a margin of 30, ScrollPosX 2 and 8-pixel
            // characters give -16 + 30 = 14.
            rect.Left = FMargine.Left - FLeftTopPos.X * DefTextExt().cx;
            rect.Right = ClientWidth;
            rect.Top = 0;
            rect.Bottom = SingleLineHeight(Line);
            return rect;
        }

        internal void SetWordWrap([In] bool Value)
        {
            if (FWordWrap != Value)
            {
                FWordWrap = Value;
                // With wrapping on, there is nothing to scroll horizontally, so the view returns
                // to column 0.
                if (FWordWrap)
                    FLeftTopPos.X = 0;
                // Wrapping changes the number of rows in every line, so all heights are reset.
                ResetLineHeights(true, 0, -1);
                UpdateEditor();
            }
        }

        internal void SetSelectMode([In] TSyntSelectionMode Value)
        {
            // A change to column mode is ignored unless block selection is enabled.
            if (FSelectMode != Value)
                if (((FOptions & TSyntaxMemoOptions.soEnableBlockSel) != 0) ||
                    (Value != TSyntSelectionMode.msColumn))
                {
                    // Any current selection length is dropped on a mode change.
                    FSelLength = 0;
                    FSelectMode = Value;
                    switch (FSelectMode)
                    {
                        case TSyntSelectionMode.msColumn:
                            // With greedy selection, column mode starts with a one-column block at
                            // the caret.
                            if ((FOptions & TSyntaxMemoOptions.soGreedySelect) != 0)
                                FBlock = Borland.Vcl.Types.Unit.Rect(FCaretPos.X, FCaretPos.Y, (FCaretPos.X + 1), FCaretPos.Y);
                            break;
                        case TSyntSelectionMode.msLine:
                            // Line mode at once selects the caret's whole line.
                            SetLineSelection(CaretStrPos, 0);
                            break;
                    }
                    this.Invalidate();
                }
        }

        internal void SetIncSearchStr([In] string Value)
        {
            if (FIncSearch)
            {
                // SearchText returns a 1-based position, with 0 or less meaning no match. On no
                // match, the stored search string and the caret stay as they were.
                var foundPos = evriLin.Unit.SearchText(Lines.FText, Value, FIncSearchPos, FIncSearchBack,
                    FIncSearchIgnoreCase);
                if (foundPos > 0)
                {
                    FIncSearchStr = Value;
                    // Backward search leaves the caret at the start of the match, and forward
                    // search leaves it after the match. A match at 1-based 11 of length 3 puts the
                    // caret at offset 10 or 13.
                    if (FIncSearchBack)
                        CaretStrPos = foundPos - 1;
                    else
                        CaretStrPos = (foundPos - 1) + (Value?.Length ?? 0);
                    SetSearchMark((foundPos - 1), (Value?.Length ?? 0), false);
                    if (FIncSearchChange != null)
                        FIncSearchChange(this, TIncSearchState.isStrChange);
                }
            }
        }

        internal void SetIncSearchBack([In] bool Value)
        {
            if (FIncSearchBack != Value)
            {
                FIncSearchBack = Value;
                // Changing the direction or the case rule ends the running incremental search. The
                // same holds for the ignore-case setter below.
                IncSearchStop();
            }
        }

        internal void SetIncSearchIgnoreCase([In] bool Value)
        {
            if (FIncSearchIgnoreCase != Value)
            {
                FIncSearchIgnoreCase = Value;
                IncSearchStop();
            }
        }

        internal void SetLineSpacing([In] int Value)
        {
            // Negative spacing and unchanged values are ignored.
            if ((FLineSpacing != Value) && (Value >= 0))
            {
                FLineSpacing = Value;
                ResetLineHeights(false, 0, -1);
            }
        }

        /// <summary>
        /// The control's own FSyntRanges analyzer takes priority over the text source's. The result
        /// is null when neither exists.
        /// </summary>
        internal TClientSyntAnalyzer? GetSyntObj()
        {
            TClientSyntAnalyzer? clientSyntAnalyzer;
            if (FSyntRanges != null)
                clientSyntAnalyzer = FSyntRanges;
            else if (FTextSource != null)
                clientSyntAnalyzer = FTextSource.SyntObj;
            else
                clientSyntAnalyzer = null;
            return clientSyntAnalyzer;
        }

        internal void SetFlatScrollBars([In] bool Value)
        {
            if (FFlatScrollBars != Value)
            {
                FFlatScrollBars = Value;
                // Before the window handle exists, only the flag is stored.
                if (HandleAllocated())
                {
                    if (!FFlatScrollBars)
                        Borland.Vcl.FlatSB.Unit.UninitializeFlatSB(Handle);
                    else
                        Borland.Vcl.FlatSB.Unit.InitializeFlatSB(Handle);
                }
            }
        }

        internal void SetDefaultStyles([In] TDefaultStyles Value)
        {
            FDefaultStyles.Assign(Value);
        }

        internal void ShowCollapsedHint(int ALine, [In] TRect HintSense)
        {
            TCollapsedRange range;
            TPoint screenPos;
            int lineTop = 0, lineBottom = 0;
            var hint = "";
            range = FCollapsed.GetCollapsed(ALine);
            (FHint as TSyntHintWindow).SetLines(ALine + 1, ALine + Math.Min(range.LineCount - 1, FHintProps.CollapsedLines));
            LineBound(ALine, ref lineTop, ref lineBottom);
            screenPos = ClientToScreen(Borland.Vcl.Types.Unit.Point(FMargine.Left, lineBottom - 1));
            var bounds = FHint.CalcHintRect(Borland.Vcl.Forms.Unit.Screen.Width - screenPos.X - 10, hint, null);
            Borland.Vcl.Types.Unit.OffsetRect(ref bounds, screenPos.X, screenPos.Y);
            // FHintSense keeps the area the hint belongs to.
            FHintSense = HintSense;
            FHint.ActivateHint(bounds, hint);
            FHint.Update();
            // Disabling and then enabling restarts the timer's count for the collapsed-hint time.
            FHintTimer.Enabled = false;
            FHintTimer.Enabled = true;
            FHintTimer.Interval = (uint)(FHintProps.TimeCollapsed);
            FHintTimer.Tag = VariantHelper.op_Implicit(1);
        }

        /// <summary>
        /// Returns true if the point is over the icon of a collapsed range and a hint was shown. In
        /// csLineSeparator style there are no such icons. The sense rectangle starts at the screen
        /// point of the range's first character and takes the icon's size.
        /// </summary>
        internal bool CollapsedTextIconHint(int X, int Y)
        {
            bool shown;
            int line;
            TCollapsedRange collapsed;
            TPoint iconSize, caret;
            TRect sense = default;
            shown = false;
            if (CollapseStyle != TCollapseStyle.csLineSeparator)
            {
                line = LineAtPos(ref Y);
                if ((line >= 0) && (line <= (Lines.Count - 1)))
                {
                    // ProcessLine in mode 5 returns the size of the icon under the point, with an
                    // X of 0 or less meaning none.
                    iconSize = ProcessLine(Canvas, GetLineInfo(line), line, 5, GetLineRect(line), Borland.Vcl.Types.Unit.Point(X, Y));
                    if (iconSize.X > 0)
                    {
                        collapsed = FCollapsed.GetCollapsed(line);
                        if (collapsed != null)
                        {
                            caret = StrPosToCaretPos(collapsed.FPos);
                            sense.TopLeft = CaretToMouse(caret.X, caret.Y);
                            sense.Right = (sense.Left + iconSize.X);
                            sense.Bottom = (sense.Top + iconSize.Y);
                            ShowCollapsedHint(line, sense);
                            shown = true;
                        }
                    }
                }
            }
            return shown;
        }

        internal void SetCollapseBreakColor([In] TColor Value)
        {
            if (FCollapseBreakColor != Value)
            {
                FCollapseBreakColor = Value;
                this.Invalidate();
            }
        }

        internal void SetCollapseStyle([In] TCollapseStyle Value)
        {
            if (FCollapseStyle != Value)
            {
                FCollapseStyle = Value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns the text shown for a collapsed range on Line and sets IconPos to the range's
        /// start offset. A range without text shows "...", except in csNameWhenDefined style, which
        /// returns an empty string and leaves IconPos unchanged. With no range, or in
        /// csLineSeparator style, the result is empty.
        /// </summary>
        internal string GetColRangeTextAtPos(int Line, ref int IconPos)
        {
            TCollapsedRange collapsed;
            var str = "";
            if (CollapseStyle != TCollapseStyle.csLineSeparator)
            {
                collapsed = FCollapsed.GetCollapsed(Line);
                if (collapsed != null)
                {
                    str = collapsed.FColText;
                    if (string.IsNullOrEmpty(str))
                    {
                        if (CollapseStyle == TCollapseStyle.csNameWhenDefined)
                            return str;
                        str = "...";
                    }
                    IconPos = collapsed.FPos;
                }
            }
            return str;
        }

        internal void SetInTextImageList([In] TImageList Value)
        {
            if (!object.Equals(FInTextImageList, Value))
            {
                FInTextImageList = Value;
                if (FInTextImageList != null)
                    FInTextImageList.FreeNotification(this);
                this.Invalidate();
            }
        }

        internal void SetInTextImages([In] TInTextImages Value)
        {
            // Assign copies the items into the control's own collection, and then the view is
            // repainted.
            FInTextImages.Assign(Value);
            this.Invalidate();
        }

        internal bool InTextImageHint(int X, int Y)
        {
            bool shown;
            int line;
            TInTextImage image;
            TPoint tPoint, caret;
            TRect bounds;
            shown = false;
            if (FInTextImageList != null)
            {
                line = LineAtPos(ref Y);
                if ((line >= 0) && (line <= (Lines.Count - 1)))
                {
                    // ProcessLine in mode 6 returns in X the index of the in-text image under the
                    // point, or -1.
                    tPoint = ProcessLine(Canvas, GetLineInfo(line), line, 6, GetLineRect(line), Borland.Vcl.Types.Unit.Point(X, Y));
                    if (tPoint.X != -1)
                    {
                        image = InTextImages[tPoint.X];
                        if (!string.IsNullOrEmpty(image.Hint))
                        {
                            caret = StrPosToCaretPos(image.Position);
                            // The image's character position gives the bottom-right corner. The
                            // sense rectangle is the image width to its left and one line tall,
                            // starting at that point's Y.
                            FHintSense.BottomRight = CaretToMouse(caret.X, caret.Y);
                            FHintSense.Left = (FHintSense.Right - FInTextImageList.Width);
                            FHintSense.Top = FHintSense.Bottom;
                            FHintSense.Bottom = (FHintSense.Top + SingleLineHeight(line));
                            tPoint = ClientToScreen(Borland.Vcl.Types.Unit.Point(FHintSense.Left, FHintSense.Bottom));
                            // The hint sits below the sense rectangle and may use the screen width
                            // to its right.
                            bounds = FHint.CalcHintRect(Borland.Vcl.Forms.Unit.Screen.Width - tPoint.X, image.Hint, null);
                            Borland.Vcl.Types.Unit.OffsetRect(ref bounds, tPoint.X, tPoint.Y);
                            ShowHintWnd(image.Hint, bounds, FHintProps.TimeGutter);
                            shown = true;
                        }
                    }
                }
            }
            return shown;
        }

        internal void SetLineStateDisplay([In] TLineStateDisplay Value)
        {
            FLineStateDisplay.Assign(Value);
        }

        internal void StdCmdPopupExec(object Sender)
        {
            // The popup item's Tag holds the command number that is executed.
            ExecCommand(VariantHelper.op_Implicit(TComponentHelper.get_Tag((System.ComponentModel.Component)Sender)), null);
        }

        /// <summary>
        /// Returns the in-text images whose valid image index lies within [StartPos, EndPos], both
        /// ends included. The result is null when there is no image list or no image matches.
        /// </summary>
        internal TList? GetInTextImages(int StartPos, int EndPos)
        {
            int index;
            TInTextImage image;
            int last;
            TList? list = null;
            if (FInTextImageList != null)
            {
                last = FInTextImages.Count - 1;
                for (index = 0; index <= last; index++)
                {
                    image = FInTextImages[index];
                    if ((image.ImageIndex >= 0) && ((image.ImageIndex < FInTextImageList.Count) && ((image.Position >= StartPos) && (image.Position <= EndPos))))
                    {
                        if (list == null)
                            list = new TList();
                        list.Add(FInTextImages[index]);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// A new list is created and filled for each call. The result is null only when no syntax
        /// analyzer is present.
        /// </summary>
        internal TList? GetBlockStaples(int Line)
        {
            TList? staples;
            if (SyntObj == null)
                staples = null;
            else
            {
                staples = new TList();
                SyntObj.GetStaples(Line, staples);
            }
            return staples;
        }

        internal TList? GetMarkersFroLine(int Line, int StartPos, int EndPos)
        {
            TMarker marker;
            int index;
            int last;
            TList? list = null;
            last = FMarkers.Count - 1;
            for (index = 0; index <= last; index++)
            {
                marker = FMarkers.get_Items(index) as TMarker;
                // With floating markers, a marker matches by character offset inside [StartPos,
                // EndPos]. Otherwise it matches by its saved caret line.
                if ((((FOptions & TSyntaxMemoOptions.soFloatMarkers) != 0) && ((marker.Position >= StartPos) && (marker.Position <= EndPos))) || (((FOptions & TSyntaxMemoOptions.soFloatMarkers) == 0) && (marker.CaretPos.Y == Line)))
                {
                    if (list == null)
                        list = new TList();
                    list.Add(FMarkers.get_Items(index));
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the cached description of Line, measuring it first when it is new or invalid. A
        /// line out of range gets the shared default description, with its first entry set to the
        /// default text height.
        /// </summary>
        internal TLineInfo GetLineInfo(int Line)
        {
            TLineInfo lineInfo;
            bool canCalc;
            int curHeight, height;
            if ((Line < 0) || (Line >= Lines.Count))
            {
                lineInfo = FDefaultLineDesc;
                lineInfo[0] = DefTextExt().cy;
            }
            else
            {
                // The cache is grown to the line count before indexing, and the total row count is
                // then recomputed.
                if (Lines.Count > FLinesDesc.Count)
                {
                    FLinesDesc.Count = Lines.Count;
                    CalcLineCount();
                }
                if (FLinesDesc.get_Items(Line) != null)
                {
                    lineInfo = FLinesDesc.get_Items(Line) as TLineInfo;
                    canCalc = lineInfo.Invalid;
                }
                else
                {
                    lineInfo = new TLineInfo();
                    FLinesDesc.set_Items(Line, lineInfo);
                    canCalc = true;
                }
                if (canCalc)
                {
                    if (lineInfo.Hidden)
                        curHeight = 0;
                    else
                        curHeight = lineInfo.LineCount;
                    // Syntax analysis must have reached the start of the next line before
                    // ProcessLine in mode 2 measures this line.
                    AnalyzeToPos(CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(0, (Line + 1))));
                    ProcessLine(Canvas, lineInfo, Line, 2, Borland.Vcl.Types.Unit.Rect((FMargine.Left - ScrollPosX * DefTextExt().cx), 0, ClientWidth, 0), Borland.Vcl.Types.Unit.Point(0, 0));
                    lineInfo.FInvalid = false;
                    if (lineInfo.Hidden)
                        height = 0;
                    else
                        height = lineInfo.LineCount;
                    // Rows are counted before and after measuring, and only the difference is
                    // applied. A line that now wraps into 3 rows instead of 1 adds 2 to FLineCount
                    // and updates the scroll bar.
                    if (curHeight != height)
                    {
                        FLineCount = FLineCount + (height - curHeight);
                        AdjustScrollBar();
                    }
                    // When the caret's line is re-measured, the caret is re-placed so that it does
                    // not sit in hidden text.
                    if (Line == FCaretPos.Y)
                        CaretPos = SkipHidden(FCaretPos.X, Line, false);
                }
            }
            return lineInfo;
        }

        internal int GetScrollPosX()
        {
            return FLeftTopPos.X;
        }

        internal void SetScrollPosX(int Value)
        {
            // Negative scroll positions are raised to 0, and an unchanged position causes no
            // update.
            if (Value < 0)
                Value = 0;
            if (GetScrollPosX() != Value)
            {
                FLeftTopPos.X = Value;
                UpdateEditor();
            }
        }

        internal int GetTopLine()
        {
            return FLeftTopPos.Y;
        }

        internal void SetTopLine(int Value)
        {
            // The line is clamped to 0..Lines.Count and applied through ScrollPosY as a logical
            // row, sub-row 0.
            if (Value > Lines.Count)
                Value = Lines.Count;
            if (Value < 0)
                Value = 0;
            if (Value != GetTopLine())
                ScrollPosY = LineToLog(Value, 0);
        }

        internal int GetLogTopLine()
        {
            // The logical row of the top combines the top line with the wrapped sub-row shown at
            // the top.
            return LineToLog(TopLine, FTopSubLine);
        }

        internal void SetLogTopLine(int Line)
        {
            int maxTop;
            // Without soScrollLastLine, the top row is limited so that the last row stays at the
            // bottom. With 100 rows and 30 visible, the top can be at most row 70.
            if ((FOptions & TSyntaxMemoOptions.soScrollLastLine) == 0)
            {
                maxTop = FLineCount - VisibleLines();
                if (Line > maxTop)
                    Line = maxTop;
            }
            LogToLine(Line, ref FLeftTopPos.Y, ref FTopSubLine);
            // A row past the text is pulled back to the last line, or to 0 for empty text, with
            // sub-row 0.
            if (FLeftTopPos.Y >= Lines.Count)
            {
                FLeftTopPos.Y = Lines.Count - 1;
                if (FLeftTopPos.Y < 0)
                    FLeftTopPos.Y = 0;
                FTopSubLine = 0;
            }
            UpdateEditor();
        }
    }
}
