inherited ReplaceTextDlg: TReplaceTextDlg
  Caption = 'Replace text'
  ClientHeight = 288
  inherited GroupBox1: TGroupBox
    inherited CheckBox3: TCheckBox
      OnClick = CheckBox3Click
    end
  end
  object Label2: TLabel
    Left = 8
    Top = 204
    Caption = 'Replace &with:'
  end
  object ComboBox2: TComboBox
    Left = 96
    Top = 200
    Width = 256
    TabOrder = 8
  end
  object CheckBox4: TCheckBox
    Left = 8
    Top = 228
    Caption = '&Prompt on replace'
    TabOrder = 9
  end
  object CheckBox5: TCheckBox
    Left = 184
    Top = 228
    Caption = 'Replace by &template'
    TabOrder = 10
  end
end
