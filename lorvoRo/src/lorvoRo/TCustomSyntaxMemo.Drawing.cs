/*
 * Paints one line of a syntax-highlighting memo element by element, and provides text helpers for
 * word movement, indentation and fill. The painting methods take a LinePaintState by reference and
 * change it in place. PaintLineStyles fills StlList and sets up the canvas. PaintTextElement and
 * DrawElementText output the current element. PaintStyleBorders, DrawMarkers, PaintStaples and
 * PaintNonPrintedChars then draw over that element using the same XPos, Index and ElemLen. Fields
 * such as sv_bg_color, FStapleLevel and the shrinking FCurStaples list persist in the state, so
 * later calls see what earlier ones changed. The remaining helpers read Self.Lines directly.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace lorvoRo
{
    public partial class TCustomSyntaxMemo : Borland.Vcl.TCustomControl, ixteLio.IecTextClient, ixteLio.IecSyntClient
    {
        #region Main code section

        /// <summary>
        /// Draws S at x position xp inside the current line's band, aligned vertically by
        /// FVertAlignment. When the brush is not clear, it paints the leftover background above and
        /// below the glyphs so the whole band is covered. Nothing is drawn when the element's
        /// rectangle lies outside the canvas clip region.
        /// </summary>
        private static void DrawElementText([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, [System.Runtime.InteropServices.In] ref LinePaintState state, [System.Runtime.InteropServices.In] string S, int xp)
        {
            Borland.Vcl.TRect elemRect;
            int textTop;
            // With a transparent background the clear brush keeps the text from painting a
            // background, and it also turns off the lower gap fill below.
            if (state.TransparentBack)
            {
                state.Canvas.Brush.Style = TBrushStyle.bsClear;
            }
            elemRect = Borland.Vcl.Units.Types.Rect(xp, state.YPos, xp + state.ElemSize.cx, nz(Self, ref state));
            // RectVisible lets the method skip clipped elements without any text output or fills.
            if (Borland.Vcl.Units.Windows.RectVisible(state.Canvas.Handle, ref elemRect) != (Borland.Delphi.LongBool)0)
            {
                // Example: with LnHeight 20 and ElemSize.cy 14, vaTop gives textTop = YPos,
                // vaBottom gives YPos + 6, and the centred default gives YPos + 3.
                switch (Self.FVertAlignment)
                {
                    case ixteLio.TVertAlignment.vaTop:
                        {
                            textTop = state.YPos;
                            break;
                        }
                    case ixteLio.TVertAlignment.vaBottom:
                        {
                            textTop = state.YPos + state.LnHeight - state.ElemSize.cy;
                            break;
                        }
                    default:
                        {
                            textTop = state.YPos + (state.LnHeight - state.ElemSize.cy) / 2;
                            break;
                        }
                }
                evriLin.Units.evriLin.ecTextOut(state.Canvas, xp, textTop, S);
                // Fills the strip from the bottom of the glyphs down to elemRect.Bottom. This only
                // happens when the brush paints and that strip has height.
                if (state.Canvas.Brush.Style != TBrushStyle.bsClear && textTop + state.ElemSize.cy < elemRect.Bottom)
                {
                    elemRect.Top = textTop + state.ElemSize.cy;
                    state.Canvas.FillRect(elemRect);
                }
                // The gap above the text is filled afterwards. Both Top and Bottom are reset here
                // because the previous fill may already have moved elemRect.Top.
                if (textTop > state.YPos)
                {
                    elemRect.Top = state.YPos;
                    elemRect.Bottom = textTop;
                    state.Canvas.FillRect(elemRect);
                }
            }
        }

        /// <summary>
        /// Paints the current element (state.Index, state.ElemLen) at state.XPos. It expands tab
        /// positions from TabPosList into runs of spaces and may paint a leading space separately.
        /// It can also paint a 3-pixel background strip after the element. state.ElemSize.cx is
        /// narrowed during drawing and restored at the end, so callers see the element's full
        /// width.
        /// </summary>
        private static void PaintTextElement([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, [System.Runtime.InteropServices.In] ref LinePaintState state)
        {
            int index, leadWidth;
            string text;
            TTabPos tabPos;
            text = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(state.LineStr, state.Index + 1, state.ElemLen);
            // Walks TabPosList backwards and stops at the first entry whose Pos lies before the
            // element's first column. Entries are therefore expected in ascending Pos order. Only
            // entries with Pos between Index + 1 and Index + ElemLen affect this element.
            for (index = state.TabPosList.Count - 1; index >= 0; index--)
            {
                tabPos = state.TabPosList.get_Items(index) as TTabPos;
                if (tabPos.Pos < state.Index + 1)
                {
                    break;
                }
                if (tabPos.Pos <= state.Index + state.ElemLen)
                {
                    Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref text, tabPos.Pos - state.Index, 1);
                    // The tab's spot in text, at offset tabPos.Pos - state.Index, receives
                    // tabPos.Count spaces built by StringOfChar.
                    Borland.Delphi.Units.System.__n82cadd7a30a501b551c24b94(Borland.Delphi.Units.System.StringOfChar(' ', tabPos.Count), ref text, tabPos.Pos - state.Index);
                }
            }
            leadWidth = 0;
            // A leading space is split off only when sv_bg_color holds a colour, set by an earlier
            // element, and that colour equals the current brush colour. This lets the space's
            // background be handled through oa over a one-space-wide rectangle.
            if ((text != null ? text.Length : 0) > 0 && text[0] == ' ' && state.sv_bg_color != Borland.Vcl.TColor.clNone && state.sv_bg_color == state.Canvas.Brush.Color)
            {
                leadWidth = state.Canvas.TextWidth(" ");
                oa(ref state, Borland.Vcl.Units.Types.Rect(state.XPos, state.YPos, state.XPos + leadWidth, nz(Self, ref state)));
                // The remaining text is drawn leadWidth pixels further right, so the measured
                // width shrinks by the same amount. It is added back on the last line of the
                // method.
                state.ElemSize.cx = state.ElemSize.cx - leadWidth;
                Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref text, 1, 1);
            }
            if ((text != null ? text.Length : 0) > 0)
            {
                // Only on screen, when the element ends in a non-space character: if the element
                // reaches the selection column or the next character in LineStr is a space, the
                // brush colour is saved in sv_bg_color. A 3-pixel strip right after the element is
                // then filled with it.
                if (text[text.Length - 1] != ' ' && !state.IsPrint)
                {
                    if (state.Index + state.ElemLen >= state.SelLeft - 1 || state.LineStr[state.Index + state.ElemLen] == ' ')
                    {
                        state.sv_bg_color = state.Canvas.Brush.Color;
                        state.Canvas.FillRect(Borland.Vcl.Units.Types.Rect(state.XPos + state.ElemSize.cx + leadWidth, state.YPos, state.XPos + state.ElemSize.cx + leadWidth + 3, nz(Self, ref state)));
                    }
                }
                DrawElementText(Self, ref state, text, state.XPos + leadWidth);
            }
            state.ElemSize.cx = state.ElemSize.cx + leadWidth;
        }

        /// <summary>
        /// Draws the top, bottom, left and right borders of every style entry in StlList around
        /// rectangle Rt. SPos and EPos are the start and end positions of the text in Rt. A style
        /// with MultiLineBorder is treated as multi-line only when the points from od for its start
        /// and end fall on different rows. In that case the top and bottom edges are limited to the
        /// rows at and next to the entry's ends.
        /// </summary>
        private static void PaintStyleBorders([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, [System.Runtime.InteropServices.In] ref LinePaintState state, int SPos, int EPos, Borland.Vcl.TRect Rt)
        {
            ixteLio.TStyleEntry entry;
            bool multiLine;
            Borland.Vcl.TPoint edge;
            Borland.Vcl.TPoint startPoint = default(Borland.Vcl.TPoint), endPoint = default(Borland.Vcl.TPoint);
            int lineEnd, width;
            bool drawLine;
            for (int i = 0; i < state.StlList.Count; i++)
            {
                entry = state.StlList.get_Items(i) as ixteLio.TStyleEntry;
                if (entry.Style != null)
                {
                    multiLine = entry.Style.MultiLineBorder;
                    if (multiLine)
                    {
                        startPoint = od(Self, ref state, entry.StartPos);
                        endPoint = od(Self, ref state, entry.EndPos);
                        // Example: if od places StartPos on row 3 and EndPos on row 3, multiLine
                        // becomes false and the entry is bordered like a single-line one.
                        multiLine = startPoint.Y < endPoint.Y;
                    }
                    if (entry.Style.BorderTypeTop != ixteLio.TBorderType.btNone)
                    {
                        lineEnd = Rt.Right;
                        drawLine = true;
                        if (multiLine)
                        {
                            // For a multi-line entry, no top border is drawn on rows more than one
                            // below its start row. On the row right after the start row, the oe
                            // edge decides whether and how far the line is drawn.
                            if (startPoint.Y < state.Line - 1)
                            {
                                drawLine = false;
                            }
                            else if (startPoint.Y == state.Line - 1)
                            {
                                edge = oe(Self, ref state, entry.StartPos);
                                if (Rt.Top > edge.Y)
                                {
                                    width = Self.SingleLineHeight(startPoint.Y) + Self.FLineSpacing;
                                    // The top edge is dropped when Rt starts at or right of
                                    // edge.X, or lies more than one line height plus FLineSpacing
                                    // below edge.Y. Otherwise it is cut short at edge.X.
                                    if (Rt.Left >= edge.X || Rt.Top - edge.Y > width)
                                    {
                                        drawLine = false;
                                    }
                                    if (Rt.Right > edge.X)
                                    {
                                        lineEnd = edge.X;
                                    }
                                }
                            }
                        }
                        if (drawLine)
                        {
                            state.Canvas.Pen.Color = entry.Style.BorderColorTop;
                            // Top and left lines are inset by half the border width rounded down;
                            // bottom and right lines round up. Example: for a width of 3, the top
                            // line sits at Rt.Top + 1 and the bottom line at Rt.Bottom - 2.
                            width = ixteLio.Units.ixteLio.GetBorderLineWidth(entry.Style.BorderTypeTop) / 2;
                            ixteLio.Units.ixteLio.DrawBorder(state.Canvas, entry.Style.BorderTypeTop, Borland.Vcl.Units.Types.Point(Rt.Left, Rt.Top + width), Borland.Vcl.Units.Types.Point(lineEnd, Rt.Top + width));
                        }
                    }
                    if (entry.Style.BorderTypeBottom != ixteLio.TBorderType.btNone)
                    {
                        lineEnd = Rt.Left;
                        drawLine = true;
                        if (multiLine)
                        {
                            // Mirrors the top-border rule. Bottom borders are skipped on rows more
                            // than one above the end row. On the row just before the end row,
                            // edge.X and FLineSpacing decide whether to draw, and the line starts
                            // at edge.X instead of Rt.Left.
                            if (endPoint.Y > state.Line + 1)
                            {
                                drawLine = false;
                            }
                            else if (endPoint.Y == state.Line + 1)
                            {
                                edge = oe(Self, ref state, entry.EndPos);
                                if (Rt.Top < edge.Y)
                                {
                                    if (Rt.Right <= edge.X || edge.Y - Rt.Bottom - 1 >= Self.FLineSpacing)
                                    {
                                        drawLine = false;
                                    }
                                    if (Rt.Left < edge.X)
                                    {
                                        lineEnd = edge.X;
                                    }
                                }
                            }
                        }
                        if (drawLine)
                        {
                            state.Canvas.Pen.Color = entry.Style.BorderColorBottom;
                            width = (ixteLio.Units.ixteLio.GetBorderLineWidth(entry.Style.BorderTypeBottom) + 1) / 2;
                            ixteLio.Units.ixteLio.DrawBorder(state.Canvas, entry.Style.BorderTypeBottom, Borland.Vcl.Units.Types.Point(lineEnd, Rt.Bottom - width), Borland.Vcl.Units.Types.Point(Rt.Right, Rt.Bottom - width));
                        }
                    }
                    // Because && binds tighter than ||, a left line is drawn either when the style
                    // has a left border and the entry starts at SPos, or when a multi-line entry's
                    // rectangle starts at the line's left edge state.R.Left.
                    if (entry.Style.BorderTypeLeft != ixteLio.TBorderType.btNone && entry.StartPos == SPos || multiLine && Rt.Left == state.R.Left)
                    {
                        state.Canvas.Pen.Color = entry.Style.BorderColorLeft;
                        width = ixteLio.Units.ixteLio.GetBorderLineWidth(entry.Style.BorderTypeLeft) / 2;
                        ixteLio.Units.ixteLio.DrawBorder(state.Canvas, entry.Style.BorderTypeLeft, Borland.Vcl.Units.Types.Point(Rt.Left + width, Rt.Top), Borland.Vcl.Units.Types.Point(Rt.Left + width, Rt.Bottom));
                    }
                    // Same precedence as the left edge. The right line is drawn when the entry
                    // ends at EPos with a right border set, or when a multi-line entry's rectangle
                    // reaches state.R.Right.
                    if (entry.Style.BorderTypeRight != ixteLio.TBorderType.btNone && entry.EndPos == EPos || multiLine && Rt.Right == state.R.Right)
                    {
                        state.Canvas.Pen.Color = entry.Style.BorderColorRight;
                        width = (ixteLio.Units.ixteLio.GetBorderLineWidth(entry.Style.BorderTypeRight) + 1) / 2;
                        ixteLio.Units.ixteLio.DrawBorder(state.Canvas, entry.Style.BorderTypeRight, Borland.Vcl.Units.Types.Point(Rt.Right - width, Rt.Top), Borland.Vcl.Units.Types.Point(Rt.Right - width, Rt.Bottom));
                    }
                }
            }
        }

        /// <summary>
        /// Gathers the two highlight colour sets for state.Line. PrimaryHighlight comes from the
        /// syntax object and then user ranges, each able to overwrite what the previous one set.
        /// SecondaryHighlight comes from the gutter line infos and then the OnLineHighLight event.
        /// When printing, nothing is gathered unless mpLineHighlight is set in FPrintOptions.
        /// </summary>
        private static void ApplyLineHighlight([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, [System.Runtime.InteropServices.In] ref LinePaintState state)
        {
            TGutterObject info;
            if (state.IsPrint == false || (Self.FPrintOptions & TSyntMemoPrintOptions.mpLineHighlight) != 0)
            {
                if (Self.SyntObj != null)
                {
                    Self.SyntObj.GetLineHighlight(state.Line, ref state.PrimaryHighlight.InvSel, ref state.PrimaryHighlight.bg, ref state.PrimaryHighlight.fr, state.ShowDyn);
                }
                Self.FUserRanges.GetLineHighlight(state.Line, ref state.PrimaryHighlight.InvSel, ref state.PrimaryHighlight.bg, ref state.PrimaryHighlight.fr);
                // Every FLineInfos entry with a colour overwrites the secondary values it sets, so
                // the last such entry in the list wins. Its SelInvertColors is taken even when
                // only one of the two colours is set.
                for (int i = 0; i < Self.FLineInfos.Count; i++)
                {
                    info = Self.FLineInfos.get_Items(i) as TGutterObject;
                    if (info.BgColor != Borland.Vcl.TColor.clNone || info.ForeColor != Borland.Vcl.TColor.clNone)
                    {
                        if (info.BgColor != Borland.Vcl.TColor.clNone)
                        {
                            state.SecondaryHighlight.bg = info.BgColor;
                        }
                        if (info.ForeColor != Borland.Vcl.TColor.clNone)
                        {
                            state.SecondaryHighlight.fr = info.ForeColor;
                        }
                        state.SecondaryHighlight.InvSel = info.SelInvertColors;
                    }
                }
                // The event handler runs last, so it sees and may change the values collected
                // above.
                if (Self.FOnLineHighLight != null)
                {
                    Self.FOnLineHighLight(Self, state.Line, ref state.SecondaryHighlight.InvSel, ref state.SecondaryHighlight.bg, ref state.SecondaryHighlight.fr);
                }
            }
        }

        /// <summary>
        /// Draws each marker in state.FCurMarkers that falls on the current element, or after the
        /// text when painting the line end. A marker's column is Position - CurPos when
        /// soFloatMarkers is set, otherwise its CaretPos.X. The x coordinate is measured from
        /// state.XPos, and the marker is drawn at the bottom of the line band (YPos + LnHeight).
        /// </summary>
        private static void DrawMarkers([System.Runtime.InteropServices.In] ref LinePaintState state, [System.Runtime.InteropServices.In] TCustomSyntaxMemo Self)
        {
            TMarker marker;
            int markerX;
            bool floatMarkers = (Self.FOptions & TSyntaxMemoOptions.soFloatMarkers) != 0;
            for (int i = 0; i < state.FCurMarkers.Count; i++)
            {
                marker = state.FCurMarkers.get_Items(i) as TMarker;
                if (floatMarkers)
                {
                    markerX = marker.Position - state.CurPos;
                }
                else
                {
                    markerX = marker.CaretPos.X;
                }
                if (markerX >= state.Index)
                {
                    // Markers at or after the element start are drawn only if they fall before
                    // Index + ElemLen, or when this call paints the line end, which takes every
                    // remaining marker.
                    if (state.LineEnd || markerX < state.Index + state.ElemLen)
                    {
                        if (markerX == state.Index)
                        {
                            markerX = state.XPos;
                        }
                        else if (state.LineEnd)
                        {
                            string lineStr = state.LineStr;
                            // Past the end of the text, each extra column adds one default
                            // character width, and the offset never goes below zero. Example: a
                            // DefTextExt width of 8, marker column 12 and a 10-character line give
                            // XPos + 16.
                            markerX = state.XPos + Borland.Vcl.Units.Math.Max(Self.DefTextExt().cx * (markerX - (lineStr != null ? lineStr.Length : 0)), 0);
                        }
                        else
                        {
                            // Inside the element, the offset is the rendered width of the
                            // characters from the element start up to the marker. The nw result
                            // times the width of a space is added to that.
                            markerX = state.XPos
                                + evriLin.Units.evriLin.ecTextExtent(state.Canvas, Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(state.LineStr, state.Index + 1, markerX - state.Index), 1, -1).cx
                                + nw(ref state, state.Index + 1, markerX - state.Index) * state.Canvas.TextWidth(" ");
                        }
                        Self.DrawMarker(state.Canvas, markerX, state.YPos + state.LnHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Draws one piece of a block staple for the current line at the staple's x minus
        /// FStapleOffset, relative to state.R.Left. It draws only when that x is non-negative and
        /// not right of FirstCharPos (when FirstCharPos is positive). It also requires the painting
        /// row to be the top of the line rectangle. The piece is skipped on the staple's start line
        /// when that line is collapsed.
        /// </summary>
        private static void DrawStapleSegment([System.Runtime.InteropServices.In] ref LinePaintState state, [System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, ixteLio.TBlockStaple Staple, int sLine, int eLine)
        {
            int stapleX = Staple.XPos - Self.FStapleOffset + state.R.Left;
            if (stapleX >= 0 && (state.FirstCharPos <= 0 || stapleX <= state.FirstCharPos))
            {
                if (state.YPos == state.R.Top)
                {
                    if (state.Line != sLine || Self.FCollapsed.GetCollapsed(state.Line) == null)
                    {
                        state.Canvas.Pen = Self.FStaplePen;
                        // The two flags tell DrawStaple whether this line is the staple's first or
                        // last. FStapleLevel comes from how many staples PaintStaples has already
                        // consumed.
                        Self.DrawStaple(state.Canvas, stapleX, state.YPos, nz(Self, ref state), state.Line == sLine, state.Line == eLine, state.FStapleLevel);
                    }
                }
            }
        }

        /// <summary>
        /// Consumes the staples in state.FCurStaples whose x falls inside the current element, or
        /// all that remain when painting the line end. Each one spanning more than one line and
        /// covering state.Line is drawn. Each consumed staple is removed from the list and raises
        /// FStapleLevel by one, whether it was drawn or not.
        /// </summary>
        private static void PaintStaples([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, [System.Runtime.InteropServices.In] ref LinePaintState state)
        {
            int startLine = 0, endLine = 0;
            ixteLio.TBlockStaple staple;
            // The loop runs from the end so that Delete(i) never shifts entries not yet visited.
            for (int i = state.FCurStaples.Count - 1; i >= 0; i--)
            {
                staple = state.FCurStaples.get_Items(i) as ixteLio.TBlockStaple;
                // An XPos of -1 marks a staple whose position has not been computed; UpdateStaple
                // is called before XPos is compared.
                if (staple.XPos == -1)
                {
                    Self.UpdateStaple(staple);
                }
                if (staple.XPos + state.R.Left >= state.XPos)
                {
                    if (state.LineEnd || staple.XPos + state.R.Left < state.XPos + state.ElemSize.cx)
                    {
                        Self.SyntObj.GetStapleLines(staple, ref startLine, ref endLine);
                        if (startLine < endLine && state.Line >= startLine && state.Line <= endLine)
                        {
                            DrawStapleSegment(ref state, Self, staple, startLine, endLine);
                        }
                        state.FCurStaples.Delete(i);
                        state.FStapleLevel = state.FStapleLevel + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Overlays glyphs for spaces, tabs or the line break using FNonPrinted's font or colour on
        /// a transparent brush. The x position advances exactly as the text layout does. The canvas
        /// ends with a solid brush and the control's Font, so later drawing does not inherit the
        /// overlay settings.
        /// </summary>
        private static void PaintNonPrintedChars([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, [System.Runtime.InteropServices.In] ref LinePaintState state)
        {
            int charX;
            char ch;
            state.Canvas.Brush.Style = TBrushStyle.bsClear;
            if (Self.FNonPrinted.UseFont)
            {
                state.Canvas.Font = Self.FNonPrinted.Font;
            }
            else
            {
                state.Canvas.Font.Color = Self.FNonPrinted.Color;
            }
            if (state.LineEnd)
            {
                state.Canvas.TextOut(state.XPos, state.YPos, Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(Self.FNonPrinted.LineBreakChar));
            }
            else
            {
                charX = state.XPos;
                for (int i = 1; i <= state.ElemLen; i++)
                {
                    ch = state.LineStr[state.Index + i - 1];
                    if (ch == '\t')
                    {
                        state.Canvas.TextOut(charX, state.YPos, Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(Self.FNonPrinted.TabChar));
                        // A tab advances by the width of a space times nw(...) + 1, the same rule
                        // FindWordBreak uses, so the glyphs line up with the expanded tabs.
                        charX += state.Canvas.TextWidth(" ") * (nw(ref state, state.Index + i, 1) + 1);
                    }
                    else
                    {
                        if (ch == ' ')
                        {
                            state.Canvas.TextOut(charX, state.YPos, Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(Self.FNonPrinted.SpaceChar));
                        }
                        // Every non-tab character advances by its own measured extent, including
                        // characters that get no glyph.
                        charX += evriLin.Units.evriLin.ecTextExtent(state.Canvas, Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(ch), 1, -1).cx;
                    }
                }
            }
            state.Canvas.Brush.Style = TBrushStyle.bsSolid;
            state.Canvas.Font = Self.Font;
        }

        /// <summary>
        /// Switches the canvas to the selection style: the syntax owner's MarkedBlock if there is
        /// one, otherwise the default SelectioMark. It records the selection's span in StlList so
        /// borders can be drawn around it. Both highlight sets are applied again after the
        /// selection style, in primary-then-secondary order.
        /// </summary>
        private static void ApplySelectionStyle([System.Runtime.InteropServices.In] ref LinePaintState state, [System.Runtime.InteropServices.In] TCustomSyntaxMemo Self)
        {
            ixteLio.TSyntaxFormat selStyle;
            if (Self.SyntObj != null && Self.SyntObj.Owner.MarkedBlock != null)
            {
                selStyle = Self.SyntObj.Owner.MarkedBlock;
            }
            else
            {
                selStyle = Self.FDefaultStyles.SelectioMark;
            }
            Self.ApplyStyle(state.Canvas, selStyle);
            // A block selection on this line is recorded by its columns sLeft..sRight shifted by
            // BasePos. Otherwise the span is FSelStart up to FSelStart + FSelLength.
            if (state.BlockLine)
            {
                state.StlList.Add(new ixteLio.TStyleEntry(selStyle, state.sLeft + state.BasePos, state.sRight + state.BasePos, false));
            }
            else
            {
                state.StlList.Add(new ixteLio.TStyleEntry(selStyle, Self.FSelStart, Self.FSelStart + Self.FSelLength, false));
            }
            state.PrimaryHighlight.Apply(state.Canvas, true);
            state.SecondaryHighlight.Apply(state.Canvas, true);
        }

        /// <summary>
        /// Deletes every StlList entry whose StartPos equals state.CurPos, iterating backwards so
        /// deletions don't skip entries.
        /// </summary>
        private static void RemoveStyleEntriesAtCaret([System.Runtime.InteropServices.In] ref LinePaintState state)
        {
            for (int i = state.StlList.Count - 1; i >= 0; i--)
            {
                if ((state.StlList.get_Items(i) as ixteLio.TStyleEntry).StartPos == state.CurPos)
                {
                    state.StlList.Delete(i);
                }
            }
        }

        /// <summary>
        /// Rebuilds StlList for state.CurPos and sets the canvas to the combined style, returning
        /// GetStyleList's result. The flag set passed to GetStyleList depends on printing,
        /// mpBlockHighlight and ShowDyn. On the caret line, when not printing, a current-line entry
        /// is added to StlList after styling so later border drawing sees it.
        /// </summary>
        private static int PaintLineStyles([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, [System.Runtime.InteropServices.In] ref LinePaintState state, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool RemoveNew)
        {
            // The list is cleared first because GetStyleList adds to it and entries from the
            // previous position must not remain.
            state.StlList.Clear();
            bool isCaretLine;
            int result;
            ixteLio.TSyntaxFormat lineStyle;
            int styleFlags;
            if (state.IsPrint)
            {
                if ((Self.FPrintOptions & TSyntMemoPrintOptions.mpBlockHighlight) == 0)
                {
                    styleFlags = 52;
                }
                else
                {
                    styleFlags = 55;
                }
            }
            else
            {
                if (state.ShowDyn)
                {
                    styleFlags = 255;
                }
                else
                {
                    styleFlags = 247;
                }
            }
            result = Self.GetStyleList(state.CurPos, state.StlList, styleFlags);
            if (RemoveNew)
            {
                RemoveStyleEntriesAtCaret(ref state);
            }
            // Layering order: default style, primary highlight (only when ProcType is 1), styles
            // with false, secondary highlight (again only for ProcType 1), the current-line style,
            // and styles with true. Later steps are applied on top of earlier ones.
            Self.ApplyDefStyle(state.Canvas);
            if (state.ProcType == 1)
            {
                state.PrimaryHighlight.Apply(state.Canvas, false);
            }
            Self.ApplyStyles(state.Canvas, state.StlList, false);
            if (state.ProcType == 1)
            {
                state.SecondaryHighlight.Apply(state.Canvas, false);
            }
            isCaretLine = !state.IsPrint && state.Line == Self.FCaretPos.Y;
            lineStyle = null;
            if (isCaretLine)
            {
                if (Self.SyntObj != null && Self.SyntObj.Owner.CurrentLine != null)
                {
                    lineStyle = Self.SyntObj.Owner.CurrentLine;
                }
                else
                {
                    lineStyle = Self.FDefaultStyles.CurrentLine;
                }
            }
            if (isCaretLine)
            {
                Self.ApplyStyle(state.Canvas, lineStyle);
            }
            Self.ApplyStyles(state.Canvas, state.StlList, true);
            if (isCaretLine)
            {
                // The entry covers BasePos to BasePos plus the line length plus 2.
                state.StlList.Add(new ixteLio.TStyleEntry(lineStyle, state.BasePos, state.BasePos + (state.LineStr != null ? state.LineStr.Length : 0) + 2, false));
            }
            return result;
        }

        /// <summary>
        /// Finds where the current element should wrap. It adds up character widths from state.XPos
        /// and returns the best break position once a non-space character reaches
        /// state.WordBreakPos, or -1 if the element fits. A break is allowed after spaces, before a
        /// word that follows a non-word character, and around non-word characters.
        /// </summary>
        private static int FindWordBreak([System.Runtime.InteropServices.In] ref LinePaintState state)
        {
            int width, breakPos;
            char ch;
            // atStart is true when the element begins at the left edge. While it stays true, every
            // character position is a break candidate, so a word too long for the line is split
            // instead of never breaking.
            bool atStart = state.XPos == state.R.Left;
            width = state.XPos;
            breakPos = state.Index;
            for (int i = 1; i <= state.ElemLen; i++)
            {
                ch = state.LineStr[state.Index + i - 1];
                if (ch == '\t')
                {
                    width += state.Canvas.TextWidth(" ") * (nw(ref state, state.Index + i, 1) + 1);
                }
                else
                {
                    width += evriLin.Units.evriLin.ecTextExtent(state.Canvas, Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(ch), 1, -1).cx;
                }
                if (!evriLin.Units.evriLin.IsSpaceChar(ch))
                {
                    // Example: for "ab cd" reaching WordBreakPos at 'd', the space sets breakPos
                    // to Index + 3. 'c' offers the same position, and 'd' offers none. Index + 3
                    // is returned, which wraps before "cd".
                    if (i > 1 && !evriLin.Units.evriLin.IsWordChar(state.LineStr[state.Index + i - 2]) || !evriLin.Units.evriLin.IsWordChar(ch) || atStart)
                    {
                        if (breakPos < state.Index + i - 1)
                        {
                            breakPos = state.Index + i - 1;
                        }
                    }
                    if (!evriLin.Units.evriLin.IsWordChar(ch))
                    {
                        atStart = false;
                    }
                    if (width >= state.WordBreakPos)
                    {
                        return breakPos;
                    }
                }
                else
                {
                    // A space ends atStart and moves the break point to just after itself.
                    atStart = false;
                    breakPos = state.Index + i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Draws the line number for state.Line in the gutter band FLineNumbers.Band, positioned by
        /// horizontal and vertical alignment and Margin. If the gutter already drew images
        /// (WasImages), the number is drawn only when UnderColor is set, and in that colour.
        /// </summary>
        private static void PaintLineNumber([System.Runtime.InteropServices.In] ref LineDrawState state, [System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, bool WasImages)
        {
            if (Self.FLineNumbers.Visible)
            {
                state.Canvas.Font = Self.FLineNumbers.Font;
                if (WasImages)
                {
                    if (Self.FLineNumbers.UnderColor == Borland.Vcl.TColor.clNone)
                    {
                        return;
                    }
                    state.Canvas.Font.Color = Self.FLineNumbers.UnderColor;
                }
                state.Text = Self.FLineNumbers.GetNumberString(state.Line);
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(state.Text, "") != 0)
                {
                    state.TextSize = state.Canvas.TextExtent(state.Text);
                    // The returned point's X and Y are used as the band's left and right edges.
                    // Right alignment measures from Y, and centring averages the two.
                    state.DrawPoint = Self.FGutter.GetBandBound(Self.FLineNumbers.Band);
                    switch (Self.FLineNumbers.Alignment)
                    {
                    case TAlignment.taLeftJustify:
                        {
                            state.DrawPoint.X = state.DrawPoint.X + Self.FLineNumbers.Margin;
                            break;
                        }
                    case TAlignment.taRightJustify:
                        {
                            state.DrawPoint.X = state.DrawPoint.Y - Self.FLineNumbers.Margin - state.TextSize.cx;
                            break;
                        }
                    case TAlignment.taCenter:
                        {
                            // Example: a band from 0 to 40 and text 14 wide gives X = (40 + 0 -
                            // 14) / 2 = 13.
                            state.DrawPoint.X = (state.DrawPoint.Y + state.DrawPoint.X - state.TextSize.cx) / 2;
                            break;
                        }
                    }
                    // The vertical position is taken from the line's TopEdge and BottomEdge in
                    // state, replacing the band value held in DrawPoint.Y.
                    switch (Self.FLineNumbers.VertAlignment)
                    {
                    case ixteLio.TVertAlignment.vaTop:
                        {
                            state.DrawPoint.Y = state.TopEdge;
                            break;
                        }
                    case ixteLio.TVertAlignment.vaBottom:
                        {
                            state.DrawPoint.Y = state.BottomEdge - state.TextSize.cy;
                            break;
                        }
                    default:
                        {
                            state.DrawPoint.Y = (state.BottomEdge + state.TopEdge - state.TextSize.cy) / 2;
                            break;
                        }
                    }
                    state.Canvas.TextOut(state.DrawPoint.X, state.DrawPoint.Y, state.Text);
                }
            }
        }

        /// <summary>
        /// Draws the vertical right-margin line from y1 to y2 at x on the control's own canvas,
        /// only when FShowRightMargin is set.
        /// </summary>
        private static void DrawRightMargin([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, int x, int y1, int y2)
        {
            if (Self.FShowRightMargin)
            {
                Self.Canvas.Pen.Color = Self.FRightMarginColor;
                Self.Canvas.MoveTo(x, y1);
                Self.Canvas.LineTo(x, y2);
            }
        }

        /// <summary>
        /// Draws a horizontal line at Y from the left margin to the client width minus the right
        /// margin. The pen is reset to solid and 1 pixel wide first, so earlier pen settings do not
        /// carry over.
        /// </summary>
        private static void DrawMarginLine([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, int Y, Borland.Vcl.TColor Color)
        {
            Self.Canvas.Pen.Color = Color;
            Self.Canvas.Pen.Style = TPenStyle.psSolid;
            Self.Canvas.Pen.Width = 1;
            Self.Canvas.MoveTo(Self.FMargine.Left, Y);
            Self.Canvas.LineTo(Self.ClientWidth - Self.FMargine.Right, Y);
        }

        /// <summary>
        /// Draws al.lb in an info-coloured box in the bottom-right corner of the client area. It
        /// then removes that box from the clip region so later painting in the same pass leaves it
        /// intact.
        /// </summary>
        private static void DrawCornerLabel([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self)
        {
            Borland.Vcl.TRect labelRect;
            Self.Canvas.Font.Name = "Arial";
            Self.Canvas.Font.Size = 8;
            Self.Canvas.Font.Color = Borland.Vcl.TColor.clNavy;
            Self.Canvas.Font.Style = default(Borland.Vcl.TFontStyles);
            Self.Canvas.Brush.Color = Borland.Vcl.TColor.clInfoBk;
            Self.Canvas.Brush.Style = TBrushStyle.bsSolid;
            Borland.Vcl.Units.Windows.SetRectEmpty(out labelRect);
            // The rectangle starts empty. The offset that follows uses its Right and Bottom after
            // this first call, placing the label 2 pixels in from the client's right and bottom
            // edges.
            Borland.Vcl.Units.Windows.DrawText(Self.Canvas.Handle, al.lb, -1, ref labelRect, 1025u);
            Borland.Vcl.Units.Types.OffsetRect(ref labelRect, Self.ClientWidth - labelRect.Right - 2, Self.ClientHeight - labelRect.Bottom - 2);
            Borland.Vcl.Units.Windows.DrawText(Self.Canvas.Handle, al.lb, -1, ref labelRect, 1u);
            Borland.Vcl.Units.Windows.ExcludeClipRect(Self.Canvas.Handle, labelRect.Left, labelRect.Top, labelRect.Right, labelRect.Bottom);
        }

        /// <summary>
        /// SetCursor changes the visible cursor at once, and assigning Cursor stores the shape on
        /// the control as well.
        /// </summary>
        private static void SetCursorShape([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, Borland.Vcl.TCursor cur)
        {
            Borland.Vcl.Units.Windows.SetCursor(Borland.Vcl.Units.Forms.Screen.get_Cursors(((int)(cur))));
            (Self as Borland.Vcl.TControl).Cursor = cur;
        }

        /// <summary>
        /// True when text position Pos sits between a carriage return and a line feed.
        /// Self.Lines[k] is read as the character just before position k, so Lines[Pos] is the one
        /// before and Lines[Pos + 1] the one after. Pos must be greater than 0 and less than the
        /// text length.
        /// </summary>
        private static bool IsCrLfAt([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, int Pos)
        {
            return Pos < Self.Lines.TextLength() && Self.Lines[Pos + 1] == '\n' && Pos > 0 && Self.Lines[Pos] == '\r';
        }

        /// <summary>
        /// Shifts a text position past an edit point by range.Count, clamping it so it never lands
        /// before range.Pos. Positions at or before range.Pos are unchanged. Example: Pos 10 and
        /// Count -5 map 20 to 15 and 12 to 10.
        /// </summary>
        private static int AdjustPosition([System.Runtime.InteropServices.In] ref PosCount range, int aPos)
        {
            int result = aPos;
            if (result > range.Pos)
            {
                result = Borland.Vcl.Units.Math.Max(result + range.Count, range.Pos);
            }
            return result;
        }

        /// <summary>
        /// Counts the characters at the start of s whose code is 32 or less, covering spaces, tabs
        /// and control characters. A null or empty string gives 0.
        /// </summary>
        private static int CountLeadingWhitespace([System.Runtime.InteropServices.In] string s)
        {
            int count = 0;
            while (count < (s != null ? s.Length : 0) && (uint)(s[count]) <= 32u)
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// Moves a caret point back to the start of the word at or before it. Example: in "foo bar"
        /// from column 6 it returns column 4, where "bar" begins. With no word character before
        /// pt.X, it returns the end of the previous line, or (0, 0) on the first line. A row past
        /// the last line gives the end of the last line.
        /// </summary>
        private static Borland.Vcl.TPoint FindWordStart([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, Borland.Vcl.TPoint pt)
        {
            int pos;
            bool inWord;
            if (pt.Y >= Self.Lines.Count)
            {
                if (Self.Lines.Count == 0)
                {
                    return Borland.Vcl.Units.Types.Point(0, 0);
                }
                return Borland.Vcl.Units.Types.Point(Self.LineLength(Self.Lines.Count - 1), Self.Lines.Count - 1);
            }
            inWord = false;
            string line = Self.Lines.get_Strings(pt.Y);
            // pt.X is clamped to the line length, and line[pos - 1] is the character to the left
            // of column pos.
            for (pos = Borland.Vcl.Units.Math.Min(pt.X, (line != null ? line.Length : 0)); pos >= 1; pos--)
            {
                if (evriLin.Units.evriLin.IsWordChar(line[pos - 1]))
                {
                    inWord = true;
                }
                else if (inWord)
                {
                    return Borland.Vcl.Units.Types.Point(pos, pt.Y);
                }
            }
            if (inWord)
            {
                return Borland.Vcl.Units.Types.Point(0, pt.Y);
            }
            if (pt.Y > 0)
            {
                return Borland.Vcl.Units.Types.Point(Self.LineLength(pt.Y - 1), pt.Y - 1);
            }
            return Borland.Vcl.Units.Types.Point(0, 0);
        }

        /// <summary>
        /// Moves a caret point forward to the start of the next word after a run of non-word
        /// characters. If it reaches the line end, it returns the line length. Example: in "foo
        /// bar" from column 0 it returns column 4. A row past the last line gives the end of the
        /// last line.
        /// </summary>
        private static Borland.Vcl.TPoint FindWordEnd([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, Borland.Vcl.TPoint pt)
        {
            int pos, length;
            bool passedGap;
            if (pt.Y >= Self.Lines.Count)
            {
                if (Self.Lines.Count == 0)
                {
                    return Borland.Vcl.Units.Types.Point(0, 0);
                }
                return Borland.Vcl.Units.Types.Point(Self.LineLength(Self.Lines.Count - 1), Self.Lines.Count - 1);
            }
            // At or past the line end the scan continues from column 0 of the next line. passedGap
            // is already true there, so the first word character stops it. On the last line the
            // point is returned as is.
            passedGap = pt.X >= Self.LineLength(pt.Y);
            if (passedGap)
            {
                if (pt.Y >= Self.Lines.Count - 1)
                {
                    return pt;
                }
                pt = Borland.Vcl.Units.Types.Point(0, pt.Y + 1);
            }
            string line = Self.Lines.get_Strings(pt.Y);
            length = line != null ? line.Length : 0;
            for (pos = pt.X + 1; pos <= length; pos++)
            {
                if (!evriLin.Units.evriLin.IsWordChar(line[pos - 1]))
                {
                    passedGap = true;
                }
                else if (passedGap)
                {
                    break;
                }
            }
            // On break, pos is one past the target column. When the loop runs out, pos is length +
            // 1, so the line length is returned.
            return Borland.Vcl.Units.Types.Point(pos - 1, pt.Y);
        }

        /// <summary>
        /// Returns the visual column of the first character other than a space or tab, with tabs
        /// advancing to TabList.NextTab. A line that is empty or only spaces and tabs returns -1.
        /// Example: if NextTab(1) is 4, " \tx" returns 4.
        /// </summary>
        private static int MeasureIndent([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, [System.Runtime.InteropServices.In] string S)
        {
            int indent = 0;
            int length = S != null ? S.Length : 0;
            for (int i = 1; i <= length; i++)
            {
                if (S[i - 1] == '\t')
                {
                    indent = Self.TabList.NextTab(indent);
                }
                else
                {
                    if (S[i - 1] != ' ')
                    {
                        return indent;
                    }
                    indent++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Searches upward from StartLine and returns the indent of the first non-blank line whose
        /// indent is below LessThan. Blank lines are skipped because they measure -1. If no line
        /// qualifies, or there are no lines, it returns 0.
        /// </summary>
        private static int FindIndentLine([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, int StartLine, int LessThan)
        {
            int indent;
            if (Self.Lines.Count > 0)
            {
                for (int line = StartLine; line >= 0; line--)
                {
                    indent = MeasureIndent(Self, Self.Lines.get_Strings(line));
                    if (indent != -1 && indent < LessThan)
                    {
                        return indent;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds whitespace that reaches column Len. With soOptimalFill it uses tabs while the
        /// next tab stop is at or before Len, then spaces for the rest. Without it, the result is
        /// Len spaces. Example: with stops at 4, 8, 12, Len 10 gives two tabs and two spaces.
        /// </summary>
        private static string MakeFillerText([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, int Len)
        {
            int column, nextTab;
            string result;
            if ((Self.FOptions & TSyntaxMemoOptions.soOptimalFill) != 0)
            {
                result = "";
                column = 0;
                do
                {
                    nextTab = Self.TabList.NextTab(column);
                    if (nextTab <= Len)
                    {
                        result += "\t";
                    }
                    else
                    {
                        if (column < Len)
                        {
                            result += Borland.Delphi.Units.System.StringOfChar(' ', Len - column);
                        }
                        break;
                    }
                    column = nextTab;
                } while (true);
            }
            else
            {
                result = Borland.Delphi.Units.System.StringOfChar(' ', Len);
            }
            return result;
        }

        /// <summary>
        /// Classifies a character for word-wise movement: 1 for word characters, 0 for codes 32 or
        /// below, and 2 for everything else.
        /// </summary>
        private static byte GetCharClass(char C)
        {
            byte charClass;
            if (evriLin.Units.evriLin.IsWordChar(C))
            {
                charClass = 1;
            }
            else if ((uint)(C) <= 32u)
            {
                charClass = 0;
            }
            else
            {
                charClass = 2;
            }
            return charClass;
        }

        /// <summary>
        /// Counts characters forward from text position Pos, where Lines[Pos + 1] is the character
        /// after Pos. Starting with class 3 means the first character is always taken. The run ends
        /// when the class rises or punctuation is followed by a word character. Example: in "foo
        /// bar" from 0 it counts 5, the word plus the two spaces.
        /// </summary>
        private static int CountCharsForward([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, int Pos)
        {
            byte charClass, prevClass;
            int count = 0;
            prevClass = 3;
            while (Pos < Self.Lines.TextLength())
            {
                charClass = GetCharClass(Self.Lines[Pos + 1]);
                if (((uint)(charClass) > (uint)(prevClass)) || (prevClass == 2 && charClass == 1))
                {
                    break;
                }
                count++;
                Pos++;
                prevClass = charClass;
            }
            return count;
        }

        /// <summary>
        /// Backward version of CountCharsForward: Lines[Pos] is the character before Pos, and the
        /// same class rule stops the run. Example: in "ab foo" from 6 it counts "foo" and the space
        /// before it, giving 4. It returns 0 when Pos is 0.
        /// </summary>
        private static int CountCharsBackward([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, int Pos)
        {
            byte charClass, prevClass;
            int count = 0;
            prevClass = 3;
            if (Pos > 0)
            {
                do
                {
                    charClass = GetCharClass(Self.Lines[Pos]);
                    if (((uint)(charClass) > (uint)(prevClass)) || (prevClass == 2 && charClass == 1))
                    {
                        break;
                    }
                    count++;
                    Pos--;
                    prevClass = charClass;
                } while (Pos > 0);
            }
            return count;
        }

        #endregion
    }
}
