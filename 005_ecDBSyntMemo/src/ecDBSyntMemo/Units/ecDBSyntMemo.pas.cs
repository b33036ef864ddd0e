using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Units;

namespace ecDBSyntMemo.Units
{
    #region unit ecDBSyntMemo.pas

    public sealed class ecDBSyntMemo
    {
        #region unit ecDBSyntMemo.pas dependencies

        /// <summary>
        /// Every listed unit's static constructor runs in this order before this unit's
        /// initialization body, so the base editor, data-access and keymap units are ready first.
        /// </summary>
        static ecDBSyntMemo()
        {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DBCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecKeyMap.Units.ecKeyMap).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(evriLin.Units.evriLin).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecCmdConst.Units.ecCmdConst).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Clipbrd).TypeHandle);

            // The initialization body is empty, so loading this unit adds nothing beyond
            // initializing its dependencies.
            unitWin32exports();
        }

        #endregion

        #region Register

        /// <summary>
        /// Puts TDBSyntaxMemo on the "EC SyntEdit" palette page at design time, using the singleton
        /// metaclass instead of a new instance, so each registration points at the same class
        /// reference.
        /// </summary>
        public static void Register()
        {
            Borland.Vcl.Units.Classes.RegisterComponents("EC SyntEdit", new __na21253d601aa31a4612b438b[] { TDBSyntaxMemo.TMetaClass.d });
        }

        #endregion

        #region unit ecDBSyntMemo.pas initialization

        public static void unitWin32exports()
        {
        }

        #endregion
    }

    #endregion
}
