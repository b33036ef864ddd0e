// Stand-in for Borland's VCL for .NET: data sources and data links of the Borland.Vcl.Db and
// Borland.Vcl.DBCtrls units, written from how DBCtrls and the data-aware memo call them.
// Compiled into the DB units' project, since it uses their types.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Vcl.Classes;

namespace Borland.Vcl.Db
{
  /// <summary>Connects data links to a dataset and passes the dataset's events on to them.</summary>
  public partial class TDataSource : Component
  {
    internal TDataSet FDataSet;
    internal readonly List<TDataLink> FDataLinks = new List<TDataLink>();
    internal TDataSetState FState;
    internal bool FEnabled = true;
    internal bool FAutoEdit = true;
    public TNotifyEvent OnDataChange, OnStateChange, OnUpdateData;

    public TDataSource(Component AOwner) { if (AOwner != null) TComponentHelper.InsertComponent(AOwner, this); }

    public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);

    public TDataSet DataSet
    {
      get => FDataSet;
      set
      {
        if (FDataSet == value) return;
        FDataSet?.FDataSources.Remove(this);
        FDataSet = value;
        FDataSet?.FDataSources.Add(this);
        SetState(FDataSet != null && FEnabled ? FDataSet.State : TDataSetState.dsInactive);
      }
    }

    public TDataSetState State => FState;
    public bool AutoEdit { get => FAutoEdit; set => FAutoEdit = value; }
    public bool Enabled
    {
      get => FEnabled;
      set { FEnabled = value; SetState(FDataSet != null && value ? FDataSet.State : TDataSetState.dsInactive); }
    }

    /// <summary>Puts the dataset in edit mode when AutoEdit allows it and it is browsing.</summary>
    public void Edit()
    {
      if (FAutoEdit && FState == TDataSetState.dsBrowse) FDataSet.Edit();
    }

    internal void SetState(TDataSetState Value)
    {
      if (FState == Value) return;
      TDataSetState Prior = FState;
      FState = Value;
      foreach (TDataLink L in FDataLinks.ToArray()) L.StateChanged(Prior);
      OnStateChange?.Invoke(this);
    }

