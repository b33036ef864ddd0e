/*
 * Compiles a regular expression into a tree of nodes and matches each node against input text,
 * with positions counted from 1 so that Expression[aPos - 1] is the current character.
 * TreBranchNode.Compile reads one alternative from left to right. For each piece it builds a node:
 * a subexpression, a character set, a zero-width check, a back-reference or a run of literal
 * characters. It then reads any repeat operator after the piece and chains the node to the one
 * before it through FNext. Modifiers is a bit mask in ModLet order, passed by value, so an inline
 * change affects only the rest of the alternative being compiled. Each node's Match tests a single
 * occurrence at aPos and moves aPos past what it consumed; zero-width checks leave aPos where it
 * is. TRefNode reads the FStart and FEnd that a group recorded while matching.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using System;
using System.Runtime.InteropServices;

namespace ecZRegExpr {
    #region Types
    internal static class ModifierLetters {
        /// <summary>
        /// Modifier letters in bit order: bit 0 is i, bit 5 is x.
        /// </summary>
        public const string ModLet = "irsgmx";
    }
    // TRENodeBase
    /// <summary>
    /// One node of the compiled tree. It matches once at aPos; MatchNode repeats it between
    /// FLoopMin and FLoopMax times and then matches Next, the node after it in its branch.
    /// </summary>
    internal abstract partial class TRENodeBase {
        /// <summary>
        /// The enclosing subexpression. Root follows this link upward until it reaches a node with
        /// no owner.
        /// </summary>
        internal TreSubExpr FOwner;
        internal TRENodeBase FNext;
        /// <summary>
        /// FLoopMin and FLoopMax start at 1 (exactly once); ReadLoop changes them, and a FLoopMax
        /// of -1 means no upper bound.
        /// </summary>
        internal int FLoopMin;
        internal int FLoopMax;
        internal bool FNonGreedy;
        public TRENodeBase(TreSubExpr AOwner) {
            FOwner = AOwner;
            FLoopMin = 1;
            FLoopMax = 1;
        }
        public TreSubExpr Owner { get { return FOwner; } }
        public TRENodeBase Next { get { return FNext; } }
        /// <summary>
        /// Answers null when the topmost owner is not a TreRootNode.
        /// </summary>
        public TreRootNode Root { get {
            TRENodeBase n = this;
            while (n.FOwner != null) n = n.FOwner;
            return n as TreRootNode;
        } }
        /// <summary>
        /// On success aPos ends past the consumed text; on failure the caller cannot rely on aPos.
        /// </summary>
        public abstract bool Match([In] string InputString, ref int aPos);
    }
    // TreBranchNode
    /// <summary>
    /// One alternative of a group: a chain of nodes matched one after another.
    /// </summary>
    internal partial class TreBranchNode : TreListNodeBase {
        public TreBranchNode(TreSubExpr AOwner) : base(AOwner) {
        }
        public override bool Match([In] string InputString, ref int aPos) {
            // An empty alternative matches the empty string where it stands.
            if (FList.Count == 0) { Owner.FEnd = aPos; return true; }
            // Only the first node is passed in; the rest of the alternative is reached through the
            // FNext chain that AddNode builds.
            return Unit.MatchNode(FList[0] as TRENodeBase, InputString, ref aPos);
        }
        internal void AddNode(TRENodeBase Node) {
            // Linking the current last node to the new one before appending keeps the FNext chain
            // in list order.
            if (FList.Count > 0) (FList[FList.Count - 1] as TRENodeBase).FNext = Node;
            FList.Add(Node);
        }
        /// <summary>
        /// Reads nodes from aPos up to a "|" or ")" at this level or the end, leaving aPos on the
        /// character that stopped it. Inline "(?...)" modifiers change Modifiers from there on.
        /// </summary>
        public void Compile([In] string Expression, ref int aPos, int Modifiers) {
            // A null expression gives a length of 0, so the loop does not run and the branch stays
            // empty.
            int len = Expression?.Length ?? 0;
            while (aPos <= len) {
                char c = Expression[aPos - 1];
                // Under the x modifier, white space is skipped and '#' starts a comment that runs
                // to the next line break.
                if ((Modifiers & Unit.MaskModX) != 0) {
                    if (Unit.IsSpaceChar(c)) { aPos++; continue; }
                    if (c == '#') {
                        while ((aPos <= len) && !Unit.IsLineBreak(Expression[aPos - 1])) aPos++;
                        continue;
                    }
                }
                if (c == '|') return;
                if (c == ')') {
                    // At root level there is no group for ')' to close. Inside a group, the method
                    // returns with aPos on the ')' so that the group's compile can consume it.
                    if (Owner == Root) throw new System.Exception(Unit.zreUnexpectedBracket);
                    return;
                }
                TRENodeBase Node;
                if (c == '(') {
                    aPos++;
                    // "(?" holds inline modifiers. ParseModifiers updates the local Modifiers, and
                    // aPos++ then steps over the character it stopped on.
                    if ((aPos <= len) && (Expression[aPos - 1] == '?')) {
                        aPos++;
                        Unit.ParseModifiers(Expression, ref aPos, ref Modifiers);
                        if (aPos > len) throw new System.Exception(Unit.zreUnexpectedEnd);
                        aPos++;
                        continue;
                    }
                    TreSubExpr Sub = new TreSubExpr(Owner);
                    // If the group's compile runs past the end, no ')' closed it; otherwise aPos++
                    // steps over the character it stopped on.
                    Sub.Compile(Expression, ref aPos, Modifiers);
                    if (aPos > len) throw new System.Exception(Unit.zreUnexpectedEnd);
                    aPos++;
                    Node = Sub;
                } else if (c == '[') {
                    TCharSetNode cs = new TCharSetNode(Owner);
                    cs.CompileSet(Expression, ref aPos, Modifiers);
                    Node = cs;
                } else if (c == '.') {
                    // The dot is a negated set. With the s modifier that set is empty, so the dot
                    // matches every character, line breaks included.
                    TCharSetNode cs = new TCharSetNode(Owner);
                    cs.FIgnoreCase = false;
                    cs.FNegate = true;
                    // Without the s modifier the dot stops at line breaks.
                    if ((Modifiers & Unit.MaskModS) == 0) cs.AddRange('\r', '\r', Modifiers);
                    if ((Modifiers & Unit.MaskModS) == 0) cs.AddRange('\n', '\n', Modifiers);
                    aPos++;
                    Node = cs;
                } else if ((c == '^') || (c == '$')) {
                    // The m modifier is read here, at compile time, so a later inline change does
                    // not affect checks that were already built.
                    Node = new TSpecCheckNode(Owner, c, Modifiers);
                    aPos++;
                } else if ((c == '\\') && (aPos < len) && TSpecCheckNode.IsSpec(Expression[aPos])) {
                    aPos++;
                    Node = new TSpecCheckNode(Owner, Expression[aPos - 1], Modifiers);
                    aPos++;
                } else if ((c == '\\') && (aPos < len) && TCharSetNode.IsClassChar(Expression[aPos])) {
                    aPos++;
                    TCharSetNode cs = new TCharSetNode(Owner);
                    cs.AddClass(Expression[aPos - 1]);
                    aPos++;
                    Node = cs;
                } else if ((c == '\\') && (aPos < len) && (Expression[aPos] >= '1') && (Expression[aPos] <= '9')) {
                    aPos++;
                    TRefNode r = new TRefNode(Owner);
                    // Only one digit is read, so "\12" is reference 1 followed by a literal '2'.
                    r.FIndex = Expression[aPos - 1] - '0';
                    r.FIgnoreCase = (Modifiers & Unit.MaskModI) != 0;
                    aPos++;
                    Node = r;
                } else {
                    TCharSeqNode seq = new TCharSeqNode(Owner);
                    seq.FIgnoreCase = (Modifiers & Unit.MaskModI) != 0;
                    // Plain characters join one sequence, but a character followed by a repeat
                    // operator stands alone so that the operator applies to it only.
                    do {
                        int start = aPos;
                        char ch = ReadChar(Expression, ref aPos);
                        // Trace for "abc*": 'a' and 'b' are added to the run. After 'c' is read,
                        // IsLoopStart sees the '*', so aPos is set back to 'c' and the run closes
                        // as "ab". On the next pass, 'c' alone becomes a node, and ReadLoop gives
                        // it the '*'.
                        if ((seq.FChars.Length > 0) && IsLoopStart(Expression, aPos, Modifiers)) {
                            aPos = start;
                            break;
                        }
                        seq.FChars += ch;
                        if (IsLoopStart(Expression, aPos, Modifiers)) break;
                    } while ((aPos <= len) && IsPlainChar(Expression, aPos, Modifiers));
                    Node = seq;
                }
                ReadLoop(Node, Expression, ref aPos, Modifiers);
                AddNode(Node);
            }
        }
        /// <summary>
        /// A literal run ends at any character that starts another kind of node. A backslash ends
        /// it only before a check, class or reference letter; other escapes stay in the run.
        /// </summary>
        static bool IsPlainChar(string Expression, int aPos, int Modifiers) {
            char c = Expression[aPos - 1];
            if ("|()[.^$*+?{".IndexOf(c) >= 0) return false;
            if (((Modifiers & Unit.MaskModX) != 0) && (Unit.IsSpaceChar(c) || (c == '#'))) return false;
            if ((c == '\\') && (aPos < Expression.Length)) {
                char n = Expression[aPos];
                if (TSpecCheckNode.IsSpec(n) || TCharSetNode.IsClassChar(n) || ((n >= '1') && (n <= '9'))) return false;
            }
            return true;
        }
        /// <summary>
        /// Reads one literal character, decoding an escape; aPos moves past it.
        /// </summary>
        static char ReadChar(string Expression, ref int aPos) {
            // Escapes are decoded through GetEscape. A '\0' result means the character at aPos is
            // taken as it stands; aPos then steps past it.
            char c = Expression[aPos - 1];
            aPos++;
            if ((c == '\\') && (aPos <= Expression.Length)) {
                c = Unit.GetEscape(Expression, ref aPos);
                if (c == '\0') c = Expression[aPos - 1];
                aPos++;
            }
            return c;
        }
        /// <summary>
        /// aPos is a copy, so skipping x-mode spaces here does not move the caller. A '{' counts as
        /// an operator only when it forms a valid count; otherwise it is a literal.
        /// </summary>
        static bool IsLoopStart(string Expression, int aPos, int Modifiers) {
            int len = Expression.Length;
            if ((Modifiers & Unit.MaskModX) != 0)
                while ((aPos <= len) && Unit.IsSpaceChar(Expression[aPos - 1])) aPos++;
            if (aPos > len) return false;
            char c = Expression[aPos - 1];
            return (c == '*') || (c == '+') || (c == '?') || ((c == '{') && (ReadCount(Expression, aPos, out _, out _) > 0));
        }
        /// <summary>
        /// Parses "{n}", "{n,}" or "{n,m}" at aPos; answers its length, or 0 when it is not one.
        /// A missing upper bound is -1 (no limit).
        /// </summary>
        static int ReadCount(string Expression, int aPos, out int Min, out int Max) {
            // aPos is on the '{'. Examples: "{3}" gives Min 3, Max 3 and length 3; "{2,}" gives
            // Min 2, Max -1 and length 4; "{,5}" gives 0 because it has no leading digit.
            Min = 0;
            Max = -1;
            int len = Expression.Length;
            int p = aPos + 1;
            int s = p;
            while ((p <= len) && Unit.IsDigitChar(Expression[p - 1])) p++;
            if (p == s) return 0;
            // A digit run too large for an int makes int.Parse throw an OverflowException.
            Min = int.Parse(Expression.Substring(s - 1, p - s));
            if ((p <= len) && (Expression[p - 1] == '}')) {
                Max = Min;
                return p - aPos + 1;
            }
            if ((p > len) || (Expression[p - 1] != ',')) return 0;
            p++;
            s = p;
            while ((p <= len) && Unit.IsDigitChar(Expression[p - 1])) p++;
            if (p > s) Max = int.Parse(Expression.Substring(s - 1, p - s));
            if ((p > len) || (Expression[p - 1] != '}')) return 0;
            return p - aPos + 1;
        }
        /// <summary>
        /// Reads a repeat operator after a node. Without the g modifier repeats are lazy, and a
        /// "?" after the operator turns that around.
        /// </summary>
        static void ReadLoop(TRENodeBase Node, string Expression, ref int aPos, int Modifiers) {
            if (!IsLoopStart(Expression, aPos, Modifiers)) return;
            int len = Expression.Length;
            while (Unit.IsSpaceChar(Expression[aPos - 1])) aPos++;
            int min, max;
            switch (Expression[aPos - 1]) {
                case '*': Node.FLoopMin = 0; Node.FLoopMax = -1; aPos++; break;
                case '+': Node.FLoopMin = 1; Node.FLoopMax = -1; aPos++; break;
                case '?': Node.FLoopMin = 0; Node.FLoopMax = 1; aPos++; break;
                default:
                    // Only a valid count reaches this case, since IsLoopStart has already checked
                    // it.
                    aPos += ReadCount(Expression, aPos, out min, out max);
                    Node.FLoopMin = min;
                    Node.FLoopMax = max;
                    break;
            }
            // Without g, "a*" is lazy and "a*?" is greedy; with g, the reverse holds. The trailing
            // '?' is read without skipping x-mode spaces.
            Node.FNonGreedy = (Modifiers & Unit.MaskModG) == 0;
            if ((aPos <= len) && (Expression[aPos - 1] == '?')) {
                Node.FNonGreedy = !Node.FNonGreedy;
                aPos++;
            }
        }
    }
    // TCharSetNode
    /// <summary>
    /// Matches one character out of a set: "[...]", ".", or a class such as \d.
    /// </summary>
    internal partial class TCharSetNode : TRENodeBase {
        /// <summary>
        /// Holds From/To pairs as consecutive characters, so "a-z0-9" is stored as "az09". InRanges
        /// walks the string two characters at a time.
        /// </summary>
        internal string FRanges = "";
        /// <summary>
        /// One letter per class taken from \d, \D, \w, \W, \s or \S.
        /// </summary>
        internal string FClasses = "";
        internal bool FNegate;
        internal bool FIgnoreCase;
        public TCharSetNode(TreSubExpr AOwner) : base(AOwner) {
        }
        public static bool IsClassChar(char C) => "dDwWsS".IndexOf(C) >= 0;
        internal void AddClass(char C) => FClasses += C;
        /// <summary>
        /// Adds From..To. With the r modifier the Cyrillic ranges а-я and А-Я take ё and Ё too.
        /// </summary>
        internal void AddRange(char From, char To, int Modifiers) {
            FRanges += From.ToString() + To.ToString();
            if ((Modifiers & Unit.MaskModR) != 0) {
                if ((From <= 'а') && (To >= 'я')) FRanges += "ёё";
                if ((From <= 'А') && (To >= 'Я')) FRanges += "ЁЁ";
            }
        }
        /// <summary>
        /// Reads "[...]" from aPos (on the "["); aPos ends past the "]".
        /// </summary>
        internal void CompileSet([In] string Expression, ref int aPos, int Modifiers) {
            int len = Expression.Length;
            FIgnoreCase = (Modifiers & Unit.MaskModI) != 0;
            aPos++;
            if ((aPos <= len) && (Expression[aPos - 1] == '^')) {
                FNegate = true;
                aPos++;
            }
            // The first flag lets a ']' directly after "[" or "[^" be a member, as in "[]a]".
            bool first = true;
            while (true) {
                if (aPos > len) throw new System.Exception(Unit.zreUnexpectedEnd);
                char c = Expression[aPos - 1];
                if ((c == ']') && !first) {
                    aPos++;
                    return;
                }
                first = false;
                // A class inside brackets, as in "[\d_]", is stored with the ranges and takes part
                // in the same negation.
                if ((c == '\\') && (aPos < len) && IsClassChar(Expression[aPos])) {
                    AddClass(Expression[aPos]);
                    aPos += 2;
                    continue;
                }
                char From = ReadSetChar(Expression, ref aPos);
                char To = From;
                // A '-' forms a range only when a character other than ']' follows it, so "[a-]"
                // holds 'a' and '-'. A pair such as z-a has From above To and never matches.
                if ((aPos < len) && (Expression[aPos - 1] == '-') && (Expression[aPos] != ']')) {
                    aPos++;
                    To = ReadSetChar(Expression, ref aPos);
                }
                AddRange(From, To, Modifiers);
            }
        }
        static char ReadSetChar(string Expression, ref int aPos) {
            char c = Expression[aPos - 1];
            aPos++;
            if ((c == '\\') && (aPos <= Expression.Length)) {
                c = Unit.GetEscape(Expression, ref aPos);
                if (c == '\0') c = Expression[aPos - 1];
                aPos++;
            }
            return c;
        }
        bool InClass(char C, char Cls) {
            switch (Cls) {
                case 'd': return Unit.IsDigitChar(C);
                case 'D': return !Unit.IsDigitChar(C);
                case 'w': return Unit.IsWordChar(C);
                case 'W': return !Unit.IsWordChar(C);
                case 's': return Unit.IsSpaceChar(C);
                default: return !Unit.IsSpaceChar(C);
            }
        }
        bool InRanges(char C) {
            for (int i = 0; i + 1 < FRanges.Length; i += 2)
                if ((C >= FRanges[i]) && (C <= FRanges[i + 1])) return true;
            return false;
        }
        internal bool Contains(char C) {
            bool r = InRanges(C);
            // Case folding applies to the ranges only; the upper-case and lower-case forms of C
            // are each checked against them.
            if (!r && FIgnoreCase) r = InRanges(char.ToUpperInvariant(C)) || InRanges(char.ToLowerInvariant(C));
            for (int i = 0; !r && (i < FClasses.Length); i++) r = InClass(C, FClasses[i]);
            // Negation is applied last, so "[^\d]" rejects digits as well as characters in the
            // listed ranges.
            return r != FNegate;
        }
        public override bool Match([In] string InputString, ref int aPos) {
            // The set consumes exactly one character and fails when aPos is before or past the
            // input.
            if ((aPos < 1) || (aPos > (InputString?.Length ?? 0)) || !Contains(InputString[aPos - 1])) return false;
            aPos++;
            return true;
        }
    }
    // TSpecCheckNode
    /// <summary>
    /// A zero-width check: ^ and $ (at line breaks with the m modifier), \b, \B, \A, \Z and \z.
    /// </summary>
    internal partial class TSpecCheckNode : TRENodeBase {
        internal char FKind;
        internal bool FMultiLine;
        public TSpecCheckNode(TreSubExpr AOwner) : base(AOwner) {
        }
        public TSpecCheckNode(TreSubExpr AOwner, char AKind, int Modifiers) : base(AOwner) {
            FKind = AKind;
            FMultiLine = (Modifiers & Unit.MaskModM) != 0;
        }
        public static bool IsSpec(char C) => "bBAZz".IndexOf(C) >= 0;
        public override bool Match([In] string InputString, ref int aPos) {
            int len = InputString?.Length ?? 0;
            // aPos runs from 1 to len + 1; len + 1 is the position just after the last character.
            bool AtStart = aPos <= 1;
            bool AtEnd = aPos > len;
            switch (FKind) {
                // In multi-line mode, '^' also holds right after a line break, which is the
                // character at aPos - 2.
                case '^': return AtStart || (FMultiLine && (aPos <= len + 1) && Unit.IsLineBreak(InputString[aPos - 2]));
                // The line-break test runs only when not AtEnd, so InputString[aPos - 1] is within
                // range.
                case '$': return AtEnd || (FMultiLine && Unit.IsLineBreak(InputString[aPos - 1]));
                case 'A': return AtStart;
                case 'z': return AtEnd;
                // For "ab\n" (len 3), \Z holds at aPos 3, before the final line break, and at aPos
                // 4.
                case 'Z': return AtEnd || ((aPos == len) && Unit.IsLineBreak(InputString[aPos - 1]));
                default:
                    bool Before = !AtStart && (aPos - 1 <= len) && Unit.IsWordChar(InputString[aPos - 2]);
                    bool After = !AtEnd && Unit.IsWordChar(InputString[aPos - 1]);
                    // Before and After tell whether the characters on each side are word
                    // characters. \b holds when they differ and \B holds when they are the same.
                    return (Before != After) == (FKind == 'b');
            }
        }
    }
    // TCharSeqNode
    /// <summary>
    /// A run of plain characters matched as they stand (ignoring case with the i modifier).
    /// </summary>
    internal partial class TCharSeqNode : TRENodeBase {
        internal string FChars = "";
        internal bool FIgnoreCase;
        public TCharSeqNode(TreSubExpr AOwner) : base(AOwner) {
        }
        public override bool Match([In] string InputString, ref int aPos) {
            int n = FChars.Length;
            if ((aPos < 1) || (aPos - 1 + n > (InputString?.Length ?? 0))) return false;
            // With the i modifier, the compare is ordinal but ignores case.
            if (string.Compare(InputString, aPos - 1, FChars, 0, n, FIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) != 0) return false;
            aPos += n;
            return true;
        }
    }
    // TRefNode
    /// <summary>
    /// A back-reference \1..\9: the text the group caught, again.
    /// </summary>
    internal partial class TRefNode : TRENodeBase {
        internal int FIndex;
        internal bool FIgnoreCase;
        public TRefNode(TreSubExpr AOwner) : base(AOwner) {
        }
        public override bool Match([In] string InputString, ref int aPos) {
            // FIndex indexes the root's FSubExpr list directly.
            if (FIndex >= Root.FSubExpr.Count) return false;
            TreSubExpr e = Root.FSubExpr[FIndex] as TreSubExpr;
            // A group that has not caught text, with either bound at -1, makes the reference fail.
            if ((e.FStart == -1) || (e.FEnd == -1)) return false;
            int n = e.FEnd - e.FStart;
            if ((aPos < 1) || (aPos - 1 + n > (InputString?.Length ?? 0))) return false;
            // If the group caught "ab" at FStart 3 and FEnd 5, then n is 2, and the input at aPos
            // is compared with the input at 0-based index 2.
            if (string.Compare(InputString, aPos - 1, InputString, e.FStart - 1, n, FIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) != 0) return false;
            aPos += n;
            return true;
        }
    }
    #endregion
}
