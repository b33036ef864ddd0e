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
    public static TecCommands ecCommands;
    
    /// <summary>
    /// The runtime and every unit this one depends on are initialised first, because the command
    /// table built at the end relies on them being ready. The finalizer is registered before the
    /// table is built, so the table is freed when the runtime finalises units.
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
      // Registers Finalization so that the command table created by ecKeyMap below is released at
      // shutdown.
      Borland.Delphi.System.Unit.__FinalizeRecord(new _FinalizeHandler(Finalization));
      ecKeyMap();
    }
    
    /// <summary>
    /// Turns a stored shortcut value into readable text. The low 16 bits hold the first shortcut
    /// and the high 16 bits hold an optional second keystroke of a two-key sequence. For example,
    /// 0x4B404F splits into 0x404F for the first key and 0x4B for the second, and the text is
    /// joined with "+".
    /// </summary>
    public static string ecKeyToString(uint Key) {
      TShortCut shortCut;
      string result;
      shortCut = ((TShortCut)(Key & 0xFFFF));
      result = Borland.Vcl.Menus.Unit.ShortCutToText(shortCut);
      // The shift leaves only the upper half. A value that fits in 16 bits yields zero here, so no
      // second part is appended.
      shortCut = ((TShortCut)(Key >> 0x10));
      // A zero upper half means a single-key shortcut. Skipping it avoids appending the text for
      // an empty shortcut after the "+".
      if (shortCut != 0) {
        result = (result + ("+" + Borland.Vcl.Menus.Unit.ShortCutToText(shortCut)));
      }
      return result;
    }
    
    /// <summary>
    /// Releases the shared command table. The empty finally block keeps the unit's finalization
    /// shape. Nothing else is cleaned up here.
    /// </summary>
    public static void Finalization() {
      try {
        ecCommands.Free();
      } finally {}
    }
    
    /// <summary>
    /// Builds the global command table once, from the static constructor. Codes are grouped in
    /// blocks: 1 to 20 move the cursor, 101 to 120 do the same moves while extending a normal
    /// selection, and 201 to 220 extend a column selection. Within each block the offset from the
    /// block base is the same for a given move, so 5, 105 and 205 are all "word left". Code 17 and
    /// its counterparts 117 and 217 are not registered.
    /// </summary>
    public static void ecKeyMap() {
      ecCommands = new TecCommands();
      // Each call takes the command code, a display name, a description and two shortcut values. A
      // zero shortcut means the command has no default key. The second value is an alternative
      // binding and is zero for most commands.
      ecCommands.Add(1, "&Left", "Move cursor left one char", 0x25, 0x0);
      ecCommands.Add(2, "&Right", "Move cursor right one char", 0x27, 0x0);
      ecCommands.Add(3, "&Up", "Move cursor up one line", 0x26, 0x0);
      ecCommands.Add(4, "&Down", "Move cursor down one line", 0x28, 0x0);
      ecCommands.Add(5, "Word Left", "Move cursor left one word", 0x4025, 0x0);
      ecCommands.Add(6, "Word Right", "Move cursor right one word", 0x4027, 0x0);
      ecCommands.Add(7, "Begin of Line", "Move cursor to beginning of line", 0x0, 0x0);
      ecCommands.Add(8, "End of Line", "Move cursor to end of line", 0x0, 0x0);
      ecCommands.Add(9, "Page Up", "Move cursor up one page", 0x21, 0x0);
      ecCommands.Add(10, "Page Down", "Move cursor down one page", 0x22, 0x0);
      ecCommands.Add(11, "Page Left", "Move cursor right one page", 0x0, 0x0);
      ecCommands.Add(12, "Page Right", "Move cursor left one page", 0x0, 0x0);
      ecCommands.Add(13, "Top of Page", "Move cursor to top of page", 0x4021, 0x0);
      ecCommands.Add(14, "Bottom of Page", "Move cursor to bottom of page", 0x4022, 0x0);
      ecCommands.Add(15, "Begin of Text", "Move cursor to absolute beginning", 0x4024, 0x0);
      ecCommands.Add(16, "End of Text", "Move cursor to absolute end", 0x4023, 0x0);
      ecCommands.Add(18, "First Char", "Move cursor to first char of line", 0x24, 0x0);
      ecCommands.Add(19, "Last Char", "Move cursor to last char of line", 0x23, 0x0);
      ecCommands.Add(20, "Left-up", "Move cursor left and up at line start", 0x0, 0x0);
      // Selection variants have an empty display name and are described only by their text. Their
      // codes are the plain move code plus 100.
      ecCommands.Add(101, "", "Move cursor and select left one char", 0x2025, 0x0);
      ecCommands.Add(102, "", "Move cursor and select right one char", 0x2027, 0x0);
      ecCommands.Add(103, "", "Move cursor and select up one line", 0x2026, 0x0);
      ecCommands.Add(104, "", "Move cursor and select down one line", 0x2028, 0x0);
      ecCommands.Add(105, "", "Move cursor and select left one word", 0x6025, 0x0);
      ecCommands.Add(106, "", "Move cursor and select right one word", 0x6027, 0x0);
      ecCommands.Add(107, "", "Move cursor and select to beginning of line", 0x0, 0x0);
      ecCommands.Add(108, "", "Move cursor and select to end of line", 0x0, 0x0);
      ecCommands.Add(109, "", "Move cursor and select up one page", 0x2021, 0x0);
      ecCommands.Add(110, "", "Move cursor and select down one page", 0x2022, 0x0);
      ecCommands.Add(111, "", "Move cursor and select right one page", 0x0, 0x0);
      ecCommands.Add(112, "", "Move cursor and select left one page", 0x0, 0x0);
      ecCommands.Add(113, "", "Move cursor and select to top of page", 0x6021, 0x0);
      ecCommands.Add(114, "", "Move cursor and select to bottom of page", 0x6022, 0x0);
      ecCommands.Add(115, "", "Move cursor and select to absolute beginning", 0x6024, 0x0);
      ecCommands.Add(116, "", "Move cursor and select to absolute end", 0x6023, 0x0);
      ecCommands.Add(118, "", "Move cursor and select to first char of line", 0x2024, 0x0);
      ecCommands.Add(119, "", "Move cursor and select to last char of line", 0x2023, 0x0);
      ecCommands.Add(120, "", "Move cursor and select left and up at line start", 0x0, 0x0);
      // Column-selection variants use the plain move code plus 200. Some of them, such as 218,
      // have no default shortcut even though the matching normal-selection command has one.
      ecCommands.Add(201, "", "Move cursor and column select left one char", 0xA025, 0x0);
      ecCommands.Add(202, "", "Move cursor and column select right one char", 0xA027, 0x0);
      ecCommands.Add(203, "", "Move cursor and column select up one line", 0xA026, 0x0);
      ecCommands.Add(204, "", "Move cursor and column select down one line", 0xA028, 0x0);
      ecCommands.Add(205, "", "Move cursor and column select left one word", 0xE025, 0x0);
      ecCommands.Add(206, "", "Move cursor and column select right one word", 0xE027, 0x0);
      ecCommands.Add(207, "", "Move cursor and column select to beginning of line", 0x0, 0x0);
      ecCommands.Add(208, "", "Move cursor and column select to end of line", 0x0, 0x0);
      ecCommands.Add(209, "", "Move cursor and column select up one page", 0xA021, 0x0);
      ecCommands.Add(210, "", "Move cursor and column select down one page", 0xA022, 0x0);
      ecCommands.Add(211, "", "Move cursor and column select right one page", 0x0, 0x0);
      ecCommands.Add(212, "", "Move cursor and column select left one page", 0x0, 0x0);
      ecCommands.Add(213, "", "Move cursor and column select to top of page", 0xE021, 0x0);
      ecCommands.Add(214, "", "Move cursor and column select to bottom of page", 0xE022, 0x0);
      ecCommands.Add(215, "", "Move cursor and column select to absolute beginning", 0xE024, 0x0);
      ecCommands.Add(216, "", "Move cursor and column select to absolute end", 0xE023, 0x0);
      ecCommands.Add(218, "", "Move cursor and column select to first char of line", 0x0, 0x0);
      ecCommands.Add(219, "", "Move cursor and column select to last char of line", 0xA023, 0x0);
      ecCommands.Add(220, "", "Move cursor and column select left and up at line start", 0x0, 0x0);
      // Scroll commands change the view without moving the caret. Only scroll up and scroll down
      // get default keys.
      ecCommands.Add(311, "Scroll Up", "Scroll up one line leaving cursor position unchanged", 0x4026, 0x0);
      ecCommands.Add(312, "Scroll Down", "Scroll down one line leaving cursor position unchanged", 0x4028, 0x0);
      ecCommands.Add(313, "Scroll Left", "Scroll left one char leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(314, "Scroll Right", "Scroll right one char leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(315, "Scroll Page Up", "Scroll up one page leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(316, "Scroll Page Down", "Scroll down one page leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(317, "Scroll Page Left", "Scroll left one screen leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(318, "Scroll Page Right", "Scroll right one screen leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(319, "Scroll to begin", "Scroll to absolute beginning leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(320, "Scroll to end", "Scroll to absolute end leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(321, "Scroll to left", "Scroll to absolute left leaving cursor position unchanged", 0x0, 0x0);
      ecCommands.Add(322, "Scroll to right", "Scroll to absolute right leaving cursor position unchanged", 0x0, 0x0);
      // The clipboard and undo commands are registered after the scroll block even though their
      // codes are lower. Registration order does not follow code order, so nothing here should
      // assume a sorted list.
      ecCommands.Add(301, "&Copy", "Copy selection to clipboard", 0x4043, 0x402D);
      ecCommands.Add(302, "Cu&t", "Cut selection to clipboard", 0x4058, 0x0);
      ecCommands.Add(303, "&Paste", "Paste clipboard to current position", 0x4056, 0x202D);
      // Undo carries an alternative binding in the fifth argument, as Copy and Paste do above.
      ecCommands.Add(304, "&Undo", "Perform undo if available", 0x405A, 0x8008);
      ecCommands.Add(305, "&Redo", "Perform redo if available", 0x605A, 0x0);
      ecCommands.Add(306, "Select &All", "Select entire contents of editor, cursor to end", 0x4041, 0x0);
      ecCommands.Add(307, "&Delete", "Delete current selection", 0x402E, 0x0);
      ecCommands.Add(308, "Copy As RTF", "Copy to clipboard in RTF format", 0x0, 0x0);
      ecCommands.Add(331, "Back Delete Char", "Delete last char (i.e. backspace key)", 0x8, 0x0);
      ecCommands.Add(332, "Delete Char", "Delete char at cursor (i.e. delete key)", 0x2E, 0x0);
      ecCommands.Add(333, "Delete Word", "Delete from cursor to next word", 0x4054, 0x0);
      ecCommands.Add(334, "Back Delete Word", "Delete from cursor to start of word", 0x4008, 0x0);
      ecCommands.Add(335, "Delete to Line Begin", "Delete from cursor to beginning of line", 0x4042, 0x0);
      ecCommands.Add(336, "Delete to Line End", "Delete from cursor to end of line", 0x0, 0x0);
      ecCommands.Add(337, "Delete Line", "Delete current line", 0x4059, 0x0);
      ecCommands.Add(338, "Clear all", "Delete everything", 0x0, 0x0);
      ecCommands.Add(339, "New Line", "Break line at current position, move caret to new line", 0xD, 0x0);
      ecCommands.Add(340, "", "Break line at current position, leave caret", 0x404E, 0x0);
      ecCommands.Add(350, "&Indent", "Indent selection", 0x4009, 0x0);
      ecCommands.Add(351, "&Unindent", "Unindent selection", 0x2009, 0x0);
      ecCommands.Add(352, "", "Tab key", 0x9, 0x0);
      ecCommands.Add(353, "", "Insert Tab char", 0x4049, 0x0);
      ecCommands.Add(371, "Insert Mode", "Set insert mode", 0x0, 0x0);
      ecCommands.Add(372, "Overwrite Mode", "Set overwrite mode", 0x0, 0x0);
      ecCommands.Add(373, "Toggle Insert Mode", "Toggle insert/overwrite mode", 0x2D, 0x0);
      // These three mode commands use two-key sequences. The same first key, 0x404F, sits in the
      // low half, and 0x4B, 0x43 or 0x4C in the high half tells them apart.
      ecCommands.Add(374, "Normal Selection", "Normal selection mode", 0x4B404F, 0x0);
      ecCommands.Add(375, "Column Selection", "Column selection mode", 0x43404F, 0x0);
      ecCommands.Add(376, "Line Selection", "Line selection mode", 0x4C404F, 0x0);
      ecCommands.Add(360, "Word Upper Case", "Upper case to current or previous word", 0x0, 0x0);
      ecCommands.Add(361, "Word Lower Case", "Lower case to current or previous word", 0x0, 0x0);
      ecCommands.Add(362, "Word Toggle Case", "Toggle case to current or previous word", 0x0, 0x0);
      ecCommands.Add(363, "Word Title Case", "Title case to current or previous word", 0x0, 0x0);
      // These are also two-key sequences. They share the first key 0x404B and differ only in the
      // second key held in the upper 16 bits.
      ecCommands.Add(365, "Selection Upper Case", "Upper case to current selection or current char", 0x4E404B, 0x0);
      ecCommands.Add(366, "Selection Lower Case", "Lower case to current selection or current char", 0x4F404B, 0x0);
      ecCommands.Add(367, "Selection Toggle Case", "Toggle case to current selection or current char", 0x0, 0x0);
      ecCommands.Add(368, "Selection Title Case", "Title case to current selection", 0x0, 0x0);
      ecCommands.Add(520, "Toggle Collapse", "Collapse/expand block at current line", 0x40BB, 0x0);
      ecCommands.Add(521, "Collapse", "Collapse block at current line", 0x0, 0x0);
      ecCommands.Add(522, "Expand", "Expand block at current line", 0x0, 0x0);
      ecCommands.Add(523, "Full Collapse", "Collapse all blocks in the text", 0x0, 0x0);
      ecCommands.Add(524, "Full Expand", "Expand all collapsed blocks in the text", 0x0, 0x0);
      ecCommands.Add(525, "Collapse Selection", "Collapse selected block", 0x0, 0x0);
      ecCommands.Add(530, "Show Non Printed", "Show/Hide non printed text/characters", 0x0, 0x0);
      // The bookmark commands come in ten numbered pairs. Goto uses codes 401 to 410 and toggle
      // uses 411 to 420, so the bookmark index is the code minus 401 or minus 411.
      ecCommands.Add(401, "Goto Bookmark 0", "Goto Bookmark 0", 0x4030, 0x0);
      ecCommands.Add(402, "Goto Bookmark 1", "Goto Bookmark 1", 0x4031, 0x0);
      ecCommands.Add(403, "Goto Bookmark 2", "Goto Bookmark 2", 0x4032, 0x0);
      ecCommands.Add(404, "Goto Bookmark 3", "Goto Bookmark 3", 0x4033, 0x0);
      ecCommands.Add(405, "Goto Bookmark 4", "Goto Bookmark 4", 0x4034, 0x0);
      ecCommands.Add(406, "Goto Bookmark 5", "Goto Bookmark 5", 0x4035, 0x0);
      ecCommands.Add(407, "Goto Bookmark 6", "Goto Bookmark 6", 0x4036, 0x0);
      ecCommands.Add(408, "Goto Bookmark 7", "Goto Bookmark 7", 0x4037, 0x0);
      ecCommands.Add(409, "Goto Bookmark 8", "Goto Bookmark 8", 0x4038, 0x0);
      ecCommands.Add(410, "Goto Bookmark 9", "Goto Bookmark 9", 0x4039, 0x0);
      ecCommands.Add(411, "Toggle Bookmark 0", "Toggle Bookmark 0", 0x6030, 0x0);
      ecCommands.Add(412, "Toggle Bookmark 1", "Toggle Bookmark 1", 0x6031, 0x0);
      ecCommands.Add(413, "Toggle Bookmark 2", "Toggle Bookmark 2", 0x6032, 0x0);
      ecCommands.Add(414, "Toggle Bookmark 3", "Toggle Bookmark 3", 0x6033, 0x0);
      ecCommands.Add(415, "Toggle Bookmark 4", "Toggle Bookmark 4", 0x6034, 0x0);
      ecCommands.Add(416, "Toggle Bookmark 5", "Toggle Bookmark 5", 0x6035, 0x0);
      ecCommands.Add(417, "Toggle Bookmark 6", "Toggle Bookmark 6", 0x6036, 0x0);
      ecCommands.Add(418, "Toggle Bookmark 7", "Toggle Bookmark 7", 0x6037, 0x0);
      ecCommands.Add(419, "Toggle Bookmark 8", "Toggle Bookmark 8", 0x6038, 0x0);
      ecCommands.Add(420, "Toggle Bookmark 9", "Toggle Bookmark 9", 0x6039, 0x0);
      // The marker commands work as a stack: drop pushes the current position, collect jumps back
      // to it, and swap keeps a position while jumping back.
      ecCommands.Add(430, "Drop marker", "Drops marker to the current position", 0x8024, 0x0);
      ecCommands.Add(431, "Collect marker", "Collect marker (jump back)", 0x8023, 0x0);
      ecCommands.Add(432, "Swap marker", "Swap marker (keep position, jump back)", 0xA024, 0x0);
      ecCommands.Add(433, "Jump to matching bracket", "Jump to matching bracket (change range side)", 0x40DB, 0x0);
      ecCommands.Add(550, "Incremental Search", "Incremental Search", 0x4045, 0x0);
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
  
  public class Unit {
    /// <summary>
    /// This unit does nothing when initialised. Its static constructor exists only to force its
    /// dependencies to initialise in a fixed order.
    /// </summary>
    public static void prileTor() {
    }
    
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
    /// Shows Color in the colour box and makes sure the box repaints.
    /// </summary>
    public static void SetColorBox(TColorBox ColorBox, Borland.Vcl.Graphics.TColor Color) {
      int i;
      // Before selecting, the object stored for the first item is overwritten with a fixed value.
      ColorBox.Items.set_Objects(0, 65793u);
      // The old index is saved so the code can tell afterwards whether setting Selected moved the
      // selection.
      i = ColorBox.ItemIndex;
      ColorBox.Selected = Color;
      // When the index did not change, the box would not repaint on its own. Invalidate forces a
      // redraw so the newly chosen colour becomes visible.
      if (i == ColorBox.ItemIndex) {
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
    /// Synt only when the dialog returns a result of 1. On any other result Synt is left untouched,
    /// and the result is returned as false.
    /// </summary>
    public static bool CustomizeHighlightingStyles(TSyntAnalyzer Synt) {
      bool result;
      TCustomSyntDlg SyntDlg;
      // The dialog is created with no owner, so it must be freed explicitly. The finally block
      // below does that even if Assign or ShowModal throws.
      SyntDlg = new TCustomSyntDlg(null);
      try {
        // The dialog works on its own copy, so cancelling never changes the caller's analyzer.
        SyntDlg.FSynt.Assign(Synt);
        result = (SyntDlg.ShowModal() == 1);
        if (result) {
          // Copying back only after a confirmed close keeps Synt unchanged whenever the dialog is
          // dismissed.
          Synt.Assign(SyntDlg.FSynt);
        }
      } finally {
        SyntDlg.Free();
      }
      return result;
    }
    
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
  
  public class Unit {
    /// <summary>
    /// The pt values in this first group form one set of codes, 0 to 3. The ptDrawing group further
    /// down is a separate set that reuses the values 1 to 4, so the two sets must not be mixed.
    /// </summary>
    public const byte ptHide = 0;
    
    public const byte ptCustom = 1;
    
    public const byte ptCodeTemplate = 2;
    
    public const byte ptAutoComplete = 3;
    
    /// <summary>
    /// The sl values are single-bit flags that can be combined with bitwise OR. For example,
    /// slSubLexer | slTextRange | slToken gives 7.
    /// </summary>
    public const byte slSubLexer = 1;
    
    public const byte slTextRange = 2;
    
    public const byte slToken = 4;
    
    public const byte slDynoRange = 8;
    
    public const byte slUserRange = 16;
    
    public const byte slEventHandle = 32;
    
    public const byte slSearchMarks = 64;
    
    /// <summary>
    /// slAllStyles has every bit set. slPrintable and slExported are both 55, which is 1 + 2 + 4 +
    /// 16 + 32. That set leaves out slDynoRange (8) and slSearchMarks (64).
    /// </summary>
    public const byte slAllStyles = 255;
    
    public const byte slPrintable = 55;
    
    public const byte slExported = 55;
    
    public const byte ptDrawing = 1;
    
    public const byte ptLineHeight = 2;
    
    public const byte ptMouseToText = 3;
    
    public const byte ptTextToMouse = 4;
    
    public const byte ptTestOverCollapsed = 5;
    
    public const byte ptTestOverImage = 6;
    
    internal static int NULL;
    
    static Unit() {
      // NULL is set before the dependent units are initialised, so it is already zero by the time
      // they run.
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
    /// Returns true as soon as any entry's style is read-only, and false for an empty list. Every
    /// item must be a TStyleEntry with a non-null Style. An item of another type makes the "as"
    /// cast produce null, and the next line then fails.
    /// </summary>
    internal static bool HasReadOnly(TList Styles) {
      int limit;
      int i;
      TStyleEntry e;
      limit = (Styles.Count - 1);
      i = 0;
      // This guards the empty list. When Count is 0, limit is -1, the loop body is skipped and the
      // method returns false.
      if (limit >= i) {
        // limit becomes Count, so the do-while loop visits indices 0 to Count - 1 and stops once i
        // reaches Count.
        limit = (limit + 1);
        do {
          e = Styles.get_Items(i) as TStyleEntry;
          if (e.Style.ReadOnly) {
            return true;
          }
          i = (i + 1);
        } while (i != limit);
      }
      return false;
    }
    
    public static void lorvoRo() {
    }
  }
}
