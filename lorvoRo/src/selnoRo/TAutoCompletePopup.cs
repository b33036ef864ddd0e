/*
 * Implements an autocompletion popup for a syntax memo. Configured Items and DisplayItems are
 * copied into the working lists FIntItems and FIntDispItems. OnGetAutoCompleteList may edit those
 * copies, and they may then be sorted in step, before the popup is shown at FStart. FStart comes
 * from GetStartPosition, called either by Execute or by TextChanged when typed text ends with
 * StartString; in the second case the timer and DoTimer open the popup after a delay. FillListBox
 * keeps the working items whose prefix matches the text between FStart and the caret. ParseItem
 * draws each row from backslash tags that pick images, styles and columns, with column widths
 * shared across rows in FColumns.
 */
using System;
using System.ComponentModel;
using evriLin;
using ixteLio;
using Borland.Delphi;
using Borland.Vcl;

namespace selnoRo
{
	public partial class TAutoCompletePopup : TSyntMemoPopupList, ixteLio.IecTextClient, ixteLio.IlorvoRoClient
    {
        #region items
        /// <summary>
        /// Closes any open popup without accepting, then copies the strings into FItems; the shown
        /// list changes only at the next ShowAutoComplete.
        /// </summary>
        internal void SetItems(TStrings Value)
        {
            CloseUp(false);
            FItems.Assign(Value);
        }
        #endregion

        #region show autocomplete window
        internal bool ShowAutoComplete()
        {
            // The working lists are rebuilt from the configured ones on every call, so edits made
            // by the handler never reach FItems or FDisplayItems.
            ListBox.Items.Clear();
            FIntItems.Assign(FItems);
            FIntDispItems.Assign(FDisplayItems);
            if (FOnGetAutoCompleteList != null)
            {
                // The handler gets the start position and may add, remove or replace entries in
                // either working list, so the two lists can end up with different lengths.
                FOnGetAutoCompleteList(this, FStart, FIntItems, FIntDispItems);
            }
            int I;
            if (FSortType != TAutoCompleteSort.asNone)
            {
                // Sorting works on a copy of the key list whose Objects hold each entry's original
                // index, so one permutation can reorder both working lists and keep item and
                // display text paired.
                var Tmp = new TStringList();
                try
                {
                    switch (FSortType)
                    {
                        case TAutoCompleteSort.asItems: 
                            Tmp.Assign(FIntItems); 
                            break;
                        case TAutoCompleteSort.asDisplayItems: 
                            Tmp.Assign(FIntDispItems); 
                            break;
                    }
                    // Example: items ["b","a"], display ["Bee","Ant"], asItems: Tmp is b(0), a(1);
                    // after Sort it is a(1), b(0), giving items ["a","b"] and display
                    // ["Ant","Bee"].
                    for (I = 0; I < Tmp.Count; I++)
                    {
                        Tmp.set_Objects(I, I);
                    }
                    Tmp.Sort();
                    var NewItem = new TStringList();
                    var NewDisp = new TStringList();
                    // The key list sets the count; a partner list shorter than it is padded with
                    // "" so both new lists have Tmp.Count entries.
                    for (I = 0; I < Tmp.Count; I++)
                    {
                        var J = (int) Tmp.get_Objects(I);
                        if (FIntItems.Count > J)
                        {
                            NewItem.Add(FIntItems[J]);
                        }
                        else
                        {
                            NewItem.Add("");
                        }
                        if (FIntDispItems.Count > J)
                        {
                            NewDisp.Add(FIntDispItems[J]);
                        }
                        else
                        {
                            NewDisp.Add("");
                        }
                    }
                    // Replaces the working lists with the sorted ones and frees the old ones; Tmp
                    // itself is freed in the finally block even if sorting throws.
                    var Swap = FIntItems;
                    FIntItems = NewItem;
                    Swap.Free(); Swap = FIntDispItems;
                    FIntDispItems = NewDisp;
                    Swap.Free();
                }
                finally
                { Tmp.Free(); }
            }
            // Success depends only on FIntItems; display texts alone never open the popup.
            var Result = FIntItems.Count > 0;
            if (Result)
            {
                ShowPopup(FStart, true);
            }
            return Result;
        }
        #endregion

