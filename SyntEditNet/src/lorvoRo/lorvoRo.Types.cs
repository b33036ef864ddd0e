/*
 * Declares the shared event delegates, option enums and small internal state structs used across
 * several editor namespaces. Each [Flags] enum here pairs with a plain enum whose ordinals give
 * the bit positions: a bit value is 1 shifted left by the ordinal. No type here holds logic; they
 * only fix the signatures and value sets that other code agrees on.
 */
namespace lorvoRo {
using System;

using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Delphi.System;

using Microsoft.Win32;

using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Controls;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Menus;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Messages;
using Borland.Vcl.Types;
using Borland.Vcl.Windows;

using evriLin;
using ecLists;
using ixteLio;

/// <summary>
/// Auto layout lets the runtime reorder fields, so this struct cannot be marshaled to unmanaged
/// code as a fixed block. The same holds for the other Auto-layout structs below.
/// </summary>
[StructLayout(LayoutKind.Auto)]
internal struct CommandHolder
{
    public int Command;
}

/// <summary>
/// The handler may clear CanSynchronize to refuse synchronizing the given ranges; the ref parameter
/// carries its answer back to the raiser.
/// </summary>
public delegate void TCanSyncEditEvent(object Sender, TRangeList SyncList, ref bool CanSynchronize);

public delegate void TDrawTokenEvent(object Sender, TRect Rect, TPoint TextPos, int CharCount);

public delegate void TAnimateEvent(object Sender, TPoint Pt, int Size);

public delegate void TAfterInsertChar(object Sender, char C, int APos);

public delegate void TGetTokenHintEvent(object Sender, int TokenIndex, ref string HintText);

public delegate void TIncSearchChangeEvent(object Sender, TIncSearchState State);

/// <summary>
/// Param1, Param2 and Stop are passed by ref, so each call can update values that the caller reads
/// back after the handler returns.
/// </summary>
public delegate void TLineIterator(int Line, TLineInfo Info, ref int Param1, ref int Param2, ref bool Stop);

public delegate void TSetBookmarkEvent(object Snder, TBookmark Bookmark, ref bool Accept);

public delegate void TGutterClickEvent(object Sender, int Line, TMouseButton Buton, TShiftState Shift, TPoint XY);

public delegate void TOnCheckLine(object Sender, int Line, ref bool Show);

public delegate void TGetGutterImageEvent(object Sender, int Line, TList List);
public delegate void TOnGutterObjectClick(object Sender, int Line, TShiftState Shift);

/// <summary>
/// SelMode arrives holding the caller's current choice and is replaced only if the handler assigns
/// it.
/// </summary>
public delegate void TGetMouseSelMode(object Sender, TShiftState Shift, ref TSyntSelectionMode SelMode);

public delegate void TGetLineNumberStringEvent(object Sender, int Line, ref string NumberStr);

public delegate void TLineDrawEvent(object Sender, TRect Rect, int Line);

public delegate void TGetStyleEntryEvent(object Sender, int CurPos, TList StyleList, ref int NextPos);

/// <summary>
/// Selected and both colors are ref, so a handler can change any of them and leave the rest as
/// passed in.
/// </summary>
public delegate void TGetLineHighlightEvent(object Sender, int Line, ref bool Selected,
	ref TColor bgColor, ref TColor frColor);

/// <summary>
/// The byte base type keeps each value to one byte.
/// </summary>
public enum TTextOperation : byte
{
    
    toInsert,
    toDelete,
    toMoveCursor
}

/// <summary>
/// Ordinals 0 to 28 are the bit positions of TSyntaxMemoOptions. Adding a member here needs a
/// matching flag there with value 1 shifted left by the new ordinal.
/// </summary>
public enum TSyntaxMemoOption : byte
{
    soOverwriteBlocks = 0, soPersistentBlocks = 1, soEnableBlockSel = 2, 
    soDoubleClickLine = 3, soKeepCaretInText = 4, soCopyAsRTF = 5, 
    soHideSelection = 6, soHideDynamic = 7, soAutoIndentMode = 8, 
    soBackUnindent = 9, soGroupUndo = 10, soGroupRedo = 11, 
    soFixedLineHeight = 12, soDragText = 13, soCallapseEmptyLines = 14, 
    soAutoSelect = 15, soKeepTrailingBlanks = 16, soFloatMarkers = 17, 
    soUndoAfterSave = 18, soDisableSelection = 19, soAlwaysShowCaret = 20, 
    soDrawCurLineFocus = 21, soHideCursorOnType = 22, soScrollLastLine = 23, 
    soGreedySelect = 24, soKeepSelMode = 25, soSmartCaret = 26, 
    soBreakOnRightMargin = 27, soOptimalFill = 28
}

/// <summary>
/// TSetElementType names TSyntaxMemoOption as the element enum of this set. The uint base leaves
/// room for 32 bits, and 29 are used so far.
/// </summary>
[Flags]
[Serializable]
[TSetElementType(typeof(TSyntaxMemoOption))]
public enum TSyntaxMemoOptions : uint
{
	/// <summary>
	/// Each value is 1 shifted left by the ordinal of the same name. For example, soHideSelection
	/// has ordinal 6, giving 0x40.
	/// </summary>
	soOverwriteBlocks = 0x00000001, soPersistentBlocks = 0x00000002,
	soEnableBlockSel = 0x00000004, 
	soDoubleClickLine = 0x00000008, soKeepCaretInText = 0x00000010, soCopyAsRTF = 0x00000020, 
	soHideSelection = 0x00000040, 
	soHideDynamic = 0x00000080, soAutoIndentMode = 0x00000100, 
	soBackUnindent = 0x00000200, soGroupUndo = 0x00000400, 
	soGroupRedo = 0x00000800, 
	soFixedLineHeight = 0x00001000, soDragText = 0x00002000, 
	soCallapseEmptyLines = 0x00004000, 
	soAutoSelect = 0x00008000, soKeepTrailingBlanks = 0x00010000, 
	soFloatMarkers = 0x00020000, soUndoAfterSave = 0x00040000, 
	soDisableSelection = 0x00080000, 
	soAlwaysShowCaret = 0x00100000, soDrawCurLineFocus = 0x00200000, 
	soHideCursorOnType = 0x00400000, soScrollLastLine = 0x00800000, 
	soGreedySelect = 0x01000000, soKeepSelMode = 0x02000000, 
	/// <summary>
	/// soOptimalFill is ordinal 28, so 1 shifted left by 28 gives 0x10000000, the highest bit in
	/// use.
	/// </summary>
	soSmartCaret = 0x04000000, soBreakOnRightMargin = 0x08000000, soOptimalFill = 0x10000000
}

public enum TTabMode : byte
{
    
