// Stand-in for Borland's VCL for .NET: the Borland.Delphi.System unit (class references, the
// TObject helper and the RTL string routines), headless and written from the callers.
using System;
using System.Reflection;

namespace Borland.Delphi.System
{
  /// <summary>A Delphi class reference: the type it stands for and its parent class reference.</summary>
  public class ClassReference
  {
    public static ClassReference instance;
    protected internal RuntimeTypeHandle FInstanceTypeHandle;
    protected internal ClassReference FClassParent;

    public ClassReference() { }
    public ClassReference(Type AType) { FInstanceTypeHandle = AType.TypeHandle; }

    public Type InstanceType => Type.GetTypeFromHandle(FInstanceTypeHandle);

    public static ClassReference Of(Type AType) => AType == null ? null : new ClassReference(AType);

    public override bool Equals(object obj) => obj is ClassReference c && c.FInstanceTypeHandle.Equals(FInstanceTypeHandle);
    public override int GetHashCode() => FInstanceTypeHandle.GetHashCode();
  }

  public class TClass : ClassReference
  {
    public TClass(Type AType) : base(AType) { }
  }

  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
  public class TResourceKeyStringAttribute : Attribute
  {
    public TResourceKeyStringAttribute(string Key) { this.Key = Key; }
    public string Key { get; }
  }

  /// <summary>Marks a method that handles the Windows message with the given number.</summary>
  [AttributeUsage(AttributeTargets.Method)]
  public class MessageMethodAttribute : Attribute
  {
    public MessageMethodAttribute(int AMessage) { Message = AMessage; }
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
  public class Unit
  {
    /// <summary>The exception being handled, as the except blocks set it.</summary>
    public static object ExceptObject;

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

    /// <summary>A resource string answers its key.</summary>
    public static string LoadResString(Type AUnit, string Key) => Key;
  }
}

namespace Borland.Delphi
{
  [AttributeUsage(AttributeTargets.All)]
  public class TUnitNameAttribute : Attribute
  {
    public TUnitNameAttribute(string Name) { this.Name = Name; }
    public string Name { get; }
  }
}
