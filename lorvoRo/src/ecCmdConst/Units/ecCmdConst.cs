/*
 * Defines the numeric command codes for an editor as public constants; the class has no logic
 * apart from its static constructor and an empty Initialize. The codes fall into ranges: cursor
 * movement at 1–20, the same moves while extending a normal selection at 100–120 or a column
 * selection at 200–220, then clipboard, scrolling, editing, case, bookmark, marker, folding and
 * search commands from 301 upward.
 */
namespace ecCmdConst.Units {
using static Borland.Delphi.Units.System;

using static System.Runtime.CompilerServices.RuntimeHelpers;
public sealed class ecCmdConst {
  // ecCmdConst //

  public const byte
    smLeft = 1, 
    smRight = 2, 
    smUp = 3, 
    smDown = 4, 
    smWordLeft = 5, 
    smWordRight = 6, 
    smLineStart = 7, 
    smLineEnd = 8, 
    smPageUp = 9, 
    smPageDown = 10, 
    smPageLeft = 11, 
    smPageRight = 12, 
    smPageTop = 13, 
    smPageBottom = 14, 
    smEditorTop = 15, 
    smEditorBottom = 16, 
    smGotoXY = 17, 
    smFirstLetter = 18, 
    smLastLetter = 19, 
    smLeftUp = 20,

    smSelection = 100, 
    smSelLeft = 101, 
    smSelRight = 102, 
    smSelUp = 103, 
    smSelDown = 104, 
    smSelWordLeft = 105, 
    smSelWordRight = 106, 
    smSelLineStart = 107, 
    smSelLineEnd = 108, 
    smSelPageUp = 109, 
    smSelPageDown = 110, 
    smSelPageLeft = 111, 
    smSelPageRight = 112, 
    smSelPageTop = 113, 
    smSelPageBottom = 114, 
    smSelEditorTop = 115, 
    smSelEditorBottom = 116, 
    smSelGotoXY = 117, 
    smSelFirstLetter = 118, 
    smSelLastLetter = 119, 
    smSelLeftUp = 120;

  /// <summary>
  /// The column group keeps a +200 offset, so smWordRight 6 pairs with smColSelWordRight 206. Its
  /// top value, 220, is still below the byte limit of 255. Codes from 301 onward exceed that limit
  /// and are declared as ushort.
  /// </summary>
  public const byte
    smColSelection = 200, 
    smColSelLeft = 201, 
    smColSelRight = 202, 
    smColSelUp = 203, 
    smColSelDown = 204, 
    smColSelWordLeft = 205, 
    smColSelWordRight = 206, 
    smColSelLineStart = 207, 
    smColSelLineEnd = 208, 
    smColSelPageUp = 209, 
    smColSelPageDown = 210, 
    smColSelPageLeft = 211, 
    smColSelPageRight = 212, 
    smColSelPageTop = 213, 
    smColSelPageBottom = 214, 
    smColSelEditorTop = 215, 
    smColSelEditorBottom = 216, 
    smColSelGotoXY = 217, 
    smColFirstLetter = 218, 
    smColLastLetter = 219, 
    smColLeftUp = 220;

  public const ushort
    smCopy = 301, 
    smCut = 302, 
    smPaste = 303, 
    smUndo = 304, 
    smRedo = 305, 
    smSelectAll = 306, 
    smClearSelection = 307, 
    smCopyAsRTF = 308;

  public const ushort
    smScrollUp = 311, 
    smScrollDown = 312, 
    smScrollLeft = 313, 
    smScrollRight = 314, 
    smScrollPageUp = 315, 
    smScrollPageDown = 316, 
    smScrollPageLeft = 317, 
    smScrollPageRight = 318, 
    smScrollAbsUp = 319, 
    smScrollAbsDown = 320, 
    smScrollAbsLeft = 321, 
    smScrollAbsRight = 322;

  /// <summary>
  /// Values are not ordered by declaration: these mode codes, 371–376, come before the delete group
  /// at 331–342.
  /// </summary>
  public const ushort
    smInsertMode = 371, 
    smOverwriteMode = 372, 
    smToggleMode = 373, 
    smNormalSelect = 374, 
    smColumnSelect = 375, 
    smLineSelect = 376;

  public const ushort
    smDeleteLastChar = 331, 
    smDeleteChar = 332, 
    smDeleteWord = 333, 
    smDeleteLastWord = 334, 
    smDeleteBOL = 335, 
    smDeleteEOL = 336, 
    smDeleteLine = 337, 
    smClearAll = 338, 
    smLineBreak = 339, 
    smInsertLine = 340, 
    smChar = 341, 
    smString = 342;

  public const ushort
    smBlockIndent = 350, 
    smBlockUnindent = 351, 
    smTab = 352, 
    smTabChar = 353;

  public const ushort
    smUpperCase = 360, 
    smLowerCase = 361, 
    smToggleCase = 362, 
    smTitleCase = 363, 
    smUpperCaseBlock = 365, 
    smLowerCaseBlock = 366, 
    smToggleCaseBlock = 367, 
    smTitleCaseBlock = 368;

  /// <summary>
  /// A go-to code is 401 plus the bookmark digit and a set code is 411 plus the digit, so bookmark
  /// 7 uses 408 and 418.
  /// </summary>
  public const ushort
    smGotoBookmark0 = 401, 
    smGotoBookmark1 = 402, 
    smGotoBookmark2 = 403, 
    smGotoBookmark3 = 404, 
    smGotoBookmark4 = 405, 
    smGotoBookmark5 = 406, 
    smGotoBookmark6 = 407, 
    smGotoBookmark7 = 408, 
    smGotoBookmark8 = 409, 
    smGotoBookmark9 = 410, 
    smSetBookmark0 = 411, 
    smSetBookmark1 = 412, 
    smSetBookmark2 = 413, 
    smSetBookmark3 = 414, 
    smSetBookmark4 = 415, 
    smSetBookmark5 = 416, 
    smSetBookmark6 = 417, 
    smSetBookmark7 = 418, 
    smSetBookmark8 = 419, 
    smSetBookmark9 = 420;

  public const ushort
    smDropMarker = 430, 
    smCollectMarker = 431, 
    smSwapMarker = 432, 
    smChangeRangeSide = 433;

  public const ushort
    smToggleCollapse = 520, 
    smCollapse = 521, 
    smExpand = 522, 
    smFullCollapse = 523, 
    smFullExpand = 524, 
    smCollapseSelection = 525;

  public const ushort
    smToggleNonPrinted = 530;

  public const ushort
    smIncrementalSearch = 550;

  /// <summary>
  /// Forces the System unit's class constructor to run before the empty Initialize is called.
  /// </summary>
  static ecCmdConst() {
    RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    Initialize();
  }
  public static void Initialize() {
  }
}
}
