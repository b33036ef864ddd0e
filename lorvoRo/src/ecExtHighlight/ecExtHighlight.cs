/*
 * Keeps a list of highlighted ranges over an editor's text and reports them to the editor as
 * styled spans. TCustomHighlighter registers as a client of its editor; each edit shifts stored
 * ranges and widens the edited area to whitespace. When that area lies before the scan position,
 * it either rewinds the scan or is queued, and then a 200 ms timer is restarted. When the timer
 * fires, Analyze handles queued areas first and then the rest of the text in chunks, calling the
 * overridable ValidateRange. AddHltRange stores ranges that GetStyleList and HltRangeAt read.
 * THyperlinkRuleCollection holds rules and clears its owning highlighter whenever an item changes.
 */
namespace ecExtHighlight {
[Borland.Delphi.TUnitNameAttribute("ecExtHighlight")]
public partial class TCustomHighlighter : System.ComponentModel.Component, ixteLio.IecTextClient, ixteLio.IlorvoRoPlugIn, ixteLio.IecExternalFormatter, System.IDisposable, Borland.Vcl.IComponentHost, Borland.Vcl.IPersistentHost {
    /// <summary>
    /// Returns the position where the caller should ask next, or -1 when highlighting is off or
    /// FRanges.NextAt finds no range. If the found range starts after CurPos, only its start is
    /// returned so the gap is skipped; otherwise a style entry for the whole range is appended to
    /// List and its end is returned. Example: with a range 10..15, CurPos 4 yields 10, while CurPos
    /// 12 adds 10..15 and yields 15.
    /// </summary>
    public virtual int GetStyleList(int CurPos, Borland.Vcl.TList List) {
        int Result = -1;
        if (FHighlighting) {
            int Item = FRanges.NextAt(CurPos);
            if (!object.Equals(Item, -1)) {
                ecLists.TRange Range = FRanges[Item];
                if (Range.StartPos > CurPos) Result = Range.StartPos;
                else {
                    List.Add(new ixteLio.TStyleEntry(FStyle, Range.StartPos, Range.EndPos, false));
                    Result = Range.EndPos;
                }
            }
        }
        return Result;
    } // TCustomHighlighter.GetStyleList

    internal bool GetCompleted() {
        // Done when there is no editor, or when the sequential scan has reached the text length
        // and no edited areas remain queued; Analyze loops on exactly the opposite condition.
        bool Result = !(null != Editor && (FCheckPos < Editor.Lines.TextLength() || FToCheck.Count != 0));
        return Result;
    } // TCustomHighlighter.GetCompleted

    internal void SetEditor(lorvoRo.TCustomSyntaxMemo Value) {
        // Clear runs before FEditor changes, so it drops ranges computed for the old text and
        // repaints the old editor. The new editor gets this object as a text client
        // (IecTextClient, whose TextChanged handles edits) and a fresh analysis is scheduled;
        // assigning null only detaches.
        if (!object.Equals(FEditor, Value)) {
            Clear();
            if (FEditor != null) FEditor.RemoveClient(this);
            FEditor = Value;
            if (FEditor != null) {
                FEditor.AddClient(this);
                RunAnalysis();
            }
        }
    } // TCustomHighlighter.SetEditor

    internal void SetErrorStyle(ixteLio.TSyntaxFormat Value) {
        // FStyle itself is never replaced; Value is passed to its Assign.
        FStyle.Assign(Value);
    } // TCustomHighlighter.SetErrorStyle

    internal void SetHighlighting(bool Value) {
        // Changing the flag only repaints; FRanges is left intact, so results survive switching
        // highlighting off and on, and GetStyleList returns -1 in the meantime.
        if (!object.Equals(FHighlighting, Value)) {
            FHighlighting = Value;
            if (null != FEditor) FEditor.Invalidate();
        }
    } // TCustomHighlighter.SetHighlighting

