/*
 * Splits expression text into tokens, one per NextToken call. Each call skips blanks from
 * FSourcePtr and works out what follows. It leaves the token kind in FToken, its text in
 * FTokenString, its start in FTokenPtr and the position after it in FSourcePtr. Positions are
 * 1-based indexes into FText, and the text ends at its length or at the first '\0'. CharSet builds
 * the 256-bit sets that SkipChars scans with; NextWordIs looks ahead for the words after IS, and
 * ReadQuoted reads bracketed, double-quoted and single-quoted text. FPrevToken keeps the previous
 * kind so that a '-' can be read as a sign or as an operator.
 */
namespace Borland.Vcl.DBCommon
{
    using Borland.Vcl.Db;
    using DbUnit = Borland.Vcl.Db.Unit;
    using DBConsts = Borland.Vcl.DBConsts.Unit;
    using DelphiSystem = Borland.Delphi.System.Unit;
    using SysUtils = Borland.Vcl.SysUtils.Unit;

    public partial class TExprParser
    {
        internal TDataSet FDataSet;

        /// <summary>
        /// The blank set covers character codes 1 to 32, control characters and space; code 0 is
        /// left out so that a '\0' stops the skip and the end tests below see it.
        /// </summary>
        private static readonly byte[] BlankChars = CharSet(1, 32, "");
        /// <summary>
        /// Characters that may follow the first one of a word: letters, digits and _.$#, so a
        /// dotted name such as T.Field reads as one symbol.
        /// </summary>
        private static readonly byte[] NameChars = CharSet('A', 'Z', "abcdefghijklmnopqrstuvwxyz0123456789_.$#");
        private static readonly byte[] DigitChars = CharSet('0', '9', "");

        /// <summary>
        /// A 256-bit set as SkipChars reads it: the characters from First to Last and those of More.
        /// </summary>
        private static byte[] CharSet(int First, int Last, string More)
        {
            // Bit C lives in byte C>>3 at bit C&7; for 'A' (65) that is byte 8, bit 1.
            byte[] Result = new byte[32];
            for (int C = First; C <= Last; C++)
                Result[C >> 3] |= (byte)(1 << (C & 7));
            foreach (char C in More)
                Result[C >> 3] |= (byte)(1 << (C & 7));
            return Result;
        }

        /// <summary>
        /// Reads the token at FSourcePtr into FToken and FTokenString: FTokenPtr marks where it
        /// starts and FSourcePtr moves past it. Words are symbols, except LIKE, IN, IS NULL and
        /// IS NOT NULL; [name] and "name" are names; 'text' (with '' for a quote) and numbers are
        /// literals, a number taking a leading '-' where no operand ends before it.
        /// </summary>
        internal void NextToken()
        {
            TScanPos Pos;
            char C;
            // The previous kind is kept before FToken changes, for the sign test on '-' below.
            FPrevToken = FToken;
            FTokenString = "";
            FNumericLit = false;
            Pos.P = FSourcePtr;
            Pos.Len = FText == null ? 0 : FText.Length;
            SkipChars(this, ref Pos, BlankChars);
            FTokenPtr = Pos.P;
            // The length test comes first so FText is never indexed past its end; a '\0' ends the
            // text as well, giving etEnd with FTokenPtr after the blanks.
            if ((Pos.P > Pos.Len) || (FText[Pos.P - 1] == '\0'))
            {
                FSourcePtr = Pos.P;
                FToken = TExprToken.etEnd;
                return;
            }
            C = FText[Pos.P - 1];
            // Only a letter or '_' starts a word; digits and '.$#' may follow but not begin one.
            if (((C >= 'A') && (C <= 'Z')) || ((C >= 'a') && (C <= 'z')) || (C == '_'))
            {
                SkipChars(this, ref Pos, NameChars);
                // Example: in "ab + 1" scanned from position 1, FTokenPtr is 1 and the skip stops
                // at 3, giving Substring(0, 2) = "ab".
                FTokenString = FText.Substring(FTokenPtr - 1, Pos.P - FTokenPtr);
                FToken = TExprToken.etSymbol;
                // CompareText matches the keywords without regard to case, and only as whole
                // words, since the whole run of name characters is compared.
                if (SysUtils.CompareText(FTokenString, "LIKE") == 0)
                    FToken = TExprToken.etLIKE;
                else if (SysUtils.CompareText(FTokenString, "IN") == 0)
                    FToken = TExprToken.etIN;
                else if (SysUtils.CompareText(FTokenString, "IS") == 0)
                {
                    // IS must be followed by NULL, with an optional NOT between them; FTokenString
                    // stays "IS" and Pos moves past the last word read. Any other word raises
                    // SExprExpected, with FSourcePtr where the look-ahead left Pos.
                    FToken = TExprToken.etISNULL;
                    if (NextWordIs(ref Pos, "NOT"))
                        FToken = TExprToken.etISNOTNULL;
                    if (!NextWordIs(ref Pos, "NULL"))
                    {
                        FSourcePtr = Pos.P;
                        DbUnit.DatabaseErrorFmt(
                            DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprExpected"),
                            new object[] { "NULL" }, null);
                    }
                }
            }
            else if ((C == '[') || (C == '"'))
            {
                // An opening '[' closes with ']', a '"' with itself; both give a name token, so a
                // name may hold blanks or other characters a word may not.
                FTokenString = ReadQuoted(ref Pos, C == '[' ? ']' : '"');
                FToken = TExprToken.etName;
            }
            else if (C == '\'')
            {
                FTokenString = ReadQuoted(ref Pos, '\'');
                FToken = TExprToken.etLiteral;
            }
            else if (((C >= '0') && (C <= '9')) || ((C == '-') && (Pos.P < Pos.Len) &&
                (FText[Pos.P] >= '0') && (FText[Pos.P] <= '9') && !OperandEnds(FPrevToken)))
            {
                // A '-' only gets here when a digit follows it (FText[Pos.P] is the next
                // character, as positions are 1-based) and the previous token did not end an
                // operand: in "(-1" it starts a literal, in "a -1" it stays a minus. Pos.P++ steps
                // past that first digit or '-'.
                Pos.P++;
                SkipChars(this, ref Pos, DigitChars);
                // At most one FDecimalSeparator, which may be longer than one character, joins the
                // number with the digits after it. There is no exponent, so "3.25" with "." is one
                // literal, while "1e5" reads as 1 and then the symbol e5.
                if ((Pos.P <= Pos.Len) && (FText.Substring(Pos.P - 1).StartsWith(FDecimalSeparator)))
                {
                    Pos.P += FDecimalSeparator.Length;
                    SkipChars(this, ref Pos, DigitChars);
                }
                FTokenString = FText.Substring(FTokenPtr - 1, Pos.P - FTokenPtr);
                FNumericLit = true;
                FToken = TExprToken.etLiteral;
            }
            else
            {
                // Every other character is a one-character operator, with a look-ahead after '<'
                // and '>' for the two-character ones; Pos.P already points at the next character,
                // hence FText[Pos.P - 1].
                Pos.P++;
                switch (C)
                {
                    case '(': FToken = TExprToken.etLParen; break;
                    case ')': FToken = TExprToken.etRParen; break;
                    case ',': FToken = TExprToken.etComma; break;
                    case '+': FToken = TExprToken.etADD; break;
                    case '-': FToken = TExprToken.etSUB; break;
                    case '*': FToken = TExprToken.etMUL; break;
                    case '/': FToken = TExprToken.etDIV; break;
                    case '=': FToken = TExprToken.etEQ; break;
                    case '<':
                        FToken = TExprToken.etLT;
                        // For "<=", the '=' at Pos.P turns etLT into etLE and Pos.P moves past it,
                        // two characters in all; "<>" gives etNE the same way.
                        if ((Pos.P <= Pos.Len) && (FText[Pos.P - 1] == '>')) { FToken = TExprToken.etNE; Pos.P++; }
                        else if ((Pos.P <= Pos.Len) && (FText[Pos.P - 1] == '=')) { FToken = TExprToken.etLE; Pos.P++; }
                        break;
                    case '>':
                        FToken = TExprToken.etGT;
                        if ((Pos.P <= Pos.Len) && (FText[Pos.P - 1] == '=')) { FToken = TExprToken.etGE; Pos.P++; }
                        break;
                    default:
                        // An unknown character raises SExprInvalidChar with that character, after
                        // FSourcePtr has been moved past it.
                        FSourcePtr = Pos.P;
                        DbUnit.DatabaseErrorFmt(
                            DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprInvalidChar"),
                            new object[] { C }, null);
                        break;
                }
            }
            FSourcePtr = Pos.P;
        }

