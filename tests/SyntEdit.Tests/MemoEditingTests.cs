using System;
using System.IO;
using System.Linq;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Types;
using ecKeyMap;
using lorvoRo;
using Xunit;
using W = Borland.Vcl.Windows.Unit;

namespace SyntEdit.Tests
{
  /// <summary>Editing through a memo on a shown form, with the keys sent as the program's input.</summary>
  [Collection("Application")]
  public class MemoEditingTests : IDisposable
  {
    readonly TForm F = new TForm(null);
    readonly TSyntaxMemo M;
    readonly StringWriter Out = new StringWriter();

    public MemoEditingTests()
    {
      M = new TSyntaxMemo(F) { Parent = F, Align = TAlign.alClient, SyntaxAnalyzer = AnalyzerTests.MakeLexer() };
      F.Show();
      M.SetFocus();
      App.Output = Out;
    }
    public void Dispose() => F.Free();

    static TApplication App => Borland.Vcl.Forms.Unit.Application;
    static string Clip { get => Borland.Vcl.Clipbrd.Unit.Clipboard().AsText; set => Borland.Vcl.Clipbrd.Unit.Clipboard().AsText = value; }

    /// <summary>Carries out the input lines and answers the text, with "|" for each line break.</summary>
    string Do(params string[] Input)
    {
      foreach (string l in Input) App.HandleInputLine(l);
      Assert.Equal("", Out.ToString());
      return M.Lines.Text.Replace("\r\n", "|");
    }

    [Fact]
    public void TypingInsertsAtTheCaretAndANewLineKeepsTheIndent()
    {
      Assert.Equal("  if x|  y", Do("type   if x", "key Enter", "type y"));
      Assert.Equal(new TPoint(3, 1), M.CaretPos);
      Assert.Equal("#  if x|  y", Do("key Ctrl+Home", "type #"));
    }

    [Fact]
    public void BackspaceAndDeleteRemoveCharactersAndJoinLines()
    {
      Assert.Equal("abc|d", Do("type abc", "key Enter", "type de", "key Back"));
      Do("key Home");
      // backspace is enabled at column 0 of a later line and past column 0 of the first
      Assert.True(M.IsCommandEnabled(ecCmdConst.Unit.smDeleteLastChar, null));
      Assert.Equal("abcd", Do("key Back"));
      Assert.True(M.IsCommandEnabled(ecCmdConst.Unit.smDeleteLastChar, null));
      Assert.Equal(new TPoint(3, 0), M.CaretPos);
      Assert.Equal("bcd", Do("key Ctrl+Home", "key Delete"));
      Assert.Equal("bc", Do("key End", "key Left", "key Delete"));
      Assert.Equal("bcx", Do("key Enter", "type x", "key Ctrl+Home", "key End", "key Delete"));
      // with a selection both remove just the selection
      Assert.Equal("x", Do("key Shift+Home", "key Back"));
      Assert.Equal("xabc", Do("key End", "type abcd", "key Shift+Left", "key Delete"));
      // past the line end Delete pulls the next line up to the caret column
      Assert.Equal("xabc  y", Do("key Ctrl+End", "key Enter", "type y", "key Up", "key End", "key Right", "key Right", "key Delete"));
    }

