/*
 * Declares the spelling callbacks. TCheckWordEvent lets a handler set Valid for one word by
 * reference, and TCheckTextEvent reports a text with start and end positions. The internal structs
 * bundle a text with a count, a word list with an INI file, or an INI file alone.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using evriLin;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.Messages;
using Borland.Vcl.Controls;
using Borland.Vcl.Windows;
using Borland.Vcl.Graphics;
using Borland.Vcl.Forms;
using Borland.Vcl.Dialogs;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.IniFiles;
using ixteLio;
namespace ecSpell
{
[StructLayout(LayoutKind.Auto)]
internal struct TextPosition
{
   public string AText;
   public int Count;
}

[StructLayout(LayoutKind.Auto)]
internal struct DictionaryLoadState
{
   public TzStringList WordList;
   public TIniFile Ini;
}

[StructLayout(LayoutKind.Auto)]
internal struct IniState
{
   public TIniFile Ini;
}

//Events
public delegate void TCheckWordEvent(object Sender, string AWord, ref bool Valid);

public delegate void TCheckTextEvent(object Sender, string AText, int AStart, int AEnd);

}
