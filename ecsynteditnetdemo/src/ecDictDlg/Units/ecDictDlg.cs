/*
 * Loads the units this dialog depends on. Loading the class runs their class constructors in a
 * fixed order, from the base runtime through the VCL units and the spelling unit to the toolbar,
 * action-list and image-list units. It then calls an initializer that does nothing.
 */
using ecLists.Units;
using ecSpell.Units;
using ecDictDlg.Units;
using System.Drawing;
using Borland.Vcl;
using ecLists;
using ecSpell;

using Borland.Delphi;

namespace ecDictDlg.Units
{
	public sealed class ecDictDlg
	{
		/// <summary>
		/// The order of these calls is the order in which the dependent units are initialized; any
		/// unit that needs another one already set up must come after it in this list.
		/// </summary>
		static ecDictDlg() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecSpell.Units.ecSpell).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ToolWin).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle); InitializeDictDlg(); }
		/// <summary>
		/// Empty hook; it is still called at the end of the static constructor.
		/// </summary>
		public static void InitializeDictDlg()
		{
		}
	}
}
