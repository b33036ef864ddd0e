/*
 * Registers design-time editors so the IDE designer can edit the syntax-editor components. Each
 * component editor offers one verb and opens a dialog in ExecuteVerb. It calls Modified on the
 * designer only when the dialog reports a change, so a cancelled dialog leaves the form untouched.
 * The property editors build drop-down lists of format names, block names or command captions, or
 * open a dialog for memo lines. Every class's static constructor forces a unit class's static
 * initializer to run first, and each unit class runs its dependencies' initializers in order
 * before its own empty InitializeUnit.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Design;

namespace ecSyntCEreg
{
    /// <summary>
    /// Component editor for TSyntKeyMapping whose one verb hands editing to the mapping's own
    /// Customize method.
    /// </summary>
    internal class TSyntKeyMapEditor : TComponentEditor {
        /// <summary>
        /// Index is not read, because GetVerbCount reports a single verb and the designer only asks
        /// for verbs below that count.
        /// </summary>
        public override void ExecuteVerb(int Index) {
            // The hard cast requires the designer to have attached this editor to a
            // TSyntKeyMapping; any other component throws InvalidCastException before any dialog
            // opens.
            if ((((ecKeyMap.TSyntKeyMapping)((object)base.Component))).Customize()) {
                ((IDesigner60)((object)base.Designer)).Modified();
            }
        }
        /// <summary>
        /// Returns the same caption for any index; only index 0 is ever requested while the count
        /// stays at one.
        /// </summary>
        public override string GetVerb(int Index) {
            string result = "Customize...";
            return result;
        }
        /// <summary>
        /// Must stay in step with GetVerb and ExecuteVerb; raising it without handling Index there
        /// would give several verbs doing the same thing.
        /// </summary>
        public override int GetVerbCount() {
            int result = 1;
            return result;
        }
        /// <summary>
        /// Runs the ecSyntCEreg unit's static initializer before this class is first used, so that
        /// unit's setup has finished by the time the designer creates the editor.
        /// </summary>
        static TSyntKeyMapEditor() {
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
        }
        /// <summary>
        /// Passes the edited component and designer to the base class, which exposes them as
        /// Component and Designer for ExecuteVerb.
        /// </summary>
        public TSyntKeyMapEditor(global::System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) : 
                base(AComponent, ADesigner) {
        }
    }

    /// <summary>
    /// Same one-verb pattern as the key map editor, applied to a TSyntStyles component and its
    /// Customize method.
    /// </summary>
    internal class TSyntStylesEditor : TComponentEditor {
        public override void ExecuteVerb(int Index) {
            // Modified runs only on a true result, so closing the styles dialog without changes
            // does not mark the form dirty.
            if ((((ixteLio.TSyntStyles)((object)base.Component))).Customize()) {
                ((IDesigner60)((object)base.Designer)).Modified();
            }
        }
        public override string GetVerb(int Index) {
            string result = "Customize...";
            return result;
        }
        public override int GetVerbCount() {
            int result = 1;
            return result;
        }
        static TSyntStylesEditor() {
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
        }
        public TSyntStylesEditor(global::System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) : 
                base(AComponent, ADesigner) {
        }
    }

    /// <summary>
    /// Component editor that opens the template list dialog for a TTemplatePopup's Templates.
    /// </summary>
    internal class TTemplatePopupEditor : TComponentEditor {
        public override void ExecuteVerb(int Index) {
            // The component is cast once and reused, both for the linked memo and for the
            // Templates collection.
            selnoRo.TTemplatePopup comp = ((selnoRo.TTemplatePopup)((object)base.Component));
            ixteLio.TSyntAnalyzer syn;
            // A popup with no linked memo is still editable; the analyzer is then simply absent.
            if (((selnoRo.TSyntMemoPopup)comp).SyntMemo != null) {
                // Takes the analyzer from the linked memo so the template dialog can work with the
                // memo's current syntax.
                syn = ((selnoRo.TSyntMemoPopup)comp).SyntMemo.SyntaxAnalyzer;
            }
            else {
                // A null analyzer is passed on as is, so EditTemplates must accept the no-analyzer
                // case.
                syn = null;
            }
            // EditTemplates edits comp.Templates and returns true when it changed them; only then
            // is the designer told.
            if (ecCodeTemplListDlg.Units.ecCodeTemplListDlg.EditTemplates(comp.Templates, syn)) {
                ((IDesigner60)((object)base.Designer)).Modified();
            }
        }
        public override string GetVerb(int Index) {
            string result = "Edit templates...";
            return result;
        }
        public override int GetVerbCount() {
            int result = 1;
            return result;
        }
        static TTemplatePopupEditor() {
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
        }
        public TTemplatePopupEditor(global::System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) : 
                base(AComponent, ADesigner) {
        }
    }

    /// <summary>
    /// Hands the whole TSyntAutoReplace component to the auto-replace dialog function instead of
    /// calling a method on the component.
    /// </summary>
    internal class TSyntAutoReplaceEditor : TComponentEditor {
        public override void ExecuteVerb(int Index) {
            // The dialog function's boolean result decides whether the designer is notified, the
            // same as in the other editors.
            if (ecAutoReplDlg.Units.ecAutoReplDlg.CustomizeAutoReplace(((ecAutoReplace.TSyntAutoReplace)((object)base.Component))))
                {
                ((IDesigner60)((object)base.Designer)).Modified();
            }
        }
        public override string GetVerb(int Index) {
            string result = "Customize...";
            return result;
        }
        public override int GetVerbCount() {
            int result = 1;
            return result;
        }
        static TSyntAutoReplaceEditor() {
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
        }
        public TSyntAutoReplaceEditor(global::System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) : 
                base(AComponent, ADesigner) {
        }
    }

    /// <summary>
    /// Component editor for TPropsManager that edits its Properties string list through
    /// EditPropertyList.
    /// </summary>
    internal class TPropsManagerEditor : TComponentEditor {
        public override void ExecuteVerb(int Index) {
            // Cast once, so Properties, Owner and Template all come from the same manager
            // instance.
            ecPropManager.TPropsManager manager = ((ecPropManager.TPropsManager)((object)base.Component));
            // Passes the list, the manager's owner and its Template; EditPropertyList copies the
            // list back only when the dialog returns 1, so the list is unchanged on cancel.
            if (ecPropListDlg.Units.ecPropListDlg.EditPropertyList(manager.Properties, TComponentHelper.get_Owner((global::System.ComponentModel.Component)manager), manager.Template))
                {
                ((IDesigner60)((object)base.Designer)).Modified();
            }
        }
        public override string GetVerb(int Index) {
            string result = "Edit property list";
            return result;
        }
        public override int GetVerbCount() {
            int result = 1;
            return result;
        }
        static TPropsManagerEditor() {
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
        }
        public TPropsManagerEditor(global::System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) : 
                base(AComponent, ADesigner) {
        }
    }

    /// <summary>
    /// Component editor for TecLocalizer that builds and runs its edit dialog inline instead of
    /// going through a helper function.
    /// </summary>
    internal class TecLocalizerEditor : TComponentEditor {
        public override void ExecuteVerb(int Index) {
            ecLocalizerEdit.TLocalizerEditDlg dlg;
            ecPropManager.TecLocalizer Localizer = ((ecPropManager.TecLocalizer)((object)base.Component));
            // Created with a null owner, so no other component frees it; the Free in the finally
            // block is its only release.
            dlg = new ecLocalizerEdit.TLocalizerEditDlg((global::System.ComponentModel.Component)null);
            // The try/finally frees the dialog even if loading the text, setting the owner or
            // ShowModal throws.
            try {
                ((TStrings)dlg.SyntaxMemo1.Lines).Text = Localizer.Properties.Text;
                // Gives the dialog the localizer's owner component through its FCmpOwner field
                // before it is shown.
                dlg.FCmpOwner = TComponentHelper.get_Owner((global::System.ComponentModel.Component)Localizer);
                // ShowModal returning 1 (mrOk) is the only path that writes back; any other result
                // drops the edits in the memo.
                if (((TCustomForm)dlg).ShowModal() == 1) {
                    // Copies the memo text back before Modified, so the designer is notified after
                    // the new value is in place.
                    Localizer.Properties.Text = ((TStrings)dlg.SyntaxMemo1.Lines).Text;
                    ((IDesigner60)((object)base.Designer)).Modified();
                }
            }
            finally {
                ((TControl)dlg).Free();
            }
        }
        /// <summary>
        /// One caption for the single verb, whatever the index.
        /// </summary>
        public override string GetVerb(int Index) {
            string result = "Edit...";
            return result;
        }
        /// <summary>
        /// A single verb, matching ExecuteVerb, which ignores Index.
        /// </summary>
        public override int GetVerbCount() {
            int result = 1;
            return result;
        }
        static TecLocalizerEditor() {
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
        }
        public TecLocalizerEditor(global::System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) : 
                base(AComponent, ADesigner) {
        }
    }

    /// <summary>
    /// String property editor that offers the analyzer's format names as a drop-down list.
    /// </summary>
    internal class TSyntStyleProperty : TStringProperty {
        /// <summary>
        /// Keeps the base attributes and adds paValueList, which makes the inspector call GetValues
        /// for a drop-down.
        /// </summary>
        public override TPropertyAttributes GetAttributes() {
            TPropertyAttributes result;
            result = base.GetAttributes();
            // The attribute set is a bit mask, so shifting 1 by the enum's ordinal sets that one
            // flag without clearing the others.
            result |= (TPropertyAttributes)(1 << (int)TPropertyAttribute.paValueList);
            return result;
        }
        /// <summary>
        /// Finds the owning analyzer from the first selected component, then passes each format's
        /// DisplayName to Proc.
        /// </summary>
        public override void GetValues(TGetStrProc Proc) {
            int i;
            ixteLio.TSyntAnalyzer syn;
            // Only component 0 is read; with several components selected, the list comes from the
            // first one.
            object C = this.GetComponent(0);
            // The property can sit directly on an analyzer, which is used as it is.
            if (C is ixteLio.TSyntAnalyzer) {
                syn = C as ixteLio.TSyntAnalyzer;
            }
            else {
                // Or it can sit on a rule item, whose owning collection's SyntOwner is the
                // analyzer; any other component returns with an empty list.
                if (C is ixteLio.TRuleCollectionItem) {
                    syn = ((ixteLio.TSyntCollection)((object)((TCollectionItem)(C as ixteLio.TRuleCollectionItem)).Collection)).SyntOwner;
                }
                else return;
            }
            // stop is Count - 1, so with three formats i runs 0, 1, 2, and with no formats stop is
            // -1 and Proc is never called.
            int stop = ((TCollection)syn.Formats).Count - 1;
            for (i = 0; i <= stop; i++)
             {
                // Names are passed in collection order, which sets the order of the drop-down
                // entries.
                Proc(((ixteLio.TSyntCollectionItem)syn.Formats.get_Items(i)).DisplayName);
            }
        }
        static TSyntStyleProperty() {
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
        }
        public TSyntStyleProperty([In] IDesigner ADesigner, int APropCount) : base(
            ADesigner, APropCount) {
        }
    }

    /// <summary>
    /// String property editor that offers the analyzer's block rule names as a drop-down list.
    /// </summary>
    internal class TBlockNameProperty : TStringProperty {
        public override TPropertyAttributes GetAttributes() {
            TPropertyAttributes result;
            result = base.GetAttributes();
            // Same bit-mask step as the style editor: base attributes plus paValueList.
            result |= (TPropertyAttributes)(1 << (int)TPropertyAttribute.paValueList);
            return result;
        }
        public override void GetValues(TGetStrProc Proc) {
            int i;
            ixteLio.TSyntAnalyzer syn;
            object C = this.GetComponent(0);
            // Unlike the style editor, only rule items are handled; on an analyzer or any other
            // component the list stays empty.
            if (C is ixteLio.TRuleCollectionItem) {
                syn = ((ixteLio.TSyntCollection)((object)((TCollectionItem)(C as ixteLio.TRuleCollectionItem)).Collection)).SyntOwner;
                // With no block rules stop is -1 and the loop does not run.
                int stop = ((TCollection)syn.BlockRules).Count - 1;
                for (i = 0; i <= stop; i++)
                 {
                    // Each rule's DisplayName becomes one drop-down entry, in collection order.
                    Proc(((ixteLio.TSyntCollectionItem)syn.BlockRules.get_Items(i)).DisplayName);
                }
            }
        }
        static TBlockNameProperty() {
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
        }
        public TBlockNameProperty([In] IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount) {
        }
    }

    /// <summary>
    /// Ordinal property editor that shows an integer command id as its command caption.
    /// </summary>
    internal class TSyntActionCommandProperty : TOrdinalProperty {
        public override TPropertyAttributes GetAttributes() {
            // The base attributes are replaced rather than merged, so only value list,
            // multi-select and revertable apply to this property.
            TPropertyAttributes result = (TPropertyAttributes)((1 << (int)TPropertyAttribute.paValueList)
                | (1 << (int)TPropertyAttribute.paMultiSelect)
                | (1 << (int)TPropertyAttribute.paRevertable));
            return result;
        }
        public override string GetValue() {
            ecKeyMap.TecCommand C;
            string result;
            // The ordinal value is read as a command id and looked up in the global ecCommands
            // list.
            int i = this.GetOrdValue();
            C = ecKeyMap.Units.ecKeyMap.ecCommands.FindCommand(i);
            // An id with no command shows the placeholder text instead of a number.
            if (C != null) {
                // Strips the ampersand from the caption so menu-style text shows plainly in the
                // inspector.
                result = ecActns.Units.ecActns.RemoveAmpersand(C.Caption);
            }
            else result = "<= Not assigned =>";
            return result;
        }
        /// <summary>
        /// Lists the captions of the global commands in list order.
        /// </summary>
        public override void GetValues(TGetStrProc Proc) {
            int i;
            // With no commands stop is -1 and the list stays empty.
            int stop = ecKeyMap.Units.ecKeyMap.ecCommands.Count - 1;
            for (i = 0; i <= stop; i++)
             {
                // Commands whose caption is null or empty are skipped, so the list can have fewer
                // entries than ecCommands.Count.
                if (ecKeyMap.Units.ecKeyMap.ecCommands.get_Items(i).Caption != null && ecKeyMap.Units.ecKeyMap.ecCommands.get_Items(i).Caption != "") {
                    Proc(ecActns.Units.ecActns.RemoveAmpersand(ecKeyMap.Units.ecKeyMap.ecCommands.get_Items(i).Caption));
                }
            }
        }
        static TSyntActionCommandProperty() {
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
        }
        public TSyntActionCommandProperty([In] IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount) {
        }
    }

    /// <summary>
    /// Class property editor for a syntax memo's lines that opens a dialog instead of expanding
    /// sub-properties.
    /// </summary>
    internal class TSyntLinesProperty : TClassProperty {
        public override TPropertyAttributes GetAttributes() {
			// Adds paDialog for the ellipsis button and clears paSubProperties, so the inspector
			// no longer expands the lines object inline.
			TPropertyAttributes result = (base.GetAttributes() | (TPropertyAttributes)(1 << (int)TPropertyAttribute.paDialog))
                & ~(TPropertyAttributes)(1 << (int)TPropertyAttribute.paSubProperties);
            return result;
        }
        public override void Edit() {
            global::System.ComponentModel.Component C;
            // The as cast gives null for anything that is not a Component, and the is test below
            // then fails, so Edit does nothing.
            C = ((object)this.GetComponent(0)) as global::System.ComponentModel.Component;
            // The && short-circuit calls EditMemoText only for a TCustomSyntaxMemo; its true
            // result is what triggers Modified.
            if (C is lorvoRo.TCustomSyntaxMemo && ecSyntCEreg.Units.ecSyntCEreg.EditMemoText(((lorvoRo.TCustomSyntaxMemo)((object)C))))
             {
                ((IDesigner60)((object)this.Designer)).Modified();
            }
        }
        static TSyntLinesProperty() {
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
        }
        public TSyntLinesProperty([In] IDesigner ADesigner, int APropCount)
                : base(ADesigner, APropCount) {
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>
    /// Unit class whose static constructor initializes its dependencies and then itself.
    /// </summary>
    internal sealed class Windows
    {
        static Windows()
        {
            // RunClassConstructor runs a static constructor at most once, so dependencies shared
            // by many units are initialized only once, in first-call order.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            // Called after the dependencies, so the unit's own setup, which is empty here, always
            // sees them initialized.
            InitializeUnit();
        }
        internal static void InitializeUnit() {
        }
    }

    /// <summary>
    /// Unit class that initializes System, Windows and Types before its own empty InitializeUnit.
    /// </summary>
    internal sealed class ShellAPI
    {
        static ShellAPI()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            // Windows is initialized here too, so ShellAPI never runs before it.
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            InitializeUnit();
        }
        internal static void InitializeUnit() {
        }
    }
}

namespace ecLinesEditor.Units
{
    /// <summary>
    /// Unit class for the lines editor; its static constructor brings up the VCL units and editor
    /// units it depends on.
    /// </summary>
    public sealed class ecLinesEditor
    {
        /// <summary>
        /// The RunClassConstructor calls run in the order listed, and InitializeUnit comes only
        /// after all of them.
        /// </summary>
        static ecLinesEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ToolWin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntDlg.Units.ecSyntDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ShellAPI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecKeyMap.Units.ecKeyMap).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecActns.Units.ecActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecStylesCombo.Units.ecStylesCombo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(evriLin.Units.evriLin).TypeHandle);
            InitializeUnit();
        }
        /// <summary>
        /// Empty; it still marks the point where every listed dependency has finished initializing.
        /// </summary>
        public static void InitializeUnit() {
        }
        /// <summary>
        /// Holds one field typed as the unit's main editor form class.
        /// </summary>
        class Globals
        {
            public TSyntEditMain TSyntEditMain;
        }
    }
}

namespace ecPropListDlg.Units
{
    /// <summary>
    /// Unit class holding the property list dialog helper and its dependency initialization.
    /// </summary>
    public sealed class ecPropListDlg
    {
        /// <summary>
        /// Returns true only when the dialog closes with 1, and only then is List overwritten;
        /// otherwise List keeps its contents.
        /// </summary>
        public static bool EditPropertyList(Borland.Vcl.TStrings List, global::System.ComponentModel.Component Root, object Template)
        {
            TPropsListDlg dlg;
            bool result;
            // A null owner leaves the dialog unowned, so the finally block is the only thing that
            // frees it.
            dlg = new TPropsListDlg((global::System.ComponentModel.Component)null);
            try {
                // Root and Template are put in the dialog's fields before ShowModal, so they are
                // set while the dialog runs.
                dlg.FRoot = Root;
                dlg.FTempl = Template;
                ((Borland.Vcl.TStrings)dlg.SyntaxMemo1.Lines).Text = List.Text;
                // 1 is mrOk; any other modal result, such as a cancel, makes the result false.
                result = ((Borland.Vcl.TCustomForm)dlg).ShowModal() == 1;
                if (result)
                 {
                    // Assign replaces every line of List with the memo's lines.
                    List.Assign((MarshalByRefObject)dlg.SyntaxMemo1.Lines);
                }
            }
            finally {
                ((Borland.Vcl.TControl)dlg).Free();
            }
            // If anything above throws, the dialog is still freed and the exception propagates, so
            // no result is returned.
            return result;
        }
        /// <summary>
        /// Initializes the listed units in order before the empty InitializeUnit, so
        /// EditPropertyList runs with them ready.
        /// </summary>
        static ecPropListDlg()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ToolWin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(selnoRo.Units.selnoRo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecActns.Units.ecActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Units.ecPropManager).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            InitializeUnit();
        }
        public static void InitializeUnit() {
        }
        /// <summary>
        /// Holds one field typed as the property list dialog class.
        /// </summary>
        class Globals
        {
            public TPropsListDlg TPropsListDlg;
        }
    }
}

namespace ecLocalizerEdit.Units
{
    /// <summary>
    /// Unit class for the localizer edit dialog; its static constructor initializes many dialog
    /// units as well as the VCL base units.
    /// </summary>
    public sealed class ecLocalizerEdit
    {
        /// <summary>
        /// Each listed unit's static constructor runs at most once, so it is skipped if an earlier
        /// chain already ran it.
        /// </summary>
        static ecLocalizerEdit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ToolWin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecActns.Units.ecActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntDlg.Units.ecSyntDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Units.ecPropManager).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecAutoReplDlg.Units.ecAutoReplDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecCodeTemplDlg.Units.ecCodeTemplDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecCodeTemplListDlg.Units.ecCodeTemplListDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecCustDlg.Units.ecCustDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecCustEditDlg.Units.ecCustEditDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecFReplDlg.Units.ecFReplDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecFTextDlg.Units.ecFTextDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecImpRulesDlg.Units.ecImpRulesDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecKeyMapDlg.Units.ecKeyMapDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecLexLibDlg.Units.ecLexLibDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecPageSetup.Units.ecPageSetup).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecPreviewFm.Units.ecPreviewFm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecStlDlg.Units.ecStlDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ecSyntLexFm.Units.ecSyntLexFm).TypeHandle);
            // Runs last, after all the listed dialog units are initialized.
            InitializeUnit();
        }
        public static void InitializeUnit() {
        }
        /// <summary>
        /// Holds one field typed as the localizer edit dialog class.
        /// </summary>
        class Globals
        {
            public TLocalizerEditDlg TLocalizerEditDlg;
        }
    }
}
