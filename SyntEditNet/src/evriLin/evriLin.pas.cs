/*
 * Declares the text encodings, the line-break formats and a change callback giving position, count
 * and line change. Internal structs hold a filer, a stream, or a search's substring, text and case
 * flag.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
namespace evriLin
{
[StructLayout(LayoutKind.Auto)]
internal struct FilerHolder
{
   public TFiler Filer;
}

[StructLayout(LayoutKind.Auto)]
internal struct StreamHolder
{
   public TStream Stream;
}

[StructLayout(LayoutKind.Auto)]
internal struct SearchState
{
   public string SubStr;
   public string Text;
   public bool IgnoreCase;
}

public enum TTextCoding : byte
{
   tcAnsi, tcUnicode, tcSwapUnicode, tcUTF8
}

public enum TTextFormat : byte
{
   tfDefault, tfCR_NL, tfCR, tfNL
}

public delegate void TTextChangedEvent(object Sender, int Pos, int Count, int LineChange);
}
