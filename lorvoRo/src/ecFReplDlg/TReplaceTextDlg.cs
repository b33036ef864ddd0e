/*
 * Extends the find dialog with a second label, combo box and two check boxes. Its one piece of
 * logic keeps CheckBox5 usable only while the inherited CheckBox3 is checked.
 */
namespace ecFReplDlg
{
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Forms;
	using Borland.Vcl.StdCtrls;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using ecFTextDlg;
	
	[TUnitName("ecFReplDlg")]
	public partial class TReplaceTextDlg : TFindTextDlg
	{
		public TLabel Label2;
		public TComboBox ComboBox2;
		public TCheckBox CheckBox4;
		public TCheckBox CheckBox5;

		/// <summary>
		/// Unchecking CheckBox3 disables CheckBox5 but leaves its checked state as it was, so its
		/// value is kept for when CheckBox3 is checked again.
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
		public TReplaceTextDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(FormCreateOptions))] FormCreateOptions CreateMode) : base(AOwner, Dummy, CreateMode)
		{
		}
	}
}
