using System;
using System.Runtime.InteropServices;

using evriLin;

namespace ecZRegExpr
{
    /*
    Overview

    Regular expressions are used for pattern matching against text.

    Some main applications of regular expressions:
    1. Match - to check if text matches the regular expression.
    2. Search - to find the first position where the regular expression matches the text.
    3. Replace - to replace all matched substrings with the specified format string.

    Regular expressions that aren't tied to a particular language construct provide a powerful and flexible method for processing text.
    The extensive pattern-matching notation of regular expressions enables you to quickly parse large amounts of text to find specific character patterns;
    to validate text to ensure that it matches a predefined pattern (such as an e-mail address); to extract, edit, replace, or delete text substrings;
    and to add the extracted strings to a collection in order to generate a report.
    For many applications that deal with strings or that process large amounts of text, regular expressions are an indispensable tool.
    */

    internal struct RegExprFlag
    {
        public bool IsOn;
    }

    public class Unit
    {
        public const byte MaskModI = 1;

        public const byte MaskModR = 2;

        public const byte MaskModS = 4;

        public const byte MaskModG = 8;

        public const byte MaskModM = 16;

        public const byte MaskModX = 32;

        public static readonly string zcsLineSeparators = "\r\n";

        public static readonly string zcsSpaceChars = " \t\f\r\n";

        public static readonly string zcsDigits = "0123456789";

        public static readonly string zcsLetters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public static readonly string zcsWordChars = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ_";

        public const string zreUnexpectedEnd = "Unexpected end of expression";

        public const string zreUnexpectedModifier = "Unexpected modifier";

        public const string zreUnexpectedBracket = "Unexpected bracket";

        /// <summary>
        /// Sets or clears bit m depending on whether a '-' has been seen.
        /// </summary>
        internal static void SetModifierFlag(ref int Modifiers, ref RegExprFlag b, int m)
        {
            if (b.IsOn) Modifiers = Modifiers | m;
            else Modifiers = Modifiers & ~m;
        }

        internal static void ParseModifiers(string S, ref int aPos, ref int Modifiers)
        {
            RegExprFlag V;

            V.IsOn = true;
            for (; aPos <= (S?.Length ?? 0) && (S[aPos - 1] != ')'); aPos++)
            {
                switch (S[aPos - 1])
                {
                    case '-':
                        V.IsOn = false;
                        break;
                    case 'I':
                    case 'i':
                        SetModifierFlag(ref Modifiers, ref V, MaskModI);
                        break;
                    case 'R':
                    case 'r':
                        SetModifierFlag(ref Modifiers, ref V, MaskModR);
                        break;
                    case 'S':
                    case 's':
                        SetModifierFlag(ref Modifiers, ref V, MaskModS);
                        break;
                    case 'G':
                    case 'g':
                        SetModifierFlag(ref Modifiers, ref V, MaskModG);
                        break;
                    case 'M':
                    case 'm':
                        SetModifierFlag(ref Modifiers, ref V, MaskModM);
                        break;
                    case 'X':
                    case 'x':
                        SetModifierFlag(ref Modifiers, ref V, MaskModX);
                        break;
                    default:
                        throw new System.Exception(zreUnexpectedModifier);
                }
            }
        }

        /// <summary>
        /// aPos points at the character after the backslash and is left on the last consumed
        /// character. Unknown escapes return #0 so the caller can treat the character literally.
        /// </summary>
        internal static char GetEscape(string Expression, ref int aPos)
        {
            char EscChar = default(char);

            EscChar = '\0';
            switch (Expression[aPos - 1])
            {
                case 't':
                    EscChar = '\t';
                    break;
                case 'n':
                    EscChar = '\n';
                    break;
                case 'r':
                    EscChar = '\r';
                    break;
                case 'f':
                    EscChar = '\f';
                    break;
                case 'a':
                    EscChar = '\a';
                    break;
                case 'e':
                    EscChar = '\x1B';
                    break;
                case 'x':
                    aPos++;
                    if (aPos > (Expression?.Length ?? 0)) throw new System.Exception("Invalid escape char");
                    if (Expression[aPos - 1] == '{')
                    {
                        aPos++;
                        int Pos = aPos;
                        while ((aPos < (Expression?.Length ?? 0)) && (Expression[aPos - 1] != '}')) aPos++;
                        // \x{...} reads hex up to '}'; a missing '}' takes the text to the end.
                        EscChar = (char)Borland.Vcl.SysUtils.Unit.StrToInt("$" + Borland.Vcl.SysUtils.Unit.Trim(Borland.Delphi.System.Unit.Copy(Expression, Pos, aPos - Pos)));
                    }
                    else
                    {
                        // Plain \x takes exactly two hex digits, for example \x41 gives 'A'. A
                        // zero value throws.
                        EscChar = (char)Borland.Vcl.SysUtils.Unit.StrToInt("$" + Borland.Delphi.System.Unit.Copy(Expression, aPos, 2));
                        aPos++;
                    }
                    if (EscChar == '\0') throw new System.Exception("Invalid HEX char");
                    break;
            }
            return EscChar;
        }

