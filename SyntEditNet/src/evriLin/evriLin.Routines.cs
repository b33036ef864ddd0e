/*
 * Shared editor helpers that work on 1-based string positions: inserting and deleting, character
 * classes, skipping spaces, counting line breaks and plain substring search. GetStreamFormat types
 * a text stream by its byte-order mark and leaves the stream just past that mark, so
 * ReadStringFromStream can then decode the rest with the matching encoding. WriteTextSignature and
 * WriteStringToStream do the reverse. Clipboard routines move raw bytes through global memory, and
 * a one-byte block type travels under CF_BLOCKTYPE, which the static constructor registers.
 * StartWait and StopWait share a nesting counter and change the screen cursor only at the
 * outermost call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace evriLin
{
    public class Unit
    {
        /// <summary>
        /// Clipboard format id under which GetClipboardBlockType and SetClipboardBlockType keep one
        /// byte; evriLin fills it at type initialization.
        /// </summary>
        public static ushort CF_BLOCKTYPE;

        /// <summary>
        /// Clipboard format id that evriLin registers together with CF_BLOCKTYPE.
        /// </summary>
        public static ushort RtfFormat;

        [Borland.Delphi.System.TResourceKeyString("evriLin:SecListIndexError")]
        public const string SecListIndexError = "evriLin:SecListIndexError";

        /// <summary>
        /// Depth of nested StartWait calls; the cursor changes only when this moves between 0 and
        /// 1.
        /// </summary>
        internal static int WaitCount = 0;

        internal static Borland.Vcl.Controls.TCursor WaitCursor = Borland.Vcl.Controls.TCursor.crHourGlass;

        /// <summary>
        /// Cursor in effect before the outermost StartWait, restored when WaitCount drops back to
        /// zero.
        /// </summary>
        internal static Borland.Vcl.Controls.TCursor SaveCursor = Borland.Vcl.Controls.TCursor.crDefault;

        /// <summary>
        /// Runs evriLin so that both clipboard format ids are registered before any member of Unit
        /// is used.
        /// </summary>
        static Unit()
        {
            evriLin();
        }

        /// <summary>
        /// aPos is 1-based, and SubStr goes before the character at aPos; a position past the end
        /// appends, so S = "ab" with aPos 5 gives "ab" + SubStr.
        /// </summary>
        internal static void InsertStr(string SubStr, ref string S, int aPos)
        {
            if (aPos > (S?.Length ?? 0)) S = S + SubStr;
            else Borland.Delphi.System.Unit.Insert(SubStr, ref S, aPos);
        }

        /// <summary>
        /// Positions past the last character leave the string unchanged.
        /// </summary>
        internal static void DeleteStr(ref string S, int aPos, int Count)
        {
            if (aPos <= (S?.Length ?? 0)) Borland.Delphi.System.Unit.Delete(ref S, aPos, Count);
        }

        /// <summary>
        /// Reads the first two bytes as one 16-bit value. On a little-endian machine, FF FE gives
        /// 0xFEFF (UTF-16 little-endian, tcUnicode) and FE FF gives 0xFFFE (tcSwapUnicode). EF BB
        /// gives 0xBBEF and needs a third byte BF for UTF-8. With fewer than two bytes left,
        /// nothing is read and the result is tcAnsi.
        /// </summary>
        public static TTextCoding GetStreamFormat(Borland.Vcl.Classes.TStream Stream)
        {
            UInt16 Start = default(UInt16);
            Byte End = default(Byte);
            int R;
            TTextCoding k_result = TTextCoding.tcAnsi;

            if ((Stream.Size - Stream.Position) >= 2)
            {
                R = Stream.Read(ref Start, 2);
                if ((Start == 0xFEFF) || (Start == 0xFFFE))
                {
                    if (Start == 0xFFFE) k_result = TTextCoding.tcSwapUnicode;
                    else k_result = TTextCoding.tcUnicode;
                }
                else
                {
                    if (Start == 0xBBEF)
                    {
                        R = R + Stream.Read(ref End, 1);
                        if (End == 0xBF)
                        {
                            k_result = TTextCoding.tcUTF8;
                            return k_result;
                        }
                    }
                    // No mark was found, so this rewinds by the 2 or 3 bytes actually read and the
                    // caller reads the text from where it started. When a mark is found, the
                    // stream stays past it.
                    Stream.Seek(-R, Borland.Vcl.Classes.TSeekOrigin.soCurrent);
                }
            }
            return k_result;
        }

        internal static void WriteBytesTo(ref StreamHolder b, params byte[] Bytes) => b.Stream.Write(Bytes, Bytes.Length);

        /// <summary>
        /// Writes the same byte sequences that GetStreamFormat recognises; tcAnsi and any other
        /// value write nothing.
        /// </summary>
        public static void WriteTextSignature(Borland.Vcl.Classes.TStream Stream, TTextCoding TextCoding)
        {
            StreamHolder V;

            V.Stream = Stream;
            switch (TextCoding)
            {
                case TTextCoding.tcUnicode:
                    WriteBytesTo(ref V, 0xFF, 0xFE);
                    break;
                case TTextCoding.tcSwapUnicode:
                    WriteBytesTo(ref V, 0xFE, 0xFF);
                    break;
                case TTextCoding.tcUTF8:
                    WriteBytesTo(ref V, 0xEF, 0xBB, 0xBF);
                    break;
            }
        }

        /// <summary>
        /// ANSI reads and writes one byte a character (Latin-1), so a file's bytes come back unchanged
        /// on any machine.
        /// </summary>
        internal static System.Text.Encoding GetEncoding(TTextCoding TextCoding)
        {
            switch (TextCoding)
            {
                case TTextCoding.tcUnicode: return System.Text.Encoding.Unicode;
                case TTextCoding.tcSwapUnicode: return System.Text.Encoding.BigEndianUnicode;
                case TTextCoding.tcUTF8: return System.Text.Encoding.UTF8;
                default: return System.Text.Encoding.Latin1;
            }
        }

        /// <summary>
        /// Encodes Text with the encoding GetEncoding picks and writes only those bytes, with no
        /// byte-order mark; WriteTextSignature writes the mark separately.
        /// </summary>
        public static void WriteStringToStream(ref string Text, Borland.Vcl.Classes.TStream Stream, [System.Runtime.InteropServices.DefaultParameterValue(TTextCoding.tcAnsi)] TTextCoding TextCoding)
        {
            System.Text.Encoding Encoding;
            byte[] Buffer;

            Encoding = GetEncoding(TextCoding);
            Buffer = Encoding.GetBytes(Text);
            Stream.WriteBuffer(Buffer, Buffer.Length);
        }

        /// <summary>
        /// Decodes everything from the current position to the end of the stream. After
        /// GetStreamFormat the position is already past any mark, so the mark is not decoded as
        /// text.
        /// </summary>
        public static void ReadStringFromStream(ref string Text, Borland.Vcl.Classes.TStream Stream, [System.Runtime.InteropServices.DefaultParameterValue(TTextCoding.tcAnsi)] TTextCoding TextCoding)
        {
            System.Text.Encoding Encoding;
            int Size;
            byte[] Buffer = default(byte[]);

            Encoding = GetEncoding(TextCoding);
            Size = (int)(Stream.Size - Stream.Position);
            {
                // Sizes Buffer to exactly Size bytes, or to none if Size is negative; Buffer
                // starts as null, so nothing is copied across.
                var oldBuffer = Buffer;
                int newLen = Size;

                if (Size < 0)
                {
                    newLen = 0;
                }

                var newBuffer = new byte[newLen];

                if (Size > 0 && oldBuffer != null)
                {
                    int copyLen = oldBuffer.Length;

                    if (copyLen > Size)
                    {
                        copyLen = Size;
                    }

                    if (copyLen > 0)
                    {
                        Array.Copy(oldBuffer, newBuffer, copyLen);
                    }
                }
                Buffer = newBuffer;
            }
            Stream.Read(ref Buffer, Size);
            // The whole buffer is decoded, so an empty remainder yields an empty string.
            Text = Encoding.GetString(Buffer, 0, Buffer?.Length ?? 0);
        }

        /// <summary>
        /// Compare callback with the shape QuickSearch takes, for a list of int items: negative
        /// when the item is below Key and zero when it is equal.
        /// </summary>
        internal static int CompareLineIndex(Borland.Vcl.Classes.TList List, int Index, int Key) => (int)List[Index] - Key;

        public static bool IsLetterA(char c)
        {
            // Only ASCII letters (65–90 upper case, 97–122 lower case) and the underscore.
            return (((c >= 65) && (c <= 90)) || ((c >= 97) && (c <= 122)) || (c == '_'));
        }
        public static bool IsDigitA(char c)
        {
            return ((c >= 48) && (c <= 57));
        }

        public static bool IsSpaceCharA(char c)
        {
            // Tab and LF (9 to 10), CR and space; form feed does not count here.
            return (((c >= '\x0009') && (c <= '\x000A')) || (c == '\r') || (c == ' '));
        }

        public static bool IsLineBreakA(char c)
        {
            return ((c == '\r') || (c == '\n'));
        }
        public static bool IsSpaceChar(char c) { return IsSpaceCharA(c); }

        public static bool IsDigit(char c)
        {
            return IsDigitA(c);
        }

        public static bool IsLineBreak(char c) { return IsLineBreakA(c); }

        /// <summary>
        /// IsLetter asks Windows IsCharAlphaW, so unlike IsLetterA it also counts non-ASCII letters
        /// as word characters.
        /// </summary>
        public static bool IsWordChar(char c)
        {
            return (IsLetter(c) || IsDigit(c));
        }

        public static bool IsLetter(char c)
        {
            return (Borland.Vcl.Windows.Unit.IsCharAlphaW(c) || (c == '_'));
        }


        public static bool IsHexDigit(char c)
        {
            return (((c >= '0') && (c <= '9')) || ((c >= 'A') && (c <= 'F')) || ((c >= 'a') && (c <= 'f')));
        }

        /// <summary>
        /// Converts through string ToUpper and ToLower with the current culture and keeps the first
        /// character of the result.
        /// </summary>
        public static char ecUpCase(char C) => C.ToString().ToUpper()[0];

        public static char ecLoCase(char C) => C.ToString().ToLower()[0];

        public static char ecKeyChar(char C) => C;

        /// <summary>
        /// Moves APos (1-based) over spaces and tabs but stops at CR or LF. It returns -1 if it ran
        /// past the end, else 0. Example: " \tx" with APos 1 leaves APos at 3 and returns 0.
        /// </summary>
        public static int SkipSpacesNoLineBreak(string Source, ref int APos)
        {
            int I, L;
            int k_result = 0;

            L = Source?.Length ?? 0;
            while ((APos <= L) && (IsSpaceChar(Source[APos - 1]) && (!IsLineBreak(Source[APos - 1])))) APos = APos + 1;
            if (APos > L) k_result = -1;
            return k_result;
        }

        /// <summary>
        /// Also crosses line breaks and returns how many LF characters it passed, or -1 when it
        /// reaches the end, which discards that count. Example: "a \n\n b" from APos 2 ends at APos
        /// 6 and returns 2.
        /// </summary>
        public static int SkipSpaces(string Source, ref int APos)
        {
            int I, L;
            int k_result = 0;

            L = Source?.Length ?? 0;
            while ((APos <= L) && IsSpaceChar(Source[APos - 1]))
            {
                if (Source[APos - 1] == '\n') k_result++;
                APos = APos + 1;
            }
            if (APos > L) k_result = -1;
            return k_result;
        }

        /// <summary>
        /// True for null, for empty, or when every character is one that IsSpaceChar accepts.
        /// </summary>
        public static bool IsStringEmpty(string S)
        {
            int I;
            int U;

            U = S?.Length ?? 0;
            for (I = 1; I <= U; I = I + 1)
            {
                if (!IsSpaceChar(S[I - 1])) return false;
            }
            return true;
        }

        /// <summary>
        /// Counts LF characters among the first aPos + 1 characters, that is, up to and including
        /// zero-based index aPos. Example: "ab\ncd" with aPos 3 checks "ab\nc" and returns 1.
        /// </summary>
        public static int GetLineIndex(string S, int aPos)
        {
            int k_result = 0;
            int I, L;

            L = S?.Length ?? 0;
            aPos = aPos + 1;
            if (L > aPos) L = aPos;
            for (I = 1; I <= L; I = I + 1)
            {
                if (S[I - 1] == '\n') k_result = k_result + 1;
            }
            return k_result;
        }

        /// <summary>
        /// NoCase defaults to true; the result is true only when the strings compare equal.
        /// </summary>
        public static bool CompStr(string S1, string S2, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool NoCase)
        {
            // CompareStringW returns 2 for equal strings; flag NORM_IGNORECASE ignores case and 2048
            // is the locale argument passed.
            return Borland.Vcl.Windows.Unit.CompareStringW(2048, NoCase ? Borland.Vcl.Windows.Unit.NORM_IGNORECASE : 0, S1, -1, S2, -1) == 2;
        }

        /// <summary>
        /// Pos is the 1-based start in b.Text. The result is false when Pos is not positive or when
        /// SubStr would run past the end of Text; with IgnoreCase both sides go through ecUpCase.
        /// Example: Text "abc", SubStr "bc" and Pos 2 need 2 + 2 - 1 = 3 characters, which fit.
        /// </summary>
        internal static bool MatchSubStringAt(ref SearchState b, int Pos)
        {
            int I;
            bool k_result = false;

            if (Pos > 0)
            {
                if (((b.SubStr?.Length ?? 0) + Pos - 1) <= (b.Text?.Length ?? 0))
                {
                    for (I = 1; I <= b.SubStr?.Length; I++)
                    {
                        if (b.IgnoreCase)
                        {
                            if (ecUpCase(b.SubStr[I - 1]) != ecUpCase(b.Text[Pos + I - 1 - 1])) return false;
                        }
                        else
                        {
                            if (b.SubStr[I - 1] != b.Text[Pos + I - 1 - 1]) return false;
                        }
                    }
                    k_result = true;
                }
            }
            return k_result;
        }

        /// <summary>
        /// Returns the 1-based start of the first match, or 0 if there is none or Text is empty.
        /// Backward scans from FromPos down to 1 and forward scans from FromPos up. Example: with
        /// Text "abcabc" and SubStr "bc", a forward search from 3 tries 3 and 4, then finds 5.
        /// </summary>
        public static int SearchText(string Text, string SubStr, int FromPos, bool Backward, bool IgnoreCase)
        {
            SearchState P;

            P.IgnoreCase = IgnoreCase;
            P.SubStr = SubStr;
            P.Text = Text;
            int I, L;
            int k_result = 0;

            if ((P.Text?.Length ?? 0) != 0)
            {
                // A FromPos at or past the length is pulled back to length - 1, and a negative one
                // becomes 1. FromPos 0 is kept as it is. Because MatchSubStringAt rejects position
                // 0, a forward scan then in effect starts at 1, while a backward scan finds
                // nothing.
                if (FromPos >= (P.Text?.Length ?? 0)) FromPos = (P.Text?.Length ?? 0) - 1;
                if (FromPos < 0) FromPos = 1;
                if (Backward)
                {
                    for (I = FromPos; I >= 1; I--)
                    {
                        if (MatchSubStringAt(ref P, I))
                        {
                            k_result = I;
                            break;
                        }
                    }
                }
                else
                {
                    // Forward search stops at the last start where SubStr still fits.
                    L = (P.Text?.Length ?? 0) - (P.SubStr?.Length ?? 0) + 1;
                    for (I = FromPos; I <= L; I = I + 1)
                    {
                        if (MatchSubStringAt(ref P, I))
                        {
                            k_result = I;
                            break;
                        }
                    }
                }
            }
            return k_result;
        }

        /// <summary>
        /// Copies at most Size bytes of the clipboard data in Format into Buffer and returns the
        /// count copied. It returns 0 when the format is absent or the memory cannot be locked. The
        /// finally blocks unlock the memory and close the clipboard on every path.
        /// </summary>
        public static int GetClipboardToBuffer(ushort Format, ref byte[] Buffer, int Size)
        {
            int H;
            int k_result = 0;

            Borland.Vcl.Clipbrd.Unit.Clipboard().Open();
            try
            {
                H = Borland.Vcl.Windows.Unit.GetClipboardData(Format);
                if (H != 0)
                {
                    nint P = Borland.Vcl.Windows.Unit.GlobalLock(H);
                    if (P != System.IntPtr.Zero)
                    {
                        try
                        {
                            k_result = (int)Borland.Vcl.Windows.Unit.GlobalSize(H);
                            // Capping at Size keeps Marshal.Copy within the Size-byte buffer
                            // below.
                            if (k_result > Size) k_result = Size;
                            {
                                // Resizes Buffer to Size bytes and keeps up to Size of its old
                                // bytes; a Size below zero gives an empty array.
                                var oldBuffer = Buffer;
                                int newLen = Size;

                                if (Size < 0)
                                {
                                    newLen = 0;
                                }

                                var newBuffer = new byte[newLen];

                                if (Size > 0 && oldBuffer != null)
                                {
                                    int copyLen = oldBuffer.Length;

                                    if (copyLen > Size)
                                    {
                                        copyLen = Size;
                                    }

                                    if (copyLen > 0)
                                    {
                                        Array.Copy(oldBuffer, newBuffer, copyLen);
                                    }
                                }
                                Buffer = newBuffer;
                            }
                            // Buffer is the caller's variable, sized to Size, and receives the data.
                            Marshal.Copy(P, Buffer, 0, k_result);
                        }
                        finally
                        {
                            Borland.Vcl.Windows.Unit.GlobalUnlock(H);
                        }
                    }
                }
            }
            finally
            {
                Borland.Vcl.Clipbrd.Unit.Clipboard().Close();
            }
            return k_result;
        }

        /// <summary>
        /// Allocates moveable global memory of Size bytes, copies the first Size bytes of Buffer
        /// into it and hands the handle to the clipboard under Format.
        /// </summary>
        public static void SetClipboardFromBuffer(ushort Format, byte[] Buffer, int Size)
        {
            Borland.Vcl.Clipbrd.Unit.Clipboard().Open();
            try
            {
                int H = Borland.Vcl.Windows.Unit.GlobalAlloc(Borland.Vcl.Windows.Unit.GMEM_DDESHARE | Borland.Vcl.Windows.Unit.GMEM_MOVEABLE, (uint)Size);
                try
                {
                    nint P = Borland.Vcl.Windows.Unit.GlobalLock(H);
                    try
                    {
                        Marshal.Copy(Buffer, 0, P, Size);
                        Borland.Vcl.Windows.Unit.SetClipboardData(Format, H);
                    }
                    finally
                    {
                        Borland.Vcl.Windows.Unit.GlobalUnlock(H);
                    }
                }
                catch (System.Exception E)
                {  
                    if (E is System.Runtime.CompilerServices.RuntimeWrappedException)
                    {
                        Borland.Delphi.System.Unit.ExceptObject = ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException;
                    }
                    else
                    {
                        Borland.Delphi.System.Unit.ExceptObject = E;
                    }

                    // The memory is freed only when something threw; once SetClipboardData accepts
                    // the handle, the clipboard owns it.
                    Borland.Vcl.Windows.Unit.GlobalFree(H);
                    throw;
                }
            }
            finally
            {
                Borland.Vcl.Clipbrd.Unit.Clipboard().Close();
            }
        }

        /// <summary>
        /// Reads the one byte stored under CF_BLOCKTYPE. It returns 0 when fewer than one byte
        /// comes back or when anything throws, because the catch records ExceptObject and then
        /// clears it without rethrowing.
        /// </summary>
        public static byte GetClipboardBlockType()
        {
            byte k_result = default(byte);
            byte[] B = default(byte[]);

            try
            {
                var oldBuffer = B;
                var newBuffer = new byte[1];

                if (oldBuffer != null)
                {
                    int copyLen = oldBuffer.Length;

                    if (copyLen > 1)
                    {
                        copyLen = 1;
                    }

                    if (copyLen > 0)
                    {
                        Array.Copy(oldBuffer, newBuffer, copyLen);
                    }
                }

                B = newBuffer;
                if (GetClipboardToBuffer(CF_BLOCKTYPE, ref B, 1) == 1)
                    k_result = B[0];
                else
                    k_result = 0;
            }
            catch (System.Exception E)
            {
                {
                    if (E is System.Runtime.CompilerServices.RuntimeWrappedException)
                    {
                        Borland.Delphi.System.Unit.ExceptObject = ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException;
                    }
                    else
                    {
                        Borland.Delphi.System.Unit.ExceptObject = E;
                    }

                    Borland.Delphi.System.Unit.ExceptObject = null;
                }
            }
            return k_result;
        }

        /// <summary>
        /// Stores BlockType as a single byte under CF_BLOCKTYPE; any failure is swallowed the same
        /// way as in GetClipboardBlockType.
        /// </summary>
        public static void SetClipboardBlockType(byte BlockType)
        {
            byte[] B = default(byte[]);

            try
            {
                var oldBuffer = B;
                var newBuffer = new byte[1];

                if (oldBuffer != null)
                {
                    int copyLen = oldBuffer.Length;

                    if (copyLen > 1)
                    {
                        copyLen = 1;
                    }

                    if (copyLen > 0)
                    {
                        Array.Copy(oldBuffer, newBuffer, copyLen);
                    }
                }

                B = newBuffer;
                B[0] = BlockType;
                SetClipboardFromBuffer(CF_BLOCKTYPE, B, 1);
            }
            catch (System.Exception E)
            {
                {
                    if (E is System.Runtime.CompilerServices.RuntimeWrappedException)
                    {
                        Borland.Delphi.System.Unit.ExceptObject = ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException;
                    }
                    else
                    {
                        Borland.Delphi.System.Unit.ExceptObject = E;
                    }

                    Borland.Delphi.System.Unit.ExceptObject = null;
                }
            }
        }

        public static string GetClipboardText() => Borland.Vcl.Clipbrd.Unit.Clipboard().AsText;

        public static void SetClipboardText(string Text) => Borland.Vcl.Clipbrd.Unit.Clipboard().AsText = Text;

        /// <summary>
        /// Measures S from the 1-based StartPos over Len characters, where a Len of -1 or beyond
        /// the length becomes the full length. A null or empty S gives 0 by 0 without touching the
        /// canvas. The whole string is measured directly when StartPos is 1 and Len covers all of
        /// it.
        /// </summary>
        public static Borland.Vcl.Types.TSize ecTextExtent(Borland.Vcl.Graphics.TCanvas Canvas, string S, int StartPos = 1, int Len = -1)
        {
            Borland.Vcl.Types.TSize k_result = default(Borland.Vcl.Types.TSize);

            k_result.cx = 0;
            k_result.cy = 0;
            if ((S?.Length ?? 0) != 0)
            {
                if (Canvas.OnChanging != null) Canvas.OnChanging(Canvas);
                if ((Len == -1) || (Len > (S?.Length ?? 0))) Len = (S?.Length ?? 0);
                if ((Len == (S?.Length ?? 0)) && (StartPos == 1))
                    k_result = Canvas.TextExtent(S);
                else
                    k_result = Canvas.TextExtent(Borland.Delphi.System.Unit.Copy(S, StartPos, Len));
            }
            return k_result;
        }

        public static void ecTextOut(Borland.Vcl.Graphics.TCanvas Canvas, int X, int Y, string S) => Canvas.TextOut(X, Y, S);

        // Mouse
        public static void StartWait()
        {
            // Only the outermost call saves the current cursor and shows WaitCursor; each call
            // needs a matching StopWait before the cursor comes back.
            if (WaitCount == 0)
            {
                SaveCursor = Borland.Vcl.Forms.Unit.Screen.Cursor;
                Borland.Vcl.Forms.Unit.Screen.Cursor = WaitCursor;
            }
            WaitCount++;
        }

        public static void StopWait()
        {
            // Calls beyond the matching StartWait count are ignored, so the counter never goes
            // negative.
            if (WaitCount > 0)
            {
                WaitCount--;
                if (WaitCount == 0)
                {
                    Borland.Vcl.Forms.Unit.Screen.Cursor = SaveCursor;
                }
            }
        }

        /// <summary>
        /// Clears the caller's reference before freeing, so the variable is already null even if
        /// Free throws.
        /// </summary>
        public static void FreeObject(ref object obj)
        {
            if (obj != null)
            {
                var aObject = obj;
                obj = null;

                Borland.Delphi.System.TObjectHelper.Free(aObject);
            }
        }
        /// <summary>
        /// RegisterClipboardFormat returns the same id for the same name in every process, so other
        /// programs that register these names get matching ids.
        /// </summary>
        public static void evriLin()
        {
            CF_BLOCKTYPE = (ushort)Borland.Vcl.Windows.Unit.RegisterClipboardFormat("Borland IDE Block Type");
            RtfFormat = (ushort)Borland.Vcl.Windows.Unit.RegisterClipboardFormat("Rich Text Format");
        }
    }
}
