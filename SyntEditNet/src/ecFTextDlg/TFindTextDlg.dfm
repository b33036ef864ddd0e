object FindTextDlg: TFindTextDlg
  BorderStyle = bsDialog
  Caption = 'Find text'
  ClientHeight = 232
  ClientWidth = 360
  Position = poScreenCenter
  OnClose = FormClose
  object Label1: TLabel
    Left = 8
    Top = 12
    Caption = '&Text to find:'
  end
  object ComboBox1: TComboBox
    Left = 96
    Top = 8
    Width = 256
    TabOrder = 0
  end
  object GroupBox1: TGroupBox
    Left = 8
    Top = 40
    Width = 168
    Height = 88
    Caption = 'Options'
    TabOrder = 1
    object CheckBox1: TCheckBox
      Left = 8
      Top = 16
      Caption = '&Case sensitive'
      TabOrder = 0
    end
    object CheckBox2: TCheckBox
      Left = 8
      Top = 40
      Caption = '&Whole words only'
      TabOrder = 1
    end
    object CheckBox3: TCheckBox
      Left = 8
      Top = 64
      Caption = '&Regular expressions'
      TabOrder = 2
    end
  end
  object RadioGroup1: TRadioGroup
    Left = 184
    Top = 40
    Width = 168
    Height = 88
    Caption = 'Direction'
    Items.Strings = (
      'Forward'
      'Backward')
    TabOrder = 2
  end
  object RadioGroup2: TRadioGroup
    Left = 184
    Top = 136
    Width = 168
    Height = 56
    Caption = 'Origin'
    Items.Strings = (
      'From cursor'
      'Entire scope')
    TabOrder = 4
  end
  object RadioGroup3: TRadioGroup
    Left = 8
    Top = 136
    Width = 168
    Height = 56
    Caption = 'Scope'
    Items.Strings = (
      'Global'
      'Selected text')
    TabOrder = 3
  end
  object Button1: TButton
    Left = 112
    Top = 200
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 5
  end
  object Button3: TButton
    Left = 192
    Top = 200
    Caption = 'All'
    ModalResult = 8
    TabOrder = 6
  end
  object Button2: TButton
    Left = 272
    Top = 200
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
    TabOrder = 7
  end
end
