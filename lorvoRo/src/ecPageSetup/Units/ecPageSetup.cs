/*
 * Shows a page-setup dialog for a syntax printer. The static constructor first brings up the units
 * the dialog needs. SyntPageSetup copies the caller's printer settings into the dialog's own
 * printer component and lets the user edit that copy. It copies the settings back only on OK. The
 * form lives only for the length of one call.
 */
namespace ecPageSetup.Units {
using System;
using System.ComponentModel;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

sealed public class ecPageSetup {

	/// <summary>
	/// Runs the static constructors of the listed units in this order before the empty init call,
	/// each at most once.
	/// </summary>
	static ecPageSetup() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecPrint.Units.ecPrint).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Printers).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Units.ecPropManager).TypeHandle);
		InitPageSetupUnit();
	}

	// Show SyntPageSetup
	public static bool SyntPageSetup(ecPrint.TecSyntPrinter APrinter) {
		// Stays false unless the dialog returns mrOk, so the caller can tell whether APrinter was
		// changed.
		bool tmpresult = false;
		TPageSetupDlg syntPageSetupForm = new TPageSetupDlg((Component)null);
		try {
			// The dialog works on its own component, so a cancelled dialog leaves APrinter
			// untouched.
			syntPageSetupForm.ecSyntPrinter1.Assign((MarshalByRefObject)APrinter);
			tmpresult = (syntPageSetupForm.ShowModal() == Controls.mrOk);
			// The copy-back runs only after OK, so the caller's printer takes every edit made in
			// the dialog at once.
			if (tmpresult)
				APrinter.Assign((MarshalByRefObject)syntPageSetupForm.ecSyntPrinter1);
		}
		finally {
			// The form has no owner, so it is freed here even when ShowModal or Assign throws.
			syntPageSetupForm.Free();
		}
		return tmpresult;
	}

	public static void InitPageSetupUnit() {}
	private class PageSetupHolder {
		internal TPageSetupDlg TPageSetupDlg;
	}
}
}
