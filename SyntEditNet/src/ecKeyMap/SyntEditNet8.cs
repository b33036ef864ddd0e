/*
 * Builds the editor's shared command table and a few helpers, each wrapped in a Unit class. Each
 * Unit's static constructor first forces the class constructors of the units it depends on, then
 * calls that unit's own init method. In ecKeyMap, the init fills the public ecCommands table with
 * one Add per editor command and registers Finalization so the table is freed at shutdown;
 * ecKeyToString turns a packed key value into display text. lorvoRo's constructor runs the
 * ecKeyMap and prileTor constructors among others, so their state exists before lorvoRo's own init
 * runs. ecCustDlg edits analyzer styles through a modal dialog, ecsnStyleEdit selects a color in a
 * color box, and lorvoRo holds style and paint constants plus a read-only check over a style list.
 */
namespace ecKeyMap {
  using Borland.Delphi;
  using Borland.Delphi.Imports;
  using Borland.Delphi.System;
  using Borland.Vcl.Classes;
  using Borland.Vcl.Dialogs;
  using Borland.Vcl.Menus;
  using Borland.Vcl.Windows;
  using ecCmdConst;
  using ecKeyMapDlg;
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  
  public class Unit {
    /// <summary>
    /// Shared command table. It is assigned only inside ecKeyMap(), which the static constructor
    /// calls, so code in other units must trigger this class constructor before reading it.
    /// lorvoRo's constructor does that with RunClassConstructor.
    /// </summary>
    public static TecCommands ecCommands;
    
    /// <summary>
    /// The RunClassConstructor calls initialize dependency units in the listed order before this
    /// unit's own init. ecCmdConst is forced here because every Add below reads its sm command
    /// constants, and those must already hold their values.
    /// </summary>
    static Unit() {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Contnrs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ecCmdConst.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ecKeyMapDlg.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Menus.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
      // Finalization is registered before ecKeyMap() creates the table. The shutdown handler
      // therefore refers to the static field and frees whatever object it holds when finalization
      // runs.
      Borland.Delphi.System.Unit.__FinalizeRecord(new _FinalizeHandler(Finalization));
      // Unit init, called last so that all the dependency units above are ready before any command
      // is added.
      ecKeyMap();
    }
    
    /// <summary>
    /// Key packs up to two shortcut values: the low 16 bits hold the first and the high 16 bits
    /// hold an optional second. Each part becomes text through the VCL ShortCutToText, and the two
    /// texts are joined with "+". For example, 0x4B404F gives the text of 0x404F, then "+", then
    /// the text of 0x4B.
    /// </summary>
    public static string ecKeyToString(uint Key) {
      TShortCut shortCut;
      string result;
      // Masking with 0xFFFF keeps only the low word. The first part is converted unconditionally,
      // even when it is zero.
      shortCut = ((TShortCut)(Key & 0xFFFF));
      result = Borland.Vcl.Menus.Unit.ShortCutToText(shortCut);
      // Shifting right by 16 leaves only the high word; for any key up to 0xFFFF this is zero.
      shortCut = ((TShortCut)(Key >> 0x10));
      // A zero high word means a single-part key, so no "+" suffix is added. 0x25 yields just the
      // text of 0x25.
      if (shortCut != 0) {
        result = (result + ("+" + Borland.Vcl.Menus.Unit.ShortCutToText(shortCut)));
      }
      return result;
    }
    
    /// <summary>
    /// Shutdown handler registered in the static constructor through __FinalizeRecord; it releases
    /// the table built by ecKeyMap().
    /// </summary>
    public static void Finalization() {
      try {
        ecCommands.Free();
      } finally {}
    }
    
