/*
 * Shows a fixed number of rows from the lookup list dataset, highlights the row whose key field
 * equals the current key value, and lets the keyboard, mouse, scroll bar and an auto-scroll timer
 * move through the list and pick a new key. The visible rows are the records buffered by ListLink:
 * SetBounds derives FRowCount from the height and sizes the buffer to match, ListLinkDataChanged
 * copies the buffer's active record and record count into FRecordIndex and FRecordCount, and Paint
 * and GetKeyIndex step ListLink.ActiveRecord through the buffer and then put it back. Input
 * handlers move the dataset cursor with MoveBy, First or Last and then call SelectCurrent, which
 * passes the current record's key to SelectKeyValue while FLockPosition stops KeyValueChanged from
 * relocating the cursor. The scroll bar uses a coarse 0-to-4 scale rather than record positions,
 * and a mouse drag that leaves the client area is continued by a window timer that scrolls one
 * record per tick.
 */
namespace Borland.Vcl.DBCtrls
{
    using System;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using System.ComponentModel;
    using Borland.Vcl;
    using Borland.Vcl.Classes;
    using Borland.Vcl.Controls;
    using Borland.Vcl.Db;
    using Borland.Vcl.Forms;
    using Borland.Vcl.Graphics;
    using Borland.Vcl.Mask;
    using Borland.Vcl.Menus;
    using Borland.Vcl.Messages;
    using Borland.Vcl.SysUtils;
    using Borland.Vcl.Types;
    using Borland.Vcl.Variants;
    using Borland.Vcl.Windows;

    public partial class TDBLookupListBox : TDBLookupControl
    {
        /// <summary>
        /// Index of the dataset cursor's record within the ListLink buffer, cached by
        /// ListLinkDataChanged; it is the visible row the cursor sits on, and Paint and GetKeyIndex
        /// restore ListLink.ActiveRecord to it after reading other rows.
        /// </summary>
        internal int FRecordIndex;
        /// <summary>
        /// Number of records currently in the buffer, at most FRowCount; rows at or past this index
        /// are painted empty, and it is zero while the list is inactive.
        /// </summary>
        internal int FRecordCount;
        /// <summary>
        /// Visible row count, computed in SetBounds from the height and also used as
        /// ListLink.BufferCount.
        /// </summary>
        internal int FRowCount;
        /// <summary>
        /// Backing value for BorderStyle; CreateParams reads it when the window is created, so a
        /// change only takes effect through RecreateWnd.
        /// </summary>
        internal Borland.Vcl.Forms.TBorderStyle FBorderStyle;
        /// <summary>
        /// When set, MouseDown does not take the focus first, and Paint draws the focus rectangle
        /// on the selected row even without focus.
        /// </summary>
        internal bool FPopup;
        /// <summary>
        /// False only when the key value is null and the list cursor is at Bof; in that case Paint
        /// marks row 0 with the focus rectangle.
        /// </summary>
        internal bool FKeySelected;
        /// <summary>
        /// True from a left-button press until MouseUp or WM_CANCELMODE; MouseMove selects rows
        /// under the pointer only while it is set.
        /// </summary>
        internal bool FTracking;
        /// <summary>
        /// Whether the timer with id 1 is running, so StopTimer calls KillTimer only when there is
        /// a timer to kill.
        /// </summary>
        internal bool FTimerActive;
        /// <summary>
        /// Set only for the duration of SelectCurrent; while true, KeyValueChanged leaves the
        /// cursor where it is instead of relocating it.
        /// </summary>
        internal bool FLockPosition;
        /// <summary>
        /// Last unclamped Y from MouseMove, so TimerScroll can measure how far above or below the
        /// client area the pointer is.
        /// </summary>
        internal int FMousePos;
        /// <summary>
        /// Display text of the list field, captured in KeyValueChanged and returned by
        /// SelectedItem.
        /// </summary>
        internal string FSelectedItem;

        /// <summary>
        /// With a single border on new-style controls, CreateParams picks the client edge or
        /// WS_BORDER depending on Ctl3D, so the window is rebuilt; reassigning RowCount runs
        /// SetRowCount again so the height includes the new border size.
        /// </summary>
        [MessageMethod(Borland.Vcl.Messages.Unit.CM_CTL3DCHANGED)]
        public virtual void CMCtl3DChanged(ref TMessage Message)
        {
            if (Borland.Vcl.Controls.Unit.NewStyleControls && (BorderStyle == Borland.Vcl.Forms.TBorderStyle.bsSingle))
            {
                RecreateWnd();
                RowCount = RowCount;
            }
            base.CMCtl3DChanged(ref Message);
        }

