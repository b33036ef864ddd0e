/*
 * Provides two VCL-style components. TPropsManager republishes inherited storage settings as
 * browsable properties and adds a Template component. TecLocalizer applies text entries to
 * components by class name: its Properties list has a change event that rebuilds FClasses, a
 * sorted index from upper-cased class key to that class's entry lines. LocalizeObject walks an
 * object's owned components recursively, looks each class up in that index, sets control fonts to
 * the chosen Charset and writes each entry through Unit.ExtractObject and SetPropValue. Each
 * constructed TecLocalizer is registered in the shared Unit.ecLocalizers list until Dispose
 * removes it, and most remaining members forward to TComponentHelper, TPersistentHelper or
 * TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Types;
using Borland.Vcl.Variants;
using Borland.Vcl.Windows;
using SystemUnit = Borland.Delphi.System.Unit;
using SysUtils = Borland.Vcl.SysUtils;
using TypInfo = Borland.Vcl.TypInfo;

namespace ecPropManager
{

	///////////////////////////////////////////////////////////////////////////////
	// ecPropManager.pas 
	///////////////////////////////////////////////////////////////////////////////



	public partial class TPropsManager : TCustomPropsManager
	{


		/// <summary>
		/// Returns null when TemplateObj holds something other than a Component, because of the as
		/// cast.
		/// </summary>
		internal Component GetTemplate()
		{
			return TemplateObj as Component;
		}

		/// <summary>
		/// Stores into the inherited TemplateObj field, which GetTemplate reads back.
		/// </summary>
		internal void SetTemplate([In] Component Value)
		{
			TemplateObj = Value;
		}

		[CLSCompliant(false), ComVisible(false)]
		public new partial class PropsManagerClass : TCustomPropsManager.PropsManagerClass
		{
			/// <summary>
			/// Single class-reference instance for TPropsManager, created once in the static
			/// constructor and handed out by Instance.
			/// </summary>
			internal static TPropsManager.PropsManagerClass pw;

			public static new TPropsManager.PropsManagerClass Instance
			{
				get { return pw; }
			}

			public PropsManagerClass()
			{
				FInstanceTypeHandle = typeof(TPropsManager).TypeHandle;
				FClassParent = TCustomPropsManager.PropsManagerClass.pv;
			}

			/// <summary>
			/// Creates the shared instance first, then forces TPropsManager's own static
			/// constructor (and through it Unit's) to run, so the type is ready before anything is
			/// created through this class reference.
			/// </summary>
			static PropsManagerClass()
			{
				pw = new TPropsManager.PropsManagerClass();
				RuntimeHelpers.RunClassConstructor(typeof(TPropsManager).TypeHandle);
			}

			/// <summary>
			/// Factory used through the class reference: builds a TPropsManager owned by AOwner.
			/// </summary>
			public override object CreateInstance(Component AOwner)
			{
				return new TPropsManager(AOwner);
			}
		}



		public TPropsManager(Component AOwner)
				: base(AOwner)
		{
		}

		/// <summary>
		/// Redeclared with new so the inherited setting carries Browsable and DefaultValue
		/// attributes here; both accessors pass straight to the base member, so behaviour is
		/// unchanged. The properties down to IniFileName follow the same pattern.
		/// </summary>
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool UseRegistry
		{
			get
			{
				return base.UseRegistry;
			}
			set
			{
				base.UseRegistry = value;
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TecRegKey RootKey
		{
			get
			{
				return base.RootKey;
			}
			set
			{
				base.RootKey = value;
			}
		}

		[Browsable(true)]
		public new TStrings Properties
		{
			get
			{
				return base.Properties;
			}
			[param: In]
			set
			{
				base.Properties = value;
			}
		}

		[Browsable(true)]
		public new string IniSection
		{
			get
			{
				return base.IniSection;
			}
			set
			{
				base.IniSection = value;
			}
		}

		[Browsable(true)]
		public new string IniFileName
		{
			get
			{
				return base.IniFileName;
			}
			set
			{
				base.IniFileName = value;
			}
		}

		/// <summary>
		/// Wraps GetTemplate and SetTemplate; reading back yields null if the stored object is not
		/// a Component.
		/// </summary>
		[Browsable(true)]
		public Component Template
		{
			get
			{
				return GetTemplate();
			}
			[param: In]
			set
			{
				SetTemplate(value);
			}
		}
		/// <summary>
		/// Runs Unit's static constructor before any TPropsManager member is used, so unit-level
		/// static state exists first.
		/// </summary>
		static TPropsManager()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	} /* TPropsManager */




	public partial class TecLocalizer : Component, IDisposable, IComponentEvents, IPersistent
	{
		internal bool FEnabled;
		/// <summary>
		/// Owned list of raw entries, expected as Class.Property=Value; its OnChange handler
		/// rebuilds FClasses, and lines without a dot after the first character are ignored.
		/// </summary>
		internal TStrings FProperties;
		/// <summary>
		/// Sorted class names; each entry's object is the TStringList of "property=value" lines
		/// for that class, rebuilt from Properties by PropLstChanged.
		/// </summary>
		internal TStringList FClasses;
		/// <summary>
		/// Charset written to the Font of each localized control and its children; set to
		/// DEFAULT_CHARSET by the constructor.
		/// </summary>
		internal TFontCharset FCharset;
		/// <summary>
		/// Set at the end of Dispose so repeated calls do nothing.
		/// </summary>
		protected internal bool Disposed_;

		[CLSCompliant(false), ComVisible(false)]
		public partial class LocalizerClass : ClassReference
		{
			/// <summary>
			/// Single class reference for TecLocalizer, created by the static constructor and
			/// returned by Instance.
			/// </summary>
			internal static TecLocalizer.LocalizerClass px;

			public static TecLocalizer.LocalizerClass Instance
			{
				get { return px; }
			}
			public LocalizerClass()
			{
				FInstanceTypeHandle = typeof(TecLocalizer).TypeHandle;
			}

			static LocalizerClass()
			{
				px = new TecLocalizer.LocalizerClass();
				RuntimeHelpers.RunClassConstructor(typeof(TecLocalizer).TypeHandle);
			}

			public virtual object CreateInstance(Component AOwner)
			{
				return new TecLocalizer(AOwner);
			}

			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		} /* TecLocalizer.LocalizerClass */


		/// <summary>
		/// Assign is used instead of replacing the reference, so FProperties stays the same
		/// instance with its OnChange hook to PropLstChanged still attached.
		/// </summary>
		internal void SetProperties([In] TStrings Value)
		{
			FProperties.Assign(Value);
		}

		/// <summary>
		/// Each per-class list is freed explicitly before Clear empties the index. The loop form
		/// sets stop to Count so the do-while covers indexes 0 to Count-1 and is skipped entirely
		/// when the index is empty.
		/// </summary>
		internal void ClearCls()
		{
			int i;
			int stop;
			stop = FClasses.Count - 1;
			i = 0;
			if (stop >= i)
			{
				stop++;
				do
				{
					TObjectHelper.Free(FClasses.get_Objects(i));
					i++;
				} while (i != stop);
			}
			FClasses.Clear();
		}

		/// <summary>
		/// Rebuilds the class index from scratch on every change to Properties: ClearCls first,
		/// then each line is filed under its class key.
		/// </summary>
		internal void PropLstChanged(object Sender)
		{
			int i;
			int j;
			int stop;
			string classKey;
			string s;
			ClearCls();
			stop = FProperties.Count - 1;
			i = 0;
			if (stop >= i)
			{
				stop = stop + 1;
				do
				{
					s = FProperties.get_Strings(i);
					// Pos is 1-based and returns 0 when there is no dot, so j > 1 requires at
					// least one character before the dot. Example: for 'TLabel.Caption=Hi' Pos
					// gives 7, so the line is kept.
					j = SystemUnit.Pos(".", s);
					if (j > 1)
					{
						// Only lines whose first character is an ASCII letter or underscore are
						// filed; anything else, such as a leading space or digit, is skipped
						// without notice.
						switch (s[0])
						{
							case 'A':
							case 'B':
							case 'C':
							case 'D':
							case 'E':
							case 'F':
							case 'G':
							case 'H':
							case 'I':
							case 'J':
							case 'K':
							case 'L':
							case 'M':
							case 'N':
							case 'O':
							case 'P':
							case 'Q':
							case 'R':
							case 'S':
							case 'T':
							case 'U':
							case 'V':
							case 'W':
							case 'X':
							case 'Y':
							case 'Z':
							case '_':
							case 'a':
							case 'b':
							case 'c':
							case 'd':
							case 'e':
							case 'f':
							case 'g':
							case 'h':
							case 'i':
							case 'j':
							case 'k':
							case 'l':
							case 'm':
							case 'n':
							case 'o':
							case 'p':
							case 'q':
							case 'r':
							case 's':
							case 't':
							case 'u':
							case 'v':
							case 'w':
							case 'x':
							case 'y':
							case 'z':
								{
									// The key comes from the helper applied to s over positions 1
									// to j-1 (1 to 6 in the example) and is upper-cased;
									// LocalizeObject upper-cases class names too, so matching
									// ignores case.
									classKey = SysUtils.Unit.UpperCase(SystemUnit.__n96faef23f3f411bd0cf79c45(s
										, 1
										, j - 1
									));
									// s is passed by ref with positions 1 to j, and the line
									// stored below is whatever this call leaves in s.
									SystemUnit.__n69a0037439630d3c9fbaef53(ref s
									, 1
									, j
									);
									// j is reused for the index: an existing key gets the line
									// appended and a new key gets a fresh list. AddObject's return
									// value is used because the sorted list inserts at the key's
									// sorted position, not at the end.
									j = FClasses.IndexOf(classKey);
									if (j == -1)
										j = FClasses.AddObject(classKey
											, new TStringList()
										);
									(FClasses.get_Objects(j) as TStringList).Add(s);
								}
								break;
							default:
								break;
						}
					}
					i = i + 1;
				} while (i != stop);
			}

		}

		/// <summary>
		/// Only TControl objects get a charset; other objects pass through untouched.
		/// </summary>
		internal void SetObjCharset(object Obj)
		{
			if (Obj is TControl)
				SetControlCharset(this, Obj as TControl);
		}

		/// <summary>
		/// Adds the instance to the shared Unit.ecLocalizers list, creating the list on first
		/// construction. FClasses is made sorted before any entries arrive, and the OnChange hook
		/// is set before Properties can be filled, so every later edit rebuilds the index.
		/// </summary>
		public TecLocalizer(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			if (Unit.ecLocalizers == null)
				Unit.ecLocalizers = new TList();
			Unit.ecLocalizers.Add(this);
			FClasses = new TStringList();
			FClasses.Sorted = true;
			FProperties = new TStringList();
			(FProperties as TStringList).OnChange = new TNotifyEvent(PropLstChanged);
			FEnabled = true;
			FCharset = TFontCharset.DEFAULT_CHARSET;
		}

		/// <summary>
		/// Undoes the constructor: removes this instance from Unit.ecLocalizers and frees and nulls
		/// the list once it is empty, so the next constructor starts a new one, then frees the raw
		/// entries, the per-class lists and the index.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Unit.ecLocalizers.Remove(this);
				if (Unit.ecLocalizers.Count == 0)
				{
					Unit.ecLocalizers.Free();
					Unit.ecLocalizers = null;
				}
				FProperties.Free();
				ClearCls();
				FClasses.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Applies entries to Obj and, recursively, to its owned components. Returns true if at
		/// least one entry for Obj's own class was written without an exception; results of the
		/// recursive calls are ignored.
		/// </summary>
		public bool LocalizeObject(object Obj)
		{
			int i, k;
			Component com;
			bool result;
			int compStop;
			string s, value;
			object target;
			TStrings entries, lines;
			int lineStop;
			int j;
			result = false;
			// Non-components get no child walk; com stays null and is still passed to
			// ExtractObject.
			if (Obj is Component)
				com = Obj as Component;
			else
				com = null;
			if (com != null)
			{
				compStop = TComponentHelper.get_ComponentCount(com) - 1;
				i = 0;
				if (compStop >= i)
				{
					compStop = compStop + 1;
					do
					{
						// A child is visited only when its own class has entries, so children of a
						// skipped component are not reached through it.
						if (FClasses.IndexOf(SysUtils.Unit.UpperCase(TObjectHelper.ClassName(SystemUnit.__nef0726f7190bd53527b35cfc(TComponentHelper.get_Components(com, i))
							))
							) != -1)
						{
							LocalizeObject(TComponentHelper.get_Components(com, i)
							);
						}
						i = i + 1;
					} while (i != compStop);
				}
			}
			// k is reused: first the index of Obj's class, later the position of '=' in each line,
			// after entries has already been fetched.
			k = FClasses.IndexOf(SysUtils.Unit.UpperCase(TObjectHelper.ClassName(SystemUnit.__nef0726f7190bd53527b35cfc(Obj)))
				);
			if (k != -1)
			{
				entries = FClasses.get_Objects(k) as TStrings;
				// The charset is set once per localized object, before any entry is applied, even
				// if no entry succeeds.
				SetObjCharset(Obj);
				lineStop = entries.Count - 1;
				j = 0;
				if (lineStop >= j)
				{
					lineStop++;
					do
					{
						s = entries.get_Strings(j);
						// k > 1 demands a non-empty name before '='. Example: 'Caption=Hi' gives k
						// = 8; value is taken from position 9 with length 10 - 8 = 2, and s is
						// then passed by ref starting at k.
						k = SystemUnit.Pos("=", s);
						if (k > 1)
						{
							value = SystemUnit.__n96faef23f3f411bd0cf79c45(s
								, k + 1
								, (s == null ? 0 : s.Length)
								- k
							);
							SystemUnit.__n69a0037439630d3c9fbaef53(ref s
							, k
							, s == null ? 0 : s.Length
							);
							// ExtractObject receives s by ref and returns the object to write to,
							// or null, in which case the entry is skipped; s after the call serves
							// as the property name for SetPropValue.
							target = Unit.ExtractObject(Obj
								, com
								, ref s
								, true
							);
							if (target != null)
							{
								try
								{
									// String-list targets are rebuilt wholesale instead of going
									// through SetPropValue; BeginUpdate and EndUpdate bracket the
									// rebuild, and the finally makes EndUpdate run even if an Add
									// throws.
									if (target is TStrings)
									{
										lines = target as TStrings;
										lines.BeginUpdate();
										lines.Clear();
										try
										{
											// Each pass looks for '|'; when found, the helper's
											// result over positions 1 to k-1 is added and value is
											// passed by ref with 1 to k. The loop ends once Pos
											// returns 0, any non-empty remainder becomes the last
											// line, and an empty value leaves the list cleared.
											do
											{
												k = SystemUnit.Pos("|", value);
												if (k > 0)
												{
													lines.Add(SystemUnit.__n96faef23f3f411bd0cf79c45(value
														, 1
														, k - 1
													)
													);
													SystemUnit.__n69a0037439630d3c9fbaef53(ref value
													, 1
													, k
													);
												}
											} while (k != 0);
											if (!string.IsNullOrEmpty(value))
												lines.Add(value);
										}

										finally
										{
											lines.EndUpdate();
										}
									}
									else
										TypInfo.Unit.SetPropValue(target
											, s
											, value
										);
									// Reached only when the write did not throw.
									result = true;
								}

								catch (Exception e)
								{
									// A failing entry is absorbed: the exception, unwrapped from
									// RuntimeWrappedException when it carries a non-Exception
									// object, is stored in a SystemUnit field and cleared at once,
									// and processing moves on to the next line.
									object ex = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
									SystemUnit.__n27183e02080b4dd4d85181a9 = ex;
									SystemUnit.__n27183e02080b4dd4d85181a9 = null;
								}
							}
						}
						j = j + 1;
					} while (j != lineStop);
				}
			}
			return result;
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool Enabled
		{
			get
			{
				return FEnabled;
			}
			set
			{
				FEnabled = value;
			}
		}

		[Browsable(true)]
		public TStrings Properties
		{
			get
			{
				return FProperties;
			}
			[param: In]
			set
			{
				SetProperties(value);
			}
		}

		/// <summary>
		/// A new value takes effect on the next LocalizeObject call; controls localized earlier
		/// keep their current charset.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)1)]
		public TFontCharset Charset
		{
			get
			{
				return FCharset;
			}
			set
			{
				FCharset = value;
			}
		}

		/// <summary>
		/// The component plumbing from here on forwards to TComponentHelper; explicit interface
		/// implementations route IComponentEvents and IPersistent calls to the protected virtual
		/// methods, so overriding those methods also changes what the interfaces do.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[SpecialName]
		[return: TComponentName]
		public string get_Name()
		{
			return GetName();
		}

		protected internal virtual void SetName([In][TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		void IComponentEvents.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		[SpecialName]
		public void set_Name([In][TComponentName] string NewName)
		{
			SetName(NewName);
		}

		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		[Browsable(true)]
		[Variant]
		public object Tag
		{
			[return: Variant]
			get
			{
				return GetTag();
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}

		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In][TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		void IPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}

		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		Component IComponentEvents.GetChildOwner()
		{
			return this.GetChildOwner();
		}

		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		Component IComponentEvents.GetChildParent()
		{
			return this.GetChildParent();
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject IPersistent.GetOwner()
		{
			return this.GetOwner();
		}

		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}

		void IComponentEvents.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		void IComponentEvents.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void IComponentEvents.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void IComponentEvents.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}

		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)]  bool SetChildren)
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

		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}

		void IComponentEvents.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void IComponentEvents.Updating()
		{
			this.Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void IComponentEvents.Updated()
		{
			this.Updated();
		}

		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void IComponentEvents.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void IComponentEvents.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void IComponentEvents.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void IComponentEvents.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}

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

		public Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public virtual Component GetParentComponent()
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

		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}

		public virtual void SetParentComponent(Component Value)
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

		public bool IsImplementorOf([In] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}

		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		public virtual void Assign(MarshalByRefObject Source)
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

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class-level queries are static and take the LocalizerClass reference as Self.
		/// </summary>
		public static string ClassName(LocalizerClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(LocalizerClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(LocalizerClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(LocalizerClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(LocalizerClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(LocalizerClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(LocalizerClass Self, MemberInfo ACode)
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
		/// Forces Unit's static constructor to run before TecLocalizer is used, since the instance
		/// constructor reads and writes Unit.ecLocalizers.
		/// </summary>
		static TecLocalizer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// Writes the localizer's charset to Control's font, then recurses into every child of a
		/// windowed control, so a whole control tree gets the same charset; controls that are not
		/// TWinControl end the recursion.
		/// </summary>
		private static void SetControlCharset([In] TecLocalizer Self, TControl Control)
		{
			int stop, j;
			Control.Font.Charset = Self.FCharset;
			if (Control is TWinControl)
			{
				TWinControl wc = (TWinControl)Control;
				stop = wc.ControlCount - 1;
				j = 0;
				if (stop >= j)
				{
					stop++;
					do
					{
						SetControlCharset(Self
							, wc.get_Controls(j)
						);
						j++;
					} while (j != stop);
				}
			}
		}
	} /* TecLocalizer */


} /* ecPropManager */
