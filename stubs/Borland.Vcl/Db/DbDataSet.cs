// Stand-in for Borland's VCL for .NET: the in-memory dataset of the Borland.Vcl.Db unit (fields, field
// definitions), written from how the DB units call it. Compiled into the DB units' project.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace Borland.Vcl.Db
{
  public partial class TIndexDef
  {
    public string DescFields;
    public TIndexDef(TCollection Collection) : base(Collection) { }
  }

  /// <summary>The definition of a field: name, type and size; opening a dataset makes a field of each.</summary>
  public partial class TFieldDef
  {
    public string Name;
    public TFieldType DataType;
    public int Size;
    public bool Required;
  }

  public partial class TFieldDefs
  {
    internal readonly List<TFieldDef> FItems = new List<TFieldDef>();
    public int Count => FItems.Count;
    public TFieldDef this[int Index] => FItems[Index];

    public void Add(string Name, TFieldType DataType, int Size = 0, bool Required = false) =>
      FItems.Add(new TFieldDef { Name = Name, DataType = DataType, Size = Size, Required = Required });
  }

  /// <summary>A column of a dataset.</summary>
  public partial class TField : Component
  {
    internal TDataSet FDataSet;
    public string FieldName;
    public TFieldType DataType;
    public int Size;

    /// <summary>The one-based position of the field in its dataset.</summary>
    public int FieldNo => FDataSet == null ? 0 : FDataSet.Fields.IndexOf(this) + 1;

    public TDataSet DataSet
    {
      get { return FDataSet; }
      set
      {
        if (FDataSet == value) return;
        FDataSet?.Fields.Remove(this);
        FDataSet = value;
        FDataSet?.Fields.Add(this);
      }
    }
  }

  public partial class TFields
  {
    internal readonly List<TField> FList = new List<TField>();
    public int Count => FList.Count;
    public TField this[int Index] => FList[Index];
    public int IndexOf(TField Field) => FList.IndexOf(Field);
    internal void Add(TField Field) => FList.Add(Field);
    internal void Remove(TField Field) => FList.Remove(Field);

    public TField FindField(string FieldName) =>
      FList.Find(F => SysUtils.Unit.AnsiCompareText(F.FieldName, FieldName) == 0);
  }

  public partial class TDataSet
  {
    public readonly TFields Fields = new TFields();
    public readonly TFieldDefs FieldDefs = new TFieldDefs();

    public int FieldCount => Fields.Count;

    public TField FindField(string FieldName) => Fields.FindField(FieldName);

    public TField FieldByName(string FieldName)
    {
      TField Result = FindField(FieldName);
      if (Result == null)
        Unit.DatabaseErrorFmt(Borland.Vcl.DBConsts.Unit.SFieldNotFound,
          new object[] { FieldName }, this);
      return Result;
    }
  }
}
