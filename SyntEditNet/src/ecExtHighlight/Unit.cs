/*
 * Holds no logic: only imports, an empty static constructor and an empty ecExtHighlight method.
 */
using lorvoRo;
using Borland.Vcl.Controls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Graphics;

namespace ecExtHighlight
{
	using ecZRegExpr;
	using ecLists;
	using ixteLio;
	using evriLin;

	public class Unit
	{
		static Unit()
		{
		}

		public static void ecExtHighlight()
		{
		}
	}
}
