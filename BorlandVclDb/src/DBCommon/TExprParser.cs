/*
 * Parses a filter, aggregate or field-value expression into a tree of TExprNode objects and has a
 * TFilterExpr encode that tree into a byte buffer. SetExprParams resets the scan position, primes
 * the first token and then starts a recursive-descent chain. In that chain each ParseExprN handles
 * one precedence level: OR, AND, NOT, comparisons and IN, additive, multiplicative and primaries.
 * Every level reads the shared current-token state (FToken, FTokenString, FTokenPtr, FSourcePtr)
 * and advances it through NextToken, so a level returns with the first token it could not use
 * still current. Types are coerced and checked, and each node's scope (constant, field or
 * aggregate) is worked out while the nodes are built, so mismatches are reported during parsing.
 */
namespace Borland.Vcl.DBCommon
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Borland.Vcl.Classes;
    using Borland.Vcl.Db;
    using DbUnit = Borland.Vcl.Db.Unit;
    using DBConsts = Borland.Vcl.DBConsts.Unit;
    using DelphiSystem = Borland.Delphi.System.Unit;
    using SysUtils = Borland.Vcl.SysUtils.Unit;
    using Variants = Borland.Vcl.Variants.Unit;

    public partial class TExprParser : System.IDisposable
    {
        /// <summary>
        /// Captured from SysUtils when the parser is created; later changes to the global setting
        /// do not reach this instance.
        /// </summary>
        internal string FDecimalSeparator;
        /// <summary>
        /// Node factory and buffer builder; SetExprParams replaces it on each call and Dispose
        /// releases it.
        /// </summary>
        internal TFilterExpr FFilter;
        /// <summary>
        /// Private copy of the first 38 bytes of the caller's field map, handed to every
        /// TFilterExpr that SetExprParams creates.
        /// </summary>
        internal byte[] FFieldMap;
        /// <summary>
        /// Text being scanned; positions into it are 1-based, so position N is FText[N - 1].
        /// </summary>
        internal string FText;
        /// <summary>
        /// 1-based position of the next character the scanner has not yet consumed.
        /// </summary>
        internal int FSourcePtr;
        /// <summary>
        /// 1-based start of the current token; together with FSourcePtr it brackets the text that
        /// TokenName quotes in errors.
        /// </summary>
        internal int FTokenPtr;
        internal string FTokenString;
        /// <summary>
        /// Words for true and false loaded from resources, which ParseExpr7 turns into the
        /// constants 1 and 0.
        /// </summary>
        internal string FStrTrue;
        internal string FStrFalse;
        /// <summary>
        /// Current token; each parse level decides on it and leaves the first unused token here on
        /// return.
        /// </summary>
        internal TExprToken FToken;
        internal TExprToken FPrevToken;
        /// <summary>
        /// Buffer from the last successful SetExprParams; null until an expression has been parsed.
        /// </summary>
        internal byte[] FFilterData;
        /// <summary>
        /// Marks a literal token as numeric, so ParseExpr7 types it ftFloat instead of ftString.
        /// </summary>
        internal bool FNumericLit;
        internal int FDataSize;
        /// <summary>
        /// poExtSyntax enables arithmetic and functions, poAggregate demands an aggregate result,
        /// and poFieldNameGiven wraps the result in an assignment to FFieldName.
        /// </summary>
        internal TParserOptions FParserOptions;
        internal string FFieldName;
        internal TBits FDependentFields;
        /// <summary>
        /// Makes Dispose release the filter only once.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Cursor for SkipChars: P is a 1-based position and Len the last position that may be
        /// read.
        /// </summary>
        private struct TScanPos
        {
            public int P;
            public int Len;
        }

        private static bool IsStringType(TFieldType DataType)
        {
            return (DataType == TFieldType.ftString) || (DataType == TFieldType.ftFixedChar) ||
                (DataType == TFieldType.ftWideString) || (DataType == TFieldType.ftGuid);
        }

        /// <summary>
        /// The range test relies on the TFieldType ordinal order from ftBlob to ftTypedBinary; the
        /// two Ora types lie outside it and are listed separately.
        /// </summary>
        private static bool IsBlobType(TFieldType DataType)
        {
            return ((DataType >= TFieldType.ftBlob) && (DataType <= TFieldType.ftTypedBinary)) ||
                (DataType == TFieldType.ftOraBlob) || (DataType == TFieldType.ftOraClob);
        }

        /// <summary>
        /// Peeks without moving FSourcePtr. It skips characters with codes 1 to 32 and reports
        /// whether the next character is '('. A '\0' or the end of the text ends the skip and gives
        /// false. ParseExpr7 uses this to tell a call such as UPPER(Name) from a field named UPPER.
        /// </summary>
        internal bool NextTokenIsLParen()
        {
            int P;
            int Len;
            P = FSourcePtr;
            Len = FText == null ? 0 : FText.Length;
            while ((P <= Len) && (FText[P - 1] != '\0') && (FText[P - 1] <= ' '))
            {
                P++;
            }
            return (P <= Len) && (FText[P - 1] == '(');
        }

        /// <summary>
        /// Lowest level: builds a left-leaning chain of boolean OR nodes, so "a OR b OR c" becomes
        /// (a OR b) OR c. Each node takes its scope from both operands.
        /// </summary>
        internal TExprNode ParseExpr()
        {
            TExprNode Result = ParseExpr2();
            while (TokenSymbolIs("OR"))
            {
                NextToken();
                Result = FFilter.NewNode(TExprNodeKind.enOperator, TCANOperator.coOR, Variants.Unassigned(),
                    Result, ParseExpr2());
                GetScopeKind(Result, Result.FLeft, Result.FRight);
                Result.FDataType = TFieldType.ftBoolean;
            }
            return Result;
        }

        /// <summary>
        /// Binds tighter than OR because ParseExpr calls it for each operand, so "a OR b AND c"
        /// groups as a OR (b AND c).
        /// </summary>
        internal TExprNode ParseExpr2()
        {
            TExprNode Result = ParseExpr3();
            while (TokenSymbolIs("AND"))
            {
                NextToken();
                Result = FFilter.NewNode(TExprNodeKind.enOperator, TCANOperator.coAND, Variants.Unassigned(),
                    Result, ParseExpr3());
                GetScopeKind(Result, Result.FLeft, Result.FRight);
                Result.FDataType = TFieldType.ftBoolean;
            }
            return Result;
        }

        /// <summary>
        /// NOT covers a single comparison from ParseExpr4, so "NOT a = 1 AND b = 2" negates only a
        /// = 1.
        /// </summary>
        internal TExprNode ParseExpr3()
        {
            TExprNode Result;
            if (TokenSymbolIs("NOT"))
            {
                NextToken();
                Result = FFilter.NewNode(TExprNodeKind.enOperator, TCANOperator.coNOT, Variants.Unassigned(), ParseExpr4(), null);
                Result.FDataType = TFieldType.ftBoolean;
            }
            else
                Result = ParseExpr4();
            // A NOT node has a null right child, so it inherits its operand's scope. An IN node
            // from ParseExpr4 also has no right child and gets its left operand's scope here.
            // Leaves have no children and are left as they are.
            GetScopeKind(Result, Result.FLeft, Result.FRight);
            return Result;
        }

        /// <summary>
        /// Handles at most one comparison, LIKE, IS NULL, IS NOT NULL or IN per call, using an if
        /// rather than a loop. In "a = b = c" the second = is left unread, and SetExprParams then
        /// raises SExprTermination.
        /// </summary>
        internal TExprNode ParseExpr4()
        {
            TCANOperator LogOp;
            TExprNode Left;
            TExprNode Right;
            TExprNode Result = ParseExpr5();
            if (((FToken >= TExprToken.etEQ) && (FToken <= TExprToken.etLT)) || (FToken == TExprToken.etLIKE) ||
                (FToken == TExprToken.etISNULL) || (FToken == TExprToken.etISNOTNULL) || (FToken == TExprToken.etIN))
            {
                switch (FToken)
                {
                    case TExprToken.etEQ:
                    case TExprToken.etNE:
                    case TExprToken.etGE:
                    case TExprToken.etLE:
                    case TExprToken.etGT:
                    case TExprToken.etLT:
                        // Maps each comparison token to its operator by subtracting a fixed offset
                        // from the token's ordinal. Entries in Unit.LogicalOperators must
                        // therefore stay in the same order as the tokens from etEQ to etLT.
                        LogOp = Unit.LogicalOperators[(int)FToken - 6];
                        break;
                    case TExprToken.etLIKE:
                        LogOp = TCANOperator.coLIKE;
                        break;
                    case TExprToken.etISNULL:
                        LogOp = TCANOperator.coISBLANK;
                        break;
                    case TExprToken.etISNOTNULL:
                        LogOp = TCANOperator.coNOTBLANK;
                        break;
                    case TExprToken.etIN:
                        LogOp = TCANOperator.coIN;
                        break;
                    default:
                        LogOp = TCANOperator.coNOTDEFINED;
                        break;
                }
                NextToken();
                Left = Result;
                // The IN node keeps the tested value as its left child and the list items in
                // FArgs, with no right child. An empty list "x IN ()" raises SExprEmptyInList.
                if (LogOp == TCANOperator.coIN)
                {
                    if (FToken != TExprToken.etLParen)
                        DbUnit.DatabaseErrorFmt(
                            DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprNoLParen"),
                            new object[] { TokenName() },
                            null);

                    NextToken();

                    Result = FFilter.NewNode(TExprNodeKind.enOperator, TCANOperator.coIN, Variants.Unassigned(),
                        Left,
                        null);

                    Result.FDataType = TFieldType.ftBoolean;

                    if (FToken != TExprToken.etRParen)
                    {
                        Result.FArgs = new TList();
                        do
                        {
                            // Each item is a full expression, so commas inside a nested function
                            // call belong to that call and not to the list.
                            Right = ParseExpr();
                            //Is this a Temporal field? Then compare the constant with this type
                            if (Unit.IsTemporal(Left.FDataType))
                                Right.FDataType = Left.FDataType;

                            Result.FArgs.Add(Right);

                            // After an item only ',' or ')' may follow; anything else, including
                            // the end of the text, raises SExprNoRParenOrComma.
                            if ((FToken != TExprToken.etComma) &&
                                (FToken != TExprToken.etRParen))
                                DbUnit.DatabaseErrorFmt(
                                    DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprNoRParenOrComma"),
                                    new object[] { TokenName() },
                                    null);

                            if (FToken == TExprToken.etComma)
                                NextToken();
                        } while ((FToken != TExprToken.etRParen) && (FToken != TExprToken.etEnd));

                        if (FToken != TExprToken.etRParen)
                            DbUnit.DatabaseErrorFmt(
                                DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprNoRParen"),
                                new object[] { TokenName() },
                                null);

                        // Consumes the closing ')' so the caller sees the token after the list.
                        NextToken();
                    }
                    else
                        DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprEmptyInList"), null);
                }
                else
                {
                    // IS NULL and IS NOT NULL read no right operand, so their node has only a left
                    // child.
                    if ((LogOp == TCANOperator.coISBLANK) || (LogOp == TCANOperator.coNOTBLANK))
                        Right = null;
                    else
                        Right = ParseExpr5();
                    Result = FFilter.NewNode(TExprNodeKind.enOperator, LogOp, Variants.Unassigned(),
                        Left, Right);
                    if (Right != null)
                    {
                        // A constant takes the field's type and size. In "Qty = '5'", the literal
                        // parsed as ftString is given Qty's type and size, so it is encoded like
                        // the field.
                        if ((Left.FKind == TExprNodeKind.enField) && (Right.FKind == TExprNodeKind.enConst))
                        {
                            Right.FDataType = Left.FDataType;
                            Right.FDataSize = Left.FDataSize;
                        }
                        else if ((Right.FKind == TExprNodeKind.enField) && (Left.FKind == TExprNodeKind.enConst))
                        {
                            Left.FDataType = Right.FDataType;
                            Left.FDataSize = Right.FDataSize;
                        }
                    }
                    // LIKE on a blob field is allowed, and a constant pattern is forced to
                    // ftString. Right is never null here because LIKE always parses a right
                    // operand.
                    if (IsBlobType(Left.FDataType) && (LogOp == TCANOperator.coLIKE))
                    {
                        if (Right.FKind == TExprNodeKind.enConst)
                        {
                            Right.FDataType = TFieldType.ftString;
                        }
                    }
                    else
                    {
                        // In every other case a byte or blob operand on either side raises
                        // SExprTypeMis. IS NULL and IS NOT NULL are exempt, so blob fields can
                        // still be tested with them.
                        if ((LogOp != TCANOperator.coISBLANK) && (LogOp != TCANOperator.coNOTBLANK) &&
                            ((Left.FDataType == TFieldType.ftBytes) || IsBlobType(Left.FDataType) ||
                            ((Right != null) && ((Right.FDataType == TFieldType.ftBytes) || IsBlobType(Right.FDataType)))))
                            DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprTypeMis"), null);
                    }
                    Result.FDataType = TFieldType.ftBoolean;
                    if (Right != null)
                    {
                        // Handles temporal and string pairs the field/constant step did not. In
                        // DATE(x) = '...', DATE yields ftDate and the quoted literal is ftString,
                        // so the literal becomes ftDate.
                        if (Unit.IsTemporal(Left.FDataType) && IsStringType(Right.FDataType))
                        {
                            Right.FDataType = Left.FDataType;
                        }
                        else
                            if (Unit.IsTemporal(Right.FDataType) && IsStringType(Left.FDataType))
                            {
                                Left.FDataType = Right.FDataType;
                            }
                    }
                    GetScopeKind(Result, Left, Right);
                }
            }
            return Result;
        }

        /// <summary>
        /// Left-associative chain of + and -, so "a - b - c" is (a - b) - c. Without poExtSyntax
        /// the first + or - raises SExprNoArith.
        /// </summary>
        internal TExprNode ParseExpr5()
        {
            TCANOperator MathOp;
            TExprNode Left;
            TExprNode Right;
            TExprNode Result = ParseExpr6();
            while ((FToken == TExprToken.etADD) || (FToken == TExprToken.etSUB))
            {
                if ((FParserOptions & TParserOptions.poExtSyntax) == 0)
                    DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprNoArith"), null);
                // Uses the same offset scheme as ParseExpr4, here into Unit.ArithOperators.
                // ParseExpr6 indexes the same table, so it must hold all four arithmetic operators
                // in token order.
                MathOp = Unit.ArithOperators[(int)FToken - 12];
                Left = Result;
                NextToken();
                Right = ParseExpr6();
                Result = FFilter.NewNode(TExprNodeKind.enOperator, MathOp, Variants.Unassigned(), Left, Right);
                // The result type must be set before an enclosing comparison or arithmetic node
                // reads it.
                TypeCheckArithOp(Result);
                GetScopeKind(Result, Left, Right);
            }
            return Result;
        }

        /// <summary>
        /// Binds tighter than + and - because ParseExpr5 calls it for each operand, so "a + b * c"
        /// groups as a + (b * c).
        /// </summary>
        internal TExprNode ParseExpr6()
        {
            TCANOperator MathOp;
            TExprNode Left;
            TExprNode Right;
            TExprNode Result = ParseExpr7();
            while ((FToken == TExprToken.etMUL) || (FToken == TExprToken.etDIV))
            {
                if ((FParserOptions & TParserOptions.poExtSyntax) == 0)
                    DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprNoArith"), null);
                MathOp = Unit.ArithOperators[(int)FToken - 12];
                Left = Result;
                NextToken();
                Right = ParseExpr7();
                Result = FFilter.NewNode(TExprNodeKind.enOperator, MathOp, Variants.Unassigned(), Left, Right);
                TypeCheckArithOp(Result);
                GetScopeKind(Result, Left, Right);
            }
            return Result;
        }

        /// <summary>
        /// Parses a function call, NULL, the true/false words, a field, a literal or a
        /// parenthesized group. Every branch ends at the shared NextToken at the bottom. That call
        /// consumes the primary's last token: the symbol, the literal, or the ')' of a call or
        /// group.
        /// </summary>
        internal TExprNode ParseExpr7()
        {
            TExprNode Result;
            string ArgName;
            switch (FToken)
            {
                case TExprToken.etSymbol:
                    // A symbol becomes a call only with extended syntax on, a '(' next, and a
                    // recognized name. Otherwise it is treated as NULL, a true/false word or a
                    // field name.
                    if (((FParserOptions & TParserOptions.poExtSyntax) != 0) && NextTokenIsLParen() && TokenSymbolIsFunc(FTokenString))
                    {
                        ArgName = FTokenString;
                        NextToken();
                        if (FToken != TExprToken.etLParen)
                            DbUnit.DatabaseErrorFmt(
                                DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprNoLParen"),
                                new object[] { TokenName() }, null);
                        NextToken();
                        // COUNT followed by '*' is stored as the single name "COUNT(*)" and the
                        // '*' is consumed, so it is not read as multiplication.
                        if ((SysUtils.CompareText(ArgName, "count") == 0) && (FToken == TExprToken.etMUL))
                        {                                                  //count(*) hack
                            ArgName = "COUNT(*)";
                            NextToken();
                        }
                        // The function name is stored as the node's data; GetFuncResultInfo reads
                        // it back to choose the type and scope.
                        Result = FFilter.NewNode(TExprNodeKind.enFunc, TCANOperator.coNOTDEFINED, ArgName, null, null);
                        if (FToken != TExprToken.etRParen)
                        {
                            Result.FArgs = new TList();
                            do
                            {
                                // Each argument is a full expression, so "SUBSTRING(Name, 1, 3)"
                                // adds three nodes to FArgs.
                                Result.FArgs.Add(ParseExpr());
                                if ((FToken != TExprToken.etComma) && (FToken != TExprToken.etRParen))
                                    DbUnit.DatabaseErrorFmt(
                                        DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprNoRParenOrComma"),
                                        new object[] { TokenName() },
                                        null);
                                if (FToken == TExprToken.etComma)
                                {
                                    NextToken();
                                }
                                if (FToken == TExprToken.etRParen)
                                {
                                    // Leaves ')' current; the NextToken at the end of the method
                                    // consumes it.
                                    break;
                                }
                            } while (FToken != TExprToken.etEnd);
                        }
                        else
                        {
                            // An empty call such as "GETDATE()" keeps FArgs null;
                            // GetFuncResultInfo accepts this only for COUNT(*) and GETDATE.
                            Result.FArgs = null;
                        }
                        GetFuncResultInfo(Result);
                    }
                    else
                        if (TokenSymbolIs("NULL"))
                        {
                            Result = FFilter.NewNode(TExprNodeKind.enConst, TCANOperator.coNOTDEFINED,
                                Variants.Null(), null, null);
                            Result.FScopeKind = TExprScopeKind.skConst;
                        }
                        else if (TokenSymbolIs(FStrTrue))
                        {
                            // The resource words match case-insensitively, like other keywords,
                            // and become the constants 1 and 0.
                            Result = FFilter.NewNode(TExprNodeKind.enConst, TCANOperator.coNOTDEFINED, (sbyte)1, null, null);
                            Result.FScopeKind = TExprScopeKind.skConst;
                        }
                        else if (TokenSymbolIs(FStrFalse))
                        {
                            Result = FFilter.NewNode(TExprNodeKind.enConst, TCANOperator.coNOTDEFINED, (sbyte)0, null, null);
                            Result.FScopeKind = TExprScopeKind.skConst;
                        }
                        else
                        {
                            // Any other symbol names a field, with its text as the node's data.
                            Result = FFilter.NewNode(TExprNodeKind.enField, TCANOperator.coNOTDEFINED, FTokenString, null, null);
                            Result.FScopeKind = TExprScopeKind.skField;
                        }
                    break;
                case TExprToken.etName:
                    Result = FFilter.NewNode(TExprNodeKind.enField, TCANOperator.coNOTDEFINED, FTokenString, null, null);
                    Result.FScopeKind = TExprScopeKind.skField;
                    break;
                case TExprToken.etLiteral:
                    // The literal text is kept as it is and only its type is chosen here. A later
                    // comparison or arithmetic node may retype it.
                    Result = FFilter.NewNode(TExprNodeKind.enConst, TCANOperator.coNOTDEFINED, FTokenString, null, null);
                    if (FNumericLit)
                        Result.FDataType = TFieldType.ftFloat;
                    else
                        Result.FDataType = TFieldType.ftString;
                    Result.FScopeKind = TExprScopeKind.skConst;
                    break;
                case TExprToken.etLParen:
                    NextToken();
                    // A parenthesized group restarts at the lowest level, so parentheses override
                    // all precedence.
                    Result = ParseExpr();
                    if (FToken != TExprToken.etRParen)
                        DbUnit.DatabaseErrorFmt(
                            DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprNoRParen"),
                            new object[] { TokenName() },
                            null);
                    break;
                default:
                    DbUnit.DatabaseErrorFmt(
                        DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprExpected"),
                        new object[] { TokenName() },
                        null);
                    Result = null;
                    break;
            }
            NextToken();
            return Result;
        }

        /// <summary>
        /// Returns the text between FTokenPtr and FSourcePtr in single quotes. With FTokenPtr 5 and
        /// FSourcePtr 8, that is the three characters starting at FText[4]. When the two positions
        /// are equal nothing was read, and a resource message is returned instead.
        /// </summary>
        internal string TokenName()
        {
            string Result;
            if (FSourcePtr == FTokenPtr)
                Result = DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprNothing");
            else
            {
                Result = FText.Substring(FTokenPtr - 1, FSourcePtr - FTokenPtr);
                Result = "'" + Result + "'";
            }
            return Result;
        }

        /// <summary>
        /// Only symbol tokens match, compared case-insensitively, so "or" matches OR while a quoted
        /// literal 'OR' never does.
        /// </summary>
        internal bool TokenSymbolIs([In] string S)
        {
            return (FToken == TExprToken.etSymbol) && (SysUtils.CompareText(FTokenString, S) == 0);
        }

        /// <summary>
        /// Lists the twenty function names ParseExpr7 accepts, compared case-insensitively. Any
        /// other name followed by '(' is parsed as a field, and the '(' then remains unconsumed.
        /// </summary>
        internal bool TokenSymbolIsFunc([In] string S)
        {
            return (SysUtils.CompareText(S, "UPPER") == 0) ||
                (SysUtils.CompareText(S, "LOWER") == 0) ||
                (SysUtils.CompareText(S, "SUBSTRING") == 0) ||
                (SysUtils.CompareText(S, "TRIM") == 0) ||
                (SysUtils.CompareText(S, "TRIMLEFT") == 0) ||
                (SysUtils.CompareText(S, "TRIMRIGHT") == 0) ||
                (SysUtils.CompareText(S, "YEAR") == 0) ||
                (SysUtils.CompareText(S, "MONTH") == 0) ||
                (SysUtils.CompareText(S, "DAY") == 0) ||
                (SysUtils.CompareText(S, "HOUR") == 0) ||
                (SysUtils.CompareText(S, "MINUTE") == 0) ||
                (SysUtils.CompareText(S, "SECOND") == 0) ||
                (SysUtils.CompareText(S, "GETDATE") == 0) ||
                (SysUtils.CompareText(S, "DATE") == 0) ||
                (SysUtils.CompareText(S, "TIME") == 0) ||
                (SysUtils.CompareText(S, "SUM") == 0) ||
                (SysUtils.CompareText(S, "MIN") == 0) ||
                (SysUtils.CompareText(S, "MAX") == 0) ||
                (SysUtils.CompareText(S, "AVG") == 0) ||
                (SysUtils.CompareText(S, "COUNT") == 0);
        }

        /* GetFuncResultInfo - Detects the type and scope of expressions recognized
           as functions. Also checks that functions other than COUNT(*) and GETDATE have arguments.
           The arguments are not type-checked. */

        internal void GetFuncResultInfo(TExprNode Node)
        {
            string S;
            // Default for functions that none of the branches below matches: UPPER, LOWER,
            // SUBSTRING, TRIM, TRIMLEFT and TRIMRIGHT.
            Node.FDataType = TFieldType.ftString;
            S = Variants.VarToStr(Node.FData);
            // Every function except COUNT(*) and GETDATE needs an argument; the branches below
            // that read FArgs[0] depend on this check.
            if ((SysUtils.CompareText(S, "COUNT(*)") != 0) && (SysUtils.CompareText(S, "GETDATE") != 0))
                if ((Node.FArgs == null) || (Node.FArgs.Count == 0))
                    DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprTypeMis"), null);

            // The default scope is the first argument's, so UPPER(SUM(x)) is an aggregate and
            // UPPER(Name) is field-level. Branches below override it where a function fixes its
            // own scope.
            if ((Node.FArgs != null) && (Node.FArgs.Count > 0))
                Node.FScopeKind = (Node.FArgs[0] as TExprNode).FScopeKind;
            if ((SysUtils.CompareText(S, "SUM") == 0) || (SysUtils.CompareText(S, "AVG") == 0))
            {
                Node.FDataType = TFieldType.ftFloat;
                Node.FScopeKind = TExprScopeKind.skAgg;
            }
            else
                if ((SysUtils.CompareText(S, "MIN") == 0) || (SysUtils.CompareText(S, "MAX") == 0))
                {
                    // MIN and MAX keep their argument's type, so MAX of a date field stays
                    // temporal and can be compared with a date literal.
                    Node.FDataType = (Node.FArgs[0] as TExprNode).FDataType;
                    Node.FScopeKind = TExprScopeKind.skAgg;
                }
                else
                    if ((SysUtils.CompareText(S, "COUNT") == 0) || (SysUtils.CompareText(S, "COUNT(*)") == 0))
                    {
                        Node.FDataType = TFieldType.ftInteger;
                        Node.FScopeKind = TExprScopeKind.skAgg;
                    }
                    else
                        if ((SysUtils.CompareText(S, "YEAR") == 0) || (SysUtils.CompareText(S, "MONTH") == 0) ||
                            (SysUtils.CompareText(S, "DAY") == 0) || (SysUtils.CompareText(S, "HOUR") == 0) ||
                            (SysUtils.CompareText(S, "MINUTE") == 0) || (SysUtils.CompareText(S, "SECOND") == 0))
                        {
                            Node.FDataType = TFieldType.ftInteger;
                            Node.FScopeKind = (Node.FArgs[0] as TExprNode).FScopeKind;
                        }
                        else
                            if (SysUtils.CompareText(S, "GETDATE") == 0)
                            {
                                Node.FDataType = TFieldType.ftDateTime;
                                // GETDATE reads no field, so it counts as a constant and combines
                                // with both field and aggregate operands.
                                Node.FScopeKind = TExprScopeKind.skConst;
                            }
                            else
                                if (SysUtils.CompareText(S, "DATE") == 0)
                                {
                                    Node.FDataType = TFieldType.ftDate;
                                    Node.FScopeKind = (Node.FArgs[0] as TExprNode).FScopeKind;
                                }
                                else
                                    if (SysUtils.CompareText(S, "TIME") == 0)
                                    {
                                        Node.FDataType = TFieldType.ftTime;
                                        Node.FScopeKind = (Node.FArgs[0] as TExprNode).FScopeKind;
                                    }
        }

        /* TypeCheckArithOp - Decides the result type of an arithmetic expression that may
           be a combination of different data types. For string concatenation all expressions return ftString. */

        internal void TypeCheckArithOp(TExprNode Node)
        {
            // Rules are tried top to bottom and the first match wins. Two numeric operands give
            // ftFloat whatever their exact numeric types.
            if (Unit.IsNumeric(Node.FLeft.FDataType) && Unit.IsNumeric(Node.FRight.FDataType))
                Node.FDataType = TFieldType.ftFloat;
            else
                if (IsStringType(Node.FLeft.FDataType) && IsStringType(Node.FRight.FDataType) &&
                    (Node.FOperator == TCANOperator.coADD))
                    Node.FDataType = TFieldType.ftString;
                else
                    if (Unit.IsTemporal(Node.FLeft.FDataType) && Unit.IsNumeric(Node.FRight.FDataType) &&
                        (Node.FOperator == TCANOperator.coADD))
                        Node.FDataType = TFieldType.ftDateTime;
                    else
                        if (Unit.IsTemporal(Node.FLeft.FDataType) && Unit.IsNumeric(Node.FRight.FDataType) &&
                            (Node.FOperator == TCANOperator.coSUB))
                            Node.FDataType = Node.FLeft.FDataType;
                        else
                            if (Unit.IsTemporal(Node.FLeft.FDataType) && Unit.IsTemporal(Node.FRight.FDataType) &&
                                (Node.FOperator == TCANOperator.coSUB))
                                Node.FDataType = TFieldType.ftFloat;
                            else
                                if (IsStringType(Node.FLeft.FDataType) && Unit.IsTemporal(Node.FRight.FDataType) &&
                                    (Node.FOperator == TCANOperator.coSUB))
                                {
                                    Node.FLeft.FDataType = Node.FRight.FDataType;
                                    Node.FDataType = TFieldType.ftFloat;
                                }
                                else
                                    if (IsStringType(Node.FLeft.FDataType) && Unit.IsNumeric(Node.FRight.FDataType) &&
                                        (Node.FLeft.FKind == TExprNodeKind.enConst))
                                        Node.FLeft.FDataType = TFieldType.ftDateTime;
                                    else
                                        DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprTypeMis"), null);
        }

        /* GetScopeKind - Determines the scope of an operand by comparing the scope of the
           subtrees of an operator expression. Type checking of the arguments of an operator expression
           is performed at parse time in ParseExpr4, ParseExpr5 and ParseExpr6. */

        internal void GetScopeKind(TExprNode Root, TExprNode Left, TExprNode Right)
        {
            // Right alone may be null (NOT, IS NULL, IS NOT NULL and IN nodes), and then the node
            // takes Left's scope. With both children null the scope is untouched.
            if ((Left != null) || (Right != null))
                if (Right == null)
                    Root.FScopeKind = Left.FScopeKind;
                else
                {
                    // Mixing field-level and aggregate operands, as in "Price > SUM(Price)",
                    // raises SExprBadScope.
                    if ((Left.FScopeKind == TExprScopeKind.skField) && (Right.FScopeKind == TExprScopeKind.skAgg) ||
                        (Left.FScopeKind == TExprScopeKind.skAgg) && (Right.FScopeKind == TExprScopeKind.skField))
                        DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprBadScope"), null);
                    // Constant only when both sides are constant; otherwise aggregate beats field.
                    // So SUM(x) * 2 is an aggregate and Price * 2 is field-level.
                    if ((Left.FScopeKind == TExprScopeKind.skConst) && (Right.FScopeKind == TExprScopeKind.skConst))
                        Root.FScopeKind = TExprScopeKind.skConst;
                    else
                        if ((Left.FScopeKind == TExprScopeKind.skAgg) || (Right.FScopeKind == TExprScopeKind.skAgg))
                            Root.FScopeKind = TExprScopeKind.skAgg;
                        else
                            if ((Left.FScopeKind == TExprScopeKind.skField) || (Right.FScopeKind == TExprScopeKind.skField))
                                Root.FScopeKind = TExprScopeKind.skField;
                }
        }

        /// <summary>
        /// Copies the field map, captures locale and resource strings, then parses Text immediately
        /// if it is non-empty. With null or empty Text, FilterData stays null and DataSize 0 until
        /// SetExprParams is called.
        /// </summary>
        public TExprParser(TDataSet DataSet, [In] string Text, TFilterOptions Options,
            TParserOptions ParserOptions, [In] string FieldName, TBits DepFields, byte[] FieldMap)
        {
            byte[] LFieldMap;
            // Cloned so later changes to the caller's array do not reach this parser.
            LFieldMap = (byte[])FieldMap.Clone();
            FFieldMap = new byte[38];
            FDecimalSeparator = SysUtils.DecimalSeparator;
            // Array.Copy throws if the map holds fewer than 38 entries, so callers must pass at
            // least that many.
            System.Array.Copy(LFieldMap, FFieldMap, 38);
            FStrTrue = DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:STextTrue");
            FStrFalse = DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:STextFalse");
            FDataSet = DataSet;
            FDependentFields = DepFields;
            // This first filter uses the clone; SetExprParams frees it and builds a new one from
            // FFieldMap.
            FFilter = new TFilterExpr(DataSet, Options, ParserOptions, FieldName, DepFields, LFieldMap);
            if (!string.IsNullOrEmpty(Text))
                SetExprParams(Text, Options, ParserOptions, FieldName);
        }

        public virtual void Dispose()
        {
            object Tmp;
            if (!Disposed_)
            {
                // FreeAndNil takes an object reference, so the filter goes through Tmp and is read
                // back, leaving FFilter null.
                Tmp = FFilter;
                SysUtils.FreeAndNil(ref Tmp);
                FFilter = Tmp as TFilterExpr;
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Steps run in a fixed order. Options are stored first because the parse levels read
        /// FParserOptions. The scanner is reset to position 1, and NextToken primes FToken, since
        /// every level starts from the current token. After parsing, the whole text must be
        /// consumed and the result must fit the mode chosen by ParserOptions.
        /// </summary>
        public void SetExprParams([In] string Text, TFilterOptions Options, TParserOptions ParserOptions,
            [In] string FieldName)
        {
            TExprNode Node;
            TExprNode FieldNode;
            FParserOptions = ParserOptions;
            // A filter from the constructor or an earlier call is released before a fresh one
            // collects this parse's nodes.
            if (FFilter != null)
            {
                FFilter.Free();
            }
            FFilter = new TFilterExpr(FDataSet, Options, ParserOptions, FieldName, FDependentFields,
                FFieldMap);
            FText = Text;
            FSourcePtr = 1;
            FFieldName = FieldName;
            NextToken();
            Node = ParseExpr();
            // Leftover tokens mean the text is not a single expression. In "a = 1 b", parsing
            // stops after 1 with b current.
            if (FToken != TExprToken.etEnd)
            {
                DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprTermination"), null);
            }
            // Aggregate mode demands an aggregate result such as SUM(x) * 2; the other modes
            // reject one.
            if ((FParserOptions & TParserOptions.poAggregate) != 0)
                if (Node.FScopeKind != TExprScopeKind.skAgg)
                {
                    DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprNotAgg"), null);
                }
            if ((FParserOptions & TParserOptions.poAggregate) == 0)
                if (Node.FScopeKind == TExprScopeKind.skAgg)
                {
                    DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprNoAggFilter"), null);
                }
            // In field-value mode the expression becomes the value assigned to FFieldName. A
            // string result is first retyped to a temporal or boolean field's type. The pair must
            // then be both temporal, both numeric, both string or both boolean; otherwise
            // SExprTypeMis is raised.
            if ((ParserOptions & TParserOptions.poFieldNameGiven) != 0)
            {
                FieldNode = FFilter.NewNode(TExprNodeKind.enField, TCANOperator.coNOTDEFINED, FFieldName,
                    null, null);
                if (Unit.IsTemporal(FieldNode.FDataType) && IsStringType(Node.FDataType) ||
                    ((FieldNode.FDataType == TFieldType.ftBoolean) && IsStringType(Node.FDataType)))
                    Node.FDataType = FieldNode.FDataType;
                if (!(Unit.IsTemporal(FieldNode.FDataType) && Unit.IsTemporal(Node.FDataType)))
                    if (!(Unit.IsNumeric(FieldNode.FDataType) && Unit.IsNumeric(Node.FDataType)))
                        if (!(IsStringType(FieldNode.FDataType) && IsStringType(Node.FDataType)))
                            if ((FieldNode.FDataType != TFieldType.ftBoolean) || (Node.FDataType != TFieldType.ftBoolean))
                                DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprTypeMis"), null);
                // The assignment node holds the expression on the left and the target field on the
                // right.
                Node = FFilter.NewNode(TExprNodeKind.enOperator, TCANOperator.coASSIGN,
                    Variants.Unassigned(), Node, FieldNode);
            }
            // With neither aggregate nor field-value mode the text is a record filter, so a
            // non-boolean result raises SExprIncorrect.
            if (((FParserOptions & TParserOptions.poAggregate) == 0) && ((ParserOptions &
                TParserOptions.poFieldNameGiven) == 0))
                if (Node.FDataType != TFieldType.ftBoolean)
                {
                    DbUnit.DatabaseError(DelphiSystem.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SExprIncorrect"), null);
                }
            // The buffer is built only after every check has passed, and DataSize is read from the
            // filter after GetFilterData has run.
            FFilterData = FFilter.GetFilterData(Node);
            FDataSize = FFilter.FExprBufSize;
        }

        /// <summary>
        /// Hidden from the designer; returns the buffer from the last successful SetExprParams.
        /// </summary>
        [Browsable(false)]
        public byte[] FilterData
        {
            get { return FFilterData; }
        }

        [Browsable(false)]
        public int DataSize
        {
            get { return FDataSize; }
        }

        /// <summary>
        /// This and the following members forward to TObjectHelper, giving the class the usual
        /// TObject methods.
        /// </summary>
        public void Free()
        {
            Borland.Delphi.System.TObjectHelper.Free(this);
        }

        public Borland.Delphi.System.ClassReference ClassType()
        {
            return Borland.Delphi.System.TObjectHelper.ClassType(this);
        }

        public static string ClassName(Borland.Delphi.System.TClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(Borland.Delphi.System.TClass Self, [In] string Name)
        {
            return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
        }

        public static Borland.Delphi.System.ClassReference ClassParent(Borland.Delphi.System.TClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(Borland.Delphi.System.TClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(Borland.Delphi.System.TClass Self,
            Borland.Delphi.System.TClass AClass)
        {
            return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(Borland.Delphi.System.TClass Self, [In] string AName)
        {
            return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(Borland.Delphi.System.TClass Self,
            System.Reflection.MemberInfo ACode)
        {
            return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces Unit's static constructor to run first, so its static state, including the
        /// operator tables, is set before parser code reads it.
        /// </summary>
        static TExprParser()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Advances Pos.P while the current character is in TheSet, a 256-bit set. Character C is
        /// tested at byte C &gt;&gt; 3, bit C &amp; 7, so 'A' (65) is bit 1 of byte 8. Characters
        /// above 255 always stop the scan, as does reaching Pos.Len. Pos is a ref parameter, so the
        /// caller's cursor moves.
        /// </summary>
        private static void SkipChars([In] TExprParser Self, [In] ref TScanPos Pos, byte[] TheSet)
        {
            int C;
            while (Pos.P <= Pos.Len)
            {
                C = Self.FText[Pos.P - 1];
                if ((C > 255) || ((TheSet[C >> 3] & (1 << (C & 7))) == 0))
                {
                    break;
                }
                Pos.P = Pos.P + 1;
            }
        }
    }
}
