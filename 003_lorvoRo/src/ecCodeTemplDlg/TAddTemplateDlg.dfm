object AddTemplateDlg: TAddTemplateDlg
  Caption = 'Add template'
end
