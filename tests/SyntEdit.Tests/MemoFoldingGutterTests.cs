using System.Linq;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Types;
using lorvoRo;
using Xunit;
using Cmd = ecCmdConst.Unit;

namespace SyntEdit.Tests
{
  /// <summary>Folding, bookmarks, markers and gutter, and synchronous editing: a memo on a
  /// shown form with the begin...end lexer, driven by input lines, messages and its commands.</summary>
  [Collection("Application")]
  public class MemoFoldingGutterTests
  {
    const string Text = "begin\r\n  x := 1;\r\n  y := 2;\r\nend\r\nz := 3;";
    const int WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202, WM_RBUTTONDOWN = 0x204, WM_RBUTTONUP = 0x205;
    const int Row = 15, TextLeft = 34, CharW = 8;

    static TSyntaxMemo MakeMemo(string text = Text)
    {
      TForm f = new TForm(null);
      f.Width = 600; f.Height = 400;
      TSyntaxMemo m = new TSyntaxMemo(f);
      m.Parent = f;
      m.Align = TAlign.alClient;
      m.SyntaxAnalyzer = AnalyzerTests.MakeLexer();
      m.Lines.Text = text;
      m.Gutter.ExpandButtons.Assign(null); // fold buttons painted as "+" and "-"
      f.Show();
      m.SetFocus();
      Borland.Vcl.Forms.Unit.Application.ProcessMessages();
      return m;
    }

    static void Input(string line) => Borland.Vcl.Forms.Unit.Application.HandleInputLine(line);

    static void Click(TSyntaxMemo m, int x, int y, bool right = false)
    {
      Borland.Vcl.Windows.Unit.SendMessage(m.Handle, (uint)(right ? WM_RBUTTONDOWN : WM_LBUTTONDOWN), right ? 2 : 1, y << 16 | x);
      Borland.Vcl.Windows.Unit.SendMessage(m.Handle, (uint)(right ? WM_RBUTTONUP : WM_LBUTTONUP), 0, y << 16 | x);
    }

    static TTextRecord[] Paint(TSyntaxMemo m)
    {
      m.Invalidate(); m.Update();
      return m.Canvas.Texts.ToArray();
    }

    /// <summary>The text area as painted: the rows with text, "|" between them.</summary>
    static string Shown(TSyntaxMemo m)
    {
      return string.Join("|", Paint(m).Where(t => t.Kind == TTextRecord.TKind.Text && t.X >= TextLeft)
        .GroupBy(t => t.Y).OrderBy(g => g.Key).Select(g =>
        {
          char[] row = new string(' ', 80).ToCharArray();
          foreach (TTextRecord t in g)
            for (int i = 0; i < t.Text.Length; i++) row[(t.X - TextLeft) / t.CharWidth + i] = t.Text[i];
          return new string(row).TrimEnd();
        }));
    }

    /// <summary>The gutter's texts, "row:text" (fold buttons and line numbers).</summary>
    static string Gutter(TSyntaxMemo m)
    {
      return string.Join(" ", Paint(m).Where(t => t.Kind == TTextRecord.TKind.Text && t.X < m.Gutter.Width).Select(t => $"{t.Y / Row}:{t.Text}"));
    }

    [Fact]
    public void CollapsingABlockHidesItsLinesAndExpandingShowsThem()
    {
      TSyntaxMemo m = MakeMemo();
      Assert.Equal("begin|  x := 1;|  y := 2;|end|z := 3;", Shown(m));
      Assert.Equal("0:- 1:2 2:3 3:4 4:5", Gutter(m)); // a fold button stands for the number of its line

      m.ExecCommand(Cmd.smToggleCollapse, null);
      Assert.Equal("begin ...|z := 3;", Shown(m));
      Assert.Equal("0:+ 1:5", Gutter(m));
      Assert.Equal(1, m.IsLineCollapsed(0));
      Input("key Down");
      Assert.Equal(new TPoint(0, 4), m.CaretPos); // the hidden lines are skipped
      Click(m, TextLeft + 2 * CharW, Row + 5);
      Assert.Equal(new TPoint(2, 4), m.CaretPos); // the second row shows line 4

      // the fold button in the gutter expands it again, without a gutter click event
      int clicks = 0;
      m.OnGutterClick += (s, l, b, sh, xy) => clicks++;
      TRect btn = m.Gutter.ExpBtnRect(0, Row);
      Click(m, btn.Left + 1, btn.Top + 1);
      Assert.Equal("begin|  x := 1;|  y := 2;|end|z := 3;", Shown(m));
      Assert.Equal(0, clicks);
      Click(m, btn.Left + 1, btn.Top + 1);
      Assert.Equal("begin ...|z := 3;", Shown(m));

      // the caret put on a hidden line shows it
      m.CaretPos = new TPoint(0, 2);
      Assert.Equal("begin|  x := 1;|  y := 2;|end|z := 3;", Shown(m));
    }

