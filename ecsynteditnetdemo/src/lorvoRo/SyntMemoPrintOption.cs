/*
 * Declares the syntax memo's option sets, state enums and event delegate types. Several option
 * groups come in pairs. An ordinal enum names each option by position. A [Flags] enum, tied to it
 * by TSetElementTypeAttribute, stores the same names as bits of value 1 shifted by that position,
 * so a set is a bitwise OR of members. Many delegates take ref parameters, through which a handler
 * passes its answer back to the caller: a number string, colors, an accept flag or a stop flag.
 */
namespace lorvoRo {
  using System;
  using System.Windows.Forms;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Drawing.Drawing2D;
  using System.Collections.Generic;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using Borland.Vcl;
  using ecLists;
  using evriLin;
  using ecBaseEditor;
  using ecKeyboard;
  using ixteLio;
  using ecUnicode;
  using ecZRegExpr;
  using ecActnList;
  
  /// <summary>
  /// This enum has a single member, Default, whose value is 0.
  /// </summary>
  public enum MemoDefaultFlag : byte {
    Default,
  }
  
  public enum SyntMemoPrintOption : byte {
    mpWordWrap,
    mpLineHighlight,
    mpBlockHighlight,
    mpBackColor,
    mpLineNumbers,
    mpHideCollapsed,
  }
  
  [System.Serializable]
  [System.FlagsAttribute]
  [Borland.Delphi.TSetElementTypeAttribute(typeof(SyntMemoPrintOption))]
  public enum TSyntMemoPrintOptions : byte {
    mpWordWrap = 1,
    mpLineHighlight = 2,
    mpBlockHighlight = 4,
    mpBackColor = 8,
    mpLineNumbers = 16,
    mpHideCollapsed = 32,
  }
  
  public delegate void TGetMouseSelMode(object Sender, TShiftState Shift, ref TSyntSelectionMode SelMode);
  public enum TLineState : byte {
    lsNormal,
    lsModified,
    lsNew,
  }
  
  /// <summary>
  /// Param1, Param2 and Stop are passed by reference, so the callback can change them and the
  /// caller sees the new values.
  /// </summary>
  public delegate void TLineIterator(int Line, lorvoRo.TLineInfo Info, ref int Param1, ref int Param2, ref bool Stop);
  /// <summary>
  /// NextPos is passed by reference, so the handler can set the position the caller continues from.
  /// </summary>
  public delegate void TGetStyleEntryEvent(object Sender, int CurPos, TList StyleList, ref int NextPos);
  public delegate void TLineDrawEvent(object Sender, TRect Rect, int Line);
  public delegate void TAfterInsertChar(object Sender, char C, int APos);
  /// <summary>
  /// NumberStr arrives with a value and is passed by reference, so a handler can replace the text
  /// shown for Line.
  /// </summary>
  public delegate void TGetLineNumberStringEvent(object Sender, int Line, ref string NumberStr);
  public enum TCollapseStyle : byte {
    csLineSeparator,
    csRegionName,
    csNameWhenDefined,
  }
  
  public enum TSyntShowHint : byte {
    shScroll,
    shCollapsed,
    shGutter,
    shTokens,
  }
  
  [System.Serializable]
  [System.FlagsAttribute]
  [Borland.Delphi.TSetElementTypeAttribute(typeof(TSyntShowHint))]
  public enum TSyntShowHints : byte {
    shScroll = 1,
    shCollapsed = 2,
    shGutter = 4,
    shTokens = 8,
  }
  
