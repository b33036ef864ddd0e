object SyntEditActions: TSyntEditActions
  OldCreateOrder = False
  object ActionList1: TActionList
    object ecCopy1: TecCopy
      Category = 'EC Editor'
      Caption = '&Copy'
      Hint = 'Copy selection to clipboard'
      ShortCut = 16451
    end
    object ecCut1: TecCut
      Category = 'EC Editor'
      Caption = 'Cu&t'
      Hint = 'Cut selection to clipboard'
      ShortCut = 16472
    end
    object ecPaste1: TecPaste
      Category = 'EC Editor'
      Caption = '&Paste'
      Hint = 'Paste clipboard to current position'
      ShortCut = 16470
    end
    object ecClear1: TecClear
      Category = 'EC Editor'
      Caption = '&Delete'
      Hint = 'Delete current selection'
      ShortCut = 16430
    end
    object ecSelectAll1: TecSelectAll
      Category = 'EC Editor'
      Caption = 'Select &All'
      Hint = 'Select entire contents of editor'
      ShortCut = 16449
    end
    object ecUndo1: TecUndo
      Category = 'EC Editor'
      Caption = '&Undo'
      Hint = 'Perform undo if available'
      ShortCut = 16474
    end
    object ecRedo1: TecRedo
      Category = 'EC Editor'
      Caption = '&Redo'
      Hint = 'Perform redo if available'
      ShortCut = 24666
    end
    object ecCopyAsRTF1: TecCopyAsRTF
      Category = 'EC Editor'
      Caption = 'Copy As RTF'
      Hint = 'Copy to clipboard in RTF format'
    end
    object ecIndent1: TecIndent
      Category = 'EC Editor'
      Caption = '&Indent'
      Hint = 'Indent selection'
      ShortCut = 16393
    end
    object ecUnindent1: TecUnindent
      Category = 'EC Editor'
      Caption = '&Unindent'
      Hint = 'Unindent selection'
      ShortCut = 8201
    end
    object ecLowerCase1: TecLowerCase
      Category = 'EC Editor'
      Caption = '&Lower Case'
      Hint = 'Lower case to current selection or current char'
    end
    object ecUpperCase1: TecUpperCase
      Category = 'EC Editor'
      Caption = 'U&pper Case'
      Hint = 'Upper case to current selection or current char'
    end
    object ecToggleCase1: TecToggleCase
      Category = 'EC Editor'
      Caption = '&Toggle Case'
      Hint = 'Toggle case to current selection or current char'
    end
    object ecBookmarkGoto1: TecBookmarkGotoAction
      Category = 'EC Bookmark'
      Caption = '&Goto Bookmark'
      Hint = 'Goto bookmark'
    end
    object ecBookmarkSet1: TecBookmarkSetAction
      Category = 'EC Bookmark'
      Caption = '&Set Bookmark'
      Hint = 'Set bookmark at the caret'
    end
    object ecBookmarkClear1: TecBookmarkClearAction
      Category = 'EC Bookmark'
      Caption = '&Clear Bookmark'
      Hint = 'Clear bookmark'
    end
    object ecBookmarkToggle1: TecBookmarkToggleAction
      Category = 'EC Bookmark'
      Caption = '&Toggle Bookmark'
      Hint = 'Toggle bookmark'
    end
    object ecBookmarkClearAll1: TecBookmarkClearAllAction
      Category = 'EC Bookmark'
      Caption = 'Clear &All Bookmarks'
      Hint = 'Clear all bookmarks'
    end
    object ecSearch1: TecSearch
      Category = 'EC Search & Replace'
      Caption = '&Find...'
      Hint = 'Find text'
      ShortCut = 16454
    end
    object ecSearchAgain1: TecSearchAgain
      Category = 'EC Search & Replace'
      Caption = 'Find &Again'
      Hint = 'Repeat the last search'
      ShortCut = 114
    end
    object ecSearchNext1: TecSearchNext
      Category = 'EC Search & Replace'
      Caption = 'Find &Next'
      Hint = 'Find next occurrence'
    end
    object ecSearchPrior1: TecSearchPrior
      Category = 'EC Search & Replace'
      Caption = 'Find &Previous'
      Hint = 'Find previous occurrence'
    end
    object ecSearchAll1: TecSearchAll
      Category = 'EC Search & Replace'
      Caption = 'Find A&ll'
      Hint = 'Find all occurrences'
    end
    object ecSearchFirst1: TecSearchFirst
      Category = 'EC Search & Replace'
      Caption = 'Find &First'
      Hint = 'Find first occurrence'
    end
    object ecSearchLast1: TecSearchLast
      Category = 'EC Search & Replace'
      Caption = 'Find &Last'
      Hint = 'Find last occurrence'
    end
    object ecReplace1: TecReplace
      Category = 'EC Search & Replace'
      Caption = '&Replace...'
      Hint = 'Replace text'
      ShortCut = 16466
    end
    object ecReplaceAgain1: TecReplaceAgain
      Category = 'EC Search & Replace'
      Caption = 'Replace A&gain'
      Hint = 'Repeat the last replace'
    end
    object ecReplaceNext1: TecReplaceNext
      Category = 'EC Search & Replace'
      Caption = 'Replace &Next'
      Hint = 'Replace next occurrence'
    end
    object ecReplacePrior1: TecReplacePrior
      Category = 'EC Search & Replace'
      Caption = 'Replace &Previous'
      Hint = 'Replace previous occurrence'
    end
    object ecReplaceAll1: TecReplaceAll
      Category = 'EC Search & Replace'
      Caption = 'Replace &All'
      Hint = 'Replace all occurrences'
    end
    object ecReplaceFirst1: TecReplaceFirst
      Category = 'EC Search & Replace'
      Caption = 'Replace &First'
      Hint = 'Replace first occurrence'
    end
    object ecReplaceLast1: TecReplaceLast
      Category = 'EC Search & Replace'
      Caption = 'Replace &Last'
      Hint = 'Replace last occurrence'
    end
    object ecIncrementalSearch1: TecIncrementalSearch
      Category = 'EC Search & Replace'
      Caption = '&Incremental Search'
      Hint = 'Incremental search'
      ShortCut = 16453
    end
    object ecFindCurrentWordNext1: TecFindCurrentWordNextAction
      Category = 'EC Search & Replace'
      Caption = 'Find Word &Next'
      Hint = 'Find next occurrence of the word at the caret'
    end
    object ecFindCurrentWordPrior1: TecFindCurrentWordPriorAction
      Category = 'EC Search & Replace'
      Caption = 'Find Word &Previous'
      Hint = 'Find previous occurrence of the word at the caret'
    end
    object ecUserRangeDelete1: TecUserRangeDelete
      Category = 'EC User Ranges'
      Caption = '&Delete Range'
      Hint = 'Delete user range'
    end
    object ecUserRangeCollapsable1: TecUserRangeCollapsable
      Category = 'EC User Ranges'
      Caption = 'Make &Collapsible'
      Hint = 'Make user range collapsible'
    end
    object ecUserRangeTopLine1: TecUserRangeTopLine
      Category = 'EC User Ranges'
      Caption = 'Range &Top Line'
      Hint = 'Line above user range'
    end
    object ecUserRangeBottomLine1: TecUserRangeBottomLine
      Category = 'EC User Ranges'
      Caption = 'Range &Bottom Line'
      Hint = 'Line below user range'
    end
    object ecUserRangeLineHighlight1: TecUserRangeLineHighlight
      Category = 'EC User Ranges'
      Caption = '&Highlight Lines'
      Hint = 'Highlight lines of user range'
    end
    object ecCustomizeEditorOptions1: TecCustomizeEditorOptionsAction
      Category = 'EC Configuration'
      Caption = '&Editor Options...'
      Hint = 'Customize editor options'
    end
    object ecCustomizeSyntaxHighlighting1: TecCustomizeSyntaxHighlightingAction
      Category = 'EC Configuration'
      Caption = '&Syntax Highlighting...'
      Hint = 'Customize syntax highlighting'
    end
    object ecCustomizeLexerProperties1: TecCustomizeLexerPropertiesAction
      Category = 'EC Configuration'
      Caption = '&Lexer Properties...'
      Hint = 'Customize lexer properties'
    end
    object ecCustomizeKeyMapping1: TecCustomizeKeyMappingAction
      Category = 'EC Configuration'
      Caption = '&Key Mapping...'
      Hint = 'Customize key mapping'
    end
    object ecCustomizeUserStyles1: TecCustomizeUserStylesAction
      Category = 'EC Configuration'
      Caption = '&User Styles...'
      Hint = 'Customize user styles'
    end
    object ecCustomizeLexerLib1: TecCustomizeLexerLib
      Category = 'EC Configuration'
      Caption = 'Lexer &Library...'
      Hint = 'Customize lexer library'
    end
    object ecCustomizeAutoReplace1: TecCustomizeAutoReplace
      Category = 'EC Configuration'
      Caption = '&Auto Replace...'
      Hint = 'Customize auto replace'
    end
    object ecPrint1: TecPrintAction
      Category = 'EC Print'
      Caption = '&Print'
      Hint = 'Print text'
      ShortCut = 16464
    end
    object ecPreview1: TecPreviewAction
      Category = 'EC Print'
      Caption = 'Print Pre&view'
      Hint = 'Preview printed text'
    end
    object ecPageSetup1: TecPageSetupAction
      Category = 'EC Print'
      Caption = 'Page Set&up...'
      Hint = 'Page setup'
    end
    object ecExportRTF1: TecExportRTFAction
      Category = 'EC Print'
      Caption = 'Export to &RTF...'
      Hint = 'Export text to RTF file'
    end
    object ecExportHTML1: TecExportHTMLAction
      Category = 'EC Print'
      Caption = 'Export to &HTML...'
      Hint = 'Export text to HTML file'
    end
    object ecToggleCollapse1: TecToggleCollapse
      Category = 'EC Miscellaneous'
      Caption = 'Toggle &Collapse'
      Hint = 'Collapse/expand block at current line'
      ShortCut = 16571
    end
    object ecFullCollapse1: TecFullCollapse
      Category = 'EC Miscellaneous'
      Caption = 'Full Co&llapse'
      Hint = 'Collapse all blocks in the text'
    end
    object ecFullExpand1: TecFullExpand
      Category = 'EC Miscellaneous'
      Caption = 'Full &Expand'
      Hint = 'Expand all collapsed blocks in the text'
    end
    object ecToggleNonPrinted1: TecToggleNonPrinted
      Category = 'EC Miscellaneous'
      Caption = 'Show &Non Printed'
      Hint = 'Show/Hide non printed characters'
    end
    object ecToggleWordWrap1: TecToggleWordWrap
      Category = 'EC Miscellaneous'
      Caption = '&Word Wrap'
      Hint = 'Word wrap'
    end
    object ecToggleSyntTreeSync1: TecToggleSyntTreeSync
      Category = 'EC Miscellaneous'
      Caption = '&Synchronize Tree'
      Hint = 'Syntax tree follows the editor'
    end
    object ecSyncEditMode1: TecSyncEditMode
      Category = 'EC Miscellaneous'
      Caption = 'S&ync Edit'
      Hint = 'Synchronous editing of the selection'
    end
  end
end
