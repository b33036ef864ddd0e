/*
 * Provides EditPropertyList, which shows a property-list dialog over a copy of a string list's
 * text. The edited lines are written back only when the user confirms with OK. The static
 * constructor first forces the listed units' initialization in a fixed order, then calls an empty
 * initialization method.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.ComponentModel;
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
using Borland.Vcl.Menus;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.ImgList;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.ActnList;
using Borland.Vcl.ShellAPI;
using Borland.Vcl.Types;
using ePopupCtrl = selnoRo;

using eReg = ecSyntCEreg;
using aeActns = ecActns;
using aePropManager = ecPropManager;
using eTypInfo = Borland.Vcl.TypInfo;

namespace ecPropListDlg
{
    public class Unit
    {
        /// <summary>
        /// Returns true only when the dialog closes with mrOk; in that case List is replaced by the
        /// memo's lines, otherwise List is left untouched. Root and Template are handed to the form
        /// before it is shown. Example: pressing Cancel returns false and List keeps its original
        /// text.
        /// </summary>
        public static bool EditPropertyList(
            Borland.Vcl.Classes.TStrings List, System.ComponentModel.Component Root, System.Object Template)
        { 
            bool Result;
            // Created with no owner, so nothing else frees it; the finally block frees it even if
            // setup or ShowModal throws.
            TPropsListDlg LForm = new TPropsListDlg(null);
            try
            {
                LForm.FRoot = Root;
                LForm.FTempl = Template;
                // Only the text is copied, so edits in the memo never reach List until the OK
                // branch assigns them back.
                LForm.SyntaxMemo1.Lines.Text = List.Text;
                Result = (LForm.ShowModal() == Borland.Vcl.Controls.Unit.mrOk);
                // Assign replaces the whole contents of List with the memo's lines.
                if (Result)
                    List.Assign(LForm.SyntaxMemo1.Lines);
            }
            finally
            {
                LForm.Free();
            }
            // Reached only when no exception escaped the try block, so Result is always set here.
            return Result;
        }

        public static void ecPropListDlg() {}

        /// <summary>
        /// Runs once, the first time the type is used: initializes the listed units in order, then
        /// calls the empty initialization method.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ToolWin.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdActns.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(selnoRo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecActns.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TypInfo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
            ecPropListDlg();
        }

    }
}
