/*
 * Forces a fixed list of other units' static constructors to run, then calls this unit's own
 * initialization method, whose body is empty. The class Unit keeps no state. All its work happens
 * once, in its static constructor, the first time the type is touched. The order of the calls sets
 * the order in which those units initialize.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi.System;
using Borland.Vcl.Windows;
using Borland.Vcl.Messages;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Dialogs;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.ImgList;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.ActnList;
using Borland.Vcl.Buttons;
using Borland.Vcl.ToolWin;
using Borland.Vcl.Menus;
using Borland.Vcl.StdActns;
using Borland.Vcl.Variants;
using Borland.Vcl.ShellAPI;
using Borland.Vcl.Types;

using eDlg = ecSyntDlg;
using aeKeyMap = ecKeyMap;
using aeActns = ecActns;


namespace ecLinesEditor
{
    /// <summary>
    /// Has no instance members, only the static initialization method and the static constructor
    /// that drives the dependency setup.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Called last by the static constructor, so it runs after every dependency has
        /// initialized. Its body is empty, so this unit adds no setup of its own beyond the
        /// dependency calls.
        /// </summary>
        public static void ecLinesEditor() { }

        /// <summary>
        /// Runs once per application domain. RuntimeHelpers.RunClassConstructor runs a type's
        /// static constructor only if it has not run yet. Units already initialized elsewhere are
        /// therefore skipped, and each one initializes at most once.
        /// </summary>
        static Unit()
        {
            // The base System unit comes first, so every unit listed after it initializes with it
            // already in place; moving lines changes that order.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Buttons.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ToolWin.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdActns.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ShellAPI.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecKeyMap.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecActns.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecStylesCombo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(evriLin.Unit).TypeHandle);
            // Runs only after every unit listed above has been initialized.
            ecLinesEditor();
        }
    }

}
