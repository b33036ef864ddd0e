/*
 * Binds a check box to one field of a data source through a TFieldDataLink, showing the field's
 * value as a check state and writing the user's choice back. When the link reports a data change,
 * DataChange recomputes State from the field: boolean fields map directly, and other fields are
 * matched as text against the ValueChecked and ValueUnchecked lists. When the link asks for an
 * update, UpdateData turns the current State back into a null, a boolean or the first entry of the
 * matching list. Toggle and KeyPress put the link into edit mode before a change counts, and
 * CMExit posts the edit when focus leaves. Painting for copied instances goes through a separate
 * hidden button control.
 */
namespace Borland.Vcl.DBCtrls {
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Menus;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Db;
using Borland.Vcl.StdCtrls;
using words = Borland.Vcl.Windows.Unit;
using Messages = Borland.Vcl.Messages;
using SysUtils = Borland.Vcl.SysUtils.Unit;
using Math = Borland.Vcl.Math.Unit;
using DBConsts = Borland.Vcl.DBConsts.Unit;

/// <summary>
/// Represents the Borland.Vcl.DBCtrls.TDBCheckBox class.
/// </summary>
public partial class TDBCheckBox : TCustomCheckBox, IDataControl {
    /// <summary>
    /// Owns the connection to the field; created in the constructor and set to null in Destroy,
    /// which is why Notification, ExecuteAction and UpdateAction test it for null.
    /// </summary>
    internal TFieldDataLink FDataLink;
    /// <summary>
    /// List of texts that count as checked for non-boolean fields, read item by item through
    /// ExtractFieldName; the first item is also the text written back when checked.
    /// </summary>
    internal string FValueCheck;
    /// <summary>
    /// Same role as FValueCheck for the unchecked state.
    /// </summary>
    internal string FValueUncheck;
    /// <summary>
    /// Hidden BUTTON control that draws this box when it is painted as a copy; its handle is
    /// destroyed in WndProc whenever look or position changes.
    /// </summary>
    internal TPaintControl FPaintControl;
    /// <summary>
    /// Handler for the link's OnDataChange event, also called directly after either value list
    /// changes so the shown state follows the new rules at once.
    /// </summary>
    internal void DataChange( object Sender )
    {
        State = GetFieldState();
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
    
    /// <summary>
    /// Order of tests: no bound field gives cbUnchecked, a null value gives cbGrayed, a boolean
    /// field maps true/false to checked/unchecked, and any other type is compared as text. For
    /// example, with ValueChecked "Yes;Y" and field text "y", ValueMatch finds the item "Y"
    /// case-insensitively and the result is cbChecked.
    /// </summary>
    internal TCheckBoxState GetFieldState()
    {
        TCheckBoxState Result;
        if(FDataLink.Field != null)
            if(FDataLink.Field.IsNull)
                Result = TCheckBoxState.cbGrayed;
            else if(FDataLink.Field.DataType == TFieldType.ftBoolean)
                if(FDataLink.Field.AsBoolean)
                    Result = TCheckBoxState.cbChecked;
                else
                    Result = TCheckBoxState.cbUnchecked;
            else {
                // Grayed is the fallback when the text matches neither list; the check list is
                // tested first, so a text in both lists reads as checked.
                Result = TCheckBoxState.cbGrayed;
                string S = FDataLink.Field.Text;
                if(ValueMatch(FValueCheck, S))
                    Result = TCheckBoxState.cbChecked;
                else if(ValueMatch(FValueUncheck, S))
                    Result = TCheckBoxState.cbUnchecked;
            }
        else
            Result = TCheckBoxState.cbUnchecked;
        return Result;
    }
    
    internal bool GetReadOnly()
    {
        return FDataLink.ReadOnly;
    }
    
    internal void SetDataField( [In] string Value )
    {
        FDataLink.FieldName = Value;
    }
    
    internal void SetDataSource( TDataSource Value )
    {
        // While loading with a fixed data source the stored value is ignored; otherwise the link
        // takes the new source.
        if(!FDataLink.DataSourceFixed || ((int)(TComponentHelper.get_ComponentState(this)) & (int)(TComponentState.csLoading)) == 0)
            FDataLink.DataSource = Value;
        // The free notification is registered even if the assignment was skipped, so Notification
        // can still drop the reference when that source is removed.
        if(Value != null)
            Value.FreeNotification(this);
    }
    
    internal void SetReadOnly( bool Value )
    {
        FDataLink.ReadOnly = Value;
    }
    
    internal void SetValueCheck( [In] string Value )
    {
        // Takes effect immediately: DataChange re-reads the field with the new list.
        FValueCheck = Value;
        DataChange(this);
    }
    
    internal void SetValueUncheck( [In] string Value )
    {
        FValueUncheck = Value;
        DataChange(this);
    }
    
    /// <summary>
    /// Handler for the link's OnUpdateData event; it dereferences Field without a null test, so it
    /// relies on the link only asking for an update while a field is bound.
    /// </summary>
    internal void UpdateData( object Sender )
    {
        // Grayed writes a null into the field rather than any text.
        if(State == TCheckBoxState.cbGrayed)
            FDataLink.Field.Clear();
        else if(FDataLink.Field.DataType == TFieldType.ftBoolean)
            FDataLink.Field.AsBoolean = Checked;
        else {
            // Only the first item of the chosen list is written. For example, ValueChecked "Yes;Y"
            // stores "Yes" when checked, which GetFieldState later reads back as checked.
            string ValueList;
            if(Checked)
                ValueList = FValueCheck;
            else
                ValueList = FValueUncheck;
            // ExtractFieldName takes a 1-based start position; starting at 1 extracts the first
            // item.
            int Pos = 1;
            FDataLink.Field.Text = Borland.Vcl.Db.Unit.ExtractFieldName(ValueList, ref Pos);
        }
    }
    
    /// <summary>
    /// Case-insensitive test of whether Value equals any item of the list. A null or empty list
    /// makes the loop bound 0, so the result is false without calling ExtractFieldName.
    /// </summary>
    internal bool ValueMatch( [In] string ValueList, [In] string Value )
    {
        bool Result = false;
        int Start = 1;
        // ExtractFieldName moves Start past each item it returns; with "Yes;Y", Start goes 1, then
        // 5, then 6, and the loop ends because 6 exceeds the length 5.
        while(Start <= (ValueList == null?0:ValueList.Length))
            if(SysUtils.CompareText(Borland.Vcl.Db.Unit.ExtractFieldName(ValueList, ref Start), Value) == 0) {
                Result = true;
                break;
            }
        return Result;
    }
    
    [MessageMethod(Messages.Unit.WM_PAINT)]
    public virtual void WMPaint( ref Borland.Vcl.Messages.TWMPaint Message ) {
        // Normal painting goes to the base control; when painted as a copy, the hidden button is
        // drawn instead so the image reflects the field's value rather than this window's state.
        if(((int)(ControlState) & (int)(TControlState.csPaintCopy)) == 0)
            base.WMPaint(ref Message);
        else {
            // Sets the hidden button's check state from the current field value before asking it
            // to paint into the same device context passed in the message.
            words.SendMessage(FPaintControl.Handle, words.BM_SETCHECK, (sbyte)this.GetFieldState(), 0);
            words.SendMessage(FPaintControl.Handle, Messages.Unit.WM_PAINT, (int)Message.DC, 0);
        }
    }
    
    /// <summary>
    /// Posts pending changes when focus leaves. If posting throws, focus is put back and the
    /// exception is rethrown, so base.CMExit is skipped and the control is not treated as exited.
    /// </summary>
    [MessageMethod(Messages.Unit.CM_EXIT)]
    public virtual void CMExit( ref Messages.TWMNoParams Message ) {
        try {
            FDataLink.UpdateRecord();
        }
        catch(System.Exception Ex) {
            // Non-CLS exceptions arrive wrapped; the inner object is unwrapped and stored in the
            // runtime unit's static field before refocusing.
            object E = Ex is RuntimeWrappedException ? ((RuntimeWrappedException)Ex).WrappedException : Ex;
            Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = E;
            this.SetFocus();
            throw;
        }
        base.CMExit(ref Message);
    }
    
    /// <summary>
    /// Exposes the link through the IDataControl interface implemented explicitly below.
    /// </summary>
    protected internal TDataLink GetDataLink() {
        return this.FDataLink;
    }
    
    TDataLink IDataControl.GetDataLink()
    {
        return GetDataLink();
    }
    
    /// <summary>
    /// A click only changes the box when the link can enter edit mode; if Edit fails (for example a
    /// read-only link or data set), the state stays as it was. Modified then marks the record dirty
    /// so UpdateData runs on the next post.
    /// </summary>
    protected internal override void Toggle() {
        if(FDataLink.Edit()) {
            base.Toggle();
            FDataLink.Modified();
        }
    }
    
    /// <summary>
    /// The base handler runs first so OnKeyPress handlers can change or cancel the key before it is
    /// acted on.
    /// </summary>
    protected internal override void KeyPress( ref char Key ) {
        base.KeyPress(ref Key);
        char Ch = Key;
        // Escape resets the link, which restores the field's value; backspace and space put it
        // into edit mode.
        if(Ch == '\u001B')
            FDataLink.Reset();
        else if(Ch == '\b' || Ch == ' ')
            FDataLink.Edit();
    }
    
    /// <summary>
    /// Clears DataSource when the component it points to is being removed, using the
    /// FreeNotification registered in SetDataSource.
    /// </summary>
    protected internal override void Notification( Component AComponent, TOperation Operation ) {
        base.Notification(AComponent, Operation);
        if(Operation == TOperation.opRemove && this.FDataLink != null && Object.Equals(AComponent, this.DataSource))
            this.DataSource = null;
    }
    
    /// <summary>
    /// Creation, moves or resizes, caption changes and font changes invalidate the hidden paint
    /// control's window, so its handle is destroyed before the base handler runs.
    /// </summary>
    protected internal override void WndProc( ref Borland.Vcl.Messages.TMessage Message ) {
        if(Message.Msg == Messages.Unit.WM_CREATE || Message.Msg == Messages.Unit.WM_WINDOWPOSCHANGED || Message.Msg == Messages.Unit.CM_TEXTCHANGED || Message.Msg == Messages.Unit.CM_FONTCHANGED)
            FPaintControl.DestroyHandle();
        base.WndProc(ref Message);
    }
    
    /// <summary>
    /// csReplicatable lets the control be painted as a copy, which is the case WMPaint handles
    /// through FPaintControl.
    /// </summary>
    public TDBCheckBox( Component AOwner)
            : base(AOwner) {
        ControlStyle = ControlStyle | TControlStyle.csReplicatable;
        State = TCheckBoxState.cbUnchecked;
        // Default check and uncheck lists come from the DBConsts resources STextTrue and
        // STextFalse.
        FValueCheck = Borland.Delphi.System.Unit.__n1ed976cf218efd4876055e6d(typeof(DBConsts), "Borland.Vcl.DBConsts:STextTrue");
        FValueUncheck = Borland.Delphi.System.Unit.__n1ed976cf218efd4876055e6d(typeof(DBConsts), "Borland.Vcl.DBConsts:STextFalse");
        // The link must exist and have its handlers attached before any DataChange call, since
        // DataChange reads FDataLink.
        FDataLink = new TFieldDataLink();
        FDataLink.Control = this;
        FDataLink.set_OnDataChange(new TNotifyEvent(DataChange));
        FDataLink.set_OnUpdateData(new TNotifyEvent(UpdateData));
        // The paint control wraps a standard BUTTON window for this control; Ctl3DButton gives it
        // the three-dimensional look.
        FPaintControl = new TPaintControl(this, "BUTTON");
        FPaintControl.Ctl3DButton = true;
    }
    
    /// <summary>
    /// Disposed_ guards against a second call; the paint control and the link are freed before the
    /// base destructor, and the link reference is cleared so later null checks see it gone.
    /// </summary>
    public override void Destroy() 
    {
        if(!Disposed_) {
            FPaintControl.Free();
            FDataLink.Free();
            FDataLink = null;
            base.Destroy();
            Disposed_ = true;
        }
    }
    /// <summary>
    /// Tries the base control first and only then offers the action to the data link; either
    /// returning true ends the search.
    /// </summary>
    public override bool ExecuteAction( TBasicAction Action )
    {
        if(base.ExecuteAction(Action) || (FDataLink != null && FDataLink.ExecuteAction(Action)))
            return true;
        else
            return false;
    }
    
    /// <summary>
    /// Same order as ExecuteAction, for updating an action's state.
    /// </summary>
    public override bool UpdateAction( TBasicAction Action )
    {
        if(base.UpdateAction(Action) || (FDataLink != null && FDataLink.UpdateAction(Action)))
            return true;
        else
            return false;
    }
    
    /// <summary>
    /// Right-to-left alignment is decided by DBUseRightToLeftAlignment from this control and its
    /// bound field.
    /// </summary>
    public override bool UseRightToLeftAlignment()
    {
        return Unit.DBUseRightToLeftAlignment(this, Field);
    }
    
    /// <summary>
    /// The get_/set_/stored_ methods below each forward one published property to the base class
    /// without adding logic.
    /// </summary>
    public bool get_Checked() {
        return base.Checked;
    }
    
    public void set_Checked( bool Value ) {
        base.Checked = Value;
    }
    
    public bool stored_Checked() {
        return base.stored_Checked();
    }
    
    /// <summary>
    /// Read-only view of the bound field; null while no field is bound, which GetFieldState treats
    /// as unchecked.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TField Field {
        get {
            return GetField();
        }
    }
    