    internal void SetActive(bool Value) {
        // Deactivating clears all ranges and queued areas; Analyze and TextChanged also check
        // Active, so no scanning happens until it is turned back on, which schedules a full rescan
        // from FCheckPos 0.
        if (!object.Equals(FActive, Value)) {
            FActive = Value;
            if (FActive) RunAnalysis();
            else Clear();
        }
    } // TCustomHighlighter.SetActive

    internal void OnTimer(object Sender) {
        // The timer is switched off first so it fires once per RunAnalysis; Analyze then runs in
        // background mode, processing messages between chunks.
        FTimer.Enabled = false;
        Analyze(true);
    } // TCustomHighlighter.OnTimer

    protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) {
        Borland.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
        // The editor reference is dropped directly rather than through SetEditor, so neither Clear
        // nor RemoveClient runs here; any notification naming the editor component clears it.
        if (object.Equals(AComponent, FEditor)) FEditor = null;
    } // TCustomHighlighter.Notification

    /// <summary>
    /// Each explicit interface member in this class forwards to the protected virtual method of the
    /// same name, so interface callers reach whatever a subclass overrides.
    /// </summary>
    void Borland.Vcl.IComponentHost.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) {
        this.Notification(AComponent, Operation);
    }

    /// <summary>
    ///<para>Redoes the analysis of the changed area of the text. Prior to that, i. e.,
    ///when the text is changed after insertion or deletion, it marks the region to be
    ///scanned, possibly enlarging (splitting) this interval. Note, that this region
    ///is continuous. </para>
    /// </summary>
    protected internal virtual void TextChanged(object Sender, int Pos, int Count, int LineChange) {
        // A negative position or an inactive highlighter cannot be tracked incrementally, so all
        // state is discarded and a full pass is scheduled; while inactive, Analyze later returns
        // at once.
        if (!Active || Pos < 0) {
            Clear();
            RunAnalysis();
            return;
        }
        // Move and save the (real) position of the range
        FRanges.ContentChanged(Pos, Count);
        // Queued areas go through the same ContentChanged adjustment as the found ranges.
        FToCheck.ContentChanged(Pos, Count);
        // Only an edit before the scan position moves it, and the result is clamped at Pos so a
        // deletion that swallows the scanned end cannot drag it before the edit. Example:
        // FCheckPos 50 and Pos 10 give 55 for Count 5, 30 for Count -20, and 10 for Count -60.
        if (Pos < FCheckPos) FCheckPos = System.Math.Max(Pos, FCheckPos + Count);
        // Measure the changes to the HLT analysis
        if (null != Editor) {
            // APos..ALen is the edited area: for an insertion it starts as Pos..Pos+Count, and for
            // zero or negative Count it is just Pos.
            int APos = Pos;
            int ALen = Pos;
            if (Count > 0) ALen = ALen + Count;
            while (APos > 0 && !evriLin.Units.evriLin.IsSpaceChar(Editor.Lines.FText[APos - 1])) APos--;
            int TextEnd = Editor.Lines.TextLength();
            while (ALen < TextEnd && !evriLin.Units.evriLin.IsSpaceChar(Editor.Lines.FText[ALen])) ALen++;
            // An area starting at or past FCheckPos needs nothing, since the sequential scan will
            // reach it. If it reaches FCheckPos, rewinding the scan to APos covers it in one pass;
            // otherwise it is queued in FToCheck for Analyze to handle first.
            if (APos < FCheckPos) {
                if (ALen >= FCheckPos) FCheckPos = APos;
                else FToCheck.Add(new ecLists.TRange(APos, ALen));
            }
        }
        // Every edit restarts the timer, so analysis waits until edits pause for the timer
        // interval.
        RunAnalysis();
    } // TCustomHighlighter.TextChanged

    void ixteLio.IecTextClient.TextChanged(object Sender, int Pos, int Count, int LineChange) {
        this.TextChanged(Sender, Pos, Count, LineChange);
    }

    /// <summary>
    /// Empty here: requests to analyze up to a position return without work unless a subclass
    /// overrides this.
    /// </summary>
    protected internal virtual void AnalyzeToPos(int APos) {
    } // TCustomHighlighter.AnalyzeToPos

    void ixteLio.IecExternalFormatter.AnalyzeToPos(int APos) {
        this.AnalyzeToPos(APos);
    }

    /// <summary>
    /// Always reports the key stroke as not handled; a subclass can override this to consume
    /// shortcuts.
    /// </summary>
    protected internal virtual bool HandleKeyStroke(Borland.Vcl.TShortCut AShortCut) {
        bool Result = false;
        return Result;
    } // TCustomHighlighter.HandleKeyStroke

    bool ixteLio.IlorvoRoPlugIn.HandleKeyStroke(Borland.Vcl.TShortCut AShortCut) {
        return this.HandleKeyStroke(AShortCut);
    }

    /// <summary>
    /// Likewise reports every mouse event as not handled.
    /// </summary>
    protected internal virtual bool HandleMouse(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
        bool Result = false;
        return Result;
    } // TCustomHighlighter.HandleMouse

    bool ixteLio.IlorvoRoPlugIn.HandleMouse(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
        return this.HandleMouse(Button, Shift, X, Y);
    }

    /// <summary>
    ///A subclass (HLT processor) must define this
    /// </summary>
    virtual protected internal int ValidateRange(string AText, int AStart, int AEnd) {
        // The contract Analyze relies on: AStart and AEnd are one-based, and the returned value
        // becomes the next zero-based scan position. Example with this base version, FCheckPos 0,
        // text length 500 and delta 200: the calls are (1,201), (202,402), (403,501), leaving
        // FCheckPos at 501 and ending the loop.
        int Result = AEnd;
        return Result;
    } // TCustomHighlighter.ValidateRange

    protected internal ixteLio.TSyntaxFormat Style {
        get { return FStyle; }
        set { SetErrorStyle(value); }
    }

    protected internal lorvoRo.TCustomSyntaxMemo Editor {
        get { return FEditor; }
        set { SetEditor(value); }
    }

    protected internal bool Active {
        get { return FActive; }
        set { SetActive(value); }
    }

    protected internal bool Highlighting {
        get { return FHighlighting; }
        set { SetHighlighting(value); }
    }

    protected internal bool Completed {
        get { return GetCompleted(); }
    }

    public TCustomHighlighter(System.ComponentModel.Component AOwner) {
        Borland.Vcl.TComponentHelper.Create(this, AOwner);
        FStyle = new ixteLio.TSyntaxFormat(null);
        FRanges = new ecLists.TRangeList(false);
        // Defaults: the timer waits 200 ms after the last RunAnalysis, and each background step
        // validates at most FProcessDelta, 200 characters. Active and Highlighting both start
        // true, so attaching an editor is enough to start analysis.
        FHighlighting = true;
        FActive = true;
        FToCheck = new ecLists.TRangeList(true);
        FTimer = new Borland.Vcl.TTimer(this);
        FTimer.Interval = 200;
        FTimer.OnTimer = OnTimer;
        FProcessDelta = 200;
    } // TCustomHighlighter.TCustomHighlighter

    public new virtual void Dispose() {
        // Disposed_ makes repeated calls a no-op. Because this method is declared new, a call
        // through a System.ComponentModel.Component reference reaches Component.Dispose instead of
        // this one.
        if (!Disposed_) {
            FStyle.Free();
            FRanges.Free();
            FToCheck.Free();
            FTimer.Free();
            base.Dispose();
            Disposed_ = true;
        }
    } // TCustomHighlighter.Dispose

    /// <summary>
    ///To clear the state of this highlighter, note that Editor is not the
    ///responsibility of the HLT component
    /// </summary>
    virtual public void Clear() {
        // Resetting FCheckPos to 0 makes the next Analyze rescan the whole text; the editor is
        // repainted but not detached.
        FCheckPos = 0;
        FToCheck.Clear();
        FRanges.Clear();
        if (null != FEditor) FEditor.Invalidate();
    } // TCustomHighlighter.Clear

    /// <summary>
    ///<para>Checked the state of analysis. As soon as this method is called by the instance
    ///itself, it tries to make a full analysis of the possibly big text file.
    ///If the flag BackGround is set, it uses the time sharing and allows user
    ///interaction:
    ///An HLT thread gets a small span of the file and remembers the number of the
    ///end address. Since the text may be affected by the user, the number of start
    ///address is saved, too.
    ///Time sharing is implemented due to the message system that send idle messages
    ///from time to time. </para>
    ///<para>Although user can switch off the syntax highlighting, the highlighting analysis
    ///is performed anyway. This is made to save speed of (non)highlighting process </para>
    /// </summary>
    virtual public void Analyze(bool BackGround = true) {
        // FChecking blocks reentry: ProcessMessages below can deliver timer ticks or edits that
        // call Analyze again while a pass is still running.
        if (!FChecking && Active && null != Editor) {
            FChecking = true;
            try  {
                // Editor is rechecked on every pass because message processing can clear it
                // through Notification. Queued areas always go before the sequential scan.
                while (null != Editor && (FCheckPos < Editor.Lines.TextLength() || FToCheck.Count > 0)) {
                    // while there is something to check
                    if (FToCheck.Count > 0) {
                        ecLists.TRange Label = FToCheck[0];
                        // A short area, or any area in foreground mode, is validated in one call
                        // and then removed.
                        if (Label.EndPos - Label.StartPos <= FProcessDelta || !BackGround) {
                            ValidateRange(Editor.Lines.FText, Label.StartPos + 1, Label.EndPos + 1);
                            FToCheck.Delete(0);
                        } else {
                            // A long area is validated one FProcessDelta chunk at a time: the
                            // entry's start moves to the returned position, and the entry is
                            // removed once its start reaches its end. Example with the base
                            // ValidateRange and delta 200: area 100..600 moves to 301, then 502,
                            // then the remaining 98 characters go in one call.
                            Label.FStartPos = ValidateRange(Editor.Lines.FText, Label.StartPos + 1, Label.StartPos + FProcessDelta + 1);
                            if (Label.StartPos >= Label.EndPos) FToCheck.Delete(0);
                        }
                    } else {
                        // The chunk end is clamped to the text length, so the last chunk may be
                        // shorter.
                        int AEnd = FCheckPos + FProcessDelta;
                        if (AEnd > Editor.Lines.TextLength()) AEnd = Editor.Lines.TextLength();
                        FCheckPos = ValidateRange(Editor.Lines.FText, FCheckPos + 1, AEnd + 1);
                    }
                    // Only background mode yields to the message loop between chunks; foreground
                    // mode runs to completion without user interaction.
                    if (BackGround) Borland.Vcl.Units.Forms.Application.ProcessMessages();
                }
            } finally {
                // Runs even if ValidateRange throws, so the reentry flag cannot stay set, and the
                // editor is repainted with whatever ranges exist.
                FChecking = false;
                if (null != Editor) Editor.Invalidate();
            }
        }
    } // TCustomHighlighter.Analyze

    /// <summary>
    ///Runs the HLT analysis: This alternates the (HLT's) timer to wait
    ///a while before the HLT analysis is restarted and continued
    /// </summary>
    virtual public void RunAnalysis() {
        // Turning the timer off and on restarts its interval, so repeated calls postpone OnTimer
        // until they stop.
        FTimer.Enabled = false;
        FTimer.Enabled = true;
    } // TCustomHighlighter.RunAnalysis

    /// <summary>
    ///Returns the (real) HTL token (LI) at cursor 
    /// </summary>
    public string HltRangeAt(int Pos) {
        // Returns an empty string when there is no editor, no range at Pos, or a range ending
        // beyond the current text length.
        string Result = "";
        if (null != Editor) {
            int Item = FRanges.RangeAt(Pos);
            if (Item != -1) {
                ecLists.TRange Range = FRanges[Item];
                // The helper receives a one-based start and the range length. Example: range 5..9
                // passes 6 and 4.
                if (Range.EndPos <= Editor.Lines.TextLength()) Result = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Editor.Lines.FText, Range.StartPos + 1, Range.EndPos - Range.StartPos);
            }
        }
        return Result;
    } // TCustomHighlighter.HltRangeAt

    /// <summary>
    ///Add a range to the HML collection 
    /// </summary>
    public void AddHltRange(int AStart, int AEnd) {
        // Zero-length ranges are ignored.
        if (AEnd != AStart) FRanges.Add(new THltRange(AStart, AEnd));
    } // TCustomHighlighter.AddHltRange

    protected internal string GetName() {
        string Result = Borland.Vcl.TComponentHelper.GetName(this);
        return Result;
    } // TCustomHighlighter.GetName

    [System.Runtime.CompilerServices.SpecialName]
    public string get_Name() {
        return GetName();
    }

    protected internal virtual void SetName(string NewName) {
        Borland.Vcl.TComponentHelper.SetName(this, NewName);
    }

    void Borland.Vcl.IComponentHost.SetName(string NewName) {
        this.SetName(NewName);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Name(string NewName) {
        SetName(NewName);
    }

    public bool stored_Name() {
        return Borland.Vcl.TComponentHelper.stored_Name(this);
    }

    protected internal object GetTag() {
        return Borland.Vcl.TComponentHelper.GetTag(this);
    }

    [System.ComponentModel.BrowsableAttribute(true)]
    public object Tag {
        get { return GetTag(); }
        set { SetTag(value); }
    }

    protected internal void SetTag(object Value) {
        Borland.Vcl.TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName(string NewName) {
        Borland.Vcl.TComponentHelper.ChangeName(this, NewName);
    }

    protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer) {
        Borland.Vcl.TComponentHelper.DefineProperties(this, Filer);
    }

    void Borland.Vcl.IPersistentHost.DefineProperties(Borland.Vcl.TFiler Filer) {
        this.DefineProperties(Filer);
    }

    protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
        Borland.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
    } // TCustomHighlighter.GetChildren

    void Borland.Vcl.IComponentHost.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
        this.GetChildren(Proc, Root);
    }

    protected internal virtual System.ComponentModel.Component GetChildOwner() {
        return Borland.Vcl.TComponentHelper.GetChildOwner(this);
    } // TCustomHighlighter.GetChildOwner

    System.ComponentModel.Component Borland.Vcl.IComponentHost.GetChildOwner() {
        return this.GetChildOwner();
    }

    protected internal virtual System.ComponentModel.Component GetChildParent() {
        return Borland.Vcl.TComponentHelper.GetChildParent(this);
    } // TCustomHighlighter.GetChildParent

    System.ComponentModel.Component Borland.Vcl.IComponentHost.GetChildParent() {
        return this.GetChildParent();
    }

    protected internal virtual System.MarshalByRefObject GetOwner() {
        return Borland.Vcl.TComponentHelper.GetOwner(this);
    }

    System.MarshalByRefObject Borland.Vcl.IPersistentHost.GetOwner() {
        return this.GetOwner();
    }

    protected internal Borland.Vcl.TComponentSite GetSiteObject() {
        return Borland.Vcl.TComponentHelper.GetSiteObject(this);
    }

    protected internal void HandleDisposed(object Sender, System.EventArgs Args) {
        Borland.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
    } // TCustomHighlighter.HandleDisposed

    protected internal virtual void Loaded() {
        Borland.Vcl.TComponentHelper.Loaded(this);
    } // TCustomHighlighter.Loaded

    void Borland.Vcl.IComponentHost.Loaded() {
        this.Loaded();
    }

    protected internal virtual void PaletteCreated() {
        Borland.Vcl.TComponentHelper.PaletteCreated(this);
    } // TCustomHighlighter.PaletteCreated

    void Borland.Vcl.IComponentHost.PaletteCreated() {
        this.PaletteCreated();
    }

    protected internal virtual void ReadState(Borland.Vcl.TReader Reader) {
        Borland.Vcl.TComponentHelper.ReadState(this, Reader);
    } // TCustomHighlighter.ReadState

    void Borland.Vcl.IComponentHost.ReadState(Borland.Vcl.TReader Reader) {
        this.ReadState(Reader);
    }

    protected internal void SetAncestor(bool Value) {
        Borland.Vcl.TComponentHelper.SetAncestor(this, Value);
    }

    protected internal void SetDesigning(bool Value, bool SetChildren = true) {
        Borland.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected internal void SetInline(bool Value) {
        Borland.Vcl.TComponentHelper.SetInline(this, Value);
    }

    protected internal void SetDesignInstance(bool Value) {
        Borland.Vcl.TComponentHelper.SetDesignInstance(this, Value);
    }

    protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
        Borland.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
    } // TCustomHighlighter.SetChildOrder

    void Borland.Vcl.IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order) {
        this.SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating() {
        Borland.Vcl.TComponentHelper.Updating(this);
    } // TCustomHighlighter.Updating

    void Borland.Vcl.IComponentHost.Updating() {
        this.Updating();
    }

    protected internal virtual void Updated() {
        Borland.Vcl.TComponentHelper.Updated(this);
    } // TCustomHighlighter.Updated

    void Borland.Vcl.IComponentHost.Updated() {
        this.Updated();
    }

    protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
        Borland.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    } // TCustomHighlighter.ValidateRename

    void Borland.Vcl.IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
        this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
        Borland.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
    }

    void Borland.Vcl.IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent) {
        this.ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
        Borland.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
    }

    void Borland.Vcl.IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent) {
        this.ValidateInsert(AComponent);
    }

    virtual protected internal void WriteState(Borland.Vcl.TWriter Writer) {
        Borland.Vcl.TComponentHelper.WriteState(this, Writer);
    } // TCustomHighlighter.WriteState

    void Borland.Vcl.IComponentHost.WriteState(Borland.Vcl.TWriter Writer) {
        this.WriteState(Writer);
    }

    public void DestroyComponents() {
        Borland.Vcl.TComponentHelper.DestroyComponents(this);
    }

    public void Destroying() {
        Borland.Vcl.TComponentHelper.Destroying(this);
    } // TCustomHighlighter.Destroying

    public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action) {
        return Borland.Vcl.TComponentHelper.ExecuteAction(this, Action);
    }

    public System.ComponentModel.Component FindComponent(string AName) {
        return Borland.Vcl.TComponentHelper.FindComponent(this, AName);
    }

    public void FreeNotification(System.ComponentModel.Component AComponent) {
        Borland.Vcl.TComponentHelper.FreeNotification(this, AComponent);
    } // TCustomHighlighter.FreeNotification

    public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
        Borland.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
    } // TCustomHighlighter.RemoveFreeNotification

    public Borland.Vcl.TComponentEnumerator GetEnumerator() {
        return Borland.Vcl.TComponentHelper.GetEnumerator(this);
    }

    public virtual System.ComponentModel.Component GetParentComponent() {
        return Borland.Vcl.TComponentHelper.GetParentComponent(this);
    }

    public virtual string GetNamePath() {
        return Borland.Vcl.TComponentHelper.GetNamePath(this);
    }

    public virtual bool HasParent() {
        return Borland.Vcl.TComponentHelper.HasParent(this);
    }

    public void InsertComponent(System.ComponentModel.Component AComponent) {
        Borland.Vcl.TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(System.ComponentModel.Component AComponent) {
        Borland.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void SetParentComponent(System.ComponentModel.Component Value) {
        Borland.Vcl.TComponentHelper.SetParentComponent(this, Value);
    }

    public void SetSubComponent(bool IsSubComponent) {
        Borland.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
    }

    public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action) {
        return Borland.Vcl.TComponentHelper.UpdateAction(this, Action);
    }

    public bool IsImplementorOf(object I) {
        return Borland.Vcl.TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface(object I, Borland.Vcl.TOperation Operation) {
        return Borland.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    public static void ChangeComponentName(System.ComponentModel.Component Instance, string NewName) {
        Borland.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
        Borland.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
    }

    protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
        Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
    }

    void Borland.Vcl.IPersistentHost.AssignTo(System.MarshalByRefObject Dest) {
        this.AssignTo(Dest);
    }

    public virtual void Assign(System.MarshalByRefObject Source) {
        Borland.Vcl.TPersistentHelper.Assign(this, Source);
    } // TCustomHighlighter.Assign

    public virtual Borland.Vcl.IDesignerNotify GetRootDesigner() {
        Borland.Vcl.IDesignerNotify Result = Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
        return Result;
    } // TCustomHighlighter.GetRootDesigner

    public void Free() {
        Borland.Delphi.TObjectHelper.Free(this);
    }

    public Borland.Delphi.ObjectClass ClassType() {
        return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// These static members take the class value explicitly, because class-level methods are
    /// expressed here as statics over HighlighterMetaclass.
    /// </summary>
    public static string ClassName(TCustomHighlighter.HighlighterMetaclass Self) {
        return Borland.Delphi.TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(TCustomHighlighter.HighlighterMetaclass Self, string Name) {
        return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    public static Borland.Delphi.ObjectClass ClassParent(TCustomHighlighter.HighlighterMetaclass Self) {
        return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }

    public static System.Type ClassInfo(TCustomHighlighter.HighlighterMetaclass Self) {
        return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(TCustomHighlighter.HighlighterMetaclass Self, Borland.Delphi.ObjectClass AClass) {
        return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static System.Reflection.MemberInfo MethodAddress(TCustomHighlighter.HighlighterMetaclass Self, string AName) {
        return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(TCustomHighlighter.HighlighterMetaclass Self, System.Reflection.MemberInfo ACode) {
        return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress(string AName) {
        return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
        Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Forces the unit class's static constructor to run before this type is first used.
    /// </summary>
    static TCustomHighlighter() {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecExtHighlight.Units.ecExtHighlight).TypeHandle);
    } // TCustomHighlighter.TCustomHighlighter
}; // public TCustomHighlighter

[Borland.Delphi.TUnitNameAttribute("ecExtHighlight")]
public partial class THyperlinkRuleCollection : ixteLio.TSyntCollection {
    internal THyperlinkRule GetItem(int Index) {
        THyperlinkRule Result;
        // The as cast yields null for an item that is not a THyperlinkRule, rather than throwing.
        Result = base[Index] as THyperlinkRule;
        return Result;
    } // THyperlinkRuleCollection.GetItem

    /// <summary>
    /// Any change to an item discards the owner's results. The owner must be a
    /// THyperlinkHighlighter; otherwise the cast gives null and the Clear call throws.
    /// </summary>
    override protected internal void Update(Borland.Vcl.TCollectionItem Item) {
        ((GetOwner() as THyperlinkHighlighter)).Clear();
    } // THyperlinkRuleCollection.Update

    protected internal override System.MarshalByRefObject GetOwner() {
        System.MarshalByRefObject Result = FOwner;
        return Result;
    } // THyperlinkRuleCollection.GetOwner

    /// <summary>
    /// AOwner is kept as FOwner, which GetOwner returns and Update relies on.
    /// </summary>
    public THyperlinkRuleCollection(System.ComponentModel.Component AOwner) : base(THyperlinkRule.HyperlinkRuleFactory.zm) {
        FOwner = AOwner;
    } // THyperlinkRuleCollection.THyperlinkRuleCollection

    public THyperlinkRule Add() {
        // Uses the same null-on-mismatch cast as GetItem.
        THyperlinkRule Result = base.Add() as THyperlinkRule;
        return Result;
    } // THyperlinkRuleCollection.Add

    /// <summary>
    /// Runs the same unit initialization as the highlighter's static constructor.
    /// </summary>
    static THyperlinkRuleCollection() {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecExtHighlight.Units.ecExtHighlight).TypeHandle);
    } // THyperlinkRuleCollection.THyperlinkRuleCollection

    [System.ComponentModel.BrowsableAttribute(false)]
    [System.Runtime.CompilerServices.IndexerName("Items")]
    public THyperlinkRule this[int Index] {
        get {
            THyperlinkRule Result = GetItem(Index);
            return Result;
        }
    } // array get THyperlinkRuleCollection.Items
}; // public THyperlinkRuleCollection

} // namespace ecExtHighlight
