/*
 * Exposes a single static TSyntEditActions field; its static constructor and ecActRes method are
 * empty.
 */
using Borland.Vcl.Classes;
using Borland.Vcl.ImgList;
using ecActns;

namespace ecActRes
{
    public class Unit
	{
		public static TSyntEditActions SyntEditActions;

		static Unit()
		{
		}

		public static void ecActRes()
		{
		}
	}
}
