using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;

namespace ecCustEditDlg
{
	/// <summary>
	/// The memo settings dialog. CustomizeSyntaxMemo fills its controls from a memo and writes
	/// them back on OK: one check box per option, the gutter, right margin and memo colours, the
	/// gutter width, undo limit, tab stops, right margin and collapse level edits, the tab mode
	/// combo, and two buttons whose fonts carry the text and line number fonts.
	/// </summary>
	public partial class TCustSyntMemoDlg : TForm
	{
		public TCheckBox CheckBox1;
		public TCheckBox CheckBox2;
		public TCheckBox CheckBox3;
		public TCheckBox CheckBox4;
		public TCheckBox CheckBox5;
		public TCheckBox CheckBox6;
		public TCheckBox CheckBox7;
		public TCheckBox CheckBox8;
		public TCheckBox CheckBox9;
		public TCheckBox CheckBox10;
		public TCheckBox CheckBox11;
		public TCheckBox CheckBox12;
		public TCheckBox CheckBox13;
		public TCheckBox CheckBox14;
		public TCheckBox CheckBox15;
		public TCheckBox CheckBox16;
		public TCheckBox CheckBox17;
		public TCheckBox CheckBox18;
		public TCheckBox CheckBox19;
		public TCheckBox CheckBox20;
		public TCheckBox CheckBox21;
		public TCheckBox CheckBox22;
		public TCheckBox CheckBox23;
		public TCheckBox CheckBox24;
		public TCheckBox CheckBox25;
		public TCheckBox CheckBox26;
		public TCheckBox CheckBox27;
		public TCheckBox CheckBox28;
		public TCheckBox CheckBox29;
		public TCheckBox CheckBox30;
		public TCheckBox CheckBox31;
		public TCheckBox CheckBox32;
		public TColorBox ColorBox1;
		public TColorBox ColorBox2;
		public TColorBox ColorBox3;
		public TComboBox ComboBox1;
		public TEdit Edit1;
		public TEdit Edit2;
		public TEdit Edit3;
		public TEdit Edit4;
		public TEdit Edit5;
		public TButton Button1;
		public TButton Button2;

		static TCustSyntMemoDlg()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecCustEditDlg.Unit).TypeHandle);
		}

		public TCustSyntMemoDlg(Component AOwner) : base(AOwner)
		{
		}

		public TCustSyntMemoDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(FormCreateOptions))] FormCreateOptions b) : base(AOwner, Dummy, b)
		{
		}
	}
}
