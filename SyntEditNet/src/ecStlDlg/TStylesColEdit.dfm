object StylesColEdit: TStylesColEdit
  BorderStyle = bsDialog
  Caption = 'Styles'
  ClientHeight = 330
  ClientWidth = 520
  Position = poScreenCenter
  OnShow = FormShow
  inline SyntColFrame1: TSyntColFrame
    Left = 0
    Top = 0
    Width = 170
    Height = 290
  end
  inline SyntStyleFrame1: TSyntStyleFrame
    Left = 176
    Top = 0
    Width = 340
    Height = 290
  end
  object Button1: TButton
    Left = 352
    Top = 298
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object Button2: TButton
    Left = 436
    Top = 298
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
  object SyntStyles1: TSyntStyles
  end
end
