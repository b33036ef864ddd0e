// Stand-in for Borland's VCL for .NET: the parts of the Borland.Vcl.Db unit that 006 does not hold
// (field types, parameters, the dataset's error routines), written from how the DB units call them.
// Compiled into the DB units' project, since it uses their types.
using System;
using System.ComponentModel;
using System.Globalization;
using Borland.Delphi.System;
using Borland.Vcl.Classes;


namespace Borland.Vcl.Db
{
  public enum TFieldType : byte
  {
    ftUnknown, ftString, ftSmallint, ftInteger, ftWord, ftBoolean, ftFloat, ftCurrency, ftBCD, ftDate, ftTime, ftDateTime,
    ftBytes, ftVarBytes, ftAutoInc, ftBlob, ftMemo, ftGraphic, ftFmtMemo, ftParadoxOle, ftDBaseOle, ftTypedBinary, ftCursor,
    ftFixedChar, ftWideString, ftLargeint, ftADT, ftArray, ftReference, ftDataSet, ftOraBlob, ftOraClob, ftVariant,
    ftInterface, ftIDispatch, ftGuid, ftTimeStamp, ftFMTBcd
  }

  public partial class EDatabaseError : Exception { public EDatabaseError(string Msg) : base(Msg) { } }
  public partial class EUpdateError : EDatabaseError { public EUpdateError(string Msg) : base(Msg) { } }

  /// <summary>An index of a dataset: its name and fields.</summary>
  public partial class TIndexDef : TCollectionItem
  {
    public string Name;
    public string Fields;
  }

  public static partial class Unit
  {
    /// <summary>Raises EDatabaseError; a component's name, when there is one, leads the message.</summary>
    public static void DatabaseError(string Message, Component Component)
    {
      string name = Component != null ? TComponentHelper.get_Name(Component) : null;
      if (!string.IsNullOrEmpty(name)) Message = name + ": " + Message;
      throw new EDatabaseError(Message);
    }

    public static void DatabaseErrorFmt(string Message, object[] Args, Component Component) =>
      DatabaseError(Borland.Vcl.SysUtils.Unit.Format(Message, Args), Component);

    /// <summary>The next name of a ';'-separated list from the one-based Pos, trimmed; Pos moves past the separator.</summary>
    public static string ExtractFieldName(string Fields, ref int Pos)
    {
      int I = Pos;
      int Len = Fields?.Length ?? 0;
      while (I <= Len && Fields[I - 1] != ';') I++;
      string Result = Fields.Substring(Pos - 1, I - Pos).Trim();
      if (I <= Len && Fields[I - 1] == ';') I++;
      Pos = I;
      return Result;
    }

    /// <summary>Characters that end a parameter name in SQL text.</summary>
    public static bool NameDelimiter(char C) =>
      C == ' ' || C == ',' || C == ';' || C == ')' || C == '(' || C == '=' || C == '<' || C == '>' || C == '+' || C == '-' ||
      C == '*' || C == '/' || C == '|' || C == '\r' || C == '\n' || C == '\t';

    /// <summary>Characters that open or close a quoted literal or name in SQL text.</summary>
    public static bool IsLiteral(char C) => C == '\'' || C == '"';
  }

  /// <summary>A parameter of a query or stored procedure: name, direction, type and value.</summary>
  public partial class TParam : TCollectionItem
  {
    /// <summary>The item class parameter collections are created for.</summary>
    public static partial class az
    {
      public static readonly TCollectionItem.__n60825413b35711fca7359582 ga = new TParamClass();
    }

    partial class TParamClass : TCollectionItem.__n60825413b35711fca7359582
    {
      public TParamClass() { FInstanceTypeHandle = typeof(TParam).TypeHandle; }
    }

    internal TParam FParamRef;
    internal TParamType FParamType;
    internal TFieldType FDataType;
    internal object FData;
    internal bool FBound;
    string FName = "";

    public TParam(TCollection Collection) : base(Collection) { }

    public TParam(TParams AParams, TParamType AParamType) : base(AParams) { FParamType = AParamType; }

