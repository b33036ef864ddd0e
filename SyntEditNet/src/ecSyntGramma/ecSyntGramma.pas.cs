/*
 * Declares the grammar parser's item kinds (terminals, case-insensitive terminals, token rules and
 * parser rules) and a trace callback with the current index and text. Internal structs hold a
 * cursor and the parser state with its call stack.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Vcl.Classes;
using evriLin;
namespace ecSyntGramma
{
[StructLayout(LayoutKind.Auto)]
internal struct ParserCursor
{
   public int Cur;
}

[StructLayout(LayoutKind.Auto)]
internal struct ParserState
{
   public bool In_SkipRule;
   public int CurIdx;
   public TTokenHolder Tags;
   public TList CallStack;
}

public enum TParserItemType : byte
{
   itTerminal, itTerminalNoCase, itTokenRule, itParserRule
}

//Events
public delegate void TTraceParserProc(object Sender, int CurIdx, string TraceStr);

}
