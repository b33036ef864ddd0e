// Stand-in for Borland's VCL for .NET: the Borland.Vcl.StdCtrls unit (labels, edits, memos, buttons,
// check boxes, combo and list boxes, group boxes, scroll bars), headless and written from the callers.
// Each control reports what it shows as one line of text for the screen print.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.Types;
using Msgs = Borland.Vcl.Messages.Msgs;
using Borland.Vcl.Windows;
using W = Borland.Vcl.Windows.Unit;

namespace Borland.Vcl.StdCtrls
{
  public enum TScrollStyle { ssNone, ssHorizontal, ssVertical, ssBoth }
  public enum TEditCharCase { ecNormal, ecUpperCase, ecLowerCase }
  public enum TListBoxStyle { lbStandard, lbOwnerDrawFixed, lbOwnerDrawVariable, lbVirtual, lbVirtualOwnerDraw }
  public enum TComboBoxStyle { csDropDown, csSimple, csDropDownList, csOwnerDrawFixed, csOwnerDrawVariable }
  public enum TCheckBoxState { cbUnchecked, cbChecked, cbGrayed }
  public enum TStaticBorderStyle { sbsNone, sbsSingle, sbsSunken }

  public delegate void TDrawItemEvent(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State);
  public delegate void TMeasureItemEvent(TWinControl Control, int Index, ref int Height);

  /// <summary>How the controls of this stand-in write their line of the screen print.</summary>
  internal static class ScreenLines
  {
    internal static void Add(StringBuilder Sb, TControl Control, string Kind, string Text)
    {
      Sb.Append('[').Append(Control.Name).Append("] ");
      if (!string.IsNullOrEmpty(Kind)) Sb.Append(Kind).Append(": ");
      Sb.Append((Text ?? "").Replace("\r\n", " | ").Replace('\n', ' ').Replace('\r', ' '));
      if (!Control.Enabled) Sb.Append(" (disabled)");
      Sb.Append('\n');
    }
    internal static string Strip(string Caption) => Borland.Vcl.Menus.Unit.StripHotkey(Caption ?? "");
  }

  /// <summary>The list of strings of a list or combo box: it tells its control when it changes.</summary>
  public partial class TControlItems : TStringList
  {
    internal readonly TWinControl FControl;
    public TControlItems(TWinControl AControl) { FControl = AControl; }
    protected override void Changed()
    {
      base.Changed();
      if (FControl is TCustomListBox lb) lb.ItemsChanged();
      else if (FControl is TCustomComboBox cb) cb.ItemsChanged();
      FControl.Invalidate();
    }
  }

  // ---------------------------------------------------------------- labels
  public partial class TCustomLabel : TGraphicControl
  {
    internal TAlignment FAlignment = TAlignment.taLeftJustify;
    internal bool FAutoSize = true, FWordWrap, FShowAccelChar = true, FTransparent;
    internal TTextLayout FLayout = TTextLayout.tlTop;
    internal TWinControl FFocusControl;

    public TCustomLabel() : this(null) { }
    public TCustomLabel(Component AOwner) : base(AOwner)
    {
      FWidth = 65; FHeight = 17;
      FControlStyle |= TControlStyle.csReplicatable;
    }

    public TAlignment Alignment { get => FAlignment; set { FAlignment = value; Invalidate(); } }
    public bool AutoSize { get => FAutoSize; set => SetAutoSize(value); }
    public bool WordWrap { get => FWordWrap; set { FWordWrap = value; AdjustBounds(); } }
    protected internal virtual void SetAutoSize(bool Value)
    {
      if (FAutoSize == Value) return;
      FAutoSize = Value;
      AdjustBounds();
    }
    public bool stored_Transparent() => FTransparent;
    public bool ShowAccelChar { get => FShowAccelChar; set { FShowAccelChar = value; Invalidate(); } }
    public bool Transparent { get => FTransparent; set { FTransparent = value; Invalidate(); } }
    public TTextLayout Layout { get => FLayout; set { FLayout = value; Invalidate(); } }
    public TWinControl FocusControl
    {
      get => FFocusControl;
      set { FFocusControl = value; if (value != null) TComponentHelper.FreeNotification(value, this); }
    }

    /// <summary>The text the label shows: its caption.</summary>
    protected internal virtual string GetLabelText() => Caption;

