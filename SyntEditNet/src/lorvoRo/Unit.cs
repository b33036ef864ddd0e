/*
 * Static helpers for a syntax-highlighting memo control, plus a typed bookmark collection. Each
 * helper takes the memo as Self, and many share a PaintState, LinePaintState or holder struct
 * passed by ref, so changes they make to staple lists, style lists, levels or menu items carry
 * back to the caller. The painting helpers draw block staples, non-printed characters, selection
 * and current-line styles, line numbers, margins and a corner text box. The editing helpers find
 * word edges, indent widths and character runs, change case, and move the caret over wrapped lines
 * and pages. The code reads Lines[Pos + 1] as the character at zero-based text position Pos and
 * Lines[Pos] as the character before it.
 */
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Menus;
using Borland.Vcl.Types;
using ecKeyMap;
using ixteLio;

namespace lorvoRo
{
    public partial class TCustomSyntaxMemo : TCustomControl, IecTextClient, IecSyntClient
    {
        /// <summary>
        /// Draws one staple segment for the current line. The pen is set before DrawStaple, which
        /// is also told whether this line is the staple's first or last line and the current
        /// nesting level.
        /// </summary>
        private static void DrawStapleIfVisible(ref PaintState state, TCustomSyntaxMemo Self, TBlockStaple Staple, int sLine, int eLine)
        {
            int x = Staple.XPos - Self.FStapleOffset + state.Bounds.Left; // Absolute X position of staple

            // A staple is drawn only when all of these hold: its X is not negative; it is not
            // right of FirstCharPos whenever FirstCharPos is positive; the row being painted
            // starts at the top of the line's bounds; and the line is not the first line of a
            // collapsed region.
            if (x >= 0) if (state.FirstCharPos <= 0 || x <= state.FirstCharPos) if (state.LineY == state.Bounds.Top) if (state.Line != sLine || Self.FCollapsed.GetCollapsed(state.Line) == null)
                        {
                            // Don't print a staple if at the start line of a collapsed region
                            state.Canvas.Pen = Self.FStaplePen;
                            Self.DrawStaple(
                                state.Canvas,
                                x,
                                state.LineY,
                                GetLineBottom(Self, ref state),
                                state.Line == sLine,
                                state.Line == eLine,
                                state.FStapleLevel);
                        }
        }
        /// <summary>
        /// Draws every pending staple whose X falls in the current text chunk, or every remaining
        /// staple once the line end is reached. Drawn staples are removed from FCurStaples, and
        /// FStapleLevel grows by one for each, so staples drawn later in the same pass get a higher
        /// level.
        /// </summary>
        private static void DrawLineStaples(TCustomSyntaxMemo Self, ref PaintState state)
        {
            int i;
            TBlockStaple staple;
            int first = 0, last = 0;
            // The list is walked from the end so Delete(i) never shifts an entry that has not been
            // visited yet. An empty list skips the loop.
            i = state.FCurStaples.Count - 1;
            if (i >= 0) do
                {
                    // Draw all current staples
                    staple = state.FCurStaples[i] as TBlockStaple;
                    // An XPos of -1 means the staple's position has not been computed yet.
                    if (staple.XPos == -1) Self.UpdateStaple(staple); // Adjust the staple
                    // if End of line or staple end position is visible on this chunk of the line
                    if (staple.XPos + state.Bounds.Left >= state.CharX) if (state.LineEnd || staple.XPos + state.Bounds.Left < state.CharX + state.ElemSize.cx)
                            {
                                Self.SyntObj.GetStapleLines(staple, ref first, ref last);
                                // The segment is drawn only for a staple spanning more than one
                                // line that covers the line being painted. The staple is still
                                // removed below even when nothing is drawn.
                                if (first < last && state.Line >= first && state.Line <= last) DrawStapleIfVisible(ref state, Self, staple, first, last);
                                // if (all of) staple end is on this chunk of the line, remove this staple
                                state.FCurStaples.Delete(i);
                                state.FStapleLevel = state.FStapleLevel + 1;
                            }

                    i--;
                } while (!(i == -1)); // for
        }
        /// <summary>
        /// Draws markers for tabs, spaces and the line break over text that is already painted,
        /// then restores the solid brush and the memo font for the next element.
        /// </summary>
        private static void DrawNonPrintedChars(TCustomSyntaxMemo Self, ref PaintState state)
        {
            // A clear brush lets the markers overlay the text without erasing its background.
            state.Canvas.Brush.Style = TBrushStyle.bsClear;
            if (Self.FNonPrinted.UseFont) state.Canvas.Font = Self.FNonPrinted.Font; else state.Canvas.Font.Color = Self.FNonPrinted.Color;
            // At the end of a line only the line-break glyph is drawn. Otherwise each character of
            // the element is checked while x follows the text's own advance, so every marker lands
            // where its character was painted.
            if (state.LineEnd) state.Canvas.TextOut(state.CharX, state.LineY, Self.FNonPrinted.LineBreakChar.ToString()); else
            {
                int x = state.CharX;
                int count = state.ElemLen;
                for (int i = 1; i <= count; i++)
                {
                    if (state.LineStr[state.LineOffset + i - 1] == '\t')
                    {
                        state.Canvas.TextOut(x, state.LineY, Self.FNonPrinted.TabChar.ToString());
                        // A tab is as wide as one space plus CountTabExtraWidth spaces. For
                        // example, if that call returns 3, x advances by four space widths.
                        x = x + state.Canvas.TextWidth(" ") * (CountTabExtraWidth(ref state, state.LineOffset + i, 1) + 1);
                    }
                    else
                    {
                        // Only spaces get a marker. Every other character still advances x by its
                        // measured width.
                        if (state.LineStr[state.LineOffset + i - 1] == ' ') state.Canvas.TextOut(x, state.LineY, Self.FNonPrinted.SpaceChar.ToString());
                        x = x + evriLin.Unit.ecTextExtent(state.Canvas, state.LineStr[state.LineOffset + i - 1].ToString(), 1, -1).cx;
                    }
                }
            }

            state.Canvas.Brush.Style = TBrushStyle.bsSolid;
            state.Canvas.Font = Self.Font;
        }
        /// <summary>
        /// Applies the selection style to the canvas and records it as a style entry, so later
        /// style passes on this element see the selection.
        /// </summary>
        private static void ApplySelectionStyle(ref PaintState state, TCustomSyntaxMemo Self)
        {
            TSyntaxFormat format; // Highlight format
            // The analyzer owner's MarkedBlock format is used when the syntax object is a
            // TClientSyntAnalyzer and that format is set. Otherwise the default selection format
            // is used.
            if (Self.SyntObj is TClientSyntAnalyzer && Self.SyntObj.Owner.MarkedBlock != null) format = Self.SyntObj.Owner.MarkedBlock; else format = Self.FDefaultStyles.SelectioMark;
            Self.ApplyStyle(state.Canvas, format);
            // A block (column) selection line records the entry from sLeft to sRight, shifted by
            // BasePos. A stream selection records the whole range FSelStart to FSelStart +
            // FSelLength.
            if (state.BlockLine) state.StlList.Add(new TStyleEntry(format, state.sLeft + state.BasePos, state.sRight + state.BasePos, false)); else state.StlList.Add(new TStyleEntry(format, Self.FSelStart, Self.FSelStart + Self.FSelLength, false));
            // Both highlight attributes are reapplied with true after the selection style, so they
            // are painted over it.
            state.HighlightAttr1.Apply(state.Canvas, true);
            state.HighlightAttr2.Apply(state.Canvas, true);
        }
        /// <summary>
        /// Deletes every style entry that starts exactly at CurPos. It walks backward so deletions
        /// do not skip entries.
        /// </summary>
        private static void RemoveStyleEntriesAtPos(ref PaintState state)
        {
            int c; // Entry index

            c = state.StlList.Count - 1;
            if (c >= 0) do
                {
                    if ((state.StlList[c] as TStyleEntry).StartPos == state.CurPos) state.StlList.Delete(c);
                    c--;
                } while (!(c == -1)); // for
        }
        /// <summary>
        /// Rebuilds StlList for CurPos and applies the styles to the canvas in a fixed order: the
        /// default style, highlight attribute 1 when ProcType is 1, the first style pass, highlight
        /// attribute 2, the current-line format, and then the second style pass. It returns the
        /// value from GetStyleList unchanged.
        /// </summary>
        private static int ApplyLineStyles(TCustomSyntaxMemo Self, ref PaintState state, bool RemoveNew = false)
        {
            // Process styles
            int Result;
            state.StlList.Clear();

            int Flags;
            bool isCurrentLine;
            TSyntaxFormat format;
            // The flag value passed to GetStyleList depends on the mode: 52 or 55 when printing
            // (55 only with mpBlockHighlight set), and 255 or 247 on screen depending on ShowDyn.
            if (state.IsPrint) if ((Self.FPrintOptions & TSyntMemoPrintOptions.mpBlockHighlight) == 0) Flags = 52; else Flags = 55; else if (state.ShowDyn) Flags = 255; else Flags = 247;
            Result = Self.GetStyleList(state.CurPos, state.StlList, Flags);
            // Remove new selection
            if (RemoveNew) RemoveStyleEntriesAtPos(ref state);
            // Apply Styles
            Self.ApplyDefStyle(state.Canvas);
            if (state.ProcType == 1) state.HighlightAttr1.Apply(state.Canvas, false);
            Self.ApplyStyles(state.Canvas, state.StlList, false);
            if (state.ProcType == 1) state.HighlightAttr2.Apply(state.Canvas, false);
            // The current line is never highlighted when printing.
            isCurrentLine = !state.IsPrint && state.Line == Self.FCaretPos.Y; // Current line
            format = null;
            if (isCurrentLine) if (Self.SyntObj is TClientSyntAnalyzer && Self.SyntObj.Owner.CurrentLine != null) format = Self.SyntObj.Owner.CurrentLine; else format = Self.FDefaultStyles.CurrentLine;
            // Apply Current Line highlight
            if (isCurrentLine) Self.ApplyStyle(state.Canvas, format);
            Self.ApplyStyles(state.Canvas, state.StlList, true);
            // The current-line entry is added after both passes and runs from BasePos to two
            // positions past the line text. For example, a 10-character line at BasePos 100 gets
            // the range 100 to 112.
            if (isCurrentLine) state.StlList.Add(new TStyleEntry(format, state.BasePos, state.BasePos + (state.LineStr?.Length ?? 0) + 2, false));
            return Result;
        }
        /// <summary>
        /// Finds where a wrapped row should break inside the current element. It adds up the width
        /// of each character from CharX and, at the first non-space character whose right edge
        /// reaches WordBreakPos, returns the latest break candidate. It returns -1 if the element
        /// never reaches that width.
        /// </summary>
        private static int FindWordBreakPos(ref PaintState state)
        {
            int count, i, pos, x;
            bool atStart;
            // When the element starts at the left edge of the row, pos follows each character of
            // the first word. A word too long for the row can then be split between any two
            // characters instead of giving an empty row.
            atStart = state.CharX == state.Bounds.Left;
            x = state.CharX;
            pos = state.LineOffset;
            count = state.ElemLen;
            for (i = 1; i <= count; i++)
            {
                if (state.LineStr[state.LineOffset + i - 1] == '\t') x = x + state.Canvas.TextWidth(" ") * (CountTabExtraWidth(ref state, state.LineOffset + i, 1) + 1); else x = x + evriLin.Unit.ecTextExtent(state.Canvas, state.LineStr[state.LineOffset + i - 1].ToString(), 1, -1).cx;
                if (!evriLin.Unit.IsSpaceChar(state.LineStr[state.LineOffset + i - 1]))
                {
                    // A non-space character becomes the new candidate when the character before it
                    // is not a word character, when it is not a word character itself, or while
                    // atStart holds. The pos < check keeps the candidate from moving backward.
                    if (i > 1 && !evriLin.Unit.IsWordChar(state.LineStr[state.LineOffset + i - 1 - 1]) || (!evriLin.Unit.IsWordChar(state.LineStr[state.LineOffset + i - 1]) || atStart)) if (pos < state.LineOffset + i - 1) pos = state.LineOffset + i - 1;
                    if (!evriLin.Unit.IsWordChar(state.LineStr[state.LineOffset + i - 1])) atStart = false;
                    if (x >= state.WordBreakPos) return pos;
                }
                else
                {
                    atStart = false;
                    // After a space the candidate is the next character. For example, in "foo bar"
                    // with LineOffset 0, the space sets pos to 4, so reaching the width limit at
                    // the "a" returns 4 and "bar" moves to the next row.
                    pos = state.LineOffset + i;
                }
            }

            return -1;
        }
        /// <summary>
        /// Paints the line number into its gutter band and places it by the band's horizontal and
        /// vertical alignment settings.
        /// </summary>
        private static void DrawLineNumber(ref LinePaintState state, TCustomSyntaxMemo Self, bool WasImages)
        {
            // Display the line number
            if (Self.FLineNumbers.Visible)
            {
                state.Canvas.Font = Self.FLineNumbers.Font;
                // When gutter images were drawn on this line, the number is drawn in UnderColor,
                // and it is skipped entirely if UnderColor is clNone.
                if (WasImages)
                {
                    if (Self.FLineNumbers.UnderColor == TColor.clNone)
                    {
                        // The image already covers underlays
                        return;
                    }

                    state.Canvas.Font.Color = Self.FLineNumbers.UnderColor;
                }

                state.Text = Self.FLineNumbers.GetNumberString(state.Line);
                if (!string.IsNullOrEmpty(state.Text))
                {
                    state.TextSize = state.Canvas.TextExtent(state.Text);
                    // The band bound is used as a horizontal span: Point.X is the left edge and
                    // Point.Y is the right edge, until Point.Y is overwritten by the vertical
                    // placement below.
                    state.Point = Self.FGutter.GetBandBound(Self.FLineNumbers.Band);
                    switch (Self.FLineNumbers.Alignment)
                    {
                        case TAlignment.taLeftJustify:
                            state.Point.X = state.Point.X + Self.FLineNumbers.Margin;
                            break;
                        case TAlignment.taRightJustify:
                            // For example, with a band from 0 to 40, a margin of 2 and text 12
                            // pixels wide, right alignment puts the text at 26 and centring puts
                            // it at 14.
                            state.Point.X = state.Point.Y - Self.FLineNumbers.Margin - state.TextSize.cx;
                            break;
                        case TAlignment.taCenter:
                            state.Point.X = (state.Point.Y + state.Point.X - state.TextSize.cx) / 2;
                            break;
                    }

                    switch (Self.FLineNumbers.VertAlignment)
                    {
                        case ixteLio.TVertAlignment.vaTop:
                            state.Point.Y = state.Top;
                            break;
                        case ixteLio.TVertAlignment.vaBottom:
                            state.Point.Y = state.Bottom - state.TextSize.cy;
                            break;
                        // Every vertical alignment other than top or bottom centres the text
                        // between Top and Bottom.
                        default:
                            state.Point.Y = (state.Bottom + state.Top - state.TextSize.cy) / 2;
                            break;
                    }

                    state.Canvas.TextOut(state.Point.X, state.Point.Y, state.Text);
                }
            }
        }
        /// <summary>
        /// Draws the right-margin line as a vertical segment at x from y1 to y2, only when
        /// FShowRightMargin is set.
        /// </summary>
        private static void DrawRightMargin(TCustomSyntaxMemo Self, int x, int y1, int y2)
        {
            if (Self.FShowRightMargin)
            {
                Self.Canvas.Pen.Color = Self.FRightMarginColor;
                Self.Canvas.MoveTo(x, y1);
                Self.Canvas.LineTo(x, y2);
            }
        }
        /// <summary>
        /// Draws a one-pixel solid line at Y that spans the client width between the left and right
        /// margins.
        /// </summary>
        private static void DrawHorizontalLine(TCustomSyntaxMemo Self, int Y, TColor Color)
        {
            // Draw horizontal line
            Self.Canvas.Pen.Color = Color;
            Self.Canvas.Pen.Style = TPenStyle.psSolid;
            Self.Canvas.Pen.Width = 1;
            Self.Canvas.MoveTo(Self.FMargine.Left, Y);
            Self.Canvas.LineTo(Self.ClientWidth - Self.FMargine.Right, Y);
        }
        /// <summary>
        /// Draws a small text box in the bottom-right corner of the client area. It then removes
        /// that box from the clipping region, so later painting in this paint cycle cannot draw
        /// over it.
        /// </summary>
        private static void DrawWatermark(TCustomSyntaxMemo Self)
        {
            Self.Canvas.Font.Name = "Arial";
            Self.Canvas.Font.Size = 8;
            Self.Canvas.Font.Color = TColor.clNavy;
            Self.Canvas.Font.Style = default(TFontStyles);
            Self.Canvas.Brush.Color = TColor.clInfoBk;
            Self.Canvas.Brush.Style = TBrushStyle.bsSolid;
            TRect rect;
            Borland.Vcl.Windows.Unit.SetRectEmpty(out rect);
            // DT_CALCRECT only measures the text into the empty rectangle. The second DrawText
            // call below does the actual drawing.
            Borland.Vcl.Windows.Unit.DrawText(Self.Canvas.Handle, am.lb, -1, ref rect, Borland.Vcl.Windows.Unit.DT_CALCRECT | Borland.Vcl.Windows.Unit.DT_CENTER);
            // Moves the measured box so it ends two pixels from the right and bottom edges of the
            // client area.
            Borland.Vcl.Types.Unit.OffsetRect(ref rect, Self.ClientWidth - rect.Right - 2, Self.ClientHeight - rect.Bottom - 2);
            Borland.Vcl.Windows.Unit.DrawText(Self.Canvas.Handle, am.lb, -1, ref rect, Borland.Vcl.Windows.Unit.DT_CENTER);
            Borland.Vcl.Windows.Unit.ExcludeClipRect(Self.Canvas.Handle, rect.Left, rect.Top, rect.Right, rect.Bottom);
        }
        /// <summary>
        /// Shows the cursor at once through the Windows API and also stores it in the control's
        /// Cursor property.
        /// </summary>
        private static void SetCursorShape(TCustomSyntaxMemo Self, TCursor cur)
        {
            Borland.Vcl.Windows.Unit.SetCursor(Borland.Vcl.Forms.Unit.Screen.get_Cursors((int)cur));
            ((TControl)Self).Cursor = cur;
        }
        /// <summary>
        /// Returns true only when Pos lies strictly inside the text and sits between a '\r' and the
        /// '\n' after it. For example, in "a\r\nb", Pos 2 returns true and Pos 1 and Pos 3 return
        /// false.
        /// </summary>
        private static bool IsInsideLineBreak(TCustomSyntaxMemo Self, int Pos)
        {
            bool Result;
            if (Pos >= Self.Lines.TextLength() || (Self.Lines[Pos + 1] != '\n') || (Pos <= 0) || (Self.Lines[Pos] != '\r')) Result = false; else Result = true;
            return Result;
        }
        /// <summary>
        /// Maps a position through an edit of Count characters at range.Pos, where a negative Count
        /// means deletion. Positions at or before range.Pos stay the same. Later positions shift by
        /// Count but never move before range.Pos. For example, with Pos 10 and Count -5, 20 becomes
        /// 15 and 12 becomes 10.
        /// </summary>
        private static int AdjustPosForChange(ref ChangeRange range, int aPos)
        {
            int Result;
            Result = aPos;
            if (Result > range.Pos) Result = Borland.Vcl.Math.Unit.Max(Result + range.Count, range.Pos);
            return Result;
        }
        /// <summary>
        /// Counts the leading characters whose code is 32 or less. A null or empty string gives 0.
        /// </summary>
        private static int CountLeadingBlanks(string s)
        {
            int i; // Index

            i = 0;
            while (i < (s?.Length ?? 0) && s[i + 1 - 1] <= 32) i++;
            return i;
        }
        /// <summary>
        /// Returns the start of the word before pt. It scans left from min(pt.X, line length) and
        /// stops at the first non-word character that follows a word character. For example, in "ab
        /// cd" with X 5, it returns X 3. If the scan reaches column 0 inside a word, it returns
        /// column 0. If it finds no word at all, it moves to the end of the previous line, or to
        /// (0, 0) on the first line.
        /// </summary>
        private static TPoint FindPrevWordStart(TCustomSyntaxMemo Self, TPoint pt)
        {
            int i;
            bool inWord;
            string s;
            // A Y past the last line is clamped to the end of the document, or to (0, 0) when
            // there are no lines.
            if (pt.Y >= Self.Lines.Count) if (Self.Lines.Count == 0) return Borland.Vcl.Types.Unit.Point(0, 0); else return Borland.Vcl.Types.Unit.Point(Self.LineLength(Self.Lines.Count - 1), Self.Lines.Count - 1);

            inWord = false;
            s = Self.Lines.get_Strings(pt.Y);
            i = Borland.Vcl.Math.Unit.Min(pt.X, s?.Length ?? 0);
            if (i >= 1) do
                {
                    if (evriLin.Unit.IsWordChar(s[i - 1])) inWord = true; else if (inWord) return Borland.Vcl.Types.Unit.Point(i, pt.Y); // Found first entrance
                    i--;
                } while (!(i == 0)); // for

            if (inWord) return Borland.Vcl.Types.Unit.Point(0, pt.Y); else if (pt.Y > 0) return Borland.Vcl.Types.Unit.Point(Self.LineLength(pt.Y - 1), pt.Y - 1); else return Borland.Vcl.Types.Unit.Point(0, 0);
        }
        /// <summary>
        /// Returns the position of the first word character that follows a run of non-word
        /// characters after pt.X. For example, in "ab cd" from X 0 it returns 3. If no such
        /// character exists, it returns the line length.
        /// </summary>
        private static TPoint FindNextWordEnd(TCustomSyntaxMemo Self, TPoint pt)
        {
            bool pastWord;
            int len, c;
            if (pt.Y >= Self.Lines.Count) if (Self.Lines.Count == 0) return Borland.Vcl.Types.Unit.Point(0, 0); else return Borland.Vcl.Types.Unit.Point(Self.LineLength(Self.Lines.Count - 1), Self.Lines.Count - 1);

            // When pt is at or past the end of its line, the search moves to column 0 of the next
            // line, with pastWord already set, so a word at the very start of that line is
            // returned as X 0. On the last line pt is returned unchanged.
            pastWord = pt.X >= Self.LineLength(pt.Y);
            if (pastWord)
            {
                if (pt.Y >= Self.Lines.Count - 1) return pt;
                pt = Borland.Vcl.Types.Unit.Point(0, pt.Y + 1);
            }

            string s = Self.Lines.get_Strings(pt.Y);
            len = s?.Length ?? 0;
            for (c = pt.X + 1; c <= len; c++)
            {
                if (!evriLin.Unit.IsWordChar(s[c - 1])) pastWord = true; else if (pastWord) break;
            }

            return Borland.Vcl.Types.Unit.Point(c - 1, pt.Y);
        }
        /// <summary>
        /// Returns the column width of the line's leading blanks, with each tab advanced to
        /// TabList.NextTab. For example, if NextTab(0) is 4, "\t  x" gives 6. A line that is empty
        /// or holds only spaces and tabs gives -1.
        /// </summary>
        private static int GetIndentWidth(TCustomSyntaxMemo Self, string S)
        {
            int Result;
            int len;

            Result = 0;
            len = S?.Length ?? 0;
            for (int i = 1; i <= len; i++)
            {
                if (S[i - 1] == '\t') Result = Self.TabList.NextTab(Result); else if (S[i - 1] != ' ') return Result; else Result++;
            }

            Result = -1;
            return Result;
        }
        /// <summary>
        /// Scans upward from StartLine and returns the indent width, not the line index, of the
        /// first non-blank line whose indent is below LessThan. It returns 0 if no such line is
        /// found or the memo has no lines.
        /// </summary>
        private static int FindParentIndentLine(TCustomSyntaxMemo Self, int StartLine, int LessThan)
        {
            int i;
            int Result;
            if (Self.Lines.Count > 0)
            {
                i = StartLine;

                if (i >= 0) do
                    {
                        Result = GetIndentWidth(Self, Self.Lines.get_Strings(i));
                        if (Result != -1 && Result < LessThan)
                        {
                            return Result;
                        }

                        i--;
                    } while (!(i == -1)); // for
            }

            return 0;
        }
        /// <summary>
        /// Builds whitespace that reaches column Len. With soOptimalFill, it emits a tab for every
        /// tab stop that is not past Len and pads the rest with spaces. For example, with stops
        /// every 4 and Len 10, it gives two tabs and two spaces. Without that option it gives Len
        /// spaces.
        /// </summary>
        private static string MakeIndentString(TCustomSyntaxMemo Self, int Len)
        {
            int i, c;
            string Result;
            if ((Self.FOptions & TSyntaxMemoOptions.soOptimalFill) != 0)
            {
                Result = "";
                i = 0;
                while (true)
                {
                    c = Self.TabList.NextTab(i);
                    if (c <= Len) Result += "\t";
                    else
                    {
                        if (i >= Len)
                        {
                            break;
                        }

                        Result += Borland.Delphi.System.Unit.StringOfChar(' ', Len - i);
                        break;
                    }

                    i = c;
                }
            }
            else
            {
                Result = Borland.Delphi.System.Unit.StringOfChar(' ', Len);
            }

            return Result;
        }