    /// <summary>
    /// Setting State only changes the display; the field is written later, when the link calls
    /// UpdateData.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TCheckBoxState State {
        get {
            return base.State;
        }
        
        set {
            base.State = value;
        }
    }
    
    [System.ComponentModel.Browsable(true)]
    public TBasicAction Action {
        get {
            return base.Action;
        }
        set {
            base.Action = value;
        }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)1)]
    public TLeftRight Alignment {
        get {
            return base.Alignment;
        }
        set {
            base.Alignment = value;
        }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)0)]
    public bool AllowGrayed {
        get {
            return base.AllowGrayed;
        }
        set {
            base.AllowGrayed = value;
        }
    }
    
    public TAnchors get_Anchors() {
        return base.Anchors;
    }
    
    public void set_Anchors( TAnchors Value ) {
        base.Anchors = Value;
    }
    
    public bool stored_Anchors() {
        return base.stored_Anchors();
    }
    
    public TBiDiMode get_BiDiMode() {
        return base.BiDiMode;
    }
    
    public void set_BiDiMode( TBiDiMode Value ) {
        base.BiDiMode = Value;
    }
    
    public bool stored_BiDiMode() {
        return base.stored_BiDiMode();
    }
    
    [return: TCaption]
    public string get_Caption() {
        return base.Caption;
    }
    
    public void set_Caption( [In] [TCaption] string Value ) {
        base.Caption = Value;
    }
    
    public bool stored_Caption() {
        return base.stored_Caption();
    }
    
    public TColor get_Color() {
        return base.Color;
    }
    
    public void set_Color( TColor Value ) {
        base.Color = Value;
    }
    
    public bool stored_Color() {
        return base.stored_Color();
    }
    
    [System.ComponentModel.Browsable(true)]
    public TSizeConstraints Constraints {
        get {
            return base.Constraints;
        }
        
        [param: In]
        set {
            base.Constraints = value;
        }
    }
    
    public bool get_Ctl3D() {
        return base.Ctl3D;
    }
    
    public void set_Ctl3D( bool Value ) {
        base.Ctl3D = Value;
    }
    
    public bool stored_Ctl3D() {
        return base.stored_Ctl3D();
    }
    
    /// <summary>
    /// Names the field within the data source; the data link resolves it.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public string DataField {
        get {
            return GetDataField();
        }
        [param: In]
        set {
            SetDataField(value);
        }
    }
    
    /// <summary>
    /// The setter goes through SetDataSource, which keeps the fixed-source and free-notification
    /// rules.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public TDataSource DataSource {
        get {
            return GetDataSource();
        }
        set {
            SetDataSource(value);
        }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-12))]
    public TCursor DragCursor {
        get {
            return base.DragCursor;
        }
        set {
            base.DragCursor = value;
        }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)0)]
    public TDragKind DragKind {
        get {
            return base.DragKind;
        }
        set {
            base.DragKind = value;
        }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)0)]
    public TDragMode DragMode {
        get {
            return base.DragMode;
        }
        set {
            base.DragMode = value;
        }
    }
    
    public bool get_Enabled() {
        return base.Enabled;
    }
    
    public void set_Enabled( bool Value ) {
        base.Enabled = Value;
    }
    
    public bool stored_Enabled() {
        return base.stored_Enabled();
    }
    
    public TFont get_Font() {
        return base.Font;
    }
    
    public void set_Font( TFont Value ) {
        base.Font = Value;
    }
    
    public bool stored_Font() {
        return base.stored_Font();
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public bool ParentBiDiMode {
        get {
            return base.ParentBiDiMode;
        }
        set {
            base.ParentBiDiMode = value;
        }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public bool ParentColor {
        get {
            return base.ParentColor;
        }
        set {
            base.ParentColor = value;
        }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public bool ParentCtl3D {
        get {
            return base.ParentCtl3D;
        }
        set {
            base.ParentCtl3D = value;
        }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public bool ParentFont {
        get {
            return base.ParentFont;
        }
        set {
            base.ParentFont = value;
        }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public bool ParentShowHint {
        get {
            return base.ParentShowHint;
        }
        set {
            base.ParentShowHint = value;
        }
    }
    
    [System.ComponentModel.Browsable(true)]
    public TPopupMenu PopupMenu {
        get {
            return base.PopupMenu;
        }
        set {
            base.PopupMenu = value;
        }
    }
    
    /// <summary>
    /// Stored on the data link, not on the control.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)0)]
    public bool ReadOnly {
        get {
            return GetReadOnly();
        }
        set {
            SetReadOnly(value);
        }
    }
    
    public bool get_ShowHint() {
        return base.ShowHint;
    }
    
    public void set_ShowHint( bool Value ) {
        base.ShowHint = Value;
    }
    
    public bool stored_ShowHint() {
        return base.stored_ShowHint();
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public TTabOrder TabOrder {
        get {
            return base.TabOrder;
        }
        set {
            base.TabOrder = value;
        }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public bool TabStop {
        get {
            return base.TabStop;
        }
        set {
            base.TabStop = value;
        }
    }
    
    /// <summary>
    /// Setting this re-evaluates the displayed state right away through SetValueCheck.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public string ValueChecked {
        get {
            return FValueCheck;
        }
        [param: In]
        set {
            SetValueCheck(value);
        }
    }
    
    /// <summary>
    /// Setting this re-evaluates the displayed state right away through SetValueUncheck.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public string ValueUnchecked {
        get {
            return FValueUncheck;
        }
        [param: In]
        set {
            SetValueUncheck(value);
        }
    }
    
    public bool get_Visible() {
        return base.Visible;
    }
    
    public void set_Visible( bool Value ) {
        base.Visible = Value;
    }
    
    public bool stored_Visible() {
        return base.stored_Visible();
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)0)]
    public bool WordWrap {
        get {
            return base.WordWrap;
        }
        [param: In]
        set {
            base.WordWrap = value;
        }
    }
    
    /// <summary>
    /// Each event accessor below is marked Synchronized, so the runtime locks on this instance for
    /// the call; each one only forwards to the base event.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClick() {
        return base.OnClick;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClick( TNotifyEvent Value ) {
        base.OnClick = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool stored_OnClick() {
        return base.stored_OnClick();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TContextPopupEvent get_OnContextPopup() {
        return base.OnContextPopup;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnContextPopup( TContextPopupEvent Value ) {
        base.OnContextPopup = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragDropEvent get_OnDragDrop() {
        return base.OnDragDrop;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragDrop( TDragDropEvent Value ) {
        base.OnDragDrop = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragOverEvent get_OnDragOver() {
        return base.OnDragOver;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragOver( TDragOverEvent Value ) {
        base.OnDragOver = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDock() {
        return base.OnEndDock;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDock( TEndDragEvent Value ) {
        base.OnEndDock = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDrag() {
        return base.OnEndDrag;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDrag( TEndDragEvent Value ) {
        base.OnEndDrag = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnEnter() {
        return base.OnEnter;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEnter( TNotifyEvent Value ) {
        base.OnEnter = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnExit() {
        return base.OnExit;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnExit( TNotifyEvent Value ) {
        base.OnExit = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyDown() {
        return base.OnKeyDown;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyDown( TKeyEvent Value ) {
        base.OnKeyDown = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyPressEvent get_OnKeyPress() {
        return base.OnKeyPress;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyPress( TKeyPressEvent Value ) {
        base.OnKeyPress = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyUp() {
        return base.OnKeyUp;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyUp( TKeyEvent Value ) {
        base.OnKeyUp = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseDown() {
        return base.OnMouseDown;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseDown( TMouseEvent Value ) {
        base.OnMouseDown = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseMoveEvent get_OnMouseMove() {
        return base.OnMouseMove;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseMove( TMouseMoveEvent Value ) {
        base.OnMouseMove = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseUp() {
        return base.OnMouseUp;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseUp( TMouseEvent Value ) {
        base.OnMouseUp = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDockEvent get_OnStartDock() {
        return base.OnStartDock;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDock( TStartDockEvent Value ) {
        base.OnStartDock = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDragEvent get_OnStartDrag() {
        return base.OnStartDrag;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDrag( TStartDragEvent Value ) {
        base.OnStartDrag = Value;
    }
}

}
