// Stand-in for Borland's VCL for .NET: component streaming of Borland.Vcl.Classes, headless and
// written from the callers.
using System.ComponentModel;

namespace Borland.Vcl.Classes
{
  public static partial class TComponentHelper
  {
    public static void DefineProperties(Component Self, TFiler Filer) { }
    public static void ReadState(Component Self, TReader Reader) { }
    public static void WriteState(Component Self, TWriter Writer) { }
  }
}
