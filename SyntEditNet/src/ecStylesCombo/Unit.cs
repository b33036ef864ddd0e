/*
 * Only imports, an empty static constructor and an empty ecStylesCombo method.
 */
using ixteLio;
using lorvoRo;

namespace ecStylesCombo
{
	public class Unit
	{
		static Unit()
		{
		}

		public static void ecStylesCombo()
		{
		}
	}
}
