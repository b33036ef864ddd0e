/*
 * TBcd holds a decimal number as packed digits: a digit count, a byte whose top bit is the sign
 * and whose low six bits count the fraction digits, and a 32-byte buffer with two digits per byte,
 * most significant first. Addition and subtraction first bring two values to one layout with
 * NormalizeBcdPair and then walk the nibbles from the last byte back to the first. Multiplication
 * and division instead turn both values into decimal text, do schoolbook arithmetic on digit
 * strings and parse the result back. TryParse and ToString move between the packed layout and text
 * that uses SysUtils.DecimalSeparator, and Format builds on ToString to apply a picture string
 * with currency, grouping and quoted literals. Comparison, equality and the IConvertible members
 * all route through Compare, ToString, ToInt64 or the double conversion. The 32-byte buffer is the
 * state every helper reads and writes by index, so each one expects it to be allocated.
 */
namespace Borland.Vcl.FMTBcd {
    using Borland.Delphi;
    using Borland.Vcl.Classes;
    using Borland.Delphi.System;
    using System;
    using System.Runtime.InteropServices;
    using Borland.Vcl.SysUtils;
    using Borland.Vcl.Variants;
    
    
    /// <summary>Record TBcd</summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=1)]
    public struct TBcd : System.IComparable, System.IConvertible {
        
        /// <summary>Field FPrecision</summary>
        internal byte FPrecision;
        
        /// <summary>Field FSignSpecialPlaces</summary>
        internal byte FSignSpecialPlaces;
        
        /// <summary>Field FFraction</summary>
        internal byte[] FFraction;
        
        /// <summary>Function StrLength</summary>
        /// <returns>int</returns>
        private static int StrLength(string S) {
            // Null counts as length 0, which lets every helper below treat a null string the same
            // as an empty one.
            return (S == null) ? 0 : S.Length;
        }
        
        /// <summary>Function CompareStrings</summary>
        /// <returns>int</returns>
        private static int CompareStrings(string S1, string S2) {
            // Ordinal comparison with null read as empty; callers only test the result against
            // zero, so a null and "" match.
            return string.CompareOrdinal((S1 ?? ""), (S2 ?? ""));
        }
        
        /// <summary>Function CopyStr</summary>
        /// <returns>string</returns>
        private static string CopyStr(string S, int Index, int Count) {
            // 1-based substring in the style of Delphi's Copy. An Index below 1 is moved to 1 and
            // Count is cut to the characters left, so CopyStr("12345", 4, 10) gives "45" and a
            // start past the end gives "".
            int SLength = StrLength(S);
            if ((Index < 1)) {
                Index = 1;
            }
            if ((Count > ((SLength - Index) + 1))) {
                Count = ((SLength - Index) + 1);
            }
            if ((Count <= 0)) {
                return "";
            }
            return S.Substring((Index - 1), Count);
        }
        
        /// <summary>Procedure InsertStr</summary>
        private static void InsertStr(string Source, ref string S, int Index) {
            // 1-based insert with the position clamped to 1..length+1, so inserting "," into
            // "1234" at 2 makes "1,234" and a too-large Index appends. A null Source or S is taken
            // as empty.
            int SLength = StrLength(S);
            if ((Index < 1)) {
                Index = 1;
            }
            if ((Index > (SLength + 1))) {
                Index = (SLength + 1);
            }
            S = (S ?? "").Insert((Index - 1), (Source ?? ""));
        }
        
        /// <summary>Procedure SetChar</summary>
        private static void SetChar(ref string S, int Index, char Ch) {
            // Unlike CopyStr, Index here is 0-based; IncrementDigit passes its 1-based position
            // minus one. The string is rebuilt because .NET strings cannot be changed in place.
            char[] Chars = S.ToCharArray();
            Chars[Index] = Ch;
            S = new string(Chars);
        }
        
        /// <summary>Function Pos</summary>
        /// <returns>int</returns>
        private static int Pos(string SubStr, string S) {
            // Returns the 1-based position of the first match, or 0 when SubStr is absent; every
            // caller in this type tests for 0, not -1.
            return Borland.Delphi.System.Unit.Pos(SubStr, S);
        }
        
        /// <summary>Function IsBlankChar</summary>
        /// <returns>Boolean</returns>
        private static bool IsBlankChar(char Ch) {
            // Space, line feed, carriage return and the two control characters listed count as
            // blank; TryParse uses this to skip blanks around the digits.
            return ((Ch == '\u0006') 
                        || ((Ch == '\n') 
                        || ((Ch == '\r') 
                        || ((Ch == '\u000e') 
                        || (Ch == ' ')))));
        }
        
        /// <summary>Function AddChars</summary>
        /// <returns>string</returns>
        private static string AddChars(char V, char M, ref byte R) {
            string Result;
            // Adds two ASCII digits and the incoming carry R; the sum is at most 19, so a carry of
            // 1 is enough. For '7', '5' and R = 1 the sum is 13, giving "3" with R = 1.
            byte Sum = ((byte)((((V - 48) + (M - 48)) + R)));
            if ((Sum > 9)) {
                Result = ((char)(((Sum - 10) + 48))).ToString();
                R = 1;
            }
            else {
                Result = ((char)((Sum + 48))).ToString();
                R = 0;
            }
            return Result;
        }
        
        /// <summary>Procedure AddCurrency</summary>
        private static void AddCurrency(ref string Output, [InAttribute()] int CurrencyPos, [InAttribute()] string MoneySymbol) {
            // CurrencyPos is the 1-based place for the symbol: 1 prefixes it, a value at or past
            // the end appends it, and anything between splits Output before that character, so
            // "12.50" with position 3 becomes "12" + symbol + ".50".
            if ((CurrencyPos == 1)) {
                Output = (MoneySymbol + Output);
            }
            else {
                if ((CurrencyPos >= StrLength(Output))) {
                    Output = (Output + MoneySymbol);
                }
                else {
                    Output = (CopyStr(Output, 1, (CurrencyPos - 1)) + (MoneySymbol + CopyStr(Output, CurrencyPos, StrLength(Output))));
                }
            }
        }
        
        /// <summary>Procedure AddLiterals</summary>
        private static void AddLiterals(Borland.Vcl.Classes.TList LiteralList, ref string Output, [InAttribute()] string Format) {
            TLiteralInfo Info;
            int Position;
            int Offset;
            int I;
            // Offset is how far the formatted number runs past the placeholder text, plus one, so
            // positions recorded against the format move right along with the output. A
            // 7-character output with a 4-character HoldFormat gives Offset 4.
            Offset = ((StrLength(Output) + 1) - StrLength(Format));
            if ((Offset < 0)) {
                Offset = 0;
            }
            for (I = 0; (I < LiteralList.Count); I = (I + 1)) {
                Info = ((TLiteralInfo)(LiteralList.get_Items(I)));
                Position = Info.Position;
                // A literal recorded at position 0 stood at the very start of the format and is
                // prefixed; shifted positions that fall inside the output are inserted there, and
                // the rest are appended.
                if ((Position == 0)) {
                    Output = (Info.Value + Output);
                }
                else {
                    if (((Position + Offset) < StrLength(Output))) {
                        Position = (Position + Offset);
                        Output = (CopyStr(Output, 1, (Position - 1)) + (Info.Value + CopyStr(Output, Position, (StrLength(Output) - (Position - 1)))));
                    }
                    else {
                        Output = (Output + Info.Value);
                    }
                }
                // Each TLiteralInfo is freed right after it is placed; the list itself is freed in
                // FormatOneBcd's finally block.
                Info.Free();
            }
        }
        
        /// <summary>Procedure AddNormalizedFractions</summary>
        private static void AddNormalizedFractions([InAttribute()] TBcd BcdIn1, [InAttribute()] TBcd BcdIn2, ref TBcd BcdOut) {
            // Both inputs must already share precision and scale, as NormalizeBcdPair leaves them,
            // because the byte loop pairs digits by position alone.
            AddSubtractNormalizedFractions(BcdIn1, BcdIn2, ref BcdOut, false);
        }
        
        /// <summary>Function AddStrings</summary>
        /// <returns>string</returns>
        private static string AddStrings([InAttribute()] string V, [InAttribute()] string M) {
            string Result;
            // Adds two unsigned digit strings; a separator or sign would be read as a digit, so
            // callers pass plain digits. "" and "0" return the other operand at once.
            if (((CompareStrings(V, "") == 0) 
                        || (CompareStrings(V, "0") == 0))) {
                Result = M;
            }
            else {
                if (((CompareStrings(M, "") == 0) 
                            || (CompareStrings(M, "0") == 0))) {
                    Result = V;
                }
                else {
                    byte Carry = 0;
                    int LV = StrLength(V);
                    int LM = StrLength(M);
                    int ML = System.Math.Max(LV, LM);
                    int I;
                    char CV;
                    char CM;
                    Result = "";
                    // Digits are taken from the right end of each string and the shorter one is
                    // padded with '0'. For "95" + "7": 5 + 7 gives 2 carry 1, then 9 + 0 + 1 gives
                    // 0 carry 1, and the last carry prepends "1", giving "102".
                    for (I = 0; (I < ML); I = (I + 1)) {
                        if ((I < LV)) {
                            CV = V[((LV - I) - 1)];
                        }
                        else {
                            CV = '0';
                        }
                        if ((I < LM)) {
                            CM = M[((LM - I) - 1)];
                        }
                        else {
                            CM = '0';
                        }
                        Result = (AddChars(CV, CM, ref Carry) + Result);
                    }
                    if ((Carry > 0)) {
                        Result = ("1" + Result);
                    }
                }
            }
            return Result;
        }
        
        /// <summary>Procedure AddSubtractNormalizedFractions</summary>
        private static void AddSubtractNormalizedFractions([InAttribute()] TBcd BcdIn1, [InAttribute()] TBcd BcdIn2, ref TBcd BcdOut, bool Subtract) {
            byte R;
            int I;
            // The result takes BcdIn1's precision; its sign and scale byte and its cleared buffer
            // come from the caller, and only digit bytes are written here.
            BcdOut.FPrecision = BcdIn1.FPrecision;
            if (((BcdIn1.FPrecision & 1) == 0)) {
                I = ((BcdIn1.FPrecision >> 1) - 1);
            }
            else {
                I = (BcdIn1.FPrecision >> 1);
            }
            R = 0;
            if ((I >= 0)) {
                // The walk runs from the last byte to byte 0 so a carry or borrow R moves toward
                // the more significant digits. The R left after byte 0 is not stored, which is why
                // operator + asks NormalizeBcdPair for one extra integer digit.
                do {
                    byte B1 = BcdIn1.FFraction[I];
                    byte B2 = BcdIn2.FFraction[I];
                    // The low nibble is the less significant digit of the pair, so it is handled
                    // first and its carry or borrow feeds the high nibble.
                    byte N1 = ((byte)((B1 & 15)));
                    byte N2 = ((byte)((B2 & 15)));
                    sbyte S1;
                    sbyte S2;
                    if (Subtract) {
                        // Subtraction borrows from the next digit when the difference goes
                        // negative: N1 = 3, N2 = 5 and R = 0 give -2, stored as 8 with R = 1.
                        // BcdIn1 must hold the larger magnitude, which operator + arranges.
                        S1 = checked((sbyte)((N1 - (N2 + R))));
                        if ((S1 < 0)) {
                            R = 1;
                            S1 = checked((sbyte)((S1 + 10)));
                        }
                        else {
                            R = 0;
                        }
                    }
                    else {
                        // Addition keeps the units of the sum and carries the tens: 7 + 8 + 1 is
                        // 16, stored as 6 with R = 1.
                        S1 = checked((sbyte)((N1 + (N2 + R))));
                        R = checked((byte)((S1 / 10)));
                        S1 = ((sbyte)((S1 % 10)));
                    }
                    N1 = ((byte)((B1 >> 4)));
                    N2 = ((byte)((B2 >> 4)));
                    if (Subtract) {
                        S2 = checked((sbyte)((N1 - (N2 + R))));
                        if ((S2 < 0)) {
                            R = 1;
                            S2 = checked((sbyte)((S2 + 10)));
                        }
                        else {
                            R = 0;
                        }
                    }
                    else {
                        S2 = checked((sbyte)((N1 + (N2 + R))));
                        R = checked((byte)((S2 / 10)));
                        S2 = ((sbyte)((S2 % 10)));
                    }
                    // The high digit S2 and low digit S1 are packed back into one byte at the same
                    // index.
                    N1 = checked((byte)((S2 << 4)));
                    N1 = ((byte)((N1 | ((S1 & 15)))));
                    BcdOut.FFraction[I] = N1;
                    I = (I - 1);
                }
                while ((I >= 0));
            }
        }
        
        /// <summary>Function AdjustDecimalPosition</summary>
        /// <returns>string</returns>
        private static string AdjustDecimalPosition([InAttribute()] string Value, short DecPos) {
            string Result;
            string DecSep;
            // Rebuilds a digit string with the separator placed by DecPos after leading zeros are
            // trimmed. DecPos 0 gives "0." before the digits; a positive DecPos adds that many
            // zeros after the separator, so "25" with 1 gives "0.025"; a negative one keeps
            // -DecPos integer digits, so "25" with -1 gives "2.5" and with -3 gives "250".
            DecSep = SysUtils.Unit.DecimalSeparator;
            Result = LeftTrim(Value);
            if ((DecPos == 0)) {
                Result = (("0" + (DecSep + Result)));
            }
            else {
                if ((DecPos > 0)) {
                    Result = (("0" + (DecSep + (Borland.Delphi.System.Unit.StringOfChar('0', DecPos) + Result))));
                }
                else {
                    if ((((0 - DecPos)) >= StrLength(Result))) {
                        Result = (Result + (Borland.Delphi.System.Unit.StringOfChar('0', (((0 - DecPos))) - StrLength(Result))));
                    }
                    else {
                        if ((((0 - DecPos)) < StrLength(Result))) {
                            Result = (CopyStr(Result, 1, (0 - DecPos)) + (DecSep + CopyStr(Result, ((0 - DecPos) + 1), StrLength(Result))));
                        }
                    }
                }
            }
            return Result;
        }
        
        /// <summary>Function BcdFixedOrNumberFormat</summary>
        /// <returns>string</returns>
        private static string BcdFixedOrNumberFormat([InAttribute()] string Start, SysUtils.TFloatFormat Format, [InAttribute()] int Precision, [InAttribute()] int Digits) {
            int ThousandCounter;
            int Index;
            int DecSepIndex;
            int DecSepSize;
            int DecPos;
            int I;
            int BcdDigits;
            string Result;
            string DecSep;
            string ThousandSep;
            // Start is plain ToString text. The loop below walks its characters while inserting
            // thousand separators into Result for ffNumber, and the tail pads or rounds the
            // fraction to Digits places; Precision is not read.
            DecSep = SysUtils.Unit.DecimalSeparator;
            ThousandSep = SysUtils.Unit.ThousandSeparator;
            BcdDigits = 0;
            Result = Start;
            ThousandCounter = StrLength(Start);
            Index = 1;
            DecSepIndex = -1;
            // DecPos is the 1-based position of the separator in Start, or 0 for a whole value.
            DecPos = Pos(DecSep, Result);
            DecSepSize = StrLength(DecSep);
            if ((Format == SysUtils.TFloatFormat.ffNumber)) {
                I = DecPos;
                if ((I > 0)) {
                    I = (I - 1);
                }
                else {
                    I = StrLength(Result);
                }
            }
            else {
                I = 0;
            }
            if (((Start[(1) - 1] == '-'))) {
                BcdDigits = (BcdDigits + 1);
                Index = (Index + 1);
                if ((I > 0)) {
                    I = (I - 1);
                }
            }
            // BcdDigits tracks how many characters of Result lie before the next insertion point,
            // separators already inserted included. DecSepIndex stays -1 until the separator is
            // reached, is 0 on it and then counts fraction digits.
            if ((Index <= ThousandCounter)) {
                do {
                    BcdDigits = (BcdDigits + 1);
                    if (((Index >= DecPos) 
                                && (Index < (DecPos + DecSepSize)))) {
                        DecSepIndex = 0;
                    }
                    else {
                        if ((DecSepIndex > -1)) {
                            DecSepIndex = (DecSepIndex + 1);
                        }
                    }
                    Index = (Index + 1);
                    if ((I > 3)) {
                        I = (I - 1);
                        if (((I % 3) == 0)) {
                            InsertStr(ThousandSep, ref Result, (BcdDigits + 1));
                            BcdDigits = (BcdDigits + StrLength(ThousandSep));
                        }
                    }
                }
                while ((Index <= ThousandCounter));
            }
            // A whole number gets a separator only when fraction digits are asked for; DecSepIndex
            // 0 then means no fraction digits written yet.
            if ((DecSepIndex == -1)) {
                if ((Digits > 0)) {
                    InsertStr(DecSep, ref Result, (BcdDigits + 1));
                    BcdDigits = (BcdDigits + DecSepSize);
                }
                DecSepIndex = 0;
            }
            // Missing fraction digits are padded with zeros: "12.5" with Digits 2 becomes "12.50".
            if ((DecSepIndex < Digits)) {
                Result = (Result + Borland.Delphi.System.Unit.StringOfChar('0', (Digits - DecSepIndex)));
            }
            // When the separator is the last character counted by BcdDigits, Result is cut to the
            // text before it.
            if ((Pos(DecSep, Result) 
                        == ((BcdDigits + 1) - DecSepSize))) {
                Result = CopyStr(Result, 1, (BcdDigits - DecSepSize));
            }
            // RoundAt cuts longer fractions to Digits places, so ffFixed "12.345" with Digits 2
            // comes out as "12.35".
            Result = RoundAt(Result, checked((short)(Digits)));
            return Result;
        }
        
