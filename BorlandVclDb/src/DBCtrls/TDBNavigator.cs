/*
 * Hosts ten navigation buttons, one for each TNavigateBtn value from nbFirst to nbRefresh, on a
 * panel, and turns their clicks into First, Prior, Insert, Post and the other calls on the linked
 * dataset. The constructor builds the buttons with InitButtons and then their hints with
 * InitHints; InitHints needs the Buttons array filled, so that order matters. Size changes arrive
 * through SetBounds, WMSize and WMWindowPosChanging and end in CalcMinSize and SetSize, which
 * share the visible width among the visible buttons. ActiveChanged recomputes which buttons are
 * enabled, using DataChanged and EditingChanged, and Loaded repeats the sizing and enabling steps
 * that are skipped while csLoading is set. FocusedButton tracks the keyboard-focused button for
 * arrow-key movement and Space clicks.
 */
using System;
using Borland.Vcl;
using static Borland.Vcl.Messages.Unit;
using static Borland.Vcl.Windows.Unit;
using Borland.Delphi;
using System.ComponentModel;
using Borland.Vcl.Db;
using Borland.Vcl.Types;
using Borland.Vcl.Controls;
using static Borland.Vcl.Math.Unit;
using Borland.Vcl.Messages;
using Borland.Vcl.Classes;
using static Borland.Vcl.SysUtils.Unit;
using Borland.Vcl.Dialogs;
using static Borland.Vcl.Dialogs.Unit;
using Borland.Vcl.ExtCtrls;
using static Borland.Vcl.Db.Unit;
using Borland.Vcl.Buttons;
using Borland.Vcl.Menus;
using Borland.Vcl.StdCtrls;
using static Borland.Vcl.Forms.Unit;

namespace Borland.Vcl.DBCtrls
{
	public partial class TDBNavigator : TCustomPanel
	{
		/// <summary>
		/// Bit set indexed by button ordinal: bit (1 &lt;&lt; ordinal) set means the button is
		/// visible; the default of 1023 sets all ten bits.
		/// </summary>
		internal TButtonSet FVisibleButtons;
		internal TNavDataLink FDataLink;
		internal TStrings FHints;
		/// <summary>
		/// Default hints, built once in InitHints from BtnHintId in button ordinal order.
		/// </summary>
		internal TStrings FDefHints;
		/// <summary>
		/// Base width of each visible button as computed by SetSize; stays zero until the first
		/// layout.
		/// </summary>
		internal int ButtonWidth;
		/// <summary>
		/// Per-button lower bound of 20x18 pixels, which CalcMinSize multiplies by the visible
		/// count.
		/// </summary>
		internal TPoint MinBtnSize;
		internal ENavClick FOnNavClick;
		internal ENavClick FBeforeAction;
		/// <summary>
		/// Index into Buttons of the button drawn as focused; KeyDown, BtnMouseDown and the focus
		/// messages read or change it.
		/// </summary>
		internal TNavigateBtn FocusedButton;
		internal bool FConfirmDelete;
		internal bool FFlat;
		/// <summary>
		/// One slot per TNavigateBtn, indexed by its ordinal, filled by InitButtons.
		/// </summary>
		protected internal TNavButton[] Buttons;
		/// <summary>
		/// Returns the default hint resource string for a button; a value outside the ten cases
		/// yields an empty string.
		/// </summary>
		internal string BtnHintId(TNavigateBtn AButton)
		{
			string result = null;
			switch ( AButton )
			{
				case TNavigateBtn.nbFirst:
					result = VDBConsts.Unit.SFirstRecord;
					break;
				case TNavigateBtn.nbPrior:
					result = VDBConsts.Unit.SPriorRecord;
					break;
				case TNavigateBtn.nbNext:
					result = VDBConsts.Unit.SNextRecord;
					break;
				case TNavigateBtn.nbLast:
					result = VDBConsts.Unit.SLastRecord;
					break;
				case TNavigateBtn.nbInsert:
					result = VDBConsts.Unit.SInsertRecord;
					break;
				case TNavigateBtn.nbDelete:
					result = VDBConsts.Unit.SDeleteRecord;
					break;
				case TNavigateBtn.nbEdit:
					result = VDBConsts.Unit.SEditRecord;
					break;
				case TNavigateBtn.nbPost:
					result = VDBConsts.Unit.SPostEdit;
					break;
				case TNavigateBtn.nbCancel:
					result = VDBConsts.Unit.SCancelEdit;
					break;
				case TNavigateBtn.nbRefresh:
					result = VDBConsts.Unit.SRefreshRecord;
					break;
				default:
					result = "";
					break;
			}
			return result;
		}

