/*
 * Holds a single shared parser trace hook, which the static constructor clears to null once the
 * listed units have run their static constructors.
 */
namespace ecSyntGramma.Units {
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

sealed public class ecSyntGramma {
	/// <summary>
	/// Shared by every caller in the process. It stays null until someone assigns it, and
	/// ClearTraceParserProc drops any hook that was set.
	/// </summary>
	public static TTraceParserProc TraceParserProc;

	static ecSyntGramma() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(evriLin.Units.evriLin).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
		ClearTraceParserProc();
	}

	/// <summary>
	/// Also called by the static constructor, so the hook is null on first use.
	/// </summary>
	public static void ClearTraceParserProc() {
		TraceParserProc = null;
	}
}
}
