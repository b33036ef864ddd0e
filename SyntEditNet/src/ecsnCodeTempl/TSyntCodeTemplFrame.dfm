object SyntCodeTemplFrame: TSyntCodeTemplFrame
  Width = 440
  Height = 290
  object ListBox1: TListBox
    Left = 8
    Top = 8
    Width = 140
    Height = 240
    TabOrder = 0
    OnClick = ListBox1Click
  end
  object AddBtn: TButton
    Left = 8
    Top = 256
    Width = 66
    Caption = 'Add...'
    OnClick = AddBtnClick
  end
  object DeleteBtn: TButton
    Left = 82
    Top = 256
    Width = 66
    Caption = 'Delete'
    OnClick = DeleteBtnClick
  end
  object SyntaxMemo2: TSyntaxMemo
    Left = 156
    Top = 8
    Width = 276
    Height = 274
    TabStop = True
    OnChange = SyntaxMemo2Change
  end
end
