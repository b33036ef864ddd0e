/*
 * Wraps a single TStringList in an internal struct.
 */
using Borland.Vcl;
using Borland.Vcl.Classes;
using evriLin;

namespace ecSyntLexFm
{
internal struct StringListHolder
{
    public TStringList st;
}
}
