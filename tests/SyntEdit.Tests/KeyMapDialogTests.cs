using System;
using System.IO;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using ecKeyMap;
using lorvoRo;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>The key mapping dialog: the grid lists the commands and their keys, F2 records a
  /// new key for a cell, and the edited copy is written back on OK only.</summary>
  [Collection("Application")]
  public class KeyMapDialogTests : IDisposable
  {
    readonly TForm F = new TForm(null);
    readonly TSyntaxMemo M;

    public KeyMapDialogTests()
    {
      M = new TSyntaxMemo(F) { Parent = F, Align = TAlign.alClient, KeyMapping = new TSyntKeyMapping(F) };
      F.Show();
      App.Output = new StringWriter();
    }
    public void Dispose() { App.Input = new StringReader(""); F.Free(); }

    static TApplication App => Borland.Vcl.Forms.Unit.Application;
    static string RowOf(int Command)
    {
      for (int i = 0; i < ecKeyMap.Unit.ecCommands.Count; i++)
        if (ecKeyMap.Unit.ecCommands[i].Command == Command) return (i + 1).ToString();
      throw new Exception("no command " + Command);
    }
    static string Keys(TSyntKeyMapping K, int Command) =>
      K.KeyInfo(Command) is TecOverKey o ? ecKeyMap.Unit.ecKeyToString(o.Key[0]) + "," + ecKeyMap.Unit.ecKeyToString(o.Key[1]) : "default";

    [Fact]
    public void AKeyRecordedInTheGridIsAppliedOnOkAndTheMemoRunsTheCommandByIt()
    {
      foreach (string button in new[] { "Button2", "Button1" })
      {
        App.Input = new StringReader("set KeyMapGrid1.Row " + RowOf(301) + "\nscreen\nkey F2\nkey F5\nkey Enter\nclick " + button);
        Assert.Equal(button == "Button1", M.KeyMapping.Customize());
        Assert.Equal(button == "Button1" ? "F5,Ctrl+Ins" : "default", Keys(M.KeyMapping, 301));
      }
      string screen = App.Output.ToString();
      Assert.Contains("Copy selection to clipboard", screen);
      Assert.Contains("Ctrl+C", screen);
      M.Lines.Text = "one two";
      M.SetFocus();
      foreach (string l in new[] { "key Ctrl+End", "key Shift+Ctrl+Left", "key F5" }) App.HandleInputLine(l);
      Assert.Equal("two", Borland.Vcl.Clipbrd.Unit.Clipboard().AsText.TrimEnd());
    }

    [Fact]
    public void AKeyUsedByAnotherCommandIsResetThereWhenConfirmedAndDeleteOrBackspaceClearOrRestore()
    {
      TSyntKeyMapping K = M.KeyMapping;
      // Ctrl+X belongs to Cut: confirming takes it from Cut; a two-key sequence goes to the second slot
      App.Input = new StringReader("set KeyMapGrid1.Row " + RowOf(301) + "\nkey F2\nkey Ctrl+X\nkey Enter\nanswer yes\n"
        + "key Right\nkey F2\nkey Ctrl+K\nkey C\nkey Enter\nclick Button1");
      Assert.True(K.Customize());
      Assert.Equal("Ctrl+X,Ctrl+K+C", Keys(K, 301));
      Assert.Equal(",", Keys(K, 302));
      // Esc drops the recording, Delete clears a key, Backspace gives Cut its defaults back
      App.Input = new StringReader("set KeyMapGrid1.Row " + RowOf(301) + "\nkey Right\nkey F2\nkey F7\nkey Escape\nkey Delete\n"
        + "set KeyMapGrid1.Row " + RowOf(302) + "\nkey Back\nclick Button1");
      Assert.True(K.Customize());
      Assert.Equal("Ctrl+X,", Keys(K, 301));
      Assert.Equal("default", Keys(K, 302));
    }
  }
}

namespace SyntEdit.Tests
{
  /// <summary>The import rules dialog: rules ticked from another lexer are copied on OK only.</summary>
  [Collection("Application")]
  public class ImportRulesDialogTests
  {
    [Fact]
    public void RulesTickedFromAnotherLexerAreImportedOnOkOnly()
    {
      TForm owner = new TForm(null);
      ixteLio.TSyntAnalyzer source = new ixteLio.TSyntAnalyzer(owner) { LexerName = "Pascal" }, target = new ixteLio.TSyntAnalyzer(owner);
      new ixteLio.TSyntAnalyzer(owner).LexerName = "Empty";
      foreach (string n in new[] { "Keyword", "Comment" }) source.Formats.Add().DisplayName = n;
      foreach (string button in new[] { "Button2", "Button1" })
      {
        ecImpRulesDlg.TImportRules dlg = new ecImpRulesDlg.TImportRules(null) { LexOwner = owner };
        dlg.Collection = target.Formats;
        // only lexers with rules of that kind are offered; OK waits for a ticked rule
        Assert.Equal("Pascal", dlg.LList.Items.Text.Trim());
        Borland.Vcl.Forms.Unit.Application.Input = new StringReader("click Button1\nset RuleList.ItemIndex 1\nkey Space\nclick RuleList\nclick " + button);
        Assert.Equal(button == "Button1", dlg.ShowModal() == Borland.Vcl.Controls.Unit.mrOk);
        dlg.Free();
        Assert.Equal(button == "Button1" ? 1 : 0, target.Formats.Count);
      }
      Assert.Equal("Comment", target.Formats[0].DisplayName);
      Assert.Equal(2, source.Formats.Count);
      owner.Free();
    }
  }
}