    [Fact]
    public void AWrappedLineThatGetsShorterGivesBackItsRows()
    {
      TSyntaxMemo m = MakeMemo(string.Join(" ", Enumerable.Repeat("word", 40)) + "\r\nnext");
      m.WordWrap = true;
      Assert.Equal(4, Shown(m).Split('|').Length);
      m.SetSelection(4, 190);
      m.ClearSelection();
      Assert.Equal("word word|next", Shown(m));
      Assert.Equal(Row, Paint(m).Single(t => t.Text == "next").Y);
    }

    [Fact]
    public void SelectionNestedFullAndUserRangeFolds()
    {
      TSyntaxMemo m = MakeMemo("begin\r\n  a;\r\n  begin\r\n    b;\r\n  end;\r\n  c;\r\nend\r\nd;");
      m.SetSelection(7, 18); // from line 1 into line 3
      m.ExecCommand(Cmd.smCollapseSelection, null);
      Assert.Equal("begin|...|  end;|  c;|end|d;", Shown(m)); // the fold starts at column 0
      m.ExecCommand(Cmd.smFullExpand, null);

      // an inner fold stays folded while its outer one is folded and expanded
      m.ToggleCollapse(2);
      Assert.Equal("begin|  a;|  begin ...|  c;|end|d;", Shown(m));
      m.ToggleCollapse(0);
      Assert.Equal("begin ...|d;", Shown(m));
      m.ToggleCollapse(0);
      Assert.Equal("begin|  a;|  begin ...|  c;|end|d;", Shown(m));

      m.ExecCommand(Cmd.smFullCollapse, null);
      Assert.Equal("begin ...|d;", Shown(m));
      m.CollapseLevel = 1; // only the ranges of that level
      m.FullCollapse();
      Assert.Equal("begin|  a;|  begin ...|  c;|end|d;", Shown(m));
      m.ExecCommand(Cmd.smFullExpand, null);
      Assert.Equal("begin|  a;|  begin|    b;|  end;|  c;|end|d;", Shown(m));

      // a collapsible user range: a fold button on its first line, folded like a block
      m.UserRanges.AddRange(26, 39, true); // "b;" ... "c;"
      Assert.Equal(0, m.IsLineCollapsed(3));
      Assert.True(m.ToggleCollapse(3));
      Assert.Equal("begin|  a;|  begin|    ...|end|d;", Shown(m));
      Assert.False(m.ToggleCollapse(1)); // nothing to fold there
    }

    [Fact]
    public void FoldsFollowEditsAndGoWithTheirRange()
    {
      TSyntaxMemo m = MakeMemo();
      m.ToggleCollapse(0);
      m.CaretPos = new TPoint(0, 0);
      Input("key Enter");
      Assert.Equal("begin ...|z := 3;", Shown(m));
      Assert.Equal(1, m.IsLineCollapsed(1));
      Input("key Ctrl+Z");
      Assert.Equal(1, m.IsLineCollapsed(0));

      // "begin" becomes "beginX": the block is gone, and its fold with it
      Input("key End");
      Input("type X");
      Assert.Equal(-3, m.IsLineCollapsed(0));
      Assert.Equal("beginX|  x := 1;|  y := 2;|end|z := 3;", Shown(m));
    }

