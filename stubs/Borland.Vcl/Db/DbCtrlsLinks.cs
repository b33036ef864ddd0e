// Stand-in for Borland's VCL for .NET: the data link classes and routines of the Borland.Vcl.DBCtrls
// unit that 006 does not hold, written from how the data-aware controls call them.
// Compiled into the DB units' project, since it uses their types.
using System;
using System.ComponentModel;
using Borland.Vcl.Controls;
using Borland.Vcl.Db;

namespace Borland.Vcl.DBCtrls
{
  /// <summary>A control bound to data hands out its data link.</summary>
  public interface IDataControl
  {
    TDataLink GetDataLink();
  }

  /// <summary>A window of the given class a data control paints its copies through.</summary>
  public partial class TPaintControl
  {
    readonly TWinControl FOwner;
    readonly string FClassName;
    uint FHandle;
    static uint FNextHandle = 0x70000000;

    public TPaintControl(TWinControl AOwner, string ClassName) { FOwner = AOwner; FClassName = ClassName; }

    public TWinControl Ctl => FOwner;
    public bool Ctl3DButton;
    public uint Handle { get { if (FHandle == 0) FHandle = ++FNextHandle; return FHandle; } }
    public void DestroyHandle() => FHandle = 0;
    public void Free() => DestroyHandle();
  }

  /// <summary>The data side of a lookup control: record changes set its key.</summary>
  public partial class TDataSourceLink : TDataLink
  {
    internal TDBLookupControl FDBLookupControl;

    protected internal override void ActiveChanged() => FDBLookupControl?.UpdateDataFields();
    protected internal override void LayoutChanged() => FDBLookupControl?.UpdateDataFields();
    protected internal override void RecordChanged(TField Field) => FDBLookupControl?.DataLinkRecordChanged(Field);
    protected internal override void FocusControl(TField Field)
    {
      if (Field != null && FDBLookupControl != null && Field == FDBLookupControl.Field && FDBLookupControl.CanFocus())
        FDBLookupControl.SetFocus();
    }
  }

  /// <summary>The list side of a lookup control: its dataset gives the list's rows.</summary>
  public partial class TListSourceLink : TDataLink
  {
    internal TDBLookupControl FDBLookupControl;

    protected internal override void ActiveChanged() => FDBLookupControl?.UpdateListFields();
    protected internal override void LayoutChanged() => FDBLookupControl?.UpdateListFields();
    protected internal override void DataSetChanged() => FDBLookupControl?.ListLinkDataChanged();
  }

  /// <summary>The navigator's link: its buttons follow the dataset's state and position.</summary>
  public partial class TNavDataLink : TDataLink
  {
    TDBNavigator FNavigator;

    public TNavDataLink(TDBNavigator ANav) { FNavigator = ANav; }

    protected internal override void EditingChanged() => FNavigator?.EditingChanged();
    protected internal override void DataSetChanged() => FNavigator?.DataChanged();
    protected internal override void ActiveChanged() => FNavigator?.ActiveChanged();
  }

  /// <summary>The DBCtrls unit's routines.</summary>
  public static partial class Unit
  {
    /// <summary>The glyph resource names of the navigator's buttons, in TNavigateBtn order.</summary>
    public static readonly string[] BtnTypeName =
      { "FIRST", "PRIOR", "NEXT", "LAST", "INSERT", "DELETE", "EDIT", "POST", "CANCEL", "REFRESH" };

    /// <summary>When the type-ahead search of a lookup control last took a key.</summary>
    public static int SearchTickCount;

    /// <summary>Two values are equal when both are null, or neither is and they compare equal.</summary>
    public static bool VarEquals(object V1, object V2)
    {
      bool N1 = V1 == null || V1 is DBNull, N2 = V2 == null || V2 is DBNull;
      if (N1 || N2) return N1 && N2;
      try { return Borland.Vcl.Variants.Unit.VarToStr(V1) == Borland.Vcl.Variants.Unit.VarToStr(V2); } catch (Exception) { return false; }
    }

    /// <summary>Right-to-left alignment of a control showing a field: the control's mode, unless the
    /// field aligns to the centre.</summary>
    public static bool DBUseRightToLeftAlignment(TControl AControl, TField AField)
    {
      if (AControl.BiDiMode != Borland.Vcl.Classes.TBiDiMode.bdRightToLeft) return false;
      return AField == null || AField.Alignment != Borland.Vcl.Classes.TAlignment.taCenter;
    }
  }
}
