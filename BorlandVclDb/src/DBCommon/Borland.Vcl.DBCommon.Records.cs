using System;
using Borland.Delphi.System;
using Borland.Vcl.Db;

namespace Borland.Vcl.DBCommon
{
	/// <summary>
	/// A set of TSQLToken: each flag is 1 shifted by the token's ordinal.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TSQLToken))]
	public enum TSQLTokenSet : uint
	{
		stUnknown = 1u<<(int)TSQLToken.stUnknown,
		stTableName = 1u<<(int)TSQLToken.stTableName,
		stFieldName = 1u<<(int)TSQLToken.stFieldName,
		stAscending = 1u<<(int)TSQLToken.stAscending,
		stDescending = 1u<<(int)TSQLToken.stDescending,
		stSelect = 1u<<(int)TSQLToken.stSelect,
		stFrom = 1u<<(int)TSQLToken.stFrom,
		stWhere = 1u<<(int)TSQLToken.stWhere,
		stGroupBy = 1u<<(int)TSQLToken.stGroupBy,
		stHaving = 1u<<(int)TSQLToken.stHaving,
		stUnion = 1u<<(int)TSQLToken.stUnion,
		stPlan = 1u<<(int)TSQLToken.stPlan,
		stOrderBy = 1u<<(int)TSQLToken.stOrderBy,
		stForUpdate = 1u<<(int)TSQLToken.stForUpdate,
		stEnd = 1u<<(int)TSQLToken.stEnd,
		stPredicate = 1u<<(int)TSQLToken.stPredicate,
		stValue = 1u<<(int)TSQLToken.stValue,
		stIsNull = 1u<<(int)TSQLToken.stIsNull,
		stIsNotNull = 1u<<(int)TSQLToken.stIsNotNull,
		stLike = 1u<<(int)TSQLToken.stLike,
		stAnd = 1u<<(int)TSQLToken.stAnd,
		stOr = 1u<<(int)TSQLToken.stOr,
		stNumber = 1u<<(int)TSQLToken.stNumber,
		stAllFields = 1u<<(int)TSQLToken.stAllFields,
		stComment = 1u<<(int)TSQLToken.stComment,
		stDistinct = 1u<<(int)TSQLToken.stDistinct
	}

	/// <summary>
	/// The scanning state of NextSQLToken: the text, the section being read, where the current
	/// token started (1-based, below 1 for none) and whether a '.' started it.
	/// </summary>
	internal struct TRecSQLInfo
	{
		public string SQL;
		public TSQLToken CurSection;
		public int TokenStart;
		public bool DotStart;
	}

	/// <summary>
	/// The scanning state of GetNextPartOfOrigin: the origin text, the 1-based position and the length.
	/// </summary>
	internal struct TOriginInfo
	{
		public string Origin;
		public int Current;
		public int Len;
	}

	/// <summary>
	/// A request to add a detail's parameter conditions to SQL.
	/// </summary>
	internal struct TParamSQL
	{
		public string SQL;
		public TParams Params;
		public bool Native;
		public string QuoteChar;
	}

	/// <summary>
	/// The parts of a field's origin: database, table and the field's own name there.
	/// </summary>
	public struct TFieldInfo
	{
		public string DatabaseName;
		public string TableName;
		public string OriginalFieldName;
	}
}
