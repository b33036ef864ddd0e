/*
 * Shows a popup window control over a host window control and closes it when the user clicks
 * elsewhere, presses Escape, scrolls the wheel or the host loses focus. Show positions the popup,
 * then replaces the window procedures of both windows with thunks built in the constructor. From
 * then on each message to the host passes through ParentWndProc, and each message to the popup
 * passes through PopupWndProc, before it reaches the saved original procedure. CloseUp hides the
 * popup and puts the original procedures back, and SetParent, SetPopup, Notification, Show and
 * Dispose call it first so the originals are restored before windows change or thunks are freed.
 * The remaining members forward component and object plumbing to the Delphi helper classes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Classes;
using Borland.Vcl;
using Borland.Vcl.Comctrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Cutils;
using Borland.Vcl.Editors;
using Borland.Vcl.Graphics;
using Borland.Vcl.Menus;
using Borland.Vcl.Units;
using selnoRo.Units;
using Color = System.Drawing.Color;
using selnoRo;

namespace selnoRo
{
	// component that shows a control "popping up" like a dropdown panel
	[TUnitNameAttribute("selnoRo")]
	public partial class TPopupControl: Component, IDisposable, IComponentHost, IPersistentHost
	{
		/// <summary>
		/// Assigning the current host again does nothing. An open popup is closed before the switch
		/// because the replaced window procedure sits on the old host's handle and must be restored
		/// there. Registering for free notification lets Notification clear FParent when the host
		/// is destroyed, and an existing popup is re-parented onto the new host, which may be null.
		/// </summary>
		internal void SetParent([In]TWinControl Value)
		{
			if (!Object.Equals(FParent, Value))
			{
				CloseUp(false);
				FParent = Value;
				if (FParent != null)
					FParent.FreeNotification(this);
				if (FPopup != null)
					FPopup.Parent = FParent;
			}
		}
		
		/// <summary>
		/// Assigning the current popup again does nothing. Any open popup is closed first so its
		/// original window procedure is restored before the reference changes. The new popup is
		/// registered for free notification and placed inside the current host.
		/// </summary>
		internal void SetPopup([In]TWinControl Value)
		{
			if (!Object.Equals(FPopup, Value))
			{
				CloseUp(false);
				FPopup = Value;
				if (FPopup != null)
				{
					FPopup.FreeNotification(this);
					FPopup.Parent = FParent;
				}
			}
		}
		
		/// <summary>
		/// On removal of the popup or the host, CloseUp runs while the field still holds the
		/// reference, so the original procedures can be restored through live handles. Only after
		/// that is the matching field cleared, and if one component were both popup and host only
		/// FPopup would be cleared.
		/// </summary>
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				if (Object.Equals(AComponent, FPopup) || Object.Equals(AComponent, FParent))
					CloseUp(false);
				if (Object.Equals(AComponent, FPopup))
					FPopup = null;
				else
				if (Object.Equals(AComponent, FParent))
					FParent = null;
			}
		}
		
		/// <summary>
		/// Routing the interface call to the virtual method lets a descendant's override also
		/// receive notifications that arrive through IComponentHost; the other explicit interface
		/// members below follow the same pattern.
		/// </summary>
		void IComponentHost.Notification(Component AComponent, TOperation Operation)
		{
			Notification(AComponent, Operation);
		}
		
		/// <summary>
		/// Runs as the host window's procedure from a successful Show until CloseUp restores the
		/// original.
		/// </summary>
		protected internal virtual void ParentWndProc(ref TMessage Message)
		{
			// While no popup is shown every message goes straight to the original procedure.
			if (FVisible)
			{
				switch (Message.Msg)
				{
					// Cancel-mode, non-client and client mouse presses, focus loss and wheel
					// scrolling close the popup, and the message is still forwarded below so the
					// host reacts to the click or focus change as usual.
					case 0x001f /* WM_CANCELMODE */:
					case 0x00a1 /* WM_NCLBUTTONDOWN */:
					case 0x00a4 /* WM_NCRBUTTONDOWN */:
					case 0x00a7 /* WM_NCMBUTTONDOWN */:
					case 0x0008 /* WM_KILLFOCUS */:
					case 0x0201 /* WM_LBUTTONDOWN */:
					case 0x0204 /* WM_RBUTTONDOWN */:
					case 0x0207 /* WM_MBUTTONDOWN */:
					case 0x020a /* WM_MOUSEWHEEL */:
						CloseUp(false);
						break;
					case 0x0100 /* WM_KEYDOWN */:
						// 27 is the Escape virtual key; Escape closes the popup and returns
						// without forwarding, so the host never receives that key press and
						// Message.Result stays unchanged.
						if (Message.WParam == 27)
						{
							CloseUp(false);
							return;
						}
						break;
					case 0xb104:
					{
						// For this custom message, LParam is compared against the host and popup
						// handles. If it names either of them, the popup stays open. Any other
						// sender closes it.
						if (Message.LParam != (int)FParent.Handle && Message.LParam != (int)FPopup.Handle)
							CloseUp(false);
					break;}
				}
			}
			// Calls the original procedure saved in Show. CloseUp does not clear _FParentWndProc,
			// so a message that closed the popup earlier in this call is still delivered to the
			// original handler.
			Message.Result = Windows.CallWindowProc(_FParentWndProc, FParent.Handle, (UInt32)Message.Msg, Message.WParam, Message.LParam);
		}
		
		/// <summary>
		/// Passes every popup message unchanged to the original popup procedure saved in Show;
		/// being virtual, an override can act on popup messages before or instead of forwarding.
		/// </summary>
		protected internal virtual void PopupWndProc(ref TMessage Message)
		{
			Message.Result = Windows.CallWindowProc(_FPopupWndProc, FPopup.Handle, (UInt32)Message.Msg, Message.WParam, Message.LParam);
		}
		
		/// <summary>
		/// Called by Show once the popup handle exists and before it is positioned; returning false
		/// cancels showing. This version always allows it.
		/// </summary>
		protected internal virtual bool PreparePopup()
		{
			bool result = true;
			return result;
		}
		
		protected internal virtual void Show(TRect Rect)
		{
			// Closing first restores any earlier replacement; otherwise GetWindowLong below would
			// save this component's own thunk as the original and forwarding would call back into
			// itself.
			CloseUp(false);
			// Without a host handle or a popup the call ends here and nothing is shown.
			if ((FParent != null) && FParent.HandleAllocated() && (FPopup != null))
			{
				FPopup.Visible = false; // hide PopupWindow
				// The popup is hidden and its handle forced into existence because the window
				// calls below need a real handle.
				FPopup.HandleNeeded();
				if (FPopup.HandleAllocated() && PreparePopup())
				{
					FPopup.BoundsRect = Rect; // reposition...
					// BoundsRect sets the size from Rect. SetWindowPos, given HWND_TOPMOST as the
					// insert-after value and the flags NOSIZE, NOACTIVATE and SHOWWINDOW, moves
					// the popup to Rect.Left and Rect.Top, keeps that size, lifts it above other
					// windows and shows it without activating it.
					Windows.SetWindowPos(FPopup.Handle, uint.MaxValue, Rect.Left, Rect.Top, 0, 0, 0x1 | 0x10 | 0x40);
					// The flag is set before the procedures are swapped, so the first message
					// arriving through the new host procedure is already filtered.
					FVisible = true; // set flag
					// Focus goes to the host so that Escape reaches ParentWndProc and a later
					// focus loss on the host closes the popup.
					Windows.SetFocus(FParent.Handle); // set focus to ParentControl
					// -4 is GWL_WNDPROC. Each original procedure is read before it is replaced,
					// which is what CloseUp and the forwarding calls rely on to reach and restore
					// it.
					_FPopupWndProc = new IntPtr(Windows.GetWindowLong(FPopup.Handle, -4));
					Windows.SetWindowLong(FPopup.Handle, -4, FPopupWndProc);
					_FParentWndProc = new IntPtr(Windows.GetWindowLong(FParent.Handle, -4));
					Windows.SetWindowLong(FParent.Handle, -4, FParentWndProc);
				}
			}
		}
		
		/// <summary>
		/// The setter goes through SetParent, so changing the host closes the popup and registers
		/// free notification.
		/// </summary>
		protected internal TWinControl Parent
		{
			get
			{
				TWinControl result =  FParent ;
				return result;
			}
			[param: In]
			set
			{
				SetParent(value) ;
			}
		}
		
		/// <summary>
		/// The setter goes through SetPopup, so replacing the popup closes the old one and places
		/// the new one inside the host.
		/// </summary>
		protected internal TWinControl Popup
		{
			get
			{
				TWinControl result =  FPopup ;
				return result;
			}
			[param: In]
			set
			{
				SetPopup(value) ;
			}
		}
		
		/// <summary>
		/// Creates the two thunks that let the instance methods ParentWndProc and PopupWndProc act
		/// as Windows procedures; they stay allocated until Dispose frees them.
		/// </summary>
		public TPopupControl(Component AOwner): base()
		{
			TComponentHelper.Create(this, AOwner);
			FParentWndProc = WinUtils.MakeObjectInstance(ParentWndProc);
			FPopupWndProc = WinUtils.MakeObjectInstance(PopupWndProc);
		}
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// CloseUp runs before the thunks are freed so neither window is left pointing at a
				// released procedure.
				CloseUp(false);
				WinUtils.FreeObjectInstance(FParentWndProc);
				WinUtils.FreeObjectInstance(FPopupWndProc);
				// The popup control is freed together with this component.
				if (FPopup != null)
					FPopup.Free();
				base.Dispose();
				// The Disposed_ flag makes any later call to Dispose do nothing.
				Disposed_ = true;
			}
		}
		
		// closes the Popup
		public virtual void CloseUp(bool Accept)
		{
			// Does nothing unless a popup is shown, which lets every caller invoke it without
			// checking first.
			if (Visible)
			{
				FVisible = false; // clear flag
				// The flags NOSIZE, NOMOVE, NOZORDER, NOACTIVATE and HIDEWINDOW hide the popup
				// while leaving its bounds, Z-order and activation as they are.
				Windows.SetWindowPos(FPopup.Handle, 0, 0, 0, 0, 0, 0x0001 | 0x0002 | 0x0004 | 0x0010 | 0x0080);
				// Putting the saved procedures back on both windows ends the message filtering
				// started in Show.
				Windows.SetWindowLong(FPopup.Handle, -4, _FPopupWndProc.ToInt32());
				Windows.SetWindowLong(FParent.Handle, -4, _FParentWndProc.ToInt32());
			}
		}
		
		// popup visibility
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool Visible
		{
			// True only between a Show that got past PreparePopup and the next CloseUp.
			get
			{
				bool result =  FVisible ;
				return result;
			}
		}
		#region Component
		[return: TComponentName]
		protected internal string GetName() 
		{
			// The component name is kept by TComponentHelper, so reads and writes of Name all go
			// through it.
			return TComponentHelper.GetName(this);
		}
		
		[System.Runtime.CompilerServices.SpecialName()]
		[return: TComponentName]
		public string get_Name() 
		{
			string result =  GetName();
			return result;
		}
		#endregion
		#region Component
		protected internal virtual void SetName([In][TComponentName] string NewName) 
		{
			TComponentHelper.SetName(this, NewName);
		}
		
		void IComponentHost.SetName(string NewName)
		{
			SetName(NewName);
		}
		#endregion
		#region Component
		[System.Runtime.CompilerServices.SpecialName()]
		public void set_Name([In][TComponentName] string NewName) 
		{
			SetName(NewName);
		}
		#endregion
		#region Component
		/// <summary>
		/// Tells the streaming system whether Name should be written, as decided by the helper.
		/// </summary>
		public bool stored_Name() 
		{
			return TComponentHelper.stored_Name(this);
		}
		#endregion
		#region IComponent
		[return: Variant]
		protected internal object GetTag() 
		{
			return TComponentHelper.GetTag(this);
		}

		/// <summary>
		/// Tag is stored by the helper as a variant value and can hold any object.
		/// </summary>
		[BrowsableAttribute(true)]
		[Variant()]
		public object Tag
		{
			[return: Variant()]
			get 
			{
				object result =  GetTag();
				return result;
			}
			[param: Variant()]
			set 
			{
				SetTag(value);
			}
		}
		#endregion
		#region IComponent
		protected internal void SetTag([Variant()] object Value) 
		{
			TComponentHelper.SetTag(this, Value);
		}
		#endregion
		#region IComponent
		protected internal void ChangeName([In][TComponentName] string NewName) 
		{
			// Unlike SetName, this passes the new name straight to the helper's ChangeName.
			TComponentHelper.ChangeName(this, NewName);
		}
		#endregion
		#region Component
		protected internal virtual void DefineProperties(TFiler Filer) 
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistentHost.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}
		#endregion
		#region Component
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) 
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void IComponentHost.GetChildren(TGetChildProc Proc, Component Root)
		{
			GetChildren(Proc, Root);
		}
		#endregion
		#region Component
		protected internal virtual Component GetChildOwner() 
		{
			return TComponentHelper.GetChildOwner(this);
		}
		
		Component IComponentHost.GetChildOwner()
		{
			return GetChildOwner();
		}
		#endregion
		#region Component
		protected internal virtual Component GetChildParent() 
		{
			return TComponentHelper.GetChildParent(this);
		}
		
		Component IComponentHost.GetChildParent()
		{
			return GetChildParent();
		}
		#endregion
		#region IComponent
		protected internal virtual MarshalByRefObject GetOwner() 
		{
			return TComponentHelper.GetOwner(this);
		}
		
		MarshalByRefObject IPersistentHost.GetOwner()
		{
			return GetOwner();
		}
		#endregion
		#region IComponent
		protected internal TComponentSite GetSiteObject() 
		{
			return TComponentHelper.GetSiteObject(this);
		}
		#endregion
		#region IComponent
		protected internal void HandleDisposed(Object Sender, EventArgs Args) 
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		#endregion
		#region Component
		protected internal virtual void Loaded() 
		{
			TComponentHelper.Loaded(this);
		}
		
		void IComponentHost.Loaded()
		{
			Loaded();
		}
		#endregion
		#region Component
		protected internal virtual void PaletteCreated() 
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void IComponentHost.PaletteCreated()
		{
			PaletteCreated();
		}
		#endregion
		#region Component
		protected internal virtual void ReadState(TReader Reader) 
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void IComponentHost.ReadState(TReader Reader)
		{
			ReadState(Reader);
		}
		#endregion
		#region Component
		protected internal void SetAncestor(bool Value) 
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		#endregion
		#region Component
		protected internal void SetDesigning(bool Value, [DefaultParameterValueAttribute(true)] bool SetChildren) 
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		#endregion
		#region Component
		protected internal void SetInline(bool Value) 
		{
			TComponentHelper.SetInline(this, Value);
		}
		#endregion
		#region IComponent
		protected internal void SetDesignInstance(bool Value) 
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		#endregion
		#region Component
		protected internal virtual void SetChildOrder(Component Child, int Order) 
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		
		void IComponentHost.SetChildOrder(Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}
		#endregion
		#region Component
		protected internal virtual void Updating() 
		{
			TComponentHelper.Updating(this);
		}
		
		void IComponentHost.Updating()
		{
			Updating();
		}
		#endregion
		#region Component
		protected internal virtual void Updated() 
		{
			TComponentHelper.Updated(this);
		}
		
		void IComponentHost.Updated()
		{
			Updated();
		}
		#endregion
		#region Component
		protected internal virtual void ValidateRename(Component AComponent, [In]System.String CurName, [In]System.String NewName) 
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void IComponentHost.ValidateRename(Component AComponent, System.String CurName, System.String NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}
		#endregion
		#region Component
		protected internal virtual void ValidateContainer(Component AComponent) 
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void IComponentHost.ValidateContainer(Component AComponent)
		{
			ValidateContainer(AComponent);
		}
		#endregion
		#region Component
		protected internal virtual void ValidateInsert(Component AComponent) 
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void IComponentHost.ValidateInsert(Component AComponent)
		{
			ValidateInsert(AComponent);
		}
		#endregion
		#region Component
		protected internal virtual void WriteState(TWriter Writer) 
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void IComponentHost.WriteState(TWriter Writer)
		{
			WriteState(Writer);
		}
		#endregion
		#region IComponent
		/// <summary>
		/// Destroys the components owned by this one through the helper.
		/// </summary>
		public void DestroyComponents() 
		{
			TComponentHelper.DestroyComponents(this);
		}
		#endregion
		#region IComponent
		public void Destroying() 
		{
			TComponentHelper.Destroying(this);
		}
		#endregion
		#region IComponent
		public virtual bool ExecuteAction(TBasicAction Action) 
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}
		#endregion
		#region IComponent
		public Component FindComponent([In]System.String AName) 
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		#endregion
		#region IComponent
		public void FreeNotification(Component AComponent) 
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		#endregion
		#region IComponent
		public void RemoveFreeNotification(Component AComponent) 
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		#endregion
		#region IComponent

		// returns an enumerator that can iterate a collection of the child components that are owned by this component
        public TComponentEnumerator GetEnumerator() 
		{
			// The enumerator comes from the helper and walks the components owned by this one.
			return TComponentHelper.GetEnumerator(this);
		}
		#endregion
		#region IComponent
		public virtual Component GetParentComponent() 
		{
			return TComponentHelper.GetParentComponent(this);
		}
		#endregion
		#region IComponent
		public virtual System.String GetNamePath() 
		{
			return TComponentHelper.GetNamePath(this);
		}
		#endregion
		#region IComponent
		public virtual bool HasParent() 
		{
			return TComponentHelper.HasParent(this);
		}
		#endregion
		#region IComponent
		public void InsertComponent(Component AComponent) 
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		#endregion
		#region IComponent
		public void RemoveComponent(Component AComponent) 
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		#endregion
		#region IComponent
		public virtual void SetParentComponent(Component Value) 
		{
			TComponentHelper.SetParentComponent(this, Value);
		}
		#endregion
		#region IComponent
		public void SetSubComponent(bool IsSubComponent) 
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		#endregion
		#region IComponent
		public virtual bool UpdateAction(TBasicAction Action) 
		{
			return TComponentHelper.UpdateAction(this, Action);
		}
		#endregion
		#region TObject
		/// <summary>
		/// Tests through the helper whether the given interface object is implemented by this
		/// component.
		/// </summary>
		public bool IsImplementorOf([In][IInterface] object I) 
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		#endregion
		#region IComponent
		public bool ReferenceInterface([In][IInterface] object I, TOperation Operation) 
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		#endregion
		#region IComponent
		public static void ChangeComponentName(Component Instance, [In]System.String NewName) 
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		#endregion
		#region IComponent
		public static void SetComponentParent(Component Instance, Component Parent) 
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		#endregion
		#region IPersistent
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest) 
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistentHost.AssignTo(System.MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}
		#endregion
		#region IPersistent
		public virtual void Assign(System.MarshalByRefObject Source) 
		{
			TPersistentHelper.Assign(this, Source);
		}
		#endregion
		#region IPersistent
		public virtual IDesignerNotify GetRootDesigner() 
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		#endregion
		#region TObject
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		#endregion
		#region TObject
		
		[return: TAliasType(typeof(ObjectClass))]
		public ObjectClass ClassType()
		{
			ObjectClass result = TObjectHelper.ClassType(this);
			return result;
		}
		
		[CLSCompliantAttribute(false), ComVisible(false)]
		public class PopupControlClass : ObjectClass
		{
			static PopupControlClass()
			{
				uw = new PopupControlClass();
			}
			
			public PopupControlClass() : base()
			{
				FInstanceTypeHandle = typeof(TPopupControl).TypeHandle;
			}
			
			public virtual object CreateInstance(Component AOwner)
			{
				object result = new TPopupControl(AOwner);
				return result;
			}
			#region Component
			protected internal virtual void UpdateRegistry(bool Register, [In]System.String ClassID, [In]System.String ProgID) 
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
			#endregion
		}
		
		[TMethod(4)]
		public static string ClassName(PopupControlClass Self)
		{
			return (TObjectHelper.ClassName(Self));
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(PopupControlClass Self, [In]System.String Name)
		{
			return (TObjectHelper.ClassNameIs(Self, Name));
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(ObjectClass))]
		public static ObjectClass ClassParent(PopupControlClass Self)
		{
			ObjectClass result = TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[TMethod(4)]
		public static Type ClassInfo(PopupControlClass Self)
		{
			return (TObjectHelper.ClassInfo(Self));
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(PopupControlClass Self, ObjectClass AClass)
		{
			return (TObjectHelper.InheritsFrom(Self, AClass));
		}
		
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(PopupControlClass Self, [In]System.String AName)
		{
			return (TObjectHelper.MethodAddress(Self, AName));
		}
		
		[TMethod(4)]
		public static System.String MethodName(PopupControlClass Self, System.Reflection.MemberInfo ACode)
		{
			return (TObjectHelper.MethodName(Self, ACode));
		}
		
		/// <summary>
		/// Looks up a field by name through TObjectHelper.
		/// </summary>
		public object FieldAddress([In]System.String AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		/// <summary>
		/// Message is passed by reference so the handler chosen by TObjectHelper.Dispatch can
		/// change it for the caller.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion
	}

}