        #region get filter
        /// <summary>
        /// Gives the text typed between FStart and the caret through S. The result is false when
        /// the caret is on another line, is left of FStart, or is past the end of the line.
        /// </summary>
        internal bool GetFilter(ref string S)
        {
            bool Result;
            var Pos = SyntMemo.CaretPos;
            if (Pos.Y != FStart.Y || Pos.X < FStart.X)
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            // Example: line "  foo", FStart.X = 2, caret X = 4 gives CopyStr(line, 3, 2) = "fo",
            // whose length 2 equals 4 - 2, so the result is true.
            if (Result)
            {
                // An empty memo counts as a match with an empty filter.
                if (SyntMemo.Lines.Count == 0)
                {
                    S = "";
                }
                else
                {
                    S = SyntMemo.Lines[Pos.Y];
                    if (FStart.X < (S?.Length ?? 0))
                    {
                        // Caret columns are zero-based and CopyStr is one-based, hence the + 1.
                        S = CopyStr(S, FStart.X + 1, Pos.X - FStart.X);
                    }
                    else
                    {
                        S = "";
                    }
                    // If the caret sits beyond the line's end, the copied text is shorter than the
                    // caret distance and the filter fails.
                    Result = S.Length == Pos.X - FStart.X;
                }
            }
            return Result;
        }
        #endregion

        #region get start position
        // search after start of current word...
        internal TPoint GetStartPosition(TPoint RefPos)
        {
            TPoint Result;
            // Moves left from RefPos while the preceding character passes IsLetter. If indices 4
            // to 9 pass and index 3 does not, a caret at X = 10 gives X = 4. An empty memo gives
            // (0, 0) without calling the handler.
            if (SyntMemo.Lines.Count == 0)
            {
                Result = Borland.Vcl.Units.Types.Point(0, 0);
            }
            else
            {
                Result = RefPos;
                var S = SyntMemo.Lines[Result.Y];
                // A column past the end of the line skips the walk and keeps RefPos as it is.
                if (Result.X <= (S?.Length ?? 0))
                {
                    while (Result.X > 0 && evriLin.Units.evriLin.IsLetter(S[Result.X - 1]))
                    {
                        Result.X -= 1;
                    }
                }
                // OnDefineStartPos may replace the computed position before it is used.
                if (FOnDefineStartPos != null)
                {
                    FOnDefineStartPos(this, ref Result);
                }
            }
            return Result;
        }
       #endregion

        #region fill popup with items
        /// <summary>
        /// Refills the list box with the rows whose item text starts with the current filter, then
        /// measures every row. The return value is GetFilter's outcome, not whether anything
        /// matched.
        /// </summary>
        internal bool FillListBox()
        {
            // BeginUpdate batches the changes, and EndUpdate in finally runs even if filtering or
            // measuring throws.
            ListBox.Items.BeginUpdate();
            try
            {
                string S = null;
                ListBox.Items.Clear();
                bool Result = GetFilter(ref S);
                if (Result)
                {
                    for (int I = 0; I < FIntItems.Count; I++)
                    {
                        var Item = FIntItems[I];
                        // Only items at least as long as the filter are tested, comparing the
                        // filter with the item's prefix of the same length through CompStr.
                        if ((Item?.Length ?? 0) >= S.Length)
                        {
                            if (evriLin.Units.evriLin.CompStr(S, CopyStr(FIntItems[I], 1, S.Length), true))
                            {
                                if (I < FIntDispItems.Count)
                                {
                                    // Rows carry no text, only the index into FIntItems as their
                                    // object; GetLBItem and GetItem turn that index into the text
                                    // that is drawn.
                                    ListBox.Items.AddObject("", I);
                                }
                                else
                                {
                                    ListBox.Items.AddObject("", I);
                                }
                            }
                        }
                    }
                }
                if (ListBox.Items.Count > 0)
                {
                    // The first match is preselected, so accepting without navigation takes it.
                    ListBox.ItemIndex = 0;
                }
                // When exactly one row remains and its text equals the typed filter under CompStr,
                // the popup accepts it at once.
                if (ListBox.Items.Count == 1 && evriLin.Units.evriLin.CompStr(GetLBItem(0), S, true))
                {
                    CloseUp(true);
                }
                
                {
                    // Column widths are reset here so that they are recomputed from the current
                    // matches alone.
                    var withBlock = this;
                    int[] tmpArray;
                    tmpArray = new int[0];
                    withBlock.FColumns = tmpArray;
                }
                // Measuring every row without drawing lets EndColumn record the widest part of
                // each column before any row is painted, so drawn columns line up.
                for (int I = 0; I < ListBox.Items.Count; I++)
                {
                    ParseItem(GetLBItem(I), Borland.Vcl.Units.Types.Rect(0, 0, 0, ListBox.ItemHeight), false, false);
                }
                return Result;
            }
            finally
            {
                ListBox.Items.EndUpdate();
            }
        }
        #endregion

