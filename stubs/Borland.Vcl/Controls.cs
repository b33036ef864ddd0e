// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Controls unit, headless and written from the callers.
namespace Borland.Vcl.Controls
{
  public enum TCursor : short
  {
    crSizeAll = -22, crHandPoint = -21, crHelp = -20, crAppStart = -19, crNo = -18, crSQLWait = -17,
    crMultiDrag = -16, crVSplit = -15, crHSplit = -14, crNoDrop = -13, crDrag = -12, crHourGlass = -11,
    crUpArrow = -10, crSizeWE = -9, crSizeNWSE = -8, crSizeNS = -7, crSizeNESW = -6, crSize = -5,
    crIBeam = -4, crCross = -3, crArrow = -2, crNone = -1, crDefault = 0
  }
}
