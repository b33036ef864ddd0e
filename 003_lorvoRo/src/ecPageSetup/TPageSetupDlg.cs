using System.ComponentModel;
using Borland.Vcl.Forms;
using ecPrint;

namespace ecPageSetup
{
	/// <summary>
	/// Page setup dialog; edits the settings of its own printer component, which the caller copies
	/// from and back to the printer being set up.
	/// </summary>
	public class TPageSetupDlg : TForm
	{
		public TecSyntPrinter ecSyntPrinter1;

		public TPageSetupDlg(Component AOwner)
			: base(AOwner)
		{
		}
	}
}
