namespace selnoRo
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl.Classes;
  using ixteLio;

  /// <summary>
  /// Code template popup: lists the templates by name (with their descriptions) and inserts the
  /// chosen template's code at the caret.
  /// </summary>
  public class TTemplatePopup : TAutoCompletePopup
  {
    internal TCodeTemplates FTemplates;
    internal TCodeTemplateOptions FOptions;

    internal void SetTemplates([In] TCodeTemplates Value)
    {
      FTemplates.Assign(Value);
    }

    /// <summary>
    /// Refills Items with the code of each template and DisplayItems with its name and
    /// description, so the base list shows and filters by names and inserts code.
    /// </summary>
    internal void FillTemplates()
    {
      Items.Clear();
      DisplayItems.Clear();
      if ((FOptions & TCodeTemplateOptions.ctIncludeOwn) != 0)
        AddTemplates(FTemplates);
      // The templates of the memo's lexer follow the popup's own.
      if ((FOptions & TCodeTemplateOptions.ctIncludeLexer) != 0 && SyntMemo != null && SyntMemo.SyntaxAnalyzer != null)
        AddTemplates(SyntMemo.SyntaxAnalyzer.CodeTemplates);
    }

    internal void AddTemplates(TCodeTemplates Templates)
    {
      for (int i = 0; i < Templates.Count; i++)
      {
        TCodeTemplate t = Templates[i];
        string code = t.Code.Text;
        // The last line break of the code is not inserted.
        if (code.EndsWith("\r\n"))
          code = code.Substring(0, code.Length - 2);
        Items.Add(code);
        string disp = t.Name;
        if ((FOptions & TCodeTemplateOptions.ctDisplayDesc) != 0 && !string.IsNullOrEmpty(t.Description))
          disp = disp + "\t" + t.Description;
        DisplayItems.Add(disp);
      }
    }

    /// <summary>
    /// The typed word selects the templates by name, which each display item begins with.
    /// </summary>
    protected internal override string GetFilterItem(int Index)
    {
      string disp = FIntDispItems.get_Strings(Index);
      int p = disp.IndexOf('\t');
      return p < 0 ? disp : disp.Substring(0, p);
    }

    public TTemplatePopup(Component AOwner)
      : base(AOwner)
    {
      FTemplates = new TCodeTemplates(this);
      // A template's code spans lines, so the list holding it keeps each entry whole.
      FItems.Free();
      FItems = new TStringList();
      FOptions = TCodeTemplateOptions.ctIncludeOwn | TCodeTemplateOptions.ctIncludeLexer | TCodeTemplateOptions.ctDisplayDesc;
      // Ctrl+J
      FShortCut = (TShortCut) 16458;
    }

    public override void Dispose()
    {
      if (Disposed_)
        return;
      FTemplates.Free();
      base.Dispose();
    }

    public override bool Execute()
    {
      FillTemplates();
      return base.Execute();
    }

    [Browsable(true)]
    public TCodeTemplates Templates
    {
      get { return FTemplates; }
      [param: In]
      set { SetTemplates(value); }
    }

    public TCodeTemplateOptions Options
    {
      get { return FOptions; }
      set { FOptions = value; }
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class TemplatePopupFactory : TAutoCompletePopup.PopupFactory
    {
      public static new TemplatePopupFactory Instance;

      static TemplatePopupFactory()
      {
        Instance = new TTemplatePopup.TemplatePopupFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTemplatePopup).TypeHandle);
      }

      public TemplatePopupFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TTemplatePopup).TypeHandle;
        FClassParent = TAutoCompletePopup.PopupFactory.sy;
      }

      public override object CreateInstance(Component AOwner)
      {
        return new TTemplatePopup(AOwner);
      }
    }

    static TTemplatePopup()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(selnoRo.Unit).TypeHandle);
    }
  }
}
