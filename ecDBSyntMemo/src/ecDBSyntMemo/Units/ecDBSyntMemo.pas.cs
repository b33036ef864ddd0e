/*
 * Adds the TDBSyntaxMemo component to the component palette and sets the order in which the units
 * it depends on are initialized. The static constructor forces the class constructor of each
 * listed unit type, in the listed order, and then calls its own empty initialization method.
 * Because this runs before any static member of the class is used, those units are set up before
 * Register runs. Register then adds TDBSyntaxMemo to the "EC SyntEdit" palette page.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace ecDBSyntMemo.Units
{
    #region unit ecDBSyntMemo.pas

    public sealed class ecDBSyntMemo
    {
        #region unit ecDBSyntMemo.pas dependencies

        /// <summary>
        /// RunClassConstructor runs each type's static constructor at most once, so a unit that is
        /// already initialized is not set up again; the sequence of calls decides which unit starts
        /// first.
        /// </summary>
        static ecDBSyntMemo()
        {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Db.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.DBCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Menus.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecKeyMap.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(evriLin.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecCmdConst.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Clipbrd.Unit).TypeHandle);

            unitWin32exports();
        }

        #endregion

        #region Register

        public static void Register()
        {
            // The array holds one class reference, so only TDBSyntaxMemo is registered, under the
            // page name given as the first argument.
            Borland.Vcl.Classes.Unit.RegisterComponents("EC SyntEdit", new ClassReference[] { TDBSyntaxMemo.TMetaClass.d });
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