    [Fact]
    public void ShiftArrowsSelectFromTheAnchor()
    {
      Do("type one two", "key Enter", "type three", "key Ctrl+Home", "key Shift+Right", "key Shift+Right");
      Assert.Equal((0, 2, "on"), (M.SelStart, M.SelLength, M.SelText));
      Do("key Shift+Left");
      Assert.Equal("o", M.SelText);
      Do("key Shift+Down");
      Assert.Equal("one two\r\nt", M.SelText);
      Do("key Right");
      Assert.Equal(0, M.SelLength);
      // backwards from the line end the anchor stays at the right
      Do("key Up", "key End", "key Shift+Ctrl+Left");
      Assert.Equal((4, "two"), (M.SelStart, M.SelText));
      Assert.Equal("one 2|three", Do("type 2"));
      // with persistent blocks an edit before the selection moves it whole
      M.Options |= TSyntaxMemoOptions.soPersistentBlocks;
      M.SetSelection(8, 3);
      M.Lines.Insert(0, "x");
      Assert.Equal((11, "hre"), (M.SelStart, M.SelText));
      M.Options &= ~TSyntaxMemoOptions.soPersistentBlocks;
      Assert.Equal("one 2|three", Do("key Ctrl+Home", "key Shift+Down", "key Delete", "key End"));
      // two-key commands: Ctrl+K N upper-cases the selection, Ctrl+K O at the text end changes nothing
      Assert.Equal("ONE 2|three", Do("key Shift+Home", "key Ctrl+K", "key N"));
      Assert.Equal("ONE 2|three", Do("key Ctrl+End", "key Ctrl+K", "key O"));
    }

    [Fact]
    public void ColumnSelectionTakesTheSameColumnsOfEachRow()
    {
      Do("type abcd", "key Enter", "type efgh", "key Enter", "type ijkl");
      Do("key Ctrl+Home", "key Right", "key Shift+Alt+Right", "key Shift+Alt+Right", "key Shift+Alt+Down");
      Assert.Equal((TSyntSelectionMode.msColumn, "bc\r\nfg\r\n"), (M.SelectMode, M.SelText));
      Do("key Ctrl+C");
      Assert.Equal("ad|eh|ijkl", Do("key Delete"));
      // the copied block pastes as a block
      Assert.Equal("adbc|ehfg|ijkl", Do("key End", "key Ctrl+V"));
      Assert.Equal("ad|eh|ijkl", Do("key Ctrl+Z"));
      // the column mode command (Ctrl+O C) makes plain shift moves select columns
      Do("key Ctrl+End", "key Ctrl+O", "key C", "key Shift+Left", "key Shift+Left", "key Shift+Left", "key Shift+Up");
      Assert.Equal("h\r\njkl\r\n", M.SelText);
    }

    [Fact]
    public void CutCopyAndPasteGoThroughTheKeyMappingAndTheClipboard()
    {
      Do("type one two", "key Shift+Ctrl+Left", "key Ctrl+C");
      Assert.Equal("two", Clip);
      Assert.Equal("one ", Do("key Ctrl+X"));
      Assert.Equal("twoone ", Do("key Home", "key Ctrl+V"));
      Assert.Equal("twoone two", Do("key Ctrl+End", "key Shift+Insert"));
      // a key mapping moves Copy to F5, so Ctrl+C copies no more
      M.KeyMapping = new TSyntKeyMapping(F);
      M.KeyMapping.SetKey(301, 0x74, 0);
      Do("key Shift+Home", "key Ctrl+C");
      Assert.Equal("two", Clip);
      Do("key F5");
      Assert.Equal("twoone two", Clip);
      // copy as RTF copies RTF once and leaves the option off
      M.ExecCommand(ecCmdConst.Unit.smCopyAsRTF, null);
      Assert.StartsWith("{\\rtf", Clip);
      Assert.Equal(0u, (uint)(M.Options & TSyntaxMemoOptions.soCopyAsRTF));
      // pasted tabs become spaces up to the next tab stop
      Clip = "x\ty";
      Assert.Equal("x" + new string(' ', M.TabList.NextTab(1) - 1) + "y", Do("key Delete", "key Ctrl+V"));
    }

    [Fact]
    public void ReadOnlyTextIsCopiedButNotMovedAway()
    {
      M.SyntaxAnalyzer.Formats[1].ReadOnly = true; // the comment style
      M.Lines.Text = "a // c\r\nb";
      App.ProcessMessages();
      M.SetSelection(2, 4);
      M.MoveText(new TPoint(1, 1), false);
      Assert.Equal("a // c|b", Do());
      M.MoveText(new TPoint(1, 1), true);
      Assert.Equal("a // c|b// c", Do());
    }

