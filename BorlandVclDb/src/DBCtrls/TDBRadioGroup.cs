/*
 * A radio group whose selection is tied to one dataset field through a TFieldDataLink. When the
 * field's data changes, the link calls DataChange, which passes the field's text to SetValue, and
 * SetValue selects the first button whose value matches. User input goes the other way: Click
 * turns the selected index into Value and marks the link modified, and the link later calls
 * UpdateData to write Value into the field, which CMExit forces when focus leaves. A button's
 * value is its entry in Values when that entry is non-empty, otherwise its caption in Items.
 * FInSetValue makes Click ignore itself while SetValue is changing ItemIndex.
 */
using System;
using System.ComponentModel;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Db;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Menus;
using Borland.Vcl.Messages;
using Borland.Vcl.StdCtrls;

namespace Borland.Vcl.DBCtrls
{
public partial class TDBRadioGroup : TCustomRadioGroup, IDataControl
{
    /// <summary>
    /// Current value as text. SetValue compares against it, so assigning the same value again
    /// changes nothing and raises no OnChange.
    /// </summary>
    internal String FValue;
    /// <summary>
    /// Optional per-button values, matched to Items by index. Created in the constructor and freed
    /// in Destroy.
    /// </summary>
    internal TStrings FValues;
    internal TFieldDataLink FDataLink;
    /// <summary>
    /// True only inside SetValue's try block. Click checks it and does nothing while it is set.
    /// </summary>
    internal Boolean FInSetValue;
    internal TNotifyEvent FOnChange;

    /// <summary>
    /// With no field bound, Value becomes the empty string, which selects no button unless some
    /// button's value is itself empty.
    /// </summary>
    internal void  DataChange(Object Sender) { if (FDataLink.Field != null) Value = FDataLink.Field.Text; else Value = ""; }
    /// <summary>
    /// Writes Value back as the field's text. Does nothing when no field is bound.
    /// </summary>
    internal void  UpdateData(Object Sender) { if (FDataLink.Field != null) FDataLink.Field.Text = Value; }
    internal String GetDataField() { return FDataLink.FieldName; }
    internal TDataSource GetDataSource() { return FDataLink.DataSource; }
    internal TField GetField() { return FDataLink.Field; }
    internal Boolean GetReadOnly() { return FDataLink.ReadOnly; }
    /// <summary>
    /// Example: with Items {"Yes","No"} and Values {"Y"}, index 0 gives "Y" and index 1 gives "No",
    /// because Values has no entry 1. Index 2 gives "".
    /// </summary>
    internal String GetButtonValue(int Index) { if (Index < FValues.Count && "" != FValues[Index]) return FValues[Index]; else if (Index < Items.Count) return Items[Index]; else return ""; }
    internal void  SetDataField(String Value) { FDataLink.FieldName = Value; }
    /// <summary>
    /// FreeNotification asks the data source to notify this control when it is freed. Notification
    /// then uses that to clear DataSource.
    /// </summary>
    internal void  SetDataSource(TDataSource Value)
    {
        FDataLink.DataSource = Value;
        if (Value != null)
            Value.FreeNotification(this);
    }

    internal void  SetReadOnly(Boolean Value) { FDataLink.ReadOnly = Value; }
    internal void  SetValue(String Value)
    {
        // An unchanged value returns early, so the selection is not rescanned and Change does not
        // run.
        if (FValue != Value)
        {
            FInSetValue = true;
            try
            {
                Int32 matchIndex = -1;
                // Linear scan where the first match wins, so buttons with duplicate values always
                // select the lower index.
                for (Int32 I = 0, last = Items.Count - 1; I <= last; I++)
                {
                    if (Value == GetButtonValue(I))
                    {
                        matchIndex = I;
                        break;
                    }
                }

                // No matching button leaves matchIndex at -1, so an unmatched or empty field value clears
                // the selection instead of keeping the previous button.
                ItemIndex = matchIndex;
            }
            finally
            {
                FInSetValue = false;
            }

            // Assigned only after ItemIndex has been set. If setting ItemIndex throws, the finally
            // still clears the flag, but FValue keeps its old value and Change is skipped.
            FValue = Value;
            Change();
        }
    }

