/*
 * Checks TBcd arithmetic, comparison, rounding, conversion and error raising. Each test parses
 * decimal text with B and compares the result as printed by ToString, Format or a conversion
 * operator. The printed form drops fractional zeros, so equal values print alike however many
 * digits they were parsed with.
 */
using Borland.Delphi.System;
using Borland.Vcl.FMTBcd;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>TBcd arithmetic and conversion.</summary>
  public class BcdTests
  {
    static TBcd B(string s) => TBcd.Parse(s);

    [Fact]
    public void ParsesComputesAndPrints()
    {
      // 123.45 + 0.55 is 124.00, and with the fractional zeros dropped it prints as "124".
      Assert.Equal("124", (B("123.45") + B("0.55")).ToString());
      Assert.Equal("-1.25", (B("1") - B("2.25")).ToString());
      Assert.Equal("-6", (B("1.5") * B("-4")).ToString());
      Assert.Equal("-3.5", (B("-7") / B("2")).ToString());
      // -0.25 * -0.4 is +0.100: two negative signs give a positive result, printed as "0.1".
      Assert.Equal("0.1", (B("-0.25") * B("-0.4")).ToString());
      // op_IntDivide drops the fraction of 3.5 and returns 3 as an integer, not a TBcd.
      Assert.Equal(3, TBcd.op_IntDivide(B("7"), B("2")));
      Assert.Equal("1,234.50", B("1234.5").Format("#,##0.00"));
      Assert.Equal("12 kg", B("12").Format("0 kg"));
      // A default TBcd, never parsed, still prints as "0".
      Assert.Equal("0", default(TBcd).ToString());
    }

    [Fact]
    public void CompareLinesUpDigitsOfDifferentLayouts()
    {
      // Values compare equal or ordered regardless of their digit counts: 99.9 has fewer integer
      // digits than 100, and 0.05 has more fractional digits than 0.5.
      Assert.True(B("1.50") == B("1.5"));
      Assert.True(B("1.25") < B("1.5"));
      Assert.True(B("99.9") < B("100"));
      Assert.True(B("0.05") < B("0.5"));
      Assert.True(B("-3") < B("-2.5"));
      Assert.True(B("-0.1") < B("0"));
    }

    [Fact]
    public void SumsCarryIntoANewIntegerDigit()
    {
      // 99.95 + 0.1 carries into a third integer digit, giving 100.05.
      Assert.Equal("100.05", (B("99.95") + B("0.1")).ToString());
      Assert.Equal("-99.85", (B("0.1") - B("99.95")).ToString());
      Assert.Equal("9980.01", (B("99.9") * B("99.9")).ToString());
    }

    [Fact]
    public void RoundsAndConverts()
    {
      // RoundAt works on text. The third decimal of 12.345 is 5, which rounds up to 12.35, while 4
      // in 12.344 is dropped.
      Assert.Equal("12.35", TBcd.RoundAt("12.345", 2));
      Assert.Equal("12.34", TBcd.RoundAt("12.344", 2));
      // 2/3 stops at ten fractional digits, with the last one rounded up to 7.
      Assert.Equal("0.6666666667", (B("2") / B("3")).ToString());
      Assert.Equal(42L, TBcd.ToInt64(B("42.9"), true));
      Assert.Equal(new Currency(2.7512m), (Currency)B("2.7512"));
      // Currency keeps four decimals: 1.1234|56... rounds up to 1.1235.
      Assert.Equal(new Currency(1.1235m), (Currency)B("1.123456789012"));
      // 1e-20 converts to all twenty fractional digits rather than an exponent form.
      Assert.Equal("0.00000000000000000001", ((TBcd)1e-20).ToString());
      Assert.Equal("-3.25", ((TBcd)new Currency(-3.25m)).ToString());
      Assert.Equal(2.75, (double)B("2.75"));
      // ToBytes and FromBytes round-trip both the sign and the digits.
      Assert.Equal("-98.76", TBcd.FromBytes(TBcd.ToBytes(B("-98.76"))).ToString());
    }

    [Fact]
    public void BadTextOverflowAndDivisionByZeroRaise()
    {
      Assert.Throws<EBcdException>(() => B("12x"));
      // Sixty-five integer digits do not fit in a TBcd, so parsing them raises.
      Assert.Throws<EBcdException>(() => B(new string('9', 65)));
      Assert.Throws<EBcdDivByZero>(() => B("1") / B("0"));
    }
  }
}