    [Fact]
    public void UndoAndRedoRestoreTheText()
    {
      Assert.Equal("a", Do("type ab", "key Back"));
      Assert.Equal("ab", Do("key Ctrl+Z"));
      Assert.Equal("", Do("key Ctrl+Z"));
      // redo takes one step at a time
      Assert.Equal("a", Do("key Ctrl+Shift+Z"));
      Assert.Equal("ab", Do("key Ctrl+Shift+Z"));
      Assert.Equal("a", Do("key Ctrl+Shift+Z"));
      // typing is undone as a group, and so are backspaces
      Assert.Equal("a|xy", Do("key Enter", "type xyz", "key Back"));
      Assert.Equal("a|xyz", Do("key Alt+Back"));
      Assert.Equal("a", Do("key Ctrl+Z"));
      // an undone cut gives the selection back
      Assert.Equal("", Do("key Ctrl+A", "key Ctrl+X"));
      Assert.Equal("a", Do("key Ctrl+Z"));
    }

    [Fact]
    public void InsertKeyTogglesOverwriting()
    {
      Do("type abcd", "key Home", "key Insert");
      Assert.True(M.ReplaceMode);
      Assert.Equal("XYcd", Do("type XY"));
      Assert.Equal("XYcdZ", Do("key End", "type Z"));
      Assert.Equal("XYcd", Do("key Ctrl+Z"));
      Assert.Equal("abcd", Do("key Ctrl+Z"));
      Assert.Equal("aQbcd", Do("key Insert", "key Home", "key Right", "type Q"));
      Assert.False(M.ReplaceMode);
    }

    [Fact]
    public void MouseDragSelectsAndAltDragSelectsAColumn()
    {
      Do("type abcd", "key Enter", "type efgh");
      void Drag(TPoint from, TPoint to, bool alt)
      {
        W.SetKeyDown(W.VK_MENU, alt);
        W.SendMessage(M.Handle, (uint)Borland.Vcl.Messages.Unit.WM_LBUTTONDOWN, 1, (from.Y + 1) << 16 | from.X);
        W.SendMessage(M.Handle, (uint)Borland.Vcl.Messages.Unit.WM_MOUSEMOVE, 1, (to.Y + 1) << 16 | to.X);
        W.SendMessage(M.Handle, (uint)Borland.Vcl.Messages.Unit.WM_LBUTTONUP, 0, (to.Y + 1) << 16 | to.X);
        W.SetKeyDown(W.VK_MENU, false);
      }
      Drag(M.CaretToMouse(1, 0), M.CaretToMouse(3, 1), true);
      Assert.Equal((TSyntSelectionMode.msColumn, "bc\r\nfg\r\n"), (M.SelectMode, M.SelText));
      Do("key Ctrl+End");
      Drag(M.CaretToMouse(1, 0), M.CaretToMouse(3, 1), false);
      Assert.Equal((TSyntSelectionMode.msNormal, "bcd\r\nefg"), (M.SelectMode, M.SelText));
    }

    [Fact]
    public void PaintedTextCarriesTheStyleColours()
    {
      M.SyntaxAnalyzer.Formats[0].Font.Color = TColor.clRed;
      Do("type begin x end");
      App.ProcessMessages();
      TTextRecord[] runs = M.Canvas.Texts.Where(t => t.Kind == TTextRecord.TKind.Text && t.X >= M.Gutter.Width).ToArray();
      Assert.Equal("begin x end", string.Join(" ", runs.Select(t => t.Text.Trim()).Where(s => s != "")));
      Assert.Equal(TColor.clRed, runs.Single(t => t.Text == "begin").Color);
      Assert.Equal(TColor.clRed, runs.Single(t => t.Text == "end").Color);
      Assert.NotEqual(TColor.clRed, runs.Single(t => t.Text == "x").Color);
    }
  }
}
