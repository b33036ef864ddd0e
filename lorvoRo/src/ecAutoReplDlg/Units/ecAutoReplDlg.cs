/*
 * Runs a modal editor for an auto-replace settings object. The static constructor first brings up
 * the units the dialog relies on. CustomizeAutoReplace then copies the object's flags, hot keys
 * and replacement list into a new dialog, shows it, and writes the edits back only when the user
 * confirms. The dialog is created and freed inside each call, so no form state carries over from
 * one call to the next.
 */
namespace ecAutoReplDlg.Units {
using System.ComponentModel;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

sealed public class ecAutoReplDlg {

	/// <summary>
	/// Runs the static constructors of the listed units in this order, then this unit's init. The
	/// runtime runs each class constructor at most once, so a unit that several others list is set
	/// up only once.
	/// </summary>
	static ecAutoReplDlg() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecAutoReplace.Units.ecAutoReplace).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Units.ecPropManager).TypeHandle);
		InitAutoReplDlgUnit();
	}

	// Show Autoreplace sets editing box
	public static bool CustomizeAutoReplace(ecAutoReplace.TSyntAutoReplace ARepl) {
		// Stays false unless the dialog closes with mrOk, so a cancel or an exception leaves the
		// caller's object as it was.
		bool tmpresult = false;
		// With a null owner nothing else frees the form, so the finally block below is its only
		// release.
		TAutoReplDlg autoReplForm = new TAutoReplDlg((Component)null);
		try {
			autoReplForm.CheckBox1.Checked = ARepl.Enabled;
			autoReplForm.CheckBox2.Checked = ARepl.IgnoreCase;
			autoReplForm.CheckBox3.Checked = ARepl.MaintainCase;
			autoReplForm.CheckBox4.Checked = ARepl.CaseConsistancy;
			autoReplForm.HotKey1.HotKey = ARepl.CorrCurKey;
			autoReplForm.HotKey2.HotKey = ARepl.CorrAllKey;
			// A separator code up to 32 leaves token rule 0 with an empty expression. A higher
			// code is written after a fixed prefix as two hex digits; for example, 59 gives the
			// digits 3B.
			if (ARepl.Separator <= 32) autoReplForm.SyntAnalyzer1.TokenRules[0].Expression = "";
			else autoReplForm.SyntAnalyzer1.TokenRules[0].Expression = SysUtils.Format("" + (char)0x5C + "x%2x", new object[]{(ushort)ARepl.Separator});
			autoReplForm.SyntaxMemo1.Lines.Text = ARepl.Items.Text;
			tmpresult = (autoReplForm.ShowModal() == Controls.mrOk);
			// Separator only goes into the analyzer and is not copied back here, so this dialog
			// never changes it on the object.
			if (tmpresult) {
				ARepl.CorrCurKey = autoReplForm.HotKey1.HotKey;
				ARepl.CorrAllKey = autoReplForm.HotKey2.HotKey;
				ARepl.Enabled = autoReplForm.CheckBox1.Checked;
				ARepl.IgnoreCase = autoReplForm.CheckBox2.Checked;
				ARepl.MaintainCase = autoReplForm.CheckBox3.Checked;
				ARepl.CaseConsistancy = autoReplForm.CheckBox4.Checked;
				ARepl.Items.Text = autoReplForm.SyntaxMemo1.Lines.Text;
			}
		}
		finally {
			autoReplForm.Free();
		}
		return tmpresult;
	}

	public static void InitAutoReplDlgUnit() {}
	private class AutoReplDlgHolder {
		internal TAutoReplDlg TAutoReplDlg;
	}
}
}
