/*
 * Checks how a memo's highlighted text leaves the editor as HTML, RTF, plain text and printed
 * pages, and how the print, preview and page setup actions behave. Each test runs on one form and
 * memo built in the constructor, whose lexer makes keywords bold and comments green on yellow. The
 * print tests read what the print action recorded on the shared application printer. The dialog
 * tests feed a command script through the application's input and read the dialog screens from its
 * output.
 */
using System;
using System.IO;
using System.Linq;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using lorvoRo;
using prileTor;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>Export, printing and preview of a memo's highlighted text.</summary>
  [Collection("Application")]
  public class ExportPrintTests : IDisposable
  {
    /// <summary>
    /// The form owns the memo, so freeing it in Dispose releases the memo as well.
    /// </summary>
    readonly TForm F = new TForm(null);
    readonly TSyntaxMemo M;

    public ExportPrintTests()
    {
      // Formats 0 and 1 are the keyword and comment styles; the expected HTML and RTF spans below
      // depend on these settings.
      var A = AnalyzerTests.MakeLexer();
      A.Formats[0].Font.Style = TFontStyles.fsBold;   // Keyword
      A.Formats[1].Font.Color = TColor.clGreen;       // Comment
      A.Formats[1].BgColor = TColor.clYellow;
      M = new TSyntaxMemo(F) { Parent = F, Align = TAlign.alClient, SyntaxAnalyzer = A };
      // The braces in the comment must come out escaped in RTF, as the later assertion checks.
      M.Lines.Text = "begin x; // c {1}\r\nend";
    }
    public void Dispose() => F.Free();

    [Fact]
    public void HtmlAndRtfCarryTheStylesOfTheText()
    {
      string file = Path.GetTempFileName();
      try
      {
        M.ExportToHTML(file);
        string html = File.ReadAllText(file);
        // Bold keyword text still carries the default black colour before the weight.
        Assert.Contains("<span style=\"color: #000000; font-weight: bold\">begin</span>", html);
        Assert.Contains("<span style=\"color: #008000; background-color: #ffff00\">// c {1}</span>", html);
        Assert.Contains("<span style=\"color: #000000\"> x; </span>", html);
        M.ExportToRtf(file);
        string rtf = File.ReadAllText(file);
        // The RTF colour table starts empty, then black, white, green and yellow, so cf1 is black
        // text and cf3 with highlight4 is green on yellow.
        Assert.Contains("{\\colortbl ;\\red0\\green0\\blue0;\\red255\\green255\\blue255;\\red0\\green128\\blue0;\\red255\\green255\\blue0;}", rtf);
        Assert.Contains("{\\cf1\\highlight2\\cb2\\b begin}", rtf);
        Assert.Contains("{\\cf3\\highlight4\\cb4 // c \\{1\\}}{\\cf1\\highlight2\\cb2 \\par\r\n}", rtf);
      }
      finally { File.Delete(file); }
    }

    [Fact]
    public void TheSelectionOrARangeIsExported()
    {
      var E = new TPlainTextSyntExport(null) { SyntMemo = M };
      // Offsets 6 and 7 of "begin x; ..." hold "x;".
      M.SelStart = 6; M.SelLength = 2;
      E.ExportSelection();
      Assert.Equal("x;", E.GetFormattedText());
      // Offset 9 is the start of "//", and an end past the text's 22 characters still yields the
      // text up to its end.
      E.ExportRange(9, 200);
      Assert.Equal("// c {1}\r\nend", E.GetFormattedText());
      var H = new THTMLSyntExport(null) { SyntMemo = M };
      // A range that cuts a keyword keeps the keyword's style on the part taken.
      H.ExportRange(0, 3);
      Assert.Contains("<pre><span style=\"color: #000000; font-weight: bold\">beg</span></pre>", H.GetFormattedText());
    }

    [Fact]
    public void PrintingRecordsTheMemoPagesWithLineBreaksAtThePageEnd()
    {
      M.Lines.Clear();
      for (int i = 0; i < 120; i++) M.Lines.Add(i == 1 ? "then x61 = 183" : "line " + i);
      var P = new ecPrint.TecSyntPrinter(null) { Title = "doc" };
      var prn = Borland.Vcl.Printers.Unit.Printer();
      // Clearing the printer's pages first makes the page count below cover this print job only.
      prn.Pages.Clear();
      new ecActns.TecPrintAction(F) { Printer = P }.ExecuteTarget(M);
      Assert.True(P.PageCount > 1);
      Assert.Equal(P.PageCount, prn.Pages.Count);
      // The job's title is recorded as the printer's last document.
      Assert.Equal("doc", prn.Documents[prn.Documents.Count - 1]);
      Assert.StartsWith("line 0", prn.Pages[0].Text.TrimStart());
      // the tokens after a wider bold keyword, starting on half columns, keep all their letters
      Assert.Contains(" x61 = 183\n", prn.Pages[0].Text);
      // the next page goes on with the line after the last one of the page, under a page number footer
      string last = prn.Pages[0].Text.Split('\n').Last(l => l.StartsWith("line "));
      Assert.StartsWith("line " + (int.Parse(last.Substring(5)) + 1) + "\n", prn.Pages[1].Text);
      // laid out on the printer's page: the footer closes its printable height, its letters together
      Assert.Equal(prn.PageHeight, prn.Pages[1].Records.Last(r => r.Text == "Page 2").Rect.Bottom);
      Assert.Contains("Page 2\n", prn.Pages[1].Text);
      Assert.Contains("line 119", prn.Pages[P.PageCount - 1].Text);
      // the preview shows the printer's pages
      var V = new ecPrint.TecSyntPreview(F) { Parent = F, SyntPrinter = P };
      Assert.Equal(P.PageCount, V.PageCount);
    }

    [Fact]
    public void PrintingAgainLeavesOutLinesFoldedSince()
    {
      M.Lines.Text = "begin\r\n  x := 1;\r\nend\r\nafter";
      var P = new ecPrint.TecSyntPrinter(null);
      var print = new ecActns.TecPrintAction(F) { Printer = P };
      var prn = Borland.Vcl.Printers.Unit.Printer();
      print.ExecuteTarget(M);
      Assert.Contains("x := 1", prn.Pages[prn.Pages.Count - 1].Text);
      M.ToggleCollapse(0);
      P.Options |= lorvoRo.TSyntMemoPrintOptions.mpHideCollapsed;
      print.ExecuteTarget(M);
      Assert.DoesNotContain("x := 1", prn.Pages[prn.Pages.Count - 1].Text);
      Assert.Contains("after", prn.Pages[prn.Pages.Count - 1].Text);
    }

    [Fact]
    public void PageSetupShowsTheSettingsAndWritesEditsBackOnlyOnOk()
    {
      // Options start empty, so a checked box after OK is the dialog's doing.
      var P = new ecPrint.TecSyntPrinter(null) { MarginLeft = 1.5, Options = 0 };
      double bottom = P.MarginBottom;
      var A = new ecActns.TecPageSetupAction(F) { Printer = P };
      var App = Borland.Vcl.Forms.Unit.Application;
      App.Output = new StringWriter();
      // The script ends with Button2, which cancels, so the edits made before it must not reach
      // the printer.
      App.Input = new StringReader("screen\nset ComboBox1.ItemIndex 0\nset Edit1.Text 25.4\nset CheckBox5.Checked true\nclick Button2");
      A.ExecuteTarget(M);
      Assert.Equal((1.5, (TSyntMemoPrintOptions)0), (P.MarginLeft, P.Options));
      // The screen taken before the edits shows the stored left margin of 1.5.
      Assert.Contains("[Edit1] edit: 1.5\n", App.Output.ToString());
      // a negative margin is refused as the printer refuses it: shown again as kept, and OK waits
      App.Input = new StringReader("set ComboBox1.ItemIndex 0\nset Edit1.Text 25.4\nset Edit4.Text -5\n"
        + "set CheckBox5.Checked true\nclick Button1\nscreen\nclick Button1");
      A.ExecuteTarget(M);
      // With unit index 0, 25.4 in Edit1 becomes a margin of 1.0, rounded because the conversion
      // leaves a float remainder; the refused -5 leaves the bottom margin unchanged, and CheckBox5
      // maps to mpLineNumbers.
      Assert.Equal((1.0, bottom, TSyntMemoPrintOptions.mpLineNumbers), (Math.Round(P.MarginLeft, 9), P.MarginBottom, P.Options));
      Assert.Contains("[Edit4] edit: " + Borland.Vcl.SysUtils.Unit.FloatToStr(Math.Round(bottom * 25.4, 2)) + "\n", App.Output.ToString());
      // Running the action binds the printer to the memo it ran on.
      Assert.Same(M, P.SyntMemo);
    }

    [Fact]
    public void PreviewTurnsPagesByKeysAndClosesByTheCloseBox()
    {
      M.Lines.Clear();
      for (int i = 0; i < 200; i++) M.Lines.Add("line " + i);
      var P = new ecPrint.TecSyntPrinter(null);
      var App = Borland.Vcl.Forms.Unit.Application;
      App.Output = new StringWriter();
      // The trailing "rest" line must remain unread, proving the preview stops reading input at
      // "close".
      App.Input = new StringReader("key PgDn\nscreen\nkey End\nscreen\nclose\nrest");
      new ecActns.TecPreviewAction(F) { Printer = P }.ExecuteTarget(M);
      Assert.True(P.PageCount > 2);
      // Element 0 is the output before the first preview screen, so elements 1 and 2 are the
      // screens after PgDn and after End.
      string[] screens = App.Output.ToString().Split("== Print preview ==");
      Assert.Contains("\nline " + ((ecPrint.TPageBreak)P.FPageLines[1]).Line + "\n", screens[1]);
      Assert.Contains("\nline " + ((ecPrint.TPageBreak)P.FPageLines[P.PageCount - 1]).Line + "\n", screens[2]);
      Assert.Equal("rest", App.ReadInputLine());
    }
  }
}
