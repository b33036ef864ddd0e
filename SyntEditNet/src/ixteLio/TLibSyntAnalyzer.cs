using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ixteLio {
  /// <summary>
  /// The parts of a library lexer that its streaming needs: the library it belongs to and the
  /// constructor with an owner.
  /// </summary>
  public partial class TLibSyntAnalyzer {
    internal TSyntaxManager FParent;

    public TLibSyntAnalyzer(Component AOwner) : base(AOwner) {
    }

    public partial class LibSyntAnalyzerFactory {
      public static new LibSyntAnalyzerFactory Instance;
    }
  }
}