        /// <summary>Function BcdCurrencyFormat</summary>
        /// <returns>string</returns>
        private static string BcdCurrencyFormat([InAttribute()] TBcd Bcd, [InAttribute()] string Start, [InAttribute()] int Precision, [InAttribute()] int Digits) {
            string Result;
            // The number is grouped as ffNumber first. A negative result then loses its first
            // character, the '-', and AddNegCurrencySymbol places sign and CurrencyString by
            // NegCurrFormat; a positive one goes through AddCurrencySymbol with CurrencyFormat.
            Result = BcdFixedOrNumberFormat(Start, SysUtils.TFloatFormat.ffNumber, Precision, Digits);
            if (Bcd.IsNegative()) {
                Result = SysUtils.Unit.AddNegCurrencySymbol(CopyStr(Result, 2, StrLength(Result)), SysUtils.Unit.CurrencyString, SysUtils.Unit.NegCurrFormat);
            }
            else {
                Result = SysUtils.Unit.AddCurrencySymbol(Result, SysUtils.Unit.CurrencyString, SysUtils.Unit.CurrencyFormat);
            }
            return Result;
        }
        
        /// <summary>Procedure BcdDivZeroError</summary>
        private static void BcdDivZeroError() {
            // Throws EBcdDivByZero with the runtime's division-by-zero message; control does not
            // come back to the caller.
            throw new EBcdDivByZero(Borland.Delphi.System.Unit.SDivByZero);
        }
        
        /// <summary>Procedure BcdError</summary>
        private static void BcdError([InAttribute()] string AMessage) {
            // Throws EBcdException with the message as given.
            throw new EBcdException(AMessage);
        }
        
        /// <summary>Procedure BcdErrorFmt</summary>
        private static void BcdErrorFmt([InAttribute()] string AMessage, [InAttribute()] string BcdAsString) {
            // Formats AMessage with the offending text as its one argument before throwing, as
            // Parse does for an invalid string.
            throw new EBcdException(SysUtils.Unit.Format(AMessage, new System.Object[] {
                        BcdAsString}));
        }
        
        /// <summary>Function BcdGeneralFormat</summary>
        /// <returns>string</returns>
        private static string BcdGeneralFormat([InAttribute()] TBcd Bcd, [InAttribute()] int Precision, [InAttribute()] int Digits) {
            // Precision and Digits are ignored; the general format is exactly the ToString() text,
            // which FormatOneBcd and ToString(format, ...) then reshape.
            return Bcd.ToString();
        }
        
        /// <summary>Function BcdScientificFormat</summary>
        /// <returns>string</returns>
        private static string BcdScientificFormat([InAttribute()] TBcd Bcd, [InAttribute()] int Precision, [InAttribute()] int Digits) {
            // Scientific output is rejected: each call throws EBcdException with
            // SInvalidFormatType, so ToString(ffExponent, ...) ends in that exception.
            BcdError(DBConsts.Unit.SInvalidFormatType);
            string Result = default(string);
            return Result;
        }
        
        /// <summary>Function BlankArgument</summary>
        /// <returns>Boolean</returns>
        private static bool BlankArgument([InAttribute()] string S) {
            int I;
            int DecPos;
            int DecCharIndexWidth;
            bool Result;
            int SLength;
            string DecChar;
            // True when every character other than the decimal separator is '0', so "0.00" and ""
            // are blank while "0.01" and "-0" are not. InternalMultiply and InternalDivide use it
            // to spot zero operands.
            Result = true;
            SLength = StrLength(S);
            DecChar = SysUtils.Unit.DecimalSeparator;
            DecPos = Pos(DecChar, S);
            DecCharIndexWidth = StrLength(DecChar);
            // Without a separator, DecPos is moved to minus the separator width, so the exempt
            // range from DecPos up to DecPos + width lies below 1 and excludes no character.
            if ((DecPos == 0)) {
                DecPos = (DecPos - DecCharIndexWidth);
            }
            I = 1;
            for (; (I <= SLength); I = (I + 1)) {
                if (((S[(I) - 1] != '0') 
                            && ((I < DecPos) || (I >= (DecPos + DecCharIndexWidth))))) {
                    Result = false;
                    break;
                }
            }
            return Result;
        }
        
        /// <summary>Procedure CalcPrecisionAndDigits</summary>
        private static void CalcPrecisionAndDigits([InAttribute()] string HoldFormat, ref int Precision, ref int Digits, ref int ReqIntDigits) {
            // On entry Digits is the 1-based separator position in HoldFormat, or 0. For "#0.00"
            // that is 3, so ReqIntDigits becomes 2 integer placeholders, Precision 4 placeholders
            // in all and Digits 2 fraction places; the arithmetic takes the separator as one
            // character.
            if ((Digits > 0)) {
                ReqIntDigits = (Digits - 1);
                Precision = (StrLength(HoldFormat) - 1);
                Digits = ((StrLength(HoldFormat) - Digits));
            }
            else {
                // With no separator every placeholder is an integer place and no fraction digits
                // are asked for.
                Precision = StrLength(HoldFormat);
                ReqIntDigits = Precision;
                Digits = 0;
            }
        }
        
        /// <summary>Function CompareDigits</summary>
        /// <returns>int</returns>
        private static int CompareDigits(string S1, string S2) {
            // Orders plain digit strings by magnitude: only S1 loses its leading zeros, a longer
            // string is larger, and equal lengths fall back to CompareStr. "100" against "99"
            // gives 1 by length; "0012" against "12" gives 0.
            S1 = LeftTrim(S1);
            if ((StrLength(S1) > StrLength(S2))) {
                return 1;
            }
            else {
                if ((StrLength(S2) > StrLength(S1))) {
                    return -1;
                }
            }
            return SysUtils.Unit.CompareStr(S1, S2);
        }
        
        /// <summary>Function CanUseShort</summary>
        /// <returns>Boolean</returns>
        private static bool CanUseShort(string A, string B, sbyte MaxDigits) {
            sbyte TheSum;
            sbyte Index;
            bool Result;
            string Dec;
            // Decides whether both operands together fit in MaxDigits digits, so
            // InternalShortMultiply's uint arithmetic can be used. "123.45" and "2.5" make 9
            // characters, which passes at 9 without the later steps.
            TheSum = checked((sbyte)((StrLength(A) + StrLength(B))));
            Result = (TheSum <= MaxDigits);
            if (!Result) {
                Dec = SysUtils.Unit.DecimalSeparator;
                // Separators are not digits, so their width comes off the total when the first
                // count is too large.
                if ((Pos(Dec, A) > 0)) {
                    TheSum = checked((sbyte)((TheSum - ((sbyte)(StrLength(Dec))))));
                }
                if ((Pos(Dec, B) > 0)) {
                    TheSum = checked((sbyte)((TheSum - ((sbyte)(StrLength(Dec))))));
                }
                Result = (TheSum <= MaxDigits);
                if (!Result) {
                    // Leading zeros add no magnitude, so each leading '0' of A, then of B, takes
                    // one more off the total. "0.0012" and "34567" start at 11, drop to 10 for the
                    // separator and to 9 for A's leading zero, which passes.
                    Index = 1;
                    for (; ((TheSum > 0) 
                                && ((A[(Index) - 1] == '0') 
                                && (Index <= StrLength(A)))); Index = checked((sbyte)((Index + 1))), TheSum = checked((sbyte)((TheSum - 1)))) {
                    }
                    Index = 1;
                    for (; ((TheSum > 0) 
                                && ((B[(Index) - 1] == '0') 
                                && (Index <= StrLength(B)))); Index = checked((sbyte)((Index + 1))), TheSum = checked((sbyte)((TheSum - 1)))) {
                    }
                    Result = (TheSum <= MaxDigits);
                }
            }
            return Result;
        }
        
        /// <summary>Function CompactBcd</summary>
        /// <returns>Borland.Vcl.FMTBcd.TBcd</returns>
        private static TBcd CompactBcd([InAttribute()] TBcd ABcd, [InAttribute()] int MinSize) {
            TBcd Result = default(TBcd);
            int I;
            int ByteOffset;
            int J;
            Result.__Initialize__();
            // A value with no more than MinSize digits is returned as a copy.
            if ((ABcd.FPrecision <= MinSize)) {
                Result = ABcd;
                Result.ec();
            }
            else {
                // Otherwise leading zero bytes are dropped two digits at a time while the
                // precision stays above MinSize, and the remaining bytes move to the front.
                Result.FPrecision = ABcd.FPrecision;
                Result.FSignSpecialPlaces = ABcd.FSignSpecialPlaces;
                ZeroBcd(ref Result, true);
                ByteOffset = 0;
                while (((Result.FPrecision > MinSize) 
                            && (ABcd.FFraction[ByteOffset] == 0))) {
                    Result.FPrecision = checked((byte)((Result.FPrecision - 2)));
                    ByteOffset = (ByteOffset + 1);
                }
                // J, the count of bytes copied, is (2 + precision + scale) / 2, capped at the
                // 32-byte buffer; precision 34 with scale 2 copies 19 bytes.
                J = (((((2 + Result.FPrecision) + Result.Scale())) >> 1));
                if ((J > 32)) {
                    J = 32;
                }
                I = 0;
                for (; (I < J); I = (I + 1)) {
                    Result.FFraction[I] = ABcd.FFraction[(ByteOffset + I)];
                }
            }
            return Result;
        }
        
        /// <summary>Function CompareNormalizedFractions</summary>
        /// <returns>int</returns>
        private static int CompareNormalizedFractions([InAttribute()] TBcd BcdIn1, [InAttribute()] TBcd BcdIn2, short Digits1, short Digits2) {
            int I;
            int B1;
            int B2;
            int Result;
            short Limit;
            short LastByte;
            // Limit is the number of whole bytes both values fill. The first differing byte
            // decides by its high nibble, then its low one, and the result is the digit
            // difference, so bytes 35 and 38 give -3; callers read only the sign.
            Limit = checked((short)((System.Math.Min(Digits1, Digits2) / 2)));
            for (I = 0; (I < Limit); I = (I + 1)) {
                if ((BcdIn1.FFraction[I] != BcdIn2.FFraction[I])) {
                    B1 = ((BcdIn1.FFraction[I] >> 4));
                    B2 = ((BcdIn2.FFraction[I] >> 4));
                    Result = (B1 - B2);
                    if ((Result != 0)) {
                        return Result;
                    }
                    B1 = ((BcdIn1.FFraction[I]) & 15);
                    B2 = ((BcdIn2.FFraction[I]) & 15);
                    return (B1 - B2);
                }
            }
            // With the shared bytes equal, the longer value is larger only if it has a nonzero
            // byte beyond Limit, and then Digits1 - Digits2 carries the sign; otherwise the values
            // are equal. Compare and operator + pass equal digit counts, so there a tie gives 0.
            Result = (Digits1 - Digits2);
            if ((Digits1 > Digits2)) {
                LastByte = checked((short)(((Digits1 / 2) - 1)));
                for (I = Limit; (I <= LastByte); I = (I + 1)) {
                    if ((BcdIn1.FFraction[I] != 0)) {
                        return Result;
                    }
                }
            }
            else {
                LastByte = checked((short)(((Digits2 / 2) - 1)));
                for (I = Limit; (I <= LastByte); I = (I + 1)) {
                    if ((BcdIn2.FFraction[I] != 0)) {
                        return Result;
                    }
                }
            }
            return 0;
        }
        
        /// <summary>Procedure ExtractLiterals</summary>
        private static void ExtractLiterals(Borland.Vcl.Classes.TList LiteralList, ref string HoldFormat) {
            int I;
            bool InLiteral;
            char Ch;
            int TheStart;
            int TheEnd;
            int J;
            // Scans one format section for text other than the placeholders '#', ',', '.' and '0'.
            // A single or double quote toggles literal mode, so quoted placeholders are taken as
            // text; each run is recorded with its start and then removed from HoldFormat.
            TheStart = 0;
            I = 1;
            InLiteral = false;
            string TheLiteral = "";
            while ((I <= StrLength(HoldFormat))) {
                Ch = HoldFormat[(I) - 1];
                if (((Ch == '"') 
                            || (Ch == '\''))) {
                    InLiteral = !InLiteral;
                }
                else {
                    if (((Ch != '#') 
                                && ((Ch != ',') 
                                && ((Ch != '.') 
                                && (Ch != '0'))))) {
                        // TheStart is the 0-based index of the run's first character, which
                        // AddLiterals uses as its position; TheEnd is the same character's 1-based
                        // index for CopyStr.
                        TheStart = (I - 1);
                        TheEnd = I;
                        // The run grows while inside quotes or over non-placeholder characters,
                        // and stops at the end of the text or at a quote character, which also
                        // ends literal mode.
                        while (((InLiteral) 
                                    || ((((Ch = HoldFormat[(I) - 1])) != '#') 
                                    && ((Ch != ',') 
                                    && ((Ch != '.') 
                                    && (Ch != '0')))))) {
                            I = (I + 1);
                            if (((I > StrLength(HoldFormat)) 
                                        || ((((Ch = HoldFormat[(I) - 1])) == '"') 
                                        || (Ch == '\'')))) {
                                InLiteral = false;
                                break;
                            }
                        }
                        TheLiteral = CopyStr(HoldFormat, TheEnd, (I - TheEnd));
                    }
                }
                // A run is stored only once literal mode is off, and TheLiteral is then cleared so
                // the same text is not stored twice.
                if (((!InLiteral) 
                            && (CompareStrings(TheLiteral, "") != 0))) {
                    LiteralList.Add(new TLiteralInfo(TheLiteral, TheStart));
                    TheLiteral = "";
                }
                I = (I + 1);
            }
            // The literal texts are then cut out of HoldFormat, so the later width and digit
            // counts see the placeholders and not the literal text.
            for (J = 0; (J < LiteralList.Count); J = (J + 1)) {
                HoldFormat = SysUtils.Unit.StringReplace(HoldFormat, ((TLiteralInfo)(LiteralList.get_Items(J))).Value, "", new SysUtils.TReplaceFlags());
            }
        }
        
