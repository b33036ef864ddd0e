// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Variants unit (a variant is a plain object;
// Null is DBNull, Unassigned is nil), headless and written from the callers.
using System;
using System.Globalization;

namespace Borland.Vcl.Variants
{
  /// <summary>Marks a parameter, result or property that holds a variant.</summary>
  [AttributeUsage(AttributeTargets.All)]
  public partial class VariantAttribute : Attribute { }

  /// <summary>A variant read out through VariantHelper.op_Implicit, converted to what it is assigned to.</summary>
  public partial struct TVariantValue
  {
    public readonly object Value;
    public TVariantValue(object AValue) { Value = AValue; }
    public static implicit operator string(TVariantValue V) => Unit.VarToStr(V.Value);
    public static implicit operator int(TVariantValue V) => Unit.VarIsEmpty(V.Value) ? 0 : Convert.ToInt32(V.Value, CultureInfo.InvariantCulture);
    public static implicit operator long(TVariantValue V) => Unit.VarIsEmpty(V.Value) ? 0 : Convert.ToInt64(V.Value, CultureInfo.InvariantCulture);
    public static implicit operator bool(TVariantValue V) => !Unit.VarIsEmpty(V.Value) && Convert.ToBoolean(V.Value, CultureInfo.InvariantCulture);
    public static implicit operator double(TVariantValue V) => Unit.VarIsEmpty(V.Value) ? 0 : Convert.ToDouble(V.Value, CultureInfo.InvariantCulture);
    public override string ToString() => Unit.VarToStr(Value);
  }

  /// <summary>Conversions of variants and element access of variant arrays.</summary>
  public static class VariantHelper
  {
    public static object op_Implicit(int AValue) => AValue;
    public static object op_Implicit(string AValue) => AValue;
    public static object op_Implicit(bool AValue) => AValue;
    public static object op_Implicit(double AValue) => AValue;
    public static TVariantValue op_Implicit(object AValue) => new TVariantValue(AValue);

    public static object get_Items(object AArray, int[] Indices) => ((Array)AArray).GetValue(Indices);
    public static void set_Items(object AArray, int[] Indices, object Value) => ((Array)AArray).SetValue(Value, Indices);
  }

  public partial class Unit
  {
    public const int varSmallint = 2, varInteger = 3, varSingle = 4, varDouble = 5,
      varOleStr = 8, varBoolean = 11, varByte = 17, varInt64 = 20;

    public static object Null() => DBNull.Value;
    public static object Unassigned() => null;

    public static bool VarIsNull(object V) => V is DBNull;
    public static bool VarIsEmpty(object V) => V == null || V is DBNull;

    public static string VarToStr(object V)
    {
      if (VarIsEmpty(V)) return "";
      if (V is IFormattable f) return f.ToString(null, CultureInfo.CurrentCulture);
      return V.ToString();
    }

    /// <summary>A variant array with the given low/high bound pairs.</summary>
    public static object VarArrayCreate(int[] Bounds, int VarType)
    {
      int dims = Bounds.Length / 2;
      int[] lengths = new int[dims], lows = new int[dims];
      for (int i = 0; i < dims; i++)
      {
        lows[i] = Bounds[2 * i];
        lengths[i] = System.Math.Max(0, Bounds[2 * i + 1] - Bounds[2 * i] + 1);
      }
      Type t = (VarType & 0xFFF) switch
      {
        varInteger => typeof(int), varSmallint => typeof(short), varByte => typeof(byte), varDouble => typeof(double),
        varSingle => typeof(float), varBoolean => typeof(bool), varOleStr => typeof(string), varInt64 => typeof(long),
        _ => typeof(object)
      };
      if (dims == 1 && lows[0] == 0) return Array.CreateInstance(t, lengths[0]);
      return Array.CreateInstance(t, lengths, lows);
    }
  }
}
