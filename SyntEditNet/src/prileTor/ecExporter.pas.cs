/*
 * Declares the export scope (custom, whole text or selection) and two internal structs, one
 * carrying a changed flag and one a background color.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.Messages;
using Borland.Vcl.Controls;
using Borland.Vcl.Windows;
using Borland.Vcl.Graphics;
using Borland.Vcl.Forms;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Menus;
using ixteLio;
using ecPrint;
using lorvoRo;
namespace prileTor
{
[StructLayout(LayoutKind.Auto)]
internal struct ChangeState
{
   public bool FChanged;
}

[StructLayout(LayoutKind.Auto)]
internal struct BackColorState
{
   public TColor FBack;
}

public enum TExportType : byte
{
   etCustom, etAllText, etSelection
}

}
