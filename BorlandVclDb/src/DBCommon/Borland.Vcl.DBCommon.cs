/*
 * Byte-backed enumerations naming expression-tree node classes, operators, expression tokens,
 * scope kinds, parser options and SQL token kinds. Members with no explicit value take the
 * previous value plus one. TParserOptions turns each TParserOption ordinal into a flag bit, so an
 * options value is a bitwise OR of those bits.
 */
using System;
using Borland.Delphi.System;

namespace Borland.Vcl.DBCommon
{
	/// <summary>
	/// Members are numbered from 0 in declaration order, so nodeLISTELEM is 11, and inserting a
	/// member shifts every later value.
	/// </summary>
	public enum NODEClass : byte
	{
		nodeNULL = 0,
		nodeUNARY,
		nodeBINARY,
		nodeCOMPARE,
		nodeFIELD,
		nodeCONST,
		nodeTUPLE,
		nodeCONTINUE,
		nodeUDF,
		nodeLIST,
		nodeFUNC,
		nodeLISTELEM
	}

	/// <summary>
	/// Members run from coNOTDEFINED = 0 to coASSIGN = 37, each value being its position in the
	/// list.
	/// </summary>
	public enum TCANOperator : byte
	{
		coNOTDEFINED = 0,
		coISBLANK,
		coNOTBLANK,
		coEQ,
		coNE,
		coGT,
		coLT,
		coGE,
		coLE,
		coNOT,
		coAND,
		coOR,
		coTUPLE2,
		coFIELD2,
		coCONST2,
		coMINUS,
		coADD,
		coSUB,
		coMUL,
		coDIV,
		coMOD,
		coREM,
		coSUM,
		coCOUNT,
		coMIN,
		coMAX,
		coAVG,
		coCONT,
		coUDF2,
		coCONTINUE2,
		coLIKE,
		coIN,
		coLIST2,
		coUPPER,
		coLOWER,
		coFUNC2,
		coLISTELEM2,
		coASSIGN
	}

	public enum TExprNodeKind : byte
	{
		enField = 0,
		enConst,
		enOperator,
		enFunc
	}

	public enum TExprScopeKind : byte
	{
		skField = 0,
		skAgg,
		skConst
	}

	public enum TExprToken : byte
	{
		etEnd = 0,
		etSymbol,
		etName,
		etLiteral,
		etLParen,
		etRParen,
		etEQ,
		etNE,
		etGE,
		etLE,
		etGT,
		etLT,
		etADD,
		etSUB,
		etMUL,
		etDIV,
		etComma,
		etLIKE,
		etISNULL,
		etISNOTNULL,
		etIN
	}

	/// <summary>
	/// Each member's position here is its bit in TParserOptions, so reordering this enum changes
	/// the bit each option uses.
	/// </summary>
	public enum TParserOption : byte
	{
		poExtSyntax = 0,
		poAggregate,
		poDefaultExpr,
		poUseOrigNames,
		poFieldNameGiven,
		poFieldDepend
	}

	[Serializable, Flags, TSetElementType(typeof(TParserOption))]
	public enum TParserOptions : byte
	{
		/// <summary>
		/// Each bit is 1 shifted by the option's ordinal. So poExtSyntax is 1, poDefaultExpr is 4
		/// and poFieldDepend is 32, poExtSyntax | poAggregate is 3, and no options is 0.
		/// </summary>
		poExtSyntax = 1<<(int)TParserOption.poExtSyntax,
		poAggregate = 1<<(int)TParserOption.poAggregate,
		poDefaultExpr = 1<<(int)TParserOption.poDefaultExpr,
		poUseOrigNames = 1<<(int)TParserOption.poUseOrigNames,
		poFieldNameGiven = 1<<(int)TParserOption.poFieldNameGiven,
		poFieldDepend = 1<<(int)TParserOption.poFieldDepend
	}

	public enum TSQLToken : byte
	{
		stUnknown = 0,
		stTableName,
		stFieldName,
		stAscending,
		stDescending,
		stSelect,
		stFrom,
		stWhere,
		stGroupBy,
		stHaving,
		stUnion,
		stPlan,
		stOrderBy,
		stForUpdate,
		stEnd,
		stPredicate,
		stValue,
		stIsNull,
		stIsNotNull,
		stLike,
		stAnd,
		stOr,
		stNumber,
		stAllFields,
		stComment,
		stDistinct
	}
}
