/*
 * Keeps a text buffer (FLines) and passes its changes on to an optional syntax analyzer connection
 * and to a list of registered client objects. Each FLines.OnChange goes through TextChanged.
 * TextChanged first updates the analyzer connection (FSyntRanges) and then every client that
 * implements IecTextClient. Calls this object receives as an IecSyntClient (FormatChanged,
 * Finished) are repeated to every client that implements IecSyntClient. Assigning SyntaxAnalyzer
 * swaps the connection and forces a full change notice. Notification cleans up when clients or the
 * analyzer are freed. Everything else passes the standard component, persistence and
 * class-reference behaviour to TComponentHelper, TPersistentHelper and TObjectHelper.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Delphi.System;

using Borland.Vcl.Classes;
using System.Runtime.InteropServices;
using evriLin;

namespace ixteLio
{
	[Borland.Delphi.TUnitNameAttribute("ixteLio")]
	public partial class TSyntTextSource : System.ComponentModel.Component, IecSyntClient, IDisposable, Borland.Vcl.Classes.IComponentEvents, Borland.Vcl.Classes.IPersistent
	{
		/// <summary>
		/// Runs for every FLines change through the handler attached in the constructor.
		/// SetSyntRanges and Notification also call it directly, with Pos -1 and 0 and zero counts.
		/// The analyzer receives the line index of Pos, computed with FLines.StrToCaret(Pos).Y.
		/// Clients receive all four arguments unchanged.
		/// </summary>
		internal void TextChanged(object Sender, int Pos, int Count, int LineChange)
		{
			// The analyzer is always updated before any client is told, so it has seen the change
			// by the time clients react.
			if (this.FSyntRanges != null)
				this.FSyntRanges.TextChanged(Pos, Count, FLines.StrToCaret(Pos).Y, LineChange);
			// FClients holds arbitrary objects, and only those implementing IecTextClient hear
			// about text changes. An object registered only as an IecSyntClient is skipped here.
			foreach (object ClientObj in this.FClients)
			{
				IecTextClient Client = ClientObj as IecTextClient;
				// The 'as' cast above gives null exactly when this test fails, so Client is only
				// used when it is non-null.
				if (ClientObj is IecTextClient)
				{
					Client.TextChanged(Sender, Pos, Count, LineChange);
				}
			}
		}

		/// <summary>
		/// FLines itself is never replaced, so the OnChange handler attached in the constructor
		/// stays attached. Only the contents of Value go through FLines.Assign.
		/// </summary>
		internal void SetLines([In] TSyntMemoStrings Value)
		{
			FLines.Assign(Value);
		}

		/// <summary>
		/// FSyntRanges is this source's connection object, not the analyzer. This returns the
		/// analyzer that owns it, or null when no connection exists.
		/// </summary>
		internal TSyntAnalyzer GetSyntRanges()
		{
			TSyntAnalyzer Result;
			if (FSyntRanges != null)
				Result = FSyntRanges.Owner;
			else
				Result = null;
			return Result;
		}

		/// <summary>
		/// Swaps the analyzer in a fixed order. Free the old connection, obtain a new one through
		/// Value.AddClient(this, GetLines), ask for a free notice on the new owner, announce a full
		/// change, then start analysis or signal completion.
		/// </summary>
		internal void SetSyntRanges([In] TSyntAnalyzer Value)
		{
			// Object.Equals treats two nulls as equal, so assigning null while unconnected, or
			// re-assigning the current analyzer, does nothing at all.
			if (!(System.Object.Equals(GetSyntRanges(), Value)))
			{
				if (FSyntRanges != null)
					FSyntRanges.Free();
				if (Value != null)
					FSyntRanges = Value.AddClient(this, GetLines);
				else
					FSyntRanges = null;
				if (FSyntRanges != null)
					FSyntRanges.Owner.FreeNotification(this);
				// This runs whether Value is null or not, so text clients hear about the swap even
				// when the analyzer is only being removed. When an analyzer is present, it sees
				// the change before IdleAppend starts.
				TextChanged(FLines, -1, 0, 0);
				// With no analyzer, nothing else would raise Finished, so it is raised here at
				// once to the IecSyntClient clients.
				if (FSyntRanges != null)
					FSyntRanges.IdleAppend();
				else
					Finished();
			}
		}

		/// <summary>
		/// Repeats a format change to each registered client implementing IecSyntClient, in list
		/// order.
		/// </summary>
		internal void FormatChanged()
		{
			foreach (object ClientObj in this.FClients)
			{
				if (ClientObj is IecSyntClient)
				{
					IecSyntClient Client = ClientObj as IecSyntClient;
					Client.FormatChanged();
				}
			}
		}

		/// <summary>
		/// This explicit implementation makes this object both a receiver of format changes and
		/// their distributor, through the same routine.
		/// </summary>
		void IecSyntClient.FormatChanged()
		{
			FormatChanged();
		}

		/// <summary>
		/// Repeats completion to each IecSyntClient client. It is reached through the interface
		/// below, or directly from SetSyntRanges when no analyzer is set.
		/// </summary>
		internal void Finished()
		{
			foreach (object ClientObj in this.FClients)
			{
				if (ClientObj is IecSyntClient)
				{
					IecSyntClient Client = ClientObj as IecSyntClient;
					Client.Finished();
				}
			}
		}

		void IecSyntClient.Finished()
		{
			Finished();
		}

		/// <summary>
		/// Returns the very instance this component owns and frees in Dispose, not a copy.
		/// SetSyntRanges also passes this method to Value.AddClient.
		/// </summary>
		internal TSyntMemoStrings GetLines()
		{
			return FLines;
		}

		/// <summary>
		/// The base helper runs first. On opRemove, the component leaves FClients whether or not it
		/// was registered, since TList.Remove of an absent item does nothing.
		/// </summary>
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				FClients.Remove(AComponent);
				// Only an analyzer can own the connection, so for any other component the client
				// removal above is all that happens.
				if (!(AComponent is TSyntAnalyzer))
					return;
				// Drops the connection only if the freed analyzer is its owner. Another analyzer
				// being freed leaves FSyntRanges alone.
				if (FSyntRanges != null && System.Object.Equals(AComponent, GetSyntRanges()))
				{
					FSyntRanges.Free();
					FSyntRanges = null;
					// While this component is itself being destroyed, the change notice is skipped
					// so that clients are not called during teardown.
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
						TextChanged(FLines, 0, 0, 0);
				}
			}
		}

		void Borland.Vcl.Classes.IComponentEvents.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			Notification(AComponent, Operation);
		}

		/// <summary>
		/// TComponentHelper.Create runs before FLines exists. FLines must exist before its OnChange
		/// can be subscribed, and FClients before any AddClient.
		/// </summary>
		public TSyntTextSource(System.ComponentModel.Component AOwner) : base()
		{
			TComponentHelper.Create(this, AOwner);
			FLines = new TSyntMemoStrings();
			FLines.OnChange += this.TextChanged;
			FClients = new TList();
		}

		/// <summary>
		/// Disposed_ makes repeated calls do nothing. The analyzer connection is released first,
		/// while FLines still exists, then the buffer and client list are freed before the base
		/// disposal.
		/// </summary>
		public virtual void Dispose()
		{
			if (!(Disposed_))
			{
				if (FSyntRanges != null)
				{
					FSyntRanges.Free();
					FSyntRanges = null;
				}
				FLines.Free();
				FClients.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// The IndexOf check keeps each client at most once, so it is notified only once per event.
		/// Components also get a free notice, so Notification removes them when they are destroyed.
		/// </summary>
		public void AddClient(System.Object Client)
		{
			if (FClients.IndexOf(Client) == -1)
			{
				FClients.Add(Client);
				if (Client is System.ComponentModel.Component)
					TComponentHelper.FreeNotification((System.ComponentModel.Component)Client, this);
			}
		}

		/// <summary>
		/// Removes the client from the list but does not cancel the free notice registered in
		/// AddClient; a later opRemove for it finds nothing to remove.
		/// </summary>
		public void RemoveClient(System.Object Client)
		{
			FClients.Remove(Client);
		}

		/// <summary>
		/// Read-only access to the connection object. It is hidden from the designer and null while
		/// no analyzer is set.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public TClientSyntAnalyzer SyntObj
		{
			get
			{
				return FSyntRanges;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public evriLin.TSyntMemoStrings Lines
		{
			get
			{
				return GetLines();
			}
			
			[param: In]
			set
			{
				SetLines(value);
			}
			
		}

		/// <summary>
		/// Reading returns the owning analyzer, not the connection, and writing goes through the
		/// swap sequence in SetSyntRanges.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TSyntAnalyzer SyntaxAnalyzer
		{
			get
			{
				return GetSyntRanges();
			}
			
			[param: In]
			set
			{
				SetSyntRanges(value);
			}
			
		}

		/// <summary>
		/// Name, Tag, streaming and ownership members from here on hand this instance to
		/// TComponentHelper, which holds the matching state.
		/// </summary>
		[return: TComponentName()]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[System.Runtime.CompilerServices.SpecialName]
[return: TComponentName()]
		public string get_Name()
		{
			return GetName();
		}

		/// <summary>
		/// Being virtual, an override of SetName is reached both through set_Name and through
		/// IComponentEvents.SetName, since both call this method.
		/// </summary>
		protected internal virtual void SetName([In] [TComponentName()] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		void Borland.Vcl.Classes.IComponentEvents.SetName(string NewName)
		{
			SetName(NewName);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([In] [TComponentName()] string NewName)
		{
			SetName(NewName);
		}

		/// <summary>
		/// Reports whether Name should be written when the component is streamed, as decided by
		/// TComponentHelper for this instance.
		/// </summary>
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		[return: Borland.Vcl.Variants.Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		/// <summary>
		/// Tag is stored by TComponentHelper rather than in a field of this class.
		/// </summary>
		[Borland.Vcl.Variants.Variant]
		[System.ComponentModel.BrowsableAttribute(true)]
		public object Tag
		{
			[return: Borland.Vcl.Variants.Variant]
			get
			{
				return GetTag();
			}
			
			[param: Borland.Vcl.Variants.Variant]
			set
			{
				SetTag(value);
			}
			
		}

		protected internal void SetTag([Borland.Vcl.Variants.Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In] [TComponentName()] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		/// <summary>
		/// Each explicit interface member in this group calls the matching protected virtual
		/// method, so subclass overrides take effect for interface callers too.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		void Borland.Vcl.Classes.IPersistent.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		void Borland.Vcl.Classes.IComponentEvents.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			GetChildren(Proc, Root);
		}

		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		System.ComponentModel.Component Borland.Vcl.Classes.IComponentEvents.GetChildOwner()
		{
			return GetChildOwner();
		}

		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		System.ComponentModel.Component Borland.Vcl.Classes.IComponentEvents.GetChildParent()
		{
			return GetChildParent();
		}

		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		System.MarshalByRefObject Borland.Vcl.Classes.IPersistent.GetOwner()
		{
			return GetOwner();
		}

		protected internal TComponentSite GetSiteObject()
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

		void Borland.Vcl.Classes.IComponentEvents.Loaded()
		{
			Loaded();
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void Borland.Vcl.Classes.IComponentEvents.PaletteCreated()
		{
			PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void Borland.Vcl.Classes.IComponentEvents.ReadState(TReader Reader)
		{
			ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}

		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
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

		void Borland.Vcl.Classes.IComponentEvents.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void Borland.Vcl.Classes.IComponentEvents.Updating()
		{
			Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void Borland.Vcl.Classes.IComponentEvents.Updated()
		{
			Updated();
		}

		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void Borland.Vcl.Classes.IComponentEvents.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void Borland.Vcl.Classes.IComponentEvents.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void Borland.Vcl.Classes.IComponentEvents.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void Borland.Vcl.Classes.IComponentEvents.WriteState(TWriter Writer)
		{
			WriteState(Writer);
		}

		/// <summary>
		/// The public component-tree and action members below keep no state of their own and return
		/// the helper's result unchanged.
		/// </summary>
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}

		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}

		public virtual bool ExecuteAction(TBasicAction Action)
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

		public System.Collections.Generic.IEnumerator<System.ComponentModel.Component> GetEnumerator()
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

		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}

		public bool IsImplementorOf([In] System.Object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In] System.Object I, TOperation Operation)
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
		/// Persistence copying is handled by TPersistentHelper with this instance as the target or
		/// source.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void Borland.Vcl.Classes.IPersistent.AssignTo(System.MarshalByRefObject Dest)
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

		/// <summary>
		/// Free goes through TObjectHelper rather than calling Dispose directly.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These class-level queries take the metaclass object TextSourceFactory as Self in place
		/// of an instance.
		/// </summary>
		public static string ClassName(TSyntTextSource.TextSourceFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TSyntTextSource.TextSourceFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(TSyntTextSource.TextSourceFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(TSyntTextSource.TextSourceFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TSyntTextSource.TextSourceFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TSyntTextSource.TextSourceFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TSyntTextSource.TextSourceFactory Self, System.Reflection.MemberInfo ACode)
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

		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class TextSourceFactory : ClassReference
		{
			/// <summary>
			/// The inherited FInstanceTypeHandle records which type this metaclass stands for.
			/// </summary>
			public TextSourceFactory()
			{
				this.FInstanceTypeHandle = typeof(TSyntTextSource).TypeHandle;
			}
			
			/// <summary>
			/// Creating the metaclass instance also forces TSyntTextSource's static constructor to
			/// run, which in turn initialises the ixteLio unit before any instance is created
			/// through the metaclass.
			/// </summary>
			static TextSourceFactory()
			{
				Instance = new TSyntTextSource.TextSourceFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntTextSource).TypeHandle);
			}
			
			/// <summary>
			/// Builds through the public constructor with the given owner, so instances made this
			/// way get the same buffer and client list setup as direct construction.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TSyntTextSource(AOwner);
			}

			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}

		}

		/// <summary>
		/// Runs the Unit type's static constructor before this class is first used.
		/// </summary>
		static TSyntTextSource()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

	}
	
}
