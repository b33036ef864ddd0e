/*
 * Registers the editor's components and actions with the VCL design-time registry. Register adds
 * 23 component factories to one palette page and one factory with no palette icon. It then
 * registers seven action groups, 60 actions in all, each under its own category and each with the
 * same action-resource factory. Loading the class first forces the class constructors of every
 * unit whose factories Register reads.
 */
using ecSyntReg.Units;
using ecLists.Units;
using evriLin.Units;
using ixteLio.Units;
using lorvoRo.Units;
using ecSyntDlg.Units;
using ecSyntTree.Units;
using ecKeyMap.Units;
using ecActns.Units;
using ecActRes.Units;
using prileTor.Units;
using selnoRo.Units;
using ecPrint.Units;
using ecStylesCombo.Units;
using ecPropManager.Units;
using ecAutoReplace.Units;
using ecSpell.Units;
using ecExtHighlight.Units;
using System.ComponentModel;
using Borland.Vcl;
using ecClasses;
using ecConsts;
using ecLists;
using evriLin;
using ixteLio;
using lorvoRo;
using ecSyntDlg;
using ecSyntTree;
using prileTor;
using ecAutoReplace;
using ecSpell;
using ecExtHighlight;

using Borland.Delphi;

namespace ecSyntReg.Units
{
	public sealed class ecSyntReg
	{
		/// <summary>
		/// Initializes each unit that supplies a factory used by Register, in the listed order, so
		/// every factory's Instance is reached only after its unit is set up.
		/// </summary>
		static ecSyntReg() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecSyntDlg.Units.ecSyntDlg).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecSyntTree.Units.ecSyntTree).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecKeyMap.Units.ecKeyMap).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecActns.Units.ecActns).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecActRes.Units.ecActRes).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(prileTor.Units.prileTor).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(selnoRo.Units.selnoRo).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecPrint.Units.ecPrint).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecStylesCombo.Units.ecStylesCombo).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Units.ecPropManager).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecAutoReplace.Units.ecAutoReplace).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecSpell.Units.ecSpell).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecExtHighlight.Units.ecExtHighlight).TypeHandle); InitializeSyntReg(); }
		/// <summary>
		/// Each array is sized by hand, so adding or removing an entry means changing the array
		/// length as well as the index list; an unfilled slot would pass a null factory to the
		/// registration call.
		/// </summary>
		public static void Register()
		{
			// Every factory in the array below is registered under this palette page name.
			string componentPage = "EC SyntEdit";
			// Twenty-three slots, one for each index from 0 through 22.
			Borland.Delphi.DelphiObjectFactoryBase[] components = new Borland.Delphi.DelphiObjectFactoryBase[23];
			components[0] = lorvoRo.TSyntaxMemo.SyntaxMemoFactory.Instance;
			components[1] = ixteLio.TSyntAnalyzer.SyntAnalyzerFactory.Instance;
			components[2] = ixteLio.TSyntaxManager.SyntaxManagerFactory.Instance;
			components[3] = ecSyntTree.TSyntaxTreeView.SyntaxTreeViewFactory.Instance;
			components[4] = ecSyntDlg.TSyntFindDialog.SyntFindDialogFactory.Instance;
			components[5] = ecSyntDlg.TSyntReplaceDialog.SyntReplaceDialogFactory.Instance;
			components[6] = ixteLio.TSyntTextSource.SyntTextSourceFactory.Instance;
			components[7] = ecKeyMap.TSyntKeyMapping.SyntKeyMappingFactory.Instance;
			components[8] = ixteLio.TSyntStyles.SyntStylesFactory.Instance;
			components[9] = prileTor.THTMLSyntExport.HtmlSyntExportFactory.Instance;
			components[10] = prileTor.TRTFSyntExport.RtfSyntExportFactory.Instance;
			components[11] = selnoRo.TTemplatePopup.TemplatePopupFactory.Instance;
			components[12] = selnoRo.TAutoCompletePopup.AutoCompletePopupFactory.Instance;
			components[13] = ecPrint.TecSyntPreview.SyntPreviewFactory.Instance;
			components[14] = ecPrint.TecSyntPrinter.SyntPrinterFactory.Instance;
			components[15] = ecStylesCombo.TUserStylesCombo.UserStylesComboFactory.Instance;
			components[16] = ecPropManager.TPropsManager.PropsManagerFactory.Instance;
			components[17] = ecAutoReplace.TSyntAutoReplace.SyntAutoReplaceFactory.Instance;
			components[18] = ecPropManager.TecLocalizer.LocalizerFactory.Instance;
			components[19] = ecSpell.TecDictionary.DictionaryFactory.Instance;
			components[20] = ecSpell.TecSpellChecker.SpellCheckerFactory.Instance;
			components[21] = ecExtHighlight.THyperlinkHighlighter.HyperlinkHighlighterFactory.Instance;
			components[22] = selnoRo.TParamCompletion.ParamCompletionFactory.Instance;
			// Registers all 23 factories in a single call under componentPage.
			Borland.Vcl.Units.Classes.RegisterComponents(componentPage, components);
			// This single factory is registered separately through RegisterNoIcon, so it gets no
			// palette icon.
			Borland.Delphi.DelphiObjectFactoryBase[] noIconComponents = new Borland.Delphi.DelphiObjectFactoryBase[1];
			noIconComponents[0] = ixteLio.TLibSyntAnalyzer.LibSyntAnalyzerFactory.Instance;
			Borland.Vcl.Units.Classes.RegisterNoIcon(noIconComponents);
			string editorCategory = "EC Editor";
			// Fourteen slots for indices 0 through 13.
			Borland.Vcl.TBasicAction.BasicActionFactory[] editorActions = new Borland.Vcl.TBasicAction.BasicActionFactory[14];
			editorActions[0] = ecActns.TecCommandAction.CommandActionFactory.Instance;
			editorActions[1] = ecActns.TecCopy.CopyFactory.Instance;
			editorActions[2] = ecActns.TecCut.CutFactory.Instance;
			editorActions[3] = ecActns.TecPaste.PasteFactory.Instance;
			editorActions[4] = ecActns.TecClear.ClearFactory.Instance;
			editorActions[5] = ecActns.TecSelectAll.SelectAllFactory.Instance;
			editorActions[6] = ecActns.TecUndo.UndoFactory.Instance;
			editorActions[7] = ecActns.TecRedo.RedoFactory.Instance;
			editorActions[8] = ecActns.TecCopyAsRTF.CopyAsRtfFactory.Instance;
			editorActions[9] = ecActns.TecIndent.IndentFactory.Instance;
			editorActions[10] = ecActns.TecUnindent.UnindentFactory.Instance;
			editorActions[11] = ecActns.TecLowerCase.LowerCaseFactory.Instance;
			editorActions[12] = ecActns.TecUpperCase.UpperCaseFactory.Instance;
			editorActions[13] = ecActns.TecToggleCase.ToggleCaseFactory.Instance;
			// The third argument is the same TSyntEditActions resource factory that every action
			// group below passes.
			Borland.Vcl.Units.ActnList.RegisterActions(editorCategory, editorActions, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
			string bookmarkCategory = "EC Bookmark";
			// Five bookmark actions at indices 0 through 4.
			Borland.Vcl.TBasicAction.BasicActionFactory[] bookmarkActions = new Borland.Vcl.TBasicAction.BasicActionFactory[5];
			bookmarkActions[0] = ecActns.TecBookmarkGotoAction.BookmarkGotoActionFactory.Instance;
			bookmarkActions[1] = ecActns.TecBookmarkSetAction.BookmarkSetActionFactory.Instance;
			bookmarkActions[2] = ecActns.TecBookmarkClearAction.BookmarkClearActionFactory.Instance;
			bookmarkActions[3] = ecActns.TecBookmarkToggleAction.BookmarkToggleActionFactory.Instance;
			bookmarkActions[4] = ecActns.TecBookmarkClearAllAction.BookmarkClearAllActionFactory.Instance;
			Borland.Vcl.Units.ActnList.RegisterActions(bookmarkCategory, bookmarkActions, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
			string searchCategory = "EC Search & Replace";
			// Seventeen slots: search variants, replace variants, incremental search and the two
			// find-current-word actions.
			Borland.Vcl.TBasicAction.BasicActionFactory[] searchActions = new Borland.Vcl.TBasicAction.BasicActionFactory[17];
			searchActions[0] = ecActns.TecSearch.SearchFactory.Instance;
			searchActions[1] = ecActns.TecSearchAgain.SearchAgainFactory.Instance;
			searchActions[2] = ecActns.TecSearchNext.SearchNextFactory.Instance;
			searchActions[3] = ecActns.TecSearchPrior.SearchPriorFactory.Instance;
			searchActions[4] = ecActns.TecSearchAll.SearchAllFactory.Instance;
			searchActions[5] = ecActns.TecSearchFirst.SearchFirstFactory.Instance;
			searchActions[6] = ecActns.TecSearchLast.SearchLastFactory.Instance;
			searchActions[7] = ecActns.TecReplace.ReplaceFactory.Instance;
			searchActions[8] = ecActns.TecReplaceAgain.ReplaceAgainFactory.Instance;
			searchActions[9] = ecActns.TecReplaceNext.ReplaceNextFactory.Instance;
			searchActions[10] = ecActns.TecReplacePrior.ReplacePriorFactory.Instance;
			searchActions[11] = ecActns.TecReplaceAll.ReplaceAllFactory.Instance;
			searchActions[12] = ecActns.TecReplaceFirst.ReplaceFirstFactory.Instance;
			searchActions[13] = ecActns.TecReplaceLast.ReplaceLastFactory.Instance;
			searchActions[14] = ecActns.TecIncrementalSearch.IncrementalSearchFactory.Instance;
			searchActions[15] = ecActns.TecFindCurrentWordNextAction.FindCurrentWordNextFactory.Instance;
			searchActions[16] = ecActns.TecFindCurrentWordPriorAction.FindCurrentWordPriorFactory.Instance;
			Borland.Vcl.Units.ActnList.RegisterActions(searchCategory, searchActions, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
			string userRangeCategory = "EC User Ranges";
			// Five user-range actions at indices 0 through 4.
			Borland.Vcl.TBasicAction.BasicActionFactory[] userRangeActions = new Borland.Vcl.TBasicAction.BasicActionFactory[5];
			userRangeActions[0] = ecActns.TecUserRangeDelete.UserRangeDeleteFactory.Instance;
			userRangeActions[1] = ecActns.TecUserRangeCollapsable.UserRangeCollapsableFactory.Instance;
			userRangeActions[2] = ecActns.TecUserRangeTopLine.UserRangeTopLineFactory.Instance;
			userRangeActions[3] = ecActns.TecUserRangeBottomLine.UserRangeBottomLineFactory.Instance;
			userRangeActions[4] = ecActns.TecUserRangeLineHighlight.UserRangeLineHighlightFactory.Instance;
			Borland.Vcl.Units.ActnList.RegisterActions(userRangeCategory, userRangeActions, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
			string configurationCategory = "EC Configuration";
			// Seven slots, ending with the auto-replace customization action at index 6.
			Borland.Vcl.TBasicAction.BasicActionFactory[] configurationActions = new Borland.Vcl.TBasicAction.BasicActionFactory[7];
			configurationActions[0] = ecActns.TecCustomizeEditorOptionsAction.CustomizeEditorOptionsActionFactory.Instance;
			configurationActions[1] = ecActns.TecCustomizeSyntaxHighlightingAction.CustomizeSyntaxHighlightingActionFactory.Instance;
			configurationActions[2] = ecActns.TecCustomizeLexerPropertiesAction.CustomizeLexerPropertiesActionFactory.Instance;
			configurationActions[3] = ecActns.TecCustomizeKeyMappingAction.CustomizeKeyMappingActionFactory.Instance;
			configurationActions[4] = ecActns.TecCustomizeUserStylesAction.CustomizeUserStylesActionFactory.Instance;
			configurationActions[5] = ecActns.TecCustomizeLexerLib.CustomizeLexerLibFactory.Instance;
			configurationActions[6] = ecActns.TecCustomizeAutoReplace.CustomizeAutoReplaceFactory.Instance;
			Borland.Vcl.Units.ActnList.RegisterActions(configurationCategory, configurationActions, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
			string printCategory = "EC Print & Export";
			// Five slots: print, preview, page setup and the two export actions.
			Borland.Vcl.TBasicAction.BasicActionFactory[] printActions = new Borland.Vcl.TBasicAction.BasicActionFactory[5];
			printActions[0] = ecActns.TecPrintAction.PrintActionFactory.Instance;
			printActions[1] = ecActns.TecPreviewAction.PreviewActionFactory.Instance;
			printActions[2] = ecActns.TecPageSetupAction.PageSetupActionFactory.Instance;
			printActions[3] = ecActns.TecExportRTFAction.ExportRtfActionFactory.Instance;
			printActions[4] = ecActns.TecExportHTMLAction.ExportHtmlActionFactory.Instance;
			Borland.Vcl.Units.ActnList.RegisterActions(printCategory, printActions, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
			string miscCategory = "EC Miscellaneous";
			// Seven slots covering collapse, expand, display toggles, tree sync and sync-edit
			// mode.
			Borland.Vcl.TBasicAction.BasicActionFactory[] miscActions = new Borland.Vcl.TBasicAction.BasicActionFactory[7];
			miscActions[0] = ecActns.TecToggleCollapse.ToggleCollapseFactory.Instance;
			miscActions[1] = ecActns.TecFullCollapse.FullCollapseFactory.Instance;
			miscActions[2] = ecActns.TecFullExpand.FullExpandFactory.Instance;
			miscActions[3] = ecActns.TecToggleNonPrinted.ToggleNonPrintedFactory.Instance;
			miscActions[4] = ecActns.TecToggleWordWrap.ToggleWordWrapFactory.Instance;
			miscActions[5] = ecActns.TecToggleSyntTreeSync.ToggleSyntTreeSyncFactory.Instance;
			miscActions[6] = ecActns.TecSyncEditMode.SyncEditModeFactory.Instance;
			// The last of the seven RegisterActions calls; it uses the same resource factory as
			// the other six.
			Borland.Vcl.Units.ActnList.RegisterActions(miscCategory, miscActions, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
		}

		/// <summary>
		/// Empty initializer that the static constructor calls last.
		/// </summary>
		public static void InitializeSyntReg()
		{
		}
	}
}
