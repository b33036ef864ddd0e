/*
 * Declares the search options twice, as an ordinal enum and as a matching flags byte. It also
 * declares TOnFindEvent, which passes a handler each found span by start and end position and lets
 * it reject the span through Accept.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.Messages;
using Borland.Vcl.Controls;
using Borland.Vcl.Windows;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.StdCtrls;
using ixteLio;
using ecSyntGramma;
namespace ecSyntDlg
{
public enum TSearchOption : byte
{
   ftCaseSensitive, ftWholeWordOnly, ftBackward, ftSelectedText, ftEntireScope, ftRegularExpr, ftPromtOnReplace, ftReplaceTemplate
}

[Serializable]
[Borland.Delphi.System.TSetElementType(typeof(TSearchOption))]
[Flags]
public enum TSearchOptions : byte
{
   /// <summary>
   /// Each flag is 1 shifted by the ordinal of its option; ftRegularExpr is ordinal 5, so it is 32.
   /// The eight options fill the byte, so a ninth would not fit.
   /// </summary>
   ftCaseSensitive = 1, ftWholeWordOnly = 2, ftBackward = 4, ftSelectedText = 8, ftEntireScope = 16, ftRegularExpr = 32, ftPromtOnReplace = 64, ftReplaceTemplate = 128
}

//Events
public delegate void TOnFindEvent(object Sender, int StartPos, int EndPos, ref bool Accept);

}
