object PageSetupDlg: TPageSetupDlg
  BorderStyle = bsDialog
  Caption = 'Page setup'
  ClientHeight = 120
  ClientWidth = 240
  object ecSyntPrinter1: TecSyntPrinter
  end
  object Button1: TButton
    Left = 72
    Top = 88
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object Button2: TButton
    Left = 157
    Top = 88
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
end
