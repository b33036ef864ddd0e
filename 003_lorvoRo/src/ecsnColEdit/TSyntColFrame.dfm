object SyntColFrame: TSyntColFrame
  Width = 170
  Height = 290
  object LB: TListBox
    Align = alClient
    OnClick = LBClick
  end
end