        /// <summary>Function ExtractMoneySymbol</summary>
        /// <returns>string</returns>
        private static string ExtractMoneySymbol(ref int CurrencyPos, ref string HoldFormat) {
            int I;
            string TheMoney;
            // CurrencyPos comes in as the 1-based position of '$'. Spaces right before it move
            // CurrencyPos left and join the symbol, and spaces right after it join too, so the
            // spacing the format asked for travels with the symbol.
            I = CurrencyPos;
            TheMoney = "$";
            while (((CurrencyPos > 1) 
                        && (HoldFormat[(CurrencyPos - 1) - 1] == ' '))) {
                CurrencyPos = (CurrencyPos - 1);
                TheMoney = (" " + TheMoney);
            }
            while (((I < StrLength(HoldFormat)) 
                        && (HoldFormat[((I + 1)) - 1] == ' '))) {
                I = (I + 1);
                TheMoney = (TheMoney + " ");
            }
            // The symbol text, spaces included, is removed from the format, and only then is '$'
            // replaced by CurrencyString; for "$ #,##0.00" the format keeps "#,##0.00" and the
            // symbol becomes CurrencyString plus one space.
            HoldFormat = SysUtils.Unit.StringReplace(HoldFormat, TheMoney, "", new SysUtils.TReplaceFlags());
            TheMoney = SysUtils.Unit.StringReplace(TheMoney, "$", SysUtils.Unit.CurrencyString, new SysUtils.TReplaceFlags());
            return TheMoney;
        }
        
        /// <summary>Function FormatOneBcd</summary>
        /// <returns>string</returns>
        private static string FormatOneBcd([InAttribute()] string Format, TBcd Bcd) {
            Bcd.ec();
            int I;
            Borland.Vcl.Classes.TList LiteralList;
            bool FormatZeros;
            bool UseThousands;
            bool NegativeDenied;
            int ReqIntDigits = 0;
            int Precision = 0;
            int Digits;
            int CurrencyPos;
            SysUtils.TFloatFormat UseFormat;
            string TheReturn;
            string MoneySymbol;
            string DecSep;
            string HoldFormat;
            string NegSign;
            // Applies one format section: it strips the currency symbol and literals, reads the
            // placeholder counts, picks a float format, formats the plain text, and then restores
            // sign, currency and literals in that order.
            DecSep = SysUtils.Unit.DecimalSeparator;
            MoneySymbol = "";
            NegSign = "";
            TheReturn = "";
            // The literal list is freed in the finally block even when formatting throws.
            LiteralList = new Borland.Vcl.Classes.TList();
            try {
                HoldFormat = Format;
                CurrencyPos = Pos("$", Format);
                if ((CurrencyPos > 0)) {
                    MoneySymbol = ExtractMoneySymbol(ref CurrencyPos, ref HoldFormat);
                }
                // HoldFormat has lost the currency symbol and the literal text before any
                // placeholder is counted.
                ExtractLiterals(LiteralList, ref HoldFormat);
                // Any comma asks for grouping; the commas are then removed so they do not count as
                // placeholders.
                UseThousands = (Pos(",", HoldFormat) > 0);
                if (UseThousands) {
                    HoldFormat = SysUtils.Unit.StringReplace(HoldFormat, ",", "", new SysUtils.TReplaceFlags());
                }
                // Digits briefly holds the separator position, which CalcPrecisionAndDigits turns
                // into a count of fraction places.
                Digits = Pos(DecSep, HoldFormat);
                CalcPrecisionAndDigits(HoldFormat, ref Precision, ref Digits, ref ReqIntDigits);
                // FormatZeros is set when the first '0' placeholder comes before position
                // ReqIntDigits, that is when leading integer zeros are asked for: "000.00" sets it
                // (first '0' at 1, ReqIntDigits 3), "#0.00" does not (2 is not below 2).
                I = Pos("0", HoldFormat);
                if (((I <= 0) 
                            || (I >= ReqIntDigits))) {
                    I = 0;
                }
                else {
                    I = 1;
                }
                FormatZeros = (I == 1);
                // NegativeDenied is true when a '0' lies in the Digits + 1 characters starting at
                // position ReqIntDigits; for "#.00" that span is "#.0", so it is set.
                I = Pos("0", CopyStr(HoldFormat, ReqIntDigits, ((Digits + 1))));
                NegativeDenied = (I > 0);
                // Grouping forces ffNumber. Otherwise ffFixed is used when NegativeDenied is set
                // or the value has more decimals than the format allows, since ffFixed pads and
                // rounds; ffGeneral keeps the plain text.
                if (UseThousands) {
                    UseFormat = SysUtils.TFloatFormat.ffNumber;
                }
                else {
                    if (((NegativeDenied) 
                                || (Digits < Bcd.Scale()))) {
                        UseFormat = SysUtils.TFloatFormat.ffFixed;
                    }
                    else {
                        UseFormat = SysUtils.TFloatFormat.ffGeneral;
                    }
                }
                TheReturn = BcdGeneralFormat(Bcd, Precision, Digits);
                // The '-' is removed while the digits are laid out and put back in front later;
                // CurrencyPos moves one place right to leave room for it.
                if (Bcd.IsNegative()) {
                    NegSign = "-";
                    TheReturn = SysUtils.Unit.StringReplace(TheReturn, NegSign, "", new SysUtils.TReplaceFlags());
                    CurrencyPos = (CurrencyPos + 1);
                }
                // PadInputString returns whether it actually padded, so FormatZeros stays set only
                // when leading digits were added.
                if (FormatZeros) {
                    FormatZeros = PadInputString(ref TheReturn, ref Precision, ReqIntDigits);
                }
                if ((UseFormat != SysUtils.TFloatFormat.ffGeneral)) {
                    TheReturn = BcdFixedOrNumberFormat(TheReturn, UseFormat, Precision, Digits);
                }
                // The padding from PadInputString begins with "1", and here the first character is
                // replaced by "0": "5" under "000" becomes "105" and comes out as "005".
                if (FormatZeros) {
                    TheReturn = (NegSign + ("0" + CopyStr(TheReturn, 2, (StrLength(TheReturn) - 1))));
                }
                else {
                    TheReturn = (NegSign + TheReturn);
                }
                // The currency symbol is placed before the literals, so AddLiterals, which works
                // from the final output length, already counts it.
                if ((CompareStrings(MoneySymbol, "") != 0)) {
                    AddCurrency(ref TheReturn, CurrencyPos, MoneySymbol);
                }
                AddLiterals(LiteralList, ref TheReturn, HoldFormat);
            }
            finally {
                LiteralList.Free();
            }
            return TheReturn;
        }
        
        /// <summary>Function GetBcdDigit</summary>
        /// <returns>byte</returns>
        private static byte GetBcdDigit([InAttribute()] TBcd Bcd, int Digit) {
            // Digit is a 0-based nibble index from the most significant end: even indexes read the
            // high nibble of byte Digit/2, odd ones the low nibble, so digit 3 is the low nibble
            // of byte 1.
            if (((Digit % 2) == 0)) {
                return ((byte)((Bcd.FFraction[(Digit / 2)] >> 4)));
            }
            else {
                return ((byte)((Bcd.FFraction[(Digit / 2)] & 15)));
            }
        }
        
        /// <summary>Function GetCurrencyDigit</summary>
        /// <returns>byte</returns>
        private static byte GetCurrencyDigit(ref Borland.Delphi.System.Currency V, int Digit) {
            byte I;
            Borland.Delphi.System.Currency Decade;
            byte Result;
            Result = 0;
            // Places outside -10..20 have no DValue entry and give 0, leaving V unchanged.
            if (((Digit >= -10) 
                        && (Digit <= 20))) {
                Decade = Unit.DValue[(Digit + 10)];
                // The digit is the number of times the place's DValue entry can be taken from V,
                // and V keeps the remainder, so callers must ask for places from the highest down.
                // A zero entry is skipped, since subtracting it would never end the loop.
                if (!(Decade == ((Borland.Delphi.System.Currency)(0)))) {
                    I = 0;
                    for (; (V >= Decade); I = checked((byte)((I + 1)))) {
                        V = (V - Decade);
                    }
                    Result = I;
                }
            }
            return Result;
        }
        
        /// <summary>Function GetFormat</summary>
        /// <returns>string</returns>
        private static string GetFormat([InAttribute()] string Format, TFormatSection Section) {
            int I;
            bool Quote;
            int BeginCH;
            int EndCH;
            int FormatLength;
            string SubHold = null;
            // Without b.Separator in the text there is one section, which is returned for every
            // TFormatSection.
            if ((Pos(b.Separator.ToString(), Format) == 0)) {
                return Format;
            }
            BeginCH = 1;
            EndCH = 0;
            I = BeginCH;
            Quote = false;
            FormatLength = StrLength(Format);
            // Separators inside quotes are ignored. EndCH counts the separators passed; the first
            // section's text is kept in SubHold as a fallback, and the separator that ends the
            // wanted section stops the scan.
            while ((I <= FormatLength)) {
                char CH = Format[(I) - 1];
                if (((CH == '"') 
                            || (CH == '\''))) {
                    Quote = !Quote;
                }
                else {
                    if (((Format[(I) - 1] == b.Separator) 
                                && !Quote)) {
                        if ((((int)(Section)) == EndCH)) {
                            break;
                        }
                        if ((EndCH == 0)) {
                            SubHold = CopyStr(Format, BeginCH, (I - BeginCH));
                        }
                        BeginCH = (I + 1);
                        EndCH = (EndCH + 1);
                    }
                }
                I = (I + 1);
            }
            // EndCH equals the section's integer value only if that section exists, and its text
            // runs from BeginCH up to I. With sections S0 and S1 only, a request for index 2 ends
            // with EndCH 1 and gets S0.
            if ((EndCH == ((int)(Section)))) {
                return CopyStr(Format, BeginCH, (I - BeginCH));
            }
            else {
                return SubHold;
            }
        }
        
        /// <summary>Procedure GetValueAndMultiplyOrder</summary>
        private static void GetValueAndMultiplyOrder(string A, string B, ref string V, ref string M, int LA, int LB, ref int Wid, ref int Len, ref int DecPos) {
            int ValDecPos;
            int MulDecPos;
            int Ld;
            string DecChar;
            // Chooses V, the operand multiplied in full, and M, whose digits are taken one at a
            // time: A becomes V only when CompareDigits(A, B) is above 1, otherwise B does. Wid
            // and Len start as the lengths of V and M.
            DecChar = SysUtils.Unit.DecimalSeparator;
            Ld = StrLength(DecChar);
            DecPos = 0;
            if ((CompareDigits(A, B) > 1)) {
                V = A;
                M = B;
                Wid = LA;
                Len = LB;
            }
            else {
                M = A;
                V = B;
                Wid = LB;
                Len = LA;
            }
            ValDecPos = Pos(DecChar, V);
            MulDecPos = Pos(DecChar, M);
            // DecPos -255 tells both multiply routines that neither operand had a separator, so
            // none is put back into the product.
            if (((ValDecPos == 0) 
                        && (MulDecPos == 0))) {
                DecPos = -255;
            }
            else {
                // Each separator is removed and its count of fraction digits added to DecPos,
                // while Wid and Len lose its width. A V of "12.5" (Wid 4, separator at 3) adds 1
                // and an M of "0.25" (Len 4, separator at 2) adds 4 - 2 - 1 + 1 = 2, so DecPos is
                // 3.
                if ((ValDecPos > 0)) {
                    V = SysUtils.Unit.StringReplace(V, DecChar, "", new SysUtils.TReplaceFlags());
                    DecPos = (Wid - ValDecPos);
                    Wid = (Wid - Ld);
                }
                if ((MulDecPos > 0)) {
                    M = SysUtils.Unit.StringReplace(M, DecChar, "", new SysUtils.TReplaceFlags());
                    DecPos = (DecPos + ((((Len - MulDecPos) - Ld) + 1)));
                    Len = (Len - Ld);
                }
            }
        }
        
        /// <summary>Function InternalDivide</summary>
        /// <returns>string</returns>
        private static string InternalDivide([InAttribute()] string A, [InAttribute()] string B) {
            string Result = default(string);
            // Two blank operands mean 0 over 0: an A of "" or "0" gives "0", while any other blank
            // A such as "0.0" raises the division-by-zero error.
            if ((BlankArgument(A) 
                        && BlankArgument(B))) {
                if (((CompareStrings(A, "") == 0) 
                            || (CompareStrings(A, "0") == 0))) {
                    Result = "0";
                }
                else {
                    BcdDivZeroError();
                }
            }
            else {
                // Divisors "1" and "-1" and an exact textual match skip the long path; a match
                // needs equal strings, so "2" over "2.0" still takes the long path.
                if ((CompareStrings(B, "1") == 0)) {
                    Result = A;
                }
                else {
                    if ((CompareStrings(B, "-1") == 0)) {
                        Result = (("-" + A));
                    }
                    else {
                        if ((SysUtils.Unit.CompareStr(A, B) == 0)) {
                            Result = "1";
                        }
                        else {
                            Result = InternalLongDivide(A, B);
                        }
                    }
                }
            }
            return Result;
        }
        
        /// <summary>Function InternalLongDivide</summary>
        /// <returns>string</returns>
        private static string InternalLongDivide(string A, string B) {
            int I;
            int Pre;
            int Wid;
            bool TheNeg;
            string Quot;
            string DecSep;
            DecSep = SysUtils.Unit.DecimalSeparator;
            I = (StrLength(DecSep) - 1);
            Quot = "0";
            // TheNeg is true when exactly one operand starts with '-'; both signs are stripped and
            // the sign is added back at the end.
            TheNeg = !((A[1 - 1] == B[1 - 1]) 
                        || ((A[1 - 1] != '-') 
                        && (B[1 - 1] != '-')));
            if ((A[(1) - 1] == '-')) {
                A = CopyStr(A, 2, (StrLength(A) - 1));
            }
            if ((B[(1) - 1] == '-')) {
                B = CopyStr(B, 2, (StrLength(B) - 1));
            }
            // A dividend of exactly "0" returns "0". Otherwise leading zeros go, so "0.5" becomes
            // ".5", a form ValueOverOne handles as a value below 1.
            if ((CompareStrings(A, "0") != 0)) {
                while ((A[(1) - 1] == '0')) {
                    A = CopyStr(A, 2, (StrLength(A) - 1));
                }
                while ((B[(1) - 1] == '0')) {
                    B = CopyStr(B, 2, (StrLength(B) - 1));
                }
                // The quotient is A times the reciprocal of B, which ValueOverOne builds by long
                // division.
                Quot = ValueOverOne(B);
                Quot = InternalMultiply(A, Quot);
                // Wid is the larger count of characters after the separator in A or B; when a
                // string has no separator, Pos gives 0 and its whole length counts.
                Wid = ((StrLength(A) - Pos(DecSep, A)) - I);
                if ((((StrLength(B) - Pos(DecSep, B)) - I) > Wid)) {
                    Wid = ((StrLength(B) - Pos(DecSep, B)) - I);
                }
                Pre = Pos(DecSep, Quot);
                // The quotient keeps at most Wid + 20 characters after its separator, so with Wid
                // 2 it has at most 22 fraction digits.
                if ((((StrLength(Quot) - Pre) - I) > (Wid + 20))) {
                    Quot = CopyStr(Quot, 1, (((Pre + Wid) + 20) + I));
                }
                if (TheNeg) {
                    Quot = (("-" + Quot));
                }
            }
            return Quot;
        }
        
