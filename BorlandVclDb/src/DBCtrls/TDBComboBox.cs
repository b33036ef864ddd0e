/*
 * Binds a combo box to one dataset field through a TFieldDataLink. The link's data-change,
 * update-data and editing-change events are wired in the constructor. They copy the field's text
 * into the combo (DataChange to SetComboText), write the combo's text back (UpdateData from
 * GetComboText) and set the edit window's state (SetEditReadOnly). User input through keys,
 * Change, Click and window messages first asks the link to enter edit mode, and some of it is
 * dropped when the link refuses. When painted as a copy, the field text is drawn through a hidden
 * second combo-box window instead of this control's own window, and most remaining members
 * republish inherited properties and events unchanged.
 */
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Db;
using Borland.Vcl.Graphics;
using Borland.Vcl.Menus;
using Borland.Vcl.Messages;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;
using Borland.Vcl.VDBConsts;
using Borland.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Borland.Vcl.DBCtrls
{
	public partial class TDBComboBox : TCustomComboBox, IDataControl
	{
		/// <summary>
		/// Hidden window of class COMBOBOX, created in the constructor, used only by WMPaint when
		/// painting a copy, and freed in Destroy.
		/// </summary>
		internal TPaintControl FPaintControl;
		/// <summary>
		/// The owned link to the bound field, through which all data-aware members work. Destroy
		/// frees it and sets it to null, which is why Notification, ExecuteAction and UpdateAction
		/// test it for null.
		/// </summary>
		internal TFieldDataLink FDataLink;

		static TDBComboBox()
		{
			// Forces the class constructor of Borland.Vcl.DBCtrls.Unit to run before this type is
			// first used.
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.DBCtrls.Unit).TypeHandle);
		}

		/// <summary>
		/// Called by the data link when the field's data changes. Nothing is updated while a
		/// non-simple list is dropped down, so a refresh cannot replace the text under an open
		/// list. WndProc calls this again for code 0x014F with WParam 0 when not editing.
		/// </summary>
		internal void DataChange(object Sender)
		{
			if ((Style == TComboBoxStyle.csSimple) || !DroppedDown)
			{
				if (Field != null)
				{
					SetComboText(Field.Text);
				}
				else
				{
					// With no field, design time shows the component's Name as placeholder text,
					// and run time shows an empty box.
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
					{
						SetComboText(Name);
					}
					else
					{
						SetComboText("");
					}
				}
			}
		}

		internal void EditingChange(object Sender) => SetEditReadOnly();

		/// <summary>
		/// Supplies the value UpdateData writes to the field and the value SetComboText compares
		/// against. Editable styles return the edit text; any other style returns the selected
		/// item, or "" when ItemIndex is -1.
		/// </summary>
		internal string GetComboText()
		{
			int index;
			TComboBoxStyle style = Style;
			if (style == TComboBoxStyle.csDropDown || style == TComboBoxStyle.csSimple)
			{
				return Text;
			}
			else
			{
				index = ItemIndex;
				if (index < 0)
				{
					return "";
				}
				else
				{
					return Items.get_Strings(index);
				}
			}
		}

		internal string GetDataField() => FDataLink.FieldName;

		internal TDataSource GetDataSource() => FDataLink.DataSource;

		internal TField GetField() => FDataLink.Field;

		internal bool GetReadOnly() => FDataLink.ReadOnly;

		/// <summary>
		/// Shows Value in the combo by whichever route the style allows. For example, "Blue"
		/// missing from Items gives ItemIndex -1 and, in csSimple, Text "Blue"; any style other
		/// than csDropDown and csSimple ends with no selection and no text.
		/// </summary>
		internal void SetComboText(string Value)
		{
			// Null and "" compare equal here, and an unchanged value returns at once, so repeated
			// refreshes cause no selection change or repaint.
			if (string.CompareOrdinal(Value ?? "", GetComboText() ?? "") != 0)
			{
				if (Style != TComboBoxStyle.csDropDown)
				{
					int index;
					// Redraw is suppressed around the index change only for list styles that
					// already have a window; the finally block turns it back on and invalidates
					// even if setting ItemIndex throws.
					bool redraw = Style != TComboBoxStyle.csSimple && HandleAllocated();
					if (redraw)
					{
						Borland.Vcl.Windows.Unit.SendMessage(Handle, Borland.Vcl.Messages.Unit.WM_SETREDRAW, 0, 0);
					}
					try
					{
						// An empty value always clears the selection rather than searching Items
						// for an empty entry.
						if (string.IsNullOrEmpty(Value))
						{
							index = -1;
						}
						else
						{
							index = Items.IndexOf(Value);
						}
						ItemIndex = index;
					}
					finally
					{
						if (redraw)
						{
							Borland.Vcl.Windows.Unit.SendMessage(Handle, Borland.Vcl.Messages.Unit.WM_SETREDRAW, 1, 0);
							Invalidate();
						}
					}
					// A value found in Items is fully shown by the selection, so the Text
					// assignment below is skipped.
					if (index >= 0)
					{
						return;
					}
				}
				TComboBoxStyle style = Style;
				// csDropDown reaches here without touching ItemIndex, and csSimple only when Value
				// was not in Items.
				if (style == TComboBoxStyle.csDropDown || style == TComboBoxStyle.csSimple)
				{
					Text = Value;
				}
			}
		}

		internal void SetDataField(string Value) => FDataLink.FieldName = Value;

		/// <summary>
		/// Assignment is skipped only when the link's data source is fixed and the component is
		/// still loading. FreeNotification is registered either way so Notification can clear the
		/// reference when that source is removed.
		/// </summary>
		internal void SetDataSource(TDataSource Value)
		{
			if ((!FDataLink.DataSourceFixed) || (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
			{
				FDataLink.DataSource = Value;
			}
			Value?.FreeNotification(this);
		}

		/// <summary>
		/// Only editable styles have an edit window to update. The message carries 0 while the link
		/// is editing and 1 otherwise, so the edit window's state tracks Editing. Without a handle
		/// nothing is sent, and CreateWnd applies the state once the window exists.
		/// </summary>
		internal void SetEditReadOnly()
		{
			TComboBoxStyle style = Style;
			if ((style == TComboBoxStyle.csDropDown || style == TComboBoxStyle.csSimple) && HandleAllocated())
			{
				Borland.Vcl.Windows.Unit.SendMessage(EditHandle, 0x00CF, FDataLink.Editing ? 0 : 1, 0);
			}
		}

		internal void SetReadOnly(bool Value) => FDataLink.ReadOnly = Value;

		/// <summary>
		/// Runs when the data link asks for the record to be updated, writing the combo's current
		/// text to the field.
		/// </summary>
		internal void UpdateData(object Sender) => FDataLink.Field.Text = GetComboText();

		[MessageMethod(Borland.Vcl.Messages.Unit.CM_ENTER)]
		public virtual void CMEnter(ref TWMNoParams Message)
		{
			base.CMEnter(ref Message);
			// On Far East locales, when the field can be modified, entering the control sends the
			// edit window the same message SetEditReadOnly uses, with the value it uses while
			// editing.
			if (SysUtils.Unit.SysLocale.FarEast && FDataLink.CanModify)
			{
				Borland.Vcl.Windows.Unit.SendMessage(EditHandle, 0x00CF, 0, 0);
			}
		}

		[MessageMethod(Borland.Vcl.Messages.Unit.CM_EXIT)]
		public virtual void CMExit(ref TWMNoParams Message)
		{
			// Posting the record happens before the base exit handling. On failure the text is
			// reselected, focus is pulled back and the exception rethrown, so base.CMExit is
			// skipped and focus stays here.
			try
			{
				FDataLink.UpdateRecord();
			}
			catch
			{
				SelectAll();
				SetFocus();
				throw;
			}
			base.CMExit(ref Message);
		}

		[MessageMethod(Borland.Vcl.Messages.Unit.WM_PAINT)]
		public virtual void WMPaint(ref TWMPaint Message)
		{
			// The copy path paints the field's text, not this control's own state, through
			// FPaintControl into the supplied DC.
			if ((ControlState & TControlState.csPaintCopy) != 0)
			{
				string text;
				if (Field != null)
				{
					text = Field.Text;
				}
				else
				{
					text = "";
				}
				// csDropDown puts the text into the paint control, paints the combo frame, then
				// paints its child edit window separately.
				if (Style == TComboBoxStyle.csDropDown)
				{
					Borland.Vcl.Messages.Unit.SendTextMessage(FPaintControl.Handle, Borland.Vcl.Messages.Unit.WM_SETTEXT, 0, text);
					Borland.Vcl.Windows.Unit.SendMessage(FPaintControl.Handle, Borland.Vcl.Messages.Unit.WM_PAINT, (int)Message.DC, 0);
					uint editWindow = Borland.Vcl.Windows.Unit.GetWindow(FPaintControl.Handle, Borland.Vcl.Windows.Unit.GW_CHILD);
					if (editWindow != 0)
					{
						TRect rect;
						Borland.Vcl.Windows.Unit.GetClientRect(editWindow, out rect);
						TPoint origin;
						TPoint[] points = new TPoint[] { rect.TopLeft, rect.BottomRight };
						// The edit window's client rectangle is converted into the paint control's
						// coordinates so the edit can be painted in place.
						Borland.Vcl.Windows.Unit.MapWindowPoints(editWindow, FPaintControl.Handle, points, 2);
						rect.Left = points[0].X;
						rect.Top = points[0].Y;
						rect.Right = points[1].X;
						rect.Bottom = points[1].Y;
						Borland.Vcl.Windows.Unit.GetWindowOrgEx(Message.DC, out origin);
						// Moving the DC origin by the edit's offset makes the edit's own (0,0)
						// land at its spot in the combo. For example, an edit at (3,3)-(80,20)
						// shifts the origin by (-3,-3) and clips to 77 by 17.
						Borland.Vcl.Windows.Unit.SetWindowOrgEx(Message.DC, origin.X - rect.Left, origin.Y - rect.Top, IntPtr.Zero);
						Borland.Vcl.Windows.Unit.IntersectClipRect(Message.DC, 0, 0, rect.Right - rect.Left, rect.Bottom - rect.Top);
						Borland.Vcl.Windows.Unit.SendMessage(editWindow, Borland.Vcl.Messages.Unit.WM_PAINT, (int)Message.DC, 0);
					}
				}
				else
				{
					// Other styles send three message codes: one with no text first, then, only
					// when the field text is one of Items, the text and a message with index 0,
					// and finally a paint into the DC. Text not in Items is never handed to the
					// paint control.
					Borland.Vcl.Windows.Unit.SendMessage(FPaintControl.Handle, 0x014B, 0, 0);
					if (Items.IndexOf(text) != -1)
					{
						Borland.Vcl.Messages.Unit.SendTextMessage(FPaintControl.Handle, 0x0143, 0, text);
						Borland.Vcl.Windows.Unit.SendMessage(FPaintControl.Handle, 0x014E, 0, 0);
					}
					Borland.Vcl.Windows.Unit.SendMessage(FPaintControl.Handle, Borland.Vcl.Messages.Unit.WM_PAINT, (int)Message.DC, 0);
				}
			}
			else
			{
				base.WMPaint(ref Message);
			}
		}

		protected internal TDataLink GetDataLink() => FDataLink;

		TDataLink IDataControl.GetDataLink()
		{
			return GetDataLink();
		}

		/// <summary>
		/// Edit is requested before the base change handling runs, and Modified is reported after
		/// it, so handlers see the dataset already in edit mode.
		/// </summary>
		protected internal override void Change()
		{
			FDataLink.Edit();
			base.Change();
			FDataLink.Modified();
		}

		/// <summary>
		/// Same ordering as Change: edit mode first, base click handling, then Modified.
		/// </summary>
		public override void Click()
		{
			FDataLink.Edit();
			base.Click();
			FDataLink.Modified();
		}

		protected internal override void ComboWndProc(ref TMessage Message, [HWND] uint ComboWnd, IntPtr ComboProc)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				// At run time in csSimple, a left click on any combo window other than the edit
				// window is dropped when the link refuses edit mode, so the list selection cannot
				// change.
				if (Message.Msg == Borland.Vcl.Messages.Unit.WM_LBUTTONDOWN && Style == TComboBoxStyle.csSimple && ComboWnd != EditHandle && !FDataLink.Edit())
				{
					return;
				}
			}
			base.ComboWndProc(ref Message, ComboWnd, ComboProc);
		}

		/// <summary>
		/// A new window starts with its default edit state, so the link's editing state is applied
		/// again right after creation.
		/// </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			SetEditReadOnly();
		}

		/// <summary>
		/// Overrides with no added behavior; it only forwards to the base.
		/// </summary>
		protected internal override void DropDown() => base.DropDown();

		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			base.KeyDown(ref Key, Shift);
			// Backspace and keys 32 to 255 try to start editing. If that fails, the Up and Down
			// arrow codes (VK_UP and VK_DOWN) are cleared so they cannot move the selection.
			if (Key == Borland.Vcl.Windows.Unit.VK_BACK || (Key >= 32 && Key < 256))
			{
				if (!FDataLink.Edit())
				{
					if (Key == Borland.Vcl.Windows.Unit.VK_UP || Key == Borland.Vcl.Windows.Unit.VK_DOWN)
					{
						Key = 0;
					}
				}
			}
		}

		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			// A printable character the field rejects beeps and becomes '\0'. That value falls to
			// the default case below with Key below ' ', so it also skips Edit. With no field, no
			// check is made.
			if (Key >= ' ' && FDataLink.Field != null && !FDataLink.Field.IsValidChar(Key))
			{
				Borland.Vcl.Windows.Unit.MessageBeep(0);
				Key = '\0';
			}
			switch (Key)
			{
				// Backspace and the two control characters listed request edit mode without being
				// checked against the field.
				case '\b':
				case '\u0016':
				case '\u0018':
					FDataLink.Edit();
					break;
				// The escape character asks the data link to reset and selects all text, so it
				// does not request edit mode.
				case '\u001B':
					FDataLink.Reset();
					SelectAll();
					break;
				default:
					if (Key >= ' ')
					{
						FDataLink.Edit();
					}
					break;
			}
		}

		/// <summary>
		/// After streaming at design time, the display is refreshed so the placeholder from
		/// DataChange appears.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
			{
				DataChange(this);
			}
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Clears DataSource when that exact source component is being removed, so no freed
			// reference is kept.
			if (Operation == TOperation.opRemove && FDataLink != null && object.Equals(AComponent, DataSource))
			{
				DataSource = null;
			}
		}

		protected internal override void SetItems(TStrings Value)
		{
			// New items can make the field's text selectable or unselectable, so the display is
			// rebuilt from the field.
			base.SetItems(Value);
			DataChange(this);
		}

		protected internal override void SetStyle(TComboBoxStyle Value)
		{
			// csSimple is rejected with a database error while the data source is fixed, before
			// base.SetStyle can apply it.
			if (Value == TComboBoxStyle.csSimple && FDataLink != null && FDataLink.DataSourceFixed)
			{
				Borland.Vcl.Db.Unit.DatabaseError(Borland.Delphi.System.Unit.LoadResString(typeof(Borland.Vcl.VDBConsts.Unit), "Borland.Vcl.VDBConsts:SNotReplicatable"), null);
			}
			base.SetStyle(Value);
		}

		protected internal override void WndProc(ref TMessage Message)
		{
			// Data handling below is skipped at design time; every message still reaches
			// base.WndProc unless returned early.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				switch (Message.Msg)
				{
					// On create, position change or CM_FONTCHANGED, the paint control's handle is
					// destroyed so it is rebuilt to match the new window.
					case Borland.Vcl.Messages.Unit.WM_CREATE:
					case Borland.Vcl.Messages.Unit.WM_WINDOWPOSCHANGED:
					case Borland.Vcl.Messages.Unit.CM_FONTCHANGED:
						FPaintControl.DestroyHandle();
						break;
					case Borland.Vcl.Messages.Unit.WM_COMMAND:
						{
							TWMCommand command = new TWMCommand(Message);
							// When notify code 1 arrives and the link refuses edit mode, the
							// message is swallowed. For non-simple styles it also posts code
							// 0x014F with WParam 0, which the next case handles by restoring the
							// field's text.
							if (command.NotifyCode == 1 && !FDataLink.Edit())
							{
								if (Style != TComboBoxStyle.csSimple)
								{
									Borland.Vcl.Windows.Unit.PostMessage(Handle, 0x014F, 0, 0);
								}
								return;
							}
							break;
						}
					// A nonzero WParam requests edit mode; zero with no edit in progress reloads
					// the field's text into the combo.
					case 0x014F:
						if (Message.WParam != 0)
						{
							FDataLink.Edit();
						}
						else if (!FDataLink.Editing)
						{
							DataChange(this);
						}
						break;
				}
			}
			base.WndProc(ref Message);
		}

		/// <summary>
		/// Builds the data link with this control as owner and routes its three events to this
		/// class. csReplicatable is added to the control style here.
		/// </summary>
		public TDBComboBox(Component AOwner)
		: base(AOwner)
		{
			ControlStyle |= TControlStyle.csReplicatable;
			FDataLink = new TFieldDataLink();
			FDataLink.Control = this;
			FDataLink.set_OnDataChange(new TNotifyEvent(DataChange));
			FDataLink.set_OnUpdateData(new TNotifyEvent(UpdateData));
			FDataLink.set_OnEditingChange(new TNotifyEvent(EditingChange));
			// The paint control is created here with this control as its first argument; its
			// window is created later as needed.
			FPaintControl = new TPaintControl(this, "COMBOBOX");
		}

		/// <summary>
		/// Disposed_ makes repeated calls no-ops. Both owned objects are freed and set to null
		/// before base.Destroy runs.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				object paintControl = FPaintControl;
				Borland.Vcl.SysUtils.Unit.FreeAndNil(ref paintControl);
				FPaintControl = paintControl as TPaintControl;
				object dataLink = FDataLink;
				Borland.Vcl.SysUtils.Unit.FreeAndNil(ref dataLink);
				FDataLink = dataLink as TFieldDataLink;
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// The data link is consulted only when the base does not handle the action.
		/// </summary>
		public override bool ExecuteAction(TBasicAction Action)
		{
			int handled;
			if (((base.ExecuteAction(Action)) || ((FDataLink != null) && FDataLink.ExecuteAction(Action))))
			{
				handled = 1;
			}
			else
			{
				handled = 0;
			}
			return handled != 0;
		}

		/// <summary>
		/// Same order as ExecuteAction: base first, then the data link if still unhandled.
		/// </summary>
		public override bool UpdateAction(TBasicAction Action)
		{
			int handled;
			if (((base.UpdateAction(Action)) || ((FDataLink != null) && FDataLink.UpdateAction(Action))))
			{
				handled = 1;
			}
			else
			{
				handled = 0;
			}
			return handled != 0;
		}

		/// <summary>
		/// Right-to-left alignment is decided from this control together with its bound field.
		/// </summary>
		public override bool UseRightToLeftAlignment() => Borland.Vcl.DBCtrls.Unit.DBUseRightToLeftAlignment(this, Field);

		[Browsable(false)]
		public TField Field
		{
			// The field resolved by the data link; null when no data source or field name
			// resolves.
			get => GetField();
		}

		[Browsable(false)]
		public string Text
		{
			// Republished with browsing hidden; it reads and writes the inherited text unchanged.
			[return: TCaption]
			get => base.Text;

			[param: TCaption]
			set => base.Text = value;
		}

		[DefaultValue((short)0), Browsable(true)]
		public TComboBoxStyle Style
		{
			get => base.Style;

			set => base.Style = value;
		}

		/// <summary>
		/// Explicit accessor pair plus stored_ method; each only forwards to the inherited member.
		/// </summary>
		[SpecialName]
		public TAnchors get_Anchors() => base.Anchors;

		[SpecialName]
		public void set_Anchors(TAnchors Value) => base.Anchors = Value;
		public bool stored_Anchors() => base.stored_Anchors();

		[DefaultValue((short)(-1)), Browsable(true)]
		public bool AutoComplete
		{
			get => base.AutoComplete;

			set => base.AutoComplete = value;
		}

		[DefaultValue((short)0), Browsable(true)]
		public bool AutoDropDown
		{
			get => base.AutoDropDown;

			set => base.AutoDropDown = value;
		}

		[DefaultValue((short)15), Browsable(true)]
		public TBevelEdges BevelEdges
		{
			get => base.BevelEdges;
			set => base.BevelEdges = value;
		}

		[DefaultValue((short)2), Browsable(true)]
		public TBevelCut BevelInner
		{
			get => base.BevelInner;

			set => base.BevelInner = value;
		}

		[DefaultValue((short)1), Browsable(true)]
		public TBevelCut BevelOuter
		{
			get => base.BevelOuter;

			set => base.BevelOuter = value;
		}

		[DefaultValue((short)0), Browsable(true)]
		public TBevelKind BevelKind
		{
			get => base.BevelKind;
			set => base.BevelKind = value;
		}

		[DefaultValue((int)1), Browsable(true)]
		public TBevelWidth BevelWidth
		{
			get => base.BevelWidth;

			set => base.BevelWidth = value;
		}

		[SpecialName]
		public TBiDiMode get_BiDiMode() => base.BiDiMode;

		[SpecialName]
		public void set_BiDiMode(TBiDiMode Value) => base.BiDiMode = Value;
		public bool stored_BiDiMode() => base.stored_BiDiMode();

		[DefaultValue((short)0), Browsable(true)]
		public TEditCharCase CharCase
		{
			get => base.CharCase;

			set => base.CharCase = value;
		}

		[SpecialName]
		public TColor get_Color() => base.Color;

		[SpecialName]
		public void set_Color(TColor Value) => base.Color = Value;
		public bool stored_Color() => base.stored_Color();

		[Browsable(true)]
		public TSizeConstraints Constraints
		{
			get => base.Constraints;
			set => base.Constraints = value;
		}

		[SpecialName]
		public bool get_Ctl3D() => base.Ctl3D;

		[SpecialName]
		public void set_Ctl3D(bool Value) => base.Ctl3D = Value;
		public bool stored_Ctl3D() => base.stored_Ctl3D();

		/// <summary>
		/// Names the field within DataSource; the name is stored on the data link.
		/// </summary>
		[Browsable(true)]
		public string DataField
		{
			get => GetDataField();
			set => SetDataField(value);
		}

		/// <summary>
		/// The setter goes through SetDataSource for its loading rule and free notification.
		/// </summary>
		[Browsable(true)]
		public TDataSource DataSource
		{
			get => GetDataSource();

			set => SetDataSource(value);
		}

		[Browsable(true)]
		[DefaultValue((short)(-12))]
		public TCursor DragCursor
		{
			get => base.DragCursor;
			set => base.DragCursor = value;
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public TDragKind DragKind
		{
			get => base.DragKind;
			set => base.DragKind = value;
		}

		[DefaultValue((short)0), Browsable(true)]
		public TDragMode DragMode
		{
			get => base.DragMode;
			set => base.DragMode = value;
		}

		[DefaultValue((int)8), Browsable(true)]
		public int DropDownCount
		{
			get => base.DropDownCount;

			set => base.DropDownCount = value;
		}

		[SpecialName]
		public bool get_Enabled() => base.Enabled;

		[SpecialName]
		public void set_Enabled(bool Value) => base.Enabled = Value;
		public bool stored_Enabled() => base.stored_Enabled();

		[SpecialName]
		public TFont get_Font() => base.Font;

		[SpecialName]
		public void set_Font(TFont Value) => base.Font = Value;
		public bool stored_Font() => base.stored_Font();

		[DefaultValue((short)3), Browsable(true)]
		public TImeMode ImeMode
		{
			get => base.ImeMode;
			set => base.ImeMode = value;
		}

		[Browsable(true)]
		[TImeName]
		public string ImeName
		{
			[return: TImeName]
			get => base.ImeName;

			[param: TImeName]
			set => base.ImeName = value;
		}

		[Browsable(true)]
		public int ItemHeight
		{
			get => base.ItemHeight;

			set => base.ItemHeight = value;
		}

		/// <summary>
		/// Setting Items goes through SetItems, so the display is rebuilt from the field
		/// afterwards.
		/// </summary>
		[Browsable(true)]
		public TStrings Items
		{
			get => base.Items;
			set => SetItems(value);
		}

		[DefaultValue((short)(-1)), Browsable(true)]
		public bool ParentBiDiMode
		{
			get => base.ParentBiDiMode;

			set => base.ParentBiDiMode = value;
		}

		[DefaultValue((short)0), Browsable(true)]
		public bool ParentColor
		{
			get => base.ParentColor;

			set => base.ParentColor = value;
		}

		[DefaultValue((short)(-1)), Browsable(true)]
		public bool ParentCtl3D
		{
			get => base.ParentCtl3D;

			set => base.ParentCtl3D = value;
		}

		[Browsable(true), DefaultValue((short)(-1))]
		public bool ParentFont
		{
			get => base.ParentFont;

			set => base.ParentFont = value;
		}

		[DefaultValue((short)(-1)), Browsable(true)]
		public bool ParentShowHint
		{
			get => base.ParentShowHint;
			set => base.ParentShowHint = value;
		}

		[Browsable(true)]
		public TPopupMenu PopupMenu
		{
			get => base.PopupMenu;

			set => base.PopupMenu = value;
		}

		/// <summary>
		/// Read-only is kept on the data link, not on the combo box.
		/// </summary>
		[DefaultValue((short)0), Browsable(true)]
		public bool ReadOnly
		{
			get => GetReadOnly();

			set => SetReadOnly(value);
		}

		[SpecialName]
		public bool get_ShowHint() => base.ShowHint;

		[SpecialName]
		public void set_ShowHint(bool Value) => base.ShowHint = Value;
		public bool stored_ShowHint() => base.stored_ShowHint();

		[DefaultValue((short)0), Browsable(true)]
		public bool Sorted
		{
			get => base.Sorted;

			set => base.Sorted = value;
		}

		[DefaultValue((short)(-1)), Browsable(true)]
		public TTabOrder TabOrder
		{
			get => base.TabOrder;
			set => base.TabOrder = value;
		}

		[DefaultValue((short)(-1)), Browsable(true)]
		public bool TabStop
		{
			get => base.TabStop;
			set => base.TabStop = value;
		}

		[SpecialName]
		public bool get_Visible() => base.Visible;

		[SpecialName]
		public void set_Visible(bool Value) => base.Visible = Value;
		public bool stored_Visible() => base.stored_Visible();

		/// <summary>
		/// Each event accessor is marked Synchronized, so every call locks on this instance while
		/// it reads or writes the inherited handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange() => base.OnChange;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value) => base.OnChange = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick() => base.OnClick;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value) => base.OnClick = Value;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick() => base.stored_OnClick();

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup() => base.OnContextPopup;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value) => base.OnContextPopup = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick() => base.OnDblClick;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value) => base.OnDblClick = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop() => base.OnDragDrop;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value) => base.OnDragDrop = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver() => base.OnDragOver;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value) => base.OnDragOver = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDrawItemEvent get_OnDrawItem() => base.OnDrawItem;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDrawItem(TDrawItemEvent Value) => base.OnDrawItem = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDropDown() => base.OnDropDown;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDropDown(TNotifyEvent Value) => base.OnDropDown = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock() => base.OnEndDock;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value) => base.OnEndDock = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag() => base.OnEndDrag;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value) => base.OnEndDrag = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter() => base.OnEnter;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value) => base.OnEnter = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit() => base.OnExit;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value) => base.OnExit = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown() => base.OnKeyDown;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value) => base.OnKeyDown = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyPressEvent get_OnKeyPress() => base.OnKeyPress;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(TKeyPressEvent Value) => base.OnKeyPress = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyUp() => base.OnKeyUp;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(TKeyEvent Value) => base.OnKeyUp = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMeasureItemEvent get_OnMeasureItem() => base.OnMeasureItem;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMeasureItem(TMeasureItemEvent Value) => base.OnMeasureItem = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock() => base.OnStartDock;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value) => base.OnStartDock = Value;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag() => base.OnStartDrag;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value) => base.OnStartDrag = Value;
	}
}
