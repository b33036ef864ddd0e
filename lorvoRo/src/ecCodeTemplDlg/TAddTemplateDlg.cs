/*
 * Supplies the factory object through which the add-template dialog form is created by type. A
 * static constructor builds one shared factory, whose constructor records the dialog's type handle
 * and links it to the base form factory. Two CreateInstance overloads then construct dialogs for
 * an owner.
 */
namespace ecCodeTemplDlg
{
	[Borland.Delphi.TUnitNameAttribute("ecCodeTemplDlg")]
	public partial class TAddTemplateDlg : Borland.Vcl.Forms.TForm
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class AddTemplateDlgFactory : Borland.Vcl.Forms.TForm.FormClass
		{
			public AddTemplateDlgFactory()
			{
				base.FInstanceTypeHandle = typeof(TAddTemplateDlg).TypeHandle;
				FClassParent = Borland.Vcl.Forms.TForm.FormClass.instance;
			}

			static AddTemplateDlgFactory()
			{
				instance = new TAddTemplateDlg.AddTemplateDlgFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAddTemplateDlg).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TAddTemplateDlg(AOwner);
			}

			/// <summary>
			/// Dummy and Options default to 0 and default options when omitted, and go unchanged to
			/// the matching dialog constructor.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.Forms.FormCreateOptions))] Borland.Vcl.Forms.FormCreateOptions Options)
			{
				return new TAddTemplateDlg(AOwner, Dummy, Options);
			}
		}
	}
}