        /// <summary>Function InternalLongMultiply</summary>
        /// <returns>string</returns>
        private static string InternalLongMultiply([InAttribute()] string A, [InAttribute()] string B) {
            int I;
            int Lv;
            int Lm;
            int Wid = 0;
            int Len = 0;
            int DecPos = 0;
            string Result;
            string ValueForHighestDigit = null;
            string MultiplyOrder = null;
            string PartialResult;
            string Product;
            string TheZeros;
            string DecSep;
            DecSep = SysUtils.Unit.DecimalSeparator;
            GetValueAndMultiplyOrder(A, B, ref ValueForHighestDigit, ref MultiplyOrder, StrLength(A), StrLength(B), ref Wid, ref Len, ref DecPos);
            Lv = StrLength(ValueForHighestDigit);
            Lm = StrLength(MultiplyOrder);
            TheZeros = "";
            PartialResult = "";
            // Schoolbook multiplication: M's digits are taken from the right, each row is V times
            // that digit with one more trailing zero than the last, and AddStrings sums the rows.
            // "123" times "45" takes V as "45" and M as "123", and rows 135, 900 and 4500 sum to
            // 5535.
            I = Len;
            if ((I >= 1)) {
                do {
                    // While V has fewer than 9 digits a row is one Int64 product; longer values go
                    // digit by digit through StringMultiplyByByte.
                    if ((Wid < 9)) {
                        Product = (SysUtils.Unit.IntToStr(((MultiplyOrder[(I - 1)] - 48) * SysUtils.Unit.StrToInt64(ValueForHighestDigit))) + TheZeros);
                    }
                    else {
                        Product = (StringMultiplyByByte(ValueForHighestDigit, checked((byte)((MultiplyOrder[(I - 1)] - 48)))) + TheZeros);
                    }
                    PartialResult = AddStrings(Product, PartialResult);
                    TheZeros = (TheZeros + "0");
                    I = (I - 1);
                }
                while ((I != 0));
            }
            Result = LeftTrim(PartialResult);
            // The separator goes back DecPos digits from the right: exactly DecPos digits gives
            // "0." in front, more splits the text, and fewer puts the separator and zeros in
            // front. 5535 with DecPos 3 becomes "5.535".
            if ((DecPos != -255)) {
                I = (StrLength(Result) - DecPos);
                if ((I == 0)) {
                    Result = (("0" + (DecSep + Result)));
                }
                else {
                    if ((I > 0)) {
                        Result = (CopyStr(Result, 1, I) + (DecSep + CopyStr(Result, (I + 1), DecPos)));
                    }
                    else {
                        if ((I < 0)) {
                            Result = (DecSep + (Borland.Delphi.System.Unit.StringOfChar('0', (0 - I)) + Result));
                        }
                    }
                }
                // When the operands together run past 1024 characters the result is "", which
                // Parse in StringMultiply reads as zero.
                if ((((Lv + Lm) > 1024))) {
                    Result = "";
                }
            }
            return Result;
        }
        
        /// <summary>Function InternalMultiply</summary>
        /// <returns>string</returns>
        private static string InternalMultiply([InAttribute()] string A, [InAttribute()] string B) {
            string Result;
            // A zero operand gives "0" at once; products that CanUseShort fits in 9 digits use
            // uint arithmetic, larger ones the string method.
            if ((BlankArgument(A) 
                        || BlankArgument(B))) {
                Result = "0";
            }
            else {
                if (CanUseShort(A, B, 9)) {
                    Result = InternalShortMultiply(A, B);
                }
                else {
                    Result = InternalLongMultiply(A, B);
                }
            }
            return Result;
        }
        
        /// <summary>Function InternalShortMultiply</summary>
        /// <returns>string</returns>
        private static string InternalShortMultiply([InAttribute()] string A, [InAttribute()] string B) {
            int X;
            uint Pwr;
            uint I64;
            uint Sum;
            int Wid = 0;
            int Len = 0;
            int VWidthRemer = 0;
            string Result;
            string ValueForHighestDigit = null;
            string MultiplyOrder = null;
            string DecSep;
            DecSep = SysUtils.Unit.DecimalSeparator;
            GetValueAndMultiplyOrder(A, B, ref ValueForHighestDigit, ref MultiplyOrder, StrLength(A), StrLength(B), ref Wid, ref Len, ref VWidthRemer);
            // Sum adds each digit of M times the whole of V, scaled by Pwr, which gains one power
            // of ten per digit. The checked arithmetic throws OverflowException when a term leaves
            // the uint range.
            Pwr = 1;
            Sum = 0;
            X = Len;
            if ((X >= 1)) {
                do {
                    I64 = checked(((uint)((MultiplyOrder[(X - 1)] - 48)) 
                                * ((uint)(SysUtils.Unit.StrToInt64(ValueForHighestDigit))) 
                                * Pwr));
                    Sum = checked((Sum + I64));
                    Pwr = checked((Pwr * 10));
                    X = (X - 1);
                }
                while ((X != 0));
            }
            Result = SysUtils.Unit.IntToStr(((long)(((int)(Sum)))));
            // VWidthRemer is the fraction digit count from GetValueAndMultiplyOrder, and the
            // separator goes back as in InternalLongMultiply: "12.5" times "3" makes M "125" with
            // 1 fraction digit, the rows sum to 375, and the result is "37.5".
            if ((VWidthRemer != -255)) {
                X = (StrLength(Result) - VWidthRemer);
                if ((X == 0)) {
                    Result = (("0" + (DecSep + Result)));
                }
                else {
                    if ((X > 0)) {
                        Result = (CopyStr(Result, 1, X) + (DecSep + CopyStr(Result, (X + 1), VWidthRemer)));
                    }
                    else {
                        if ((X < 0)) {
                            Result = (DecSep + (Borland.Delphi.System.Unit.StringOfChar('0', (0 - X)) + Result));
                        }
                    }
                }
            }
            return Result;
        }
        
        /// <summary>Function InvalidBcdString</summary>
        /// <returns>Boolean</returns>
        private static bool InvalidBcdString(string Value) {
            int I;
            int DecPosStart;
            int DecPosEnd;
            string DecChar;
            bool Result;
            DecChar = SysUtils.Unit.DecimalSeparator;
            // Only '-', ASCII digits and the first occurrence of the separator are allowed; any
            // other character, including '+', a blank or a second separator, makes the text
            // invalid, so "1.2.3" fails at its fourth character. Empty text passes.
            DecPosStart = Pos(DecChar, Value);
            if ((DecPosStart == 0)) {
                // With no separator, start and end are both 0, so the exempt range is empty.
                DecPosEnd = DecPosStart;
            }
            else {
                DecPosEnd = (DecPosStart + StrLength(DecChar));
            }
            Result = false;
            I = 1;
            for (; (I <= StrLength(Value)); I = (I + 1)) {
                char Ch;
                Ch = Value[(I) - 1];
                if (((Ch != '-') 
                            && ((((Ch < 48) || (Ch >= 58)) 
                            && ((I < DecPosStart) || (I >= DecPosEnd)))))) {
                    Result = true;
                    break;
                }
            }
            return Result;
        }
        
        /// <summary>Function IsDecimalSeparator</summary>
        /// <returns>Boolean</returns>
        private static bool IsDecimalSeparator([InAttribute()] string S, [InAttribute()] string Dot, short Index) {
            // Index is the 1-based position of the separator's last character; a longer separator
            // is compared backwards from there, so a two-character one ending at 5 is checked at 4
            // and 5.
            if ((StrLength(Dot) == 1)) {
                return S[(Index) - 1] == Dot[1 - 1];
            }
            else {
                Index = checked((short)((Index - ((short)((StrLength(Dot) - 1))))));
                return CompareStrings(CopyStr(S, Index, StrLength(Dot)), Dot) == 0;
            }
        }
        
        /// <summary>Function IsZero</summary>
        /// <returns>Boolean</returns>
        private bool IsZero() {
            int I;
            bool Result;
            Result = true;
            I = 0;
            // Whole bytes are checked for Precision/2 of them; with odd precision the last digit
            // is the high nibble of the next byte, whose low nibble lies outside the value and is
            // ignored. Sign and scale play no part, so a negative zero counts as zero.
            for (; (Result && (I < (this.FPrecision >> 1))); I = (I + 1)) {
                if ((FFraction[I] != 0)) {
                    Result = false;
                }
            }
            if (((Result) 
                        && ((this.FPrecision & 1) > 0))) {
                if (((FFraction[I] >> 4) > 0)) {
                    Result = false;
                }
            }
            return Result;
        }
        
        /// <summary>Function LeftTrim</summary>
        /// <returns>string</returns>
        private static string LeftTrim([InAttribute()] string Value) {
            string Result;
            Result = Value;
            // Drops leading '0' characters but keeps at least one: "007" gives "7", "000" gives
            // "0", and "0.5" gives ".5".
            for (; (StrLength(Result) > 1) 
                        && (Result[1 - 1] == '0'); Result = CopyStr(Result, 2, (StrLength(Result) - 1))) 
                        {
            }
            return Result;
        }
        
        /// <summary>Procedure MoveNibblesRight</summary>
        private static void MoveNibblesRight(ref TBcd BcdOut, [InAttribute()] TBcd BcdIn, [InAttribute()] byte Size) {
            byte B;
            int Counter;
            int SourceIdx;
            int DestIdx;
            byte SaveNibble;
            Counter = 0;
            SourceIdx = 0;
            DestIdx = 0;
            SaveNibble = 0;
            // Shifts the digits one nibble toward the end, putting a zero digit in front: bytes 12
            // 34 become 01 23 when Size covers them. Size counts nibbles, two per pass. It also
            // works when both arguments share one buffer, as Normalize passes them, because each
            // byte is read before it is written and its low nibble waits in SaveNibble.
            for (; (Counter < Size); Counter = (Counter + 2)) {
                B = BcdIn.FFraction[SourceIdx];
                BcdOut.FFraction[DestIdx] = ((byte)(((((SaveNibble & 15)) << 4) | ((byte)((B >> 4))))));
                SaveNibble = B;
                DestIdx = (DestIdx + 1);
                SourceIdx = (SourceIdx + 1);
            }
        }
        
        /// <summary>Function NextDigit</summary>
        /// <returns>string</returns>
        private static string NextDigit([InAttribute()] string V, [InAttribute()] string D, ref string R) {
            string E;
            // One step of long division: D is subtracted from R until R is smaller, and the count
            // of subtractions is the quotient digit. "25" over "7" gives "3" with R left as "4".
            R = V;
            E = "0";
            for (; (CompareDigits(R, D) >= 0); R = LeftTrim(SubtractStrings(R, D))) {
                E = SysUtils.Unit.IntToStr(checked((SysUtils.Unit.StrToInt64(E) + 1L)));
            }
            return E;
        }
        
        /// <summary>Procedure NormalizeBcdPair</summary>
        private static void NormalizeBcdPair([InAttribute()] TBcd BcdIn1, [InAttribute()] TBcd BcdIn2, ref TBcd bcdOut1, ref TBcd bcdOut2, [DefaultParameterValueAttribute((ushort)(0))] ushort ExtraDigits) {
            ushort MaxSize;
            ushort MaxScale;
            TBcd b1 = default(TBcd);
            TBcd b2 = default(TBcd);
            // Both values are first padded to an even digit count so each byte holds two digits of
            // the same weight in both.
            b1 = MakeEvenPrecision(BcdIn1);
            b1.ec();
            b2 = MakeEvenPrecision(BcdIn2);
            b2.ec();
            if (((b1.FPrecision > 32) 
                        || (b2.FPrecision > 32))) {
                MaxSize = checked((ushort)(System.Math.Max(NumberOfDigits(BcdIn1), NumberOfDigits(BcdIn2))));
                if ((MaxSize < b1.FPrecision)) {
                    MaxSize = b1.FPrecision;
                }
                if ((MaxSize < b2.FPrecision)) {
                    MaxSize = b2.FPrecision;
                }
                b1 = CompactBcd(b1, MaxSize);
                b1.ec();
                b2 = CompactBcd(b2, MaxSize);
                b2.ec();
            }
            // The common layout starts from the larger precision and the larger scale.
            MaxSize = checked((ushort)(System.Math.Max(b1.FPrecision, b2.FPrecision)));
            MaxScale = checked((ushort)(System.Math.Max(b1.Scale(), b2.Scale())));
            // The precision grows two digits at a time until both integer parts, with ExtraDigits
            // more for a carry, fit beside the largest scale. It stops at 64. For example, (4, 1)
            // and (4, 3) need 3 integer digits plus 3 decimals, so MaxSize grows from 4 to 6.
            for (; ((MaxSize < 64) 
                        && ((((MaxSize - MaxScale)) < ((b1.FPrecision - b1.Scale()) + ExtraDigits)) 
                            || (((MaxSize - MaxScale)) < ((b2.FPrecision - b2.Scale()) + ExtraDigits)))); MaxSize = checked((ushort)((MaxSize + 2)))) {
            }
            // Normalize gives both values that precision and scale, so their digits line up byte
            // for byte for the nibble loops.
            bcdOut1 = b1.Normalize(MaxSize, MaxScale);
            bcdOut1.ec();
            bcdOut2 = b2.Normalize(MaxSize, MaxScale);
            bcdOut2.ec();
        }
        
        /// <summary>Function NumberOfDigits</summary>
        /// <returns>int</returns>
        private static int NumberOfDigits([InAttribute()] TBcd ABcd) {
            int Result;
            ushort J;
            // Counts the digits after whole leading zero bytes: precision 6 with bytes 00 01 23
            // gives 4. Only whole bytes are dropped, so a single leading zero nibble is still
            // counted.
            Result = ABcd.FPrecision;
            J = 0;
            while (((Result > 1) 
                        && (ABcd.FFraction[J] == 0))) {
                Result = (Result - 2);
                J = checked((ushort)((J + 1)));
            }
            return Result;
        }
        
        /// <summary>Procedure OverflowError</summary>
        private static void OverflowError([InAttribute()] string AMessage) {
            throw new EBcdOverflowException(AMessage);
        }
        
        /// <summary>Function PadInputString</summary>
        /// <returns>Boolean</returns>
        private static bool PadInputString(ref string InputString, ref int Precision, [InAttribute()] int ReqIntDigits) {
            int DecPos;
            int Need;
            bool Result;
            string DecSep;
            Result = true;
            DecSep = SysUtils.Unit.DecimalSeparator;
            // DecPos becomes the count of integer characters: the text before the separator, or
            // all of it.
            DecPos = Pos(DecSep, InputString);
            if ((DecPos == 0)) {
                DecPos = StrLength(InputString);
            }
            else {
                DecPos = (DecPos - 1);
            }
            // Need is how many integer places the format asks for beyond those present: "5" with
            // ReqIntDigits 3 needs 2 and becomes "105". Precision grows by one however many
            // characters were added.
            Need = (ReqIntDigits - DecPos);
            if ((Need > 0)) {
                InputString = "1" + Borland.Delphi.System.Unit.StringOfChar('0', Need - 1) + InputString;
                Precision = (Precision + 1);
            }
            else {
                Result = false;
            }
            return Result;
        }
        
        /// <summary>Function PutCurrencyDigit</summary>
        /// <returns>Currency</returns>
        private static Borland.Delphi.System.Currency PutCurrencyDigit(byte Value, int Digit) {
            // Places below -10 have no DValue entry and add nothing; the caller rounds them.
            if ((Digit < -10)) {
                return ((Borland.Delphi.System.Currency)(0));
            }
            // The digit's share is its value times the DValue entry for its place, the same table
            // GetCurrencyDigit reads.
            return (Unit.DValue[(Digit + 10)] * ((Borland.Delphi.System.Currency)(((int)(Value)))));
        }
        
        /// <summary>Procedure PutTwoBcdDigits</summary>
        private static void PutTwoBcdDigits([InAttribute()] byte Nibble1, [InAttribute()] byte Nibble2, ref TBcd Bcd, int Digit) {
            byte ShiftedNibble;
            // Nibble1 is shifted into the high half, and the checked cast throws OverflowException
            // when it is above 15; Nibble2 is masked to four bits.
            ShiftedNibble = checked((byte)((Nibble1 << 4)));
            ShiftedNibble = ((byte)((ShiftedNibble | ((Nibble2 & 15)))));
            // Digit is the 0-based index of the high digit, so callers pass even values; byte
            // Digit/2 is written whole.
            Bcd.FFraction[(Digit / 2)] = ShiftedNibble;
        }
        