    /// <summary>
    /// Creates the table and adds every editor command. Each Add passes the command constant, a
    /// caption, a hint, and two key values in the packed form that ecKeyToString reads. Many
    /// entries pass 0x0 for both key values. Calling this again would replace ecCommands with a new
    /// table without freeing the old one, so the static constructor is its only caller here.
    /// </summary>
    public static void ecKeyMap() {
      ecCommands = new TecCommands();
      // The plain cursor moves use small key values below 0x100. The later move, select and
      // column-select entries reuse these low bytes.
      ecCommands.Add(ecCmdConst.Unit.smLeft, "&Left", "Move cursor left one char", 0x25, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smRight, "&Right", "Move cursor right one char", 0x27, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smUp, "&Up", "Move cursor up one line", 0x26, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smDown, "&Down", "Move cursor down one line", 0x28, 0x0);
      // This key equals smLeft's 0x25 plus 0x4000, and smWordRight's 0x4027 likewise equals 0x27
      // plus 0x4000. Keep this relation in mind when changing either entry.
      ecCommands.Add(ecCmdConst.Unit.smWordLeft, "Word Left", "Move cursor left one word", 0x4025, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smWordRight, "Word Right", "Move cursor right one word", 0x4027, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smLineStart, "Begin of Line", "Move cursor to beginning of line", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smLineEnd, "End of Line", "Move cursor to end of line", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smPageUp, "Page Up", "Move cursor up one page", 0x21, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smPageDown, "Page Down", "Move cursor down one page", 0x22, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smPageLeft, "Page Left", "Move cursor right one page", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smPageRight, "Page Right", "Move cursor left one page", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smPageTop, "Top of Page", "Move cursor to top of page", 0x4021, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smPageBottom, "Bottom of Page", "Move cursor to bottom of page", 0x4022, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smEditorTop, "Begin of Text", "Move cursor to absolute beginning", 0x4024, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smEditorBottom, "End of Text", "Move cursor to absolute end", 0x4023, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smFirstLetter, "First Char", "Move cursor to first char of line", 0x24, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smLastLetter, "Last Char", "Move cursor to last char of line", 0x23, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smLeftUp, "Left-up", "Move cursor left and up at line start", 0x0, 0x0);
      // The selecting variants pass an empty caption, leaving only the hint text. Their keys are
      // the matching move key plus 0x2000: 0x25 becomes 0x2025, and 0x4025 becomes 0x6025 for
      // smSelWordLeft.
      ecCommands.Add(ecCmdConst.Unit.smSelLeft, "", "Move cursor and select left one char", 0x2025, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelRight, "", "Move cursor and select right one char", 0x2027, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelUp, "", "Move cursor and select up one line", 0x2026, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelDown, "", "Move cursor and select down one line", 0x2028, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelWordLeft, "", "Move cursor and select left one word", 0x6025, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelWordRight, "", "Move cursor and select right one word", 0x6027, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelLineStart, "", "Move cursor and select to beginning of line", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelLineEnd, "", "Move cursor and select to end of line", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelPageUp, "", "Move cursor and select up one page", 0x2021, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelPageDown, "", "Move cursor and select down one page", 0x2022, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelPageLeft, "", "Move cursor and select right one page", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelPageRight, "", "Move cursor and select left one page", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelPageTop, "", "Move cursor and select to top of page", 0x6021, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelPageBottom, "", "Move cursor and select to bottom of page", 0x6022, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelEditorTop, "", "Move cursor and select to absolute beginning", 0x6024, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelEditorBottom, "", "Move cursor and select to absolute end", 0x6023, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelFirstLetter, "", "Move cursor and select to first char of line", 0x2024, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelLastLetter, "", "Move cursor and select to last char of line", 0x2023, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelLeftUp, "", "Move cursor and select left and up at line start", 0x0, 0x0);
      // Column-select keys are the matching move key plus 0xA000: 0x25 becomes 0xA025, and the
      // word move 0x4025 becomes 0xE025.
      ecCommands.Add(ecCmdConst.Unit.smColSelLeft, "", "Move cursor and column select left one char", 0xA025, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelRight, "", "Move cursor and column select right one char", 0xA027, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelUp, "", "Move cursor and column select up one line", 0xA026, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelDown, "", "Move cursor and column select down one line", 0xA028, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelWordLeft, "", "Move cursor and column select left one word", 0xE025, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelWordRight, "", "Move cursor and column select right one word", 0xE027, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelLineStart, "", "Move cursor and column select to beginning of line", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelLineEnd, "", "Move cursor and column select to end of line", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelPageUp, "", "Move cursor and column select up one page", 0xA021, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelPageDown, "", "Move cursor and column select down one page", 0xA022, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelPageLeft, "", "Move cursor and column select right one page", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelPageRight, "", "Move cursor and column select left one page", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelPageTop, "", "Move cursor and column select to top of page", 0xE021, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelPageBottom, "", "Move cursor and column select to bottom of page", 0xE022, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelEditorTop, "", "Move cursor and column select to absolute beginning", 0xE024, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColSelEditorBottom, "", "Move cursor and column select to absolute end", 0xE023, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColFirstLetter, "", "Move cursor and column select to first char of line", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColLastLetter, "", "Move cursor and column select to last char of line", 0xA023, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColLeftUp, "", "Move cursor and column select left and up at line start", 0x0, 0x0);
      // Scroll entries keep the cursor still. Of the scroll commands, only smScrollUp and
      // smScrollDown get a key; they reuse the low bytes of smUp and smDown (0x26, 0x28) plus
      // 0x4000.
      ecCommands.Add(ecCmdConst.Unit.smScrollUp, "Scroll Up", "Scroll up one line leaving cursor position unchanged", 0x4026, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smScrollDown, "Scroll Down", "Scroll down one line leaving cursor position unchanged", 0x4028, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smScrollLeft, "Scroll Left", "Scroll left one char leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smScrollRight, "Scroll Right", "Scroll right one char leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smScrollPageUp, "Scroll Page Up", "Scroll up one page leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smScrollPageDown, "Scroll Page Down", "Scroll down one page leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smScrollPageLeft, "Scroll Page Left", "Scroll left one screen leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smScrollPageRight, "Scroll Page Right", "Scroll right one screen leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smScrollAbsUp, "Scroll to begin", "Scroll to absolute beginning leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smScrollAbsDown, "Scroll to end", "Scroll to absolute end leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smScrollAbsLeft, "Scroll to left", "Scroll to absolute left leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smScrollAbsRight, "Scroll to right", "Scroll to absolute right leaving cursor position unchanged", 0x0, 0x0);
      // smCopy, smPaste and smUndo are the entries here that fill the fifth argument, giving each
      // one a second key value. The other clipboard and edit commands pass 0x0 there.
      ecCommands.Add(ecCmdConst.Unit.smCopy, "&Copy", "Copy selection to clipboard", 0x4043, 0x402D);
      ecCommands.Add(ecCmdConst.Unit.smCut, "Cu&t", "Cut selection to clipboard", 0x4058, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smPaste, "&Paste", "Paste clipboard to current position", 0x4056, 0x202D);
      ecCommands.Add(ecCmdConst.Unit.smUndo, "&Undo", "Perform undo if available", 0x405A, 0x8008);
      ecCommands.Add(ecCmdConst.Unit.smRedo, "&Redo", "Perform redo if available", 0x605A, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSelectAll, "Select &All", "Select entire contents of editor, cursor to end", 0x4041, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smClearSelection, "&Delete", "Delete current selection", 0x402E, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smCopyAsRTF, "Copy As RTF", "Copy to clipboard in RTF format", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smDeleteLastChar, "Back Delete Char", "Delete last char (i.e. backspace key)", 0x8, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smDeleteChar, "Delete Char", "Delete char at cursor (i.e. delete key)", 0x2E, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smDeleteWord, "Delete Word", "Delete from cursor to next word", 0x4054, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smDeleteLastWord, "Back Delete Word", "Delete from cursor to start of word", 0x4008, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smDeleteBOL, "Delete to Line Begin", "Delete from cursor to beginning of line", 0x4042, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smDeleteEOL, "Delete to Line End", "Delete from cursor to end of line", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smDeleteLine, "Delete Line", "Delete current line", 0x4059, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smClearAll, "Clear all", "Delete everything", 0x0, 0x0);
      // Line break, tab and backspace use single small key values, with no added high bits, like
      // the plain cursor moves.
      ecCommands.Add(ecCmdConst.Unit.smLineBreak, "New Line", "Break line at current position, move caret to new line", 0xD, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smInsertLine, "", "Break line at current position, leave caret", 0x404E, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smBlockIndent, "&Indent", "Indent selection", 0x4009, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smBlockUnindent, "&Unindent", "Unindent selection", 0x2009, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smTab, "", "Tab key", 0x9, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smTabChar, "", "Insert Tab char", 0x4049, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smInsertMode, "Insert Mode", "Set insert mode", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smOverwriteMode, "Overwrite Mode", "Set overwrite mode", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smToggleMode, "Toggle Insert Mode", "Toggle insert/overwrite mode", 0x2D, 0x0);
      // These three values exceed 0xFFFF, so ecKeyToString renders them as two parts. All three
      // share the low word 0x404F and differ only in the high word (0x4B, 0x43, 0x4C). Changing
      // the shared low word affects all three entries.
      ecCommands.Add(ecCmdConst.Unit.smNormalSelect, "Normal Selection", "Normal selection mode", 0x4B404F, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smColumnSelect, "Column Selection", "Column selection mode", 0x43404F, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smLineSelect, "Line Selection", "Line selection mode", 0x4C404F, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smUpperCase, "Word Upper Case", "Upper case to current or previous word", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smLowerCase, "Word Lower Case", "Lower case to current or previous word", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smToggleCase, "Word Toggle Case", "Toggle case to current or previous word", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smTitleCase, "Word Title Case", "Title case to current or previous word", 0x0, 0x0);
      // Two-part keys again. Both share the low word 0x404B, and their high words are 0x4E and
      // 0x4F.
      ecCommands.Add(ecCmdConst.Unit.smUpperCaseBlock, "Selection Upper Case", "Upper case to current selection or current char", 0x4E404B, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smLowerCaseBlock, "Selection Lower Case", "Lower case to current selection or current char", 0x4F404B, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smToggleCaseBlock, "Selection Toggle Case", "Toggle case to current selection or current char", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smTitleCaseBlock, "Selection Title Case", "Title case to current selection", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smToggleCollapse, "Toggle Collapse", "Collapse/expand block at current line", 0x40BB, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smCollapse, "Collapse", "Collapse block at current line", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smExpand, "Expand", "Expand block at current line", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smFullCollapse, "Full Collapse", "Collapse all blocks in the text", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smFullExpand, "Full Expand", "Expand all collapsed blocks in the text", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smCollapseSelection, "Collapse Selection", "Collapse selected block", 0x0, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smToggleNonPrinted, "Show Non Printed", "Show/Hide non printed text/characters", 0x0, 0x0);
      // The goto-bookmark keys run 0x4030 to 0x4039, so the low byte is 0x30 plus the bookmark
      // number. The toggle entries below add 0x2000 to each, giving 0x6030 to 0x6039. Keep both
      // runs aligned with the numbers in the captions.
      ecCommands.Add(ecCmdConst.Unit.smGotoBookmark0, "Goto Bookmark 0", "Goto Bookmark 0", 0x4030, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smGotoBookmark1, "Goto Bookmark 1", "Goto Bookmark 1", 0x4031, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smGotoBookmark2, "Goto Bookmark 2", "Goto Bookmark 2", 0x4032, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smGotoBookmark3, "Goto Bookmark 3", "Goto Bookmark 3", 0x4033, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smGotoBookmark4, "Goto Bookmark 4", "Goto Bookmark 4", 0x4034, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smGotoBookmark5, "Goto Bookmark 5", "Goto Bookmark 5", 0x4035, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smGotoBookmark6, "Goto Bookmark 6", "Goto Bookmark 6", 0x4036, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smGotoBookmark7, "Goto Bookmark 7", "Goto Bookmark 7", 0x4037, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smGotoBookmark8, "Goto Bookmark 8", "Goto Bookmark 8", 0x4038, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smGotoBookmark9, "Goto Bookmark 9", "Goto Bookmark 9", 0x4039, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSetBookmark0, "Toggle Bookmark 0", "Toggle Bookmark 0", 0x6030, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSetBookmark1, "Toggle Bookmark 1", "Toggle Bookmark 1", 0x6031, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSetBookmark2, "Toggle Bookmark 2", "Toggle Bookmark 2", 0x6032, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSetBookmark3, "Toggle Bookmark 3", "Toggle Bookmark 3", 0x6033, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSetBookmark4, "Toggle Bookmark 4", "Toggle Bookmark 4", 0x6034, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSetBookmark5, "Toggle Bookmark 5", "Toggle Bookmark 5", 0x6035, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSetBookmark6, "Toggle Bookmark 6", "Toggle Bookmark 6", 0x6036, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSetBookmark7, "Toggle Bookmark 7", "Toggle Bookmark 7", 0x6037, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSetBookmark8, "Toggle Bookmark 8", "Toggle Bookmark 8", 0x6038, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSetBookmark9, "Toggle Bookmark 9", "Toggle Bookmark 9", 0x6039, 0x0);
      // The marker keys reuse low bytes 0x24 and 0x23, seen on smFirstLetter and smLastLetter,
      // with 0x8000 or 0xA000 added instead of 0x4000 or 0x2000.
      ecCommands.Add(ecCmdConst.Unit.smDropMarker, "Drop marker", "Drops marker to the current position", 0x8024, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smCollectMarker, "Collect marker", "Collect marker (jump back)", 0x8023, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smSwapMarker, "Swap marker", "Swap marker (keep position, jump back)", 0xA024, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smChangeRangeSide, "Jump to matching bracket", "Jump to matching bracket (change range side)", 0x40DB, 0x0);
      ecCommands.Add(ecCmdConst.Unit.smIncrementalSearch, "Incremental Search", "Incremental Search", 0x4045, 0x0);
    }
  }
}


namespace prileTor {
  using Borland.Delphi;
  using Borland.Delphi.Imports;
  using Borland.Delphi.System;
  using Borland.Vcl.Clipbrd;
  using Borland.Vcl.Contnrs;
  using Borland.Vcl.Controls;
  using ecLists;
  using evriLin;
  using ixteLio;
  using lorvoRo;
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  
  /// <summary>
  /// Unit with an empty init. Its only effect is that its static constructor forces the listed
  /// dependency units. lorvoRo relies on that when it runs this constructor.
  /// </summary>
  public class Unit {
    public static void prileTor() {
    }
    
