/*
 * Declares the shared vocabulary of the analyzer units. The enums cover border lines, dynamic
 * highlighting, format kinds, highlight positions, line-break bounds, tag blocks and tag
 * conditions, and vertical alignment. The callbacks cover token matching, collection item changes,
 * getting a text source and token clicks. The interfaces are to be implemented by text and syntax
 * clients, editor clients and plug-ins, and external formatters. Internal structs bundle a few
 * working values each, such as a list with a position or a color list with a result.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using ecSyntGramma;
using evriLin;
namespace ixteLio
{
/// <summary>
/// Default is the only member, so its value is 0.
/// </summary>
public enum AnalyzerKind : byte
{
   Default
}

[StructLayout(LayoutKind.Auto)]
internal struct SourceToken
{
   public string Source;
   public TSyntToken Token;
}

[StructLayout(LayoutKind.Auto)]
internal struct ListCursor
{
   public int Position;
   public TList Items;
}

[StructLayout(LayoutKind.Auto)]
internal struct LengthHolder
{
   public int Length;
}

[StructLayout(LayoutKind.Auto)]
internal struct ColorListResult
{
   public TList List;
   public TColor Result;
}

[StructLayout(LayoutKind.Auto)]
internal struct IndexHolder
{
   public int Index;
}

[StructLayout(LayoutKind.Auto)]
internal struct SeparatorState
{
   public bool NeedSep;
}

//Events
public delegate void TOnMatchToken(object Sender, TParserResults Client, string Text,  
    int APos, ref int MatchLen);

//Events
public delegate void TSyntItemChanged(TCollection Sender, TSyntCollectionItem Item);

public enum TBorderLineType : byte
{
   blNone, blSolid, blDash, blDot, blDashDot, blDashDotDot, blSolid2, blSolid3, blWavyLine, blDouble
}

public enum TDynamicHighlight : byte
{
   dhNone, dhBound, dhRangeNoBound, dhRange
}

public enum TFormatType : byte
{
   ftCustomFont, ftFontAttr, ftColor, ftBackGround
}

public enum THighlightPos : byte
{
   cpAny, cpBound, cpBoundTag, cpRange, cpBoundTagBegin, cpOutOfRange
}

public enum TLineBreakPos : byte
{
   lbTop, lbBottom
}

[Serializable]
[Borland.Delphi.System.TSetElementType(typeof(TLineBreakPos))]
[Flags]
public enum TLineBreakBound : byte
{
   /// <summary>
   /// Each bound is 1 shifted by the ordinal of the same-named TLineBreakPos value (lbTop 0 gives
   /// 1, lbBottom 1 gives 2), so both bounds together make 3. The attribute ties this set to that
   /// element enum.
   /// </summary>
   lbTop = 1, lbBottom = 2
}

public enum TTagBlockType : byte
{
   btTagDetect, btLineBreak, btRangeStart, btRangeEnd
}

public enum TTagConditionType : byte
{
   tcEqual, tcNotEqual, tcMask, tcSkip
}

public enum TVertAlignment : byte
{
   vaTop, vaCenter, vaBottom
}

//Events
public delegate TSyntMemoStrings TGetTextSource();

//Events
public delegate void TMouseClickEvent(int TokenIndex, TMouseButton Button, TShiftState Shift);

/// <summary>
/// TextChanged takes the same parameters, in the same order, as TTextChangedEvent in evriLin.
/// </summary>
public interface IecTextClient
{
   void TextChanged(object Sender, int Pos, int Count, int LineChange);
}

public interface IecSyntClient
{
   void FormatChanged();
   void Finished();
}

public interface IlorvoRoClient
{
   bool CaretPosChanged();
}

public interface IlorvoRoPlugIn
{
   bool HandleKeyStroke(TShortCut AShortCut);
   bool HandleMouse(TMouseButton Button, TShiftState Shift, int X, int Y);
   /// <summary>
   /// Cursor is passed by ref, so an implementation can replace the caller's value or leave it as
   /// it is.
   /// </summary>
   void UpdateCursor(int X, int Y, TShiftState Shift, ref TCursor Cursor);
}

public interface IecExternalFormatter
{
   int GetStyleList(int CurPos, TList List);
   void AnalyzeToPos(int APos);
}


}
