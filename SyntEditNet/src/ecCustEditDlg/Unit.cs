/*
 * Shows a modal options dialog for a TCustomSyntaxMemo and fills its controls from the memo's
 * option flags, gutter, margin, colors, fonts, tab and undo settings. When the user confirms with
 * OK, the numeric edits are range-checked with ValidateEditRange, the option set is rebuilt from
 * the check boxes, and each value that was loaded is written back to the memo. The dialog is
 * created with no owner and freed in a finally block, so it never outlives the call.
 */
using System;

using Borland.Vcl.SysUtils;
using Borland.Vcl.StdCtrls;
using lorvoRo;

namespace ecCustEditDlg
{
	public class Unit
	{
		/// <summary>
		/// Parses Edit's text as an integer and throws if it falls outside [aMin, aMax]; passing -1
		/// for either bound turns that check off. Non-numeric text fails in StrToInt before any
		/// range test.
		/// </summary>
		internal static void ValidateEditRange(TEdit Edit, int aMin, int aMax)
		{
			int value = Borland.Vcl.SysUtils.Unit.StrToInt((Edit.Text));
			if ((aMin != -1) && (value < aMin))
				throw ExceptionHelper.CreateFmt(Borland.Delphi.System.Unit.GetMetaFromHandle(typeof(Exception).TypeHandle), "Invalide value \"%d\".\r\nMinimum value is \"%d\"", new Object[]{value, aMin});
			// Example: "1500" against 0..1000 passes the minimum test and raises here, reporting
			// 1500 and maximum 1000.
			if ((aMax != -1) && (value > aMax))
				throw ExceptionHelper.CreateFmt(Borland.Delphi.System.Unit.GetMetaFromHandle(typeof(Exception).TypeHandle), "Invalide value \"%d\".\r\nMaximum value is \"%d\"", new Object[]{value, aMax});
		}

