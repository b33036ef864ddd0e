/*
 * Builds a small lexer in code and checks what a client analyzer makes of text held in a memo
 * string list. It covers tokens with their types, styles and positions, and collapsible
 * begin...end ranges with their line states. It also covers nested ranges, sub-lexer ranges, block
 * rules gated by a grammar, and rules added after the lexer is in use. A lexer is saved to a file
 * and loaded back, and both copies must give the same tokens. Describe flattens a client's tags
 * into one string of text:type:style@start+length entries that the tests compare against.
 */
using System;
using System.IO;
using evriLin;
using ixteLio;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>Lexers built in code, analyzed through the client analyzer.</summary>
  [Collection("Application")]
  public class AnalyzerTests
  {
    /// <summary>
    /// Token type numbers used by the rules below; ttId is also a bit index in the keyword
    /// condition's TokenTypes mask.
    /// </summary>
    internal const int ttComment = 1, ttId = 2, ttSymbol = 3, ttString = 4, ttNumber = 5;

    /// <summary>A small lexer: comment, string, number, identifier and symbol tokens, keywords by
    /// tag detection, and a begin...end block.</summary>
    internal static TSyntAnalyzer MakeLexer()
    {
      TSyntAnalyzer A = new TSyntAnalyzer(null);
      // Rules refer to these styles by DisplayName through StyleName; identifier and symbol rules
      // name none, so their tokens show an empty style in Describe.
      foreach (string n in new[] { "Keyword", "Comment", "String", "Number" }) A.Formats.Add().DisplayName = n;
      AddToken(A, @"//.*", ttComment, "Comment");
      AddToken(A, @"'[^']*'", ttString, "String");
      AddToken(A, @"\d+", ttNumber, "Number");
      // Only a lowercase letter or underscore starts an identifier, so "12" in the test text is
      // matched as a number.
      AddToken(A, @"[a-z_]\w*", ttId, null);
      AddToken(A, @"[;:=()+]", ttSymbol, null);
      TTagBlockCondition b = A.BlockRules.Add();
      b.DisplayName = "Begin";
      b.BlockType = TTagBlockType.btRangeStart;
      b.ConditionList.Add().TagList.Text = "begin";
      // BlockEnd names the start rule by its DisplayName, which pairs each "end" with an open
      // "begin".
      TTagBlockCondition e = A.BlockRules.Add();
      e.DisplayName = "End";
      e.BlockType = TTagBlockType.btRangeEnd;
      e.BlockEnd = "Begin";
      e.ConditionList.Add().TagList.Text = "end";
      TTagBlockCondition k = A.BlockRules.Add();
      k.BlockType = TTagBlockType.btTagDetect;
      k.StyleName = "Keyword";
      TSingleTagCondition c = k.ConditionList.Add();
      c.TagList.Text = "begin\r\nend\r\nif\r\nthen";
      // A mask with only bit ttId set (1 << 2 = 4), so keyword tags are matched only on identifier
      // tokens.
      c.TokenTypes = 1u << ttId;
      return A;
    }

    static void AddToken(TSyntAnalyzer A, string expr, int type, string style)
    {
      TTokenRule r = A.TokenRules.Add();
      r.Expression = expr;
      r.TokenType = type;
      if (style != null) r.StyleName = style;
    }

    static string Describe(TClientSyntAnalyzer cl)
    {
      string s = "";
      for (int i = 0; i < cl.TagCount; i++)
      {
        TSyntToken t = cl.get_Tags(i);
        // Style is null for unstyled tokens, which leaves the style part empty, as in "x:2:@9+1".
        s += $"{cl.get_TagStr(i)}:{t.TokenType}:{t.Style?.DisplayName}@{t.StartPos}+{t.Length} ";
      }
      return s.TrimEnd();
    }

    [Fact]
    public void TokensStylesAndRangesFollowTheText()
    {
      TSyntAnalyzer A = MakeLexer();
      TSyntMemoStrings L = new TSyntMemoStrings();
      L.Text = "begin\r\n  x := 'a b'; // note\r\n  if 12 then y\r\nend";
      TClientSyntAnalyzer cl = A.AddClient(null, () => L);
      // Passes each change of L on to the client; the edits further down are checked without
      // calling Analyze again.
      L.OnChange += (s, pos, count, lines) => ((IecTextClient)cl).TextChanged(s, pos, count, lines);
      cl.Analyze();

      // Positions count the CR LF of each line break: "x" is at 9, which is 5 for "begin" plus 2
      // for CR LF plus 2 blanks. Blanks make no tokens.
      Assert.Equal("begin:2:Keyword@0+5 x:2:@9+1 ::3:@11+1 =:3:@12+1 'a b':4:String@14+5 ;:3:@19+1 " +
                   "// note:1:Comment@21+7 if:2:Keyword@32+2 12:5:Number@35+2 then:2:Keyword@38+4 y:2:@43+1 end:2:Keyword@46+3",
                   Describe(cl));
      Assert.Equal(1, cl.RangeCount);
      // StartIdx and EndIdx are tag indexes: tag 0 is "begin" and tag 11 is the last "end".
      Assert.Equal((0, 11), (cl[0].StartIdx, cl[0].EndIdx));
      Assert.Equal(new int[] { ixteLio.Unit.csCollapsible, ixteLio.Unit.csInCollapse, ixteLio.Unit.csInCollapse, ixteLio.Unit.csCollapseEnd },
                   new[] { cl.GetLineState(0), cl.GetLineState(1), cl.GetLineState(2), cl.GetLineState(3) });

      // An edit in the middle: the tokens after it move, and a removed "end" leaves the range open.
      L.InsertTxt("zz ", 9);
      // Inserting at 9 makes "zz" tag 1 and shifts later tags by 3, so the last "end" moves from
      // 46 to 49.
      Assert.Equal("zz", cl.get_TagStr(1));
      Assert.Equal(49, cl.get_Tags(cl.TagCount - 1).StartPos);
      // Deleting the three characters at 49 removes that "end", so the range loses its end index.
      L.DeleteTxt(49, 3);
      Assert.Equal(-1, cl[0].EndIdx);
      Assert.False(cl[0].IsClosed);
    }

    [Fact]
    public void NestedRangesCloseInnermostFirst()
    {
      TSyntAnalyzer A = MakeLexer();
      TSyntMemoStrings L = new TSyntMemoStrings();
      L.Text = "begin\r\n begin x end\r\nend\r\nend";
      TClientSyntAnalyzer cl = A.AddClient(null, () => L);
      cl.Analyze();
      Assert.Equal(2, cl.RangeCount);
      // Tags are begin(0) begin(1) x(2) end(3) end(4) end(5); the inner begin closes at 3, the
      // outer at 4, and the last end matches nothing.
      Assert.Equal((0, 4), (cl[0].StartIdx, cl[0].EndIdx));
      Assert.Equal((1, 3), (cl[1].StartIdx, cl[1].EndIdx));
      Assert.Same(cl[0], cl[1].Parent);
      Assert.Equal(1, cl[1].Level);
      // "begin", CR LF and one blank take 8 characters, the inner "begin" spans 8..12 and "x" sits
      // at 14, so 15 lies inside the inner range.
      Assert.Equal(cl[1], cl.RangeAtPos(15));
    }

    [Fact]
    public void LexerSavedToAFileLoadsIntoANewAnalyzer()
    {
      string file = Path.GetTempFileName();
      Borland.Vcl.Forms.TForm LexForm = null;
      try
      {
        // a sub-lexer rule points at a lexer on a form
        LexForm = new Borland.Vcl.Forms.TForm(null) { Name = "LexForm" };
        TSyntAnalyzer A = MakeLexer(), Hex = new TSyntAnalyzer(LexForm);
        // The saved reference is written as form name, dot, component name, as the asserts below
        // check.
        Borland.Vcl.Classes.TComponentHelper.SetName(Hex, "HexLexer");
        A.SubAnalyzers.Add().SyntAnalyzer = Hex;
        A.SaveToFile(file);
        Assert.StartsWith("object ", File.ReadAllText(file));
        Assert.Contains("SyntAnalyzer = LexForm.HexLexer", File.ReadAllText(file));

        // B is owned by LexForm and loaded from the file; its sub-lexer reference comes back as
        // the same Hex object.
        TSyntAnalyzer B = new TSyntAnalyzer(LexForm);
        B.LoadFromFile(file);
        Assert.Equal(file, B.FileName);
        Assert.Equal(A.TokenRules.Count, B.TokenRules.Count);
        Assert.Equal(A.BlockRules.Count, B.BlockRules.Count);
        Assert.Same(Hex, B.SubAnalyzers[0].SyntAnalyzer);

        TSyntMemoStrings L = new TSyntMemoStrings();
        L.Text = "begin 'q' 7 // c\r\nend";
        TClientSyntAnalyzer c1 = A.AddClient(null, () => L), c2 = B.AddClient(null, () => L);
        c1.Analyze();
        c2.Analyze();
        Assert.Equal(Describe(c1), Describe(c2));
        Assert.Equal(c1.RangeCount, c2.RangeCount);
      }
      finally { File.Delete(file); LexForm?.Free(); }
    }

    [Fact]
    public void SubLexerTakesItsRangeOfText()
    {
      TSyntAnalyzer Outer = MakeLexer();
      TSyntAnalyzer Inner = new TSyntAnalyzer(null);
      Inner.Formats.Add().DisplayName = "Tag";
      TTokenRule r = Inner.TokenRules.Add();
      r.Expression = @"<\w+>";
      r.TokenType = 7;
      r.StyleName = "Tag";
      TSubAnalyzerRule sub = Outer.SubAnalyzers.Add();
      sub.StartExpression = @"\{";
      sub.EndExpression = @"\}";
      sub.SyntAnalyzer = Inner;

      TSyntMemoStrings L = new TSyntMemoStrings();
      L.Text = "x {<a> b} y";
      TClientSyntAnalyzer cl = Outer.AddClient(null, () => L);
      cl.Analyze();
      Assert.Equal(1, cl.SubLexerRangeCount);
      TSubLexerRange sr = cl.get_SubLexerRanges(0);
      Assert.Same(sub, sr.Rule);
      // In "x {<a> b} y" the "{" is at 2 and the "}" at 8, so the range starts just after the
      // brace and ends at the closing one.
      Assert.Equal((3, 8), (sr.StartPos, sr.EndPos));
      Assert.Contains("<a>:7:Tag@3+3", Describe(cl));
      // After the sub-lexer range the outer lexer takes over again: "y" at 10 is an identifier.
      Assert.Contains("y:2:@10+1", Describe(cl));
    }

    [Fact]
    public void BadTokenExpressionIsReportedInvalid()
    {
      TSyntAnalyzer A = MakeLexer();
      TTokenRule bad = A.TokenRules.Add();
      // The unbalanced parenthesis makes the expression fail to parse.
      bad.Expression = "(abc";
      Assert.True(bad.IsInvalid);
      Assert.False(A.TokenRules[0].IsInvalid);
      TSyntMemoStrings L = new TSyntMemoStrings();
      L.Text = "abc x";
      TClientSyntAnalyzer cl = A.AddClient(null, () => L);
      cl.Analyze();
      // The invalid rule takes no part: "abc" and "x" are still the only two tags.
      Assert.Equal(2, cl.TagCount);
    }

    [Fact]
    public void GrammarRuleDecidesWhetherABlockRuleFires()
    {
      TSyntAnalyzer A = MakeLexer();
      // Two rules: Assign needs an identifier, ':', '=', a Value and ';', and a Value is a number
      // or an identifier.
      A.Gramma.Gramma = "Assign = <Id> ':' '=' Value ';' ;\r\nValue = <Number> | <Id> ;";
      Assert.Equal(2, A.Gramma.GrammaCount);
      TTagBlockCondition rule = A.BlockRules.Add();
      rule.BlockType = TTagBlockType.btTagDetect;
      rule.StyleName = "String";
      rule.ConditionList.Add().TagList.Text = ";";
      rule.GrammaRuleName = "Assign";

      TSyntMemoStrings L = new TSyntMemoStrings();
      L.Text = "x := 5; y := ; z := w;";
      TClientSyntAnalyzer cl = A.AddClient(null, () => L);
      cl.Analyze();
      string d = Describe(cl);
      // Only a ';' that closes a full assignment gets the String style: at 6 after "x := 5" and at
      // 21 after "z := w", but not at 13, where "y := " has no value.
      Assert.Contains(";:3:String@6+1", d);
      Assert.Contains(";:3:@13+1", d);
      Assert.Contains(";:3:String@21+1", d);
    }

    [Fact]
    public void RulesAddedToALexerInUseTakePart()
    {
      TSyntAnalyzer A = new TSyntAnalyzer(null);
      AddToken(A, @"\d+", ttNumber, null);
      var M = new lorvoRo.TSyntaxMemo(null) { SyntaxAnalyzer = A };
      M.Lines.Text = "12 x 34";
      // These rules are added after the memo already has the lexer and its text.
      AddToken(A, @"[a-z]", ttId, null);
      TTagBlockCondition b = A.BlockRules.Add();
      b.BlockType = TTagBlockType.btRangeStart;
      b.ConditionList.Add().TagList.Text = "x";
      M.SyntObj.Analyze();
      // [a-z] matches one letter, so "x" is an identifier, and the block rule on "x" opens one
      // range.
      Assert.Equal("12:5:@0+2 x:2:@3+1 34:5:@5+2", Describe(M.SyntObj));
      Assert.Equal(1, M.SyntObj.RangeCount);
    }
  }
}
