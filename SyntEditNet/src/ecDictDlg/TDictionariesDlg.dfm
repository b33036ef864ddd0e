object DictionariesDlg: TDictionariesDlg
  BorderStyle = bsDialog
  Caption = 'Dictionaries'
  ClientHeight = 262
  ClientWidth = 420
  Position = poScreenCenter
  OnShow = FormShow
  object ToolBar1: TToolBar
    Left = 0
    Top = 0
    Width = 420
    Height = 29
    Images = ImageList1
    TabOrder = 0
    object ToolButton1: TToolButton
      Left = 0
      Top = 2
      Action = actAdd
    end
    object ToolButton2: TToolButton
      Left = 23
      Top = 2
      Action = actDelete
    end
  end
  object LV: TListView
    Left = 8
    Top = 35
    Width = 404
    Height = 186
    Checkboxes = True
    Columns = <
      item
        Caption = 'Title'
        Width = 150
      end
      item
        Caption = 'Language'
        Width = 80
      end
      item
        Caption = 'File'
        Width = 170
      end>
    ReadOnly = True
    RowSelect = True
    ViewStyle = vsReport
    TabOrder = 1
    OnChange = LVChange
  end
  object Button1: TButton
    Left = 337
    Top = 229
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Close'
    Default = True
    ModalResult = 1
    TabOrder = 2
  end
  object ActionList1: TActionList
    Images = ImageList1
    object actAdd: TAction
      Caption = 'Add...'
      Hint = 'Add a word list from a file'
      OnExecute = actAddExecute
    end
    object actDelete: TAction
      Caption = 'Delete'
      Hint = 'Delete the word list'
      OnExecute = actDeleteExecute
      OnUpdate = actDeleteUpdate
    end
  end
  object ImageList1: TImageList
  end
  object OpenDialog1: TOpenDialog
    DefaultExt = 'dic'
    Filter = 'Word lists (*.dic)|*.dic|All files (*.*)|*.*'
  end
end