        /// <summary>Function ReverseNegative</summary>
        /// <returns>byte</returns>
        private static byte ReverseNegative(byte ASignSpecialPlaces) {
            // Flips the sign bit and keeps the low six scale bits, clearing bit 6 either way: 0x82
            // gives 0x02 and 0x02 gives 0x82.
            if (((ASignSpecialPlaces & 128) != 0)) {
                return ((byte)((ASignSpecialPlaces & 63)));
            }
            else {
                return ((byte)(((ASignSpecialPlaces & 63) | 128)));
            }
        }
        
        /// <summary>Function SignificantIntDigits</summary>
        /// <returns>ushort</returns>
        private static ushort SignificantIntDigits([InAttribute()] TBcd BcdIn, ushort Digits) {
            // This counts the integer digits after leading zero digits are dropped. Digits is the
            // integer-digit count of the value. It drops one per zero digit, nibble by nibble, so
            // 1.25 kept as 0 1 2 5 counts one integer digit like 1.5 kept as 1 5, and never goes
            // below 0, so an all-zero integer part gives 0.
            ushort Result;
            int Digit;
            Result = Digits;
            Digit = 0;
            while (((Result > 0) 
                        && (GetBcdDigit(BcdIn, Digit) == 0))) {
                Result = ((ushort)((Result - 1)));
                Digit = (Digit + 1);
            }
            return Result;
        }
        
        /// <summary>Function StringMultiplyByByte</summary>
        /// <returns>string</returns>
        private static string StringMultiplyByByte([InAttribute()] string Value, byte B) {
            short N;
            byte I;
            byte Carry;
            string S;
            Carry = 0;
            S = "";
            // Multiplies a digit string by one digit B from the right; each step is at most 9 * 9
            // + 8 = 89, so byte arithmetic holds. "47" times 6: 42 gives 2 carry 4, then 24 + 4 =
            // 28 gives 8 carry 2, so "282".
            N = checked((short)(StrLength(Value)));
            if ((N >= 1)) {
                do {
                    I = checked((byte)((((((byte)(Value[N - 1])) - 48) * B) + Carry)));
                    Carry = ((byte)((I / 10)));
                    if ((Carry > 0)) {
                        I = ((byte)((I % 10)));
                    }
                    S = (((char)((48 + I))).ToString() + S);
                    N = ((short)((N - 1)));
                }
                while ((N != 0));
            }
            if ((Carry > 0)) {
                S = (((char)((48 + Carry))).ToString() + S);
            }
            return S;
        }
        
        /// <summary>Function SubtractChars</summary>
        /// <returns>string</returns>
        private static string SubtractChars(char V, char M, ref byte R) {
            string Result;
            // A negative difference wraps in the byte, so anything above 9 means a borrow: '3' -
            // '5' with R = 0 is -2, stored as 254, and 10 + 254 wraps to 8, giving "8" with R = 1.
            byte Difference = ((byte)(((V - 48) - ((M - 48) + R))));
            if ((Difference > 9)) {
                Result = ((char)((((byte)((10 + Difference))) + 48))).ToString();
                R = 1;
            }
            else {
                Result = ((char)((Difference + 48))).ToString();
                R = 0;
            }
            return Result;
        }
        
        /// <summary>Function SubtractStrings</summary>
        /// <returns>string</returns>
        private static string SubtractStrings([InAttribute()] string Value, [InAttribute()] string Minus) {
            int I;
            int LV;
            int LM;
            int ML;
            string TheAnswer;
            string TheCharData1;
            string TheCharData2;
            // The operand with the larger magnitude, by CompareDigits, becomes the minuend
            // TheCharData1.
            if ((CompareDigits(Value, Minus) >= 0)) {
                TheCharData1 = Value;
                TheCharData2 = Minus;
                TheAnswer = "";
            }
            else {
                TheCharData2 = Value;
                TheCharData1 = Minus;
                TheAnswer = "-";
            }
            // Empty and "0" operands are settled by the branches below without digit work.
            if (((CompareStrings(TheCharData1, "") == 0) 
                        || (CompareStrings(TheCharData2, "") == 0))) {
                if ((CompareStrings(TheCharData1, "") == 0)) {
                    TheAnswer = (("-" + TheCharData2));
                }
                else {
                    TheAnswer = TheCharData1;
                }
            }
            if (((CompareStrings(TheCharData1, "0") == 0) 
                        || (CompareStrings(TheCharData2, "0") == 0))) {
                if ((CompareStrings(TheCharData2, "0") == 0)) {
                    TheAnswer = TheCharData1;
                }
                else {
                    if ((CompareStrings(TheCharData1, "0") == 0)) {
                        TheAnswer = "0";
                    }
                    else {
                        TheAnswer = TheCharData2;
                    }
                }
            }
            else {
                byte RemainderByte;
                char CV1;
                char CV2;
                string TheMark;
                int LA;
                int LB;
                RemainderByte = 0;
                LA = StrLength(TheCharData1);
                LB = StrLength(TheCharData2);
                ML = System.Math.Max(LA, LB);
                TheAnswer = "";
                I = 0;
                // Right-aligned digit subtraction with borrow, padding the shorter string with
                // '0': "100" minus "1" gives "099", which NextDigit trims with LeftTrim.
                for (; (I < ML); I = (I + 1)) {
                    LV = (LA - I);
                    LM = (LB - I);
                    if ((I < LA)) {
                        CV1 = TheCharData1[(LV) - 1];
                    }
                    else {
                        CV1 = '0';
                    }
                    if ((I < LB)) {
                        CV2 = TheCharData2[(LM) - 1];
                    }
                    else {
                        CV2 = '0';
                    }
                    TheMark = SubtractChars(CV1, CV2, ref RemainderByte);
                    TheAnswer = TheMark + TheAnswer;
                }
                if ((CompareStrings(TheAnswer, "") == 0)) {
                    TheAnswer = "0";
                }
            }
            return TheAnswer;
        }
        
        /// <summary>Procedure SubtractNormalizedFractions</summary>
        private static void SubtractNormalizedFractions([InAttribute()] TBcd BcdIn1, [InAttribute()] TBcd BcdIn2, ref TBcd BcdOut) {
            // BcdIn1 must have the larger or equal magnitude; operator + orders the pair before
            // calling.
            AddSubtractNormalizedFractions(BcdIn1, BcdIn2, ref BcdOut, true);
        }
        
        /// <summary>Function ValueOverOne</summary>
        /// <returns>string</returns>
        private static string ValueOverOne(string D) {
            short IsLessThan1;
            short E;
            string Result;
            string Y;
            string Remainder;
            string DecSep;
            DecSep = SysUtils.Unit.DecimalSeparator;
            // Builds 1/D as a digit string. IsLessThan1 starts as the separator position and is
            // reworked below into the DecPos handed to AdjustDecimalPosition.
            IsLessThan1 = checked((short)(Pos(DecSep, D)));
            if ((IsLessThan1 > 0)) {
                // For a D with a separator, Result starts as "10". A separator in first place, as
                // InternalLongDivide leaves in ".5", makes IsLessThan1 -1; it is dropped and each
                // zero after it adds a "0" to Result and lowers IsLessThan1. Otherwise the
                // separator is just removed.
                Result = "10";
                IsLessThan1 = checked((short)((IsLessThan1 - 2)));
                if ((IsLessThan1 == -1)) {
                    D = CopyStr(D, 2, (StrLength(D) - 1));
                    for (; (D[1 - 1] == '0'); D = CopyStr(D, 2, (StrLength(D) - 1)), IsLessThan1 = checked((short)((IsLessThan1 - 1)))) {
                        Result = (Result + "0");
                    }
                }
                else {
                    D = SysUtils.Unit.StringReplace(D, DecSep, "", new SysUtils.TReplaceFlags());
                }
            }
            else {
                // For a whole D, IsLessThan1 is its length minus one.
                IsLessThan1 = checked((short)((StrLength(D) - 1)));
                Result = "1";
            }
            // A D of 1 followed only by zeros has an exact reciprocal: "100" gives IsLessThan1 2,
            // and AdjustDecimalPosition("1", 1) returns "0.01"; "1" gives "1".
            if (((CompareStrings(D, "1") == 0) 
                        || (CompareStrings(D, ("1" 
                            + Borland.Delphi.System.Unit.StringOfChar('0', (StrLength(D) - 1)))) == 0))) {
                Result = AdjustDecimalPosition(Result, checked((short)((IsLessThan1 - 1))));
            }
            else {
                // Otherwise 1 is divided by D: Y starts as "1" and gains a zero if it is below D,
                // and each pass adds one quotient digit from NextDigit and carries remainder + "0"
                // forward. E is 0 here, so at most 64 digits are made unless the remainder reaches
                // "0". For "4": 10/4 gives 2 rest 2, 20/4 gives 5 rest 0, and
                // AdjustDecimalPosition("25", 0) gives "0.25".
                Y = "1";
                Remainder = Y;
                E = checked((short)((StrLength(Y) - 1)));
                Y = (Y + Borland.Delphi.System.Unit.StringOfChar('0', E));
                if ((CompareDigits(Y, D) < 0)) {
                    Y = (Y + "0");
                }
                Result = "";
                for (; ((CompareStrings(Remainder, "0") != 0) 
                            && (StrLength(Result) < (64 + E))); Y = (Remainder + "0")) {
                    Result = (Result + NextDigit(Y, D, ref Remainder));
                }
                Result = AdjustDecimalPosition(Result, IsLessThan1);
            }
            return Result;
        }
        
        /// <summary>Procedure ZeroBcd</summary>
        private static void ZeroBcd(ref TBcd Bcd, [DefaultParameterValueAttribute(false)] bool FractionOnly) {
            int I;
            // Clears all 32 digit bytes; with FractionOnly false it also sets precision 10 and
            // scale 2, the layout TryParse gives to "" and "0". The buffer must already exist.
            if (!FractionOnly) {
                Bcd.FPrecision = 10;
                Bcd.FSignSpecialPlaces = 2;
            }
            I = 0;
            do {
                Bcd.FFraction[I] = 0;
                I = (I + 1);
            }
            while ((I != 32));
        }
        
        /// <summary>Constructor TBcd.Create(string AValue, ushort APrecision, ushort AScale)</summary>
        /// <param name="AValue">type System.String</param>
        /// <param name="APrecision">type System.UInt16</param>
        /// <param name="AScale">type System.UInt16</param>
        public TBcd([InAttribute()] string AValue, ushort APrecision, ushort AScale) {
            // Parses the text, then normalizes it to APrecision and AScale; the result is copied
            // into this instance's own new buffer.
            TBcd Temp = default(TBcd);
            TBcd Temp1 = default(TBcd);
            this.FFraction = new byte[32];
            Temp1 = Parse(AValue);
            Temp1.ec();
            Temp = Temp1.Normalize(APrecision, AScale);
            Temp.ec();
            this.FPrecision = Temp.FPrecision;
            this.FSignSpecialPlaces = Temp.FSignSpecialPlaces;
            System.Array.Copy(Temp.FFraction, FFraction, 32);
        }
        
        /// <summary>Constructor TBcd.Create(Currency AValue, int APrecision, int ADecimals)</summary>
        /// <param name="AValue">type Borland.Delphi.System.Currency</param>
        /// <param name="APrecision">type System.Int32; default value is 32.</param>
        /// <param name="ADecimals">type System.Int32; default value is 4.</param>
        public TBcd([InAttribute()] Borland.Delphi.System.Currency AValue, [DefaultParameterValueAttribute(32)] int APrecision, [DefaultParameterValueAttribute(4)] int ADecimals) {
            byte Digit;
            byte Digit2;
            int Index;
            Borland.Delphi.System.Currency V;
            this.FFraction = new byte[32];
            // The checked casts throw OverflowException for a precision or decimal count above
            // 255.
            this.FPrecision = checked((byte)(APrecision));
            this.FSignSpecialPlaces = checked((byte)(ADecimals));
            Index = 0;
            do {
                FFraction[Index] = 0;
                Index = (Index + 1);
            }
            while ((Index != 32));
            // Zero leaves every digit 0 and the sign clear. Otherwise digits come from the
            // magnitude, and the sign bit is set afterwards for a negative value.
            if (!(AValue == ((Borland.Delphi.System.Currency)(0)))) {
                if ((AValue < ((Borland.Delphi.System.Currency)(0)))) {
                    V = -AValue;
                }
                else {
                    V = AValue;
                }
                Index = 0;
                // Digit Index gets place APrecision - ADecimals - Index, one lower per digit, so
                // GetCurrencyDigit is asked for places from highest to lowest as its subtraction
                // needs. With the defaults 32 and 4, digit 28 has place 0 and digit 31 place -3;
                // places above 20, such as digit 0's, give 0.
                for (; (Index < this.Precision); Index = (Index + 2)) {
                    Digit = GetCurrencyDigit(ref V, APrecision - (ADecimals + Index));
                    Digit2 = GetCurrencyDigit(ref V, APrecision - ((ADecimals + Index) + 1));
                    PutTwoBcdDigits(Digit, Digit2, ref this, Index);
                }
                if ((AValue < ((Borland.Delphi.System.Currency)(0)))) {
                    this.FSignSpecialPlaces = ((byte)(((this.FSignSpecialPlaces & 63) | 128)));
                }
            }
        }
        
        /// <summary>Function FromBytes(byte[] AValue) : Borland.Vcl.FMTBcd.TBcd</summary>
        public static TBcd FromBytes([InAttribute()] byte[] AValue) {
            TBcd Result = default(TBcd);
            Result.__Initialize__();
            // The buffer needs at least 34 bytes: precision at 0, the sign and scale byte at 1 and
            // the 32 digit bytes at 2..33, the layout ToBytes writes; extra bytes are ignored.
            // Shorter or null input throws EConvertError.
            if ((((AValue == null) ? 0 : AValue.Length) < 34)) {
                throw new Borland.Delphi.System.EConvertError(DBConsts.Unit.SBufferNotBCD);
            }
            Result.FPrecision = AValue[0];
            Result.FSignSpecialPlaces = AValue[1];
            System.Array.Copy(AValue, 2, Result.FFraction, 0, 32);
            return Result;
        }
        
        /// <summary>Function ToBytes(Borland.Vcl.FMTBcd.TBcd Value) : byte[]</summary>
        public static byte[] ToBytes([InAttribute()] TBcd Value) {
            int I;
            byte[] ResultBytes;
            // Writes the 34-byte layout FromBytes reads back, so the two round-trip a value byte
            // for byte.
            ResultBytes = new byte[34];
            ResultBytes[0] = Value.FPrecision;
            ResultBytes[1] = Value.FSignSpecialPlaces;
            I = 0;
            do {
                ResultBytes[(I + 2)] = Value.FFraction[I];
                I = (I + 1);
            }
            while ((I != 32));
            return ResultBytes;
        }
        
        /// <summary>Function FromObject(System.Object AObject) : Borland.Vcl.FMTBcd.TBcd</summary>
        public static TBcd FromObject(System.Object AObject) {
            System.DateTime Temp;
            TBcd Result = default(TBcd);
            // Null maps to Empty(), a zero value. A boxed TBcd is unboxed and given its own
            // buffer; a DateTime goes through its OLE Automation date as a double.
            if (AObject == null) {
                Result = Empty();
                Result.ec();
            }
            else {
                if ((AObject is TBcd)) {
                    Result = ((TBcd)(AObject));
                    Result.ec();
                }
                else {
                    if ((AObject is System.DateTime)) {
                        Temp = ((System.DateTime)(AObject));
                        Result = ((TBcd)(Temp.ToOADate()));
                        Result.ec();
                    }
                    else {
                        // Anything else is tried as text first; if Parse throws, op_Implicit tries
                        // again and throws InvalidCastException when that fails too.
                        try {
                            Result = Parse(System.Convert.ToString(AObject));
                            Result.ec();
                        }
                        catch (System.Exception) {
                            Result = op_Implicit(AObject);
                            Result.ec();
                        }
                    }
                }
            }
            return Result;
        }
        
