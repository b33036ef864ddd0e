/*
 * Provides two data-aware controls: a navigator button that can keep clicking while held down, and
 * the base lookup control that binds a data field to a separate list dataset. For the button,
 * MouseDown starts a repeat timer, TimerExpired clicks while the button stays down and captured,
 * and MouseUp stops it. For the lookup control, data-side changes flow through UpdateDataFields,
 * which resolves the data and master fields, sets lookup mode and reloads the key value through
 * SetKeyValue and KeyValueChanged. List-side changes rebuild the key and display fields in
 * UpdateListFields. Typed characters go through ProcessSearchKey, which locates a list record and
 * writes its key back through SelectKeyValue.
 */
using System;

namespace Borland.Vcl.DBCtrls
{
  public partial class TNavButton : Borland.Vcl.Buttons.TSpeedButton
  {
    /// <summary>
    /// Which navigator action this button stands for; Paint compares it with the navigator's
    /// focused button.
    /// </summary>
    internal TNavigateBtn FIndex;
    internal TNavButtonStyle FNavStyle;
    /// <summary>
    /// Created on the first mouse down that allows repeating, with this button as owner, then
    /// reused for later presses; Destroy frees it.
    /// </summary>
    internal Borland.Vcl.ExtCtrls.TTimer FRepeatTimer;
    /// <summary>
    /// MouseDown arms the timer with a 400 ms first delay, and the first tick cuts it to 100 ms, so
    /// holding the button clicks after 0.4 s and then about every 0.1 s. If Click raises, the timer
    /// is switched off before rethrowing, so the same failure does not repeat on each tick.
    /// </summary>
    internal void TimerExpired(object Sender)
    {
      FRepeatTimer.Interval = (uint)(100);
      if (FState == Borland.Vcl.Buttons.TButtonState.bsDown && MouseCapture)
      {
        try
        {
          Click();
        }
        catch
        {
          FRepeatTimer.Enabled = false;
          throw;
        }
      }
    }
    /// <summary>
    /// Draws a focus rectangle only when the parent navigator holds window focus and this button is
    /// its focused button; Parent is expected to be a TDBNavigator.
    /// </summary>
    protected internal override void Paint()
    {
      base.Paint();
      if (Borland.Vcl.Windows.Unit.GetFocus() == Parent.Handle && FIndex == (Parent as TDBNavigator).FocusedButton)
      {
        // The rectangle is inset 3 pixels on each side, so a 23 by 22 button gets (3,3)-(20,19);
        // while pressed it moves one pixel down and right to follow the sunken face.
        Borland.Vcl.Types.TRect focusRect = Borland.Vcl.Types.Unit.Bounds(0, 0, Width, Height);
        Borland.Vcl.Windows.Unit.InflateRect(ref focusRect, -3, -3);
        if (FState == Borland.Vcl.Buttons.TButtonState.bsDown) Borland.Vcl.Types.Unit.OffsetRect(ref focusRect, 1, 1);
        Canvas.Brush.Style = Borland.Vcl.Graphics.TBrushStyle.bsSolid;
        Font.Color = Borland.Vcl.Graphics.Unit.clBtnShadow;
        Borland.Vcl.Windows.Unit.DrawFocusRect(Canvas.Handle, ref focusRect);
      }
    }
    /// <summary>
    /// Runs the base press handling first, then arms the repeat timer only for buttons whose style
    /// includes nsAllowTimer; OnTimer and the 400 ms delay are set again on every press.
    /// </summary>
    protected internal override void MouseDown(Borland.Vcl.Controls.TMouseButton Button, Borland.Vcl.Classes.TShiftState Shift, int X, int Y)
    {
      base.MouseDown(Button, Shift, X, Y);
      if ((FNavStyle & TNavButtonStyle.nsAllowTimer) != 0)
      {
        if (FRepeatTimer == null) FRepeatTimer = new Borland.Vcl.ExtCtrls.TTimer(this);
        FRepeatTimer.OnTimer = TimerExpired;
        FRepeatTimer.Interval = (uint)(400);
        FRepeatTimer.Enabled = true;
      }
    }
    /// <summary>
    /// Stops repeating on release; the timer object is kept for the next press.
    /// </summary>
    protected internal override void MouseUp(Borland.Vcl.Controls.TMouseButton Button, Borland.Vcl.Classes.TShiftState Shift, int X, int Y)
    {
      base.MouseUp(Button, Shift, X, Y);
      if (FRepeatTimer != null) FRepeatTimer.Enabled = false;
    }
    /// <summary>
    /// Disposed_ makes repeated calls do nothing; the timer is freed before the base class is torn
    /// down.
    /// </summary>
    public override void Destroy()
    {
      if (!Disposed_)
      {
        if (FRepeatTimer != null)
        {
          // FreeAndNil takes an object reference, so the field goes through a local and is written
          // back, which leaves FRepeatTimer null.
          object repeatTimer = FRepeatTimer;
          global::Borland.Vcl.SysUtils.Unit.FreeAndNil(ref repeatTimer);
          FRepeatTimer = repeatTimer as Borland.Vcl.ExtCtrls.TTimer;
        }
        base.Destroy();
        Disposed_ = true;
      }
    }
    [System.ComponentModel.Browsable(false)]
    public TNavButtonStyle NavStyle
    {
      get { return FNavStyle; }
      set { FNavStyle = value; }
    }
    [System.ComponentModel.Browsable(false)]
    public TNavigateBtn Index
    {
      get { return FIndex; }
      set { FIndex = value; }
    }
    /// <summary>
    /// Forces the unit's static constructor to run before this class is used.
    /// </summary>
    static TNavButton() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.DBCtrls.Unit).TypeHandle); }
    public TNavButton(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
  }
  public partial class TDBLookupControl : Borland.Vcl.Controls.TCustomControl, IDataControl
  {
    internal string FDataFieldName;
    internal string FKeyFieldName;
    internal string FListFieldName;
    /// <summary>
    /// Index into FListFields of the field to display; an out-of-range value falls back to the
    /// first list field when the list is rebuilt.
    /// </summary>
    internal int FListFieldIndex;
    internal Borland.Vcl.Contnrs.TObjectList FListFields;
    /// <summary>
    /// Starts as the Null variant and is only replaced through SetKeyValue or LocateKey.
    /// </summary>
    internal object FKeyValue;
    internal string FSearchText;
    internal bool FLookupMode;
    internal bool FListActive;
    internal bool FHasFocus;
    /// <summary>
    /// Shortcut that clears the bound field in WMKeyDown; zero turns the feature off.
    /// </summary>
    internal Borland.Vcl.Classes.TShortCut FNullValueKey;
    internal TDataSourceLink FDataLink;
    internal TListSourceLink FListLink;
    /// <summary>
    /// Internal source that feeds the list link from a lookup field's LookupDataSet while in lookup
    /// mode.
    /// </summary>
    internal Borland.Vcl.Db.TDataSource FLookupSource;
    internal Borland.Vcl.Db.TField FDataField;
    /// <summary>
    /// Field written when a value is chosen: the data field itself, or, for a lookup field, the
    /// field named by its KeyFields.
    /// </summary>
    internal Borland.Vcl.Db.TField FMasterField;
    internal Borland.Vcl.Db.TField FKeyField;
    internal Borland.Vcl.Db.TField FListField;

    /// <summary>
    /// Raises a database error when the list dataset is linked to this control's own data source.
    /// </summary>
    internal void CheckNotCircular()
    {
      if (FListLink.Active && FListLink.DataSet.IsLinkedTo(DataSource)) global::Borland.Vcl.Db.Unit.DatabaseError(global::Borland.Vcl.DBConsts.Unit.SCircularDataLink, null);
    }
    /// <summary>
    /// Guards the KeyField and ListSource setters, which are driven by the lookup field definition
    /// while in lookup mode, and rejects changes when the data source is fixed.
    /// </summary>
    internal void CheckNotLookup()
    {
      if (FLookupMode) global::Borland.Vcl.Db.Unit.DatabaseError(global::Borland.Vcl.VDBConsts.Unit.SPropDefByLookup, null);
      if (FDataLink.DataSourceFixed) global::Borland.Vcl.Db.Unit.DatabaseError(global::Borland.Vcl.VDBConsts.Unit.SDataSourceFixed, null);
    }
    /// <summary>
    /// A null Field means the whole record changed; otherwise only a change to the master field
    /// reloads the key. With no master field the key becomes Null.
    /// </summary>
    internal void DataLinkRecordChanged(Borland.Vcl.Db.TField Field)
    {
      if (!(Field != null) || object.Equals(Field, FMasterField))
        if (FMasterField != null) SetKeyValue(FMasterField.Value); else SetKeyValue(Borland.Vcl.Variants.Unit.Null());
    }
    internal Borland.Vcl.Db.TDataSource GetDataSource()
    {
      return FDataLink.DataSource;
    }
    /// <summary>
    /// In lookup mode the key field and list source are internal, so the getters report empty and
    /// null instead.
    /// </summary>
    internal string GetKeyFieldName()
    {
      if (FLookupMode) return ""; else
        return FKeyFieldName;
    }
    internal Borland.Vcl.Db.TDataSource GetListSource()
    {
      if (FLookupMode) return null; else
        return FListLink.DataSource;
    }
    internal bool GetReadOnly()
    {
      return FDataLink.ReadOnly;
    }
    internal void SetDataFieldName(string Value)
    {
      // Null and empty compare equal here, so switching between them does not rebuild the fields.
      if ((FDataFieldName ?? "") != (Value ?? ""))
      {
        FDataFieldName = Value;
        UpdateDataFields();
      }
    }
    internal void SetDataSource(Borland.Vcl.Db.TDataSource Value)
    {
      // The assignment is skipped only when the source is fixed and the component is loading; free
      // notification is registered either way.
      if (!FDataLink.DataSourceFixed || (Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Borland.Vcl.Classes.TComponentState.csLoading) == 0)
        FDataLink.DataSource = Value;
      if (Value != null) Value.FreeNotification(this);
    }
    internal void SetKeyFieldName(string Value)
    {
      CheckNotLookup();
      if ((FKeyFieldName ?? "") != (Value ?? ""))
      {
        FKeyFieldName = Value;
        UpdateListFields();
      }
    }
    internal void SetKeyValue(object Value)
    {
      // Variant comparison keeps KeyValueChanged from firing when the value has not changed.
      if (!Unit.VarEquals(FKeyValue, Value))
      {
        FKeyValue = Value;
        KeyValueChanged();
      }
    }
    internal void SetListFieldName(string Value)
    {
      if ((FListFieldName ?? "") != (Value ?? ""))
      {
        FListFieldName = Value;
        UpdateListFields();
      }
    }
    internal void SetListSource(Borland.Vcl.Db.TDataSource Value)
    {
      CheckNotLookup();
      FListLink.DataSource = Value;
      if (Value != null) Value.FreeNotification(this);
    }
    /// <summary>
    /// Entering lookup mode needs FDataField set to a lookup field, as UpdateDataFields ensures
    /// before calling this. The master becomes the data-side KeyFields field, and the list link is
    /// pointed at the internal lookup source last. Leaving undoes this in reverse, detaching the
    /// list link first.
    /// </summary>
    internal void SetLookupMode(bool Value)
    {
      if (FLookupMode != Value)
        if (Value)
        {
          FMasterField = global::Borland.Vcl.Db.Unit.GetFieldProperty(FDataField.DataSet, this, FDataField.KeyFields);
          FLookupSource.DataSet = FDataField.LookupDataSet;
          FKeyFieldName = FDataField.LookupKeyFields;
          FLookupMode = true;
          FListLink.DataSource = FLookupSource;
        }
        else
        {
          FListLink.DataSource = null;
          FLookupMode = false;
          FKeyFieldName = "";
          FLookupSource.DataSet = null;
          FMasterField = FDataField;
        }
    }
    internal void SetReadOnly(bool Value)
    {
      FDataLink.ReadOnly = Value;
    }
    [global::Borland.Delphi.System.MessageMethod(global::Borland.Vcl.Messages.Unit.WM_GETDLGCODE)]
    public virtual void WMGetDlgCode(ref Borland.Vcl.Messages.TWMNoParams Message)
    {
      // Asks the dialog manager to pass arrow keys and characters to the control instead of using
      // them for dialog navigation.
      Message.Result = global::Borland.Vcl.Windows.Unit.DLGC_WANTARROWS | global::Borland.Vcl.Windows.Unit.DLGC_WANTCHARS;
    }
    [global::Borland.Delphi.System.MessageMethod(global::Borland.Vcl.Messages.Unit.WM_KEYDOWN)]
    public virtual void WMKeyDown(ref Borland.Vcl.Messages.TWMKey Message)
    {
      // Builds a shortcut from the key and its shift state. For example, with NullValueKey set to
      // Ctrl+Del and the field modifiable, that key puts the record in edit and clears the field.
      // CharCode is then zeroed so the base handler ignores the key.
      if (FNullValueKey != 0 && CanModify() && FNullValueKey == global::Borland.Vcl.Menus.Unit.ShortCut(Message.CharCode, global::Borland.Vcl.Forms.Unit.KeyDataToShiftState(Message.KeyData)))
      {
        FDataLink.Edit();
        Field.Clear();
        Message.CharCode = ((ushort)(0));
      }
      base.WMKeyDown(ref Message);
    }
    [global::Borland.Delphi.System.MessageMethod(global::Borland.Vcl.Messages.Unit.WM_KILLFOCUS)]
    public virtual void WMKillFocus(ref Borland.Vcl.Messages.TWMKillFocus Message)
    {
      FHasFocus = false;
      base.WMKillFocus(ref Message);
      Invalidate();
    }
    [global::Borland.Delphi.System.MessageMethod(global::Borland.Vcl.Messages.Unit.WM_SETFOCUS)]
    public virtual void WMSetFocus(ref Borland.Vcl.Messages.TWMSetFocus Message)
    {
      // Gaining focus drops any earlier incremental search, so typing starts a new one.
      SearchText = "";
      FHasFocus = true;
      base.WMSetFocus(ref Message);
      Invalidate();
    }
    [global::Borland.Delphi.System.MessageMethod(global::Borland.Vcl.Messages.Unit.CM_ENABLEDCHANGED)]
    public virtual void CMEnabledChanged(ref Borland.Vcl.Messages.TMessage Message)
    {
      base.CMEnabledChanged(ref Message);
      Invalidate();
    }
    protected internal Borland.Vcl.Db.TDataLink GetDataLink()
    {
      return FDataLink;
    }

    Borland.Vcl.Db.TDataLink IDataControl.GetDataLink()
    {
      return this.GetDataLink();
    }

    /// <summary>
    /// Allows changes only when the list is built, the control is not read-only, and either there
    /// is no data source or the master field exists and can be modified.
    /// </summary>
    protected internal virtual bool CanModify()
    {
      return FListActive && !ReadOnly && (FDataLink.DataSource == null || FMasterField != null && FMasterField.CanModify);
    }
    /// <summary>
    /// Measures the non-client frame by growing an empty rectangle with the control's window
    /// styles; a frame from -2 to +2 vertically returns 4, the top and bottom borders together.
    /// </summary>
    protected internal virtual int GetBorderSize()
    {
      Borland.Vcl.Controls.TCreateParams createParams = default(Borland.Vcl.Controls.TCreateParams);
      CreateParams(ref createParams);
      Borland.Vcl.Types.TRect frameRect;
      global::Borland.Vcl.Windows.Unit.SetRect(out frameRect, 0, 0, 0, 0);
      global::Borland.Vcl.Windows.Unit.AdjustWindowRectEx(ref frameRect, createParams.Style, (global::Borland.Delphi.System.LongBool)false, createParams.ExStyle);
      return frameRect.Bottom - frameRect.Top;
    }
    protected internal virtual int GetTextHeight()
    {
      // Uses the screen device context with the control's font selected, then restores the old
      // font and releases the context before returning the height.
      uint dc = global::Borland.Vcl.Windows.Unit.GetDC(0);
      uint oldFont = global::Borland.Vcl.Windows.Unit.SelectObject(dc, Font.Handle);
      global::Borland.Vcl.Windows.tagTEXTMETRIC tm;
      global::Borland.Vcl.Windows.Unit.GetTextMetrics(dc, out tm);
      global::Borland.Vcl.Windows.Unit.SelectObject(dc, oldFont);
      global::Borland.Vcl.Windows.Unit.ReleaseDC(0, dc);
      return tm.tmHeight;
    }
    /// <summary>
    /// Empty hooks that descendants override to react to key and list changes.
    /// </summary>
    protected internal virtual void KeyValueChanged(){}
    protected internal virtual void ListLinkDataChanged(){}
    /// <summary>
    /// Returns true only when the key is not Null, the list dataset is open and Locate finds the
    /// key. Any exception is swallowed and gives false. FKeyValue is reassigned from the copy taken
    /// before Locate.
    /// </summary>
    protected internal virtual bool LocateKey()
    {
      bool result;
      result = false;
      try
      {
        object SaveKeyValue;
        SaveKeyValue = FKeyValue;
        if (!global::Borland.Vcl.Variants.Unit.VarIsNull(FKeyValue) && FListLink.DataSet.Active && FListLink.DataSet.Locate(FKeyFieldName, FKeyValue, new Borland.Vcl.Db.TLocateOptions()))
        {
          result = true;
          FKeyValue = SaveKeyValue;
        }
      }
      catch
      {
      }
      return result;
    }
    /// <summary>
    /// The link null checks cover notifications that can arrive while Destroy is freeing the links.
    /// </summary>
    protected internal override void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == Borland.Vcl.Classes.TOperation.opRemove)
      {
        if (FDataLink != null && object.Equals(AComponent, DataSource)) DataSource = null;
        if (FListLink != null && object.Equals(AComponent, ListSource)) ListSource = null;
      }
    }
    /// <summary>
    /// Incremental search works only on stored or internal-calculated string list fields. Backspace
    /// and Escape clear the text. Character codes 32 to 255 extend it up to 32 characters, and the
    /// search restarts when more than 2000 ms have passed since the previous key. SearchTickCount
    /// lives on Unit, so all lookup controls share it.
    /// </summary>
    protected internal virtual void ProcessSearchKey(char Key)
    {
      if (FListField != null)
      {
        Borland.Vcl.Db.TFieldKind FieldKind = FListField.FieldKind;
        if (FieldKind == Borland.Vcl.Db.TFieldKind.fkData || FieldKind == Borland.Vcl.Db.TFieldKind.fkInternalCalc)
        {
          Borland.Vcl.Db.TFieldType DataType = FListField.DataType;
          if (DataType == Borland.Vcl.Db.TFieldType.ftString || DataType == Borland.Vcl.Db.TFieldType.ftWideString)
          {
            switch (Key)
            {
              case  '\b' :
              case  (char)27 :
                SearchText = "";
                break;
              default:
                if (Key >= ' ' && (int)(Key) - (int)(' ') < 224)
                {
                  if (CanModify())
                  {
                    int Ticks;
                    Ticks = (int)global::Borland.Vcl.Windows.Unit.GetTickCount();
                    if (Ticks - Unit.SearchTickCount > 2000) SearchText = "";
                    Unit.SearchTickCount = Ticks;
                    int SearchLength = SearchText == null ? 0 : SearchText.Length;
                    if (SearchLength < 32)
                    {
                      // For example, typing S then m within two seconds searches for "Sm",
                      // case-insensitive and partial. A match selects that record's key and keeps
                      // the text. A miss leaves the text as it was, but an exception from Locate
                      // still keeps the extended text.
                      string s; s = System.String.Format("{0}{1}", SearchText, (System.Object)Key);
                      try
                      {
                        if (FListLink.DataSet.Locate(FListField.FieldName, s, Borland.Vcl.Db.TLocateOptions.loCaseInsensitive | Borland.Vcl.Db.TLocateOptions.loPartialKey)) {
                          SelectKeyValue(FKeyField.Value);
                          SearchText = s;
                        }
                      }
                      catch
                      {
                        SearchText = s;
                      }
                    }
                  }
                }
                break;
            }
          }
        }
      }
    }
    /// <summary>
    /// With a master field the value is written only if the data link can enter edit mode; without
    /// one the key is set directly. Either way the control repaints and fires Click.
    /// </summary>
    protected internal virtual void SelectKeyValue(object Value)
    {
      if (FMasterField != null)
      {
        if (FDataLink.Edit()) FMasterField.Value = Value;
      }
      else
        SetKeyValue(Value);
      Repaint();
      Click();
    }
    /// <summary>
    /// Clears both fields first so an inactive link or empty field name leaves them null. Lookup
    /// mode is then set from the resolved field, and the key is reloaded from the current record.
    /// </summary>
    protected internal virtual void UpdateDataFields()
    {
      FDataField = null;
      FMasterField = null;
      if (FDataLink.Active && !string.IsNullOrEmpty(FDataFieldName))
      {
        CheckNotCircular();
        FDataField = global::Borland.Vcl.Db.Unit.GetFieldProperty(FDataLink.DataSet, this, FDataFieldName);
        if (FDataField.FieldKind == Borland.Vcl.Db.TFieldKind.fkLookup) FMasterField = global::Borland.Vcl.Db.Unit.GetFieldProperty(FDataLink.DataSet, this, FDataField.KeyFields); else
          FMasterField = FDataField;
      }
      SetLookupMode(FDataField != null && FDataField.FieldKind == Borland.Vcl.Db.TFieldKind.fkLookup);
      DataLinkRecordChanged(null);
    }
    /// <summary>
    /// Rebuilds the key field, the list fields and the display field from the list dataset.
    /// FListActive is set only at the end, so any error leaves the list inactive.
    /// </summary>
    protected internal virtual void UpdateListFields()
    {
      FListActive = false;
      FKeyField = null;
      FListField = null;
      FListFields.Clear();
      if (FListLink.Active && !string.IsNullOrEmpty(FKeyFieldName))
      {
        CheckNotCircular();
        Borland.Vcl.Db.TDataSet DataSet; DataSet = FListLink.DataSet;
        FKeyField = global::Borland.Vcl.Db.Unit.GetFieldProperty(DataSet, this, FKeyFieldName);
        try
        {
          DataSet.GetFieldList(FListFields, FListFieldName);
        }
        catch
        {
          // A failure to resolve ListField is raised again as a field-not-found error naming this
          // control and the list field text.
          global::Borland.Vcl.Db.Unit.DatabaseErrorFmt(global::Borland.Vcl.DBConsts.Unit.SFieldNotFound, new object[]{Name, FListFieldName}, null);
        }
        if (FLookupMode)
        {
          Borland.Vcl.Db.TField LookupField = global::Borland.Vcl.Db.Unit.GetFieldProperty(DataSet, this, FDataField.LookupResultField);
          // In lookup mode the lookup result field is put first in the list if missing and always
          // used for display.
          if (FListFields.IndexOf(LookupField) < 0) FListFields.Insert(0, LookupField);
          FListField = LookupField;
        }
        else
        {
          // With no list fields named, the key field itself is listed and shown.
          if (FListFields.Count == 0) FListFields.Add(FKeyField);
          if (FListFieldIndex >= 0 && FListFieldIndex < FListFields.Count)
            FListField = FListFields[FListFieldIndex] as global::Borland.Vcl.Db.TField;
          else
            FListField = FListFields[0] as global::Borland.Vcl.Db.TField;
        }
        FListActive = true;
      }
    }

    protected internal string DataField
    {
      get { return FDataFieldName; }
      set { SetDataFieldName(value); }
    }
    protected internal TDataSourceLink DataLink
    {
      get { return FDataLink; }
    }
    protected internal Borland.Vcl.Db.TDataSource DataSource
    {
      get { return GetDataSource(); }
      set { SetDataSource(value); }
    }
    protected internal bool HasFocus
    {
      get { return FHasFocus; }
    }
    protected internal string KeyField
    {
      get { return GetKeyFieldName(); }
      set { SetKeyFieldName(value); }
    }
    protected internal object KeyValue
    {
      get { return FKeyValue; }
      set { SetKeyValue(value); }
    }
    protected internal bool ListActive
    {
      get { return FListActive; }
    }
    protected internal string ListField
    {
      get { return FListFieldName; }
      set { SetListFieldName(value); }
    }
    /// <summary>
    /// Setting the index does not rebuild the list; it takes effect on the next UpdateListFields.
    /// </summary>
    protected internal int ListFieldIndex
    {
      get { return FListFieldIndex; }
      set { FListFieldIndex = value; }
    }
    protected internal Borland.Vcl.Contnrs.TObjectList ListFields
    {
      get { return FListFields; }
    }
    protected internal TListSourceLink ListLink
    {
      get { return FListLink; }
    }
    protected internal Borland.Vcl.Db.TDataSource ListSource
    {
      get { return GetListSource(); }
      set { SetListSource(value); }
    }
    protected internal Borland.Vcl.Classes.TShortCut NullValueKey
    {
      get { return FNullValueKey; }
      set { FNullValueKey = value; }
    }
    protected internal bool ParentColor
    {
      get { return base.ParentColor; }
      set { base.ParentColor = value; }
    }
    protected internal bool ReadOnly
    {
      get { return GetReadOnly(); }
      set { SetReadOnly(value); }
    }
    protected internal string SearchText
    {
      get { return FSearchText; }
      set { FSearchText = value; }
    }
    protected internal bool TabStop
    {
      get { return base.TabStop; }
      set { base.TabStop = value; }
    }

    /// <summary>
    /// The framed style is added only when new-style controls are off. Both links are given a
    /// back-reference to this control, and the key starts as Null.
    /// </summary>
    public TDBLookupControl(System.ComponentModel.Component AOwner) : base(AOwner)
    {
      if (global::Borland.Vcl.Controls.Unit.NewStyleControls)
        ControlStyle = Borland.Vcl.Controls.TControlStyle.csOpaque | Borland.Vcl.Controls.TControlStyle.csNeedsBorderPaint;
      else
        ControlStyle = Borland.Vcl.Controls.TControlStyle.csOpaque | Borland.Vcl.Controls.TControlStyle.csFramed | Borland.Vcl.Controls.TControlStyle.csNeedsBorderPaint;
      ParentColor = false;
      TabStop = true;
      FLookupSource = new Borland.Vcl.Db.TDataSource(this);
      FDataLink = new TDataSourceLink();
      FDataLink.FDBLookupControl = this;
      FListLink = new TListSourceLink();
      FListLink.FDBLookupControl = this;
      FListFields = new global::Borland.Vcl.Contnrs.TObjectList();
      FKeyValue = global::Borland.Vcl.Variants.Unit.Null();
    }

    /// <summary>
    /// Frees the base control first, then the list fields and both links, clearing each link's
    /// back-reference before it is freed.
    /// </summary>
    public override void Destroy()
    {
      if (!Disposed_)
      {
        base.Destroy();
        object listFields = FListFields;
        global::Borland.Vcl.SysUtils.Unit.FreeAndNil(ref listFields);
        FListFields = listFields as Borland.Vcl.Contnrs.TObjectList;
        if (FListLink != null) FListLink.FDBLookupControl = null;
        object listLink = FListLink;
        global::Borland.Vcl.SysUtils.Unit.FreeAndNil(ref listLink);
        FListLink = listLink as TListSourceLink;
        if (FDataLink != null) FDataLink.FDBLookupControl = null;
        object dataLink = FDataLink;
        global::Borland.Vcl.SysUtils.Unit.FreeAndNil(ref dataLink);
        FDataLink = dataLink as TDataSourceLink;
        Disposed_ = true;
      }
    }
    /// <summary>
    /// The data link gets the action only when the base class did not handle it.
    /// </summary>
    public override bool ExecuteAction(Borland.Vcl.Classes.TBasicAction Action)
    {
      return base.ExecuteAction(Action) || FDataLink != null && FDataLink.ExecuteAction(Action);
    }
    public override bool UpdateAction(Borland.Vcl.Classes.TBasicAction Action)
    {
      return base.UpdateAction(Action) || FDataLink != null && FDataLink.UpdateAction(Action);
    }
    [System.ComponentModel.Browsable(false)]
    public Borland.Vcl.Db.TField Field
    {
      get { return FDataField; }
    }
    static TDBLookupControl() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.DBCtrls.Unit).TypeHandle); }
  }
}
