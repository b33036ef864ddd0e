/*
 * Searches a string for a phrase or regular expression between two 1-based positions, forward or
 * backward, and reports the bounds of the hit. Find clamps the range and either loads the regex
 * engine or trims the range by the phrase length. It then steps one start position at a time,
 * calling MatchAtPos, which tests a single position under the Flags options for regex, case and
 * whole word. The finder also keeps a link to a syntax memo control, cleared through Notification
 * when that control is removed, and one OnFind handler that CanAccept consults. The remaining
 * members forward component, persistence and class-reference services to the VCL helper classes,
 * with explicit interface methods routing to overridable virtuals.
 */
using System;
using Borland.Vcl.Classes;
using Borland.Delphi.System;
namespace ecSyntDlg
{
    public partial class TTextFinder : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.Classes.IComponentEvents, Borland.Vcl.Classes.IPersistent
    {
        /// <summary>
        /// The phrase or pattern to search for; the plain-text path treats a null value as a phrase
        /// of length 0.
        /// </summary>
        internal string FFindText;
        /// <summary>
        /// Option bits tested with bitwise AND: ftRegularExpr picks the engine, ftCaseSensitive
        /// sets the case rule for both engines, and ftWholeWordOnly adds the neighbour test in
        /// MatchAtPos.
        /// </summary>
        internal TSearchOptions FFlags;
        /// <summary>
        /// Memo control linked through Control; SetControl registers it for free notification so
        /// Notification can drop this reference when the control is removed.
        /// </summary>
        internal lorvoRo.TCustomSyntaxMemo FControl;
        /// <summary>
        /// Regular-expression engine created in the constructor and freed in Dispose; Find loads
        /// its expression and case modifier before each regex search, and MatchAtPos relies on that
        /// having been done.
        /// </summary>
        internal ecZRegExpr.TecRegExpr FRegExpr;
        /// <summary>
        /// Holds at most one handler, because the event's add accessor overwrites it instead of
        /// combining delegates.
        /// </summary>
        internal TOnFindEvent FOnFind;
        /// <summary>
        /// Becomes true after the first Dispose, so a second call skips freeing the regex engine
        /// again.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Arguments for the Windows CompareString call: the system default locale, the ignore-case
        /// flag, and the result code that means the two strings compare equal.
        /// </summary>
        private const uint LOCALE_SYSTEM_DEFAULT = 0x800;
        private const int NORM_IGNORECASE = 1;
        private const int CSTR_EQUAL = 2;
        internal void SetControl(lorvoRo.TCustomSyntaxMemo Value)
        {
            // Registering for free notification is what lets Notification clear FControl later; a
            // null value only clears the link.
            if (Value != null) Value.FreeNotification(this);
            FControl = Value;
        }
        protected internal bool MatchAtPos([System.Runtime.InteropServices.In] string Text, int StrtPos, ref int mLen)
        {
            bool Result;
            int CmpFlags;
            int PhraseLen;
            {
                // A null phrase gives a length of 0 rather than an exception.
                PhraseLen = (FFindText == null) ? 0 : FFindText.Length;
                if ((int)(Flags & TSearchOptions.ftRegularExpr) != 0)
                {
                    // mLen goes into the regex match as the start position; on success, the value
                    // it holds afterwards minus StrtPos becomes the match length. For a start of 5
                    // and a value of 9 left in mLen, the length is 4.
                    mLen = StrtPos;
                    Result = FRegExpr.Match(Text, ref mLen);
                    if (Result) mLen -= StrtPos;
                }
                else
                {
                    // Ignore-case is the default; only the ftCaseSensitive bit turns the flag off.
                    if ((int)(Flags & TSearchOptions.ftCaseSensitive) != 0) CmpFlags = 0; else CmpFlags = NORM_IGNORECASE;
                    // Only the first PhraseLen chars of the tail starting at StrtPos are compared with the
                    // phrase. The Windows call returns CSTR_EQUAL when the two are equal under the
                    // chosen case rule. StrtPos - 1 converts the 1-based position to the 0-based
                    // index that Substring expects.
                    Result = Borland.Vcl.Windows.Unit.CompareString(LOCALE_SYSTEM_DEFAULT, (uint)CmpFlags, (Text.Substring(StrtPos - 1)), PhraseLen, FFindText, PhraseLen) == CSTR_EQUAL;
                    // On a plain-text hit, the match length equals the phrase length; on a miss,
                    // mLen keeps the value the caller passed in.
                    if (Result) mLen = PhraseLen;
                }
                // A whole-word hit is rejected when a letter touches either side of it. The left
                // neighbour is the char at StrtPos - 1, and the right neighbour is the char at
                // StrtPos + mLen, both 1-based. For a match at 4 of length 3, chars 3 and 7 are
                // checked.
                if (Result && (int)(Flags & TSearchOptions.ftWholeWordOnly) != 0)
                {
                    int WholeWord;
                    // The neighbour test uses mLen, the match length, not the FindText length.
                    if ((StrtPos > 1 && evriLin.Unit.IsLetter(Text[(StrtPos - 1) - 1]))
                        || (StrtPos + mLen <= (Text == null ? 0 : Text.Length) && evriLin.Unit.IsLetter(Text[(StrtPos + mLen) - 1])))
                        WholeWord = 0; else WholeWord = 1;
                    // WholeWord is 1 only when neither neighbour is a letter. A match that touches
                    // the start or the end of Text has no neighbour on that side, so that side
                    // passes.
                    Result = WholeWord != 0;
                }
            }
            // True means a match starts at StrtPos and mLen holds its length; on false, the regex
            // path may already have changed mLen, so callers should not read it.
            return Result;
        }
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation)
        {
            // The helper's own handling runs first, then the finder drops its control link when
            // that control is being removed, so FControl stops pointing at it.
            Borland.Vcl.Classes.TComponentHelper.Notification((System.ComponentModel.Component)this, AComponent, Operation);
            if (object.Equals(AComponent, FControl) && Operation == Borland.Vcl.Classes.TOperation.opRemove) FControl = null;
        }
        void Borland.Vcl.Classes.IComponentEvents.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation)
        {
            // Explicit interface entry point; it forwards to the virtual method so that overrides
            // in descendants take effect.
            Notification(AComponent, Operation);
        }
        /// <summary>
        /// Gives the OnFind handler the bounds of a found match; the handler may reject it.
        /// </summary>
        protected internal bool CanAccept(int StrtPos, int EndPos)
        {
            // Acceptance starts as true, so every match is accepted when no handler is assigned; a
            // handler rejects a match by setting the ref flag to false.
            bool Result = true;
            if (FOnFind != null) FOnFind(this, StrtPos, EndPos, ref Result);
            return Result;
        }
        public TTextFinder(System.ComponentModel.Component AOwner)
        {
            // The helper registers the component with AOwner, then the regex engine that Find and
            // MatchAtPos need is created.
            Borland.Vcl.Classes.TComponentHelper.Create(this, AOwner);
            FRegExpr = new ecZRegExpr.TecRegExpr();
        }
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // The regex engine is freed before base disposal, and only on the first call,
                // while Disposed_ is still false.
                FRegExpr.Free();
                {
                    base.Dispose();
                    Disposed_ = true;
                }
            }
        }
        public bool Find([System.Runtime.InteropServices.In] string Text, ref int StrtPos, ref int EndPos, bool ToBack)
        {
            int CurPos;
            int StopPos;
            int L;
            bool Result = false;
            // L starts as the text length; it is later reused for the phrase length and then as
            // the match-length slot passed to MatchAtPos.
            L = (Text == null ? 0 : Text.Length);
            // An EndPos outside 1..L means searching to the end of Text; for example, EndPos 0 on
            // a 20-char text becomes 20.
            if (EndPos < 1 || EndPos > L) EndPos = L;
            // A StrtPos below 1 moves to 1; a StrtPos past the text end fails at once, leaving
            // StrtPos unchanged and EndPos already clamped.
            if (StrtPos < 1) StrtPos = 1;
            else
                if (StrtPos > L) return Result;
            {
                // In regex mode, only start positions are bounded by EndPos; the match length is
                // not checked against the range.
                if ((int)(Flags & TSearchOptions.ftRegularExpr) != 0)
                {
                    // The pattern and case modifier are reloaded on every call, so changes to
                    // FindText or Flags between calls take effect.
                    FRegExpr.Expression = FFindText;
                    // ModifierI is set exactly when ftCaseSensitive is absent, which matches the
                    // plain path's ignore-case default.
                    FRegExpr.ModifierI = ((int)(Flags & TSearchOptions.ftCaseSensitive) == 0);
                }
                else
                {
                    L = FFindText == null ? 0 : FFindText.Length;
                    // A range shorter than the phrase cannot hold it, so the search fails without
                    // scanning; StrtPos 5, EndPos 6 and a 3-char phrase give 2 < 3.
                    if ((EndPos - StrtPos + 1) < L) return Result;
                    // EndPos becomes the last start position at which the whole phrase still fits
                    // in the range: StrtPos 1, EndPos 10 and a 3-char phrase give EndPos 8, whose
                    // match covers 8 to 10.
                    if (L > 1) EndPos -= (L - 1);
                }
                if (ToBack)
                {
                    // Backward search walks start positions from EndPos down to StrtPos inclusive,
                    // so the hit nearest the end of the range is reported.
                    for (
                        CurPos = EndPos, StopPos = StrtPos - 1;
                        CurPos > StopPos;
                        CurPos--)
                    {
                        // L is passed as the length slot; on a hit it holds the match length used
                        // to compute EndPos.
                        if (MatchAtPos(Text, CurPos, ref L))
                        {
                            Result = true;
                            StrtPos = CurPos;
                            // EndPos is reported as one past the last matched char: a 3-char match
                            // at 4 gives StrtPos 4 and EndPos 7.
                            EndPos = CurPos + L;
                            break;
                        }
                    }
                }
                else
                {
                    // Forward search tries StrtPos up to EndPos inclusive and stops at the first
                    // hit, the one nearest the start of the range.
                    for (
                        CurPos = StrtPos, StopPos = EndPos + 1;
                        CurPos < StopPos;
                        CurPos++)
                    {
                        if (MatchAtPos(Text, CurPos, ref L))
                        {
                            Result = true;
                            StrtPos = CurPos;
                            EndPos = CurPos + L;
                            break;
                        }
                    }
                }
            }
            // On failure after the range checks, StrtPos and EndPos keep their clamped or trimmed
            // values, not the values the caller passed in; on success, they hold the match bounds.
            return Result;
        }
        [System.ComponentModel.Browsable(true)]
        public string FindText
        {
            get { return FFindText; }
            // Setting the phrase does not touch the regex engine; Find copies it there at the
            // start of each regex search.
            set { FFindText = value; }
        }
        [System.ComponentModel.Browsable(true)]
        public TSearchOptions Flags
        {
            get { return FFlags; }
            set { FFlags = value; }
        }
        [System.ComponentModel.Browsable(true)]
        public lorvoRo.TCustomSyntaxMemo Control
        {
            get { return FControl; }
            // Goes through SetControl so the new memo is registered for free notification.
            set { SetControl(value); }
        }
        /// <summary>
        /// Reads and writes of the handler are synchronized on this instance through
        /// MethodImplOptions.Synchronized.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TOnFindEvent get_OnFind()
        {
            return FOnFind;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnFind(TOnFindEvent Value)
        {
            FOnFind = Value;
        }
        public event TOnFindEvent OnFind
        {
            // Adding a handler replaces any handler already set, so only the one added last is
            // called.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnFind(value); }
            // Removal clears the handler only when the delegate given is the one stored; any other
            // delegate leaves it in place.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (get_OnFind() == value) set_OnFind(((TOnFindEvent)(null))); }
        }
        /// <summary>
        /// Name access goes through the helper; get_Name, set_Name and the interface SetName all
        /// end in the virtual SetName, so one override covers every path.
        /// </summary>
        [return: Borland.Vcl.Classes.TComponentName()]
        protected internal string GetName()
        {
            return Borland.Vcl.Classes.TComponentHelper.GetName((System.ComponentModel.Component)this);
        }
        [System.Runtime.CompilerServices.SpecialName]
        [return: Borland.Vcl.Classes.TComponentName()]
        public string get_Name()
        {
            return GetName();
        }
        protected internal virtual void SetName([System.Runtime.InteropServices.In][Borland.Vcl.Classes.TComponentName()] string NewName)
        {
            Borland.Vcl.Classes.TComponentHelper.SetName((System.ComponentModel.Component)this, NewName);
        }
        void Borland.Vcl.Classes.IComponentEvents.SetName(string NewName)
        {
            SetName(NewName);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Name([System.Runtime.InteropServices.In][Borland.Vcl.Classes.TComponentName()] string NewName)
        {
            SetName(NewName);
        }
        public bool stored_Name()
        {
            return Borland.Vcl.Classes.TComponentHelper.stored_Name((System.ComponentModel.Component)this);
        }
        [return: Borland.Vcl.Variants.Variant()]
        protected internal object GetTag()
        {
            return Borland.Vcl.Classes.TComponentHelper.GetTag((System.ComponentModel.Component)this);
        }
        /// <summary>
        /// No field of this class stores the variant-typed Tag; both accessors go through the
        /// helper for this component.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [Borland.Vcl.Variants.Variant()]
        public object Tag
        {
            [return: Borland.Vcl.Variants.Variant()]
            get { return GetTag(); }
            [param: Borland.Vcl.Variants.Variant()]
            set { SetTag(value); }
        }
        protected internal void SetTag([Borland.Vcl.Variants.Variant()] object Value)
        {
            Borland.Vcl.Classes.TComponentHelper.SetTag((System.ComponentModel.Component)this, Value);
        }
        protected internal void ChangeName([System.Runtime.InteropServices.In][Borland.Vcl.Classes.TComponentName()] string NewName)
        {
            Borland.Vcl.Classes.TComponentHelper.ChangeName((System.ComponentModel.Component)this, NewName);
        }
        /// <summary>
        /// Streaming hooks such as DefineProperties, ReadState and WriteState pass this component
        /// to the helper, and their explicit interface versions call these virtuals.
        /// </summary>
        protected internal virtual void DefineProperties(Borland.Vcl.Classes.TFiler Filer)
        {
            Borland.Vcl.Classes.TComponentHelper.DefineProperties((System.ComponentModel.Component)this, Filer);
        }
        void Borland.Vcl.Classes.IPersistent.DefineProperties(Borland.Vcl.Classes.TFiler Filer)
        {
            DefineProperties(Filer);
        }
        /// <summary>
        /// The helper answers child enumeration and child ownership queries for this component;
        /// descendants can override the virtuals to change the answers.
        /// </summary>
        protected internal virtual void GetChildren(Borland.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            Borland.Vcl.Classes.TComponentHelper.GetChildren((System.ComponentModel.Component)this, Proc, Root);
        }
        void Borland.Vcl.Classes.IComponentEvents.GetChildren(Borland.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            GetChildren(Proc, Root);
        }
        protected internal virtual System.ComponentModel.Component GetChildOwner()
        {
            return Borland.Vcl.Classes.TComponentHelper.GetChildOwner((System.ComponentModel.Component)this);
        }
        System.ComponentModel.Component Borland.Vcl.Classes.IComponentEvents.GetChildOwner()
        {
            return GetChildOwner();
        }
        protected internal virtual System.ComponentModel.Component GetChildParent()
        {
            return Borland.Vcl.Classes.TComponentHelper.GetChildParent((System.ComponentModel.Component)this);
        }
        System.ComponentModel.Component Borland.Vcl.Classes.IComponentEvents.GetChildParent()
        {
            return GetChildParent();
        }
        /// <summary>
        /// The helper supplies the owner that the persistence interface sees.
        /// </summary>
        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return Borland.Vcl.Classes.TComponentHelper.GetOwner((System.ComponentModel.Component)this);
        }
        System.MarshalByRefObject Borland.Vcl.Classes.IPersistent.GetOwner()
        {
            return GetOwner();
        }
        protected internal Borland.Vcl.Classes.TComponentSite GetSiteObject()
        {
            return Borland.Vcl.Classes.TComponentHelper.GetSiteObject((System.ComponentModel.Component)this);
        }
        protected internal void HandleDisposed(object Sender, System.EventArgs Args)
        {
            Borland.Vcl.Classes.TComponentHelper.HandleDisposed((System.ComponentModel.Component)this, Sender, Args);
        }
        /// <summary>
        /// Lifecycle notifications such as Loaded, Updating and Updated are routed to the helper,
        /// and interface callers reach the same virtuals.
        /// </summary>
        protected internal virtual void Loaded()
        {
            Borland.Vcl.Classes.TComponentHelper.Loaded((System.ComponentModel.Component)this);
        }
        void Borland.Vcl.Classes.IComponentEvents.Loaded()
        {
            Loaded();
        }
        protected internal virtual void PaletteCreated()
        {
            Borland.Vcl.Classes.TComponentHelper.PaletteCreated((System.ComponentModel.Component)this);
        }
        void Borland.Vcl.Classes.IComponentEvents.PaletteCreated()
        {
            PaletteCreated();
        }
        protected internal virtual void ReadState(Borland.Vcl.Classes.TReader Reader)
        {
            Borland.Vcl.Classes.TComponentHelper.ReadState((System.ComponentModel.Component)this, Reader);
        }
        void Borland.Vcl.Classes.IComponentEvents.ReadState(Borland.Vcl.Classes.TReader Reader)
        {
            ReadState(Reader);
        }
        /// <summary>
        /// The SetAncestor, SetDesigning, SetInline and SetDesignInstance setters keep no state
        /// here; each passes its flag to the helper for this component.
        /// </summary>
        protected internal void SetAncestor(bool Value)
        {
            Borland.Vcl.Classes.TComponentHelper.SetAncestor((System.ComponentModel.Component)this, Value);
        }
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
        {
            Borland.Vcl.Classes.TComponentHelper.SetDesigning((System.ComponentModel.Component)this, Value, SetChildren);
        }
        protected internal void SetInline(bool Value)
        {
            Borland.Vcl.Classes.TComponentHelper.SetInline((System.ComponentModel.Component)this, Value);
        }
        protected internal void SetDesignInstance(bool Value)
        {
            Borland.Vcl.Classes.TComponentHelper.SetDesignInstance((System.ComponentModel.Component)this, Value);
        }
        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            Borland.Vcl.Classes.TComponentHelper.SetChildOrder((System.ComponentModel.Component)this, Child, Order);
        }
        void Borland.Vcl.Classes.IComponentEvents.SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            SetChildOrder(Child, Order);
        }
        protected internal virtual void Updating()
        {
            Borland.Vcl.Classes.TComponentHelper.Updating((System.ComponentModel.Component)this);
        }
        void Borland.Vcl.Classes.IComponentEvents.Updating()
        {
            Updating();
        }
        protected internal virtual void Updated()
        {
            Borland.Vcl.Classes.TComponentHelper.Updated((System.ComponentModel.Component)this);
        }
        void Borland.Vcl.Classes.IComponentEvents.Updated()
        {
            Updated();
        }
        /// <summary>
        /// Validation hooks for renames, containers and inserts forward to the helper with this
        /// component as the container side.
        /// </summary>
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName)
        {
            Borland.Vcl.Classes.TComponentHelper.ValidateRename((System.ComponentModel.Component)this, AComponent, CurName, NewName);
        }
        void Borland.Vcl.Classes.IComponentEvents.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
        {
            ValidateRename(AComponent, CurName, NewName);
        }
        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
        {
            Borland.Vcl.Classes.TComponentHelper.ValidateContainer((System.ComponentModel.Component)this, AComponent);
        }
        void Borland.Vcl.Classes.IComponentEvents.ValidateContainer(System.ComponentModel.Component AComponent)
        {
            ValidateContainer(AComponent);
        }
        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
        {
            Borland.Vcl.Classes.TComponentHelper.ValidateInsert((System.ComponentModel.Component)this, AComponent);
        }
        void Borland.Vcl.Classes.IComponentEvents.ValidateInsert(System.ComponentModel.Component AComponent)
        {
            ValidateInsert(AComponent);
        }
        protected internal virtual void WriteState(Borland.Vcl.Classes.TWriter Writer)
        {
            Borland.Vcl.Classes.TComponentHelper.WriteState((System.ComponentModel.Component)this, Writer);
        }
        void Borland.Vcl.Classes.IComponentEvents.WriteState(Borland.Vcl.Classes.TWriter Writer)
        {
            WriteState(Writer);
        }
        /// <summary>
        /// The helper carries out ownership-list operations such as DestroyComponents,
        /// InsertComponent and RemoveComponent for this component.
        /// </summary>
        public void DestroyComponents()
        {
            Borland.Vcl.Classes.TComponentHelper.DestroyComponents((System.ComponentModel.Component)this);
        }
        public void Destroying()
        {
            Borland.Vcl.Classes.TComponentHelper.Destroying((System.ComponentModel.Component)this);
        }
        public virtual bool ExecuteAction(Borland.Vcl.Classes.TBasicAction Action)
        {
            return Borland.Vcl.Classes.TComponentHelper.ExecuteAction((System.ComponentModel.Component)this, Action);
        }
        public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Vcl.Classes.TComponentHelper.FindComponent((System.ComponentModel.Component)this, AName);
        }
        /// <summary>
        /// This finder's own FreeNotification and RemoveFreeNotification forward to the helper with
        /// AComponent as the other party; SetControl calls the memo's counterpart, not this one.
        /// </summary>
        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            Borland.Vcl.Classes.TComponentHelper.FreeNotification((System.ComponentModel.Component)this, AComponent);
        }
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            Borland.Vcl.Classes.TComponentHelper.RemoveFreeNotification((System.ComponentModel.Component)this, AComponent);
        }
        public virtual System.ComponentModel.Component GetParentComponent()
        {
            return Borland.Vcl.Classes.TComponentHelper.GetParentComponent((System.ComponentModel.Component)this);
        }
        public virtual string GetNamePath()
        {
            return Borland.Vcl.Classes.TComponentHelper.GetNamePath((System.ComponentModel.Component)this);
        }
        public virtual bool HasParent()
        {
            return Borland.Vcl.Classes.TComponentHelper.HasParent((System.ComponentModel.Component)this);
        }
        public void InsertComponent(System.ComponentModel.Component AComponent)
        {
            Borland.Vcl.Classes.TComponentHelper.InsertComponent((System.ComponentModel.Component)this, AComponent);
        }
        public void RemoveComponent(System.ComponentModel.Component AComponent)
        {
            Borland.Vcl.Classes.TComponentHelper.RemoveComponent((System.ComponentModel.Component)this, AComponent);
        }
        public virtual void SetParentComponent(System.ComponentModel.Component Value)
        {
            Borland.Vcl.Classes.TComponentHelper.SetParentComponent((System.ComponentModel.Component)this, Value);
        }
        public void SetSubComponent(bool IsSubComponent)
        {
            Borland.Vcl.Classes.TComponentHelper.SetSubComponent((System.ComponentModel.Component)this, IsSubComponent);
        }
        public virtual bool UpdateAction(Borland.Vcl.Classes.TBasicAction Action)
        {
            return Borland.Vcl.Classes.TComponentHelper.UpdateAction((System.ComponentModel.Component)this, Action);
        }
        public bool IsImplementorOf([System.Runtime.InteropServices.In] object I)
        {
            return Borland.Vcl.Classes.TComponentHelper.IsImplementorOf((System.ComponentModel.Component)this, I);
        }
        public bool ReferenceInterface([System.Runtime.InteropServices.In] object I, Borland.Vcl.Classes.TOperation Operation)
        {
            return Borland.Vcl.Classes.TComponentHelper.ReferenceInterface((System.ComponentModel.Component)this, I, Operation);
        }
        /// <summary>
        /// These static helpers act on whatever component is passed as Instance, not on this
        /// finder.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] string NewName)
        {
            Borland.Vcl.Classes.TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            Borland.Vcl.Classes.TComponentHelper.SetComponentParent(Instance, Parent);
        }
        /// <summary>
        /// The persistent helper handles Assign and AssignTo, with this object as one side of the
        /// copy.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            Borland.Vcl.Classes.TPersistentHelper.AssignTo((System.MarshalByRefObject)this, Dest);
        }
        void Borland.Vcl.Classes.IPersistent.AssignTo(System.MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }
        public virtual void Assign(System.MarshalByRefObject Source)
        {
            Borland.Vcl.Classes.TPersistentHelper.Assign((System.MarshalByRefObject)this, Source);
        }
        public virtual Borland.Vcl.Classes.IDesignerNotify GetRootDesigner()
        {
            return Borland.Vcl.Classes.TPersistentHelper.GetRootDesigner((System.MarshalByRefObject)this);
        }
        /// <summary>
        /// Free goes through the object helper instead of calling Dispose directly.
        /// </summary>
        public void Free()
        {
            Borland.Delphi.System.TObjectHelper.Free((object)this);
        }
        [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
        public Borland.Delphi.System.ClassReference ClassType()
        {
            return Borland.Delphi.System.TObjectHelper.ClassType((object)this);
        }
        /// <summary>
        /// Class-level queries take a TextFinderClass reference as Self and pass it on to the
        /// object helper as a plain ClassReference.
        /// </summary>
        public static string ClassName(TTextFinder.TextFinderClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassName(((Borland.Delphi.System.ClassReference)(Self)));
        }
        public static bool ClassNameIs(TTextFinder.TextFinderClass Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Borland.Delphi.System.TObjectHelper.ClassNameIs(((Borland.Delphi.System.ClassReference)(Self)), Name);
        }
        [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
        public static Borland.Delphi.System.ClassReference ClassParent(TTextFinder.TextFinderClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassParent(((Borland.Delphi.System.ClassReference)(Self)));
        }
        public static System.Type ClassInfo(TTextFinder.TextFinderClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassInfo(((Borland.Delphi.System.ClassReference)(Self)));
        }
        public static bool InheritsFrom(TTextFinder.TextFinderClass Self, Borland.Delphi.System.ClassReference AClass)
        {
            return Borland.Delphi.System.TObjectHelper.InheritsFrom(((Borland.Delphi.System.ClassReference)(Self)), AClass);
        }
        public static System.Reflection.MemberInfo MethodAddress(TTextFinder.TextFinderClass Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Delphi.System.TObjectHelper.MethodAddress(((Borland.Delphi.System.ClassReference)(Self)), AName);
        }
        public static string MethodName(TTextFinder.TextFinderClass Self, System.Reflection.MemberInfo ACode)
        {
            return Borland.Delphi.System.TObjectHelper.MethodName(((Borland.Delphi.System.ClassReference)(Self)), ACode);
        }
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Delphi.System.TObjectHelper.FieldAddress((object)this, AName);
        }
        public void Dispatch(ref object Message)
        {
            Borland.Delphi.System.TObjectHelper.Dispatch((object)this, ref Message);
        }
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TextFinderClass : Borland.Delphi.System.ClassReference
        {
            /// <summary>
            /// Single shared class reference, created once by the static constructor and exposed as
            /// TextFinderPrototype.
            /// </summary>
            internal static TTextFinder.TextFinderClass uc;
            /// <summary>
            /// The shared class reference built by the static constructor; descendant class
            /// references name it as their parent.
            /// </summary>
            public static TTextFinder.TextFinderClass TextFinderPrototype
            {
                get { return uc; }
            }
            public TextFinderClass() : base()
            {
                // Each instance of this class reference points at the TTextFinder type.
                FInstanceTypeHandle = typeof(TTextFinder).TypeHandle;
            }
            static TextFinderClass()
            {
                uc = new TTextFinder.TextFinderClass();
            }
            public virtual object CreateInstance(System.ComponentModel.Component AOwner)
            {
                {
                    // Each call builds a new finder owned by AOwner, and that finder gets its own
                    // regex engine from the constructor.
                    return new TTextFinder(AOwner);
                }
            }
            protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID)
            {
                // Registration updates go to the component helper along with this class reference
                // and the given class and program identifiers.
                Borland.Vcl.Classes.TComponentHelper.UpdateRegistry((Borland.Delphi.System.ClassReference)this, Register, ClassID, ProgID);
            }
        }
    }
}