    internal void  SetItems(TStrings Value)
    {
        // Assign copies the strings into the existing list rather than replacing it. DataChange
        // then passes the field's text back through Value.
        Items.Assign(Value);
        DataChange(this);
    }

    internal void  SetValues(TStrings Value)
    {
        // Same pattern as SetItems, so button values are matched again against the field's text.
        FValues.Assign(Value);
        DataChange(this);
    }

    [Borland.Delphi.System.MessageMethodAttribute(Borland.Vcl.Messages.Unit.CM_EXIT)]
    public virtual void  CMExit(ref TWMNoParams Message)
    {
        // UpdateRecord makes the link write pending edits, through UpdateData, before focus
        // leaves.
        try
        {
            FDataLink.UpdateRecord();
        }
        catch
        {
            // On failure, focus goes back to the selected button, or to the first child control
            // when nothing is selected. The rethrow keeps base.CMExit from running, so the control
            // does not finish exiting.
            if (ItemIndex >= 0)
                (get_Controls(ItemIndex) as TRadioButton).SetFocus();
            else
                (get_Controls(0) as TRadioButton).SetFocus();
            throw ;
        }

        base.CMExit(ref Message);
    }

    protected internal TDataLink GetDataLink() { return FDataLink; }
    TDataLink IDataControl.GetDataLink()
    {
        return this.GetDataLink();
    }

    /// <summary>
    /// Raised by SetValue after every real change of Value, whether the change came from the field
    /// or from a click.
    /// </summary>
    protected internal virtual void  Change() { if (FOnChange != null) FOnChange(this); }
    public override void  Click()
    {
        // Skipped while SetValue is running, so selecting a button programmatically does not feed
        // back into Value or mark the record modified.
        if (!(FInSetValue))
        {
            base.Click();
            // With ItemIndex at -1, Value is left unchanged.
            if (ItemIndex >= 0)
                Value = GetButtonValue(ItemIndex);
            // Only marks the record modified if the link is already editing. Entering edit mode
            // happens in KeyPress or CanModify.
            if (FDataLink.Editing)
                FDataLink.Modified();
        }
    }

    protected internal override void  KeyPress(ref Char Key)
    {
        base.KeyPress(ref Key);
        // Backspace and space put the link into edit mode before the change lands. Escape calls
        // Reset on the link instead.
        switch (Key)
        {
            case '\b':
            case ' ':
                FDataLink.Edit();
                break;
            case '\u001B':
                FDataLink.Reset();
                break;
        }
    }

    /// <summary>
    /// A change is allowed only when the link manages to enter edit mode.
    /// </summary>
    protected internal override Boolean CanModify() { return FDataLink.Edit(); }
    protected internal override void  Notification(Component AComponent, TOperation Operation)
    {
        base.Notification(AComponent, Operation);
        // Clears DataSource when the component being removed is the current data source. The
        // FDataLink null check skips this when the link is gone, such as after Destroy has freed
        // it.
        if (Operation == TOperation.opRemove && FDataLink != null && Object.Equals(AComponent, DataSource))
            DataSource = null;
    }

    protected internal TFieldDataLink DataLink { get { return FDataLink; } }

    public TDBRadioGroup(Component AOwner) : base(AOwner)
    {
        // The link calls back into DataChange and UpdateData. That is the only route between the
        // field and Value.
        FDataLink = new TFieldDataLink();
        FDataLink.Control = this;
        FDataLink.set_OnDataChange(new TNotifyEvent(DataChange));
        FDataLink.set_OnUpdateData(new TNotifyEvent(UpdateData));
        FValues = new TStringList();
    }

