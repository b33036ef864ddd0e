/*
 * Splits SQL text into classified tokens and uses them to read and rewrite queries: it finds the
 * first table after FROM, decides whether a query spans several tables, builds an index definition
 * from ORDER BY, and inserts parameter conditions after the FROM table. NextSQLToken is the core
 * scanner; every caller passes a 1-based cursor by reference and calls it repeatedly, feeding back
 * the last section keyword seen so that GetTokenType can tell table names from field names. Each
 * scan keeps its state in a fresh TRecSQLInfo, so calls share nothing but the cursor. Separate
 * helpers split dotted origin strings into database, table and column names, test field types, and
 * copy or fill unmanaged memory byte by byte.
 */
using static Borland.Delphi.System.Unit;
using static Borland.Vcl.SysUtils.Unit;
using static Borland.Vcl.StrUtils.Unit;
using System;
using System.Runtime.InteropServices;
using Borland.Vcl.Classes;
using Borland.Vcl.Db;
using Borland.Vcl.SysUtils;

namespace Borland.Vcl.DBCommon
{
	public class Unit
	{
		
		public const byte CANEXPRSIZE = 10;
		public const byte CANHDRSIZE = 8;
		public const byte CANEXPRVERSION = 2;
		
		public const TSQLTokenSet SQLSections = 
			  TSQLTokenSet.stSelect
			| TSQLTokenSet.stFrom
			| TSQLTokenSet.stWhere
			| TSQLTokenSet.stGroupBy
			| TSQLTokenSet.stHaving
			| TSQLTokenSet.stUnion
			| TSQLTokenSet.stPlan
			| TSQLTokenSet.stOrderBy
			| TSQLTokenSet.stForUpdate;
	
		
		internal static readonly TCANOperator[] ReverseOperator = new TCANOperator[] { 
			  TCANOperator.coEQ 
			, TCANOperator.coNE 
			, TCANOperator.coLT 
			, TCANOperator.coGT 
			, TCANOperator.coLE 
			, TCANOperator.coGE };
			
		internal static readonly ushort BoolFalse = 0;		
		internal static readonly TCANOperator[] LogicalOperators = new TCANOperator[] { 
			  TCANOperator.coEQ 
			, TCANOperator.coNE 
			, TCANOperator.coGE 
			, TCANOperator.coLE 
			, TCANOperator.coGT 
			, TCANOperator.coLT };
			
		internal static readonly TCANOperator[] ArithOperators = new TCANOperator[] { 
			  TCANOperator.coADD 
			, TCANOperator.coSUB 
			, TCANOperator.coMUL 
			, TCANOperator.coDIV };
	
		
		internal static bool MatchWord([In] ref TRecSQLInfo Info, [In] ref int P, string Value, ref string Str)
		{
			bool result;
			// The lookahead runs on a copy of the cursor, so a failed match leaves P and Str
			// unchanged; only a case-insensitive match advances P and appends the word to Str.
			int XP = P;
			string XT;
	
			NextSQLToken(Info.SQL, ref XP, out XT, Info.CurSection);
			result = CompareText(Value, XT) == 0;
			if (result)
			{
				Str = Str + ' ' + XT;
				P = XP;
			}
			return result;
		}
	
