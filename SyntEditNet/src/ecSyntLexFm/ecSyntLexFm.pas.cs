/*
 * Declares LexerStringHolder, an internal struct wrapping one TStringList reference. Copying the
 * struct copies only that reference, so every copy shares the same list.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.IniFiles;
using Borland.Vcl.Messages;
using Borland.Vcl.Controls;
using Borland.Vcl.Windows;
using Borland.Vcl.Graphics;
using Borland.Vcl.Forms;
using Borland.Vcl.Dialogs;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Menus;
using ixteLio;
using ecImpRulesDlg;
using evriLin;
using selnoRo;
namespace ecSyntLexFm
{
[StructLayout(LayoutKind.Auto)]
internal struct LexerStringHolder
{
   public TStringList Strings;
}

}