    protected internal virtual void AdjustBounds()
    {
      if (!FAutoSize || (ComponentState & TComponentState.csLoading) != 0) return;
      string t = GetLabelText();
      if (FShowAccelChar) t = ScreenLines.Strip(t);
      Canvas.Font.Assign(Font);
      // The height is always one line, the height of "Wg", even with WordWrap, and the left edge
      // stays where it is. VCL measures the height of the wrapped text, and for a right-justified
      // label it keeps the right edge fixed.
      int w = FWordWrap ? FWidth : System.Math.Max(1, Canvas.TextWidth(t));
      SetBounds(FLeft, FTop, w, Canvas.TextHeight("Wg"));
    }
    protected internal override void SetText(string Value)
    {
      base.SetText(Value);
      AdjustBounds();
    }
    protected internal override void Loaded()
    {
      base.Loaded();
      AdjustBounds();
    }
    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove && AComponent == FFocusControl) FFocusControl = null;
    }
    protected internal override void Paint()
    {
      string t = GetLabelText();
      if (FShowAccelChar) t = ScreenLines.Strip(t);
      // The text is always drawn at the top left corner. Alignment, Layout and WordWrap are
      // ignored here, while VCL draws the caption according to all three.
      Canvas.TextOut(0, 0, t);
    }
    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      string t = GetLabelText();
      if (FShowAccelChar) t = ScreenLines.Strip(t);
      if (!string.IsNullOrEmpty(t)) ScreenLines.Add(Sb, this, "", t);
    }
  }

  public partial class TLabel : TCustomLabel
  {
    public TLabel() : this(null) { }
    public TLabel(Component AOwner) : base(AOwner) { }
  }

  // ---------------------------------------------------------------- edits
  /// <summary>A one-line text box: typing into it inserts at the caret and replaces the selection.</summary>
  public partial class TCustomEdit : TWinControl
  {
    internal int FMaxLength, FSelStart, FSelLength;
    internal bool FReadOnly, FModified, FAutoSelect = true, FHideSelection = true, FAutoSize = true, FOEMConvert;
    internal TEditCharCase FCharCase;
    internal char FPasswordChar;
    internal TBorderStyle FBorderStyle = TBorderStyle.bsSingle;

    public TCustomEdit() : this(null) { }
    public TCustomEdit(Component AOwner) : base(AOwner)
    {
      FWidth = 121; FHeight = 21;
      FTabStop = true;
      FColor = TColor.clWindow;
      FParentColor = false;
      FControlStyle = TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
    }

    public TNotifyEvent OnChange { get; set; }

    public int MaxLength { get => FMaxLength; set => FMaxLength = value; }
    public bool ReadOnly { get => FReadOnly; set => FReadOnly = value; }
    public bool Modified { get => FModified; set => FModified = value; }
    public bool AutoSelect { get => FAutoSelect; set => FAutoSelect = value; }
    public bool AutoSize { get => FAutoSize; set => FAutoSize = value; }
    public bool HideSelection { get => FHideSelection; set => FHideSelection = value; }
    public TBorderStyle BorderStyle { get => FBorderStyle; set => FBorderStyle = value; }
    public TEditCharCase CharCase
    {
      get => FCharCase;
      set { FCharCase = value; string t = ApplyCase(GetText()); if (t != GetText()) SetText(t); }
    }
    public char PasswordChar { get => FPasswordChar; set { FPasswordChar = value; Invalidate(); } }
    /// <summary>
    /// CanUndo is always false in this stub. In VCL it asks the edit window and is true once there
    /// is an edit that can be undone.
    /// </summary>
    public bool CanUndo => false;

    public int SelStart
    {
      get => FSelStart;
      set { FSelStart = System.Math.Max(0, System.Math.Min(value, GetText().Length)); FSelLength = 0; }
    }
    public int SelLength
    {
      get => FSelLength;
      set { FSelLength = System.Math.Max(0, System.Math.Min(value, GetText().Length - FSelStart)); }
    }
    public string SelText
    {
      get { string t = GetText(); int s = System.Math.Min(FSelStart, t.Length); return t.Substring(s, System.Math.Min(FSelLength, t.Length - s)); }
      set => ReplaceSelection(value ?? "");
    }

    internal string ApplyCase(string S)
    {
      switch (FCharCase)
      {
        case TEditCharCase.ecUpperCase: return S.ToUpper();
        case TEditCharCase.ecLowerCase: return S.ToLower();
        default: return S;
      }
    }

    protected internal override void SetText(string Value)
    {
      Value = ApplyCase(Value ?? "");
      // Text set by code is cut to MaxLength here. In VCL and Windows, MaxLength limits only what
      // the user types, not text set through Text.
      if (FMaxLength > 0 && Value.Length > FMaxLength) Value = Value.Substring(0, FMaxLength);
      if (Value == GetText()) return;
      base.SetText(Value);
      FSelStart = Value.Length;
      FSelLength = 0;
      if ((ComponentState & TComponentState.csLoading) == 0) Change();
    }

    /// <summary>The text changed: the control is modified and OnChange runs.</summary>
    protected internal virtual void Change()
    {
      FModified = true;
      Perform(Msgs.CM_CHANGED, 0, 0);
      OnChange?.Invoke(this);
    }

    internal void ReplaceSelection(string S)
    {
      string t = GetText();
      int s = System.Math.Min(FSelStart, t.Length);
      int l = System.Math.Min(FSelLength, t.Length - s);
      string n = t.Substring(0, s) + S + t.Substring(s + l);
      if (FMaxLength > 0 && n.Length > FMaxLength) return;
      FSelStart = s + S.Length;
      FSelLength = 0;
      SetText(n);
      FSelStart = System.Math.Min(s + S.Length, GetText().Length);
      FSelLength = 0;
    }

    public void Clear() => SetText("");
    public void ClearSelection() { if (!FReadOnly) ReplaceSelection(""); }
    public void SelectAll() { FSelStart = 0; FSelLength = GetText().Length; }
    /// <summary>
    /// The selection is copied even when PasswordChar is set. A Windows password edit, which VCL
    /// uses, does not copy its text to the clipboard.
    /// </summary>
    public void CopyToClipboard() { if (FSelLength > 0) Borland.Vcl.Clipbrd.Unit.Clipboard().AsText = SelText; }
    public void CutToClipboard() { CopyToClipboard(); ClearSelection(); }
    public void PasteFromClipboard() { if (!FReadOnly) ReplaceSelection(Borland.Vcl.Clipbrd.Unit.Clipboard().AsText ?? ""); }
    /// <summary>
    /// Undo and ClearUndo do nothing in this stub. VCL sends the edit window messages that revert
    /// the last edit and empty its undo buffer.
    /// </summary>
    public void Undo() { }
    public void ClearUndo() { }

    [MessageMethod(Msgs.WM_CUT)]
    public virtual void WMCut(ref TMessage Message) => CutToClipboard();
    [MessageMethod(Msgs.WM_PASTE)]
    public virtual void WMPaste(ref TMessage Message) => PasteFromClipboard();

    protected internal override void DoEnter()
    {
      if (FAutoSelect && !(this is TCustomMemo)) SelectAll();
      base.DoEnter();
    }

    /// <summary>Typed characters go into the text unless a KeyPress handler takes them.</summary>
    [MessageMethod(Msgs.WM_CHAR)]
    protected internal override void WMChar(ref TWMKey Message)
    {
      if (DoKeyPress(Message)) return;
      char c = (char)Message.CharCode;
      if (FReadOnly) return;
      if (c == '\b')
      {
        if (FSelLength == 0 && FSelStart > 0) { FSelStart--; FSelLength = 1; }
        ReplaceSelection("");
      }
      else if (c == '\r')
      {
        if (this is TCustomMemo m && m.WantReturns) ReplaceSelection("\r\n");
      }
      else if (c == '\t')
      {
        if (this is TCustomMemo m && m.WantTabs) ReplaceSelection("\t");
      }
      else if (c >= ' ')
      {
        if (FPasswordChar == '\0') c = ApplyCase(c.ToString())[0];
        ReplaceSelection(c.ToString());
      }
    }

    /// <summary>Editing keys move the caret or delete.</summary>
    [MessageMethod(Msgs.WM_KEYDOWN)]
    protected internal override void WMKeyDown(ref TWMKey Message)
    {
      if (DoKeyDown(Message)) return;
      int len = GetText().Length;
      bool shift = W.GetKeyState(W.VK_SHIFT) < 0;
      int caret = FSelStart + FSelLength;
      switch (Message.CharCode)
      {
        case W.VK_DELETE:
          if (FReadOnly) return;
          if (FSelLength == 0 && FSelStart < len) FSelLength = 1;
          ReplaceSelection("");
          break;
        case W.VK_LEFT: MoveCaret(System.Math.Max(0, (FSelLength > 0 && !shift ? FSelStart + 1 : caret) - 1), shift); break;
        case W.VK_RIGHT: MoveCaret(System.Math.Min(len, caret + 1), shift); break;
        case W.VK_HOME: MoveCaret(0, shift); break;
        case W.VK_END: MoveCaret(len, shift); break;
      }
    }
    void MoveCaret(int Pos, bool Extend)
    {
      if (Extend)
      {
        int anchor = FSelStart;
        if (Pos < anchor) { FSelStart = Pos; FSelLength = anchor - Pos + FSelLength; }
        else FSelLength = Pos - anchor;
      }
      else { FSelStart = Pos; FSelLength = 0; }
    }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      string t = GetText();
      if (FPasswordChar != '\0') t = new string(FPasswordChar, t.Length);
      ScreenLines.Add(Sb, this, "edit", t);
    }
  }

  public partial class TEdit : TCustomEdit
  {
    public TEdit() : this(null) { }
    public TEdit(Component AOwner) : base(AOwner) { }
  }

  /// <summary>The lines of a memo: a view of its text.</summary>
  public partial class TMemoStrings : TStrings
  {
    internal readonly TCustomMemo FMemo;
    public TMemoStrings(TCustomMemo AMemo) { FMemo = AMemo; }
    List<string> Lines() => SplitLines(FMemo.GetText());
    void SetLines(List<string> L)
    {
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < L.Count; i++) { if (i > 0) sb.Append("\r\n"); sb.Append(L[i]); }
      FMemo.SetText(sb.ToString());
    }
    protected internal override string Get(int Index) => Lines()[Index];
    protected internal override int GetCount() => Lines().Count;
    protected internal override void Put(int Index, string S) { List<string> l = Lines(); l[Index] = S; SetLines(l); }
    public override void Clear() => FMemo.SetText("");
    public override void Delete(int Index) { List<string> l = Lines(); l.RemoveAt(Index); SetLines(l); }
    public override void Insert(int Index, string S) { List<string> l = Lines(); l.Insert(Index, S ?? ""); SetLines(l); }
    protected internal override string GetTextStr() => FMemo.GetText();
    protected internal override void SetTextStr(string Value) => FMemo.SetText(Value);
  }

  public partial class TCustomMemo : TCustomEdit
  {
    internal TStrings FLines;
    internal TScrollStyle FScrollBars;
    internal bool FWordWrap = true, FWantReturns = true, FWantTabs;
    internal TAlignment FAlignment;

    public TCustomMemo() : this(null) { }
    public TCustomMemo(Component AOwner) : base(AOwner)
    {
      FWidth = 185; FHeight = 89;
      FAutoSize = false;
      FLines = new TMemoStrings(this);
    }

    public TStrings Lines { get => FLines; set => FLines.Assign(value); }
    public TScrollStyle ScrollBars { get => FScrollBars; set => FScrollBars = value; }
    public bool WordWrap { get => FWordWrap; set => FWordWrap = value; }
    public bool WantReturns { get => FWantReturns; set => FWantReturns = value; }
    public bool WantTabs { get => FWantTabs; set => FWantTabs = value; }
    public TAlignment Alignment { get => FAlignment; set => FAlignment = value; }
    public TPoint CaretPos
    {
      get
      {
        string t = GetText().Substring(0, System.Math.Min(FSelStart, GetText().Length));
        int line = 0, last = -1;
        for (int i = 0; i < t.Length; i++) if (t[i] == '\n') { line++; last = i; }
        return new TPoint(t.Length - last - 1, line);
      }
    }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      ScreenLines.Add(Sb, this, "memo", GetText());
    }
  }

  public partial class TMemo : TCustomMemo
  {
    public TMemo() : this(null) { }
    public TMemo(Component AOwner) : base(AOwner) { }
  }

  // ---------------------------------------------------------------- buttons
  public partial class TButtonControl : TWinControl
  {
    internal bool FClicksDisabled, FWordWrap;

    public TButtonControl() : this(null) { }
    public TButtonControl(Component AOwner) : base(AOwner)
    {
      FTabStop = true;
    }

    public bool WordWrap { get => FWordWrap; set => FWordWrap = value; }
    protected internal bool ClicksDisabled { get => FClicksDisabled; set => FClicksDisabled = value; }
    protected internal virtual bool GetChecked() => false;
    protected internal virtual void SetChecked(bool Value) { }
    public bool Checked { get => GetChecked(); set => SetChecked(value); }
    public bool stored_Checked() => GetChecked();
  }

  /// <summary>A push button: its click sets the form's ModalResult when it has one.</summary>
  public partial class TButton : TButtonControl
  {
    internal bool FDefault, FCancel;
    internal TModalResult FModalResult;

    public TButton() : this(null) { }
    public TButton(Component AOwner) : base(AOwner)
    {
      FWidth = 75; FHeight = 25;
      FControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
    }

    public bool Default { get => FDefault; set => FDefault = value; }
    public bool Cancel { get => FCancel; set => FCancel = value; }
    public TModalResult ModalResult { get => FModalResult; set => FModalResult = value; }

    public override void Click()
    {
      Borland.Vcl.Forms.TCustomForm f = Borland.Vcl.Forms.Unit.GetParentForm(this);
      if (f != null) f.ModalResult = FModalResult;
      base.Click();
    }

    /// <summary>Enter clicks the default button, Escape the cancel button of the form.</summary>
    [MessageMethod(Msgs.CM_DIALOGKEY)]
    internal virtual void CMDialogKey(ref TMessage Message)
    {
      // Enter is checked against Default alone here. In VCL, Enter clicks the active button: the
      // focused button, or the default one when no button has focus. VCL also ignores Enter and
      // Escape when a shift key is held.
      if (((Message.WParam == W.VK_RETURN && FDefault) || (Message.WParam == W.VK_ESCAPE && FCancel)) && CanFocus())
      {
        Click();
        Message.Result = 1;
      }
    }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      ScreenLines.Add(Sb, this, "button", ScreenLines.Strip(Caption));
    }
  }

  /// <summary>A check box: a click moves it to its next state, and any change of state runs OnClick.</summary>
  public partial class TCustomCheckBox : TButtonControl
  {
    internal TCheckBoxState FState;
    internal bool FAllowGrayed;
    internal TLeftRight FAlignment = TLeftRight.taRightJustify;
    bool FInStateClick;

    public TCustomCheckBox() : this(null) { }
    public TCustomCheckBox(Component AOwner) : base(AOwner)
    {
      FWidth = 97; FHeight = 17;
      FControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
    }

    public TCheckBoxState State { get => FState; set => SetState(value); }
    public bool AllowGrayed { get => FAllowGrayed; set => FAllowGrayed = value; }
    public TLeftRight Alignment { get => FAlignment; set => FAlignment = value; }

    protected internal override bool GetChecked() => FState == TCheckBoxState.cbChecked;
    protected internal override void SetChecked(bool Value) => SetState(Value ? TCheckBoxState.cbChecked : TCheckBoxState.cbUnchecked);

    protected internal virtual void SetState(TCheckBoxState Value)
    {
      if (FState == Value) return;
      FState = Value;
      Invalidate();
      if (!FClicksDisabled && (ComponentState & TComponentState.csLoading) == 0)
      {
        FInStateClick = true;
        try { Click(); }
        finally { FInStateClick = false; }
      }
    }

    /// <summary>Moves to the next state: unchecked, checked, grayed when allowed.</summary>
    protected internal virtual void Toggle()
    {
      switch (FState)
      {
        case TCheckBoxState.cbUnchecked: State = FAllowGrayed ? TCheckBoxState.cbGrayed : TCheckBoxState.cbChecked; break;
        case TCheckBoxState.cbChecked: State = TCheckBoxState.cbUnchecked; break;
        case TCheckBoxState.cbGrayed: State = TCheckBoxState.cbChecked; break;
      }
    }

    /// <summary>The user's click toggles; the change of state then runs OnClick.</summary>
    public override void Click()
    {
      // When Click is called from code, the box toggles here. In VCL, Click only runs OnClick; the
      // toggle comes from the click notification of the button window.
      if (FInStateClick) base.Click();
      else Toggle();
    }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      string mark = FState == TCheckBoxState.cbChecked ? "[x]" : FState == TCheckBoxState.cbGrayed ? "[-]" : "[ ]";
      ScreenLines.Add(Sb, this, "", mark + " " + ScreenLines.Strip(Caption));
    }
  }

  public partial class TCheckBox : TCustomCheckBox
  {
    public TCheckBox() : this(null) { }
    public TCheckBox(Component AOwner) : base(AOwner) { }
  }

  /// <summary>A radio button: checking it unchecks the radio buttons beside it.</summary>
  public partial class TRadioButton : TButtonControl
  {
    internal bool FChecked;
    internal TLeftRight FAlignment = TLeftRight.taRightJustify;
    bool FInStateClick;

    public TRadioButton() : this(null) { }
    public TRadioButton(Component AOwner) : base(AOwner)
    {
      FWidth = 113; FHeight = 17;
      FControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
    }

    public TLeftRight Alignment { get => FAlignment; set => FAlignment = value; }

    protected internal override bool GetChecked() => FChecked;
    protected internal override void SetChecked(bool Value)
    {
      if (FChecked == Value) return;
      FChecked = Value;
      TabStop = Value;
      Invalidate();
      if (Value)
      {
        if (FParent != null)
          foreach (TControl c in FParent.FControls.ToArray())
            if (c != this && c is TRadioButton r) r.SetChecked(false);
        if (!FClicksDisabled && (ComponentState & TComponentState.csLoading) == 0)
        {
          FInStateClick = true;
          try { Click(); }
          finally { FInStateClick = false; }
        }
      }
    }
    public override void Click()
    {
      // When Click is called from code on an unchecked button, the button becomes checked here. In
      // VCL a code call to Click only runs OnClick, and checking comes from the button window's
      // click notification.
      if (FInStateClick || FChecked) base.Click();
      else SetChecked(true);
    }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      ScreenLines.Add(Sb, this, "", (FChecked ? "(o) " : "( ) ") + ScreenLines.Strip(Caption));
    }
  }

  // ---------------------------------------------------------------- combo boxes
  /// <summary>A combo box: a list of items and an edit; picking an item sets the text.</summary>
  public partial class TCustomComboBox : TWinControl
  {
    internal TStrings FItems;
    internal int FItemIndex = -1;
    internal TComboBoxStyle FStyle = TComboBoxStyle.csDropDown;
    internal bool FSorted, FDroppedDown, FAutoComplete = true, FAutoDropDown;
    internal int FDropDownCount = 8, FItemHeight = 16, FMaxLength, FSelStart, FSelLength;
    internal TEditCharCase FCharCase;
    internal TCanvas FCanvas;

    public TCustomComboBox() : this(null) { }
    public TCustomComboBox(Component AOwner) : base(AOwner)
    {
      FWidth = 145; FHeight = 21;
      FTabStop = true;
      FColor = TColor.clWindow;
      FParentColor = false;
      FItems = new TControlItems(this);
      FCanvas = new TControlCanvas(this);
      FControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight;
    }

    public TNotifyEvent OnChange { get; set; }
    public TNotifyEvent OnSelect { get; set; }
    public TNotifyEvent OnDropDown { get; set; }
    public TNotifyEvent OnCloseUp { get; set; }
    public TDrawItemEvent OnDrawItem { get; set; }
    public TMeasureItemEvent OnMeasureItem { get; set; }

    public TStrings Items { get => FItems; set => SetItems(value); }
    public TCanvas Canvas => FCanvas;
    public TComboBoxStyle Style { get => FStyle; set => SetStyle(value); }
    /// <summary>The window of the edit part; the combo box itself stands for it.</summary>
    public uint EditHandle => FStyle == TComboBoxStyle.csDropDownList ? 0 : Handle;
    protected internal virtual void SetItems(TStrings Value) => FItems.Assign(Value);
    /// <summary>The messages of the edit and list parts go to the combo box itself.</summary>
    protected internal virtual void ComboWndProc(ref TMessage Message, uint ComboWnd, IntPtr ComboProc) => WndProc(ref Message);
    public bool Sorted
    {
      get => FSorted;
      set { FSorted = value; if (FItems is TStringList l) l.Sorted = value; }
    }
    public bool AutoComplete { get => FAutoComplete; set => FAutoComplete = value; }
    public bool AutoDropDown { get => FAutoDropDown; set => FAutoDropDown = value; }
    public int DropDownCount { get => FDropDownCount; set => FDropDownCount = value; }
    public int ItemHeight { get => GetItemHeight(); set => FItemHeight = value; }
    public int MaxLength { get => FMaxLength; set => FMaxLength = value; }
    public TEditCharCase CharCase { get => FCharCase; set => FCharCase = value; }
    public bool DroppedDown
    {
      get => FDroppedDown;
      set
      {
        if (FDroppedDown == value) return;
        FDroppedDown = value;
        if (value) DropDown(); else CloseUp();
      }
    }
    public int ItemIndex { get => GetItemIndex(); set => SetItemIndex(value); }
    public int SelStart { get => FSelStart; set { FSelStart = System.Math.Max(0, System.Math.Min(value, GetText().Length)); FSelLength = 0; } }
    public int SelLength { get => FSelLength; set => FSelLength = System.Math.Max(0, System.Math.Min(value, GetText().Length - FSelStart)); }
    public string SelText
    {
      get { string t = GetText(); int s = System.Math.Min(FSelStart, t.Length); return t.Substring(s, System.Math.Min(FSelLength, t.Length - s)); }
      set
      {
        string t = GetText();
        int s = System.Math.Min(FSelStart, t.Length);
        string n = t.Substring(0, s) + (value ?? "") + t.Substring(s + System.Math.Min(FSelLength, t.Length - s));
        SetText(n);
        FSelStart = s + (value ?? "").Length; FSelLength = 0;
      }
    }

    protected internal virtual int GetItemHeight() => FItemHeight;
    protected internal virtual int GetItemIndex() => FItemIndex;
    protected internal virtual void SetItemIndex(int Value)
    {
      if (Value < -1 || Value >= FItems.Count) Value = -1;
      FItemIndex = Value;
      // With index -1, the text is kept here in a style other than drop-down list. In Windows,
      // setting the selection of a combo box to -1 also clears its edit text.
      base.SetText(Value >= 0 ? FItems.get_Strings(Value) : (FStyle == TComboBoxStyle.csDropDownList ? "" : GetText()));
      Invalidate();
    }
    protected internal virtual void SetStyle(TComboBoxStyle Value)
    {
      FStyle = Value;
      if (Value == TComboBoxStyle.csDropDownList && FItemIndex < 0) base.SetText("");
      RecreateWnd();
    }

    internal void ItemsChanged()
    {
      if (FItemIndex >= FItems.Count) FItemIndex = -1;
      if (FItemIndex >= 0 && FItems.get_Strings(FItemIndex) != GetText()) FItemIndex = FItems.IndexOf(GetText());
    }

    /// <summary>Setting the text selects the item that has it; text set by code sends no change notice.</summary>
    protected internal override void SetText(string Value)
    {
      Value ??= "";
      if (FCharCase == TEditCharCase.ecUpperCase) Value = Value.ToUpper();
      else if (FCharCase == TEditCharCase.ecLowerCase) Value = Value.ToLower();
      if (FStyle == TComboBoxStyle.csDropDownList)
      {
        int i = FItems.IndexOf(Value);
        SetItemIndex(i);
        return;
      }
      if (Value == GetText()) return;
      base.SetText(Value);
      FItemIndex = FItems.IndexOf(Value);
      FSelStart = Value.Length;
      FSelLength = 0;
    }

    protected internal virtual void Change() => OnChange?.Invoke(this);
    protected internal virtual void Select()
    {
      // Both OnSelect and Change run here. VCL runs OnSelect when it is assigned and runs Change
      // only when it is not.
      OnSelect?.Invoke(this);
      Change();
    }
    protected internal virtual void DropDown() => OnDropDown?.Invoke(this);
    protected internal virtual void CloseUp() => OnCloseUp?.Invoke(this);
    protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
    {
      if (OnDrawItem != null) OnDrawItem(this, Index, Rect, State);
      else
      {
        FCanvas.FillRect(Rect);
        if (Index >= 0 && Index < FItems.Count) FCanvas.TextOut(Rect.Left + 2, Rect.Top, FItems.get_Strings(Index));
      }
    }
    protected internal virtual void MeasureItem(int Index, ref int Height) => OnMeasureItem?.Invoke(this, Index, ref Height);

    /// <summary>What a user does when picking an item of the list: the list's selection changes and it tells
    /// the combo box (a command with notify code 1), which then runs OnSelect and OnChange.</summary>
    public void UserSelect(int Index)
    {
      SetItemIndex(Index);
      Perform(Msgs.WM_COMMAND, 1 << 16, 0);
    }
    [MessageMethod(Msgs.WM_COMMAND)]
    protected internal override void WMCommand(ref TWMCommand Message)
    {
      // Select runs before Click here. VCL handles the selection-change notice by running Click
      // first and then Select.
      if (Message.NotifyCode == 1) { Select(); Click(); }
    }

    public void AddItem(string Item, object AObject) => FItems.AddObject(Item, AObject);
    public virtual void Clear() { FItems.Clear(); FItemIndex = -1; base.SetText(""); }
    public void ClearSelection() => SetItemIndex(-1);
    public void SelectAll() { FSelStart = 0; FSelLength = GetText().Length; }

    /// <summary>Typing edits the text and runs OnChange (not in a drop-down list, where a letter picks the next item starting with it).</summary>
    [MessageMethod(Msgs.WM_CHAR)]
    protected internal override void WMChar(ref TWMKey Message)
    {
      if (DoKeyPress(Message)) return;
      char c = (char)Message.CharCode;
      if (FStyle == TComboBoxStyle.csDropDownList)
      {
        for (int n = 1; n <= FItems.Count; n++)
        {
          int i = (FItemIndex + n) % FItems.Count;
          string s = FItems.get_Strings(i);
          if (s.Length > 0 && char.ToUpperInvariant(s[0]) == char.ToUpperInvariant(c)) { UserSelect(i); return; }
        }
        return;
      }
      // Typing never completes the text from the items here, even with AutoComplete set, and it
      // ignores MaxLength. VCL does both: it completes typed text when AutoComplete is true, and
      // it limits typed text to MaxLength.
      string old = GetText();
      if (c == '\b')
      {
        if (FSelLength == 0 && FSelStart > 0) { FSelStart--; FSelLength = 1; }
        SelText = "";
      }
      else if (c >= ' ') SelText = c.ToString();
      if (GetText() != old) Change();
    }
    [MessageMethod(Msgs.WM_KEYDOWN)]
    protected internal override void WMKeyDown(ref TWMKey Message)
    {
      if (DoKeyDown(Message)) return;
      switch (Message.CharCode)
      {
        case W.VK_DOWN: if (FItemIndex < FItems.Count - 1) UserSelect(FItemIndex + 1); break;
        case W.VK_UP: if (FItemIndex > 0) UserSelect(FItemIndex - 1); break;
      }
    }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      ScreenLines.Add(Sb, this, "combo", GetText() + (FItems.Count > 0 ? "  (" + FItems.Count + " items)" : ""));
    }
  }

  public partial class TComboBox : TCustomComboBox
  {
    public TComboBox() : this(null) { }
    public TComboBox(Component AOwner) : base(AOwner) { }
  }

  // ---------------------------------------------------------------- list boxes
  /// <summary>A list box: items, the item index and, with MultiSelect, a selection per item.</summary>
  public partial class TCustomListBox : TWinControl
  {
    internal TStrings FItems;
    internal List<bool> FSelected = new List<bool>();
    internal int FItemIndex = -1, FItemHeight = 16, FTopIndex, FColumns;
    internal TListBoxStyle FStyle;
    internal bool FMultiSelect, FExtendedSelect = true, FSorted, FIntegralHeight;
    internal TCanvas FCanvas;
    internal TBorderStyle FBorderStyle = TBorderStyle.bsSingle;

    public TCustomListBox() : this(null) { }
    public TCustomListBox(Component AOwner) : base(AOwner)
    {
      FWidth = 121; FHeight = 97;
      FTabStop = true;
      FColor = TColor.clWindow;
      FParentColor = false;
      FItems = new TControlItems(this);
      FCanvas = new TControlCanvas(this);
    }

    public TDrawItemEvent OnDrawItem { get; set; }
    public TMeasureItemEvent OnMeasureItem { get; set; }

    public TStrings Items { get => FItems; set => FItems.Assign(value); }
    public TCanvas Canvas => FCanvas;
    public TListBoxStyle Style { get => FStyle; set { FStyle = value; RecreateWnd(); } }
    public bool MultiSelect { get => FMultiSelect; set => FMultiSelect = value; }
    public bool IntegralHeight { get => FIntegralHeight; set => FIntegralHeight = value; }
    public bool Sorted
    {
      get => FSorted;
      set { FSorted = value; if (FItems is TStringList l) l.Sorted = value; }
    }
    public int Columns { get => FColumns; set => FColumns = value; }
    public TBorderStyle BorderStyle { get => FBorderStyle; set => FBorderStyle = value; }
    public int ItemHeight { get => FItemHeight; set { if (value > 0) FItemHeight = value; } }
    public int ItemIndex { get => GetItemIndex(); set => SetItemIndex(value); }
    public int Count => FItems.Count;
    public int TopIndex
    {
      get => FTopIndex;
      set => FTopIndex = System.Math.Max(0, System.Math.Min(value, System.Math.Max(0, FItems.Count - 1)));
    }
    public int SelCount
    {
      get
      {
        if (!FMultiSelect) return -1;
        SyncSelected();
        int n = 0;
        foreach (bool b in FSelected) if (b) n++;
        return n;
      }
    }

    void SyncSelected()
    {
      while (FSelected.Count < FItems.Count) FSelected.Add(false);
      if (FSelected.Count > FItems.Count) FSelected.RemoveRange(FItems.Count, FSelected.Count - FItems.Count);
    }
    internal void ItemsChanged()
    {
      SyncSelected();
      if (FItemIndex >= FItems.Count) FItemIndex = FItems.Count - 1;
      if (FTopIndex >= FItems.Count) FTopIndex = System.Math.Max(0, FItems.Count - 1);
    }

    public bool get_Selected(int Index)
    {
      if (Index < 0 || Index >= FItems.Count) throw new EListError("List index out of bounds (" + Index + ")");
      if (!FMultiSelect) return Index == FItemIndex;
      SyncSelected();
      return FSelected[Index];
    }
    public void set_Selected(int Index, bool Value)
    {
      if (Index < 0 || Index >= FItems.Count) throw new EListError("List index out of bounds (" + Index + ")");
      if (!FMultiSelect)
      {
        if (Value) FItemIndex = Index;
        else if (FItemIndex == Index) FItemIndex = -1;
      }
      else
      {
        SyncSelected();
        FSelected[Index] = Value;
      }
      Invalidate();
    }
    public IndexedSelected Selected => new IndexedSelected(this);
    public struct IndexedSelected
    {
      readonly TCustomListBox FOwner;
      internal IndexedSelected(TCustomListBox AOwner) { FOwner = AOwner; }
      public bool this[int Index] { get => FOwner.get_Selected(Index); set => FOwner.set_Selected(Index, value); }
    }

    protected internal virtual int GetItemIndex() => FItemIndex;
    protected internal virtual void SetItemIndex(int Value)
    {
      if (Value < -1 || Value >= FItems.Count) Value = -1;
      FItemIndex = Value;
      // With MultiSelect on, this selects only Value and clears every other selection. VCL in that
      // mode moves only the caret (focus) item and leaves the selections as they are.
      if (FMultiSelect)
      {
        SyncSelected();
        for (int i = 0; i < FSelected.Count; i++) FSelected[i] = i == Value;
      }
      if (Value >= 0)
      {
        int visible = System.Math.Max(1, FHeight / System.Math.Max(1, FItemHeight));
        if (Value < FTopIndex) FTopIndex = Value;
        else if (Value >= FTopIndex + visible) FTopIndex = Value - visible + 1;
      }
      Invalidate();
    }

    /// <summary>What a user does when picking an item: it becomes the item index and OnClick runs.</summary>
    public void UserSelect(int Index)
    {
      SetItemIndex(Index);
      Click();
    }

    public void Clear() { FItems.Clear(); FSelected.Clear(); FItemIndex = -1; FTopIndex = 0; }
    public void ClearSelection()
    {
      SyncSelected();
      for (int i = 0; i < FSelected.Count; i++) FSelected[i] = false;
      if (!FMultiSelect) FItemIndex = -1;
    }
    public void SelectAll()
    {
      if (!FMultiSelect) return;
      SyncSelected();
      for (int i = 0; i < FSelected.Count; i++) FSelected[i] = true;
    }
    public void AddItem(string Item, object AObject) => FItems.AddObject(Item, AObject);

    public int ItemAtPos(TPoint Pos, bool Existing)
    {
      // Every row is taken as FItemHeight tall and Columns is not considered. VCL asks the list
      // window, so the measured heights of lbOwnerDrawVariable items and the columns do count
      // there.
      int i = FTopIndex + (Pos.Y < 0 ? -1 : Pos.Y / System.Math.Max(1, FItemHeight));
      if (i >= 0 && i < FItems.Count) return i;
      return Existing ? -1 : FItems.Count;
    }

    protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
    {
      if (OnDrawItem != null) OnDrawItem(this, Index, Rect, State);
      else
      {
        FCanvas.FillRect(Rect);
        if (Index >= 0 && Index < FItems.Count) FCanvas.TextOut(Rect.Left + 2, Rect.Top, FItems.get_Strings(Index));
      }
    }
    protected internal virtual void MeasureItem(int Index, ref int Height) => OnMeasureItem?.Invoke(this, Index, ref Height);

    /// <summary>Paints the visible items on the canvas, owner-drawn ones through DrawItem.</summary>
    internal void PaintItems()
    {
      FCanvas.Texts.Clear();
      FCanvas.Font.Assign(Font);
      FCanvas.Brush.Color = Color;
      int y = 0;
      for (int i = FTopIndex; i < FItems.Count && y < System.Math.Max(FHeight, FItemHeight); i++)
      {
        int h = FItemHeight;
        if (FStyle == TListBoxStyle.lbOwnerDrawVariable) MeasureItem(i, ref h);
        TRect r = new TRect(0, y, System.Math.Max(1, ClientWidth), y + h);
        TOwnerDrawState st = get_Selected(i) ? TOwnerDrawState.odSelected : 0;
        if (i == FItemIndex && Focused()) st |= TOwnerDrawState.odFocused;
        if (FStyle == TListBoxStyle.lbStandard || FStyle == TListBoxStyle.lbVirtual)
        {
          FCanvas.FillRect(r);
          FCanvas.TextOut(r.Left + 2, r.Top, FItems.get_Strings(i));
        }
        else DrawItem(i, r, st);
        y += h;
      }
    }
    [MessageMethod(Msgs.WM_PAINT)]
    protected internal override void WMPaint(ref TWMPaint Message) => PaintItems();

    [MessageMethod(Msgs.WM_KEYDOWN)]
    protected internal override void WMKeyDown(ref TWMKey Message)
    {
      if (DoKeyDown(Message)) return;
      int visible = System.Math.Max(1, FHeight / System.Math.Max(1, FItemHeight));
      int i = FItemIndex;
      switch (Message.CharCode)
      {
        case W.VK_DOWN: i++; break;
        case W.VK_UP: i--; break;
        case W.VK_HOME: i = 0; break;
        case W.VK_END: i = FItems.Count - 1; break;
        case W.VK_NEXT: i += visible; break;
        case W.VK_PRIOR: i -= visible; break;
        default: return;
      }
      i = System.Math.Max(0, System.Math.Min(i, FItems.Count - 1));
      if (FItems.Count > 0 && i != FItemIndex) UserSelect(i);
    }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      Sb.Append('[').Append(Name).Append("] list:");
      if (!Enabled) Sb.Append(" (disabled)");
      Sb.Append('\n');
      if (FStyle != TListBoxStyle.lbStandard && FStyle != TListBoxStyle.lbVirtual)
      {
        PaintItems();
        string t = FCanvas.RenderText();
        foreach (string l in t.Split('\n')) if (l.Length > 0) Sb.Append("  ").Append(l).Append('\n');
        return;
      }
      for (int i = 0; i < FItems.Count; i++)
        Sb.Append(get_Selected(i) ? "  > " : "    ").Append(FItems.get_Strings(i)).Append('\n');
    }
  }

  public partial class TListBox : TCustomListBox
  {
    public TListBox() : this(null) { }
    public TListBox(Component AOwner) : base(AOwner) { }
  }

  // ---------------------------------------------------------------- group boxes, scroll bars, static text
  public partial class TCustomGroupBox : TCustomControl
  {
    public TCustomGroupBox() : this(null) { }
    public TCustomGroupBox(Component AOwner) : base(AOwner)
    {
      FWidth = 185; FHeight = 105;
      FControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents |
        TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csReplicatable;
    }
    public override TRect ClientRect
    {
      // The margins are fixed here: 2 pixels on the sides and bottom and 16 at the top. VCL
      // derives the top margin from the height of the font's text.
      get { TRect r = base.ClientRect; return new TRect(r.Left + 2, r.Top + 16, System.Math.Max(r.Left + 2, r.Right - 2), System.Math.Max(r.Top + 16, r.Bottom - 2)); }
    }
    protected internal override void Paint() => Canvas.TextOut(8, 0, ScreenLines.Strip(Caption));
    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      if (!string.IsNullOrEmpty(Caption)) ScreenLines.Add(Sb, this, "group", ScreenLines.Strip(Caption));
    }
  }

  public partial class TGroupBox : TCustomGroupBox
  {
    public TGroupBox() : this(null) { }
    public TGroupBox(Component AOwner) : base(AOwner) { }
  }

  public delegate void TScrollEvent(object Sender, TScrollCode ScrollCode, ref int ScrollPos);
  public enum TScrollCode { scLineUp, scLineDown, scPageUp, scPageDown, scPosition, scTrack, scTop, scBottom, scEndScroll }

  public partial class TScrollBar : TWinControl
  {
    internal Borland.Vcl.Forms.TScrollBarKind FKind;
    internal int FMin, FMax = 100, FPosition, FPageSize, FSmallChange = 1, FLargeChange = 1;

    public TScrollBar() : this(null) { }
    public TScrollBar(Component AOwner) : base(AOwner)
    {
      FWidth = 121; FHeight = 17;
      FTabStop = true;
    }

    public TNotifyEvent OnChange { get; set; }
    public TScrollEvent OnScroll { get; set; }
    public Borland.Vcl.Forms.TScrollBarKind Kind { get => FKind; set => FKind = value; }
    public int Min { get => FMin; set => SetParams(FPosition, value, FMax); }
    public int Max { get => FMax; set => SetParams(FPosition, FMin, value); }
    public int Position { get => FPosition; set => SetParams(value, FMin, FMax); }
    public int PageSize { get => FPageSize; set => FPageSize = value; }

    public void SetParams(int APosition, int AMin, int AMax)
    {
      if (AMax < AMin) throw new EInvalidOperation("Scroll bar property out of range");
      APosition = System.Math.Max(AMin, System.Math.Min(APosition, AMax));
      bool changed = APosition != FPosition;
      FMin = AMin; FMax = AMax; FPosition = APosition;
      if (changed) Change();
    }
    protected internal virtual void Change() => OnChange?.Invoke(this);
    protected internal virtual void Scroll(TScrollCode ScrollCode, ref int ScrollPos) => OnScroll?.Invoke(this, ScrollCode, ref ScrollPos);
    protected internal override void AppendScreenText(StringBuilder Sb) { }
  }

  public partial class TCustomStaticText : TWinControl
  {
    internal TAlignment FAlignment;
    internal bool FAutoSize = true, FShowAccelChar = true;
    internal TStaticBorderStyle FBorderStyle;
    internal TWinControl FFocusControl;

    public TCustomStaticText() : this(null) { }
    public TCustomStaticText(Component AOwner) : base(AOwner)
    {
      FWidth = 65; FHeight = 17;
    }
    public TAlignment Alignment { get => FAlignment; set => FAlignment = value; }
    /// <summary>
    /// AutoSize is only stored here, so the control never resizes to fit its caption. VCL adjusts
    /// the bounds when AutoSize is true.
    /// </summary>
    public bool AutoSize { get => FAutoSize; set => FAutoSize = value; }
    public bool ShowAccelChar { get => FShowAccelChar; set => FShowAccelChar = value; }
    public TStaticBorderStyle BorderStyle { get => FBorderStyle; set => FBorderStyle = value; }
    /// <summary>
    /// No free notification is asked for here, so a freed focus control stays referenced. VCL
    /// registers for the notification and clears FocusControl when that control is removed.
    /// </summary>
    public TWinControl FocusControl { get => FFocusControl; set => FFocusControl = value; }
    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      string t = FShowAccelChar ? ScreenLines.Strip(Caption) : Caption;
      if (!string.IsNullOrEmpty(t)) ScreenLines.Add(Sb, this, "", t);
    }
  }

  public partial class TStaticText : TCustomStaticText
  {
    public TStaticText() : this(null) { }
    public TStaticText(Component AOwner) : base(AOwner) { }
  }

  public class Unit
  {
  }
}
