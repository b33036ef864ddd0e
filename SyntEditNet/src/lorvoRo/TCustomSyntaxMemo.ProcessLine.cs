/*
 * Lays out, paints and hit-tests one text line of the syntax memo, using a single routine that
 * walks the line element by element, where an element is a run of characters sharing one style.
 * The ProcType argument picks the pass. Type 1 paints, 2 measures word-wrap breaks and sub-line
 * heights into the TLineInfo, 3 maps a point to a character offset, 4 maps an offset to a pixel
 * position, 5 hit-tests the collapsed-range mark, and 6 hit-tests in-text images. All per-line
 * values live in a PaintState passed by ref to the helper methods, and FreeLineResources releases
 * its lists in a finally block.
 */
using System;
using Borland.Vcl;
using Borland.Vcl.ImgList;
using Borland.Vcl.Contnrs;
using Borland.Delphi;
using Borland.Vcl.StdCtrls;
using Borland.Delphi.System;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Controls;
using Borland.Vcl.Types;
using Borland.Vcl.Graphics;
using evriLin;
using ixteLio;



namespace lorvoRo {
  public partial class TCustomSyntaxMemo : Borland.Vcl.Controls.TCustomControl, IecTextClient, IecSyntClient
    {

        /// <summary>
        /// Param's meaning depends on ProcType. It is the starting sub-line in X and a stop
        /// sub-line in Y for painting, the offset in X for position lookup, or a point for hit
        /// tests. The result is (0,0) when Line is past the end of Lines, except type 6, which gets
        /// X = -1.
        /// </summary>
        public TPoint ProcessLine(TCanvas Canvas, TLineInfo LineInfo, Int32 Line, Int32 ProcType, TRect R, TPoint Param) {
            PaintState state = new PaintState();
            Int32 collapsePos = 0;
            TPoint result = new TPoint();
            state.Bounds = R;
            state.ProcType = ProcType;
            state.Line = Line;
            state.LineInfo = LineInfo;
            state.Canvas = Canvas;
            // Type 6 returns X = -1 when no image is hit, because every hit overwrites X with the
            // image index.
            if( state.ProcType == 6 ) result.X = -1;
            if( state.Line < Lines.Count ) {
                TRect clipRect = state.Canvas.ClipRect;
                // Any canvas other than the control's own is treated as a printer or export
                // target.
                state.IsPrint = state.Canvas != this.Canvas;
                Boolean Selected = !state.IsPrint && state.ProcType != 2;
                state.ShowDyn = ( this.Focused() || (FOptions & TSyntaxMemoOptions.soHideDynamic) == 0 ) && SyntObj != null && Selected;
                Selected = ( this.Focused() || (FOptions & TSyntaxMemoOptions.soHideSelection) == 0 ) && Selected;
                // Column selection applies only to rows inside the block and only when the block
                // has a nonzero width.
                state.BlockLine = Selected && SelectMode == TSyntSelectionMode.msColumn && state.Line >= FBlock.Top && state.Line <= FBlock.Bottom && FBlock.Right > FBlock.Left;
                state.TransparentBack = state.IsPrint && (FPrintOptions & TSyntMemoPrintOptions.mpBackColor) == 0;
                // When printing, wrapping follows the print options, not the editor's FWordWrap
                // setting.
                Boolean WWrap = state.IsPrint ? (FPrintOptions & TSyntMemoPrintOptions.mpWordWrap) != 0 : FWordWrap;
                state.WordBreakPos = 0;
                if( WWrap ) {
                    if( state.IsPrint ) state.WordBreakPos = state.Bounds.Right;
                    else if( (FOptions & TSyntaxMemoOptions.soBreakOnRightMargin) != 0 ) state.WordBreakPos = FRightMargin * DefTextExt( ).cx + state.Bounds.Left + 1;
                    else state.WordBreakPos = ClientWidth - FMargine.Left - FMargine.Right + state.Bounds.Left;
                }
                state.LineStr = Lines.get_Strings( state.Line );
                // SelectionLength is the count of characters this routine processes. It starts as
                // the full line length and may be cut back at a collapse point below.
                state.SelectionLength = state.LineStr == null ? 0 : state.LineStr.Length;
                // Case conversion changes only the string that is measured and drawn. The
                // processed length was already taken from the stored text.
                switch( CharCase ) {
                    case TEditCharCase.ecUpperCase :
                        state.LineStr = Borland.Vcl.SysUtils.Unit.UpperCase( state.LineStr );
                        break;
                    case TEditCharCase.ecLowerCase :
                        state.LineStr = Borland.Vcl.SysUtils.Unit.LowerCase( state.LineStr );
                        break;
                }
                state.LineY = state.Bounds.Top;
                state.CharX = state.Bounds.Left;
                state.sv_bg_color = NoColor;
                // Positions in the line are BasePos plus an offset, so BasePos is one less than
                // the value LineIndex returns. Selection, markers and images are all compared in
                // this scale.
                state.CurPos = Lines.LineIndex( state.Line ) - 1;
                state.BasePos = state.CurPos;
                state.FStapleLevel = 0;
                state.LineOffset = 0;
                state.LineNum = 0;
                state.LineEnd = false;
                if( state.BlockLine ) {
                    // Logical block columns are converted to string positions through
                    // LogToLinesPos, so tabs in the line shift sLeft and sRight.
                    state.sLeft = LogToLinesPos( Borland.Vcl.Types.Unit.Point( FBlock.Left, state.Line ) ).X;
                    state.sRight = LogToLinesPos( Borland.Vcl.Types.Unit.Point( FBlock.Right, state.Line ) ).X;
                } else if( Selected && FSelStart + FSelLength > state.BasePos && FSelStart <= state.BasePos + state.SelectionLength ) {
                    // Stream selection is converted to line-relative offsets. Example: BasePos
                    // 100, FSelStart 103 and FSelLength 5 give sLeft 3 and sRight 8. A selection
                    // running past the line end leaves sRight above the line length, and the tail
                    // code relies on that.
                    state.sLeft = FSelStart > state.BasePos ? FSelStart - state.BasePos : 0;
                    state.sRight = FSelStart + FSelLength - state.BasePos;
                } else {
                    Selected = false;
                    state.sLeft = 0;
                    state.sRight = 0;
                }
                string collapsedText;
                // Printing never shows collapsed ranges, so the whole line is processed.
                if( state.IsPrint ) collapsedText = "";
                else collapsedText = GetColRangeTextAtPos( state.Line, ref collapsePos );
                if( !string.IsNullOrEmpty( collapsedText ) ) {
                    // Example: BasePos 100, collapse position 110 and a 30-character line give
                    // collapsePos 10. Only the first 10 characters are laid out, and the collapsed
                    // text is drawn after them.
                    collapsePos -= state.BasePos;
                    if( collapsePos >= 0 && collapsePos < state.SelectionLength ) state.SelectionLength = collapsePos;
                }
                state.FCurStaples = null;
                state.FCurMarkers = null;
                state.HighlightAttr1 = new TLineHighlightAttr();
                state.HighlightAttr2 = new TLineHighlightAttr();
                // Staples and markers are gathered only for on-screen painting, while line
                // highlighting is applied to both screen and print painting.
                if( state.ProcType == 1 ) {
                    if( !state.IsPrint ) {
                        state.FCurStaples = GetBlockStaples( state.Line );
                        state.FCurMarkers = GetMarkersFroLine( state.Line, state.BasePos, state.BasePos + state.SelectionLength );
                    }
                    ApplyLineHighlight( this, ref state );
                }
                state.ImgList = GetInTextImages( state.BasePos, state.BasePos + state.SelectionLength );
                state.StlList = new TObjectList();
                state.TabPosList = new TObjectList();
                state.FirstCharPos = CollectTabPositions( this, state.LineStr, state.TabPosList );
                try {
                    Boolean first = true;
                    Int32 c, p, breakPos;
                    // This switch finds the wrapped sub-line where processing starts. LineOffset
                    // becomes the break offset that begins it, and LineY becomes its top. The
                    // loops stop at LineCount - 2 because the last sub-line has no break after it.
                    switch( state.ProcType ) {
                        case 1:
                            if( Param.X > 0 && Param.X < state.LineInfo.LineCount ) {
                                // get_WordBreaks(n) is the offset where sub-line n + 1 begins, so
                                // starting at sub-line Param.X means starting at break Param.X -
                                // 1.
                                state.LineOffset = state.LineInfo.get_WordBreaks( Param.X - 1 );
                                state.LineNum = Param.X;
                            }
                            break;
                        case 4:
                            for( c = 0; c <= state.LineInfo.LineCount - 2; ++c ) {
                                // Sub-lines are skipped while their ending break lies before the
                                // wanted offset Param.X.
                                if( state.LineInfo.get_WordBreaks( c ) >= Param.X ) break;
                                ++state.LineNum;
                                state.LineOffset = state.LineInfo.get_WordBreaks( c );
                                state.LineY += state.LineInfo[c];
                            }
                            break;
                        case 3:
                        case 5:
                        case 6:
                            for( c = 0; c <= state.LineInfo.LineCount - 2; ++c ) {
                                // Sub-lines are skipped while the point's Y lies below them, with
                                // each sub-line's height read from LineInfo.
                                if( state.LineY + state.LineInfo[c] > Param.Y ) break;
                                state.LineOffset = state.LineInfo.get_WordBreaks( c );
                                state.LineY += state.LineInfo[c];
                                ++state.LineNum;
                            }
                            break;
                    }
                    state.CurPos = state.BasePos + state.LineOffset;
                    // The measuring pass starts each sub-line at height 0 and raises it to the
                    // tallest font or image met.
                    if( state.ProcType == 2 ) state.LnHeight = 0;
                    else state.LnHeight = state.LineInfo[state.LineNum];
                    // An empty line, or one collapsed at offset 0, skips the element loop
                    // entirely.
                    if( state.LineOffset < state.SelectionLength ) do {
                        // ApplyLineStyles selects the style at CurPos and returns the position
                        // where the next style change occurs. The element runs up to that point
                        // but no further than the processed text.
                        Int32 NewStyle = ApplyLineStyles( this, ref state, false );
                        if( state.LineOffset == 0 ) state.FirstCharPos = state.FirstCharPos * state.Canvas.TextWidth( " " ) + state.Bounds.Left;
                        // Example: CurPos 100, NewStyle 105, LineOffset 0 and SelectionLength 3
                        // give an element length of 3, not 5.
                        if( NewStyle - state.CurPos >= state.SelectionLength - state.LineOffset ) SetElementLength( ref state, state.SelectionLength - state.LineOffset );
                        else SetElementLength( ref state, NewStyle - state.CurPos );
                        // Elements with a hidden style are not drawn and take no width, but their
                        // characters still advance the offsets.
                        if( !FHiddenStyle ) {
                            if( Selected && state.ProcType != 2 ) {
                                if( state.LineOffset >= state.sLeft && state.LineOffset < state.sRight ) ApplySelectionStyle( ref state, this );
                                p = state.LineOffset + state.ElemLen;
                                // The element is cut at sLeft or sRight, so each element is either
                                // fully selected or fully unselected. Example: LineOffset 2,
                                // ElemLen 6 and sLeft 4 cut the element to 2.
                                if( state.LineOffset < state.sLeft && p > state.sLeft ) SetElementLength( ref state, state.sLeft - state.LineOffset );
                                else if( p > state.sRight && state.LineOffset < state.sRight ) SetElementLength( ref state, state.sRight - state.LineOffset );
                            }
                            // The loop walks backward so that Delete(c) does not shift images not
                            // yet visited.
                            if( state.ImgList != null ) for( c = state.ImgList.Count - 1; c >= 0; --c ) {
                                TInTextImage img = state.ImgList.get_Items( c ) as TInTextImage;
                                // An image at the current position is handled before the element's
                                // text, then deleted so it is not drawn again in the line's tail.
                                if( img.Position == state.CurPos ) {
                                    state.ElemSize.cx = FInTextImageList.Width;
                                    state.ElemSize.cy = FInTextImageList.Height;
                                    switch( state.ProcType ) {
                                        case 3:
                                            // A point over an image maps to the offset just before
                                            // that image.
                                            if( state.CharX + state.ElemSize.cx > Param.X && Param.Y < state.LineY + state.LnHeight ) {
                                                result.X = state.LineOffset;
                                                return result;
                                            }
                                            break;
                                        case 2:
                                            if( state.LnHeight < state.ElemSize.cy ) state.LnHeight = state.ElemSize.cy;
                                            break;
                                        case 1:
                                            state.Canvas.FillRect( Borland.Vcl.Types.Unit.Bounds( state.CharX, state.LineY, state.ElemSize.cx, state.LnHeight ) );
                                            FInTextImageList.Draw( state.Canvas, state.CharX, state.LineY + (state.LnHeight - state.ElemSize.cy) / 2, img.ImageIndex, true );
                                            break;
                                        case 6:
                                            if( Borland.Vcl.Types.Unit.PtInRect( Borland.Vcl.Types.Unit.Bounds( state.CharX, state.LineY + (state.LnHeight - state.ElemSize.cy) / 2, state.ElemSize.cx, state.ElemSize.cy ), Param ) ) {
                                                result.X = img.Index;
                                                return result;
                                            }
                                            break;
                                    }
                                    state.CharX += state.ElemSize.cx;
                                    state.ImgList.Delete( c );
                                } else if( img.Position > state.CurPos && img.Position < state.CurPos + state.ElemLen ) SetElementLength( ref state, img.Position - state.CurPos );
                            }
                            if( WWrap ) {
                                // During measuring, FindWordBreakPos returns -1 when the element
                                // fits on the current sub-line. Otherwise it returns the offset
                                // where the sub-line must end.
                                if( state.ProcType == 2 ) {
                                    p = CurrentFontHeight( state.Canvas );
                                    if( state.LnHeight < p ) state.LnHeight = p;
                                    breakPos = FindWordBreakPos( ref state );
                                    if( breakPos != -1 ) {
                                        // first stays true only while each newly found break
                                        // equals the stored one. After the first difference, every
                                        // later break is written into LineInfo.
                                        if( first ) first = state.LineInfo.get_WordBreaks( state.LineNum ) == breakPos;
                                        if( !first ) state.LineInfo.set_WordBreaks( state.LineNum, breakPos );
                                        state.LineInfo[state.LineNum] = state.LnHeight;
                                        ++state.LineNum;
                                        // If the first six breaks all match the stored ones,
                                        // measuring stops and the stored breaks and heights after
                                        // that point are left as they are.
                                        if( first && state.LineNum > 5 ) return result;
                                        state.LnHeight = 0;
                                        state.CharX = state.Bounds.Left;
                                        // ElemLen is set so the offsets advance exactly to the
                                        // break, and the next element starts the new sub-line at
                                        // the left edge.
                                        state.ElemLen = breakPos - state.LineOffset;
                                    } else {
                                        TSize ext = evriLin.Unit.ecTextExtent( state.Canvas, state.LineStr, state.LineOffset + 1, state.ElemLen );
                                        // Tabs add extra width counted in space widths on top of
                                        // the plain text extent.
                                        state.CharX = state.CharX + (ext.cx + CountTabExtraWidth( ref state, state.LineOffset + 1, state.ElemLen ) * state.Canvas.TextWidth( " " ));
                                    }
                                    state.LineOffset += state.ElemLen;
                                    state.CurPos += state.ElemLen;
                                    // Inside a do-while, continue jumps straight to the loop
                                    // condition, which is why the offsets were advanced by hand
                                    // above.
                                    continue;
                                }
                                // The other passes use the breaks stored by the measuring pass. A
                                // break inside the element cuts the element there.
                                breakPos = state.LineInfo.get_WordBreaks( state.LineNum );
                                if( breakPos > 0 && breakPos < state.LineOffset + state.ElemLen ) if( breakPos > state.LineOffset ) SetElementLength( ref state, breakPos - state.LineOffset );
                                else if( breakPos <= state.LineOffset ) {
                                    switch( state.ProcType ) {
                                        case 1:
                                            ApplyLineStyles( this, ref state, true );
                                            if( state.LineOffset > state.sLeft && state.LineOffset < state.sRight ) ApplySelectionStyle( ref state, this );
                                            // Painting fills the rest of the finished sub-line's
                                            // row. It stops once that row reaches past the clip
                                            // bottom, or when Param.Y is not negative and names
                                            // the sub-line just finished.
                                            if( !state.TransparentBack ) state.Canvas.FillRect( Borland.Vcl.Types.Unit.Rect( state.CharX, state.LineY, state.Bounds.Right, state.LineY + state.LnHeight ) );
                                            DrawStyleBorders( this, ref state, state.CurPos, state.CurPos, Borland.Vcl.Types.Unit.Rect( state.CharX, state.LineY, state.Bounds.Right, state.LineY + state.LnHeight ) );
                                            if( state.LineY + state.LnHeight > clipRect.Bottom ) return result;
                                            if( Param.Y >= 0 && Param.Y == state.LineNum ) return result;
                                            break;
                                        case 3:
                                            // A point above the end of the finished sub-line maps
                                            // to the offset where that sub-line ends.
                                            if( Param.Y < state.LineY + state.LnHeight ) {
                                                result.X = state.LineOffset;
                                                return result;
                                            }
                                            break;
                                    }
                                    state.CharX = state.Bounds.Left;
                                    state.LineY += state.LineInfo[state.LineNum];
                                    ++state.LineNum;
                                    state.LnHeight = state.LineInfo[state.LineNum];
                                    // The same element is processed again on the next sub-line,
                                    // because the offsets were not advanced.
                                    continue;
                                }
                            }
                            MeasureElementWidth( ref state, state.LineOffset + 1, state.ElemLen );
                            switch( state.ProcType ) {
                                case 3:
                                    if( state.CharX + state.ElemSize.cx > Param.X && Param.Y < state.LineY + state.LnHeight ) {
                                        // Walks character by character from the element start,
                                        // adding each width until the point's X is passed.
                                        // Example: a character spanning pixels 40 to 48 with the
                                        // point at 45 gives 48 - 45 = 3, which is below 4, so the
                                        // offset after the character is returned. A point at 42
                                        // returns the offset before it.
                                        while( state.LineOffset < (state.LineStr == null ? 0 : state.LineStr.Length) ) {
                                            // A tab is as wide as one space plus the extra spaces
                                            // CountTabExtraWidth gives for its position.
                                            if( state.LineStr[state.LineOffset] == '\t' ) p = state.Canvas.TextWidth( " " ) * (CountTabExtraWidth( ref state, state.LineOffset + 1, 1 ) + 1);
                                            else p = evriLin.Unit.ecTextExtent( state.Canvas, state.LineStr[state.LineOffset].ToString(), 1, -1 ).cx;
                                            state.CharX += p;
                                            if( state.CharX >= Param.X ) {
                                                if( state.CharX - Param.X < p / 2 ) ++state.LineOffset;
                                                break;
                                            }
                                            ++state.LineOffset;
                                        }
                                        result.X = state.LineOffset;
                                        return result;
                                    }
                                    break;
                                case 2:
                                    p = CurrentFontHeight( state.Canvas );
                                    if( state.LnHeight < p ) state.LnHeight = p;
                                    break;
                                case 1:
                                    DrawTokenWithTabs( this, ref state );
                                    // After the token is drawn, borders, markers, staples,
                                    // non-printing characters and the FOnDrawToken callback are
                                    // painted over the element. The callback receives the element
                                    // rectangle, the point (offset, line) and the element length.
                                    DrawStyleBorders( this, ref state, state.CurPos, state.CurPos + state.ElemLen, Borland.Vcl.Types.Unit.Rect( state.CharX, state.LineY, state.CharX + state.ElemSize.cx, GetLineBottom( this, ref state ) ) );
                                    if( state.FCurMarkers != null ) DrawMarkers( ref state, this );
                                    if( state.FCurStaples != null ) DrawLineStaples( this, ref state );
                                    if( FNonPrinted.Visible && !state.IsPrint ) DrawNonPrintedChars( this, ref state );
                                    if( FOnDrawToken != null ) FOnDrawToken( this, Borland.Vcl.Types.Unit.Rect( state.CharX, state.LineY, state.CharX + state.ElemSize.cx, state.LineY + state.LnHeight ), Borland.Vcl.Types.Unit.Point( state.LineOffset, state.Line ), state.ElemLen );
                                    break;
                                case 4:
                                    // The wanted offset Param.X lies in this element, so its X is
                                    // the width of the text from the element start up to it, plus
                                    // tab extras. The Substring branch caps the count at the
                                    // line's remaining length.
                                    if( state.LineOffset + state.ElemLen >= Param.X ) {
                                        Int32 count = Param.X - state.LineOffset;
                                        string part = count < state.LineStr.Length - state.LineOffset ? state.LineStr.Substring( state.LineOffset, count ) : state.LineStr.Substring( state.LineOffset );
                                        TSize partExt = evriLin.Unit.ecTextExtent( state.Canvas, part, 1, -1 );
                                        result.X = state.CharX + partExt.cx + state.Canvas.TextWidth( " " ) * CountTabExtraWidth( ref state, state.LineOffset + 1, count );
                                        result.Y = state.LineY;
                                        return result;
                                    }
                                    break;
                            }
                            state.CharX += state.ElemSize.cx;
                            // Without wrapping, painting stops once it passes the right edge of
                            // the clip rectangle.
                            if( state.CharX > clipRect.Right && state.ProcType == 1 && !WWrap ) return result;
                        } else if( state.ProcType == 4 && state.LineOffset + state.ElemLen >= Param.X ) {
                            result.X = state.CharX;
                            result.Y = state.LineY;
                            return result;
                        }
                        state.LineOffset += state.ElemLen;
                        state.CurPos += state.ElemLen;
                    } while( state.LineOffset < state.SelectionLength );
                    state.LineEnd = true;
                    state.StlList.Clear();
                    // The collapsed-range text is treated as a single-position element at CurPos
                    // with the CollapseMark style. It gets the selection style when a stream
                    // selection covers that position.
                    if( !string.IsNullOrEmpty( collapsedText ) ) {
                        ApplyLineStyles( this, ref state, false );
                        state.StlList.Clear();
                        ApplyStyle( state.Canvas, FDefaultStyles.CollapseMark );
                        state.StlList.Add( new TStyleEntry( FDefaultStyles.CollapseMark, state.CurPos, state.CurPos + 1, false ) );
                        if( !state.BlockLine && FSelStart <= state.CurPos && FSelStart + FSelLength > state.CurPos ) ApplySelectionStyle( ref state, this );
                        state.ElemSize = evriLin.Unit.ecTextExtent( state.Canvas, collapsedText, 1, -1 );
                        switch( state.ProcType ) {
                            case 3:
                                // A point that reaches this far lies on or beyond the collapse
                                // mark, so it maps to the collapse offset.
                                result.X = state.SelectionLength;
                                return result;
                            case 5:
                                // Type 5 returns the mark's width and height when Param.X falls
                                // inside the mark, and (0,0) otherwise.
                                if( Param.X >= state.CharX && Param.X - state.CharX < state.ElemSize.cx ) result = Borland.Vcl.Types.Unit.Point( state.ElemSize.cx, GetLineBottom( this, ref state ) - state.LineY );
                                else result = Borland.Vcl.Types.Unit.Point( 0, 0 );
                                return result;
                            case 2:
                                p = CurrentFontHeight( state.Canvas );
                                if( state.LnHeight < p ) state.LnHeight = p;
                                break;
                            case 1:
                                DrawElementText( this, ref state, collapsedText, state.CharX );
                                DrawStyleBorders( this, ref state, state.CurPos, state.CurPos + 1, Borland.Vcl.Types.Unit.Rect( state.CharX, state.LineY, state.CharX + state.ElemSize.cx, GetLineBottom( this, ref state ) ) );
                                state.CharX += state.ElemSize.cx;
                                state.sv_bg_color = NoColor;
                                break;
                        }
                        // After the mark, CurPos jumps to the end of the full line, skipping the
                        // hidden text.
                        state.CurPos = state.BasePos + (state.LineStr == null ? 0 : state.LineStr.Length);
                        state.StlList.Clear();
                    }
                    Int32 spaceWidth = state.Canvas.TextWidth( " " );
                    p = state.CharX;
                    // Column selection reaching past the text end is painted in virtual space
                    // measured in space widths. Example: text ending at offset 5, sLeft 8, sRight
                    // 12 and a space width of 7 give 21 unselected pixels, then 28 selected
                    // pixels.
                    if( state.BlockLine && state.SelectionLength < state.sRight && state.ProcType == 1 ) {
                        if( state.LineOffset <= state.sLeft ) {
                            ApplyLineStyles( this, ref state, false );
                            FillElementBackground( ref state, Borland.Vcl.Types.Unit.Rect( p, state.LineY, p + (state.sLeft - state.LineOffset) * spaceWidth, GetLineBottom( this, ref state ) ) );
                            p += (state.sLeft - state.LineOffset) * spaceWidth;
                            state.LineOffset = state.sLeft;
                        }
                        if( state.LineOffset < state.sRight ) {
                            ApplyLineStyles( this, ref state, false );
                            ApplySelectionStyle( ref state, this );
                            FillElementBackground( ref state, Borland.Vcl.Types.Unit.Rect( p, state.LineY, p + (state.sRight - state.LineOffset) * spaceWidth, GetLineBottom( this, ref state ) ) );
                            p += (state.sRight - state.LineOffset) * spaceWidth;
                        }
                    }
                    ApplyLineStyles( this, ref state, false );
                    // A stream selection running past the line end paints the rest of the row with
                    // the selection style.
                    if( state.SelectionLength < state.sRight && !state.BlockLine ) ApplySelectionStyle( ref state, this );
                    switch( state.ProcType ) {
                        case 4:
                            // Offsets past the line end are extrapolated in space widths. Example:
                            // CharX 200, Param.X 13, length 10 and space width 8 give 224.
                            result.X = state.CharX + (Param.X - state.SelectionLength) * spaceWidth;
                            result.Y = state.LineY;
                            break;
                        case 3:
                            // Points past the text map to virtual columns by integer division.
                            // Example: CharX 200, point X 230, length 10 and space width 8 give
                            // 13.
                            result.X = state.SelectionLength + (Param.X - state.CharX) / spaceWidth;
                            break;
                        case 2:
                            // An empty line still gets the font height, so it keeps a visible row.
                            if( state.SelectionLength == 0 ) state.LnHeight = CurrentFontHeight( state.Canvas );
                            state.LineInfo[state.LineNum] = state.LnHeight;
                            // The line is marked hidden only when it ended on its first sub-line
                            // with zero height. FWidth records the pixel right edge reached.
                            state.LineInfo.FHidden = state.LineNum == 0 && state.LnHeight == 0;
                            state.LineInfo.FWidth = state.CharX;
                            if( state.LineInfo.LineCount > state.LineNum + 1 ) {
                                // Stale break entries beyond the sub-lines just measured are
                                // deleted from the highest index downward.
                                for( c = state.LineInfo.LineCount - 2; c >= state.LineNum; --c )
                                    state.LineInfo.FWordBreaks.Delete( c );
                            }
                            break;
                        case 1:
                            if( !state.TransparentBack ) FillElementBackground( ref state, Borland.Vcl.Types.Unit.Rect( p, state.LineY, state.Bounds.Right, GetLineBottom( this, ref state ) ) );
                            // After the row's remaining background and borders, markers and
                            // staples, images not yet drawn are painted one after another at the
                            // end of the text.
                            DrawStyleBorders( this, ref state, state.CurPos, state.CurPos + 2, Borland.Vcl.Types.Unit.Rect( state.CharX, state.LineY, state.Bounds.Right, GetLineBottom( this, ref state ) ) );
                            if( state.FCurMarkers != null ) DrawMarkers( ref state, this );
                            if( state.FCurStaples != null ) DrawLineStaples( this, ref state );
                            if( state.ImgList != null ) for( c = state.ImgList.Count - 1; c >= 0; --c ) {
                                TInTextImage img = state.ImgList.get_Items( c ) as TInTextImage;
                                state.Canvas.FillRect( Borland.Vcl.Types.Unit.Bounds( state.CharX, state.LineY, FInTextImageList.Width, state.LnHeight ) );
                                FInTextImageList.Draw( state.Canvas, state.CharX, state.LineY + (state.LnHeight - FInTextImageList.Height) / 2, img.ImageIndex, true );
                                state.CharX += FInTextImageList.Width;
                            }
                            if( FNonPrinted.Visible && !state.IsPrint ) DrawNonPrintedChars( this, ref state );
                            break;
                        case 6:
                            if( state.ImgList != null ) for( c = state.ImgList.Count - 1; c >= 0; --c ) {
                                TInTextImage img = state.ImgList.get_Items( c ) as TInTextImage;
                                // Images left after the text are tested in order, and a later hit
                                // overwrites an earlier one.
                                if( Borland.Vcl.Types.Unit.PtInRect( Borland.Vcl.Types.Unit.Bounds( state.CharX, state.LineY, FInTextImageList.Width, state.LnHeight ), Param ) ) result.X = img.Index;
                                state.CharX += FInTextImageList.Width;
                            }
                            break;
                    }
                } finally {
                    // This runs on every early return inside the try as well, so the per-line
                    // lists are always released.
                    FreeLineResources( ref state );
                }
            }
            return result;
        }

    }
}
