using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

////////////////////////////////////////////////////////////////////////////////
// Editor commands
////////////////////////////////////////////////////////////////////////////////
namespace ecCmdConst
{
	public class Unit
	{
	/// <summary>
	/// The caret is moving to the left one position.
	/// </summary>
	public const byte smLeft = (byte) (1);
	/// <summary>
	/// The caret is moving to the right one position.
	/// </summary>
	public const byte smRight = (byte) (2);
	/// <summary>
	/// The caret moves up one line.
	/// </summary>
	public const byte smUp = (byte) (3);
	/// <summary>
	/// The Caret moves down one line.
	/// </summary>
	public const byte smDown = (byte) (4);
	/// <summary>
	/// The caret moves to the left one word.
	/// </summary>
	public const byte smWordLeft = (byte) (5);
	/// <summary>
	/// The caret moves to the right one word.
	/// </summary>
	public const byte smWordRight = (byte) (6);
	/// <summary>
	/// The caret moves to the beginning of the current line.
	/// </summary>
	public const byte smLineStart = (byte) (7);
	/// <summary>
	/// The caret moves to the end of the current line.
	/// </summary>
	public const byte smLineEnd = (byte) (8);
	/// <summary>
	/// The caret goes back one screen page.
	/// </summary>
	public const byte smPageUp = (byte) (9);
	/// <summary>
	/// The caret moves forward one screen page.
	/// </summary>
	public const byte smPageDown = (byte) (10);
	/// <summary>
	/// The caret moves to the first character in the current visible portion of the editor.
	/// </summary>
	public const byte smPageLeft = (byte) (11);
	/// <summary>
	/// The caret moves to the last character in the current visible portion of the editor.
	/// </summary>
	public const byte smPageRight = (byte) (12);
	/// <summary>
	/// The caret moves to the top of the current visible portion of the editor.
	/// </summary>
	public const byte smPageTop = (byte) (13);
	/// <summary>
	/// The caret moves to the bottom of the current visible portion of the editor.
	/// </summary>
	public const byte smPageBottom = (byte) (14);
	/// <summary>
	/// The caret moves to the first line in the editor (row 0).
	/// </summary>
	public const byte smEditorTop = (byte) (15);
	/// <summary>
	/// The caret moves to the last line in the editor.
	/// </summary>
	public const byte smEditorBottom = (byte) (16);
	/// <summary>
	/// The caret moves to the specified position in the editor (if possible).
	/// </summary>
	public const byte smGotoXY = (byte) (17);
	/// <summary>
	/// The caret moves to the first letter of the current line, an addition to smLineStart.
	/// </summary>
	public const byte smFirstLetter = (byte) (18);
	public const byte smLastLetter = (byte) (19);
	public const byte smLeftUp = (byte) (20);
	/// <summary>
	/// Codes 100 to 120 repeat the movement codes 0 to 20 with selection: each is its movement code
	/// plus smSelection, so smSelLeft (101) is smLeft (1) plus 100. Keep the offsets the same when
	/// adding a movement.
	/// </summary>
	public const byte smSelection = (byte) (100);
	public const byte smSelLeft = (byte) (101);
	public const byte smSelRight = (byte) (102);
	/// <summary>
	/// Named without the sm prefix but still the selecting form of MoveUp, 3 + 100 = 103.
	/// </summary>
	public const byte smSelUp = (byte) (103);
	public const byte smSelDown = (byte) (104);
	public const byte smSelWordLeft = (byte) (105);
	public const byte smSelWordRight = (byte) (106);
	public const byte smSelLineStart = (byte) (107);
	public const byte smSelLineEnd = (byte) (108);
	public const byte smSelPageUp = (byte) (109);
	public const byte smSelPageDown = (byte) (110);
	public const byte smSelPageLeft = (byte) (111);
	public const byte smSelPageRight = (byte) (112);
	public const byte smSelPageTop = (byte) (113);
	public const byte smSelPageBottom = (byte) (114);
	public const byte smSelEditorTop = (byte) (115);
	public const byte smSelEditorBottom = (byte) (116);
	public const byte smSelGotoXY = (byte) (117);
	public const byte smSelFirstLetter = (byte) (118);
	public const byte smSelLastLetter = (byte) (119);
	public const byte smSelLeftUp = (byte) (120);
	/// <summary>
	/// Codes 200 to 220 are the movement codes plus smColSelection and extend a column (block)
	/// selection instead, so smColSelUp (203) is MoveUp (3) plus 200. All of them still fit in a
	/// byte, whose upper limit is 255.
	/// </summary>
	public const byte smColSelection = (byte) (200);
	public const byte smColSelLeft = (byte) (201);
	public const byte smColSelRight = (byte) (202);
	public const byte smColSelUp = (byte) (203);
	public const byte smColSelDown = (byte) (204);
	public const byte smColSelWordLeft = (byte) (205);
	public const byte smColSelWordRight = (byte) (206);
	public const byte smColSelLineStart = (byte) (207);
	public const byte smColSelLineEnd = (byte) (208);
	public const byte smColSelPageUp = (byte) (209);
	public const byte smColSelPageDown = (byte) (210);
	public const byte smColSelPageLeft = (byte) (211);
	public const byte smColSelPageRight = (byte) (212);
	public const byte smColSelPageTop = (byte) (213);
	public const byte smColSelPageBottom = (byte) (214);
	public const byte smColSelEditorTop = (byte) (215);
	public const byte smColSelEditorBottom = (byte) (216);
	public const byte smColSelGotoXY = (byte) (217);
	public const byte smColFirstLetter = (byte) (218);
	public const byte smColLastLetter = (byte) (219);
	/// <summary>
	/// From here on values pass 255, so the constants become ushort; a byte constant cannot hold
	/// them.
	/// </summary>
	public const byte smColLeftUp = (byte) (220);
	/// <summary>
	/// Copies the selected text on to the clipboard.
	/// </summary>
	public const ushort smCopy = (ushort) (301);
	/// <summary>
	/// Copies the selected text on to the clipboard, and then the text is cleared from the editor.
	/// </summary>
	public const ushort smCut = (ushort) (302);
	/// <summary>
	/// Inserts the text from the clipboard into the editor.
	/// </summary>
	public const ushort smPaste = (ushort) (303);
	/// <summary>
	/// Restores an edit operation from the undo buffer.
	/// </summary>
	public const ushort smUndo = (ushort) (304);
	/// <summary>
	/// Restores previous change from the redo buffer.
	/// </summary>
	public const ushort smRedo = (ushort) (305);
	/// <summary>
	/// The entire contents of the editor is selected.
	/// </summary>
	public const ushort smSelectAll = (ushort) (306);
	/// <summary>
	/// Deselects the highlighted text, if any.
	/// </summary>
	public const ushort smClearSelection = (ushort) (307);
	/// <summary>
	/// Copies the selection to the clipboard in RTF format.
	/// </summary>
	public const ushort smCopyAsRTF = (ushort) (308);
	/// <summary>
	/// Scrolls the contents of the window down one line, moving the cursor if required.
	/// </summary>
	public const ushort smScrollUp = (ushort) (311);
	/// <summary>
	/// Scrolls the contents of the window up one line, moving the cursor if required.
	/// </summary>
	public const ushort smScrollDown = (ushort) (312);
	/// <summary>
	/// Scrolls the horizontal extent of the window one space to the right, moving the cursor if required.		
	/// </summary>
	public const ushort smScrollLeft = (ushort) (313);
	/// <summary>
	/// Scrolls the horizontal extent of the window one space to the left, moving the cursor if required.		
	/// </summary>
	public const ushort smScrollRight = (ushort) (314);
	/// <summary>
	/// The page-scroll codes 315 to 318 follow the same up, down, left, right order as the
	/// line-scroll codes 311 to 314.
	/// </summary>
	public const ushort smScrollPageUp = (ushort) (315);
	public const ushort smScrollPageDown = (ushort) (316);
	public const ushort smScrollPageLeft = (ushort) (317);
	public const ushort smScrollPageRight = (ushort) (318);
	/// <summary>
	/// Scrolls the contents of the window so that the cursor is at the top of the visible section, but the cursor doesn't move.
	/// </summary>
	public const ushort smScrollAbsUp = (ushort) (319);
	/// <summary>
	/// Scrolls the contents of the window so that the cursor is at the bottom of the visible section, but the cursor doesn't move.
	/// </summary>
	public const ushort smScrollAbsDown = (ushort) (320);
	/// <summary>
	/// Scrolls the contents of the window so that the cursor is at the left of the visible section, but the cursor doesn't move.
	/// </summary>
	public const ushort smScrollAbsLeft = (ushort) (321);
	/// <summary>
	/// Scrolls the contents of the window so that the cursor is at the right of the visible section, but the cursor doesn't move.
	/// </summary>
	public const ushort smScrollAbsRight = (ushort) (322);
	/// <summary>
	/// Makes the editor insert mode.
	/// </summary>
	public const ushort smInsertMode = (ushort) (371);
	/// <summary>
	/// Makes the editor overwrite mode.
	/// </summary>
	public const ushort smOverwriteMode = (ushort) (372);
	/// <summary>
	/// Toggles between insert and overwrite mode.
	/// </summary>
	public const ushort smToggleMode = (ushort) (373);
	/// <summary>
	/// Codes 374 to 376 choose the selection mode: normal, column or whole-line.
	/// </summary>
	public const ushort smNormalSelect = (ushort) (374);
	public const ushort smColumnSelect = (ushort) (375);
	/// <summary>
	/// The deletion and insertion codes below are numbered from 331, lower than the mode codes
	/// above; values are unique, not ordered by position in this list.
	/// </summary>
	public const ushort smLineSelect = (ushort) (376);
	/// <summary>
	/// Deletes the character behind the cursor position.		
	/// </summary>
	public const ushort smDeleteLastChar = (ushort) (331);
	/// <summary>
	/// Deletes the character at the cursor position.		
	/// </summary>
	public const ushort smDeleteChar = (ushort) (332);
	/// <summary>
	/// Codes 333 to 336 delete the next word, the previous word, up to the line start and up to the
	/// line end.
	/// </summary>
	public const ushort smDeleteWord = (ushort) (333);
	public const ushort smDeleteLastWord = (ushort) (334);
	public const ushort smDeleteBOL = (ushort) (335);
	public const ushort smDeleteEOL = (ushort) (336);
	/// <summary>
	/// Deletes the current line, wherever the cursor is positioned within.		
	/// </summary>
	public const ushort smDeleteLine = (ushort) (337);
	/// <summary>
	/// Clears the entire contents of the editor.
	/// </summary>
	public const ushort smClearAll = (ushort) (338);
	/// <summary>
	/// Wraps the current line at the cursor position and moves the cursor to the beginning of the new line.		
	/// </summary>
	public const ushort smLineBreak = (ushort) (339);
	/// <summary>
	/// Inserts a blank line at the current cursor position. The cursor is left at the same spot.		
	/// </summary>
	public const ushort smInsertLine = (ushort) (340);
	/// <summary>
	/// Inserts character at the current cursor position.
	/// </summary>
	public const ushort smChar = (ushort) (341);
	/// <summary>
	/// Inserts string at the current cursor position.
	/// </summary>
	public const ushort smString = (ushort) (342);
	/// <summary>
	/// Codes 350 to 353 indent or unindent a block and insert a tab or a tab character.
	/// </summary>
	public const ushort smBlockIndent = (ushort) (350);
	public const ushort smBlockUnindent = (ushort) (351);
	public const ushort smTab = (ushort) (352);
	public const ushort smTabChar = (ushort) (353);
	/// <summary>
	/// Case commands 360 to 363 apply to the caret text and 365 to 368 to the block; each block
	/// code is its plain code plus 5.
	/// </summary>
	public const ushort smUpperCase = (ushort) (360);
	public const ushort smLowerCase = (ushort) (361);
	public const ushort smToggleCase = (ushort) (362);
	public const ushort smTitleCase = (ushort) (363);
	public const ushort smUpperCaseBlock = (ushort) (365);
	public const ushort smLowerCaseBlock = (ushort) (366);
	public const ushort smToggleCaseBlock = (ushort) (367);
	public const ushort smTitleCaseBlock = (ushort) (368);
	/// <summary>
	/// Bookmark n is reached by smGotoBookmark0 + n and set by smSetBookmark0 + n, for n from 0 to
	/// 9; smGotoBookmark3 is 401 + 3 = 404.
	/// </summary>
	public const ushort smGotoBookmark0 = (ushort) (401);
	public const ushort smGotoBookmark1 = (ushort) (402);
	public const ushort smGotoBookmark2 = (ushort) (403);
	public const ushort smGotoBookmark3 = (ushort) (404);
	public const ushort smGotoBookmark4 = (ushort) (405);
	public const ushort smGotoBookmark5 = (ushort) (406);
	public const ushort smGotoBookmark6 = (ushort) (407);
	public const ushort smGotoBookmark7 = (ushort) (408);
	public const ushort smGotoBookmark8 = (ushort) (409);
	public const ushort smGotoBookmark9 = (ushort) (410);
	public const ushort smSetBookmark0 = (ushort) (411);
	public const ushort smSetBookmark1 = (ushort) (412);
	public const ushort smSetBookmark2 = (ushort) (413);
	public const ushort smSetBookmark3 = (ushort) (414);
	public const ushort smSetBookmark4 = (ushort) (415);
	public const ushort smSetBookmark5 = (ushort) (416);
	public const ushort smSetBookmark6 = (ushort) (417);
	public const ushort smSetBookmark7 = (ushort) (418);
	public const ushort smSetBookmark8 = (ushort) (419);
	public const ushort smSetBookmark9 = (ushort) (420);
	/// <summary>
	/// Drops the blockmarker at the current cursor position.
	/// </summary>
	public const ushort smDropMarker = (ushort) (430);
	/// <summary>
	/// Throw all markers.		
	/// </summary>
	public const ushort smCollectMarker = (ushort) (431);
	/// <summary>
	/// Swaps the blockmarker between its begin and end points.		
	/// </summary>
	public const ushort smSwapMarker = (ushort) (432);
	/// <summary>
	/// Codes 520 to 525 drive collapsing and expanding of text ranges, 530 toggles display of
	/// non-printed characters and 550 starts incremental search.
	/// </summary>
	public const ushort smChangeRangeSide = (ushort) (433);
	public const ushort smToggleCollapse = (ushort) (520);
	public const ushort smCollapse = (ushort) (521);
	public const ushort smExpand = (ushort) (522);
	public const ushort smFullCollapse = (ushort) (523);
	public const ushort smFullExpand = (ushort) (524);
	public const ushort smCollapseSelection = (ushort) (525);
	public const ushort smToggleNonPrinted = (ushort) (530);
	public const ushort smIncrementalSearch = (ushort) (550);


	public static void ecCmdConst(){}

	/// <summary>
	/// Runs the Delphi system unit's initialization before this unit's own, so runtime helpers are
	/// ready when the constants are first used.
	/// </summary>
	static Unit()
	{
		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
		  ecCmdConst();
	}
	}
}
