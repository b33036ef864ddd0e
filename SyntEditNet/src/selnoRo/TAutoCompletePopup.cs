/*
 * Implements an auto-completion popup for a syntax memo: it gathers candidate words, filters them
 * by what has been typed since the start of the current word, and inserts the chosen one.
 * Completion starts in two ways. Execute opens it directly. TextChanged sees typed text that ends
 * with StartString and starts a timer, and DoTimer then opens it. ShowAutoComplete copies Items
 * and DisplayItems into working lists, lets a handler change them, optionally sorts them, and
 * shows the popup. FillListBox then refills the list box on every caret move. ParseItem measures
 * or draws each entry, using backslash tags for images, styles and columns.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Graphics;
using Borland.Vcl.ImgList;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Types;
using Borland.Vcl.Windows;
using selnoRo;
using evriLin;
using ixteLio;
using lorvoRo;

namespace selnoRo
{
  public partial class TAutoCompletePopup : TSyntMemoPopupList, IecTextClient, IlorvoRoClient
  {
    /// <summary>
    /// Design-time candidate list; the text of each item is what AcceptValue inserts.
    /// </summary>
    internal TStrings FItems;
    /// <summary>
    /// Optional labels shown instead of the matching Items entry, paired by index.
    /// </summary>
    internal TStrings FDisplayItems;
    /// <summary>
    /// Working copy rebuilt by each ShowAutoComplete; list box entries store indexes into it, so it
    /// must not change while the popup is open.
    /// </summary>
    internal TStringList FIntItems;
    /// <summary>
    /// Working copy of the labels, kept in the same order as FIntItems.
    /// </summary>
    internal TStringList FIntDispItems;
    /// <summary>
    /// Delay timer armed by TextChanged; it is one-shot because DoTimer disables it after running.
    /// </summary>
    internal TTimer FTimer;
    internal TFont FFont;
    /// <summary>
    /// Popup size used by GetPopupSize; CloseUp copies the current popup size back here, so a user
    /// resize is kept for the next showing.
    /// </summary>
    internal TSize FSize;
    /// <summary>
    /// Largest text width seen for each column, indexed by column number; FillListBox resets it and
    /// ParseItem grows it.
    /// </summary>
    internal int[] FColumns;
    internal TImageList FImages;
    internal TSyntStyles FStyles;
    internal string FStartString;
    /// <summary>
    /// Caret position (column, line) where the word being completed begins; GetFilter and
    /// AcceptValue measure from here.
    /// </summary>
    internal TPoint FStart;
    internal TAutoCompleteSort FSortType;
    internal TGetAutoCompleteList FOnGetAutoCompleteList;
    internal TBeforeAutoComplete FOnBeforeComplete;
    internal TAfterAutoComplete FOnAfterComplete;
    internal TDefineStartPosition FOnDefineStartPos;
    /// <summary>
    /// The popup is closed first, because open list entries hold indexes that a new list would make
    /// invalid.
    /// </summary>
    internal void SetItems([In] TStrings Value)
    {
      CloseUp(false);
      FItems.Assign(Value);
    }

    /// <summary>
    /// Builds the working lists and shows the popup at FStart, returning false and showing nothing
    /// when the working item list is empty.
    /// </summary>
    internal bool ShowAutoComplete()
    {
      ListBox.Items.Clear();
      FIntItems.Assign(FItems);
      FIntDispItems.Assign(FDisplayItems);
      if (FOnGetAutoCompleteList != null)
        FOnGetAutoCompleteList(this, FStart, FIntItems, FIntDispItems);
      // Sorting tags each key with its original index through Objects and then rebuilds both lists
      // in the sorted order, so items and labels stay paired. Example: items b,a tagged 0,1 sort
      // to a(1),b(0), giving items a,b and the labels in that order too. An index past the end of
      // either list gives an empty string.
      if (this.FSortType != TAutoCompleteSort.asNone)
      {
        TStringList sortList = new TStringList();
        try
        {
          switch (this.FSortType)
          {
            case TAutoCompleteSort.asItems:
              sortList.Assign(this.FIntItems);
              break;
            case TAutoCompleteSort.asDisplayItems:
              sortList.Assign(this.FIntDispItems);
              break;
          }
          int i = 0;
          for (int last = sortList.Count - 1; i <= last; ++i)
            sortList.set_Objects(i, i);
          sortList.Sort();
          TStringList newItems = new TStringList();
          TStringList newDispItems = new TStringList();
          int j = 0;
          for (int last = sortList.Count - 1; j <= last; ++j)
          {
            int origIndex = (int) sortList.get_Objects(j);
            if (this.FIntItems.Count > origIndex)
              newItems.Add(this.FIntItems.get_Strings(origIndex));
            else
              newItems.Add("");
            if (this.FIntDispItems.Count > origIndex)
              newDispItems.Add(this.FIntDispItems.get_Strings(origIndex));
            else
              newDispItems.Add("");
          }
          // The new lists replace the old ones, which are freed.
          TStringList oldList = this.FIntItems;
          this.FIntItems = newItems;
          oldList.Free();
          oldList = this.FIntDispItems;
          this.FIntDispItems = newDispItems;
          oldList.Free();
        }
        finally
        {
          sortList.Free();
        }
      }
      bool result = this.FIntItems.Count > 0;
      if (result)
        this.ShowPopup(this.FStart, true);
      return result;
    }

    /// <summary>
    /// Puts in S the text between FStart and the caret, and returns false when the caret has left
    /// the start line or moved left of FStart. Example: line "obj.val", FStart.X 4 and caret X 6
    /// give CopyStr(S, 5, 2) = "va". The result is also false when the line is shorter than the
    /// caret span, so the copy came back short.
    /// </summary>
    internal bool GetFilter(ref string S)
    {
      TPoint caretPos = this.SyntMemo.CaretPos;
      bool result = caretPos.Y == this.FStart.Y && caretPos.X >= this.FStart.X;
      if (result)
      {
        if (this.SyntMemo.Lines.Count == 0)
        {
          S = "";
        }
        else
        {
          S = this.SyntMemo.Lines.get_Strings(caretPos.Y);
          if (this.FStart.X < (S?.Length ?? 0))
            S = CopyStr(S, this.FStart.X + 1, caretPos.X - this.FStart.X);
          else
            S = "";
          result = (S?.Length ?? 0) == caretPos.X - this.FStart.X;
        }
      }
      return result;
    }

    /// <summary>
    /// Walks left from RefPos over characters that IsLetter accepts to find the start of the word.
    /// Example: in "x = abc" with X 7 it stops at X 4. An X past the end of the line is left
    /// unchanged. OnDefineStartPos can then change the result.
    /// </summary>
    internal TPoint GetStartPosition([In] TPoint RefPos)
    {
      TPoint startPos;
      if (this.SyntMemo.Lines.Count == 0)
      {
        startPos = Borland.Vcl.Types.Unit.Point(0, 0);
      }
      else
      {
        startPos = RefPos;
        string s = this.SyntMemo.Lines.get_Strings(startPos.Y);
        if (startPos.X <= (s?.Length ?? 0))
        {
          while (startPos.X > 0 && evriLin.Unit.IsLetter(s[startPos.X - 1]))
            startPos.X = startPos.X - 1;
        }
        if (this.FOnDefineStartPos != null)
          this.FOnDefineStartPos(this, ref startPos);
      }
      return startPos;
    }

    /// <summary>
    /// Fills the list with every item whose filter text starts with the typed text, according to
    /// CompStr. Each entry has empty text and its working-list index as its object, because drawing
    /// is owner-drawn through GetLBItem. Returns false when there is no filter or when a single
    /// exact match has just been accepted.
    /// </summary>
    internal bool FillListBox()
    {
      this.ListBox.Items.BeginUpdate();
      bool result;
      string filter = null;
      try
      {
        this.ListBox.Items.Clear();
        result = this.GetFilter(ref filter);
        if (result)
        {
          int itemIdx = 0;
          for (int lastItem = this.FIntItems.Count - 1; itemIdx <= lastItem; ++itemIdx)
          {
            string filterItem = this.GetFilterItem(itemIdx);
            if ((filterItem?.Length ?? 0) >= (filter?.Length ?? 0) && evriLin.Unit.CompStr(filter, CopyStr(filterItem, 1, filter?.Length ?? 0), true))
            {
              if (itemIdx < this.FIntDispItems.Count)
                this.ListBox.Items.AddObject("", itemIdx);
              else
                this.ListBox.Items.AddObject("", itemIdx);
            }
          }
        }
        if (this.ListBox.Items.Count > 0)
          this.ListBox.ItemIndex = 0;
        // The only match is the word typed in full: it is taken, and the list is not (or no
        // longer) shown.
        if (this.ListBox.Items.Count == 1 && evriLin.Unit.CompStr(this.GetLBItem(0), filter, true))
        {
          this.CloseUp(true);
          result = false;
        }
        // Every row is measured without drawing, so FColumns ends up holding the widest text of
        // each column over all rows before any row is painted.
        this.FColumns = new int[0];
        int row = 0;
        for (int lastRow = this.ListBox.Items.Count - 1; row <= lastRow; ++row)
          this.ParseItem(this.GetLBItem(row), Borland.Vcl.Types.Unit.Rect(0, 0, 0, this.ListBox.ItemHeight), false, false);
      }
      finally
      {
        this.ListBox.Items.EndUpdate();
      }
      return result;
    }

    /// <summary>
    /// Runs once per text-triggered delay. The list opens only if it is not already visible and the
    /// caret is still on the start line at or after FStart.
    /// </summary>
    internal void DoTimer(object Sender)
    {
      string filter = null;
      if (!this.FVisible && this.GetFilter(ref filter))
        this.ShowAutoComplete();
      this.FTimer.Enabled = false;
    }

    internal void SetDisplayItems([In] TStrings Value)
    {
      this.CloseUp(false);
      this.FDisplayItems.Assign(Value);
    }

    internal void SetImages([In] TImageList Value)
    {
      if (object.Equals(this.FImages, Value))
        return;
      this.CloseUp(false);
      this.FImages = Value;
      if (this.FImages != null)
        this.FImages.FreeNotification(this);
    }

    internal int GetDelay() => (int) this.FTimer.Interval;

    internal void SetDelay([In] int Value) => this.FTimer.Interval = (uint) Value;

    internal void SetStyles([In] TSyntStyles Value)
    {
      if (object.Equals(this.FStyles, Value))
        return;
      this.CloseUp(false);
      this.FStyles = Value;
      if (this.FStyles != null)
        this.FStyles.FreeNotification(this);
    }

    /// <summary>
    /// Refills the list on each caret move and closes it without accepting when the filter no
    /// longer holds. The returned value is false.
    /// </summary>
    internal bool CaretPosChanged()
    {
      bool result = false;
      if (this.FVisible && !this.FillListBox())
        this.CloseUp(false);
      return result;
    }

    bool IlorvoRoClient.CaretPosChanged() => this.CaretPosChanged();

    /// <summary>
    /// Arms completion when the text ending at Pos + Count matches StartString. Example: with
    /// StartString "." and an insertion of Count 1 at Pos 10, the one character at 11 is compared.
    /// FStart is taken at the position after the insertion. Turning the timer off then on restarts
    /// its full interval, so fast typing keeps putting the popup off.
    /// </summary>
    internal void TextChanged(object Sender, int Pos, int Count, int LineChange)
    {
      int startLen = this.FStartString?.Length ?? 0;
      if (!string.IsNullOrEmpty(this.FStartString) && Count > 0 && Pos + Count >= startLen && string.CompareOrdinal(this.SyntMemo.Lines.SubString(Pos + Count - startLen + 1, startLen), this.FStartString) == 0)
      {
        this.FStart = this.GetStartPosition(this.SyntMemo.StrPosToCaretPos(Pos + Count));
        this.FTimer.Enabled = false;
        this.FTimer.Enabled = true;
      }
    }

    void IecTextClient.TextChanged(object Sender, int Pos, int Count, int LineChange)
    {
      this.TextChanged(Sender, Pos, Count, LineChange);
    }

    internal void DrawItem(
      TWinControl Control,
      int Index,
      TRect Rect,
      TOwnerDrawState State)
    {
      (Control as TListBox).Canvas.FillRect(Rect);
      // The owner-draw list box supplies only a row index, so the entry's text is looked up
      // through the object stored on it.
      this.ParseItem(this.GetLBItem(Index), Rect, true, (State & TOwnerDrawState.odSelected) != 0);
    }

    internal void MeasureItem(
      TWinControl Control,
      int Index,
      ref int Height)
    {
      // Height is the measured item size, which includes the 2-pixel margin added by GetItemSize.
      Height = this.GetItemSize(Index).cy;
    }

    internal void SetFont([In] TFont Value) => this.FFont.Assign(Value);

    internal int GetHeight() => this.FSize.cy;

    internal int GetWidth() => this.FSize.cx;

    internal void SetHeight([In] int Value) => this.FSize.cy = Value;

    internal void SetWidth([In] int Value) => this.FSize.cx = Value;

    internal void SetStartString([In] string Value) => this.FStartString = Value;

    internal TStrings GetDisplayItems() => this.FDisplayItems;

    internal TStrings GetItems() => this.FItems;

    /// <summary>
    /// Returns the label when one exists at Index, otherwise the item text, and an empty string
    /// when Index is out of range for both lists.
    /// </summary>
    internal string GetItem(int Index)
    {
      string result = "";
      if (Index >= 0)
      {
        if (Index < this.FIntDispItems.Count)
          result = this.FIntDispItems.get_Strings(Index);
        else if (Index < this.FIntItems.Count)
          result = this.FIntItems.get_Strings(Index);
      }
      return result;
    }

    /// <summary>
    /// The text of item Index that the typed word is matched against: the item itself.
    /// </summary>
    protected internal virtual string GetFilterItem(int Index) => this.FIntItems.get_Strings(Index);

    /// <summary>
    /// Maps a list box row to its working-list index through Objects. A row outside the list gives
    /// an empty string.
    /// </summary>
    internal string GetLBItem(int Index) => Index >= 0 && Index < this.ListBox.Items.Count?this.GetItem((int) this.ListBox.Items.get_Objects(Index)):"";

    internal bool GetFixedH() => this.ListStyle == TListBoxStyle.lbOwnerDrawFixed;

    internal void SetFixedH([In] bool Value) => this.ListStyle = Value ? TListBoxStyle.lbOwnerDrawFixed : TListBoxStyle.lbOwnerDrawVariable;

    /// <summary>
    /// Called before showing. The list font is set before filling because ParseItem measures with
    /// the canvas font. A result of false, meaning no usable matches, keeps the popup hidden.
    /// </summary>
    protected internal override bool PreparePopup()
    {
      this.ListBox.Font = this.FFont;
      bool result = this.FillListBox();
      if (result)
      {
        if (this.ListBox.ClientHeight < this.ListBox.ItemHeight)
          this.ListBox.ClientHeight = this.ListBox.ItemHeight;
        if (this.ListBox.ClientWidth < 30)
          this.ListBox.ClientWidth = 30;
      }
      return result;
    }

    /// <summary>
    /// Replaces the word at FStart with the chosen item's text, not its label. The replaced span
    /// runs through letters after FStart and through every character before the caret, so a partly
    /// typed word that contains non-letters is still covered. OnBeforeComplete can change the text
    /// before it is inserted.
    /// </summary>
    protected internal override void AcceptValue()
    {
      if (this.ListBox.ItemIndex < 0)
        return;
      TCustomSyntaxMemo syntMemo = this.SyntMemo;
      syntMemo.SelectMode = TSyntSelectionMode.msNormal;
      if (syntMemo.Lines.Count > 0)
      {
        string s = syntMemo.Lines.get_Strings(this.FStart.Y);
        int len = 0;
        if (this.FStart.X < (s?.Length ?? 0))
        {
          while (this.FStart.X + len < (s?.Length ?? 0) && (evriLin.Unit.IsLetter(s[this.FStart.X + len]) || this.FStart.X + len < syntMemo.CaretPos.X))
            ++len;
        }
        syntMemo.SetSelection(syntMemo.CaretPosToStrPos(this.FStart), len);
      }
      string Text = this.FIntItems.get_Strings((int) this.ListBox.Items.get_Objects(this.ListBox.ItemIndex));
      if (this.FOnBeforeComplete != null)
        this.FOnBeforeComplete(this, ref Text);
      syntMemo.InsertText(Text);
      if (this.FOnAfterComplete == null)
        return;
      this.FOnAfterComplete(this, Text);
    }

    /// <summary>
    /// A typed non-letter character ends completion. The list is refilled first, and the current
    /// match is accepted only if entries remain. This happens before the base handler passes the
    /// character on, so the insertion comes ahead of that character.
    /// </summary>
    protected internal override void ParentWndProc(ref Borland.Vcl.Messages.TMessage Message)
    {
      if (Message.Msg == Borland.Vcl.Messages.Unit.WM_CHAR && !evriLin.Unit.IsLetterA((char) Message.WParam))
        this.CloseUp(this.FillListBox() && this.ListBox.Items.Count > 0);
      base.ParentWndProc(ref Message);
    }

    /// <summary>
    /// Clears references to a style or image component that is being freed, closing the popup first
    /// so no draw uses it.
    /// </summary>
    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation != TOperation.opRemove)
        return;
      if (object.Equals(AComponent, this.FStyles))
      {
        this.CloseUp(false);
        this.FStyles = null;
      }
      if (!object.Equals(AComponent, this.FImages))
        return;
      this.CloseUp(false);
      this.FImages = null;
    }

    /// <summary>
    /// Measures a row without drawing; the 2 pixels that ParseItem removed from the row height are
    /// added back here.
    /// </summary>
    protected internal TSize GetItemSize(int Index)
    {
      TSize itemSize = this.ParseItem(this.GetLBItem(Index), Borland.Vcl.Types.Unit.Rect(0, 0, 0, this.ListBox.ItemHeight), false, false);
      itemSize.cy = itemSize.cy + 2;
      return itemSize;
    }

    /// <summary>
    /// Walks S left to right. Text runs between backslash tags are measured, and drawn when DoDraw
    /// is set. Index is the 1-based scan position and Key is the start of the pending run. Tags are
    /// \I&lt;n&gt;\ for an image index, \S&lt;n&gt;\ for a 1-based style and \T\ to end a column.
    /// Example: for "\I3\abc", tagEnd lands on the second backslash at 4, CopyStr(S, 3, 1) gives
    /// "3", and the scan resumes with Key 5. The return value is the width and height needed.
    /// </summary>
    protected internal TSize ParseItem(
      [In] string S,
      TRect Rect,
      bool DoDraw,
      bool IsSel)
    {
      ColumnDrawState state = default (ColumnDrawState);
      state.IsSel = IsSel;
      state.DoDraw = DoDraw;
      state.Rect = Rect;
      state.Text = S;
      state.Index = 1;
      state.Key = 1;
      int imageIndex = -1;
      state.ColumnIdx = 0;
      state.ColumnSize = 0;
      int length = state.Text?.Length ?? 0;
      state.Result.cy = state.Rect.Bottom - state.Rect.Top - 2;
      // The left margin leaves room for the image, which is drawn at x 1.
      state.Result.cx = this.FImages == null ? 2 : this.FImages.Width + 2;
      if (this.FImages != null && this.FImages.Height > state.Result.cy)
        state.Result.cy = this.FImages.Height;
      ApplyItemColors(ref state, this);
      if (state.Index <= length)
      {
        do
        {
          if (state.Text[state.Index - 1] == '\\')
          {
            FlushText(this, ref state);
            int tagEnd = state.Index + 1;
            while (tagEnd <= length && state.Text[tagEnd - 1] != '\\')
              ++tagEnd;
            // A backslash as the last character has no tag letter, so measuring stops at the text
            // flushed so far and the final column is not finished.
            if (state.Index == length)
              return state.Result;
            // state.Text[state.Index] is the character just after the backslash, because Index is
            // 1-based.
            switch (evriLin.Unit.ecUpCase(state.Text[state.Index]))
            {
              case 'I':
                imageIndex = Borland.Vcl.SysUtils.Unit.StrToInt(CopyStr(state.Text, state.Index + 2, tagEnd - state.Index - 2));
                break;
              case 'S':
                int styleIndex = Borland.Vcl.SysUtils.Unit.StrToInt(CopyStr(state.Text, state.Index + 2, tagEnd - state.Index - 2)) - 1;
                ApplyStyle(this, ref state, styleIndex);
                break;
              case 'T':
                FinishColumn(ref state, this);
                break;
            }
            state.Index = tagEnd;
            state.Key = tagEnd + 1;
          }
          ++state.Index;
        }
        while (state.Index <= length);
      }
      FlushText(this, ref state);
      FinishColumn(ref state, this);
      // The image is drawn last, centred vertically in the row, and only if its index names an
      // existing image.
      if (state.DoDraw && imageIndex >= 0 && this.FImages != null && imageIndex < this.FImages.Count)
        this.FImages.Draw(this.ListBox.Canvas, 1, 1 + (state.Rect.Top + state.Rect.Bottom - this.FImages.Height) / 2, imageIndex, true);
      return state.Result;
    }

    protected internal override TSize GetPopupSize() => this.FSize;

    public TAutoCompletePopup(Component AOwner)
      : base(AOwner)
    {
      // The popup timer is created here; Execute and TextChanged turn it off and on.
      this.FShortCut = (TShortCut) 16416;
      this.FTimer = new TTimer(null);
      this.FTimer.OnTimer = new TNotifyEvent(this.DoTimer);
      this.FTimer.Interval = 500U;
      this.FTimer.Enabled = false;
      this.FFont = new TFont();
      this.FItems = new TSyntMemoStrings();
      this.FDisplayItems = new TSyntMemoStrings();
      this.FIntItems = new TStringList();
      this.FIntDispItems = new TStringList();
      this.FSize.cx = 200;
      this.FSize.cy = 100;
      TecPopupListbox listBox = this.ListBox as TecPopupListbox;
      // The list box can be resized; CloseUp keeps the size the user sets.
      listBox.Sizable = true;
      listBox.OnDrawItem = new TDrawItemEvent(this.DrawItem);
      listBox.OnMeasureItem = new TMeasureItemEvent(this.MeasureItem);
      listBox.Style = TListBoxStyle.lbOwnerDrawVariable;
    }

    /// <summary>
    /// Disposed_ makes a second call do nothing, so the owned lists, timer and font are freed only
    /// once.
    /// </summary>
    public override void Dispose()
    {
      if (this.Disposed_)
        return;
      this.FItems.Free();
      this.FDisplayItems.Free();
      this.FTimer.Free();
      this.FFont.Free();
      this.FIntItems.Free();
      this.FIntDispItems.Free();
      base.Dispose();
      this.Disposed_ = true;
    }

    /// <summary>
    /// Refused when no memo is attached or text is selected. Otherwise the word start is taken at
    /// the caret and the list is shown at once, and any pending timer is cancelled.
    /// </summary>
    public override bool Execute()
    {
      this.FTimer.Enabled = false;
      bool result = this.SyntMemo != null && !this.SyntMemo.HaveSelection();
      if (result)
      {
        this.FStart = this.GetStartPosition(this.SyntMemo.CaretPos);
        this.ShowAutoComplete();
      }
      return result;
    }

    /// <summary>
    /// The popup's current size is saved only while it is visible, so a closed popup does not
    /// overwrite the remembered size.
    /// </summary>
    public override void CloseUp(bool Accept)
    {
      if (this.Visible)
      {
        this.FSize.cx = this.FPopup.Width;
        this.FSize.cy = this.FPopup.Height;
      }
      base.CloseUp(Accept);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGetAutoCompleteList get_OnGetAutoCompleteList() => this.FOnGetAutoCompleteList;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetAutoCompleteList(TGetAutoCompleteList Value) => this.FOnGetAutoCompleteList = Value;

    /// <summary>
    /// Each event holds a single handler. Adding replaces any earlier one, and removing clears it
    /// only when the same delegate is passed.
    /// </summary>
    public event TGetAutoCompleteList OnGetAutoCompleteList
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.set_OnGetAutoCompleteList(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        if ((object) this.get_OnGetAutoCompleteList() != (object) value)
          return;
        this.set_OnGetAutoCompleteList(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TBeforeAutoComplete get_OnBeforeComplete() => this.FOnBeforeComplete;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnBeforeComplete(TBeforeAutoComplete Value) => this.FOnBeforeComplete = Value;

    public event TBeforeAutoComplete OnBeforeComplete
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.set_OnBeforeComplete(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        if ((object) this.get_OnBeforeComplete() != (object) value)
          return;
        this.set_OnBeforeComplete(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAfterAutoComplete get_OnAfterComplete() => this.FOnAfterComplete;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAfterComplete(TAfterAutoComplete Value) => this.FOnAfterComplete = Value;

    public event TAfterAutoComplete OnAfterComplete
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.set_OnAfterComplete(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        if ((object) this.get_OnAfterComplete() != (object) value)
          return;
        this.set_OnAfterComplete(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDefineStartPosition get_OnDefineStartPos() => this.FOnDefineStartPos;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDefineStartPos(TDefineStartPosition Value) => this.FOnDefineStartPos = Value;

    public event TDefineStartPosition OnDefineStartPos
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.set_OnDefineStartPos(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        if ((object) this.get_OnDefineStartPos() != (object) value)
          return;
        this.set_OnDefineStartPos(null);
      }
    }

    [BrowsableAttribute(true)]
    public TStrings Items
    {
      get => GetItems();
      [param: In] set => SetItems(value);
    }

    [BrowsableAttribute(true)]
    public TStrings DisplayItems
    {
      get => GetDisplayItems();
      [param: In] set => SetDisplayItems(value);
    }

    [BrowsableAttribute(true)]
    public TImageList Images
    {
      get => this.FImages;
                    [param: In] set => this.SetImages(value);
    }

    [DefaultValue(500)]
    [BrowsableAttribute(true)]
    public int Delay
    {
      get => this.GetDelay();
                    [param: In] set => this.SetDelay(value);
    }

    [BrowsableAttribute(true)]
    public TSyntStyles Styles
    {
      get => this.FStyles;
                    [param: In] set => this.SetStyles(value);
    }

    [BrowsableAttribute(true)]
    public TFont Font
    {
      get => this.FFont;
                    [param: In] set => this.SetFont(value);
    }

    [DefaultValue(200)]
    [BrowsableAttribute(true)]
    public int Width
    {
      get => this.GetWidth();
                    [param: In] set => this.SetWidth(value);
    }

    [DefaultValue(100)]
    [BrowsableAttribute(true)]
    public int Height
    {
      get => this.GetHeight();
                    [param: In] set => this.SetHeight(value);
    }

    [BrowsableAttribute(true)]
    public string StartString
    {
      get => this.FStartString;
                    [param: In] set => this.SetStartString(value);
    }

    [DefaultValue((short) 0)]
    [BrowsableAttribute(true)]
    public TAutoCompleteSort SortType
    {
      get => this.FSortType;
      set => this.FSortType = value;
    }

    [BrowsableAttribute(true)]
    [DefaultValue((short) 0)]
    public bool FixedItemHeight
    {
      get => this.GetFixedH();
                    [param: In] set => this.SetFixedH(value);
    }

    [DefaultValue((short) 0)]
    [BrowsableAttribute(true)]
    public bool IntegralHeight
    {
      get => base.IntegralHeight;
                    [param: In] set => base.IntegralHeight = value;
    }

    [BrowsableAttribute(true)]
    [DefaultValue(17)]
    public int ItemHeight
    {
      get => base.ItemHeight;
                    [param: In] set => base.ItemHeight = value;
    }

    /// <summary>
    /// Copies Count characters from the 1-based position Index, clamping like Pascal Copy. An index
    /// below 1 counts as 1, and an index past the end or a Count of zero or less gives an empty
    /// string. Example: CopyStr("abc", 2, 9) returns "bc".
    /// </summary>
    private static string CopyStr(string S, int Index, int Count)
    {
      int length = S?.Length ?? 0;
      if (Index < 1)
        Index = 1;
      if (Index > length || Count <= 0)
        return "";
      if (Count > length - Index + 1)
        Count = length - Index + 1;
      return S.Substring(Index - 1, Count);
    }

    /// <summary>
    /// Resets the canvas to the popup font and the window or highlight colours; each style tag
    /// starts from this.
    /// </summary>
    private static void ApplyItemColors(ref ColumnDrawState State, TAutoCompletePopup Self)
    {
      TCanvas canvas = Self.ListBox.Canvas;
      canvas.Font = Self.FFont;
      if (State.IsSel)
      {
        canvas.Font.Color = TColor.clHighlightText;
        canvas.Brush.Color = TColor.clHighlight;
      }
      else
        canvas.Brush.Color = TColor.clWindow;
    }

    /// <summary>
    /// Applies style StIndex over the default colours. An index outside the style list leaves only
    /// the default colours. A custom font replaces the whole font, and other format types change
    /// only the style and colour. Highlight text colour is restored when the selection background
    /// shows through.
    /// </summary>
    private static void ApplyStyle(TAutoCompletePopup Self, ref ColumnDrawState State, int StIndex)
    {
      ApplyItemColors(ref State, Self);
      if (Self.FStyles == null || StIndex < 0 || StIndex >= Self.FStyles.Styles.Count)
        return;
      TSyntaxFormat format = Self.FStyles.Styles[StIndex];
      TCanvas canvas = Self.ListBox.Canvas;
      if (format.BgColor != TColor.clNone)
        canvas.Brush.Color = format.BgColor;
      if (format.FormatType == TFormatType.ftCustomFont)
      {
        canvas.Font = format.Font;
      }
      else
      {
        if (format.FormatType == TFormatType.ftFontAttr)
          canvas.Font.Style = format.Font.Style;
        if (format.FormatType != TFormatType.ftBackGround)
          canvas.Font.Color = format.Font.Color;
      }
      if (State.IsSel && canvas.Brush.Color == TColor.clHighlight)
        canvas.Font.Color = TColor.clHighlightText;
    }

    /// <summary>
    /// Records the widest width seen for the current column and pads Result.cx out to it, so the
    /// next column starts at the same x in every row. Example: a column measured 40 wide, when the
    /// widest is 60, adds 20. Column numbering then moves on and the running width restarts at
    /// zero.
    /// </summary>
    private static void FinishColumn(ref ColumnDrawState State, TAutoCompletePopup Self)
    {
      int[] columns = Self.FColumns;
      if ((columns != null ? columns.Length : 0) < State.ColumnIdx + 1)
      {
        int[] newColumns = new int[State.ColumnIdx + 1];
        if (columns != null && columns.Length > 0)
          Array.Copy(columns, newColumns, columns.Length);
        Self.FColumns = newColumns;
        Self.FColumns[State.ColumnIdx] = State.ColumnSize;
      }
      else if (Self.FColumns[State.ColumnIdx] < State.ColumnSize)
        Self.FColumns[State.ColumnIdx] = State.ColumnSize;
      State.Result.cx = State.Result.cx + Self.FColumns[State.ColumnIdx] - State.ColumnSize;
      State.ColumnIdx = State.ColumnIdx + 1;
      State.ColumnSize = 0;
    }

    /// <summary>
    /// Measures the pending text from Key up to just before Index and draws it at the current x
    /// when DoDraw is set. The row height and both widths grow by the text size.
    /// </summary>
    private static void FlushText(TAutoCompletePopup Self, ref ColumnDrawState State)
    {
      string text = CopyStr(State.Text, State.Key, State.Index - State.Key);
      if (string.IsNullOrEmpty(text))
        return;
      TSize size = evriLin.Unit.ecTextExtent(Self.ListBox.Canvas, text, 1, -1);
      if (size.cy > State.Result.cy)
        State.Result.cy = size.cy;
      if (State.DoDraw)
        evriLin.Unit.ecTextOut(Self.ListBox.Canvas, State.Result.cx, State.Rect.Top + 1, text);
      State.ColumnSize = State.ColumnSize + size.cx;
      State.Result.cx = State.Result.cx + size.cx;
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class PopupFactory : TSyntMemoPopupList.ListPopupFactory
    {
      public PopupFactory()
      {
        // Links the factory to TAutoCompletePopup and to the list-popup parent class object.
        this.FInstanceTypeHandle = typeof (TAutoCompletePopup).TypeHandle;
        this.FClassParent = TSyntMemoPopupList.ListPopupFactory.ListPopupClassObject;
      }

      static PopupFactory()
      {
        sy = new TAutoCompletePopup.PopupFactory();
        // Makes sure the static initialisation of TAutoCompletePopup has run when the factory is
        // first used.
        RuntimeHelpers.RunClassConstructor(typeof (TAutoCompletePopup).TypeHandle);
      }

      public override object CreateInstance(Component AOwner) => new TAutoCompletePopup(AOwner);
    }
  }
}
