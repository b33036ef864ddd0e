/*
 * Brings up, in a fixed order, the units that auto-replace code depends on when this class is
 * first touched, then calls an init method whose body is empty.
 */
namespace ecAutoReplace.Units {
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

sealed public class ecAutoReplace {

	/// <summary>
	/// Forces these units' static constructors to run first and in this order. The runtime runs
	/// each one at most once per class.
	/// </summary>
	static ecAutoReplace() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(evriLin.Units.evriLin).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
		InitAutoReplaceUnit();
	}

	/// <summary>
	/// Called last by the static constructor. Its body is empty, so calling it again does nothing.
	/// </summary>
	public static void InitAutoReplaceUnit() {}
	private class AutoReplaceTypeHolder {
		internal TOnAutoReplaceEvent TOnAutoReplaceEvent;
	}
}
}
