/*
 * Creates TCodeTemplate items for a TCollection. The static constructor builds the one shared
 * Instance, which records TCodeTemplate's type handle and parent. CreateInstance then constructs
 * each new template bound to the collection it is given.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.Classes;

namespace ixteLio {
  public partial class TCodeTemplate {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class CodeTemplateFactory : TCollectionItem.__n60825413b35711fca7359582 {
      public static CodeTemplateFactory Instance;

      public CodeTemplateFactory() {
        FInstanceTypeHandle = typeof(TCodeTemplate).TypeHandle;
        FClassParent = TCollectionItem.__n60825413b35711fca7359582.__nb235c1e93c71e7796b98d39c;
      }

      static CodeTemplateFactory() {
        Instance = new CodeTemplateFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TCodeTemplate).TypeHandle);
      }

      public override object CreateInstance(TCollection Collection) {
        return new TCodeTemplate(Collection);
      }
    }
  }
}
