/*
 * Checks the editors that the design package registers: component editor verbs, the dialogs they
 * open, and property editors. A small designer class counts Modified calls, so each test can see
 * that a dialog's OK marked the form changed and Cancel did not. Verb sets the input lines for the
 * dialog before running the verb. The constructor registers the package and gives each test a new
 * output writer, and Dispose empties the input so no lines carry over to another test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Borland.Vcl.Design.DesignEditors;
using Borland.Vcl.Design.DesignIntf;
using Borland.Vcl.Forms;
using ecPropManager;
using ixteLio;
using lorvoRo;
using Xunit;
using Design = Borland.Vcl.Design.DesignIntf.Unit;

namespace SyntEdit.Tests
{
  /// <summary>The design package registered with the IDE's stand-in, its editors and dialogs.</summary>
  [Collection("Application")]
  public class DesignPackageTests : IDisposable
  {
    /// <summary>
    /// Counts calls to Modified; tests compare Changes after each verb.
    /// </summary>
    class TDesigner : IDesigner { public int Changes; public void Modified() => Changes++; }

    readonly TForm F = new TForm(null);
    readonly TDesigner D = new TDesigner();
    static TApplication App => Borland.Vcl.Forms.Unit.Application;

    public DesignPackageTests()
    {
      ecSyntCEreg.Unit.Register();
      App.Output = new StringWriter();
    }
    public void Dispose() { App.Input = new StringReader(""); F.Free(); }

    /// <summary>Runs a verb with the user's input for the dialog it opens.</summary>
    void Verb(TComponentEditor E, int Index, params string[] Input)
    {
      App.Input = new StringReader(string.Join("\n", Input));
      E.ExecuteVerb(Index);
    }

    [Fact]
    public void MemoEditorEditsTheTextInTheSampleEditorAndWritesItBackOnOk()
    {
      TSyntaxMemo m = new TSyntaxMemo(F) { Name = "Memo1", UserStyles = new TSyntStyles(F) };
      m.UserStyles.Styles.Add().DisplayName = "Red";
      m.Lines.Text = "one";
      TComponentEditor e = Design.GetComponentEditor(m, D);
      Assert.Equal(2, e.GetVerbCount());
      Assert.Equal(new[] { "Customize...", "Edit text..." }, new[] { e.GetVerb(0), e.GetVerb(1) });
      // the typed word is given the style picked in the styles combo
      string[] edit = { "key Ctrl+End", "type  two", "key Shift+Ctrl+Left", "click UserStylesCombo1", "key Down" };
      // Button2 cancels: text, user ranges and change count stay as they were.
      Verb(e, 1, [.. edit, "click Button2"]);
      Assert.Equal(("one", 0, 0), (m.Lines.Text, m.UserRanges.Count, D.Changes));
      // screen dumps the dialog before OK, for the combo and button checks below.
      Verb(e, 1, [.. edit, "screen", "click Button1"]);
      Assert.Equal(("one two", 1, 1), (m.Lines.Text, m.UserRanges.Count, D.Changes));
      TUserRange r = (TUserRange)m.UserRanges[0];
      // The selected word "two" spans 4 to 7 of "one two" and takes the Red style picked with
      // Down.
      Assert.Equal((4, 7, "Red"), (r.StartPos, r.EndPos, r.Style));
      Assert.Contains("[UserStylesCombo1] combo: Red", App.Output.ToString());
      Assert.Contains("[Button1] button: OK\n[Button2] button: Cancel", App.Output.ToString());
      // with no input left the dialog is cancelled
      Verb(e, 1);
      Assert.Equal(1, D.Changes);
    }

    [Fact]
    public void RegistrationGivesTheAnalyzerAndLocalizerTheirEditors()
    {
      // Each class gets its own editor, seen through its first verb text.
      Assert.Equal("Lexer proprties ...", Design.GetComponentEditor(new TSyntAnalyzer(F), D).GetVerb(0));
      Assert.Equal("Edit...", Design.GetComponentEditor(new TecLocalizer(F), D).GetVerb(0));
    }

    [Fact]
    public void PropertyEditorsOfferStyleAndBlockNamesAndEditMemoLines()
    {
      TSyntAnalyzer a = new TSyntAnalyzer(F);
      a.Formats.Add().DisplayName = "Keyword";
      a.Formats.Add().DisplayName = "Comment";
      TTokenRule r = a.TokenRules.Add();
      TPropertyEditor p = Design.GetPropertyEditor(r, "StyleName", D);
      Assert.True((p.GetAttributes() & TPropertyAttributes.paValueList) != 0);
      List<string> values = new List<string>();
      // GetValues calls the callback once per style, in the order the styles were added.
      p.GetValues(values.Add);
      Assert.Equal(new[] { "Keyword", "Comment" }, values);
      TPropertyEditor lines = Design.GetPropertyEditor(new TSyntaxMemo(F), "Lines", D);
      // The Lines editor opens a dialog, and its value cannot be typed in directly.
      Assert.Equal(TPropertyAttributes.paDialog | TPropertyAttributes.paReadOnly, lines.GetAttributes());
    }

    [Fact]
    public void LocalizerDialogTakesTheOwnersTextsAndSavesAndOpensThem()
    {
      F.Caption = "Main";
      TecLocalizer l = new TecLocalizer(F);
      string f = Path.GetTempFileName();
      try
      {
        // Texts are saved to f first, so opening f afterwards brings back the owner's texts, which
        // Button1 then writes to the localizer.
        Verb(Design.GetComponentEditor(l, D), 0, "click Button4", "click ToolButton2", "file " + f,
          "click Button3", "screen", "click ToolButton1", "file " + f, "click Button1");
        Assert.Equal("[TForm]\r\nTForm.Caption=Main\r\n", File.ReadAllText(f));
        Assert.Equal("[TForm]\r\nTForm.Caption=Main\r\n", l.Properties.Text);
        string o = App.Output.ToString();
        Assert.Contains("[ToolBar1] toolbar: [Open...] [Save...]", o);
        // the dialogs' texts have taken the place of the owner's
        Assert.DoesNotContain("TForm.Caption", o);
        Assert.Contains("[TAutoReplDlg]", o);
        Assert.Contains("[TCodeTemplatesDlg]", o);
      }
      finally { File.Delete(f); }
    }

    [Fact]
    public void TemplatePopupEditorMarksTheFormModifiedOnOk()
    {
      selnoRo.TTemplatePopup p = new selnoRo.TTemplatePopup(F);
      TComponentEditor e = Design.GetComponentEditor(p, D);
      // Cancelling leaves the form unmarked.
      Verb(e, 0, "click Button2");
      Assert.Equal(0, D.Changes);
      // After a template named "fori" is added and two OK clicks follow, the form is marked
      // modified once.
      Verb(e, 0, "click AddBtn", "set Edit1.Text fori", "click Button1", "click Button1");
      Assert.Equal(("fori", 1), (p.Templates[0].Name, D.Changes));
    }

    [Fact]
    public void LocalizerAndPropertyListDialogsWriteBackOnlyOnOk()
    {
      TecLocalizer l = new TecLocalizer(F);
      l.Properties.Text = "a=1";
      TComponentEditor e = Design.GetComponentEditor(l, D);
      // Typing "0" after "a=1" and cancelling leaves the text as it was.
      Verb(e, 0, "key Ctrl+End", "type 0", "click Button2");
      Assert.Equal("a=1\r\n", l.Properties.Text);
      Verb(e, 0, "key Ctrl+End", "type 0", "click Button1");
      // OK writes "a=10" back and marks the form modified.
      Assert.Equal("a=10\r\n", l.Properties.Text);
      Assert.Equal(1, D.Changes);

      TPropsManager pm = new TPropsManager(F);
      e = Design.GetComponentEditor(pm, D);
      Assert.Equal("Edit property list", e.GetVerb(0));
      Verb(e, 0, "type Memo1.Text", "click Button1");
      Assert.Equal("Memo1.Text", pm.Properties.Text.TrimEnd());
      // OK in the property list dialog adds a second change.
      Assert.Equal(2, D.Changes);
    }
  }
}
