/*
 * Reads published properties by text path and collects localizable text from components.
 * GetObjProp resolves one path segment, optionally with a "[n]" collection index, and
 * FindPropertyTarget adds fallbacks to Owner and to named components. ExtractObject uses these to
 * walk a dotted path. AddLocalizableProps emits "Class.Component.Prop=Value" lines through
 * AddPropertyStrings and AddComponentStrings. LocalizeObject passes an object to each enabled
 * TecLocalizer in the shared ecLocalizers list, which starts as null.
 */
namespace ecPropManager.Units {
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.Windows;
using static Borland.Vcl.Units.Classes;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.Graphics;
using static Borland.Vcl.Units.Controls;
using static Borland.Vcl.Units.Forms;
using static Borland.Vcl.Units.Variants;
using static Borland.Vcl.Units.TypInfo;
using static Borland.Vcl.Units.IniFiles;
using static Borland.Vcl.Units.Registry;

using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Vcl;
using static System.Runtime.CompilerServices.RuntimeHelpers;
public sealed class ecPropManager {


  // ecPropManager //

  static internal TList ecLocalizers = null;

  /// <summary>
  /// Returns the type kind of the property's declared type, which callers use to confirm that the
  /// property holds an object.
  /// </summary>
  static internal TTypeKind TypeKind(MemberInfo pInfo)
  {
    TTypeKind result;
    result = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(pInfo));
    return result;
  } // TypeKind

  /// <summary>
  /// Returns null for a null Source, a non-class property, a non-collection or out-of-range index,
  /// or any exception, since exceptions are caught and dropped.
  /// </summary>
  static public object GetObjProp(object Source, [In] string Prop)
  {
    object result = null;
    MemberInfo PInfo;
    int I, Index;
    string Name;
    if (Source != null)
      try
      {
        Name = Prop;
        I = Pos("[", Prop);
        if (I > 0)
        {
          Index = StrToInt(Prop.Substring(I, (Prop?.Length ?? 0) - I - 1));
          Name = Prop.Substring(0, I - 1);
        }
        else
          Index = -1;
        PInfo = GetPropInfo(Source, Name, (TTypeKinds)(1 << (int)TTypeKind.tkClass));
        if (PInfo != null && TypeKind(PInfo) == TTypeKind.tkClass)
        {
          result = GetOrdProp(Source, Name);
          if (Index >= 0 && result != null)
          {
            // An index only works on a TCollection with more than Index items; otherwise the whole
            // result becomes null.
            if (result is TCollection && ((TCollection)result).Count > Index)
              result = ((TCollection)result).get_Items(Index);
            else
              result = null;
          }
        }
        else
          result = null;
      }
      catch (System.Exception)
      {
      }
    return result;
  } // GetObjProp

  struct Registrations
  {
    public TecRegKey TecRegKey;
    public TEnumPropProc TEnumPropProc;
  } // Registrations

  /// <summary>
  /// Tries these in order: a class property of b.Source; "Owner" (in any case) of a component; for
  /// the first path segment only, a component named Prop in b.Root; and finally a component named
  /// Prop owned by b.Source.
  /// </summary>
  static internal object FindPropertyTarget([In] ref EnumPropState b, [In] string Prop)
  {
    object result;
    result = GetObjProp(b.Source, Prop);
    if (result == null)
    {
      if (SameText(Prop, "Owner") && b.Source is Component)
        result = TComponentHelper.get_Owner((Component)b.Source);
      else if (b.IsFirst && b.Root != null)
        result = TComponentHelper.FindComponent(b.Root, Prop);
      if (result == null && b.Source != null && b.Source is Component)
        result = TComponentHelper.FindComponent((Component)b.Source, Prop);
    }
    return result;
  } // FindPropertyTarget

  /// <summary>
  /// Walks every dotted segment except the last. For "Form1.Button1.Caption", it moves from Form1
  /// to Button1 and leaves Path as "Caption". Any segment that cannot be resolved returns null.
  /// </summary>
  public static object ExtractObject(object Source, Component Root, ref string Path, bool WithProp)
  {
    object result;
    object AObj;
    EnumPropState a;
    int I;
    a.Root = Root;
    a.Source = Source;
    a.IsFirst = true;
    I = Pos(".", Path);
    if (I > 0)
      do
      {
        AObj = FindPropertyTarget(ref a, Path.Substring(0, I - 1));
        if (AObj == null)
        {
          result = null;
          return result;
        }
        a.IsFirst = false;
        a.Source = AObj;
        Path = Path.Substring(I, (Path?.Length ?? 0) - I);
        I = Pos(".", Path);
      }
      while (I > 0);

