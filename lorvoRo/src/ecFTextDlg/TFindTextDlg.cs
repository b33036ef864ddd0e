/*
 * A VCL form holding a search-string combo box, option check boxes, three radio groups and three
 * buttons. Its only logic is in the close handler, which refuses to let the dialog close with an
 * OK result while the search text is empty.
 */
namespace ecFTextDlg
{
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Forms;
	using Borland.Vcl.StdCtrls;
	using Borland.Vcl.ExtCtrls;
	using Controls = Borland.Vcl.Controls.Unit;
	using System.ComponentModel;
	using System;
	using System.Runtime.InteropServices;
	
	[TUnitName("ecFTextDlg")]
	public partial class TFindTextDlg : TForm
	{
		public TLabel Label1;
		public TComboBox ComboBox1;
		public TGroupBox GroupBox1;
		public TCheckBox CheckBox1;
		public TCheckBox CheckBox2;
		public TRadioGroup RadioGroup1;
		public TRadioGroup RadioGroup2;
		public TRadioGroup RadioGroup3;
		public TButton Button1;
		public TButton Button2;
		public TCheckBox CheckBox3;
		public TButton Button3;

		/// <summary>
		/// Raising here stops the close and reports the message, so the dialog stays open until
		/// text is entered. A close with any result other than mrOk, such as Cancel, passes even
		/// with an empty combo box.
		/// </summary>
		public void FormClose(object Sender, ref TCloseAction Action)
		{
			if((ModalResult == Borland.Vcl.Controls.TModalResult.mrOk) && string.IsNullOrEmpty(ComboBox1.Text))
			{
				throw new System.Exception("The search string can not be blanck.");
			}
		}
		// **************************************************************************
		// TFindTextDlg
		// **************************************************************************
		public TFindTextDlg(Component AOwner) : base(AOwner)
		{
		}
		public TFindTextDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(FormCreateOptions))] FormCreateOptions CreateMode) : base(AOwner, Dummy, CreateMode)
		{
		}
	}
}
