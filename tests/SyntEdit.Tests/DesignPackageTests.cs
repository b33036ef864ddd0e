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
  /// <summary>J23: the design package registered with the IDE's stand-in, its editors and dialogs.</summary>
  [Collection("Application")]
  public class DesignPackageTests : IDisposable
  {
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
      TSyntaxMemo m = new TSyntaxMemo(F) { Name = "Memo1" };
      m.Lines.Text = "one";
      TComponentEditor e = Design.GetComponentEditor(m, D);
      Assert.Equal(2, e.GetVerbCount());
      Assert.Equal(new[] { "Customize...", "Edit text..." }, new[] { e.GetVerb(0), e.GetVerb(1) });
      Verb(e, 1, "key Ctrl+End", "type  two", "click Button2");
      Assert.Equal("one", m.Lines.Text);
      Assert.Equal(0, D.Changes);
      Verb(e, 1, "key Ctrl+End", "type  two", "click Button1");
      Assert.Equal("one two", m.Lines.Text);
      Assert.Equal(1, D.Changes);
      // with no input left the dialog is cancelled
      Verb(e, 1);
      Assert.Equal(1, D.Changes);
    }

    [Fact]
    public void RegistrationGivesTheAnalyzerAndLocalizerTheirEditors()
    {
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
      p.GetValues(values.Add);
      Assert.Equal(new[] { "Keyword", "Comment" }, values);
      TPropertyEditor lines = Design.GetPropertyEditor(new TSyntaxMemo(F), "Lines", D);
      Assert.Equal(TPropertyAttributes.paDialog | TPropertyAttributes.paReadOnly, lines.GetAttributes());
    }

    [Fact]
    public void LocalizerAndPropertyListDialogsWriteBackOnlyOnOk()
    {
      TecLocalizer l = new TecLocalizer(F);
      l.Properties.Text = "a=1";
      TComponentEditor e = Design.GetComponentEditor(l, D);
      Verb(e, 0, "key Ctrl+End", "type 0", "click Button2");
      Assert.Equal("a=1\r\n", l.Properties.Text);
      Verb(e, 0, "key Ctrl+End", "type 0", "click Button1");
      Assert.Equal("a=10\r\n", l.Properties.Text);
      Assert.Equal(1, D.Changes);

      TPropsManager pm = new TPropsManager(F);
      e = Design.GetComponentEditor(pm, D);
      Assert.Equal("Edit property list", e.GetVerb(0));
      Verb(e, 0, "type Memo1.Text", "click Button1");
      Assert.Equal("Memo1.Text", pm.Properties.Text.TrimEnd());
      Assert.Equal(2, D.Changes);
    }
  }
}
