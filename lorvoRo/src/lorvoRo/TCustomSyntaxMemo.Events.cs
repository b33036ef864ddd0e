/*
 * Exposes the editor control's settings and single-slot callback hooks, and supplies static
 * helpers that the line painter uses while laying out one line. Property getters read their
 * backing fields directly, and every setter except DefaultPopup's hands the value to a Set method.
 * Each event holds one handler, guarded by a Synchronized get_/set_ pair, so adding replaces the
 * handler and removing clears only the current one. The paint helpers work on a LinePaintState
 * passed by ref. GetIndentColumn records tab positions and widths into a caller-supplied list, and
 * GetTabExtraWidth and MeasureElement read TTabPos entries of the same shape from state.TabPosList
 * to account for tab expansion. FillLineBackground paints on the state's canvas, and FreeLineLists
 * passes the state's lists and highlight objects to FreeObject.
 */
using lorvoRo.Units;
using Borland.Delphi;
using Borland.Vcl;

namespace lorvoRo
{
        public partial class TCustomSyntaxMemo : TCustomControl, ixteLio.IecTextClient, ixteLio.IecSyntClient
        {
            /// <summary>
            /// Brush colour that FillLineBackground treats as the paper when printing. With IsPrint
            /// set and the brush at this colour, no fill is made and the area is left untouched.
            /// </summary>
            private static readonly TColor PrintPaperColor = (TColor)16777215;
            /// <summary>
            /// After each fill, FillLineBackground writes this value into sv_bg_color. The next
            /// call therefore takes the 3-pixel inset branch only if the brush colour equals this
            /// value.
            /// </summary>
            private static readonly TColor NoBackgroundColor = (TColor)536870911;

            /// <summary>
            /// Browsable(false) hides this property from designer property lists. The getter
            /// returns FInTextImageList as stored, but assignment goes through SetInTextImageList,
            /// so any work that method does runs on every assignment.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public TImageList InTextImageList
            {
                get
                {
                    TImageList b = FInTextImageList;
                    return b;
                }

                [param: System.Runtime.InteropServices.In]
                set
                {
                    SetInTextImageList(value);
                }
            }

            /// <summary>
            /// Reads return FLineStateDisplay directly. Writes go through SetLineStateDisplay, so
            /// writing the field elsewhere skips whatever that method does.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public TLineStateDisplay LineStateDisplay
            {
                get
                {
                    TLineStateDisplay b = FLineStateDisplay;
                    return b;
                }

                [param: System.Runtime.InteropServices.In]
                set
                {
                    SetLineStateDisplay(value);
                }
            }

            /// <summary>
            /// Unlike its neighbours, DefaultPopup has no Set method. The setter stores straight
            /// into FDefaultPopup and triggers nothing else.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public bool DefaultPopup
            {
                get
                {
                    bool b = FDefaultPopup;
                    return b;
                }

                set
                {
                    FDefaultPopup = value;
                }
            }

            /// <summary>
            /// The getter returns the FSyncEditing reference. Assignment passes the new object to
            /// SetSyncEditing and leaves storing it to that method.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public TSyntSyncEdit SyncEditing
            {
                get
                {
                    TSyntSyncEdit b = FSyncEditing;
                    return b;
                }

                [param: System.Runtime.InteropServices.In]
                set
                {
                    SetSyncEditing(value);
                }
            }

            /// <summary>
            /// Options is read from FOptions as is. A new value reaches the control only through
            /// SetOptions, never by a direct field write here.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public TSyntaxMemoOptions Options
            {
                get
                {
                    TSyntaxMemoOptions b = FOptions;
                    return b;
                }

                [param: System.Runtime.InteropServices.In]
                set
                {
                    SetOptions(value);
                }
            }

            /// <summary>
            /// BorderStyle follows the same split: read from FBorderStyle, written through
            /// SetBorderStyle.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public TBorderStyle BorderStyle
            {
                get
                {
                    TBorderStyle b = FBorderStyle;
                    return b;
                }

                [param: System.Runtime.InteropServices.In]
                set
                {
                    SetBorderStyle(value);
                }
            }