    public override void  Destroy()
    {
        if (!(Disposed_))
        {
            // FreeAndNil takes an object reference, so each field is copied out, freed and cast
            // back, leaving it null. Disposed_ makes a second Destroy do nothing.
            object dataLink = FDataLink;
            Borland.Vcl.SysUtils.Unit.FreeAndNil(ref dataLink);
            FDataLink = dataLink as TFieldDataLink;
            object values = FValues;
            Borland.Vcl.SysUtils.Unit.FreeAndNil(ref values);
            FValues = values as TStrings;
            base.Destroy();
            Disposed_ = true;
        }
    }

    public override Boolean ExecuteAction(TBasicAction Action)
    {
        // The base control gets the action first, and the data link only if the base did not
        // handle it. The null check covers use after Destroy.
        return (base.ExecuteAction(Action) || ((DataLink != null) && DataLink.ExecuteAction(Action)));
    }

    public override Boolean UpdateAction(TBasicAction Action)
    {
        // Same order as ExecuteAction: the base control first, then the data link.
        return (base.UpdateAction(Action) || ((DataLink != null) && DataLink.UpdateAction(Action)));
    }

    public override Boolean UseRightToLeftAlignment()
    {
        return base.UseRightToLeftAlignment();
    }

    [Browsable(false)]
    public TField Field { get { return GetField(); } }
    [Browsable(false)]
    public new Int32 ItemIndex { get { return base.ItemIndex; } set { base.ItemIndex = value; } }
    /// <summary>
    /// The setter goes through SetValue, so assigning moves the selection and may raise OnChange.
    /// </summary>
    [Browsable(false)]
    public String Value { get { return FValue; } set { SetValue(value); } }
    [DefaultValue((short)0),Browsable(true)]
    public new TAlign Align { get { return base.Align; } set { base.Align = value; } }
    public new TAnchors Anchors { get { return base.Anchors; } set { base.Anchors = value; } }
    public Boolean stored_Anchors() { return base.stored_Anchors(); }
    public new TBiDiMode BiDiMode { get { return base.BiDiMode; } set { base.BiDiMode = value; } }
    public Boolean stored_BiDiMode() { return base.stored_BiDiMode(); }
    public new String Caption { get { return base.Caption; } set { base.Caption = value; } }
    public Boolean stored_Caption() { return base.stored_Caption(); }
    public new TColor Color { get { return base.Color; } set { base.Color = value; } }
    public Boolean stored_Color() { return base.stored_Color(); }
    [Browsable(true),DefaultValue(1)]
    public new Int32 Columns { get { return base.Columns; } set { base.Columns = value; } }
    [Browsable(true)]
    public new TSizeConstraints Constraints { get { return base.Constraints; } set { base.Constraints = value; } }
    public new Boolean Ctl3D { get { return base.Ctl3D; } set { base.Ctl3D = value; } }
    public Boolean stored_Ctl3D() { return base.stored_Ctl3D(); }
    [Browsable(true)]
    public String DataField { get { return GetDataField(); } set { SetDataField(value); } }
    [Browsable(true)]
    public TDataSource DataSource { get { return GetDataSource(); } set { SetDataSource(value); } }
    [Browsable(true),DefaultValue((short)(-12))]
    public new TCursor DragCursor { get { return base.DragCursor; } set { base.DragCursor = value; } }
    [Browsable(true),DefaultValue((short)0)]
    public new TDragKind DragKind { get { return base.DragKind; } set { base.DragKind = value; } }
    [Browsable(true),DefaultValue((short)0)]
    public new TDragMode DragMode { get { return base.DragMode; } set { base.DragMode = value; } }
    public new Boolean Enabled { get { return base.Enabled; } set { base.Enabled = value; } }
    public Boolean stored_Enabled() { return base.stored_Enabled(); }
    public new TFont Font { get { return base.Font; } set { base.Font = value; } }
    public Boolean stored_Font() { return base.stored_Font(); }
    [Browsable(true)]
    public new TStrings Items { get { return base.Items; } set { SetItems(value); } }
    [Browsable(true),DefaultValue((short)(-1))]
    public new Boolean ParentBiDiMode { get { return base.ParentBiDiMode; } set { base.ParentBiDiMode = value; } }
    [Browsable(true),DefaultValue((short)(-1))]
    public new Boolean ParentColor { get { return base.ParentColor; } set { base.ParentColor = value; } }
    [Browsable(true),DefaultValue((short)(-1))]
    public new Boolean ParentCtl3D { get { return base.ParentCtl3D; } set { base.ParentCtl3D = value; } }
    [Browsable(true),DefaultValue((short)(-1))]
    public new Boolean ParentFont { get { return base.ParentFont; } set { base.ParentFont = value; } }
    [Browsable(true),DefaultValue((short)(-1))]
    public new Boolean ParentShowHint { get { return base.ParentShowHint; } set { base.ParentShowHint = value; } }
    [Browsable(true)]
    public new TPopupMenu PopupMenu { get { return base.PopupMenu; } set { base.PopupMenu = value; } }
    [Browsable(true),DefaultValue((short)0)]
    public Boolean ReadOnly { get { return GetReadOnly(); } set { SetReadOnly(value); } }
    public new Boolean ShowHint { get { return base.ShowHint; } set { base.ShowHint = value; } }
    public Boolean stored_ShowHint() { return base.stored_ShowHint(); }
    [Browsable(true),DefaultValue((short)(-1))]
    public new TTabOrder TabOrder { get { return base.TabOrder; } set { base.TabOrder = value; } }
    [Browsable(true),DefaultValue((short)0)]
    public new Boolean TabStop { get { return base.TabStop; } set { base.TabStop = value; } }
    [Browsable(true)]
    public TStrings Values { get { return FValues; } set { SetValues(value); } }
    public new Boolean Visible { get { return base.Visible; } set { base.Visible = value; } }
    public Boolean stored_Visible() { return base.stored_Visible(); }
    public TNotifyEvent get_OnChange() { lock(this) { return FOnChange; } }
    public void set_OnChange(TNotifyEvent Value) { lock(this) { FOnChange = Value; } }
    /// <summary>
    /// Holds a single handler: add replaces any earlier handler instead of combining them, and
    /// remove clears it only when the given handler is the current one.
    /// </summary>
    public event TNotifyEvent OnChange
    {
        add { lock(this) { set_OnChange(value); } }
        remove { lock(this) { if (Object.ReferenceEquals(get_OnChange(), value)) set_OnChange(null); } }
    }
    /// <summary>
    /// Pass-throughs to the base handlers, read and written under a lock on this control.
    /// </summary>
    public new TNotifyEvent OnClick { get { lock(this) { return base.OnClick; } } set { lock(this) { base.OnClick = value; } } }
    public Boolean stored_OnClick() { lock(this) { return base.stored_OnClick(); } }
    public new TContextPopupEvent OnContextPopup { get { lock(this) { return base.OnContextPopup; } } set { lock(this) { base.OnContextPopup = value; } } }
    public new TDragDropEvent OnDragDrop { get { lock(this) { return base.OnDragDrop; } } set { lock(this) { base.OnDragDrop = value; } } }
    public new TDragOverEvent OnDragOver { get { lock(this) { return base.OnDragOver; } } set { lock(this) { base.OnDragOver = value; } } }
    public new TEndDragEvent OnEndDock { get { lock(this) { return base.OnEndDock; } } set { lock(this) { base.OnEndDock = value; } } }
    public new TEndDragEvent OnEndDrag { get { lock(this) { return base.OnEndDrag; } } set { lock(this) { base.OnEndDrag = value; } } }
    public new TNotifyEvent OnEnter { get { lock(this) { return base.OnEnter; } } set { lock(this) { base.OnEnter = value; } } }
    public new TNotifyEvent OnExit { get { lock(this) { return base.OnExit; } } set { lock(this) { base.OnExit = value; } } }
    public new TStartDockEvent OnStartDock { get { lock(this) { return base.OnStartDock; } } set { lock(this) { base.OnStartDock = value; } } }
    public new TStartDragEvent OnStartDrag { get { lock(this) { return base.OnStartDrag; } } set { lock(this) { base.OnStartDrag = value; } } }
} // TDBRadioGroup
}
