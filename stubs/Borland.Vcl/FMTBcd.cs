// Stand-in for Borland's VCL for .NET: the parts of the Borland.Vcl.FMTBcd unit that the built TBcd calls.
using System;
using Borland.Delphi.System;

namespace Borland.Vcl.FMTBcd
{
  /// <summary>Any failed BCD operation: bad text, bad format, overflow.</summary>
  public partial class EBcdException : Exception { public EBcdException(string Msg) : base(Msg) { } }
  public partial class EBcdOverflowException : EBcdException { public EBcdOverflowException(string Msg) : base(Msg) { } }
  public partial class EBcdDivByZero : EBcdException { public EBcdDivByZero(string Msg) : base(Msg) { } }

  /// <summary>A literal met while reading a format: its text and where it stood.</summary>
  public partial class TLiteralInfo
  {
    public string Value;
    public int Position;
    public TLiteralInfo(string AValue, int APosition) { Value = AValue; Position = APosition; }
  }

  /// <summary>The format's section separator.</summary>
  public static partial class b
  {
    public const char Separator = ';';
  }

  public static partial class Unit
  {
    /// <summary>The value of each decimal place of a Currency: DValue[Digit + 10] = 10^(Digit - 1): place 1 is the units, place 0 the tenths; Digit -10..20 (places below 10^-4 are 0).</summary>
    public static readonly Currency[] DValue = MakeDValue();

    static Currency[] MakeDValue()
    {
      Currency[] Result = new Currency[31];
      decimal V = 0.00000000001m;
      for (int I = 0; I < Result.Length; I++, V *= 10) Result[I] = new Currency(V);
      return Result;
    }
  }
}
