/*
 * Shared types for the highlighter core: small internal state records, COM-identified callback
 * interfaces for external formatters, syntax clients, editor clients, plug-ins and text clients,
 * enums for formatting, borders, alignment, highlighting and tag rules, code folding line-break
 * positions, and delegates for getting the text source, token clicks, token matching and
 * collection item changes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Vcl;
using evriLin;
using ecSyntTree;

namespace ixteLio
{
internal struct SourceToken
{
    public string Source;
    public TSyntToken Token;
}

internal struct ListCursor
{
    public int Index;
    public TList Lst;
}

internal struct CountState
{
    public int Count;
}

internal struct ColorLookup
{
    public TList List;
    public TColor Result;
}

internal struct ItemCountState
{
    public int Count;
}

internal struct SeparatorState
{
    public bool NeedSep;
}

/// <summary>
/// The fixed Guid gives the interface a stable identity through COM interop, so changing it breaks
/// callers that look the interface up by that ID.
/// </summary>
[Guid("C482008B-E5A0-4732-BA89-2230E1952221")]
public interface IecExternalFormatter
{
    int GetStyleList(int CurPos, TList List);
    void AnalyzeToPos(int APos);
}

[Guid("045EAD6D-5584-4A60-849E-6B8994AA5B8F")]
public interface IecSyntClient
{
    void FormatChanged();
    void Finished();
}

[Guid("577542E6-7DCE-44C1-A014-C2DA8335AF0F")]
public interface IlorvoRoClient
{
    bool CaretPosChanged();
}

[Guid("5C76D1AD-6D9D-469B-8380-6B448086B722")]
public interface IlorvoRoPlugIn
{
    bool HandleKeyStroke(TShortCut AShortCut);
    bool HandleMouse(TMouseButton Button, TShiftState Shift, int X, int Y);
    /// <summary>
    /// Cursor is by ref so the plug-in can replace the cursor used at point X, Y.
    /// </summary>
    void UpdateCursor(int X, int Y, TShiftState Shift, ref TCursor Cursor);
}

[Guid("359632FE-CC0F-463F-B9CC-2F40F292DE40")]
public interface IecTextClient
{
    void TextChanged(Object Sender, int Pos, int Count, int LineChange);
}

public enum TFormatType : byte { ftCustomFont, ftFontAttr, ftColor, ftBackGround }
public enum TBorderLineType : byte { blNone, blSolid, blDash, blDot, blDashDot, blDashDotDot,
                     blSolid2, blSolid3, blWavyLine, blDouble }
public enum TVertAlignment : byte { vaTop, vaCenter, vaBottom }

public enum THighlightPos : byte { cpAny, cpBound, cpBoundTag, cpRange, cpBoundTagBegin, cpOutOfRange }

public enum TDynamicHighlight : byte { dhNone, dhBound, dhRangeNoBound, dhRange }



/// <summary> Conditional type for Tag rules </summary>
public enum TTagConditionType : byte { tcEqual, tcNotEqual, tcMask, tcSkip }

/// <summary>Description of content for Tag rules </summary>
public enum TTagBlockType : byte { btTagDetect, btLineBreak, btRangeStart, btRangeEnd }


// --- Code Folding ---
public enum TLineBreakPos : byte { lbTop, lbBottom }

/// <summary>
/// Flags form of TLineBreakPos with lbTop=1 and lbBottom=2, so a value of 3 marks both.
/// </summary>
[Flags, Serializable]
public enum TLineBreakBound : byte { lbTop = 1, lbBottom = 2 }


public delegate TSyntMemoStrings TGetTextSource();
public delegate void TMouseClickEvent(int TokenIndex, TMouseButton Button, TShiftState Shift);
/// <summary>
/// MatchLen is by ref so a handler can set the matched length at APos.
/// </summary>
public delegate void TOnMatchToken(Object Sender, TParserResults Client, String Text, int APos, ref int MatchLen);
public delegate void TSyntItemChanged(TCollection Sender, TSyntCollectionItem Item);
}