		internal static TSQLToken GetTokenType([In] ref int P, [In] ref TRecSQLInfo Info, ref string Str)
		{
			// The order of these tests matters: an empty token ends the scan, and a token read
			// after a leading dot is a field name before any keyword test, so ".Order" stays a
			// field name.
			if ((Str ?? "").Length == 0)
			{
				return TSQLToken.stEnd;
			}
			else if (Str == "*" && Info.CurSection == TSQLToken.stSelect)
			{
				return TSQLToken.stAllFields;
			}
			else if (Info.DotStart)
			{
				return TSQLToken.stFieldName;        
			}
			else if (CompareText("DISTINCT", Str) == 0 && Info.CurSection == TSQLToken.stSelect)
			{
				return TSQLToken.stDistinct;
			}
			else if (CompareText("ASC", Str) == 0 || CompareText("ASCENDING", Str) == 0)
			{
				return TSQLToken.stAscending;
			}
			else if (CompareText("DESC", Str) == 0 || CompareText("DESCENDING", Str) == 0)
			{
				return TSQLToken.stDescending;
			}
			else if (CompareText("SELECT", Str) == 0)
			{
				return TSQLToken.stSelect;
			}
			else if (CompareText("AND", Str) == 0)
			{
				return TSQLToken.stAnd;
			}
			else if (CompareText("OR", Str) == 0)
			{
				return TSQLToken.stOr;
			}
			else if (CompareText("LIKE", Str) == 0)
			{
				return TSQLToken.stLike;
			}
			else if (CompareText("IS", Str) == 0)
			{
				// Two-word keywords pull the next word in through MatchWord and extend Str, so
				// "group by" comes back as one stGroupBy token with Str "group by"; GROUP or ORDER
				// without BY falls through to the later tests.
				if (MatchWord(ref Info, ref P, "NULL", ref Str))
				{
					return TSQLToken.stIsNull;
				}
				else
				{
					// The first MatchWord may succeed on NOT and move P and Str before NULL fails,
					// so both are restored and a bare IS is returned as a value.
					int XP = P;
					string XStr = Str;
					if (MatchWord(ref Info, ref P, "NOT", ref Str) && MatchWord(ref Info, ref P, "NULL", ref Str))
					{
						return TSQLToken.stIsNotNull;
					}
					else
					{
						P = XP;
						Str = XStr;
						return TSQLToken.stValue;
					}
				}
			}
			else if (CompareText("FROM", Str) == 0)
			{
				return TSQLToken.stFrom;
			}
			else if (CompareText("WHERE", Str) == 0)
			{
				return TSQLToken.stWhere;
			}
			else if (CompareText("GROUP", Str) == 0 && MatchWord(ref Info, ref P, "BY", ref Str))
			{
				return TSQLToken.stGroupBy;
			}
			else if (CompareText("HAVING", Str) == 0)
			{
				return TSQLToken.stHaving;
			}
			else if (CompareText("UNION", Str) == 0)
			{
				return TSQLToken.stUnion;
			}
			else if (CompareText("PLAN", Str) == 0)
			{
				return TSQLToken.stPlan;
			}
			else if (CompareText("FOR", Str) == 0 && MatchWord(ref Info, ref P, "UPDATE", ref Str))
			{
				return TSQLToken.stForUpdate;
			}
			else if (CompareText("ORDER", Str) == 0 && MatchWord(ref Info, ref P, "BY", ref Str))
			{
				return TSQLToken.stOrderBy;
			}
			else if (CompareText("NULL", Str) == 0)
			{
				return TSQLToken.stValue;
			}
			else if (Info.CurSection == TSQLToken.stFrom)
			{
				return TSQLToken.stTableName;
			}
			else
			{
				return TSQLToken.stFieldName;
			}
		}
	
		internal static void SetTokenStart([In] ref int P, [In] ref TRecSQLInfo Info)
		{
			// TokenStart is -1 until the first character of a token is seen; later calls keep that
			// first position.
			if (Info.TokenStart <= 0)
			{
				Info.TokenStart = P;
			}
		}
	
