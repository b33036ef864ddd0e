/*
 * Exercises spell checking and hyperlink highlighting on a memo placed on a shown form. The
 * constructor creates the form, the memo and a fresh temp directory, and Dispose removes both.
 * File writes word lists into that directory. Highlighters analyse on timers, so each test calls
 * Idle, which feeds "wait 250" to the application, before reading HltRangeAt. Input lines and
 * window messages drive the memo, and the runs painted on its canvas are read back.
 */
using System;
using System.IO;
using System.Linq;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using ecExtHighlight;
using ecSpell;
using lorvoRo;
using Xunit;
using W = Borland.Vcl.Windows.Unit;

namespace SyntEdit.Tests
{
  /// <summary>Spell checking with dictionaries, hyperlink and custom highlighters on a shown memo.</summary>
  [Collection("Application")]
  public class SpellHighlightTests : IDisposable
  {
    readonly TForm F = new TForm(null);
    readonly TSyntaxMemo M;
    readonly string Dir = Path.Combine(Path.GetTempPath(), "spell" + Guid.NewGuid().ToString("N"));

    public SpellHighlightTests()
    {
      Directory.CreateDirectory(Dir);
      M = new TSyntaxMemo(F) { Parent = F, Align = TAlign.alClient };
      F.Show();
      M.SetFocus();
      // A fresh writer keeps printed output from building up across tests.
      App.Output = new StringWriter();
    }
    /// <summary>
    /// The recursive delete also removes the word lists and the ini files written here.
    /// </summary>
    public void Dispose() { F.Free(); Directory.Delete(Dir, true); }

    static TApplication App => Borland.Vcl.Forms.Unit.Application;

    /// <summary>Lets the highlighters' timers run their analysis.</summary>
    static void Idle() => App.HandleInputLine("wait 250");

    string File(string Name, string Text) { string p = Path.Combine(Dir, Name); System.IO.File.WriteAllText(p, Text); return p; }

    [Fact]
    public void MisspeltWordsAreMarkedUntilAddedToADictionary()
    {
      TecDictionary D = new TecDictionary(F);
      D.Add("English", File("en.dic", "hello\r\nworld\r\n\r\nthe\r\n"));
      TecSpellChecker S = new TecSpellChecker(F) { Editor = M, Dictionary = D };
      M.Lines.Text = "Hello wrld, the World and 2nd";
      Idle();
      // HltRangeAt answers the text of the marked range over a position, or "" where none is
      // marked. Position 7 lies in "wrld" (6..10) and 22 in "and". "Hello" and "World" pass, so
      // words match without case; "2nd" is not marked.
      Assert.Equal("wrld", S.HltRangeAt(7));
      Assert.Equal("and", S.HltRangeAt(22));
      Assert.Equal("", S.HltRangeAt(1));
      Assert.Equal("", S.HltRangeAt(27));
      // typing a fix rechecks the edited word
      App.HandleInputLine("key Ctrl+Home");
      // Seven Right presses move the caret from 0 to 7, between "w" and "r"; typing "o" makes
      // "world".
      foreach (string l in new[] { "key Right", "key Right", "key Right", "key Right", "key Right", "key Right", "key Right", "type o" }) App.HandleInputLine(l);
      Idle();
      // The edited word is checked again after the timer runs.
      Assert.Equal("", S.HltRangeAt(7));
      // a word added to the user's dictionary is accepted at once and written to its file
      D.UserDictionary.FileName = Path.Combine(Dir, "user.dic");
      Assert.True(S.AddToDictionary("and", D.UserDictionary));
      // The typed "o" moved "and" one place right, to 23.
      Assert.Equal("", S.HltRangeAt(23));
      Assert.Equal("and", System.IO.File.ReadAllText(D.UserDictionary.FileName).Trim());
      // Only the whole word is accepted; "andd" is still rejected.
      Assert.False(D.CheckWord("andd"));
      // an inactive dictionary is not searched
      D[2].Active = false;
      Assert.False(D.CheckWord("hello"));
    }

    [Fact]
    public void DictionaryListsAreSavedToAndLoadedFromAnIniFile()
    {
      TecDictionary D = new TecDictionary(F);
      D.Add("English", File("en.dic", "colour\r\n"));
      // Add answers the new entry, so it can be switched off at once.
      D.Add("Extra", File("x.dic", "zebra\r\n")).Active = false;
      D.UserDictionary.FileName = File("user.dic", "mine\r\n");
      D.UserDictionary.Load(D.UserDictionary.FileName);
      string ini = Path.Combine(Dir, "dict.ini");
      // SaveCfg writes the lists with their titles and active flags; LoadCfg rebuilds them in a
      // new dictionary.
      D.SaveCfg(ini);
      TecDictionary E = new TecDictionary(F);
      E.LoadCfg(ini);
      Assert.Equal(4, E.Count);
      Assert.Equal(("English", true, "Extra", false), (E[2].Title, E[2].Active, E[3].Title, E[3].Active));
      // "COLOUR" passes, so case is ignored; the user list's word "mine" is loaded too, while the
      // inactive Extra list is not searched.
      Assert.True(E.CheckWord("COLOUR") && E.CheckWord("mine"));
      Assert.False(E.CheckWord("zebra"));
      Assert.False(E.CanDelete(E.UserDictionary));
    }