        /// <summary>
        /// True for the kinds that end an operand; after any of them a '-' is subtraction, not a
        /// sign.
        /// </summary>
        private static bool OperandEnds(TExprToken Token)
        {
            return (Token == TExprToken.etSymbol) || (Token == TExprToken.etName) ||
                (Token == TExprToken.etLiteral) || (Token == TExprToken.etRParen);
        }

        /// <summary>
        /// Moves Pos past the blanks and Word when Word comes next; otherwise leaves it.
        /// </summary>
        private bool NextWordIs(ref TScanPos Pos, string Word)
        {
            // TScanPos is a struct (its fields are set on an unassigned local above), so P is a
            // copy and Pos moves only on a match.
            TScanPos P = Pos;
            int Start;
            SkipChars(this, ref P, BlankChars);
            Start = P.P;
            SkipChars(this, ref P, NameChars);
            // Finding no name characters at all, as at the end or before a symbol, fails the
            // match; the whole word is compared, so NOTHING does not match NOT.
            if ((P.P == Start) || (SysUtils.CompareText(FText.Substring(Start - 1, P.P - Start), Word) != 0))
                return false;
            Pos = P;
            return true;
        }

        /// <summary>
        /// Reads the text between the quote at Pos and Close; a doubled Close stands for one.
        /// </summary>
        private string ReadQuoted(ref TScanPos Pos, char Close)
        {
            System.Text.StringBuilder Result = new System.Text.StringBuilder();
            // Steps past the opening quote.
            Pos.P++;
            while (true)
            {
                // Running out of text, or meeting '\0', before the close raises
                // SExprStringTerminated.
                if ((Pos.P > Pos.Len) || (FText[Pos.P - 1] == '\0'))
                {
                    FSourcePtr = Pos.P;
                    DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprStringTerminated"), null);
                }
                // At a close, the next character decides: a second close is kept once and the loop
                // goes on, anything else ends the text. Example: 'it''s' gives it's, and [a]]b]
                // gives a]b.
                if (FText[Pos.P - 1] == Close)
                {
                    Pos.P++;
                    if ((Pos.P > Pos.Len) || (FText[Pos.P - 1] != Close))
                        break;
                }
                Result.Append(FText[Pos.P - 1]);
                Pos.P++;
            }
            return Result.ToString();
        }
    }
}
