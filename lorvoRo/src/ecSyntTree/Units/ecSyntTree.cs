/*
 * Makes sure the syntax-tree unit's dependencies, including controls, lists and menus, have run
 * their static constructors in a fixed order when the class is first touched. It then calls an
 * init method whose body is empty.
 */
namespace ecSyntTree.Units {
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

sealed public class ecSyntTree {

	/// <summary>
	/// Each RunClassConstructor call returns at once if that class was already set up, so the order
	/// only matters the first time.
	/// </summary>
	static ecSyntTree() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecLists.Units.ecLists).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
		InitSyntTreeUnit();
	}

	/// <summary>
	/// Called last by the static constructor. Its body is empty, so calling it again has no effect.
	/// </summary>
	public static void InitSyntTreeUnit() {}
	private class TreeTypeHolder {
		internal TSyntNodeRange TSyntNodeRange;
		internal TSyntaxTreeAction TSyntaxTreeAction;
		internal TGreateTreeNodeEvent TGreateTreeNodeEvent;
		internal TSyntaxTreeView TSyntaxTreeView;
	}
}
}
