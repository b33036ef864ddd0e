/*
 * Class value for THyperlinkRuleCollection: the constructor records that type's handle and its
 * parent class value, and CreateRuleCollection builds a new collection bound to the given owner,
 * which the collection later relies on in Update.
 */
namespace ecExtHighlight {

public partial class THyperlinkRuleCollection {
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public partial class HyperlinkRuleCollectionMetaclass : ixteLio.TSyntCollection.cn {
        public HyperlinkRuleCollectionMetaclass() {
            FInstanceTypeHandle = typeof(THyperlinkRuleCollection).TypeHandle;
            FClassParent = ixteLio.TSyntCollection.cn.se;
        }

        static HyperlinkRuleCollectionMetaclass() {
            zn = new THyperlinkRuleCollection.HyperlinkRuleCollectionMetaclass();
            // Forces THyperlinkRuleCollection's static constructor, and through it the unit's,
            // once this class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THyperlinkRuleCollection).TypeHandle);
        }

        public virtual object CreateRuleCollection(System.ComponentModel.Component AOwner) {
            object Result = new THyperlinkRuleCollection(AOwner);
            return Result;
        }
    }
}

} // namespace ecExtHighlight
