/*
 * Makes sure, when the print unit is first touched, that the platform, graphics, printer and other
 * units it depends on have run their static constructors in a fixed order. It then calls an init
 * method whose body is empty.
 */
namespace ecPrint.Units {
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

sealed public class ecPrint {

	/// <summary>
	/// Each listed unit's class constructor runs before InitPrintUnit. The runtime runs each one at
	/// most once, so later units that list the same classes pay nothing extra.
	/// </summary>
	static ecPrint() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Printers).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(evriLin.Units.evriLin).TypeHandle);
		InitPrintUnit();
	}

	/// <summary>
	/// Called last by the static constructor. Its body is empty, so calling it directly changes no
	/// state.
	/// </summary>
	public static void InitPrintUnit() {}
	private class PrintTypeHolder {
		internal TecPrinterInfo TecPrinterInfo;
		internal TPrintUnits TPrintUnits;
		internal TPreviewZoomMode TPreviewZoomMode;
		internal TecCustomPreview TecCustomPreview;
		internal TecPrintSide TecPrintSide;
		internal TOnForceNewPage TOnForceNewPage;
		internal TecSyntPreview TecSyntPreview;
	}
}
}