		/// <summary>
		/// P is a 1-based cursor that is left just after the token, or on the delimiter that ended
		/// it so the next call skips that delimiter. CurSection is only passed through to
		/// GetTokenType.
		/// </summary>
		public static TSQLToken NextSQLToken([In] string SQL, ref int P, out string Token, TSQLToken CurSection)
		{
			TRecSQLInfo Info;
	
			Info.CurSection = CurSection;
			Info.SQL = SQL;
			Info.TokenStart = -1;
			Info.DotStart = false;
	
			int LenSQL = (SQL ?? "").Length;
			while (P <= LenSQL)
			{
				switch (Info.SQL[P - 1])
				{
				case '\'':
				case '\"':
				case '`':
					{
						// A quote that opens or sits inside a token is scanned to the next
						// matching quote character.
						SetTokenStart(ref P, ref Info);
						char LastChar = Info.SQL[P - 1];
						int P1 = P;
						do
						{
							P++;
						} while (!((P > LenSQL) 
							|| (Info.SQL[P - 1] == LastChar)));
						// With no closing quote, P goes back to just after the opening quote and
						// scanning carries on, so the quote becomes an ordinary character of a
						// plain token.
						if (P > LenSQL)
						{
							P = P1;
							P++;
						}
						else
						{
							P++;
							Token = DequotedStr(Info.SQL.Substring(Info.TokenStart - 1, P - Info.TokenStart), LastChar);
							// Quoted text reached after a leading dot is a field name, quoted text
							// directly followed by a dot is an owner or table name, and anything
							// else is a value.
							if (Info.DotStart)
							{
								return TSQLToken.stFieldName;
							}
							else if (P <= LenSQL && Info.SQL[P - 1] == '.')
							{
								return TSQLToken.stTableName;
							}
							else
							{
								return TSQLToken.stValue;
							}
						}
					}
					break;
				case '/':
					SetTokenStart(ref P, ref Info);
					P++;
					// A slash starts a comment only when "*" or "/" follows; otherwise it stays
					// part of the current token.
					if (P <= LenSQL)
					{
						if (Info.SQL[P - 1] == '*' || Info.SQL[P - 1] == '/')
						{
							if (Info.SQL[P - 1] == '*')
							{
								do
								{
									P++;
									if (P > LenSQL)
									{
										break;
									}
								} while (!(Info.SQL[P - 1] == '*' && P < LenSQL && Info.SQL[P + 1 - 1] == '/'));
							}
							else
							{
								// A line comment runs to the next CR or LF, or to the end of the
								// text, and P is left on the line break.
								while (P <= LenSQL)
								{
									P++;
									if (P <= LenSQL)
									{
										if (Info.SQL[P - 1] == 0x0A || Info.SQL[P - 1] == 0x0D)
										{
											break;
										}
									}
								}
							}
							Token = Info.SQL.Substring(Info.TokenStart - 1, P - Info.TokenStart);
							return TSQLToken.stComment;
						}
					}
					break;
				case '\n':
				case '\r':
				case ' ':
				case '(':
				case ',':
					// A pending token ends at the delimiter, with P left on it; if no token has
					// started, the whole run of spaces, line breaks, commas and "(" is skipped. A
					// ")" is not a delimiter here, so it stays part of a word.
					if (Info.TokenStart > 0)
					{
						Token = Info.SQL.Substring(Info.TokenStart - 1, P - Info.TokenStart);
						return GetTokenType(ref P, ref Info, ref Token);
					}
					else
					{
						while (P <= LenSQL
							&& (Info.SQL[P - 1] == '\n'
								|| Info.SQL[P - 1] == '\r'
								|| Info.SQL[P - 1] == ' '
								|| Info.SQL[P - 1] == '('
								|| Info.SQL[P - 1] == ','))
						{
							P++;
						}
					}
					break;
				case '.':
					// Example "Owner.Tab.Fld": the first call returns "Owner" as stTableName with
					// P on the dot; the next call sets DotStart, reads "Tab" and again stops at a
					// dot as stTableName; the last call returns "Fld" as stFieldName.
					if (Info.TokenStart > 0)
					{
						// CATACH 'SomeOwner. SomeTable . SomeField  '
						Token = Info.SQL.Substring(Info.TokenStart - 1, P - Info.TokenStart);
						return TSQLToken.stTableName;
					}
					else
					{
						Info.DotStart = true;
						P++;
					}
					break;
				case '<':
				case '=':
				case '>':
					// A run of comparison characters at the start of a token becomes one
					// predicate, such as "<>" or ">="; inside a word they are simply absorbed, so
					// "a=b" is read as one token.
					if (Info.TokenStart < 1)
					{
						Info.TokenStart = P;
						while (P <= LenSQL
							&& (Info.SQL[P - 1] == '<'
								|| Info.SQL[P - 1] == '='
								|| Info.SQL[P - 1] == '>'))
						{
							P++;
						}
						Token = Info.SQL.Substring(Info.TokenStart - 1, P - Info.TokenStart);
						return TSQLToken.stPredicate;
					}
					else
					{
						P++;
					}
					break;
				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
					// Digits at the start of a token make a number that also takes dots, such as
					// "12.5"; inside a word, as in "col1", they stay part of the word.
					if (Info.TokenStart < 1)
					{
						Info.TokenStart = P;
						while (P <= LenSQL
							&& (Info.SQL[P - 1] == '.'
								|| (Info.SQL[P - 1] >= '0' && Info.SQL[P - 1] <= '9')))
						{
							P++;
						}
						Token = Info.SQL.Substring(Info.TokenStart - 1, P - Info.TokenStart);
						return TSQLToken.stNumber;
					}
					else
					{
						P++;
					}
					break;
				default:
					SetTokenStart(ref P, ref Info);
					P++;
					break;
				}
			}
			TSQLToken result;
			// Text still pending at the end of the string is classified like any other token;
			// otherwise the scan reports stEnd with an empty token.
			if (Info.TokenStart > 0)
			{
				Token = Info.SQL.Substring(Info.TokenStart - 1, P - Info.TokenStart);
				result = GetTokenType(ref P, ref Info, ref Token);
			}
			else
			{
				result = TSQLToken.stEnd;
				Token = String.Empty;
			}
			return result;
		}
	