        /// <summary>
        /// Classifies a character as 1 for a word character, 0 for a space or control character
        /// (code 32 or less), and 2 for any other symbol.
        /// </summary>
        private static byte GetCharClass(char C)
        {
            if (evriLin.Unit.IsWordChar(C))
            {
                return 1;
            }

            if (C <= 32)
            {
                return 0;
            }

            return 2;
        }

        /// <summary>
        /// Counts the run of characters that starts at Pos: a run of word characters or of symbols,
        /// plus the blanks after it. The run stops when the class rises, or when a word character
        /// follows a symbol. For example, "foo  bar" from 0 counts 5.
        /// </summary>
        private static int CountCharsForward(TCustomSyntaxMemo Self, int Pos)
        {

            byte charClass, prevClass;
            int count;
            count = 0;
            // prevClass starts at 3, above every class, so the first character is always counted.
            prevClass = 3;
            while (Pos < Self.Lines.TextLength())
            {
                charClass = GetCharClass(Self.Lines[Pos + 1]);
                if (charClass > prevClass || prevClass == 2 && charClass == 1)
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
        /// Counts the run of characters before Pos, going backward: one run of word characters or
        /// of symbols, plus the blanks before it, and never past position 0. For example, "a  foo"
        /// with Pos 6 counts 5.
        /// </summary>
        private static int CountCharsBackward(TCustomSyntaxMemo Self, int Pos)
        {
            byte charClass, prevClass;
            int count;
            count = 0;
            prevClass = 3;
            if (Pos > 0) do
                {
                    charClass = GetCharClass(Self.Lines[Pos]);
                    if (charClass > prevClass || prevClass == 2 && charClass == 1)
                    {
                        break;
                    }

                    count++;
                    Pos--;
                    prevClass = charClass;
                } while (!(Pos <= 0)); // while

            return count;
        }
        /// <summary>
        /// Replaces one character of the string by rebuilding it from a char array, and passes the
        /// new string back through ref.
        /// </summary>
        private static void SetCharAt(ref string s, int index, char c)
        {
            char[] chars = s.ToCharArray();
            chars[index] = c;
            s = new string(chars);
        }
        /// <summary>
        /// Changes case for Count characters starting at Pos. Oper 0 makes them upper case and 1
        /// lower case. Oper 2 swaps the case, lowering each character that uppercasing leaves the
        /// same. Oper 3 uppercases each letter that follows a character with code 32 or less and
        /// lowercases the other letters. Any other Oper changes nothing.
        /// </summary>
        private static void ChangeTextCase(TCustomSyntaxMemo Self, int Pos, int Count, int Oper)
        {
            int i, len;
            char c;
            string text;
            string original;
            text = Self.Lines.SubString(Pos + 1, Count);
            original = text;
            len = text?.Length ?? 0;
            switch (Oper)
            {
                case 0:
                    for (i = 1; i <= len; i++) SetCharAt(ref text, i - 1, evriLin.Unit.ecUpCase(text[i - 1]));
                    break;
                case 1:
                    for (i = 1; i <= len; i++) SetCharAt(ref text, i - 1, evriLin.Unit.ecLoCase(text[i - 1]));
                    break;
                case 2:
                    for (i = 1; i <= len; i++)
                    {
                        c = evriLin.Unit.ecUpCase(text[i - 1]);
                        if (c == text[i - 1]) SetCharAt(ref text, i - 1, evriLin.Unit.ecLoCase(c)); else SetCharAt(ref text, i - 1, c);
                    }

                    break;
                case 3:
                    for (i = 1; i <= len; i++)
                    {
                        // Lines[Pos + i - 1] is the character just before text[i - 1] in the
                        // document. A letter at document position 0 has no character before it and
                        // is lowercased.
                        if (evriLin.Unit.IsLetter(text[i - 1])) if (Pos + i - 1 > 0 && Self.Lines[Pos + i - 1] <= 32) SetCharAt(ref text, i - 1, evriLin.Unit.ecUpCase(text[i - 1])); else SetCharAt(ref text, i - 1, evriLin.Unit.ecLoCase(text[i - 1]));
                    }

                    break;
            }

            // The text is replaced only when it changed, so a no-op case change makes no edit.
            if (text != original) Self.ReplaceText(Pos, Count, text);
        }
        /// <summary>
        /// Applies ChangeTextCase to each line of the column block. BeginUpdate and EndUpdate are
        /// paired in try/finally, so the update count is restored even if an edit throws.
        /// </summary>
        private static void ChangeBlockCase(TCustomSyntaxMemo Self, int Oper)
        {
            int lastLine;
            int start, len; // Line pos; Block length

            Self.BeginUpdate();
            try
            {
                lastLine = Self.FBlock.Bottom;
                for (int line = Self.FBlock.Top; line <= lastLine; line++)
                {
                    start = Self.LogToLinesPos(Borland.Vcl.Types.Unit.Point(Self.FBlock.Left, line)).X;
                    int end = Self.LogToLinesPos(Borland.Vcl.Types.Unit.Point(Self.FBlock.Right, line)).X;
                    // The block's logical columns are mapped to string indexes, and the right edge
                    // is clamped to the line length. A line shorter than the block's left edge
                    // gives a length of 0 or less and is skipped.
                    len = Borland.Vcl.Math.Unit.Min(Self.LineLength(line), end) - start;
                    if (len > 0)
                    {
                        start = Self.CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(start, line));
                        ChangeTextCase(Self, start, len, Oper);
                    }
                }
            }
            finally
            {
                Self.EndUpdate();
            }
        }
        /// <summary>
        /// Looks at the lines above Line, nearest first, for a word start: a character above 32
        /// right after one of 32 or less, at a string index past the one for column x. It returns
        /// the logical column of the first one found, or the next tab stop after x if none is
        /// found.
        /// </summary>
        private static int FindNextWordStartLog(TCustomSyntaxMemo Self, int x, int Line)
        {
            int i, len;
            string s;
            if (Line > 0) do
                {
                    Line--;
                    // The +2 makes the first checked pair the characters at the mapped index and
                    // the index after it, so only word starts to the right of x's own character
                    // count.
                    int start = Self.LogToLinesPos(Borland.Vcl.Types.Unit.Point(x, Line)).X + 2;
                    s = Self.Lines.get_Strings(Line);
                    len = s?.Length ?? 0;
                    for (i = start; i <= len; i++)
                    {
                        if (s[i - 1 - 1] <= 32 && s[i - 1] > 32) return Self.LinesPosToLog(Borland.Vcl.Types.Unit.Point(i - 1, Line)).X;
                    }
                } while (!(Line <= 0));

            return Self.TabList.NextTab(x);
        }
        /// <summary>
        /// Returns the zero-based index of the first character above 32, or 0 for a blank string.
        /// The result is therefore the same for a blank line and for a line whose first character
        /// is text.
        /// </summary>
        private static int FirstNonSpaceIndex(string s)
        {
            int len = s?.Length ?? 0;
            for (int i = 1; i <= len; i++)
            {
                if (s[i - 1] > 32) return i - 1;
            }

            return 0;
        }
        /// <summary>
        /// Returns the length up to and including the last character above 32, or 0 for a blank
        /// string. For example, "  ab  " gives 4, while FirstNonSpaceIndex gives 2.
        /// </summary>
        private static int LastNonSpaceIndex(string s)
        {
            int i; // Index

            int Result;
            i = s?.Length ?? 0;
            if (i >= 1) do
                {
                    if (s[i - 1] > 32) return Result = i;
                    i--;
                } while (!(i == 0)); // for

            Result = 0;
            return Result;
        }
        /// <summary>
        /// Moves up from the top line's pixel position by the text area height less one default
        /// line, and converts the result to a line with LineAtPos. Keeping one line from the
        /// previous page in view is the reason for the subtraction.
        /// </summary>
        private static int GetPageUpLine(TCustomSyntaxMemo Self)
        {
            int y;
            y = Self.CaretToMouse(0, Self.TopLine).Y;
            y = y - (Self.ClientHeight - Self.FMargine.Top - Self.FMargine.Bottom - Self.DefTextExt().cy);
            return Self.LineAtPos(ref y);
        }
        private static int GetPageDownLine(TCustomSyntaxMemo Self)
        {
            // attempt to find the physical
            //     line at the bottom of the client area
            int y;
            y = Self.CaretToMouse(0, Self.TopLine).Y;
            y = y + (Self.ClientHeight - Self.FMargine.Top - Self.FMargine.Bottom - Self.DefTextExt().cy);
            return Self.LineAtPos(ref y);
        }
        /// <summary>
        /// Handles caret moves that depend on screen layout and returns whether the command was
        /// handled. smUp and smDown are always handled. Line start and end commands are handled
        /// only when word wrap splits the caret line into several rows. Every other case returns
        /// false.
        /// </summary>
        private static bool ProcessCaretCommand(TCustomSyntaxMemo Self, ref CommandHolder holder)
        {
            // Determine where we should move
            bool handled;
            int i, k;
            TLineInfo info;
            TPoint p = default;
            handled = false;
            if (holder.Command == ecCmdConst.Unit.smUp || holder.Command == ecCmdConst.Unit.smDown)
            {
                // move one screen line up or down
                handled = true;
                p = Self.CaretToMouse(Self.FCaretPos.X, Self.FCaretPos.Y);
                i = Self.SingleLineHeight(Self.FCaretPos.Y);
                // Half a default character width is added so the pixel point lands inside a
                // character cell rather than on its edge.
                p.X = p.X + Self.DefTextExt().cx / 2;
                switch (holder.Command)
                {
                    case ecCmdConst.Unit.smUp:
                        // Up moves half the caret line's height above the line. Down moves one and
                        // a half heights, past the line's bottom and into the next line.
                        p.Y = p.Y - (i / 2);
                        break;
                    case ecCmdConst.Unit.smDown:
                        p.Y = p.Y + ((i / 2) + i);
                        break;
                }

                Self.CaretPos = Self.MouseToCaret(p.X, p.Y);
            }
            else
            {
                if (Self.FWordWrap)
                {
                    // Word wrap is on - go to start/end of wrapped line
                    //   instead of wrapped text line
                    info = Self.GetLineInfo(Self.FCaretPos.Y);
                    if (info.LineCount > 1)
                    {
                        switch (holder.Command)
                        {
                            case ecCmdConst.Unit.smLineStart:
                            case ecCmdConst.Unit.smLineEnd:
                            case ecCmdConst.Unit.smFirstLetter:
                            case ecCmdConst.Unit.smLastLetter:
                                // The loop looks for the last word break at or before the caret. i
                                // becomes the index of the wrapped row that holds the caret. For
                                // example, with breaks 10 and 20 and the caret at X 15, i is 1,
                                // the row starts at 10, and it ends at 19.
                                i = 0;
                                k = info.LineCount - 2;
                                if (k >= 0) do
                                    {
                                        if (info.get_WordBreaks(k) <= Self.FCaretPos.X)
                                        {
                                            i = k + 1;
                                            break;
                                        }

                                        k--;
                                    } while (!(k == -1)); // for

                                if (i == 0) p.X = 0; else p.X = info.get_WordBreaks(i - 1);
                                // Here p.Y holds a column, not a pixel: the row's end, which is
                                // the line length on the last row and one before the next break
                                // otherwise.
                                if (i >= info.LineCount - 1) p.Y = Self.LineLength(Self.FCaretPos.Y); else p.Y = info.get_WordBreaks(i) - 1;
                                switch (holder.Command)
                                {
                                    case ecCmdConst.Unit.smLineStart:
                                    case ecCmdConst.Unit.smFirstLetter:
                                        Self.CaretPos = Borland.Vcl.Types.Unit.Point(p.X, Self.FCaretPos.Y);
                                        break;
                                    case ecCmdConst.Unit.smLineEnd:
                                    case ecCmdConst.Unit.smLastLetter:
                                        Self.CaretPos = Borland.Vcl.Types.Unit.Point(p.Y, Self.FCaretPos.Y);
                                        break;
                                }

                                handled = true;
                                break;
                            default:
                                handled = false;
                                break;
                        }
                    }
                }
            }

            return handled;
        }
        /// <summary>
        /// Like GetIndentWidth, but it uses IsSpaceChar to find the end of the indent and returns
        /// the width reached even when the whole line is blank, instead of -1.
        /// </summary>
        private static int GetLineIndentWidth(TCustomSyntaxMemo Self, int Line)
        {
            int Result;
            int len;
            string s;
            Result = 0;
            s = Self.Lines.get_Strings(Line);
            len = s?.Length ?? 0;
            for (int i = 1; i <= len; i++)
            {
                if (s[i - 1] == '\t') Result = Self.TabList.NextTab(Result); else if (!evriLin.Unit.IsSpaceChar(s[i - 1])) break; else Result++;
            }

            return Result;
        }
        /// <summary>
        /// Line callback for iterating visible lines. It gets the line's info from the FLinesDesc
        /// cache and skips hidden lines without stopping. It passes the line to state.Proc and
        /// records the line in state.Result when Proc asks to stop. Param1 and Param2 are handed to
        /// Proc in the opposite order from this method's parameters.
        /// </summary>
        private static bool Prc(ref int Param2, ref int Param1, ref LineIterationState state, TCustomSyntaxMemo Self, int Line)
        {
            TLineInfo info;
            bool stop;
            stop = false;
            // Info missing from the cache is built with GetLineInfo only when DefinedLine is set.
            // Otherwise Proc receives null.
            if (Line >= Self.FLinesDesc.Count || Self.FLinesDesc[Line] == null) if (state.DefinedLine) info = Self.GetLineInfo(Line); else info = null; else
            {
                info = Self.FLinesDesc[Line] as TLineInfo;
                if (state.DefinedLine && info.Invalid) info = Self.GetLineInfo(Line);
                if (info.Hidden)
                {
                    return stop;
                }
            }

            state.Proc(Line, info, ref Param1, ref Param2, ref stop);
            if (stop) state.Result = Line;

            return stop;
        }
        /// <summary>
        /// Counts whole visible lines that fit in the remaining height Param1. Zero-height lines
        /// are ignored. A line taller than what remains stops the iteration. For example, with 30
        /// pixels left and 12-pixel lines, two lines are counted, 6 pixels remain, and the third
        /// stops it.
        /// </summary>
        private static void SkipVisibleLine(ref int Param2, ref bool Stop, ref int Param1, int H)
        {
            if (H != 0) if (H > Param1) Stop = true; else
                {
                    Param1 = Param1 - H;
                    Param2 = Param2 + 1;
                }
        }
        /// <summary>
        /// Places the top of the view so the caret's row sits near the bottom of a view that is
        /// tHeight pixels tall. It starts at the caret's row and moves the top up row by row while
        /// the heights still fit in k. UpdateEditor runs in finally, so it is called on every exit,
        /// including the early returns.
        /// </summary>
        private static void AdjustTopLineForHeight(TCustomSyntaxMemo Self, ref HeightHolder holder)
        {
            try
            {
                int k;
                TLineInfo info, prevInfo;
                k = holder.tHeight - Self.DefTextExt().cy;
                Self.FLeftTopPos.Y = Self.FCaretPos.Y;
                info = Self.GetLineInfo(Self.FLeftTopPos.Y);
                Self.FTopSubLine = info.SubLineForPos(Self.FCaretPos.X);
                while (Self.FTopSubLine > 0)
                {
                    // Each step takes off the height of the current top row. The top stays on the
                    // row whose height made k negative.
                    k = k - info[Self.FTopSubLine];
                    if (k < 0)
                    {
                        return;
                    }

                    Self.FTopSubLine--;
                }

                k = k - info[0];
                // Once the caret line's first row is reached, the search continues from the line
                // above through IterateVisibleLines with IsLineAtPos, with k passed by ref.
                Self.FLeftTopPos.Y = Self.IterateVisibleLines(new TLineIterator(Self.IsLineAtPos), Self.FLeftTopPos.Y - 1, ref k, ref Unit.NULL, true, false);
                // A negative line means the lines above did not fill the height, so the view goes
                // to the start of the document.
                if (Self.FLeftTopPos.Y < 0)
                {
                    Self.FLeftTopPos.Y = 0;
                    Self.FTopSubLine = 0;
                }
                else
                {
                    prevInfo = Self.GetLineInfo(Self.FLeftTopPos.Y);
                    // The top then starts at the last row of the line found and moves up while k
                    // is still positive.
                    Self.FTopSubLine = prevInfo.LineCount - 1;
                    while (Self.FTopSubLine > 0 && k > 0)
                    {
                        k = k - prevInfo[Self.FTopSubLine];
                        if (k < 0)
                        {
                            return;
                        }

                        Self.FTopSubLine--;
                    }
                }
            }
            finally
            {
                Self.UpdateEditor();
            }
        }
        /// <summary>
        /// Appends a separator item, which VCL draws for the caption "-", and leaves it in
        /// holder.MenuItem.
        /// </summary>
        private static void AddPopupLine(TCustomSyntaxMemo Self, ref PopupMenuHolder holder)
        {
            holder.MenuItem = new TMenuItem(Self);
            holder.MenuItem.Caption = "-";
            holder.Result.Items.Add(holder.MenuItem);
        }
        /// <summary>
        /// Appends a menu item for command cmd. Commands not found in ecCommands add nothing. Tag
        /// stores cmd so the shared StdCmdPopupExec handler can tell which item was clicked, and
        /// Enabled reflects IsCommandEnabled when the menu is built.
        /// </summary>
        private static void BuildPopupItem(TCustomSyntaxMemo Self, ref PopupMenuHolder holder, int cmd)
        {
            TecCommand command;
            command = ecKeyMap.Unit.ecCommands.FindCommand(cmd);
            if (command != null)
            {
                holder.MenuItem = new TMenuItem(Self);
                holder.MenuItem.Caption = command.Caption;
                holder.MenuItem.Tag = cmd;
                holder.MenuItem.Enabled = Self.IsCommandEnabled(cmd, null);
                holder.MenuItem.OnClick = Self.StdCmdPopupExec;
                holder.Result.Items.Add(holder.MenuItem);
            }
        }
    }
    /// <summary>
    /// Typed collection of TBookmark items owned by a memo. GetOwner returns that memo, and the
    /// indexer and Add cast the base collection's items to TBookmark.
    /// </summary>
    public class TBookmarks : TCollection
    {
        static TBookmarks()
        {
            // Runs Unit's static constructor before TBookmarks is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        internal TCustomSyntaxMemo FOwner;
        internal TBookmark GetItem(int Index) => base.get_Items(Index) as TBookmark;
        protected internal override System.MarshalByRefObject GetOwner() => FOwner;
        public TBookmarks(TCustomSyntaxMemo AOwner) : base(TBookmark.BookmarkFactory.rx) => FOwner = AOwner;
        public TBookmark Add() => base.Add() as TBookmark;
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public TBookmark this[int Index] => GetItem(Index);
    }
}
