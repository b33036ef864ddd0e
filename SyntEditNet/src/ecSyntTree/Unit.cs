/*
 * Initialization for the syntax-tree unit: the static constructor invokes ecSyntTree once, and
 * that routine is empty, so loading the class does nothing further.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Contnrs;
using Borland.Vcl.Controls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Menus;
using Borland.Vcl.Messages;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Windows;
using ecLists;
using ixteLio;
using lorvoRo;

namespace ecSyntTree
{
  public class Unit
  {

    static Unit()
    {
      ecSyntTree();
    }

    public static void ecSyntTree()
    {
    }

  }
}
