object PropsListDlg: TPropsListDlg
  Left = 200
  Top = 120
  Caption = 'Property list'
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
  object SyntStyles1: TSyntStyles
    Styles = <
      item
        DisplayName = 'Property'
        Font.Color = clNavy
      end
      item
        DisplayName = 'Component'
        Font.Color = clMaroon
      end
      item
        DisplayName = 'Type'
        Font.Color = clGray
      end>
  end
  object AutoCompletePopup1: TAutoCompletePopup
    SyntMemo = SyntaxMemo1
    Styles = SyntStyles1
    StartString = '.'
    OnGetAutoCompleteList = AutoCompletePopup1GetAutoCompleteList
  end
  object SyntAnalyzer1: TSyntAnalyzer
    Formats = <
      item
        DisplayName = 'Component'
        Font.Color = clMaroon
      end>
    BlockRules = <
      item
        DisplayName = 'Component'
        StyleName = 'Component'
        ConditionList = <
          item
            TokenTypes = 2
          end>
        OnBlockCheck = SyntAnalyzer1BlockRules0BlockCheck
      end>
    TokenRules = <
      item
        DisplayName = 'Name'
        TokenType = 1
        Expression = '\w+'
      end
      item
        DisplayName = 'Symbol'
        TokenType = 2
        Expression = '\.'
      end>
  end
end
