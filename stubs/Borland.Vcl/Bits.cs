// Stand-in for Borland's VCL for .NET: TBits of the Borland.Vcl.Classes unit, written from the callers.
using System.Collections;

namespace Borland.Vcl.Classes
{
  /// <summary>A growable array of bits; setting a bit past the end grows it.</summary>
  public partial class TBits
  {
    private readonly BitArray FBits = new BitArray(0);

    public int Size
    {
      get { return FBits.Length; }
      set { FBits.Length = value; }
    }

    public bool this[int Index]
    {
      get { return Index < FBits.Length && FBits[Index]; }
      set
      {
        if (Index >= FBits.Length) FBits.Length = Index + 1;
        FBits[Index] = value;
      }
    }
  }
}