            /// <summary>
            /// Returns FCharCase. Changes go through SetCharCase, so any reaction to a new case
            /// setting lives in that method.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public TEditCharCase CharCase
            {
                get
                {
                    TEditCharCase b = FCharCase;
                    return b;
                }

                [param: System.Runtime.InteropServices.In]
                set
                {
                    SetCharCase(value);
                }
            }

            /// <summary>
            /// The getter reads FReadOnly. Setting the property calls SetReadOnly rather than
            /// assigning the field.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public bool ReadOnly
            {
                get
                {
                    bool b = FReadOnly;
                    return b;
                }

                [param: System.Runtime.InteropServices.In]
                set
                {
                    SetReadOnly(value);
                }
            }

            /// <summary>
            /// This event holds one handler, not a multicast list. The add accessor overwrites
            /// FOnCaretPosChanged through set_OnCaretPosChanged, so subscribing two different
            /// handlers keeps only the second.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TNotifyEvent OnCaretPosChanged
            {
                // Synchronized makes each accessor take the instance's monitor. Add, remove and
                // the get_/set_ methods below therefore do not interleave on one control, and the
                // nested calls are allowed because the monitor is reentrant.
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnCaretPosChanged(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    // Clears the slot only when the handler passed is the same delegate object as
                    // the stored one. Any other value leaves the current handler in place.
                    if (ReferenceEquals(get_OnCaretPosChanged(), value))
                    {
                        set_OnCaretPosChanged(null);
                    }
                }
            }