        #region do timer
        /// <summary>
        /// Runs once the Delay after a StartString match. It shows the list only if the popup is
        /// closed and the caret is still inside the word from FStart, then stops the timer so it
        /// fires once.
        /// </summary>
        internal void DoTimer(object Sender)
        {
            string S = null;
            if (!FVisible && GetFilter(ref S))
            {
                ShowAutoComplete();
            }
            FTimer.Enabled = false;
        }
        #endregion

        #region Set Display Items
        /// <summary>
        /// Works like SetItems, for the display texts.
        /// </summary>
        internal void SetDisplayItems(TStrings Value)
        {
            CloseUp(false);
            FDisplayItems.Assign(Value);
        }
        #endregion

        #region Images
        
        internal void SetImages(TImageList Value)
        {
            // Registers for free notification, so Notification can drop the reference when the
            // image list is destroyed; the popup is closed first so no row is drawn with a changed
            // list.
            if (!object.Equals(FImages, Value))
            {
                CloseUp(false);
                FImages = Value;
                if (FImages != null)
                {
                    FImages.FreeNotification(this);
                }
            }
        }
        #endregion
        #region Delay
        internal int GetDelay()
        {
            // The delay is the timer interval in milliseconds, 500 unless changed.
            var Result = (int)FTimer.Interval;
            return Result;
        }

        internal void SetDelay(int Value)
        {
            FTimer.Interval = (uint)Value;
        }
        #endregion
        #region Styles
        internal void SetStyles(TSyntStyles Value)
        {
            // Same pattern as SetImages: close, swap the reference and ask to be notified when it
            // is freed.
            if (!object.Equals(FStyles, Value))
            {
                CloseUp(false);
                FStyles = Value;
                if (FStyles != null)
                    FStyles.FreeNotification(this);
            }
        }
        #endregion

        #region for IlorvoRoClient
        /// <summary>
        /// While the popup is open, every caret move refilters the list, and the popup closes
        /// without accepting once the caret leaves the word. It always returns false.
        /// </summary>
        internal bool CaretPosChanged()
        {
            bool Result = false;
            if (FVisible)
            {
                if (!FillListBox())
                {
                    CloseUp(false);
                }
            }
            return Result;
        }

        bool ixteLio.IlorvoRoClient.CaretPosChanged()
        {
            return this.CaretPosChanged();
        }


        internal void TextChanged(object Sender, int Pos, int Count, int LineChange)
        {
            int Length1;
            {
                var withBlock = FStartString;
                Length1 = withBlock?.Length ?? 0;
            }
            // Triggers only when StartString is non-empty, Count is positive and the
            // StartString-length text that ends at Pos + Count equals StartString. For example,
            // with StartString "." and Pos = 10, Count = 1, it reads SubString(11, 1).
            if (!string.IsNullOrEmpty(FStartString) && Count > 0 && Pos + Count >= Length1 && string.CompareOrdinal(SyntMemo.Lines.SubString(Pos + Count - Length1 + 1, Length1), FStartString) == 0)
            {
                // The start is taken from the caret position just after the changed text, so the
                // word typed after StartString becomes the filter.
                FStart = GetStartPosition(SyntMemo.StrPosToCaretPos(Pos + Count));
                // Switching the timer off and on restarts the countdown, so the delay runs from
                // the latest trigger.
                FTimer.Enabled = false;
                FTimer.Enabled = true;
            }
        }

        void ixteLio.IecTextClient.TextChanged(object Sender, int Pos, int Count, int LineChange)
        {
            this.TextChanged(Sender, Pos, Count, LineChange);
        }

        #endregion

        #region DrawItem
        /// <summary>
        /// Fills the row with the current brush, then lets ParseItem paint the text and image with
        /// the selection colors.
        /// </summary>
        internal void DrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
        {
            (Control as TListBox).Canvas.FillRect(Rect);
            ParseItem(GetLBItem(Index), Rect, true, (State & TOwnerDrawState.odSelected) != 0);
        }


        internal void MeasureItem(TWinControl Control, int Index, ref int Height)
        {
            // Variable row height is ParseItem's measured height plus 2, the same as GetItemSize.
            Height = GetItemSize(Index).cy;
        }
        #endregion

        #region Property Font
        internal void SetFont(TFont Value)
        {
            // Assign copies the font into the owned FFont, so the caller keeps ownership of Value.
            FFont.Assign(Value);
        }
        #endregion

        #region height & width
        internal int GetHeight()
        {
            var Result = FSize.cy;
            return Result;
        }

