using System.ComponentModel;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;
using ixteLio;
using lorvoRo;

namespace ecAutoReplDlg
{
	/// <summary>
	/// Auto-replace settings dialog: options, the two correction keys and the word list, edited in
	/// a memo highlighted by its own analyzer.
	/// </summary>
	public class TAutoReplDlg : TForm
	{
		public TCheckBox CheckBox1;
		public TCheckBox CheckBox2;
		public TCheckBox CheckBox3;
		public TCheckBox CheckBox4;
		public THotKey HotKey1;
		public THotKey HotKey2;
		public TSyntAnalyzer SyntAnalyzer1;
		public TSyntaxMemo SyntaxMemo1;

		public TAutoReplDlg(Component AOwner)
			: base(AOwner)
		{
		}
	}
}
