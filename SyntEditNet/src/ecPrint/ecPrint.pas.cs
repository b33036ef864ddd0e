/*
 * Declares the preview zoom modes, the print measurement units, the sides or margins of a printed
 * page, and TOnForceNewPage. That callback receives the print rectangle and the line's index,
 * height and top, and can force a page break through its ref bool.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Types;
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
namespace ecPrint
{
public enum TPreviewZoomMode : byte
{
   zmCustom, zmPageWidth, zmWholePage
}

public enum TPrintUnits : byte
{
   puMM, puCM, puInch, puThousandthsOfInches
}

public enum TecPrintSide : byte
{
   psHeader, psFooter, psLineLeft, psLineRight
}

//Events
public delegate void TOnForceNewPage(object Sender, TRect PrintRect, int Line, int LineHeight,  
    int LineTop, ref bool ForceNewPage);

}
