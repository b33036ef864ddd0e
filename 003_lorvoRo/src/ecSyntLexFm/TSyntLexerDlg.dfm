object SyntLexerDlg: TSyntLexerDlg
  BorderStyle = bsDialog
  Caption = 'Lexer properties'
  ClientHeight = 640
  ClientWidth = 900
  Position = poScreenCenter
  OnShow = FormShow
  object Edit4: TEdit
    Left = 8
    Top = 8
    Width = 140
  end
  object Edit3: TEdit
    Left = 8
    Top = 32
    Width = 140
  end
  object Edit7: TEdit
    Left = 8
    Top = 56
    Width = 140
  end
  object Edit1: TEdit
    Left = 8
    Top = 80
    Width = 140
  end
  object Edit2: TEdit
    Left = 8
    Top = 104
    Width = 140
  end
  object Edit5: TEdit
    Left = 8
    Top = 128
    Width = 140
  end
  object Edit6: TEdit
    Left = 8
    Top = 152
    Width = 140
  end
  object Edit8: TEdit
    Left = 8
    Top = 176
    Width = 140
  end
  object Edit9: TEdit
    Left = 8
    Top = 200
    Width = 140
  end
  object Edit10: TEdit
    Left = 8
    Top = 224
    Width = 140
  end
  object Edit11: TEdit
    Left = 8
    Top = 248
    Width = 140
  end
  object Edit12: TEdit
    Left = 8
    Top = 272
    Width = 140
  end
  object Edit13: TEdit
    Left = 8
    Top = 296
    Width = 140
  end
  object CheckBox1: TCheckBox
    Left = 8
    Top = 320
    Width = 140
  end
  object CheckBox2: TCheckBox
    Left = 8
    Top = 344
    Width = 140
  end
  object CheckBox3: TCheckBox
    Left = 8
    Top = 368
    Width = 140
  end
  object CheckBox4: TCheckBox
    Left = 8
    Top = 392
    Width = 140
  end
  object CheckBox5: TCheckBox
    Left = 8
    Top = 416
    Width = 140
  end
  object CheckBox6: TCheckBox
    Left = 8
    Top = 440
    Width = 140
  end
  object CheckBox7: TCheckBox
    Left = 8
    Top = 464
    Width = 140
  end
  object CheckBox8: TCheckBox
    Left = 8
    Top = 488
    Width = 140
  end
  object CheckBox9: TCheckBox
    Left = 8
    Top = 512
    Width = 140
  end
  object CheckBox10: TCheckBox
    Left = 8
    Top = 536
    Width = 140
  end
  object CheckBox11: TCheckBox
    Left = 8
    Top = 560
    Width = 140
  end
  object CheckBox12: TCheckBox
    Left = 158
    Top = 8
    Width = 140
  end
  object CheckBox13: TCheckBox
    Left = 158
    Top = 32
    Width = 140
  end
  object CheckBox14: TCheckBox
    Left = 158
    Top = 56
    Width = 140
  end
  object CheckBox15: TCheckBox
    Left = 158
    Top = 80
    Width = 140
  end
  object CheckBox16: TCheckBox
    Left = 158
    Top = 104
    Width = 140
  end
  object CheckBox17: TCheckBox
    Left = 158
    Top = 128
    Width = 140
    OnClick = CheckBox17Click
  end
  object CheckBox18: TCheckBox
    Left = 158
    Top = 152
    Width = 140
  end
  object CheckBox19: TCheckBox
    Left = 158
    Top = 176
    Width = 140
  end
  object CheckBox20: TCheckBox
    Left = 158
    Top = 200
    Width = 140
  end
  object CheckBox21: TCheckBox
    Left = 158
    Top = 224
    Width = 140
  end
  object CheckBox22: TCheckBox
    Left = 158
    Top = 248
    Width = 140
  end
  object CheckBox23: TCheckBox
    Left = 158
    Top = 272
    Width = 140
  end
  object CheckBox24: TCheckBox
    Left = 158
    Top = 296
    Width = 140
  end
  object CheckBox25: TCheckBox
    Left = 158
    Top = 320
    Width = 140
  end
  object CheckBox26: TCheckBox
    Left = 158
    Top = 344
    Width = 140
  end
  object CheckBox27: TCheckBox
    Left = 158
    Top = 368
    Width = 140
  end
  object ComboBox32: TComboBox
    Left = 158
    Top = 392
    Width = 140
    Style = csDropDownList
  end
  object ComboBox17: TComboBox
    Left = 158
    Top = 416
    Width = 140
    Style = csDropDownList
  end
  object ComboBox4: TComboBox
    Left = 158
    Top = 440
    Width = 140
    Style = csDropDownList
  end
  object ComboBox22: TComboBox
    Left = 158
    Top = 464
    Width = 140
    Style = csDropDownList
  end
  object ComboBox1: TComboBox
    Left = 158
    Top = 488
    Width = 140
    Style = csDropDownList
  end
  object ComboBox2: TComboBox
    Left = 158
    Top = 512
    Width = 140
    Style = csDropDownList
  end
  object ComboBox21: TComboBox
    Left = 158
    Top = 536
    Width = 140
    Style = csDropDownList
  end
  object ComboBox20: TComboBox
    Left = 158
    Top = 560
    Width = 140
    Style = csDropDownList
  end
  object ComboBox5: TComboBox
    Left = 308
    Top = 8
    Width = 140
    Style = csDropDownList
  end
  object ComboBox6: TComboBox
    Left = 308
    Top = 32
    Width = 140
    Style = csDropDownList
  end
  object ComboBox30: TComboBox
    Left = 308
    Top = 56
    Width = 140
    Style = csDropDownList
  end
  object ComboBox3: TComboBox
    Left = 308
    Top = 80
    Width = 140
    Style = csDropDownList
  end
  object ComboBox18: TComboBox
    Left = 308
    Top = 104
    Width = 140
    Style = csDropDownList
  end
  object ComboBox19: TComboBox
    Left = 308
    Top = 128
    Width = 140
    Style = csDropDownList
  end
  object ComboBox23: TComboBox
    Left = 308
    Top = 152
    Width = 140
    Style = csDropDownList
  end
  object ComboBox24: TComboBox
    Left = 308
    Top = 176
    Width = 140
    Style = csDropDownList
  end
  object ComboBox25: TComboBox
    Left = 308
    Top = 200
    Width = 140
    Style = csDropDownList
  end
  object ComboBox26: TComboBox
    Left = 308
    Top = 224
    Width = 140
    Style = csDropDownList
  end
  object ComboBox28: TComboBox
    Left = 308
    Top = 248
    Width = 140
    Style = csDropDownList
  end
  object ComboBox29: TComboBox
    Left = 308
    Top = 272
    Width = 140
    Style = csDropDownList
  end
  object ComboBox31: TComboBox
    Left = 308
    Top = 296
    Width = 140
    Style = csDropDownList
  end
  object ColorBox1: TColorBox
    Left = 308
    Top = 320
    Width = 140
  end
  object Label7: TLabel
    Left = 308
    Top = 344
    Width = 140
  end
  object Label10: TLabel
    Left = 308
    Top = 368
    Width = 140
  end
  object Label15: TLabel
    Left = 308
    Top = 392
    Width = 140
  end
  object Label23: TLabel
    Left = 308
    Top = 416
    Width = 140
  end
  object Label28: TLabel
    Left = 308
    Top = 440
    Width = 140
  end
  object ListBox1: TListBox
    Left = 308
    Top = 464
    Width = 140
  end
  object SyntaxMemo1: TSyntaxMemo
    Left = 308
    Top = 488
    Width = 140
  end
  object SyntaxMemo2: TSyntaxMemo
    Left = 308
    Top = 512
    Width = 140
  end
  object SyntaxMemo3: TSyntaxMemo
    Left = 308
    Top = 536
    Width = 140
  end
  object SyntaxMemo4: TSyntaxMemo
    Left = 308
    Top = 560
    Width = 140
  end
  object SyntaxMemo5: TSyntaxMemo
    Left = 458
    Top = 8
    Width = 140
  end
  object SyntaxMemo6: TSyntaxMemo
    Left = 458
    Top = 32
    Width = 140
  end
  object SyntaxMemo7: TSyntaxMemo
    Left = 458
    Top = 56
    Width = 140
  end
  object SyntaxMemo8: TSyntaxMemo
    Left = 458
    Top = 80
    Width = 140
  end
  object SyntaxMemo9: TSyntaxMemo
    Left = 458
    Top = 104
    Width = 140
  end
  object TreeView1: TTreeView
    Left = 458
    Top = 128
    Width = 140
  end
  inline SyntColFrame1: TSyntColFrame
    Left = 458
    Top = 152
    Width = 140
  end
  inline SyntColFrame2: TSyntColFrame
    Left = 458
    Top = 176
    Width = 140
  end
  inline SyntColFrame3: TSyntColFrame
    Left = 458
    Top = 200
    Width = 140
  end
  inline SyntColFrame4: TSyntColFrame
    Left = 458
    Top = 224
    Width = 140
  end
  inline SyntStyleFrame1: TSyntStyleFrame
    Left = 458
    Top = 248
    Width = 140
  end
  object SyntCodeTemplFrame1: TSyntCodeTemplFrame
    Left = 458
    Top = 272
    Width = 140
  end
  object Button1: TButton
    Left = 736
    Top = 608
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object Button2: TButton
    Left = 820
    Top = 608
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
end
