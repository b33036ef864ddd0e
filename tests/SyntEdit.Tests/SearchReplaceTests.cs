/*
 * Checks the text finder directly, and the find and replace dialogs attached to a memo on a shown
 * form. Dialog answers and prompt replies are given as input lines through `App.Input`. Messages
 * the dialogs show go to `App.Output`, which is captured in `Out` so the tests can look for them.
 * Incremental search is driven by key and type lines.
 */
using System;
using System.IO;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using ecSyntDlg;
using lorvoRo;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>The text finder, the find and replace dialogs answering through the input lines, incremental search.</summary>
  [Collection("Application")]
  public class SearchReplaceTests : IDisposable
  {
    readonly TForm F = new TForm(null);
    readonly TSyntaxMemo M;
    readonly StringWriter Out = new StringWriter();

    public SearchReplaceTests()
    {
      M = new TSyntaxMemo(F) { Parent = F, Align = TAlign.alClient };
      F.Show();
      M.SetFocus();
      App.Output = Out;
    }
    public void Dispose() => F.Free();

    static TApplication App => Borland.Vcl.Forms.Unit.Application;

    /// <summary>
    /// `TTextFinder.Find` moves Start and End by reference to the match. In the tests the start is
    /// one-based and the end is one past the last character: "ab" in "xx ab AB ab" gives 4 and 6.
    /// </summary>
    static (bool, int, int) Find(TTextFinder T, string Text, int Start, int End, bool Back)
    {
      bool r = T.Find(Text, ref Start, ref End, Back);
      return (r, Start, End);
    }

    [Fact]
    public void FinderHonoursCaseWholeWordsRegexAndDirection()
    {
      TTextFinder T = new TTextFinder(F) { FindText = "ab" };
      // The default search ignores case and runs forward from Start. The backward search below
      // returns the last "ab", at 10.
      Assert.Equal((true, 4, 6), Find(T, "xx ab AB ab", 1, 0, false));
      Assert.Equal((true, 10, 12), Find(T, "xx ab AB ab", 1, 0, true));
      T.Flags = TSearchOptions.ftCaseSensitive;
      // With case sensitivity on, "AB" at 4 is passed over.
      Assert.Equal((true, 7, 9), Find(T, "xx AB ab", 1, 0, false));
      T.Flags = TSearchOptions.ftWholeWordOnly;
      // Whole-word search rejects "abc" and "xab" and accepts only the free-standing "ab".
      Assert.Equal((true, 9, 11), Find(T, "abc xab ab", 1, 0, false));
      Assert.False(Find(T, "x abc", 1, 0, false).Item1);
      Assert.False(Find(T, "abc xab", 1, 0, false).Item1);
      T.FindText = "a[0-9]+";
      T.Flags = TSearchOptions.ftRegularExpr;
      Assert.Equal((true, 3, 7), Find(T, "b a123 c", 1, 0, false));
      // a whole-word match longer than the expression is judged at its own end
      T.Flags = TSearchOptions.ftRegularExpr | TSearchOptions.ftWholeWordOnly;
      T.FindText = "a+";
      // `a+` takes all of "aaa", positions 3 to 6, and the word test is made at the end of that
      // match.
      Assert.Equal((true, 3, 6), Find(T, "b aaa c", 1, 0, false));
    }

    /// <summary>Runs Execute with the dialog's answers as the next input lines.</summary>
    static bool Execute(TSyntFindDialog D, params string[] Answers)
    {
      // The answers become one line each. The finally block leaves an empty reader, so answers
      // `Execute` did not read are not left for later input.
      App.Input = new StringReader(string.Join("\n", Answers));
      try { return D.Execute(); } finally { App.Input = new StringReader(""); }
    }

    [Fact]
    public void FindDialogSearchesFromTheCaretAndFindsAgain()
    {
      M.Lines.Text = "one two\r\nTwo two";
      TSyntFindDialog D = new TSyntFindDialog(F) { Control = M, SelectResult = true };
      // The search starts at the caret, at 0, and runs case-sensitively. It finds "two" at 4,
      // skips "Two", and `FindNext` then reaches 13.
      Assert.True(Execute(D, "set ComboBox1.Text two", "set CheckBox1.Checked true", "click Button1"));
      Assert.Equal((4, "two"), (M.SelStart, M.SelText));
      Assert.Equal(TSearchOptions.ftCaseSensitive, D.Flags);
      Assert.True(D.FindNext());
      Assert.Equal(13, M.SelStart);
      // After the last match `FindNext` fails and writes the not-found message to `Out`.
      Assert.False(D.FindNext());
      Assert.Contains("Search string 'two' not found.", Out.ToString());
      // backwards the caret goes to the start of the match, so the next search passes it
      Assert.True(D.FindPrev());
      Assert.Equal((13, 13), (M.SelStart, M.CaretStrPos));
      Assert.True(D.FindPrev());
      Assert.Equal(4, M.SelStart);
      // `History[0]` holds the most recent search text.
      Assert.Equal("two", D.History[0]);
      // first and last search the whole text, wherever the caret is
      M.CaretStrPos = 8;
      Assert.True(D.FindFirst());
      Assert.Equal(4, M.SelStart);
      Assert.True(D.FindLast());
      Assert.Equal(13, M.SelStart);
      // an OnFind handler may turn a match down
      D.OnFind += (object Sender, int Start, int End, ref bool Accept) => Accept = Start != 5;
      Assert.True(D.FindFirst());
      Assert.Equal(13, M.SelStart);
      // an empty text keeps the dialog open; Cancel searches nothing
      Assert.False(Execute(D, "set ComboBox1.Text ", "click Button1", "click Button2"));
      Assert.Contains("The search string can not be blanck.", Out.ToString());
    }

    [Fact]
    public void ReplaceDialogReplacesAllOrAsksEachTime()
    {
      M.Lines.Text = "a1 b a22 a3";
      TSyntReplaceDialog D = new TSyntReplaceDialog(F) { Control = M };
      // The regular expression, the entire scope and a template whose `\1` brings back the digits
      // give the three flags asserted below. Button3 replaces every match.
      Assert.True(Execute(D, "set ComboBox1.Text a([0-9]+)", "set CheckBox3.Checked true", "set ComboBox2.Text <\\1>",
        "set CheckBox5.Checked true", "set RadioGroup2.ItemIndex 1", "click Button3"));
      Assert.Equal("<1> b <22> <3>", M.Lines.Text.TrimEnd());
      Assert.Equal(TSearchOptions.ftRegularExpr | TSearchOptions.ftEntireScope | TSearchOptions.ftReplaceTemplate, D.Flags);
      // with the prompt: no, yes, cancel
      M.Lines.Text = "x x x";
      D.FindText = "x"; D.ReplaceText = "yy"; D.Flags = TSearchOptions.ftPromtOnReplace | TSearchOptions.ftEntireScope;
      // Each reply answers one prompt in order. The first "x" is kept, the second is replaced, and
      // cancel stops before the third, yet `FindAll` still answers true.
      App.Input = new StringReader("answer no\nanswer yes\nanswer cancel");
      Assert.True(D.FindAll());
      Assert.Equal("x yy x", M.Lines.Text.TrimEnd());
    }

    [Fact]
    public void ReplacePromptNoSkipsThatMatch()
    {
      M.Lines.Text = "cat cat cat";
      TSyntReplaceDialog D = new TSyntReplaceDialog(F) { Control = M, FindText = "cat", ReplaceText = "dog",
        Flags = TSearchOptions.ftPromtOnReplace | TSearchOptions.ftEntireScope };
      App.Input = new StringReader("answer yes\nanswer no\nanswer yes");
      Assert.True(D.FindAll());
      Assert.Equal("dog cat dog", M.Lines.Text.TrimEnd());
      // Counting the prompt text in `Out` shows that all three matches were offered.
      Assert.Equal(3, Out.ToString().Split("Replace this occurence").Length - 1);
    }

    [Fact]
    public void ABadExpressionInReplaceAllIsReportedAndTheMemoGoesOnDrawing()
    {
      M.Lines.Text = "abc";
      TSyntReplaceDialog D = new TSyntReplaceDialog(F) { Control = M, FindText = "(abc", ReplaceText = "x",
        Flags = TSearchOptions.ftRegularExpr | TSearchOptions.ftEntireScope };
      // "(abc" has no closing bracket, so `FindAll` raises. The "screen" line that follows still
      // produces output containing the memo's text.
      Assert.ThrowsAny<Exception>(() => D.FindAll());
      App.HandleInputLine("screen");
      Assert.Contains("abc", Out.ToString());
    }

    [Fact]
    public void IncrementalSearchFollowsTheTypedCharacters()
    {
      // a match that ends with the text is found
      M.Lines.Text = "abc xyz";
      // Ctrl+E starts incremental search, each typed character lengthens the search string, and
      // Escape ends the search. The caret stays at 7, the end of "xyz" at the end of the text.
      foreach (string l in new[] { "key Ctrl+E", "type xyz", "key Escape" }) App.HandleInputLine(l);
      Assert.Equal((7, "xyz"), (M.CaretStrPos, M.IncSearchStr));
      M.Lines.Text = "abc abd abd";
      M.CaretStrPos = 0;
      // "ab" is found at 0. Adding "d" moves the search to "abd" at 4, with the caret at its end,
      // 7.
      foreach (string l in new[] { "key Ctrl+E", "type ab", "type d" }) App.HandleInputLine(l);
      Assert.Equal((7, "abd"), (M.CaretStrPos, M.IncSearchStr));
      // a character that cannot extend the match is dropped; Back shortens the string
      App.HandleInputLine("type q");
      App.HandleInputLine("key Back");
      Assert.Equal("ab", M.IncSearchStr);
      Assert.Equal(2, M.CaretStrPos);
      App.HandleInputLine("key Escape");
      // Once the search has ended, typing inserts at the caret, 2.
      App.HandleInputLine("type z");
      Assert.StartsWith("abzc abd", M.Lines.Text);
    }
  }
}
