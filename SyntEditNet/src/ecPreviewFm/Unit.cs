/*
 * Opens a modal print preview for a TecSyntPrinter. Pages are recomputed by UpdatePages, the
 * printer is attached to the form's preview control, and a non-empty title is appended to the
 * caption before the form is shown.
 */
using Borland.Delphi.System;
using Borland.Vcl.ActnList;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.ImgList;
using Borland.Vcl.Menus;
using Borland.Vcl.Messages;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.SysUtils;
using Borland.Vcl.ToolWin;
using Borland.Vcl.Variants;
using Borland.Vcl.Windows;
using ecPageSetup;
using ecPrint;

namespace ecPreviewFm
{
	public class Unit
	{
		static Unit()
		{
			ecPreviewFm();
		}

		public static void ecPreviewFm()
		{
		}

		public static void Preview(TecSyntPrinter APrinter)
		{
			TSyntPreviewForm f = new TSyntPreviewForm(null);
			APrinter.UpdatePages();
			f.ecSyntPreview1.SyntPrinter = APrinter;
			if (!string.IsNullOrEmpty(APrinter.Title))
				f.Caption = f.Caption + "  (" + APrinter.Title + ")";
			f.ShowModal();
			f.Free();
		}

	}
}
