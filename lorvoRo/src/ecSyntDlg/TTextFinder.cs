/*
 * Searches a string for a pattern, either as literal text compared through the Windows
 * CompareString API or as a regular expression run by a TecRegExpr instance, using case-sensitive,
 * whole-word and regular-expression flags. Find adjusts the 1-based search range, scans it forward
 * or backward, and calls MatchAtPos at each start position. It stops at the first hit and writes
 * back that hit's start and exclusive end. The pattern text, the flags and the regex engine are
 * shared state read by every Find call, and the engine is set up from them at the start of each
 * regex search. The class is also a VCL-style component: it keeps a syntax memo control through
 * free notification, offers a single-handler OnFind veto through CanAccept, and passes naming,
 * streaming, ownership and class-info calls to the helper classes.
 */
using evriLin.Units;
using ecZRegExpr.Units;
using lorvoRo.Units;
using ecSyntDlg.Units;
using Borland.Delphi.System;
using System;
using Borland.Delphi;
using evriLin;
using Borland.Vcl;
using ecStrConsts;
using ecStrConsts.Units;
using System.ComponentModel;
using lorvoRo;
using System.Runtime.InteropServices;
using ecCategory;
using System.Reflection;
using System.Runtime.CompilerServices;
using ecZRegExpr;

namespace ecSyntDlg
{
	[Borland.Delphi.TUnitName("ecSyntDlg")]
	public partial class TTextFinder : System.ComponentModel.Component, IDisposable, IComponentHost, IPersistentHost
	{
		
		/// <summary>
		/// Registers for free notification on the new control so that Notification clears FControl
		/// when that control is removed. A null value only clears the reference.
		/// </summary>
		internal void SetControl(lorvoRo.TCustomSyntaxMemo Value)
		{
			if (Value != null)
				Value.FreeNotification(this);
			FControl = Value;
		}
		
		/// <summary>
		/// Tests whether the pattern matches starting at the 1-based position StrtPos and, on
		/// success, leaves the match length in mLen. After a false result mLen holds no meaningful
		/// length, so callers read it only when the result is true.
		/// </summary>
		protected internal bool MatchAtPos([In] string Text, int StrtPos, ref int mLen)
		{
			bool Result;
			int CurLen, num;
			
			CurLen = (FFindText == null) ? 0 : FFindText.Length;
			if ((Flags & TSearchOptions.ftRegularExpr) != 0)
			{
				// In regex mode mLen goes in as the start position; the value Match leaves in it,
				// minus StrtPos, is taken as the match length.
				mLen = StrtPos;
				Result = FRegExpr.Match(Text, ref mLen);
				if (Result)
					mLen -= StrtPos;
			}
			else
			{
				// CompareString flag 1 is NORM_IGNORECASE, so the comparison ignores case unless
				// ftCaseSensitive is set.
				if ((Flags & TSearchOptions.ftCaseSensitive) != 0)
					num = 0; else num = 1;
				// Compares only the first CurLen characters of Text from StrtPos with the search
				// text; Substring turns the 1-based position into a 0-based index, and a return of
				// 2 is CSTR_EQUAL. Find trims EndPos so that StrtPos + CurLen - 1 stays within
				// Text.
				Result = Borland.Vcl.Units.Windows.CompareString(2048u, (uint)num, Text.Substring(StrtPos - 1), CurLen, FFindText, CurLen) == 2;
				if (Result)
					mLen = CurLen;
			}
			// The right neighbour test uses mLen, the length of the match, also in regular-expression
			// mode. The left test is skipped at position 1. The right test runs only while StrtPos
			// + mLen is not past Text.Length. A letter found by either test rejects the match.
			if (Result && ((Flags & TSearchOptions.ftWholeWordOnly) != 0))
				Result = !((StrtPos > 1) && evriLin.Units.evriLin.IsLetter(Text[StrtPos - 1 - 1])) && !((StrtPos + mLen) <= ((Text == null) ? 0 : Text.Length) && evriLin.Units.evriLin.IsLetter(Text[StrtPos + mLen - 1]));
			// Whole-word example: with Text "cat catalog" and search "cat", the hit at 5 is
			// rejected because the character after it is 'a', while the hit at 1 is kept because a
			// space follows it.
			return Result;
		}
		
		/// <summary>
		/// Lets the helper do the standard component bookkeeping first, then drops the reference to
		/// the memo when that memo is being removed, so Control stops returning it.
		/// </summary>
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if (Object.Equals(AComponent, FControl) && Operation == TOperation.opRemove)
				FControl = null;
		}
		
		/// <summary>
		/// Explicit interface member that calls the virtual method, so an override in a subclass is
		/// also reached through IComponentHost.
		/// </summary>
		void IComponentHost.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
		{
			Notification(AComponent, Operation);
		}
		
