namespace ecCodeTemplDlg
{
	[Borland.Delphi.TUnitNameAttribute("ecCodeTemplDlg")]
	public partial class TAddTemplateDlg : Borland.Vcl.TForm
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class AddTemplateDlgFactory : Borland.Vcl.TForm.FormFactoryBase
		{
			public AddTemplateDlgFactory()
			{
				base.FInstanceTypeHandle = typeof(TAddTemplateDlg).TypeHandle;
				// Parent link follows the dialog deriving from TForm.
				FClassParent = Borland.Vcl.TForm.FormFactoryBase.__nb235c1e93c71e7796b98d39c;
			}

			static AddTemplateDlgFactory()
			{
				rz = new TAddTemplateDlg.AddTemplateDlgFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAddTemplateDlg).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TAddTemplateDlg(AOwner);
			}

			/// <summary>
			/// Passes Dummy and Options through unchanged; both default to zero.
			/// </summary>
			public override object CreateInstanceWithArgs(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.CustomFormOptions)0)] Borland.Vcl.TCustomForm.CustomFormOptions Options)
			{
				return new TAddTemplateDlg(AOwner, Dummy, Options);
			}
		}
	}
}
