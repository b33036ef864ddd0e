object KeyMapDlg: TKeyMapDlg
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Key mapping'
  ClientHeight = 360
  ClientWidth = 480
  Position = poScreenCenter
  ActiveControl = KeyMapGrid1
  object KeyMapGrid1: TKeyMapGrid
    Left = 8
    Top = 8
    Width = 464
    Height = 304
    KeyMapping = SyntKeyMapping1
    TabOrder = 0
  end
  object Button1: TButton
    Left = 312
    Top = 324
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 1
  end
  object Button2: TButton
    Left = 397
    Top = 324
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
    TabOrder = 2
  end
  object SyntKeyMapping1: TSyntKeyMapping
  end
end