            /// <summary>
            /// The event's accessors use this public pair. Callers may also read or replace the
            /// handler through them directly, which bypasses the reference check in remove.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TNotifyEvent get_OnCaretPosChanged()
            {
                TNotifyEvent b = FOnCaretPosChanged;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnCaretPosChanged(TNotifyEvent Value)
            {
                FOnCaretPosChanged = Value;
            }

            /// <summary>
            /// Same single-slot pattern: a new subscription replaces whatever TGetGutterImageEvent
            /// is held in FOnGetGutterImage.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TGetGutterImageEvent OnGetGutterImage
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnGetGutterImage(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnGetGutterImage(), value))
                    {
                        set_OnGetGutterImage(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TGetGutterImageEvent get_OnGetGutterImage()
            {
                TGetGutterImageEvent b = FOnGetGutterImage;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnGetGutterImage(TGetGutterImageEvent Value)
            {
                FOnGetGutterImage = Value;
            }

            /// <summary>
            /// Only one TGetLineHighlightEvent can be attached at a time. Adding a second handler
            /// discards the first without calling it.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TGetLineHighlightEvent OnLineHighLight
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnLineHighLight(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnLineHighLight(), value))
                    {
                        set_OnLineHighLight(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TGetLineHighlightEvent get_OnLineHighLight()
            {
                TGetLineHighlightEvent b = FOnLineHighLight;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnLineHighLight(TGetLineHighlightEvent Value)
            {
                FOnLineHighLight = Value;
            }

            /// <summary>
            /// FOnGutterClick holds the single current handler. Removing a handler other than the
            /// stored one is ignored.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TGutterClickEvent OnGutterClick
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnGutterClick(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnGutterClick(), value))
                    {
                        set_OnGutterClick(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TGutterClickEvent get_OnGutterClick()
            {
                TGutterClickEvent b = FOnGutterClick;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnGutterClick(TGutterClickEvent Value)
            {
                FOnGutterClick = Value;
            }

            /// <summary>
            /// Subscribing stores the handler in FOnGetTokenHint through the synchronized setter,
            /// replacing any earlier one.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TGetTokenHintEvent OnGetTokenHint
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnGetTokenHint(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnGetTokenHint(), value))
                    {
                        set_OnGetTokenHint(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TGetTokenHintEvent get_OnGetTokenHint()
            {
                TGetTokenHintEvent b = FOnGetTokenHint;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnGetTokenHint(TGetTokenHintEvent Value)
            {
                FOnGetTokenHint = Value;
            }

            /// <summary>
            /// TAfterInsertChar handler slot. As with the other events here, += overwrites rather
            /// than combines.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TAfterInsertChar OnInsertChar
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnInsertChar(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnInsertChar(), value))
                    {
                        set_OnInsertChar(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TAfterInsertChar get_OnInsertChar()
            {
                TAfterInsertChar b = FOnInsertChar;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnInsertChar(TAfterInsertChar Value)
            {
                FOnInsertChar = Value;
            }

            /// <summary>
            /// OnChange keeps one TNotifyEvent in FOnChange. It is a separate field from
            /// OnCaretPosChanged even though both use the same delegate type.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TNotifyEvent OnChange
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnChange(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnChange(), value))
                    {
                        set_OnChange(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TNotifyEvent get_OnChange()
            {
                TNotifyEvent b = FOnChange;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnChange(TNotifyEvent Value)
            {
                FOnChange = Value;
            }

            /// <summary>
            /// Single TGetLineNumberStringEvent slot, replaced on each add and cleared only when
            /// the stored delegate is passed back to remove.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TGetLineNumberStringEvent OnGetLineNumberStr
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnGetLineNumberStr(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnGetLineNumberStr(), value))
                    {
                        set_OnGetLineNumberStr(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TGetLineNumberStringEvent get_OnGetLineNumberStr()
            {
                TGetLineNumberStringEvent b = FOnGetLineNumberStr;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnGetLineNumberStr(TGetLineNumberStringEvent Value)
            {
                FOnGetLineNumberStr = Value;
            }

            /// <summary>
            /// FOnDrawToken holds at most one TDrawTokenEvent, set and read under the instance
            /// lock.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TDrawTokenEvent OnDrawToken
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnDrawToken(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnDrawToken(), value))
                    {
                        set_OnDrawToken(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TDrawTokenEvent get_OnDrawToken()
            {
                TDrawTokenEvent b = FOnDrawToken;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnDrawToken(TDrawTokenEvent Value)
            {
                FOnDrawToken = Value;
            }

            /// <summary>
            /// OnBeforeLineDraw and OnAfterLineDraw share the TLineDrawEvent type but have separate
            /// fields. A handler set on one is never seen by the other.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TLineDrawEvent OnBeforeLineDraw
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnBeforeLineDraw(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnBeforeLineDraw(), value))
                    {
                        set_OnBeforeLineDraw(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TLineDrawEvent get_OnBeforeLineDraw()
            {
                TLineDrawEvent b = FOnBeforeLineDraw;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnBeforeLineDraw(TLineDrawEvent Value)
            {
                FOnBeforeLineDraw = Value;
            }

            /// <summary>
            /// Backed by FOnAfterLineDraw. It is replaced on add and cleared on remove only by
            /// reference match.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TLineDrawEvent OnAfterLineDraw
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnAfterLineDraw(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnAfterLineDraw(), value))
                    {
                        set_OnAfterLineDraw(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TLineDrawEvent get_OnAfterLineDraw()
            {
                TLineDrawEvent b = FOnAfterLineDraw;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnAfterLineDraw(TLineDrawEvent Value)
            {
                FOnAfterLineDraw = Value;
            }

            /// <summary>
            /// The TSetBookmarkEvent handler is kept in FOnSetBookmark with the same replace-on-add
            /// behaviour.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TSetBookmarkEvent OnSetBookmark
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnSetBookmark(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnSetBookmark(), value))
                    {
                        set_OnSetBookmark(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TSetBookmarkEvent get_OnSetBookmark()
            {
                TSetBookmarkEvent b = FOnSetBookmark;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnSetBookmark(TSetBookmarkEvent Value)
            {
                FOnSetBookmark = Value;
            }

            /// <summary>
            /// Single TAnimateEvent slot backed by FOnAnimate.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TAnimateEvent OnAnimate
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnAnimate(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnAnimate(), value))
                    {
                        set_OnAnimate(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TAnimateEvent get_OnAnimate()
            {
                TAnimateEvent b = FOnAnimate;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnAnimate(TAnimateEvent Value)
            {
                FOnAnimate = Value;
            }

            /// <summary>
            /// Backed by the field FIncSearchChange, which has no On prefix, unlike the other event
            /// fields.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TIncSearchChangeEvent OnIncSearchChange
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnIncSearchChange(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnIncSearchChange(), value))
                    {
                        set_OnIncSearchChange(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TIncSearchChangeEvent get_OnIncSearchChange()
            {
                TIncSearchChangeEvent b = FIncSearchChange;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnIncSearchChange(TIncSearchChangeEvent Value)
            {
                FIncSearchChange = Value;
            }

            /// <summary>
            /// Uses evriLin's TTextChangedEvent type. The handler is stored in FOnTextChanged and
            /// replaced, not chained, on each add.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event evriLin.TTextChangedEvent OnTextChanged
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnTextChanged(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnTextChanged(), value))
                    {
                        set_OnTextChanged(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public evriLin.TTextChangedEvent get_OnTextChanged()
            {
                evriLin.TTextChangedEvent b = FOnTextChanged;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnTextChanged(evriLin.TTextChangedEvent Value)
            {
                FOnTextChanged = Value;
            }

            /// <summary>
            /// FOnGetStyleEntry holds the one TGetStyleEntryEvent handler, replaced on add and
            /// cleared only by reference match.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TGetStyleEntryEvent OnGetStyleEntry
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnGetStyleEntry(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnGetStyleEntry(), value))
                    {
                        set_OnGetStyleEntry(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TGetStyleEntryEvent get_OnGetStyleEntry()
            {
                TGetStyleEntryEvent b = FOnGetStyleEntry;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnGetStyleEntry(TGetStyleEntryEvent Value)
            {
                FOnGetStyleEntry = Value;
            }

            /// <summary>
            /// FOnMouseLeave has its own field, so removing the OnMouseEnter handler does not touch
            /// it.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TNotifyEvent OnMouseLeave
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnMouseLeave(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnMouseLeave(), value))
                    {
                        set_OnMouseLeave(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TNotifyEvent get_OnMouseLeave()
            {
                TNotifyEvent b = FOnMouseLeave;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnMouseLeave(TNotifyEvent Value)
            {
                FOnMouseLeave = Value;
            }

            /// <summary>
            /// One TNotifyEvent for mouse entry, stored in FOnMouseEnter.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TNotifyEvent OnMouseEnter
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnMouseEnter(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnMouseEnter(), value))
                    {
                        set_OnMouseEnter(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TNotifyEvent get_OnMouseEnter()
            {
                TNotifyEvent b = FOnMouseEnter;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnMouseEnter(TNotifyEvent Value)
            {
                FOnMouseEnter = Value;
            }

            /// <summary>
            /// FOnFinishAnalysis keeps a single handler. A later add silently drops an earlier one.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public event TNotifyEvent OnFinishAnalysis
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnFinishAnalysis(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnFinishAnalysis(), value))
                    {
                        set_OnFinishAnalysis(null);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TNotifyEvent get_OnFinishAnalysis()
            {
                TNotifyEvent b = FOnFinishAnalysis;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnFinishAnalysis(TNotifyEvent Value)
            {
                FOnFinishAnalysis = Value;
            }

            /// <summary>
            /// Here the get_/set_ pair comes before its event declaration. Order does not matter in
            /// C#, and the event accessors below still route through these methods.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TGetMouseSelMode get_OnGetMouseSelMode()
            {
                TGetMouseSelMode b = FOnGetMouseSelMode;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnGetMouseSelMode(TGetMouseSelMode Value)
            {
                FOnGetMouseSelMode = Value;
            }

            [System.ComponentModel.Browsable(false)]
            public event TGetMouseSelMode OnGetMouseSelMode
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnGetMouseSelMode(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnGetMouseSelMode(), value))
                    {
                        set_OnGetMouseSelMode(null);
                    }
                }
            }

            /// <summary>
            /// Accessor pair for the TCanSyncEditEvent slot FOnCanSyncEdit, used by the
            /// OnCanSyncEdit event that follows.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public TCanSyncEditEvent get_OnCanSyncEdit()
            {
                TCanSyncEditEvent b = FOnCanSyncEdit;
                return b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void set_OnCanSyncEdit(TCanSyncEditEvent Value)
            {
                FOnCanSyncEdit = Value;
            }

            [System.ComponentModel.Browsable(false)]
            public event TCanSyncEditEvent OnCanSyncEdit
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    set_OnCanSyncEdit(value);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (ReferenceEquals(get_OnCanSyncEdit(), value))
                    {
                        set_OnCanSyncEdit(null);
                    }
                }
            }

            /// <summary>
            /// Running the class constructor of lorvoRo.Units.lorvoRo here makes that unit's
            /// static setup finish before this class is first used.
            /// </summary>
            static TCustomSyntaxMemo()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
            }

            /// <summary>
            /// Narrows cursor.res toward the nearest position after CurPos. With CurPos 5 and res
            /// 20, NextFmt 12 lowers res to 12, while 5 (not strictly greater) and 25 (not smaller)
            /// leave it alone. Calling this once per candidate gives the smallest candidate above
            /// CurPos, provided res starts at or above all of them.
            /// </summary>
            private static void UpdateNearestBreak([System.Runtime.InteropServices.In] ref CursorResult cursor, int NextFmt)
            {
                if (NextFmt > cursor.CurPos && NextFmt < cursor.res)
                {
                    cursor.res = NextFmt;
                }
            }

            /// <summary>
            /// Passes each list and highlight object held by the paint state to evriLin's
            /// FreeObject, one field at a time. Because state is passed by ref, the caller's state
            /// sees the values written back.
            /// </summary>
            private static void FreeLineLists([System.Runtime.InteropServices.In] ref LinePaintState state)
            {
                {
                    // The field is copied into an object variable because FreeObject takes a ref
                    // object. Whatever reference the call leaves in obj is written back, and the
                    // as cast yields null if that value is not a TList.
                    object obj = state.FCurStaples;
                    evriLin.Units.evriLin.FreeObject(ref obj);
                    state.FCurStaples = obj as TList;
                }
                {
                    object obj = state.FCurMarkers;
                    evriLin.Units.evriLin.FreeObject(ref obj);
                    state.FCurMarkers = obj as TList;
                }
                {
                    object obj = state.ImgList;
                    evriLin.Units.evriLin.FreeObject(ref obj);
                    state.ImgList = obj as TList;
                }
                {
                    object obj = state.StlList;
                    evriLin.Units.evriLin.FreeObject(ref obj);
                    state.StlList = obj as TList;
                }
                {
                    object obj = state.TabPosList;
                    evriLin.Units.evriLin.FreeObject(ref obj);
                    state.TabPosList = obj as TList;
                }
                {
                    // The two highlight fields use the same pattern but are cast back to
                    // TLineHighlightAttr instead of TList.
                    object obj = state.PrimaryHighlight;
                    evriLin.Units.evriLin.FreeObject(ref obj);
                    state.PrimaryHighlight = obj as TLineHighlightAttr;
                }
                {
                    object obj = state.SecondaryHighlight;
                    evriLin.Units.evriLin.FreeObject(ref obj);
                    state.SecondaryHighlight = obj as TLineHighlightAttr;
                }
            }

            /// <summary>
            /// Walks S once, expanding tabs to visual columns. It returns the column of the first
            /// non-space character, or the full visual width if the line has none. Each tab found
            /// is appended to TabPos as a TTabPos with its 1-based position and width, so TabPos
            /// must not be null. Entries are added without clearing the list first, so a reused
            /// list keeps its older entries.
            /// </summary>
            private static int GetIndentColumn([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, [System.Runtime.InteropServices.In] string S, TList TabPos)
            {
                int pos, col;
                TTabPos tabPos;
                int stop;
                int result;
                // -1 marks that no non-space character has been seen yet. A real column, even 0,
                // replaces it.
                result = -1;
                col = 0;
                int first = 1;
                // A null string is handled like an empty one: stop is 0, the loop is skipped, and
                // the result is col, which is 0.
                stop = S != null ? S.Length : 0;
                pos = first;
                // Runs pos from 1 up to S.Length inclusive. stop is raised by one so that the
                // do-while stops after the last character has been handled.
                if (stop >= pos)
                {
                    stop++;
                    do
                    {
                        // For "\ta\t", if NextTab(0) is 4 and NextTab(5) is 8, the first tab gets
                        // Pos 1 and Count 4 (col becomes 4). The 'a' moves col to 5, and the
                        // second tab gets Pos 3 and Count 3 (col becomes 8).
                        if (S[pos - 1] == '\t')
                        {
                            tabPos = new TTabPos();
                            tabPos.Pos = pos;
                            // A tab's width is the gap from the current column to the column
                            // TabList.NextTab returns for it, so its width depends on where the
                            // tab stands.
                            tabPos.Count = Self.TabList.NextTab(col) - col;
                            TabPos.Add(tabPos);
                            col = col + tabPos.Count;
                        }
                        else
                        {
                            // The first non-space character found fixes the
                            // result; later characters do not change it. For "\ta\t" above, the
                            // result is 4.
                            if (!evriLin.Units.evriLin.IsSpaceChar(S[pos - 1]) && result == -1)
                            {
                                result = col;
                            }
                            col++;
                        }
                        pos++;
                    }
                    while (pos != stop);
                }
                // With no non-space character, the result is the line's full visual width. For
                // example, "\t " with NextTab(0) at 4 returns 5.
                if (result == -1)
                {
                    result = col;
                }
                return result;
            }

            /// <summary>
            /// Returns how many extra columns the tabs in the character range [sPos, sPos + sLen)
            /// add beyond one column each. With tab entries (Pos 1, Count 4) and (Pos 3, Count 3),
            /// sPos 1 and sLen 2 give 3, while sLen 3 gives 3 + 2 = 5. Positions are compared
            /// directly with sPos, so both must use the same base; GetIndentColumn records
            /// positions as 1-based.
            /// </summary>
            private static int GetTabExtraWidth([System.Runtime.InteropServices.In] ref LinePaintState state, int sPos, int sLen)
            {
                TTabPos tabPos;
                int stop, index;
                int result;
                result = 0;
                int first = 0;
                stop = state.TabPosList.Count - 1;
                index = first;
                if (stop >= index)
                {
                    stop++;
                    do
                    {
                        tabPos = state.TabPosList[index] as TTabPos;
                        // The range is half-open, so a tab exactly at sPos + sLen belongs to the
                        // next element.
                        if (tabPos.Pos >= sPos && tabPos.Pos < sPos + sLen)
                        {
                            // Count - 1 is added because sLen already counts the tab character
                            // itself as one column.
                            result = result + (tabPos.Count - 1);
                        }
                        index++;
                    }
                    while (index != stop);
                }
                return result;
            }

            /// <summary>
            /// Sets state.ElemSize to the pixel size of LineStr from sPos for sLen characters, with
            /// each tab in the range counted as its expanded run of spaces. Only cx is corrected;
            /// cy stays as ecTextExtent returned it.
            /// </summary>
            private static void MeasureElement([System.Runtime.InteropServices.In] ref LinePaintState state, int sPos, int sLen)
            {
                // ecTextExtent measures the text with tabs as they stand. The loop below collects
                // what is needed to swap each tab's own width for that of the spaces it expands
                // to.
                state.ElemSize = evriLin.Units.evriLin.ecTextExtent(state.Canvas, state.LineStr, sPos, sLen);
                TTabPos tabPos;
                int stop, index, spaceCount, tabCount, first;
                spaceCount = 0;
                tabCount = 0;
                first = 0;
                stop = state.TabPosList.Count - 1;
                index = first;
                if (stop >= index)
                {
                    stop++;
                    do
                    {
                        tabPos = state.TabPosList[index] as TTabPos;
                        // This uses the same half-open range test as GetTabExtraWidth, so both
                        // helpers agree on which tabs belong to an element.
                        if (tabPos.Pos >= sPos && tabPos.Pos < sPos + sLen)
                        {
                            tabCount++;
                            spaceCount = spaceCount + tabPos.Count;
                        }
                        index++;
                    }
                    while (index != stop);
                }
                // The correction and its TextWidth calls are skipped when no tab falls in the
                // range.
                if (tabCount > 0)
                {
                    // With tabs of Count 4 and 3 in range, tabCount is 2 and spaceCount is 7. If a
                    // space is 8 pixels wide, cx loses two tab widths and gains 56 pixels.
                    state.ElemSize.cx = state.ElemSize.cx - state.Canvas.TextWidth("\t") * tabCount + state.Canvas.TextWidth(" ") * spaceCount;
                }
            }

            /// <summary>
            /// Stores the element length in the caller's state through the ref parameter.
            /// </summary>
            private static void SetElemLength([System.Runtime.InteropServices.In] ref LinePaintState state, int eLen)
            {
                state.ElemLen = eLen;
            }

            /// <summary>
            /// Returns the pixel y just below the current line: YPos + LnHeight. On the last line,
            /// FLineSpacing is also added. With YPos 100, LnHeight 16 and spacing 2, this gives
            /// 116, or 118 on the last line.
            /// </summary>
            private static int GetLineBottom([System.Runtime.InteropServices.In] TCustomSyntaxMemo Self, [System.Runtime.InteropServices.In] ref LinePaintState state)
            {
                int result;
                result = state.YPos + state.LnHeight;
                // The last line is the one whose index equals LineInfo.LineCount - 1, so LineNum
                // is treated as 0-based here.
                if (state.LineNum == state.LineInfo.LineCount - 1)
                {
                    result = result + Self.FLineSpacing;
                }
                return result;
            }

            /// <summary>
            /// Fills Rect on the state's canvas with the current brush, unless printing with the
            /// paper-colour brush. When the brush matches the colour recorded in sv_bg_color, the
            /// left edge is moved 3 pixels right before filling.
            /// </summary>
            private static void FillLineBackground([System.Runtime.InteropServices.In] ref LinePaintState state, TRect Rect)
            {
                // When printing with the brush at PrintPaperColor, nothing is painted and
                // sv_bg_color is left unchanged. When not printing, the fill always goes ahead.
                if (!state.IsPrint || state.Canvas.Brush.Color != PrintPaperColor)
                {
                    bool fill = true;
                    // With Left 10 and Right 20, the fill covers 13 to 20. With Left 10 and Right
                    // 12, Left becomes 13 and exceeds Right, so nothing is filled.
                    if (state.sv_bg_color == state.Canvas.Brush.Color)
                    {
                        Rect.Left = Rect.Left + 3;
                        // Rect.Left equal to Rect.Right still counts as a fill, so FillRect is
                        // called and sv_bg_color is reset.
                        fill = Rect.Left <= Rect.Right;
                    }
                    if (fill)
                    {
                        state.Canvas.FillRect(Rect);
                        // Resetting sv_bg_color after a fill means the next call fills its full
                        // rectangle unless the brush is at NoBackgroundColor.
                        state.sv_bg_color = NoBackgroundColor;
                    }
                }
            }
        }
}
