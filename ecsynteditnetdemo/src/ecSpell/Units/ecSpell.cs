/*
 * Splits text into words for spell checking and forces initialization of the units the spelling
 * code depends on, including the dictionary dialog unit. ExtractWords scans the text once and
 * appends each word to the caller's list in the order it appears.
 */
using ecLists.Units;
using evriLin.Units;
using ixteLio.Units;
using lorvoRo.Units;
using ecDictDlg.Units;
using ecSpell.Units;
using ecExtHighlight.Units;
using System.Drawing;
using Borland.Vcl;
using ecLists;
using evriLin;
using ecSpell;
using ecDictDlg;

using Borland.Delphi;

namespace ecSpell.Units
{
	public sealed class ecSpell
	{
		static ecSpell() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(evriLin.Units.evriLin).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecLists.Units.ecLists).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecExtHighlight.Units.ecExtHighlight).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecDictDlg.Units.ecDictDlg).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle); InitializeSpell(); }
		/// <summary>
		/// Walks 1-based positions b and tracks state in c: -1 means outside a word, -2 means
		/// inside a run whose first character passed IsDigit (such a run is skipped whole), and a
		/// positive value is the start of the current word. Apostrophes count as word characters.
		/// Example, assuming IsWordChar accepts letters: for "don't go" the space at 6 emits
		/// Copy(1, 5) "don't", and the trailing word emits Copy(7, 8-7+1) "go". Null or empty text
		/// adds nothing. The method does no de-duplication.
		/// </summary>
		internal static void ExtractWords(in string AText, TStrings List)
		{
			int b;
			int c = -1;
			int k = 1;
			int i = (AText ?? "").Length;
			b = k;
			if (i >= b)
			{
				// Raising the limit past the length makes the do-while cover every position from 1
				// through Length inclusive.
				i++;
				do
				{
					// AText is 1-based in this scan, so each character read is index b - 1.
					if (evriLin.Units.evriLin.IsWordChar(AText[((b) - 1)]) || AText[((b) - 1)] == '\'')
					{
						if (c == -1)
						{
							if (evriLin.Units.evriLin.IsDigit(AText[((b) - 1)]))
							{
								c = -2;
							}
							else
							{
								c = b;
							}
						}
					}
					else if (c != -1)
					{
						if (c > 0)
						{
							// The length b - c runs up to, but excludes, the non-word character
							// that ended the word.
							List.Add(Borland.Delphi.Units.System.Copy(AText, c, b - c));
						}
						c = -1;
					}
					b = b + 1;
				} while (b != i);
			}
			// Handles a word that runs to the end of the text, which the loop never closes because
			// no non-word character follows it.
			if (c > 0)
			{
				List.Add(Borland.Delphi.Units.System.Copy(AText, c, (AText ?? "").Length - c + 1));
			}
		}

		public static void InitializeSpell()
		{
		}
	}
}
