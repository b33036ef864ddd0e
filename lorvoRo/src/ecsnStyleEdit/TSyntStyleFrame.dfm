object SyntStyleFrame: TSyntStyleFrame
  Width = 340
  Height = 290
  object Label1: TLabel
    Left = 8
    Top = 8
    Caption = 'Format type'
  end
  object ComboBox1: TComboBox
    Left = 96
    Top = 4
    Style = csDropDownList
    OnChange = ComboBox1Change
    Items.Strings = (
      'Custom font'
      'Font attributes'
      'Colors only'
      'Background only')
  end
  object Label2: TLabel
    Left = 8
    Top = 36
    Caption = 'Background'
  end
  object ColorBox1: TColorBox
    Left = 96
    Top = 32
    OnChange = ColorBox1Change
  end
  object Label3: TLabel
    Left = 8
    Top = 64
    Caption = 'Font color'
  end
  object ColorBox2: TColorBox
    Left = 96
    Top = 60
    OnChange = ColorBox2Change
  end
  object Label4: TLabel
    Left = 8
    Top = 92
    Caption = 'Vertical alignment'
  end
  object ComboBox2: TComboBox
    Left = 96
    Top = 88
    Style = csDropDownList
    OnChange = ComboBox2Change
    Items.Strings = (
      'Top'
      'Center'
      'Bottom')
  end
  object CheckBox2: TCheckBox
    Left = 8
    Top = 120
    Caption = 'Bold'
    OnClick = CheckBox2Click
  end
  object CheckBox3: TCheckBox
    Left = 8
    Top = 142
    Caption = 'Italic'
    OnClick = CheckBox2Click
  end
  object CheckBox4: TCheckBox
    Left = 8
    Top = 164
    Caption = 'Underline'
    OnClick = CheckBox2Click
  end
  object CheckBox5: TCheckBox
    Left = 8
    Top = 186
    Caption = 'Strike out'
    OnClick = CheckBox2Click
  end
  object Button3: TButton
    Left = 240
    Top = 4
    Caption = 'Font...'
    OnClick = Button3Click
  end
  object CheckBox1: TCheckBox
    Left = 8
    Top = 212
    Caption = 'Hidden'
    OnClick = CheckBox1Click
  end
  object CheckBox6: TCheckBox
    Left = 8
    Top = 234
    Caption = 'Multi-line border'
    OnClick = CheckBox6Click
  end
  object CheckBox7: TCheckBox
    Left = 8
    Top = 256
    Caption = 'Read only'
    OnClick = CheckBox7Click
  end
  object ComboBox3: TComboBox
    Left = 176
    Top = 120
    Tag = 0
    Style = csDropDownList
    OnChange = ComboBox3Change
    Items.Strings = (
      'None'
      'Solid'
      'Dash'
      'Dot'
      'Dash dot'
      'Dash dot dot'
      'Solid 2'
      'Solid 3'
      'Wavy line'
      'Double')
  end
  object ColorBox3: TColorBox
    Left = 256
    Top = 120
    Tag = 0
    OnChange = ColorBox3Change
  end
  object ComboBox4: TComboBox
    Left = 176
    Top = 148
    Tag = 1
    Style = csDropDownList
    OnChange = ComboBox3Change
    Items.Strings = (
      'None'
      'Solid'
      'Dash'
      'Dot'
      'Dash dot'
      'Dash dot dot'
      'Solid 2'
      'Solid 3'
      'Wavy line'
      'Double')
  end
  object ColorBox4: TColorBox
    Left = 256
    Top = 148
    Tag = 1
    OnChange = ColorBox3Change
  end
  object ComboBox5: TComboBox
    Left = 176
    Top = 176
    Tag = 2
    Style = csDropDownList
    OnChange = ComboBox3Change
    Items.Strings = (
      'None'
      'Solid'
      'Dash'
      'Dot'
      'Dash dot'
      'Dash dot dot'
      'Solid 2'
      'Solid 3'
      'Wavy line'
      'Double')
  end
  object ColorBox5: TColorBox
    Left = 256
    Top = 176
    Tag = 2
    OnChange = ColorBox3Change
  end
  object ComboBox6: TComboBox
    Left = 176
    Top = 204
    Tag = 3
    Style = csDropDownList
    OnChange = ComboBox3Change
    Items.Strings = (
      'None'
      'Solid'
      'Dash'
      'Dot'
      'Dash dot'
      'Dash dot dot'
      'Solid 2'
      'Solid 3'
      'Wavy line'
      'Double')
  end
  object ColorBox6: TColorBox
    Left = 256
    Top = 204
    Tag = 3
    OnChange = ColorBox3Change
  end
  object FontDialog1: TFontDialog
  end
end