		/// <summary>
		/// Offers the range StrtPos..EndPos to the OnFind handler, which may veto it by setting the
		/// ref flag to false. With no handler assigned, every range is accepted.
		/// </summary>
		protected internal bool CanAccept(int StrtPos, int EndPos)
		{
			bool Result;
			
			Result = true;
			if (FOnFind != null)
				FOnFind(this, StrtPos, EndPos, ref Result);
			return Result;
		}
		
		/// <summary>
		/// Registers the component with its owner through the helper, then creates the one regex
		/// engine that every Find call reuses until Dispose frees it.
		/// </summary>
		public TTextFinder(System.ComponentModel.Component AOwner) : base()
		{
			TComponentHelper.Create(this, AOwner);
			
			FRegExpr = new ecZRegExpr.TecRegExpr();
		}
		
		/// <summary>
		/// Disposed_ makes repeated calls do nothing. The regex engine is freed before the base
		/// component is disposed.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FRegExpr.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Searches Text within the 1-based range StrtPos..EndPos, scanning backward when ToBack is
		/// set. On success StrtPos is the match start and EndPos the position just after the match,
		/// so a 3-character hit at 4 gives StrtPos 4 and EndPos 7. On failure the range arguments
		/// may already have been clamped and are not restored.
		/// </summary>
		public bool Find([In] string Text, ref int StrtPos, ref int EndPos, bool ToBack)
		{
			bool Result = false;
			int P, CurLen;
			
			CurLen = (Text == null) ? 0 : Text.Length;
			// An EndPos outside 1..Length means the end of Text; for example, EndPos 0 with a
			// 20-character Text becomes 20.
			if ((EndPos < 1) || (EndPos > CurLen))
				EndPos = CurLen;
			// A start before 1 moves to 1, while a start past the end finds nothing. With an empty
			// Text, EndPos becomes 0, so neither loop runs and the result is false.
			if (StrtPos < 1)
				StrtPos = 1;
			else if (StrtPos > CurLen)
				return Result;
			if ((Flags & TSearchOptions.ftRegularExpr) != 0)
			{
				// The engine is set from the current FindText and Flags on every regex search, so
				// changes take effect on the next call. ModifierI turns on case-insensitive
				// matching when ftCaseSensitive is clear.
				FRegExpr.Expression = FFindText;
				FRegExpr.ModifierI = !((Flags & TSearchOptions.ftCaseSensitive) != 0);
			}
			else
			{
				// In literal mode, CurLen now holds the search text length instead of the Text
				// length.
				CurLen = (FFindText == null) ? 0 : FFindText.Length;
				// A range shorter than the search text cannot contain it.
				if (EndPos - StrtPos + 1 < CurLen)
					return Result;
				// Pulls EndPos back so the last start tried leaves room for the whole search text.
				// For a 10-character Text and a 3-character search, starts 1 to 8 are tried, and a
				// hit at 8 covers 8 to 10.
				if (CurLen > 1)
					EndPos -= CurLen - 1;
			}
			if (ToBack)
			{
				// The backward scan reports the hit with the greatest start position in the range.
				for (P = EndPos; P >= StrtPos; P--)
				{
					// CurLen is passed by ref and, after a true result, holds the match length
					// used to compute the exclusive end.
					if (MatchAtPos(Text, P, ref CurLen))
					{
						Result = true;
						StrtPos = P;
						EndPos = P + CurLen;
						break;
					}
				}
			}
			else
			{
				// The forward scan stops at the first start position that matches.
				for (P = StrtPos; P <= EndPos; P++)
				{
					if (MatchAtPos(Text, P, ref CurLen))
					{
						Result = true;
						StrtPos = P;
						EndPos = P + CurLen;
						break;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Read by Find and MatchAtPos on each call, so changing it between calls changes the next
		/// search. In literal mode a null value counts as length 0.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public string FindText
		{
			get
			{
				string Result = FFindText;
				return Result;
			}
			set
			{
				FFindText = value;
			}
		}
		
		/// <summary>
		/// The search code tests the ftCaseSensitive, ftWholeWordOnly and ftRegularExpr bits of
		/// this set.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TSearchOptions Flags
		{
			get
			{
				TSearchOptions Result = FFlags;
				return Result;
			}
			set
			{
				FFlags = value;
			}
		}
		
		/// <summary>
		/// Setting goes through SetControl so that the free notification gets registered.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public lorvoRo.TCustomSyntaxMemo Control
		{
			get
			{
				lorvoRo.TCustomSyntaxMemo Result = FControl;
				return Result;
			}
			set
			{
				SetControl(value);
			}
		}
		
		/// <summary>
		/// These accessors are synchronised on the instance, and OnFind holds at most one handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TOnFindEvent get_OnFind()
		{
			TOnFindEvent Result = FOnFind;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFind(TOnFindEvent Value)
		{
			FOnFind = Value;
		}
		
		/// <summary>
		/// Adding a handler replaces any existing one instead of combining delegates. Removing
		/// clears the slot only when the given delegate is the one stored; otherwise it does
		/// nothing.
		/// </summary>
		public event TOnFindEvent OnFind
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnFind(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnFind() == (object)value)
					set_OnFind(null);
			}
		}
		
		/// <summary>
		/// Name, Tag and the streaming and ownership members below pass this instance to
		/// TComponentHelper.
		/// </summary>
		[return: TComponentName()]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		
		[SpecialName()]
		[return: TComponentName()]
		public string get_Name()
		{
			string Result = GetName();
			return Result;
		}
		
		/// <summary>
		/// Virtual so subclasses can override renaming; set_Name and the IComponentHost member both
		/// go through it.
		/// </summary>
		protected internal virtual void SetName([In] [TComponentName()] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		
		void IComponentHost.SetName(string NewName)
		{
			SetName(NewName);
		}
		
		[SpecialName()]
		public void set_Name([In] [TComponentName()] string NewName)
		{
			SetName(NewName);
		}
		
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		
		[return: Variant()]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		
		[Variant()]
		[System.ComponentModel.BrowsableAttribute(true)]
		public object Tag
		{
			[return: Variant()]
			get
			{
				object Result = GetTag();
				return Result;
			}
			[param: Variant()]
			set
			{
				SetTag(value);
			}
		}
		
		protected internal void SetTag([Variant()] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In] [TComponentName()] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		/// <summary>
		/// The explicit IPersistentHost and IComponentHost members call these virtual streaming
		/// hooks, so subclass overrides apply when component state is read or written.
		/// </summary>
		protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistentHost.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void IComponentHost.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			GetChildren(Proc, Root);
		}
		
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		
		System.ComponentModel.Component IComponentHost.GetChildOwner()
		{
			return GetChildOwner();
		}
		
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		
		System.ComponentModel.Component IComponentHost.GetChildParent()
		{
			return GetChildParent();
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		
		System.MarshalByRefObject IPersistentHost.GetOwner()
		{
			return GetOwner();
		}
		
		protected internal Borland.Vcl.TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		
		void IComponentHost.Loaded()
		{
			Loaded();
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void IComponentHost.PaletteCreated()
		{
			PaletteCreated();
		}
		
		protected internal virtual void ReadState(Borland.Vcl.TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void IComponentHost.ReadState(Borland.Vcl.TReader Reader)
		{
			ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// SetChildren defaults to true.
		/// </summary>
		protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		
		void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		
		void IComponentHost.Updating()
		{
			Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		
		void IComponentHost.Updated()
		{
			Updated();
		}
		
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(Borland.Vcl.TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void IComponentHost.WriteState(Borland.Vcl.TWriter Writer)
		{
			WriteState(Writer);
		}
		
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		
		public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}
		
		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public Borland.Vcl.TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}
		
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}
		
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}
		
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		
		public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}
		
		public bool IsImplementorOf([In] [Borland.Delphi.IInterface()] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public bool ReferenceInterface([In] [Borland.Delphi.IInterface()] object I, Borland.Vcl.TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		/// <summary>
		/// Assign and AssignTo use TPersistentHelper; the class-info methods further down use
		/// TObjectHelper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistentHost.AssignTo(System.MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ObjectClass))]
		public ObjectClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Class-level queries take the metaclass instance as Self instead of a TTextFinder object.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TextFinderClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TextFinderClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ObjectClass))]
		public static ObjectClass ClassParent(TextFinderClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(TextFinderClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TextFinderClass Self, ObjectClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TextFinderClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TextFinderClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the ecSyntDlg unit's class constructor before this type is first used, so
		/// unit-level setup is done first.
		/// </summary>
		static TTextFinder()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecSyntDlg.Units.ecSyntDlg).TypeHandle);
		}
		
		/// <summary>
		/// Metaclass for TTextFinder: its instance type handle points at TTextFinder, and
		/// CreateInstance builds a new finder for a given owner.
		/// </summary>
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class TextFinderClass : ObjectClass
		{
			public TextFinderClass() : base()
			{
				FInstanceTypeHandle = typeof(TTextFinder).TypeHandle;
			}
			
			/// <summary>
			/// Creates the vw instance of the metaclass, then makes sure the static constructor of
			/// TTextFinder has run.
			/// </summary>
			static TextFinderClass()
			{
				vw = new TTextFinder.TextFinderClass();
				RuntimeHelpers.RunClassConstructor(typeof(TTextFinder).TypeHandle);
			}
			
			public virtual object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object Result = new TTextFinder(AOwner);
				return Result;
			}
			
			/// <summary>
			/// Passes registry registration to TComponentHelper with the metaclass as the subject.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
