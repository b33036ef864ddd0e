/*
 * Runs the auto-replace settings dialog for a TSyntAutoReplace. Its flags, two hot keys and item
 * list are copied into the form's controls, the separator is turned into the first token rule's
 * expression, and the form is shown modally. Edited values go back to the object only on OK, and
 * the form is freed in every case.
 */
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Windows;
using ecAutoReplace;
using ixteLio;
using lorvoRo;

namespace ecAutoReplDlg
{
	public class Unit
	{
		static Unit()
		{
			ecAutoReplDlg();
		}

		public static void ecAutoReplDlg()
		{
		}

		public static bool CustomizeAutoReplace(TSyntAutoReplace ARepl)
		{
			bool res;
			TAutoReplDlg f = new TAutoReplDlg(null);
			try
			{
				f.CheckBox1.Checked = ARepl.Enabled;
				f.CheckBox2.Checked = ARepl.IgnoreCase;
				f.CheckBox3.Checked = ARepl.MaintainCase;
				f.CheckBox4.Checked = ARepl.CaseConsistancy;
				f.HotKey1.HotKey = ARepl.CorrCurKey;
				f.HotKey2.HotKey = ARepl.CorrAllKey;
				// Separators at or below 32 (space and control codes) clear the rule's expression.
				// Any other separator becomes a hex escape, so 44 gives \x followed by the digits
				// 2C.
				if (ARepl.Separator <= 32)
					f.SyntAnalyzer1.TokenRules[0].Expression = "";
				else
					f.SyntAnalyzer1.TokenRules[0].Expression = Borland.Vcl.SysUtils.Unit.Format("\\x%2x", new object[1] { (ushort)ARepl.Separator });
				f.SyntaxMemo1.Lines.Text = ARepl.Items.Text;
				// Settings are copied back only when the dialog returns mrOk; any other result leaves
				// ARepl unchanged.
				res = (f.ShowModal() == Borland.Vcl.Controls.Unit.mrOk);
				if (res)
				{
					ARepl.CorrCurKey = f.HotKey1.HotKey;
					ARepl.CorrAllKey = f.HotKey2.HotKey;
					ARepl.Enabled = f.CheckBox1.Checked;
					ARepl.IgnoreCase = f.CheckBox2.Checked;
					ARepl.MaintainCase = f.CheckBox3.Checked;
					ARepl.CaseConsistancy = f.CheckBox4.Checked;
					ARepl.Items.Text = f.SyntaxMemo1.Lines.Text;
				}
			}
			finally
			{
				f.Free();
			}
			return res;
		}

	}

}
