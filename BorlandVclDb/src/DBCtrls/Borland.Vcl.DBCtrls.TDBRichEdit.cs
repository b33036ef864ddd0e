/*
 * Binds a rich edit control to one dataset field through a TFieldDataLink created in the
 * constructor. The link's data-change, editing-change and update-data callbacks move field values
 * into the control and edited text back to the field. Blob fields can load lazily: with
 * AutoDisplay off, DataChange shows the field's display label in parentheses until LoadMemo copies
 * the contents in, which a double click, Enter, or switching AutoDisplay on triggers. FMemoLoaded
 * is the state these paths share; it decides whether keystrokes begin editing, whether changes
 * mark the record modified, and, together with the link's editing state, whether the native
 * control accepts input. Focus changes switch non-blob fields between edit and display text, and
 * leaving the control posts the record; the remaining members republish inherited properties and
 * events.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Vcl.DBCtrls
{
	using Borland.Vcl.Classes;
	using Borland.Vcl.Controls;
	using Borland.Vcl.ComCtrls;
	using Borland.Vcl.Db;
	using Borland.Vcl.Forms;
	using Borland.Vcl.Graphics;
	using Borland.Vcl.Menus;
	using Borland.Vcl.SysUtils;
	using Borland.Vcl.StdCtrls;
	using Borland.Vcl.Windows;
	using Borland.Vcl.Messages;
	using Borland.Delphi;
	using Borland.Delphi.System;

	public partial class TDBRichEdit : TCustomRichEdit, IDataControl
	{
		#region Fields
		/// <summary>
		/// Data link owned by this control, created in the constructor and freed in Destroy, which
		/// leaves it null afterwards.
		/// </summary>
		internal TFieldDataLink FDataLink;
		/// <summary>
		/// When true, DataChange loads blob contents at once; when false, a blob shows a
		/// placeholder until loaded on demand. The constructor sets it to true.
		/// </summary>
		internal bool FAutoDisplay;
		/// <summary>
		/// Focus flag set through SetFocused by CMEnter and CMExit; for non-blob fields it makes
		/// DataChange show edit text rather than display text.
		/// </summary>
		internal bool FFocused;
		/// <summary>
		/// True while the control's text reflects the field. While false, KeyPress swallows keys
		/// and Change does not mark the record modified.
		/// </summary>
		internal bool FMemoLoaded;
		/// <summary>
		/// Blob snapshot assigned only inside BeginEditing just before FDataLink.Edit, and reset to
		/// the empty string in that method's finally block.
		/// </summary>
		internal string FDataSave;
		#endregion
		
		/// <summary>
		/// Puts the dataset into edit mode before a user change, unless the link is already
		/// editing. For a blob it first saves the current contents, so a DataChange raised during
		/// Edit can see nothing changed and skip reloading over the control's text.
		/// </summary>
		internal void BeginEditing()
		{
			if (!FDataLink.Editing)
			{
				try
				{
					if ((Borland.Delphi.System.Unit.__nef0726f7190bd53527b35cfc(FDataLink.Field) as TField.ac).IsBlob())
						FDataSave = FDataLink.Field.AsString;
					FDataLink.Edit();
				}
				finally
				{
					// Runs even when Edit throws, so the snapshot never lingers to affect a later
					// DataChange.
					FDataSave = "";
				}
			}
		}
		
		/// <summary>
		/// Handler for the link's data-change event that rebuilds the control's text and sets
		/// FMemoLoaded to match. It covers three cases: no field, a blob that is either loaded or
		/// shown as a placeholder, and any other field.
		/// </summary>
		internal void DataChange(object Sender)
		{
			if (FDataLink.Field != null)
				if ((Borland.Delphi.System.Unit.__nef0726f7190bd53527b35cfc(FDataLink.Field) as TField.ac).IsBlob())
					if (FAutoDisplay || FDataLink.Editing && FMemoLoaded)
					{
						// Skips the reload when the helper gives nonzero for FDataSave against the
						// empty string and zero against the field's AsString. FDataSave is set
						// only inside BeginEditing, so this can hold only for a DataChange raised
						// during its Edit call.
						if ((Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(FDataSave, "") != 0) && 
							(Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(FDataSave, FDataLink.Field.AsString) == 0))
						{
							return;
						}
						// Cleared first because LoadMemo does nothing while FMemoLoaded is already
						// true.
						FMemoLoaded = false;
						LoadMemo();
					}
					else
					{
						// Placeholder text: a DisplayLabel of "Notes" gives "(Notes)".
						// EditingChange keeps the control read-only while FMemoLoaded is false.
						Text = SysUtils.Unit.Format("(%s)", new object[] { FDataLink.Field.DisplayLabel });
						// Assigned after Text, so if the assignment raises Change, which sets the
						// flag to true, that is undone.
						FMemoLoaded = false;
					}
				else
				{
					// While focused and modifiable the raw Text is shown for editing; otherwise
					// the formatted DisplayText is shown.
					if (FFocused && FDataLink.CanModify)
						Text = FDataLink.Field.Text;
					else
						Text = FDataLink.Field.DisplayText;
					FMemoLoaded = true;
				}
			else
			{
				// With no field bound, the designer shows the component's Name; at run time the
				// control is blank.
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
					Text = Name;
				else
					Text = "";
				FMemoLoaded = false;
			}
			// Invalidates client area, background and frame so the new text paints; skipped when
			// no window handle exists yet.
			if (HandleAllocated())
				Windows.Unit.RedrawWindow(Handle, IntPtr.Zero, 0, 
					Windows.Unit.RDW_INVALIDATE | Windows.Unit.RDW_ERASE | Windows.Unit.RDW_FRAME);
		}
		
		/// <summary>
		/// Makes the native control writable only when the dataset is editing and the field text is
		/// loaded. For example, an editing dataset with an unloaded blob placeholder keeps it
		/// read-only. This is base.ReadOnly, separate from the published ReadOnly that maps to the
		/// link.
		/// </summary>
		internal void EditingChange(object Sender)
		{
			base.ReadOnly = !(FDataLink.Editing && FMemoLoaded);
		}
		
		internal string GetDataField()
		{
			return FDataLink.FieldName;
		}
		
		internal TDataSource GetDataSource()
		{
			return FDataLink.DataSource;
		}
		
		internal TField GetField()
		{
			return FDataLink.Field;
		}
		
		internal bool GetReadOnly()
		{
			return FDataLink.ReadOnly;
		}
		
		internal void SetDataField([In] string Value)
		{
			FDataLink.FieldName = Value;
		}
		
		/// <summary>
		/// FreeNotification registers this control so Notification runs when the data source is
		/// removed, letting it drop the reference.
		/// </summary>
		internal void SetDataSource(TDataSource Value)
		{
			FDataLink.DataSource = Value;
			if (Value != null)
				Value.FreeNotification(this);
		}
		
		internal void SetReadOnly(bool Value)
		{
			FDataLink.ReadOnly = Value;
		}
		
		/// <summary>
		/// Switching AutoDisplay on loads an unloaded blob at once; switching it off leaves the
		/// current text until the next DataChange.
		/// </summary>
		internal void SetAutoDisplay(bool Value)
		{
			if (FAutoDisplay != Value)
			{
				FAutoDisplay = Value;
				if (Value)
					LoadMemo();
			}
		}
		
		/// <summary>
		/// Focus changes do nothing extra for blobs. For other fields, or when no field is bound,
		/// the link is reset; DataChange's non-blob branch then uses FFocused to choose Text or
		/// DisplayText.
		/// </summary>
		internal void SetFocused(bool Value)
		{
			if (FFocused != Value)
			{
				FFocused = Value;
				if ((FDataLink.Field == null) || !((Borland.Delphi.System.Unit.__nef0726f7190bd53527b35cfc(FDataLink.Field) as TField.ac).IsBlob()))
					FDataLink.Reset();
			}
		}
		
		/// <summary>
		/// Handler for the link's update-data event. A blob receives the whole Lines collection
		/// through Assign; any other field receives the plain Text through AsString.
		/// </summary>
		internal void UpdateData(object Sender)
		{
			if ((Borland.Delphi.System.Unit.__nef0726f7190bd53527b35cfc(FDataLink.Field) as TField.ac).IsBlob())
				FDataLink.Field.Assign(Lines);
			else
				FDataLink.Field.AsString = Text;
		}
		
		/// <summary>
		/// BeginEditing runs before the default handler, so the dataset is in edit mode before the
		/// cut alters the text. The message is passed to DefaultHandler as an object and copied
		/// back so the handler's results reach the caller.
		/// </summary>
		[MessageMethod(Messages.Unit.WM_CUT)]
		public virtual void WMCut(ref TMessage Message)
		{
			BeginEditing();
			object Msg = Message;
			DefaultHandler(ref Msg);
			Message = Msg as TMessage;
		}
		
		/// <summary>
		/// Same order as WMCut: enter edit mode first, then let the default handler paste.
		/// </summary>
		[MessageMethod(Messages.Unit.WM_PASTE)]
		public virtual void WMPaste(ref TMessage Message)
		{
			BeginEditing();
			object Msg = Message;
			DefaultHandler(ref Msg);
			Message = Msg as TMessage;
		}
		
		/// <summary>
		/// Sets the focus flag before the inherited handling. Under Far East locales the control
		/// becomes writable on entry whenever the field can be modified, without waiting for edit
		/// mode.
		/// </summary>
		[MessageMethod(Borland.Vcl.Controls.Unit.CM_ENTER)]
		public virtual void CMEnter(ref TWMNoParams Message)
		{
			SetFocused(true);
			base.CMEnter(ref Message);
			if (SysUtils.Unit.SysLocale.FarEast && FDataLink.CanModify)
				base.ReadOnly = false;
		}
		
		/// <summary>
		/// Posts pending edits through UpdateRecord before focus leaves. If that throws, focus is
		/// put back and the exception rethrown, so SetFocused(false) and the inherited exit
		/// handling are skipped and the user stays on the control.
		/// </summary>
		[MessageMethod(Borland.Vcl.Controls.Unit.CM_EXIT)]
		public virtual void CMExit(ref TWMNoParams Message)
		{
			try
			{
				FDataLink.UpdateRecord();
			}
			catch (Exception _ex)
			{
				// A thrown object that is not an Exception arrives wrapped in
				// RuntimeWrappedException, so it is unwrapped before being stored.
				object E = _ex is RuntimeWrappedException ? ((RuntimeWrappedException) _ex).WrappedException : _ex;
				Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = E;
				SetFocus();
				throw;
			}
			SetFocused(false);
			base.CMExit(ref Message);
		}
		
		/// <summary>
		/// Double-clicking an unloaded blob placeholder loads the contents instead of doing the
		/// normal double-click handling.
		/// </summary>
		[MessageMethod(Messages.Unit.WM_LBUTTONDBLCLK)]
		public virtual void WMLButtonDblClk(ref TWMMouse Message)
		{
			if (!FMemoLoaded)
				LoadMemo();
			else
				base.WMLButtonDblClk(ref Message);
		}
		
		protected internal TDataLink GetDataLink()
		{
			return FDataLink;
		}
		
		/// <summary>
		/// Explicit IDataControl implementation returning the same link as the protected method.
		/// </summary>
		TDataLink IDataControl.GetDataLink()
		{
			return GetDataLink();
		}
		
		/// <summary>
		/// Marks the record modified only for changes made while loaded text is shown, then sets
		/// the flag. A Change arriving while FMemoLoaded is false makes no Modified call but leaves
		/// the flag true.
		/// </summary>
		protected internal override void Change()
		{
			if (FMemoLoaded)
				FDataLink.Modified();
			FMemoLoaded = true;
			base.Change();
		}
		
		/// <summary>
		/// Covers editing keys checked here on key-down: Delete, Backspace, Shift+Insert, and
		/// Ctrl+V or Ctrl+X. They begin editing only when the text is loaded.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			base.KeyDown(ref Key, Shift);
			if (FMemoLoaded)
				if ((Key == Windows.Unit.VK_DELETE) || 
					(Key == Windows.Unit.VK_BACK) || 
					((Key == Windows.Unit.VK_INSERT) && (Shift & TShiftState.ssShift) != 0) || (((Key == 'V') || (Key == 'X')) && (Shift & TShiftState.ssCtrl) != 0))
					BeginEditing();
		}
		
		/// <summary>
		/// When loaded, a printable character that the field rejects through IsValidChar beeps and
		/// becomes '\0'. That value reaches the default case and does not begin editing.
		/// </summary>
		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			if (FMemoLoaded)
			{
				if (Key >= ' ')
					if (FDataLink.Field != null)
						if (!FDataLink.Field.IsValidChar(Key))
						{
							Windows.Unit.MessageBeep(0);
							Key = '\0';
						}
				// Backspace, tab, line feed, carriage return and codes 22 and 24 begin editing;
				// code 27 resets the link instead.
				switch (Key)
				{
					case '\b':
					case '\t':
					case '\n':
					case '\r':
					case (char) 22:
					case (char) 24:
						BeginEditing();
						break;
					
					case (char) 27:
						FDataLink.Reset();
						break;
					
					// Any other printable character begins editing; '\0' and other control codes
					// do nothing.
					default:
						if (Key >= ' ')
							BeginEditing();
						break;
				}
			}
			else
			{
				// While a blob is unloaded, Enter loads it and every key is cleared so the
				// placeholder cannot be typed over.
				if (Key == '\r')
					LoadMemo();
				Key = '\0';
			}
		}
		
		/// <summary>
		/// At design time, DataChange runs once loading has finished, so the control shows its
		/// bound content or its Name.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
				DataChange(this);
		}
		
		/// <summary>
		/// Drops the data source when that component is removed. Destroy sets FDataLink to null and
		/// the DataSource getter reads through it, so the null check guards notifications that
		/// arrive after that.
		/// </summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if ((Operation == TOperation.opRemove) && (FDataLink != null) && object.Equals(AComponent, DataSource))
				DataSource = null;
		}
		
		/// <summary>
		/// The native control starts read-only; EditingChange opens it only once the dataset edits
		/// a loaded field. The link's Control is this control, and its three events feed
		/// DataChange, EditingChange and UpdateData.
		/// </summary>
		public TDBRichEdit(Component AOwner) : base(AOwner)
		{
			base.ReadOnly = true;
			FAutoDisplay = true;
			FDataLink = new TFieldDataLink();
			FDataLink.Control = this;
			FDataLink.set_OnDataChange(new TNotifyEvent(DataChange));
			FDataLink.set_OnEditingChange(new TNotifyEvent(EditingChange));
			FDataLink.set_OnUpdateData(new TNotifyEvent(UpdateData));
		}
		
		/// <summary>
		/// Disposed_ makes repeat calls do nothing. FreeAndNil takes a ref object, so the link goes
		/// through a local and the null result is copied back into FDataLink.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				object DataLinkObject = FDataLink;
				SysUtils.Unit.FreeAndNil(ref DataLinkObject);
				FDataLink = DataLinkObject as TFieldDataLink;
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// The inherited handling gets first chance; the data link handles the action only when the
		/// base declines and the link still exists.
		/// </summary>
		public override bool ExecuteAction(TBasicAction Action)
		{
			return base.ExecuteAction(Action) || (FDataLink != null) && FDataLink.ExecuteAction(Action);
		}
		
		/// <summary>
		/// Copies blob contents into Lines only when they are not yet loaded and the field is a
		/// blob; otherwise it does nothing. On EOutOfResources the error message is shown in
		/// parentheses and FMemoLoaded stays false, so a later double click or Enter can retry.
		/// EditingChange then updates the read-only state in both outcomes.
		/// </summary>
		public virtual void LoadMemo()
		{
			if (!FMemoLoaded && FDataLink.Field != null && (Borland.Delphi.System.Unit.__nef0726f7190bd53527b35cfc(FDataLink.Field) as TField.ac).IsBlob())
			{
				try
				{
					Lines.Assign(FDataLink.Field);
					FMemoLoaded = true;
				}
				catch (EOutOfResources E)
				{
					Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = E;
					Lines.Text = SysUtils.Unit.Format("(%s)", new object[] { E.Message });
					Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = null;
				}
				EditingChange(this);
			}
		}
		
		/// <summary>
		/// Same order as ExecuteAction: base first, then the data link if it exists.
		/// </summary>
		public override bool UpdateAction(TBasicAction Action)
		{
			return base.UpdateAction(Action) || (FDataLink != null) && FDataLink.UpdateAction(Action);
		}
		
		/// <summary>
		/// Passes the bound Field, which is null when no field is attached, to the shared
		/// right-to-left helper.
		/// </summary>
		public override bool UseRightToLeftAlignment()
		{
			return Unit.DBUseRightToLeftAlignment(this, Field);
		}
		
		[Browsable(false)]
		public TField Field
		{
			get
			{
				return GetField();
			}
		}
		
		/// <summary>
		/// From here on, properties republish inherited members with designer defaults, and each
		/// accessor forwards to the base.
		/// </summary>
		[Browsable(true), DefaultValue(TAlign.alNone)]
		public TAlign Align
		{
			get
			{
				return base.Align;
			}
			set
			{
				base.Align = value;
			}
		}
		
		[Browsable(true), DefaultValue(TAlignment.taLeftJustify)]
		public TAlignment Alignment
		{
			get
			{
				return base.Alignment;
			}
			set
			{
				base.Alignment = value;
			}
		}
		
		/// <summary>
		/// Each get_/set_/stored_ triple exposes an inherited property as explicit methods, with
		/// the stored_ method reusing the base's streaming rule.
		/// </summary>
		public TAnchors get_Anchors()
		{
			return base.Anchors;
		}
		
		public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}
		
		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		
		/// <summary>
		/// The setter goes through SetAutoDisplay, so turning it on also loads an unloaded blob.
		/// </summary>
		[Browsable(true), DefaultValue(true)]
		public bool AutoDisplay
		{
			get
			{
				return FAutoDisplay;
			}
			set
			{
				SetAutoDisplay(value);
			}
		}
		
		[Browsable(true), DefaultValue(TBevelEdges.beLeft | TBevelEdges.beTop | TBevelEdges.beRight | TBevelEdges.beBottom)]
		public new TBevelEdges BevelEdges
		{
			get
			{
				return base.BevelEdges;
			}
			set
			{
				base.BevelEdges = value;
			}
		}
		
		[Browsable(true), DefaultValue(TBevelCut.bvRaised)]
		public new TBevelCut BevelInner
		{
			get
			{
				return base.BevelInner;
			}
			set
			{
				base.BevelInner = value;
			}
		}
		
		[Browsable(true), DefaultValue(TBevelCut.bvLowered)]
		public new TBevelCut BevelOuter
		{
			get
			{
				return base.BevelOuter;
			}
			set
			{
				base.BevelOuter = value;
			}
		}
		
		[Browsable(true), DefaultValue(TBevelKind.bkNone)]
		public new TBevelKind BevelKind
		{
			get
			{
				return base.BevelKind;
			}
			set
			{
				base.BevelKind = value;
			}
		}
		
		[Browsable(true), DefaultValue(1)]
		public new TBevelWidth BevelWidth
		{
			get
			{
				return base.BevelWidth;
			}
			set
			{
				base.BevelWidth = value;
			}
		}
		
		public TBiDiMode get_BiDiMode()
		{
			return base.BiDiMode;
		}
		
		public void set_BiDiMode(TBiDiMode Value)
		{
			base.BiDiMode = Value;
		}
		
		public new bool stored_BiDiMode()
		{
			return base.stored_BiDiMode();
		}
		
		[Browsable(true), DefaultValue(TBorderStyle.bsSingle)]
		public TBorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
			}
		}
		
		public TColor get_Color()
		{
			return base.Color;
		}
		
		public void set_Color(TColor Value)
		{
			base.Color = Value;
		}
		
		public new bool stored_Color()
		{
			return base.stored_Color();
		}
		
		[Browsable(true)]
		public new TSizeConstraints Constraints
		{
			get
			{
				return base.Constraints;
			}
			set
			{
				base.Constraints = value;
			}
		}
		
		public bool get_Ctl3D()
		{
			return base.Ctl3D;
		}
		
		public void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}
		
		public new bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}
		
		/// <summary>
		/// DataField and DataSource forward to the data link, not to the base control.
		/// </summary>
		[Browsable(true)]
		public string DataField
		{
			get
			{
				return GetDataField();
			}
			set
			{
				SetDataField(value);
			}
		}
		
		[Browsable(true)]
		public TDataSource DataSource
		{
			get
			{
				return GetDataSource();
			}
			set
			{
				SetDataSource(value);
			}
		}
		
		[Browsable(true), DefaultValue(Borland.Vcl.Controls.Unit.crDrag)]
		public new TCursor DragCursor
		{
			get
			{
				return base.DragCursor;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		
		[Browsable(true), DefaultValue(TDragKind.dkDrag)]
		public new TDragKind DragKind
		{
			get
			{
				return base.DragKind;
			}
			set
			{
				base.DragKind = value;
			}
		}
		
		[Browsable(true), DefaultValue(TDragMode.dmManual)]
		public new TDragMode DragMode
		{
			get
			{
				return base.DragMode;
			}
			set
			{
				base.DragMode = value;
			}
		}
		
		public bool get_Enabled()
		{
			return base.Enabled;
		}
		
		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}
		
		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}
		
		public TFont get_Font()
		{
			return base.Font;
		}
		
		public void set_Font(TFont Value)
		{
			base.Font = Value;
		}
		
		public new bool stored_Font()
		{
			return base.stored_Font();
		}
		
		[Browsable(true), DefaultValue(true)]
		public new bool HideSelection
		{
			get
			{
				return base.HideSelection;
			}
			set
			{
				base.HideSelection = value;
			}
		}
		
		[Browsable(true), DefaultValue(true)]
		public new bool HideScrollBars
		{
			get
			{
				return base.HideScrollBars;
			}
			set
			{
				base.HideScrollBars = value;
			}
		}
		
		[Browsable(true), DefaultValue(TImeMode.imDontCare)]
		public new TImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}
			set
			{
				base.ImeMode = value;
			}
		}
		
		[Browsable(true), TImeName]
		public new string ImeName
		{
			[return: TImeName]
			get
			{
				return base.ImeName;
			}
			[param: TImeName]
			set
			{
				base.ImeName = value;
			}
		}
		
		[Browsable(true), DefaultValue(0)]
		public new int MaxLength
		{
			get
			{
				return base.MaxLength;
			}
			set
			{
				base.MaxLength = value;
			}
		}
		
		[Browsable(true), DefaultValue(true)]
		public new bool ParentBiDiMode
		{
			get
			{
				return base.ParentBiDiMode;
			}
			set
			{
				base.ParentBiDiMode = value;
			}
		}
		
		[Browsable(true), DefaultValue(false)]
		public new bool ParentColor
		{
			get
			{
				return base.ParentColor;
			}
			set
			{
				base.ParentColor = value;
			}
		}
		
		[Browsable(true), DefaultValue(true)]
		public new bool ParentCtl3D
		{
			get
			{
				return base.ParentCtl3D;
			}
			set
			{
				base.ParentCtl3D = value;
			}
		}
		
		[Browsable(true), DefaultValue(true)]
		public new bool ParentFont
		{
			get
			{
				return base.ParentFont;
			}
			set
			{
				base.ParentFont = value;
			}
		}
		
		[Browsable(true), DefaultValue(true)]
		public new bool ParentShowHint
		{
			get
			{
				return base.ParentShowHint;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}
		
		[Browsable(true), DefaultValue(false)]
		public new bool PlainText
		{
			get
			{
				return base.PlainText;
			}
			set
			{
				base.PlainText = value;
			}
		}
		
		[Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get
			{
				return base.PopupMenu;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		
		/// <summary>
		/// Maps to the data link's ReadOnly, not to the native control, whose read-only state
		/// EditingChange manages separately. Setting this to false does not make the control
		/// writable outside edit mode.
		/// </summary>
		[Browsable(true), DefaultValue(false)]
		public bool ReadOnly
		{
			get
			{
				return GetReadOnly();
			}
			set
			{
				SetReadOnly(value);
			}
		}
		
		[Browsable(true), DefaultValue(TScrollStyle.ssNone)]
		public new TScrollStyle ScrollBars
		{
			get
			{
				return base.ScrollBars;
			}
			set
			{
				base.ScrollBars = value;
			}
		}
		
		public bool get_ShowHint()
		{
			return base.ShowHint;
		}
		
		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}
		
		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		
		[Browsable(true), DefaultValue((short) -1)]
		public new TTabOrder TabOrder
		{
			get
			{
				return base.TabOrder;
			}
			set
			{
				base.TabOrder = value;
			}
		}
		
		[Browsable(true), DefaultValue(true)]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}
		
		public bool get_Visible()
		{
			return base.Visible;
		}
		
		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		
		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}
		
		/// <summary>
		/// Returns typed while loaded also begin editing through KeyPress, as a carriage return.
		/// </summary>
		[Browsable(true), DefaultValue(true)]
		public new bool WantReturns
		{
			get
			{
				return base.WantReturns;
			}
			set
			{
				base.WantReturns = value;
			}
		}
		
		[Browsable(true), DefaultValue(false)]
		public new bool WantTabs
		{
			get
			{
				return base.WantTabs;
			}
			set
			{
				base.WantTabs = value;
			}
		}
		
		[Browsable(true), DefaultValue(true)]
		public new bool WordWrap
		{
			get
			{
				return base.WordWrap;
			}
			set
			{
				base.WordWrap = value;
			}
		}
		
		/// <summary>
		/// Each event accessor is marked Synchronized, so it holds a lock on this instance while
		/// reading or writing the inherited handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			return base.OnChange;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			base.OnChange = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			return base.OnClick;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.OnClick = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			return base.OnContextPopup;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.OnContextPopup = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			return base.OnDblClick;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			return base.OnDragDrop;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.OnDragDrop = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			return base.OnDragOver;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.OnDragOver = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock()
		{
			return base.OnEndDock;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value)
		{
			base.OnEndDock = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			return base.OnEndDrag;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.OnEndDrag = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			return base.OnEnter;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value)
		{
			base.OnEnter = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			return base.OnExit;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value)
		{
			base.OnExit = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown()
		{
			return base.OnKeyDown;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value)
		{
			base.OnKeyDown = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyPressEvent get_OnKeyPress()
		{
			return base.OnKeyPress;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.OnKeyPress = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyUp()
		{
			return base.OnKeyUp;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(TKeyEvent Value)
		{
			base.OnKeyUp = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			return base.OnMouseDown;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			return base.OnMouseMove;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			return base.OnMouseUp;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}
		
		/// <summary>
		/// The rich-edit-specific events below forward to TCustomRichEdit in the same way as the
		/// general ones.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRichEditResizeEvent get_OnResizeRequest()
		{
			return base.OnResizeRequest;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnResizeRequest(TRichEditResizeEvent Value)
		{
			base.OnResizeRequest = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnSelectionChange()
		{
			return base.OnSelectionChange;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSelectionChange(TNotifyEvent Value)
		{
			base.OnSelectionChange = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRichEditProtectChange get_OnProtectChange()
		{
			return base.OnProtectChange;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnProtectChange(TRichEditProtectChange Value)
		{
			base.OnProtectChange = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRichEditSaveClipboard get_OnSaveClipboard()
		{
			return base.OnSaveClipboard;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSaveClipboard(TRichEditSaveClipboard Value)
		{
			base.OnSaveClipboard = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
			return base.OnStartDock;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			base.OnStartDock = Value;
		}
		
		/// <summary>
		/// Last of the forwarded events; like the others, it neither wraps nor alters the handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			return base.OnStartDrag;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.OnStartDrag = Value;
		}
	}
}
