/*
 * Resolves dotted property paths, such as "Form1.Panel1", to objects through runtime type info,
 * and dumps the string-valued properties of an object and its named child components as
 * "key=value" lines. ExtractObject walks a path one segment at a time through ResolvePathSegment,
 * which tries GetObjProp first and then falls back to owner and component-name lookups.
 * AddLocalizableProps writes a "[ClassName]" header, then calls WriteProperties and, recursively
 * through frames, WriteChildComponents. LocalizeObject passes an object to each enabled localizer
 * held in the shared ecLocalizers list.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using TypInfo = Borland.Vcl.TypInfo;
using Forms = Borland.Vcl.Forms;

////////////////////////////////////////////////////////////////////////////////
// Localizable properties
////////////////////////////////////////////////////////////////////////////////
namespace ecPropManager
{
	public class Unit
	{
	// Common routines

	internal static TypInfo.TTypeKind TypeKind(MemberInfo pInfo)
	{
		return TypInfo.TTypeInfoHelper.Kind(TypInfo.TPropInfoHelper.PropType(pInfo));
	}

	/// <summary>
	/// Extracts a substring using 1-based, clamped indexing. For example, Copy("abc", 2, 10) clamps
	/// Count to 2 and returns "bc". A null string, an Index past the end or a Count of zero or less
	/// gives "".
	/// </summary>
	private static string Copy(string S, int Index, int Count)
	{
		if (S == null)
			return "";
		if (Index < 1)
			Index = 1;
		if ((Index > S.Length) || (Count <= 0))
			return "";
		if (Count > S.Length - Index + 1)
			Count = S.Length - Index + 1;
		return S.Substring(Index - 1, Count);
	}

	/// <summary>
	/// Returns the object held in a class-typed property, or null when the property is missing, not
	/// class-typed, or any exception is raised.
	/// </summary>
	public static object GetObjProp(object Source, string /*In*/ Prop)
	{
		object Result = null;
		if (Source != null)
			try 
			{
				int BracketPos, Key;
				string NewProp = Prop;
				// For "Items[2]", BracketPos is 6, so the key is Copy(Prop, 7, 1), which is "2",
				// and NewProp becomes "Items". This assumes the closing bracket is the last
				// character.
				BracketPos = Borland.Delphi.System.Unit.Pos("[", Prop);
				if (BracketPos > 0)
				{
					Key = Borland.Vcl.SysUtils.Unit.StrToInt(Copy(Prop, BracketPos + 1, Prop.Length - BracketPos - 1));
					NewProp = Copy(Prop, 1, BracketPos - 1);
				}
				else
				Key = -1;
				MemberInfo pi = TypInfo.Unit.GetPropInfo(Source, NewProp, TypInfo.TTypeKinds.tkClass);
				if ((pi != null) && (TypeKind(pi) == TypInfo.TTypeKind.tkClass))
				{
					Result = TypInfo.Unit.GetOrdProp(Source, NewProp);
					// With an index, the property value must be a TCollection holding more than
					// Key items, or the result is null.
					if ((Key >= 0) && (Result != null))
						if ((Result is TCollection) && (((TCollection) Result).Count > Key))
						Result = ((TCollection) Result).get_Items(Key);
						else
							Result = null;
				}
				else
					Result = null;
			}
			catch (System.Exception E)
			{
				E = null;
			}
		return Result;
	}

	private static object ResolvePathSegment(ref PropertyWalkState b, string /*In*/ Prop)
	{
		// Tries a plain property first. Only on failure does it try "Owner" (matched
		// case-insensitively), then, for the first segment only, a component of that name owned by
		// Root.
		object Result = GetObjProp(b.Source, Prop);
		if (Result == null)
		{
			if (Borland.Vcl.SysUtils.Unit.SameText(Prop, "Owner") && (b.Source is Component))
				Result = TComponentHelper.get_Owner((Component) b.Source);
			else
				if (b.IsFirst && (b.Root != null))
					Result = TComponentHelper.FindComponent(b.Root, Prop);
			// As a last resort, looks for a component with that name owned by the current object.
			if ((Result == null) && (b.Source != null) && (b.Source is Component))
				Result = TComponentHelper.FindComponent((Component) b.Source, Prop);
		}
		return Result;
	}

	/// <summary>
	/// Path is consumed in place. After "Form1.Panel1.Caption" is walked, Path holds "Caption" and
	/// the result is Panel1. If an intermediate segment fails, the result is null and Path keeps
	/// the part not yet walked.
	/// </summary>
	public static object ExtractObject(object Source, Component Root, ref string Path, bool WithProp)
	{
		PropertyWalkState Walk = new PropertyWalkState();
		Walk.Root = Root;
		Walk.Source = Source;
		Walk.IsFirst = true;
		int P = Borland.Delphi.System.Unit.Pos(".", Path);
		object Result;
		if (P > 0)
			do
			{
				Result = ResolvePathSegment(ref Walk, Copy(Path, 1, P - 1));
				if (Result == null) 
					return Result;
				Walk.IsFirst = false;
				Walk.Source = Result;
				Path = Copy(Path, P + 1, Path.Length - P);
				P = Borland.Delphi.System.Unit.Pos(".", Path);
			}
			while (P > 0);
		// With WithProp true, the last segment is treated as a property name and left in Path.
		// Otherwise it is resolved as an object when possible, and Path is cleared only on
		// success.
		if (string.IsNullOrEmpty(Path) || WithProp)
			Result = Walk.Source;
		else
		{
			Result = ResolvePathSegment(ref Walk, Path);
			if (Result == null)
				Result = Walk.Source;
			else
				Path = "";
		}
		return Result;
	}

	/// <summary>
	/// Emits one line per property: TStrings values are joined with "|" under the key "Prop.Text",
	/// and long-string values are written as they are. Other kinds, empty values and Name are
	/// skipped.
	/// </summary>
	private static void WriteProperties(ref StringListHolder b, object AObj, string /*In*/ BaseName)
	{
		int PropStop, I, K, LineStop;
		MemberInfo[] PropList = TypInfo.Unit.GetPropList(AObj);
		int PropCount;
		if (PropList == null)
		{
			PropCount = 0;
		}
		else
		{
			PropCount = PropList.Length;
		}
		PropStop = PropCount - 1;
		I = 0;
		if (PropStop >= I)
		{
			PropStop = PropStop + 1;
			do
			{
				string p = PropList[I].Name;
				string Value = "";
				object pobj;
				TStrings Strings;
				switch (TypInfo.Unit.PropType(AObj, p))
				{
					case TypInfo.TTypeKind.tkClass:
						pobj = TypInfo.Unit.GetOrdProp(AObj, PropList[I]);
						p += ".Text";
						if ((pobj != null) && (pobj is TStrings))
						{
							Strings = (TStrings) pobj;
							LineStop = Strings.Count - 1;
							K = 0;
							if (LineStop >= K)
							{
								LineStop = LineStop + 1;
								do
								{
									if (K > 0)
										Value += "|";
									Value += Strings.get_Strings(K);
									K += 1;
								}
								while (K != LineStop);
							}
						}
						break;
					case TypInfo.TTypeKind.tkLString:
						Value = System.Convert.ToString(TypInfo.Unit.GetPropValue(AObj, p));
						break;
				}
				// Line format is BaseName + property + "=" + value, for example
				// "TForm1.Button1.Caption=OK".
				if ((Value != "") && (p != "Name")) 
					b.List.Add(BaseName + p + "=" + Value);
				I += 1;
			}
			while (I != PropStop);
		}
	}

	private static void WriteChildComponents(ref StringListHolder b, Component Root, string BaseName)
	{
		Component Comp;
		int CompStop = TComponentHelper.get_ComponentCount(Root) - 1;
		int K = 0;
		if (CompStop >= K)
		{
			CompStop++;
			do
			{
				Comp = TComponentHelper.get_Components(Root, K);
				// Unnamed components are skipped. Frames are entered recursively, so their
				// children get keys such as "Frame1.Button1.Caption".
				if (!string.IsNullOrEmpty(TComponentHelper.get_Name(Comp)))
				{
					WriteProperties(ref b, Comp, BaseName + TComponentHelper.get_Name(Comp) + ".");
					if (Comp is Forms.TFrame)
						WriteChildComponents(ref b, Comp, BaseName + TComponentHelper.get_Name(Comp) + ".");
				}
				K++;
			}
			while (K != CompStop);
		}
	}

	public static void AddLocalizableProps(object Obj, TStrings List)
	{
		StringListHolder Holder = new StringListHolder();
		Holder.List = List;
		// The section header and the key prefix both use the runtime class name, so entries are
		// grouped per class.
		Holder.List.Add("[" + TObjectHelper.ClassName(Obj) + "]");
		string BaseName = TObjectHelper.ClassName(Obj) + ".";
		WriteProperties(ref Holder, Obj, BaseName);
		if (Obj is Component)
			WriteChildComponents(ref Holder, (Component) Obj, BaseName);
	}

	/// <summary>
	/// Shared registry of localizers. It is null until populated, in which case LocalizeObject
	/// returns false.
	/// </summary>
	internal static TList ecLocalizers = null;
	public static bool LocalizeObject(object Obj)
	{
		int LastIndex, Index;
		bool Result = false;
		if (ecLocalizers != null)
		{
			Index = 0;
			LastIndex = ecLocalizers.Count - 1;
		if (Index <= LastIndex) 
		for(;;Index++)
			{
				if (((TecLocalizer) ecLocalizers.get_Items(Index)).Enabled)
				{
					// Every enabled localizer is called, because the call comes before the &&
					// check. Result ends true if any of them returned true.
					if (!((TecLocalizer) ecLocalizers.get_Items(Index)).LocalizeObject(Obj) && !Result)
						Result = false;
					else
						Result = true;
				}
		if (Index == LastIndex) break;
				} 
		}
		return Result;
	}

	public static void ecPropManager(){}

	/// <summary>
	/// Clears the localizer list, then forces each dependent unit's class constructor to run before
	/// ecPropManager().
	/// </summary>
	static Unit()
	{
		  ecLocalizers = null;
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TypInfo.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.IniFiles.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Contnrs.Unit).TypeHandle);
		  ecPropManager();
	}
	}

}
