/*
 * A result-string holder and the three number format sections: positive, negative and zero.
 */
using System.Runtime.InteropServices;

namespace Borland.Vcl.FMTBcd
{
	[StructLayout(LayoutKind.Auto)]
	internal struct FormatResult
	{
		public string Result;
	}

	public enum TFormatSection : byte
	{
		sectionPositive = 0,
		sectionNegative,
		sectionZero
	}
}