        /// <summary>Function Format(string Format) : string</summary>
        public string Format([InAttribute()] string Format) {
            // The section follows the value: the sign bit is tested first, so a negative zero uses
            // the negative section, then zero, then positive. GetFormat falls back to the first
            // section when the chosen one is missing.
            if (this.IsNegative()) {
                return FormatOneBcd(GetFormat(Format, TFormatSection.sectionNegative), this);
            }
            else {
                if (this.IsZero()) {
                    return FormatOneBcd(GetFormat(Format, TFormatSection.sectionZero), this);
                }
                else {
                    return FormatOneBcd(GetFormat(Format, TFormatSection.sectionPositive), this);
                }
            }
        }
        
        /// <summary>Function IsEmpty() : bool</summary>
        public bool IsEmpty() {
            // Equality runs through Compare, so this tests for a value equal to Empty(), not for a
            // struct left at its default.
            return (this == Empty());
        }
        
        /// <summary>Function Empty() : Borland.Vcl.FMTBcd.TBcd</summary>
        public static TBcd Empty() {
            // Precision 0, scale 0 and a zeroed buffer; ToString(provider) tests IsEmpty first, so
            // this prints as "0" instead of reaching its precision check.
            TBcd Result = default(TBcd);
            Result.__Initialize__();
            return Result;
        }
        
        /// <summary>Function IsNegative() : bool</summary>
        public bool IsNegative() {
            // Bit 7 of the sign and scale byte is the sign; the digits themselves carry no sign.
            return ((this.FSignSpecialPlaces & 128) != 0);
        }
        
        /// <summary>Function Normalize(ushort APrecision, ushort AScale) : Borland.Vcl.FMTBcd.TBcd</summary>
        public TBcd Normalize(ushort APrecision, ushort AScale) {
            TBcd Result = default(TBcd);
            bool Negative;
            short ScaleBackup;
            short Expansion;
            Result.__Initialize__();
            // Matching precision and scale give a copy.
            if (((this.FPrecision == APrecision) 
                        && ((this.FSignSpecialPlaces & 63) == AScale))) {
                Result = this;
                Result.ec();
            }
            else {
                Negative = ((this.FSignSpecialPlaces & 128) != 0);
                ScaleBackup = ((short)((this.FSignSpecialPlaces & 63)));
                // Expansion is the number of fraction digits to add, negative when some must go.
                Expansion = checked((short)((AScale - ScaleBackup)));
                Result.FPrecision = this.FPrecision;
                System.Array.Copy(FFraction, Result.FFraction, 32);
                Result.FSignSpecialPlaces = checked((byte)(AScale));
                // Each pass shifts the digits one nibble right, putting a zero in front, until the
                // precision reaches APrecision - Expansion; the precision is then corrected by
                // Expansion. For 123.45 (precision 5, scale 2) normalized to (5, 0), Expansion is
                // -2, two shifts give 0012345 at precision 7, and cutting back to 5 leaves 00123,
                // so the fraction is truncated; ToInt64 relies on this.
                for (; (Result.FPrecision < (APrecision - Expansion)); Result.FPrecision = checked((byte)((Result.FPrecision + 1)))) {
                    MoveNibblesRight(ref Result, Result, 64);
                }
                // When decimals are added, the new places are the nibbles just after the old last
                // digit, which are zero when the buffer was cleared past the value.
                if (((Result.FPrecision < APrecision) 
                            || (Expansion < 0))) {
                    Result.FPrecision = checked((byte)((Result.FPrecision + Expansion)));
                }
                // The sign is put back because the scale byte was rewritten from AScale alone.
                if (Negative) {
                    Result.FSignSpecialPlaces = ((byte)(((Result.FSignSpecialPlaces & 63) | 128)));
                }
            }
            return Result;
        }
        
        /// <summary>Function RoundAt(string Value, short Position) : string</summary>
        public static string RoundAt([InAttribute()] string Value, short Position) {
            string Result;
            string NegSign;
            string DecSep;
            short DecLen;
            short PSym;
            short FracDigits;
            short I;
            short J;
            short WhereZeros;
            char Ch;
            bool Carry;
            DecSep = SysUtils.Unit.DecimalSeparator;
            DecLen = checked((short)(StrLength(DecSep)));
            // Rounds decimal text to Position fraction places, rounding up from 5 on the
            // magnitude; the sign is set aside and put back at the end.
            if ((Value[1 - 1] == '-')) {
                Result = CopyStr(Value, 2, int.MaxValue);
                NegSign = "-";
            }
            else {
                Result = Value;
                NegSign = "";
            }
            PSym = checked((short)(Pos(DecSep, Result)));
            if ((PSym > 0)) {
                // FracDigits counts the characters after the separator.
                FracDigits = checked((short)((StrLength(Result) - ((PSym + DecLen) - 1))));
            }
            else {
                FracDigits = 0;
            }
            // Text with no separator, or with no more fraction digits than Position, comes back
            // unchanged, sign included.
            if (((PSym == 0) 
                        || (FracDigits <= Position))) {
                Result = Value;
            }
            else {
                // When the first dropped digit is below 5 the text is cut after Position fraction
                // digits, the separator too when Position is 0: "12.344" at 2 gives "12.34".
                if ((Result[(((PSym + Position) + 1)) - 1] < '5')) {
                    if ((Position == 0)) {
                        Result = (NegSign + CopyStr(Result, DecLen, ((PSym + Position) - 1)));
                    }
                    else {
                        Result = (NegSign + CopyStr(Result, DecLen, (PSym + Position)));
                    }
                }
                else {
                    // Otherwise, walking from the last digit back to the first dropped one, each
                    // digit of 5 or more, or a pending carry, adds one to the character before it,
                    // stepping over the separator; IncrementDigit turns a 9 into 0 and sets Carry.
                    // "12.345" at 2 bumps the 4 to 5 and is cut to "12.35".
                    Carry = false;
                    J = 1;
                    I = checked((short)((PSym + FracDigits)));
                    WhereZeros = checked((short)(((PSym + DecLen) + Position)));
                    for (; (I >= WhereZeros); I = ((short)((I - 1)))) {
                        Ch = Result[(I) - 1];
                        J = checked((short)((I - 1)));
                        if (IsDecimalSeparator(Result, DecSep, J)) {
                            J = checked((short)((J - DecLen)));
                            Position = checked((short)((Position - DecLen)));
                        }
                        if (((Ch >= '5') 
                                    || Carry)) {
                            IncrementDigit(ref Result, J, ref Carry);
                        }
                    }
                    // A carry still pending moves left through the integer digits, skipping the
                    // separator, and stops at the first character.
                    while (Carry) {
                        if ((J >= PSym)) {
                            Position = checked((short)((Position - 1)));
                        }
                        J = checked((short)((J - 1)));
                        if ((J == 0)) {
                            break;
                        }
                        if (!IsDecimalSeparator(Result, DecSep, J)) {
                            IncrementDigit(ref Result, J, ref Carry);
                        }
                    }
                    // A carry out of the first digit becomes a leading "1".
                    if (Carry) {
                        Result = (NegSign + ("1" + CopyStr(Result, 1, (PSym + Position))));
                    }
                    else {
                        Result = (NegSign + CopyStr(Result, 1, (PSym + Position)));
                    }
                }
            }
            return Result;
        }
        
        /// <summary>Function Scale() : ushort</summary>
        public ushort Scale() {
            // The low six bits of the sign and scale byte, so 0..63.
            return ((ushort)((this.FSignSpecialPlaces & 63)));
        }
        
        /// <summary>Function SignificantDigits() : ushort</summary>
        public ushort SignificantDigits() {
            // Precision minus scale, the count of integer digit places, leading zeros included;
            // the checked cast throws OverflowException if the scale is the larger.
            return checked((ushort)((this.FPrecision - this.Scale())));
        }
        
        /// <summary>Function StringDivide(string Left, string Right) : Borland.Vcl.FMTBcd.TBcd</summary>
        public static TBcd StringDivide([InAttribute()] string Left, [InAttribute()] string Right) {
            TBcd TheValue = default(TBcd);
            string L;
            string R;
            byte DecLen;
            int NegCtr;
            TheValue.__Initialize__();
            // Only "0" and "" are caught here as zero divisors; other spellings of zero reach
            // InternalDivide.
            if (((CompareStrings(Right, "0") == 0) 
                        || (CompareStrings(Right, "") == 0))) {
                BcdDivZeroError();
            }
            NegCtr = 0;
            // TheValue is fresh, so its scale bits are 0 and DecLen is 10: quotients are rounded
            // to 10 decimal places.
            DecLen = checked((byte)(((TheValue.FSignSpecialPlaces & 63) + 10)));
            // Signs are stripped and counted; an odd count sets the sign bit on the parsed
            // quotient, so -6 / 3 is negative and -6 / -3 positive.
            if ((Left[1 - 1] == '-')) {
                NegCtr = (NegCtr + 1);
                L = CopyStr(Left, 2, (StrLength(Left) - 1));
            }
            else {
                L = Left;
            }
            if ((Right[1 - 1] == '-')) {
                NegCtr = (NegCtr + 1);
                R = CopyStr(Right, 2, (StrLength(Right) - 1));
            }
            else {
                R = Right;
            }
            TheValue = Parse(RoundAt(InternalDivide(L, R), DecLen));
            TheValue.ec();
            if (!((NegCtr % 2) == 0)) {
                TheValue.FSignSpecialPlaces = ((byte)(((TheValue.FSignSpecialPlaces & 63) | 128)));
            }
            return TheValue;
        }
        
        /// <summary>Function StringMultiply(string Left, string Right) : Borland.Vcl.FMTBcd.TBcd</summary>
        public static TBcd StringMultiply([InAttribute()] string Left, [InAttribute()] string Right) {
            int NegCtr;
            TBcd Result = default(TBcd);
            NegCtr = 0;
            string L;
            // Same sign handling as StringDivide: magnitudes are multiplied as text and an odd
            // number of '-' signs sets the sign bit. The result's precision and scale are what
            // Parse gives the product text.
            if ((Left[1 - 1] == '-')) {
                NegCtr = (NegCtr + 1);
                L = CopyStr(Left, 2, (StrLength(Left) - 1));
            }
            else {
                L = Left;
            }
            string R;
            if ((Right[1 - 1] == '-')) {
                NegCtr = (NegCtr + 1);
                R = CopyStr(Right, 2, (StrLength(Right) - 1));
            }
            else {
                R = Right;
            }
            Result = Parse(InternalMultiply(L, R));
            Result.ec();
            if (!((NegCtr % 2) == 0)) {
                Result.FSignSpecialPlaces = ((byte)(((Result.FSignSpecialPlaces & 63) | 128)));
            }
            return Result;
        }
        
        /// <summary>Function ToInt64(Borland.Vcl.FMTBcd.TBcd AValue, [DefaultParameterValue(false)] bool Truncate) : long</summary>
        public static long ToInt64([InAttribute()] TBcd AValue, [DefaultParameterValueAttribute(false)] bool Truncate) {
            TBcd Temp = default(TBcd);
            // With Truncate, Normalize to scale 0 drops the fraction toward zero. Without it, a
            // value with fraction digits reaches StrToInt64 with its separator still in the text.
            if ((Truncate 
                        && (AValue.Scale() > 0))) {
                Temp = AValue.Normalize(AValue.FPrecision, 0);
                Temp.ec();
            }
            else {
                Temp = AValue;
                Temp.ec();
            }
            return SysUtils.Unit.StrToInt64(Temp.ToString());
        }
        
        /// <summary>Field Fraction[int]</summary>
        [System.Runtime.CompilerServices.IndexerName("Fraction")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public byte this[int Index] {
            // The raw packed byte at Index, 0..31, holding two digits.
            get {
                return FFraction[Index];
            }
        }
        
        /// <summary>Property Precision : byte</summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public byte Precision {
            get {
                return this.FPrecision;
            }
        }
        
        /// <summary>Property SignSpecialPlaces : byte</summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public byte SignSpecialPlaces {
            get {
                return this.FSignSpecialPlaces;
            }
        }
        
        /// <summary>Function Parse(string AText) : Borland.Vcl.FMTBcd.TBcd</summary>
        static public TBcd Parse([InAttribute()] string AText) {
            TBcd Result = default(TBcd);
            Result = Parse(AText, null);
            Result.ec();
            return Result;
        }
        
        /// <summary>Function Parse(string AText, System.IFormatProvider AProvider) : Borland.Vcl.FMTBcd.TBcd</summary>
        static public TBcd Parse([InAttribute()] string AText, [InAttribute()] System.IFormatProvider AProvider) {
            TBcd Result = default(TBcd);
            // AProvider is not read: TryParse uses SysUtils.DecimalSeparator whatever provider is
            // given.
            Result.__Initialize__();
            if (!TryParse(AText, ref Result)) {
                // Invalid text throws EBcdException naming the text.
                BcdErrorFmt(DBConsts.Unit.SInvalidBcdValue, AText);
            }
            return Result;
        }
        
        /// <summary>Function TryParse(string AValue, Borland.Vcl.FMTBcd.TBcd ByRef Bcd) : bool</summary>
        static public bool TryParse([InAttribute()] string AValue, ref TBcd Bcd) {
            ushort I;
            short Size;
            ushort VLen;
            byte IntB;
            byte B2;
            char Ch;
            bool Result;
            bool Negative;
            string StrVal;
            string DecSepStr;
            DecSepStr = SysUtils.Unit.DecimalSeparator;
            // Bcd starts as the default zero, precision 10 and scale 2; "" and "0" succeed with
            // that value, and invalid text returns false with it.
            ZeroBcd(ref Bcd, false);
            if (InvalidBcdString(AValue)) {
                Result = false;
            }
            else if (((CompareStrings(AValue, "0") == 0) 
                        || (CompareStrings(AValue, "") == 0))) {
                Result = true;
            }
            else {
                Result = true;
                Negative = false;
                // Size is the 1-based separator position, or -1 for a whole number.
                Size = checked((short)(Pos(DecSepStr, AValue)));
                if ((Size == 0)) {
                    Size = -1;
                }
                VLen = checked((ushort)(StrLength(AValue)));
                I = 1;
                // Leading blanks, signs and zeros are skipped, a '-' among them making the value
                // negative; Size drops with each skipped character so it stays the separator's
                // position in what is left. "-00.50" skips three characters, leaving ".50" with
                // Size 1.
                while ((I <= VLen)) {
                    Ch = AValue[(I - 1)];
                    if (!(IsBlankChar(Ch) 
                                || ((Ch == '+') 
                                || ((Ch == '-') 
                                || (Ch == '0'))))) {
                        break;
                    }
                    if ((Ch == '-')) {
                        Negative = true;
                    }
                    I = checked((ushort)((I + 1)));
                    if ((Size > 0)) {
                        Size = checked((short)((Size - 1)));
                    }
                }
                VLen = checked((ushort)(((VLen + 1) - I)));
                StrVal = CopyStr(AValue, I, VLen);
                // If only skipped characters were present, as in "-000", this block is passed over
                // and the result is the positive default zero.
                if ((((VLen != 0) 
                            && (CompareStrings(AValue, "0") != 0)) 
                            && (CompareStrings(AValue, "") != 0))) {
                    I = VLen;
                    // Trailing blanks are cut off.
                    while (IsBlankChar(StrVal[(I - 1)])) {
                        I = checked((ushort)((I - 1)));
                    }
                    if ((I != VLen)) {
                        StrVal = CopyStr(StrVal, 1, I);
                        VLen = I;
                    }
                    // More than 64 characters fits only if the separator lies within the first 64;
                    // the text is then cut to 64 and the fraction digits past that are lost.
                    // Otherwise the integer part alone is too long and BcdError reports overflow.
                    if ((VLen > 64)) {
                        if (((Size >= 0) 
                                    && (Size <= 64))) {
                            VLen = 64;
                        }
                        else {
                            BcdError(DBConsts.Unit.SBcdOverflow);
                        }
                    }
                    if ((VLen > 0)) {
                        // The separator is removed and Size becomes the count of integer digits:
                        // ".50" turns into "50" with Size 0.
                        if ((Size > 0)) {
                            StrVal = SysUtils.Unit.StringReplace(StrVal, DecSepStr, "", new SysUtils.TReplaceFlags());
                            VLen = checked((ushort)((VLen - 1)));
                            Size = checked((short)((Size - 1)));
                        }
                        // An odd digit count gets a leading '0' so the digits pair into bytes;
                        // that adds one integer digit.
                        if ((((StrLength(StrVal) % 2)) == 1)) {
                            StrVal = ("0" + StrVal);
                            VLen = checked((ushort)((VLen + 1)));
                            if ((Size >= 0)) {
                                Size = checked((short)((Size + 1)));
                            }
                        }
                        I = 1;
                        while ((I <= VLen)) {
                            IntB = ((byte)(((StrVal[(I - 1)] - 48))));
                            B2 = checked((byte)((StrVal[I] - 48)));
                            B2 = ((byte)((B2 & 15)));
                            PutTwoBcdDigits(IntB, B2, ref Bcd, I - 1);
                            I = checked((ushort)((I + 2)));
                        }
                        // Precision is the packed digit count and the scale is the digits after
                        // the integer part: "50" with Size 0 gives precision 2 and scale 2, that
                        // is 0.50, and "123.4" gives "1234" with precision 4 and scale 1.
                        Bcd.FPrecision = checked((byte)(VLen));
                        if ((Size >= 0)) {
                            Bcd.FSignSpecialPlaces = checked((byte)((VLen - Size)));
                        }
                        else {
                            Bcd.FSignSpecialPlaces = 0;
                        }
                    }
                    else {
                        Bcd.FPrecision = 10;
                        Bcd.FSignSpecialPlaces = 2;
                    }
                    // The sign bit is added last, leaving the scale bits as set.
                    if (Negative) {
                        Bcd.FSignSpecialPlaces = ((byte)(((Bcd.FSignSpecialPlaces & 63) | 128)));
                    }
                }
            }
            return Result;
        }
        
