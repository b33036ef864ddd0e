/*
 * Checks auto-replace on a focused memo. A word from the replacement list is swapped in when a
 * separator follows it, with its case either kept or not. A handler can refuse a replacement.
 * Correction keys replace words when typing replacement is off. The settings dialog changes the
 * options only when OK is clicked. Input lines sent through the application drive the memo, and Do
 * returns its text with each line break shown as '|'.
 */
using System;
using System.IO;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using ecAutoReplace;
using lorvoRo;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>Auto-replace while typing in a shown memo.</summary>
  [Collection("Application")]
  public class AutoReplaceTests : IDisposable
  {
    readonly TForm F = new TForm(null);
    readonly TSyntaxMemo M;
    readonly TSyntAutoReplace R;

    public AutoReplaceTests()
    {
      M = new TSyntaxMemo(F) { Parent = F, Align = TAlign.alClient };
      R = new TSyntAutoReplace(F) { SyntMemo = M };
      // Each list line holds a word, the separator, then its replacement.
      R.Items.Text = "teh the\r\nrecieve receive";
      F.Show();
      M.SetFocus();
      App.Output = new StringWriter();
    }
    public void Dispose() => F.Free();

    static TApplication App => Borland.Vcl.Forms.Unit.Application;

    string Do(params string[] Input)
    {
      foreach (string l in Input) App.HandleInputLine(l);
      return M.Lines.Text.Replace("\r\n", "|");
    }

    [Fact]
    public void AWordOfTheListIsReplacedWhenTheWordEnds()
    {
      Assert.Equal("the x", Do("type teh x"));
      // the case of the typed word is kept; letters alone replace nothing; undo takes the replacement back
      Assert.Equal("the x The, THE.|tehx", Do("type  Teh, TEH.", "key Enter", "type tehx"));
      Assert.Equal("the x The, THE.|tehx|teh.", Do("key Enter", "type teh.", "key Ctrl+Z"));
      // with case kept as typed off, and a separator other than a blank in the list
      R.MaintainCase = false;
      R.Separator = '=';
      R.Items.Text = "teh=the";
      // With MaintainCase off, "Teh" becomes "the" in the list's own case; the list now uses '='
      // between word and replacement.
      Assert.Equal("the x The, THE.|tehx|teh.|the ", Do("key End", "key Enter", "type Teh "));
    }

    [Fact]
    public void TheCaretEndsAfterALongerReplacementAndALineWithoutSeparatorReplacesNothing()
    {
      R.Items.Text = "btw by the way\r\nnosep";
      // The caret ends after "by the way", so " x" follows the replacement instead of landing
      // inside it.
      Assert.Equal("by the way x", Do("type btw x"));
      Assert.Equal("by the way x nosep ", Do("type  nosep "));
      // a handler that refuses keeps the typed word
      R.OnAutoReplace = (string w, string r, ref bool accept) => accept = w != "btw";
      Assert.Equal("by the way x nosep btw ", Do("type btw "));
    }

    [Fact]
    public void SettingsDialogWritesTheOptionsKeysAndListBackOnOkOnly()
    {
      // Button2 runs first and must change nothing; Button1 then applies the same input, so each
      // assert checks both passes.
      foreach (string button in new[] { "Button2", "Button1" })
      {
        App.Input = new StringReader("screen\nset CheckBox2.Checked False\nset HotKey1.HotKey Ctrl+R\nclick SyntaxMemo1\n"
          + "key Ctrl+End\nkey Enter\ntype btw by the way\nclick " + button);
        Assert.Equal(button == "Button1", ecAutoReplDlg.Unit.CustomizeAutoReplace(R));
        // IgnoreCase stays true after Cancel; OK applies the unchecked CheckBox2.
        Assert.Equal(button == "Button2", R.IgnoreCase);
        Assert.Equal(button == "Button1" ? 0x4052 : 0, (int)R.CorrCurKey);
        // The list starts with two lines; the line typed into the dialog's memo becomes a third
        // only on OK.
        Assert.Equal(button == "Button1" ? 3 : 2, R.Items.Count);
      }
      // The screen dump is taken before any change, so it shows the options as they stood.
      Assert.Contains("[CheckBox2] [x] Ignore case\n[CheckBox3] [x] Maintain case\n[CheckBox4] [ ] Case consistency\n[HotKey1] hotkey: None", App.Output.ToString());
      Assert.Equal("btw by the way", R.Items[2]);
      M.SetFocus();
      // Both the original "teh" line and the "btw" line added on OK apply while typing.
      Assert.Equal("the by the way ", Do("type teh btw "));
    }

    [Fact]
    public void CorrectionKeysReplaceTheCurrentWordOrAllWords()
    {
      R.Enabled = false;
      R.CorrCurKey = (Borland.Vcl.Classes.TShortCut)0x4052; // Ctrl+R
      R.CorrAllKey = (Borland.Vcl.Classes.TShortCut)0x6052; // Ctrl+Shift+R
      Assert.Equal("teh recieve teh", Do("type teh recieve teh"));
      Assert.Equal("teh recieve teh", Do("key Ctrl+Home", "key Right", "key Right", "key Right", "key Right", "key Right"));
      Assert.Equal("teh receive teh", Do("key Ctrl+R"));
      Assert.Equal("the receive the", Do("key Ctrl+Shift+R"));
    }
  }
}
