/*
 * Compiles a regular-expression string into a tree of nodes held under one TreRootNode, runs it
 * against input strings and reports where the whole match and each group landed. Setting
 * Expression, ModifierMask, a single modifier or ModifierStr clears the compiled tree. Match and
 * IsInvalid recompile lazily whenever the root's node list is empty. Match results live in the
 * group nodes' FStart and FEnd, which are 1-based positions with FEnd one past the last matched
 * character. FMatchOK records whether the last Match succeeded, and the position, length and count
 * getters read the stored results only when it did.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.SysUtils;
using evriLin;
using System;
using System.Runtime.InteropServices;

namespace ecZRegExpr {
    #region Types
    // TecRegExpr
    public partial class TecRegExpr : IDisposable {
        internal string FExpression;
        /// <summary>
        /// Held as object and cast to TreRootNode at every use. Entry 0 of its FSubExpr list is the
        /// root itself, and later entries are the groups in the order they were created while
        /// compiling.
        /// </summary>
        internal object FProgRoot;
        internal ushort FModifiers;  // i, r, s, g, m, x
        /// <summary>
        /// Set by Match and cleared by Compile. It gates GetMatchLen, GetMatchPos and
        /// GetSubExprMatchCount, but not GetMatch.
        /// </summary>
        internal bool FMatchOK;
        /// <summary>
        /// Clearing the root empties both its node list and its group list, and that empty list is
        /// what makes the next Match recompile.
        /// </summary>
        internal void SetExpression([In] string Value) {
            FExpression = Value;
            (FProgRoot as TreRootNode).Clear();
        }
        internal void SetModifiers([In] ushort Value) {
            FModifiers = Value;
            (FProgRoot as TreRootNode).Clear();
        }
        /// <summary>
        /// Index is a bit mask, not a bit number; with a mask of several bits this is true when any
        /// of them is set.
        /// </summary>
        internal bool GetModifier([In] int Index) => (FModifiers & Index) != 0;
        /// <summary>
        /// Builds an inline modifier group from the six low bits: letter i of ModLet joins the on
        /// part when bit i is set, otherwise the off part. With bits 0 and 2 set the result is "(?"
        /// + letters 0 and 2 + "-" + letters 1, 3, 4, 5 + ")". With all six set there is no "-",
        /// and with none set the result is "(?-" followed by all six letters and ")".
        /// </summary>
        internal string GetModifierStr() {
            int i;
            string s;
            string offLetters;
            string onLetters;
            onLetters = "";
            offLetters = "";
            for (i = 0; i <= 5; i++) {
                if ((FModifiers & (1 << i)) != 0)
                    onLetters = onLetters + ModifierLetters.ModLet[i];
                else
                    offLetters = offLetters + ModifierLetters.ModLet[i];
            }
            s = "(?" + onLetters;
            if (!string.IsNullOrEmpty(offLetters)) s = s + "-" + offLetters;
            s = s + ")";
            return s;
        }
        internal void SetModifier([In] int Index, [In] bool Value) {
            if (Value)
                FModifiers = (ushort)(FModifiers | Index);
            else
                FModifiers = (ushort)(FModifiers & ~Index);
            (FProgRoot as TreRootNode).Clear();
        }
        /// <summary>
        /// Accepted only when the string has at least three characters and starts with "(?";
        /// anything else is ignored and the modifiers stay as they were. Parsing begins at 1-based
        /// position 3, just past "(?", and starts from the current mask rather than from zero.
        /// </summary>
        internal void SetModifierStr([In] string Value) {
            int pos = 3;
            int modifiers = FModifiers;
            if (((Value?.Length ?? 0) >= 3) && (Value.Substring((1) - 1, 2) == "(?")) {
                Unit.ParseModifiers(Value, ref pos, ref modifiers);
                FModifiers = (ushort)modifiers;
                (FProgRoot as TreRootNode).Clear();
            }
        }
        /// <summary>
        /// Compile failures are swallowed here. The result is simply whether the root has no nodes
        /// after the attempt, so an empty Expression, which compiles to nothing, also reports
        /// invalid.
        /// </summary>
        internal bool GetIsInvalid() {
            try {
                if ((FProgRoot as TreRootNode).FList.Count == 0) Compile();
            } catch (System.Exception) {
            }
            return (FProgRoot as TreRootNode).FList.Count == 0;
        }
        /// <summary>
        /// Returns FEnd minus FStart for group Idx, where 0 is the whole match; for FStart 3 and
        /// FEnd 6 the length is 3. It returns -1 when the last Match failed, when Idx is past the
        /// group list, or when the group did not take part.
        /// </summary>
        internal int GetMatchLen(int Idx) {
            int r;
            r = -1;
            if (FMatchOK && (Idx < (FProgRoot as TreRootNode).FSubExpr.Count)) {
                TreSubExpr e = (FProgRoot as TreRootNode).FSubExpr[Idx] as TreSubExpr;
                if ((e.FStart != -1) && (e.FEnd != -1)) r = e.FEnd - e.FStart;
            }
            return r;
        }
        /// <summary>
        /// Unlike GetMatchLen, this returns FStart without checking FEnd.
        /// </summary>
        internal int GetMatchPos(int Idx) {
            int r;
            r = -1;
            if (FMatchOK && (Idx < (FProgRoot as TreRootNode).FSubExpr.Count)) {
                TreSubExpr e = (FProgRoot as TreRootNode).FSubExpr[Idx] as TreSubExpr;
                r = e.FStart;
            }
            return r;
        }
        /// <summary>
        /// Counting from -1 offsets entry 0, the root, so after a match where the root and two
        /// groups have both ends set the result is 2. A failed match gives -1.
        /// </summary>
        internal int GetSubExprMatchCount() {
            TreSubExpr e;
            int j;
            int r = -1;
            if (FMatchOK) {
                for (j = 0; j <= (FProgRoot as TreRootNode).FSubExpr.Count - 1; j++) {
                    e = (FProgRoot as TreRootNode).FSubExpr[j] as TreSubExpr;
                    if ((e.FStart != -1) && (e.FEnd != -1)) r++;
                }
            }
            return r;
        }
        // Create
        public TecRegExpr()
        {
            FProgRoot = new TreRootNode(null);
            // Default modifier bits; ModifierStr shows which letters they turn on.
            FModifiers = 59;
        }
        protected internal bool Disposed_;
        public virtual void Dispose() {
            if (!Disposed_) {
                Borland.Delphi.System.TObjectHelper.Free(FProgRoot);
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Positions are 1-based, so compiling starts at 1 with the current modifiers. An empty
        /// Expression leaves the root empty; IsInvalid reports that as invalid, and every Match
        /// then calls Compile again. On an exception the half-built tree is cleared before
        /// rethrowing, so Match never treats partial nodes as a compiled program.
        /// </summary>
        public void Compile()
        {
            int pos;
            int modifiers;
            pos = 1;
            modifiers = FModifiers;
            FMatchOK = false;
            try {
                (FProgRoot as TreRootNode).Clear();
                if (!string.IsNullOrEmpty(Expression))
                    (FProgRoot as TreRootNode).Compile(FExpression, ref pos, modifiers);
            } catch (System.Exception) {
                (FProgRoot as TreRootNode).Clear();
                throw;
            }
        }
        /// <summary>
        /// Compiles first if the root is empty, then matches from aPos, which MatchStr may move.
        /// FMatchOK takes the result so the getters know whether the stored positions belong to a
        /// successful match. With a null root it returns false and leaves FMatchOK as it was.
        /// </summary>
        public bool Match([In] string InputString, ref int aPos)
        {
            bool Result_;
            if (FProgRoot == null)
                Result_ = false;
            else {
                if ((FProgRoot as TreRootNode).FList.Count == 0)
                    Compile();
                Result_ = (FProgRoot as TreRootNode).MatchStr(InputString, ref aPos);
                FMatchOK = Result_;
            }
            return Result_;
        }
        /// <summary>
        /// The length is how far Match moved a copy of the caller's aPos, so a failed match and an
        /// empty match both give 0.
        /// </summary>
        public int MatchLength([In] string InputString, int aPos)
        {
            int start;
            start = aPos;
            if (Match(InputString, ref aPos))
                return aPos - start;
            else
                return 0;
        }
        /// <summary>
        /// Reads the positions left by the last Match without looking at FMatchOK, so InputString
        /// must be the string that was matched. FStart is 1-based, hence the -1: FStart 3 and FEnd
        /// 6 give the characters at positions 3 to 5. It returns "" for an out-of-range SubIdx or
        /// for a group with either end unset.
        /// </summary>
        public string GetMatch([In] string InputString, int SubIdx)
        {
            TreSubExpr aExpr;
            string Result_ = "";
            if (SubIdx < (FProgRoot as TreRootNode).FSubExpr.Count) {
                aExpr = (FProgRoot as TreRootNode).FSubExpr[SubIdx] as TreSubExpr;
                if ((aExpr.FStart != -1) && (aExpr.FEnd != -1))
                    Result_ = InputString.Substring((aExpr.FStart) - 1, aExpr.FEnd - aExpr.FStart);
            }
            return Result_;
        }
        /// <summary>
        /// Copies the template with backslash escapes expanded. A backslash and one digit insert
        /// that group's text from GetMatch: "a\1b" with group 1 "xy" gives "axyb", and "\12" gives
        /// group 1 followed by "2". Other escapes go through GetEscape, which may move i past a
        /// longer escape; when it returns 0, the character after the backslash is copied as is. A
        /// backslash as the last character is copied literally.
        /// </summary>
        public string Substitute([In] string InputString, [In] string ATemplate)
        {
            char ch;
            int i;
            string Result_ = "";
            for (i = 1; i <= (ATemplate?.Length ?? 0); i++) {
                if ((ATemplate[i - 1] == '\\') && (i < (ATemplate?.Length ?? 0))) {
                    i++;
                    if (Unit.IsDigitChar(ATemplate[i - 1])) {
                        Result_ = Result_ + GetMatch(InputString, Borland.Vcl.SysUtils.Unit.StrToInt(ATemplate[i - 1].ToString()));
                    } else {
                        ch = Unit.GetEscape(ATemplate, ref i);
                        if (ch == 0) ch = ATemplate[i - 1];
                        Result_ = Result_ + ch.ToString();
                    }
                } else
                    Result_ = Result_ + ATemplate[i - 1].ToString();
            }
            return Result_;
        }
        /// <summary>
        /// Assigning the whole mask clears the compiled tree, like any single modifier change.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ushort ModifierMask { get {
            return FModifiers;
        } set {
            SetModifiers(value);
        }
        }
        [System.ComponentModel.Browsable(false)]
        public bool ModifierI { get {
            return GetModifier(Unit.MaskModI);
        } set {
            SetModifier(Unit.MaskModI, value);
        }
        }
        [System.ComponentModel.Browsable(false)]
        public bool ModifierR { get {
            return GetModifier(Unit.MaskModR);
        } set {
            SetModifier(Unit.MaskModR, value);
        }
        }
        [System.ComponentModel.Browsable(false)]
        public bool ModifierS { get {
            return GetModifier(Unit.MaskModS);
        } set {
            SetModifier(Unit.MaskModS, value);
        }
        }
        [System.ComponentModel.Browsable(false)]
        public bool ModifierG { get {
            return GetModifier(Unit.MaskModG);
        } set {
            SetModifier(Unit.MaskModG, value);
        }
        }
        [System.ComponentModel.Browsable(false)]
        public bool ModifierM { get {
            return GetModifier(Unit.MaskModM);
        } set {
            SetModifier(Unit.MaskModM, value);
        }
        }
        [System.ComponentModel.Browsable(false)]
        public bool ModifierX { get {
            return GetModifier(Unit.MaskModX);
        } set {
            SetModifier(Unit.MaskModX, value);
        }
        }
        [System.ComponentModel.Browsable(false)]
        public bool IsInvalid { get {
            return GetIsInvalid();
        } }
        /// <summary>
        /// Returns the 1-based start of group Idx, or -1; the indexer is exposed under the name
        /// MatchPos.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("MatchPos")]
        [System.ComponentModel.Browsable(false)]
        public int this[int Idx] { get {
            return GetMatchPos(Idx);
        } }
        public int get_MatchLen(int Idx) => GetMatchLen(Idx);
        [System.ComponentModel.Browsable(false)]
        public int SubExprMatchCount { get {
            return GetSubExprMatchCount();
        } }
        /// <summary>
        /// Setting this only stores the text and clears the tree. Syntax errors surface at the next
        /// Compile or Match, or show as IsInvalid.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string Expression { get {
            return FExpression;
        } set {
            SetExpression(value);
        }
        }
        [System.ComponentModel.Browsable(true)]
        public string ModifierStr { get {
            return GetModifierStr();
        } set {
            SetModifierStr(value);
        }
        }

        public void Free() => Borland.Delphi.System.TObjectHelper.Free(this);
        public Borland.Delphi.System.ClassReference ClassType() => Borland.Delphi.System.TObjectHelper.ClassType(this);
        public static string ClassName(RegExprEngineFactory Self) => Borland.Delphi.System.TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(RegExprEngineFactory Self, [In] string Name) => Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
        public static Borland.Delphi.System.ClassReference ClassParent(RegExprEngineFactory Self) => Borland.Delphi.System.TObjectHelper.ClassParent(Self);
        public static Type ClassInfo(RegExprEngineFactory Self) => Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(RegExprEngineFactory Self, Borland.Delphi.System.ClassReference AClass) => Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
        public static System.Reflection.MemberInfo MethodAddress(RegExprEngineFactory Self, [In] string AName) => Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(RegExprEngineFactory Self, System.Reflection.MemberInfo ACode) => Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
        
        // Instance methods
        public object FieldAddress([In] string AName) => Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
    }
    #endregion
}