  public delegate void TGutterClickEvent(object Sender, int Line, TMouseButton Buton, TShiftState Shift, TPoint XY);
  public delegate void TGetGutterImageEvent(object Sender, int Line, TList List);
  public delegate void TOnCheckLine(object Sender, int Line, ref bool Show);
  /// <summary>
  /// Selected and both colors are all passed by reference, so one handler can change any of them
  /// for the given line.
  /// </summary>
  public delegate void TGetLineHighlightEvent(object Sender, int Line, ref bool Selected, ref TColor bgColor, ref TColor frColor);
  public delegate void TGetTokenHintEvent(object Sender, int TokenIndex, ref string HintText);
  /// <summary>
  /// Clearing Accept through the reference tells the caller to reject the bookmark.
  /// </summary>
  public delegate void TSetBookmarkEvent(object Snder, TBookmark Bookmark, ref bool Accept);
  /// <summary>
  /// CanSynchronize is passed by reference, so a handler can change the answer the caller reads
  /// back.
  /// </summary>
  public delegate void TCanSyncEditEvent(object Sender, TRangeList SyncList, ref bool CanSynchronize);
  public delegate void TOnGutterObjectClick(object Sender, int Line, TShiftState Shift);
  public enum TSyntSelectionMode : byte {
    msNone,
    msNormal,
    msColumn,
    msLine,
  }
  
  public enum TIncSearchState : byte {
    isStop,
    isStart,
    isStrChange,
  }
  
  public delegate void TIncSearchChangeEvent(object Sender, TIncSearchState State);
  public enum TAnimationType : byte {
    atNone,
    atCircle,
    atRect,
    atRoundRect,
    atEllipse,
    atCustom,
  }
  
  public delegate void TAnimateEvent(object Sender, TPoint Pt, int Size);
  public delegate void TDrawTokenEvent(object Sender, TRect Rect, TPoint TextPos, int CharCount);
  public enum TTextOperation : byte {
    toInsert,
    toDelete,
    toMoveCursor,
  }
  
  public enum TTabMode : byte {
    tmTabChar,
    tmSpaces,
    tmDialog,
    tmSmartTab,
  }
  
  /// <summary>
  /// Each member's position must match its bit in TSyntaxMemoOptions; for example, soGroupUndo at
  /// position 10 is 1024. Members must therefore be added, removed or moved in both enums together.
  /// </summary>
  public enum TSyntaxMemoOption : byte {
    soOverwriteBlocks,
    soPersistentBlocks,
    soEnableBlockSel,
    soDoubleClickLine,
    soKeepCaretInText,
    soCopyAsRTF,
    soHideSelection,
    soHideDynamic,
    soAutoIndentMode,
    soBackUnindent,
    soGroupUndo,
    soGroupRedo,
    soFixedLineHeight,
    soDragText,
    soCallapseEmptyLines,
    soAutoSelect,
    soKeepTrailingBlanks,
    soFloatMarkers,
    soUndoAfterSave,
    soDisableSelection,
    soAlwaysShowCaret,
    soDrawCurLineFocus,
    soHideCursorOnType,
    soScrollLastLine,
    soGreedySelect,
    soKeepSelMode,
    soSmartCaret,
    soBreakOnRightMargin,
    soOptimalFill,
  }
  
  [System.Serializable]
  [System.FlagsAttribute]
  [Borland.Delphi.TSetElementTypeAttribute(typeof(TSyntaxMemoOption))]
  public enum TSyntaxMemoOptions : uint {
    soOverwriteBlocks = 1,
    soPersistentBlocks = 2,
    soEnableBlockSel = 4,
    soDoubleClickLine = 8,
    soKeepCaretInText = 16,
    soCopyAsRTF = 32,
    soHideSelection = 64,
    soHideDynamic = 128,
    soAutoIndentMode = 256,
    soBackUnindent = 512,
    soGroupUndo = 1024,
    soGroupRedo = 2048,
    soFixedLineHeight = 4096,
    soDragText = 8192,
    soCallapseEmptyLines = 16384,
    soAutoSelect = 32768,
    soKeepTrailingBlanks = 65536,
    soFloatMarkers = 131072,
    soUndoAfterSave = 262144,
    soDisableSelection = 524288,
    soAlwaysShowCaret = 1048576,
    soDrawCurLineFocus = 2097152,
    soHideCursorOnType = 4194304,
    soScrollLastLine = 8388608,
    soGreedySelect = 16777216,
    soKeepSelMode = 33554432,
    soSmartCaret = 67108864,
    soBreakOnRightMargin = 134217728,
    soOptimalFill = 268435456,
  }
}
