using System.Windows.Forms;
using Borland.Vcl;
using evriLin;

namespace ecSyntLexFm
{
/// <summary>
/// Holds a single string list so it can be passed around as one value.
/// </summary>
internal struct StringListHolder
{
    public TStringList st;
}
}
