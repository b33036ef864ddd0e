/*
 * Component classes that set published properties of VCL objects from text lists. TPropsManager
 * re-declares settings inherited from TCustomPropsManager as browsable properties and stores its
 * Template in TemplateObj. TecLocalizer keeps a Properties list of lines such as Class.Prop=Value.
 * Changes to that list raise OnChange, which rebuilds FClasses: a sorted index from upper-cased
 * class name to a list of Prop=Value pairs. LocalizeObject reads that index to assign values to an
 * object and to the components it owns. Each live TecLocalizer is recorded in the shared
 * ecLocalizers list, and most remaining members forward to TComponentHelper, TPersistentHelper or
 * TObjectHelper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace ecPropManager
{
	[TUnitName("ecPropManager")]
	public partial class TPropsManager : TCustomPropsManager
	{
		/// <summary>
		/// Reads and writes go through GetTemplate and SetTemplate, so the getter exposes
		/// TemplateObj only when it actually holds a Component.
		/// </summary>
		[Browsable(true)]
		public System.ComponentModel.Component Template
		{
			get
			{
				System.ComponentModel.Component Result = this.GetTemplate();
				return Result;
			}

			[param: In]
			set
			{
				this.SetTemplate(value);
			}

		}

		/// <summary>
		/// IniSection, IniFileName, UseRegistry, RootKey and Properties below only re-declare the
		/// inherited members with Browsable(true); every read and write goes straight to the base
		/// member.
		/// </summary>
		[Browsable(true)]
		public new string IniSection
		{
			get
			{
				string Result = base.IniSection;
				return Result;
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
				string Result = base.IniFileName;
				return Result;
			}

			set
			{
				base.IniFileName = value;
			}

		}

		[Browsable(true)]
		[DefaultValueAttribute((short)(-1))]
		public new bool UseRegistry
		{
			get
			{
				bool Result = base.UseRegistry;
				return Result;
			}

			set
			{
				base.UseRegistry = value;
			}

		}

		[Browsable(true)]
		[DefaultValueAttribute((short)0)]
		public new TecRegKey RootKey
		{
			get
			{
				ecPropManager.TecRegKey Result = base.RootKey;
				return Result;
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
				TStrings Result = base.Properties;
				return Result;
			}

			[param: In]
			set
			{
				base.Properties = value;
			}

		}

		/// <summary>
		/// Returns TemplateObj cast to Component, or null when TemplateObj is null or holds any
		/// other type, so the Template getter does not throw on a mismatched value.
		/// </summary>
		internal System.ComponentModel.Component GetTemplate()
		{
			System.ComponentModel.Component Result;
			Result = null;
			if (this.TemplateObj is System.ComponentModel.Component)
			{
				Result = (System.ComponentModel.Component)this.TemplateObj;
			}

			return Result;
		} // GetTemplate

		/// <summary>
		/// Stores the value without checks; assigning null clears the template.
		/// </summary>
		internal void SetTemplate([In] System.ComponentModel.Component Value)
		{
			this.TemplateObj = Value;
		} // SetTemplate

		[CLSCompliantAttribute(false)]
		[ComVisible(false)]
		public partial class TPropsManagerFactory : TCustomPropsManager.PropsManagerMetaclass
		{
			/// <summary>
			/// Records TPropsManager as the type this factory produces.
			/// </summary>
			public TPropsManagerFactory()
			{
				this.FInstanceTypeHandle = typeof(TPropsManager).TypeHandle;
				this.FClassParent = rp;
			}

			/// <summary>
			/// Runs once, before first use of the factory. It builds the shared factory instance in
			/// Instance2 and forces TPropsManager's own static constructor to run.
			/// </summary>
			static TPropsManagerFactory()
			{
				Instance2 = new TPropsManager.TPropsManagerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPropsManager).TypeHandle);
			}

			/// <summary>
			/// Builds a new manager owned by AOwner and returns it typed as object.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object Result;
				Result = new TPropsManager(AOwner);
				return Result;
			}

		}

		public TPropsManager(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Forces the static constructor of the ecPropManager unit class to run, so unit-level
		/// initialization there has finished before any TPropsManager is used.
		/// </summary>
		static TPropsManager()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Units.ecPropManager).TypeHandle);
		}

	}

	[TUnitName("ecPropManager")]
	public partial class TecLocalizer : System.ComponentModel.Component, IDisposable, IComponentHost, IPersistentHost
	{
		[CLSCompliantAttribute(false)]
		[ComVisible(false)]
		public partial class TecLocalizerFactory : ObjectClass
		{
			/// <summary>
			/// Records TecLocalizer as the type this factory produces.
			/// </summary>
			public TecLocalizerFactory()
			{
				this.FInstanceTypeHandle = typeof(TecLocalizer).TypeHandle;
			}

			/// <summary>
			/// Builds the shared factory instance once and makes sure TecLocalizer's static
			/// constructor has run.
			/// </summary>
			static TecLocalizerFactory()
			{
				Instance2 = new TecLocalizer.TecLocalizerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TecLocalizer).TypeHandle);
			}

			public virtual object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object Result;
				Result = new TecLocalizer(AOwner);
				return Result;
			}

			/// <summary>
			/// Passes registration requests to TComponentHelper.UpdateRegistry, with this factory
			/// as the class argument.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				Borland.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}

		}

		/// <summary>
		/// Backed by FEnabled, which the constructor sets to true.
		/// </summary>
		[Browsable(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool Enabled
		{
			get
			{
				bool Result = this.FEnabled;
				return Result;
			}

			set
			{
				this.FEnabled = value;
			}

		}

		/// <summary>
		/// Reading returns the live FProperties list. Assigning copies lines in through
		/// SetProperties, so the localizer keeps owning its own list and the caller's list stays
		/// separate.
		/// </summary>
		[Browsable(true)]
		public TStrings Properties
		{
			get
			{
				TStrings Result = this.FProperties;
				return Result;
			}

			[param: In]
			set
			{
				this.SetProperties(value);
			}

		}

		/// <summary>
		/// Backed by FCharset, which LocalizeObject pushes into the fonts of matched controls
		/// through SetCharset; the constructor starts it at DEFAULT_CHARSET.
		/// </summary>
		[Browsable(true)]
		[DefaultValueAttribute((short)1)]
		public TFontCharset Charset
		{
			get
			{
				TFontCharset Result = this.FCharset;
				return Result;
			}

			set
			{
				this.FCharset = value;
			}

		}

		/// <summary>
		/// Assign copies the contents into FProperties. That raises its OnChange, so the class
		/// index is rebuilt by PropLstChanged.
		/// </summary>
		internal void SetProperties([In] TStrings Value)
		{
			this.FProperties.Assign(Value);
		} // SetProperties

		/// <summary>
		/// FClasses owns the TStringList stored with each class name, so each one is freed before
		/// the entries themselves are cleared.
		/// </summary>
		internal void ClearCls()
		{
			for (int i = 0, stop = this.FClasses.Count - 1; i <= stop; i += 1)
			{
				TObjectHelper.Free(this.FClasses.get_Objects(i));
			}

			this.FClasses.Clear();
		} // ClearCls

		/// <summary>
		/// Rebuilds FClasses from scratch on each change of FProperties. Each line is split at its
		/// first dot: the part before it becomes an upper-cased class key, and the rest is appended
		/// to that class's list. Example: in "TButton.Caption=OK" the dot is at position 8, giving
		/// key "TBUTTON" and entry "Caption=OK".
		/// </summary>
		internal void PropLstChanged(object Sender)
		{
			int i = 0, stop = 0;
			int posPoint = 0;
			string Section = String.Empty;
			string PropLine = String.Empty;
			int ClsNdx = 0;
			this.ClearCls();
			for (i = 0, stop = this.FProperties.Count - 1; i <= stop; i += 1)
			{
				PropLine = this.FProperties.get_Strings(i);
				// Pos is 1-based and returns 0 when the dot is absent, so posPoint > 1 skips lines
				// with no dot and lines that start with one.
				posPoint = Borland.Delphi.Units.System.Pos(".", PropLine);
				if (posPoint > 1)
				{
					// Only lines whose first character is an ASCII letter or an underscore are
					// used; all other lines are ignored without notice.
					if (PropLine[0] >= 'A' && PropLine[0] <= 'Z' || PropLine[0] == '_' || PropLine[0] >= 'a' && PropLine[0] <= 'z')
					{
						Section = Borland.Vcl.Units.SysUtils.UpperCase(Borland.Delphi.Units.System.Copy(PropLine, 1, posPoint - 1));
						// Removes the class name and the dot itself, posPoint characters from
						// position 1, leaving only the Prop=Value part.
						Borland.Delphi.Units.System.Delete(ref PropLine, 1, posPoint);
						ClsNdx = this.FClasses.IndexOf(Section);
						// AddObject on a sorted list returns the position where the new name was
						// inserted, which is why ClsNdx is taken from its result.
						if (ClsNdx == -1)
						{
							ClsNdx = this.FClasses.AddObject(Section, new TStringList());
						}

						(this.FClasses.get_Objects(ClsNdx) as TStringList).Add(PropLine);
					}

				}

			}

		} // PropLstChanged

		/// <summary>
		/// Only TControl instances receive the charset; any other object is left unchanged.
		/// </summary>
		internal void SetObjCharset(object Obj)
		{
			if (Obj is TControl)
			{
				SetCharset(this, (TControl)Obj);
			}

		} // SetObjCharset

		/// <summary>
		/// Adds the instance to the shared ecLocalizers list, creating that list on first use.
		/// OnChange is wired to PropLstChanged before any line is added, so each later edit of
		/// Properties rebuilds the class index.
		/// </summary>
		public TecLocalizer(System.ComponentModel.Component AOwner) : base()
		{
			TComponentHelper.Create(this, AOwner);
			if (ecPropManager.Units.ecPropManager.ecLocalizers == null)
			{
				ecPropManager.Units.ecPropManager.ecLocalizers = new TList();
			}

			ecPropManager.Units.ecPropManager.ecLocalizers.Add(this);
			this.FClasses = new TStringList();
			this.FClasses.Sorted = true;
			this.FProperties = new TStringList();
			(this.FProperties as TStringList).OnChange = this.PropLstChanged;
			this.FEnabled = true;
			this.FCharset = TFontCharset.DEFAULT_CHARSET;
		}

		/// <summary>
		/// Disposed_ turns repeated calls into no-ops. When this was the last registered instance,
		/// the shared list is freed and set to null, so a later constructor creates it again.
		/// ClearCls runs before FClasses is freed because the per-class lists can only be reached
		/// through FClasses.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				ecPropManager.Units.ecPropManager.ecLocalizers.Remove(this);
				if (ecPropManager.Units.ecPropManager.ecLocalizers.Count == 0)
				{
					ecPropManager.Units.ecPropManager.ecLocalizers.Free();
					ecPropManager.Units.ecPropManager.ecLocalizers = null;
				}

				this.FProperties.Free();
				this.ClearCls();
				this.FClasses.Free();
				base.Dispose();
				this.Disposed_ = true;
			}

		}

		/// <summary>
		/// Applies the stored Prop=Value pairs for Obj's class to Obj. If Obj is a Component, its
		/// owned components whose class appears in the index are handled first by recursive calls.
		/// The result is true when at least one property of Obj itself was set; the results of the
		/// recursive calls are not folded into it.
		/// </summary>
		public bool LocalizeObject(object Obj)
		{
			bool Result;
			System.ComponentModel.Component o;
			int i = 0, stop = 0;
			string PropName = String.Empty;
			string PropVal = String.Empty;
			TStrings PropValLst;
			TStrings TargetLst;
			int clsNdx = 0;
			string cls = String.Empty;
			object PropObj = null;
			Result = false;
			// Objects that are not Components still get their own pairs applied; only the walk
			// over owned components needs o.
			if (Obj is System.ComponentModel.Component)
			{
				o = Obj as System.ComponentModel.Component;
			}
			else
			{
				o = null;
			}

			if (o != null)
			{
				for (i = 0, stop = TComponentHelper.get_ComponentCount(o) - 1; i <= stop; i += 1)
				{
					// Class names are upper-cased here, just as PropLstChanged stores its keys, so
					// the lookup ignores case.
					if (this.FClasses.IndexOf(Borland.Vcl.Units.SysUtils.UpperCase(TObjectHelper.ClassName(Borland.Delphi.Units.System.GetMetaFromObject(TComponentHelper.get_Components(o, i))))) != -1)
					{
						this.LocalizeObject(TComponentHelper.get_Components(o, i));
					}

				}

			}

			cls = Borland.Vcl.Units.SysUtils.UpperCase(TObjectHelper.ClassName(Borland.Delphi.Units.System.GetMetaFromObject(Obj)));
			clsNdx = this.FClasses.IndexOf(cls);
			if (clsNdx != -1)
			{
				PropValLst = this.FClasses.get_Objects(clsNdx) as TStrings;
				// The charset is applied once per matched object, before its properties are set.
				this.SetObjCharset(Obj);
				for (i = 0, stop = PropValLst.Count - 1; i <= stop; i += 1)
				{
					PropName = PropValLst.get_Strings(i);
					// clsNdx is reused for the position of "=". Example: for "Caption=OK" it is 8,
					// so PropVal is Copy from 9 for 10 - 8 = 2 characters, giving "OK". Delete
					// from 8 then leaves PropName as "Caption". Lines with no "=", or that start
					// with one, are skipped.
					clsNdx = Borland.Delphi.Units.System.Pos("=", PropName);
					if (clsNdx > 1)
					{
						PropVal = Borland.Delphi.Units.System.Copy(PropName, clsNdx + 1, ((PropName != null) ? PropName.Length : 0) - clsNdx);
						Borland.Delphi.Units.System.Delete(ref PropName, clsNdx, (PropName != null) ? PropName.Length : 0);
						// ExtractObject takes PropName by reference, so it may change the name
						// that SetPropValue later uses. A null result skips the pair.
						PropObj = ecPropManager.Units.ecPropManager.ExtractObject(Obj, o, ref PropName, true);
						if (PropObj != null)
						{
							try
							{
								// String-list properties are replaced, not appended to, and the
								// value is split at "|" into lines. Example: "a|b|c" adds "a",
								// then "b", then the leftover "c". "a|" adds only "a" because the
								// empty remainder is dropped, while "a||b" adds an empty middle
								// line.
								if (PropObj is TStrings)
								{
									TargetLst = (TStrings)PropObj;
									// BeginUpdate comes before Clear, so clearing and refilling
									// are grouped into one update. EndUpdate sits in finally, so
									// the update is ended even if Add throws.
									TargetLst.BeginUpdate();
									TargetLst.Clear();
									try
									{
										do
										{
											clsNdx = Borland.Delphi.Units.System.Pos("|", PropVal);
											if (clsNdx > 0)
											{
												TargetLst.Add(Borland.Delphi.Units.System.Copy(PropVal, 1, clsNdx - 1));
												Borland.Delphi.Units.System.Delete(ref PropVal, 1, clsNdx);
											}

										} while (!(clsNdx == 0));
										if (!String.IsNullOrEmpty(PropVal))
										{
											TargetLst.Add(PropVal);
										}

									}

									finally
									{
										TargetLst.EndUpdate();
									}

								}
								else
								{
									// Any other property receives the whole text value through
									// TypInfo.SetPropValue.
									Borland.Vcl.Units.TypInfo.SetPropValue(PropObj, PropName, PropVal);
								}

								// Reached only when the assignment did not throw. An exception
								// from any pair is swallowed by the catch below, and processing
								// continues with the next pair.
								Result = true;
							}

							catch (System.Exception)
							{
							}

						}

					}

				}

			}

			return Result;
		}

		/// <summary>
		/// From here on, members forward component and persistence plumbing to TComponentHelper,
		/// TPersistentHelper and TObjectHelper, passing this as the instance.
		/// </summary>
		[return: TComponentName()]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[return: TComponentName()]
		public string get_Name()
		{
			string Result = this.GetName();
			return Result;
		}

		/// <summary>
		/// Explicit IComponentHost and IPersistentHost members call the matching virtual methods,
		/// so calls through the interfaces still reach overrides in subclasses.
		/// </summary>
		void IComponentHost.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		protected internal virtual void SetName([In][TComponentName()] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		public void set_Name([In][TComponentName()] string NewName)
		{
			this.SetName(NewName);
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

		/// <summary>
		/// The Tag value is kept by TComponentHelper, not in a field of this class.
		/// </summary>
		[Browsable(true)]
		[Variant()]
		public object Tag
		{
			[return: Variant()]
			get
			{
				object Result = this.GetTag();
				return Result;
			}

			[param: Variant()]
			set
			{
				this.SetTag(value);
			}

		}

		protected internal void SetTag([Variant()] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In][TComponentName()] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		void IPersistentHost.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		void IComponentHost.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, Root);
		}

		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			System.ComponentModel.Component Result;
			Result = TComponentHelper.GetChildOwner(this);
			return Result;
		}

		System.ComponentModel.Component IComponentHost.GetChildOwner()
		{
			System.ComponentModel.Component Result = this.GetChildOwner();
			return Result;
		}

		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			System.ComponentModel.Component Result;
			Result = TComponentHelper.GetChildParent(this);
			return Result;
		}

		System.ComponentModel.Component IComponentHost.GetChildParent()
		{
			System.ComponentModel.Component Result = this.GetChildParent();
			return Result;
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			MarshalByRefObject Result;
			Result = TComponentHelper.GetOwner(this);
			return Result;
		}

		MarshalByRefObject IPersistentHost.GetOwner()
		{
			MarshalByRefObject Result = this.GetOwner();
			return Result;
		}

		protected internal TComponentSite GetSiteObject()
		{
			TComponentSite Result;
			Result = TComponentHelper.GetSiteObject(this);
			return Result;
		}

		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}

		void IComponentHost.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		void IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void IComponentHost.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void IComponentHost.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}

		/// <summary>
		/// SetChildren defaults to true through DefaultParameterValue for callers that honor that
		/// attribute.
		/// </summary>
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

		void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void IComponentHost.Updating()
		{
			this.Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void IComponentHost.Updated()
		{
			this.Updated();
		}

		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void IComponentHost.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}

		/// <summary>
		/// Component-tree operations such as destroying, finding, inserting and removing owned
		/// components are all performed by TComponentHelper on this instance.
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
			bool Result;
			Result = TComponentHelper.ExecuteAction(this, Action);
			return Result;
		}

		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			System.ComponentModel.Component Result;
			Result = TComponentHelper.FindComponent(this, AName);
			return Result;
		}

		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public TComponentEnumerator GetEnumerator()
		{
			TComponentEnumerator Result;
			Result = TComponentHelper.GetEnumerator(this);
			return Result;
		}

		public virtual System.ComponentModel.Component GetParentComponent()
		{
			System.ComponentModel.Component Result;
			Result = TComponentHelper.GetParentComponent(this);
			return Result;
		}

		public virtual string GetNamePath()
		{
			string Result;
			Result = TComponentHelper.GetNamePath(this);
			return Result;
		}

		public virtual bool HasParent()
		{
			bool Result;
			Result = TComponentHelper.HasParent(this);
			return Result;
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
			bool Result;
			Result = TComponentHelper.UpdateAction(this, Action);
			return Result;
		}

		public bool IsImplementorOf([In][IInterface] object I)
		{
			bool Result;
			Result = TComponentHelper.IsImplementorOf(this, I);
			return Result;
		}

		public bool ReferenceInterface([In][IInterface] object I, TOperation Operation)
		{
			bool Result;
			Result = TComponentHelper.ReferenceInterface(this, I, Operation);
			return Result;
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
		/// Assign and AssignTo are delegated to TPersistentHelper; this class adds no copying of
		/// its own lists.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void IPersistentHost.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			IDesignerNotify Result;
			Result = TPersistentHelper.GetRootDesigner(this);
			return Result;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ObjectClass))]
		public ObjectClass ClassType()
		{
			ObjectClass Result;
			Result = TObjectHelper.ClassType(this);
			return Result;
		}

		/// <summary>
		/// These class-level members take the factory as Self, the object that stands for the
		/// TecLocalizer class, and pass it on to TObjectHelper.
		/// </summary>
		[TMethod(TMethodKind.Static)]
		public static string ClassName(TecLocalizer.TecLocalizerFactory Self)
		{
			string Result;
			Result = TObjectHelper.ClassName(Self);
			return Result;
		}

		[TMethod(TMethodKind.Static)]
		public static bool ClassNameIs(TecLocalizer.TecLocalizerFactory Self, [In] string Name)
		{
			bool Result;
			Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}

		[TMethod(TMethodKind.Static)]
		[return: TAliasType(typeof(ObjectClass))]
		public static ObjectClass ClassParent(TecLocalizer.TecLocalizerFactory Self)
		{
			ObjectClass Result;
			Result = TObjectHelper.ClassParent(Self);
			return Result;
		}

		[TMethod(TMethodKind.Static)]
		public static Type ClassInfo(TecLocalizer.TecLocalizerFactory Self)
		{
			Type Result;
			Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}

		[TMethod(TMethodKind.Static)]
		public static bool InheritsFrom(TecLocalizer.TecLocalizerFactory Self, ObjectClass AClass)
		{
			bool Result;
			Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}

		[TMethod(TMethodKind.Static)]
		public static MemberInfo MethodAddress(TecLocalizer.TecLocalizerFactory Self, [In] string AName)
		{
			MemberInfo Result;
			Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}

		[TMethod(TMethodKind.Static)]
		public static string MethodName(TecLocalizer.TecLocalizerFactory Self, MemberInfo ACode)
		{
			string Result;
			Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}

		public object FieldAddress([In] string AName)
		{
			object Result;
			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the unit class constructor of ecPropManager.Units.ecPropManager to run before the
		/// first localizer is built, so the class whose static ecLocalizers field the constructor
		/// checks has been initialized.
		/// </summary>
		static TecLocalizer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecPropManager.Units.ecPropManager).TypeHandle);
		}

		/// <summary>
		/// Sets the font charset of Control through a TControlHack cast. When Control is a
		/// TWinControl, it then recurses through each child control, so one call covers the whole
		/// control tree under it.
		/// </summary>
		private static void SetCharset([In] TecLocalizer Self, TControl Control)
		{
			(Control as TControlHack).Font.Charset = Self.FCharset;
			if (Control is TWinControl)
			{
				int i, stop;
				TWinControl cn = (TWinControl)Control;
				for (i = 0, stop = cn.ControlCount - 1; i <= stop; i += 1)
				{
					SetCharset(Self, cn.get_Controls(i));
				}

			}

		} // SetCharset

	}
}