    /// <summary>
    /// Dependencies are forced in the listed order, then the empty init prileTor() is called.
    /// </summary>
    static Unit() {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(evriLin.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Clipbrd.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Contnrs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
      prileTor();
    }
  }
}


namespace ecsnStyleEdit {
  using Borland.Delphi;
  using Borland.Delphi.Imports;
  using Borland.Delphi.System;
  using Borland.Vcl.ExtCtrls;
  using Borland.Vcl.Graphics;
  using ixteLio;
  using lorvoRo;
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  
  /// <summary>
  /// Holds SetColorBox. The static constructor forces the VCL units and ixteLio before calling the
  /// empty init.
  /// </summary>
  public class Unit {
    static Unit() {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
      ecsnStyleEdit();
    }
    
    /// <summary>
    /// Selects Color in ColorBox and makes sure the box repaints even when the selection index ends
    /// up unchanged.
    /// </summary>
    public static void SetColorBox(TColorBox ColorBox, Borland.Vcl.Graphics.TColor Color) {
      int oldIndex;
      // Stores a fixed value as the object of item 0 before the selection changes. This requires
      // the box to already have at least one item.
      ColorBox.Items.set_Objects(0, 65793u);
      // Records the index before assigning Selected, so the next test can tell whether the
      // assignment moved the selection.
      oldIndex = ColorBox.ItemIndex;
      ColorBox.Selected = Color;
      // If the index did not change, for example when Color maps to the item that is already
      // selected, Invalidate forces a repaint.
      if (oldIndex == ColorBox.ItemIndex) {
        ColorBox.Invalidate();
      }
    }
    
