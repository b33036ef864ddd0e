/*
 * Declares TDBSyntaxMemo as a TCustomSyntaxMemo subclass with no members of its own, so all
 * behavior is inherited.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Units;


namespace ecDBSyntMemo
{
    #region TDBSyntaxMemo

    /// <summary>
    /// The attribute ties the class to the ecDBSyntMemo unit, whose Register adds it to the
    /// palette.
    /// </summary>
    [Borland.Delphi.TUnitName("ecDBSyntMemo")]
    public class TDBSyntaxMemo : lorvoRo.TCustomSyntaxMemo
    {
        #region Declaring

            #region Nested Types
            
     
            #endregion
        
        #endregion
    }

    #endregion
}