        internal int GetWidth()
        {
            var Result = FSize.cx;
            return Result;
        }

        internal void SetHeight(int Value)
        {
            // Width and height only change FSize; GetPopupSize uses them at the next show.
            FSize.cy = Value;
        }

        internal void SetWidth(int Value)
        {
            FSize.cx = Value;
        }

        #endregion

        #region Property StartString
        internal void SetStartString(string Value)
        {
            // An empty StartString keeps TextChanged from ever triggering.
            FStartString = Value;
        }
        #endregion

        #region Property DisplayItems
        internal TStrings GetDisplayItems()
        {
            var Result = FDisplayItems;
            return Result;
        }
        #endregion

        #region Property Items
        internal TStrings GetItems()
        {
            var Result = FItems;
            return Result;
        }

        /// <summary>
        /// Prefers the display text for an index, then the item text, and returns "" for a negative
        /// or out-of-range index. Display texts are what ParseItem parses, so they may carry
        /// backslash tags.
        /// </summary>
        internal string GetItem(int Index)
        {
            string Result = "";
            if (Index >= 0)
            {
                if (Index < FIntDispItems.Count)
                {
                    Result = FIntDispItems[Index];
                }
                else if (Index < FIntItems.Count)
                {
                    Result = FIntItems[Index];
                }
            }
            return Result;
        }

        internal string GetLBItem(int Index)
        {
            string Result;
            if (Index >= 0 && Index < ListBox.Items.Count)
            {
                // The row's object is the FIntItems index stored by FillListBox.
                Result = GetItem((int)ListBox.Items.get_Objects(Index));
            }
            else
            {
                Result = "";
            }
            return Result;
        }
        #endregion

        #region Property FixedHeight
        internal bool GetFixedH()
        {
            // Fixed style uses ItemHeight for every row; variable style asks MeasureItem.
            var Result = ListStyle == TListBoxStyle.lbOwnerDrawFixed;
            return Result;
        }

        internal void SetFixedH(bool Value)
        {
            if (Value)
            {
                ListStyle = TListBoxStyle.lbOwnerDrawFixed;
            }
            else
            {
                ListStyle = TListBoxStyle.lbOwnerDrawVariable;
            }
        }
        #endregion

        #region PreparePopup
        /// <summary>
        /// Override from the base popup: sets the list font, fills the list, and enforces a minimum
        /// client size of one row high and 30 pixels wide when the fill succeeds.
        /// </summary>
        protected internal override bool PreparePopup()
        {
            ListBox.Font = FFont;
            bool Result = FillListBox();
            if (Result)
            {
                if (ListBox.ClientHeight < ListBox.ItemHeight)
                {
                    ListBox.ClientHeight = ListBox.ItemHeight;
                }
                if (ListBox.ClientWidth < 30)
                {
                    ListBox.ClientWidth = 30;
                }
            }
            return Result;
        }
        #endregion

        #region AccpetValue
        /// <summary>
        /// Replaces the word at FStart with the chosen item's FIntItems text, not its display text.
        /// The selection starts at FStart and extends over letters, and at least up to the caret.
        /// </summary>
        protected internal override void AcceptValue()
        {
            if (ListBox.ItemIndex >= 0)
            {
                var Caret = SyntMemo;
                // Forces msNormal selection mode before the selection is set.
                Caret.SelectMode = lorvoRo.TSyntSelectionMode.msNormal;
                int I;
                if (Caret.Lines.Count > 0)
                {
                    string S = Caret.Lines[FStart.Y];
                    I = 0;
                    if (FStart.X < (S?.Length ?? 0))
                    {
                        while (FStart.X + I < S.Length && (evriLin.Units.evriLin.IsLetter(S[FStart.X + I + 1 - 1]) || FStart.X + I < Caret.CaretPos.X))
                        {
                            I = I + 1;
                        }
                    }
                    // With an empty memo no selection is made and the text is inserted at the
                    // caret.
                    Caret.SetSelection(Caret.CaretPosToStrPos(FStart), I);
                }
                // The index is valid because FillListBox stores only indices below
                // FIntItems.Count.
                string Item = FIntItems[(int)ListBox.Items.get_Objects(ListBox.ItemIndex)];
                if (FOnBeforeComplete != null)
                {
                    // OnBeforeComplete may rewrite the text by reference; OnAfterComplete receives
                    // the text that was actually inserted.
                    FOnBeforeComplete(this, ref Item);
                }
                Caret.InsertText(Item);
                if (FOnAfterComplete != null)
                {
                    FOnAfterComplete(this, Item);
                }
            }
        }
        #endregion

