object SyntLexerDlg: TSyntLexerDlg
  BorderStyle = bsDialog
  Caption = 'Lexer properties'
  ClientHeight = 460
  ClientWidth = 640
  Position = poScreenCenter
  OnShow = FormShow
  object PageControl1: TPageControl
    Left = 0
    Top = 0
    Width = 640
    Height = 420
    object TabSheet1: TTabSheet
      Caption = 'General'
      object Label34: TLabel
        Left = 8
        Top = 12
        Caption = 'Lexer name'
      end
      object Edit4: TEdit
        Left = 130
        Top = 8
        Width = 200
        OnExit = Edit4Exit
      end
      object Label33: TLabel
        Left = 8
        Top = 40
        Caption = 'Extensions'
      end
      object Edit3: TEdit
        Left = 130
        Top = 36
        Width = 200
        OnExit = Edit3Exit
      end
      object Label2: TLabel
        Left = 8
        Top = 68
        Caption = 'Full refresh size'
      end
      object Edit7: TEdit
        Left = 130
        Top = 64
        Width = 80
        OnExit = Edit7Exit
      end
      object CheckBox17: TCheckBox
        Left = 8
        Top = 92
        Width = 180
        Caption = 'Skip spaces'
        OnClick = CheckBox17Click
      end
      object CheckBox3: TCheckBox
        Left = 8
        Top = 116
        Width = 180
        Caption = 'Parse end of line'
        OnClick = CheckBox3Click
      end
      object CheckBox2: TCheckBox
        Left = 8
        Top = 140
        Width = 180
        Caption = 'Restart from line start'
        OnClick = CheckBox2Click
      end
      object Label4: TLabel
        Left = 340
        Top = 12
        Caption = 'Marked block style'
      end
      object ComboBox22: TComboBox
        Left = 470
        Top = 8
        Width = 150
        Style = csDropDownList
        OnChange = ComboBox22Change
      end
      object Label3: TLabel
        Left = 340
        Top = 40
        Caption = 'Search match style'
      end
      object ComboBox1: TComboBox
        Left = 470
        Top = 36
        Width = 150
        Style = csDropDownList
        OnChange = ComboBox1Change
      end
      object Label5: TLabel
        Left = 340
        Top = 68
        Caption = 'Current line style'
      end
      object ComboBox2: TComboBox
        Left = 470
        Top = 64
        Width = 150
        Style = csDropDownList
        OnChange = ComboBox2Change
      end
      object Label6: TLabel
        Left = 340
        Top = 96
        Caption = 'Default background'
      end
      object ColorBox1: TColorBox
        Left = 470
        Top = 92
        Width = 150
        OnChange = ColorBox1Change
      end
      object Button3: TButton
        Left = 340
        Top = 120
        Width = 110
        Caption = 'Default font...'
        OnClick = Button3Click
      end
      object Label7: TLabel
        Left = 470
        Top = 124
        AutoSize = False
        Width = 150
        Height = 20
        Caption = 'Sample'
      end
      object Button10: TButton
        Left = 8
        Top = 172
        Width = 100
        Caption = 'Load...'
        OnClick = Button10Click
      end
      object Button9: TButton
        Left = 116
        Top = 172
        Width = 100
        Caption = 'Save as...'
        OnClick = Button9Click
      end
      object Label8: TLabel
        Left = 8
        Top = 208
        Caption = 'Sample text'
      end
      object SyntaxMemo1: TSyntaxMemo
        Left = 8
        Top = 224
        Width = 616
        Height = 150
        TabStop = True
      end
    end
    object TabSheet2: TTabSheet
      Caption = 'Styles'
      inline SyntColFrame1: TSyntColFrame
        Left = 0
        Top = 0
        Width = 170
        Height = 380
      end
      inline SyntStyleFrame1: TSyntStyleFrame
        Left = 176
        Top = 0
        Width = 340
        Height = 380
      end
    end
    object TabSheet3: TTabSheet
      Caption = 'Token rules'
      inline SyntColFrame2: TSyntColFrame
        Left = 0
        Top = 0
        Width = 170
        Height = 380
      end
      object Label21: TLabel
        Left = 180
        Top = 12
        Caption = 'Token type'
      end
      object ComboBox17: TComboBox
        Left = 290
        Top = 8
        Width = 160
        Style = csDropDownList
        OnChange = ComboBox17Change
      end
      object Label22: TLabel
        Left = 180
        Top = 40
        Caption = 'Style'
      end
      object ComboBox21: TComboBox
        Left = 290
        Top = 36
        Width = 160
        Style = csDropDownList
        OnChange = ComboBox21Change
      end
      object Label35: TLabel
        Left = 180
        Top = 68
        Caption = 'Block'
      end
      object ComboBox24: TComboBox
        Left = 290
        Top = 64
        Width = 160
        Style = csDropDownList
        OnChange = ComboBox24Change
      end
      object Label11: TLabel
        Left = 180
        Top = 96
        Caption = 'Columns from'
      end
      object Edit10: TEdit
        Left = 290
        Top = 92
        Width = 50
        OnExit = Edit10Exit
      end
      object Label12: TLabel
        Left = 350
        Top = 96
        Caption = 'to'
      end
      object Edit11: TEdit
        Left = 380
        Top = 92
        Width = 50
        OnExit = Edit11Exit
      end
      object CheckBox8: TCheckBox
        Left = 180
        Top = 120
        Width = 180
        Caption = 'Strict parent'
        OnClick = CheckBox8Click
      end
      object CheckBox18: TCheckBox
        Left = 180
        Top = 144
        Width = 180
        Caption = 'Not parent'
        OnClick = CheckBox18Click
      end
      object CheckBox27: TCheckBox
        Left = 180
        Top = 168
        Width = 180
        Caption = 'Always enabled'
        OnClick = CheckBox27Click
      end
      object Label13: TLabel
        Left = 180
        Top = 200
        Caption = 'Expression'
      end
      object SyntaxMemo3: TSyntaxMemo
        Left = 180
        Top = 216
        Width = 440
        Height = 160
        TabStop = True
        OnExit = Memo1Exit
      end
    end
    object TabSheet5: TTabSheet
      Caption = 'Block rules'
      inline SyntColFrame3: TSyntColFrame
        Left = 0
        Top = 0
        Width = 170
        Height = 380
      end
      object PageControl2: TPageControl
        Left = 176
        Top = 0
        Width = 448
        Height = 384
        object TabSheet7: TTabSheet
          Caption = 'Conditions'
          object Label24: TLabel
            Left = 8
            Top = 12
            Caption = 'Block type'
          end
          object ComboBox25: TComboBox
            Left = 120
            Top = 8
            Width = 160
            Style = csDropDownList
            OnChange = ComboBox25Changed
            Items.Strings = (
              'Tag detector'
              'Line break'
              'Range start'
              'Range end')
          end
          object ListBox1: TListBox
            Left = 8
            Top = 40
            Width = 272
            Height = 96
            DragMode = dmAutomatic
            OnClick = ListBox1Click
            OnDragDrop = ListBox1DragDrop
            OnDragOver = ListBox1DragOver
          end
          object SpeedButton1: TSpeedButton
            Left = 288
            Top = 40
            Width = 60
            Height = 22
            Caption = 'Add'
            OnClick = SpeedButton1Click
          end
          object SpeedButton2: TSpeedButton
            Left = 288
            Top = 66
            Width = 60
            Height = 22
            Caption = 'Delete'
            OnClick = SpeedButton2Click
          end
          object Label25: TLabel
            Left = 8
            Top = 148
            Caption = 'Condition'
          end
          object ComboBox19: TComboBox
            Left = 120
            Top = 144
            Width = 160
            Style = csDropDownList
            OnChange = ComboBox19Change
            Items.Strings = (
              'Equal'
              'Not equal'
              'Mask'
              'Skip')
          end
          object CheckBox10: TCheckBox
            Left = 288
            Top = 144
            Width = 140
            Caption = 'Ignore case'
            OnClick = CheckBox10Click
          end
          object Label26: TLabel
            Left = 8
            Top = 176
            Caption = 'Tags'
          end
          object SyntaxMemo4: TSyntaxMemo
            Left = 8
            Top = 190
            Width = 210
            Height = 150
            TabStop = True
            OnExit = Memo2Exit
          end
          object Label27: TLabel
            Left = 226
            Top = 176
            Caption = 'Token types (Space toggles)'
          end
          object SyntaxMemo2: TSyntaxMemo
            Left = 226
            Top = 190
            Width = 210
            Height = 150
            TabStop = True
            ReadOnly = True
            OnKeyDown = SyntaxMemo2KeyDown
          end
        end
        object TabSheet9: TTabSheet
          Caption = 'Properties'
          object Label15: TLabel
            Left = 8
            Top = 12
            Caption = 'Token type'
          end
          object ComboBox4: TComboBox
            Left = 130
            Top = 8
            Width = 160
            Style = csDropDownList
            OnChange = ComboBox4Change
          end
          object Label23: TLabel
            Left = 8
            Top = 40
            Caption = 'Line break position'
          end
          object ComboBox18: TComboBox
            Left = 130
            Top = 36
            Width = 160
            Style = csDropDownList
            OnChange = ComboBox18Change
            Items.Strings = (
              'Top'
              'Bottom')
          end
          object Label28: TLabel
            Left = 8
            Top = 68
            Caption = 'Closing rule'
          end
          object Label10: TLabel
            Left = 8
            Top = 68
            Caption = 'Opening rule'
          end
          object ComboBox23: TComboBox
            Left = 130
            Top = 64
            Width = 160
            Style = csDropDownList
            OnChange = ComboBox23Change
          end
          object CheckBox5: TCheckBox
            Left = 300
            Top = 64
            Width = 130
            Caption = 'No end rule'
            OnClick = CheckBox5Click
          end
          object Label36: TLabel
            Left = 8
            Top = 96
            Caption = 'Parent block'
          end
          object ComboBox26: TComboBox
            Left = 130
            Top = 92
            Width = 160
            Style = csDropDownList
            OnChange = ComboBox26Change
          end
          object Label14: TLabel
            Left = 8
            Top = 124
            Caption = 'Grammar rule'
          end
          object ComboBox3: TComboBox
            Left = 130
            Top = 120
            Width = 160
            Style = csDropDownList
            OnChange = ComboBox3Change
          end
          object Label1: TLabel
            Left = 8
            Top = 152
            Caption = 'Ident index'
          end
          object Edit1: TEdit
            Left = 130
            Top = 148
            Width = 50
            OnExit = Edit1Exit
          end
          object Label20: TLabel
            Left = 8
            Top = 180
            Caption = 'Block offset'
          end
          object Edit2: TEdit
            Left = 130
            Top = 176
            Width = 50
            OnExit = Edit2Exit
          end
          object Label9: TLabel
            Left = 8
            Top = 208
            Caption = 'Group index'
          end
          object Edit8: TEdit
            Left = 130
            Top = 204
            Width = 50
            OnExit = Edit8Exit
          end
          object CheckBox7: TCheckBox
            Left = 8
            Top = 236
            Width = 180
            Caption = 'Strict parent'
            OnClick = CheckBox7Click
          end
          object CheckBox19: TCheckBox
            Left = 8
            Top = 260
            Width = 180
            Caption = 'Not parent'
            OnClick = CheckBox19Click
          end
          object CheckBox20: TCheckBox
            Left = 8
            Top = 284
            Width = 180
            Caption = 'Cancel next rules'
            OnClick = CheckBox20Click
          end
          object CheckBox26: TCheckBox
            Left = 8
            Top = 308
            Width = 180
            Caption = 'Always enabled'
            OnClick = CheckBox26Click
          end
          object CheckBox9: TCheckBox
            Left = 220
            Top = 236
            Width = 180
            Caption = 'Reference to condition end'
            OnClick = CheckBox9Click
          end
          object CheckBox11: TCheckBox
            Left = 220
            Top = 260
            Width = 180
            Caption = 'Close at end of text'
            OnClick = CheckBox11Click
          end
          object CheckBox13: TCheckBox
            Left = 220
            Top = 284
            Width = 180
            Caption = 'Same ident'
            OnClick = CheckBox13Click
          end
          object CheckBox4: TCheckBox
            Left = 220
            Top = 308
            Width = 180
            Caption = 'Self close'
            OnClick = CheckBox4Click
          end
        end
        object TabSheet12: TTabSheet
          Caption = 'Highlight and tree'
          object Label29: TLabel
            Left = 8
            Top = 12
            Caption = 'Style'
          end
          object ComboBox20: TComboBox
            Left = 130
            Top = 8
            Width = 160
            Style = csDropDownList
            OnChange = ComboBox20Change
          end
          object CheckBox14: TCheckBox
            Left = 8
            Top = 36
            Width = 180
            Caption = 'Highlight'
            OnClick = CheckBox14Click
          end
          object CheckBox15: TCheckBox
            Left = 220
            Top = 36
            Width = 180
            Caption = 'Invert colors'
            OnClick = CheckBox15Click
          end
          object Label43: TLabel
            Left = 8
            Top = 68
            Caption = 'Highlight position'
          end
          object ComboBox28: TComboBox
            Left = 130
            Top = 64
            Width = 160
            Style = csDropDownList
            OnChange = ComboBox28Change
            Items.Strings = (
              'Any'
              'Bound'
              'Bound tag'
              'Range'
              'Bound tag begin'
              'Out of range')
          end
          object Label44: TLabel
            Left = 8
            Top = 96
            Caption = 'Dynamic highlight'
          end
          object ComboBox29: TComboBox
            Left = 130
            Top = 92
            Width = 160
            Style = csDropDownList
            OnChange = ComboBox29Change
            Items.Strings = (
              'None'
              'Bound'
              'Range without bound'
              'Range')
          end
          object CheckBox16: TCheckBox
            Left = 8
            Top = 120
            Width = 180
            Caption = 'Dynamic select minimum'
            OnClick = CheckBox16Click
          end
          object CheckBox1: TCheckBox
            Left = 220
            Top = 120
            Width = 180
            Caption = 'Draw staple'
            OnClick = CheckBox1Click
          end
          object CheckBox12: TCheckBox
            Left = 8
            Top = 144
            Width = 180
            Caption = 'Not collapsed'
            OnClick = CheckBox12Click
          end
          object CheckBox6: TCheckBox
            Left = 220
            Top = 144
            Width = 180
            Caption = 'Display in tree'
            OnClick = CheckBox6Click
          end
          object Label38: TLabel
            Left = 8
            Top = 180
            Caption = 'Name format'
          end
          object Edit5: TEdit
            Left = 130
            Top = 176
            Width = 200
            OnExit = Edit5Exit
          end
          object Label39: TLabel
            Left = 8
            Top = 208
            Caption = 'Group format'
          end
          object Edit6: TEdit
            Left = 130
            Top = 204
            Width = 200
            OnExit = Edit6Exit
          end
          object Label37: TLabel
            Left = 8
            Top = 236
            Caption = 'Collapsed text'
          end
          object Edit9: TEdit
            Left = 130
            Top = 232
            Width = 200
            OnExit = Edit9Exit
          end
          object Label16: TLabel
            Left = 8
            Top = 264
            Caption = 'Tree item style'
          end
          object ComboBox5: TComboBox
            Left = 130
            Top = 260
            Width = 160
            Style = csDropDownList
            OnChange = ComboBox5Change
          end
          object Label17: TLabel
            Left = 8
            Top = 292
            Caption = 'Tree group style'
          end
          object ComboBox6: TComboBox
            Left = 130
            Top = 288
            Width = 160
            Style = csDropDownList
            OnChange = ComboBox6Change
          end
          object Label18: TLabel
            Left = 8
            Top = 320
            Caption = 'Tree item image'
          end
          object Edit12: TEdit
            Left = 130
            Top = 316
            Width = 50
            OnExit = Edit12Exit
          end
          object Label19: TLabel
            Left = 200
            Top = 320
            Caption = 'Group image'
          end
          object Edit13: TEdit
            Left = 290
            Top = 316
            Width = 50
            OnExit = Edit13Exit
          end
        end
      end
    end
    object TabSheet8: TTabSheet
      Caption = 'Sub-lexers'
      inline SyntColFrame4: TSyntColFrame
        Left = 0
        Top = 0
        Width = 170
        Height = 380
      end
      object Label47: TLabel
        Left = 180
        Top = 12
        Caption = 'Lexer'
      end
      object ComboBox32: TComboBox
        Left = 290
        Top = 8
        Width = 160
        Style = csDropDownList
        OnChange = ComboBox32Change
      end
      object Label45: TLabel
        Left = 180
        Top = 40
        Caption = 'Style'
      end
      object ComboBox30: TComboBox
        Left = 290
        Top = 36
        Width = 160
        Style = csDropDownList
        OnChange = ComboBox30Change
      end
      object Label46: TLabel
        Left = 180
        Top = 68
        Caption = 'Block'
      end
      object ComboBox31: TComboBox
        Left = 290
        Top = 64
        Width = 160
        Style = csDropDownList
        OnChange = ComboBox31Change
      end
      object CheckBox21: TCheckBox
        Left = 180
        Top = 92
        Width = 180
        Caption = 'Strict parent'
        OnClick = CheckBox21Click
      end
      object CheckBox22: TCheckBox
        Left = 180
        Top = 116
        Width = 180
        Caption = 'Not parent'
        OnClick = CheckBox22Click
      end
      object CheckBox25: TCheckBox
        Left = 180
        Top = 140
        Width = 180
        Caption = 'Always enabled'
        OnClick = CheckBox25Click
      end
      object CheckBox23: TCheckBox
        Left = 400
        Top = 92
        Width = 180
        Caption = 'From text begin'
        OnClick = CheckBox23Click
      end
      object CheckBox24: TCheckBox
        Left = 400
        Top = 116
        Width = 180
        Caption = 'To text end'
        OnClick = CheckBox24Click
      end
      object Label48: TLabel
        Left = 180
        Top = 168
        Caption = 'Start expression'
      end
      object SyntaxMemo5: TSyntaxMemo
        Left = 180
        Top = 184
        Width = 440
        Height = 90
        TabStop = True
        OnExit = SyntaxMemo5Exit
      end
      object Label49: TLabel
        Left = 180
        Top = 284
        Caption = 'End expression'
      end
      object SyntaxMemo6: TSyntaxMemo
        Left = 180
        Top = 300
        Width = 440
        Height = 80
        TabStop = True
        OnExit = SyntaxMemo6Exit
      end
    end
    object TabSheet6: TTabSheet
      Caption = 'Token types'
      object Label30: TLabel
        Left = 8
        Top = 8
        Caption = 'Token type names, one a line'
      end
      object SyntaxMemo7: TSyntaxMemo
        Left = 8
        Top = 24
        Width = 400
        Height = 350
        TabStop = True
        OnExit = SyntaxMemo7Exit
      end
    end
    object TabSheet11: TTabSheet
      Caption = 'Grammar'
      OnExit = TabSheet11Exit
      object SyntaxMemo9: TSyntaxMemo
        Left = 0
        Top = 0
        Width = 380
        Height = 384
        TabStop = True
        SyntaxAnalyzer = GrammaLexer
      end
      object SpeedButton3: TSpeedButton
        Left = 388
        Top = 0
        Width = 80
        Height = 22
        Caption = 'Parse'
        OnClick = SpeedButton3Click
      end
      object TreeView1: TTreeView
        Left = 388
        Top = 28
        Width = 236
        Height = 356
        OnCustomDrawItem = TreeView1CustomDrawItem
      end
    end
    object TabSheet4: TTabSheet
      Caption = 'Code templates'
      inline SyntCodeTemplFrame1: TSyntCodeTemplFrame
        Align = alClient
      end
    end
    object TabSheet10: TTabSheet
      Caption = 'Notes'
      object SyntaxMemo8: TSyntaxMemo
        Align = alClient
        TabStop = True
        OnExit = SyntaxMemo8Exit
      end
    end
  end
  object Button8: TButton
    Left = 392
    Top = 428
    Caption = 'Apply'
    OnClick = Button8Click
  end
  object Button1: TButton
    Left = 476
    Top = 428
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object Button2: TButton
    Left = 560
    Top = 428
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
  object FontDialog1: TFontDialog
  end
  object OD: TOpenDialog
    DefaultExt = 'lcf'
    Filter = 'Lexer (*.lcf)|*.lcf'
  end
  object SD: TSaveDialog
    DefaultExt = 'lcf'
    Filter = 'Lexer (*.lcf)|*.lcf'
  end
  object AutoCompletePopup1: TAutoCompletePopup
    SyntMemo = SyntaxMemo9
    OnGetAutoCompleteList = AutoCompletePopup1GetAutoCompleteList
    OnDefineStartPos = AutoCompletePopup1DefineStartPos
  end
  object GrammaLexer: TSyntAnalyzer
    Formats = <
      item
        DisplayName = 'Rule'
        Font.Color = clNavy
      end
      item
        DisplayName = 'Token type'
        Font.Color = clGreen
      end
      item
        DisplayName = 'String'
        Font.Color = clMaroon
      end>
    BlockRules = <
      item
        DisplayName = 'Rule'
        StyleName = 'Rule'
        ConditionList = <
          item
            TokenTypes = 2
          end>
      end>
    TokenRules = <
      item
        DisplayName = 'Rule name'
        TokenType = 1
        Expression = '^\w+'
      end
      item
        DisplayName = 'Token type'
        StyleName = 'Token type'
        TokenType = 2
        Expression = '<\w+>'
      end
      item
        DisplayName = 'String'
        StyleName = 'String'
        TokenType = 3
        Expression = '''[^'']*'''
      end
      item
        DisplayName = 'Name'
        TokenType = 4
        Expression = '\w+'
      end
      item
        DisplayName = 'Symbol'
        TokenType = 5
        Expression = '[^\s\w]'
      end>
  end
end
