// Stand-in for Borland's VCL for .NET: the Borland.Delphi.System unit (class references, the
// TObject helper and the RTL string routines), headless and written from the callers.
using System;
using System.Reflection;

namespace Borland.Delphi.System
{
  /// <summary>A Delphi class reference: the type it stands for and its parent class reference.</summary>
  public partial class ClassReference
  {
    public static ClassReference instance;
    protected internal RuntimeTypeHandle FInstanceTypeHandle;
    protected internal ClassReference FClassParent;

    public ClassReference() { }
    public ClassReference(Type AType) { FInstanceTypeHandle = AType.TypeHandle; }

    public Type InstanceType => Type.GetTypeFromHandle(FInstanceTypeHandle);
    public ClassReference ClassParent => FClassParent ?? Of(InstanceType?.BaseType);

    /// <summary>Creates an instance through the class's parameterless constructor.</summary>
    public virtual object CreateInstance() => Activator.CreateInstance(InstanceType, true);

    static readonly global::System.Collections.Concurrent.ConcurrentDictionary<Type, ClassReference> FMetaclasses =
      new global::System.Collections.Concurrent.ConcurrentDictionary<Type, ClassReference>();

    /// <summary>The class reference of a type: the metaclass object the type declares for itself
    /// (a nested ClassReference with a static instance standing for the type), or a plain one.</summary>
    public static ClassReference Of(Type AType)
    {
      if (AType == null) return null;
      if (FMetaclasses.TryGetValue(AType, out ClassReference r)) return r;
      r = FindDeclared(AType) ?? new ClassReference(AType);
      return FMetaclasses.GetOrAdd(AType, r);
    }

