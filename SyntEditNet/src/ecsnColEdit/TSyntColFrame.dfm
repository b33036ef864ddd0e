object SyntColFrame: TSyntColFrame
  Width = 170
  Height = 290
  object Panel1: TPanel
    Align = alTop
    Height = 24
    BevelOuter = bvNone
    object SpeedButton1: TSpeedButton
      Left = 0
      Top = 0
      Width = 30
      Height = 22
      Caption = 'Add'
      OnClick = SpeedButton1Click
    end
    object SpeedButton2: TSpeedButton
      Left = 30
      Top = 0
      Width = 30
      Height = 22
      Caption = 'Delete'
      OnClick = SpeedButton2Click
    end
    object SpeedButton3: TSpeedButton
      Left = 60
      Top = 0
      Width = 30
      Height = 22
      Caption = 'Up'
      OnClick = SpeedButton3Click
    end
    object SpeedButton4: TSpeedButton
      Left = 90
      Top = 0
      Width = 30
      Height = 22
      Caption = 'Down'
      OnClick = SpeedButton4Click
    end
    object SpeedButton5: TSpeedButton
      Left = 120
      Top = 0
      Width = 50
      Height = 22
      Caption = 'Import...'
      OnClick = SpeedButton5Click
    end
  end
  object Edit1: TEdit
    Align = alBottom
    OnChange = Edit1Change
  end
  object LB: TListBox
    Align = alClient
    OnClick = LBClick
  end
end
