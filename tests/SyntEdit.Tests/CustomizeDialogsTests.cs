using System.IO;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using lorvoRo;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>The lexer and editor customizing dialogs, answered through input lines: a change
  /// made in a dialog is applied on OK and dropped on Cancel.</summary>
  [Collection("Application")]
  public class CustomizeDialogsTests
  {
    static TApplication App => Borland.Vcl.Forms.Unit.Application;

    static TSyntaxMemo MakeMemo()
    {
      TForm f = new TForm(null);
      TSyntaxMemo m = new TSyntaxMemo(f) { Parent = f, Align = TAlign.alClient };
      m.SyntaxAnalyzer = AnalyzerTests.MakeLexer();
      return m;
    }

    static void Answer(string lines) => App.Input = new StringReader(lines);

    [Fact]
    public void CustomizeMemoWritesTheSettingsBackOnOkOnly()
    {
      TSyntaxMemo m = MakeMemo();
      m.RightMargin = 80;
      foreach (string button in new[] { "CancelBtn", "OkBtn" })
      {
        Answer("set Edit4.Text 40\nset ComboBox1.ItemIndex 3\nset CheckBox25.Checked True\nclick " + button);
        Assert.Equal(button == "OkBtn", ecCustEditDlg.Unit.CustomizeSyntaxMemo(m));
        Assert.Equal(button == "OkBtn" ? 40 : 80, m.RightMargin);
        Assert.Equal(button == "OkBtn", m.TabMode == TTabMode.tmSmartTab);
        Assert.Equal(button == "OkBtn", (m.Options & TSyntaxMemoOptions.soDrawCurLineFocus) != 0);
      }
      Answer("set Edit4.Text 5000\nclick OkBtn");
      Assert.ThrowsAny<System.Exception>(() => ecCustEditDlg.Unit.CustomizeSyntaxMemo(m));
      Assert.Equal(40, m.RightMargin);
    }

    [Fact]
    public void LexerLibraryDialogListsTheLexersAndDeletesOrHidesThemOnTheLibrary()
    {
      ixteLio.TSyntaxManager lib = new ixteLio.TSyntaxManager(null);
      foreach (string n in new[] { "Pascal", "C" }) lib.AddAnalyzer().LexerName = n;
      App.Output = new StringWriter();
      Answer("screen\nset LV.ItemIndex 1\nclick actDeleteLexer\nanswer no\nset LV.ItemIndex 0\nkey Space\nclick actClose");
      Assert.True(lib.Customize());
      Assert.Contains("[x] Pascal", App.Output.ToString());
      Assert.Equal(2, lib.AnalyzerCount); // deleting was not confirmed
      Assert.True(lib[0].Internal);
      Answer("set LV.ItemIndex 1\nclick actDeleteLexer\nanswer yes\nclick actClose");
      lib.Customize();
      Assert.Equal(1, lib.AnalyzerCount);
      Assert.Equal("Pascal", lib[0].LexerName);
    }

    [Fact]
    public void LexerPropertiesEditACopyWrittenBackOnOkOnly()
    {
      ixteLio.TSyntAnalyzer lexer = AnalyzerTests.MakeLexer();
      lexer.LexerName = "Pascal";
      foreach (string button in new[] { "Button2", "Button1" })
      {
        // the general page, the notes, and on the token rules page a rule added through the list
        // frame, renamed, given an expression and a type, and moved up one place
        Answer("set CheckBox17.Checked " + !lexer.SkipSpaces + "\nset Edit4.Text MiniLang\nset Edit3.Text mini\n"
          + "click TabSheet10\nclick SyntaxMemo8\ntype some notes\nclick TabSheet3\nclick SyntColFrame2.SpeedButton1\n"
          + "set SyntColFrame2.Edit1.Text Keywords\nclick SyntaxMemo3\ntype \\b(if|then)\\b\nset ComboBox17.ItemIndex 1\nkey Down\n"
          + "click SyntColFrame2.SpeedButton3\nclick " + button);
        bool was = lexer.SkipSpaces;
        Assert.Equal(button == "Button1", lexer.CustomizeLexer());
        Assert.Equal(button == "Button1", lexer.SkipSpaces != was);
        Assert.Equal(button == "Button1" ? "MiniLang|mini|some notes|6" : "Pascal|||5",
          string.Join("|", lexer.LexerName, lexer.Extentions, lexer.Notes.Text.Trim(), lexer.TokenRules.Count));
      }
      ixteLio.TTokenRule r = lexer.TokenRules[4];
      Assert.Equal(("Keywords", @"\b(if|then)\b", AnalyzerTests.ttId), (r.DisplayName, r.Expression, r.TokenType));
    }

    [Fact]
    public void LexerPropertiesShowTheChosenTokenRulesExpressionForEditing()
    {
      ixteLio.TSyntAnalyzer lexer = AnalyzerTests.MakeLexer();
      Answer("click TabSheet3\nset SyntColFrame2.LB.ItemIndex 2\nclick SyntColFrame2.LB\nclick SyntaxMemo3\nkey Ctrl+End\ntype (\\.\\d+)?\nclick Button1");
      Assert.True(lexer.CustomizeLexer());
      Assert.Equal(@"\d+(\.\d+)?", lexer.TokenRules[2].Expression.Trim());
    }

    [Fact]
    public void LexerPropertiesRefuseANonNumberUntilItIsMended()
    {
      ixteLio.TSyntAnalyzer lexer = AnalyzerTests.MakeLexer();
      App.Output = new StringWriter();
      Answer("click TabSheet5\nclick TabSheet9\nset Edit1.Text x\nclick Button1\nset Edit1.Text 3\nclick Button1");
      Assert.True(lexer.CustomizeLexer());
      Assert.Contains("[error] 'x' is not a valid integer value.", App.Output.ToString());
      Assert.Equal(3, lexer.BlockRules[0].IdentIndex);
    }

    [Fact]
    public void LexerPropertiesGrammarMemoCompletesRuleNamesAndTokenTypes()
    {
      ixteLio.TSyntAnalyzer lexer = AnalyzerTests.MakeLexer();
      lexer.TokenTypeNames.Text = "Unknown\r\nComment\r\nId";
      // after a '<' the token types are offered; elsewhere the rules the grammar defines. Leaving
      // the page parses the grammar
      Answer("click TabSheet11\nclick SyntaxMemo9\ntype Value = <Number> ;\nkey Enter\n"
        + "type Assign = <\nkey Ctrl+Space\nkey Down\nkey Down\nkey Enter\ntype  Val\nkey Ctrl+Space\ntype  ;\nclick Button1");
      Assert.True(lexer.CustomizeLexer());
      Assert.Equal("Value = <Number> ;\r\nAssign = <Id> Value ;", lexer.Gramma.Gramma.Trim());
    }

    [Fact]
    public void LexerPropertiesParseTheGrammarWhenTheUserTurnsToAnotherPage()
    {
      ixteLio.TSyntAnalyzer lexer = AnalyzerTests.MakeLexer();
      App.Output = new StringWriter();
      Answer("click TabSheet11\nclick SyntaxMemo9\ntype Value = <Number> ;\nclick TabSheet5\nclick TabSheet9\nscreen\nclick Button2");
      Assert.False(lexer.CustomizeLexer());
      // the rule combo lists no rule and the grammar's one rule
      Assert.Contains("[ComboBox3] combo:   (2 items)", App.Output.ToString());
    }

    [Fact]
    public void LexerPropertiesImportRulesOfAnotherLexerAndReorderConditions()
    {
      TForm owner = new TForm(null);
      ixteLio.TSyntAnalyzer lexer = new ixteLio.TSyntAnalyzer(owner) { LexerName = "Mini" }, other = new ixteLio.TSyntAnalyzer(owner);
      other.Assign(AnalyzerTests.MakeLexer());
      other.LexerName = "Pascal";
      lexer.BlockRules.Add().ConditionList.Add().TagList.Text = "begin";
      // the import dialog offers the other lexers of the owner: Pascal's second style is ticked
      // (the dialog made the default style); then a condition is added, given a tag, and dragged
      // onto the first row
      Answer("click TabSheet2\nclick SyntColFrame1.SpeedButton5\nset RuleList.ItemIndex 1\nkey Space\nclick RuleList\nclick Button1\n"
        + "click TabSheet5\nclick SpeedButton1\nclick SyntaxMemo4\ntype end\nset ListBox1.ItemIndex 1\nclick ListBox1\n"
        + "drag ListBox1 5 3\nclick Button1");
      Assert.True(lexer.CustomizeLexer());
      Assert.Equal("Default Comment", lexer.Formats[0].DisplayName + " " + lexer.Formats[1].DisplayName);
      Assert.Equal("end|begin", lexer.BlockRules[0].ConditionList[0].TagList.Text.Trim() + "|" + lexer.BlockRules[0].ConditionList[1].TagList.Text.Trim());
      owner.Free();
    }

    [Fact]
    public void LexerLibraryReordersLexersByDragging()
    {
      ixteLio.TSyntaxManager lib = new ixteLio.TSyntaxManager(null);
      foreach (string n in new[] { "Pascal", "C", "SQL" }) lib.AddAnalyzer().LexerName = n;
      // rows sit below the column headers, one text height each: y 40 is the second row; the
      // second drop lands on the moved lexer's own row and is refused
      Answer("set LV.ItemIndex 0\ndrag LV 5 40\ndrag LV 5 40\nclick actClose");
      lib.Customize();
      Assert.Equal("C Pascal SQL", string.Join(" ", lib[0].LexerName, lib[1].LexerName, lib[2].LexerName));
    }
  }
}
