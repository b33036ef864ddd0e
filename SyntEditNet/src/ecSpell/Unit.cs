/*
 * ExtractWords appends each run of word characters and apostrophes in AText to List, skipping runs
 * that start with a digit.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Borland.Vcl.Classes;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Graphics;

namespace ecSpell
{
	using lorvoRo;
	using ecExtHighlight;
	using ecLists;
	using ixteLio;
	using evriLin;
	using ecZRegExpr;

	public class Unit
	{
		internal static void ExtractWords([In] string AText, TStrings List)
		{
			int i;
			// k is the 1-based start of the current run, -1 between runs, and -2 inside a
			// digit-led run that is dropped.
			int k = -1;

			for (i = 1; i <= ((AText == null) ? 0 : AText.Length); i++)
			{
				if (evriLin.Unit.IsWordChar(AText[i-1]) || (AText[i-1] == '\''))
				{
					if (k == -1)
						if (evriLin.Unit.IsDigit(AText[i-1]))
							k = -2;
						else
							k = i;
				}
				else if (k != -1)
				{
					if (k > 0)
						List.Add(Borland.Delphi.System.Unit.Copy(AText, k, i - k));
					k = -1;
				}
			}
			// Flushes a run that reaches the end of the text.
			if (k > 0)
				List.Add(Borland.Delphi.System.Unit.Copy(AText, k, AText.Length - k + 1));
		}

		static Unit()
		{
		}

		public static void ecSpell()
		{
		}
	}
}
