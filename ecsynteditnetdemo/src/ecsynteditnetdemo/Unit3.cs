namespace ecsynteditnetdemo {
  using System.Windows.Forms;
  using System.Windows.Forms;
  using System.Drawing.Drawing2D;
  using Borland.Delphi;
  using Borland.Vcl;
  using evriLin;
  using lorvoRo;
  using ixteLio;
  
  using ecsnStyleEdit;
}
