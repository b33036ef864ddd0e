/*
 * Provides RemoveAmpersand, which deletes every '&' from a string; a null input is returned as
 * null.
 */
using System.Collections.Generic;

using Borland.Vcl;
using lorvoRo;

namespace ecActns
{
	public class Unit
	{
		public static string RemoveAmpersand(string S)
		{
			int i;
			string result = S;

			// Walking backward keeps unvisited indices valid after each Remove, so "a&&b" becomes
			// "ab".
			for (i = (result == null) ? 0 : result.Length; i > 0; i--)
				if (result[i-1] == '&')
					result = result.Remove(i-1, 1);
			return result;
		}

		static Unit()
		{
		}

		public static void ecActns()
		{
		}
	}
}
