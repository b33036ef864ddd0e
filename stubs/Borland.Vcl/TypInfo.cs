// Stand-in for Borland's VCL for .NET: the Borland.Vcl.TypInfo unit (run-time type information of
// published properties, over .NET reflection), headless and written from the callers.
using System;
using System.Globalization;
using System.Reflection;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace Borland.Vcl.TypInfo
{
  public enum TTypeKind
  {
    tkUnknown, tkInteger, tkChar, tkEnumeration, tkFloat, tkString, tkSet, tkClass, tkMethod, tkWChar,
    tkLString, tkWString, tkVariant, tkArray, tkRecord, tkInterface, tkInt64, tkDynArray
  }

  [Flags, TSetElementType(typeof(TTypeKind))]
  public enum TTypeKinds
  {
    tkUnknown = 1 << 0, tkInteger = 1 << 1, tkChar = 1 << 2, tkEnumeration = 1 << 3, tkFloat = 1 << 4, tkString = 1 << 5,
    tkSet = 1 << 6, tkClass = 1 << 7, tkMethod = 1 << 8, tkWChar = 1 << 9, tkLString = 1 << 10, tkWString = 1 << 11,
    tkVariant = 1 << 12, tkArray = 1 << 13, tkRecord = 1 << 14, tkInterface = 1 << 15, tkInt64 = 1 << 16, tkDynArray = 1 << 17
  }

  public partial class EPropertyError : Exception { public EPropertyError(string Msg) : base(Msg) { } }
  public partial class EPropertyConvertError : Exception { public EPropertyConvertError(string Msg) : base(Msg) { } }

  /// <summary>The kind of a type, as Delphi names it.</summary>
  public static class TTypeInfoHelper
  {
    public static TTypeKind Kind(Type Self)
    {
      if (Self == null) return TTypeKind.tkUnknown;
      Type t = Nullable.GetUnderlyingType(Self) ?? Self;
      if (t == typeof(string)) return TTypeKind.tkLString;
      if (t == typeof(char)) return TTypeKind.tkWChar;
      if (t == typeof(bool)) return TTypeKind.tkEnumeration;
      if (t.IsEnum) return t.IsDefined(typeof(FlagsAttribute), false) ? TTypeKind.tkSet : TTypeKind.tkEnumeration;
      if (t == typeof(long) || t == typeof(ulong)) return TTypeKind.tkInt64;
      if (t == typeof(int) || t == typeof(uint) || t == typeof(short) || t == typeof(ushort) || t == typeof(byte) || t == typeof(sbyte)) return TTypeKind.tkInteger;
      if (t == typeof(double) || t == typeof(float) || t == typeof(decimal) || t == typeof(DateTime)) return TTypeKind.tkFloat;
      if (typeof(Delegate).IsAssignableFrom(t)) return TTypeKind.tkMethod;
      if (t == typeof(object)) return TTypeKind.tkVariant;
      if (t.IsArray) return TTypeKind.tkDynArray;
      if (t.IsInterface) return TTypeKind.tkInterface;
      if (t.IsValueType) return TTypeKind.tkRecord;
      if (t.IsClass) return TTypeKind.tkClass;
      return TTypeKind.tkUnknown;
    }
    public static string Name(Type Self) => Self?.Name;
  }

  /// <summary>What a property's information tells.</summary>
  public static class TPropInfoHelper
  {
    public static Type PropType(MemberInfo Self) => Self is PropertyInfo p ? p.PropertyType : (Self as FieldInfo)?.FieldType;
    public static string Name(MemberInfo Self) => Self?.Name;
  }

  public partial class Unit
  {
    static PropertyInfo Prop(object Instance, MemberInfo PropInfo)
    {
      if (PropInfo is PropertyInfo p) return p;
      throw new EPropertyError("Property " + PropInfo?.Name + " does not exist");
    }
    static PropertyInfo Prop(object Instance, string PropName) =>
      (PropertyInfo)GetPropInfo(Instance, PropName) ?? throw new EPropertyError("Property " + PropName + " does not exist");

    /// <summary>The published properties of the object's class.</summary>
    public static MemberInfo[] GetPropList(object AObject)
    {
      if (AObject == null) return new MemberInfo[0];
      return TPublished.Of(AObject is ClassReference c ? c.InstanceType : AObject.GetType()).ToArray();
    }
    public static MemberInfo[] GetPropList(Type AType) => TPublished.Of(AType).ToArray();

    /// <summary>A published property by name, of one of the kinds when AKinds is not empty.</summary>
    public static MemberInfo GetPropInfo(object Instance, string PropName, TTypeKinds AKinds)
    {
      if (Instance == null) return null;
      Type t = Instance is ClassReference c ? c.InstanceType : Instance is Type ty ? ty : Instance.GetType();
      foreach (PropertyInfo p in TPublished.Of(t))
        if (string.Equals(p.Name, PropName, StringComparison.OrdinalIgnoreCase))
        {
          if (AKinds != 0 && ((int)AKinds & (1 << (int)TTypeInfoHelper.Kind(p.PropertyType))) == 0) return null;
          return p;
        }
      return null;
    }
    public static MemberInfo GetPropInfo(object Instance, string PropName) => GetPropInfo(Instance, PropName, 0);

    public static TTypeKind PropType(object Instance, string PropName) => TTypeInfoHelper.Kind(Prop(Instance, PropName).PropertyType);
    public static TTypeKind PropType(object Instance, MemberInfo PropInfo) => TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropInfo));
    public static bool IsStoredProp(object Instance, MemberInfo PropInfo) => TPublished.IsStored(Instance, Prop(Instance, PropInfo));

    /// <summary>The type's own description; equal types give equal data.</summary>
    public static object GetTypeData(Type TypeInfo) => TypeInfo;

    static object Get(object Instance, PropertyInfo P) => P.GetValue(Instance);
    static void Set(object Instance, PropertyInfo P, object Value) => P.SetValue(Instance, TPublished.ConvertTo(Value, P.PropertyType));

    /// <summary>Ordinal properties give their value; class properties give the object.</summary>
    public static object GetOrdProp(object Instance, MemberInfo PropInfo) => Get(Instance, Prop(Instance, PropInfo));
    public static object GetOrdProp(object Instance, string PropName) => Get(Instance, Prop(Instance, PropName));
    public static void SetOrdProp(object Instance, MemberInfo PropInfo, object Value) => Set(Instance, Prop(Instance, PropInfo), Value);
    public static void SetOrdProp(object Instance, string PropName, object Value) => Set(Instance, Prop(Instance, PropName), Value);

    public static double GetFloatProp(object Instance, MemberInfo PropInfo) => Convert.ToDouble(Get(Instance, Prop(Instance, PropInfo)), CultureInfo.InvariantCulture);
    public static void SetFloatProp(object Instance, MemberInfo PropInfo, double Value) => Set(Instance, Prop(Instance, PropInfo), Value);
    public static string GetStrProp(object Instance, MemberInfo PropInfo) => (string)Get(Instance, Prop(Instance, PropInfo)) ?? "";
    public static void SetStrProp(object Instance, MemberInfo PropInfo, string Value) => Set(Instance, Prop(Instance, PropInfo), Value);
    public static string GetWideStrProp(object Instance, MemberInfo PropInfo) => GetStrProp(Instance, PropInfo);
    public static void SetWideStrProp(object Instance, MemberInfo PropInfo, string Value) => SetStrProp(Instance, PropInfo, Value);
    public static object GetVariantProp(object Instance, MemberInfo PropInfo) => Get(Instance, Prop(Instance, PropInfo));
    public static void SetVariantProp(object Instance, MemberInfo PropInfo, object Value) => Set(Instance, Prop(Instance, PropInfo), Value);
    public static long GetInt64Prop(object Instance, MemberInfo PropInfo) => Convert.ToInt64(Get(Instance, Prop(Instance, PropInfo)), CultureInfo.InvariantCulture);
    public static void SetInt64Prop(object Instance, MemberInfo PropInfo, long Value) => Set(Instance, Prop(Instance, PropInfo), Value);

    /// <summary>The object of a class property, when it is of MinClass (or any class when MinClass is nil).</summary>
    public static object GetObjectProp(object Instance, MemberInfo PropInfo, ClassReference MinClass)
    {
      object o = Get(Instance, Prop(Instance, PropInfo));
      if (o == null || MinClass == null || MinClass.InstanceType.IsInstanceOfType(o)) return o;
      return null;
    }
    public static object GetObjectProp(object Instance, MemberInfo PropInfo) => GetObjectProp(Instance, PropInfo, null);

    /// <summary>The value of a property as a variant: enums and sets as their names.</summary>
    public static object GetPropValue(object Instance, string PropName) => GetPropValue(Instance, PropName, true);
    public static object GetPropValue(object Instance, string PropName, bool PreferStrings)
    {
      object v = Get(Instance, Prop(Instance, PropName));
      if (PreferStrings && v is Enum e)
        return TPublished.IsSet(e.GetType()) ? string.Join(",", TPublished.SetNames(e)) : Enum.GetName(e.GetType(), e) ?? v;
      return v;
    }
    public static object GetPropValue(object Instance, MemberInfo PropInfo) => GetPropValue(Instance, PropInfo.Name, true);

    /// <summary>Sets a property from a variant: strings are converted to the property's type.</summary>
    public static void SetPropValue(object Instance, string PropName, object Value)
    {
      PropertyInfo p = Prop(Instance, PropName);
      Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
      if (Value is string s)
      {
        if (TPublished.IsSet(t))
        {
          string body = s.Trim().TrimStart('[').TrimEnd(']');
          Value = TPublished.SetFromNames(t, Array.ConvertAll(Array.FindAll(body.Split(','), x => x.Trim() != ""), x => x.Trim()));
        }
        else if (t.IsEnum)
        {
          if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)) Value = Enum.ToObject(t, n);
          else Value = Enum.Parse(t, s, true);
        }
        else if (t == typeof(bool)) Value = string.Equals(s, "True", StringComparison.OrdinalIgnoreCase) || s == "1" || string.Equals(s, "-1", StringComparison.Ordinal);
        else if (t.IsPrimitive && t != typeof(char) || t == typeof(decimal))
        {
          if (t == typeof(double) || t == typeof(float) || t == typeof(decimal))
            Value = Borland.Vcl.SysUtils.Unit.StrToFloat(s);
          else
            Value = Borland.Vcl.SysUtils.Unit.StrToInt64(s);
        }
      }
      Set(Instance, p, Value);
    }
    public static void SetPropValue(object Instance, MemberInfo PropInfo, object Value) => SetPropValue(Instance, PropInfo.Name, Value);
  }
}
