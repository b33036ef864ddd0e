namespace ecsynteditnetdemo {
  using System.Windows.Forms;
  using System.Windows.Forms;
  using System.Drawing.Drawing2D;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using Borland.Vcl;
  using evriLin;
  using ecBaseEditor;
  using lorvoRo;
  using ixteLio;
  using ecSyntDlg;
  using ecSyntLexFm;
  using ecZRegExpr;
  using ecLexTokens;
}
