/*
 * Runs the sample editor's Program.Main on scripted input lines, then checks the printed screens,
 * the saved files and the state of the final form. Run frees any earlier main form first and swaps
 * in a StringReader for input and a StringWriter for output. When Main ends, even by throwing, Run
 * resets the input to empty. It leaves the main form for the test to inspect, and Dispose frees
 * it.
 */
using System;
using System.IO;
using Borland.Vcl.Forms;
using Borland.Vcl.Types;
using ecLinesEditor;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>The sample editor started as the program, with its input from a string.</summary>
  [Collection("Application")]
  public class SampleEditorTests : IDisposable
  {
    /// <summary>
    /// Frees the form left by the test's last Run.
    /// </summary>
    public void Dispose() => App.MainForm?.Free();

    static TApplication App => Borland.Vcl.Forms.Unit.Application;

    /// <summary>Runs the program's Main on the input lines; answers its output and leaves its main form.</summary>
    static string Run(out TSyntEditMain Main, params string[] Input)
    {
      App.MainForm?.Free();
      StringWriter o = new StringWriter();
      App.Input = new StringReader(string.Join("\n", Input));
      App.Output = o;
      try { Program.Main(); }
      finally { App.Input = new StringReader(""); }
      // The main form the program created is taken as TSyntEditMain; the cast throws if it is any
      // other form.
      Main = (TSyntEditMain)App.MainForm;
      return o.ToString();
    }

    [Fact]
    public void TypedTextIsSavedAsAndOpenedAgainWithTheStatusBar()
    {
      // A Guid in the name keeps repeated runs from sharing a file.
      string f = Path.Combine(Path.GetTempPath(), "synt-editor-" + Guid.NewGuid().ToString("N") + ".txt");
      try
      {
        string o = Run(out TSyntEditMain m, "type begin", "key Enter", "type x", "screen", "click Saveas1", "# the dialog passes over a comment", "file " + f,
          "click New1", "screen", "click Open1", "file " + f, "screen");
        Assert.Equal("begin\r\nx", File.ReadAllText(f));
        // Each "screen" command begins its printout with "== ", so three screens split into three
        // pieces.
        string[] screens = o.Split("== ", StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(3, screens.Length);
        // After typing, the status bar shows the caret, Modified and Insert mode.
        Assert.Contains("[SB] status:   1: 1 | Modified | Insert", screens[0]);
        Assert.Contains("x", screens[0]);
        // the editor shows its styles combo, not the OK and Cancel of the text dialog
        Assert.Contains("[UserStylesCombo1] combo:", screens[0]);
        Assert.DoesNotContain("[Button1]", screens[0]);
        // After New1 the typed text is gone from the memo.
        Assert.DoesNotContain("begin", screens[1]);
        Assert.StartsWith("ValteVel syntax editor ==", screens[2]);
        Assert.Contains("begin", screens[2]);
        Assert.Equal("begin\r\nx", m.SyntaxMemo1.Lines.Text);
        // opening takes the name, so Save As offers the opened file
        Assert.Equal(f, m.FFileName);
      }
      finally { File.Delete(f); }
    }

    [Fact]
    public void CancelledSaveAsKeepsTheNameAndWritesNothing()
    {
      // "cancel" answers the Save As dialog, so no file name is taken and the text stays modified.
      Run(out TSyntEditMain m, "type a", "click Saveas1", "cancel");
      Assert.True(string.IsNullOrEmpty(m.FFileName));
      Assert.True(m.SyntaxMemo1.Modified);
    }

    [Fact]
    public void BookmarkMenusToggleGoToAndShowTheirState()
    {
      Run(out TSyntEditMain m, "type one", "key Enter", "type two", "key Enter", "type three",
        "key Up", "click Bookmark41", "key Ctrl+Home", "click Bookmark42");
      Assert.Equal(new TPoint(3, 1), m.SyntaxMemo1.StrPosToCaretPos(m.SyntaxMemo1.get_Bookmarks(4)));
      Assert.Equal(1, m.SyntaxMemo1.CaretPos.Y);
      // The popup handler sets each bookmark item's check from the memo; it is called directly
      // here.
      m.PopupMenu1Popup(m.PopupMenu1);
      Assert.True(m.Bookmark41.Checked);
      Assert.True(m.Bookmark42.Checked);
      Assert.False(m.Bookmark31.Checked);
    }

    [Fact]
    public void FindNextAndCollapseSelectionWorkThroughTheMenus()
    {
      Run(out TSyntEditMain m, "type alpha", "key Enter", "type beta", "key Enter", "type gamma",
        "set SyntFindDialog1.FindText beta", "key Ctrl+Home", "click Findnext1");
      // the match is marked and the caret put after it
      Assert.Equal(new TPoint(4, 1), m.SyntaxMemo1.CaretPos);
      // The second Run frees the first form before starting again.
      string o = Run(out m, "type alpha", "key Enter", "type beta", "key Enter", "type gamma",
        "key Ctrl+Home", "key Shift+Down", "key Shift+Down", "click CollapseSelection1", "screen");
      Assert.DoesNotContain("beta", o);
    }

    [Fact]
    public void AClickOnTheMemoGivesItTheFocusBack()
    {
      // The combo click takes the focus; the memo click must take it back, or "X" would not reach
      // the memo.
      Run(out TSyntEditMain m, "type one", "click UserStylesCombo1", "click SyntaxMemo1", "type X");
      Assert.Equal("oneX", m.SyntaxMemo1.Lines.Text.TrimEnd());
    }

    [Fact]
    public void CloseEndsTheProgramAsTheCloseBoxDoes()
    {
      // After "close", the remaining input does not reach the memo.
      Run(out TSyntEditMain m, "type a", "close", "type b");
      Assert.Equal("a", m.SyntaxMemo1.Lines.Text.TrimEnd());
    }

    [Fact]
    public void AButtonOnAHiddenPanelIsNotClicked()
    {
      // Button1 sits on a hidden panel, so the click is refused with an error line.
      Assert.Contains("[error] Button1 is hidden.", Run(out _, "click Button1"));
    }
  }
}
