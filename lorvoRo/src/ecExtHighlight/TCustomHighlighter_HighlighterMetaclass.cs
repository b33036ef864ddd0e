/*
 * Describes TCustomHighlighter as a class value: each instance records that type's handle,
 * CreateHighlighter constructs a new highlighter for the given owner, and UpdateRegistry hands
 * registration to the component helper.
 */
namespace ecExtHighlight {

public partial class TCustomHighlighter {
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public partial class HighlighterMetaclass : Borland.Delphi.ObjectClass {
        public HighlighterMetaclass() {
            FInstanceTypeHandle = typeof(TCustomHighlighter).TypeHandle;
        }

        static HighlighterMetaclass() {
            zk = new TCustomHighlighter.HighlighterMetaclass();
            // Running TCustomHighlighter's static constructor here means its unit initialization
            // happens as soon as this class is first touched.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomHighlighter).TypeHandle);
        }

        public virtual object CreateHighlighter(System.ComponentModel.Component AOwner) {
            object Result = new TCustomHighlighter(AOwner);
            return Result;
        }

        protected internal virtual void UpdateRegistry(bool Register, string ClassID, string ProgID) {
            Borland.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
        }
    }
}

} // namespace ecExtHighlight
