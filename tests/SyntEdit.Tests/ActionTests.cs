/*
 * Checks that editor actions created on a form take their enabled state from a memo and run its
 * commands. Copy and undo follow the focused memo's selection and undo history. Select-all works
 * on a memo set on the action even while another memo has the focus. Search-next stays disabled
 * until its find dialog has text. Each test starts from a new form with one client-aligned memo
 * that holds the focus.
 */
using System;
using System.IO;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using ecActns;
using lorvoRo;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>Editor actions on the focused memo of a shown form.</summary>
  [Collection("Application")]
  public class ActionTests : IDisposable
  {
    readonly TForm F = new TForm(null);
    readonly TSyntaxMemo M;

    public ActionTests()
    {
      M = new TSyntaxMemo(F) { Parent = F, Align = TAlign.alClient };
      F.Show();
      M.SetFocus();
      // Each test gets its own output writer, so text written by one test does not carry into the
      // next.
      App.Output = new StringWriter();
    }
    public void Dispose() => F.Free();

    static TApplication App => Borland.Vcl.Forms.Unit.Application;

    [Fact]
    public void EditActionsAreEnabledAsTheMemoAllowsAndRunItsCommands()
    {
      var copy = new TecCopy(F);
      var undo = new TecUndo(F);
      App.HandleInputLine("type hello world");
      copy.Update();
      Assert.False(copy.Enabled);
      // Selects "world": offset 6 skips "hello " and the next 5 characters follow.
      M.SelStart = 6; M.SelLength = 5;
      copy.Update();
      Assert.True(copy.Enabled);
      Assert.True(copy.Execute());
      Assert.Equal("world", Borland.Vcl.Clipbrd.Unit.Clipboard().AsText);
      undo.Update();
      Assert.True(undo.Enabled);
      undo.Execute();
      // Undo takes the typed text away; TrimEnd allows for a trailing line break in Lines.Text.
      Assert.Equal("", M.Lines.Text.TrimEnd());
      undo.Update();
      Assert.False(undo.Enabled);
      // an action fixed to a memo works on it without the focus
      M.Lines.Text = "x";
      var other = new TSyntaxMemo(F) { Parent = F };
      other.SetFocus();
      var all = new TecSelectAll(F) { SyntMemo = M };
      all.Update();
      Assert.True(all.Execute());
      Assert.Equal("x", M.SelText);
    }

    [Fact]
    public void SearchNextFindsTheDialogTextOnceThereIsOne()
    {
      M.Lines.Text = "ab ab ab";
      var next = new TecSearchNext(F) { FindDialog = new ecSyntDlg.TSyntFindDialog(F) { SelectResult = true } };
      next.Update();
      Assert.False(next.Enabled);
      next.FindDialog.FindText = "ab";
      // Caret at 1 is inside the first "ab", so the next match found starts at 3 with length 2.
      M.CaretStrPos = 1;
      next.Update();
      Assert.True(next.Execute());
      Assert.Equal((3, 2), (M.SelStart, M.SelLength));
    }
  }
}