    public static void ecsnStyleEdit() {
    }
  }
}


namespace ecCustDlg {
  using Borland.Delphi;
  using Borland.Delphi.Imports;
  using Borland.Delphi.System;
  using Borland.Vcl.Forms;
  using ecPropManager;
  using ixteLio;
  using lorvoRo;
  using ecsnStyleEdit;
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  
  public class Unit {
    /// <summary>
    /// Edits a copy of the analyzer's styles in a modal dialog. The changes are copied back into
    /// Synt only when the dialog returns mrOk. On any other result Synt is left untouched,
    /// and the result is returned as false.
    /// </summary>
    public static bool CustomizeHighlightingStyles(TSyntAnalyzer Synt) {
      bool result;
      TCustomSyntDlg SyntDlg;
      // The dialog is created with a null owner, so no owner component frees it. The finally block
      // below is what releases it.
      SyntDlg = new TCustomSyntDlg(null);
      try {
        // Synt is only read here; the dialog works on its own FSynt object until the result is
        // known.
        SyntDlg.FSynt.Assign(Synt);
        // Only mrOk counts as acceptance. Cancel, closing the window, or any other modal result
        // leaves result false.
        result = (SyntDlg.ShowModal() == Borland.Vcl.Controls.Unit.mrOk);
        if (result) {
          Synt.Assign(SyntDlg.FSynt);
        }
      } finally {
        // Runs on every path, including when Assign or ShowModal throws. In that case the
        // exception propagates and nothing is returned.
        SyntDlg.Free();
      }
      return result;
    }
    
