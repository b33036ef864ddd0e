/*
 * Declares a dialog form with two edit fields; its constructors only pass their arguments to
 * TForm, and its static constructor first initializes the unit.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;

namespace ecCodeTemplDlg
{
	/// <summary>
	/// Asks the name (Edit1) and description (Edit2) of a new code template.
	/// </summary>
	public partial class TAddTemplateDlg : TForm
	{
		public TEdit Edit1;
		public TEdit Edit2;

		static TAddTemplateDlg()
		{
			// Makes the unit's class constructor run before this form type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(ecCodeTemplDlg.Unit).TypeHandle);
		}

		public TAddTemplateDlg(Component AOwner) : base(AOwner)
		{
		}

		public TAddTemplateDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(FormCreateOptions))] FormCreateOptions b) : base(AOwner, Dummy, b)
		{
		}
	}
}
