object LocalizerEditDlg: TLocalizerEditDlg
  Left = 200
  Top = 120
  Caption = 'Localizer'
  ClientHeight = 300
  ClientWidth = 480
  ActiveControl = SyntaxMemo1
  object Panel1: TPanel
    Left = 0
    Top = 260
    Width = 480
    Height = 40
    Align = alBottom
    object Button4: TButton
      Left = 8
      Top = 8
      Width = 120
      Height = 25
      Caption = 'Owner texts'
      OnClick = Button4Click
    end
    object Button1: TButton
      Left = 312
      Top = 8
      Width = 75
      Height = 25
      Caption = 'OK'
      Default = True
      ModalResult = 1
    end
    object Button2: TButton
      Left = 397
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
    Top = 0
    Width = 480
    Height = 260
    Align = alClient
  end
end