        internal static bool IsLineBreak(char C)
        {
            return ((C == '\r') || (C == '\n'));
        }

        internal static bool IsSpaceChar(char C)
        {
            return ((C == ' ') || (C == '\t') || IsLineBreak(C));
        }

        internal static bool IsDigitChar(char C)
        {
            return ((C >= '0') && (C <= '9'));
        }

        internal static bool IsWordChar(char C)
        {
            return (IsDigitChar(C) || ((C >= 'a') && (C <= 'z')) || ((C >= 'A') && (C <= 'Z')) || (C == '_'));
        }

        /// <summary>
        /// Matches Node repeated between FLoopMin and FLoopMax times (a max of 0 or less means
        /// unbounded), then the rest of the chain. Greedy nodes keep the last position where the
        /// rest matched and non-greedy nodes take the first. On failure aPos is restored.
        /// </summary>
        internal static bool MatchNode(TRENodeBase Node, string InputString, ref int aPos)
        {
            bool Matched = true;
            bool Done;

            int I;
            int NodePos;
            int BackupPos;
            int SavePos;
            int MatchPos;
            int EndPos;
            bool TryNext;
            bool Record = true;

            if (Node != null)
            {
                NodePos = aPos;

                for (I = 1; I <= Node.FLoopMin; I++)
                {
                    if (!Node.Match(InputString, ref aPos))
                    {
                        aPos = NodePos;
                        return false;
                    }
                }
                // TryNext holds when this node is the last inside its owner group, so the group
                // end is recorded before the continuation is tried.
                if ((Node.Owner != null) && ((Node.Next == null) || (!object.Equals(Node.Next.Owner, Node.Owner)))) TryNext = true;
                else TryNext = false;
                MatchPos = 0;
                EndPos = 0;
                for (I = Node.FLoopMin - 1; ; )
                {
                    I++;
                    BackupPos = aPos;
                    if (TryNext) Node.Owner.FEnd = aPos;
                    if (Record && MatchNode(Node.Next, InputString, ref aPos))
                    {
                        EndPos = aPos;
                        MatchPos = BackupPos;
                        aPos = MatchPos;
                        if (Node.FNonGreedy) break;
                    }
                    BackupPos = aPos;
                    // Stops when the maximum count is reached or another repetition fails.
                    Done = (!((Node.FLoopMax <= 0) || (I < Node.FLoopMax)) || !Node.Match(InputString, ref aPos));
                    // For the last node in a group, a further repetition counts as a place where
                    // the group may end only if the text after the group matches from there; the
                    // repetitions go on either way.
                    if ((!Done) && (Node.Next == null) && (Node.Owner != null))
                    {
                        Node.Owner.FEnd = aPos;
                        SavePos = aPos;
                        Record = MatchNode(Node.Owner.Next, InputString, ref aPos);
                        aPos = SavePos;
                    }
                    if (Done) break;
                }
                // MatchPos 0 means no continuation matched; positions are 1-based, so a real match
                // is never 0.
                Matched = MatchPos > 0;
                if (Matched)
                {
                    aPos = EndPos;
                    if (TryNext) Node.Owner.FEnd = MatchPos;
                }
                else
                {
                    aPos = NodePos;
                    if (TryNext) Node.Owner.FEnd = 0;
                }
            }
            return Matched;
        }
    }
}
