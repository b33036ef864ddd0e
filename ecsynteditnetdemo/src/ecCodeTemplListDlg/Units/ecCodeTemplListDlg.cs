/*
 * Opens a modal dialog that edits a code-template collection for the caller. The dialog works on
 * its own copy of the templates, and the caller's collection is overwritten only when the dialog
 * is accepted. Loading the class first forces the class constructors of the units it depends on,
 * in a fixed order.
 */
using ecLists.Units;
using ecsnCodeTempl.Units;
using ixteLio.Units;
using lorvoRo.Units;
using ecPropManager.Units;
using ecCodeTemplListDlg.Units;
using System.Drawing;
using Borland.Vcl;
using ecLists;
using ecsnCodeTempl;
using ixteLio;
using ecPropManager;

using Borland.Delphi;

namespace ecCodeTemplListDlg.Units
{
	public sealed class ecCodeTemplListDlg
	{
		/// <summary>
		/// Runs the listed units' class constructors in this order before the class is first used,
		/// then calls the initializer, which is empty.
		/// </summary>
		static ecCodeTemplListDlg() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecsnCodeTempl.Units.ecsnCodeTempl).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Units.ecPropManager).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle); InitializeCodeTemplListDlg(); }
		/// <summary>
		/// Lexer may be left null. The return value is true only when the user accepted the dialog
		/// and the edited templates were copied back into Templ.
		/// </summary>
		public static bool EditTemplates(TCodeTemplates Templ, TSyntAnalyzer Lexer = null)
		{
			TCodeTemplatesDlg dialog = new TCodeTemplatesDlg(null);
			bool result;
			try
			{
				// Copies into the dialog's own collection so that a cancelled edit leaves Templ
				// exactly as it was.
				dialog.FTempl.Assign(Templ);
				dialog.SyntCodeTemplFrame1.SyntaxMemo2.SyntaxAnalyzer = Lexer;
				// Only a modal result of 1 counts as acceptance; any other result returns false.
				result = dialog.ShowModal() == 1;
				if (result)
				{
                    Templ.Assign(dialog.FTempl);
				}
			}
			finally
			{
				// Freed in finally so the dialog is released even if Assign or ShowModal throws;
				// in that case the exception propagates and nothing is returned.
				dialog.Free();
			}
			return result;
		}

		public static void InitializeCodeTemplListDlg()
		{
		}
	}
}