		/// <summary>
		/// Builds one equality per parameter, joined by " and ". Example: parameters id and code,
		/// no quote character, not native, give " where id = :id and code = :code"; native mode
		/// puts "?" in place of each named placeholder.
		/// </summary>
		internal static string GetSQLParams([In] ref TParamSQL Request)
		{ 
			string result = "";
			for (int I = 0, _ = Request.Params.Count - 1; I <= _; I++)
			{
				string PName;
				if (Request.QuoteChar == "\"")
				{
					// With a double-quote character, quotes inside a parameter name are doubled;
					// any other quote character is placed around the name unchanged.
					PName = '\"' + StringReplace(Request.Params[I].Name, "\"", "\"\"", TReplaceFlags.rfReplaceAll) + '\"';
				}
				else
				{
					PName = Request.QuoteChar + Request.Params[I].Name + Request.QuoteChar;
				}
						
				if (I > 0)
				{
					result = result + " and ";
				}
				if (Request.Native)
				{
					result = result + Format("%s = ?", new object[] { PName });
				}
				else
				{
					result = result + Format("%s = :%s", new object[] { PName, PName });
				}
			}
			if (Pos(" where ", LowerCase(result)) > 0)
			{
					result = " and " + result;
			}
			else
			{
					result = " where " + result;
			}
			return result;
		}
	
		internal static string InsertParamsInWhere([In] ref TParamSQL Request)
		{
			string result;
			TSQLToken Tok;
			int Start = 1;
			TSQLToken OldTok = TSQLToken.stUnknown;
			string Info;
	
			do
			{
				// The section passed stays stUnknown, so the scan only needs to find the FROM
				// keyword and then one more token, the first name after it.
				Tok = NextSQLToken(Request.SQL, ref Start, out Info, OldTok);
			} while (!(Tok == TSQLToken.stFrom 
				|| Tok == TSQLToken.stEnd));
			if (Tok == TSQLToken.stFrom)
			{
				NextSQLToken(Request.SQL, ref Start, out Info, OldTok);
			}
			result = Request.SQL;
			int LenSelect = (result ?? "").Length;
			// The conditions are spliced in at the cursor left after that name, or added at the
			// end if the cursor is past the text. Example: "select * from Orders order by id"
			// becomes "select * from Orders  where id = :id order by id".
			if (Start > LenSelect)
			{
				result = Request.SQL + ' ' + GetSQLParams(ref Request);
			}
			else
			{
				result = (Request.SQL.Substring(0, Start - 1)) 
					+ ' ' + GetSQLParams(ref Request) 
					+ (Request.SQL.Substring(Start - 1, LenSelect - Start + 1));
			}
			return result;
		}
	
