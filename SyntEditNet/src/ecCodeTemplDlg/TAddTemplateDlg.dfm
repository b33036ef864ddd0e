object AddTemplateDlg: TAddTemplateDlg
  BorderStyle = bsDialog
  Caption = 'Add code template'
  ClientHeight = 100
  ClientWidth = 300
  Position = poScreenCenter
  ActiveControl = Edit1
  object Edit1: TEdit
    Left = 8
    Top = 8
    Width = 284
    TabOrder = 0
  end
  object Edit2: TEdit
    Left = 8
    Top = 38
    Width = 284
    TabOrder = 1
  end
  object Button1: TButton
    Left = 132
    Top = 68
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object Button2: TButton
    Left = 216
    Top = 68
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
end