        /// <summary>Function ToString() : string</summary>
        public override string ToString() {
            // Uses the provider overload with no provider; the text follows
            // SysUtils.DecimalSeparator.
            return ToString(null);
        }
        
        /// <summary>Function ToString(Borland.Vcl.SysUtils.TFloatFormat Format, int APrecision, int ADigits) : string</summary>
        public string ToString(SysUtils.TFloatFormat Format, [InAttribute()] int APrecision, [InAttribute()] int ADigits) {
            string Result;
            // The general text is computed first; ffGeneral and any format not listed return it
            // unchanged, ffExponent throws, and ffFixed, ffNumber and ffCurrency reshape it with
            // ADigits fraction places.
            Result = BcdGeneralFormat(this, APrecision, ADigits);
            switch (Format) {
                case SysUtils.TFloatFormat.ffExponent:
                    Result = BcdScientificFormat(this, APrecision, ADigits);
                    break;
                case SysUtils.TFloatFormat.ffFixed:
                case SysUtils.TFloatFormat.ffNumber:
                    Result = BcdFixedOrNumberFormat(Result, Format, APrecision, ADigits);
                    break;
                case SysUtils.TFloatFormat.ffCurrency:
                    Result = BcdCurrencyFormat(this, Result, APrecision, ADigits);
                    break;
            }
            return Result;
        }
        