    /// <summary>
    /// Forces the VCL units, ixteLio, lorvoRo, ecsnStyleEdit and ecPropManager before the empty
    /// init. The dialog code above therefore runs with those units already initialized.
    /// </summary>
    static Unit() {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ecsnStyleEdit.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Unit).TypeHandle);
      ecCustDlg();
    }
    
    public static void ecCustDlg() {
    }
  }
}


namespace lorvoRo {
  using Borland.Delphi;
  using Borland.Delphi.Imports;
  using Borland.Delphi.System;
  using Borland.Vcl.Classes;
  using Borland.Vcl.Controls;
  using Borland.Vcl.Dialogs;
  using Borland.Vcl.Forms;
  using Borland.Vcl.Graphics;
  using Borland.Vcl.Menus;
  using Borland.Vcl.Messages;
  using Borland.Vcl.StdCtrls;
  using Borland.Vcl.Windows;
  using ecCmdConst;
  using prileTor;
  using ecKeyMap;
  using ecLists;
  using evriLin;
  using ixteLio;
  using ecSyntGramma;
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  
  /// <summary>
  /// Holds style and paint constants, the NULL field and the read-only check for style lists. Its
  /// static constructor forces the largest set of dependencies here, including ecKeyMap and
  /// prileTor.
  /// </summary>
  public class Unit {
    /// <summary>
    /// The first group of pt values (0 to 3) forms one enumeration, with ptHide as 0.
    /// </summary>
    public const byte ptHide = 0;
    
