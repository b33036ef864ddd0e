/*
 * Tests the text storage of TSyntMemoStrings: splitting text into lines and converting between
 * offsets and caret points. InsertTxt and DeleteTxt are checked together with the OnChange event,
 * which reports the position, the change in characters and the change in lines. The tests also
 * cover each kind of line break and the usual list operations. For files, they check saving and
 * loading in each text coding, how the coding is detected from a signature, and how the line-break
 * format is written.
 */
using System.IO;
using Borland.Vcl.Classes;
using Borland.Vcl.Types;
using evriLin;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>Text storage in TSyntMemoStrings.</summary>
  public class TextStorageTests
  {
    [Fact]
    public void TextLinesAndPositionsFollowEdits()
    {
      TSyntMemoStrings s = new TSyntMemoStrings();
      int lastPos = -2, lastCount = 0, lastLines = 0;
      // Records the arguments of the latest change.
      s.OnChange += (sender, pos, count, lines) => { lastPos = pos; lastCount = count; lastLines = lines; };
      s.Text = "begin\r\n  x := 1;\r\nend";
      Assert.Equal(3, s.Count);
      Assert.Equal("  x := 1;", s.get_Strings(1));
      // Assigning the whole text reports position -1.
      Assert.Equal(-1, lastPos);

      Assert.Equal(new TPoint(3, 1), s.StrToCaret(10));
      Assert.Equal(10, s.CaretToStr(new TPoint(3, 1)));
      // A column past the end stops at the line's end: 7 + 9 = 16.
      Assert.Equal(16, s.CaretToStr(new TPoint(99, 1)));

      s.InsertTxt("y;\r\n  ", 9);
      Assert.Equal(4, s.Count);
      Assert.Equal("  y;", s.get_Strings(1));
      Assert.Equal("  x := 1;", s.get_Strings(2));
      Assert.Equal((9, 6, 1), (lastPos, lastCount, lastLines));

      s.DeleteTxt(9, 6);
      Assert.Equal("begin\r\n  x := 1;\r\nend", s.Text);
      // A deletion reports negative counts.
      Assert.Equal((9, -6, -1), (lastPos, lastCount, lastLines));
      Assert.Equal(19, s.LineIndex(2));

      // Offsets here are zero-based: 20 is the "d" of "end" (18..20).
      s.DeleteTxt(20, 1);
      Assert.Equal("en", s.get_Strings(2));
    }

    [Theory]
    [InlineData("a\rb\rc", new[] { 0, 2, 4 })]
    [InlineData("a\nb\nc", new[] { 0, 2, 4 })]
    [InlineData("a\r\nb\r\nc", new[] { 0, 3, 6 })]
    [InlineData("a\r\n\nb\r\n", new[] { 0, 3, 4 })]
    public void LineBreaksOfEachKindEndOneLine(string text, int[] starts)
    {
      TSyntMemoStrings s = new TSyntMemoStrings();
      s.Text = text;
      Assert.Equal(starts.Length, s.Count);
      // In "a\r\n\nb\r\n", "\r\n" and "\n" each end one line, and the trailing break adds no line.
      for (int i = 0; i < starts.Length; i++) Assert.Equal(starts[i] + 1, s.LineIndex(i));
    }

    [Fact]
    public void LineListOperations()
    {
      TSyntMemoStrings s = new TSyntMemoStrings();
      s.Add("one");
      s.Add("two");
      Assert.Equal("one\r\ntwo", s.Text);
      // True here, where Text has no trailing break.
      Assert.True(s.IsNullEnd());
      s.Insert(1, "mid");
      s.set_Strings(0, "first");
      Assert.Equal("first\r\nmid\r\ntwo", s.Text);
      s.Delete(1);
      Assert.Equal("first\r\ntwo", s.Text);
      // Index 5 lies beyond the two lines and throws.
      Assert.Throws<EStringListError>(() => s.Insert(5, "x"));
      s.Text = "a\r\n";
      s.Add("b");
      // When the text ends in a break, Add keeps a break after the new line too.
      Assert.Equal("a\r\nb\r\n", s.Text);
      Assert.Equal(2, s.Count);
    }

    [Theory]
    [InlineData(TTextCoding.tcUnicode, new byte[] { 0xFF, 0xFE })]
    [InlineData(TTextCoding.tcSwapUnicode, new byte[] { 0xFE, 0xFF })]
    [InlineData(TTextCoding.tcUTF8, new byte[] { 0xEF, 0xBB, 0xBF })]
    public void FilesRoundTripInEachCoding(TTextCoding coding, byte[] signature)
    {
      string file = Path.GetTempFileName();
      try
      {
        TSyntMemoStrings s = new TSyntMemoStrings();
        // é and a CJK character make every coding carry text beyond ASCII.
        s.Text = "line \u00e9\u4e2d\r\nsecond";
        s.TextCoding = coding;
        s.SaveToFile(file);
        byte[] bytes = File.ReadAllBytes(file);
        // The file begins with the coding's signature bytes.
        Assert.Equal(signature, bytes[..signature.Length]);

        TSyntMemoStrings r = new TSyntMemoStrings();
        r.LoadFromFile(file);
        // LoadFromFile takes the coding from the signature.
        Assert.Equal(coding, r.TextCoding);
        Assert.Equal(s.Text, r.Text);
        Assert.Equal(2, r.Count);
      }
      finally { File.Delete(file); }
    }

    [Fact]
    public void AnsiFileKeepsItsBytes()
    {
      string file = Path.GetTempFileName();
      try
      {
        byte[] bytes = { (byte)'c', (byte)'a', (byte)'f', 0xE9, (byte)' ', (byte)'n', (byte)'a', 0xEF, (byte)'v', (byte)'e' };
        File.WriteAllBytes(file, bytes);
        TSyntMemoStrings s = new TSyntMemoStrings();
        // Bytes without a signature load as tcAnsi, each high byte one character, and saving
        // writes the same bytes back.
        s.LoadFromFile(file);
        Assert.Equal((TTextCoding.tcAnsi, "caf\u00e9 na\u00efve"), (s.TextCoding, s.Text));
        s.SaveToFile(file);
        Assert.Equal(bytes, File.ReadAllBytes(file));
      }
      finally { File.Delete(file); }
    }

    [Fact]
    public void SkipSignatureAndTextFormatShapeTheFile()
    {
      string file = Path.GetTempFileName();
      try
      {
        TSyntMemoStrings s = new TSyntMemoStrings();
        s.Text = "a\r\nb\rc\nd";
        s.TextCoding = TTextCoding.tcUTF8;
        // No signature is written, and every break, whatever its kind, is written as "\n".
        s.SkipSignature = true;
        s.TextFormat = TTextFormat.tfNL;
        s.SaveToFile(file);
        Assert.Equal("a\nb\nc\nd", File.ReadAllText(file));

        TSyntMemoStrings r = new TSyntMemoStrings();
        r.LoadFromFile(file);
        // With no signature the UTF-8 file reads as tcAnsi; its ASCII text is unchanged and still
        // makes four lines.
        Assert.Equal(TTextCoding.tcAnsi, r.TextCoding);
        Assert.Equal(4, r.Count);
      }
      finally { File.Delete(file); }
    }
  }
}
