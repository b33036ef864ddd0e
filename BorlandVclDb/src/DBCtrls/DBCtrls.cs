/*
 * A data-aware label, TDBText, shows the display text of one field reached through a
 * TFieldDataLink. The constructor creates that link and wires its OnDataChange to DataChange,
 * which copies GetFieldText into Caption, so the label follows the field without polling. Setting
 * DataSource registers a free notification, and Notification later clears DataSource when that
 * component is removed. Destroy frees the link once, and every later access tests it for null.
 * Most remaining members only re-expose base properties and events, and a small struct fills a
 * static two-row table once.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Vcl.Db;
using Borland.Vcl.Graphics;
using Borland.Vcl.Menus;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Variants;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Windows;
using Borland.Vcl.Messages;
using Borland.Delphi.System;
using Borland.Vcl.Forms;
using Borland.Vcl.Mask;
using Borland.Vcl.Printers;
using Borland.Vcl.VDBConsts;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Buttons;
using Borland.Delphi;
namespace Borland.Vcl.DBCtrls
{
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1)]
	struct x
	{
		/// <summary>
		/// A 2-by-3 table filled once by the static constructor below and never written again in
		/// this file.
		/// </summary>
		internal static uint[,] AlignStyle;
		static x()
		{
			// Forces the static constructor of Borland.Vcl.DBCtrls.Unit to run before this table
			// is built.
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.DBCtrls.Unit).TypeHandle);
			// The two rows mirror each other: row 0 holds 4096 in column 1, row 1 holds it in
			// column 0, and column 2 is 0 in both rows.
			uint[,] styles = new uint[ 2, 2 + 1 ];
			styles[ 0, 0 ] = 0u;
			styles[ 0, 1 ] = 4096u;
			styles[ 0, 2 ] = 0u;
			styles[ 1, 0 ] = 4096u;
			styles[ 1, 1 ] = 0u;
			styles[ 1, 2 ] = 0u;
			AlignStyle=styles;
		}
	}
	public partial class TDBText: Borland.Vcl.StdCtrls.TCustomLabel, IDataControl
	{
		/// <summary>
		/// Runs on every data change reported by the link and once from Loaded at design time; any
		/// Caption set by hand is overwritten on the next call.
		/// </summary>
		internal void DataChange(object Sender)
		{
			Caption = GetFieldText();
		}
		internal string GetDataField()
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
		/// <summary>
		/// Unbound and not designing gives "", so the label paints blank rather than showing stale
		/// text.
		/// </summary>
		internal string GetFieldText()
		{
			{ string Result = default(string);
				if (FDataLink.Field!=null )
				{
					Result = FDataLink.Field.DisplayText;
				}
				else
				{
					// csDesigning is tested here and in Loaded; when it is set and no
					// field is bound, the control shows its own Name so it stays visible and
					// identifiable while empty; otherwise an unbound label shows the empty string.
					if (((int) (Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this))&(int) Borland.Vcl.Classes.TComponentState.csDesigning)!=0)
					{
						Result = Name;
					}
					else
					{
						Result = "";
					}
				}
				return Result; }
		}
		/// <summary>
		/// Only the name is stored on the link, and resolving it to a TField is left to the link.
		/// </summary>
		internal void SetDataField([In] string Value)
		{
			FDataLink.FieldName = Value;
		}
		internal void SetDataSource(Borland.Vcl.Db.TDataSource Value)
		{
			// The data source is replaced unless the link's source is fixed and csLoading
			// is set; both conditions must hold to keep the old source, so a fixed source can
			// still be changed while csLoading is clear.
			if (!FDataLink.DataSourceFixed|| ((int) (Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this))&(int) Borland.Vcl.Classes.TComponentState.csLoading)==0)
			FDataLink.DataSource = Value;
			// Registering runs even when the assignment above was skipped, so Notification still
			// hears when this component is freed; a null Value registers nothing.
			if (Value!=null )
			Value.FreeNotification(this);
		}
		/// <summary>
		/// Created in the constructor and owned here; Destroy frees it and leaves it null, which is
		/// why ExecuteAction, UpdateAction and Notification test it for null.
		/// </summary>
		protected internal TFieldDataLink FDataLink = default(TFieldDataLink);
		/// <summary>
		/// Returns the link typed as the base TDataLink; the explicit IDataControl method below
		/// forwards here.
		/// </summary>
		protected internal Borland.Vcl.Db.TDataLink GetDataLink()
		{
			return FDataLink;
		}
		Borland.Vcl.Db.TDataLink IDataControl.GetDataLink()
		{
			return GetDataLink();
		}
		/// <summary>
		/// Normally returns the Caption kept current by DataChange; while csPaintCopy is set it
		/// reads GetFieldText directly, so each painted copy shows the field's text at that moment
		/// instead of the cached Caption.
		/// </summary>
		protected internal override string GetLabelText()
		{
			{ string Result = default(string);
				if ((((int) (ControlState))&((int) Borland.Vcl.Controls.TControlState.csPaintCopy))!=0)
				{
					Result = GetFieldText();
				}
				else
				{
					Result = Caption;
				}
				return Result; }
		}
		protected internal override void Loaded()
		{
			base.Loaded();
			// After streaming finishes, csDesigning triggers one refresh so the caption shows the Name
			// (or field text) straight away instead of waiting for the first data change.
			if (((int) (Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this))&(int) Borland.Vcl.Classes.TComponentState.csDesigning)!=0)
			DataChange(this);
		}
		/// <summary>
		/// Setting DataSource to null goes through SetDataSource, so the link drops its reference
		/// to the removed component; the null test on FDataLink matters because the DataSource
		/// getter reads the link.
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation==Borland.Vcl.Classes.TOperation.opRemove&& !(Object.Equals(FDataLink, null)))
			if (Object.Equals(AComponent, DataSource))
			DataSource = null;
		}
		/// <summary>
		/// Turning AutoSize on while the link's source is fixed raises DatabaseError with the
		/// SDataSourceFixed message, and base state is left unchanged; turning it off is always
		/// accepted, and an unchanged value does nothing.
		/// </summary>
		protected internal override void SetAutoSize(bool Value)
		{
			if (AutoSize!=Value )
			{
				if (Value&&FDataLink.DataSourceFixed)
				Borland.Vcl.Db.Unit.DatabaseError(Borland.Delphi.System.Unit.LoadResString(typeof(Borland.Vcl.VDBConsts.Unit), "Borland.Vcl.VDBConsts:SDataSourceFixed"), null);
				base.SetAutoSize(Value);
			}
		}
		/// <summary>
		/// The link must exist before its Control and OnDataChange are set. SetAutoSize reads
		/// FDataLink only for a true value, so assigning false here never touches the still-null
		/// link.
		/// </summary>
		public TDBText(System.ComponentModel.Component AOwner): 
			base(AOwner)
		{
			// csReplicatable is what allows painting this control as a copy, the case in which
			// GetLabelText switches to field text.
			ControlStyle = ControlStyle|Borland.Vcl.Controls.TControlStyle.csReplicatable;
			AutoSize = false;
			ShowAccelChar = false;
			FDataLink = new TFieldDataLink();
			FDataLink.Control = this;
			FDataLink.set_OnDataChange(new Borland.Vcl.Classes.TNotifyEvent(DataChange));
		}
		/// <summary>
		/// Disposed_ makes repeated calls do nothing. FreeAndNil needs an object variable, so the
		/// link goes through a local and is cast back; the null result leaves FDataLink null. It is
		/// freed before base.Destroy, so later Notification calls skip the DataSource test.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				object linkObject = this.FDataLink;
				Borland.Vcl.SysUtils.Unit.FreeAndNil(ref linkObject);
				this.FDataLink = linkObject as TFieldDataLink;
				base.Destroy();
				Disposed_=true;
			}
		}
		/// <summary>
		/// The base class is asked first and the link only if the base declines; true if either
		/// handles it. Example: base false and link null gives false.
		/// </summary>
		public override bool ExecuteAction(Borland.Vcl.Classes.TBasicAction Action)
		{
			{ bool Result = default(bool);
				if (!base.ExecuteAction(Action)&& ((Object.Equals(FDataLink, null))|| !FDataLink.ExecuteAction(Action)))
				{
					Result = false;
				}
				else
				{
					Result = true;
				}
				return Result; }
		}
		/// <summary>
		/// Same order as ExecuteAction: base first, then the link only when the base declines and
		/// the link still exists.
		/// </summary>
		public override bool UpdateAction(Borland.Vcl.Classes.TBasicAction Action)
		{
			{ bool Result = default(bool);
				if (!base.UpdateAction(Action)&& ((Object.Equals(FDataLink, null))|| !FDataLink.UpdateAction(Action)))
				{
					Result = false;
				}
				else
				{
					Result = true;
				}
				return Result; }
		}
		/// <summary>
		/// The Field passed may be null when nothing is bound.
		/// </summary>
		public override bool UseRightToLeftAlignment()
		{
			return Borland.Vcl.DBCtrls.Unit.DBUseRightToLeftAlignment(this, Field);
		}
		/// <summary>
		/// Read-only and hidden from the designer; null whenever the link has no resolved field.
		/// </summary>
		[Browsable(false)]
		public TField Field
		{
			get
			{
				return GetField();
			}
		}
		/// <summary>
		/// Align and the properties below re-expose inherited members with designer metadata; each
		/// accessor only forwards to base, adding no logic.
		/// </summary>
		[DefaultValue((short) 0)]
		[Browsable(true)]
		public new Borland.Vcl.Controls.TAlign Align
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
		[DefaultValue((short) 0)]
		[Browsable(true)]
		public new Borland.Vcl.Classes.TAlignment Alignment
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
		/// Each get_/set_/stored_ group forwards to the base member of the same name, including its
		/// stored_ check.
		/// </summary>
		[SpecialName]
		public Borland.Vcl.Controls.TAnchors get_Anchors()
		{
			return base.Anchors;
		}
		[SpecialName]
		public void set_Anchors(Borland.Vcl.Controls.TAnchors Value)
		{
			base.Anchors = Value;
		}
		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		[DefaultValue((short) 0)]
		[Browsable(true)]
		public new bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			}
		}
		[SpecialName]
		public new Borland.Vcl.Classes.TBiDiMode get_BiDiMode()
		{
			return base.BiDiMode;
		}
		[SpecialName]
		public new void set_BiDiMode(Borland.Vcl.Classes.TBiDiMode Value)
		{
			base.BiDiMode = Value;
		}
		public new bool stored_BiDiMode()
		{
			return base.stored_BiDiMode();
		}
		[SpecialName]
		public new Borland.Vcl.Graphics.TColor get_Color()
		{
			return base.Color;
		}
		[SpecialName]
		public new void set_Color(Borland.Vcl.Graphics.TColor Value)
		{
			base.Color = Value;
		}
		public new bool stored_Color()
		{
			return base.stored_Color();
		}
		[Browsable(true)]
		public new Borland.Vcl.Controls.TSizeConstraints Constraints
		{
			get
			{
				return base.Constraints;
			}
			[param: In] set
			{
				base.Constraints = value;
			}
		}
		/// <summary>
		/// Stored on the link, not in this control, so the value is lost once Destroy frees the
		/// link.
		/// </summary>
		[Browsable(true)]
		public string DataField
		{
			get
			{
				return GetDataField();
			}
			[param: In] set
			{
				SetDataField(value);
			}
		}
		/// <summary>
		/// Routing through SetDataSource keeps the fixed-source rule and the free-notification
		/// registration for assignments made through this property.
		/// </summary>
		[Browsable(true)]
		public Borland.Vcl.Db.TDataSource DataSource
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
		[DefaultValue((short) -12)]
		[Browsable(true)]
		public new Borland.Vcl.Controls.TCursor DragCursor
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
		[DefaultValue((short) 0)]
		[Browsable(true)]
		public new Borland.Vcl.Controls.TDragKind DragKind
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
		[DefaultValue((short) 0)]
		[Browsable(true)]
		public new Borland.Vcl.Controls.TDragMode DragMode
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
		[SpecialName]
		public new bool get_Enabled()
		{
			return base.Enabled;
		}
		[SpecialName]
		public new void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}
		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}
		[SpecialName]
		public new Borland.Vcl.Graphics.TFont get_Font()
		{
			return base.Font;
		}
		[SpecialName]
		public new void set_Font(Borland.Vcl.Graphics.TFont Value)
		{
			base.Font = Value;
		}
		public new bool stored_Font()
		{
			return base.stored_Font();
		}
		[DefaultValue((short) -1)]
		[Browsable(true)]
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
		[DefaultValue((short) -1)]
		[Browsable(true)]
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
		[DefaultValue((short) -1)]
		[Browsable(true)]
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
		[DefaultValue((short) -1)]
		[Browsable(true)]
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
		[Browsable(true)]
		public new Borland.Vcl.Menus.TPopupMenu PopupMenu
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
		[SpecialName]
		public new bool get_Transparent()
		{
			return base.Transparent;
		}
		[SpecialName]
		public new void set_Transparent(bool Value)
		{
			base.Transparent = Value;
		}
		public new bool stored_Transparent()
		{
			return base.stored_Transparent();
		}
		[SpecialName]
		public new bool get_ShowHint()
		{
			return base.ShowHint;
		}
		[SpecialName]
		public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}
		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		[SpecialName]
		public new bool get_Visible()
		{
			return base.Visible;
		}
		[SpecialName]
		public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}
		[DefaultValue((short) 0)]
		[Browsable(true)]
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
		/// Synchronized locks the instance for each accessor call; the event itself is still kept
		/// by the base class.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Borland.Vcl.Classes.TNotifyEvent get_OnClick()
		{
			return base.OnClick;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(Borland.Vcl.Classes.TNotifyEvent Value)
		{
			base.OnClick = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Borland.Vcl.Controls.TContextPopupEvent get_OnContextPopup()
		{
			return base.OnContextPopup;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(Borland.Vcl.Controls.TContextPopupEvent Value)
		{
			base.OnContextPopup = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Borland.Vcl.Classes.TNotifyEvent get_OnDblClick()
		{
			return base.OnDblClick;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(Borland.Vcl.Classes.TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Borland.Vcl.Controls.TDragDropEvent get_OnDragDrop()
		{
			return base.OnDragDrop;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(Borland.Vcl.Controls.TDragDropEvent Value)
		{
			base.OnDragDrop = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Borland.Vcl.Controls.TDragOverEvent get_OnDragOver()
		{
			return base.OnDragOver;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(Borland.Vcl.Controls.TDragOverEvent Value)
		{
			base.OnDragOver = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Borland.Vcl.Controls.TEndDragEvent get_OnEndDock()
		{
			return base.OnEndDock;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(Borland.Vcl.Controls.TEndDragEvent Value)
		{
			base.OnEndDock = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Borland.Vcl.Controls.TEndDragEvent get_OnEndDrag()
		{
			return base.OnEndDrag;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(Borland.Vcl.Controls.TEndDragEvent Value)
		{
			base.OnEndDrag = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Borland.Vcl.Controls.TMouseEvent get_OnMouseDown()
		{
			return base.OnMouseDown;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(Borland.Vcl.Controls.TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Borland.Vcl.Controls.TMouseMoveEvent get_OnMouseMove()
		{
			return base.OnMouseMove;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(Borland.Vcl.Controls.TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Borland.Vcl.Controls.TMouseEvent get_OnMouseUp()
		{
			return base.OnMouseUp;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(Borland.Vcl.Controls.TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Borland.Vcl.Controls.TStartDockEvent get_OnStartDock()
		{
			return base.OnStartDock;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(Borland.Vcl.Controls.TStartDockEvent Value)
		{
			base.OnStartDock = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Borland.Vcl.Controls.TStartDragEvent get_OnStartDrag()
		{
			return base.OnStartDrag;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(Borland.Vcl.Controls.TStartDragEvent Value)
		{
			base.OnStartDrag = Value;
		}
		/// <summary>
		/// Like the struct above, makes sure Unit's static constructor has run before this type is
		/// first used.
		/// </summary>
		static TDBText()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.DBCtrls.Unit).TypeHandle);
		}
	}
}
