using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Units;


namespace ecDBSyntMemo
{
    #region TDBSyntaxMemo

    [Borland.Delphi.TUnitName("ecDBSyntMemo")]
    public class TDBSyntaxMemo : lorvoRo.TCustomSyntaxMemo
    {
        #region Declaring

            #region Nested Types
            
                #region TMetaClass

                /// <summary>
                /// Metaclass for TDBSyntaxMemo, giving a class reference that can create instances
                /// by owner.
                /// </summary>
                [System.CLSCompliant(false)]
                [System.Runtime.InteropServices.ComVisible(false)]
                public class TMetaClass : lorvoRo.TCustomSyntaxMemo.__nd61df906b733b2238e712ab6
                {
                    public TMetaClass()
                        : base() {
                        FInstanceTypeHandle = typeof(TDBSyntaxMemo).TypeHandle;
                        // The parent is the base editor's metaclass, so class-inheritance checks
                        // see TDBSyntaxMemo as a TCustomSyntaxMemo descendant.
                        FClassParent = lorvoRo.TCustomSyntaxMemo.__nd61df906b733b2238e712ab6.__nb235c1e93c71e7796b98d39c;
                    }

                    /// <summary>
                    /// The shared instance d is created before the component type's static
                    /// constructor runs, so d already exists when that type is initialized.
                    /// </summary>
                    static TMetaClass() {
                                d = new TDBSyntaxMemo.TMetaClass();
                        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBSyntaxMemo).TypeHandle);
                    }

                    #region Methods

                    /// <summary>
                    /// Virtual constructor: a call through the metaclass builds a TDBSyntaxMemo
                    /// owned by AOwner.
                    /// </summary>
                    public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                        object __result__ = (new  TDBSyntaxMemo(AOwner));
                        return __result__;
                    }

                    #endregion
                }

                #endregion
     
            #endregion
        
        #endregion
    }

    #endregion
}
