object AutoReplDlg: TAutoReplDlg
  BorderStyle = bsDialog
  Caption = 'Auto replace'
  ClientHeight = 360
  ClientWidth = 420
  Position = poScreenCenter
  object CheckBox1: TCheckBox
    Left = 8
    Top = 8
    Width = 160
    Caption = 'Enabled'
  end
  object CheckBox2: TCheckBox
    Left = 8
    Top = 30
    Width = 160
    Caption = 'Ignore case'
  end
  object CheckBox3: TCheckBox
    Left = 8
    Top = 52
    Width = 160
    Caption = 'Maintain case'
  end
  object CheckBox4: TCheckBox
    Left = 8
    Top = 74
    Width = 160
    Caption = 'Case consistency'
  end
  object HotKey1: THotKey
    Left = 200
    Top = 8
  end
  object HotKey2: THotKey
    Left = 200
    Top = 40
  end
  object SyntaxMemo1: TSyntaxMemo
    Left = 8
    Top = 100
    Width = 404
    Height = 220
    SyntaxAnalyzer = SyntAnalyzer1
    TabStop = True
  end
  object Button1: TButton
    Left = 252
    Top = 328
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object Button2: TButton
    Left = 336
    Top = 328
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
  object SyntAnalyzer1: TSyntAnalyzer
    Formats = <
      item
        DisplayName = 'Separator'
        Font.Color = clRed
      end>
    TokenRules = <
      item
        DisplayName = 'Separator'
        StyleName = 'Separator'
      end>
  end
end
