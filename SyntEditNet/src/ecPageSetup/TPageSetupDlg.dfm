object PageSetupDlg: TPageSetupDlg
  BorderStyle = bsDialog
  Caption = 'Page setup'
  ClientHeight = 248
  ClientWidth = 344
  OnCloseQuery = FormCloseQuery
  OnShow = FormShow
  object ecSyntPrinter1: TecSyntPrinter
  end
  object GroupBox1: TGroupBox
    Left = 8
    Top = 8
    Width = 160
    Height = 136
    Caption = 'Margins'
    TabOrder = 0
    object Label1: TLabel
      Left = 8
      Top = 20
      Caption = 'Left'
    end
    object Edit1: TEdit
      Left = 64
      Top = 16
      Width = 88
      Height = 21
      TabOrder = 0
    end
    object Label2: TLabel
      Left = 8
      Top = 48
      Caption = 'Right'
    end
    object Edit2: TEdit
      Left = 64
      Top = 44
      Width = 88
      Height = 21
      TabOrder = 1
    end
    object Label3: TLabel
      Left = 8
      Top = 76
      Caption = 'Top'
    end
    object Edit3: TEdit
      Left = 64
      Top = 72
      Width = 88
      Height = 21
      TabOrder = 2
    end
    object Label4: TLabel
      Left = 8
      Top = 104
      Caption = 'Bottom'
    end
    object Edit4: TEdit
      Left = 64
      Top = 100
      Width = 88
      Height = 21
      TabOrder = 3
    end
  end
  object Label5: TLabel
    Left = 8
    Top = 156
    Caption = 'Units'
  end
  object ComboBox1: TComboBox
    Left = 72
    Top = 152
    Width = 96
    Height = 21
    Style = csDropDownList
    Items.Strings = (
      'Millimeters'
      'Centimeters'
      'Inches'
      'Thousandths of inches')
    TabOrder = 1
    OnChange = ComboBox1Change
  end
  object RadioGroup1: TRadioGroup
    Left = 8
    Top = 180
    Width = 160
    Height = 56
    Caption = 'Orientation'
    Items.Strings = (
      'Portrait'
      'Landscape')
    TabOrder = 2
  end
  object GroupBox2: TGroupBox
    Left = 176
    Top = 8
    Width = 160
    Height = 184
    Caption = 'Options'
    TabOrder = 3
    object CheckBox1: TCheckBox
      Left = 8
      Top = 20
      Width = 144
      Height = 17
      Caption = 'Word wrap'
      TabOrder = 0
    end
    object CheckBox2: TCheckBox
      Left = 8
      Top = 46
      Width = 144
      Height = 17
      Caption = 'Line highlight'
      TabOrder = 1
    end
    object CheckBox3: TCheckBox
      Left = 8
      Top = 72
      Width = 144
      Height = 17
      Caption = 'Block highlight'
      TabOrder = 2
    end
    object CheckBox4: TCheckBox
      Left = 8
      Top = 98
      Width = 144
      Height = 17
      Caption = 'Background color'
      TabOrder = 3
    end
    object CheckBox5: TCheckBox
      Left = 8
      Top = 124
      Width = 144
      Height = 17
      Caption = 'Line numbers'
      TabOrder = 4
    end
    object CheckBox6: TCheckBox
      Left = 8
      Top = 150
      Width = 144
      Height = 17
      Caption = 'Hide collapsed'
      TabOrder = 5
    end
  end
  object Button1: TButton
    Left = 176
    Top = 212
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 4
  end
  object Button2: TButton
    Left = 261
    Top = 212
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
    TabOrder = 5
  end
end
