/*
 * Text search parameters, text encoding and line-ending format enums, and a change callback
 * reporting position, count and line change.
 */
using System;

namespace evriLin
{
internal struct SearchParams
{
    public string SubStr;
    public string Text;
    public bool IgnoreCase;
}

public enum TTextCoding : byte { tcAnsi, tcUnicode, tcSwapUnicode, tcUTF8 }

public enum TTextFormat : byte { tfDefault, tfCR_NL, tfCR, tfNL }

public delegate void TTextChangedEvent(Object Sender, int Pos, int Count, int LineChange);

}
