/*
 * Checks the bytes TExprParser writes for filter expressions over a two-field dataset. The
 * encoding has a header of 16-bit words, a node area starting at byte 10, and a literal area whose
 * start is stored in the header word at byte 8. Each node holds its class and operator as Int32
 * values, followed by 16-bit operand words. The helpers read this back: W reads a word, Node reads
 * a node's class and operator, Arg reads its k-th operand, Lit turns a literal offset into an
 * absolute position, and Text reads the zero-terminated UTF-8 string found there.
 */
using System;
using Borland.Vcl.Classes;
using Borland.Vcl.Db;
using Borland.Vcl.DBCommon;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>TExprParser encodes a filter expression into filter bytes.</summary>
  public class FilterExprTests
  {
    // Field map: the code of a type is its ordinal + 100, so encoded type codes are easy to read.
    static readonly byte[] Map = new byte[38];
    /// <summary>
    /// For example, the code for ftString is 100 + (int)ftString.
    /// </summary>
    static FilterExprTests() { for (int i = 0; i < Map.Length; i++) Map[i] = (byte)(100 + i); }

    static TDataSet Data()
    {
      TDataSet ds = new TDataSet();
      // The order of the fields matters here: Name is encoded as field number 1, and Age is bit 1
      // of the dependency bits.
      new TField { FieldName = "Name", DataType = TFieldType.ftString, Size = 20 }.DataSet = ds;
      new TField { FieldName = "Age", DataType = TFieldType.ftInteger, Size = 4 }.DataSet = ds;
      return ds;
    }

    static byte[] Parse(string text, TParserOptions po = 0, TFilterOptions fo = 0, TBits dep = null, string field = "")
    {
      TExprParser p = new TExprParser(Data(), text, fo, po, field, dep, Map);
      // The DataSize the parser reports must equal the length of the buffer it built.
      Assert.Equal(p.DataSize, p.FilterData.Length);
      return p.FilterData;
    }

    static int W(byte[] b, int at) => BitConverter.ToUInt16(b, at);
    // A node at offset n of the node area: its class, operator and k-th operand word.
    static (NODEClass, TCANOperator) Node(byte[] b, int n) =>
      ((NODEClass)BitConverter.ToInt32(b, 10 + n), (TCANOperator)BitConverter.ToInt32(b, 14 + n));
    static int Arg(byte[] b, int n, int k) => W(b, 18 + n + 2 * k);
    static int Lit(byte[] b, int off) => W(b, 8) + off;
    static string Text(byte[] b, int off) { int s = Lit(b, off), e = Array.IndexOf(b, (byte)0, s); return System.Text.Encoding.UTF8.GetString(b, s, e - s); }

    static string Error(string text, TParserOptions po = 0) =>
      Assert.Throws<EDatabaseError>(() => Parse(text, po)).Message;

    [Fact]
    public void ComparisonOfFieldAndStringIsEncoded()
    {
      byte[] b = Parse("Name = 'Bob'");
      // Word 2 is the total length, word 4 is the node count (three here: compare, field and
      // constant), and word 6 is 10, where the node area starts.
      Assert.Equal((2, b.Length, 3, 10), (W(b, 0), W(b, 2), W(b, 4), W(b, 6)));
      Assert.Equal((NODEClass.nodeCOMPARE, TCANOperator.coEQ), Node(b, 0));
      // The compare node's first two operands are its case-insensitive flag and partial-compare
      // flag.
      Assert.Equal((0, 0), (Arg(b, 0, 0), Arg(b, 0, 1)));         // case-sensitive, whole value
      int f = Arg(b, 0, 2), c = Arg(b, 0, 3);
      Assert.Equal((NODEClass.nodeFIELD, TCANOperator.coFIELD2), Node(b, f));
      Assert.Equal((1, "Name"), (Arg(b, f, 0), Text(b, Arg(b, f, 1))));
      Assert.Equal((NODEClass.nodeCONST, TCANOperator.coCONST2), Node(b, c));
      // The constant's operands are its type code, its size and its literal offset. The size 4 is
      // the three letters of "Bob" plus the terminating zero.
      Assert.Equal((100 + (int)TFieldType.ftString, 4, "Bob"), (Arg(b, c, 0), Arg(b, c, 1), Text(b, Arg(b, c, 2))));
    }

    [Fact]
    public void LogicalOperatorsNullTestsAndInLists()
    {
      byte[] b = Parse("Age >= 18 and not Name is null or Age in (1, 2)");
      Assert.Equal((NODEClass.nodeBINARY, TCANOperator.coOR), Node(b, 0));
      int and = Arg(b, 0, 0), inn = Arg(b, 0, 1);
      Assert.Equal((NODEClass.nodeBINARY, TCANOperator.coAND), Node(b, and));
      int ge = Arg(b, and, 0), not = Arg(b, and, 1);
      Assert.Equal((NODEClass.nodeBINARY, TCANOperator.coGE), Node(b, ge));
      int c = Arg(b, ge, 1);                                      // the literal takes the field's type
      // The literal 18 is stored as a 4-byte Int32 because Age is ftInteger.
      Assert.Equal((100 + (int)TFieldType.ftInteger, 4, 18), (Arg(b, c, 0), Arg(b, c, 1), BitConverter.ToInt32(b, Lit(b, Arg(b, c, 2)))));
      Assert.Equal((NODEClass.nodeUNARY, TCANOperator.coNOT), Node(b, not));
      Assert.Equal((NODEClass.nodeUNARY, TCANOperator.coISBLANK), Node(b, Arg(b, not, 0)));
      Assert.Equal((NODEClass.nodeBINARY, TCANOperator.coIN), Node(b, inn));
      int list = Arg(b, inn, 1);
      Assert.Equal((NODEClass.nodeLIST, TCANOperator.coLIST2, 2), (Node(b, list).Item1, Node(b, list).Item2, Arg(b, list, 0)));
      // Thirteen nodes: OR, AND, GE, Age, 18, NOT, ISBLANK, Name, IN, Age, LIST and the two list
      // constants.
      Assert.Equal(13, W(b, 4));
    }

    [Fact]
    public void FilterOptionsSetCaseAndPartialCompare()
    {
      byte[] b = Parse("Name = 'B*'", fo: TFilterOptions.foCaseInsensitive);
      // With foCaseInsensitive, both flags are 1 and the trailing '*' is removed from the literal.
      // With foNoPartialCompare, "B*" is kept as it is and both flags are 0.
      Assert.Equal((1, 1, "B"), (Arg(b, 0, 0), Arg(b, 0, 1), Text(b, Arg(b, Arg(b, 0, 3), 2))));
      b = Parse("Name = 'B*'", fo: TFilterOptions.foNoPartialCompare);
      Assert.Equal((0, 0, "B*"), (Arg(b, 0, 0), Arg(b, 0, 1), Text(b, Arg(b, Arg(b, 0, 3), 2))));
      Assert.Equal((NODEClass.nodeCOMPARE, TCANOperator.coLIKE), Node(Parse("Name like 'B%'"), 0));
    }

    [Fact]
    public void ExtendedSyntaxArithmeticAndFunctions()
    {
      // Without poExtSyntax, any arithmetic is refused.
      Assert.Contains("SExprNoArith", Error("Age + 1 > 20"));
      byte[] b = Parse("Age + 1 > 20 and upper(Name) = 'BOB'", TParserOptions.poExtSyntax);
      int gt = Arg(b, 0, 0), eq = Arg(b, 0, 1);
      Assert.Equal((NODEClass.nodeBINARY, TCANOperator.coADD), Node(b, Arg(b, gt, 0)));
      int fn = Arg(b, eq, 2);
      // The function node's operands are its argument count, its name's literal offset and its
      // first argument node. The compare's operand 2 is its left side.
      Assert.Equal((NODEClass.nodeFUNC, 1, "upper"), (Node(b, fn).Item1, Arg(b, fn, 0), Text(b, Arg(b, fn, 1))));
      Assert.Equal((NODEClass.nodeFIELD, TCANOperator.coFIELD2), Node(b, Arg(b, fn, 2)));
    }

    [Fact]
    public void AssignmentToNamedFieldAndDependentFields()
    {
      TBits dep = new TBits();
      // Because of poFieldNameGiven, the expression is wrapped in an ASSIGN node whose operand 0
      // is the value and operand 1 the target field. poFieldDepend sets only Age's bit in dep.
      byte[] b = Parse("Age * 2", TParserOptions.poExtSyntax | TParserOptions.poFieldNameGiven | TParserOptions.poFieldDepend, dep: dep, field: "Age");
      Assert.Equal((NODEClass.nodeBINARY, TCANOperator.coASSIGN), Node(b, 0));
      Assert.Equal((NODEClass.nodeBINARY, TCANOperator.coMUL), Node(b, Arg(b, 0, 0)));
      Assert.Equal("Age", Text(b, Arg(b, Arg(b, 0, 1), 1)));
      Assert.Equal((false, true), (dep[0], dep[1]));
      // Joining two strings gives a string, which cannot be assigned to the integer field Age.
      Assert.Contains("SExprTypeMis", Assert.Throws<EDatabaseError>(() =>
        Parse("'x' + 'y'", TParserOptions.poExtSyntax | TParserOptions.poFieldNameGiven, field: "Age")).Message);
    }

    [Theory]
    [InlineData("Age >", "SExprExpected")]
    [InlineData("Age", "SExprIncorrect")]
    [InlineData("Nope = 1", "SFieldNotFound")]
    [InlineData("Name = 'x", "SExprStringTerminated")]
    [InlineData("Age = 1)", "SExprTermination")]
    [InlineData("Age in ()", "SExprEmptyInList")]
    [InlineData("Age = 1 ; Age = 2", "SExprInvalidChar")]
    public void BadExpressionsRaiseDatabaseErrors(string text, string key)
    {
      // Each message names the resource key of its error, which the test matches.
      Assert.Contains(key, Error(text));
    }

    [Fact]
    public void AggregatesOnlyWhereRequired()
    {
      // An aggregate is refused in a plain filter and may not be mixed with a bare field, while
      // poAggregate demands one.
      Assert.Contains("SExprNoAggFilter", Error("sum(Age) > 1", TParserOptions.poExtSyntax));
      Assert.Contains("SExprBadScope", Error("Age + sum(Age) > 1", TParserOptions.poExtSyntax));
      Assert.Contains("SExprNotAgg", Error("Age > 1", TParserOptions.poExtSyntax | TParserOptions.poAggregate));
      byte[] b = Parse("sum(Age)", TParserOptions.poExtSyntax | TParserOptions.poAggregate);
      Assert.Equal((NODEClass.nodeFUNC, "sum"), (Node(b, 0).Item1, Text(b, Arg(b, 0, 1))));
    }

    [Fact]
    public void OneTableWithAWhereClauseIsNoMultiTableQuery()
    {
      // A WHERE clause after a single table does not count as a second table, but a
      // comma-separated table list does.
      Assert.False(Borland.Vcl.DBCommon.Unit.IsMultiTableQuery("select * from T where x = 1"));
      Assert.True(Borland.Vcl.DBCommon.Unit.IsMultiTableQuery("select * from T, U"));
    }
  }
}
