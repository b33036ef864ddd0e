// Stand-in for Borland's VCL for .NET: the records of the in-memory dataset of the Borland.Vcl.Db unit
// (navigation, editing, field values, events to data sources), written from how the data-aware
// controls call them. Compiled into the DB units' project.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace Borland.Vcl.Db
{
  public partial class TField
  {
    /// <summary>The field's class: whether its values are blobs.</summary>
    public partial class ac : ClassReference
    {
      public static readonly ac ga = new ac(typeof(TField));
      public ac(Type AType) : base(AType) { }
      public virtual bool IsBlob() => false;
    }

    public TFieldKind FieldKind;
    public bool ReadOnly;
    public string EditMask = "";
    public string KeyFields = "", LookupKeyFields = "", LookupResultField = "";
    public TDataSet LookupDataSet;
    string FDisplayLabel;
    int FDisplayWidth;

    public string DisplayLabel { get => string.IsNullOrEmpty(FDisplayLabel) ? FieldName : FDisplayLabel; set => FDisplayLabel = value; }

    public int DisplayWidth
    {
      get => FDisplayWidth > 0 ? FDisplayWidth : DataType == TFieldType.ftString || DataType == TFieldType.ftWideString ? Size : 10;
      set => FDisplayWidth = value;
    }

    bool Numeric => DataType == TFieldType.ftSmallint || DataType == TFieldType.ftInteger || DataType == TFieldType.ftWord ||
      DataType == TFieldType.ftFloat || DataType == TFieldType.ftCurrency || DataType == TFieldType.ftBCD ||
      DataType == TFieldType.ftAutoInc || DataType == TFieldType.ftLargeint || DataType == TFieldType.ftFMTBcd;

    /// <summary>Numbers are right-aligned, everything else left.</summary>
    public TAlignment Alignment => Numeric ? TAlignment.taRightJustify : TAlignment.taLeftJustify;

    public bool CanModify => !ReadOnly && FieldKind == TFieldKind.fkData && FDataSet != null && FDataSet.CanModify;

    /// <summary>The value in the dataset's active record; a lookup field finds it in its lookup dataset.</summary>
    public object Value
    {
      get
      {
        if (FDataSet == null) return null;
        if (FieldKind == TFieldKind.fkLookup)
          return LookupDataSet?.Lookup(LookupKeyFields, FDataSet.FieldByName(KeyFields).Value, LookupResultField);
        return FDataSet.GetFieldValue(this);
      }
      set
      {
        if (FDataSet == null) return;
        FDataSet.SetFieldValue(this, value == null || value is DBNull ? null : Convert(value));
      }
    }

    object Convert(object V)
    {
      if (V is string S)
      {
        if (DataType == TFieldType.ftBoolean)
          return SysUtils.Unit.SameText(S, Borland.Vcl.DBConsts.Unit.STextTrue) || S == "1";
        if (S == "" && DataType != TFieldType.ftString && DataType != TFieldType.ftWideString && DataType != TFieldType.ftMemo) return null;
        if (DataType == TFieldType.ftInteger || DataType == TFieldType.ftSmallint || DataType == TFieldType.ftWord || DataType == TFieldType.ftAutoInc)
          return int.Parse(S, CultureInfo.InvariantCulture);
        if (DataType == TFieldType.ftFloat || DataType == TFieldType.ftCurrency)
          return double.Parse(S, CultureInfo.InvariantCulture);
      }
      return V;
    }

    public bool IsNull => Value == null;
    public void Clear() => Value = null;

    public string AsString
    {
      get
      {
        object V = Value;
        if (V is bool B) return B ? Borland.Vcl.DBConsts.Unit.STextTrue : Borland.Vcl.DBConsts.Unit.STextFalse;
        return V == null ? "" : System.Convert.ToString(V, CultureInfo.InvariantCulture);
      }
      set => Value = value;
    }

    public bool AsBoolean { get => Value is bool B ? B : Value != null && System.Convert.ToBoolean(Value, CultureInfo.InvariantCulture); set => Value = value; }
    public int AsInteger { get => Value == null ? 0 : System.Convert.ToInt32(Value, CultureInfo.InvariantCulture); set => Value = value; }
    public string Text { get => AsString; set => AsString = value; }
    /// <summary>
    /// VCL's DisplayText runs through the field's OnGetText handler and its display format, but
    /// here it is just AsString, so numbers come out in invariant form with no formatting.
    /// </summary>
    public string DisplayText => AsString;

    /// <summary>Whether a typed character can be part of the field's value.</summary>
    public bool IsValidChar(char InputChar)
    {
      if (!Numeric) return true;
      return char.IsDigit(InputChar) || InputChar == '+' || InputChar == '-' ||
        (DataType == TFieldType.ftFloat || DataType == TFieldType.ftCurrency || DataType == TFieldType.ftBCD || DataType == TFieldType.ftFMTBcd) &&
        (InputChar == '.' || InputChar == 'e' || InputChar == 'E');
    }

    /// <summary>Takes the text of a string list.</summary>
    public void Assign(MarshalByRefObject Source)
    {
      if (Source is TStrings S) AsString = S.Text;
      else if (Source is TField F) Value = F.Value;
      else if (Source == null) Clear();
    }

    public void FocusControl() => FDataSet?.DataEvent(TDataEvent.deFocusControl, this);
  }

  public partial class TDataSet
  {
    internal readonly List<TDataSource> FDataSources = new List<TDataSource>();
    internal readonly List<object[]> FRecords = new List<object[]>();
    internal object[] FBuffer;
    internal int FRecNo = -1, FActiveRec = -1;
    internal bool FBof = true, FEof = true, FModified, FReadOnly;
    TDataSetState FState;

    public TDataSetState State => FState;
    public TDataSource DataSource => null;
    public bool Bof => FBof;
    public bool Eof => FEof;
    public bool Modified => FModified;
    public bool ReadOnly { get => FReadOnly; set => FReadOnly = value; }
    public bool CanModify => Active && !FReadOnly;
    public bool IsEmpty => FRecords.Count == 0 && FState != TDataSetState.dsInsert;
    public int RecordCount => FRecords.Count;
    public int RecNo => FRecNo + 1;

    public bool Active
    {
      get => FState != TDataSetState.dsInactive;
      set { if (value) Open(); else Close(); }
    }

    /// <summary>Opens the dataset; fields are made from the field definitions when there are none.</summary>
    public void Open()
    {
      if (Active) return;
      if (Fields.Count == 0)
        for (int I = 0; I < FieldDefs.Count; I++)
          new TField { FieldName = FieldDefs[I].Name, DataType = FieldDefs[I].DataType, Size = FieldDefs[I].Size }.DataSet = this;
      FRecNo = FActiveRec = FRecords.Count > 0 ? 0 : -1;
      FBof = true; FEof = FRecords.Count == 0;
      SetState(TDataSetState.dsBrowse);
      DataEvent(TDataEvent.deDataSetChange, null);
    }

    public void Close()
    {
      if (!Active) return;
      FBuffer = null;
      SetState(TDataSetState.dsInactive);
    }

    void SetState(TDataSetState Value)
    {
      if (FState == Value) return;
      FState = Value;
      FModified = false;
      DataEvent(TDataEvent.deUpdateState, null);
    }

    internal void DataEvent(TDataEvent Event, object Info)
    {
      foreach (TDataSource S in FDataSources.ToArray()) S.DataEvent(Event, Info);
    }

    void CheckActive() { if (!Active) Unit.DatabaseError(Borland.Vcl.DBConsts.Unit.SDataSetClosed, this); }

    internal object GetFieldValue(TField Field)
    {
      int I = Fields.IndexOf(Field);
      if (FBuffer != null && FActiveRec == FRecNo) return FBuffer[I];
      return FActiveRec >= 0 && FActiveRec < FRecords.Count ? FRecords[FActiveRec][I] : null;
    }

    internal void SetFieldValue(TField Field, object Value)
    {
      if (FState != TDataSetState.dsEdit && FState != TDataSetState.dsInsert)
        Unit.DatabaseError(Borland.Vcl.DBConsts.Unit.SNotEditing, this);
      if (Field.ReadOnly) Unit.DatabaseErrorFmt(Borland.Vcl.DBConsts.Unit.SFieldReadOnly, new object[] { Field.DisplayLabel }, this);
      FBuffer[Fields.IndexOf(Field)] = Value;
      FModified = true;
      DataEvent(TDataEvent.deFieldChange, Field);
    }

    /// <summary>Leaves edit or insert mode by posting, as moving to another record does.</summary>
    public void CheckBrowseMode()
    {
      CheckActive();
      DataEvent(TDataEvent.deCheckBrowseMode, null);
      // VCL's CheckBrowseMode posts an edit or insert only when the record is Modified and cancels
      // it otherwise, but here it always posts. An untouched inserted record therefore stays in
      // the list as an all-null row instead of being dropped.
      if (FState == TDataSetState.dsEdit || FState == TDataSetState.dsInsert) Post();
    }

    /// <summary>Moves by Distance records; answers how far it moved. Bof/Eof tell a move that ran out.</summary>
    public int MoveBy(int Distance)
    {
      CheckBrowseMode();
      int Old = FRecNo;
      int Target = System.Math.Max(0, System.Math.Min(FRecords.Count - 1, FRecNo + Distance));
      FRecNo = FActiveRec = FRecords.Count == 0 ? -1 : Target;
      FBof = Distance < 0 && FRecNo + (Distance - (FRecNo - Old)) < 0 || FRecords.Count == 0;
      FEof = Distance > 0 && Old + Distance > FRecords.Count - 1 || FRecords.Count == 0;
      if (Distance != 0 && FRecNo == Old && FRecords.Count > 0) { FBof = Distance < 0; FEof = Distance > 0; }
      if (FRecNo != Old) DataEvent(TDataEvent.deDataSetScroll, null);
      else DataEvent(TDataEvent.deDataSetChange, null);
      return FRecNo - Old;
    }

    public void First() { CheckBrowseMode(); MoveTo(0); FBof = true; FEof = FRecords.Count == 0; DataEvent(TDataEvent.deDataSetChange, null); }
    public void Last() { CheckBrowseMode(); MoveTo(FRecords.Count - 1); FEof = true; FBof = FRecords.Count == 0; DataEvent(TDataEvent.deDataSetChange, null); }
    public void Next() => MoveBy(1);
    public void Prior() => MoveBy(-1);

    void MoveTo(int Index) => FRecNo = FActiveRec = FRecords.Count == 0 ? -1 : System.Math.Max(0, System.Math.Min(Index, FRecords.Count - 1));

    public void Refresh() { CheckBrowseMode(); DataEvent(TDataEvent.deDataSetChange, null); }

    /// <summary>Edits the current record (an empty dataset gets a new one).</summary>
    public void Edit()
    {
      if (FState == TDataSetState.dsEdit || FState == TDataSetState.dsInsert) return;
      CheckActive();
      if (FReadOnly) Unit.DatabaseError(Borland.Vcl.DBConsts.Unit.SDataSetReadOnly, this);
      if (FRecords.Count == 0) { Insert(); return; }
      FActiveRec = FRecNo;
      FBuffer = (object[])FRecords[FRecNo].Clone();
      SetState(TDataSetState.dsEdit);
      DataEvent(TDataEvent.deRecordChange, null);
    }

    /// <summary>Starts a new, empty record before the current one.</summary>
    public void Insert()
    {
      CheckBrowseMode();
      if (FReadOnly) Unit.DatabaseError(Borland.Vcl.DBConsts.Unit.SDataSetReadOnly, this);
      FBuffer = new object[Fields.Count];
      FRecords.Insert(System.Math.Max(FRecNo, 0), FBuffer);
      FRecNo = FActiveRec = System.Math.Max(FRecNo, 0);
      FBof = FEof = false;
      SetState(TDataSetState.dsInsert);
      DataEvent(TDataEvent.deDataSetChange, null);
    }

    public void Append() { CheckBrowseMode(); MoveTo(FRecords.Count); if (FRecNo >= 0) FRecNo = FActiveRec = FRecords.Count; Insert(); }

    /// <summary>Collects the controls' pending values and stores the record.</summary>
    public void Post()
    {
      // No BeforePost or AfterPost events fire here, unlike VCL's Post.
      DataEvent(TDataEvent.deUpdateRecord, null);
      if (FState != TDataSetState.dsEdit && FState != TDataSetState.dsInsert)
        Unit.DatabaseError(Borland.Vcl.DBConsts.Unit.SNotEditing, this);
      FRecords[FRecNo] = FBuffer;
      FBuffer = null;
      SetState(TDataSetState.dsBrowse);
      DataEvent(TDataEvent.deDataSetChange, null);
    }

    /// <summary>Drops the pending changes (and a record being inserted).</summary>
    public void Cancel()
    {
      if (FState == TDataSetState.dsInsert) { FRecords.RemoveAt(FRecNo); MoveTo(FRecNo); }
      FBuffer = null;
      FEof = FRecords.Count == 0; FBof = FEof;
      SetState(TDataSetState.dsBrowse);
      DataEvent(TDataEvent.deDataSetChange, null);
    }

    public void Delete()
    {
      CheckActive();
      if (FState == TDataSetState.dsInsert) { Cancel(); return; }
      if (FRecords.Count == 0) Unit.DatabaseError(Borland.Vcl.DBConsts.Unit.SDataSetEmpty, this);
      FBuffer = null;
      FRecords.RemoveAt(FRecNo);
      MoveTo(FRecNo);
      FBof = FEof = FRecords.Count == 0;
      SetState(TDataSetState.dsBrowse);
      DataEvent(TDataEvent.deDataSetChange, null);
    }

    /// <summary>Fills List with the fields named in the ';'-separated FieldNames.</summary>
    public void GetFieldList(Borland.Vcl.Contnrs.TObjectList List, string FieldNames)
    {
      int Pos = 1;
      while (Pos <= (FieldNames?.Length ?? 0)) List.Add(FieldByName(Unit.ExtractFieldName(FieldNames, ref Pos)));
    }

    /// <summary>
    /// Only one key field is matched: KeyFields goes to FieldByName whole, and KeyValues is
    /// compared as a single string. VCL's Locate and Lookup take several ';'-separated fields with
    /// a variant array of values, and Lookup can return several result fields.
    /// </summary>
    int Find(string KeyFields, object KeyValues, TLocateOptions Options)
    {
      TField F = FieldByName(KeyFields);
      int I = Fields.IndexOf(F);
      string Key = KeyValues == null ? null : System.Convert.ToString(KeyValues, CultureInfo.InvariantCulture);
      StringComparison C = (Options & TLocateOptions.loCaseInsensitive) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
      for (int R = 0; R < FRecords.Count; R++)
      {
        object V = FRecords[R][I];
        string S = V == null ? null : System.Convert.ToString(V, CultureInfo.InvariantCulture);
        if (S == null || Key == null ? S == Key :
            (Options & TLocateOptions.loPartialKey) != 0 ? S.StartsWith(Key, C) : string.Equals(S, Key, C))
          return R;
      }
      return -1;
    }

    /// <summary>Moves to the first record whose key field matches; false when none does.</summary>
    public bool Locate(string KeyFields, object KeyValues, TLocateOptions Options)
    {
      CheckBrowseMode();
      int R = Find(KeyFields, KeyValues, Options);
      if (R < 0) return false;
      MoveTo(R);
      FBof = FEof = false;
      DataEvent(TDataEvent.deDataSetChange, null);
      return true;
    }

    /// <summary>The result field of the first record whose key field matches, without moving.</summary>
    public object Lookup(string KeyFields, object KeyValues, string ResultFields)
    {
      int R = Find(KeyFields, KeyValues, 0);
      return R < 0 ? null : FRecords[R][Fields.IndexOf(FieldByName(ResultFields))];
    }

    public bool IsLinkedTo(TDataSource DataSource)
    {
      for (TDataSource S = DataSource; S?.DataSet != null; S = S.DataSet.DataSource)
        if (S.DataSet == this) return true;
      return false;
    }
  }
}

namespace Borland.Vcl.Db
{
  public static partial class Unit
  {
    /// <summary>The field of that name a component's property names; missing, a database error.</summary>
    public static TField GetFieldProperty(TDataSet DataSet, Component Control, string FieldName)
    {
      TField Result = DataSet.FindField(FieldName);
      if (Result == null)
        DatabaseErrorFmt(Borland.Vcl.DBConsts.Unit.SFieldNotFound, new object[] { TComponentHelper.get_Name(Control), FieldName }, null);
      return Result;
    }
  }
}