		internal void BtnMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			// The pressed button becomes the focused one before its click runs, so keyboard focus
			// follows the mouse.
			TNavigateBtn OldFocusedButton = FocusedButton;
			FocusedButton = (Sender as TNavButton).Index;
			// If the navigator can take focus it grabs it; otherwise, when it already has focus
			// and the focused button changed, only the old and new buttons are repainted so the
			// focus mark moves.
			if ( TabStop && ( GetFocus() != Handle ) && CanFocus() )
			{
				SetFocus();
				if ( GetFocus() != Handle )
					return;
			}
			else if (TabStop && ( GetFocus() == Handle ) && (OldFocusedButton != FocusedButton) )
			{
				Buttons[(int)OldFocusedButton].Invalidate();
				Buttons[(int)FocusedButton].Invalidate();
			}
		}

		internal void ClickHandler(object Sender) => BtnClick((Sender as TNavButton).Index);
		internal TDataSource GetDataSource() => FDataLink.DataSource;
		internal TStrings GetHints()
		{
			TStrings result;
			// At design time, outside streaming, an empty FHints shows the defaults instead; while
			// reading or writing, the real list is returned.
			if ( ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) && ((TComponentHelper.get_ComponentState(this) & (TComponentState.csReading | TComponentState.csWriting)) == 0) && (FHints.Count == 0) )
				result = FDefHints;
			else
				result = FHints;
			return result;
		}

		/// <summary>
		/// Wired to FHints.OnChange in the constructor, so edits to the hint list are reapplied to
		/// the buttons.
		/// </summary>
		internal void HintsChanged(object Sender) => InitHints();
		internal void InitButtons()
		{
			TNavButton Button = null;
			System.Reflection.Assembly Instance = System.Reflection.Assembly.GetExecutingAssembly();
			// Buttons start 20 pixels apart from the left edge; SetSize later lays them out again
			// to fit the actual width.
			MinBtnSize = Borland.Vcl.Types.Unit.Point(20, 18);
			int I = 0;
			var Btn = TNavigateBtn.nbFirst;
			do
			{
				Button = new TNavButton(this);
				Button.Flat = Flat;
				Button.Index = Btn;
				Button.Visible = (((int)FVisibleButtons & ( 1 << (int)Btn )) != 0);
				Button.Enabled = true;
				Button.SetBounds(I, 0, MinBtnSize.X, MinBtnSize.Y);
				// Each glyph comes from the resource named "DBN_" plus the button's entry in
				// BtnTypeName and holds two frames.
				string ResName = Format("DBN_%s", new object[]{Unit.BtnTypeName[(int)Btn]});
				Button.Glyph.LoadFromResourceName(ResName, "Borland.Vcl.DBCtrls", Instance, (System.Globalization.CultureInfo)null);
				Button.NumGlyphs = TNumGlyphs.n2;
				Button.Enabled = false;
				Button.Enabled = true;
				Button.OnClick = ClickHandler;
				Button.OnMouseDown = BtnMouseDown;
				Button.Parent = this;
				Buttons[(int)Btn] = Button;
				I += MinBtnSize.X;
				Btn++;
			}
			while ( Btn <= TNavigateBtn.nbRefresh );
			// Only Prior and Next get nsAllowTimer added to their style.
			Buttons[(int)TNavigateBtn.nbPrior].NavStyle = Buttons[(int)TNavigateBtn.nbPrior].NavStyle | TNavButtonStyle.nsAllowTimer;
			Buttons[(int)TNavigateBtn.nbNext].NavStyle = Buttons[(int)TNavigateBtn.nbNext].NavStyle | TNavButtonStyle.nsAllowTimer;
		}

		/// <summary>
		/// Works in three passes: build the defaults once, give every button its default, then
		/// overlay each non-empty FHints entry in order; for example FHints of "" and "Back" leaves
		/// First on its default and gives Prior "Back".
		/// </summary>
		internal void InitHints()
		{
			TNavigateBtn Btn;
			if ( FDefHints == null )
			{
				FDefHints = new TStringList();
				Btn = TNavigateBtn.nbFirst;
				do
				{
					FDefHints.Add(BtnHintId(Btn));
					Btn++;
				}
				while ( Btn <= TNavigateBtn.nbRefresh );
			}
			Btn = TNavigateBtn.nbFirst;
			do
			{
				Buttons[(int)Btn].Hint = FDefHints.get_Strings((int)Btn);
				Btn++;
			}
			while ( Btn <= TNavigateBtn.nbRefresh );
			Btn = TNavigateBtn.nbFirst;
			for ( int I = 0; I < FHints.Count; I++ )
			{
				if ( FHints.get_Strings(I) != "" )
					Buttons[(int)Btn].Hint = FHints.get_Strings(I);
				// Entries past the tenth are ignored, so Btn never runs beyond nbRefresh.
				if ( Btn == TNavigateBtn.nbRefresh )
					break;
				Btn++;
			}
		}

		/// <summary>
		/// While loading, ActiveChanged is deferred to Loaded; FreeNotification makes Notification
		/// clear this property when the source is removed.
		/// </summary>
		internal void SetDataSource(TDataSource Value)
		{
			FDataLink.DataSource = Value;
			if ( (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 )
				ActiveChanged();
			if ( Value != null )
				Value.FreeNotification(this);
		}

		internal void SetFlat(bool Value)
		{
			if ( FFlat != Value )
			{
				FFlat = Value;
				var Btn = TNavigateBtn.nbFirst;
				do
				{
					Buttons[(int)Btn].Flat = Value;
					Btn++;
				}
				while ( Btn <= TNavigateBtn.nbRefresh );
			}
		}

		internal void SetHints(TStrings Value)
		{
			// A list equal to the defaults is stored as an empty FHints, so design time keeps
			// showing the defaults and GetHints returns them.
			if ( Value.Text == FDefHints.Text )
				FHints.Clear();
			else
				FHints.Assign(Value);
		}

		/// <summary>
		/// Runs only after loading and once buttons exist. W and H are first raised to the minimum,
		/// then W is split evenly among the visible buttons; with no alignment W is cut to a
		/// multiple of the count.
		/// </summary>
		internal void SetSize(ref int W, ref int H)
		{
			if ( (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && Buttons[0] != null )
			{
				CalcMinSize(ref W, ref H);
				var Btn = TNavigateBtn.nbFirst;
				int VisibleCount = 0;
				do
				{
					if ( Buttons[(int)Btn].Visible )
						++VisibleCount;
					Btn++;
				}
				while ( Btn <= TNavigateBtn.nbRefresh );
				// With every button hidden the count is treated as one, which avoids dividing by
				// zero.
				if ( VisibleCount == 0 )
					++VisibleCount;
				ButtonWidth = W / VisibleCount;
				int NewW = VisibleCount * ButtonWidth;
				if ( Align == TAlign.alNone )
					W = NewW;
				int X = 0;
				// D is the leftover width when aligned; XD is an error accumulator that spreads it
				// one pixel at a time, e.g. W=245 with ten visible gives ButtonWidth 24, D=5,
				// XD=5, and the 2nd, 4th, 6th, 8th and 10th buttons get one extra pixel, filling
				// all 245.
				int D = W - NewW;
				int XD = VisibleCount / 2;
				Btn = TNavigateBtn.nbFirst;
				do
				{
					if ( Buttons[(int)Btn].Visible )
					{
						int Extra = 0;
						if ( D != 0 )
						{
							XD -= D;
							if ( XD < 0 )
							{
								XD += VisibleCount;
								Extra = 1;
							}
						}
						Buttons[(int)Btn].SetBounds(X, 0, ButtonWidth + Extra, Height);
						X += ButtonWidth + Extra;
					}
					else
						Buttons[(int)Btn].SetBounds(Width + 1, 0, ButtonWidth, Height);
					Btn++;
				}
				while ( Btn <= TNavigateBtn.nbRefresh );
			}
		}

		/// <summary>
		/// Updates the bit set, each button's visibility, and the layout, and resizes the control
		/// only when SetSize changed its width or height.
		/// </summary>
		internal void SetVisible(TButtonSet Value)
		{
			int W = Width;
			int H = Height;
			FVisibleButtons = Value;
			var Btn = TNavigateBtn.nbFirst;
			do
			{
				Buttons[(int)Btn].Visible = (((int)FVisibleButtons & ( 1 << (int)Btn )) != 0);
				Btn++;
			}
			while ( Btn <= TNavigateBtn.nbRefresh );
			SetSize(ref W, ref H);
			if ( ( W != Width ) || ( H != Height ) )
				base.SetBounds(Left, Top, W, H);
			Invalidate();
		}

		[Borland.Delphi.System.MessageMethod(WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message)
		{
			// After the inherited handling, the buttons are laid out again for the new size; the
			// adjusted W and H are not applied back.
			base.WMSize(ref Message);
			int W = Width;
			int H = Height;
			SetSize(ref W, ref H);
		}

		/// <summary>
		/// Gaining or losing focus repaints the focused button so its focus mark appears or
		/// disappears.
		/// </summary>
		[Borland.Delphi.System.MessageMethod(WM_SETFOCUS)]
		public virtual void WMSetFocus(ref TWMSetFocus Message) => Buttons[(int)FocusedButton].Invalidate();
		[Borland.Delphi.System.MessageMethod(WM_KILLFOCUS)]
		public virtual void WMKillFocus(ref TWMKillFocus Message) => Buttons[(int)FocusedButton].Invalidate();
		/// <summary>
		/// Asking for DLGC_WANTARROWS makes arrow keys reach KeyDown instead of moving focus
		/// between dialog controls.
		/// </summary>
		[Borland.Delphi.System.MessageMethod(WM_GETDLGCODE)]
		public virtual void WMGetDlgCode(ref TWMNoParams Message) => Message.Result = DLGC_WANTARROWS;
		[Borland.Delphi.System.MessageMethod(Borland.Vcl.Controls.Unit.CM_ENABLEDCHANGED)]
		public virtual void CMEnabledChanged(ref TMessage Message)
		{
			base.CMEnabledChanged(ref Message);
			// Disabling the navigator disables every button; enabling it recomputes them from the
			// dataset.
			if ( (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 )
				ActiveChanged();
		}

		[Borland.Delphi.System.MessageMethod(WM_WINDOWPOSCHANGING)]
		public virtual void WMWindowPosChanging(ref TWMWindowPosMsg Message)
		{
			base.WMWindowPosChanging(ref Message);
			// Whenever a resize is proposed, the new cx and cy are raised to the minimum; a local
			// copy is needed because the struct field cannot be passed by ref through the
			// property.
			if ( ( Message.WindowPos.flags & SWP_NOSIZE ) == 0 )
			{
				Borland.Vcl.Windows.tagWINDOWPOS TempWindowPos = Message.WindowPos;
				CalcMinSize(ref TempWindowPos.cx, ref TempWindowPos.cy);
				Message.WindowPos = TempWindowPos;
			}
		}

		protected internal void DataChanged()
		{
			// First and Prior are enabled unless at Bof, Next and Last unless at Eof; the Active
			// check comes first, so DataSet is read only while the link is active.
			bool PriorEnabled = (Enabled && FDataLink.Active && FDataLink.DataSet.Bof == false);
			bool NextEnabled = (Enabled && FDataLink.Active && FDataLink.DataSet.Eof == false);
			Buttons[(int)TNavigateBtn.nbFirst].Enabled = PriorEnabled;
			Buttons[(int)TNavigateBtn.nbPrior].Enabled = PriorEnabled;
			Buttons[(int)TNavigateBtn.nbNext].Enabled = NextEnabled;
			Buttons[(int)TNavigateBtn.nbLast].Enabled = NextEnabled;
			// Delete also needs CanModify and a position that is not at both Bof and Eof at once.
			Buttons[(int)TNavigateBtn.nbDelete].Enabled = ( Enabled && FDataLink.Active && FDataLink.DataSet.CanModify && ( ( FDataLink.DataSet.Bof == false ) || ( FDataLink.DataSet.Eof == false ) ) );
		}

		protected internal void EditingChanged()
		{
			// Edit is offered only when not already editing, Post and Cancel only while editing;
			// Insert and Refresh follow CanModify alone.
			bool Editing = (Enabled && FDataLink.Active && FDataLink.DataSet.CanModify);
			Buttons[(int)TNavigateBtn.nbInsert].Enabled = Editing;
			Buttons[(int)TNavigateBtn.nbEdit].Enabled = ( Editing && FDataLink.Editing == false );
			Buttons[(int)TNavigateBtn.nbPost].Enabled = ( Editing && FDataLink.Editing );
			Buttons[(int)TNavigateBtn.nbCancel].Enabled = ( Editing && FDataLink.Editing );
			Buttons[(int)TNavigateBtn.nbRefresh].Enabled = Editing;
		}

		protected internal void ActiveChanged()
		{
			// When the navigator is disabled or the link is inactive, all ten buttons are
			// disabled; otherwise both groups are recomputed.
			if ( (Enabled == false) || ( FDataLink.Active == false ) )
			{
				var Btn = TNavigateBtn.nbFirst;
				do
				{
					Buttons[(int)Btn].Enabled = false;
					Btn++;
				}
				while ( Btn <= TNavigateBtn.nbRefresh );
			}
			else
			{
				DataChanged();
				EditingChanged();
			}
		}

		protected internal override void Loaded()
		{
			// Runs the sizing, hint and enabling steps that csLoading suppressed, now with the
			// streamed property values in place.
			base.Loaded();
			int W = Width;
			int H = Height;
			SetSize(ref W, ref H);
			if ( ( W != Width ) || ( H != Height ) )
				base.SetBounds(Left, Top, W, H);
			InitHints();
			ActiveChanged();
		}

		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			TNavigateBtn OldButton = FocusedButton;
			switch ( Key )
			{
				case VK_LEFT:
					// Steps back to the nearest visible button, stopping at nbFirst; the guard
					// keeps the ordinal from dropping below zero, and when nothing moves the key
					// is ignored.
					var LeftBtn = FocusedButton;
					do
					{
						if ((int)LeftBtn > 0)
							LeftBtn--;
					}
					while ( ! (LeftBtn == TNavigateBtn.nbFirst || Buttons[(int)LeftBtn].Visible) );
					if ( LeftBtn == FocusedButton )
						return;
					FocusedButton = LeftBtn;
					Buttons[(int)OldButton].Invalidate();
					Buttons[(int)FocusedButton].Invalidate();
					break;
				case VK_RIGHT:
					// Moves forward to the next visible button, e.g. from Next with Last hidden to
					// Insert; if the walk reaches a hidden nbRefresh, focus stays put.
					if ((int)OldButton >= (int)TNavigateBtn.nbRefresh)
						return;
					var RightBtn = OldButton;
					do
					{
						RightBtn++;
					}
					while ( ! (RightBtn == TNavigateBtn.nbRefresh || Buttons[(int)RightBtn].Visible) );
					if ( Buttons[(int)RightBtn].Visible == false )
						return;
					FocusedButton = RightBtn;
					Buttons[(int)OldButton].Invalidate();
					Buttons[(int)FocusedButton].Invalidate();
					break;
				case VK_SPACE:
					// Space clicks the focused button only if it is enabled, which leads through
					// ClickHandler to BtnClick.
					if ( Buttons[(int)FocusedButton].Enabled )
						Buttons[(int)FocusedButton].Click();
					break;
			}
		}

		protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// FDataLink is null once Destroy has freed it, so the check covers notifications that
			// arrive after that.
			if ( ( Operation == TOperation.opRemove ) && ( FDataLink != null ) && ( AComponent == DataSource ) )
				DataSource = null;
		}

		/// <summary>
		/// Raises W to VisibleCount times 20 and H to 18; with no alignment W is rounded down to a
		/// multiple of the count, e.g. 241 with ten visible becomes 240.
		/// </summary>
		protected internal void CalcMinSize(ref int W, ref int H)
		{
			if ( (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && Buttons[0] != null )
			{
				var Btn = TNavigateBtn.nbFirst;
				int VisibleCount = 0;
				do
				{
					if ( Buttons[(int)Btn].Visible )
						++VisibleCount;
					Btn++;
				}
				while ( Btn <= TNavigateBtn.nbRefresh );
				if ( VisibleCount == 0 )
					++VisibleCount;
				W = Max(W, VisibleCount * MinBtnSize.X);
				H = Max(H, MinBtnSize.Y);
				if ( Align == TAlign.alNone )
					W = W / VisibleCount * VisibleCount;
			}
		}

		public TDBNavigator(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Buttons = new TNavButton[10];
			// Drops csAcceptsControls and csSetCaption and adds csOpaque; the framed style is
			// added only when NewStyleControls is false.
			ControlStyle = (ControlStyle & ~(TControlStyle.csAcceptsControls | TControlStyle.csSetCaption)) | TControlStyle.csOpaque;
			if ( !Borland.Vcl.Controls.Unit.NewStyleControls )
				ControlStyle = ControlStyle | TControlStyle.csFramed;
			FDataLink = new TNavDataLink(this);
			FVisibleButtons = TButtonSet.nbFirst | TButtonSet.nbPrior | TButtonSet.nbNext | TButtonSet.nbLast | TButtonSet.nbInsert | TButtonSet.nbDelete | TButtonSet.nbEdit | TButtonSet.nbPost | TButtonSet.nbCancel | TButtonSet.nbRefresh;
			FHints = new TStringList();
			(FHints as TStringList).OnChange = HintsChanged;
			// InitButtons must come first because InitHints writes to every button.
			InitButtons();
			InitHints();
			BevelOuter = TBevelCut.bvNone;
			BevelInner = TBevelCut.bvNone;
			Width = 241;
			Height = 25;
			ButtonWidth = 0;
			FocusedButton = TNavigateBtn.nbFirst;
			FConfirmDelete = true;
			FullRepaint = false;
		}

		public override void Destroy()
		{
			// Disposed_ makes a second call a no-op; the owned objects are freed before the
			// inherited teardown.
			if ( !Disposed_ )
			{
				object Obj = FDefHints;
				FreeAndNil(ref Obj);
				FDefHints = Obj as TStrings;
				Obj = FDataLink;
				FreeAndNil(ref Obj);
				FDataLink = Obj as TNavDataLink;
				Obj = FHints;
				FreeAndNil(ref Obj);
				FHints = Obj as TStrings;
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Reports no children, so the built-in buttons are not streamed as separate components.
		/// </summary>
		protected internal override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
		}

		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			int W = AWidth;
			int H = AHeight;
			// Before a window handle exists, the size is adjusted here; afterwards
			// WMWindowPosChanging and WMSize handle it.
			if ( !HandleAllocated() )
				SetSize(ref W, ref H);
			base.SetBounds(ALeft, ATop, W, H);
		}

		public virtual void BtnClick(TNavigateBtn Index)
		{
			// Dataset actions run only with a data source that is not inactive; BeforeAction runs
			// first, outside design time.
			if ((DataSource != null) && ( DataSource.State != TDataSetState.dsInactive ))
			{
				if ( (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && FBeforeAction != null )
					FBeforeAction(this, Index);
				TDataSet ds = DataSource.DataSet;
				switch ( Index )
				{
					case TNavigateBtn.nbPrior:
						ds.Prior();
						break;
					case TNavigateBtn.nbNext:
						ds.Next();
						break;
					case TNavigateBtn.nbFirst:
						ds.First();
						break;
					case TNavigateBtn.nbLast:
						ds.Last();
						break;
					case TNavigateBtn.nbInsert:
						ds.Insert();
						break;
					case TNavigateBtn.nbEdit:
						ds.Edit();
						break;
					case TNavigateBtn.nbCancel:
						ds.Cancel();
						break;
					case TNavigateBtn.nbPost:
						ds.Post();
						break;
					case TNavigateBtn.nbDelete:
						// With ConfirmDelete on, any answer other than Cancel in the dialog
						// deletes the record.
						if ( FConfirmDelete == false || 
							MessageDlg(VDBConsts.Unit.SDeleteRecordQuestion,
							TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbOK |
							TMsgDlgButtons.mbCancel, 0) != IDCANCEL )
							ds.Delete();
						break;
					case TNavigateBtn.nbRefresh:
						ds.Refresh();
						break;
				}
			}
			// OnClick fires after the action, even when no data source is set.
			if ( (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && FOnNavClick != null )
				FOnNavClick(this, Index);
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TDataSource DataSource
		{
			get => GetDataSource();
			set => SetDataSource(value);
		}

		[System.ComponentModel.BrowsableAttribute(true), 
			System.ComponentModel.DefaultValueAttribute((short)1023)]
		public TButtonSet VisibleButtons
		{
			get => FVisibleButtons;
			set => SetVisible(value);
		}

		/// <summary>
		/// These properties re-expose inherited ones unchanged, adding the attributes the property
		/// browser uses.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), 
			System.ComponentModel.DefaultValueAttribute((short)0)]
		public TAlign Align
		{
			get => base.Align;
			set => base.Align = value;
		}

		public TAnchors Anchors
		{
			get => base.Anchors;
			set => base.Anchors = value;
		}
		public bool stored_Anchors() => base.stored_Anchors();

		[System.ComponentModel.BrowsableAttribute(true)]
		public TSizeConstraints Constraints
		{
			get => base.Constraints;
			set => base.Constraints = value;
		}

		[System.ComponentModel.BrowsableAttribute(true), 
			System.ComponentModel.DefaultValueAttribute((short)(-12))]
		public TCursor DragCursor
		{
			get => base.DragCursor;
			set => base.DragCursor = value;
		}

		[System.ComponentModel.BrowsableAttribute(true), 
			System.ComponentModel.DefaultValueAttribute((short)0)]
		public TDragKind DragKind
		{
			get => base.DragKind;
			set => base.DragKind = value;
		}

		[System.ComponentModel.DefaultValueAttribute((short)0), 
			System.ComponentModel.BrowsableAttribute(true)]
		public TDragMode DragMode
		{
			get => base.DragMode;
			set => base.DragMode = value;
		}

		public bool Enabled
		{
			get => base.Enabled;
			set => base.Enabled = value;
		}
		public bool stored_Enabled() => base.stored_Enabled();

		[System.ComponentModel.BrowsableAttribute(true), 
			System.ComponentModel.DefaultValueAttribute((short)0)]
		public bool Flat
		{
			get => FFlat;
			set => SetFlat(value);
		}

		public bool Ctl3D
		{
			get => base.Ctl3D;
			set => base.Ctl3D = value;
		}
		public bool stored_Ctl3D() => base.stored_Ctl3D();

		[System.ComponentModel.BrowsableAttribute(true)]
		public TStrings Hints
		{
			get => GetHints();
			set => SetHints(value);
		}

		[System.ComponentModel.BrowsableAttribute(true), 
			System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public bool ParentCtl3D
		{
			get => base.ParentCtl3D;
			set => base.ParentCtl3D = value;
		}

		[System.ComponentModel.BrowsableAttribute(true), 
			System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public bool ParentShowHint
		{
			get => base.ParentShowHint;
			set => base.ParentShowHint = value;
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TPopupMenu PopupMenu
		{
			get => base.PopupMenu;
			set => base.PopupMenu = value;
		}

		[System.ComponentModel.BrowsableAttribute(true), 
			System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public bool ConfirmDelete
		{
			get => FConfirmDelete;
			set => FConfirmDelete = value;
		}

		public bool ShowHint
		{
			get => base.ShowHint;
			set => base.ShowHint = value;
		}
		public bool stored_ShowHint() => base.stored_ShowHint();

		[System.ComponentModel.BrowsableAttribute(true), 
			System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public TTabOrder TabOrder
		{
			get => base.TabOrder;
			set => base.TabOrder = value;
		}

		[System.ComponentModel.DefaultValueAttribute((short)0), 
			System.ComponentModel.BrowsableAttribute(true)]
		public bool TabStop
		{
			get => base.TabStop;
			set => base.TabStop = value;
		}

		public bool Visible
		{
			get => base.Visible;
			set => base.Visible = value;
		}
		public bool stored_Visible() => base.stored_Visible();

		public ENavClick get_BeforeAction() => FBeforeAction;
		public void set_BeforeAction(ENavClick Value) => FBeforeAction = Value;
		/// <summary>
		/// Holds a single handler: add replaces the current one, and remove clears it only if the
		/// same delegate is passed.
		/// </summary>
		public event ENavClick BeforeAction
		{
			add => set_BeforeAction(value);
			remove
			{
				if ( object.ReferenceEquals(get_BeforeAction(), value) )
					set_BeforeAction(null);
			}
		}

		public ENavClick get_OnClick() => FOnNavClick;
		public void set_OnClick(ENavClick Value) => FOnNavClick = Value;
		public event ENavClick OnClick
		{
			add => set_OnClick(value);
			remove
			{
				if ( object.ReferenceEquals(get_OnClick(), value) )
					set_OnClick(null);
			}
		}

		public TContextPopupEvent OnContextPopup

		{
			get => base.OnContextPopup;
			set => base.OnContextPopup = value;
		}

		public TNotifyEvent OnDblClick
		{
			get => base.OnDblClick;
			set => base.OnDblClick = value;
		}

		public TDragDropEvent OnDragDrop
		{
			get => base.OnDragDrop;
			set => base.OnDragDrop = value;
		}

		public TDragOverEvent OnDragOver
		{
			get => base.OnDragOver;
			set => base.OnDragOver = value;
		}

		public TEndDragEvent OnEndDock
		{
			get => base.OnEndDock;
			set => base.OnEndDock = value;
		}

		public TEndDragEvent OnEndDrag
		{
			get => base.OnEndDrag;
			set => base.OnEndDrag = value;
		}

		public TNotifyEvent OnEnter
		{
			get => base.OnEnter;
			set => base.OnEnter = value;
		}

		public TNotifyEvent OnExit
		{
			get => base.OnExit;
			set => base.OnExit = value;
		}

		public TNotifyEvent OnResize
		{
			get => base.OnResize;
			set => base.OnResize = value;
		}

		public TStartDockEvent OnStartDock
		{
			get => base.OnStartDock;
			set => base.OnStartDock = value;
		}

		public TStartDragEvent OnStartDrag
		{
			get => base.OnStartDrag;
			set => base.OnStartDrag = value;
		}
	}
}
