/*
 * Design-time editors for the syntax-editing components. Each component editor adds context-menu
 * verbs: GetVerbCount gives how many, GetVerb supplies each caption, and ExecuteVerb opens the
 * matching customization dialog. ExecuteVerb calls Designer.Modified only when that dialog or
 * helper returns true. The property editors give the Object Inspector drop-down lists of style
 * names, block names and command captions, plus a dialog button for a syntax memo's lines. Every
 * class's static constructor forces Unit's static constructor to run first.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Design;
using Borland.Vcl.Design.DesignIntf;
using Borland.Vcl.Design.DesignEditors;
using eCodeTemplListDlg = ecCodeTemplListDlg;
using eAutoReplDlg = ecAutoReplDlg;
using aeKeyMap = ecKeyMap;
using eCodeTemplDlg = ecCodeTemplDlg;
using eAutoReplace = ecAutoReplace;
using eLocalizerEdit = ecLocalizerEdit;
using ePopupCtrl = selnoRo;
using ePropManager = ecPropManager;
using ePropListDlg = ecPropListDlg;
using eSyntAnal = ixteLio;
using eSyntMemo = lorvoRo;

namespace ecSyntCEreg
{
    ////////////////////////////////////////////////// TSyntAnalyzerEditor //
    class TSyntAnalyzerEditor : Borland.Vcl.Design.DesignEditors.TComponentEditor
    {
        /// <summary>
        /// Index follows GetVerb: 0 runs CustomizeLexer and 1 runs Customize on the analyzer, and
        /// any other index does nothing. The cast throws if the component is not a TSyntAnalyzer.
        /// </summary>
        public override void ExecuteVerb(System.Int32 Index)
        {
            switch (Index)
            {
                case 0:
                    if (((eSyntAnal.TSyntAnalyzer)(Component)).CustomizeLexer())
                        Designer.Modified();
                    break;
                case 1:
                    if (((eSyntAnal.TSyntAnalyzer)(Component)).Customize())
                        Designer.Modified();
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Captions must line up with ExecuteVerb's indexes; an index outside 0 and 1 returns null.
        /// </summary>
        public override string GetVerb(System.Int32 Index)
        {
            string Result = null;
            switch (Index)
            {
                case 0: Result = "Lexer proprties ..."; break;
                case 1: Result = "Styles ..."; break;
                default: break;
            }
            return Result;
        }

        public override Int32 GetVerbCount()
        {
            // The designer asks only for indexes below this count, so it must match the cases in
            // GetVerb and ExecuteVerb.
            return 2;
        }

        /// <summary>
        /// ExecuteVerb reads the component and designer passed here back through the base class's
        /// Component and Designer.
        /// </summary>
        public TSyntAnalyzerEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(AComponent, ADesigner)
        {
        }

        /// <summary>
        /// Makes Unit's static constructor run before this class is first used.
        /// </summary>
        static TSyntAnalyzerEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    /////////////////////////////////////////////// TSyntManagerEditor //
    class TSyntManagerEditor : Borland.Vcl.Design.DesignEditors.TComponentEditor
    {
        /// <summary>
        /// With a single verb the index is not checked; a true result from Customize marks the
        /// designer modified.
        /// </summary>
        public override void ExecuteVerb(System.Int32 Index)
        {
            if (((eSyntAnal.TSyntaxManager)(Component)).Customize())
                Designer.Modified();
        }

        public override string GetVerb(System.Int32 Index)
        {
            return "Customize...";
        }

        public override Int32 GetVerbCount()
        {
            // One verb only, so GetVerb and ExecuteVerb ignore their index.
            return 1;
        }

        public TSyntManagerEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(AComponent, ADesigner)
        {
        }

        static TSyntManagerEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    /////////////////////////////////////////////// TSyntKeyMapEditor //
    class TSyntKeyMapEditor : Borland.Vcl.Design.DesignEditors.TComponentEditor
    {
        public override void ExecuteVerb(System.Int32 Index)
        {
            // Same pattern for the key mapping component: only a true return from Customize marks
            // the form modified.
            if (((aeKeyMap.TSyntKeyMapping)(Component)).Customize())
                Designer.Modified();
        }

        public override string GetVerb(System.Int32 Index)
        {
            return "Customize...";
        }

        public override Int32 GetVerbCount()
        {
            return 1;
        }

        public TSyntKeyMapEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(AComponent, ADesigner)
        {
        }

        static TSyntKeyMapEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    /////////////////////////////////////////////// TSyntStylesEditor //
    class TSyntStylesEditor : Borland.Vcl.Design.DesignEditors.TComponentEditor
    {
        public override void ExecuteVerb(System.Int32 Index)
        {
            // Calls Customize on the styles component; a false return leaves the designer
            // unmodified.
            if (((eSyntAnal.TSyntStyles)(Component)).Customize())
                Designer.Modified();
        }

        public override string GetVerb(System.Int32 Index)
        {
            return "Customize...";
        }

        public override Int32 GetVerbCount()
        {
            return 1;
        }

        public TSyntStylesEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(AComponent, ADesigner)
        {
        }

        static TSyntStylesEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    ////////////////////////////////////////// TTemplatePopupEditor //
    class TTemplatePopupEditor : Borland.Vcl.Design.DesignEditors.TComponentEditor
    {
        /// <summary>
        /// Edits the popup's template list in place. The designer is marked modified only when the
        /// dialog reports a change.
        /// </summary>
        public override void ExecuteVerb(System.Int32 Index)
        {
            ePopupCtrl.TTemplatePopup oldComp = (ePopupCtrl.TTemplatePopup)(Component);
            // A popup not linked to a memo passes a null analyzer to EditTemplates.
            eSyntAnal.TSyntAnalyzer syntAnal = ((oldComp.SyntMemo != null) ? oldComp.SyntMemo.SyntaxAnalyzer : null);

            if (eCodeTemplListDlg.Unit.EditTemplates(oldComp.Templates, syntAnal))
                Designer.Modified();
        }

        public override string GetVerb(System.Int32 Index)
        {
            return "Edit templates...";
        }

        public override Int32 GetVerbCount()
        {
            return 1;
        }

        public TTemplatePopupEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(AComponent, ADesigner)
        {
        }

        static TTemplatePopupEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    ////////////////////////////////////////// TSyntAutoReplaceEditor //
    class TSyntAutoReplaceEditor : Borland.Vcl.Design.DesignEditors.TComponentEditor
    {
        public override void ExecuteVerb(System.Int32 Index)
        {
            // The cast throws InvalidCastException if the component is not a TSyntAutoReplace.
            if (eAutoReplDlg.Unit.CustomizeAutoReplace((eAutoReplace.TSyntAutoReplace)Component))
                Designer.Modified();
        }

        public override string GetVerb(System.Int32 Index)
        {
            return "Customize...";
        }

        public override Int32 GetVerbCount()
        {
            return 1;
        }

        public TSyntAutoReplaceEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(AComponent, ADesigner)
        {
        }

        static TSyntAutoReplaceEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    ////////////////////////////////////////// TPropsManagerEditor //
    class TPropsManagerEditor : Borland.Vcl.Design.DesignEditors.TComponentEditor
    {
        public override void ExecuteVerb(System.Int32 Index)
        {
            ePropManager.TPropsManager oldComp = (ePropManager.TPropsManager)(Component);

            // The manager's owner is passed as Root, together with its Template. EditPropertyList
            // writes the edited lines into Properties itself, so only the designer needs updating
            // here.
            if (ePropListDlg.Unit.EditPropertyList(oldComp.Properties, Borland.Vcl.Classes.TComponentHelper.get_Owner(oldComp), oldComp.Template))
                Designer.Modified();
        }

        public override string GetVerb(System.Int32 Index)
        {
            return "Edit property list";
        }

        public override Int32 GetVerbCount()
        {
            return 1;
        }

        public TPropsManagerEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(AComponent, ADesigner)
        {
        }

        static TPropsManagerEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    ////////////////////////////////////////// TecLocalizerEditor //
    class TecLocalizerEditor : Borland.Vcl.Design.DesignEditors.TComponentEditor
    {
        /// <summary>
        /// Edits the localizer through its dialog directly. The properties' text is copied into the
        /// memo and the localizer's owner is handed over in FCmpOwner. On OK the text is copied
        /// back before the designer is marked modified; any other result leaves the properties
        /// unchanged.
        /// </summary>
        public override void ExecuteVerb(System.Int32 Index)
        {
            ePropManager.TecLocalizer oldComp = (ePropManager.TecLocalizer)(Component);

            // No owner is given, so the finally block is what frees the form, even when ShowModal
            // throws.
            eLocalizerEdit.TLocalizerEditDlg frm = new eLocalizerEdit.TLocalizerEditDlg(null);
            try
            {
                frm.SyntaxMemo1.Lines.Text = oldComp.Properties.Text;
                frm.FCmpOwner = Borland.Vcl.Classes.TComponentHelper.get_Owner(oldComp);

                if (frm.ShowModal() == Borland.Vcl.Controls.Unit.mrOk)
                {
                    oldComp.Properties.Text = frm.SyntaxMemo1.Lines.Text;
                    Designer.Modified();
                }
            }
            finally
            {
                frm.Free();
            }
        }

        public override string GetVerb(System.Int32 Index)
        {
            return "Edit...";
        }

        public override Int32 GetVerbCount()
        {
            return 1;
        }

        public TecLocalizerEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(AComponent, ADesigner)
        {
        }

        static TecLocalizerEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    ///////////////////////////////////////// TSyntStyleProperty //
    class TSyntStyleProperty : Borland.Vcl.Design.DesignEditors.TStringProperty
    {
        /// <summary>
        /// Adding paValueList to the base flags makes the Object Inspector show a drop-down filled
        /// by GetValues.
        /// </summary>
        public override Borland.Vcl.Design.DesignIntf.TPropertyAttributes GetAttributes()
        {
            Borland.Vcl.Design.DesignIntf.TPropertyAttributes Result = base.GetAttributes();
            Result |= Borland.Vcl.Design.DesignIntf.TPropertyAttributes.paValueList;
            return Result;
        }

        /// <summary>
        /// Only the first selected component is examined. The analyzer comes either from the
        /// component itself or, for a rule item, from the SyntOwner of its collection; any other
        /// component yields no values. Example: with 3 formats LTo is 2 and Proc gets the display
        /// names at indexes 0, 1 and 2; with none, LTo is -1 and the loop does not run.
        /// </summary>
        public override void GetValues(Borland.Vcl.Classes.TGetStrProc Proc)
        {
            Int32 LIdx, LTo;
            eSyntAnal.TSyntAnalyzer LAnalyzer;

            System.MarshalByRefObject comp = GetComponent(0);
            if (comp is eSyntAnal.TSyntAnalyzer)
                LAnalyzer = (eSyntAnal.TSyntAnalyzer)comp;
            else if (comp is eSyntAnal.TRuleCollectionItem)
                LAnalyzer = ((eSyntAnal.TSyntCollection)((eSyntAnal.TRuleCollectionItem)comp).Collection).SyntOwner;
            else {
                return;
            }

            LTo = LAnalyzer.Formats.Count - 1;
            for (LIdx = 0; LIdx <= LTo; LIdx++)
                Proc.Invoke(LAnalyzer.Formats.get_Items(LIdx).DisplayName);
        }

        public TSyntStyleProperty([In] Borland.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount) : base(ADesigner, APropCount)
        {
        }

        static TSyntStyleProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    ///////////////////////////////////////// TBlockNameProperty //
    class TBlockNameProperty : Borland.Vcl.Design.DesignEditors.TStringProperty
    {
        public override Borland.Vcl.Design.DesignIntf.TPropertyAttributes GetAttributes()
        {
            Borland.Vcl.Design.DesignIntf.TPropertyAttributes Result = base.GetAttributes();
            Result |= Borland.Vcl.Design.DesignIntf.TPropertyAttributes.paValueList;
            return Result;
        }

        /// <summary>
        /// Block names are listed only when the first selected component is a rule item; for
        /// anything else, including an analyzer itself, the list stays empty.
        /// </summary>
        public override void GetValues(Borland.Vcl.Classes.TGetStrProc Proc)
        {
            Int32 LIdx, LTo;
            eSyntAnal.TSyntAnalyzer LAnalyzer;

            System.MarshalByRefObject comp = GetComponent(0);
            if (comp is eSyntAnal.TRuleCollectionItem)
            {
                LAnalyzer = ((eSyntAnal.TSyntCollection)((eSyntAnal.TRuleCollectionItem)comp).Collection).SyntOwner;
                // With no block rules LTo is -1, so nothing is offered.
                LTo = LAnalyzer.BlockRules.Count - 1;
                for (LIdx = 0; LIdx <= LTo; LIdx++)
                    Proc.Invoke(LAnalyzer.BlockRules.get_Items(LIdx).DisplayName);
            }
        }

        public TBlockNameProperty([In] Borland.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount) : base(ADesigner, APropCount)
        {
        }

        static TBlockNameProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    //////////////////////////////////// TSyntActionCommandProperty //
    class TSyntActionCommandProperty : Borland.Vcl.Design.DesignEditors.TOrdinalProperty
    {
        public override Borland.Vcl.Design.DesignIntf.TPropertyAttributes GetAttributes()
        {
            // Replaces the base flags rather than adding to them: a value list, editing several
            // selected components at once, and revert support.
            return TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
        }

        /// <summary>
        /// Looks the stored ordinal up in ecCommands and shows that command's caption without
        /// ampersands. A value with no matching command shows the fixed placeholder text.
        /// </summary>
        public override String GetValue()
        {
            aeKeyMap.TecCommand LCommand;
            Int32 LCmdVal = GetOrdValue();
            LCommand = aeKeyMap.Unit.ecCommands.FindCommand(LCmdVal);
            if (LCommand != null)
                return ecActns.Unit.RemoveAmpersand(LCommand.Caption);
            else
                return "<= Not assigned =>";
        }

        /// <summary>
        /// Offers every command caption without ampersands, skipping commands whose caption is null
        /// or empty, so the list can be shorter than ecCommands.Count.
        /// </summary>
        public override void GetValues(Borland.Vcl.Classes.TGetStrProc Proc)
        {
            Int32 LIdx, LTo;

            // A count of 0 gives an LTo of -1, so no values are offered.
            LTo = aeKeyMap.Unit.ecCommands.Count - 1;
            for (LIdx = 0; LIdx <= LTo; LIdx ++)
            {
                if (!String.IsNullOrEmpty(aeKeyMap.Unit.ecCommands.get_Items(LIdx).Caption))
                    Proc.Invoke(ecActns.Unit.RemoveAmpersand(aeKeyMap.Unit.ecCommands.get_Items(LIdx).Caption));
            }
        }

        public TSyntActionCommandProperty([In] Borland.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount) : base(ADesigner, APropCount)
        {
        }

        static TSyntActionCommandProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }


    ////////////////////////////////////// TSyntLinesProperty //
    class TSyntLinesProperty : Borland.Vcl.Design.DesignEditors.TClassProperty
    {
        public override TPropertyAttributes GetAttributes()
        {
            // paDialog gives the property an ellipsis button that calls Edit. Clearing
            // paSubProperties stops the Object Inspector from expanding the lines as nested
            // properties.
            return ((base.GetAttributes() | TPropertyAttributes.paDialog) & ~TPropertyAttributes.paSubProperties);
        }

        public override void Edit()
        {
            // as yields null for anything that is not a Component, and the is test then fails.
            // Only a TCustomSyntaxMemo as the first selected component is edited; others are
            // ignored without a message.
            System.ComponentModel.Component LComponent = GetComponent(0) as System.ComponentModel.Component;
            if (LComponent is lorvoRo.TCustomSyntaxMemo)
            {
                // The designer is marked modified only when EditMemoText returns true.
                if (Unit.EditMemoText((lorvoRo.TCustomSyntaxMemo)LComponent))
                    Designer.Modified();
            }
        }

        /// <summary>
        /// The designer and the count of selected components go straight to the base property
        /// editor.
        /// </summary>
        public TSyntLinesProperty([In] Borland.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount) : base(ADesigner, APropCount)
        {
        }

        static TSyntLinesProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