    public string Name { get => FName; set { FName = value; } }
    public TParamType ParamType { get => FParamType; set => FParamType = value; }
    public TFieldType DataType { get => FDataType; set { FDataType = value; } }
    public bool Bound { get => FBound; set => FBound = value; }
    public bool IsNull => FData == null || FData is DBNull;

    /// <summary>The parameter this one stands for: the first of its name in the collection.</summary>
    public TParam ParamRef()
    {
      if (FParamRef == null)
        FParamRef = Collection is TParams P && !string.IsNullOrEmpty(FName) ? (P.FindParam(FName) ?? this) : this;
      return FParamRef;
    }

    /// <summary>The value; setting it types an untyped parameter from the value and binds it.</summary>
    public object Value
    {
      get => ParamRef().FData;
      set
      {
        TParam P = ParamRef();
        if (P.FDataType == TFieldType.ftUnknown) P.FDataType = TypeOfValue(value);
        P.FData = value;
        P.FBound = !(value == null);
      }
    }

    public string AsString { get => Borland.Vcl.Variants.Unit.VarToStr(Value); set { FDataType = TFieldType.ftString; Value = value; } }
    public int AsInteger { get => IsNull ? 0 : Convert.ToInt32(Value, CultureInfo.InvariantCulture); set { FDataType = TFieldType.ftInteger; Value = value; } }

    static TFieldType TypeOfValue(object V)
    {
      switch (V)
      {
        case string _: return TFieldType.ftString;
        case short _: case sbyte _: case byte _: return TFieldType.ftSmallint;
        case int _: return TFieldType.ftInteger;
        case long _: return TFieldType.ftLargeint;
        case bool _: return TFieldType.ftBoolean;
        case double _: case float _: return TFieldType.ftFloat;
        case decimal _: case Currency _: return TFieldType.ftCurrency;
        case DateTime _: return TFieldType.ftDateTime;
        case byte[] _: return TFieldType.ftBlob;
      }
      return TFieldType.ftUnknown;
    }

    /// <summary>Sets the value from its stored bytes, decoded as the parameter's type.</summary>
    public void SetData(byte[] Buffer)
    {
      switch (FDataType)
      {
        case TFieldType.ftString: case TFieldType.ftFixedChar: case TFieldType.ftMemo: case TFieldType.ftGuid:
          Value = Borland.Delphi.System.Unit.StringOf(Buffer).TrimEnd('\0'); break;
        case TFieldType.ftWideString:
          Value = System.Text.Encoding.Unicode.GetString(Buffer).TrimEnd('\0'); break;
        case TFieldType.ftSmallint: Value = BitConverter.ToInt16(Buffer, 0); break;
        case TFieldType.ftWord: Value = BitConverter.ToUInt16(Buffer, 0); break;
        case TFieldType.ftInteger: case TFieldType.ftAutoInc: Value = BitConverter.ToInt32(Buffer, 0); break;
        case TFieldType.ftLargeint: Value = BitConverter.ToInt64(Buffer, 0); break;
        case TFieldType.ftBoolean: Value = BitConverter.ToInt16(Buffer, 0) != 0; break;
        case TFieldType.ftFloat: case TFieldType.ftCurrency: Value = BitConverter.ToDouble(Buffer, 0); break;
        case TFieldType.ftDateTime: case TFieldType.ftDate: case TFieldType.ftTime:
          Value = DateTime.FromOADate(BitConverter.ToDouble(Buffer, 0)); break;
        default: Value = Buffer; break;
      }
    }

    public void SetBlobData(byte[] Buffer, int Size)
    {
      byte[] data = new byte[Size];
      Array.Copy(Buffer, data, Size);
      Value = data;
    }

    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TParam P)
      {
        FName = P.FName; FParamType = P.FParamType; FDataType = P.FDataType; FData = P.FData; FBound = P.FBound;
      }
      else base.Assign(Source);
    }

    public bool IsEqual(TParam Value) =>
      Value != null && SysUtils.Unit.SameText(Name, Value.Name) && DataType == Value.DataType && ParamType == Value.ParamType &&
      Bound == Value.Bound && Equals(FData, Value.FData);
  }

  /// <summary>A set of records with fields (grown in DbDataSet.cs).</summary>
  public partial class TDataSet : Component
  {
  }
}
