using System;
using System.IO;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using lorvoRo;
using prileTor;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>J12 and J13: export, printing and preview of a memo's highlighted text.</summary>
  [Collection("Application")]
  public class ExportPrintTests : IDisposable
  {
    readonly TForm F = new TForm(null);
    readonly TSyntaxMemo M;

    public ExportPrintTests()
    {
      var A = AnalyzerTests.MakeLexer();
      A.Formats[0].Font.Style = TFontStyles.fsBold;   // Keyword
      A.Formats[1].Font.Color = TColor.clGreen;       // Comment
      A.Formats[1].BgColor = TColor.clYellow;
      M = new TSyntaxMemo(F) { Parent = F, Align = TAlign.alClient, SyntaxAnalyzer = A };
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
        Assert.Contains("<span style=\"color: #000000; font-weight: bold\">begin</span>", html);
        Assert.Contains("<span style=\"color: #008000; background-color: #ffff00\">// c {1}</span>", html);
        Assert.Contains("<span style=\"color: #000000\"> x; </span>", html);
        M.ExportToRtf(file);
        string rtf = File.ReadAllText(file);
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
      M.SelStart = 6; M.SelLength = 2;
      E.ExportSelection();
      Assert.Equal("x;", E.GetFormattedText());
      E.ExportRange(9, 200);
      Assert.Equal("// c {1}\r\nend", E.GetFormattedText());
      var H = new THTMLSyntExport(null) { SyntMemo = M };
      H.ExportRange(0, 3);
      Assert.Contains("<pre><span style=\"color: #000000; font-weight: bold\">beg</span></pre>", H.GetFormattedText());
    }
  }
}
