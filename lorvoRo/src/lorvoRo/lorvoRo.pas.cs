/*
 * Lays out one editor line element by element and, depending on the ProcType code, paints it,
 * measures its wrapped sub-lines and heights, turns a point into a character index, turns a
 * character index into a pixel position, or hit-tests the collapsed-range mark or in-text images.
 * Every mode shares one LinePaintState, which carries the canvas, positions, selection bounds,
 * style list and tab list, and helper routines read and update it by reference. The walk first
 * skips to the wanted wrapped sub-line. It then cuts the next element at style, selection, image
 * and word-break boundaries, handles it, and advances Index, CurPos and XPos together. After the
 * text it handles the collapse mark, column selection past the line end and the trailing area.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using ixteLio;
using System;

namespace lorvoRo
{
    public partial class TCustomSyntaxMemo : Borland.Vcl.TCustomControl, IecTextClient, IecSyntClient
    {

        /// <summary>
        /// The meaning of the result depends on the mode: mode 3 puts a character index in X, mode
        /// 4 a pixel position, mode 6 an image Index or -1, and mode 5 the collapse mark's size or
        /// (0,0). Modes 1 and 2 work by side effect and return (0,0).
        /// </summary>
        public TPoint ProcessLine(TCanvas Canvas, TLineInfo LineInfo, int Line, int ProcType, TRect R, TPoint Param)
        {
            TPoint ProcessLine = new TPoint();
            LinePaintState ps = new LinePaintState();
            // start of a collapsed range in this line
            int collapsePos = 0;
            TInTextImage item;
            int i;
            ps.R = R;
            ps.ProcType = ProcType;
            ps.Line = Line;
            ps.LineInfo = LineInfo;
            ps.Canvas = Canvas;
            // Mode 6 uses -1 in X to mean no image was hit, because the trailing image loop only
            // overwrites X on a hit.
            if (ProcType == 6)
                ProcessLine.X = -1;
            // A line index past the end returns the default point and draws or measures nothing.
            if (Line >= Lines.Count)
                return ProcessLine;

            TRect ch = Canvas.ClipRect;
            // Any canvas other than the control's own is treated as printing, so output to a
            // printer never shows selection, markers or staples.
            ps.IsPrint = Canvas != this.Canvas;
            bool showSel = !ps.IsPrint && ProcType != 2;
            ps.ShowDyn = (Focused() || (FOptions & TSyntaxMemoOptions.soHideDynamic) == 0) && SyntObj != null && showSel;
            // ShowDyn above reads showSel before this line narrows it by focus and
            // soHideSelection, so dynamic highlighting follows its own option. Measuring (mode 2)
            // and printing never show selection.
            showSel = (Focused() || (FOptions & TSyntaxMemoOptions.soHideSelection) == 0) && showSel;
            // A column block only counts for this line when the line lies inside its rows and the
            // block has a nonzero width.
            ps.BlockLine = showSel && SelectMode == TSyntSelectionMode.msColumn && Line >= FBlock.Top && Line <= FBlock.Bottom && FBlock.Right > FBlock.Left;
            ps.TransparentBack = ps.IsPrint && (FPrintOptions & TSyntMemoPrintOptions.mpBackColor) == 0;
            bool wordWrap;
            if (ps.IsPrint)
                wordWrap = (FPrintOptions & TSyntMemoPrintOptions.mpWordWrap) != 0;
            else
                wordWrap = FWordWrap;
            ps.WordBreakPos = 0;
            // Example for soBreakOnRightMargin: with a margin of 80 columns, an 8-pixel character
            // and R.Left 4, text wraps past x = 80*8+4+1 = 645.
            if (wordWrap) {
                if (ps.IsPrint)
                    ps.WordBreakPos = R.Right;
                else if ((FOptions & TSyntaxMemoOptions.soBreakOnRightMargin) != 0)
                    ps.WordBreakPos = FRightMargin * DefTextExt().cx + R.Left + 1;
                else
                    ps.WordBreakPos = ClientWidth - FMargine.Left - FMargine.Right + R.Left;
            }

            ps.LineStr = Lines.get_Strings(Line);
            // SelLeft begins as the full line length and serves as the end of the text that is
            // walked; a collapsed range later in this line shortens it.
            ps.SelLeft = ps.LineStr == null ? 0 : ps.LineStr.Length;
            switch (CharCase)
            {
                case TEditCharCase.ecUpperCase:
                    ps.LineStr = SysUtils.UpperCase(ps.LineStr);
                    break;
                case TEditCharCase.ecLowerCase:
                    ps.LineStr = SysUtils.LowerCase(ps.LineStr);
                    break;
            }
            ps.YPos = R.Top;
            ps.XPos = R.Left;
            ps.sv_bg_color = (TColor)0x1FFFFFFF; // clNone
            // CurPos is the absolute text position and Index the offset within the line; the loop
            // keeps CurPos equal to BasePos plus Index.
            ps.CurPos = Lines.LineIndex(Line) - 1;
            ps.BasePos = ps.CurPos;
            ps.FStapleLevel = 0;
            ps.Index = 0;
            ps.LineNum = 0;
            ps.LineEnd = false;

            // selection bounds inside the line
            if (ps.BlockLine) {
                ps.sLeft = LogToLinesPos(Types.Point(FBlock.Left, Line)).X;
                ps.sRight = LogToLinesPos(Types.Point(FBlock.Right, Line)).X;
            }
            else if (showSel && FSelStart + FSelLength > ps.BasePos && FSelStart <= ps.BasePos + ps.SelLeft) {
                if (FSelStart > ps.BasePos)
                    ps.sLeft = FSelStart - ps.BasePos;
                else
                    ps.sLeft = 0;
                ps.sRight = FSelStart + FSelLength - ps.BasePos;
            }
            else {
                showSel = false;
                ps.sLeft = 0;
                ps.sRight = 0;
            }

            // text shown in place of a collapsed range
            string collapsedText;
            if (ps.IsPrint)
                collapsedText = "";
            else
                collapsedText = GetColRangeTextAtPos(Line, ref collapsePos);
            if (!string.IsNullOrEmpty(collapsedText)) {
                // Example: with BasePos 100, a collapse starting at 112 becomes 12; if the line is
                // 30 long, SelLeft drops to 12 and the rest is replaced by the mark text.
                collapsePos -= ps.BasePos;
                if (collapsePos >= 0 && collapsePos < ps.SelLeft)
                    ps.SelLeft = collapsePos;
            }

            ps.FCurStaples = null;
            ps.FCurMarkers = null;
            ps.PrimaryHighlight = new TLineHighlightAttr();
            ps.SecondaryHighlight = new TLineHighlightAttr();
            // Line highlights are applied only when painting, and staples and markers only when
            // painting on screen.
            if (ProcType == 1) {
                if (!ps.IsPrint) {
                    ps.FCurStaples = GetBlockStaples(Line);
                    ps.FCurMarkers = GetMarkersFroLine(Line, ps.BasePos, ps.BasePos + ps.SelLeft);
                }
                ApplyLineHighlight(this, ref ps);
            }
            // Only images inside the walked text range are fetched. Each one consumed during the
            // walk is deleted, so whatever remains is handled after the text.
            ps.ImgList = GetInTextImages(ps.BasePos, ps.BasePos + ps.SelLeft);
            ps.StlList = new TObjectList();
            ps.TabPosList = new TObjectList();
            // FirstCharPos holds a count of leading spaces here; the loop converts it to pixels on
            // the first element.
            ps.FirstCharPos = LeadingSpacesCount(this, ps.LineStr, ps.TabPosList);
            try {
                bool firstWrap = true;
                // skip wrapped sub-lines before the requested position
                switch (ProcType)
                {
                    case 1:
                        // In paint mode Param.X picks the first sub-line to draw, and Index jumps
                        // to the break that ends the sub-line before it.
                        if (Param.X > 0 && Param.X < LineInfo.LineCount) {
                            ps.Index = LineInfo.get_WordBreaks(Param.X - 1);
                            ps.LineNum = Param.X;
                        }
                        break;
                    case 4:
                        // Mode 4 skips every sub-line whose break lies before the wanted
                        // character, adding each skipped height to YPos.
                        for (i = 0; i <= LineInfo.LineCount - 2; i++) {
                            if (LineInfo.get_WordBreaks(i) >= Param.X)
                                break;
                            ps.LineNum++;
                            ps.Index = LineInfo.get_WordBreaks(i);
                            ps.YPos += LineInfo[i];
                        }
                        break;
                    case 3:
                    case 5:
                    case 6:
                        // Modes 3, 5 and 6 skip sub-lines lying wholly above the point's Y.
                        for (i = 0; i <= LineInfo.LineCount - 2; i++) {
                            if (ps.YPos + LineInfo[i] > Param.Y)
                                break;
                            ps.Index = LineInfo.get_WordBreaks(i);
                            ps.YPos += LineInfo[i];
                            ps.LineNum++;
                        }
                        break;
                }
                ps.CurPos = ps.BasePos + ps.Index;
                // Measuring starts from zero height so the line grows to its tallest font or
                // image.
                if (ProcType == 2)
                    ps.LnHeight = 0;
                else
                    ps.LnHeight = LineInfo[ps.LineNum];

                while (ps.Index < ps.SelLeft) {
                    int tokenEnd = PaintLineStyles(this, ref ps, false);
                    if (ps.Index == 0)
                        ps.FirstCharPos = ps.FirstCharPos * Canvas.TextWidth(" ") + R.Left;
                    // The element never runs past SelLeft, so text hidden by a collapsed range is
                    // never walked.
                    if (tokenEnd - ps.CurPos >= ps.SelLeft - ps.Index)
                        SetElemLen(ref ps, ps.SelLeft - ps.Index);
                    else
                        SetElemLen(ref ps, tokenEnd - ps.CurPos);

                    // A hidden-style element takes no width; in mode 4 a target inside it reports
                    // the current position.
                    if (FHiddenStyle) {
                        if (ProcType == 4 && ps.Index + ps.ElemLen >= Param.X) {
                            ProcessLine.X = ps.XPos;
                            ProcessLine.Y = ps.YPos;
                            return ProcessLine;
                        }
                        ps.Index += ps.ElemLen;
                        ps.CurPos += ps.ElemLen;
                        continue;
                    }

                    if (showSel && ProcType != 2) {
                        if (ps.Index >= ps.sLeft && ps.Index < ps.sRight)
                            ApplySelectionStyle(ref ps, this);
                        int elemEnd = ps.Index + ps.ElemLen;
                        // Each element is cut at the selection edges so it is either wholly
                        // selected or wholly not. Example: Index 0, ElemLen 6 and sLeft 2 give an
                        // element of length 2.
                        if (ps.Index < ps.sLeft && elemEnd > ps.sLeft)
                            SetElemLen(ref ps, ps.sLeft - ps.Index);
                        else if (elemEnd > ps.sRight && ps.Index < ps.sRight)
                            SetElemLen(ref ps, ps.sRight - ps.Index);
                    }

                    // images placed inside the text
                    if (ps.ImgList != null) {
                        // Walking backwards lets Delete(i) remove an item without shifting the
                        // ones not yet visited.
                        for (i = ps.ImgList.Count - 1; i >= 0; i--) {
                            item = ps.ImgList.get_Items(i) as TInTextImage;
                            if (item.Position == ps.CurPos) {
                                ps.ElemSize.cx = FInTextImageList.Width;
                                ps.ElemSize.cy = FInTextImageList.Height;
                                switch (ProcType)
                                {
                                    case 3:
                                        if (ps.XPos + ps.ElemSize.cx > Param.X && Param.Y < ps.YPos + ps.LnHeight) {
                                            ProcessLine.X = ps.Index;
                                            return ProcessLine;
                                        }
                                        break;
                                    case 2:
                                        // In measuring mode the line height grows to the tallest
                                        // image seen so far.
                                        if (ps.LnHeight < ps.ElemSize.cy)
                                            ps.LnHeight = ps.ElemSize.cy;
                                        break;
                                    case 1:
                                        Canvas.FillRect(Types.Bounds(ps.XPos, ps.YPos, ps.ElemSize.cx, ps.LnHeight));
                                        FInTextImageList.Draw(Canvas, ps.XPos, ps.YPos + (ps.LnHeight - ps.ElemSize.cy) / 2, item.ImageIndex, true);
                                        break;
                                    case 6:
                                        if (Types.PtInRect(Types.Bounds(ps.XPos, ps.YPos + (ps.LnHeight - ps.ElemSize.cy) / 2, ps.ElemSize.cx, ps.ElemSize.cy), Param)) {
                                            ProcessLine.X = item.Index;
                                            return ProcessLine;
                                        }
                                        break;
                                }
                                ps.XPos += ps.ElemSize.cx;
                                ps.ImgList.Delete(i);
                            }
                            else if (item.Position > ps.CurPos && item.Position < ps.CurPos + ps.ElemLen) {
                                SetElemLen(ref ps, item.Position - ps.CurPos);
                            }
                        }
                    }

                    if (wordWrap) {
                        if (ProcType == 2) {
                            int fontHeight = CurrentFontHeight(Canvas);
                            if (ps.LnHeight < fontHeight)
                                ps.LnHeight = fontHeight;
                            int wrapPos = FindWordBreak(ref ps);
                            if (wrapPos != -1) {
                                if (firstWrap)
                                    firstWrap = LineInfo.get_WordBreaks(ps.LineNum) == wrapPos;
                                // Once a new break differs from the stored one, it and every later
                                // break are overwritten. While they keep matching, measuring ends
                                // after more than five sub-lines and leaves the later stored
                                // breaks and heights in place.
                                if (!firstWrap)
                                    LineInfo.set_WordBreaks(ps.LineNum, wrapPos);
                                LineInfo[ps.LineNum] = ps.LnHeight;
                                ps.LineNum++;
                                // perform 5 steps max
                                if (firstWrap && ps.LineNum > 5)
                                    return ProcessLine;
                                ps.LnHeight = 0;
                                ps.XPos = R.Left;
                                // ElemLen is set to the span up to the break, so the step below
                                // moves Index exactly to wrapPos and measuring resumes on the new
                                // sub-line.
                                ps.ElemLen = wrapPos - ps.Index;
                            }
                            else {
                                // With no break, the element's width plus padding for any tabs
                                // moves XPos along.
                                ps.XPos += evriLin.Units.evriLin.ecTextExtent(Canvas, ps.LineStr, ps.Index + 1, ps.ElemLen).cx
                                    + TabExtraSpaces(ref ps, ps.Index + 1, ps.ElemLen) * Canvas.TextWidth(" ");
                            }
                            // Step Next
                            ps.Index += ps.ElemLen;
                            ps.CurPos += ps.ElemLen;
                            continue;
                        }
                        int breakPos = LineInfo.get_WordBreaks(ps.LineNum);
                        // A stored break inside the element shortens it. A break at or before
                        // Index ends the current sub-line.
                        if (breakPos > 0 && breakPos < ps.Index + ps.ElemLen) {
                            if (breakPos > ps.Index) {
                                SetElemLen(ref ps, breakPos - ps.Index);
                            }
                            else {
                                switch (ProcType)
                                {
                                    case 1:
                                        // At the end of a sub-line, paint mode fills to the right
                                        // edge using the style at this position.
                                        PaintLineStyles(this, ref ps, true);
                                        if (ps.Index > ps.sLeft && ps.Index < ps.sRight)
                                            ApplySelectionStyle(ref ps, this);
                                        if (!ps.TransparentBack)
                                            Canvas.FillRect(Types.Rect(ps.XPos, ps.YPos, R.Right, ps.YPos + ps.LnHeight));
                                        PaintStyleBorders(this, ref ps, ps.CurPos, ps.CurPos, Types.Rect(ps.XPos, ps.YPos, R.Right, ps.YPos + ps.LnHeight));
                                        // Painting stops once a sub-line passes the clip bottom,
                                        // and also after the sub-line numbered by Param.Y when
                                        // that is not negative.
                                        if (ps.YPos + ps.LnHeight > ch.Bottom)
                                            return ProcessLine;
                                        if (Param.Y >= 0 && Param.Y == ps.LineNum)
                                            return ProcessLine;
                                        break;
                                    case 3:
                                        // A point above this sub-line's bottom that was not
                                        // matched earlier maps to the break position, which is the
                                        // end of this sub-line.
                                        if (Param.Y < ps.YPos + ps.LnHeight) {
                                            ProcessLine.X = ps.Index;
                                            return ProcessLine;
                                        }
                                        break;
                                }
                                // continue on the next wrapped sub-line
                                ps.XPos = R.Left;
                                ps.YPos += LineInfo[ps.LineNum];
                                ps.LineNum++;
                                // LineInfo's indexer holds the height of each sub-line, and
                                // WordBreaks holds the character offset where each sub-line ends.
                                ps.LnHeight = LineInfo[ps.LineNum];
                                continue;
                            }
                        }
                    }

                    // MeasureElement fills ElemSize, which all the modes below use.
                    MeasureElement(ref ps, ps.Index + 1, ps.ElemLen);
                    switch (ProcType)
                    {
                        case 3:
                            // Rounding to the nearest caret: a 10-pixel character from 100 to 110
                            // clicked at 107 gives 110-107 = 3 < 5, so the index lands after it;
                            // clicked at 103, 7 is not < 5, so the index lands before it.
                            if (ps.XPos + ps.ElemSize.cx > Param.X && Param.Y < ps.YPos + ps.LnHeight) {
                                // locate the character under the point
                                while (ps.Index < ps.LineStr.Length) {
                                    int charWidth;
                                    if (ps.LineStr[ps.Index] == '\t')
                                        charWidth = Canvas.TextWidth(" ") * (TabExtraSpaces(ref ps, ps.Index + 1, 1) + 1);
                                    else
                                        charWidth = evriLin.Units.evriLin.ecTextExtent(Canvas, ps.LineStr[ps.Index].ToString(), 1, -1).cx;
                                    ps.XPos += charWidth;
                                    if (ps.XPos >= Param.X) {
                                        if (ps.XPos - Param.X < charWidth / 2)
                                            ps.Index++;
                                        break;
                                    }
                                    ps.Index++;
                                }
                                ProcessLine.X = ps.Index;
                                return ProcessLine;
                            }
                            break;
                        case 2:
                            int lineFontHeight = CurrentFontHeight(Canvas);
                            if (ps.LnHeight < lineFontHeight)
                                ps.LnHeight = lineFontHeight;
                            break;
                        case 1:
                            PaintTextElement(this, ref ps);
                            PaintStyleBorders(this, ref ps, ps.CurPos, ps.CurPos + ps.ElemLen, Types.Rect(ps.XPos, ps.YPos, ps.XPos + ps.ElemSize.cx, LineBottom(this, ref ps)));
                            if (ps.FCurMarkers != null)
                                DrawMarkers(ref ps, this);
                            if (ps.FCurStaples != null)
                                PaintStaples(this, ref ps);
                            if (FNonPrinted.Visible && !ps.IsPrint)
                                PaintNonPrintedChars(this, ref ps);
                            if (FOnDrawToken != null)
                                FOnDrawToken(this, Types.Rect(ps.XPos, ps.YPos, ps.XPos + ps.ElemSize.cx, ps.YPos + ps.LnHeight), Types.Point(ps.Index, Line), ps.ElemLen);
                            break;
                        case 4:
                            // The prefix is clipped to the line end, so a target past the end
                            // still measures only real characters plus tab padding.
                            if (ps.Index + ps.ElemLen >= Param.X) {
                                int partLen = Param.X - ps.Index;
                                if (partLen > ps.LineStr.Length - ps.Index)
                                    partLen = ps.LineStr.Length - ps.Index;
                                string part = partLen > 0 ? ps.LineStr.Substring(ps.Index, partLen) : "";
                                ProcessLine.X = ps.XPos + evriLin.Units.evriLin.ecTextExtent(Canvas, part, 1, -1).cx
                                    + Canvas.TextWidth(" ") * TabExtraSpaces(ref ps, ps.Index + 1, Param.X - ps.Index);
                                ProcessLine.Y = ps.YPos;
                                return ProcessLine;
                            }
                            break;
                    }
                    ps.XPos += ps.ElemSize.cx;
                    // Without wrapping, painting stops once past the clip's right edge because
                    // nothing further is visible.
                    if (ps.XPos > ch.Right && ProcType == 1 && !wordWrap)
                        return ProcessLine;
                    // Step Next
                    ps.Index += ps.ElemLen;
                    ps.CurPos += ps.ElemLen;
                }

                ps.LineEnd = true;
                ps.StlList.Clear();
                if (!string.IsNullOrEmpty(collapsedText)) {
                    PaintLineStyles(this, ref ps, false);
                    ps.StlList.Clear();
                    ApplyStyle(Canvas, FDefaultStyles.CollapseMark);
                    // The collapse mark gets a single style entry covering one position at CurPos,
                    // so borders and selection treat it as one character.
                    ps.StlList.Add(new TStyleEntry(FDefaultStyles.CollapseMark, ps.CurPos, ps.CurPos + 1, false));
                    if (!ps.BlockLine && FSelStart <= ps.CurPos && FSelStart + FSelLength > ps.CurPos)
                        ApplySelectionStyle(ref ps, this);
                    ps.ElemSize = evriLin.Units.evriLin.ecTextExtent(Canvas, collapsedText, 1, -1);
                    switch (ProcType)
                    {
                        case 3:
                            // A point not matched within the text maps to the start of the
                            // collapsed range.
                            ProcessLine.X = ps.SelLeft;
                            return ProcessLine;
                        case 5:
                            // Mode 5 reports the mark's width and height only when Param.X falls
                            // within its horizontal span.
                            if (Param.X >= ps.XPos && Param.X - ps.XPos < ps.ElemSize.cx)
                                ProcessLine = Types.Point(ps.ElemSize.cx, LineBottom(this, ref ps) - ps.YPos);
                            else
                                ProcessLine = Types.Point(0, 0);
                            return ProcessLine;
                        case 2:
                            int markFontHeight = CurrentFontHeight(Canvas);
                            if (ps.LnHeight < markFontHeight)
                                ps.LnHeight = markFontHeight;
                            break;
                        case 1:
                            DrawElementText(this, ref ps, collapsedText, ps.XPos);
                            PaintStyleBorders(this, ref ps, ps.CurPos, ps.CurPos + 1, Types.Rect(ps.XPos, ps.YPos, ps.XPos + ps.ElemSize.cx, LineBottom(this, ref ps)));
                            ps.XPos += ps.ElemSize.cx;
                            ps.sv_bg_color = (TColor)0x1FFFFFFF; // clNone
                            break;
                    }
                    // CurPos jumps to the true line end, so the trailing fill and borders use
                    // positions after the hidden range.
                    ps.CurPos = ps.BasePos + (ps.LineStr == null ? 0 : ps.LineStr.Length);
                    ps.StlList.Clear();
                }

                int spaceWidth = Canvas.TextWidth(" ");
                int fillLeft = ps.XPos;
                // column selection beyond the end of the line
                if (ps.BlockLine && ps.SelLeft < ps.sRight && ProcType == 1) {
                    if (ps.Index <= ps.sLeft) {
                        PaintLineStyles(this, ref ps, false);
                        FillBackground(ref ps, Types.Rect(fillLeft, ps.YPos, fillLeft + (ps.sLeft - ps.Index) * spaceWidth, LineBottom(this, ref ps)));
                        fillLeft += (ps.sLeft - ps.Index) * spaceWidth;
                        ps.Index = ps.sLeft;
                    }
                    if (ps.Index < ps.sRight) {
                        PaintLineStyles(this, ref ps, false);
                        ApplySelectionStyle(ref ps, this);
                        FillBackground(ref ps, Types.Rect(fillLeft, ps.YPos, fillLeft + (ps.sRight - ps.Index) * spaceWidth, LineBottom(this, ref ps)));
                        fillLeft += (ps.sRight - ps.Index) * spaceWidth;
                    }
                }
                PaintLineStyles(this, ref ps, false);
                if (ps.SelLeft < ps.sRight && !ps.BlockLine)
                    ApplySelectionStyle(ref ps, this);

                switch (ProcType)
                {
                    case 4:
                        // Columns beyond the text count as spaces: SelLeft 10, Param.X 13, XPos 90
                        // and a 7-pixel space give X = 111.
                        ProcessLine.X = ps.XPos + (Param.X - ps.SelLeft) * spaceWidth;
                        ProcessLine.Y = ps.YPos;
                        break;
                    case 3:
                        // Integer division rounds down: XPos 90, Param.X 111 and a 7-pixel space
                        // give SelLeft + 3.
                        ProcessLine.X = ps.SelLeft + (Param.X - ps.XPos) / spaceWidth;
                        break;
                    case 2:
                        // An empty line still gets the font's height.
                        if (ps.SelLeft == 0)
                            ps.LnHeight = CurrentFontHeight(Canvas);
                        LineInfo[ps.LineNum] = ps.LnHeight;
                        // The line is flagged hidden only when it has a single sub-line of zero
                        // height.
                        LineInfo.FHidden = ps.LineNum == 0 && ps.LnHeight == 0;
                        LineInfo.FWidth = ps.XPos;
                        // clear rest line breaks
                        if (LineInfo.LineCount > ps.LineNum + 1) {
                            // Breaks left over from a longer earlier layout are removed from the
                            // highest index down to LineNum.
                            for (i = LineInfo.LineCount - 2; i >= ps.LineNum; i--)
                                LineInfo.FWordBreaks.Delete(i);
                        }
                        break;
                    case 1:
                        if (!ps.TransparentBack)
                            FillBackground(ref ps, Types.Rect(fillLeft, ps.YPos, R.Right, LineBottom(this, ref ps)));
                        PaintStyleBorders(this, ref ps, ps.CurPos, ps.CurPos + 2, Types.Rect(ps.XPos, ps.YPos, R.Right, LineBottom(this, ref ps)));
                        if (ps.FCurMarkers != null)
                            DrawMarkers(ref ps, this);
                        if (ps.FCurStaples != null)
                            PaintStaples(this, ref ps);
                        // Images at or after the line end are drawn after the text, one image
                        // width each.
                        if (ps.ImgList != null) {
                            for (i = ps.ImgList.Count - 1; i >= 0; i--) {
                                item = ps.ImgList.get_Items(i) as TInTextImage;
                                Canvas.FillRect(Types.Bounds(ps.XPos, ps.YPos, FInTextImageList.Width, ps.LnHeight));
                                FInTextImageList.Draw(Canvas, ps.XPos, ps.YPos + (ps.LnHeight - FInTextImageList.Height) / 2, item.ImageIndex, true);
                                ps.XPos += FInTextImageList.Width;
                            }
                        }
                        if (FNonPrinted.Visible && !ps.IsPrint)
                            PaintNonPrintedChars(this, ref ps);
                        break;
                    case 6:
                        if (ps.ImgList != null) {
                            for (i = ps.ImgList.Count - 1; i >= 0; i--) {
                                item = ps.ImgList.get_Items(i) as TInTextImage;
                                if (Types.PtInRect(Types.Bounds(ps.XPos, ps.YPos, FInTextImageList.Width, ps.LnHeight), Param))
                                    ProcessLine.X = item.Index;
                                ps.XPos += FInTextImageList.Width;
                            }
                        }
                        break;
                }
            }
            finally {
                // Runs on every return inside the try, so the paint state is released on the early
                // exits too.
                ReleasePaintState(ref ps);
            }
            return ProcessLine;
        }
    }
}
