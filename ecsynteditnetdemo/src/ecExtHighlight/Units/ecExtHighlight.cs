/*
 * Brings in the units that the extended highlighting code relies on. Loading the class runs their
 * class constructors in a fixed order, from the base runtime, VCL and editor units through regular
 * expressions, forms and the shell API. It then calls an initializer that is empty.
 */
using ecLists.Units;
using evriLin.Units;
using ixteLio.Units;
using lorvoRo.Units;
using ecZRegExpr.Units;
using ecExtHighlight.Units;
using System.Drawing;
using Borland.Vcl;

using Borland.Delphi;

namespace ecExtHighlight.Units
{
	public sealed class ecExtHighlight
	{
		/// <summary>
		/// Forces initialization of each listed unit in sequence before this class is first used,
		/// including ecLists, ixteLio and ecZRegExpr, then calls the empty initializer.
		/// </summary>
		static ecExtHighlight() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(evriLin.Units.evriLin).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecLists.Units.ecLists).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecZRegExpr.Units.ecZRegExpr).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ShellAPI).TypeHandle); InitializeExtHighlight(); }
		/// <summary>
		/// Has no body; it exists so the static constructor has a single place to call.
		/// </summary>
		public static void InitializeExtHighlight()
		{
		}
	}
}