    public const byte ptCustom = 1;
    
    public const byte ptCodeTemplate = 2;
    
    public const byte ptAutoComplete = 3;
    
    /// <summary>
    /// The sl values are single-bit flags (1, 2, 4, 8, 16, 32, 64), so they can be combined with OR
    /// and tested with AND.
    /// </summary>
    public const byte slSubLexer = 1;
    
    public const byte slTextRange = 2;
    
    public const byte slToken = 4;
    
    public const byte slDynoRange = 8;
    
    public const byte slUserRange = 16;
    
    public const byte slEventHandle = 32;
    
    public const byte slSearchMarks = 64;
    
    /// <summary>
    /// 255 sets all eight bits, covering every sl flag above plus the unused high bit.
    /// </summary>
    public const byte slAllStyles = 255;
    
    /// <summary>
    /// 55 is 0x37, which is slSubLexer | slTextRange | slToken | slUserRange | slEventHandle
    /// (1+2+4+16+32). It leaves out slDynoRange (8) and slSearchMarks (64).
    /// </summary>
    public const byte slPrintable = 55;
    
    /// <summary>
    /// Same mask as slPrintable, 55. Changing one does not change the other.
    /// </summary>
    public const byte slExported = 55;
    
    /// <summary>
    /// The second pt group runs from 1 to 6 and shares values 1 to 3 with ptCustom, ptCodeTemplate
    /// and ptAutoComplete. A bare byte value therefore does not show which group it came from.
    /// </summary>
    public const byte ptDrawing = 1;
    
    public const byte ptLineHeight = 2;
    
    public const byte ptMouseToText = 3;
    
    public const byte ptTextToMouse = 4;
    
    public const byte ptTestOverCollapsed = 5;
    
    public const byte ptTestOverImage = 6;
    
    /// <summary>
    /// Set to 0 at the start of the static constructor, before any dependency unit is forced.
    /// </summary>
    internal static int NULL;
    
    static Unit() {
      // Assigned first, so NULL is already 0 when the dependency constructors below run and
      // possibly call back into this unit.
      NULL = 0;
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Menus.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(evriLin.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ecKeyMap.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ecLists.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Math.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Clipbrd.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Printers.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Contnrs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdActns.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.FlatSB.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ecCmdConst.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(prileTor.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ImgList.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ecSyntGramma.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ActnList.Unit).TypeHandle);
      lorvoRo();
    }
    
    /// <summary>
    /// Returns true as soon as any entry's Style has ReadOnly set, and false for an empty list or
    /// when none do. Every item must be a TStyleEntry with a non-null Style: the as cast yields
    /// null for any other type, and the member access then throws.
    /// </summary>
    internal static bool HasReadOnly(TList Styles) {
      int limit;
      int i;
      TStyleEntry e;
      // limit starts at the last index, Count - 1. For Count 0 it is -1, the check below fails,
      // and the loop is skipped.
      limit = (Styles.Count - 1);
      i = 0;
      // When the list is not empty, limit becomes Count and the do-while stops when i reaches it.
      // For Count 3 it visits i = 0, 1 and 2.
      if (limit >= i) {
        limit = (limit + 1);
        do {
          e = Styles.get_Items(i) as TStyleEntry;
          // An early return stops at the first read-only entry, so later entries are not examined.
          if (e.Style.ReadOnly) {
            return true;
          }
          i = (i + 1);
        } while (i != limit);
      }
      // Reached only when no entry was read-only, including the empty-list case.
      return false;
    }
    
    /// <summary>
    /// Empty unit init, called last by the static constructor after all dependency units have been
    /// forced.
    /// </summary>
    public static void lorvoRo() {
    }
  }
}
