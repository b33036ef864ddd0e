/*
 * Declares the code template popup options, both as an ordinal enum and as a matching flags byte,
 * and the completion sort order. The callbacks set a start position by ref, fill item and display
 * lists, look up parameters, and adjust an item by ref before completion or report it after. An
 * internal struct holds the state for drawing one list column.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Types;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.Messages;
using Borland.Vcl.Controls;
using Borland.Vcl.Windows;
using Borland.Vcl.Graphics;
using Borland.Vcl.Forms;
using Borland.Vcl.Menus;
using Borland.Vcl.Dialogs;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.StdCtrls;
using ixteLio;
namespace selnoRo
{
public enum CodeTemplateOption : byte
{
   ctIncludeOwn, ctIncludeLexer, ctEnableSearch, ctDisplayShortCut, ctDisplayDesc, ctDisablePopup, ctRightDesc
}

[Serializable]
[Flags]
public enum TCodeTemplateOptions : byte
{
   /// <summary>
   /// Each flag is 1 shifted by the ordinal of the matching option; ctDisablePopup is ordinal 5, so
   /// it is 32. The seven flags use bits 1 to 64, which leaves the top bit free.
   /// </summary>
   ctIncludeOwn = 1, ctIncludeLexer = 2, ctEnableSearch = 4, ctDisplayShortCut = 8, ctDisplayDesc = 16, ctDisablePopup = 32, ctRightDesc = 64
}

[StructLayout(LayoutKind.Auto)]
internal struct ColumnDrawState
{
   public bool IsSel;
   public int ColumnIdx;
   public int ColumnSize;
   public TSize Result;
   public string Text;
   public int Key;
   public int Index;
   public bool DoDraw;
   public TRect Rect;
}

public delegate void TDefineStartPosition(object Sender, ref TPoint StartPos);

public delegate void TGetAutoCompleteList(object Sender, TPoint Pos, TStrings List, TStrings Display);

public delegate void TGetParamsEvent(object Sender, string FuncName, int Pos);

public delegate void TBeforeAutoComplete(object Sender, ref string Item);

public delegate void TAfterAutoComplete(object Sender, string Item);

public enum TAutoCompleteSort : byte
{
   asNone, asItems, asDisplayItems
}
}
