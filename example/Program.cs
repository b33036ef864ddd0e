// A caller of the library: a form with a syntax memo and a small lexer, some text, and what the
// memo painted, printed as text runs with their colours; then the IDE's part for the design
// package: its registration, the registered component editor of the memo and its verbs.
using System;
using Borland.Vcl.Controls;
using Borland.Vcl.Design.DesignEditors;
using Borland.Vcl.Design.DesignIntf;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using ixteLio;
using lorvoRo;

class Program
{
  /// <summary>The designer of the form being edited, as the IDE would give it.</summary>
  class TDesigner : IDesigner { public void Modified() => Console.WriteLine("designer: modified"); }

  static void Main()
  {
    TForm Form = new TForm(null);
    Form.Width = 480;
    Form.Height = 200;

    TSyntAnalyzer Lexer = new TSyntAnalyzer(Form);
    TSyntaxFormat Keyword = Lexer.Formats.Add();
    Keyword.DisplayName = "Keyword";
    Keyword.Font.Color = TColor.clNavy;
    TSyntaxFormat Comment = Lexer.Formats.Add();
    Comment.DisplayName = "Comment";
    Comment.Font.Color = TColor.clGreen;
    TTokenRule Rule = Lexer.TokenRules.Add();
    Rule.Expression = @"//.*";
    Rule.TokenType = 1;
    Rule.StyleName = "Comment";
    Rule = Lexer.TokenRules.Add();
    Rule.Expression = @"\w+";
    Rule.TokenType = 2;
    TTagBlockCondition Keywords = Lexer.BlockRules.Add();
    Keywords.BlockType = TTagBlockType.btTagDetect;
    Keywords.StyleName = "Keyword";
    Keywords.ConditionList.Add().TagList.Text = "begin\r\nend";

    TSyntaxMemo Memo = new TSyntaxMemo(Form);
    Memo.Parent = Form;
    Memo.Align = TAlign.alClient;
    Memo.SyntaxAnalyzer = Lexer;
    Memo.Lines.Text = "begin\r\n  x := 1; // one\r\nend";
    Form.Show();
    Memo.Invalidate();
    Memo.Update();

    foreach (TTextRecord R in Memo.Canvas.Texts)
      if (R.Kind == TTextRecord.TKind.Text && R.Text.Trim() != "")
        Console.WriteLine("{0,4},{1,-4} {2,-14} {3}", R.X, R.Y, Borland.Vcl.Graphics.Unit.ColorToString(R.Color), R.Text);

    // The IDE's part: register the design package, take the memo's component editor and run
    // "Edit text..." with the user's answer: add a line and press OK.
    ecSyntCEreg.Unit.Register();
    TComponentEditor Editor = Borland.Vcl.Design.DesignIntf.Unit.GetComponentEditor(Memo, new TDesigner());
    for (int i = 0; i < Editor.GetVerbCount(); i++)
      Console.WriteLine("verb {0}: {1}", i, Editor.GetVerb(i));
    Borland.Vcl.Forms.Unit.Application.Input = new System.IO.StringReader("key Ctrl+End\nkey Enter\ntype // added\nclick Button1");
    Editor.ExecuteVerb(1);
    Console.WriteLine(Memo.Lines.Text);
  }
}
