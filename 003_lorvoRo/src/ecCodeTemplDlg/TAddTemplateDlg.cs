using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Forms;

namespace ecCodeTemplDlg
{
	public partial class TAddTemplateDlg : TForm
	{
		static TAddTemplateDlg()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecCodeTemplDlg.Unit).TypeHandle);
		}

		public TAddTemplateDlg(Component AOwner) : base(AOwner)
		{
		}

		public TAddTemplateDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(FormCreateOptions))] FormCreateOptions b) : base(AOwner, Dummy, b)
		{
		}
	}
}
