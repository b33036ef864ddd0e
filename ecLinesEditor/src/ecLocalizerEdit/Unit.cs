/*
 * Ensures a fixed set of units, many of them editor dialog units, have run their static
 * initialization. Only then does this unit's own empty initialization method run. The class holds
 * no state, and its static constructor does all the work once, the first time the type is used.
 * The listed order decides which unit initializes first.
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
using Borland.Vcl.Types;

using aeActns = ecActns;
using aeKeyMap = ecKeyMap;
using aeSyntAnal = ixteLio;


namespace ecLocalizerEdit
{
    /// <summary>
    /// Only static members: an empty initialization method and the static constructor that
    /// initializes the dependencies.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Called last by the static constructor, once all dependencies are initialized; with its
        /// empty body no further setup happens here.
        /// </summary>
        public static void ecLocalizerEdit() { }

        /// <summary>
        /// Static constructors run at most once per application domain, and RunClassConstructor
        /// does nothing for a type whose constructor has already run. Units shared with other
        /// initializers, such as the Borland ones, are therefore not initialized twice.
        /// </summary>
        static Unit()
        {
            // Framework units come first, so they are initialized before any non-framework unit
            // listed below.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ToolWin.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
            // ixteLio is aliased as aeSyntAnal in this file's using list. It and lorvoRo are
            // initialized before the action and dialog units that follow.
            RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecActns.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntDlg.Unit).TypeHandle);
            // From here on the list covers the property-manager, dialog and form units, each
            // initialized in the order written.
            RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecAutoReplDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecCodeTemplDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecCodeTemplListDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecCustDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecCustEditDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecFReplDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecFTextDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecImpRulesDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecKeyMapDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecLexLibDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecPageSetup.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecPreviewFm.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecStlDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntLexFm.Unit).TypeHandle);
            // Runs only after all of the dependencies above have been initialized.
            ecLocalizerEdit();
        }

    }

}
