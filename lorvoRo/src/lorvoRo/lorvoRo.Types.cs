/*
 * Editor-level types for the syntax memo: internal records that carry state for line iteration,
 * line painting, text measuring, cursor lookup, line drawing and menu picks, event delegates for
 * painting, gutter, hints, selection, search and bookmarks, and option sets. Each option set
 * appears twice, as a positional enum and as a Flags enum whose bits equal 1 shifted by the
 * position, so a position converts to its bit with a shift.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Borland.Vcl;
using evriLin;
using ecSyntGramma;
using ixteLio;
using ecSyntTree;




namespace lorvoRo
{
/// <summary>
/// Position n here matches bit 1 &lt;&lt; n in TSyntMemoPrintOptions, for example mpLineNumbers is
/// 4 here and 0x10 there.
/// </summary>
public enum SyntMemoPrintOption : byte
{
    mpWordWrap, mpLineHighlight, mpBlockHighlight, mpBackColor, mpLineNumbers, mpHideCollapsed
}

/// <summary>
/// Bundles a TLineIterator callback with an int Result and a DefinedLine flag.
/// </summary>
internal struct LineIterationState
{
    public bool DefinedLine;
    public TLineIterator Proc;
    public int Result;
}

/// <summary>
/// Collects what one line's paint step uses: canvas, line text and number, staple, marker, image,
/// style and tab-stop lists, highlight attributes, selection positions and a PositionInfo buffer.
/// </summary>
internal struct LinePaintState
{
    public TList FCurStaples;
    public TList FCurMarkers;
    public TList ImgList;
    public TList StlList;
    public TList TabPosList;
    public TLineHighlightAttr PrimaryHighlight;
    public TLineHighlightAttr SecondaryHighlight;
    public TSize ElemSize;
    public TCanvas Canvas;
    public string LineStr;
    public int ElemLen;
    public int YPos;
    public int LnHeight;
    public int LineNum;
    public TLineInfo LineInfo;
    public bool IsPrint;
    public TColor sv_bg_color;
    public bool TransparentBack;
    public int Index;
    public int XPos;
    public int SelLeft;
    public TCustomSyntaxMemo.PositionInfo[] PosBuf;
    public int Line;
    public TRect R;
    public bool ShowDyn;
    public int CurPos;
    public bool LineEnd;
    public int FirstCharPos;
    public int FStapleLevel;
    public bool BlockLine;
    public int sLeft;
    public int BasePos;
    public int sRight;
    public int ProcType;
    public int WordBreakPos;
}

internal struct TextHeightState
{
    public int tHeight;
}

internal struct TextSegment
{
    public int Number;
    public string Text;
}

internal struct CursorResult
{
    public int CurPos;
    public int res;
}

/// <summary>
/// Inputs for drawing one line: canvas, text, line number, measured size, draw point and top and
/// bottom edges.
/// </summary>
internal struct LineDrawState
{
    public TCanvas Canvas;
    public string Text;
    public int Line;
    public TSize TextSize;
    public TPoint DrawPoint;
    public int TopEdge;
    public int BottomEdge;
}

internal struct PosCount
{
    public int Pos;
    public int Count;
}

internal struct MenuPick
{
    public TMenuItem Item;
    public TPopupMenu Result;
}

internal struct CommandState
{
    public int Command;
}

public delegate void TAfterInsertChar(Object Sender, char C, int APos);

public delegate void TAnimateEvent(Object Sender, TPoint Pt, int Size);

public enum TAnimationType : byte { atNone, atCircle, atRect, atRoundRect, atEllipse, atCustom }

/// <summary>
/// CanSynchronize is by ref, so a handler can turn off synchronized editing for the given range
/// list.
/// </summary>
public delegate void TCanSyncEditEvent(Object Sender, ecLists.TRangeList SyncList, ref bool CanSynchronize);

public enum TCollapseStyle : byte { csLineSeparator, csRegionName, csNameWhenDefined }

public delegate void TDrawTokenEvent(Object Sender, TRect Rect, TPoint TextPos, int CharCount);

public delegate void TGetGutterImageEvent(Object Sender, int Line, TList List);

/// <summary>
/// Selected and both colors are by ref, letting a handler change a line's highlight and colors.
/// </summary>
public delegate void TGetLineHighlightEvent(Object Sender, int Line, ref bool Selected, ref TColor bgColor, ref TColor frColor);

public delegate void TGetLineNumberStringEvent(Object Sender, int Line, ref string NumberStr);

public delegate void TGetMouseSelMode(Object Sender, TShiftState Shift, ref TSyntSelectionMode SelMode);

/// <summary>
/// The handler fills StyleList for CurPos and may set NextPos by ref.
/// </summary>
public delegate void TGetStyleEntryEvent(Object Sender, int CurPos, TList StyleList, ref int NextPos);

public delegate void TGetTokenHintEvent(Object Sender, int TokenIndex, ref string HintText);

public delegate void TGutterClickEvent(Object Sender, int Line, TMouseButton Buton, TShiftState Shift, TPoint XY);

public delegate void TIncSearchChangeEvent(Object Sender, TIncSearchState State);

public enum TIncSearchState : byte { isStop, isStart, isStrChange }

public delegate void TLineDrawEvent(Object Sender, TRect Rect, int Line);

/// <summary>
/// Param1 and Param2 carry caller values by ref across lines, and Stop is by ref so the callback
/// can ask the walk to end.
/// </summary>
public delegate void TLineIterator(int Line, TLineInfo Info, ref int Param1, ref int Param2, ref bool Stop);

public enum TLineState : byte { lsNormal, lsModified, lsNew }

public delegate void TOnCheckLine(Object Sender, int Line, ref bool Show);

public delegate void TOnGutterObjectClick(Object Sender, int Line, TShiftState Shift);

/// <summary>
/// Accept is by ref so a handler can change whether the bookmark is accepted.
/// </summary>
public delegate void TSetBookmarkEvent(Object Snder, TBookmark Bookmark, ref bool Accept);

/// <summary>
/// Six print options fill the low six bits of the byte, each 1 shifted by its SyntMemoPrintOption
/// position.
/// </summary>
[Flags, Serializable]
public enum TSyntMemoPrintOptions : byte
{
    mpWordWrap = 1, mpLineHighlight = 2, mpBlockHighlight = 4, mpBackColor = 8,
    mpLineNumbers = 0x10, mpHideCollapsed = 0x20
}

public enum TSyntSelectionMode : byte { msNone, msNormal, msColumn, msLine }

public enum TSyntShowHint : byte { shScroll, shCollapsed, shGutter, shTokens }

/// <summary>
/// Bit for each TSyntShowHint position, from shScroll=1 to shTokens=8.
/// </summary>
[Flags, Serializable]
public enum TSyntShowHints : byte { shScroll = 1, shCollapsed = 2, shGutter = 4, shTokens = 8 }

/// <summary>
/// Positions of the 29 memo options, 0 through 28; soOptimalFill is position 28.
/// </summary>
public enum TSyntaxMemoOption : byte
{
    soOverwriteBlocks, soPersistentBlocks, soEnableBlockSel, soDoubleClickLine,
    soKeepCaretInText, soCopyAsRTF, soHideSelection, soHideDynamic,
    soAutoIndentMode, soBackUnindent, soGroupUndo, soGroupRedo,
    soFixedLineHeight, soDragText, soCallapseEmptyLines, soAutoSelect,
    soKeepTrailingBlanks, soFloatMarkers, soUndoAfterSave, soDisableSelection,
    soAlwaysShowCaret, soDrawCurLineFocus, soHideCursorOnType, soScrollLastLine,
    soGreedySelect, soKeepSelMode, soSmartCaret, soBreakOnRightMargin,
    soOptimalFill
}

/// <summary>
/// The 29 bits need more than 16, so this Flags enum is a uint; each bit is 1 shifted by the
/// matching TSyntaxMemoOption position, for example soAutoIndentMode is position 8 and 0x100.
/// </summary>
[Flags, Serializable]
public enum TSyntaxMemoOptions : uint
{
    soOverwriteBlocks = 0x1, soPersistentBlocks = 0x2, soEnableBlockSel = 0x4, soDoubleClickLine = 0x8,
    soKeepCaretInText = 0x10, soCopyAsRTF = 0x20, soHideSelection = 0x40, soHideDynamic = 0x80,
    soAutoIndentMode = 0x100, soBackUnindent = 0x200, soGroupUndo = 0x400, soGroupRedo = 0x800,
    soFixedLineHeight = 0x1000, soDragText = 0x2000, soCallapseEmptyLines = 0x4000, soAutoSelect = 0x8000,
    soKeepTrailingBlanks = 0x10000, soFloatMarkers = 0x20000, soUndoAfterSave = 0x40000, soDisableSelection = 0x80000,
    soAlwaysShowCaret = 0x100000, soDrawCurLineFocus = 0x200000, soHideCursorOnType = 0x400000, soScrollLastLine = 0x800000,
    soGreedySelect = 0x1000000, soKeepSelMode = 0x2000000, soSmartCaret = 0x4000000, soBreakOnRightMargin = 0x8000000,
    soOptimalFill = 0x10000000
}

public enum TTabMode : byte { tmTabChar, tmSpaces, tmDialog, tmSmartTab }

public enum TTextOperation : byte { toInsert, toDelete, toMoveCursor }

}
