using System.ComponentModel;
using Borland.Vcl.Forms;
using ecPrint;

namespace ecPreviewFm
{
	/// <summary>
	/// Print preview window: shows the pages of a printer in its preview control.
	/// </summary>
	public class TSyntPreviewForm : TForm
	{
		public TecSyntPreview ecSyntPreview1;

		public TSyntPreviewForm(Component AOwner)
			: base(AOwner)
		{
		}
	}
}