    [Fact]
    public void BookmarksMarkersAndLineNumbersInTheGutter()
    {
      TSyntaxMemo m = MakeMemo();
      Borland.Vcl.Controls.TImageList images = new Borland.Vcl.Controls.TImageList(null) { Width = 10, Height = 10 };
      for (int i = 0; i < 20; i++) images.Add(new TBitmap(), null);
      m.Gutter.Images = images;
      m.OnSetBookmark += (object s, TBookmark b, ref bool ok) => b.ImageIndex = 10 + b.BmIndex;

      m.CaretPos = new TPoint(2, 2);
      m.ExecCommand(Cmd.smSetBookmark1, null);
      m.CaretPos = new TPoint(0, 4);
      m.ExecCommand(Cmd.smSetBookmark3, null);
      // the bookmark images are drawn on their lines, which show no number then
      Assert.Equal(new[] { (2, 11), (4, 13) }, Paint(m).Where(t => t.Kind == TTextRecord.TKind.Frame && t.Rect.Right <= 12)
        .Select(t => (t.Y / Row, t.CharWidth)).ToArray());
      Assert.Equal("0:- 1:2 3:4", Gutter(m));

      m.ExecCommand(Cmd.smGotoBookmark1, null);
      Assert.Equal(new TPoint(2, 2), m.CaretPos);
      m.CaretPos = new TPoint(0, 0);
      Input("key Enter"); // bookmarks follow the text
      Assert.Equal(1, m.BookmarkForLine(3));
      Assert.Equal(3, m.BookmarkForLine(5));
      m.ExecCommand(Cmd.smGotoBookmark1, null);
      m.ExecCommand(Cmd.smSetBookmark1, null); // on its own line: removed
      Assert.Equal(-1, m.BookmarkForLine(3));

      // markers: swap goes back to the last one and leaves one where the caret was
      m.CaretPos = new TPoint(4, 2);
      m.ExecCommand(Cmd.smDropMarker, null);
      Assert.Contains(Paint(m), t => t.BrushColor == TColor.clRed && t.Rect.Left == TextLeft + 4 * CharW - 4 && t.Rect.Bottom == 3 * Row);
      m.CaretPos = new TPoint(1, 4);
      m.ExecCommand(Cmd.smSwapMarker, null);
      Assert.Equal(new TPoint(4, 2), m.CaretPos);
      m.ExecCommand(Cmd.smCollectMarker, null);
      Assert.Equal(new TPoint(1, 4), m.CaretPos);
      Assert.False(m.CollectMarker());

      m.LineNumbers.FirstLineNumber = 0;
      m.LineNumbers.NumberingStart = 3;
      Assert.Equal("1:- 2:0 3:1 4:2", Gutter(m)); // line 5 has an image
    }

    [Fact]
    public void AClickOnTheGutterReachesOnGutterClick()
    {
      TSyntaxMemo m = MakeMemo();
      int line = -1; TMouseButton button = TMouseButton.mbMiddle;
      m.OnGutterClick += (s, l, b, sh, xy) => { line = l; button = b; };
      Click(m, 5, 3 * Row + 5);
      Assert.Equal((3, TMouseButton.mbLeft), (line, button));
      Click(m, 5, 1 * Row + 5, true);
      Assert.Equal((1, TMouseButton.mbRight), (line, button));
      Click(m, TextLeft + 5, 2 * Row + 5); // the text area is no gutter
      Assert.Equal(1, line);
    }

    [Fact]
    public void SyncEditChangesEveryOccurrenceInItsRange()
    {
      TSyntaxMemo m = MakeMemo("ab := b + ab;\r\nb := ab;\r\nc := ab");
      m.SetSelection(0, 23); // the first two lines
      Assert.True(m.SyncEditing.AddCurSelection());
      Assert.Equal(0, m.SelLength);
      m.CaretStrPos = 0;
      Input("type x");
      Assert.Equal("xab := b + xab;\r\nb := xab;\r\nc := ab", m.Lines.Text.TrimEnd());
      Input("key Delete");
      Assert.Equal("xb := b + xb;\r\nb := xb;\r\nc := ab", m.Lines.Text.TrimEnd());
      m.CaretStrPos = 7; // after "b"
      Input("key Backspace");
      Assert.Equal("xb :=  + xb;\r\n := xb;\r\nc := ab", m.Lines.Text.TrimEnd());
      Input("key Ctrl+Z");
      Assert.Equal("xb := b + xb;\r\nb := xb;\r\nc := ab", m.Lines.Text.TrimEnd());

      // an edit across two words breaks their groups: nothing more is synchronized
      m.SetSelection(6, 5); // "b + x"
      Input("type Z");
      Assert.Equal(0, m.SyncEditing.Count);
      m.CaretStrPos = 0;
      Input("type q");
      Assert.Equal("qxb := Zb;\r\nb := xb;\r\nc := ab", m.Lines.Text.TrimEnd());
    }
  }
}
