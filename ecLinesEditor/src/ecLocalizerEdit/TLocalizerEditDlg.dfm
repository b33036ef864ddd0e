object LocalizerEditDlg: TLocalizerEditDlg
  Left = 200
  Top = 120
  Caption = 'Localizer'
  ClientHeight = 300
  ClientWidth = 480
  ActiveControl = SyntaxMemo1
  object ToolBar1: TToolBar
    Left = 0
    Top = 0
    Width = 480
    Height = 29
    object ToolButton1: TToolButton
      Action = actOpen
    end
    object ToolButton2: TToolButton
      Action = actSave
    end
  end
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
    object Button3: TButton
      Left = 136
      Top = 8
      Width = 120
      Height = 25
      Caption = 'Dialog texts'
      OnClick = Button3Click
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
    Top = 29
    Width = 480
    Height = 231
    Align = alClient
    SyntaxAnalyzer = SyntAnalyzer1
  end
  object ActionList1: TActionList
    object actOpen: TAction
      Caption = 'Open...'
      OnExecute = actOpenExecute
    end
    object actSave: TAction
      Caption = 'Save...'
      OnExecute = actSaveExecute
    end
  end
  object OpenDialog1: TOpenDialog
  end
  object SaveDialog1: TSaveDialog
  end
  object SyntAnalyzer1: TSyntAnalyzer
    Formats = <
      item
        DisplayName = 'Section'
        Font.Color = clMaroon
      end
      item
        DisplayName = 'Property'
        Font.Color = clNavy
      end>
    TokenRules = <
      item
        DisplayName = 'Section'
        StyleName = 'Section'
        TokenType = 1
        Expression = '\[[^\]\r\n]*\]'
      end
      item
        DisplayName = 'Value'
        TokenType = 2
        Expression = '=[^\r\n]*'
      end
      item
        DisplayName = 'Property'
        StyleName = 'Property'
        TokenType = 3
        Expression = '[^=\s]+'
      end>
  end
end
