/*
 * Shows the page setup dialog for a TecSyntPrinter and reports whether the user confirmed it. The
 * dialog edits its own printer component, which Assign fills from the caller's printer. The result
 * is assigned back only on OK, and the form is freed even if showing it throws.
 */
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.Printers;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Windows;
using ecPrint;
using lorvoRo;

namespace ecPageSetup
{
  public class Unit
  {

    static Unit()
    {
      ecPageSetup();
    }

    public static void ecPageSetup()
    {
    }

    #region Static Members

    public static bool SyntPageSetup(TecSyntPrinter APrinter)
    {
      bool res;
      TPageSetupDlg f = new TPageSetupDlg(null);
      try
      {
        f.ecSyntPrinter1.Assign(APrinter);
        res = f.ShowModal() == Borland.Vcl.Controls.Unit.mrOk;
        // Only a result of mrOk copies the edited settings back into APrinter.
        if (res)
          APrinter.Assign(f.ecSyntPrinter1);
      }
      finally
      {
        f.Free();
      }
      return res;
    }


    #endregion

  }
}
