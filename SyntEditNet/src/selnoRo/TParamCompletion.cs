/*
 * Shows a parameter hint for the call around the caret. Execute uses FindCall to find the
 * enclosing call on the caret's line, which stores the function name, the zero-based parameter
 * index and the column where the name starts. Execute then clears Items and raises OnGetParams so
 * a handler can fill it, and shows the popup at the name only if Items is not empty. The popup
 * window is a TParamComplWindow whose FOwner points back to this component, and GetPopupSize asks
 * that window for its size. The nested factory builds the component from its class reference.
 */
namespace selnoRo
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl.Classes;
  using Borland.Vcl.Types;
  using lorvoRo;

  /// <summary>
  /// Parameter hint for function calls: when executed with the caret inside the brackets of a
  /// call, it asks OnGetParams for the declarations of the function (put into Items, one a line,
  /// parameters parted by DeclSeparator) and shows them with the current parameter in bold.
  /// </summary>
  public class TParamCompletion : TSyntMemoPopup
  {
    internal TStrings FItems;
    internal char FDeclSeparator;
    internal char FOpenBracket;
    internal char FCloseBracket;
    internal int FParamNumber;
    internal string FFuncName;
    internal TPoint FStart;
    internal TGetParamsEvent FOnGetParams;

    internal void SetItems([In] TStrings Value)
    {
      // Assign puts Value's lines into the existing list, so FItems stays the same object.
      FItems.Assign(Value);
    }

    /// <summary>
    /// Walks back from the caret to the unclosed open bracket of the current line, counting the
    /// separators met at bracket depth 0; the word before the bracket is the function name.
    /// </summary>
    internal bool FindCall(TPoint Caret)
    {
      if (SyntMemo == null || Caret.Y < 0 || Caret.Y >= SyntMemo.Lines.Count)
        return false;
      string s = SyntMemo.Lines.get_Strings(Caret.Y);
      int i = Caret.X;
      // A caret past the end of the line is clamped to the line length, so the scan starts at the
      // last character; a null line gives 0 and FindCall returns false.
      if (i > (s == null ? 0 : s.Length))
        i = s == null ? 0 : s.Length;
      int depth = 0;
      int count = 0;
      while (i > 0)
      {
        char c = s[i - 1];
        // Closing brackets passed on the way back raise the depth, so separators inside nested
        // calls are not counted. For example, with "f(a, g(b, c), " and the caret at the end, the
        // count is 2, meaning the third parameter.
        if (c == FCloseBracket)
          depth++;
        else if (c == FOpenBracket)
        {
          if (depth == 0)
            break;
          depth--;
        }
        else if (c == FDeclSeparator && depth == 0)
          count++;
        i--;
      }
      // Reaching column 0 means the line has no unclosed open bracket before the caret.
      if (i == 0)
        return false;
      // Index i - 1 is the open bracket; spaces between the name and the bracket are skipped.
      int nameEnd = i - 1;
      while (nameEnd > 0 && s[nameEnd - 1] == ' ')
        nameEnd--;
      int nameStart = nameEnd;
      while (nameStart > 0 && evriLin.Unit.IsLetter(s[nameStart - 1]))
        nameStart--;
      // A bracket with no name before it, as in "(a, b", is not treated as a call.
      if (nameStart == nameEnd)
        return false;
      FFuncName = s.Substring(nameStart, nameEnd - nameStart);
      FParamNumber = count;
      // Execute anchors the popup at this point, the name's start on the caret line.
      FStart = Borland.Vcl.Types.Unit.Point(nameStart, Caret.Y);
      return true;
    }

    protected internal override TSize GetPopupSize()
    {
      TParamComplWindow w = FPopup as TParamComplWindow;
      if (w == null)
        return new TSize();
      return w.CalcSize();
    }

    protected internal override bool PreparePopup()
    {
      // The popup opens only when at least one declaration was supplied.
      return FItems.Count > 0;
    }

    public TParamCompletion(Component AOwner)
      : base(AOwner)
    {
      FItems = new TStringList();
      FDeclSeparator = ',';
      FOpenBracket = '(';
      FCloseBracket = ')';
      // Ctrl+Shift+Space
      FShortCut = (TShortCut) 24608;
      // The window is created without an owner and hidden; FOwner links it back to this component.
      TParamComplWindow w = new TParamComplWindow(null);
      w.FOwner = this;
      w.Visible = false;
      Popup = w;
    }

    public override void Dispose()
    {
      // A repeated Dispose returns early, so FItems is freed only once.
      if (Disposed_)
        return;
      FItems.Free();
      base.Dispose();
    }

    public override bool Execute()
    {
      bool result = SyntMemo != null && FindCall(SyntMemo.CaretPos);
      if (result)
      {
        // Items is cleared on each run so that a previous call's declarations do not linger; with
        // no handler the list stays empty and nothing is shown.
        FItems.Clear();
        if (FOnGetParams != null)
          FOnGetParams(this, FFuncName, FParamNumber);
        result = FItems.Count > 0;
        if (result)
          ShowPopup(FStart, false);
      }
      return result;
    }

    [Browsable(true)]
    public TStrings Items
    {
      get { return FItems; }
      [param: In]
      set { SetItems(value); }
    }

    public char DeclSeparator
    {
      get { return FDeclSeparator; }
      set { FDeclSeparator = value; }
    }

    public char OpenBracket
    {
      get { return FOpenBracket; }
      set { FOpenBracket = value; }
    }

    public char CloseBracket
    {
      get { return FCloseBracket; }
      set { FCloseBracket = value; }
    }

    [Browsable(false)]
    public int ParamNumber
    {
      get { return FParamNumber; }
    }

    [Browsable(false)]
    public string FuncName
    {
      get { return FFuncName; }
    }

    public TGetParamsEvent OnGetParams
    {
      get { return FOnGetParams; }
      set { FOnGetParams = value; }
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class ParamCompletionFactory : TSyntMemoPopup.SyntMemoPopupFactory
    {
      public static ParamCompletionFactory Instance;

      static ParamCompletionFactory()
      {
        // Instance is created first, then TParamCompletion's static constructor is forced, and
        // that constructor runs selnoRo.Unit's.
        Instance = new TParamCompletion.ParamCompletionFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TParamCompletion).TypeHandle);
      }

      public ParamCompletionFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TParamCompletion).TypeHandle;
        FClassParent = TSyntMemoPopup.SyntMemoPopupFactory.SyntMemoPopupClassObject;
      }

      public override object CreateInstance(Component AOwner)
      {
        return new TParamCompletion(AOwner);
      }
    }

    static TParamCompletion()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(selnoRo.Unit).TypeHandle);
    }
  }

  internal partial class TParamComplWindow
  {
    internal TParamCompletion FOwner;
  }

  public partial class TAutoCompletePopup
  {
    public partial class PopupFactory
    {
      public static PopupFactory sy;

      public static PopupFactory Instance
      {
        get { return sy; }
      }
    }
  }
}
