using System.IO;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;
using ecStylesCombo;
using ixteLio;
using lorvoRo;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>The styles combo: it lists the memo's styles by its options and applies the picked
  /// one to the memo's selection as a new user range.</summary>
  [Collection("Application")]
  public class StylesComboTests
  {
    [Fact]
    public void TheComboListsStylesByItsOptionsAndAppliesThePickedOneToTheSelection()
    {
      TForm f = new TForm(null);
      TSyntStyles s = new TSyntStyles(f);
      s.Styles.Add().DisplayName = "Red";
      TSyntaxMemo m = new TSyntaxMemo(f) { Parent = f, Align = TAlign.alClient, UserStyles = s, SyntaxAnalyzer = AnalyzerTests.MakeLexer() };
      TUserStylesCombo c = new TUserStylesCombo(f) { Parent = f, Name = "Combo", SyntMemo = m };
      Assert.Equal("Red", c.Items.Text.Trim());
      Assert.Equal(TComboBoxStyle.csDropDown, c.Style);
      c.Options = TUserStyleComboOptions.uscoIncludeUser | TUserStyleComboOptions.uscoIncludeLexer | TUserStyleComboOptions.uscoNoEdit;
      Assert.Equal(TComboBoxStyle.csDropDownList, c.Style);
      Assert.Equal("Red|Keyword|Comment|String|Number", c.Items.Text.Trim().Replace("\r\n", "|"));
      f.Show();
      m.Lines.Text = "one two";
      m.SetFocus();
      // the list is read again when the user comes to the combo
      s.Styles.Add().DisplayName = "Blue";
      foreach (string l in new[] { "key Ctrl+End", "key Shift+Ctrl+Left", "click Combo", "key Down", "key Down" })
        Borland.Vcl.Forms.Unit.Application.HandleInputLine(l);
      Assert.Equal("Blue", c.Text);
      Assert.Equal(2, m.UserRanges.Count);
      TUserRange r = m.UserRanges[1] as TUserRange;
      Assert.Equal((4, 7, "Blue"), (r.StartPos, r.EndPos, r.Style));
      f.Free();
    }
  }
}
