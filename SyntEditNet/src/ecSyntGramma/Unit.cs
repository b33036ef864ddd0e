/*
 * Holds the grammar unit's global TraceParserProc callback, which the static constructor clears to
 * null through ecSyntGramma. The private ParserTypeHolder only declares one field per
 * parser-related type and carries no logic.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Contnrs;
using Borland.Vcl.SysUtils;
using evriLin;

namespace ecSyntGramma
{
  public class Unit
  {
    /// <summary>
    /// Global and shared by every user of the unit; it starts as null.
    /// </summary>
    public static TTraceParserProc TraceParserProc;

    static Unit()
    {
      ecSyntGramma();
    }

    public static void ecSyntGramma()
    {
      TraceParserProc = null;
    }
  
    private class ParserTypeHolder {
      internal TParserItemType TParserItemType;
      internal TTokenHolder TTokenHolder;
      internal TParserNode TParserNode;
      internal TParserBranchNode TParserBranchNode;
      internal TParserTermNode TParserTermNode;
      internal TParserRuleItem TParserRuleItem;
      internal TParserRuleBranch TParserRuleBranch;
      internal TParserRule TParserRule;
      internal TTraceParserProc TTraceParserProc;
    }
  }
}
