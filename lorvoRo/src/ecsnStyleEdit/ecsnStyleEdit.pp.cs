/*
 * A frame that edits one TSyntaxFormat object in place. Setting Style stores the object and calls
 * SetControls, which loads its values into the controls while FSelfChange is set. This stops the
 * change handlers fired by those assignments from writing the values back. Each handler copies one
 * control's value into the style, but only when a style is present. SetEnabling then disables
 * controls in stages by format type and FullEdit. EnabledColor paints active editors with the
 * window color and inactive ones with the frame's own color.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Types;
using Borland.Vcl.Graphics;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Dialogs;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;
using Types = Borland.Vcl.Types.Unit;
using ixteLio;

namespace ecsnStyleEdit
{
	[TUnitName("ecsnStyleEdit")]
	public partial class TSyntStyleFrame : TFrame
	{
		/// <summary>
		/// The background that EnabledColor gives to active edit controls.
		/// </summary>
		internal const TColor clWindow = (TColor)(-16777211);
		
		public TLabel Label2;
		public TLabel Label3;
		public TColorBox ColorBox1;
		public TButton Button3;
		public TColorBox ColorBox2;
		public TGroupBox GroupBox1;
		public TCheckBox CheckBox2;
		public TCheckBox CheckBox3;
		public TCheckBox CheckBox4;
		public TCheckBox CheckBox5;
		public TLabel Label1;
		public TComboBox ComboBox1;
		public TLabel Label4;
		public TComboBox ComboBox2;
		public TFontDialog FontDialog1;
		public TCheckBox CheckBox1;
		public TGroupBox GroupBox2;
		public TColorBox ColorBox3;
		public TComboBox ComboBox3;
		public TLabel Label5;
		public TColorBox ColorBox4;
		public TComboBox ComboBox4;
		public TLabel Label6;
		public TColorBox ColorBox5;
		public TComboBox ComboBox5;
		public TLabel Label7;
		public TColorBox ColorBox6;
		public TComboBox ComboBox6;
		public TLabel Label8;
		public TCheckBox CheckBox6;
		public TCheckBox CheckBox7;
		/// <summary>
		/// True only while SetControls is loading controls; the handlers that test it skip writing
		/// to FStyle during that time.
		/// </summary>
		internal bool FSelfChange;
		/// <summary>
		/// Edited directly, so every handler change lands on the assigned format object; null means
		/// there is nothing to edit.
		/// </summary>
		internal TSyntaxFormat FStyle;
		/// <summary>
		/// When true, SetControls hides ComboBox1 and Label1, and SetEnabling ignores the
		/// format-type limits.
		/// </summary>
		public bool FullEdit;
		/// <summary>
		/// Keeps ComboBox1 disabled even when a style is loaded.
		/// </summary>
		public bool DisableStyle;
		
		public void ComboBox1Change(object Sender)
		{
			if (!FSelfChange && FStyle != null)
			{
				// The list index is cast to TFormatType, so the item order must follow the enum
				// order. SetEnabling runs again because which controls are active depends on the
				// format type.
				FStyle.FormatType = ((TFormatType)((byte)(ComboBox1.ItemIndex)));
				SetEnabling();
			}
		}
		
		public void ComboBox2Change(object Sender)
		{
			if (!FSelfChange && FStyle != null)
			{
				// The same index-to-enum cast as ComboBox1, here for TVertAlignment.
				FStyle.VertAlignment = ((TVertAlignment)((byte)(ComboBox2.ItemIndex)));
			}
		}
		
		public void ColorBox1Change(object Sender)
		{
			if (!FSelfChange && FStyle != null)
			{
				FStyle.BgColor = ColorBox1.Selected;
			}
		}
		
		public void ColorBox2Change(object Sender)
		{
			if (!FSelfChange && FStyle != null)
			{
				FStyle.Font.Color = ColorBox2.Selected;
			}
		}
		
		public void CheckBox2Click(object Sender)
		{
			if (!FSelfChange && FStyle != null)
			{
				// Builds the whole set from all four boxes, so the result does not depend on which
				// box fired the event.
				TFontStyles FStyles = ((TFontStyles)(0));
				if (CheckBox2.Checked)
				{
					FStyles |= TFontStyles.fsBold;
				}
				if (CheckBox3.Checked)
				{
					FStyles |= TFontStyles.fsItalic;
				}
				if (CheckBox4.Checked)
				{
					FStyles |= TFontStyles.fsUnderline;
				}
				if (CheckBox5.Checked)
				{
					FStyles |= TFontStyles.fsStrikeOut;
				}
				FStyle.Font.Style = FStyles;
			}
		}
		
		public void Button3Click(object Sender)
		{
			if (FStyle != null)
			{
				// The dialog starts from the style's font, and a cancelled dialog changes nothing.
				// After acceptance, SetControls reloads the font color and style boxes from the
				// new font.
				FontDialog1.Font = FStyle.Font;
				if (FontDialog1.Execute())
				{
					FStyle.Font = FontDialog1.Font;
					SetControls();
				}
			}
		}
		
		public void CheckBox1Click(object Sender)
		{
			// Unlike the other handlers, this one does not check FSelfChange. The
			// same is true of CheckBox6Click and CheckBox7Click.
			if (FStyle != null)
			{
				FStyle.Hidden = CheckBox1.Checked;
			}
		}
		
		public void ComboBox3DrawItem(TWinControl Control, int Index, TRect Rect, Borland.Vcl.Windows.TOwnerDrawState State)
		{
			// YPos is the vertical middle of the item, so the sample line is drawn through it with
			// a 2-pixel inset on each side; for example, Top 10 and Bottom 26 give YPos 18. The
			// item index is cast to TBorderLineType.
			int YPos = (Rect.Top + Rect.Bottom) / 2;
			TComboBox cb = (Control as TComboBox);
			cb.Canvas.FillRect(Rect);
			cb.Canvas.Pen.Color = cb.Canvas.Font.Color;
			ixteLio.Unit.DrawBorder(cb.Canvas, (TBorderLineType)((byte)(Index)), Types.Point(Rect.Left + 2, YPos), Types.Point(Rect.Right - 2, YPos));
		}
		
		public void ComboBox3Change(object Sender)
		{
			if (!FSelfChange && FStyle != null)
			{
				TComboBox cb = (Sender as TComboBox);
				// The sender's Tag is the border index for the style's indexer, which lets one
				// handler serve several boxes. SetControls loads F[0] to F[3] into ComboBox3 to
				// ComboBox6.
				FStyle[Convert.ToInt32(cb.Tag)] = ((TBorderLineType)((byte)(cb.ItemIndex)));
			}
		}
		
		public void ColorBox3Change(object Sender)
		{
			if (!FSelfChange && FStyle != null)
			{
				TColorBox cb = (Sender as TColorBox);
				// Like ComboBox3Change, the Tag picks which of the four border colors to set,
				// matching ColorBox3 to ColorBox6 in SetControls.
				FStyle.set_BorderColors(Convert.ToInt32(cb.Tag), cb.Selected);
			}
		}
		
		public void CheckBox6Click(object Sender)
		{
			if (FStyle != null)
			{
				FStyle.MultiLineBorder = CheckBox6.Checked;
			}
		}
		
		public void CheckBox7Click(object Sender)
		{
			if (FStyle != null)
			{
				FStyle.ReadOnly = CheckBox7.Checked;
			}
		}
		
		internal void SetStyle([In] TSyntaxFormat Value)
		{
			// A null value clears the editor; SetControls then leaves the control values alone and
			// only disables the controls.
			FStyle = Value;
			SetControls();
		}
		
		internal void SetControls()
		{
			ComboBox1.Visible = !FullEdit;
			Label1.Visible = !FullEdit;
			if (FStyle != null)
			{
				TSyntaxFormat F = FStyle;
				// Must be set before the first assignment below, because each assignment can fire
				// a handler that would otherwise write back into F.
				FSelfChange = true;
				ecsnStyleEdit.Unit.SetColorBox(ColorBox1, F.BgColor);
				ecsnStyleEdit.Unit.SetColorBox(ColorBox2, F.Font.Color);
				CheckBox2.Checked = (int)(F.Font.Style & TFontStyles.fsBold) != 0;
				CheckBox3.Checked = (int)(F.Font.Style & TFontStyles.fsItalic) != 0;
				CheckBox4.Checked = (int)(F.Font.Style & TFontStyles.fsUnderline) != 0;
				CheckBox5.Checked = (int)(F.Font.Style & TFontStyles.fsStrikeOut) != 0;
				CheckBox1.Checked = F.Hidden;
				CheckBox7.Checked = F.ReadOnly;
				CheckBox6.Checked = F.MultiLineBorder;
				// Enum values are turned into list indexes by their byte value, the reverse of the
				// casts in the change handlers.
				ComboBox1.ItemIndex = ((int)((byte)(F.FormatType)));
				ComboBox2.ItemIndex = ((int)((byte)(F.VertAlignment)));
				ComboBox3.ItemIndex = (int)(byte)(F[0]);
				ComboBox4.ItemIndex = (int)(byte)(F[1]);
				ComboBox5.ItemIndex = (int)(byte)(F[2]);
				ComboBox6.ItemIndex = (int)(byte)(F[3]);
				ecsnStyleEdit.Unit.SetColorBox(ColorBox3, F.get_BorderColors(0));
				ecsnStyleEdit.Unit.SetColorBox(ColorBox4, F.get_BorderColors(1));
				ecsnStyleEdit.Unit.SetColorBox(ColorBox5, F.get_BorderColors(2));
				ecsnStyleEdit.Unit.SetColorBox(ColorBox6, F.get_BorderColors(3));
				FSelfChange = false;
			}
			// Runs even with no style, so that all controls get disabled.
			SetEnabling();
		}
		
		internal void SetEnabling()
		{
			// IsActive only narrows from here on: each stage ANDs in one more condition, and once
			// it is false every later control stays disabled. For example, with ftColor and no
			// FullEdit, the background and font colors stay active, while alignment, the
			// font-style boxes and Button3 are disabled.
			StyleEditState state = new StyleEditState();
			state.IsActive = FStyle != null;
			Label1.Enabled = state.IsActive;
			ComboBox1.Enabled = state.IsActive && !(DisableStyle);
			ComboBox1.Color = EnabledColor(this, ref state);
			Label2.Enabled = state.IsActive;
			ColorBox1.Enabled = state.IsActive;
			ColorBox1.Color = EnabledColor(this, ref state);
			// Short-circuit evaluation keeps FStyle from being dereferenced when it is null, since
			// IsActive is already false then.
			state.IsActive = state.IsActive && (FStyle.FormatType != TFormatType.ftBackGround || FullEdit);
			Label3.Enabled = state.IsActive;
			ColorBox2.Enabled = state.IsActive;
			ColorBox2.Color = EnabledColor(this, ref state);
			state.IsActive = state.IsActive && (FStyle.FormatType != TFormatType.ftColor || FullEdit);
			Label4.Enabled = state.IsActive;
			ComboBox2.Enabled = state.IsActive;
			ComboBox2.Color = EnabledColor(this, ref state);
			CheckBox2.Enabled = state.IsActive;
			CheckBox3.Enabled = state.IsActive;
			CheckBox4.Enabled = state.IsActive;
			CheckBox5.Enabled = state.IsActive;
			// The font dialog is available only for ftCustomFont, unless FullEdit is set.
			state.IsActive = state.IsActive && (FStyle.FormatType == TFormatType.ftCustomFont || FullEdit);
			Button3.Enabled = state.IsActive;
		}
		
		public TSyntStyleFrame(Component AOwner) : base(AOwner)
		{
			// SetControls runs with FStyle still null, so the frame starts with ComboBox1 visible
			// and every editor disabled.
			FullEdit = false;
			SetControls();
		}
		
		[BrowsableAttribute(false)]
		public TSyntaxFormat Style
		{
			get
			{
				return FStyle;
			}
			set
			{
				SetStyle(value);
			}
		}
		static TSyntStyleFrame()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecsnStyleEdit.Unit).TypeHandle);
		}
		
		/// <summary>
		/// Reads only State.IsActive; Self supplies the frame color used for inactive controls.
		/// </summary>
		private static TColor EnabledColor([In] TSyntStyleFrame Self, ref StyleEditState State)
		{
			TColor Result;
			if (State.IsActive)
			{
				Result = clWindow;
			}
			else
			{
				Result = Self.Color;
			}
			return Result;
		}
	}
}
