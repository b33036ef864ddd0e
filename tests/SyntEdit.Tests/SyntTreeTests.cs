/*
 * Tests a tree view linked to a memo that uses the begin...end lexer. Make builds the form, the
 * memo and the tree, logging each created node as "text@StartIdx". It then shows the form and
 * processes messages so that analysis finishes and the tree is filled. Shape renders a node and
 * its children as nested text for comparison.
 */
using System.Collections.Generic;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using ecSyntTree;
using lorvoRo;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>The syntax tree view beside a memo with the begin...end lexer.</summary>
  [Collection("Application")]
  public class SyntTreeTests
  {
    const string Text = "begin\r\n  x := 1;\r\n  begin\r\n    y := 2;\r\n  end\r\nend\r\nz := 3;";

    static (TSyntaxMemo, TSyntaxTreeView, List<string>) Make()
    {
      TForm f = new TForm(null);
      TSyntaxMemo m = new TSyntaxMemo(f) { Parent = f, Align = TAlign.alClient };
      m.SyntaxAnalyzer = AnalyzerTests.MakeLexer();
      m.Lines.Text = Text;
      TSyntaxTreeView t = new TSyntaxTreeView(f) { Parent = f };
      List<string> created = new List<string>();
      // The handler is set before SyntMemo so that the first build is logged too.
      t.OnCreateNode = (s, n, r) => created.Add(n.Text + "@" + r.StartIdx);
      t.SyntMemo = m;
      f.Show();
      Borland.Vcl.Forms.Unit.Application.ProcessMessages();
      return (m, t, created);
    }

    /// <summary>
    /// For an outer block holding one inner block, this gives "begin(begin)".
    /// </summary>
    static string Shape(TTreeNode n) => n == null ? "" : n.Text + (n.Count == 0 ? "" : "(" + string.Join(",", Kids(n)) + ")");
    static IEnumerable<string> Kids(TTreeNode n) { for (int i = 0; i < n.Count; i++) yield return Shape(n[i]); }

    [Fact]
    public void NodesNestLikeTheRangesAndAreBuiltAgainWhenAnalysisFinishes()
    {
      var (m, t, created) = Make();
      Assert.Equal("begin(begin)", Shape(t.Items.GetFirstNode()));
      Assert.Equal(new[] { "begin@0", "begin@6" }, created);
      // New text is analysed again, and the tree is rebuilt once messages are processed.
      m.Lines.Text = "begin\r\nend\r\nbegin\r\nend";
      Borland.Vcl.Forms.Unit.Application.ProcessMessages();
      // Two sibling blocks give two top-level nodes, neither with children.
      Assert.Equal(2, t.Items.Count);
      Assert.Null(t.Items.GetFirstNode().GetFirstChild());
    }

    [Fact]
    public void SelectedNodeFollowsTheCaretAndAPickedNodeMovesTheCaretOrSelects()
    {
      var (m, t, _) = Make();
      TTreeNode outer = t.Items.GetFirstNode(), inner = outer[0];
      // The caret inside the inner block selects the inner node; outside every block, z's line
      // selects none.
      m.CaretStrPos = Text.IndexOf("y");
      Assert.Same(inner, t.Selected);
      m.CaretStrPos = Text.IndexOf("x");
      Assert.Same(outer, t.Selected);
      m.CaretStrPos = Text.IndexOf("z");
      Assert.Null(t.Selected);

      t.Selected = inner;
      // By default a picked node moves the caret to its range's start: the inner "begin" at offset
      // 20 (7 + 11 + 2 spaces).
      Assert.Equal(Text.IndexOf("begin", 5), m.CaretStrPos);
      // staSelect selects the node's whole range instead.
      t.Action = TSyntaxTreeAction.staSelect;
      t.Selected = outer;
      Assert.Equal("begin\r\n  x := 1;\r\n  begin\r\n    y := 2;\r\n  end\r\nend", m.SelText);
      // With staNone the tree stops following the caret, so outer stays selected.
      t.Action = TSyntaxTreeAction.staNone;
      m.CaretStrPos = Text.IndexOf("y");
      Assert.Same(outer, t.Selected);
    }
  }
}
