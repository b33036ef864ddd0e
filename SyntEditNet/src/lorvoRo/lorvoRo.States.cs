/*
 * Declares the memo print options and a one-member kind enum. Internal structs each gather the
 * working values of one memo routine into a single value: line iteration, painting, text height,
 * text runs, cursor results, line painting, change ranges and popup menu building. All of them use
 * automatic layout. Copying one copies its fields, but the lists, canvas, array and menu it refers
 * to stay shared.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Types;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.Messages;
using Borland.Vcl.Controls;
using Borland.Vcl.Windows;
using Borland.Vcl.Graphics;
using Borland.Vcl.Forms;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Menus;
using Borland.Vcl.ImgList;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.StdCtrls;
using ixteLio;
using evriLin;
namespace lorvoRo
{
public enum MemoPrintOption : byte
{
   mpWordWrap, mpLineHighlight, mpBlockHighlight, mpBackColor, mpLineNumbers, mpHideCollapsed
}
public enum MemoKind : byte
{
   Default
}

/// <summary>
/// Keeps the iteration callback Proc, a defined-line flag and the running Result together in one
/// value.
/// </summary>
[StructLayout(LayoutKind.Auto)]
internal struct LineIterationState
{
   public bool DefinedLine;
   public TLineIterator Proc;
   public int Result;
}

/// <summary>
/// Holds the painting variables for one line in one place: staple, marker, image, style and
/// tab-position lists, two line-highlight attributes, canvas and line text, coordinates and
/// selection length. A default instance has nulls, zeros and false until its fields are assigned.
/// </summary>
[StructLayout(LayoutKind.Auto)]
internal struct PaintState
{
   public TList FCurStaples;
   public TList FCurMarkers;
   public TList ImgList;
   public TList StlList;
   public TList TabPosList;
   public TLineHighlightAttr HighlightAttr1;
   public TLineHighlightAttr HighlightAttr2;
   public TSize ElemSize;
   public TCanvas Canvas;
   public string LineStr;
   public int ElemLen;
   public int LineY;
   public int LnHeight;
   public int LineNum;
   public TLineInfo LineInfo;
   public bool IsPrint;
   public TColor sv_bg_color;
   public bool TransparentBack;
   public int LineOffset;
   public int CharX;
   public int SelectionLength;
   /// <summary>
   /// PosBuf is an array, so copies of the struct share the same buffer.
   /// </summary>
   public CaretState[] PosBuf;
   public int Line;
   public TRect Bounds;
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

[StructLayout(LayoutKind.Auto)]
internal struct HeightHolder
{
   public int tHeight;
}

[StructLayout(LayoutKind.Auto)]
internal struct TextRun
{
   public int RunLength;
   public string Text;
}

[StructLayout(LayoutKind.Auto)]
internal struct CursorResult
{
   public int CurPos;
   public int res;
}

[StructLayout(LayoutKind.Auto)]
internal struct LinePaintState
{
   public TCanvas Canvas;
   public string Text;
   public int Line;
   public TSize TextSize;
   public TPoint Point;
   public int Top;
   public int Bottom;
}

[StructLayout(LayoutKind.Auto)]
internal struct ChangeRange
{
   public int Pos;
   public int Count;
}

[StructLayout(LayoutKind.Auto)]
internal struct PopupMenuHolder
{
   public TMenuItem MenuItem;
   public TPopupMenu Result;
}
}
