using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Menus;
using evriLin;
using ixteLio;
using lorvoRo;

namespace ecAutoReplace
{
  /// <summary>
  /// Replaces words while typing: Items holds "word replacement" lines, parted by Separator; when a
  /// character that is no letter is typed after a word of the list, the word is replaced. CorrCurKey corrects the word at the caret,
  /// CorrAllKey corrects every word of the text.
  /// </summary>
  public class TSyntAutoReplace : Component, IecTextClient, IlorvoRoClient, IlorvoRoPlugIn, IDisposable
  {
    internal TCustomSyntaxMemo FSyntMemo;
    internal TStrings FItems;
    internal bool FEnabled;
    internal bool FIgnoreCase;
    internal bool FMaintainCase;
    internal bool FCaseConsistancy;
    internal TShortCut FCorrCurKey;
    internal TShortCut FCorrAllKey;
    internal char FSeparator;
    internal bool FReplacing;
    internal int FPending = -1;
    internal TOnAutoReplaceEvent FOnAutoReplace;

    internal void SetSyntMemo([In] TCustomSyntaxMemo Value)
    {
      if (!object.Equals(FSyntMemo, Value))
      {
        if (FSyntMemo != null)
          FSyntMemo.RemoveClient(this);
        FSyntMemo = Value;
        if (FSyntMemo != null)
        {
          FSyntMemo.AddClient(this);
          FSyntMemo.FreeNotification(this);
        }
      }
    }

    internal void SetItems([In] TStrings Value)
    {
      FItems.Assign(Value);
    }

    /// <summary>
    /// Index of AWord among the item names, or -1; a line without a separator names no word.
    /// </summary>
    internal int FindWord([In] string AWord)
    {
      for (int i = 0; i < FItems.Count; i++)
      {
        string s = FItems[i];
        int p = SeparatorPos(s);
        if (p < 0)
          continue;
        string name = s.Substring(0, p);
        if (string.Compare(name, AWord, FIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) == 0)
          return i;
      }
      return -1;
    }

    /// <summary>
    /// Where the word of an item line ends: at its separator, or at its first blank when the
    /// separator is a blank (the dialog highlights only a separator above 32).
    /// </summary>
    internal int SeparatorPos([In] string S)
    {
      if (FSeparator > ' ')
        return S.IndexOf(FSeparator);
      for (int i = 0; i < S.Length; i++)
        if (S[i] <= ' ')
          return i;
      return -1;
    }

    /// <summary>
    /// The replacement for AWord, cased like AWord when MaintainCase is set (all upper stays all
    /// upper, a capital first letter stays capital).
    /// </summary>
    internal string GetReplace([In] string AWord, int Index)
    {
      string s = FItems[Index];
      int p = SeparatorPos(s);
      string rep = s.Substring(p + 1);
      if (FMaintainCase && AWord.Length > 0 && rep.Length > 0)
      {
        if (AWord.Length > 1 && AWord == AWord.ToUpper() && AWord != AWord.ToLower())
          rep = rep.ToUpper();
        else if (char.IsUpper(AWord[0]))
          rep = char.ToUpper(rep[0]) + rep.Substring(1);
      }
      return rep;
    }

    /// <summary>
    /// Replaces the word of the text that ends at APos (0-based, exclusive); true when replaced.
    /// </summary>
    internal bool ReplaceWordBefore(int APos)
    {
      string text = FSyntMemo.Lines.Text;
      int wordEnd = APos;
      int wordStart = wordEnd;
      while (wordStart > 0 && evriLin.Unit.IsLetter(text[wordStart - 1]))
        wordStart--;
      if (wordStart == wordEnd)
        return false;
      string word = text.Substring(wordStart, wordEnd - wordStart);
      int idx = FindWord(word);
      if (idx < 0)
        return false;
      string rep = GetReplace(word, idx);
      bool accept = true;
      if (FOnAutoReplace != null)
        FOnAutoReplace(word, rep, ref accept);
      if (!accept || rep == word)
        return false;
      FReplacing = true;
      try
      {
        FSyntMemo.ReplaceText(wordStart, wordEnd - wordStart, rep);
      }
      finally
      {
        FReplacing = false;
      }
      return true;
    }

    /// <summary>
    /// Corrects the word at (or just before) the caret.
    /// </summary>
    public bool CorrectCurrentWord()
    {
      if (FSyntMemo == null)
        return false;
      string text = FSyntMemo.Lines.Text;
      int wordEnd = FSyntMemo.CaretStrPos;
      if (wordEnd > text.Length)
        wordEnd = text.Length;
      while (wordEnd < text.Length && evriLin.Unit.IsLetter(text[wordEnd]))
        wordEnd++;
      return ReplaceWordBefore(wordEnd);
    }

