object CustSyntMemoDlg: TCustSyntMemoDlg
  BorderStyle = bsDialog
  Caption = 'Editor settings'
  ClientHeight = 440
  ClientWidth = 520
  Position = poScreenCenter
  object CheckBox1: TCheckBox
    Left = 8
    Top = 8
    Width = 160
    Caption = 'Auto indent mode'
  end
  object CheckBox2: TCheckBox
    Left = 8
    Top = 30
    Width = 160
    Caption = 'Back unindent'
  end
  object CheckBox3: TCheckBox
    Left = 8
    Top = 52
    Width = 160
    Caption = 'Replace mode'
  end
  object CheckBox4: TCheckBox
    Left = 8
    Top = 74
    Width = 160
    Caption = 'Group undo'
  end
  object CheckBox5: TCheckBox
    Left = 8
    Top = 96
    Width = 160
    Caption = 'Gutter visible'
  end
  object CheckBox6: TCheckBox
    Left = 8
    Top = 118
    Width = 160
    Caption = 'Line numbers'
  end
  object CheckBox7: TCheckBox
    Left = 8
    Top = 140
    Width = 160
    Caption = 'Double click line'
  end
  object CheckBox8: TCheckBox
    Left = 8
    Top = 162
    Width = 160
    Caption = 'Fixed line height'
  end
  object CheckBox9: TCheckBox
    Left = 8
    Top = 184
    Width = 160
    Caption = 'Show right margin'
  end
  object CheckBox10: TCheckBox
    Left = 8
    Top = 206
    Width = 160
    Caption = 'Persistent blocks'
  end
  object CheckBox11: TCheckBox
    Left = 8
    Top = 228
    Width = 160
    Caption = 'Overwrite blocks'
  end
  object CheckBox12: TCheckBox
    Left = 8
    Top = 250
    Width = 160
    Caption = 'Keep caret in text'
  end
  object CheckBox13: TCheckBox
    Left = 8
    Top = 272
    Width = 160
    Caption = 'Copy as r t f'
  end
  object CheckBox14: TCheckBox
    Left = 8
    Top = 294
    Width = 160
    Caption = 'Enable block sel'
  end
  object CheckBox15: TCheckBox
    Left = 8
    Top = 316
    Width = 160
    Caption = 'Hide selection'
  end
  object CheckBox16: TCheckBox
    Left = 8
    Top = 338
    Width = 160
    Caption = 'Hide dynamic'
  end
  object CheckBox17: TCheckBox
    Left = 178
    Top = 8
    Width = 160
    Caption = 'Drag text'
  end
  object CheckBox18: TCheckBox
    Left = 178
    Top = 30
    Width = 160
    Caption = 'Callapse empty lines'
  end
  object CheckBox19: TCheckBox
    Left = 178
    Top = 52
    Width = 160
    Caption = 'Keep trailing blanks'
  end
  object CheckBox20: TCheckBox
    Left = 178
    Top = 74
    Width = 160
    Caption = 'Group redo'
  end
  object CheckBox21: TCheckBox
    Left = 178
    Top = 96
    Width = 160
    Caption = 'Float markers'
  end
  object CheckBox22: TCheckBox
    Left = 178
    Top = 118
    Width = 160
    Caption = 'Undo after save'
  end
  object CheckBox23: TCheckBox
    Left = 178
    Top = 140
    Width = 160
    Caption = 'Disable selection'
  end
  object CheckBox24: TCheckBox
    Left = 178
    Top = 162
    Width = 160
    Caption = 'Always show caret'
  end
  object CheckBox25: TCheckBox
    Left = 178
    Top = 184
    Width = 160
    Caption = 'Draw cur line focus'
  end
  object CheckBox26: TCheckBox
    Left = 178
    Top = 206
    Width = 160
    Caption = 'Hide cursor on type'
  end
  object CheckBox27: TCheckBox
    Left = 178
    Top = 228
    Width = 160
    Caption = 'Scroll last line'
  end
  object CheckBox28: TCheckBox
    Left = 178
    Top = 250
    Width = 160
    Caption = 'Greedy select'
  end
  object CheckBox29: TCheckBox
    Left = 178
    Top = 272
    Width = 160
    Caption = 'Keep sel mode'
  end
  object CheckBox30: TCheckBox
    Left = 178
    Top = 294
    Width = 160
    Caption = 'Smart caret'
  end
  object CheckBox31: TCheckBox
    Left = 178
    Top = 316
    Width = 160
    Caption = 'Break on right margin'
  end
  object CheckBox32: TCheckBox
    Left = 178
    Top = 338
    Width = 160
    Caption = 'Optimal fill'
  end
  object ColorBox1: TColorBox
    Left = 350
    Top = 8
    Width = 160
  end
  object ColorBox2: TColorBox
    Left = 350
    Top = 36
    Width = 160
  end
  object ColorBox3: TColorBox
    Left = 350
    Top = 64
    Width = 160
  end
  object ComboBox1: TComboBox
    Left = 350
    Top = 92
    Width = 160
    Style = csDropDownList
    Items.Strings = (
      'Tab character'
      'Spaces'
      'Dialog'
      'Smart tab')
  end
  object Edit1: TEdit
    Left = 350
    Top = 120
    Width = 160
  end
  object Edit2: TEdit
    Left = 350
    Top = 148
    Width = 160
  end
  object Edit3: TEdit
    Left = 350
    Top = 176
    Width = 160
  end
  object Edit4: TEdit
    Left = 350
    Top = 204
    Width = 160
  end
  object Edit5: TEdit
    Left = 350
    Top = 232
    Width = 160
  end
  object Button1: TButton
    Left = 350
    Top = 264
    Width = 160
    Caption = 'Text font...'
  end
  object Button2: TButton
    Left = 350
    Top = 292
    Width = 160
    Caption = 'Line numbers font...'
  end
  object OkBtn: TButton
    Left = 352
    Top = 404
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object CancelBtn: TButton
    Left = 436
    Top = 404
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
end
