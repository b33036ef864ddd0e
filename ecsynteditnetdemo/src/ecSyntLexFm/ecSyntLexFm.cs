namespace ecSyntLexFm {
  using System.Windows.Forms;
  using System.Windows.Forms;
  using System.Drawing.Drawing2D;
  using Borland.Delphi;
  using Borland.Vcl;
  using ecLists;
  using evriLin;
  using ecsnLexFm;
  using ixteLio;
  using ecsnLexDef;
  using ecSyntTree;
}
