/*
 * Declares TecCollectionType, a byte enum for kinds of rule collection, in which ctNotDefined is
 * the zero value, so an unset field reads as not defined.
 */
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
using Borland.Vcl.StdCtrls;
using ixteLio;
using ecSyntDlg;
using evriLin;
namespace ecImpRulesDlg
{
public enum TecCollectionType : byte
{
   ctNotDefined, ctStyles, ctParserRules, ctRangeRules, SubLexerRulers
}

}
