// Stand-in for Borland's VCL for .NET: the subrange attributes of Borland.Delphi.System.
using System;

namespace Borland.Delphi.System
{
  /// <summary>Marks an enum as a subrange of another enum.</summary>
  [AttributeUsage(AttributeTargets.Enum)]
  public partial class TSubrangeAttribute : Attribute { }

  /// <summary>The bounds of a subrange and the type it is taken from.</summary>
  [AttributeUsage(AttributeTargets.Enum)]
  public partial class TUnsignedSubrangeAttribute : Attribute
  {
    public TUnsignedSubrangeAttribute(uint Low, uint High, Type BaseType) { this.Low = Low; this.High = High; this.BaseType = BaseType; }
    public uint Low { get; }
    public uint High { get; }
    public Type BaseType { get; }
  }
}