    /// <summary>
    /// Corrects every word of the text; returns the number of words replaced.
    /// </summary>
    public int CorrectAll()
    {
      if (FSyntMemo == null)
        return 0;
      int count = 0;
      int pos = FSyntMemo.Lines.Text.Length;
      while (pos > 0)
      {
        string text = FSyntMemo.Lines.Text;
        if (pos <= text.Length && evriLin.Unit.IsLetter(text[pos - 1]) && (pos == text.Length || !evriLin.Unit.IsLetter(text[pos])))
        {
          if (ReplaceWordBefore(pos))
            count++;
          text = FSyntMemo.Lines.Text;
          while (pos > 0 && pos <= text.Length && evriLin.Unit.IsLetter(text[pos - 1]))
            pos--;
        }
        pos--;
      }
      return count;
    }

    /// <summary>
    /// A character that is no letter, typed right after a word, triggers the replacement of that word.
    /// The memo is then still inside the insert of that character and sets the caret after it; the
    /// word is replaced once the caret stands there, so the caret ends after the replacement and the
    /// character.
    /// </summary>
    internal void TextChanged(object Sender, int Pos, int Count, int LineChange)
    {
      if (!FEnabled || FReplacing || FSyntMemo == null || Count != 1)
        return;
      string text = FSyntMemo.Lines.Text;
      if (Pos < 0 || Pos >= text.Length)
        return;
      if (!evriLin.Unit.IsLetter(text[Pos]))
        FPending = Pos;
    }

    internal bool CaretPosChanged()
    {
      int p = FPending;
      FPending = -1;
      if (p >= 0 && FSyntMemo.CaretStrPos == p + 1)
      {
        int len = FSyntMemo.Lines.Text.Length;
        if (ReplaceWordBefore(p))
          FSyntMemo.CaretStrPos = p + 1 + FSyntMemo.Lines.Text.Length - len;
      }
      return false;
    }

    bool IlorvoRoClient.CaretPosChanged()
    {
      return CaretPosChanged();
    }

    void IecTextClient.TextChanged(object Sender, int Pos, int Count, int LineChange)
    {
      TextChanged(Sender, Pos, Count, LineChange);
    }

    internal bool HandleKeyStroke(TShortCut AShortCut)
    {
      if (FSyntMemo == null)
        return false;
      if (AShortCut != 0 && AShortCut == FCorrCurKey)
      {
        CorrectCurrentWord();
        return true;
      }
      if (AShortCut != 0 && AShortCut == FCorrAllKey)
      {
        CorrectAll();
        return true;
      }
      return false;
    }

    bool IlorvoRoPlugIn.HandleKeyStroke(TShortCut AShortCut)
    {
      return HandleKeyStroke(AShortCut);
    }

    bool IlorvoRoPlugIn.HandleMouse(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      return false;
    }

    void IlorvoRoPlugIn.UpdateCursor(int X, int Y, TShiftState Shift, ref TCursor Cursor)
    {
    }

    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation == TOperation.opRemove && object.Equals(AComponent, FSyntMemo))
        FSyntMemo = null;
    }

    public TSyntAutoReplace(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      FItems = new TStringList();
      FEnabled = true;
      FIgnoreCase = true;
      FMaintainCase = true;
      FSeparator = ' ';
    }

    public new void Dispose()
    {
      SyntMemo = null;
      FItems.Free();
      base.Dispose();
    }

    public TCustomSyntaxMemo SyntMemo
    {
      get { return FSyntMemo; }
      [param: In]
      set { SetSyntMemo(value); }
    }

    public TStrings Items
    {
      get { return FItems; }
      [param: In]
      set { SetItems(value); }
    }

    [DefaultValue(true)]
    public bool Enabled { get { return FEnabled; } set { FEnabled = value; } }

    [DefaultValue(true)]
    public bool IgnoreCase { get { return FIgnoreCase; } set { FIgnoreCase = value; } }

    [DefaultValue(true)]
    public bool MaintainCase { get { return FMaintainCase; } set { FMaintainCase = value; } }

    public bool CaseConsistancy { get { return FCaseConsistancy; } set { FCaseConsistancy = value; } }

    public TShortCut CorrCurKey { get { return FCorrCurKey; } set { FCorrCurKey = value; } }

    public TShortCut CorrAllKey { get { return FCorrAllKey; } set { FCorrAllKey = value; } }

    /// <summary>
    /// Character that parts the word from its replacement in an item line; a space (or any code up
    /// to 32) means any blank.
    /// </summary>
    public char Separator { get { return FSeparator; } set { FSeparator = value; } }

    public TOnAutoReplaceEvent OnAutoReplace { get { return FOnAutoReplace; } set { FOnAutoReplace = value; } }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class SyntAutoReplaceFactory : Borland.Delphi.System.ClassReference
    {
      public static SyntAutoReplaceFactory Instance;

      static SyntAutoReplaceFactory()
      {
        Instance = new SyntAutoReplaceFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TSyntAutoReplace).TypeHandle);
      }

      public SyntAutoReplaceFactory()
        : base(typeof(TSyntAutoReplace))
      {
      }

      public virtual object CreateInstance(Component AOwner)
      {
        return new TSyntAutoReplace(AOwner);
      }
    }

    static TSyntAutoReplace()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ecAutoReplace.Unit).TypeHandle);
    }
  }
}
