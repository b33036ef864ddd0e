/*
 * Small parser state records (cursor index, a snapshot with tag holder and call stack), the parser
 * item kind enum and a trace callback.
 */
using System;
using System.Windows.Forms;
using Borland.Vcl;
using ixteLio;
using evriLin;

namespace ecSyntGramma
{
internal struct CursorState
{
    public int Cur;
}

internal struct ParserState
{
    public bool In_SkipRule;
    public int CurIdx;
    public TTokenHolder Tags;
    public TList CallStack;
}

public enum TParserItemType : byte { itTerminal, itTerminalNoCase, itTokenRule, itParserRule }

// Generates for every trace message
public delegate void TTraceParserProc(Object Sender, int CurIdx, String TraceStr);

}
