object ImportRules: TImportRules
  BorderStyle = bsDialog
  Caption = 'Import rules'
  ClientHeight = 300
  ClientWidth = 420
  Position = poScreenCenter
  OnClose = FormClose
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 8
    Caption = 'Lexers'
  end
  object Label2: TLabel
    Left = 176
    Top = 8
    Caption = 'Rules to import'
  end
  object LList: TListBox
    Left = 8
    Top = 24
    Width = 160
    Height = 230
    TabOrder = 0
    OnClick = LListClick
  end
  object RuleList: TListView
    Left = 176
    Top = 24
    Width = 236
    Height = 230
    Checkboxes = True
    ViewStyle = vsList
    TabOrder = 1
    OnClick = RuleListClick
  end
  object Button1: TButton
    Left = 256
    Top = 266
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 2
  end
  object Button2: TButton
    Left = 337
    Top = 266
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
    TabOrder = 3
  end
end
