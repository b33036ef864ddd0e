/*
 * Lists the syntax tree action choices, and declares the event raised with a tree node and its
 * text range.
 */
namespace ecSyntTree {
  using System;
  using System.Windows.Forms;
  using System.Windows.Forms;
  using System.Drawing.Drawing2D;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using Borland.Vcl;
  using ecLists;
  using evriLin;
  using ecTypes;
  using ixteLio;
  
  public enum TSyntaxTreeAction : byte {
    staNone,
    staDefault,
    staMoveCaret,
    staSelect,
  }
  
  public delegate void TGreateTreeNodeEvent(object Sender, TTreeNode Node, TTextRange Range);
}