		public static string AddParamSQLForDetail(TParams Params, string SQL, bool Native, string QuoteChar = "")
		{
			TParamSQL RParams;
			RParams.QuoteChar = QuoteChar;
			RParams.Native = Native;
			RParams.SQL = SQL;
			RParams.Params = Params;
	
			// With no parameters the SQL is returned unchanged.
			if (RParams.Params.Count > 0)
				return InsertParamsInWhere(ref RParams);
			else
				return RParams.SQL;
		}
	
		public static string GetTableNameFromQuery([In] string SQL)
		{
			// Text with no "select" in it, in any case, is taken to be a table name already and
			// returned as it is.
			if (Pos("select", LowerCase(SQL)) < 1)
			{
				return SQL;
			}
			else
			{
				return GetTableNameFromSQL(SQL);
			}
		}
	
		public static string GetTableNameFromSQL([In] string SQL)
		{
			TSQLToken Tok, LastTok;
			int Start;
			string res = "";
				
			Start = 1;
			LastTok = TSQLToken.stUnknown;
			string Info;
			do
			{
				Tok = NextSQLToken(SQL, ref Start, out Info, LastTok);
				// Any token in the range stSelect..stForUpdate counts as a section keyword and
				// becomes the section passed to the next call, which makes plain words after FROM
				// come back as table names.
				if (Tok >= TSQLToken.stSelect && Tok <= TSQLToken.stForUpdate)
				{
					LastTok = Tok;
				}
			} while (!(Tok == TSQLToken.stFrom 
				|| Tok == TSQLToken.stEnd));
			if (Tok == TSQLToken.stFrom)
			{
				do
				{
					Tok = NextSQLToken(SQL, ref Start, out Info, LastTok);
					if (Tok >= TSQLToken.stSelect && Tok <= TSQLToken.stForUpdate)
					{
						LastTok = Tok;
					}
					else if (Tok == TSQLToken.stTableName 
							|| Tok == TSQLToken.stValue)
					{
						// A trailing semicolon is cut off the first part only.
						if (RightStr(Info, 1) == ";")
						{
							Info = LeftStr(Info, Info.Length - 1);
						}
						res = Info;
						// Dotted parts that follow are joined back together, so "from dbo.Orders
						// where" gives "dbo.Orders".
						while (Start <= SQL.Length && SQL[Start - 1] == '.'
							&& Tok != TSQLToken.stEnd)
						{
							Tok = NextSQLToken(SQL, ref Start, out Info, LastTok);
							res = res + '.' + Info;
						}				
						break;
					}
				} while (!((LastTok != TSQLToken.stFrom) || (Tok == TSQLToken.stTableName) || (Tok == TSQLToken.stEnd)));
			}
			return res;
		}
	
