// Stand-in for Borland's VCL for .NET: the resource strings of Borland.Vcl.DBConsts and Borland.Vcl.VDBConsts as the DB units name them.
using Borland.Delphi.System;

namespace Borland.Vcl.DBConsts
{
  /// <summary>Each string answers its resource key, as LoadResString does.</summary>
  public static partial class Unit
  {
    static string R(string Name) => Borland.Delphi.System.Unit.LoadResString(typeof(Unit), "Borland.Vcl.DBConsts:" + Name);
    public static string SBcdOverflow => R("SBcdOverflow");
    public static string SBufferNotBCD => R("SBufferNotBCD");
    public static string SInvalidBcdValue => R("SInvalidBcdValue");
    public static string SInvalidFormatType => R("SInvalidFormatType");
    public static string SFieldNotFound => R("SFieldNotFound");
    public static string SCircularDataLink => R("SCircularDataLink");
    public static string SDataSourceChange => R("SDataSourceChange");
    public static string SDataSetClosed => R("SDataSetClosed");
    public static string SNotEditing => R("SNotEditing");
    public static string SFieldReadOnly => R("SFieldReadOnly");
    public static string SDataSetReadOnly => R("SDataSetReadOnly");
    public static string SDataSetEmpty => R("SDataSetEmpty");
    public static string STextTrue => R("STextTrue");
    public static string STextFalse => R("STextFalse");
  }
}

namespace Borland.Vcl.VDBConsts
{
  public static partial class Unit
  {
    static string R(string Name) => Borland.Delphi.System.Unit.LoadResString(typeof(Unit), "Borland.Vcl.VDBConsts:" + Name);
    public static string SCancelEdit => R("SCancelEdit");
    public static string SDataSourceFixed => R("SDataSourceFixed");
    public static string SDeleteRecord => R("SDeleteRecord");
    public static string SDeleteRecordQuestion => R("SDeleteRecordQuestion");
    public static string SEditRecord => R("SEditRecord");
    public static string SFirstRecord => R("SFirstRecord");
    public static string SInsertRecord => R("SInsertRecord");
    public static string SLastRecord => R("SLastRecord");
    public static string SNextRecord => R("SNextRecord");
    public static string SPostEdit => R("SPostEdit");
    public static string SPriorRecord => R("SPriorRecord");
    public static string SPropDefByLookup => R("SPropDefByLookup");
    public static string SRefreshRecord => R("SRefreshRecord");
  }
}
