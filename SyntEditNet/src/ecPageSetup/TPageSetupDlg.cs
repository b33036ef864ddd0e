using System.ComponentModel;
using Borland.Vcl.Controls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Printers;
using Borland.Vcl.StdCtrls;
using ecPrint;
using lorvoRo;

namespace ecPageSetup
{
	/// <summary>
	/// Page setup dialog; edits the settings of its own printer component, which the caller copies
	/// from and back to the printer being set up.
	/// </summary>
	public class TPageSetupDlg : TForm
	{
		public TecSyntPrinter ecSyntPrinter1;
		public TGroupBox GroupBox1;
		public TLabel Label1;
		public TLabel Label2;
		public TLabel Label3;
		public TLabel Label4;
		public TLabel Label5;
		public TEdit Edit1;
		public TEdit Edit2;
		public TEdit Edit3;
		public TEdit Edit4;
		public TComboBox ComboBox1;
		public TRadioGroup RadioGroup1;
		public TGroupBox GroupBox2;
		public TCheckBox CheckBox1;
		public TCheckBox CheckBox2;
		public TCheckBox CheckBox3;
		public TCheckBox CheckBox4;
		public TCheckBox CheckBox5;
		public TCheckBox CheckBox6;
		public TButton Button1;
		public TButton Button2;

		public TPageSetupDlg(Component AOwner)
			: base(AOwner)
		{
		}

		/// <summary>
		/// The margin edits in the printer's margin order: left, right, top, bottom.
		/// </summary>
		internal TEdit[] MarginEdits()
		{
			return new TEdit[] { Edit1, Edit2, Edit3, Edit4 };
		}

		/// <summary>
		/// The option boxes in the bit order of TSyntMemoPrintOptions.
		/// </summary>
		internal TCheckBox[] OptionBoxes()
		{
			return new TCheckBox[] { CheckBox1, CheckBox2, CheckBox3, CheckBox4, CheckBox5, CheckBox6 };
		}

		/// <summary>
		/// Shows the margins in the current units; an edit counts as changed only once the user
		/// types into it, so a rounded value shown is never written back.
		/// </summary>
		internal void ShowMargins()
		{
			TEdit[] edits = MarginEdits();
			for (int i = 0; i <= 3; i++)
			{
				edits[i].Text = Borland.Vcl.SysUtils.Unit.FloatToStr(System.Math.Round(ecSyntPrinter1.GetMargin(i), 2));
				edits[i].Modified = false;
			}
		}

		/// <summary>
		/// Writes the changed margins to the printer, which keeps its old margin for a value below
		/// its minimum. Answers the edit of the first refused value, or null. A text that is not a
		/// number raises, with the focus on its edit.
		/// </summary>
		internal TEdit ApplyMargins()
		{
			EditState state = default(EditState);
			TEdit refused = null;
			TEdit[] edits = MarginEdits();
			try
			{
				for (int i = 0; i <= 3; i++)
				{
					state.cur = edits[i];
					if (!state.cur.Modified)
						continue;
					double value = Borland.Vcl.SysUtils.Unit.StrToFloat(state.cur.Text);
					ecSyntPrinter1.SetMargin(i, value);
					if (refused == null && System.Math.Abs(ecSyntPrinter1.GetMargin(i) - value) > 1e-9)
						refused = state.cur;
				}
			}
			catch
			{
				state.cur.SetFocus();
				throw;
			}
			return refused;
		}

		public void FormShow(object Sender)
		{
			ComboBox1.ItemIndex = (int)ecSyntPrinter1.Units;
			ShowMargins();
			RadioGroup1.ItemIndex = (int)ecSyntPrinter1.Orientation;
			TCheckBox[] boxes = OptionBoxes();
			for (int i = 0; i <= 5; i++)
				boxes[i].Checked = ((int)ecSyntPrinter1.Options & (1 << i)) != 0;
		}

		/// <summary>
		/// Other units: the margins typed so far are taken in the old units, then all are shown in
		/// the new ones.
		/// </summary>
		public void ComboBox1Change(object Sender)
		{
			ApplyMargins();
			ecSyntPrinter1.Units = (TPrintUnits)ComboBox1.ItemIndex;
			ShowMargins();
		}

		/// <summary>
		/// OK writes the settings to the dialog's printer. A margin the printer refuses is shown
		/// again as the printer kept it, and the dialog stays open on its edit.
		/// </summary>
		public void FormCloseQuery(object Sender, ref bool CanClose)
		{
			if (ModalResult != TModalResult.mrOk)
				return;
			if (ComboBox1.ItemIndex >= 0)
				ecSyntPrinter1.Units = (TPrintUnits)ComboBox1.ItemIndex;
			TEdit refused = ApplyMargins();
			if (refused != null)
			{
				ShowMargins();
				refused.SetFocus();
				CanClose = false;
				return;
			}
			if (RadioGroup1.ItemIndex >= 0)
				ecSyntPrinter1.Orientation = (TPrinterOrientation)RadioGroup1.ItemIndex;
			int options = 0;
			TCheckBox[] boxes = OptionBoxes();
			for (int i = 0; i <= 5; i++)
				if (boxes[i].Checked)
					options |= 1 << i;
			ecSyntPrinter1.Options = (TSyntMemoPrintOptions)options;
		}
	}
}
