object CustomSyntDlg: TCustomSyntDlg
  BorderStyle = bsDialog
  Caption = 'Highlighting styles'
  ClientHeight = 440
  ClientWidth = 520
  Position = poScreenCenter
  OnShow = FormShow
  object FormatList: TListBox
    Left = 8
    Top = 8
    Width = 160
    Height = 290
    TabOrder = 0
    OnClick = LBClick
  end
  inline SyntStyleFrame1: TSyntStyleFrame
    Left = 176
    Top = 8
    Width = 340
    Height = 290
  end
  object SyntaxMemo1: TSyntaxMemo
    Left = 8
    Top = 304
    Width = 508
    Height = 96
    ReadOnly = True
    OnMouseDown = SyntaxMemo1MouseDown
  end
  object Button2: TButton
    Left = 352
    Top = 408
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object Button3: TButton
    Left = 436
    Top = 408
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
end
