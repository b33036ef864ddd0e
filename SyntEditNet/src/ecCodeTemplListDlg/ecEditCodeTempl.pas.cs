/*
 * Edits a code template collection in a modal dialog that works on its own copy. The static
 * constructor initializes the units this one depends on, then runs the empty init method.
 * EditTemplates copies Templ into the dialog and gives the dialog's preview memo the lexer. It
 * writes the edited copy back only when the user confirms, and frees the dialog on every path.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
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
namespace ecCodeTemplListDlg
{
public class Unit
{
static Unit()
{
	// RunClassConstructor runs a type's static constructor only if it has not run yet, so the
	// listed units are initialized in this order and repeated calls have no further effect.
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ecsnCodeTempl.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
	// The unit's own init body runs last, after all its dependencies.
	ecCodeTemplListDlg();
}

public static bool EditTemplates(TCodeTemplates Templ, [DefaultParameterValue(null)] TSyntAnalyzer Lexer)
{
   bool Result;
   TCodeTemplatesDlg F;
   F = new TCodeTemplatesDlg(null);
try
{
   // Edits go to the dialog's own FTempl, so cancelling leaves the caller's Templ unchanged.
   F.FTempl.Assign(Templ);
   // Lexer defaults to null, which is then assigned to the memo as is.
   F.SyntCodeTemplFrame1.SyntaxMemo2.SyntaxAnalyzer = Lexer;
   Result = F.ShowModal() == Borland.Vcl.Controls.Unit.mrOk;
   // Templ is written back only for mrOk; any other modal result returns false.
   if (Result)		
      Templ.Assign(F.FTempl);
}
finally
{
   // Runs even if Assign or ShowModal throws, and the exception still propagates.
   F.Free();
}
	return Result;
}

public static void ecCodeTemplListDlg()
{
}

}
}