        [MessageMethod(Borland.Vcl.Messages.Unit.CM_FONTCHANGED)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            base.CMFontChanged(ref Message);
            // The font sets the text height, so re-applying the height lets SetBounds recompute
            // FRowCount and the buffer size and snap the height to whole rows.
            Height = Height;
        }

        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            // A single border uses the sunken client edge (WS_EX_CLIENTEDGE) for 3D new-style
            // controls, and the flat window border (WS_BORDER) otherwise.
            if (FBorderStyle == Borland.Vcl.Forms.TBorderStyle.bsSingle)
                if (Borland.Vcl.Controls.Unit.NewStyleControls && Ctl3D)
                    Params.ExStyle = Params.ExStyle | Borland.Vcl.Windows.Unit.WS_EX_CLIENTEDGE;
                else
                    Params.Style = Params.Style | Borland.Vcl.Windows.Unit.WS_BORDER;
        }

        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            // The scroll range and position live in the window itself, so each newly created
            // window, including one from RecreateWnd, is brought in line with the buffer.
            UpdateScrollBar();
        }

        /// <summary>
        /// csDoubleClicks lets MouseDown see ssDouble. RowCount 7 sets Height to seven text rows
        /// plus the border, which SetBounds turns back into FRowCount 7.
        /// </summary>
        public TDBLookupListBox(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            ControlStyle = ControlStyle | TControlStyle.csDoubleClicks;
            Width = 121;
            FBorderStyle = Borland.Vcl.Forms.TBorderStyle.bsSingle;
            RowCount = 7;
            return;
        }

        /// <summary>
        /// An action counts as handled when the inherited handling takes it or, failing that, the
        /// data link does; a null FDataLink counts as not handled.
        /// </summary>
        public override bool ExecuteAction(TBasicAction Action)
        {
            return (!base.ExecuteAction(Action) && ((this.FDataLink == null) || !this.FDataLink.ExecuteAction(Action))) ? false : true;
        }

        /// <summary>
        /// Same rule as ExecuteAction, applied to updating an action's state.
        /// </summary>
        public override bool UpdateAction(TBasicAction Action)
        {
            return (!base.UpdateAction(Action) && ((this.FDataLink == null) || !this.FDataLink.UpdateAction(Action))) ? false : true;
        }

        /// <summary>
        /// Returns the buffer row whose key field equals FKeyValue, or -1 when the key is null or
        /// none of the FRecordCount rows match. Each row is read by pointing ListLink.ActiveRecord
        /// at it, and the active record is reset to FRecordIndex before comparing, so every exit
        /// leaves the buffer positioned as it was.
        /// </summary>
        internal int GetKeyIndex()
        {
            if (!Borland.Vcl.Variants.Unit.VarIsNull(FKeyValue))
            {
                for (int I = 0; I < FRecordCount; I++)
                {
                    ListLink.ActiveRecord = I;
                    object Value = FKeyField.Value;
                    ListLink.ActiveRecord = FRecordIndex;
                    if (Unit.VarEquals(Value, FKeyValue))
                        return I;
                }
            }
            return -1;
        }

        internal void SelectCurrent()
        {
            // KeyValueChanged checks this flag, so the cursor stays on the record being selected
            // instead of being moved by LocateKey or First; the finally clears it even if
            // SelectKeyValue throws.
            FLockPosition = true;
            try
            {
                SelectKeyValue(FKeyField.Value);
            }
            finally
            {
                FLockPosition = false;
            }
        }

        /// <summary>
        /// Y is clamped into the client area, so a drag above or below the list picks the top or
        /// bottom row. The row is Y divided by the text height, and the cursor moves by its
        /// distance from FRecordIndex: with text height 16, Y 50 gives row 3, and with FRecordIndex
        /// 1 that is MoveBy(2).
        /// </summary>
        internal void SelectItemAt(int X, int Y)
        {
            if (Y < 0)
                Y = 0;
            if (Y >= ClientHeight)
                Y = ClientHeight - 1;
            ListLink.DataSet.MoveBy(Y / GetTextHeight() - FRecordIndex);
            SelectCurrent();
        }

        /// <summary>
        /// Unchanged values are ignored; otherwise the window is rebuilt so CreateParams applies
        /// the new border bits, and RowCount is reassigned so the height covers the new border
        /// size.
        /// </summary>
        internal void SetBorderStyle(Borland.Vcl.Forms.TBorderStyle Value)
        {
            if (FBorderStyle != Value)
            {
                FBorderStyle = Value;
                RecreateWnd();
                RowCount = RowCount;
            }
        }

        /// <summary>
        /// Clamps to 1..100 and only sets Height; FRowCount itself is updated when that height
        /// reaches SetBounds. With 7 rows, text height 16 and a border of 4 the height becomes 116.
        /// </summary>
        internal void SetRowCount(int Value)
        {
            if (Value < 1)
                Value = 1;
            if (Value > 100)
                Value = 100;
            Height = Value * GetTextHeight() + GetBorderSize();
        }

        internal void StopTimer()
        {
            if (FTimerActive)
            {
                // Timer id 1 is the one TimerScroll arms with SetTimer.
                Borland.Vcl.Windows.Unit.KillTimer(Handle, 1);
                FTimerActive = false;
            }
        }

        /// <summary>
        /// Ends a drag by stopping auto-scroll and releasing mouse capture; when no drag is active
        /// it does nothing, so both MouseUp and WM_CANCELMODE may call it.
        /// </summary>
        internal void StopTracking()
        {
            if (FTracking)
            {
                StopTimer();
                FTracking = false;
                MouseCapture = false;
            }
        }

        /// <summary>
        /// Runs from MouseMove and on every WM_TIMER tick. With the pointer inside the client area
        /// it stops the timer; outside, it moves one record toward the pointer and rearms the timer
        /// with a delay of 200 ms less 15 ms per pixel of distance.
        /// </summary>
        internal void TimerScroll()
        {
            int Delta = 0;
            int Interval = 0;
            if (FMousePos < 0)
            {
                Delta = -1;
                Interval = -FMousePos;
            }
            if (FMousePos >= ClientHeight)
            {
                Delta = 1;
                // A pointer exactly at ClientHeight counts as 1 pixel below, matching the
                // above-the-top case where Y -1 is 1 pixel away.
                Interval = FMousePos - ClientHeight + 1;
            }
            if (Delta == 0)
                StopTimer();
            else
            {
                // MoveBy returns how many records it actually moved, so at either end of the
                // dataset it returns 0 and the selection is left alone.
                if (ListLink.DataSet.MoveBy(Delta) != 0)
                    SelectCurrent();
                // Example: 5 pixels outside gives 200 - 75 = 125 ms; from 14 pixels on the result
                // is negative and is floored to 0.
                Interval = 200 - Interval * 15;
                if (Interval < 0)
                    Interval = 0;
                // Calling SetTimer again with the same window and id 1 replaces the pending timer,
                // so each tick resets the delay rather than adding a second timer.
                Borland.Vcl.Windows.Unit.SetTimer(Handle, 1, (uint)Interval, null);
                FTimerActive = true;
            }
        }

        /// <summary>
        /// Only when the buffer is full (FRecordCount == FRowCount) does the bar get range 0..4,
        /// with position 0 at Bof, 4 at Eof and 2 otherwise; Bof is checked first, so a list at
        /// both ends shows 0. A list that fits in the window gets range 0..0. WMVScroll reads thumb
        /// positions on the same scale.
        /// </summary>
        internal unsafe void UpdateScrollBar()
        {
            int Max = 0;
            int Pos = 0;
            Max = 0;
            if (FRecordCount == FRowCount)
            {
                Max = 4;
                if (!ListLink.DataSet.Bof)
                    if (!ListLink.DataSet.Eof)
                        Pos = 2;
                    else
                        Pos = 4;
            }
            Borland.Vcl.Windows.tagSCROLLINFO Info = new Borland.Vcl.Windows.tagSCROLLINFO();
            Info.cbSize = (uint)sizeof(Borland.Vcl.Windows.tagSCROLLINFO);
            Info.fMask = Borland.Vcl.Windows.Unit.SIF_RANGE | Borland.Vcl.Windows.Unit.SIF_POS;
            // Write back only when the bar is unreadable or differs, so repeated data changes do
            // not keep resetting the bar. SIF_RANGE | SIF_POS covers range and position, and
            // SB_VERT is the vertical bar.
            if ((Borland.Vcl.Windows.Unit.GetScrollInfo(Handle, Borland.Vcl.Windows.Unit.SB_VERT, ref Info) == false) || ((Info.nPos != Pos) || (Info.nMax != Max)))
            {
                Info.nMin = 0;
                Info.nMax = Max;
                Info.nPos = Pos;
                Borland.Vcl.Windows.Unit.SetScrollInfo(Handle, Borland.Vcl.Windows.Unit.SB_VERT, ref Info, true);
            }
        }

        /// <summary>
        /// FRowCount comes from the requested height, with a minimum of one row: AHeight 120,
        /// border 4 and row height 16 give 116 / 16 = 7 rows, and the height passed on is 7 * 16 +
        /// 4 = 116.
        /// </summary>
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            int BorderSize = 0;
            int RowHeight = 0;
            BorderSize = GetBorderSize();
            RowHeight = GetTextHeight();
            FRowCount = (AHeight - BorderSize) / RowHeight;
            if (FRowCount < 1)
                FRowCount = 1;
            if (ListLink.BufferCount != FRowCount)
            {
                // Resizing the buffer changes which records it holds, so ListLinkDataChanged
                // recaches the index and count and updates the scroll bar and painting; this only
                // runs when the count actually changes.
                ListLink.BufferCount = FRowCount;
                ListLinkDataChanged();
            }
            base.SetBounds(ALeft, ATop, AWidth, FRowCount * RowHeight + BorderSize);
        }

        [MessageMethod(Borland.Vcl.Messages.Unit.WM_CANCELMODE)]
        public virtual void WMCancelMode(ref TWMNoParams Message)
        {
            // WM_CANCELMODE tells the window to give up modes such as mouse capture, so any drag
            // in progress ends here and its timer is killed.
            StopTracking();
            base.WMCancelMode(ref Message);
        }

        [MessageMethod(Borland.Vcl.Messages.Unit.WM_TIMER)]
        public virtual void WMTimer(ref TWMTimer Message)
        {
            // Each tick either scrolls one more record and rearms the timer, or stops it once the
            // pointer is back inside.
            TimerScroll();
            return;
        }

        [MessageMethod(Borland.Vcl.Messages.Unit.WM_VSCROLL)]
        public virtual void WMVScroll(ref TWMScroll Message)
        {
            // Scrolling moves only the dataset cursor and never calls SelectCurrent, so the key
            // value stays the same and its highlighted row may leave the view.
            SearchText = "";
            if (ListLink.DataSet != null)
                switch (Message.ScrollCode)
                {
                    case Borland.Vcl.Windows.Unit.SB_LINEUP:
                        // Lands one record above the top row: with FRecordIndex 3, MoveBy(-4)
                        // moves from row 3 to row -1.
                        ListLink.DataSet.MoveBy(-FRecordIndex - 1);
                        break;
                    case Borland.Vcl.Windows.Unit.SB_LINEDOWN:
                        // Lands one record below the bottom row: with FRecordCount 7 and
                        // FRecordIndex 3, MoveBy(4) reaches row 7, just past row 6.
                        ListLink.DataSet.MoveBy(FRecordCount - FRecordIndex);
                        break;
                    case Borland.Vcl.Windows.Unit.SB_PAGEUP:
                        // Moves to FRecordCount - 1 records above the top row: with index 3 and
                        // count 7, MoveBy(-9) reaches row -6.
                        ListLink.DataSet.MoveBy(-FRecordIndex - FRecordCount + 1);
                        break;
                    case Borland.Vcl.Windows.Unit.SB_PAGEDOWN:
                        // Moves to FRecordCount - 1 records below the bottom row: with index 3 and
                        // count 7, MoveBy(9) reaches row 12, six past row 6.
                        ListLink.DataSet.MoveBy(FRecordCount - FRecordIndex + FRecordCount - 2);
                        break;
                    case Borland.Vcl.Windows.Unit.SB_THUMBPOSITION:
                        // Thumb positions follow the 0..4 scale from UpdateScrollBar: 0 and 4 jump
                        // to the ends, 1 and 3 page like SB_PAGEUP and SB_PAGEDOWN, and the middle
                        // position 2 does nothing.
                        switch (Message.Pos)
                        {
                            case 0:
                                ListLink.DataSet.First();
                                break;
                            case 1:
                                ListLink.DataSet.MoveBy(-FRecordIndex - FRecordCount + 1);
                                break;
                            case 3:
                                ListLink.DataSet.MoveBy(FRecordCount - FRecordIndex + FRecordCount - 2);
                                break;
                            case 4:
                                ListLink.DataSet.Last();
                                break;
                        }
                        break;
                    case Borland.Vcl.Windows.Unit.SB_BOTTOM:
                        ListLink.DataSet.Last();
                        break;
                    case Borland.Vcl.Windows.Unit.SB_TOP:
                        ListLink.DataSet.First();
                        break;
                }
            return;
        }

        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            base.KeyDown(ref Key, Shift);
            // The inherited handling runs first with Key passed by reference, so if it sets Key to
            // 0 no case matches and nothing moves; without CanModify the keys are ignored here.
            if (CanModify())
            {
                int Delta = 0;
                switch (Key)
                {
                    case Borland.Vcl.Windows.Unit.VK_LEFT:
                    case Borland.Vcl.Windows.Unit.VK_UP:
                        Delta = -1;
                        break;
                    case Borland.Vcl.Windows.Unit.VK_RIGHT:
                    case Borland.Vcl.Windows.Unit.VK_DOWN:
                        Delta = 1;
                        break;
                    case Borland.Vcl.Windows.Unit.VK_PRIOR:
                        // Page keys move one row less than the visible count: with 7 rows, PgUp is
                        // -6 and PgDn is 6.
                        Delta = 1 - FRowCount;
                        break;
                    case Borland.Vcl.Windows.Unit.VK_NEXT:
                        Delta = FRowCount - 1;
                        break;
                    case Borland.Vcl.Windows.Unit.VK_HOME:
                        // Home and End use these values only as markers for First and Last below;
                        // they never reach MoveBy.
                        Delta = -2147483647;
                        break;
                    case Borland.Vcl.Windows.Unit.VK_END:
                        Delta = 2147483647;
                        break;
                }
                if (Delta != 0)
                {
                    SearchText = "";
                    if (Delta == -2147483647)
                        ListLink.DataSet.First();
                    else
                        if (Delta == 2147483647)
                            ListLink.DataSet.Last();
                    else
                    {
                        // Relative moves start from the selected record, not from the cursor. If
                        // the key's row is visible the cursor first moves onto it: with the key on
                        // row 4, FRecordIndex 0 and Down, MoveBy(4) then MoveBy(1) selects row 5.
                        int I = GetKeyIndex();
                        if (I >= 0)
                            ListLink.DataSet.MoveBy(I - FRecordIndex);
                        else
                        {
                            // When the key is not in the buffer, KeyValueChanged puts the cursor
                            // on its record, or on the first record if it cannot be located, and
                            // Delta becomes 0, so this key press selects that record instead of
                            // stepping past it.
                            KeyValueChanged();
                            Delta = 0;
                        }
                        ListLink.DataSet.MoveBy(Delta);
                    }
                    // Reached for Home and End as well, making whatever record the cursor now sits
                    // on the new selection.
                    SelectCurrent();
                }
            }
        }

        protected internal override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            // Each typed character goes to ProcessSearchKey after the inherited handling.
            ProcessSearchKey(Key);
        }

        /// <summary>
        /// While the list is active and the position is not locked, the cursor is moved to the
        /// key's record by LocateKey, falling back to First when that returns false. Under
        /// FLockPosition the cursor already sits on the record just selected and is left there.
        /// FSelectedItem is then read from the cursor's record, or set to "" when there is no list
        /// field.
        /// </summary>
        protected internal override void KeyValueChanged()
        {
            if (ListActive && !(FLockPosition || LocateKey()))
                ListLink.DataSet.First();
            if (FListField != null)
                FSelectedItem = FListField.DisplayText;
            else
                FSelectedItem = "";
            return;
        }

        protected internal override void ListLinkDataChanged()
        {
            if (ListActive)
            {
                // These cached values are what Paint, scrolling, key handling and mouse
                // hit-testing all work from, so they are refreshed on every data change.
                FRecordIndex = ListLink.ActiveRecord;
                FRecordCount = ListLink.RecordCount;
                // False only when the key is null and the cursor is at Bof, so Paint can mark row
                // 0 when nothing is chosen.
                FKeySelected = (!Borland.Vcl.Variants.Unit.VarIsNull(FKeyValue) || !ListLink.DataSet.Bof) ? true : false;
            }
            else
            {
                FRecordIndex = 0;
                FRecordCount = 0;
                FKeySelected = false;
            }
            // Work that needs the window runs only if it already exists, so a data change never
            // creates one; CreateWnd brings the scroll bar up to date later.
            if (HandleAllocated())
            {
                UpdateScrollBar();
                Invalidate();
            }
            return;
        }

        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            // Only the left button selects; other buttons go straight to the inherited handling.
            if (Button == TMouseButton.mbLeft)
            {
                SearchText = "";
                if (!FPopup)
                {
                    // A non-popup list takes the focus first, and if it did not get it, the method
                    // returns without selecting and without calling the inherited MouseDown.
                    SetFocus();
                    if (!HasFocus)
                        return;
                }
                if (CanModify())
                    if ((Shift & TShiftState.ssDouble) != 0)
                    {
                        // The double click counts only on the cursor's row, which the first click
                        // of the pair already selected: with text height 16, Y 40 is row 2.
                        if (FRecordIndex == Y / GetTextHeight())
                            DblClick();
                    }
                    else
                    {
                        // Capture keeps mouse messages coming when the pointer leaves the control,
                        // which the drag and auto-scroll in MouseMove depend on.
                        MouseCapture = true;
                        FTracking = true;
                        SelectItemAt(X, Y);
                    }
            }
            base.MouseDown(Button, Shift, X, Y);
        }

        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            if (FTracking)
            {
                // SelectItemAt clamps its own copy of Y, while FMousePos keeps the raw value so
                // TimerScroll can start, speed up or stop auto-scroll by distance.
                SelectItemAt(X, Y);
                FMousePos = Y;
                TimerScroll();
            }
            base.MouseMove(Shift, X, Y);
        }

        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (FTracking)
            {
                // Tracking stops before the final selection, so no timer tick can move the cursor
                // after the button is released.
                StopTracking();
                SelectItemAt(X, Y);
            }
            base.MouseUp(Button, Shift, X, Y);
        }

        /// <summary>
        /// Draws FRowCount rows, each one text row tall, top to bottom. For rows that hold a
        /// record, ListLink.ActiveRecord is switched to that row so its fields can be read, and the
        /// row is split into one column per list field; rows past FRecordCount are filled with the
        /// background.
        /// </summary>
        protected internal override void Paint()
        {
            Canvas.Font = Font;
            int SW = 0;
            int RH = 0;
            TField F = null;
            TRect R = new TRect();
            int W = 0;
            int O = 0;
            Classes.TAlignment A = Classes.TAlignment.taLeftJustify;
            string Text = "";
            bool Selected = false;
            SW = Canvas.TextWidth("0");
            RH = Canvas.TextHeight("0");
            int LastField = ListFields.Count - 1;
            // Column separators normally use clBtnFace, but when the background itself resolves to
            // that color they switch to clBtnShadow so they stay visible.
            if (Graphics.Unit.ColorToRGB(Color) != Graphics.Unit.ColorToRGB(Graphics.Unit.clBtnFace))
                Canvas.Pen.Color = Graphics.Unit.clBtnFace;
            else
                Canvas.Pen.Color = Graphics.Unit.clBtnShadow;
            for (int I = 0; I < FRowCount; I++)
            {
                if (Enabled)
                    Canvas.Font.Color = Font.Color;
                else
                    Canvas.Font.Color = Graphics.Unit.clGrayText;
                Canvas.Brush.Color = Color;
                // Before any key comparison, a row is selected only if it is row 0 and
                // FKeySelected is false, which puts the focus rectangle on the top row when no key
                // is chosen.
                Selected = ((FKeySelected || (I != 0)) ? false : true);
                R.Top = I * RH;
                R.Bottom = R.Top + RH;
                if (I < FRecordCount)
                {
                    ListLink.ActiveRecord = I;
                    // A null key never matches, so no row is highlighted while the key value is
                    // null.
                    if (!Borland.Vcl.Variants.Unit.VarIsNull(FKeyValue) && Unit.VarEquals(FKeyField.Value, FKeyValue))
                    {
                        Canvas.Font.Color = Graphics.Unit.clHighlightText;
                        Canvas.Brush.Color = Graphics.Unit.clHighlight;
                        Selected = true;
                    }
                    R.Right = 0;
                    for (int J = 0; J <= LastField; J++)
                    {
                        F = ListFields[J] as TField;
                        // Every column except the last is its field's DisplayWidth in "0" widths
                        // plus 4 pixels (DisplayWidth 10 with SW 7 gives 74), and the last column
                        // takes whatever client width remains.
                        if (J < LastField)
                            W = F.DisplayWidth * SW + 4;
                        else
                            W = ClientWidth - R.Right;
                        Text = F.DisplayText;
                        // Left-aligned text starts 2 pixels in, right-aligned ends 3 pixels before
                        // the edge, and centered text is split evenly: with W 74 and text 30 wide,
                        // right gives 41 and center gives 22.
                        O = 2;
                        A = F.Alignment;
                        // In right-to-left mode the field's alignment is mirrored before the
                        // offset is chosen.
                        if (UseRightToLeftAlignment())
                            Borland.Vcl.Controls.Unit.ChangeBiDiModeAlignment(ref A);
                        if (A == Classes.TAlignment.taRightJustify)
                            O = W - Canvas.TextWidth(Text) - 3;
                        else
                            if (A == Classes.TAlignment.taCenter)
                            O = (W - Canvas.TextWidth(Text)) / 2;
                        R.Left = R.Right;
                        R.Right = R.Right + W;
                        if (Borland.Vcl.SysUtils.Unit.SysLocale.MiddleEast)
                            ((TControlCanvas)Canvas).UpdateTextFlags();
                        // The text is clipped to this column's cell, so long values do not spill
                        // into the next column.
                        Canvas.TextRect(R, R.Left + O, R.Top, Text);
                        if (J < LastField)
                        {
                            // The separator sits on the column's right edge and the next column
                            // starts 1 pixel later; once that reaches the client width, the
                            // remaining fields are skipped.
                            Canvas.MoveTo(R.Right, R.Top);
                            Canvas.LineTo(R.Right, R.Bottom);
                            R.Right = R.Right + 1;
                            if (R.Right >= ClientWidth)
                                break;
                        }
                    }
                }
                R.Left = 0;
                R.Right = ClientWidth;
                if (I >= FRecordCount)
                    Canvas.FillRect(R);
                if (Selected)
                    if ((HasFocus) || FPopup)
                        Canvas.DrawFocusRect(R);
            }
            // Paint leaves ActiveRecord on the last row it read, so it is put back on the cursor's
            // row; with an empty buffer there is nothing to restore.
            if (FRecordCount != 0)
                ListLink.ActiveRecord = FRecordIndex;
        }

        /// <summary>
        /// The finally block runs even if the inherited update throws, so the cached state is
        /// always resynchronized: an active list goes through KeyValueChanged to relocate the
        /// cursor and refresh SelectedItem, and an inactive one through ListLinkDataChanged, which
        /// zeroes the counts.
        /// </summary>
        protected internal override void UpdateListFields()
        {
            try
            {
                base.UpdateListFields();
            }
            finally
            {
                if (ListActive)
                    KeyValueChanged();
                else
                    ListLinkDataChanged();
            }
        }

        /// <summary>
        /// The answer depends on the bound Field through DBUseRightToLeftAlignment; Paint uses it
        /// to mirror column alignment.
        /// </summary>
        public override bool UseRightToLeftAlignment()
        {
            return Unit.DBUseRightToLeftAlignment(this, Field);
        }

        /// <summary>
        /// Hidden from the property browser and forwarded unchanged to the inherited key value.
        /// </summary>
        [Browsable(false)]
        public new object KeyValue
        {
            get
            {
                return base.KeyValue;
            }

            set
            {
                base.KeyValue = value;
            }
        }

        /// <summary>
        /// Read-only; returns the text KeyValueChanged last stored.
        /// </summary>
        [Browsable(false)]
        public string SelectedItem
        {
            get
            {
                return FSelectedItem;
            }
        }

        /// <summary>
        /// Republished with browser and default-value attributes; like the other inherited
        /// properties below, each accessor only forwards to base.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(TAlign.alNone)]
        public new TAlign Align
        {
            get
            {
                return base.Align;
            }

            set
            {
                base.Align = value;
            }
        }

        public new TAnchors Anchors
        {
            get
            {
                return base.Anchors;
            }

            set
            {
                base.Anchors = value;
            }
        }

        /// <summary>
        /// The stored_ helpers below forward to the inherited versions, except stored_RowCount.
        /// </summary>
        public new bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        [Browsable(true)]
        [DefaultValue(15)]
        public new TBevelEdges BevelEdges
        {
            get
            {
                return base.BevelEdges;
            }

            set
            {
                base.BevelEdges = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(TBevelCut.bvRaised)]
        public new TBevelCut BevelInner
        {
            get
            {
                return base.BevelInner;
            }

            set
            {
                base.BevelInner = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(TBevelCut.bvLowered)]
        public new TBevelCut BevelOuter
        {
            get
            {
                return base.BevelOuter;
            }

            set
            {
                base.BevelOuter = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(TBevelKind.bkNone)]
        public new TBevelKind BevelKind
        {
            get
            {
                return base.BevelKind;
            }

            set
            {
                base.BevelKind = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(1)]
        public new TBevelWidth BevelWidth
        {
            get
            {
                return base.BevelWidth;
            }

            set
            {
                base.BevelWidth = value;
            }
        }

        public new TBiDiMode BiDiMode
        {
            get
            {
                return base.BiDiMode;
            }

            set
            {
                base.BiDiMode = value;
            }
        }

        public new bool stored_BiDiMode()
        {
            return base.stored_BiDiMode();
        }

        /// <summary>
        /// The setter goes through SetBorderStyle, which rebuilds the window when the value
        /// changes.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(Borland.Vcl.Forms.TBorderStyle.bsSingle)]
        public Borland.Vcl.Forms.TBorderStyle BorderStyle
        {
            get
            {
                return FBorderStyle;
            }

            set
            {
                SetBorderStyle(value);
            }
        }

        public new TColor Color
        {
            get
            {
                return base.Color;
            }

            set
            {
                base.Color = value;
            }
        }

        public new bool stored_Color()
        {
            return base.stored_Color();
        }

        [Browsable(true)]
        public new TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }

            set
            {
                base.Constraints = value;
            }
        }

        public new bool Ctl3D
        {
            get
            {
                return base.Ctl3D;
            }

            set
            {
                base.Ctl3D = value;
            }
        }

        public new bool stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }

        [Browsable(true)]
        public new string DataField
        {
            get
            {
                return base.DataField;
            }

            set
            {
                base.DataField = value;
            }
        }

        [Browsable(true)]
        public new TDataSource DataSource
        {
            get
            {
                return base.DataSource;
            }

            set
            {
                base.DataSource = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(TCursor.crDrag)]
        public new TCursor DragCursor
        {
            get
            {
                return base.DragCursor;
            }

            set
            {
                base.DragCursor = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(TDragKind.dkDrag)]
        public new TDragKind DragKind
        {
            get
            {
                return base.DragKind;
            }

            set
            {
                base.DragKind = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(TDragMode.dmManual)]
        public new TDragMode DragMode
        {
            get
            {
                return base.DragMode;
            }

            set
            {
                base.DragMode = value;
            }
        }

        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }

            set
            {
                base.Enabled = value;
            }
        }

        public new bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        public new TFont Font
        {
            get
            {
                return base.Font;
            }

            set
            {
                base.Font = value;
            }
        }

        public new bool stored_Font()
        {
            return base.stored_Font();
        }

        [Browsable(true)]
        [DefaultValue(TImeMode.imDontCare)]
        public new TImeMode ImeMode
        {
            get
            {
                return base.ImeMode;
            }

            set
            {
                base.ImeMode = value;
            }
        }

        [TImeName]
        [Browsable(true)]
        public new string ImeName
        {
            get
            {
                return base.ImeName;
            }

            set
            {
                base.ImeName = value;
            }
        }

        [Browsable(true)]
        public new string KeyField
        {
            get
            {
                return base.KeyField;
            }

            set
            {
                base.KeyField = value;
            }
        }

        [Browsable(true)]
        public new string ListField
        {
            get
            {
                return base.ListField;
            }

            set
            {
                base.ListField = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(0)]
        public new int ListFieldIndex
        {
            get
            {
                return base.ListFieldIndex;
            }

            set
            {
                base.ListFieldIndex = value;
            }
        }

        [Browsable(true)]
        public new TDataSource ListSource
        {
            get
            {
                return base.ListSource;
            }

            set
            {
                base.ListSource = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public new Borland.Vcl.Classes.TShortCut NullValueKey
        {
            get
            {
                return base.NullValueKey;
            }

            set
            {
                base.NullValueKey = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public new bool ParentBiDiMode
        {
            get
            {
                return base.ParentBiDiMode;
            }

            set
            {
                base.ParentBiDiMode = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        public new bool ParentColor
        {
            get
            {
                return base.ParentColor;
            }

            set
            {
                base.ParentColor = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public new bool ParentCtl3D
        {
            get
            {
                return base.ParentCtl3D;
            }

            set
            {
                base.ParentCtl3D = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public new bool ParentFont
        {
            get
            {
                return base.ParentFont;
            }

            set
            {
                base.ParentFont = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public new bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }

            set
            {
                base.ParentShowHint = value;
            }
        }

        [Browsable(true)]
        public new TPopupMenu PopupMenu
        {
            get
            {
                return base.PopupMenu;
            }

            set
            {
                base.PopupMenu = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        public new bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }

            set
            {
                base.ReadOnly = value;
            }
        }

        /// <summary>
        /// The getter returns what SetBounds computed, which may differ from the last value
        /// assigned: assigning 0 gives 1, and 150 gives 100.
        /// </summary>
        public int RowCount
        {
            get
            {
                return FRowCount;
            }

            set
            {
                SetRowCount(value);
            }
        }

        /// <summary>
        /// Always false; FRowCount is derived from the height in SetBounds, so the height alone
        /// reproduces it.
        /// </summary>
        public bool stored_RowCount()
        {
            return false;
        }

        public new bool ShowHint
        {
            get
            {
                return base.ShowHint;
            }

            set
            {
                base.ShowHint = value;
            }
        }

        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        [Browsable(true)]
        [DefaultValue(-1)]
        public new TTabOrder TabOrder
        {
            get
            {
                return base.TabOrder;
            }

            set
            {
                base.TabOrder = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public new bool TabStop
        {
            get
            {
                return base.TabStop;
            }

            set
            {
                base.TabStop = value;
            }
        }

        public new bool Visible
        {
            get
            {
                return base.Visible;
            }

            set
            {
                base.Visible = value;
            }
        }

        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }

        /// <summary>
        /// Each event property below locks on the control instance around the read or write of the
        /// inherited handler, and holds the lock only for that access.
        /// </summary>
        public new Borland.Vcl.Classes.TNotifyEvent OnClick
        {
            get
            {
                lock (this)
                {
                    return base.OnClick;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnClick = value;
                }
            }
        }

        public new bool stored_OnClick()
        {
            lock (this)
            {
                return base.stored_OnClick();
            }
        }

        public new TContextPopupEvent OnContextPopup
        {
            get
            {
                lock (this)
                {
                    return base.OnContextPopup;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnContextPopup = value;
                }
            }
        }

        /// <summary>
        /// MouseDown calls DblClick only when the double-clicked row is the cursor's row.
        /// </summary>
        public new Borland.Vcl.Classes.TNotifyEvent OnDblClick
        {
            get
            {
                lock (this)
                {
                    return base.OnDblClick;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnDblClick = value;
                }
            }
        }

        public new TDragDropEvent OnDragDrop
        {
            get
            {
                lock (this)
                {
                    return base.OnDragDrop;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnDragDrop = value;
                }
            }
        }

        public new TDragOverEvent OnDragOver
        {
            get
            {
                lock (this)
                {
                    return base.OnDragOver;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnDragOver = value;
                }
            }
        }

        public new TEndDragEvent OnEndDock
        {
            get
            {
                lock (this)
                {
                    return base.OnEndDock;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnEndDock = value;
                }
            }
        }

        public new TEndDragEvent OnEndDrag
        {
            get
            {
                lock (this)
                {
                    return base.OnEndDrag;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnEndDrag = value;
                }
            }
        }

        public new Borland.Vcl.Classes.TNotifyEvent OnEnter
        {
            get
            {
                lock (this)
                {
                    return base.OnEnter;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnEnter = value;
                }
            }
        }

        public new Borland.Vcl.Classes.TNotifyEvent OnExit
        {
            get
            {
                lock (this)
                {
                    return base.OnExit;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnExit = value;
                }
            }
        }

        /// <summary>
        /// The KeyDown override runs the inherited handling before navigating, so a handler that
        /// sets the key to zero also stops navigation.
        /// </summary>
        public new TKeyEvent OnKeyDown
        {
            get
            {
                lock (this)
                {
                    return base.OnKeyDown;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnKeyDown = value;
                }
            }
        }

        public new TKeyPressEvent OnKeyPress
        {
            get
            {
                lock (this)
                {
                    return base.OnKeyPress;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnKeyPress = value;
                }
            }
        }

        public new TKeyEvent OnKeyUp
        {
            get
            {
                lock (this)
                {
                    return base.OnKeyUp;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnKeyUp = value;
                }
            }
        }

        /// <summary>
        /// The MouseDown override calls the inherited handling last, after selecting a row, and
        /// skips it when focus could not be taken.
        /// </summary>
        public new TMouseEvent OnMouseDown
        {
            get
            {
                lock (this)
                {
                    return base.OnMouseDown;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnMouseDown = value;
                }
            }
        }

        /// <summary>
        /// During a drag the row under the pointer is already selected before the inherited
        /// MouseMove handling runs.
        /// </summary>
        public new TMouseMoveEvent OnMouseMove
        {
            get
            {
                lock (this)
                {
                    return base.OnMouseMove;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnMouseMove = value;
                }
            }
        }

        /// <summary>
        /// On release the drag is ended and the final row selected before the inherited MouseUp
        /// handling runs.
        /// </summary>
        public new TMouseEvent OnMouseUp
        {
            get
            {
                lock (this)
                {
                    return base.OnMouseUp;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnMouseUp = value;
                }
            }
        }

        public new TStartDockEvent OnStartDock
        {
            get
            {
                lock (this)
                {
                    return base.OnStartDock;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnStartDock = value;
                }
            }
        }

        public new TStartDragEvent OnStartDrag
        {
            get
            {
                lock (this)
                {
                    return base.OnStartDrag;
                }
            }

            set
            {
                lock (this)
                {
                    base.OnStartDrag = value;
                }
            }
        }
    }
}
