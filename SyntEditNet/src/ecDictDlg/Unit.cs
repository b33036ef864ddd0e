/*
 * Declares only an empty static constructor and an empty ecDictDlg method.
 */
using Borland.Vcl.Classes;
using Borland.Vcl.ToolWin;

namespace ecDictDlg
{
	using ecSpell;

	public class Unit
	{
		static Unit()
		{
		}

		public static void ecDictDlg()
		{
		}
	}
}
