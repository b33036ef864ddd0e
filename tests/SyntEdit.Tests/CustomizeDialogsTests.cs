using System.IO;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using lorvoRo;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>J18 the lexer and editor customizing dialogs, answered through input lines: a change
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
        Answer("set CheckBox17.Checked " + !lexer.SkipSpaces + "\nclick " + button);
        bool was = lexer.SkipSpaces;
        Assert.Equal(button == "Button1", lexer.CustomizeLexer());
        Assert.Equal(button == "Button1", lexer.SkipSpaces != was);
        Assert.Equal(5, lexer.TokenRules.Count);
      }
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
