object SyntEditMain: TSyntEditMain
  Left = 100
  Top = 100
  Caption = 'Syntax editor'
  ClientHeight = 400
  ClientWidth = 640
  Menu = MainMenu1
  ActiveControl = SyntaxMemo1
  object ToolBar1: TToolBar
    Left = 0
    Top = 0
    Width = 640
    Height = 29
    object UserStylesCombo1: TUserStylesCombo
      Left = 0
      Top = 2
      Width = 145
      Height = 21
      SyntMemo = SyntaxMemo1
    end
  end
  object SB: TStatusBar
    Left = 0
    Top = 362
    Width = 640
    Height = 19
    Panels = <
      item
        Width = 80
      end
      item
        Width = 80
      end
      item
        Width = 80
      end>
  end
  object Panel1: TPanel
    Left = 0
    Top = 322
    Width = 640
    Height = 40
    Align = alBottom
    Visible = False
    object Button1: TButton
      Left = 472
      Top = 8
      Width = 75
      Height = 25
      Caption = 'OK'
      Default = True
      ModalResult = 1
    end
    object Button2: TButton
      Left = 556
      Top = 8
      Width = 75
      Height = 25
      Cancel = True
      Caption = 'Cancel'
      ModalResult = 2
    end
  end
  object SyntaxMemo1: TSyntaxMemo
    Left = 0
    Top = 29
    Width = 640
    Height = 293
    Align = alClient
    PopupMenu = PopupMenu1
    OnCaretPosChanged = SyntaxMemo1CaretPosChanged
    OnChange = SyntaxMemo1Change
    OnSetBookmark = SyntaxMemo1SetBookmark
  end
  object ActionList1: TActionList
    object actNewFile: TAction
      Caption = '&New'
      ShortCut = 16462
      OnExecute = actNewFileExecute
    end
    object actOpen: TAction
      Caption = '&Open...'
      ShortCut = 16463
      OnExecute = actOpenExecute
    end
    object actSaveAs: TAction
      Caption = 'Save &as...'
      OnExecute = actSaveAsExecute
    end
    object EditCut1: TEditCut
      Caption = 'Cu&t'
      ShortCut = 16472
    end
    object EditCopy1: TEditCopy
      Caption = '&Copy'
      ShortCut = 16451
    end
    object EditPaste1: TEditPaste
      Caption = '&Paste'
      ShortCut = 16470
    end
    object EditDelete1: TEditDelete
      Caption = '&Delete'
      ShortCut = 46
    end
    object EditSelectAll1: TEditSelectAll
      Caption = 'Select &All'
      ShortCut = 16449
    end
    object EditUndo1: TEditUndo
      Caption = '&Undo'
      ShortCut = 16474
    end
    object ecCommandRedo: TecCommandAction
      Caption = '&Redo'
      Command = 305
    end
    object ecCommandAction3: TecCommandAction
      Caption = 'Collapse selection'
      Command = 525
    end
    object ecFullCollapse1: TecFullCollapse
      Caption = 'Full collapse'
    end
    object ecFullExpand1: TecFullExpand
      Caption = 'Full expand'
    end
    object ecSearch1: TecSearch
      Caption = '&Find...'
      ShortCut = 16454
      FindDialog = SyntFindDialog1
    end
    object ecSearchAgain1: TecSearchAgain
      Caption = 'Find &next'
      ShortCut = 114
      FindDialog = SyntFindDialog1
    end
    object ecReplace1: TecReplace
      Caption = '&Replace...'
      ShortCut = 16466
      ReplaceDialog = SyntReplaceDialog1
    end
    object ecToggleNonPrinted1: TecToggleNonPrinted
      Caption = 'Show non-printed'
    end
    object ecToggleWordWrap1: TecToggleWordWrap
      Caption = 'Word wrap'
    end
    object ecUserRangeCollapsable1: TecUserRangeCollapsable
      Caption = 'Make collapsible'
    end
    object ecUserRangeTopLine1: TecUserRangeTopLine
      Caption = 'Range top line'
    end
    object ecUserRangeBottomLine1: TecUserRangeBottomLine
      Caption = 'Range bottom line'
    end
    object ecUserRangeLineHighlight1: TecUserRangeLineHighlight
      Caption = 'Highlight lines'
    end
    object ecUserRangeDelete1: TecUserRangeDelete
      Caption = 'Delete range'
    end
    object ecCustomizeLexerPropertiesAction1: TecCustomizeLexerPropertiesAction
      Caption = 'Syntax highlighting...'
    end
    object ecCustomizeUserStylesAction1: TecCustomizeUserStylesAction
      Caption = 'User styles...'
    end
    object ecCustomizeKeyMappingAction1: TecCustomizeKeyMappingAction
      Caption = 'Key mapping...'
    end
  end
  object MainMenu1: TMainMenu
    object File1: TMenuItem
      Caption = '&File'
      object New1: TMenuItem
        Action = actNewFile
      end
      object Open1: TMenuItem
        Action = actOpen
      end
      object Saveas1: TMenuItem
        Action = actSaveAs
      end
    end
    object Edit1: TMenuItem
      Caption = '&Edit'
      object Undo1: TMenuItem
        Action = EditUndo1
      end
      object Redo1: TMenuItem
        Action = ecCommandRedo
      end
      object N2: TMenuItem
        Caption = '-'
      end
      object Cut1: TMenuItem
        Action = EditCut1
      end
      object Copy1: TMenuItem
        Action = EditCopy1
      end
      object Paste1: TMenuItem
        Action = EditPaste1
      end
      object Delete1: TMenuItem
        Action = EditDelete1
      end
      object SelectAll1: TMenuItem
        Action = EditSelectAll1
      end
      object N3: TMenuItem
        Caption = '-'
      end
      object Findnext1: TMenuItem
        Action = ecSearchAgain1
      end
      object Replace1: TMenuItem
        Action = ecReplace1
      end
    end
    object View1: TMenuItem
      Caption = '&View'
      object FullCollapse1: TMenuItem
        Action = ecFullCollapse1
      end
      object FullExpand1: TMenuItem
        Action = ecFullExpand1
      end
      object CollapseSelection1: TMenuItem
        Action = ecCommandAction3
      end
      object N10: TMenuItem
        Caption = '-'
      end
      object actShowNonPrinted1: TMenuItem
        Action = ecToggleNonPrinted1
      end
      object Wordwrap1: TMenuItem
        Action = ecToggleWordWrap1
      end
      object Userranges1: TMenuItem
        Caption = 'User &ranges'
        object Makecollapsible1: TMenuItem
          Action = ecUserRangeCollapsable1
        end
        object Rangetopline1: TMenuItem
          Action = ecUserRangeTopLine1
        end
        object Rangebottomline1: TMenuItem
          Action = ecUserRangeBottomLine1
        end
        object Highlightlines1: TMenuItem
          Action = ecUserRangeLineHighlight1
        end
        object N1: TMenuItem
          Caption = '-'
        end
        object Deleterange1: TMenuItem
          Action = ecUserRangeDelete1
        end
      end
    end
    object Options1: TMenuItem
      Caption = '&Options'
      object SyntaxHighlignting2: TMenuItem
        Action = ecCustomizeLexerPropertiesAction1
      end
      object Userstyles1: TMenuItem
        Action = ecCustomizeUserStylesAction1
      end
      object KeyMapping1: TMenuItem
        Action = ecCustomizeKeyMappingAction1
      end
    end
  end
  object PopupMenu1: TPopupMenu
    OnPopup = PopupMenu1Popup
    object Cut2: TMenuItem
      Action = EditCut1
    end
    object Copy2: TMenuItem
      Action = EditCopy1
    end
    object Paste2: TMenuItem
      Action = EditPaste1
    end
    object Delete2: TMenuItem
      Action = EditDelete1
    end
    object N7: TMenuItem
      Caption = '-'
    end
    object ogglebookmarks1: TMenuItem
      Caption = '&Toggle bookmarks'
      object Bookmark01: TMenuItem
        Caption = 'Bookmark &0'
        Tag = 0
        OnClick = Bookmark91Click
      end
      object Bookmark11: TMenuItem
        Caption = 'Bookmark &1'
        Tag = 1
        OnClick = Bookmark91Click
      end
      object Bookmark21: TMenuItem
        Caption = 'Bookmark &2'
        Tag = 2
        OnClick = Bookmark91Click
      end
      object Bookmark31: TMenuItem
        Caption = 'Bookmark &3'
        Tag = 3
        OnClick = Bookmark91Click
      end
      object Bookmark41: TMenuItem
        Caption = 'Bookmark &4'
        Tag = 4
        OnClick = Bookmark91Click
      end
      object Bookmark51: TMenuItem
        Caption = 'Bookmark &5'
        Tag = 5
        OnClick = Bookmark91Click
      end
      object Bookmark61: TMenuItem
        Caption = 'Bookmark &6'
        Tag = 6
        OnClick = Bookmark91Click
      end
      object Bookmark71: TMenuItem
        Caption = 'Bookmark &7'
        Tag = 7
        OnClick = Bookmark91Click
      end
      object Bookmark81: TMenuItem
        Caption = 'Bookmark &8'
        Tag = 8
        OnClick = Bookmark91Click
      end
      object Bookmark91: TMenuItem
        Caption = 'Bookmark &9'
        Tag = 9
        OnClick = Bookmark91Click
      end
    end
    object Gotobookmarks1: TMenuItem
      Caption = '&Go to bookmarks'
      object Bookmark02: TMenuItem
        Caption = 'Bookmark &0'
        Tag = 0
        OnClick = Bookmark92Click
      end
      object Bookmark12: TMenuItem
        Caption = 'Bookmark &1'
        Tag = 1
        OnClick = Bookmark92Click
      end
      object Bookmark22: TMenuItem
        Caption = 'Bookmark &2'
        Tag = 2
        OnClick = Bookmark92Click
      end
      object Bookmark32: TMenuItem
        Caption = 'Bookmark &3'
        Tag = 3
        OnClick = Bookmark92Click
      end
      object Bookmark42: TMenuItem
        Caption = 'Bookmark &4'
        Tag = 4
        OnClick = Bookmark92Click
      end
      object Bookmark52: TMenuItem
        Caption = 'Bookmark &5'
        Tag = 5
        OnClick = Bookmark92Click
      end
      object Bookmark62: TMenuItem
        Caption = 'Bookmark &6'
        Tag = 6
        OnClick = Bookmark92Click
      end
      object Bookmark72: TMenuItem
        Caption = 'Bookmark &7'
        Tag = 7
        OnClick = Bookmark92Click
      end
      object Bookmark82: TMenuItem
        Caption = 'Bookmark &8'
        Tag = 8
        OnClick = Bookmark92Click
      end
      object Bookmark92: TMenuItem
        Caption = 'Bookmark &9'
        Tag = 9
        OnClick = Bookmark92Click
      end
    end
  end
  object SyntFindDialog1: TSyntFindDialog
  end
  object SyntReplaceDialog1: TSyntReplaceDialog
  end
  object OD: TOpenDialog
  end
  object SD: TSaveDialog
  end
end