		public static bool IsMultiTableQuery([In] string SQL)
		{
			TSQLToken Tok, LastTok;
			bool res;
			int I;
			string Info = "";
	
			I = 1;
			LastTok = TSQLToken.stUnknown;
			// The answer starts as true and is set to false only after the first table name after
			// FROM was found and none of the tests below signals a second table; with no FROM it
			// stays true.
			res = true;
			do
			{
				Tok = NextSQLToken(SQL, ref I, out Info, LastTok);
				if (Tok >= TSQLToken.stSelect && Tok <= TSQLToken.stForUpdate)
				{
					LastTok = Tok;
				}
			} while (!(Tok == TSQLToken.stFrom 
				|| Tok == TSQLToken.stEnd));
			if (Tok == TSQLToken.stFrom)
			{
				do
				{
					Tok = NextSQLToken(SQL, ref I, out Info, LastTok);
					if (Tok >= TSQLToken.stSelect && Tok <= TSQLToken.stForUpdate)
					{
						LastTok = Tok;
					}
					else if (Tok == TSQLToken.stTableName 
							|| Tok == TSQLToken.stValue)
					{
						// Skips the remaining dotted parts of the table name before looking at
						// what follows it.
						while (!(I > SQL.Length 
							|| SQL[I - 1] != '.'
							|| Tok == TSQLToken.stEnd))
						{
							Tok = NextSQLToken(SQL, ref I, out Info, LastTok);
						}
						if (I <= SQL.Length)
						{
							// A comma directly after the name, or one character after it, means a
							// table list.
							if (SQL[I - 1] == ',')
							{
								break;
							}
							else if (I < SQL.Length && SQL[I + 1 - 1] == ',')
							{
								break;
							}
							else
							{
								Tok = NextSQLToken(SQL, ref I, out Info, LastTok);
								TSQLToken Tok1 = Tok;
								if (Tok >= TSQLToken.stSelect && Tok <= TSQLToken.stForUpdate)
								{
									LastTok = Tok;
								}
								// "inner join " or "outer join " anywhere from the cursor onward
								// also counts as a second table.
								if (I < SQL.Length 
									&& (PosEx("inner join ", SQL, I) >= 1 
										|| PosEx("outer join ", SQL, I) >= 1))
								{
									break;
								}
								else
								{
									Tok = NextSQLToken(SQL, ref I, out Info, LastTok);
									// In the FROM section every plain word is read as a table
									// name, so a table-name token within the next two tokens, an
									// alias included, also makes the answer true.
									if (Tok == TSQLToken.stTableName 
											|| Tok1 == TSQLToken.stTableName)
									{
										break;
									}
								}
							}
						}
						res = false;
						break;
					}
				} while (!((LastTok != TSQLToken.stFrom) || (Tok == TSQLToken.stTableName) || (Tok == TSQLToken.stEnd)));
			}
			return res;
		}
	
		internal static string AddFieldName([In] string Fields, [In] string NewField)
		{
			// Builds a semicolon-separated field list; an empty or null list yields NewField
			// alone.
			string result = Fields;
			if (!string.IsNullOrEmpty(Fields))
			{
				result = Fields + ';' + NewField;
			}
			else
			{
				result = NewField;
			}
			return result;
		}
	
		public static TIndexDef GetIndexForOrderBy([In] string SQL, TDataSet DataSet)
		{
			TIndexDef Result = null;
	
			int SQLLen;
			TSQLToken Tok, LastTok;
			int I;
			string Info;
			string LastField = "";
	
			I = 1;
			LastTok = TSQLToken.stUnknown;
			do
			{
				Tok = NextSQLToken(SQL, ref I, out Info, LastTok);
				if (Tok >= TSQLToken.stSelect && Tok <= TSQLToken.stForUpdate)
				{
					LastTok = Tok;
				}
			} while (!(Tok == TSQLToken.stOrderBy 
				|| Tok == TSQLToken.stEnd));
			// The index definition is built only if an ORDER BY section exists; tokens are read
			// until another section keyword or the end.
			if (Tok == TSQLToken.stOrderBy)
			{
				Result = new TIndexDef(null);
				try
				{
					string FieldName = "";
					do
					{
						Tok = NextSQLToken(SQL, ref I, out Info, LastTok);
						if (Tok >= TSQLToken.stSelect && Tok <= TSQLToken.stForUpdate)
						{
							LastTok = Tok;
						}
						else
						{
							switch (Tok)
							{
							case TSQLToken.stFieldName:
								FieldName = Info;
								// Only names that the dataset can find are added; a qualified
								// "t.Name" adds "Name", because "t" comes back as a table name and
								// the part after the dot as a field name.
								if (DataSet.FindField(FieldName) != null)
								{
									Result.Fields = AddFieldName(Result.Fields, FieldName);
									LastField = FieldName;
								}
								break;
							case TSQLToken.stDescending:
								// DESC marks the field last added by name as descending.
								Result.DescFields = AddFieldName(Result.DescFields, LastField);
								break;
							case TSQLToken.stNumber:
								// A number is a 1-based column position. Fields are tried first,
								// then FieldDefs; a position beyond both is skipped.
								SQLLen = StrToInt(Info);
								if (DataSet.FieldCount >= SQLLen)
								{
									FieldName = DataSet.Fields[SQLLen - 1].FieldName;
								}
								else 
								{
									if (DataSet.FieldDefs.Count >= SQLLen)
									{
										FieldName = DataSet.FieldDefs[SQLLen - 1].Name;
									}
									else 
									{
										break;
									}
								}
								Result.Fields = AddFieldName(Result.Fields, FieldName);
								break;
							}
						}
					} while (!(LastTok != TSQLToken.stOrderBy 
							|| Tok == TSQLToken.stEnd));
				}
				finally
				{
					// This runs on normal exit and on an exception alike: an index with no fields
					// is freed and null is returned.
					if (string.IsNullOrEmpty(Result.Fields))
					{
						Result.Free();
						Result = null;
					}
				}
			}
			return Result;
		}
	
