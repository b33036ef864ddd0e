/*
 * Binds a multi-line memo control to one dataset field through a TFieldDataLink built in the
 * constructor, whose data-change, editing-change and update-data callbacks are DataChange,
 * EditingChange and UpdateData. FMemoLoaded is the state that ties the class together. Blob fields
 * shown with AutoDisplay off get a "(label)" placeholder and stay unloaded until a double-click,
 * the Enter key or a LoadMemo call brings in the real text. Keystrokes, cut, paste and undo put
 * the link into edit mode only once text is loaded, and EditingChange keeps the inherited ReadOnly
 * on unless the link is editing and text is loaded. On exit the control calls UpdateRecord on the
 * link, and in copy-paint mode it draws the field through a separate paint control instead of the
 * live editor.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.StdCtrls;

namespace Borland.Vcl.DBCtrls
{
	public partial class TDBMemo : TCustomMemo, IDataControl
	{
		/// <summary>
		/// When true, blob fields are loaded into the editor as soon as data changes. The
		/// constructor sets it to true, and SetAutoDisplay loads the memo at once when it is
		/// switched on.
		/// </summary>
		internal bool FAutoDisplay;
		/// <summary>
		/// Mirrors whether the control has focus. DataChange reads it to choose between the field's
		/// edit Text and its DisplayText for non-blob fields.
		/// </summary>
		internal bool FFocused;
		/// <summary>
		/// True once the editor holds the field's real content rather than a placeholder. Editing,
		/// key handling, Change and EditingChange all depend on it.
		/// </summary>
		internal bool FMemoLoaded;
		/// <summary>
		/// Helper control of class "EDIT" that WMPaint uses to render field text when the control
		/// is painted as a copy. WndProc destroys its handle whenever this control's window is
		/// destroyed, moved or hidden.
		/// </summary>
		internal TPaintControl FPaintControl;
		/// <summary>
		/// Link to the dataset field. Freed and set to null in Destroy, which is why ExecuteAction,
		/// UpdateAction and Notification test it for null.
		/// </summary>
		internal Borland.Vcl.Db.TFieldDataLink FDataLink;
		
		/// <summary>
		/// Data-change callback that refreshes the editor text from the field and sets FMemoLoaded
		/// to match what is shown.
		/// </summary>
		internal void DataChange(System.Object Sender)
		{
			if (FDataLink.Field != null)
			{
				if ( ( (Borland.Vcl.Db.TField.ac)Borland.Delphi.System.Unit.__nef0726f7190bd53527b35cfc(FDataLink.Field) ).IsBlob() )
				{
					// A blob is loaded when AutoDisplay is on, or when the link is editing and the
					// text was already loaded. The flag is cleared first because LoadMemo does
					// nothing while FMemoLoaded is true.
					if ( (FAutoDisplay) || ( (FDataLink.Editing) && (FMemoLoaded) ) )
					{
						FMemoLoaded = false;
						LoadMemo();
					}
					else
					{
						// Placeholder path. With a DisplayLabel of "Notes" the editor shows
						// "(Notes)". The memo is marked unloaded and EditingChange then turns the
						// inherited ReadOnly on.
						Text = SysUtils.Unit.Format(@"(%s)", new System.Object[] { FDataLink.Field.DisplayLabel});
						FMemoLoaded = false;
						EditingChange(this);
					};
				}
				else
				{
					// A focused, modifiable control shows the editable Text form; otherwise it
					// shows DisplayText. Either way non-blob content counts as loaded.
					if (FFocused && FDataLink.CanModify)
					{
						Text = FDataLink.Field.Text;
					}
					else
					{
						Text = FDataLink.Field.DisplayText;
					};
					FMemoLoaded = true;
				};
			}
			else
			{
				// With no field bound, the designer shows the component's Name and run time shows
				// an empty string.
				if ( ( Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Borland.Vcl.Classes.TComponentState.csDesigning ) != 0 )
				{
					Text = this.Name;
				}
				else
				{
					Text = "";
				};
				FMemoLoaded = false;
			};
			// Forces a full repaint, including the frame, but only when a window handle already
			// exists, so no handle is created just to redraw.
			if ( (HandleAllocated()) )
			{
				Windows.Unit.RedrawWindow(this.Handle, new IntPtr(0), 0U, Windows.Unit.RDW_INVALIDATE | Windows.Unit.RDW_ERASE | Windows.Unit.RDW_FRAME);
			};
		}
		
		/// <summary>
		/// The inherited ReadOnly is false only while the link is editing and real text is loaded.
		/// For example, editing with a "(Notes)" placeholder still gives ReadOnly true. This is
		/// separate from the public ReadOnly property, which maps to the link.
		/// </summary>
		internal void EditingChange(System.Object Sender)
		{
			base.ReadOnly = ! ( (FDataLink.Editing) && (FMemoLoaded) );
		}
		
		internal System.String GetDataField()
		{
			return FDataLink.FieldName;
		}
		
		internal Borland.Vcl.Db.TDataSource GetDataSource()
		{
			return FDataLink.DataSource;
		}
		
		internal Borland.Vcl.Db.TField GetField()
		{
			return FDataLink.Field;
		}
		
		internal bool GetReadOnly()
		{
			return FDataLink.ReadOnly;
		}
		
		internal void SetDataField([System.Runtime.InteropServices.In] System.String Value)
		{
			FDataLink.FieldName = Value;
		}
		
		internal void SetDataSource(Borland.Vcl.Db.TDataSource Value)
		{
			// The data source is applied unless it is fixed on the link while the component is
			// loading. Free notification is requested in both cases so Notification can clear the
			// reference if that data source is removed.
			if ( ( (! ( (FDataLink.DataSourceFixed) ) ) || ( (Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Borland.Vcl.Classes.TComponentState.csLoading) == 0 ) ) )
			{
				FDataLink.DataSource = Value;
			};
			Value?.FreeNotification(this);
		}
		
		internal void SetReadOnly(bool Value)
		{
			FDataLink.ReadOnly = Value;
		}
		
		/// <summary>
		/// Switching AutoDisplay on loads the memo immediately. Switching it off leaves the current
		/// text in place.
		/// </summary>
		internal void SetAutoDisplay(bool Value)
		{
			if (FAutoDisplay != Value)
			{
				FAutoDisplay = Value;
				if (Value)
				{
					LoadMemo();
				};
			};
		}
		
		internal void SetFocused(bool Value)
		{
			if (FFocused != Value)
			{
				FFocused = Value;
				// The Reset only happens for non-blob fields or when no field is bound, since
				// DataChange shows non-blob fields differently depending on focus. Blob fields
				// keep their loaded text across focus changes.
				if ( ( FDataLink.Field == null ||
				!( ( (Borland.Vcl.Db.TField.ac)Borland.Delphi.System.Unit.__nef0726f7190bd53527b35cfc(FDataLink.Field) ).IsBlob() ) ) )
				{
					FDataLink.Reset();
				};
			};
		}
		
		/// <summary>
		/// Update-data callback. It writes the whole editor text into the field as a string.
		/// </summary>
		internal void UpdateData(System.Object Sender)
		{
			FDataLink.Field.AsString = Text;
		}
		
		/// <summary>
		/// Cut, paste and undo each put the link into edit mode before the default handler changes
		/// the text. The message goes through an object variable because DefaultHandler takes it by
		/// reference as object, and it is cast back afterwards.
		/// </summary>
		[Borland.Delphi.System.MessageMethodAttribute(Borland.Vcl.Messages.Unit.WM_CUT)]
		public virtual void WMCut(ref Borland.Vcl.Messages.TMessage Message)
		{
			FDataLink.Edit();
			System.Object Msg = Message;
			DefaultHandler( ref Msg );
			Message = Msg as Borland.Vcl.Messages.TMessage;
		}
		
		[Borland.Delphi.System.MessageMethodAttribute(Borland.Vcl.Messages.Unit.WM_PASTE)]
		public virtual void WMPaste(ref Borland.Vcl.Messages.TMessage Message)
		{
			FDataLink.Edit();
			System.Object Msg = Message;
			DefaultHandler( ref Msg );
			Message = Msg as Borland.Vcl.Messages.TMessage;
		}
		
		[Borland.Delphi.System.MessageMethodAttribute(Borland.Vcl.Messages.Unit.WM_UNDO)]
		public virtual void WMUndo(ref Borland.Vcl.Messages.TMessage Message)
		{
			FDataLink.Edit();
			System.Object Msg = Message;
			DefaultHandler( ref Msg );
			Message = Msg as Borland.Vcl.Messages.TMessage;
		}
		
		[Borland.Delphi.System.MessageMethodAttribute(Borland.Vcl.Controls.Unit.CM_ENTER)]
		public virtual void CMEnter(ref Borland.Vcl.Messages.TWMNoParams Message)
		{
			SetFocused(true);
			base.CMEnter( ref Message );
			// In a Far East system locale the inherited ReadOnly is cleared whenever the link can
			// modify, without waiting for editing or a loaded memo.
			if ( ( SysUtils.Unit.SysLocale.FarEast ) && ( FDataLink.CanModify ) )
			{
				base.ReadOnly = false;
			};
		}
		
		[Borland.Delphi.System.MessageMethodAttribute(Borland.Vcl.Controls.Unit.CM_EXIT)]
		public virtual void CMExit(ref Borland.Vcl.Messages.TWMNoParams Message)
		{
			// UpdateRecord pushes pending edits to the field. If it fails, the exception,
			// unwrapped from a RuntimeWrappedException when needed, is stored in the unit field,
			// focus returns to this control and the exception is rethrown. SetFocused(false) and
			// the inherited exit handling are then skipped, so the control keeps focus.
			try
			{
				FDataLink.UpdateRecord();
			}
			catch (Exception E)
			{
				if ( E is System.Runtime.CompilerServices.RuntimeWrappedException )
				{
					Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException;
				}
				else
				{
					Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = E;
				};
				this.SetFocus();
				throw;
			};
			SetFocused(false);
			base.CMExit( ref Message );
		}
		
		[Borland.Delphi.System.MessageMethodAttribute(Borland.Vcl.Messages.Unit.WM_LBUTTONDBLCLK)]
		public virtual void WMLButtonDblClk(ref Borland.Vcl.Messages.TWMMouse Message)
		{
			// Double-clicking an unloaded memo loads it and consumes the click. Once loaded,
			// double-clicks get the inherited behaviour.
			if ( ! ( FMemoLoaded ) )
			{
				LoadMemo();
			}
			else
			{
				base.WMLButtonDblClk( ref Message );
			};
		}
		
		[Borland.Delphi.System.MessageMethodAttribute(Borland.Vcl.Messages.Unit.WM_PAINT)]
		public virtual void WMPaint(ref Borland.Vcl.Messages.TWMPaint Message)
		{
			System.String S = null;
			// Normal painting goes to the base class. In csPaintCopy mode, which the constructor
			// enables through csReplicatable, the field value is rendered into FPaintControl on
			// the supplied DC instead.
			if ( ( ControlState & Borland.Vcl.Controls.TControlState.csPaintCopy ) == 0 )
			{
				base.WMPaint( ref Message );
			}
			else
			{
				if (FDataLink.Field != null)
				{
					if ( ( (Borland.Vcl.Db.TField.ac)Borland.Delphi.System.Unit.__nef0726f7190bd53527b35cfc(FDataLink.Field) ).IsBlob() )
					{
						if ( (FAutoDisplay) )
						{
							// For an auto-displayed blob, line breaks in the field text are
							// converted to CRLF before being shown. Without AutoDisplay the same
							// "(label)" placeholder as DataChange is used.
							S = SysUtils.Unit.AdjustLineBreaks(FDataLink.Field.AsString, Borland.Delphi.System.TTextLineBreakStyle.tlbsCRLF);
						}
						else
						{
							S = SysUtils.Unit.Format(@"(%s)", new System.Object[] { FDataLink.Field.DisplayLabel});
						};
					}
					else
					{
						S = FDataLink.Field.DisplayText;
					};
				};
				// Sets the text, erases the background, then paints, all through FPaintControl's
				// window using the DC from the incoming paint message.
				Messages.Unit.SendTextMessage(FPaintControl.Handle, Messages.Unit.WM_SETTEXT, 0, S);
				Windows.Unit.SendMessage(FPaintControl.Handle, Messages.Unit.WM_ERASEBKGND, (int)Message.DC, 0);
				Windows.Unit.SendMessage(FPaintControl.Handle, Messages.Unit.WM_PAINT, (int)Message.DC, 0);
			};
		}
		
		protected internal Borland.Vcl.Db.TDataLink GetDataLink()
		{
			return FDataLink;
		}
		
		Borland.Vcl.Db.TDataLink IDataControl.GetDataLink() { return GetDataLink(); }
		
		/// <summary>
		/// Reports a modification to the link only if the memo was already loaded. Text assigned
		/// while the flag is still false, such as a placeholder or the text being loaded, does not
		/// mark the record modified. Any later change does.
		/// </summary>
		protected internal override void Change()
		{
			if ( (FMemoLoaded) )
			{
				FDataLink.Modified();
			};
			FMemoLoaded = true;
			base.Change();
		}
		
		protected internal override void KeyDown(ref System.UInt16 Key, Borland.Vcl.Classes.TShiftState Shift)
		{
			base.KeyDown( ref Key, Shift );
			if ( (FMemoLoaded) )
			{
				// Because && binds tighter than ||, this matches Delete alone, or Insert held with
				// Shift.
				if ( Key == Windows.Unit.VK_DELETE || Key == Windows.Unit.VK_INSERT && ( Shift & Borland.Vcl.Classes.TShiftState.ssShift ) != 0 )
				{
					FDataLink.Edit();
				};
			};
		}
		
		protected internal override void KeyPress(ref System.Char Key)
		{
			base.KeyPress( ref Key );
			if ( (FMemoLoaded) )
			{
				// A printable character (code 0x20 or higher) that the field rejects triggers a
				// beep and is replaced by #0. It then falls to the default branch below, which
				// ignores codes under 0x20, so no edit begins.
				if ( Key >= 0x00000020 && FDataLink.Field != null && ! ( FDataLink.Field.IsValidChar(Key) ) )
				{
					Windows.Unit.MessageBeep(0U);
					Key = (char)0;
				};
				// ASCII backspace, tab, line feed, carriage return, Ctrl+V and Ctrl+X start
				// editing. Escape resets the link, and any other printable character also starts
				// editing.
				switch (Key)
				{
					case (char)(0x00000008):
					case (char)(0x00000009):
					case (char)(0x0000000A):
					case (char)(0x0000000D):
					case (char)(0x00000016):
					case (char)(0x00000018):
						FDataLink.Edit();
						break;
					case (char)(0x0000001B):
						FDataLink.Reset();
						break;
					default:
						if ( Key >= (char)(0x00000020) )
						{
							FDataLink.Edit();
						};
						break;
				};
			}
			else
			{
				// While unloaded, every key is swallowed. Enter loads the memo first, so the
				// placeholder cannot be typed over.
				if ( Key == (char)(0x0000000D) )
				{
					LoadMemo();
				};
				Key = (char)0;
			};
		}
		
		/// <summary>
		/// In the designer, DataChange is run after loading so the control shows its Name or field
		/// text without a live dataset event.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			if ( ( Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Borland.Vcl.Classes.TComponentState.csDesigning ) != 0 )
			{
				DataChange(this);
			};
		}
		
		protected internal override void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation)
		{
			base.Notification( AComponent, Operation );
			// Clears DataSource when the linked data source component is being removed, so no
			// reference to a freed component remains.
			if ( Operation == Borland.Vcl.Classes.TOperation.opRemove && FDataLink != null && ( System.Object.Equals(AComponent, DataSource) ) )
			{
				DataSource = null;
			};
		}
		
		protected internal override void WndProc(ref Borland.Vcl.Messages.TMessage Message)
		{
			if ( Message.Msg == Borland.Vcl.Messages.Unit.WM_DESTROY || Message.Msg == Borland.Vcl.Messages.Unit.WM_WINDOWPOSCHANGED || Message.Msg == Borland.Vcl.Controls.Unit.CM_VISIBLECHANGED )
			{
				FPaintControl.DestroyHandle();
			};
			base.WndProc( ref Message );
		}
		
		public TDBMemo(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// Starts with the inherited ReadOnly set and AutoDisplay on. EditingChange lifts
			// ReadOnly only once the link edits loaded text.
			base.ReadOnly = true;
			base.ControlStyle = base.ControlStyle | Borland.Vcl.Controls.TControlStyle.csReplicatable;
			FAutoDisplay = true;
			FDataLink = new Borland.Vcl.Db.TFieldDataLink();
			// The three callbacks connect the link to this control: DataChange refreshes text,
			// EditingChange updates ReadOnly, and UpdateData writes text back.
			FDataLink.Control = this;
			FDataLink.set_OnDataChange(new Classes.TNotifyEvent(DataChange));
			FDataLink.set_OnEditingChange(new Classes.TNotifyEvent(EditingChange));
			FDataLink.set_OnUpdateData(new Classes.TNotifyEvent(UpdateData));
			FPaintControl = new TPaintControl(this, "EDIT");
		}
		
		public override void Destroy()
		{
			// Disposed_ makes a second Destroy call a no-op. The paint control and link are freed
			// before the inherited teardown runs.
			if ( !Disposed_ )
			{
				FPaintControl.Free();
				FDataLink.Free();
				FDataLink = null;
				base.Destroy();
				Disposed_ = true;
			};
		}
		
		public override bool ExecuteAction(Borland.Vcl.Classes.TBasicAction Action)
		{
			bool Result = default(bool);
			// Returns true if the base control handles the action. Only when it does not is the
			// data link asked, and only if the link still exists.
			if ( ! ( (base.ExecuteAction(Action)) ) && ( FDataLink == null || ! ( FDataLink.ExecuteAction(Action) ) ) )
			{
				Result = false;
			}
			else
			{
				Result = true;
			};
			return Result;
		}
		
		public virtual void LoadMemo()
		{
			// Loads only when not already loaded, a field is bound and that field is a blob.
			// Otherwise the call does nothing.
			if ( ! ( FMemoLoaded ) && FDataLink.Field != null && ( (Borland.Vcl.Db.TField.ac)Borland.Delphi.System.Unit.__nef0726f7190bd53527b35cfc(FDataLink.Field) ).IsBlob() )
			{
				try
				{
					base.Lines.Text = FDataLink.Field.AsString;
					FMemoLoaded = true;
				}
				catch (Borland.Vcl.Classes.EInvalidOperation E)
				{
					Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = E;
					
					base.Lines.Text = SysUtils.Unit.Format(@"(%s)", new System.Object[] { E.Message});
					Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = null;
				};
				EditingChange(this);
			};
		}
		
		public override bool UpdateAction(Borland.Vcl.Classes.TBasicAction Action)
		{
			bool Result = default(bool);
			// Same fallback order as ExecuteAction: the base control first, then the data link if
			// it exists.
			if ( ! ( (base.UpdateAction(Action)) ) && ( FDataLink == null || ! ( FDataLink.UpdateAction(Action) ) ) )
			{
				Result = false;
			}
			else
			{
				Result = true;
			};
			return Result;
		}
		
		/// <summary>
		/// Right-to-left alignment depends on the bound field as well as the control, so the
		/// decision is delegated to the unit helper with Field.
		/// </summary>
		public override bool UseRightToLeftAlignment()
		{
			return Unit.DBUseRightToLeftAlignment(this, Field);
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public Borland.Vcl.Db.TField Field
		{
			get { return GetField();
			}
		}
		
		/// <summary>
		/// The property wrappers below re-expose inherited properties unchanged. The exceptions are
		/// AutoDisplay, DataField, DataSource and ReadOnly, which route through the data link or
		/// this class's setters.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Controls.TAlign Align
		{
			get { return base.Align;
			}
			set { base.Align = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Classes.TAlignment Alignment
		{
			get { return base.Alignment;
			}
			set { base.Alignment = value;
			}
		}
		
		/// <summary>
		/// The get_, set_ and stored_ triples forward a property's read, write and stored check
		/// straight to the base class.
		/// </summary>
		public Borland.Vcl.Controls.TAnchors get_Anchors() { return base.Anchors; }
		
		public void set_Anchors(Borland.Vcl.Controls.TAnchors Value) { base.Anchors = Value; }
		
		public bool stored_Anchors() { return base.stored_Anchors(); }
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool AutoDisplay
		{
			get { return FAutoDisplay;
			}
			set { SetAutoDisplay( value );
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)15)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Controls.TBevelEdges BevelEdges
		{
			get { return base.BevelEdges;
			}
			[param: System.Runtime.InteropServices.In]
			set { base.BevelEdges = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)2)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Controls.TBevelCut BevelInner
		{
			get { return base.BevelInner;
			}
			[param: System.Runtime.InteropServices.In]
			set { base.BevelInner = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)1)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Controls.TBevelCut BevelOuter
		{
			get { return base.BevelOuter;
			}
			[param: System.Runtime.InteropServices.In]
			set { base.BevelOuter = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Controls.TBevelKind BevelKind
		{
			get { return base.BevelKind;
			}
			[param: System.Runtime.InteropServices.In]
			set { base.BevelKind = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute(1)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Controls.TBevelWidth BevelWidth
		{
			get { return base.BevelWidth;
			}
			[param: System.Runtime.InteropServices.In]
			set { base.BevelWidth = value;
			}
		}
		
		public Borland.Vcl.Classes.TBiDiMode get_BiDiMode() { return base.BiDiMode; }
		
		public void set_BiDiMode(Borland.Vcl.Classes.TBiDiMode Value) { base.BiDiMode = Value; }
		
		public bool stored_BiDiMode() { return base.stored_BiDiMode(); }
		
		[System.ComponentModel.DefaultValueAttribute((short)1)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Forms.TBorderStyle BorderStyle
		{
			get { return base.BorderStyle;
			}
			set { base.BorderStyle = value;
			}
		}
		
		public Borland.Vcl.Graphics.TColor get_Color() { return base.Color; }
		
		public void set_Color(Borland.Vcl.Graphics.TColor Value) { base.Color = Value; }
		
		public bool stored_Color() { return base.stored_Color(); }
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Controls.TSizeConstraints Constraints
		{
			get { return base.Constraints;
			}
			[param: System.Runtime.InteropServices.In]
			set { base.Constraints = value;
			}
		}
		
		public bool get_Ctl3D() { return base.Ctl3D; }
		
		public void set_Ctl3D(bool Value) { base.Ctl3D = Value; }
		
		public bool stored_Ctl3D() { return base.stored_Ctl3D(); }
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public System.String DataField
		{
			get { return GetDataField();
			}
			[param: System.Runtime.InteropServices.In]
			set { SetDataField( value );
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Db.TDataSource DataSource
		{
			get { return GetDataSource();
			}
			set { SetDataSource( value );
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)(-12))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Controls.TCursor DragCursor
		{
			get { return base.DragCursor;
			}
			set { base.DragCursor = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Controls.TDragKind DragKind
		{
			get { return base.DragKind;
			}
			set { base.DragKind = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Controls.TDragMode DragMode
		{
			get { return base.DragMode;
			}
			set { base.DragMode = value;
			}
		}
		
		public System.Boolean get_Enabled() { return base.Enabled; }
		
		public void set_Enabled(System.Boolean Value) { base.Enabled = Value; }
		
		public bool stored_Enabled() { return base.stored_Enabled(); }
		
		public Borland.Vcl.Graphics.TFont get_Font() { return base.Font; }
		
		public void set_Font(Borland.Vcl.Graphics.TFont Value) { base.Font = Value; }
		
		public bool stored_Font() { return base.stored_Font(); }
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool HideSelection
		{
			get { return base.HideSelection;
			}
			set { base.HideSelection = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)3)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Controls.TImeMode ImeMode
		{
			get { return base.ImeMode;
			}
			set { base.ImeMode = value;
			}
		}
		
		[Borland.Vcl.Controls.TImeName]
		[System.ComponentModel.BrowsableAttribute(true)]
		public System.String ImeName
		{
			[return: Borland.Vcl.Controls.TImeName]
			get { return base.ImeName;
			}

			[param: Borland.Vcl.Controls.TImeName]
			set { base.ImeName = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public System.Int32 MaxLength
		{
			get { return base.MaxLength;
			}
			set { base.MaxLength = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentBiDiMode
		{
			get { return base.ParentBiDiMode;
			}
			set { base.ParentBiDiMode = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentColor
		{
			get { return base.ParentColor;
			}
			set { base.ParentColor = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentCtl3D
		{
			get { return base.ParentCtl3D;
			}
			set { base.ParentCtl3D = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentFont
		{
			get { return base.ParentFont;
			}
			set { base.ParentFont = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentShowHint
		{
			get { return base.ParentShowHint;
			}
			set { base.ParentShowHint = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Menus.TPopupMenu PopupMenu
		{
			get { return base.PopupMenu;
			}
			set { base.PopupMenu = value;
			}
		}
		
		/// <summary>
		/// Reads and writes the data link's ReadOnly, not the editor's inherited ReadOnly. The
		/// editor's flag is driven separately by EditingChange and CMEnter.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ReadOnly
		{
			get { return GetReadOnly();
			}
			set { SetReadOnly( value );
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.StdCtrls.TScrollStyle ScrollBars
		{
			get { return base.ScrollBars;
			}
			set { base.ScrollBars = value;
			}
		}
		
		public System.Boolean get_ShowHint() { return base.ShowHint; }
		
		public void set_ShowHint(System.Boolean Value) { base.ShowHint = Value; }
		
		public bool stored_ShowHint() { return base.stored_ShowHint(); }
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.Controls.TTabOrder TabOrder
		{
			get { return base.TabOrder;
			}
			set { base.TabOrder = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool TabStop
		{
			get { return base.TabStop;
			}
			set { base.TabStop = value;
			}
		}
		
		public System.Boolean get_Visible() { return base.Visible; }
		
		public void set_Visible(System.Boolean Value) { base.Visible = Value; }
		
		public bool stored_Visible() { return base.stored_Visible(); }
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool WantReturns
		{
			get { return base.WantReturns;
			}
			set { base.WantReturns = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool WantTabs
		{
			get { return base.WantTabs;
			}
			set { base.WantTabs = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool WordWrap
		{
			get { return base.WordWrap;
			}
			set { base.WordWrap = value;
			}
		}
		
		/// <summary>
		/// The event accessors are marked Synchronized, so each one runs under a lock on this
		/// instance while forwarding to the inherited event.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Classes.TNotifyEvent get_OnChange() { return base.OnChange; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnChange(Borland.Vcl.Classes.TNotifyEvent Value) { base.OnChange = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Classes.TNotifyEvent get_OnClick() { return base.OnClick; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(Borland.Vcl.Classes.TNotifyEvent Value) { base.OnClick = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool stored_OnClick() { return base.stored_OnClick(); }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TContextPopupEvent get_OnContextPopup() { return base.OnContextPopup; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(Borland.Vcl.Controls.TContextPopupEvent Value) { base.OnContextPopup = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Classes.TNotifyEvent get_OnDblClick() { return base.OnDblClick; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDblClick(Borland.Vcl.Classes.TNotifyEvent Value) { base.OnDblClick = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TDragDropEvent get_OnDragDrop() { return base.OnDragDrop; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(Borland.Vcl.Controls.TDragDropEvent Value) { base.OnDragDrop = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TDragOverEvent get_OnDragOver() { return base.OnDragOver; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(Borland.Vcl.Controls.TDragOverEvent Value) { base.OnDragOver = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TEndDragEvent get_OnEndDock() { return base.OnEndDock; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDock(Borland.Vcl.Controls.TEndDragEvent Value) { base.OnEndDock = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TEndDragEvent get_OnEndDrag() { return base.OnEndDrag; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(Borland.Vcl.Controls.TEndDragEvent Value) { base.OnEndDrag = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Classes.TNotifyEvent get_OnEnter() { return base.OnEnter; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEnter(Borland.Vcl.Classes.TNotifyEvent Value) { base.OnEnter = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Classes.TNotifyEvent get_OnExit() { return base.OnExit; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnExit(Borland.Vcl.Classes.TNotifyEvent Value) { base.OnExit = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TKeyEvent get_OnKeyDown() { return base.OnKeyDown; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(Borland.Vcl.Controls.TKeyEvent Value) { base.OnKeyDown = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TKeyPressEvent get_OnKeyPress() { return base.OnKeyPress; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(Borland.Vcl.Controls.TKeyPressEvent Value) { base.OnKeyPress = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TKeyEvent get_OnKeyUp() { return base.OnKeyUp; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(Borland.Vcl.Controls.TKeyEvent Value) { base.OnKeyUp = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TMouseEvent get_OnMouseDown() { return base.OnMouseDown; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(Borland.Vcl.Controls.TMouseEvent Value) { base.OnMouseDown = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TMouseMoveEvent get_OnMouseMove() { return base.OnMouseMove; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(Borland.Vcl.Controls.TMouseMoveEvent Value) { base.OnMouseMove = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TMouseEvent get_OnMouseUp() { return base.OnMouseUp; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(Borland.Vcl.Controls.TMouseEvent Value) { base.OnMouseUp = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TStartDockEvent get_OnStartDock() { return base.OnStartDock; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDock(Borland.Vcl.Controls.TStartDockEvent Value) { base.OnStartDock = Value; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.Controls.TStartDragEvent get_OnStartDrag() { return base.OnStartDrag; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(Borland.Vcl.Controls.TStartDragEvent Value) { base.OnStartDrag = Value; }
		
		/// <summary>
		/// Runs Unit's class constructor before this class is first used, so the helpers it calls
		/// are initialised beforehand.
		/// </summary>
		static TDBMemo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
