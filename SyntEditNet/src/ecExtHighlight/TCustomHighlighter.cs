/*
 * Marks spans of an editor's text with one shared style, analysing the text in the background as
 * it changes. The highlighter registers as a client of the editor and reacts to each edit. It
 * shifts the found ranges in FRanges, widens the edited span to whole non-space runs, and then
 * either queues that span in FToCheck or moves the scan cursor FCheckPos back. A restartable timer
 * triggers Analyze, which drains the queue and then scans forward in FProcessDelta-sized chunks
 * through the virtual ValidateRange. The editor then reads the results through GetStyleList.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using ecLists;
using ixteLio;
using lorvoRo;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Types;
using Borland.Vcl.Controls;
using Borland.Vcl.Classes;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Variants;

namespace ecExtHighlight {
	public partial class TCustomHighlighter: Component, IecTextClient, IlorvoRoPlugIn, IecExternalFormatter, IDisposable, IComponentEvents, IPersistent {
		protected internal TSyntaxFormat Style { get { return FStyle; } set { SetErrorStyle(value); } }
		protected internal TCustomSyntaxMemo Editor { get { return FEditor; } set { SetEditor(value); } }
		protected internal bool Active { get { return FActive; } set { SetActive(value); } }
		protected internal bool Highlighting { get { return FHighlighting; } set { SetHighlighting(value); } }
		protected internal bool Completed { get { return GetCompleted(); } }

		/// <summary>
		/// Assign copies the incoming format into the highlighter's own FStyle, so the instance
		/// passed in stays with the caller and FStyle is never replaced.
		/// </summary>
		internal void SetErrorStyle([In] TSyntaxFormat Value) {
			FStyle.Assign(Value); }
		internal void SetEditor([In] TCustomSyntaxMemo Value) {
			// Clear runs while the old editor is still attached, so that editor is repainted
			// without the old ranges before it is released. Only after that is the new editor
			// registered and a delayed analysis scheduled.
			if (!object.Equals(FEditor, Value)) {
				Clear();
				if (FEditor != null)
					FEditor.RemoveClient(this);
				FEditor = Value;
				if (FEditor != null) {
					FEditor.AddClient(this);
					RunAnalysis();
				}
			}
		}
		internal void SetActive([In] bool Value) {
			if (FActive != Value) {
				FActive = Value;
				// Turning the highlighter on only schedules an analysis. Turning it off drops all
				// ranges and queued spans, so reactivating rescans from position 0.
				if (FActive) RunAnalysis(); else Clear(); } }
		internal void SetHighlighting([In] bool Value) {
			// Highlighting only hides or shows the ranges through a repaint. Ranges, queue and
			// scan position are kept, so switching it back on needs no new analysis.
			if (FHighlighting != Value) {
				FHighlighting = Value;
				if (FEditor != null)
					FEditor.Invalidate();
			}
		}
		internal bool GetCompleted() {
			// The analysis counts as finished when the scan cursor has reached the text length and
			// nothing is queued. With no editor it reports finished.
			return (Editor == null) || ((FCheckPos >= Editor.Lines.TextLength()) && (FToCheck.Count == 0));
		}
		internal void OnTimer(object Sender) {
			// Disabling first makes each timer start fire Analyze once. It runs again only after
			// RunAnalysis restarts the timer.
			FTimer.Enabled = false;
			Analyze(true);
		}
		protected internal virtual void Notification(Component AComponent, TOperation Operation) {
			TComponentHelper.Notification(this, AComponent, Operation);
			// When the editor is being freed, only the reference is dropped. RemoveClient is not
			// called on a component that is going away.
			if (object.Equals(AComponent, FEditor))
				FEditor = null;
		}
		/// <summary>
		/// The explicit interface members forward to the protected virtual methods, so subclass
		/// overrides are reached through the interfaces too.
		/// </summary>
		void IComponentEvents.Notification(Component AComponent, TOperation Operation) { Notification(AComponent, Operation); }
		protected internal virtual void TextChanged(object Sender, int Pos, int Count, int LineChange) {
			// A negative position, or an edit while inactive, resets everything and schedules a
			// full rescan.
			if (!Active || (Pos < 0)) {
				Clear();
				RunAnalysis();
			} else {
				// Existing highlight ranges, queued spans and the scan position are shifted to
				// follow the edit before any recheck, so GetStyleList stays in step with the text.
				FRanges.ContentChanged(Pos, Count);
				FToCheck.ContentChanged(Pos, Count);
				// Example: FCheckPos is 100 and 20 characters are deleted at position 90 (Count
				// -20), giving max(90, 80) = 90. Inserting 5 characters at position 50 moves it to
				// 105. Edits at or after the cursor leave it alone.
				if (Pos < FCheckPos)
					FCheckPos = System.Math.Max(Pos, FCheckPos + Count);
				if (Editor != null) {
					// The edited span is widened to the surrounding non-space characters. For
					// example, typing one character inside "abc.def" (Count 1) moves prev back to
					// the start of the run and next forward to its end, so the whole word is
					// checked again.
					int prev = Pos;
					int next = (Count > 0)? prev + Count : prev;
					while ((prev > 0) && !evriLin.Unit.IsSpaceChar(Editor.Lines.FText[prev - 1]))
						prev--;
					int max = Editor.Lines.TextLength();
					while ((next < max) && !evriLin.Unit.IsSpaceChar(Editor.Lines.FText[next + 1 - 1]))
						next++;
					// The ranges found in the widened span are dropped, as the span is checked
					// again (queued, rescanned from prev, or not yet reached).
					FRanges.DeleteIntersected(prev, next);
					// A span that lies wholly behind the cursor is queued. One that straddles the
					// cursor pulls the cursor back to prev. One wholly ahead of the cursor needs
					// nothing, because the forward scan will reach it.
					if (prev < FCheckPos) {
						if (next >= FCheckPos)
							FCheckPos = prev;
						else
							FToCheck.Add(new TRange(prev, next));
					}
				}
				// Any edit restarts the timer, so analysis waits until typing pauses for the timer
				// interval.
				RunAnalysis();
			}
		}
		void IecTextClient.TextChanged(object Sender, int Pos, int Count, int LineChange) { TextChanged(Sender, Pos, Count, LineChange); }
		protected internal virtual void AnalyzeToPos(int APos) {}
		void IecExternalFormatter.AnalyzeToPos(int APos) { AnalyzeToPos(APos); }
		protected internal virtual bool HandleKeyStroke(TShortCut AShortCut) {
			return false;
		}
		bool IlorvoRoPlugIn.HandleKeyStroke(TShortCut AShortCut) { return HandleKeyStroke(AShortCut); }
		protected internal virtual bool HandleMouse(TMouseButton Button, TShiftState Shift, int X, int Y) {
			return false;
		}
		bool IlorvoRoPlugIn.HandleMouse(TMouseButton Button, TShiftState Shift, int X, int Y) { return HandleMouse(Button, Shift, X, Y); }
		/// <summary>
		/// The hook is called with a start and end into the text that are one above the stored
		/// range positions. It returns the position where checking resumes. This base version
		/// examines nothing and returns the end, so it never produces ranges.
		/// </summary>
		protected internal virtual int ValidateRange([In] string AText, int AStart, int AEnd) {
			return AEnd;
		}
		public TCustomHighlighter(Component AOwner) {
			TComponentHelper.Create(this, AOwner);
			FStyle = new TSyntaxFormat(null);
			FRanges = new TRangeList(false);
			FHighlighting = true;
			FActive = true;
			FToCheck = new TRangeList(true);
			FTimer = new TTimer(this);
			// The timer delay sets how long after the last edit analysis starts. FProcessDelta
			// sets how many characters each loop step hands to ValidateRange.
			FTimer.Interval = 200;
			FTimer.OnTimer = OnTimer;
			FProcessDelta = 200;
		}
		public new virtual void Dispose() {
			// Disposed_ makes a second Dispose call do nothing, so the owned lists and timer are
			// freed once.
			if (!Disposed_) {
				FStyle.Free();
				FRanges.Free();
				FToCheck.Free();
				FTimer.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Clear does not schedule analysis by itself. Callers that want a rescan follow it with
		/// RunAnalysis.
		/// </summary>
		public virtual void Clear() {
			FCheckPos = 0;
			FToCheck.Clear();
			FRanges.Clear();
			if (FEditor != null)
				FEditor.Invalidate();
		}
		/// <summary>
		/// The method returns -1 when nothing is left to style. Example with a range from 10 to 25:
		/// CurPos 3 adds nothing and returns 10, where the editor should ask next. CurPos 12 adds a
		/// style entry for 10–25 and returns 25.
		/// </summary>
		public virtual int GetStyleList(int CurPos, TList List) {
			int result = -1;
			if (FHighlighting) {
				int i = FRanges.NextAt(CurPos);
				if (i != -1) {
					TRange r = FRanges[i];
					if (r.StartPos > CurPos)
						result = r.StartPos;
					else {
						List.Add(new TStyleEntry(FStyle, r.StartPos, r.EndPos, false));
						result = r.EndPos;
					}
				}
			}
			return result;
		}
		public virtual void Analyze([DefaultParameterValue(true)] bool BackGround) {
			// FChecking blocks re-entry while a pass is running. Message processing inside the
			// loop can fire the timer or an edit that calls Analyze again.
			if (!FChecking && Active && (Editor != null)) {
				FChecking = true;
				try {
					// The editor is tested on every pass because ProcessMessages can detach it
					// mid-analysis.
					while ((Editor != null) && ((FCheckPos < Editor.Lines.TextLength()) || (FToCheck.Count > 0))) {
						if (FToCheck.Count > 0) {
							TRange r = FToCheck[0];
							// In foreground mode a queued span is validated whole. In background
							// mode only spans of at most FProcessDelta characters are.
							if ((r.EndPos - r.StartPos <= FProcessDelta) || !BackGround) {
								ValidateRange(Editor.Lines.FText, r.StartPos + 1, r.EndPos + 1);
								FToCheck.Delete(0);
							}
							else {
								// A longer queued span is checked one chunk at a time. The
								// returned position becomes the span's new start, and the span is
								// removed once its start reaches its end.
								r.FStartPos = ValidateRange(Editor.Lines.FText, r.StartPos + 1, r.StartPos + FProcessDelta + 1);
								if (r.StartPos >= r.EndPos)
									FToCheck.Delete(0);
							}
						}
						else {
							// The chunk end is clamped to the text length. For example, with
							// FCheckPos 950, a delta of 200 and 1000 characters, the chunk ends at
							// 1000.
							int scanEnd = FCheckPos + FProcessDelta;
							if (scanEnd > Editor.Lines.TextLength())
								scanEnd = Editor.Lines.TextLength();
							// The returned value becomes the scan cursor. An override must return
							// a position beyond the one it was given, or the cursor does not
							// advance.
							FCheckPos = ValidateRange(Editor.Lines.FText, FCheckPos + 1, scanEnd + 1);
						}
						// Yielding to the message loop between chunks keeps the editor responsive
						// during long background passes.
						if (BackGround)
							Borland.Vcl.Forms.Unit.Application.ProcessMessages();
					}
				} finally {
					// The guard is cleared and the editor repainted even if ValidateRange throws,
					// so later passes can still run.
					FChecking = false;
					if (Editor != null)
						Editor.Invalidate();
				}
			}
		}
		public virtual void RunAnalysis() {
			// Disabling before enabling restarts the countdown. Repeated calls within the interval
			// therefore delay Analyze rather than stacking runs.
			FTimer.Enabled = false;
			FTimer.Enabled = true;
		}
		public string HltRangeAt(int Pos) {
			string result = "";
			if (Editor != null) {
				// The method returns the text of the range that covers Pos, or an empty string
				// when there is no editor or no range. A range whose end lies past the current
				// text is also skipped. Copy is 1-based, hence StartPos + 1.
				int I = FRanges.RangeAt(Pos);
				if (I != -1) {
					TRange R = FRanges[I];
					if (R.EndPos <= Editor.Lines.TextLength())
						result = Borland.Delphi.System.Unit.Copy(Editor.Lines.FText, R.StartPos + 1, R.EndPos - R.StartPos);
				}
			}
			return result;
		}
		public void AddHltRange(int AStart, int AEnd) {
			// Zero-length spans are ignored.
			if (AEnd != AStart)
				FRanges.Add(new TRange(AStart, AEnd));
		}
		/// <summary>
		/// The component and persistence members below forward to the VCL helper classes, which
		/// hold the shared component behaviour for this type.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName() { return TComponentHelper.GetName(this); }
		[return: TComponentName]
		public string get_Name() { return GetName(); }
		protected internal virtual void SetName([In] [TComponentName] string NewName) { TComponentHelper.SetName(this, NewName); }
		void IComponentEvents.SetName(String NewName) { SetName(NewName); }
		public void set_Name([In] [TComponentName] string NewName) { SetName(NewName); }
		public bool stored_Name() { return TComponentHelper.stored_Name(this); }
		[return: Variant]
		protected internal object GetTag() { return TComponentHelper.GetTag(this); }
		[Variant]
		[Browsable(true)]
		public object Tag {
			[return: Variant]
			get { return GetTag(); }
			[param: Variant]
			set { SetTag(value);
				}
		}
		protected internal void SetTag([Variant] object Value) { TComponentHelper.SetTag(this, Value); }
		protected internal void ChangeName([In] [TComponentName] string NewName) { TComponentHelper.ChangeName(this, NewName); }
		protected internal virtual void DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
		void IPersistent.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
		protected internal virtual Component GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
		protected internal virtual Component GetChildParent() { return TComponentHelper.GetChildParent(this); }
		protected internal virtual MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
		MarshalByRefObject IPersistent.GetOwner() { return GetOwner(); }
		protected internal TComponentSite GetSiteObject() { return TComponentHelper.GetSiteObject(this); }
		protected internal void HandleDisposed(object Sender, EventArgs Args) { TComponentHelper.HandleDisposed(this, Sender, Args); }
		protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
		protected internal virtual void PaletteCreated() { TComponentHelper.PaletteCreated(this); }
		protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
		protected internal void SetAncestor(bool Value) { TComponentHelper.SetAncestor(this, Value); }
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) { TComponentHelper.SetDesigning(this, Value, SetChildren); }
		protected internal void SetInline(bool Value) { TComponentHelper.SetInline(this, Value); }
		protected internal void SetDesignInstance(bool Value) { TComponentHelper.SetDesignInstance(this, Value); }
		protected internal virtual void SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
		protected internal virtual void Updating() { TComponentHelper.Updating(this); }
		protected internal virtual void Updated() { TComponentHelper.Updated(this); }
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
		protected internal virtual void ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
		protected internal virtual void ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
		protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
		void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root) { GetChildren(Proc, Root); }
		Component IComponentEvents.GetChildOwner() { return GetChildOwner(); }
		Component IComponentEvents.GetChildParent() { return GetChildParent(); }
		void IComponentEvents.Loaded() { Loaded(); }
		void IComponentEvents.PaletteCreated() { PaletteCreated(); }
		void IComponentEvents.ReadState(TReader Reader) { ReadState(Reader); }
		void IComponentEvents.SetChildOrder(Component Child, int Order) { SetChildOrder(Child, Order); }
		void IComponentEvents.Updating() { Updating(); }
		void IComponentEvents.Updated() { Updated(); }
		void IComponentEvents.ValidateRename(Component AComponent, String CurName, String NewName) { ValidateRename(AComponent, CurName, NewName); }
		void IComponentEvents.ValidateContainer(Component AComponent) { ValidateContainer(AComponent); }
		void IComponentEvents.ValidateInsert(Component AComponent) { ValidateInsert(AComponent); }
		void IComponentEvents.WriteState(TWriter Writer) { WriteState(Writer); }

		public void DestroyComponents() { TComponentHelper.DestroyComponents(this); }
		public void Destroying() { TComponentHelper.Destroying(this); }
		public virtual bool ExecuteAction(TBasicAction Action) { return TComponentHelper.ExecuteAction(this, Action); }
		public Component FindComponent([In] string AName) { return TComponentHelper.FindComponent(this, AName); }
		public void FreeNotification(Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
		public void RemoveFreeNotification(Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }
		public virtual Component GetParentComponent() { return TComponentHelper.GetParentComponent(this); }
		public virtual string GetNamePath() { return TComponentHelper.GetNamePath(this); }
		public virtual bool HasParent() { return TComponentHelper.HasParent(this); }
		public void InsertComponent(Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }
		public void RemoveComponent(Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }
		public virtual void SetParentComponent(Component Value) { TComponentHelper.SetParentComponent(this, Value); }
		public void SetSubComponent(bool IsSubComponent) { TComponentHelper.SetSubComponent(this, IsSubComponent); }
		public virtual bool UpdateAction(TBasicAction Action) { return TComponentHelper.UpdateAction(this, Action); }
		public bool IsImplementorOf([In] object I) { return TComponentHelper.IsImplementorOf(this, I); }
		public bool ReferenceInterface([In] object I, TOperation Operation) { return TComponentHelper.ReferenceInterface(this, I, Operation); }

		public static void ChangeComponentName(Component Instance, [In] string NewName) { TComponentHelper.ChangeComponentName(Instance, NewName); }
		public static void SetComponentParent(Component Instance, Component Parent) { TComponentHelper.SetComponentParent(Instance, Parent); }

		protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
		void IPersistent.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
		public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
		public virtual IDesignerNotify GetRootDesigner() { return TPersistentHelper.GetRootDesigner(this); }
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
		public static string ClassName(HighlighterClass Self) { return TObjectHelper.ClassName(Self); }
		public static bool ClassNameIs(HighlighterClass Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(HighlighterClass Self) { return TObjectHelper.ClassParent(Self); }
		public static Type ClassInfo(HighlighterClass Self) { return TObjectHelper.ClassInfo(Self); }
		public static bool InheritsFrom(HighlighterClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
		public static System.Reflection.MemberInfo MethodAddress(HighlighterClass Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
		public static string MethodName(HighlighterClass Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
		public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class HighlighterClass: ClassReference {
			public HighlighterClass() { FInstanceTypeHandle = typeof(TCustomHighlighter).TypeHandle; }
			/// <summary>
			/// The static constructor creates the shared metaclass instance and forces the
			/// highlighter's own static initialisation to run first.
			/// </summary>
			static HighlighterClass() {
				instance = new HighlighterClass();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomHighlighter).TypeHandle);
			}
			/// <summary>
			/// The metaclass builds a new highlighter for the given owner, so code holding only the
			/// class reference can create instances.
			/// </summary>
			public virtual object CreateInstance(Component AOwner) { return new TCustomHighlighter(AOwner); }
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) {
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID); }
		}
	}
}
