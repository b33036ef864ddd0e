// A caller of the library: a form with a syntax memo and a small lexer, some text, and what the
// memo painted, printed as text runs with their colours.
using System;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using ixteLio;
using lorvoRo;

class Program
{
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
  }
}