		public static bool CustomizeSyntaxMemo(TCustomSyntaxMemo Memo)
		{
			bool result;
			TCustSyntMemoDlg dlg;

			// Created without an owner; the finally block is the only place it is released.
			dlg = new TCustSyntMemoDlg(null);
			try
			{
				// Each option check box shows whether its flag is present in Memo.Options; the
				// same box-to-flag pairing must be used when the set is rebuilt after OK.
				dlg.CheckBox1.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soAutoIndentMode));
				dlg.CheckBox2.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soBackUnindent));
				dlg.CheckBox4.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soGroupUndo));
				dlg.CheckBox7.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soDoubleClickLine));
				dlg.CheckBox8.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soFixedLineHeight));
				dlg.CheckBox10.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soPersistentBlocks));
				dlg.CheckBox11.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soOverwriteBlocks));
				dlg.CheckBox12.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soKeepCaretInText));
				dlg.CheckBox13.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soCopyAsRTF));
				dlg.CheckBox14.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soEnableBlockSel));
				dlg.CheckBox15.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soHideSelection));
				dlg.CheckBox16.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soHideDynamic));
				dlg.CheckBox17.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soDragText));
				dlg.CheckBox18.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soCallapseEmptyLines));
				dlg.CheckBox19.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soKeepTrailingBlanks));
				dlg.CheckBox20.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soGroupRedo));
				dlg.CheckBox21.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soFloatMarkers));
				dlg.CheckBox22.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soUndoAfterSave));
				dlg.CheckBox23.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soDisableSelection));
				dlg.CheckBox24.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soAlwaysShowCaret));
				dlg.CheckBox25.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soDrawCurLineFocus));
				dlg.CheckBox26.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soHideCursorOnType));
				dlg.CheckBox27.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soScrollLastLine));
				dlg.CheckBox28.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soGreedySelect));
				dlg.CheckBox29.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soKeepSelMode));
				dlg.CheckBox30.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soSmartCaret));
				dlg.CheckBox31.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soBreakOnRightMargin));
				dlg.CheckBox32.Checked = (0 != (Memo.Options & TSyntaxMemoOptions.soOptimalFill));
				// CheckBox3, 5, 6 and 9 carry plain boolean properties rather than option flags.
				dlg.CheckBox5.Checked = Memo.Gutter.Visible;
				dlg.CheckBox6.Checked = Memo.LineNumbers.Visible;
				dlg.CheckBox9.Checked = Memo.ShowRightMargin;
				dlg.CheckBox3.Checked = Memo.ReplaceMode;
				dlg.ColorBox1.Selected = Memo.Gutter.Color;
				dlg.ColorBox2.Selected = Memo.RightMarginColor;
				dlg.ColorBox3.Selected = Memo.Color;
				// Integers are shown as text and parsed back with StrToInt after confirmation.
				dlg.Edit1.Text = Borland.Vcl.SysUtils.Unit.IntToStr(Memo.Gutter.Width);
				dlg.Edit2.Text = Borland.Vcl.SysUtils.Unit.IntToStr(Memo.UndoLimit);
				dlg.Edit3.Text = Memo.TabList.AsString;
				dlg.Edit4.Text = Borland.Vcl.SysUtils.Unit.IntToStr(Memo.RightMargin);
				dlg.Edit5.Text = Borland.Vcl.SysUtils.Unit.IntToStr(Memo.CollapseLevel);
				// TabMode is stored as its ordinal, so the combo's item order has to match the
				// TTabMode declaration order.
				dlg.ComboBox1.ItemIndex = (int)(byte)Memo.TabMode;
				// The buttons hold the memo fonts while the dialog is open; they are assigned back
				// to the memo on OK.
				dlg.Button1.Font = Memo.Font;
				dlg.Button2.Font = Memo.LineNumbers.Font;
				// Only an OK result applies changes and returns true; any other modal result
				// leaves the memo untouched and returns false.
				result = (dlg.ShowModal() == Borland.Vcl.Controls.Unit.mrOk);
				if (result)
				{
					// Validation runs before anything is assigned, so a bad value aborts with an
					// exception and leaves the memo unchanged; Edit5 is not range-checked, so a
					// non-numeric value there fails only where CollapseLevel is set, after earlier assignments
					// have already taken effect.
					ValidateEditRange(dlg.Edit1, 0, 1000);
					// The -1 maximum leaves the undo limit with no upper bound, only a minimum of
					// 0.
					ValidateEditRange(dlg.Edit2, 0, -1);
					ValidateEditRange(dlg.Edit4, 0, 1024);
					TSyntaxMemoOptions VOptions;

					// The set starts empty and gets only checked flags, so assigning it replaces
					// Memo.Options wholly and clears any flag that has no check box here.
					VOptions = 0;
					if (dlg.CheckBox1.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soAutoIndentMode;
					if (dlg.CheckBox2.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soBackUnindent;
					if (dlg.CheckBox4.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soGroupUndo;
					if (dlg.CheckBox7.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soDoubleClickLine;
					if (dlg.CheckBox8.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soFixedLineHeight;
					if (dlg.CheckBox10.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soPersistentBlocks;
					if (dlg.CheckBox11.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soOverwriteBlocks;
					if (dlg.CheckBox12.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soKeepCaretInText;
					if (dlg.CheckBox13.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soCopyAsRTF;
					if (dlg.CheckBox14.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soEnableBlockSel;
					if (dlg.CheckBox15.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soHideSelection;
					if (dlg.CheckBox16.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soHideDynamic;
					if (dlg.CheckBox17.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soDragText;
					if (dlg.CheckBox18.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soCallapseEmptyLines;
					if (dlg.CheckBox19.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soKeepTrailingBlanks;
					if (dlg.CheckBox20.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soGroupRedo;
					if (dlg.CheckBox21.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soFloatMarkers;
					if (dlg.CheckBox22.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soUndoAfterSave;
					if (dlg.CheckBox23.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soDisableSelection;
					if (dlg.CheckBox24.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soAlwaysShowCaret;
					if (dlg.CheckBox25.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soDrawCurLineFocus;
					if (dlg.CheckBox26.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soHideCursorOnType;
					if (dlg.CheckBox27.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soScrollLastLine;
					if (dlg.CheckBox28.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soGreedySelect;
					if (dlg.CheckBox29.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soKeepSelMode;
					if (dlg.CheckBox30.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soSmartCaret;
					if (dlg.CheckBox31.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soBreakOnRightMargin;
					if (dlg.CheckBox32.Checked)
						VOptions = VOptions | TSyntaxMemoOptions.soOptimalFill;
					Memo.Options = VOptions;
					Memo.ShowRightMargin = dlg.CheckBox9.Checked;
					Memo.ReplaceMode = dlg.CheckBox3.Checked;
					Memo.Gutter.Color = dlg.ColorBox1.Selected;
					Memo.RightMarginColor = dlg.ColorBox2.Selected;
					// Edit1 and Edit4 are within 0..1000 and 0..1024 here, and Edit2 is at least
					// 0, because ValidateEditRange already passed for them.
					Memo.Gutter.Width = Borland.Vcl.SysUtils.Unit.StrToInt((dlg.Edit1.Text));
					Memo.UndoLimit = Borland.Vcl.SysUtils.Unit.StrToInt((dlg.Edit2.Text));
					Memo.CollapseLevel = Borland.Vcl.SysUtils.Unit.StrToInt((dlg.Edit5.Text));
					// Edit3's text goes to TabList.AsString without any check in this method.
					Memo.TabList.AsString = dlg.Edit3.Text;
					Memo.RightMargin = Borland.Vcl.SysUtils.Unit.StrToInt((dlg.Edit4.Text));
					// Reverses the ordinal conversion used when loading the combo.
					Memo.TabMode = (TTabMode)(byte)dlg.ComboBox1.ItemIndex;
					Memo.Font = dlg.Button1.Font;
					Memo.LineNumbers.Font = dlg.Button2.Font;
					Memo.Gutter.Visible = dlg.CheckBox5.Checked;
					Memo.LineNumbers.Visible = dlg.CheckBox6.Checked;
					Memo.Color = dlg.ColorBox3.Selected;
				}
			}
			finally
			{
				// Runs on OK, on cancel, or after an exception from validation or parsing; an
				// exception still propagates, so no result is returned then.
				dlg.Free();
			}
			return result;
		}

		/// <summary>
		/// The static constructor and the ecCustEditDlg method below have empty bodies.
		/// </summary>
		static Unit()
		{
		}

		public static void ecCustEditDlg()
		{
		}
	}
}
