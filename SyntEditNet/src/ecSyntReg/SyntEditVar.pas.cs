/*
 * Registers the editor's components and actions with the VCL design-time registries. The static
 * constructor of Unit forces the class constructors of the referenced units to run, in the listed
 * order, before its own empty init method, so every factory this file reads belongs to an already
 * initialized unit. Register makes three kinds of call in a fixed order. It first puts 23
 * component classes on one palette page, then registers one class with no palette icon. It then
 * registers 60 action classes in seven categories, passing the same resource class for every
 * category.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.Messages;
using Borland.Vcl.Controls;
using Borland.Vcl.Windows;
using Borland.Vcl.Graphics;
using Borland.Vcl.Forms;
using Borland.Vcl.Dialogs;
using Borland.Vcl.ActnList;
using Borland.Vcl.Menus;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ComCtrls;
using ixteLio;
namespace ecSyntReg
{
public class Unit
{
/// <summary>
/// The CLR runs this static constructor once, the first time Unit is used, so the chain below is
/// not repeated on later uses.
/// </summary>
static Unit()
{
	// RunClassConstructor initializes each listed type only if it has not been initialized yet. If
	// one of these constructors throws, a TypeInitializationException leaves this constructor, the
	// later lines do not run, and Unit's own initialization fails.
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ActnList.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
	// From here on the units are this library's own: the dialog, tree, key map, action, export,
	// printing, spelling and highlight units whose factories Register reads.
	RuntimeHelpers.RunClassConstructor(typeof(ecSyntDlg.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ecSyntTree.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ecKeyMap.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ecActns.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ecActRes.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(prileTor.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(selnoRo.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ecPrint.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ecStylesCombo.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ecAutoReplace.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ecSpell.Unit).TypeHandle);
	RuntimeHelpers.RunClassConstructor(typeof(ecExtHighlight.Unit).TypeHandle);
	// Runs the unit's empty init body only after every dependency above has been initialized.
	ecSyntReg();
}

/// <summary>
/// Each array element is read from a static member of a nested factory or class type at the moment
/// the array is built. The arrays are built anew on each call, and no state is kept between calls.
/// </summary>
public static void Register()
{
   // This one page name is used for all 23 classes in the next call.
   String ComponentPage = "EC SyntEdit";
   // Passes 23 class references in one array. They cover the memo, the analyzer and manager, the
   // tree view, the find and replace dialogs, text source, key mapping, styles, the HTML and RTF
   // exporters, popups, preview and printer, the styles combo, property manager, auto-replace,
   // localizer, dictionary, spell checker, hyperlink highlighter and parameter completion.
   Borland.Vcl.Classes.Unit.RegisterComponents(ComponentPage, new Borland.Delphi.System.ClassReference[]{lorvoRo.TSyntaxMemo.SyntaxMemoFactory.Instance
                                                                                            	,ixteLio.TSyntAnalyzer.SyntAnalyzerFactory.Instance
                                                                                            	,ixteLio.TSyntaxManager.SyntaxManagerFactory.Instance
                                                                                            	,ecSyntTree.TSyntaxTreeView.SyntaxTreeViewFactory.SharedSyntaxTreeViewFactory
                                                                                            	,ecSyntDlg.TSyntFindDialog.FindDialogFactory.FindDialogPrototype
                                                                                            	,ecSyntDlg.TSyntReplaceDialog.ReplaceDialogFactory.ReplaceDialogPrototype
                                                                                            	,ixteLio.TSyntTextSource.TextSourceFactory.Instance
                                                                                            	,ecKeyMap.TSyntKeyMapping.KeyMappingFactory.Instance
                                                                                            	,ixteLio.TSyntStyles.StylesFactory.sharedInstance
                                                                                            	,prileTor.THTMLSyntExport.HtmlExportFactory.Instance
                                                                                            	,prileTor.TRTFSyntExport.RtfExportFactory.Instance
                                                                                            	,selnoRo.TTemplatePopup.TemplatePopupFactory.Instance
                                                                                            	,selnoRo.TAutoCompletePopup.PopupFactory.Instance
                                                                                            	,ecPrint.TecSyntPreview.SyntPreviewFactory.SharedSyntPreviewFactory
                                                                                            	,ecPrint.TecSyntPrinter.SyntPrinterFactory.Instance
                                                                                            	,ecStylesCombo.TUserStylesCombo.UserStylesComboFactory.Instance
                                                                                            	,ecPropManager.TPropsManager.PropsManagerClass.Instance
                                                                                            	,ecAutoReplace.TSyntAutoReplace.SyntAutoReplaceFactory.Instance
                                                                                            	,ecPropManager.TecLocalizer.LocalizerClass.Instance
                                                                                            	,ecSpell.TecDictionary.TecDictionaryClass.Instance
                                                                                            	,ecSpell.TecSpellChecker.SpellCheckerFactory.Instance
                                                                                            	,ecExtHighlight.THyperlinkHighlighter.HyperlinkHighlighterClass.Instance
                                                                                            	,selnoRo.TParamCompletion.ParamCompletionFactory.Instance});
   // TLibSyntAnalyzer is registered through RegisterNoIcon rather than given a palette page, so it
   // gets no palette button, unlike the 23 classes above.
   Borland.Vcl.Classes.Unit.RegisterNoIcon(new Borland.Delphi.System.ClassReference[]{ixteLio.TLibSyntAnalyzer.LibSyntAnalyzerFactory.Instance});
   // Category name for the first action group; each group below takes its own category string.
   String EditorCategory = "EC Editor";
   // Registers 14 editing actions: the generic command action, clipboard and clear, select all,
   // undo and redo, copy as RTF, indent and unindent, and three case changes. The third argument,
   // the same resource class for every group, is where RegisterActions takes the default property
   // values for new actions of these classes.
   Borland.Vcl.ActnList.Unit.RegisterActions(EditorCategory, new TBasicAction.ActionClassReference[]{ecActns.TecCommandAction.CommandActionFactory.Instance
                                                                                  ,ecActns.TecCopy.CopyFactory.Instance
                                                                                  ,ecActns.TecCut.CutFactory.Instance
                                                                                  ,ecActns.TecPaste.PasteFactory.Instance
                                                                                  ,ecActns.TecClear.ClearFactory.Instance
                                                                                  ,ecActns.TecSelectAll.SelectAllFactory.Instance
                                                                                  ,ecActns.TecUndo.UndoFactory.Instance
                                                                                  ,ecActns.TecRedo.RedoFactory.Instance
                                                                                  ,ecActns.TecCopyAsRTF.CopyAsRtfFactory.Instance
                                                                                  ,ecActns.TecIndent.IndentFactory.Instance
                                                                                  ,ecActns.TecUnindent.UnindentFactory.Instance
                                                                                  ,ecActns.TecLowerCase.LowerCaseFactory.Instance
                                                                                  ,ecActns.TecUpperCase.UpperCaseFactory.Instance
                                                                                  ,ecActns.TecToggleCase.ToggleCaseFactory.Instance}, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
   String BookmarkCategory = "EC Bookmark";
   // Registers five bookmark actions: go to, set, clear, toggle and clear all.
   Borland.Vcl.ActnList.Unit.RegisterActions(BookmarkCategory, new TBasicAction.ActionClassReference[]{ecActns.TecBookmarkGotoAction.BookmarkGotoFactory.Instance
                                                                                    ,ecActns.TecBookmarkSetAction.BookmarkSetFactory.Instance
                                                                                    ,ecActns.TecBookmarkClearAction.BookmarkClearFactory.Instance
                                                                                    ,ecActns.TecBookmarkToggleAction.BookmarkToggleFactory.Instance
                                                                                    ,ecActns.TecBookmarkClearAllAction.BookmarkClearAllFactory.Instance}, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
   String SearchReplaceCategory = "EC Search & Replace";
   // Registers 17 actions. Search and replace each come in seven variants (plain, Again, Next,
   // Prior, All, First, Last), followed by incremental search and find current word next and
   // prior.
   Borland.Vcl.ActnList.Unit.RegisterActions(SearchReplaceCategory, new TBasicAction.ActionClassReference[]{ecActns.TecSearch.SearchFactory.Instance
                                                                                    	,ecActns.TecSearchAgain.SearchAgainFactory.Instance
                                                                                    	,ecActns.TecSearchNext.SearchNextFactory.Instance
                                                                                    	,ecActns.TecSearchPrior.SearchPriorFactory.Instance
                                                                                    	,ecActns.TecSearchAll.SearchAllFactory.Instance
                                                                                    	,ecActns.TecSearchFirst.SearchFirstFactory.Instance
                                                                                    	,ecActns.TecSearchLast.SearchLastFactory.Instance
                                                                                    	,ecActns.TecReplace.ReplaceFactory.Instance
                                                                                    	,ecActns.TecReplaceAgain.ReplaceAgainFactory.Instance
                                                                                    	,ecActns.TecReplaceNext.ReplaceNextFactory.Instance
                                                                                    	,ecActns.TecReplacePrior.ReplacePriorFactory.Instance
                                                                                    	,ecActns.TecReplaceAll.ReplaceAllFactory.Instance
                                                                                    	,ecActns.TecReplaceFirst.ReplaceFirstFactory.Instance
                                                                                    	,ecActns.TecReplaceLast.ReplaceLastFactory.Instance
                                                                                    	,ecActns.TecIncrementalSearch.IncrementalSearchFactory.Instance
                                                                                    	,ecActns.TecFindCurrentWordNextAction.FindCurrentWordNextFactory.Instance
                                                                                    	,ecActns.TecFindCurrentWordPriorAction.FindCurrentWordPriorFactory.Instance}, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
   String UserRangesCategory = "EC User Ranges";
   // Registers five user range actions: delete, collapsable, top line, bottom line and line
   // highlight.
   Borland.Vcl.ActnList.Unit.RegisterActions(UserRangesCategory, new TBasicAction.ActionClassReference[]{ecActns.TecUserRangeDelete.UserRangeDeleteFactory.Instance
                                                                                      ,ecActns.TecUserRangeCollapsable.UserRangeCollapsableFactory.Instance
                                                                                      ,ecActns.TecUserRangeTopLine.TopLineFactory.Instance
                                                                                      ,ecActns.TecUserRangeBottomLine.BottomLineFactory.Instance
                                                                                      ,ecActns.TecUserRangeLineHighlight.LineHighlightFactory.Instance}, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
   String ConfigurationCategory = "EC Configuration";
   // Registers seven customization actions: editor options, syntax highlighting, lexer properties,
   // key mapping, user styles, lexer library and auto-replace.
   Borland.Vcl.ActnList.Unit.RegisterActions(ConfigurationCategory, new TBasicAction.ActionClassReference[]{ecActns.TecCustomizeEditorOptionsAction.EditorOptionsFactory.Instance
                                                                                          ,ecActns.TecCustomizeSyntaxHighlightingAction.SyntaxHighlightingFactory.Instance
                                                                                          ,ecActns.TecCustomizeLexerPropertiesAction.LexerPropertiesFactory.Instance
                                                                                          ,ecActns.TecCustomizeKeyMappingAction.KeyMappingActionFactory.Instance
                                                                                          ,ecActns.TecCustomizeUserStylesAction.UserStylesActionFactory.Instance
                                                                                          ,ecActns.TecCustomizeLexerLib.LexerLibFactory.Instance
                                                                                          ,ecActns.TecCustomizeAutoReplace.AutoReplaceFactory.Instance}, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
   String PrintCategory = "EC Print & Export";
   // Registers five print and export actions: print, preview, page setup, and export to RTF and to
   // HTML.
   Borland.Vcl.ActnList.Unit.RegisterActions(PrintCategory, new TBasicAction.ActionClassReference[]{ecActns.TecPrintAction.PrintActionFactory.Instance
                                                                                  ,ecActns.TecPreviewAction.PreviewActionFactory.Instance
                                                                                  ,ecActns.TecPageSetupAction.PageSetupActionFactory.Instance
                                                                                  ,ecActns.TecExportRTFAction.ExportRtfFactory.Instance
                                                                                  ,ecActns.TecExportHTMLAction.ExportHtmlFactory.Instance}, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
   String MiscellaneousCategory = "EC Miscellaneous";
   // Registers seven actions: toggle collapse, full collapse and expand, toggle non-printed
   // characters, toggle word wrap, toggle tree sync, and sync edit mode.
   Borland.Vcl.ActnList.Unit.RegisterActions(MiscellaneousCategory, new TBasicAction.ActionClassReference[]{ecActns.TecToggleCollapse.ToggleCollapseFactory.Instance
                                                                                         ,ecActns.TecFullCollapse.FullCollapseFactory.Instance
                                                                                         ,ecActns.TecFullExpand.FullExpandFactory.Instance
                                                                                         ,ecActns.TecToggleNonPrinted.ToggleNonPrintedFactory.Instance
                                                                                         ,ecActns.TecToggleWordWrap.ToggleWordWrapFactory.Instance
                                                                                         ,ecActns.TecToggleSyntTreeSync.SyntTreeSyncFactory.Instance
                                                                                         ,ecActns.TecSyncEditMode.SyncEditModeFactory.Instance}, ecActRes.TSyntEditActions.SyntEditActionsFactory.Instance);
}

/// <summary>
/// Empty init body; the static constructor calls it last.
/// </summary>
public static void ecSyntReg()
{
}

}
}
