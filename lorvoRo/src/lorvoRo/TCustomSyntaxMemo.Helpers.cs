/*
 * Static helpers for the syntax memo, each taking the control as an explicit Self and working on
 * its lines, caret, block and layout fields. Case changes flow from TransformCaseInBlock, which
 * maps each row of the rectangular block to an absolute text range, into TransformCaseInRange,
 * which rewrites that range through ReplaceText. Scanning helpers find indent stops and first or
 * last non-blank characters, while the page and caret helpers convert between caret and pixel
 * coordinates to pick lines. InvokeLineIterator runs a caller-supplied procedure for one line,
 * StepVisibleLines counts lines that fit into a pixel height, and ScrollToCaret rewrites
 * FLeftTopPos and FTopSubLine before calling UpdateEditor. The last two helpers append items to
 * the menu held in a MenuPick state.
 */
namespace lorvoRo
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using ecKeyMap;
using ixteLio;
using evriLin;
using lorvoRo;
    
public partial class TCustomSyntaxMemo : Borland.Vcl.TCustomControl, ixteLio.IecTextClient, 
            ixteLio.IecSyntClient
{
    /// <summary>
    ///  Replaces the character at the given zero-based index of the string
    /// </summary>
    private static void SetStringChar(ref string s, int index, char c)
    {
        // Strings are immutable, so each call copies to a char array and builds a new string;
        // index is zero-based and must lie inside s.
        char[] chars = s.ToCharArray();
        chars[index] = c;
        s = new string(chars);
    }
    
    /// <summary>
    ///  Alters register of given text
    /// </summary>
    internal static void TransformCaseInRange([In] TCustomSyntaxMemo Self, int Pos, int Count, int Oper)
    {
        int k;
        int i;
        char c;
        int j, h;
        string s = Self.Lines.SubString(Pos + 1, Count);
        string s1 = s;
        // Oper selects the change: 0 upper, 1 lower, 2 invert, 3 sentence case. Any other value
        // leaves s equal to s1, so nothing is replaced. Each loop runs k from 1 to the length
        // inclusive, with the bound raised once to act as an exclusive stop; an empty range skips
        // the loop.
        switch (Oper)
        {
            case 0:
            i = 1;
            j = s?.Length ?? 0;
            k = i;
            if (j >= k)
            {
                j++;
                do    {
                        //uppercase
                        SetStringChar(ref s, k - 1, evriLin.Units.evriLin.ecUpCase(s[k - 1]));
                        k++;
                } while (k != j);
            }
            
            break;
            case 1:
            i = 1;
            j = s?.Length ?? 0;
            k = i;
            if (j >= k)
            {
                j++;
                do    {
                        //lowercase
                        SetStringChar(ref s, k - 1, evriLin.Units.evriLin.ecLoCase(s[k - 1]));
                        k++;
                } while (k != j);
            }
            
            break;
            case 2:
            i = 1;
            h = s?.Length ?? 0;
            k = i;
            if (h >= k)
            {
                h++;
                do    {
                        //invertcase
                        c = evriLin.Units.evriLin.ecUpCase(s[k - 1]);
                        if (c == s[k - 1])
                        {
                            SetStringChar(ref s, k - 1, evriLin.Units.evriLin.ecLoCase(c));
                        }
                        else
                        {
                            SetStringChar(ref s, k - 1, c);
                        }
                        
                        k++;
                } while (k != h);
            }
            
            break;
            case 3:
            int j1 = 1;
            i = s?.Length ?? 0;
            k = j1;
            if (i >= k)
            {
                i++;
                do    {
                        //sentencecase
                        if (evriLin.Units.evriLin.IsLetter(s[k - 1]))
                        {
                            // A letter is raised only when the character of Lines at Pos + k - 1
                            // has a code at or below space and that index is above zero; otherwise
                            // it is lowered, so at index zero a letter always becomes lower case.
                            // The test reads Lines, not s, so changes made earlier in this call do
                            // not affect it, and non-letters are left alone.
                            if ((Pos + k - 1 > 0) && (Self.Lines[Pos + k - 1] <= (UInt16) ' '))
                            {
                                SetStringChar(ref s, k - 1, evriLin.Units.evriLin.ecUpCase(s[k - 1]));
                            }
                            else
                            {
                                SetStringChar(ref s, k - 1, evriLin.Units.evriLin.ecLoCase(s[k - 1]));
                            }
                            
                        }
                        
                        k++;
                } while (k != i);
            }
            
            break;
        }
        
        // ReplaceText runs only when some character actually changed, so a range that is already
        // correct produces no edit.
        if (string.CompareOrdinal(s, s1) != 0)
        {
            Self.ReplaceText(Pos, Count, s);
        }
        
    
    }
    
    /// <summary>
    ///  Alters register of selected text
    /// </summary>
    internal static void TransformCaseInBlock([In] TCustomSyntaxMemo Self, int Oper)
    {
        // BeginUpdate pairs with EndUpdate in finally, so the two stay balanced even if a
        // replacement throws.
        Self.BeginUpdate();
        try
        {
            int j;
            int p1;
            int i;
            Borland.Vcl.TPoint p;
            int h1;
            TRect h;
            int bh;
            int b;
            int bfat;
            int v;
            int s;
            int j0;
            int f;
            int r;
            int d;
            h = Self.FBlock;
            bh = h.Top;
            d = h.Bottom;
            b = bh;
            // Rows run from the block's Top to Bottom inclusive, and every row uses the same Left
            // and Right columns, so the block is handled as a rectangle.
            if (d >= b)
            {
                d++;
                do        {
                    // The block's logical columns are mapped to string columns for this row, and
                    // the end is clamped to the line length. Example: string columns 2 and 10 on a
                    // 5-character line give Min(5, 10) - 2 = 3 characters; rows shorter than the
                    // start give zero or less and are skipped.
                    p = Self.LogToLinesPos(Borland.Vcl.Units.Types.Point(Self.FBlock.Left, b));
                    h1 = p.X;
                    bfat = Self.FBlock.Right;
                    p = Self.LogToLinesPos(Borland.Vcl.Units.Types.Point(bfat, b));
                    p1 = p.X;
                    s = h1;
                    f = Self.LineLength(b);
                    j0 = Borland.Vcl.Units.Math.Min(f, p1);
                    i = j0 - s;
                    if (i > 0)
                    {
                        v = i;
                        r = s;
                        j = Self.CaretPosToStrPos(Borland.Vcl.Units.Types.Point(r, b));
                        TransformCaseInRange(Self, j, v, Oper);
                    }
                    
                    b++;
                } while (b != d);
            }
            
        }
        finally
        {
            Self.EndUpdate();
        }
        
    
    }
    
    /// <summary>
    ///  Finds absolute position of a word started from the left on Line,
    ///  x is suggested position of and word on the right
    /// </summary>
    internal static int FindNextIndentStop([In] TCustomSyntaxMemo Self, int x, int Line)
    {
        int Result;
        int a;
        int b;
        
        if (Line > 0)
        {
            do        {
                Line--;
                int k;
                int i;
                string s;
                int j;
                int k2;
                // x becomes string column p.X on the scanned line, and the scan tests the pairs
                // s[a-2], s[a-1], starting with s[p.X], s[p.X+1], so only words beginning after
                // that column count. Example: p.X 3 on "ab  cd" finds s[3] blank and s[4] 'c',
                // giving column 4, which is converted back to a logical column.
                Borland.Vcl.TPoint p = Self.LogToLinesPos(Borland.Vcl.Units.Types.Point(x, Line));
                i = p.X + 1;
                k = i + 1;
                s = Self.Lines.get_Strings(Line);
                j = k;
                k2 = s?.Length ?? 0;
                a = j;
                if (k2 >= a)
                {
                    k2++;
                    do            {
                            if ((s[a - 1 - 1] <= (UInt16) ' ') && (s[a - 1] > (UInt16) ' '))
                            {
                                b = a - 1;
                                Result = Self.LinesPosToLog(Borland.Vcl.Units.Types.Point(b, Line)).X;
                                return Result;
                            }
                            
                            a++;
                    } while (a != k2);
                }
                
            } while (Line > 0);
        
        }
        
        Result = Self.TabList.NextTab(x);
        return Result;
    
    }
    
    /// <summary>
    ///  Returns position of the first non-space character at the string or 0 if string is empty
    /// </summary>
    internal static int FirstNonBlankIndex([In] string s)
    {
        int Result;
        int k = 1;
        int k1 = s?.Length ?? 0;
        int a = k;
        if (k1 >= a)
        {
            k1++;
            do        {
                // Blank here is any character with a code at or below space, tabs included. The
                // result is zero-based: "  ab" gives 2, while an empty or all-blank string also
                // gives 0.
                if (s[a - 1] > (UInt16) ' ')
                {
                    Result = a - 1;
                    return Result;
                }
                
                a++;
            } while (a != k1);
        }
        
        Result = 0;
        return Result;
    
    }
    
    /// <summary>
    ///  Returns position of the last non-space character at the string or 0 if string is empty
    /// </summary>
    internal static int LastNonBlankIndex([In] string s)
    {
        int Result;
        int i;
        
        i = s?.Length ?? 0;
        if (i >= 1)
        {
            do        {
                // Unlike FirstNonBlankIndex, the result is a one-based position equal to the
                // length without trailing blanks: "ab  " gives 2, and an all-blank string gives 0.
                if (s[i - 1] > (UInt16) ' ')
                {
                    Result = i;
                    return Result;
                }
                
                i--;
            } while (i != 0);
        }
        
        Result = 0;
        return Result;
    
    }
    
    /// <summary>
    ///  Returns the line lying one page above the top visible line
    /// </summary>
    internal static int GetPageUpLine([In] TCustomSyntaxMemo Self)
    {
        int Result;
        int i;
        // Takes the pixel Y of the top visible line and moves it up by the text area's height less
        // one default line height, then LineAtPos turns that pixel back into a line. Example:
        // ClientHeight 400, margins 2 and 2 and a line height of 16 give a 380-pixel step.
        i = Self.CaretToMouse(0, Self.TopLine).Y;
        i -= Self.ClientHeight - Self.FMargine.Top - Self.FMargine.Bottom - Self.DefTextExt().cy;
        Result = Self.LineAtPos(ref i);
        return Result;
    
    }
    
    /// <summary>
    ///  Returns number of last visible line
    /// </summary>
    internal static int GetPageDownLine([In] TCustomSyntaxMemo Self)
    {
        int Result;
        int i;
        // The same step as GetPageUpLine, taken downward from the top line's pixel Y.
        i = Self.CaretToMouse(0, Self.TopLine).Y;
        i += Self.ClientHeight - Self.FMargine.Top - Self.FMargine.Bottom - Self.DefTextExt().cy;
        Result = Self.LineAtPos(ref i);
        return Result;
    
    }
    
    /// <summary>
    ///  Moves cursor according to given command. Redefined commands: ecUp(3),
    ///  ecDown(4),ecLineStart(7),ecSmartLineStart(18),ecLineEnd(8),ecSmartLineEnd(19)
    /// </summary>
    internal static bool MoveCaretForCommand([In] TCustomSyntaxMemo Self, [In] ref CommandState b)
    {
        bool Result = false;
        int p2;
        int p1;
        TLineInfo k2;
        Borland.Vcl.TPoint p;
        
        // Up and down go through pixel coordinates: the caret point is shifted half a character
        // right, then half the current line's height up or one and a half heights down, and
        // MouseToCaret maps it back to a caret. Example: a height of 16 moves 8 pixels up or 24
        // down.
        if ((b.Command == 3) || (b.Command == 4))
        {
            Result = true;
            p = Self.CaretToMouse(Self.FCaretPos.X, Self.FCaretPos.Y);
            p1 = Self.SingleLineHeight(Self.FCaretPos.Y);
            p.X = p.X + Self.DefTextExt().cx / 2;
            switch (b.Command)
            {
                case 3:        //ecUp
                        p.Y = p.Y - p1 / 2;
                break;
                case 4:        //ecDown
                        p.Y = p.Y + (p1 / 2 + p1);
                break;
            }
            
            Self.CaretPos = Self.MouseToCaret(p.X, p.Y);
        }
        else
        {
            // Without word wrap, on a line with a single sub-line, or for any other command, the
            // result stays false.
            if (Self.FWordWrap)
            {
                k2 = Self.GetLineInfo(Self.FCaretPos.Y);
                if (k2.LineCount > 1)
                {
                    switch (b.Command)
                    {
                        case 7:     //ecLineStart
                        case 18:    //ecSmartLineStart
                        case 8:     //ecLineEnd
                        case 19:    //ecSmartLineEnd
                        p2 = 0;
                        p1 = k2.LineCount - 2;
                        if (p1 >= 0)
                        {
                            do
                        {
                                if (k2.get_WordBreaks(p1) <= Self.FCaretPos.X)
                                {
                                    p2 = p1 + 1;
                                    break;
                                }
                                
                                p1--;
                            } while (p1 != -1);
                        }
                        
                        if (p2 == 0)
                        {
                            p.X = 0;
                        }
                        else
                        {
                            p.X = k2.get_WordBreaks(p2 - 1);
                        }
                        
                        if (p2 >= (k2.LineCount - 1))
                        {
                            p.Y = Self.LineLength(Self.FCaretPos.Y);
                        }
                        else
                        {
                            p.Y = k2.get_WordBreaks(p2) - 1;
                        }
                        
                        switch (b.Command)
                        {
                            case 7:        //ecLineStart
                            case 18:        //ecSmartLineStart
                            Self.CaretPos = Borland.Vcl.Units.Types.Point(p.X, Self.FCaretPos.Y);
                            break;
                            case 8:        //ecLineEnd
                            case 19:        //ecSmartLineEnd
                            Self.CaretPos = Borland.Vcl.Units.Types.Point(p.Y, Self.FCaretPos.Y);
                            break;
                        }
                        
                        Result = true;
                        break;
                        default:
                        Result = false;
                        break;
                    }
                }
                
            }
            
        }
        
        return Result;
    
    }
    
    /// <summary>
    ///  Calcultes the indent of the line due to tab list
    /// </summary>
    internal static int GetLeadingIndentWidth([In] TCustomSyntaxMemo Self, int Line)
    {
        int Result;
        int i, j;
        
        // Walks the leading whitespace: a tab jumps to TabList.NextTab of the width so far, any
        // other space character adds one, and the first other character ends the walk. Example: if
        // NextTab(0) is 4, a tab followed by two spaces gives 6.
        Result = 0;
        string rs = Self.Lines.get_Strings(Line);
        i = 1;
        j = rs?.Length ?? 0;
        int ai = i;
        if (j >= ai)
        {
            j++;
            do        {
                if (rs[ai - 1] == '\t')
                {
                    Result = Self.TabList.NextTab(Result);
                }
                else
                {
                    if (!evriLin.Units.evriLin.IsSpaceChar(rs[ai - 1]))
                    {
                        break;
                    }
                    
                    Result++;
                }
                
                ai++;
            } while (ai != j);
        }
        
        return Result;
    
    }
    
    /// <summary>
    ///  Invokes the line iterator for a line that is not hidden
    /// </summary>
    internal static bool InvokeLineIterator([In] ref int Param2, [In] ref int Param1, [In] ref LineIterationState b, [In] TCustomSyntaxMemo Self, int Line)
    {
        TLineInfo fLines;
        bool Result = false;
        
        // Lines with no cached descriptor are never treated as hidden; they get fresh info only
        // when DefinedLine is set, and otherwise Proc receives null. A cached descriptor is
        // refreshed when DefinedLine is set and it is marked Invalid.
        if ((Line >= Self.FLinesDesc.Count) || (Self.FLinesDesc[Line] == null))
        {
            if (b.DefinedLine)
            {
                fLines = Self.GetLineInfo(Line);
            }
            else
            {
                fLines = null;
            }
            
        }
        else
        {
            fLines = (TLineInfo) Self.FLinesDesc[Line];
            if (b.DefinedLine && fLines.Invalid)
            {
                fLines = Self.GetLineInfo(Line);
            }
            
            if (fLines.Hidden)
            {
                return Result;
            }
            
        }
        
        // Proc gets Param1 before Param2, the reverse of this method's own parameter order, and
        // sets Result through its last argument; a true result records this line in b.Result.
        b.Proc(Line, fLines, ref Param1, ref Param2, ref Result);
        // line at found position
        if (Result)
        {
            b.Result = Line;
        }
        
        return Result;
    
    }
    
    /// <summary>
    ///  Counts a line of height H while it fits into the remaining height Param1
    /// </summary>
    internal static void StepVisibleLines([In] ref int Param2, [In] ref bool Stop, [In] ref int Param1, int H)
    {
        // Zero-height lines are passed over without counting or stopping. A line that still fits
        // is deducted and counted, and the first one that does not fit sets Stop and leaves Param1
        // and Param2 as they were. Example: 50 pixels and lines of 16 count three lines, leave 2
        // and stop at the fourth.
        if (H != 0)
        {
            if (H > Param1)
            {
                //beyond the top or bottom edge of the control
                Stop = true;
            }
            else
            {
                Param1 -= H;
                Param2++;
            }
            
        }
        
    }
    
    /// <summary>
    ///  Tries to find left-top visible line so that it can fill all visible part of control
    /// </summary>
    internal static void ScrollToCaret([In] TCustomSyntaxMemo Self, [In] ref TextHeightState b)
    {
        try
        {
            TLineInfo g;
            int s;
            int j;
            // s starts as the available height minus one default line height and shrinks by each
            // sub-line height laid out upward from the caret; once it goes negative the search
            // ends with the current top.
            s = b.tHeight - Self.DefTextExt().cy;
            // just for one line
            Self.FLeftTopPos.Y = Self.FCaretPos.Y;
            g = Self.GetLineInfo(Self.FLeftTopPos.Y);
            Self.FTopSubLine = g.SubLineForPos(Self.FCaretPos.X);
            while (Self.FTopSubLine > 0)
            {
                s -= g[Self.FTopSubLine];
                if (s < 0)
                {
                    //out of range
                    return;
                }
                
                Self.FTopSubLine--;
                
            }
            
            s -= g[0];
            // The remaining height goes to IterateVisibleLines by ref, starting at the line above,
            // and whatever it leaves in s is reused below. A negative result line is clamped to
            // the first line and sub-line.
            Self.FLeftTopPos.Y = Self.IterateVisibleLines(new TLineIterator(Self.IsLineAtPos), Self.FLeftTopPos.Y - 1, ref s, ref lorvoRo.Units.lorvoRo.NULL, true, false);
            if (Self.FLeftTopPos.Y < 0)
            {
                Self.FLeftTopPos.Y = 0;
                Self.FTopSubLine = 0;
            }
            else
            {
                g = Self.GetLineInfo(Self.FLeftTopPos.Y);
                j = g.LineCount - 1;
                Self.FTopSubLine = j;
                while ((Self.FTopSubLine > 0) && (s > 0))
                {
                    s -= g[Self.FTopSubLine];
                    if (s < 0)
                    {
                        //out of range
                        return;
                    }
                    
                    Self.FTopSubLine--;
                    
                }
                
            }
            
        }
        finally
        {
            // Runs in finally, so it also follows the early returns.
            Self.UpdateEditor();
        }
        
    
    }
    
    /// <summary>
    ///  insert separator menu item
    /// </summary>
    internal static void AddMenuSeparator([In] TCustomSyntaxMemo Self, [In] ref MenuPick b)
    {
        // Items are owned by the memo, and a caption of "-" is the VCL convention for a separator.
        // b.Result must be a TMenu, and b.Item is left pointing at the new item.
        b.Item = new Borland.Vcl.TMenuItem(Self);
        b.Item.Caption = "-";
        ((Borland.Vcl.TMenu) b.Result).Items.Add(b.Item);
    }
    
    /// <summary>
    ///  insert new 'std command' menu item
    /// </summary>
    internal static void AddCommandMenuItem([In] TCustomSyntaxMemo Self, [In] ref MenuPick b, int cmd)
    {
        TecCommand f = ecKeyMap.Units.ecKeyMap.ecCommands.FindCommand(cmd);
        // An unknown command id adds nothing and leaves b.Item as it was. Enabled is computed once
        // here, and Tag stores the command id on the item that raises the shared StdCmdPopupExec
        // handler.
        if (f != null)
        {
            b.Item = new Borland.Vcl.TMenuItem(Self);
            b.Item.Caption = f.Caption;
            b.Item.Tag = cmd;
            b.Item.Enabled = Self.IsCommandEnabled(cmd, null);
            b.Item.OnClick = new Borland.Vcl.TNotifyEvent(Self.StdCmdPopupExec);
            ((Borland.Vcl.TMenu) b.Result).Items.Add(b.Item);
        }
        
    
    }
    /// <summary>
    /// A value type, so assigning or passing it copies all four fields.
    /// </summary>
    internal struct PositionInfo
    {
        public int Pos;
        public Borland.Vcl.TPoint CaretPos;
        public bool MouseCalc;
        public Borland.Vcl.TPoint MousePos;
        static PositionInfo()
        {
            // This forces the lorvoRo unit's class constructor to run before this type is used.
            // The other classes here do the same.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
        }
    }
}
}