        /// <summary>Function Compare(Borland.Vcl.FMTBcd.TBcd Left, Borland.Vcl.FMTBcd.TBcd Right) : int</summary>
        static public int Compare([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            int Result;
            TBcd TheLeft = default(TBcd);
            TBcd TheRight = default(TBcd);
            bool TheNegative;
            sbyte LeftDigits;
            sbyte RightDigits;
            // Different signs decide at once, so a negative zero sorts below a positive zero.
            if (((Left.FSignSpecialPlaces & 128) != (Right.FSignSpecialPlaces & 128))) {
                if (((Left.FSignSpecialPlaces & 128) != 0)) {
                    Result = -1;
                }
                else {
                    Result = 1;
                }
            }
            else {
                TheNegative = ((Left.FSignSpecialPlaces & 128) != 0);
                // With equal signs, the integer digits left after leading zeros are counted, and
                // more of them means the larger magnitude, so 120.5 beats 99.99 without a digit
                // comparison.
                LeftDigits = checked((sbyte)(SignificantIntDigits(Left, checked((ushort)((Left.FPrecision - ((Left.FSignSpecialPlaces & 63))))))));
                RightDigits = checked((sbyte)(SignificantIntDigits(Right, checked((ushort)((Right.FPrecision - ((Right.FSignSpecialPlaces & 63))))))));
                if ((LeftDigits != RightDigits)) {
                    if ((LeftDigits > RightDigits)) {
                        Result = 1;
                    }
                    else {
                        Result = -1;
                    }
                }
                else {
                    // Equal counts need a digit-by-digit look at both values in one layout.
                    NormalizeBcdPair(Left, Right, ref TheLeft, ref TheRight, 0);
                    Result = CompareNormalizedFractions(TheLeft, TheRight, TheLeft.FPrecision, TheRight.FPrecision);
                }
                // For negatives the larger magnitude is the smaller value, so the result is
                // reversed. Results other than -1 and 1 can come back, and callers test only the
                // sign.
                if (TheNegative) {
                    Result = -Result;
                }
            }
            return Result;
        }
        
        /// <summary>Function Equals(Borland.Vcl.FMTBcd.TBcd Left, Borland.Vcl.FMTBcd.TBcd Right) : bool</summary>
        static public bool Equals([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            // Value equality through Compare, so 1.0 and 1 are equal whatever their precision and
            // scale.
            return (Left == Right);
        }
        
        /// <summary>Function Equals(object AValue) : bool</summary>
        public override bool Equals(System.Object AValue) {
            // An argument that is not a TBcd, null included, is not equal.
            return ((AValue is TBcd) 
                        && (this == ((TBcd)(AValue))));
        }
        
        /// <summary>Operator +</summary>
        /// <returns>Borland.Vcl.FMTBcd.TBcd</returns>
        static public TBcd operator +([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            ushort MaxPrecision;
            ushort MaxDecimals;
            bool LeftNegative;
            bool RightNegative;
            TBcd Result = default(TBcd), BcdLeft = default(TBcd), BcdRight = default(TBcd);
            Result.__Initialize__();
            // ExtraDigits 1 leaves an integer digit for the carry the nibble loop cannot store.
            NormalizeBcdPair(Left, Right, ref BcdLeft, ref BcdRight, 1);
            MaxPrecision = BcdLeft.FPrecision;
            // MaxDecimals is BcdLeft's whole sign and scale byte, so the result starts with Left's
            // sign; the subtraction branches below flip it when Right has the larger magnitude.
            MaxDecimals = BcdLeft.FSignSpecialPlaces;
            LeftNegative = ((Left.FSignSpecialPlaces & 128) != 0);
            RightNegative = ((Right.FSignSpecialPlaces & 128) != 0);
            Result.FPrecision = checked((byte)(MaxPrecision));
            if ((!(LeftNegative == RightNegative) 
                        && (((BcdLeft.FSignSpecialPlaces & 63) < (BcdRight.FSignSpecialPlaces & 63))))) {
                Result.FSignSpecialPlaces = ReverseNegative(checked((byte)(MaxDecimals)));
            }
            else {
                Result.FSignSpecialPlaces = checked((byte)(MaxDecimals));
            }
            // The digit buffer is cleared after precision and scale are set, as the nibble loops
            // write only the bytes up to the precision.
            ZeroBcd(ref Result, true);
            // Equal signs add the magnitudes and keep the shared sign.
            if ((LeftNegative == RightNegative)) {
                AddNormalizedFractions(BcdLeft, BcdRight, ref Result);
            }
            else {
                int RealLeftDigits;
                int RealRightDigits;
                // With different signs the smaller magnitude is taken from the larger, judged
                // first by integer digits after leading zeros, then digit by digit. 5 + (-7.5)
                // gives 7.5 - 5 = 2.5 and flips Left's sign to -2.5; equal magnitudes give zero
                // carrying Left's sign.
                RealLeftDigits = SignificantIntDigits(BcdLeft, MaxPrecision);
                RealRightDigits = SignificantIntDigits(BcdRight, MaxPrecision);
                if ((RealLeftDigits > RealRightDigits)) {
                    SubtractNormalizedFractions(BcdLeft, BcdRight, ref Result);
                }
                else {
                    if ((RealRightDigits > RealLeftDigits)) {
                        SubtractNormalizedFractions(BcdRight, BcdLeft, ref Result);
                        Result.FSignSpecialPlaces = ReverseNegative(Result.FSignSpecialPlaces);
                    }
                    else {
                        if ((CompareNormalizedFractions(BcdLeft, BcdRight, checked((short)(MaxPrecision)), checked((short)(MaxPrecision))) >= 0)) {
                            SubtractNormalizedFractions(BcdLeft, BcdRight, ref Result);
                        }
                        else {
                            SubtractNormalizedFractions(BcdRight, BcdLeft, ref Result);
                            Result.FSignSpecialPlaces = ReverseNegative(Result.FSignSpecialPlaces);
                        }
                    }
                }
            }
            return Result;
        }
        
        /// <summary>Operator -</summary>
        /// <returns>Borland.Vcl.FMTBcd.TBcd</returns>
        static public TBcd operator -([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            TBcd Result = default(TBcd), NegRight = default(TBcd);
            // Subtraction is addition of Right with its sign bit flipped on a copy that has its
            // own buffer.
            NegRight = Right;
            NegRight.ec();
            NegRight.FSignSpecialPlaces = ReverseNegative(NegRight.FSignSpecialPlaces);
            Result = (Left + NegRight);
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator *</summary>
        /// <returns>Borland.Vcl.FMTBcd.TBcd</returns>
        static public TBcd operator *([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            TBcd Result = default(TBcd);
            // Both values go through their ToString text and the string multiply; the product's
            // precision and scale come from parsing its text.
            Result = StringMultiply(Left.ToString(), Right.ToString());
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator *</summary>
        /// <returns>Borland.Vcl.FMTBcd.TBcd</returns>
        static public TBcd operator *([InAttribute()] TBcd Left, double Right) {
            TBcd Result = default(TBcd);
            // FloatToStr gives the text of the double before the string multiply.
            Result = StringMultiply(Left.ToString(), SysUtils.Unit.FloatToStr(Right));
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator *</summary>
        /// <returns>Borland.Vcl.FMTBcd.TBcd</returns>
        static public TBcd operator *([InAttribute()] TBcd Left, string Right) {
            TBcd Result = default(TBcd);
            Result = StringMultiply(Left.ToString(), Right);
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator /</summary>
        /// <returns>Borland.Vcl.FMTBcd.TBcd</returns>
        static public TBcd operator /([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            TBcd Result = default(TBcd);
            // Division works on the ToString texts, with the quotient rounded to 10 decimals by
            // StringDivide.
            Result = StringDivide(Left.ToString(), Right.ToString());
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator /</summary>
        /// <returns>Borland.Vcl.FMTBcd.TBcd</returns>
        static public TBcd operator /([InAttribute()] TBcd Left, double Right) {
            TBcd Result = default(TBcd);
            // FloatToStr gives the text of the double divisor.
            Result = StringDivide(Left.ToString(), SysUtils.Unit.FloatToStr(Right));
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator /</summary>
        /// <returns>Borland.Vcl.FMTBcd.TBcd</returns>
        static public TBcd operator /([InAttribute()] TBcd Left, string Right) {
            TBcd Result = default(TBcd);
            Result = StringDivide(Left.ToString(), Right);
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator Div</summary>
        /// <returns>int</returns>
        [System.Runtime.CompilerServices.SpecialName]
        static public int op_IntDivide([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            int Result = 0;
            long Temp;
            // Integer division drops the fraction of the quotient.
            Temp = ToInt64((Left / Right), true);
            // The checked cast throws OverflowException when the truncated quotient is outside the
            // int range.
            Result = checked((int)(Temp));
            return Result;
        }
        
        /// <summary>Operator -</summary>
        /// <returns>Borland.Vcl.FMTBcd.TBcd</returns>
        static public TBcd operator -([InAttribute()] TBcd Value) {
            TBcd Result = default(TBcd);
            // The sign bit is flipped on a copy with its own buffer and the digits stay as they
            // are, so negating zero gives a negative zero.
            Result = Value;
            Result.ec();
            Result.FSignSpecialPlaces = ReverseNegative(Result.FSignSpecialPlaces);
            return Result;
        }
        
        /// <summary>Operator =</summary>
        /// <returns>Boolean</returns>
        static public bool operator ==([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            // All six comparison operators go through Compare and test only the sign of its
            // result.
            return Compare(Left, Right) == 0;
        }
        
        /// <summary>Operator &lt;&gt;</summary>
        /// <returns>Boolean</returns>
        static public bool operator !=([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            return Compare(Left, Right) != 0;
        }
        
        /// <summary>Operator &lt;</summary>
        /// <returns>Boolean</returns>
        static public bool operator <([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            return Compare(Left, Right) < 0;
        }
        
        /// <summary>Operator &lt;=</summary>
        /// <returns>Boolean</returns>
        static public bool operator <=([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            return Compare(Left, Right) <= 0;
        }
        
        /// <summary>Operator &gt;</summary>
        /// <returns>Boolean</returns>
        static public bool operator >([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            return Compare(Left, Right) > 0;
        }
        
        /// <summary>Operator &gt;=</summary>
        /// <returns>Boolean</returns>
        static public bool operator >=([InAttribute()] TBcd Left, [InAttribute()] TBcd Right) {
            return Compare(Left, Right) >= 0;
        }
        
        /// <summary>Operator (implicit TBcd)</summary>
        static public implicit operator TBcd([InAttribute()] Borland.Delphi.System.Currency AValue) {
            TBcd Result = default(TBcd);
            // Currency values become 32 digits with 4 decimals.
            Result = new TBcd(AValue, 32, 4);
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator (implicit TBcd)</summary>
        static public implicit operator TBcd([InAttribute()] double AValue) {
            TBcd Result = default(TBcd);
            // Parse reads no exponent, so a value whose text has one is written out in full.
            string Text = AValue.ToString();
            if ((Text.IndexOf('E') >= 0)) {
                Text = AValue.ToString("0." + new string('#', 64));
            }
            // double.ToString() follows the current culture, while Parse reads
            // SysUtils.DecimalSeparator.
            Result = Parse(Text);
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator (implicit TBcd)</summary>
        static public implicit operator TBcd([InAttribute()] int AValue) {
            TBcd Result = default(TBcd);
            // The integer's decimal text is parsed, giving scale 0 and an even precision: 123
            // becomes "0123", precision 4.
            Result = Parse(AValue.ToString());
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator (implicit TBcd)</summary>
        static public implicit operator TBcd([InAttribute()] long AValue) {
            TBcd Result = default(TBcd);
            Result = Parse(AValue.ToString());
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator (implicit TBcd)</summary>
        static public implicit operator TBcd([InAttribute()] ushort AValue) {
            TBcd Result = default(TBcd);
            Result = Parse(AValue.ToString());
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator (implicit TBcd)</summary>
        static public implicit operator TBcd([InAttribute()] uint AValue) {
            TBcd Result = default(TBcd);
            Result = Parse(AValue.ToString());
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator (implicit TBcd)</summary>
        static public implicit operator TBcd([InAttribute()] ulong AValue) {
            TBcd Result = default(TBcd);
            Result = Parse(AValue.ToString());
            Result.ec();
            return Result;
        }
        
        /// <summary>Operator (implicit TBcd) from a variant</summary>
        [System.Runtime.CompilerServices.SpecialName]
        static public TBcd op_Implicit([InAttribute()] [VariantAttribute()] System.Object AValue) {
            System.Object V;
            TBcd Result = default(TBcd);
            Result.__Initialize__();
            V = AValue;
            // A boxed TBcd is unboxed; anything else is turned into text and parsed, and
            // unparsable text throws InvalidCastException. Convert.ToString maps null to "", so
            // null becomes zero.
            if ((V is TBcd)) {
                Result = ((TBcd)(V));
                Result.ec();
            }
            else {
                if (!TryParse(System.Convert.ToString(AValue), ref Result)) {
                    throw new System.InvalidCastException();
                }
            }
            return Result;
        }
        
        /// <summary>Operator (implicit Double)</summary>
        static public implicit operator double([InAttribute()] TBcd AValue) {
            // Goes through the ToString text and StrToFloat, so digits beyond double precision are
            // rounded by that parse.
            return SysUtils.Unit.StrToFloat(AValue.ToString());
        }
        
        /// <summary>Operator (implicit Currency)</summary>
        static public implicit operator Borland.Delphi.System.Currency([InAttribute()] TBcd AValue) {
            byte Digit;
            int DecPos;
            int I;
            bool Negative;
            Borland.Delphi.System.Currency Result = ((Borland.Delphi.System.Currency)(0));
            Negative = ((AValue.FSignSpecialPlaces & 128) != 0);
            DecPos = ((AValue.FSignSpecialPlaces & 63));
            for (I = 0; (I < AValue.FPrecision); I = (I + 1)) {
                Digit = GetBcdDigit(AValue, I);
                if ((Digit != 0)) {
                    Result = (Result + PutCurrencyDigit(Digit, (AValue.FPrecision - ((DecPos + I)))));
                }
            }
            // With more than four decimals, the fifth decimal decides whether 0.0001 is added to
            // the magnitude: above 5 always, exactly 5 only if a later digit is nonzero, so a tail
            // of 5 alone adds nothing while 51 adds it.
            if ((DecPos > 4)) {
                Digit = GetBcdDigit(AValue, (4 + ((AValue.FPrecision - DecPos))));
                if ((Digit >= 5)) {
                    if ((Digit > 5)) {
                        Result = (Result + ((Borland.Delphi.System.Currency)(0.0001)));
                    }
                    else {
                        for (I = (5 + ((AValue.FPrecision - DecPos))); (I < AValue.FPrecision); I = (I + 1)) {
                            if ((GetBcdDigit(AValue, I) != 0)) {
                                Result = (Result + ((Borland.Delphi.System.Currency)(0.0001)));
                                break;
                            }
                        }
                    }
                }
            }
            // The sign is applied last, after the rounding on the magnitude.
            if (Negative) {
                Result = -Result;
            }
            return Result;
        }
        
        /// <summary>Function CompareTo(System.Object Right) : int</summary>
        public int CompareTo(System.Object Right) {
            TBcd RightValue = default(TBcd);
            // A value that is not a TBcd goes through FromObject, so null compares as Empty() and
            // text or numbers are converted before Compare.
            if ((Right is TBcd)) {
                RightValue = ((TBcd)(Right));
                RightValue.ec();
            }
            else {
                RightValue = FromObject(Right);
                RightValue.ec();
            }
            return Compare(this, RightValue);
        }
        
        /// <summary>Function GetTypeCode() : System.TypeCode</summary>
        public System.TypeCode GetTypeCode() {
            // Reported as Object, not as one of the primitive numeric type codes.
            return System.TypeCode.Object;
        }
        
        /// <summary>Function ToBoolean(System.IFormatProvider AProvider) : bool</summary>
        public bool ToBoolean(System.IFormatProvider AProvider) {
            // Any nonzero digit gives true; a negative zero gives false, as IsZero ignores the
            // sign.
            return !this.IsZero();
        }
        
        /// <summary>Function ToByte(System.IFormatProvider AProvider) : byte</summary>
        public byte ToByte(System.IFormatProvider AProvider) {
            long Temp;
            // ToInt64(provider) truncates the fraction, and the checked cast throws
            // OverflowException outside 0..255, negatives included.
            Temp = this.ToInt64(AProvider);
            return checked((byte)(Temp));
        }
        
        /// <summary>Function ToChar(System.IFormatProvider AProvider) : char</summary>
        public char ToChar(System.IFormatProvider AProvider) {
            // The first character of the text: '-' for negatives, otherwise the leading digit, so
            // 42 gives '4'.
            return this.ToString(AProvider)[1 - 1];
        }
        
        /// <summary>Function ToDateTime(System.IFormatProvider AProvider) : System.DateTime</summary>
        public System.DateTime ToDateTime(System.IFormatProvider AProvider) {
            // Reads the value as an OLE Automation date, the reverse of FromObject's DateTime
            // path.
            return System.DateTime.FromOADate(this.ToDouble(AProvider));
        }
        
        /// <summary>Function ToDecimal(System.IFormatProvider AProvider) : System.Decimal</summary>
        public decimal ToDecimal(System.IFormatProvider AProvider) {
            // decimal.Parse reads the text with the current culture, while the text itself uses
            // SysUtils.DecimalSeparator.
            return decimal.Parse(this.ToString(AProvider));
        }
        
        /// <summary>Function ToDouble(System.IFormatProvider AProvider) : double</summary>
        public double ToDouble(System.IFormatProvider AProvider) {
            // Uses the implicit double conversion.
            return ((double)(this));
        }
        
        /// <summary>Function ToInt16(System.IFormatProvider AProvider) : short</summary>
        public short ToInt16(System.IFormatProvider AProvider) {
            long Temp;
            // Truncates through ToInt64, then the checked cast throws OverflowException outside
            // the short range.
            Temp = this.ToInt64(AProvider);
            return checked((short)(Temp));
        }
        
        /// <summary>Function ToInt32(System.IFormatProvider AProvider) : int</summary>
        public int ToInt32(System.IFormatProvider AProvider) {
            long Temp;
            // Truncates through ToInt64, then the checked cast throws OverflowException outside
            // the int range.
            Temp = this.ToInt64(AProvider);
            return checked((int)(Temp));
        }
        
        /// <summary>Function ToInt64(System.IFormatProvider AProvider) : long</summary>
        public long ToInt64(System.IFormatProvider AProvider) {
            // This overload truncates the fraction toward zero, unlike the static ToInt64 with its
            // default of false.
            return ToInt64(this, true);
        }
        
        /// <summary>Function ToSByte(System.IFormatProvider AProvider) : sbyte</summary>
        public sbyte ToSByte(System.IFormatProvider AProvider) {
            long Temp;
            // Truncates through ToInt64, then the checked cast throws OverflowException outside
            // -128..127.
            Temp = this.ToInt64(AProvider);
            return checked((sbyte)(Temp));
        }
        
        /// <summary>Function ToSingle(System.IFormatProvider AProvider) : float</summary>
        public float ToSingle(System.IFormatProvider AProvider) {
            float Temp;
            // Values too large for float become infinity in the cast, which is reported as
            // OverflowException.
            Temp = ((float)(((double)(this))));
            if ((float.IsInfinity(Temp) || float.IsNaN(Temp))) {
                throw new System.OverflowException();
            }
            return Temp;
        }
        
        /// <summary>Function ToString(System.IFormatProvider AProvider) : string</summary>
        public string ToString(System.IFormatProvider AProvider) {
            int Index;
            bool Negative;
            string DecSep;
            char RValue;
            short Decimals;
            string Result = null;
            // Empty() prints as "0" before the precision check, which rejects precision 0 and
            // anything above 64.
            if (this.IsEmpty()) {
                Result = "0";
            }
            else if (((this.FPrecision == 0) 
                        || (this.FPrecision > 64))) {
                OverflowError(DBConsts.Unit.SBcdOverflow);
            }
            else {
                DecSep = SysUtils.Unit.DecimalSeparator;
                Negative = ((this.FSignSpecialPlaces & 128) != 0);
                // Decimals is the number of integer digits, the index at which the separator goes.
                Decimals = ((sbyte)((this.FPrecision - ((this.FSignSpecialPlaces & 63)))));
                Result = "";
                // Leading zeros are skipped until the first nonzero digit or the separator; a
                // separator with no integer digits before it gets "0" in front.
                for (Index = 0; (Index < this.FPrecision); Index = (Index + 1)) {
                    if ((Index == Decimals)) {
                        if ((CompareStrings(Result, "") == 0)) {
                            Result = ("0" + DecSep);
                        }
                        else {
                            Result = (Result + DecSep);
                        }
                    }
                    RValue = ((char)((GetBcdDigit(this, Index) + 48)));
                    if (((CompareStrings(Result, "") != 0) 
                                || ((RValue != '0') 
                                || (Index >= Decimals)))) {
                        Result = (Result + RValue);
                    }
                }
                // Trailing fraction zeros, then a separator left bare, are trimmed. Precision 6
                // and scale 2 with digits 001250 give Decimals 4; the two zeros are skipped and
                // "12.50" trims to "12.5".
                if ((Decimals < this.FPrecision)) {
                    while ((Result[(StrLength(Result) - 1)] == '0')) {
                        Result = CopyStr(Result, 1, (StrLength(Result) - 1));
                    }
                    if (IsDecimalSeparator(Result, DecSep, checked((short)(StrLength(Result))))) {
                        Result = CopyStr(Result, 1, (StrLength(Result) - StrLength(DecSep)));
                    }
                }
                // A value with no nonzero digits prints "0" without a sign, so a negative zero
                // shows as "0".
                if ((CompareStrings(Result, "") == 0)) {
                    Result = "0";
                }
                else {
                    if (Negative) {
                        Result = ("-" + Result);
                    }
                }
            }
            return Result;
        }
        
        /// <summary>Function ToType(System.Type AType, System.IFormatProvider AProvider) : System.Object</summary>
        public System.Object ToType(System.Type AType, System.IFormatProvider AProvider) {
            System.Object Result = this;
            // Dispatches on the target type's code to the matching To member; TypeCode.Empty gives
            // null.
            switch (System.Type.GetTypeCode(AType)) {
                case System.TypeCode.Boolean:
                    Result = this.ToBoolean(AProvider);
                    break;
                case System.TypeCode.Byte:
                    Result = this.ToByte(AProvider);
                    break;
                case System.TypeCode.Char:
                    Result = this.ToChar(AProvider);
                    break;
                case System.TypeCode.DateTime:
                    Result = this.ToDateTime(AProvider);
                    break;
                case System.TypeCode.Decimal:
                    Result = this.ToDecimal(AProvider);
                    break;
                case System.TypeCode.Double:
                    Result = this.ToDouble(AProvider);
                    break;
                case System.TypeCode.Empty:
                    Result = null;
                    break;
                case System.TypeCode.Int16:
                    Result = this.ToInt16(AProvider);
                    break;
                case System.TypeCode.Int32:
                    Result = this.ToInt32(AProvider);
                    break;
                case System.TypeCode.Int64:
                    Result = this.ToInt64(AProvider);
                    break;
                case System.TypeCode.SByte:
                    Result = this.ToSByte(AProvider);
                    break;
                case System.TypeCode.Single:
                    Result = this.ToSingle(AProvider);
                    break;
                case System.TypeCode.String:
                    Result = this.ToString(AProvider);
                    break;
                case System.TypeCode.UInt16:
                    Result = this.ToUInt16(AProvider);
                    break;
                case System.TypeCode.UInt32:
                    Result = this.ToUInt32(AProvider);
                    break;
                case System.TypeCode.UInt64:
                    Result = this.ToUInt64(AProvider);
                    break;
                // An Object target is accepted only when this value is an instance of it, such as
                // TBcd or object, and the value itself is returned boxed; any code not listed
                // throws InvalidCastException.
                case System.TypeCode.Object:
                    if (!AType.IsInstanceOfType(this)) {
                        throw new System.InvalidCastException();
                    }
                    break;
                default:
                    throw new System.InvalidCastException();
            }
            return Result;
        }
        
        /// <summary>Function ToUInt16(System.IFormatProvider AProvider) : ushort</summary>
        public ushort ToUInt16(System.IFormatProvider AProvider) {
            int Temp;
            // Goes through ToInt32, so the fraction is truncated, and the checked cast throws
            // OverflowException for negatives or values above 65535.
            Temp = this.ToInt32(AProvider);
            return checked((ushort)(Temp));
        }
        
        /// <summary>Function ToUInt32(System.IFormatProvider AProvider) : uint</summary>
        public uint ToUInt32(System.IFormatProvider AProvider) {
            long Temp;
            // Truncates through ToInt64, then the checked cast throws OverflowException for
            // negatives or values above the uint range.
            Temp = this.ToInt64(AProvider);
            return checked((uint)(Temp));
        }
        
        /// <summary>Function ToUInt64(System.IFormatProvider AProvider) : ulong</summary>
        public ulong ToUInt64(System.IFormatProvider AProvider) {
            TBcd TheValue = default(TBcd);
            // A value with a fraction is truncated by Normalize to scale 0 before StrToUInt64
            // reads its text.
            if ((this.Scale() > 0)) {
                TheValue = this.Normalize(this.FPrecision, 0);
                TheValue.ec();
            }
            else {
                TheValue = this;
                TheValue.ec();
            }
            return SysUtils.Unit.StrToUInt64(TheValue.ToString(AProvider));
        }
        
        /// <summary>Method TBcd.__Initialize__()</summary>
        public void __Initialize__() {
            // Gives a default struct its zeroed 32-byte buffer and leaves precision and scale as
            // they were; the helpers index FFraction directly, so a struct needs a buffer before
            // they run.
            this.FFraction = new byte[32];
        }
        
        /// <summary>Method TBcd.ec()</summary>
        public void ec() {
            // TBcd is a struct that holds a reference to a byte array, so a plain copy shares one
            // buffer with the source. Cloning here gives the copy its own buffer, so later writes
            // such as sign flips or nibble shifts cannot reach the original. That is why almost
            // every assignment in this type is followed by ec(). A default(TBcd) gets an empty
            // buffer of its own.
            this.FFraction = ((FFraction == null) ? new byte[32] : ((byte[])(FFraction.Clone())));
        }
        
        /// <summary>Type static initialization for TBcd</summary>
        static TBcd() {
            // Forces the static constructor of Borland.Vcl.FMTBcd.Unit to run before TBcd code,
            // which reads Unit.DValue.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.FMTBcd.Unit).TypeHandle);
        }
        
        /// <summary>Procedure IncrementDigit</summary>
        private static void IncrementDigit(ref string Value, short PrevChar, ref bool Carry) {
            // PrevChar is 1-based. A '9' becomes '0' and sets Carry, and other digits go up by one
            // and clear it; a non-digit such as the separator is left alone and Carry keeps its
            // value.
            char Ch = Value[(PrevChar - 1)];
            if (((Ch >= '0') 
                        && (Ch <= '9'))) {
                if ((Ch == '9')) {
                    SetChar(ref Value, (PrevChar - 1), '0');
                    Carry = true;
                }
                else {
                    SetChar(ref Value, (PrevChar - 1), ((char)((Ch + 1))));
                    Carry = false;
                }
            }
        }
        
        /// <summary>Function MakeEvenPrecision</summary>
        /// <returns>Borland.Vcl.FMTBcd.TBcd</returns>
        private static TBcd MakeEvenPrecision(TBcd ABcd) {
            int I;
            TBcd Result = default(TBcd);
            // Works on a copy with its own buffer, so the caller's value is untouched.
            ABcd.ec();
            Result = ABcd;
            Result.ec();
            // An odd precision gets a zero digit in front by a one-nibble shift, which keeps the
            // value: 3 digits in bytes 12 30 become 01 23 with precision 4.
            if (((ABcd.FPrecision & 1) != 0)) {
                Result.FFraction[0] = 0;
                Result.FPrecision = checked((byte)((ABcd.FPrecision + 1)));
                MoveNibblesRight(ref Result, ABcd, ABcd.FPrecision);
            }
            // Bytes past the digits in use are cleared, so Normalize and the nibble loops find
            // zeros there.
            for (I = (Result.FPrecision >> 1); (I < 32); I = (I + 1)) {
                Result.FFraction[I] = 0;
            }
            return Result;
        }
    }
}
