// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Contnrs unit, headless and written from the callers.
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace Borland.Vcl.Contnrs
{
  /// <summary>A list that frees the objects it owns when they are deleted.</summary>
  public partial class TObjectList : TList
  {
    public bool OwnsObjects { get; set; } = true;
    public TObjectList() { }
    public TObjectList(bool AOwnsObjects) { OwnsObjects = AOwnsObjects; }

    protected override void Notify(object Ptr, TListNotification Action)
    {
      if (OwnsObjects && Action == TListNotification.lnDeleted && Ptr != null) Ptr.Free();
    }
  }

  public partial class Unit { }
}