        #region ParentWndProc - обработчик клавиш 
        protected internal override void ParentWndProc(ref Borland.Vcl.TMessage Message)
        {
            // For message number 258, whose WParam is read as a character, a character that
            // IsLetterA rejects refilters the list and closes the popup. It accepts only if the
            // filter still holds and rows remain. The message then goes on to the base handler.
            if (Message.Msg == 258 && !evriLin.Units.evriLin.IsLetterA((char)Message.WParam))
            {
                CloseUp(FillListBox() && ListBox.Items.Count > 0);
            }
            base.ParentWndProc(ref Message);
        }
        #endregion

        #region Notification
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            // On removal, the matching reference is cleared after closing, so no later row is
            // drawn with a freed style or image list.
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (object.Equals(AComponent, FStyles))
                {
                    CloseUp(false);
                    FStyles = null;
                }
                if (object.Equals(AComponent, FImages))
                {
                    CloseUp(false);
                    FImages = null;
                }
            }
        }
        #endregion

        #region GetItemSize
        protected internal TSize GetItemSize(int Index)
        {
            // Measures without drawing, with the rectangle one ItemHeight tall. ParseItem starts
            // at that height minus 2, so adding 2 gives at least ItemHeight, e.g. 15 + 2 = 17 for
            // the default.
            TSize Result = ParseItem(GetLBItem(Index), Borland.Vcl.Units.Types.Rect(0, 0, 0, ListBox.ItemHeight), false, false);
            Result.cy = Result.cy + 2;
            return Result;
        }
        #endregion

        #region ParseItem
        /// <summary>
        /// Each backslash opens a tag that runs to the next backslash. \I&lt;n&gt;\ picks an image,
        /// \S&lt;n&gt;\ applies style n (one-based), \T\ ends a column, and other tag letters are
        /// skipped. Text between tags is output with the current font. It returns the width and
        /// height, and draws only when DoDraw is set.
        /// </summary>
        protected internal TSize ParseItem(string S, TRect Rect, bool DoDraw, bool IsSel)
        {
            var byRef = default(ColumnMeasureState);
            byRef.IsSel = IsSel;
            byRef.DoDraw = DoDraw;
            byRef.Rect = Rect;
            byRef.S = S;
            byRef.I = 1;
            byRef.K = 1;
            int Para;
            var ImageIdx = -1;
            byRef.ColumnIdx = 0;
            byRef.ColumnSize = 0;
            int Length = byRef.S?.Length ?? 0;
            // The starting height is the rectangle height minus 2, or the image height if taller.
            byRef.Result.cy = byRef.Rect.Bottom - byRef.Rect.Top - 2;
            if (FImages != null)
            {
                byRef.Result.cx = FImages.Width + 2;
                if (FImages.Height > byRef.Result.cy)
                {
                    byRef.Result.cy = FImages.Height;
                }
            }
            else
            {
                byRef.Result.cx = 2;
            }
            // Each row starts from the default colors for its selection state, so a style from the
            // previous row does not carry over.
            ApplyDefaultColors(ref byRef, this);
            if (byRef.I <= Length)
            {
                do
                {
                    // Example "\S2\foo\T\bar": the tag at 1 to 4 applies style index 1, "foo" is
                    // output when the backslash at 8 is reached, the tag at 8 to 10 ends column 0,
                    // and "bar" is output after the loop.
                    if (byRef.S[byRef.I - 1] == '\\')
                    {
                        OutputText(this, ref byRef);
                        Para = byRef.I + 1;
                        // Without a closing backslash, Para runs to Length + 1 and the rest of the
                        // string is taken as the tag's argument.
                        while (Para <= Length && byRef.S[Para - 1] != '\\')
                        {
                            Para += 1;
                        }
                        // A backslash as the final character returns the size so far at once,
                        // skipping the last EndColumn and any image drawing.
                        if (byRef.I == Length)
                        {
                            return byRef.Result;
                        }
                        switch (evriLin.Units.evriLin.ecUpCase(byRef.S[byRef.I + 1 - 1]) )
                        {
                            case 'I':
                                ImageIdx = Borland.Vcl.Units.SysUtils.StrToInt(CopyStr(byRef.S, byRef.I + 2, Para - byRef.I - 2));
                                break;
                            case 'S':
                                ApplyStyle(this, ref byRef, Borland.Vcl.Units.SysUtils.StrToInt(CopyStr(byRef.S, byRef.I + 2, Para - byRef.I - 2)) - 1);
                                break;
                            case 'T':
                                EndColumn(ref byRef, this);
                                break;
                        }
                        // K moves past the closing backslash so the next text segment starts after
                        // the tag.
                        byRef.I = Para;
                        byRef.K = Para + 1;
                    }
                    byRef.I = byRef.I + 1;
                } while (byRef.I <= Length);
            }
            OutputText(this, ref byRef);
            EndColumn(ref byRef, this);
            if (byRef.DoDraw && ImageIdx >= 0 && FImages != null && ImageIdx < FImages.Count)
            {
                // The image sits at x = 1, vertically centred: Top 0, Bottom 17 and a 16-pixel
                // image give y = 1 + 1/2 = 1.
                FImages.Draw(ListBox.Canvas, 1, 1 + (byRef.Rect.Top + byRef.Rect.Bottom - FImages.Height) / 2, ImageIdx, true);
            }
            return byRef.Result;
        }
        #endregion

        #region GetPopupSize
        protected internal override TSize GetPopupSize()
        {
            // Returns the remembered size, which CloseUp updates from the user's resizing.
            var Result = FSize;
            return Result;
        }
        #endregion

        #region constructors & destructors
        public TAutoCompletePopup(Component AOwner) : base(AOwner)
        {
            // Ctrl+Space
            FShortCut = (TShortCut)16416;

            // The timer has no owner and is freed in Dispose; it starts disabled and runs only
            // after TextChanged enables it.
            FTimer = new TTimer(null);
            FTimer.OnTimer = DoTimer;
            FTimer.Interval = 500;
            FTimer.Enabled = false;

            FFont = new TFont();
            FItems = new TSyntMemoStrings();
            FDisplayItems = new TSyntMemoStrings();
            FIntItems = new TStringList();
            FIntDispItems = new TStringList();

            // Default popup size 200 by 100, matching the DefaultValue attributes of Width and
            // Height.
            FSize.cx = 200;
            FSize.cy = 100;
            // The list box is assumed to be a TecPopupListbox; it is made sizable and owner-drawn
            // with variable row heights, so DrawItem and MeasureItem handle every row.
            var LBox = ListBox as TecPopupListbox;
            LBox.Sizable = true;
            LBox.OnDrawItem = DrawItem;
            LBox.OnMeasureItem = MeasureItem;
            LBox.Style = TListBoxStyle.lbOwnerDrawVariable;
        }

        public override void Dispose()
        {
            // Disposed_ guards against freeing the owned lists, timer and font twice.
            if (!Disposed_)
            {
                FItems.Free();
                FDisplayItems.Free();
                FTimer.Free();
                FFont.Free();
                FIntItems.Free();
                FIntDispItems.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        #endregion

        #region Execute
        public override bool Execute()
        {
            // Stops a pending timer so it cannot reopen the popup after this call.
            FTimer.Enabled = false;
            bool Result;
            // Refuses when no memo is attached or text is selected. Otherwise the result is true
            // even if ShowAutoComplete finds no items.
            if (SyntMemo == null || SyntMemo.HaveSelection())
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            if (Result)
            {
                FStart = GetStartPosition(SyntMemo.CaretPos);
                ShowAutoComplete();
            }
            return Result;
        }
        #endregion

        #region CloseUp
        public override void CloseUp(bool Accept)
        {
            // Saves the popup's current size before closing, so a user resize is kept for the next
            // show.
            if (Visible)
            {
                FSize.cx = FPopup.Width;
                FSize.cy = FPopup.Height;
            }
            base.CloseUp(Accept);
        }
        #endregion

        #region events
        /// <summary>
        /// Single-handler event: add replaces any existing handler, and remove clears it only when
        /// given the same delegate. The Synchronized accessors lock on this instance.
        /// </summary>
        public event TGetAutoCompleteList OnGetAutoCompleteList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetAutoCompleteList(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnGetAutoCompleteList() == (object)value)
                {
                    set_OnGetAutoCompleteList(null);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TGetAutoCompleteList get_OnGetAutoCompleteList()
        {
            TGetAutoCompleteList Result = FOnGetAutoCompleteList;
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetAutoCompleteList(TGetAutoCompleteList Value)
        {
            FOnGetAutoCompleteList = Value;
        }

        /// <summary>
        /// Same single-handler pattern; this handler receives the item text by reference before
        /// insertion.
        /// </summary>
        public event TBeforeAutoComplete OnBeforeComplete
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnBeforeComplete(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnBeforeComplete() == (object)value)
                {
                    set_OnBeforeComplete(null);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TBeforeAutoComplete get_OnBeforeComplete()
        {
            TBeforeAutoComplete Result = FOnBeforeComplete;
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnBeforeComplete(TBeforeAutoComplete Value)
        {
            FOnBeforeComplete = Value;
        }

        /// <summary>
        /// Same pattern; this handler is told the text after insertion.
        /// </summary>
        public event TAfterAutoComplete OnAfterComplete
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnAfterComplete(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnAfterComplete() == (object)value)
                {
                    set_OnAfterComplete(null);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TAfterAutoComplete get_OnAfterComplete()
        {
            TAfterAutoComplete Result = FOnAfterComplete;
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnAfterComplete(TAfterAutoComplete Value)
        {
            FOnAfterComplete = Value;
        }

        /// <summary>
        /// Same pattern; this handler may move the start position computed in GetStartPosition.
        /// </summary>
        public event TDefineStartPosition OnDefineStartPos
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnDefineStartPos(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnDefineStartPos() == (object)value)
                {
                    set_OnDefineStartPos(null);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDefineStartPosition get_OnDefineStartPos()
        {
            TDefineStartPosition Result = FOnDefineStartPos;
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDefineStartPos(TDefineStartPosition Value)
        {
            FOnDefineStartPos = Value;
        }
        #endregion

        #region published properties
        // Published Properties
        [System.ComponentModel.Browsable(true)]
        public TStrings Items
        {
            // The getter returns the owned list itself, while the setter copies through SetItems
            // and closes the popup.
            get
            {
                TStrings Result = GetItems();
                return Result;
            }
            set
            {
                SetItems(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TStrings DisplayItems
        {
            get
            {
                TStrings Result = GetDisplayItems();
                return Result;
            }
            set
            {
                SetDisplayItems(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TImageList Images
        {
            get
            {
                TImageList Result = FImages;
                return Result;
            }
            set
            {
                SetImages(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(500)]
        public int Delay
        {
            get
            {
                int Result = GetDelay();
                return Result;
            }
            set
            {
                SetDelay(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TSyntStyles Styles
        {
            get
            {
                TSyntStyles Result = FStyles;
                return Result;
            }
            set
            {
                SetStyles(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TFont Font
        {
            get
            {
                TFont Result = FFont;
                return Result;
            }
            set
            {
                SetFont(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(200)]
        public int Width
        {
            get
            {
                int Result = GetWidth();
                return Result;
            }
            set
            {
                SetWidth(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(100)]
        public int Height
        {
            get
            {
                int Result = GetHeight();
                return Result;
            }
            set
            {
                SetHeight(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string StartString
        {
            get
            {
                string Result = FStartString;
                return Result;
            }
            set
            {
                SetStartString(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public TAutoCompleteSort SortType
        {
            get
            {
                TAutoCompleteSort Result = FSortType;
                return Result;
            }
            // The new order takes effect at the next ShowAutoComplete.
            set
            {
                FSortType = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public bool FixedItemHeight
        {
            get
            {
                bool Result = GetFixedH();
                return Result;
            }
            set
            {
                SetFixedH(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public new bool IntegralHeight
        {
            get
            {
                bool Result = base.IntegralHeight;
                return Result;
            }
            set
            {
                base.IntegralHeight = value;
            }
        }


        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(17)]
        public new int ItemHeight
        {
            get
            {
                int Result = base.ItemHeight;
                return Result;
            }
            set
            {
                base.ItemHeight = value;
            }
        }
        #endregion
    }

    public partial class TAutoCompletePopup
 {
        /// <summary>
        /// One-based substring. An index below 1 is treated as 1, the count is cut to what remains,
        /// and null text, a count of zero or less, or an index past the end give "". Example:
        /// CopyStr("abc", 2, 5) returns "bc".
        /// </summary>
        private static string CopyStr(string S, int Index, int Count)
        {
            int Len = S?.Length ?? 0;
            if (Index < 1)
            {
                Index = 1;
            }
            if (Count <= 0 || Index > Len)
            {
                return "";
            }
            if (Count > Len - Index + 1)
            {
                Count = Len - Index + 1;
            }
            return S.Substring(Index - 1, Count);
        }

        private static void ApplyDefaultColors(ref ColumnMeasureState b, TAutoCompletePopup Self)
        {
            // Resets the canvas to FFont. Selected rows get highlight colors, while unselected
            // rows change only the brush, keeping FFont's color.
            var Cv = Self.ListBox.Canvas;
            Cv.Font = Self.FFont;
            if (b.IsSel)
            {
                Cv.Font.Color = Borland.Vcl.Units.Graphics.clHighlightText;
                Cv.Brush.Color = Borland.Vcl.Units.Graphics.clHighlight;
            }
            else
            {
                Cv.Brush.Color = Borland.Vcl.Units.Graphics.clWindow;
            }
        }

        private static void ApplyStyle(TAutoCompletePopup Self, ref ColumnMeasureState b, int StIndex)
        {
            // Defaults are reapplied first, so styles never stack, and an out-of-range index
            // leaves only the defaults.
            ApplyDefaultColors(ref b, Self);
            if (Self.FStyles != null && StIndex >= 0 && StIndex < Self.FStyles.Styles.Count)
            {
                var Ft = Self.FStyles.Styles[StIndex];
                if (Ft.BgColor != Borland.Vcl.Units.Graphics.clNone)
                {
                    Self.ListBox.Canvas.Brush.Color = Ft.BgColor;
                }
                // ftCustomFont replaces the whole font, ftFontAttr copies the font style and
                // color, and other types except ftBackGround copy only the color.
                if (object.Equals(Ft.FormatType, ixteLio.TFormatType.ftCustomFont))
                {
                    Self.ListBox.Canvas.Font = Ft.Font;
                }
                else
                {
                    if (object.Equals(Ft.FormatType, ixteLio.TFormatType.ftFontAttr))
                    {
                        Self.ListBox.Canvas.Font.Style = Ft.Font.Style;
                    }
                    if (!object.Equals(Ft.FormatType, ixteLio.TFormatType.ftBackGround))
                    {
                        Self.ListBox.Canvas.Font.Color = Ft.Font.Color;
                    }
                }
                // On a selected row whose style kept the highlight background, the text is set
                // back to the highlight text color.
                if (b.IsSel && Self.ListBox.Canvas.Brush.Color == Borland.Vcl.Units.Graphics.clHighlight)
                {
                    Self.ListBox.Canvas.Font.Color = Borland.Vcl.Units.Graphics.clHighlightText;
                }
            }
        }

        private static void EndColumn(ref ColumnMeasureState b, TAutoCompletePopup Self)
        {
            // Grows FColumns to hold this column, keeping existing widths, and records the widest
            // width seen for it.
            if ((Self.FColumns != null ? Self.FColumns.Length : 0) < b.ColumnIdx + 1)
            {
                {
                    var withBlock = Self;
                    int[] tmpArray;

                    tmpArray = new int[b.ColumnIdx + 1];
                    if (withBlock.FColumns != null)
                    {
                        System.Array.Copy(withBlock.FColumns, tmpArray, System.Math.Min(withBlock.FColumns.Length, tmpArray.Length));
                    }
                    withBlock.FColumns = tmpArray;
                }
                Self.FColumns[b.ColumnIdx] = b.ColumnSize;
            }
            else if (Self.FColumns[b.ColumnIdx] < b.ColumnSize)
            {
                Self.FColumns[b.ColumnIdx] = b.ColumnSize;
            }
            // Pads the row width to the widest width of this column, so the next column starts at
            // a common x. Example: widths 40, then 25 in another row: FColumns[0] stays 40 and the
            // second row gains 15.
            b.Result.cx = b.Result.cx + Self.FColumns[b.ColumnIdx] - b.ColumnSize;
            b.ColumnIdx = b.ColumnIdx + 1;
            b.ColumnSize = 0;
        }

        private static void OutputText(TAutoCompletePopup Self, ref ColumnMeasureState b)
        {
            TSize Sz;
            string St;
            // The pending segment runs from K up to but not including I; an empty segment changes
            // nothing.
            St = CopyStr(b.S, b.K, b.I - b.K);
            if (string.CompareOrdinal(St, "") != 0)
            {
                // Measuring always happens, so the same code serves both the measuring pass and
                // drawing; the row height grows to the tallest segment.
                Sz = evriLin.Units.evriLin.ecTextExtent(Self.ListBox.Canvas, St, 1, -1);
                if (Sz.cy > b.Result.cy)
                {
                    b.Result.cy = Sz.cy;
                }
                if (b.DoDraw)
                {
                    // Text is drawn at the current width, one pixel below the rectangle top, then
                    // the row and column widths advance by the segment width.
                    evriLin.Units.evriLin.ecTextOut(Self.ListBox.Canvas, b.Result.cx, b.Rect.Top + 1, St);
                }
                b.ColumnSize = b.ColumnSize + Sz.cx;
                b.Result.cx = b.Result.cx + Sz.cx;
            }
        }
 }
}