    // With WithProp set or an empty remainder, the last object reached is returned and Path keeps
    // the property name. Otherwise the remainder is also tried as an object, and if one is found,
    // Path is emptied to show nothing is left to read.
    if (string.IsNullOrEmpty(Path) || WithProp)
      AObj = a.Source;
    else
    {
      AObj = FindPropertyTarget(ref a, Path);
      if (AObj == null)
        AObj = a.Source;
      else
        Path = "";
    }

    result = AObj;
    return result;
  } // ExtractObject

  /// <summary>
  /// Adds one line for each string property and each TStrings property of AObj, prefixed with
  /// BaseName; properties with empty values add nothing.
  /// </summary>
  static internal void AddPropertyStrings([In] ref ListHolder b, object AObj, [In] string BaseName)
  {
    int I, K;
    string Name, Value;
    MemberInfo[] PropList;
    object Obj;
    TStrings EnumList;
    PropList = GetPropList(AObj);
    try
    {
      for (I = 0; I <= (((PropList == null) ? 0 : PropList.Length) - 1); I++)
      {
        Name = PropList[I].Name;
        Value = "";
        switch (PropType(AObj, Name))
        {
          case TTypeKind.tkLString:
            Value = VariantHelper.op_Implicit(GetPropValue(AObj, Name));
            break;
          case TTypeKind.tkClass:
            Obj = GetOrdProp(AObj, PropList[I]);
            // The lines of a TStrings value are joined with "|" and stored under a ".Text" suffix,
            // so lines a and b in a Lines property give BaseName + "Lines.Text=a|b".
            Name = Name + ".Text";
            if (Obj != null && Obj is TStrings)
            {
              EnumList = (TStrings)Obj;
              for (K = 0; K <= EnumList.Count - 1; K++)
              {
                if (K > 0)
                  Value = Value + "|";
                Value = Value + EnumList.get_Strings(K);
              };
            }
            break;
        }
        // The "Name" test only matches a string property called Name, because class-valued names
        // already end in ".Text".
        if (!string.IsNullOrEmpty(Value) && !(Name == "Name"))
          b.List.Add(BaseName + Name + "=" + Value);
      }
    }
    finally
    {
    }
  } // AddPropertyStrings

  /// <summary>
  /// Visits each named component owned by Root and skips unnamed ones; components inside a TFrame
  /// are added recursively, with the frame's name added to the prefix.
  /// </summary>
  static internal void AddComponentStrings([In] ref ListHolder b, Component Root, string BaseName)
  {
    int J, Count;
    Component Child;
    Count = TComponentHelper.get_ComponentCount(Root);
    for (J = 0; J <= Count - 1; J++)
    {
      Child = TComponentHelper.get_Components(Root, J);
      if (!string.IsNullOrEmpty(TComponentHelper.get_Name(Child)))
      {
        AddPropertyStrings(ref b, Child, BaseName + TComponentHelper.get_Name(Child) + ".");
        if (Child is TFrame)
          AddComponentStrings(ref b, Child, BaseName + TComponentHelper.get_Name(Child) + ".");
      }
    };
  } // AddComponentStrings

  static public void AddLocalizableProps(object Obj, TStrings List)
  {
    ListHolder b;
    string BaseName;
    b.List = List;
    // Writes a bracketed class-name section line first, then uses the class name plus "." as the
    // prefix for every following line.
    b.List.Add("[" + Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(Obj)) + "]");
    BaseName = Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(Obj)) + ".";
    AddPropertyStrings(ref b, Obj, BaseName);
    if (Obj is Component)
      AddComponentStrings(ref b, (Component)Obj, BaseName);
  } // AddLocalizableProps

  /// <summary>
  /// Returns true if any enabled localizer reports success. Every enabled localizer is called,
  /// also after one has succeeded.
  /// </summary>
  public static bool LocalizeObject(object Obj)
  {
    bool LocalResult;
    int I;

    LocalResult = false;

    // Without a localizer list, the result stays false.
    if (ecLocalizers != null)
    {
      for (I = 0; I <= ecLocalizers.Count - 1; I++)
        if ((ecLocalizers.get_Items(I) as TecLocalizer).Enabled)
          LocalResult = (ecLocalizers.get_Items(I) as TecLocalizer).LocalizeObject(Obj) || LocalResult;
    }
    return LocalResult;
  } // LocalizeObject

  /// <summary>
  /// Runs the class constructors of the imported units, plus Contnrs, before the empty Initialize.
  /// </summary>
  static ecPropManager() {
    RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Registry).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
    Initialize();
  }
  public static void Initialize() {
  }
}
}
