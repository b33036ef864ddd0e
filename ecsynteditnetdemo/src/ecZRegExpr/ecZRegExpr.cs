namespace ecZRegExpr {
  using System.Windows.Forms;
  using System.Windows.Forms;
  using System.Drawing.Drawing2D;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using Borland.Vcl;
  using ecLists;
  using evriLin;
  using ecTypes;
}
