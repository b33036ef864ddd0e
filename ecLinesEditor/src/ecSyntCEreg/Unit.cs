/*
 * Registers the design-time editors for the syntax memo components, and opens a memo's text in the
 * editor's main form used as a modal dialog. Register binds component editors to nine component
 * classes. It also binds property editors to style names, block names, action commands, the memo's
 * Lines and the popup ShortCut. EditMemoText copies the memo's lines, styles, key mapping,
 * analyzer, user ranges and tab mode into a new form. It writes back only the lines and user
 * ranges, and only when the dialog closes with OK. The static constructor calls au, which has an
 * empty body.
 */
using System;
using System.Runtime.InteropServices;

using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Menus;
using Borland.Vcl.Design;
using Borland.Vcl.Design.DesignEditors;
using ecPropManager;
using ixteLio;
using lorvoRo;
using ecKeyMap;
using ecActns;
using ecLinesEditor;
using selnoRo;
using ecAutoReplace;

namespace ecSyntCEreg
{
    public class Unit
    {
        static Unit()
        {
            au();
        }

        /// <summary>
        /// Returns true only when the dialog ends with OK; on any other result the memo is left as
        /// it was.
        /// </summary>
        internal static Boolean EditMemoText(TCustomSyntaxMemo Memo)
        {
            TSyntEditMain frm = new TSyntEditMain(null);
            try
            {
                frm.SyntaxMemo1.Lines = Memo.Lines;
                frm.SyntaxMemo1.UserStyles = Memo.UserStyles;
                frm.SyntaxMemo1.KeyMapping = Memo.KeyMapping;
                frm.SyntaxMemo1.SyntaxAnalyzer = Memo.SyntaxAnalyzer;
                frm.SyntaxMemo1.UserRanges = Memo.UserRanges;
                // Modified is reset after the lines are loaded, so the loaded text starts out as
                // unchanged.
                frm.SyntaxMemo1.Modified = false;
                frm.SyntaxMemo1.TabMode = Memo.TabMode;
                // The caption shows the memo component's Name.
                frm.Caption = Memo.Name;
                // As the dialog the form shows its OK and Cancel buttons, hidden in the editor.
                frm.Panel1.Visible = true;
                Boolean result = frm.ShowModal() == Borland.Vcl.Controls.Unit.mrOk;
                if (result)
                {
                    // Only the lines and user ranges come back; changes made in the dialog to
                    // styles, key mapping, analyzer or tab mode are dropped.
                    Memo.Lines = frm.SyntaxMemo1.Lines;
                    Memo.UserRanges = frm.SyntaxMemo1.UserRanges;
                }
                return result;
            }
            finally
            {
                // The form is freed whether ShowModal returns normally or throws.
                frm.Free();
            }
        }

        public static /* public procedure */void Register()
        {
            Borland.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(ClassReference.Of(typeof(TSyntaxMemo)), ClassReference.Of(typeof(global::ecSyntCEreg.TSyntMemoEditor)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(ClassReference.Of(typeof(TSyntAnalyzer)), ClassReference.Of(typeof(global::ecSyntCEreg.TSyntAnalyzerEditor)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(ClassReference.Of(typeof(TSyntaxManager)), ClassReference.Of(typeof(global::ecSyntCEreg.TSyntManagerEditor)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(ClassReference.Of(typeof(TSyntKeyMapping)), ClassReference.Of(typeof(global::ecSyntCEreg.TSyntKeyMapEditor)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(ClassReference.Of(typeof(TSyntStyles)), ClassReference.Of(typeof(global::ecSyntCEreg.TSyntStylesEditor)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(ClassReference.Of(typeof(TTemplatePopup)), ClassReference.Of(typeof(global::ecSyntCEreg.TTemplatePopupEditor)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(ClassReference.Of(typeof(TSyntAutoReplace)), ClassReference.Of(typeof(global::ecSyntCEreg.TSyntAutoReplaceEditor)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(ClassReference.Of(typeof(TPropsManager)), ClassReference.Of(typeof(global::ecSyntCEreg.TPropsManagerEditor)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(ClassReference.Of(typeof(TecLocalizer)), ClassReference.Of(typeof(global::ecSyntCEreg.TecLocalizerEditor)));

            // Property editors are chosen by property type, owning class and property name.
            // MarkedBlockStyle and StyleName share the style-name editor, and BlockName and
            // BlockEnd share the block-name editor.
            Borland.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(System.String), ClassReference.Of(typeof(TSyntAnalyzer)), "MarkedBlockStyle",
                                              ClassReference.Of(typeof(global::ecSyntCEreg.TSyntStyleProperty)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(System.String), ClassReference.Of(typeof(TRuleCollectionItem)), "StyleName",
                                              ClassReference.Of(typeof(global::ecSyntCEreg.TSyntStyleProperty)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(System.String), ClassReference.Of(typeof(TRuleCollectionItem)), "BlockName",
                                              ClassReference.Of(typeof(global::ecSyntCEreg.TBlockNameProperty)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(System.String), ClassReference.Of(typeof(TTagBlockCondition)), "BlockEnd",
                                              ClassReference.Of(typeof(global::ecSyntCEreg.TBlockNameProperty)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(System.Int32), ClassReference.Of(typeof(TecCustomCommandAction)), "Command",
                                              ClassReference.Of(typeof(global::ecSyntCEreg.TSyntActionCommandProperty)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(TStrings), ClassReference.Of(typeof(TCustomSyntaxMemo)), "Lines", ClassReference.Of(typeof(global::ecSyntCEreg.TSyntLinesProperty)));
            Borland.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(TShortCut), ClassReference.Of(typeof(TSyntMemoPopup)), "ShortCut", ClassReference.Of(typeof(TShortCutProperty)));
        }

        public static void au(){}
    }
}
