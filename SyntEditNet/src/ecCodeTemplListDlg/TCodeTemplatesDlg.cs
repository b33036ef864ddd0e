using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using ixteLio;
using ecsnCodeTempl;

namespace ecCodeTemplListDlg
{
	/// <summary>
	/// Modal dialog editing a copy of a template list: EditTemplates assigns the caller's templates
	/// into FTempl, and copies FTempl back only on OK.
	/// </summary>
	public partial class TCodeTemplatesDlg : TForm
	{
		public TSyntCodeTemplFrame SyntCodeTemplFrame1;

		/// <summary>
		/// The dialog's own copy of the templates, freed with the dialog.
		/// </summary>
		internal TCodeTemplates FTempl;

		public void FormShow(object Sender)
		{
			ecPropManager.Unit.LocalizeObject(this);
			SyntCodeTemplFrame1.Templates = FTempl;
		}

		static TCodeTemplatesDlg()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecCodeTemplListDlg.Unit).TypeHandle);
		}

		public TCodeTemplatesDlg(Component AOwner) : base(AOwner)
		{
			FTempl = new TCodeTemplates(this);
		}

		public TCodeTemplatesDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(FormCreateOptions))] FormCreateOptions b) : base(AOwner, Dummy, b)
		{
			FTempl = new TCodeTemplates(this);
		}
	}
}