		internal static string GetNextPartOfOrigin([In] ref TOriginInfo Info)
		{
			// There are 5 parts
			// 1. Catalog name
			// 2. Schema name
			// 3. Table name
			// 4. Column name
			// 5. Column display name, This last name is not useful for us.
			const string Dot = ".";
	
			string result = "";
			// Info.Current is the 1-based position where the next part starts; spaces and dots
			// before it are skipped, and a NUL character ends the parse with an empty part.
			int J = Info.Current;
			int I = 1;
			while (J <= Info.Len 
				&& (Info.Origin[J - 1] == '\0' || Info.Origin[J - 1] == ' ' || Info.Origin[J - 1] == '.'))
			{
				if (Info.Origin[J - 1] == '\0')
				{
					return result;
				}
				// Skip spaces ...
				J++;
			}
			if (J <= Info.Len)
			{
				char Sep = Dot[0];
				// A part that begins with a double quote runs to the closing quote and may hold
				// dots; an unquoted part runs to the next dot.
				if (Info.Origin[J - 1] == '\"')
				{
					Sep = '\"';
					J++;
				}
				// Each output character uses at least one input character, so a buffer of the full
				// length is big enough.
				char[] Buffer = new char[Info.Len];
				while (J <= Info.Len && Info.Origin[J - 1] != Sep 
					&& Info.Origin[J - 1] != '\0')
				{
					// A backslash makes the next character literal, so "a\.b" yields "a.b"; a
					// backslash at the very end is kept as it is.
					if (Info.Origin[J - 1] == '\\')
					{
						// Delimited character
						J++;
						if (J > Info.Len 
							|| Info.Origin[J - 1] == '\0')
						{
							J--;
						}
					}
					Buffer[I - 1] = Info.Origin[J - 1];
					J++;
					I++;
				}
				result = new string(Buffer, 0, I - 1);
				// The closing quote is stepped over so the next call starts after it.
				if (Sep == '\"' && J <= Info.Len 
					&& Info.Origin[J - 1] != '\0')
				{
					J++;
				}
				Info.Current = J;
			}
			return result;
		}
	
