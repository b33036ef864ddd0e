/*
 * Shows a modal key-mapping dialog for a caller-supplied mapping and copies any accepted edits
 * back to it. The static constructor forces the listed library and editor units to initialize
 * before the unit's own initializer runs.
 */
using System.ComponentModel;
using System.Drawing;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace ecKeyMapDlg
{
	public class Unit
	{
		/// <summary>
		/// Returns true only when the user closes the dialog with OK.
		/// </summary>
		public static bool EditKeyMapping(ecKeyMap.TSyntKeyMapping KeyMapping)
		{
			TKeyMapDlg Dlg = new TKeyMapDlg(null);
			bool Result;
			try
			{
				// A null mapping opens the dialog in read-only mode, with nothing copied in, so
				// the null reference is never dereferenced.
				Dlg.FReadOnly = KeyMapping == null;
				if (!Dlg.FReadOnly) Dlg.SyntKeyMapping1.Assign(KeyMapping);
				Result = Dlg.ShowModal() == Borland.Vcl.Controls.Unit.mrOk;
				// Changes are copied back only for a real mapping after OK. Cancelling leaves the
				// caller's object untouched, because the dialog edited its own copy.
				if (!Dlg.FReadOnly && Result) KeyMapping.Assign(Dlg.SyntKeyMapping1);
			}
			finally { Dlg.Free(); }
			return Result;
		}
		public static void ecKeyMapDlg(){}

		/// <summary>
		/// Runs each dependency's class constructor first, in the listed order, so those units are
		/// initialized before ecKeyMapDlg() is called.
		/// </summary>
		static Unit()
		{
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Grids.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Menus.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecKeyMap.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
		  ecKeyMapDlg();
		}
	}
}
