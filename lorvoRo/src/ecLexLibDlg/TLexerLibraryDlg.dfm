object LexerLibraryDlg: TLexerLibraryDlg
  BorderStyle = bsSizeable
  Caption = 'Lexer library'
  ClientHeight = 360
  ClientWidth = 560
  Position = poScreenCenter
  OnActivate = FormActivate
  OnShow = FormShow
  object LV: TListView
    Left = 0
    Top = 0
    Width = 560
    Height = 360
    Align = alClient
    Checkboxes = True
    DragMode = dmAutomatic
    ReadOnly = True
    RowSelect = True
    ViewStyle = vsReport
    Columns = <
      item
        Caption = 'Lexer'
        Width = 140
      end
      item
        Caption = 'Extensions'
        Width = 140
      end
      item
        Caption = 'Styles'
        Width = 60
      end
      item
        Caption = 'Tokens'
        Width = 60
      end
      item
        Caption = 'Blocks'
        Width = 60
      end
      item
        Caption = 'Sub-lexers'
        Width = 70
      end>
    OnChange = LVChange
    OnDragDrop = LVDragDrop
    OnDragOver = LVDragOver
    OnKeyDown = LVKeyDown
  end
  object ActionList1: TActionList
    object actOpenLib: TAction
      Caption = 'Open library...'
      OnExecute = actOpenLibExecute
    end
    object actSaveLib: TAction
      Caption = 'Save library...'
      OnExecute = actSaveLibExecute
    end
    object actNewLexer: TAction
      Caption = 'New lexer...'
      OnExecute = actNewLexerExecute
    end
    object actLexerProps: TAction
      Caption = 'Lexer properties...'
      OnExecute = actLexerPropsExecute
      OnUpdate = actLexerPropsUpdate
    end
    object actCopy: TAction
      Caption = 'Copy lexer'
      OnExecute = actCopyExecute
      OnUpdate = actLexerPropsUpdate
    end
    object actImportLexer: TAction
      Caption = 'Import lexer...'
      OnExecute = actImportLexerExecute
    end
    object actExportLexer: TAction
      Caption = 'Export lexer...'
      OnExecute = actExportLexerExecute
      OnUpdate = actLexerPropsUpdate
    end
    object actDeleteLexer: TAction
      Caption = 'Delete lexer'
      OnExecute = actDeleteLexerExecute
      OnUpdate = actLexerPropsUpdate
    end
    object actClear: TAction
      Caption = 'Clear library'
      OnExecute = actClearExecute
      OnUpdate = actClearUpdate
    end
    object actClose: TAction
      Caption = 'Close'
      OnExecute = actCloseExecute
    end
  end
  object OD1: TOpenDialog
    Filter = 'Lexer library (*.lxl)|*.lxl'
  end
  object SD1: TSaveDialog
    Filter = 'Lexer library (*.lxl)|*.lxl'
  end
  object OD: TOpenDialog
    Filter = 'Lexer (*.lcf)|*.lcf'
  end
  object SD: TSaveDialog
    Filter = 'Lexer (*.lcf)|*.lcf'
  end
end