		public static bool GetFieldInfo([In] string Origin, ref TFieldInfo FieldInfo)
		{
			bool result = false;
			if (!string.IsNullOrEmpty(Origin))
			{
				TOriginInfo Info;
				Info.Origin = Origin;
				Info.Current = 1;
				Info.Len = (Origin ?? "").Length;
				int I = -1;
				int HighPos = 4;
				string[] Arr = new string[HighPos + 1];
				// Parts are read until an empty one or until the fifth slot is filled.
				do
				{
					I++;
					Arr[I] = GetNextPartOfOrigin(ref Info);
				} while (!(Arr[I] == "" 
					|| I == HighPos));
				// Only origins of one to three parts are mapped, counting back from the last part:
				// column, then table, then database. Example: "db.tab.col" gives col, tab and db.
				// With four or more parts the result stays false and FieldInfo is left untouched.
				if (I != HighPos)
				{
					I--;
					if (I >= 0)
					{
						FieldInfo.OriginalFieldName = Arr[I];
						I--;
					}
					else
					{
						FieldInfo.OriginalFieldName = "";
					}
					if (I >= 0)
					{
						FieldInfo.TableName = Arr[I];
						I--;
					}
					else
					{
						FieldInfo.TableName = "";
					}
					if (I >= 0)
					{
						FieldInfo.DatabaseName = Arr[I];
					}
					else
					{
						FieldInfo.DatabaseName = "";
					}
					// Success requires both a column name and a table name, so a single part such
					// as "col" returns false.
					result = ((FieldInfo.OriginalFieldName != "" 
							&& FieldInfo.TableName != "") ? true : false);
				}
			}
			return result;
		}
	
	
		// Check if the Datatype is a numeric type
		internal static bool IsNumeric(TFieldType DataType)
		{
			return DataType == TFieldType.ftSmallint 
				|| DataType == TFieldType.ftInteger 
				|| DataType == TFieldType.ftWord 
				|| DataType == TFieldType.ftFloat 
				|| DataType == TFieldType.ftCurrency 
				|| DataType == TFieldType.ftBCD 
				|| DataType == TFieldType.ftAutoInc 
				|| DataType == TFieldType.ftLargeint 
				|| DataType == TFieldType.ftFMTBcd;
		}
	
		// Check if the Datatype is a temporal (date, time or datetime) type
		internal static bool IsTemporal(TFieldType DataType)
		{
			// The range test relies on ftDate, ftTime and ftDateTime being declared next to each
			// other in TFieldType.
			return ((DataType >= TFieldType.ftDate && DataType <= TFieldType.ftDateTime) || (DataType == TFieldType.ftTimeStamp));
		}
	
		internal static bool EndOfLiteral(string S, ref int P)
		{
			// P enters on a quote and is moved past it. If another quote follows directly, the
			// pair is a doubled quote, so the literal does not end there, and P is left on the
			// second quote.
			P = P + 1;
			int LenS = (S ?? "").Length;
			
			bool result = true;
			if (P <= LenS && S[P - 1] == '\'')
			{
				result = false;
			}
			if (result && P <= LenS)
			{
				// The scan runs only if another quote exists further on; that quote also stops the
				// loop over spaces and ")" before it can run past the end.
				if (PosEx("\'", S, P) >= 1)
				{
					string Info;
					int I = P;
					while (S[I - 1] == ' ' || S[I - 1] == ')')
					{
						I++;
					}
	
					TSQLToken Tok = NextSQLToken(S, ref I, out Info, TSQLToken.stValue);
					// If the text after the quote reads as a field name, the quote is taken to be
					// inside the literal and P is moved back onto it. Example: in "'O'Brien'", the
					// text after the second quote, "Brien'", is a field name, so that quote does
					// not end the literal.
					if (Tok == TSQLToken.stUnknown || Tok == TSQLToken.stFieldName)
					{
						result = false;
						P--;
					}
				}
			}		
			return result;
		}
	
		public static void CopyBuffer(IntPtr Source, IntPtr Dest, uint Len)
		{
			// Copies Len bytes forward, one at a time. For Len 0, Len - 1 wraps to uint.MaxValue,
			// which in the default unchecked context becomes -1 when cast to int, so no byte is
			// copied.
			for (int I = 0, _ = (int) (Len - 1); I <= _; I++)
			{
				Marshal.WriteByte(Dest, I, Marshal.ReadByte(Source, I));
			}
		}
	
		public static void InitializeBuffer(IntPtr Buffer, int Size, byte Value)
		{
			// Writes Value into each of the first Size bytes; a Size of zero or less writes
			// nothing.
			for (int I = 0, _ = Size - 1; I <= _; I++)
			{
				Marshal.WriteByte(Buffer, I, Value);
			}
		}
	}
}