    static ClassReference FindDeclared(Type AType)
    {
      const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic;
      foreach (Type n in AType.GetNestedTypes(all))
      {
        if (!typeof(ClassReference).IsAssignableFrom(n) || n.IsAbstract || n.ContainsGenericParameters) continue;
        for (Type t = n; t != null && t != typeof(ClassReference); t = t.BaseType)
          foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.DeclaredOnly | all))
          {
            if (!typeof(ClassReference).IsAssignableFrom(f.FieldType)) continue;
            object v;
            try { v = f.GetValue(null); } catch (Exception) { continue; }
            if (v is ClassReference c && !c.FInstanceTypeHandle.Equals(default(RuntimeTypeHandle)) && c.InstanceType == AType) return c;
          }
      }
      return null;
    }

    public override bool Equals(object obj) => obj is ClassReference c && c.FInstanceTypeHandle.Equals(FInstanceTypeHandle);
    public override int GetHashCode() => FInstanceTypeHandle.GetHashCode();
  }

  public partial class TClass : ClassReference
  {
    public TClass(Type AType) : base(AType) { }
  }

  public partial class EConvertError : Exception { public EConvertError(string Msg) : base(Msg) { } }

  public enum TTextLineBreakStyle { tlbsLF, tlbsCRLF }

  /// <summary>A 32-bit boolean of the Windows API.</summary>
  public partial struct LongBool
  {
    public readonly int Value;
    public LongBool(bool B) { Value = B ? -1 : 0; }
    public static implicit operator LongBool(bool B) => new LongBool(B);
    public static implicit operator bool(LongBool B) => B.Value != 0;
    public override string ToString() => (Value != 0).ToString();
  }

  /// <summary>Delphi's Currency: a fixed-point number with four decimals.</summary>
  public partial struct Currency : IComparable, IFormattable, IConvertible
  {
    readonly decimal FValue;
    /// <summary>
    /// The value is held as a decimal rounded to four places. So it is not limited to the range of
    /// Delphi's Currency, an Int64 scaled by 10000 (about ±922 trillion), which overflows past that
    /// range.
    /// </summary>
    public Currency(decimal AValue) { FValue = decimal.Round(AValue, 4, MidpointRounding.ToEven); }
    public decimal Value => FValue;

    public static implicit operator Currency(int V) => new Currency(V);
    public static implicit operator Currency(long V) => new Currency(V);
    public static implicit operator Currency(decimal V) => new Currency(V);
    public static explicit operator Currency(double V) => new Currency((decimal)V);
    public static implicit operator decimal(Currency V) => V.FValue;
    public static explicit operator double(Currency V) => (double)V.FValue;
    public static explicit operator long(Currency V) => (long)V.FValue;
    public static explicit operator int(Currency V) => (int)V.FValue;

    public static Currency operator +(Currency A, Currency B) => new Currency(A.FValue + B.FValue);
    public static Currency operator -(Currency A, Currency B) => new Currency(A.FValue - B.FValue);
    public static Currency operator *(Currency A, Currency B) => new Currency(A.FValue * B.FValue);
    public static Currency operator /(Currency A, Currency B) => new Currency(A.FValue / B.FValue);
    public static Currency operator %(Currency A, Currency B) => new Currency(A.FValue % B.FValue);
    public static Currency operator -(Currency A) => new Currency(-A.FValue);
    public static bool operator ==(Currency A, Currency B) => A.FValue == B.FValue;
    public static bool operator !=(Currency A, Currency B) => A.FValue != B.FValue;
    public static bool operator <(Currency A, Currency B) => A.FValue < B.FValue;
    public static bool operator >(Currency A, Currency B) => A.FValue > B.FValue;
    public static bool operator <=(Currency A, Currency B) => A.FValue <= B.FValue;
    public static bool operator >=(Currency A, Currency B) => A.FValue >= B.FValue;

    public override bool Equals(object obj) => obj is Currency c && c.FValue == FValue;
    public override int GetHashCode() => FValue.GetHashCode();
    public int CompareTo(object obj) => FValue.CompareTo(obj is Currency c ? c.FValue : Convert.ToDecimal(obj));
    public override string ToString() => FValue.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
    public string ToString(string format, IFormatProvider provider) => FValue.ToString(format, provider);

    public TypeCode GetTypeCode() => TypeCode.Decimal;
    public bool ToBoolean(IFormatProvider p) => FValue != 0;
    public byte ToByte(IFormatProvider p) => (byte)FValue;
    public char ToChar(IFormatProvider p) => (char)(int)FValue;
    public DateTime ToDateTime(IFormatProvider p) => DateTime.FromOADate((double)FValue);
    public decimal ToDecimal(IFormatProvider p) => FValue;
    public double ToDouble(IFormatProvider p) => (double)FValue;
    public short ToInt16(IFormatProvider p) => (short)FValue;
    public int ToInt32(IFormatProvider p) => (int)FValue;
    public long ToInt64(IFormatProvider p) => (long)FValue;
    public sbyte ToSByte(IFormatProvider p) => (sbyte)FValue;
    public float ToSingle(IFormatProvider p) => (float)FValue;
    public string ToString(IFormatProvider p) => FValue.ToString(p);
    public object ToType(Type t, IFormatProvider p) => Convert.ChangeType(FValue, t, p);
    public ushort ToUInt16(IFormatProvider p) => (ushort)FValue;
    public uint ToUInt32(IFormatProvider p) => (uint)FValue;
    public ulong ToUInt64(IFormatProvider p) => (ulong)FValue;
  }

  /// <summary>Names the Delphi type (a class reference type, an alias) a parameter or result stands for.</summary>
  [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
  public partial class TAliasTypeAttribute : Attribute
  {
    public TAliasTypeAttribute(Type AliasType) { this.AliasType = AliasType; }
    public Type AliasType { get; }
  }

  /// <summary>Ties a [Flags] enum standing for a Delphi set to the enum of its elements.</summary>
  [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Class)]
  public partial class TSetElementTypeAttribute : Attribute
  {
    public TSetElementTypeAttribute(Type ElementType) { this.ElementType = ElementType; }
    public Type ElementType { get; }
  }

  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
  public partial class TResourceKeyStringAttribute : Attribute
  {
    public TResourceKeyStringAttribute() { }
    public TResourceKeyStringAttribute(string Key) { this.Key = Key; }
    public string Key { get; }
  }

  /// <summary>Marks a method that handles the Windows message with the given number.</summary>
  [AttributeUsage(AttributeTargets.Method)]
  public partial class MessageMethodAttribute : Attribute
  {
    public MessageMethodAttribute(int AMessage) { Message = AMessage; }
    public MessageMethodAttribute(uint AMessage) { Message = unchecked((int)AMessage); }
    public int Message { get; }
  }

  /// <summary>The methods Delphi gives every object.</summary>
  public static class TObjectHelper
  {
    public static void Free(this object Self)
    {
      if (Self is IDisposable d) d.Dispose();
    }

    static Type TypeOf(object Self) => Self is ClassReference c ? c.InstanceType : Self?.GetType();

    public static ClassReference ClassType(this object Self) => ClassReference.Of(Self?.GetType());
    public static string ClassName(object Self) => TypeOf(Self)?.Name;
    public static bool ClassNameIs(object Self, string Name) => string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase);
    public static ClassReference ClassParent(object Self) => ClassReference.Of(TypeOf(Self)?.BaseType);
    public static Type ClassInfo(object Self) => TypeOf(Self);
    public static bool InheritsFrom(object Self, ClassReference AClass) => AClass != null && AClass.InstanceType.IsAssignableFrom(TypeOf(Self));
    public static MemberInfo MethodAddress(object Self, string AName) =>
      TypeOf(Self)?.GetMethod(AName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
    public static string MethodName(object Self, MemberInfo ACode) => ACode?.Name;
    public static object FieldAddress(object Self, string AName) =>
      Self?.GetType().GetField(AName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase)?.GetValue(Self);

    /// <summary>Calls the method of Self marked with the message's number, or its DefaultHandler.</summary>
    public static void Dispatch(object Self, ref object Message)
    {
      const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
      object msgField = (object)Message?.GetType().GetField("Msg", all)?.GetValue(Message) ?? Message?.GetType().GetProperty("Msg", all)?.GetValue(Message);
      int msg = msgField == null ? -1 : Convert.ToInt32(msgField);
      for (Type t = Self.GetType(); t != null; t = t.BaseType)
        foreach (MethodInfo m in t.GetMethods(all | BindingFlags.DeclaredOnly))
        {
          MessageMethodAttribute a = m.GetCustomAttribute<MessageMethodAttribute>();
          if (a == null || a.Message != msg || m.GetParameters().Length != 1) continue;
          Type pt = m.GetParameters()[0].ParameterType;
          if (pt.IsByRef) pt = pt.GetElementType();
          object[] args = { pt.IsInstanceOfType(Message) ? Message : Activator.CreateInstance(pt, Message) };
          m.Invoke(Self, args);
          return;
        }
      MethodInfo dh = Self.GetType().GetMethod("DefaultHandler", all);
      if (dh != null) { object[] args = { Message }; dh.Invoke(Self, args); Message = args[0]; }
    }
  }

  /// <summary>Routines of the System unit; strings are one-based as in Delphi.</summary>
  public partial class Unit
  {
    /// <summary>The exception being handled, as the except blocks set it.</summary>
    public static object ExceptObject;

    /// <summary>The exception being handled (the same slot as ExceptObject).</summary>
    public static object __n27183e02080b4dd4d85181a9 { get => ExceptObject; set => ExceptObject = value; }

    /// <summary>The class reference of an object.</summary>
    public static ClassReference __nef0726f7190bd53527b35cfc(object AObject) => AObject == null ? null : AObject is ClassReference c ? c : ClassReference.Of(AObject.GetType());

    /// <summary>Compares two strings ordinally; nil and '' are equal.</summary>
    public static int __n5c13c701d68c16d38d30a747(string S1, string S2) => global::System.Math.Sign(string.CompareOrdinal(S1 ?? "", S2 ?? ""));

    /// <summary>Deletes Count characters from S at the one-based Index.</summary>
    public static void __n69a0037439630d3c9fbaef53(ref string S, int Index, int Count) => Delete(ref S, Index, Count);

    /// <summary>The substring of S at the one-based Index.</summary>
    public static string __n96faef23f3f411bd0cf79c45(string S, int Index, int Count) => Copy(S, Index, Count);

    /// <summary>A character as a string.</summary>
    public static string __n52585a4b315c98648166f32b(char Ch) => Ch.ToString();

    /// <summary>A resource string by its key (see LoadResString).</summary>
    public static string __n1ed976cf218efd4876055e6d(Type AUnit, string Key) => LoadResString(AUnit, Key);

    public static string WStrCopy(string S, int Index, int Count) => Copy(S, Index, Count);
    public static int WStrCmp(string S1, string S2) => __n5c13c701d68c16d38d30a747(S1, S2);

    /// <summary>The class reference for a type handle.</summary>
    public static ClassReference GetMetaFromHandle(RuntimeTypeHandle AHandle) => ClassReference.Of(Type.GetTypeFromHandle(AHandle));

    public const string SDivByZero = "Division by zero";

    static readonly global::System.Collections.Generic.List<Borland.Delphi.Imports._FinalizeHandler> FFinalizers = new global::System.Collections.Generic.List<Borland.Delphi.Imports._FinalizeHandler>();

    /// <summary>Registers a unit's finalization; they run, last registered first, when the process exits.</summary>
    public static void __FinalizeRecord(Borland.Delphi.Imports._FinalizeHandler Handler)
    {
      lock (FFinalizers)
      {
        if (FFinalizers.Count == 0)
          AppDomain.CurrentDomain.ProcessExit += (s, e) =>
          {
            Borland.Delphi.Imports._FinalizeHandler[] list;
            lock (FFinalizers) { list = FFinalizers.ToArray(); FFinalizers.Clear(); }
            for (int i = list.Length - 1; i >= 0; i--)
              try { list[i](); } catch (Exception) { }
          };
        FFinalizers.Add(Handler);
      }
    }

    public static string Copy(string S, int Index, int Count)
    {
      int len = S?.Length ?? 0;
      if (Index < 1) Index = 1;
      if (Index > len || Count <= 0) return "";
      if (Count > len - Index + 1) Count = len - Index + 1;
      return S.Substring(Index - 1, Count);
    }

    public static void Insert(string Source, ref string S, int Index)
    {
      S ??= "";
      if (Index < 1) Index = 1;
      if (Index > S.Length + 1) Index = S.Length + 1;
      S = S.Insert(Index - 1, Source ?? "");
    }

    public static void Delete(ref string S, int Index, int Count)
    {
      int len = S?.Length ?? 0;
      if (Index < 1 || Index > len || Count <= 0) return;
      if (Count > len - Index + 1) Count = len - Index + 1;
      S = S.Remove(Index - 1, Count);
    }

    public static int Pos(string SubStr, string S)
    {
      if (string.IsNullOrEmpty(SubStr) || S == null) return 0;
      return S.IndexOf(SubStr, StringComparison.Ordinal) + 1;
    }

    public static string StringOfChar(char Ch, int Count) => Count > 0 ? new string(Ch, Count) : "";

    /// <summary>A resource string answers its key; the few whose text a caller needs answer it.</summary>
    public static string LoadResString(Type AUnit, string Key)
    {
      // Delphi's LoadResString returns the resource's text, but here every key other than
      // STextTrue and STextFalse returns the whole key unchanged. Only the part after the last ':'
      // is used to pick those two.
      if (Key == null) return "";
      string name = Key.Substring(Key.LastIndexOf(':') + 1);
      switch (name)
      {
        case "STextTrue": return "True";
        case "STextFalse": return "False";
      }
      return Key;
    }
  }
}

namespace Borland.Delphi.Imports
{
  /// <summary>A unit's finalization section.</summary>
  public delegate void _FinalizeHandler();
}

namespace Borland.Delphi
{
  [AttributeUsage(AttributeTargets.All)]
  public partial class TUnitNameAttribute : Attribute
  {
    public TUnitNameAttribute(string Name) { this.Name = Name; }
    public string Name { get; }
  }

  /// <summary>The Delphi name a constructor had (CreateObj, CreateNew, ...).</summary>
  [AttributeUsage(AttributeTargets.All)]
  public class TIdentifierAttribute : Attribute
  {
    public TIdentifierAttribute(string Name) { this.Name = Name; }
    public string Name { get; }
  }

  /// <summary>Marks a class method and its kind.</summary>
  [AttributeUsage(AttributeTargets.All)]
  public class TMethodAttribute : Attribute
  {
    public TMethodAttribute(uint Kind) { this.Kind = Kind; }
    public uint Kind { get; }
  }

  /// <summary>Marks a parameter that holds an interface.</summary>
  [AttributeUsage(AttributeTargets.All)]
  public class IInterfaceAttribute : Attribute { }
}
