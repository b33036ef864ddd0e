/*
 * Initialization hook for the auto-replace unit: the static constructor calls ecAutoReplace once,
 * and that routine has an empty body.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Windows;
using evriLin;
using ixteLio;
using lorvoRo;

namespace ecAutoReplace
{
  public class Unit
  {

    static Unit()
    {
      ecAutoReplace();
    }

    public static void ecAutoReplace()
    {
    }

  }
}
