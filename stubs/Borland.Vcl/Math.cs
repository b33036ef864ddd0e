// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Math unit, headless and written from the callers.
// Note: with this namespace present, code inside Borland.Vcl.* namespaces names .NET's Math as System.Math.
using System;

namespace Borland.Vcl.Math
{
  public class Unit
  {
    public static int Min(int A, int B) => A < B ? A : B;
    public static long Min(long A, long B) => A < B ? A : B;
    public static double Min(double A, double B) => A < B ? A : B;
    public static int Max(int A, int B) => A > B ? A : B;
    public static long Max(long A, long B) => A > B ? A : B;
    public static double Max(double A, double B) => A > B ? A : B;
    /// <summary>The smallest integer not less than X.</summary>
    public static int Ceil(double X) => (int)System.Math.Ceiling(X);
    /// <summary>The largest integer not greater than X.</summary>
    public static int Floor(double X) => (int)System.Math.Floor(X);
    public static int IfThen(bool AValue, int ATrue, int AFalse) => AValue ? ATrue : AFalse;
    public static int IfThen(bool AValue, int ATrue) => AValue ? ATrue : 0;
    public static double IfThen(bool AValue, double ATrue, double AFalse) => AValue ? ATrue : AFalse;
    public static int Sign(double AValue) => System.Math.Sign(AValue);
  }
}