    [Fact]
    public void DictionariesDialogAddsTogglesAndDeletesWordLists()
    {
      TecDictionary D = new TecDictionary(F);
      D.Add("English", File("en.dic", "hello\r\n"));
      StringWriter Out = new StringWriter();
      App.Output = Out;
      // The script works on the list by index. Deleting index 1 is refused as disabled, and Space
      // on index 2 switches English off. Add then loads fr.dic, which "screen" prints, before
      // index 3 is deleted again and Button1 closes the dialog with OK.
      App.Input = new StringReader(string.Join("\n", "set LV.ItemIndex 1", "click actDelete", "set LV.ItemIndex 2", "key Space",
        "click actAdd", "file " + File("fr.dic", "bonjour\r\n"), "screen", "set LV.ItemIndex 3", "click actDelete", "click Button1"));
      Assert.True(D.Customize());
      Assert.Contains("actDelete is disabled", Out.ToString());
      // The added list is shown checked and titled from its file name.
      Assert.Contains("[x] fr | ", Out.ToString());
      Assert.Contains("[Add...] [Delete]", Out.ToString());
      Assert.Equal((3, "English", false), (D.Count, D[2].Title, D[2].Active));
    }

    [Fact]
    public void HyperlinksAreFoundByTheRulesAndPaintedInTheirStyle()
    {
      THyperlinkHighlighter H = new THyperlinkHighlighter(F) { Editor = M };
      THyperlinkRule R = H.Rules.Add();
      // The rule matches "www" followed by dot-separated words; "\0" in the command stands for the
      // whole match.
      R.Expression = "www(\\.\\w+)+";
      R.ShellCommand = "http://\\0";
      M.Lines.Text = "see www.example.com now";
      Idle();
      Assert.Equal("www.example.com", H.HltRangeAt(5));
      App.ProcessMessages();
      // Keeps the non-blank text runs right of the gutter, which are the painted words.
      TTextRecord[] runs = M.Canvas.Texts.Where(t => t.Kind == TTextRecord.TKind.Text && t.X >= M.Gutter.Width && t.Text.Trim() != "").ToArray();
      Assert.Equal(TColor.clBlue, runs.Single(t => t.Text.Contains("www")).Color);
      Assert.Equal(TFontStyles.fsUnderline, runs.Single(t => t.Text.Contains("www")).Style);
      Assert.NotEqual(TColor.clBlue, runs.Single(t => t.Text.Contains("see")).Color);
      // Ctrl+click on the link runs its shell command
      // (its window is the main form's; one made here is given up afterwards so a program's first form becomes main)
      TForm main = App.MainForm == null ? App.CreateForm<TForm>() : null;
      Borland.Vcl.ShellAPI.Unit.Executed.Clear();
      M.CaretStrPos = 8;
      var p = M.CaretToMouse(8, 0);
      // lParam carries y in the high word and x in the low; one pixel down puts the point inside
      // the row. wParam 1 is the left button alone.
      W.SendMessage(M.Handle, (uint)Borland.Vcl.Messages.Unit.WM_LBUTTONDOWN, 1, (p.Y + 1) << 16 | p.X);
      W.SendMessage(M.Handle, (uint)Borland.Vcl.Messages.Unit.WM_LBUTTONUP, 0, (p.Y + 1) << 16 | p.X);
      // A plain click moves the caret but runs nothing.
      Assert.Empty(Borland.Vcl.ShellAPI.Unit.Executed);
      // Ctrl is reported as held for this click (wParam 9 adds MK_CONTROL) and is released
      // afterwards so later input is not affected.
      W.SetKeyDown(W.VK_CONTROL, true);
      W.SendMessage(M.Handle, (uint)Borland.Vcl.Messages.Unit.WM_LBUTTONDOWN, 9, (p.Y + 1) << 16 | p.X);
      W.SendMessage(M.Handle, (uint)Borland.Vcl.Messages.Unit.WM_LBUTTONUP, 8, (p.Y + 1) << 16 | p.X);
      W.SetKeyDown(W.VK_CONTROL, false);
      // A form made here is terminated and freed, so it does not stay the main form.
      if (main != null) { App.Terminate(); main.Free(); }
      Assert.Equal(new[] { "open http://www.example.com" }, Borland.Vcl.ShellAPI.Unit.Executed);
      // without highlighting the link keeps its range but is painted as plain text
      H.Highlighting = false;
      App.ProcessMessages();
      Assert.DoesNotContain(M.Canvas.Texts, t => t.Color == TColor.clBlue);
    }
  }
}
