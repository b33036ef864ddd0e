/*
 * Binds a masked edit control to one dataset field through a TFieldDataLink. The link's four
 * callbacks carry data both ways: DataChange, EditingChange and ActiveChange move field state into
 * the control, and UpdateData writes the edited text back. Key, clipboard and change handlers call
 * FDataLink.Edit or Modified before text changes, so the record enters edit mode first. CMExit
 * posts the edit through UpdateRecord and keeps focus if posting fails. FFocused and FAlignment
 * are shared by DataChange, SetFocused and WMPaint. They decide whether the native edit draws the
 * text or WMPaint draws it itself with the field's alignment.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Db;
using Borland.Vcl.DBCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Mask;
using Borland.Vcl.Menus;
using Borland.Vcl.Messages;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;
using Borland.Vcl.Windows;

namespace Borland.Vcl.DBCtrls
{
    public partial class TDBEdit : Borland.Vcl.Mask.TCustomMaskEdit, IDataControl
    {
        /// <summary>
        /// Canvas used only by the custom painting branch of WMPaint. It is created on first use,
        /// its Handle holds the paint DC only while that paint runs, and Destroy frees it.
        /// </summary>
        internal Borland.Vcl.Controls.TControlCanvas FCanvas;
        /// <summary>
        /// The one link to the bound field; every field read and write goes through it. The
        /// constructor creates it and wires its callbacks. Destroy frees it and leaves null, which
        /// is why Notification, ExecuteAction and UpdateAction test it for null.
        /// </summary>
        internal Borland.Vcl.Db.TFieldDataLink FDataLink;
        /// <summary>
        /// Alignment last copied from the bound field, or taLeftJustify when none is bound. WMPaint
        /// and SetFocused use it to decide whether the control must paint its own text.
        /// </summary>
        internal Borland.Vcl.Classes.TAlignment FAlignment;
        /// <summary>
        /// True between CMEnter and CMExit. DataChange reads it to choose the editable Text of the
        /// field over its DisplayText.
        /// </summary>
        internal bool FFocused;

        /// <summary>
        /// Called through the link's OnActiveChange. It clears a MaxLength that was copied from the
        /// field size, so the next DataChange can take the size of whatever field is then bound.
        /// </summary>
        internal void ActiveChange(object Sender)
        {
            this.ResetMaxLength();
        }

        /// <summary>
        /// Called through the link's OnDataChange to load the current field value, mask and
        /// alignment into the control.
        /// </summary>
        internal void DataChange(object Sender)
        {
            if (this.FDataLink.Field != null)
            {
                // When the field's alignment differs from the stored one, the edit text is cleared
                // before the new alignment is kept for WMPaint.
                if (this.FAlignment != this.FDataLink.Field.Alignment)
                {
                    base.EditText = "";
                    this.FAlignment = this.FDataLink.Field.Alignment;
                }
                // The field's EditMask replaces the control's mask on every data change, so while
                // a field is bound any mask set on the control is overwritten.
                base.EditMask = this.FDataLink.Field.EditMask;
                // csDesigning in ComponentState marks design time; MaxLength is taken from the field
                // size only outside it, and only when MaxLength is still 0, so a width set by hand
                // is never overwritten.
                if (((int)Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & (int)Borland.Vcl.Classes.TComponentState.csDesigning) == 0)
                {
                    switch (this.FDataLink.Field.DataType)
                    {
                        case Borland.Vcl.Db.TFieldType.ftString:
                        case Borland.Vcl.Db.TFieldType.ftWideString:
                            if (this.MaxLength == 0)
                                this.MaxLength = this.FDataLink.Field.Size;
                            break;
                    }
                }
                // Only a focused control on a modifiable link shows Field.Text, the form meant for
                // editing. Otherwise DisplayText is shown.
                if (this.FFocused && this.FDataLink.CanModify)
                    base.Text = this.FDataLink.Field.Text;
                else
                {
                    // If the link is mid-edit with FModified set, Modified is set back to true
                    // after EditText is assigned. This keeps a pending change flagged on the
                    // control.
                    base.EditText = this.FDataLink.Field.DisplayText;
                    if (this.FDataLink.Editing && this.FDataLink.FModified)
                        base.Modified = true;
                }
            }
            else
            {
                // With no field bound, alignment and mask fall back to defaults. At design time
                // the component's Name is shown so the control can be told apart on the form.
                this.FAlignment = Borland.Vcl.Classes.TAlignment.taLeftJustify;
                base.EditMask = "";
                if (((int)Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & (int)Borland.Vcl.Classes.TComponentState.csDesigning) != 0)
                    base.EditText = base.Name;
                else
                    base.EditText = "";
            }
        }

        /// <summary>
        /// The underlying edit is writable only while the link reports Editing. The constructor
        /// starts it read-only. This is base.ReadOnly, separate from the public ReadOnly property,
        /// which maps to the link.
        /// </summary>
        internal void EditingChange(object Sender)
        {
            base.ReadOnly = !this.FDataLink.Editing;
        }

        internal string GetDataField()
        {
            return this.FDataLink.FieldName;
        }

        internal Borland.Vcl.Db.TDataSource GetDataSource()
        {
            return this.FDataLink.DataSource;
        }

        internal Borland.Vcl.Db.TField GetField()
        {
            return this.FDataLink.Field;
        }

        /// <summary>
        /// Returns the link's ReadOnly flag, not the edit's own state. The edit's state follows
        /// EditingChange and CMEnter instead.
        /// </summary>
        internal bool GetReadOnly()
        {
            return this.FDataLink.ReadOnly;
        }

        /// <summary>
        /// Computes the text offsets that WMPaint uses when it draws the text itself.
        /// </summary>
        internal Borland.Vcl.Types.TPoint GetTextMargins()
        {
            int margin;
            uint dc;
            uint oldFont;
            Borland.Vcl.Types.TPoint result;

            // With new-style controls, the base margin is 0, 1 or 2 by border and 3D style. X adds
            // the low 16 bits of the value returned by SendMessage 212 to that margin.
            if (Borland.Vcl.Controls.Unit.NewStyleControls)
            {
                if (this.BorderStyle == Borland.Vcl.Forms.TBorderStyle.bsNone)
                    margin = 0;
                else if (this.Ctl3D)
                    margin = 1;
                else
                    margin = 2;
                result.X = ((int)Borland.Vcl.Windows.Unit.SendMessage(this.Handle, 212, (uint)0, (int)0) & 65535) + margin;
                result.Y = margin;
            }
            else
            {
                // Otherwise the margin is a quarter of the smaller of the system font height and
                // the control font height, with integer division. For example, heights 16 and 13
                // give 13 / 4 = 3, so X = Y = 3. With no border both are 0.
                if (this.BorderStyle == Borland.Vcl.Forms.TBorderStyle.bsNone)
                    margin = 0;
                else
                {
                    // A screen DC is borrowed. The system metrics are read before the control's
                    // font is selected. The old font is put back before the DC is released, so the
                    // DC is returned as it was received.
                    dc = Borland.Vcl.Windows.Unit.GetDC(0);
                    Borland.Vcl.Windows.tagTEXTMETRIC sysMetrics;
                    Borland.Vcl.Windows.Unit.GetTextMetrics(dc, out sysMetrics);
                    oldFont = Borland.Vcl.Windows.Unit.SelectObject(dc, this.Font.Handle);
                    Borland.Vcl.Windows.tagTEXTMETRIC fontMetrics;
                    Borland.Vcl.Windows.Unit.GetTextMetrics(dc, out fontMetrics);
                    Borland.Vcl.Windows.Unit.SelectObject(dc, oldFont);
                    Borland.Vcl.Windows.Unit.ReleaseDC(0, dc);
                    margin = sysMetrics.tmHeight;
                    if (margin > fontMetrics.tmHeight)
                        margin = fontMetrics.tmHeight;
                    margin = margin / 4;
                }
                result.X = margin;
                result.Y = margin;
            }
            return result;
        }

        /// <summary>
        /// Undoes an automatic MaxLength. It clears MaxLength only when the value equals the Size
        /// of the string field found by name in the dataset. For example, a field of size 30 with
        /// MaxLength 30 becomes 0, while MaxLength 20 is kept. A hand-set value equal to the size
        /// is also cleared.
        /// </summary>
        internal void ResetMaxLength()
        {
            if (this.MaxLength > 0 && this.DataSource != null && this.DataSource.DataSet != null)
            {
                Borland.Vcl.Db.TField boundField = this.DataSource.DataSet.FindField(this.DataField);
                if (boundField != null)
                {
                    switch (boundField.DataType)
                    {
                        case Borland.Vcl.Db.TFieldType.ftString:
                        case Borland.Vcl.Db.TFieldType.ftWideString:
                            if (boundField.Size == this.MaxLength)
                                this.MaxLength = 0;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The reset runs before the name changes so MaxLength is compared with the old field. Run
        /// afterwards, it would compare with the new one. At design time it is skipped, so a
        /// designed MaxLength is kept.
        /// </summary>
        internal void SetDataField([In] string Value)
        {
            if (((int)Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & (int)Borland.Vcl.Classes.TComponentState.csDesigning) == 0)
                this.ResetMaxLength();
            this.FDataLink.FieldName = Value;
        }

        /// <summary>
        /// Assigns the data source unless the link's data source is fixed and the component is
        /// loading. FreeNotification is registered even if the assignment was skipped, so
        /// Notification hears when the source is freed.
        /// </summary>
        internal void SetDataSource(Borland.Vcl.Db.TDataSource Value)
        {
            // csLoading in ComponentState marks loading; a fixed data source can be assigned only
            // while loading.
            if (!this.FDataLink.DataSourceFixed || ((int)Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & (int)Borland.Vcl.Classes.TComponentState.csLoading) == 0)
                this.FDataLink.DataSource = Value;
            if (Value != null)
                Value.FreeNotification(this);
        }

        /// <summary>
        /// Acts only on a real change of focus state. A repaint is requested when the alignment is
        /// not left and the edit has no mask. FDataLink.Reset is then called so the shown text is
        /// reloaded for the new focus state.
        /// </summary>
        internal void SetFocused(bool Value)
        {
            if (this.FFocused != Value)
            {
                this.FFocused = Value;
                if (this.FAlignment != Borland.Vcl.Classes.TAlignment.taLeftJustify && !base.IsMasked)
                    this.Invalidate();
                this.FDataLink.Reset();
            }
        }

        internal void SetReadOnly(bool Value)
        {
            this.FDataLink.ReadOnly = Value;
        }

        /// <summary>
        /// Called through the link's OnUpdateData. ValidateEdit checks the masked text before
        /// anything reaches the field. An error from it or from the Field.Text conversion
        /// propagates to the caller, such as CMExit.
        /// </summary>
        internal void UpdateData(object Sender)
        {
            this.ValidateEdit();
            this.FDataLink.Field.Text = base.Text;
        }

        /// <summary>
        /// Enters edit mode before the base handler removes the text.
        /// </summary>
        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.WM_CUT)]
        public virtual void WMCut(ref Borland.Vcl.Messages.TMessage Message)
        {
            this.FDataLink.Edit();
            base.WMCut(ref Message);
        }

        /// <summary>
        /// Enters edit mode before the base handler inserts clipboard text.
        /// </summary>
        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.WM_PASTE)]
        public virtual void WMPaste(ref Borland.Vcl.Messages.TMessage Message)
        {
            this.FDataLink.Edit();
            base.WMPaste(ref Message);
        }

        /// <summary>
        /// Enters edit mode, then hands the message to DefaultHandler for default window processing
        /// instead of a base WMUndo. The message is boxed because DefaultHandler takes an object by
        /// reference, and the result is copied back.
        /// </summary>
        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.WM_UNDO)]
        public virtual void WMUndo(ref Borland.Vcl.Messages.TMessage Message)
        {
            this.FDataLink.Edit();
            object boxedMessage = Message;

            this.DefaultHandler(ref boxedMessage);
            Message = boxedMessage as Borland.Vcl.Messages.TMessage;
        }

        /// <summary>
        /// SetFocused(true) runs before the base handler, so the editable text is already loaded
        /// during the base entry processing. Under a Far East system locale, the edit is made
        /// writable on entry whenever the link can modify, without waiting for EditingChange.
        /// </summary>
        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.CM_ENTER)]
        public virtual void CMEnter(ref Borland.Vcl.Messages.TWMNoParams Message)
        {
            this.SetFocused(true);
            base.CMEnter(ref Message);
            if (Borland.Vcl.SysUtils.Unit.SysLocale.FarEast && this.FDataLink.CanModify)
                base.ReadOnly = false;
        }

        /// <summary>
        /// Posts the pending edit when focus leaves. On failure the text is selected, focus is
        /// taken back and the exception is rethrown. SetFocused(false), CheckCursor and DoExit then
        /// do not run, so the user stays in the control with the bad value.
        /// </summary>
        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.CM_EXIT)]
        public virtual void CMExit(ref Borland.Vcl.Messages.TWMNoParams Message)
        {
            try
            {
                this.FDataLink.UpdateRecord();
            }
            catch (System.Exception ex)
            {
                // A RuntimeWrappedException is unwrapped, so the stored object is the thrown
                // object itself rather than its wrapper.
                object exceptObject = ex;
                if (exceptObject is System.Runtime.CompilerServices.RuntimeWrappedException)
                    exceptObject = ((System.Runtime.CompilerServices.RuntimeWrappedException)exceptObject).WrappedException;
                Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = exceptObject;
                this.SelectAll();
                this.SetFocus();
                throw;
            }
            this.SetFocused(false);
            this.CheckCursor();
            this.DoExit();
        }

        /// <summary>
        /// Either lets the native edit paint or draws the text itself, so that right or centre
        /// alignment and paint copies show correctly.
        /// </summary>
        [Borland.Delphi.System.MessageMethod(Borland.Vcl.Messages.Unit.WM_PAINT)]
        public virtual void WMPaint(ref Borland.Vcl.Messages.TWMPaint Message)
        {
            Borland.Vcl.Windows.tagPAINTSTRUCT paintStruct = default(Borland.Vcl.Windows.tagPAINTSTRUCT);
            paintStruct.__Initialize__();
            Borland.Vcl.Controls.TControlCanvas canvas;
            uint dc;
            Borland.Vcl.Classes.TAlignment alignment;
            int left;
            uint exStyle;
            Borland.Vcl.Types.TPoint margins;
            Borland.Vcl.Types.TRect rect;
            string text;

            // Alignment is mirrored for right-to-left use before it is used both to choose the
            // branch and to place the text.
            alignment = this.FAlignment;
            if (this.UseRightToLeftAlignment())
                Borland.Vcl.Controls.Unit.ChangeBiDiModeAlignment(ref alignment);
            // Left-aligned or focused text, outside csPaintCopy, is drawn by the
            // native edit control; every other case is painted here so that right or centre
            // alignment shows while the control is unfocused.
            if ((alignment == Borland.Vcl.Classes.TAlignment.taLeftJustify || this.FFocused) && ((int)this.ControlState & (int)Borland.Vcl.Controls.TControlState.csPaintCopy) == 0)
            {
                // For right-to-left controls under a Middle East locale, the extended style is
                // rebuilt. The 4096, 8192 and 16384 bits are cleared; 8192 is added for
                // right-to-left reading, 16384 for a right-to-left scroll bar, and the AlignStyle
                // entry for the alignment is added. The style is written back only when it
                // differs, which avoids a needless SetWindowLong.
                if (Borland.Vcl.SysUtils.Unit.SysLocale.MiddleEast && this.HandleAllocated() && this.IsRightToLeft())
                {
                    exStyle = (uint)(Borland.Vcl.Windows.Unit.GetWindowLong(this.Handle, -20) & -4097 & -8193 & -16385);
                    if (this.UseRightToLeftReading())
                        exStyle = exStyle | 8192;
                    if (this.UseRightToLeftScrollBar())
                        exStyle = exStyle | 16384;
                    exStyle = exStyle | Borland.Vcl.Controls.Unit.AlignStyle[this.UseRightToLeftAlignment() ? 1 : 0, (int)alignment];
                    if (Borland.Vcl.Windows.Unit.GetWindowLong(this.Handle, -20) != (int)exStyle)
                        Borland.Vcl.Windows.Unit.SetWindowLong(this.Handle, -20, (int)exStyle);
                }
                base.WMPaint(ref Message);
                return;
            }
            // The canvas is created on the first custom paint and reused afterwards.
            if (this.FCanvas == null)
            {
                this.FCanvas = new Borland.Vcl.Controls.TControlCanvas();
                this.FCanvas.Control = this;
            }
            // A zero DC in the message means this handler owns the paint cycle and calls
            // BeginPaint itself. A DC supplied by the caller is used as given, and EndPaint is
            // then skipped in the finally block.
            dc = Message.DC;
            if (dc == 0)
                dc = Borland.Vcl.Windows.Unit.BeginPaint(this.Handle, out paintStruct);
            this.FCanvas.Handle = dc;
            try
            {
                this.FCanvas.Font = this.Font;
                canvas = this.FCanvas;
                rect = this.ClientRect;
                // The frame is drawn by hand only without new-style 3D look and with a single
                // border. The rectangle is then shrunk by 1 on each side so the text cannot cover
                // the frame.
                if (!Borland.Vcl.Controls.Unit.NewStyleControls || !this.Ctl3D)
                {
                    if (this.BorderStyle == Borland.Vcl.Forms.TBorderStyle.bsSingle)
                    {
                        canvas.Brush.Color = Borland.Vcl.Graphics.TColor.clWindowFrame;
                        canvas.FrameRect(rect);
                        Borland.Vcl.Windows.Unit.InflateRect(ref rect, -1, -1);
                    }
                }
                canvas.Brush.Color = this.Color;
                if (!this.Enabled)
                    canvas.Font.Color = Borland.Vcl.Graphics.TColor.clGrayText;
                // Under csPaintCopy the field's display text is painted with
                // CharCase applied here, because the edit text may not match the field then.
                if (((int)this.ControlState & (int)Borland.Vcl.Controls.TControlState.csPaintCopy) != 0 && this.FDataLink.Field != null)
                {
                    text = this.FDataLink.Field.DisplayText;
                    switch (this.CharCase)
                    {
                        case Borland.Vcl.StdCtrls.TEditCharCase.ecUpperCase:
                            text = Borland.Vcl.SysUtils.Unit.UpperCase(text);
                            break;
                        case Borland.Vcl.StdCtrls.TEditCharCase.ecLowerCase:
                            text = Borland.Vcl.SysUtils.Unit.LowerCase(text);
                            break;
                    }
                }
                else
                    text = base.EditText;
                // A password character replaces every character: with '*', "abc" becomes "***",
                // and null text becomes an empty string.
                if (this.PasswordChar != '\0')
                    text = Borland.Delphi.System.Unit.StringOfChar(this.PasswordChar, text != null ? text.Length : 0);
                margins = this.GetTextMargins();
                // The left edge for the text is chosen from the alignment. Right alignment with
                // ClientWidth 100, TextWidth 40 and margins.X 3 gives 100 - 40 - 3 - 1 = 56.
                // Centre alignment gives (100 - 40) / 2 = 30 and ignores the margins. Left
                // alignment uses margins.X.
                switch (alignment)
                {
                    case Borland.Vcl.Classes.TAlignment.taLeftJustify:
                        left = margins.X;
                        break;
                    case Borland.Vcl.Classes.TAlignment.taRightJustify:
                        left = this.ClientWidth - canvas.TextWidth(text) - margins.X - 1;
                        break;
                    default:
                        left = (this.ClientWidth - canvas.TextWidth(text)) / 2;
                        break;
                }
                if (Borland.Vcl.SysUtils.Unit.SysLocale.MiddleEast)
                    canvas.UpdateTextFlags();
                // TextRect clips the text to the frame-adjusted rectangle, with the top offset
                // taken from margins.Y.
                canvas.TextRect(rect, left, margins.Y, text);
            }
            finally
            {
                // The canvas handle is cleared even if drawing throws, so the canvas never keeps a
                // DC after the paint ends.
                this.FCanvas.Handle = (uint)0;
                if (Message.DC == 0)
                    Borland.Vcl.Windows.Unit.EndPaint(this.Handle, ref paintStruct);
            }
        }

        /// <summary>
        /// Returns the link that the data-aware plumbing reaches through IDataControl.
        /// </summary>
        protected internal Borland.Vcl.Db.TDataLink GetDataLink()
        {
            return this.FDataLink;
        }

        Borland.Vcl.Db.TDataLink Borland.Vcl.DBCtrls.IDataControl.GetDataLink()
        {
            return this.GetDataLink();
        }

        /// <summary>
        /// The link is told of the modification before the base change processing runs, so the
        /// record is already flagged by the time change handlers run.
        /// </summary>
        protected internal override void Change()
        {
            this.FDataLink.Modified();
            base.Change();
        }

        /// <summary>
        /// Text may change only if the link can enter edit mode. A dataset that refuses editing
        /// therefore blocks typing.
        /// </summary>
        protected internal override bool EditCanModify()
        {
            return this.FDataLink.Edit();
        }

        protected internal override void KeyDown(ref ushort Key, Borland.Vcl.Classes.TShiftState Shift)
        {
            base.KeyDown(ref Key, Shift);
            // Delete (VK_DELETE) and Shift+Insert (VK_INSERT with ssShift) change text without a KeyPress,
            // so they put the record into edit mode here.
            if ((Key == Borland.Vcl.Windows.Unit.VK_DELETE) || (Key == Borland.Vcl.Windows.Unit.VK_INSERT && ((int)Shift & (int)Borland.Vcl.Classes.TShiftState.ssShift) != 0))
                this.FDataLink.Edit();
        }

        /// <summary>
        /// The base runs first, so a key-press handler can change or zero Key before it is checked
        /// here.
        /// </summary>
        protected internal override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            // A printable character (code 32 or above) that the field rejects gives a beep and
            // becomes 0. For example, a letter typed into a field that rejects it is swallowed,
            // and the zeroed key does not start editing below.
            if (Key >= 32 && this.FDataLink.Field != null)
            {
                if (!this.FDataLink.Field.IsValidChar(Key))
                {
                    Borland.Vcl.Windows.Unit.MessageBeep(0);
                    Key = '\0';
                }
            }
            // Backspace and characters 22 and 24 change text, so they enter edit mode. Character
            // 27 reloads the field value, selects all and is swallowed. Any other printable
            // character enters edit mode.
            switch (Key)
            {
                case '\b':
                case (char)22:
                case (char)24:
                    this.FDataLink.Edit();
                    break;
                case (char)27:
                    this.FDataLink.Reset();
                    this.SelectAll();
                    Key = '\0';
                    break;
                default:
                    if ((int)Key >= 32)
                        this.FDataLink.Edit();
                    break;
            }
        }

        /// <summary>
        /// After streaming, a MaxLength equal to the field size is cleared. At design time
        /// DataChange is called directly, so the control shows its Name or its field right away.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            this.ResetMaxLength();
            if (((int)Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & (int)Borland.Vcl.Classes.TComponentState.csDesigning) != 0)
                this.DataChange(this);
        }

        /// <summary>
        /// When the bound data source is removed, DataSource is cleared so the link does not keep a
        /// freed component. The null test covers a link already freed by Destroy.
        /// </summary>
        protected internal override void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == Borland.Vcl.Classes.TOperation.opRemove && this.FDataLink != null)
            {
                if (object.Equals(AComponent, this.DataSource))
                    this.DataSource = null;
            }
        }

        /// <summary>
        /// Reverts the text to the field's value and selects all of it, as character 27 does in
        /// KeyPress.
        /// </summary>
        protected internal override void Reset()
        {
            this.FDataLink.Reset();
            this.SelectAll();
        }

        /// <summary>
        /// The edit starts read-only until the link reports editing. csReplicatable allows paint
        /// copies, which WMPaint draws from the field's DisplayText. The link is wired to the four
        /// callbacks that keep the control and the field in step.
        /// </summary>
        public TDBEdit(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            base.ReadOnly = true;
            base.ControlStyle = base.ControlStyle | Borland.Vcl.Controls.TControlStyle.csReplicatable;
            this.FDataLink = new Borland.Vcl.Db.TFieldDataLink();
            this.FDataLink.Control = this;
            this.FDataLink.set_OnDataChange(new Borland.Vcl.Classes.TNotifyEvent(this.DataChange));
            this.FDataLink.set_OnEditingChange(new Borland.Vcl.Classes.TNotifyEvent(this.EditingChange));
            this.FDataLink.set_OnUpdateData(new Borland.Vcl.Classes.TNotifyEvent(this.UpdateData));
            this.FDataLink.set_OnActiveChange(new Borland.Vcl.Classes.TNotifyEvent(this.ActiveChange));
        }

        /// <summary>
        /// The Disposed_ flag makes repeated calls do nothing. The link and canvas are freed
        /// through object locals because FreeAndNil takes an object by reference, and the fields
        /// end up null before the base teardown runs.
        /// </summary>
        public override void Destroy()
        {
            if (!this.Disposed_)
            {
                object dataLink = this.FDataLink;
                Borland.Vcl.SysUtils.Unit.FreeAndNil(ref dataLink);
                this.FDataLink = dataLink as Borland.Vcl.Db.TFieldDataLink;
                object canvas = this.FCanvas;
                Borland.Vcl.SysUtils.Unit.FreeAndNil(ref canvas);
                this.FCanvas = canvas as Borland.Vcl.Controls.TControlCanvas;
                base.Destroy();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// The base gets the action first. The link handles it only when the base declines and the
        /// link still exists.
        /// </summary>
        public override bool ExecuteAction(Borland.Vcl.Classes.TBasicAction Action)
        {
            return base.ExecuteAction(Action) || (this.FDataLink != null && this.FDataLink.ExecuteAction(Action));
        }

        /// <summary>
        /// Same order as ExecuteAction: base first, then the link if it still exists.
        /// </summary>
        public override bool UpdateAction(Borland.Vcl.Classes.TBasicAction Action)
        {
            return base.UpdateAction(Action) || (this.FDataLink != null && this.FDataLink.UpdateAction(Action));
        }

        /// <summary>
        /// Right-to-left alignment depends on the bound field. WMPaint uses this result to mirror
        /// the alignment.
        /// </summary>
        public override bool UseRightToLeftAlignment()
        {
            return Borland.Vcl.DBCtrls.Unit.DBUseRightToLeftAlignment(this, this.Field);
        }

        /// <summary>
        /// Null when no field is bound. DataChange and WMPaint treat null as unbound.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.Db.TField Field
        {
            get
            {
                return this.GetField();
            }
        }

        /// <summary>
        /// The get_, set_ and stored_ methods in this and the following groups forward to the base
        /// members. The stored_ result decides whether a value is written when the component is
        /// streamed.
        /// </summary>
        [SpecialName]
        public Borland.Vcl.Controls.TAnchors get_Anchors()
        {
            return base.Anchors;
        }

        [SpecialName]
        public void set_Anchors(Borland.Vcl.Controls.TAnchors Value)
        {
            base.Anchors = Value;
        }

        public bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        /// <summary>
        /// This and the following properties republish base members unchanged and mark them
        /// Browsable so they show in the designer.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public new bool AutoSelect
        {
            get
            {
                return base.AutoSelect;
            }
            set
            {
                base.AutoSelect = value;
            }
        }

        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public new bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        [System.ComponentModel.DefaultValue((short)15)]
        [System.ComponentModel.Browsable(true)]
        public new Borland.Vcl.Controls.TBevelEdges BevelEdges
        {
            get
            {
                return base.BevelEdges;
            }
            [param: In]
            set
            {
                base.BevelEdges = value;
            }
        }

        [System.ComponentModel.DefaultValue((short)2)]
        [System.ComponentModel.Browsable(true)]
        public new Borland.Vcl.Controls.TBevelCut BevelInner
        {
            get
            {
                return base.BevelInner;
            }
            [param: In]
            set
            {
                base.BevelInner = value;
            }
        }

        [System.ComponentModel.DefaultValue((short)1)]
        [System.ComponentModel.Browsable(true)]
        public new Borland.Vcl.Controls.TBevelCut BevelOuter
        {
            get
            {
                return base.BevelOuter;
            }
            [param: In]
            set
            {
                base.BevelOuter = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public new Borland.Vcl.Controls.TBevelKind BevelKind
        {
            get
            {
                return base.BevelKind;
            }
            [param: In]
            set
            {
                base.BevelKind = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(1)]
        public new Borland.Vcl.Controls.TBevelWidth BevelWidth
        {
            get
            {
                return base.BevelWidth;
            }
            [param: In]
            set
            {
                base.BevelWidth = value;
            }
        }

        [SpecialName]
        public Borland.Vcl.Classes.TBiDiMode get_BiDiMode()
        {
            return base.BiDiMode;
        }

        [SpecialName]
        public void set_BiDiMode(Borland.Vcl.Classes.TBiDiMode Value)
        {
            base.BiDiMode = Value;
        }

        public bool stored_BiDiMode()
        {
            return base.stored_BiDiMode();
        }

        [System.ComponentModel.DefaultValue((short)1)]
        [System.ComponentModel.Browsable(true)]
        public new Borland.Vcl.Forms.TBorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public new Borland.Vcl.StdCtrls.TEditCharCase CharCase
        {
            get
            {
                return base.CharCase;
            }
            set
            {
                base.CharCase = value;
            }
        }

        [SpecialName]
        public Borland.Vcl.Graphics.TColor get_Color()
        {
            return base.Color;
        }

        [SpecialName]
        public void set_Color(Borland.Vcl.Graphics.TColor Value)
        {
            base.Color = Value;
        }

        public bool stored_Color()
        {
            return base.stored_Color();
        }

        [System.ComponentModel.Browsable(true)]
        public new Borland.Vcl.Controls.TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            [param: In]
            set
            {
                base.Constraints = value;
            }
        }

        [SpecialName]
        public bool get_Ctl3D()
        {
            return base.Ctl3D;
        }

        [SpecialName]
        public void set_Ctl3D(bool Value)
        {
            base.Ctl3D = Value;
        }

        public bool stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }

        /// <summary>
        /// The setter goes through SetDataField, so an automatic MaxLength is cleared before the
        /// field changes.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string DataField
        {
            get
            {
                return this.GetDataField();
            }
            [param: In]
            set
            {
                this.SetDataField(value);
            }
        }

        /// <summary>
        /// The setter goes through SetDataSource, which also registers for free notification.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.Db.TDataSource DataSource
        {
            get
            {
                return this.GetDataSource();
            }
            set
            {
                this.SetDataSource(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)(-12))]
        public new Borland.Vcl.Controls.TCursor DragCursor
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

        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public new Borland.Vcl.Controls.TDragKind DragKind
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

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public new Borland.Vcl.Controls.TDragMode DragMode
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

        [SpecialName]
        public bool get_Enabled()
        {
            return base.Enabled;
        }

        [SpecialName]
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        [SpecialName]
        public Borland.Vcl.Graphics.TFont get_Font()
        {
            return base.Font;
        }

        [SpecialName]
        public void set_Font(Borland.Vcl.Graphics.TFont Value)
        {
            base.Font = Value;
        }

        public bool stored_Font()
        {
            return base.stored_Font();
        }

        [System.ComponentModel.DefaultValue((short)3)]
        [System.ComponentModel.Browsable(true)]
        public new Borland.Vcl.Controls.TImeMode ImeMode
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

        [System.ComponentModel.Browsable(true)]
        [Borland.Vcl.Controls.TImeName]
        public new string ImeName
        {
            [return: Borland.Vcl.Controls.TImeName]
            get
            {
                return base.ImeName;
            }
            [param: Borland.Vcl.Controls.TImeName]
            set
            {
                base.ImeName = value;
            }
        }

        /// <summary>
        /// DataChange fills this from a string field's Size only while it is 0. ResetMaxLength sets
        /// it back to 0 when it still equals that size.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public new int MaxLength
        {
            get
            {
                return base.MaxLength;
            }
            set
            {
                base.MaxLength = value;
            }
        }

        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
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

        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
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

        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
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

        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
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

        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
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

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue('\0')]
        public new char PasswordChar
        {
            get
            {
                return base.PasswordChar;
            }
            set
            {
                base.PasswordChar = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public new Borland.Vcl.Menus.TPopupMenu PopupMenu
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

        /// <summary>
        /// Hides base.ReadOnly and maps to the link's ReadOnly. Whether the edit can be typed in at
        /// a given moment is governed separately by base.ReadOnly.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public new bool ReadOnly
        {
            get
            {
                return this.GetReadOnly();
            }
            set
            {
                this.SetReadOnly(value);
            }
        }

        [SpecialName]
        public bool get_ShowHint()
        {
            return base.ShowHint;
        }

        [SpecialName]
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public new Borland.Vcl.Controls.TTabOrder TabOrder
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

        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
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

        [SpecialName]
        public bool get_Visible()
        {
            return base.Visible;
        }

        [SpecialName]
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            return base.stored_Visible();
        }

        /// <summary>
        /// Synchronized makes each event accessor call lock the instance, so the get and set calls
        /// do not run at the same time on one control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.Classes.TNotifyEvent get_OnChange()
        {
            return base.OnChange;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(Borland.Vcl.Classes.TNotifyEvent Value)
        {
            base.OnChange = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Classes.TNotifyEvent get_OnClick()
        {
            return base.OnClick;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(Borland.Vcl.Classes.TNotifyEvent Value)
        {
            base.OnClick = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TContextPopupEvent get_OnContextPopup()
        {
            return base.OnContextPopup;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(Borland.Vcl.Controls.TContextPopupEvent Value)
        {
            base.OnContextPopup = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Classes.TNotifyEvent get_OnDblClick()
        {
            return base.OnDblClick;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDblClick(Borland.Vcl.Classes.TNotifyEvent Value)
        {
            base.OnDblClick = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TDragDropEvent get_OnDragDrop()
        {
            return base.OnDragDrop;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(Borland.Vcl.Controls.TDragDropEvent Value)
        {
            base.OnDragDrop = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TDragOverEvent get_OnDragOver()
        {
            return base.OnDragOver;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragOver(Borland.Vcl.Controls.TDragOverEvent Value)
        {
            base.OnDragOver = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TEndDragEvent get_OnEndDock()
        {
            return base.OnEndDock;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDock(Borland.Vcl.Controls.TEndDragEvent Value)
        {
            base.OnEndDock = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TEndDragEvent get_OnEndDrag()
        {
            return base.OnEndDrag;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(Borland.Vcl.Controls.TEndDragEvent Value)
        {
            base.OnEndDrag = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Classes.TNotifyEvent get_OnEnter()
        {
            return base.OnEnter;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter(Borland.Vcl.Classes.TNotifyEvent Value)
        {
            base.OnEnter = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Classes.TNotifyEvent get_OnExit()
        {
            return base.OnExit;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExit(Borland.Vcl.Classes.TNotifyEvent Value)
        {
            base.OnExit = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TKeyEvent get_OnKeyDown()
        {
            return base.OnKeyDown;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(Borland.Vcl.Controls.TKeyEvent Value)
        {
            base.OnKeyDown = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TKeyPressEvent get_OnKeyPress()
        {
            return base.OnKeyPress;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(Borland.Vcl.Controls.TKeyPressEvent Value)
        {
            base.OnKeyPress = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TKeyEvent get_OnKeyUp()
        {
            return base.OnKeyUp;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(Borland.Vcl.Controls.TKeyEvent Value)
        {
            base.OnKeyUp = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TMouseEvent get_OnMouseDown()
        {
            return base.OnMouseDown;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(Borland.Vcl.Controls.TMouseEvent Value)
        {
            base.OnMouseDown = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TMouseMoveEvent get_OnMouseMove()
        {
            return base.OnMouseMove;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(Borland.Vcl.Controls.TMouseMoveEvent Value)
        {
            base.OnMouseMove = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TMouseEvent get_OnMouseUp()
        {
            return base.OnMouseUp;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(Borland.Vcl.Controls.TMouseEvent Value)
        {
            base.OnMouseUp = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TStartDockEvent get_OnStartDock()
        {
            return base.OnStartDock;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDock(Borland.Vcl.Controls.TStartDockEvent Value)
        {
            base.OnStartDock = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.Controls.TStartDragEvent get_OnStartDrag()
        {
            return base.OnStartDrag;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(Borland.Vcl.Controls.TStartDragEvent Value)
        {
            base.OnStartDrag = Value;
        }

        /// <summary>
        /// Runs the unit's class constructor before TDBEdit is first used, so unit-level
        /// initialization has already happened.
        /// </summary>
        static TDBEdit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
