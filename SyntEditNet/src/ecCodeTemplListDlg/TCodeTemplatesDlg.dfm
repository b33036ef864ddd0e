object CodeTemplatesDlg: TCodeTemplatesDlg
  BorderStyle = bsDialog
  Caption = 'Code templates'
  ClientHeight = 330
  ClientWidth = 440
  Position = poScreenCenter
  OnShow = FormShow
  inline SyntCodeTemplFrame1: TSyntCodeTemplFrame
    Left = 0
    Top = 0
    Width = 440
    Height = 290
  end
  object Button1: TButton
    Left = 272
    Top = 298
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object Button2: TButton
    Left = 356
    Top = 298
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
end
