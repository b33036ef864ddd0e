/*
 * Declares factory objects for the key-map grid and the key-map dialog form. Each static
 * constructor creates and stores one shared factory, then runs the built class's static
 * constructor. Each instance constructor sets the type handle and links to the shared object of
 * the base control or form factory. CreateInstance builds a grid or dialog for an owner, and the
 * dialog factory also forwards extra creation arguments.
 */
namespace ecKeyMapDlg
{
	[Borland.Delphi.TUnitNameAttribute("ecKeyMapDlg")]
	public partial class TKeyMapGrid : Borland.Vcl.TDrawGrid
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class KeyMapGridFactory : Borland.Vcl.TDrawGrid.__nbb7245de1e6f18235579348f
		{
			public KeyMapGridFactory()
			{
				base.FInstanceTypeHandle = typeof(TKeyMapGrid).TypeHandle;
				FClassParent = Borland.Vcl.TDrawGrid.__nbb7245de1e6f18235579348f.__nb235c1e93c71e7796b98d39c;
			}

			static KeyMapGridFactory()
			{
				rw = new TKeyMapGrid.KeyMapGridFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TKeyMapGrid).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TKeyMapGrid(AOwner);
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("ecKeyMapDlg")]
	public partial class TKeyMapDlg : Borland.Vcl.TForm
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class KeyMapDlgFactory : Borland.Vcl.TForm.FormFactoryBase
		{
			public KeyMapDlgFactory()
			{
				base.FInstanceTypeHandle = typeof(TKeyMapDlg).TypeHandle;
				FClassParent = Borland.Vcl.TForm.FormFactoryBase.__nb235c1e93c71e7796b98d39c;
			}

			static KeyMapDlgFactory()
			{
				ry = new TKeyMapDlg.KeyMapDlgFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TKeyMapDlg).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TKeyMapDlg(AOwner);
			}

			/// <summary>
			/// When omitted, Dummy defaults to 0 and Options to the enum value cast from 0; both
			/// are passed unchanged to the three-argument TKeyMapDlg constructor.
			/// </summary>
			public override object CreateInstanceWithArgs(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.CustomFormOptions)0)] Borland.Vcl.TCustomForm.CustomFormOptions Options)
			{
				return new TKeyMapDlg(AOwner, Dummy, Options);
			}
		}
	}
}
