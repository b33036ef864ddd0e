/*
 * Lists the parser item kinds, and declares the callback that receives a trace string along with
 * the current index.
 */
namespace ecSyntGramma {
  using System.Windows.Forms;
  using System.Windows.Forms;
  using System.Drawing.Drawing2D;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using Borland.Vcl;
  using ecLists;
  using evriLin;
  using ecsnStyleEdit;
  using ixteLio;
  using ecZRegExpr;
  
  public enum TParserItemType : byte {
    itTerminal,
    itTerminalNoCase,
    itTokenRule,
    itParserRule,
  }
  
  public delegate void TTraceParserProc(object Sender, int CurIdx, string TraceStr);
}
