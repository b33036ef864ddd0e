/*
 * Defines a lookup table of window border style bits, and a small TPageBreak object that records a
 * position as a line plus a sub-line. TPageBreak's object-style methods (Free, ClassType,
 * ClassName and the rest) each forward directly to TObjectHelper, passing the instance or class
 * reference unchanged.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Delphi;
using Borland.Vcl.Messages;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;

namespace ecPrint
{
  /// <summary>
  /// Maps a border style ordinal to the window style bits OR-ed into the control's style when its
  /// window is created; index 0 adds no bits, index 1 adds WS_BORDER.
  /// </summary>
  internal struct BorderStyleTable
  {
    static BorderStyleTable()
    {
      BorderStyles = new uint[]{0x00000000, Borland.Vcl.Windows.Consts.WS_BORDER};
    }

    /// <summary>
    /// Filled once by the static constructor; indexed by casting the border style to int, so it
    /// covers only the first two ordinals.
    /// </summary>
    internal static uint[] BorderStyles;
  }

  internal partial class TPageBreak
  {
    /// <summary>
    /// Stores a break position as a line index plus a sub-line index within that line.
    /// </summary>
    public TPageBreak(int ALine, int ASubLine)
    {
      Line = ALine; SubLine = ASubLine;
    }

    public int Line;
    public int SubLine;

    // from TObject
    public void Free()
    {
      // Each of the object-style members below only delegates to TObjectHelper and adds no logic
      // of its own.
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(TClass))]
    public Borland.Delphi.System.ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    public static string ClassName(TPageBreak.ObjectClassRef Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(TPageBreak.ObjectClassRef Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: TAliasType(typeof(TClass))]
    public static Borland.Delphi.System.ClassReference ClassParent(TPageBreak.ObjectClassRef Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    public static Type ClassInfo(TPageBreak.ObjectClassRef Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(TPageBreak.ObjectClassRef Self, Borland.Delphi.System.ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static System.Reflection.MemberInfo MethodAddress(TPageBreak.ObjectClassRef Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(TPageBreak.ObjectClassRef Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }

}