    /// <summary>A dataset event reaches every link of the source.</summary>
    internal void DataEvent(TDataEvent Event, object Info)
    {
      if (Event == TDataEvent.deUpdateState) { SetState(FEnabled ? FDataSet.State : TDataSetState.dsInactive); return; }
      if (FState == TDataSetState.dsInactive) return;
      foreach (TDataLink L in FDataLinks.ToArray()) L.DataEvent(Event, Info);
      if (Event == TDataEvent.deUpdateRecord) OnUpdateData?.Invoke(this);
      if (Event == TDataEvent.deFieldChange || Event == TDataEvent.deRecordChange || Event == TDataEvent.deDataSetChange ||
          Event == TDataEvent.deDataSetScroll || Event == TDataEvent.deLayoutChange)
        OnDataChange?.Invoke(this);
    }
  }

  /// <summary>Follows a data source: told of its dataset's state and data events.</summary>
  public partial class TDataLink : MarshalByRefObject
  {
    internal TDataSource FDataSource;
    internal bool FActive, FEditing, FReadOnly, FDataSourceFixed, FUpdating;
    internal int FBufferCount = 1;

    public TDataSource DataSource
    {
      get => FDataSource;
      set
      {
        if (FDataSource == value) return;
        if (FDataSourceFixed) Unit.DatabaseError(Borland.Vcl.DBConsts.Unit.SDataSourceChange, null);
        FDataSource?.FDataLinks.Remove(this);
        FDataSource = value;
        FDataSource?.FDataLinks.Add(this);
        UpdateState();
      }
    }

    public TDataSet DataSet => FDataSource?.DataSet;

    /// <summary>Frees the link: it leaves its data source.</summary>
    public void Free() { FDataSourceFixed = false; DataSource = null; }
    public bool Active => FActive;
    public bool Editing => FEditing;
    public bool DataSourceFixed { get => FDataSourceFixed; set => FDataSourceFixed = value; }
    public bool ReadOnly { get => FReadOnly; set { FReadOnly = value; UpdateState(); } }
    public int BufferCount { get => FBufferCount; set => FBufferCount = value; }
    internal int FFirstRecord;

    /// <summary>The record of the link's window of BufferCount records that the fields read.</summary>
    public int ActiveRecord
    {
      get { if (!FActive) return 0; UpdateWindow(); return DataSet.FActiveRec - FFirstRecord; }
      set { if (FActive) DataSet.FActiveRec = FFirstRecord + value; }
    }

    /// <summary>How many records of the window hold data.</summary>
    public int RecordCount { get { if (!FActive) return 0; UpdateWindow(); return System.Math.Max(0, System.Math.Min(FBufferCount, DataSet.RecordCount - FFirstRecord)); } }

    /// <summary>Keeps the current record inside the window, and the window full where records allow.</summary>
    void UpdateWindow()
    {
      int RecNo = DataSet.FRecNo;
      if (RecNo < FFirstRecord) FFirstRecord = RecNo;
      if (RecNo >= FFirstRecord + FBufferCount) FFirstRecord = RecNo - FBufferCount + 1;
      FFirstRecord = System.Math.Max(0, System.Math.Min(FFirstRecord, DataSet.RecordCount - FBufferCount));
    }

    /// <summary>Puts the dataset in edit mode through the source; true when it is editing then.</summary>
    public virtual bool Edit()
    {
      if (!FReadOnly && FDataSource != null) FDataSource.Edit();
      return FEditing;
    }

    /// <summary>Asks the dataset to collect the controls' pending data into the record.</summary>
    public void UpdateRecord()
    {
      FUpdating = true;
      try { UpdateData(); } finally { FUpdating = false; }
    }

    internal void StateChanged(TDataSetState Prior) => UpdateState();

    void UpdateState()
    {
      bool active = FDataSource != null && FDataSource.State != TDataSetState.dsInactive;
      if (active != FActive) { FActive = active; ActiveChanged(); }
      bool editing = active && !FReadOnly &&
        (FDataSource.State == TDataSetState.dsEdit || FDataSource.State == TDataSetState.dsInsert || FDataSource.State == TDataSetState.dsSetKey);
      if (editing != FEditing) { FEditing = editing; EditingChanged(); }
    }

    internal void DataEvent(TDataEvent Event, object Info)
    {
      switch (Event)
      {
        case TDataEvent.deFieldChange: case TDataEvent.deRecordChange:
          if (!FUpdating) RecordChanged(Info as TField); break;
        case TDataEvent.deDataSetChange: case TDataEvent.deDataSetScroll: DataSetChanged(); break;
        case TDataEvent.deLayoutChange: LayoutChanged(); break;
        case TDataEvent.deUpdateRecord: UpdateRecord(); break;
        case TDataEvent.deCheckBrowseMode: CheckBrowseMode(); break;
        case TDataEvent.deFocusControl: FocusControl(Info as TField); break;
      }
    }

    protected internal virtual void ActiveChanged() { }
    protected internal virtual void CheckBrowseMode() { }
    protected internal virtual void DataSetChanged() => RecordChanged(null);
    protected internal virtual void DataSetScrolled(int Distance) => DataSetChanged();
    protected internal virtual void EditingChanged() { }
    protected internal virtual void FocusControl(TField Field) { }
    protected internal virtual void LayoutChanged() => DataSetChanged();
    protected internal virtual void RecordChanged(TField Field) { }
    protected internal virtual void UpdateData() { }

    public virtual bool ExecuteAction(TBasicAction Action) => false;
    public virtual bool UpdateAction(TBasicAction Action) => false;
  }

  /// <summary>The link of a control to one field: loads the control on data change, posts its edits back.</summary>
  public partial class TFieldDataLink : TDataLink
  {
    internal TField FField;
    internal string FFieldName = "";
    internal Component FControl;
    internal bool FModified;
    internal TNotifyEvent FOnDataChange, FOnEditingChange, FOnUpdateData, FOnActiveChange;

    public TField Field => FField;
    public Component Control { get => FControl; set => FControl = value; }
    public string FieldName
    {
      get => FFieldName;
      set { if (FFieldName != value) { FFieldName = value ?? ""; UpdateField(); } }
    }
    public bool CanModify => !ReadOnly && FField != null && FField.CanModify;

    /// <summary>A field or dataset that cannot be modified is not put in edit mode, and answers false.</summary>
    public override bool Edit() => CanModify && base.Edit();

    public void set_OnDataChange(TNotifyEvent Value) => FOnDataChange = Value;
    public void set_OnEditingChange(TNotifyEvent Value) => FOnEditingChange = Value;
    public void set_OnUpdateData(TNotifyEvent Value) => FOnUpdateData = Value;
    public void set_OnActiveChange(TNotifyEvent Value) => FOnActiveChange = Value;

    /// <summary>The control's value changed: the record will take it on update.</summary>
    public void Modified() => FModified = true;

    /// <summary>Drops the control's change and reloads it from the field.</summary>
    public void Reset() => RecordChanged(null);

    void UpdateField()
    {
      TField F = Active && FFieldName != "" ? DataSet.FieldByName(FFieldName) : null;
      if (F != FField) { FField = F; }
      EditingChanged();
      RecordChanged(null);
    }

    protected internal override void ActiveChanged()
    {
      UpdateField();
      FOnActiveChange?.Invoke(this);
    }

    protected internal override void EditingChanged() => FOnEditingChange?.Invoke(this);
    protected internal override void LayoutChanged() => UpdateField();

    protected internal override void RecordChanged(TField Field)
    {
      if (Field == null || Field == FField)
      {
        FOnDataChange?.Invoke(this);
        FModified = false;
      }
    }

    protected internal override void UpdateData()
    {
      if (FModified)
      {
        if (FField != null) FOnUpdateData?.Invoke(this);
        FModified = false;
      }
    }

    protected internal override void FocusControl(TField Field)
    {
      if (Field != null && Field == FField && FControl is Borland.Vcl.Controls.TWinControl W && W.CanFocus())
        W.SetFocus();
    }
  }
}
