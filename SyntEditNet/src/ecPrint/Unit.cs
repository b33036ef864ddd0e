/*
 * Initialization for the print unit: the static constructor calls ecPrint exactly once before the
 * class is first used, and that routine has an empty body.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Contnrs;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.Printers;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;
using Borland.Vcl.Windows;
using evriLin;

namespace ecPrint
{
  public class Unit
  {

    static Unit()
    {
      ecPrint();
    }

    public static void ecPrint()
    {
    }

  }
}
