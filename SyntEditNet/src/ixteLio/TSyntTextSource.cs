using System;
using Borland.Vcl.Classes;
using evriLin;

namespace ixteLio {
  /// <summary>
  /// What a shared text source keeps: its lines, the analysis of them, and the editors showing
  /// them.
  /// </summary>
  public partial class TSyntTextSource {
    internal TSyntMemoStrings FLines;
    internal TClientSyntAnalyzer FSyntRanges;
    internal TList FClients;
    protected internal bool Disposed_;

    public TSyntTextSource() : this(null) {
    }

    public partial class TextSourceFactory {
      public static TextSourceFactory Instance;
    }
  }
}
