/*
 * Declares a data module that carries an action list and one field for each editor action class:
 * clipboard and case commands, bookmarks, search and replace, folding, printing, export and the
 * customization dialogs. Its nested factory lets it be created through a class reference with a
 * given owner. Its static constructor makes sure the ecActRes unit's class constructor has run
 * before the type is used.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.Forms;
using Borland.Vcl.ActnList;
using ecActns;

namespace ecActRes
{
	/// <summary>
	/// Resource module of the editor actions: supplies the default captions, shortcuts and images
	/// of newly created actions.
	/// </summary>
	public class TSyntEditActions : TDataModule
	{
		/// <summary>
		/// ActionList1 followed by 59 action fields, one per action class; the constructor assigns
		/// none of them.
		/// </summary>
		public TActionList ActionList1;
		public TecCopy ecCopy1;
		public TecCut ecCut1;
		public TecPaste ecPaste1;
		public TecClear ecClear1;
		public TecSelectAll ecSelectAll1;
		public TecUndo ecUndo1;
		public TecRedo ecRedo1;
		public TecCopyAsRTF ecCopyAsRTF1;
		public TecIndent ecIndent1;
		public TecUnindent ecUnindent1;
		public TecLowerCase ecLowerCase1;
		public TecUpperCase ecUpperCase1;
		public TecToggleCase ecToggleCase1;
		public TecBookmarkGotoAction ecBookmarkGoto1;
		public TecBookmarkSetAction ecBookmarkSet1;
		public TecBookmarkClearAction ecBookmarkClear1;
		public TecBookmarkToggleAction ecBookmarkToggle1;
		public TecBookmarkClearAllAction ecBookmarkClearAll1;
		public TecSearch ecSearch1;
		public TecSearchAgain ecSearchAgain1;
		public TecSearchNext ecSearchNext1;
		public TecSearchPrior ecSearchPrior1;
		public TecSearchAll ecSearchAll1;
		public TecSearchFirst ecSearchFirst1;
		public TecSearchLast ecSearchLast1;
		public TecReplace ecReplace1;
		public TecReplaceAgain ecReplaceAgain1;
		public TecReplaceNext ecReplaceNext1;
		public TecReplacePrior ecReplacePrior1;
		public TecReplaceAll ecReplaceAll1;
		public TecReplaceFirst ecReplaceFirst1;
		public TecReplaceLast ecReplaceLast1;
		public TecIncrementalSearch ecIncrementalSearch1;
		public TecFindCurrentWordNextAction ecFindCurrentWordNext1;
		public TecFindCurrentWordPriorAction ecFindCurrentWordPrior1;
		public TecUserRangeDelete ecUserRangeDelete1;
		public TecUserRangeCollapsable ecUserRangeCollapsable1;
		public TecUserRangeTopLine ecUserRangeTopLine1;
		public TecUserRangeBottomLine ecUserRangeBottomLine1;
		public TecUserRangeLineHighlight ecUserRangeLineHighlight1;
		public TecCustomizeEditorOptionsAction ecCustomizeEditorOptions1;
		public TecCustomizeSyntaxHighlightingAction ecCustomizeSyntaxHighlighting1;
		public TecCustomizeLexerPropertiesAction ecCustomizeLexerProperties1;
		public TecCustomizeKeyMappingAction ecCustomizeKeyMapping1;
		public TecCustomizeUserStylesAction ecCustomizeUserStyles1;
		public TecCustomizeLexerLib ecCustomizeLexerLib1;
		public TecCustomizeAutoReplace ecCustomizeAutoReplace1;
		public TecPrintAction ecPrint1;
		public TecPreviewAction ecPreview1;
		public TecPageSetupAction ecPageSetup1;
		public TecExportRTFAction ecExportRTF1;
		public TecExportHTMLAction ecExportHTML1;
		public TecToggleCollapse ecToggleCollapse1;
		public TecFullCollapse ecFullCollapse1;
		public TecFullExpand ecFullExpand1;
		public TecToggleNonPrinted ecToggleNonPrinted1;
		public TecToggleWordWrap ecToggleWordWrap1;
		public TecToggleSyntTreeSync ecToggleSyntTreeSync1;
		public TecSyncEditMode ecSyncEditMode1;

		/// <summary>
		/// Only passes the owner to the TDataModule base; no action is created here.
		/// </summary>
		public TSyntEditActions(Component AOwner)
			: base(AOwner)
		{
		}

		/// <summary>
		/// Class reference to TSyntEditActions: CreateInstance builds a new module owned by AOwner,
		/// and Instance is one shared factory created when the nested class is first initialized.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SyntEditActionsFactory : Borland.Delphi.System.ClassReference
		{
			public static SyntEditActionsFactory Instance = new SyntEditActionsFactory();

			public SyntEditActionsFactory() : base(typeof(TSyntEditActions)) { }

			public virtual object CreateInstance(Component AOwner) { return new TSyntEditActions(AOwner); }
		}

		/// <summary>
		/// RunClassConstructor runs the type initializer of ecActRes.Unit if it has not run yet, so
		/// whatever that unit sets up is in place before any TSyntEditActions member is used.
		/// </summary>
		static TSyntEditActions()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecActRes.Unit).TypeHandle);
		}
	}
}
