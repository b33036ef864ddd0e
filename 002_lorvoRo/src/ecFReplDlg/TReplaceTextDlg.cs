namespace ecFReplDlg
{
	using Borland.Delphi;
	using Borland.Vcl;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using ecFTextDlg;
	
	[TUnitName("ecFReplDlg")]
	public class TReplaceTextDlg : TFindTextDlg
	{
		public TLabel Label2;
		public TComboBox ComboBox2;
		public TCheckBox CheckBox4;
		public TCheckBox CheckBox5;

		/// <summary>
		/// CheckBox5 can be used only while CheckBox3 is checked.
		/// </summary>
		public void CheckBox3Click(object Sender)
		{
			CheckBox5.Enabled = CheckBox3.Checked;
		}
		// **************************************************************************
		// TReplaceTextDlg
		// **************************************************************************
		public TReplaceTextDlg(Component AOwner) : base(AOwner)
		{
		}
		[TIdentifier("CreateNew")]
		public TReplaceTextDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.CustomFormOptions.fsNormal)] TCustomForm.CustomFormOptions CreateMode) : base(AOwner, Dummy, CreateMode)
		{
		}
	}
}
