/*
 * Checks user styles and the lexer's format dialog. The constructor makes a style list with a
 * single red style, "Red", and a memo that uses it. ColorOf repaints the memo and reads the colour
 * of the last run painted with the given word. The dialog tests feed their answers through
 * App.Input, which Dispose resets to empty before it frees the form.
 */
using System;
using System.IO;
using System.Linq;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using ixteLio;
using lorvoRo;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>Styles and the syntax tree, through a memo on a shown form.</summary>
  [Collection("Application")]
  public class StylesTreeTests : IDisposable
  {
    readonly TForm F = new TForm(null);
    readonly TSyntaxMemo M;
    readonly TSyntStyles S;

    public StylesTreeTests()
    {
      S = new TSyntStyles(F);
      TSyntaxFormat red = S.Styles.Add();
      red.DisplayName = "Red";
      red.Font.Color = TColor.clRed;
      M = new TSyntaxMemo(F) { Parent = F, Align = TAlign.alClient, UserStyles = S };
      F.Show();
      App.Output = new StringWriter();
    }
    public void Dispose() { App.Input = new StringReader(""); F.Free(); }

    static TApplication App => Borland.Vcl.Forms.Unit.Application;

    TColor ColorOf(string Word)
    {
      M.Invalidate();
      App.ProcessMessages();
      // Last picks the run from the newest paint, since the canvas keeps older records too.
      return M.Canvas.Texts.Last(t => t.Kind == TTextRecord.TKind.Text && t.Text.Trim() == Word).Color;
    }

    [Fact]
    public void UserStyleColoursTheTextOfItsRangeAndIsEditedInTheStylesDialog()
    {
      M.Lines.Text = "one two";
      TUserRange r = (TUserRange)M.UserRanges.Add();
      // Offsets 4..7 cover "two" in "one two".
      r.StartPos = 4; r.EndPos = 7; r.Style = "Red";
      Assert.Equal(TColor.clRed, ColorOf("two"));
      Assert.NotEqual(TColor.clRed, ColorOf("one"));
      // the styles dialog edits a copy, written back on OK only
      foreach (string button in new[] { "Button2", "Button1" })
      {
        // CheckBox2 is set in the dialog. Button2 cancels, leaving the style unchanged, and
        // Button1 is OK, which writes the bold back.
        App.Input = new StringReader("set CheckBox2.Checked True\nclick " + button);
        Assert.Equal(button == "Button1", S.Customize());
        Assert.Equal(button == "Button1", S.Styles[0].Font.Style == TFontStyles.fsBold);
      }
      // Neither run of the dialog changed the name.
      Assert.Equal("Red", S.Styles[0].DisplayName);
    }

    [Fact]
    public void LexerStylesDialogShowsTheSampleAndWritesAStyleBackOnOkOnly()
    {
      TSyntAnalyzer A = AnalyzerTests.MakeLexer();
      A.SampleText.Text = "begin // note";
      foreach (string button in new[] { "Button3", "Button2" })
      {
        // "screen" prints the dialog. The click and Down pick the second format, whose italic is
        // written back only by Button2; Button3 cancels.
        App.Input = new StringReader("screen\nclick FormatList\nkey Down\nset CheckBox3.Checked True\nclick " + button);
        Assert.Equal(button == "Button2", A.Customize());
        Assert.Equal(button == "Button2", A.Formats[1].Font.Style == TFontStyles.fsItalic);
      }
      string screen = App.Output.ToString();
      // By this output the list shows the lexer's formats and the sample text.
      Assert.Contains("Keyword\n    Comment\n", screen);
      Assert.Contains("begin // note", screen);
      Assert.Equal(TFontStyles.fsItalic, A.Formats[1].Font.Style);
    }
  }
}
