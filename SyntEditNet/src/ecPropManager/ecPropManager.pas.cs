/*
 * Declares the registry root keys and a callback that receives a source object, a reflected member
 * and its path string. Three internal structs each bundle a few values for a property walk: a
 * source with a first-item flag and root component, a callback, or a string list.
 */
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Classes;
namespace ecPropManager
{
public enum TecRegKey : byte
{
   rkCurrentUser, rkLocalMachine, rkCurrentConfig, rkClassesRoot, rkUsers, rkDynData
}

//Events
public delegate void TEnumPropProc(object Source, MemberInfo PInfo, string PropPath);

[StructLayout(LayoutKind.Auto)]
internal struct PropertyWalkState
{
   public object Source;
   public bool IsFirst;
   public Component Root;
}

[StructLayout(LayoutKind.Auto)]
internal struct EnumProcHolder
{
   public TEnumPropProc Proc;
}

[StructLayout(LayoutKind.Auto)]
internal struct StringListHolder
{
   public TStrings List;
}

}
