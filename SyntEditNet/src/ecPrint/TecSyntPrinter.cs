using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Contnrs;
using Borland.Vcl.Graphics;
using lorvoRo;

namespace ecPrint
{
	public partial class TecSyntPrinter
	{
		internal TCustomSyntaxMemo FSyntMemo;
		internal TSyntMemoPrintOptions FOptions;
		internal TOnForceNewPage FOnForceNewPage;
		/// <summary>
		/// Canvas pages are measured on while UpdatePages runs.
		/// </summary>
		internal TCanvas PrnCanvas;
		/// <summary>
		/// Start of each page (TPageBreak), in page order.
		/// </summary>
		internal TObjectList FPageLines;
		/// <summary>
		/// Layout (TLineInfo) of each visible line, indexed by line; null for hidden lines.
		/// </summary>
		internal TObjectList FLineHeights;
		internal int FCurPage;
		internal int FCurLine;

		public partial class SyntPrinterFactory
		{
			public static SyntPrinterFactory we;

			public static SyntPrinterFactory Instance
			{
				get { return we; }
			}
		}
	}

	internal partial class TPageBreak
	{
		/// <summary>
		/// Class reference of TPageBreak.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ObjectClassRef : Borland.Delphi.System.ClassReference
		{
			public ObjectClassRef()
				: base(typeof(TPageBreak))
			{
			}
		}
	}
}
