object SyntPreviewForm: TSyntPreviewForm
  ActiveControl = ecSyntPreview1
  Caption = 'Print preview'
  ClientHeight = 480
  ClientWidth = 400
  object ecSyntPreview1: TecSyntPreview
    Align = alClient
  end
end