    tmTabChar,
    tmSpaces,
    tmDialog,
    tmSmartTab
}

public enum TAnimationType : byte
{
	atNone = 0, atCircle, atRect, atRoundRect, atEllipse, atCustom
}

public enum TLineState : byte
{
    
    lsNormal,
    lsModified,
    lsNew
}

public enum TCollapseStyle : byte
{
    
    csLineSeparator,
    csRegionName,
    csNameWhenDefined
}

public enum TSyntShowHint : byte
{
    
    shScroll,
    shCollapsed,
    shGutter,
    shTokens
}

/// <summary>
/// Set form of TSyntShowHint. It uses a byte base, which allows at most 8 members.
/// </summary>
[Flags]
[TSetElementType(typeof(TSyntShowHint))]
[Serializable]
public enum TSyntShowHints : byte
{
	/// <summary>
	/// Ordinals 0 to 3 map to 0x01, 0x02, 0x04 and 0x08.
	/// </summary>
	shScroll = 0x01, shCollapsed = 0x02, shGutter = 0x04, shTokens = 0x08
}


public enum TIncSearchState : byte
{
    
    isStop,
    isStart,
    isStrChange
}

/// <summary>
/// msNone is ordinal 0, so default(TSyntSelectionMode) is msNone.
/// </summary>
public enum TSyntSelectionMode : byte
{
    msNone, msNormal, msColumn, msLine
}

/// <summary>
/// Six bits, from 0x01 to 0x20, of the byte base are used, so two remain before a wider base type
/// would be needed.
/// </summary>
[Flags]
[Serializable]
public enum TSyntMemoPrintOptions : byte
{
	mpWordWrap = 0x01, mpLineHighlight = 0x02, mpBlockHighlight = 0x04, 
	mpBackColor = 0x08, mpLineNumbers = 0x10, mpHideCollapsed = 0x20
}


}

namespace ecSyntTree {

using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Delphi.System;

using Microsoft.Win32;

using Borland.Vcl.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Controls;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Menus;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Messages;
using Borland.Vcl.Windows;
using Borland.Vcl.Types;
using Borland.Vcl.ComCtrls;

using ixteLio;
using lorvoRo;
using evriLin;
using ecLists;

/// <summary>
/// Groups two TList references with integer counters and a flag in a single value type. Copying the
/// struct copies the list references, not the lists.
/// </summary>
[StructLayout(LayoutKind.Auto)]
internal struct SyntaxTreeState
{
	#region Variables

	public TList stl_refs;
	public TList Items;
	public int SelectionPos;
	public int GroupCount;
	public int Index;
	public bool Breakable;
	#endregion
}

/// <summary>
/// Passes the tree node together with its text range so a handler can work on both.
/// </summary>
public delegate void TGreateTreeNodeEvent (object Sender, TTreeNode Node, TTextRange Range);

public enum TSyntaxTreeAction : byte
{
    
    staNone,
    staDefault,
    staMoveCaret,
    staSelect
}

}



namespace ecZRegExpr {

using System;
using System.Runtime.InteropServices;

using Borland.Delphi;

using evriLin;
using ecLists;

/// <summary>
/// Keeps Len as its own field beside Expression rather than reading it from the string.
/// </summary>
[StructLayout(LayoutKind.Auto)]
internal struct RegExprPattern
{
    #region Variables

    public int Modifiers;
    public int Len;
    public string Expression;
    #endregion

}



}

namespace ecsnColEdit {

using System;
using System.Runtime.InteropServices;

using Borland.Delphi;

using Microsoft.Win32;

using Borland.Vcl;
using Borland.Vcl.Controls;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;

using lorvoRo;


/// <summary>
/// Holds a single bool, so default(ColumnEditState) has enable false.
/// </summary>
[StructLayout(LayoutKind.Auto)]
internal struct ColumnEditState
{
    #region Variables

    public bool enable;
    #endregion


}

}


namespace ecsnStyleEdit {

using System;
using System.Runtime.InteropServices;

using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Messages;
using Borland.Vcl.Windows;
using Borland.Vcl.Types;
using Borland.Delphi;

using Microsoft.Win32;

using ixteLio;
using lorvoRo;

/// <summary>
/// Holds a single bool, so default(StyleEditState) has IsActive false.
/// </summary>
[StructLayout(LayoutKind.Auto)]
internal struct StyleEditState
{
    #region Variables

    public bool IsActive;
    #endregion

}

}
