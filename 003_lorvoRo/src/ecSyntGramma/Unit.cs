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
    public static TTraceParserProc TraceParserProc;

    static Unit()
    {
      ecSyntGramma();
    }

    public static void ecSyntGramma()
    {
      // Starts with no trace handler; callers must check for null before invoking it.
      TraceParserProc = null;
    }
  }
}
