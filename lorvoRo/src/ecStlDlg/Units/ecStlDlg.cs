/*
 * Edits a styles collection in a modal dialog. EditStylesCollection hands the caller's collection
 * to the dialog's styles component and shows the form. Only on OK does it assign the dialog's
 * styles back into the caller's collection. The static constructor brings up the units the dialog
 * and its editors need.
 */
namespace ecStlDlg.Units {
using System;
using System.ComponentModel;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

sealed public class ecStlDlg {
	public static bool EditStylesCollection(ixteLio.TStylesCollection AStyles) {
		// False unless the dialog ends with mrOk. Assign is then skipped, and the method reports
		// that nothing was confirmed.
		bool tmpresult = false;
		TStylesColEdit stylForm = new TStylesColEdit((Component)null);
		try {
			// Goes through the Styles property setter; Assign below copies the dialog's collection
			// into AStyles once the user confirms.
			stylForm.SyntStyles1.Styles = AStyles;
			tmpresult = (stylForm.ShowModal() == Controls.mrOk);
			if (tmpresult)
				AStyles.Assign((MarshalByRefObject)stylForm.SyntStyles1.Styles);
		}
		finally {
			// The form has no owner, so this finally block is the only place it is released, even
			// when ShowModal throws.
			stylForm.Free();
		}
		return tmpresult;
	}

	/// <summary>
	/// Runs the listed units' static constructors in this order, each at most once, before the
	/// empty init call.
	/// </summary>
	static ecStlDlg() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecsnColEdit.Units.ecsnColEdit).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecsnStyleEdit.Units.ecsnStyleEdit).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Units.ecPropManager).TypeHandle);
		InitStlDlgUnit();
	}

	public static void InitStlDlgUnit() {}
	private class StylesColEditHolder {
		internal TStylesColEdit TStylesColEdit;
	}


}
}
