/*
 * Drives the completion popups of a TSyntaxMemo on a shown form by feeding the Application input
 * lines, as a user would type them. The constructor creates the form F and memo M used by most
 * tests and points App.Output at Out. Do runs input lines and returns the memo text with its line
 * breaks written as "|". Screen returns what one "screen" line prints. The "Application"
 * collection keeps these tests from running in parallel with the other tests that share the global
 * Application.
 */
using System;
using System.IO;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using lorvoRo;
using selnoRo;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>The auto-complete popup, parameter completion and code templates on a shown memo.</summary>
  [Collection("Application")]
  public class CompletionTests : IDisposable
  {
    readonly TForm F = new TForm(null);
    readonly TSyntaxMemo M;
    readonly StringWriter Out = new StringWriter();

    public CompletionTests()
    {
      M = new TSyntaxMemo(F) { Parent = F, Align = TAlign.alClient };
      F.Show();
      // Focus goes to M so that the typed text and shortcuts from the input lines reach it.
      M.SetFocus();
      App.Output = Out;
    }
    /// <summary>
    /// Freeing F also frees M and the popups created with F as their owner.
    /// </summary>
    public void Dispose() => F.Free();

    static TApplication App => Borland.Vcl.Forms.Unit.Application;

    string Do(params string[] Input)
    {
      foreach (string l in Input) App.HandleInputLine(l);
      return M.Lines.Text.Replace("\r\n", "|");
    }

    [Fact]
    public void AutoCompleteListsMatchingWordsAndInsertsTheChoice()
    {
      TAutoCompletePopup P = new TAutoCompletePopup(F) { SyntMemo = M };
      P.Items.Text = "begin\r\nbreak\r\nend";
      // Ctrl+Space after "b" lists only the items that start with "b", so "end" is left out.
      Do("type x b", "key Ctrl+Space");
      Assert.True(P.Visible);
      Assert.EndsWith("list:\n  begin\n  break\n", Screen());
      // typing on filters the list; Enter inserts the chosen word over the typed part
      Assert.Equal("x br", Do("type r"));
      Assert.EndsWith("list:\n  break\n", Screen());
      Assert.Equal("x break", Do("key Enter"));
      Assert.False(P.Visible);
      // a word typed out in full closes the list by itself; Escape closes it unchanged
      Assert.Equal("x break end", Do("type  e", "key Ctrl+Space", "type nd"));
      Assert.False(P.Visible);
      // Down moves the selection, but Escape closes the list without inserting, so the text stays
      // "b".
      Assert.Equal("x break end b", Do("type  b", "key Ctrl+Space", "key Down", "key Escape"));
      Assert.False(P.Visible);
    }

    [Fact]
    public void AnOpenListClosesWhenItsMemoGoes()
    {
      TForm E = new TForm(null);
      TSyntaxMemo m = new TSyntaxMemo(E) { Parent = E };
      E.Show();
      m.SetFocus();
      TAutoCompletePopup P = new TAutoCompletePopup(F) { SyntMemo = m };
      P.Items.Text = "begin";
      Do("type b", "key Ctrl+Space");
      Assert.True(P.Visible);
      // The popup is owned by F, not E, yet freeing E (and with it m) closes the list.
      E.Free();
      Assert.False(P.Visible);
      P.Free();
    }

    [Fact]
    public void AnOpenListStaysWhileTheMemoItselfIsNamed()
    {
      TAutoCompletePopup P = new TAutoCompletePopup(F) { SyntMemo = M };
      P.Items.Text = "begin";
      Do("type b", "key Ctrl+Space");
      // The same message keeps the list open when its last argument is M's own handle, and closes
      // it when that argument is 0.
      Borland.Vcl.Windows.Unit.SendMessage(M.Handle, 0xB104, 1, (int)M.Handle);
      Assert.True(P.Visible);
      Borland.Vcl.Windows.Unit.SendMessage(M.Handle, 0xB104, 1, 0);
      Assert.False(P.Visible);
    }

    [Fact]
    public void AutoCompleteOpensByItselfAfterTheStartString()
    {
      // The list opens only after "." is typed and Delay milliseconds pass, so the 250 ms wait
      // goes past the 200 ms delay.
      TAutoCompletePopup P = new TAutoCompletePopup(F) { SyntMemo = M, StartString = ".", Delay = 200 };
      P.Items.Text = "Length\r\nLeft";
      Do("type s.");
      Assert.False(P.Visible);
      Do("wait 250");
      Assert.True(P.Visible);
      // Down moves from the first item, "Length", to "Left".
      Assert.Equal("s.Left", Do("key Down", "key Enter"));
    }

    [Fact]
    public void ParamCompletionShowsTheDeclarationsOfTheCallAtTheCaret()
    {
      TParamCompletion P = new TParamCompletion(F) { SyntMemo = M };
      string name = null; int num = -1;
      // The handler records the function name and parameter index it is asked about, and gives
      // declarations only for "max".
      P.OnGetParams = (s, n, i) => { name = n; num = i; if (n == "max") P.Items.Add("max(int a, int b)"); };
      // The nested call f(1, 2) is already closed, so the call at the caret is max, and after one
      // comma the index is 1.
      Do("type y = max(f(1, 2), ");
      Do("key Ctrl+Shift+Space");
      Assert.Equal(("max", 1, true), (name, num, P.Visible));
      // the parameter at the caret is painted bold
      var runs = ((Borland.Vcl.Controls.THintWindow)P.Popup).Canvas.Texts.FindAll(t => t.Kind == Borland.Vcl.Graphics.TTextRecord.TKind.Text);
      // The hint is painted as one text run per part, split where the parameters begin, so runs[1]
      // is " int b)", the parameter at the caret.
      Assert.Equal("max(int a,| int b)", string.Join("|", runs.ConvertAll(t => t.Text)));
      Assert.Equal(Borland.Vcl.Graphics.TFontStyles.fsBold, runs[1].Style);
      // outside a call, or for a function without declarations, nothing shows
      Do("key Escape", "key Home");
      // Home puts the caret at the start of the line, outside any call, so Execute finds nothing
      // to show.
      Assert.False(P.Execute());
      Assert.False(P.Visible);
      // The handler is still asked about g, with index 0, but adds no declaration, so Execute
      // returns false.
      Do("key End", "type g(");
      Assert.False(P.Execute());
      Assert.Equal(("g", 0), (name, num));
    }

    [Fact]
    public void TemplatePopupInsertsTheCodeOfTheChosenTemplate()
    {
      // The list merges the popup's own Templates with the CodeTemplates of the memo's lexer.
      ixteLio.TSyntAnalyzer A = AnalyzerTests.MakeLexer();
      M.SyntaxAnalyzer = A;
      TTemplatePopup P = new TTemplatePopup(F) { SyntMemo = M };
      ixteLio.TCodeTemplate t = P.Templates.Add();
      t.Name = "ifb"; t.Description = "if block"; t.Code.Text = "if x then\r\nbegin\r\nend";
      t = A.CodeTemplates.Add();
      t.Name = "whb"; t.Code.Text = "while x do";
      Do("key Ctrl+J");
      Assert.EndsWith("list:\n  ifb if block\n  whb\n", Screen());
      Assert.Equal("if x then|begin|end", Do("key Enter"));
      // typing the start of a name narrows the list; the lexer's templates and descriptions can be left out
      Assert.Equal("if x then|begin|end while x do", Do("type  w", "key Ctrl+J", "key Enter"));
      P.Options = TCodeTemplateOptions.ctIncludeOwn;
      // Enter starts a new line first, so no typed word narrows the list.
      Do("key Enter", "key Ctrl+J");
      Assert.EndsWith("list:\n  ifb\n", Screen());
    }

    [Fact]
    public void TheTypedWordSelectsTemplatesByName()
    {
      M.SyntaxAnalyzer = AnalyzerTests.MakeLexer();
      TTemplatePopup P = new TTemplatePopup(F) { SyntMemo = M };
      foreach (string[] nc in new[] { new[] { "fori", "for i := 0 to n do" }, new[] { "whiled", "while x do" } })
      {
        ixteLio.TCodeTemplate t = M.SyntaxAnalyzer.CodeTemplates.Add();
        t.Name = nc[0]; t.Code.Text = nc[1];
      }
      // A fully typed name inserts its template at once, replacing the name, and no list is shown.
      Assert.Equal("for i := 0 to n do", Do("type fori", "key Ctrl+J"));
      // The partial name "wh" matches only "whiled", but the list still opens and waits for Enter.
      Do("key Enter", "type wh", "key Ctrl+J");
      Assert.EndsWith("list:\n  whiled\n", Screen());
      Assert.Equal("for i := 0 to n do|while x do", Do("key Enter"));
    }

    [Fact]
    public void TemplatesDialogEditsACopyWrittenBackOnOkOnly()
    {
      ixteLio.TSyntAnalyzer A = AnalyzerTests.MakeLexer();
      ixteLio.TCodeTemplate fori = A.CodeTemplates.Add();
      fori.Name = "fori";
      fori.Code.Text = "for i := 0 to n do";
      foreach (string button in new[] { "Button2", "Button1" })
      {
        // The script adds "whiled" with a description and code, then tries to add "FORI", which is
        // refused, and ends with Cancel on the first pass and OK on the second. That is why the
        // count is 1 and then 2.
        App.Input = new StringReader("click AddBtn\nset Edit1.Text whiled\nset Edit2.Text while loop\nclick Button1\nclick SyntaxMemo2\n"
          + "type while x do\nclick AddBtn\nset Edit1.Text FORI\nclick Button1\nscreen\nclick " + button);
        Assert.Equal(button == "Button1", ecCodeTemplListDlg.Unit.EditTemplates(A.CodeTemplates, A));
        Assert.Equal(button == "Button1" ? 2 : 1, A.CodeTemplates.Count);
      }
      Assert.Equal(("whiled", "while loop", "while x do"), (A.CodeTemplates[1].Name, A.CodeTemplates[1].Description, A.CodeTemplates[1].Code.Text.TrimEnd()));
      // showing a template leaves its code as it is
      Assert.Equal("for i := 0 to n do", A.CodeTemplates[0].Code.Text.TrimEnd());
      // a name that a template already has is refused
      Assert.Contains("[error] Template name \"FORI\" is empty or used.\n== Code templates ==\n[ListBox1] list:\n    fori\n  > whiled\n", Out.ToString());
    }

    string Screen()
    {
      // Clearing Out first leaves only this dump in the returned text.
      Out.GetStringBuilder().Clear();
      App.HandleInputLine("screen");
      return Out.ToString();
    }
  }
}
