/*
 * Loads and saves a component from files, resources or streams, and defines typed collections for
 * a syntax analyzer. TLoadableComponent sends every load through LoadFromStream, which sets a
 * per-instance flag and a shared unit-wide flag around the stream read so that SetName changes
 * behaviour while names are read. Its other component and persistence members pass straight to the
 * VCL helper classes, and the explicit interface members call the virtual ones so that overrides
 * are reached. TSyntCollection only accepts item classes derived from TSyntCollectionItem, reports
 * item updates through a single OnChange handler and names its analyzer as the persistence owner.
 * TStylesCollection and TTokenRuleCollection bind it to one item class each and cast the items
 * back to it.
 */
namespace ixteLio {
    public partial class TLoadableComponent : System.ComponentModel.Component, Borland.Vcl.Classes.IComponentEvents, Borland.Vcl.Classes.IPersistent {
        /// <summary>
        /// Marks every reader error as handled, so LoadFromStream carries on past properties it
        /// cannot read instead of letting the reader raise them.
        /// </summary>
        internal void OnReadError(Borland.Vcl.Classes.TReader Reader, [System.Runtime.InteropServices.In] string Message, ref bool Handled) {
            Handled = true;
        }
        /// <summary>
        /// FFileName is updated only after SaveComponentToFile returns, so a save that throws
        /// leaves the previous file name in place.
        /// </summary>
        public virtual void SaveToFile([System.Runtime.InteropServices.In] string FileName) {
            Unit.SaveComponentToFile(this, FileName);
            this.FFileName = FileName;
        }
        /// <summary>
        /// Writes the component to the given stream without touching FFileName.
        /// </summary>
        public virtual void SaveToStream(Borland.Vcl.Classes.TStream Stream) => Unit.SaveComponentToStream(this, Stream);
        /// <summary>
        /// Opens the file read-only while denying other writers. The file name is recorded only if
        /// LoadFromStream completes, and the stream is freed in the finally block whether or not
        /// loading throws.
        /// </summary>
        public virtual void LoadFromFile([System.Runtime.InteropServices.In] string FileName) {
            Borland.Vcl.Classes.TFileStream Stream = new Borland.Vcl.Classes.TFileStream(FileName, (ushort)(Borland.Vcl.SysUtils.Unit.fmOpenRead | Borland.Vcl.SysUtils.Unit.fmShareDenyWrite));
            try {
                this.LoadFromStream(Stream);
                this.FFileName = FileName;
            } finally {
                Stream.Free();
            }
        }
        /// <summary>
        /// Loads from a resource found by numeric ID in the module given by Instance, which is
        /// narrowed to Int32 for the stream constructor. FFileName is not given a new path here.
        /// </summary>
        public virtual void LoadFromResourceID(uint Instance, int ResID, string ResType) {
            Borland.Vcl.Classes.TResourceStream Stream = new Borland.Vcl.Classes.TResourceStream((System.Int32)Instance, ResID, ResType, default(Borland.Vcl.Classes.__n347171706e97699c7e9fe896));
            try {
                this.LoadFromStream(Stream);
            } finally {
                Stream.Free();
            }
        }
        /// <summary>
        /// Works like LoadFromResourceID but finds the resource by name. The stream is freed even
        /// if loading fails.
        /// </summary>
        public virtual void LoadFromResourceName(uint Instance, [System.Runtime.InteropServices.In] string ResName, string ResType) {
            Borland.Vcl.Classes.TResourceStream Stream = new Borland.Vcl.Classes.TResourceStream((System.Int32)Instance, ResName, ResType);
            try {
                this.LoadFromStream(Stream);
            } finally {
                Stream.Free();
            }
        }
        /// <summary>
        /// Every load path ends here. FSkipNewName and the unit-wide CheckExistingName flag are
        /// raised before reading and always lowered in the finally block, so an exception in the
        /// reader cannot leave SetName in its load mode.
        /// </summary>
        public virtual void LoadFromStream([System.Runtime.InteropServices.In] Borland.Vcl.Classes.TStream Stream) {
            this.FSkipNewName = true;
            // CheckExistingName is a static flag of Unit shared by all instances, so while this
            // component loads, another component renamed through SetName takes the unique-name
            // branch.
            Unit.CheckExistingName = true;
            try {
                this.FIgnoreAll = false;
                // OnReadError is passed as the reader's error handler, so read errors are marked
                // handled rather than ending the load.
                Unit.LoadComponentFromStream(this, Stream, new Borland.Vcl.Classes.TReaderError(this.OnReadError));
            } finally {
                this.FSkipNewName = false;
                Unit.CheckExistingName = false;
                this.FFileName = FileName;
            }
        }
        /// <summary>
        /// Behaves in three ways. While FSkipNewName is set, as it is during LoadFromStream, the
        /// name is not changed at all. If CheckExistingName is set and the owner already holds a
        /// component called NewName, a new unique name is made from the class name. Otherwise
        /// NewName is applied through the helper.
        /// </summary>
        protected internal virtual void SetName([System.Runtime.InteropServices.In] [Borland.Vcl.Classes.TComponentName] string NewName) {
            if (!this.FSkipNewName) if (Unit.CheckExistingName && Borland.Vcl.Classes.TComponentHelper.FindComponent(Borland.Vcl.Classes.TComponentHelper.get_Owner(this), NewName) != null) {
                    int I;
                    // The class name is read through the instance's metaclass, so a subclass gets
                    // its own class name as the base of the new name.
                    string ClsName = TLoadableComponent.ClassName(Borland.Delphi.System.Unit.__nef0726f7190bd53527b35cfc(this) as TLoadableComponent.LoadableComponentMetaclass);
                    // The base name is changed in place by a runtime helper called with arguments
                    // 1 and 1 before a number is appended.
                    Borland.Delphi.System.Unit.__n69a0037439630d3c9fbaef53(ref ClsName, 1, 1);
                    I = 1;
                    while (Borland.Vcl.Classes.TComponentHelper.FindComponent(Borland.Vcl.Classes.TComponentHelper.get_Owner(this), ClsName + Borland.Vcl.SysUtils.Unit.IntToStr(I)) != null)++I;
                    Borland.Vcl.Classes.TComponentHelper.SetName(this, ClsName + Borland.Vcl.SysUtils.Unit.IntToStr(I));
                } else Borland.Vcl.Classes.TComponentHelper.SetName(this, NewName);
        }
        /// <summary>
        /// Forwards the interface call to the virtual SetName, so the loading rules above also
        /// apply when the framework renames the component.
        /// </summary>
        void Borland.Vcl.Classes.IComponentEvents.SetName([System.Runtime.InteropServices.In] [Borland.Vcl.Classes.TComponentName] string NewName) {
            this.SetName(NewName);
        }
        /// <summary>
        /// Reading returns the last path loaded from or saved to. Assigning a value does not just
        /// store it: it calls LoadFromFile, so setting FileName loads that file at once and can
        /// throw if it cannot be opened or read.
        /// </summary>
        protected internal string FileName {
            get => this.FFileName;
            [param: System.Runtime.InteropServices.In]
            set => this.LoadFromFile(value);
        }
        [return: Borland.Vcl.Classes.TComponentName]
        protected internal string GetName() => Borland.Vcl.Classes.TComponentHelper.GetName(this);
        [System.Runtime.CompilerServices.SpecialName][return: Borland.Vcl.Classes.TComponentName]
        public string get_Name() => GetName();
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Name([System.Runtime.InteropServices.In] [Borland.Vcl.Classes.TComponentName] string NewName) => SetName(NewName);
        /// <summary>
        /// Tells the streaming system whether Name is written, as the component helper decides.
        /// </summary>
        public bool stored_Name() => Borland.Vcl.Classes.TComponentHelper.stored_Name(this);
        [return: Borland.Vcl.Variants.Variant]
        protected internal object GetTag() => Borland.Vcl.Classes.TComponentHelper.GetTag(this);
        /// <summary>
        /// Tag holds a variant value, stored and read through the component helper.
        /// </summary>
        [System.ComponentModel.Browsable(true), Borland.Vcl.Variants.Variant]
        public object Tag { [return: Borland.Vcl.Variants.Variant]get => GetTag();[param: Borland.Vcl.Variants.Variant]set => this.SetTag(value);
        }
        protected internal void SetTag([Borland.Vcl.Variants.Variant] object Value) => Borland.Vcl.Classes.TComponentHelper.SetTag(this, Value);
        /// <summary>
        /// Renames without going through SetName, so the load-time checks in SetName are not
        /// applied.
        /// </summary>
        protected internal void ChangeName([System.Runtime.InteropServices.In] [Borland.Vcl.Classes.TComponentName] string NewName) => Borland.Vcl.Classes.TComponentHelper.ChangeName(this, NewName);
        /// <summary>
        /// Virtual so a subclass can add its own stored properties. The IPersistent entry point
        /// below calls this override.
        /// </summary>
        protected internal virtual void DefineProperties(Borland.Vcl.Classes.TFiler Filer) => Borland.Vcl.Classes.TComponentHelper.DefineProperties(this, Filer);
        void Borland.Vcl.Classes.IPersistent.DefineProperties(Borland.Vcl.Classes.TFiler Filer) {
            this.DefineProperties(Filer);
        }
        /// <summary>
        /// Reports child components to the writer. The explicit interface version forwards here, so
        /// an override takes part in streaming.
        /// </summary>
        protected internal virtual void GetChildren(Borland.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root) => Borland.Vcl.Classes.TComponentHelper.GetChildren(this, Proc, Root);
        void Borland.Vcl.Classes.IComponentEvents.GetChildren(Borland.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root) {
            this.GetChildren(Proc, Root);
        }
        protected internal virtual System.ComponentModel.Component GetChildOwner() => Borland.Vcl.Classes.TComponentHelper.GetChildOwner(this);
        System.ComponentModel.Component Borland.Vcl.Classes.IComponentEvents.GetChildOwner() {
            return this.GetChildOwner();
        }
        protected internal virtual System.ComponentModel.Component GetChildParent() => Borland.Vcl.Classes.TComponentHelper.GetChildParent(this);
        System.ComponentModel.Component Borland.Vcl.Classes.IComponentEvents.GetChildParent() {
            return this.GetChildParent();
        }
        /// <summary>
        /// Gives the persistence owner as the component helper reports it. It is reached through
        /// IPersistent.
        /// </summary>
        protected internal virtual System.MarshalByRefObject GetOwner() => Borland.Vcl.Classes.TComponentHelper.GetOwner(this);
        System.MarshalByRefObject Borland.Vcl.Classes.IPersistent.GetOwner() {
            return this.GetOwner();
        }
        /// <summary>
        /// The remaining members down to the constructors either call the VCL component helper or
        /// are explicit interface members that forward to the matching virtual method, so
        /// overriding the virtual method changes both direct calls and calls made through the
        /// interface.
        /// </summary>
        protected internal Borland.Vcl.Classes.TComponentSite GetSiteObject() => Borland.Vcl.Classes.TComponentHelper.GetSiteObject(this);
        protected internal void HandleDisposed(object Sender, System.EventArgs Args) => Borland.Vcl.Classes.TComponentHelper.HandleDisposed(this, Sender, Args);
        /// <summary>
        /// Called by the streaming system after the component's properties have been read.
        /// </summary>
        protected internal virtual void Loaded() => Borland.Vcl.Classes.TComponentHelper.Loaded(this);
        void Borland.Vcl.Classes.IComponentEvents.Loaded() {
            this.Loaded();
        }
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation) => Borland.Vcl.Classes.TComponentHelper.Notification(this, AComponent, Operation);
        void Borland.Vcl.Classes.IComponentEvents.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation) {
            this.Notification(AComponent, Operation);
        }
        protected internal virtual void PaletteCreated() => Borland.Vcl.Classes.TComponentHelper.PaletteCreated(this);
        void Borland.Vcl.Classes.IComponentEvents.PaletteCreated() {
            this.PaletteCreated();
        }
        /// <summary>
        /// Reads the component's state from the reader. Reached through IComponentEvents during
        /// LoadComponentFromStream.
        /// </summary>
        protected internal virtual void ReadState(Borland.Vcl.Classes.TReader Reader) => Borland.Vcl.Classes.TComponentHelper.ReadState(this, Reader);
        void Borland.Vcl.Classes.IComponentEvents.ReadState(Borland.Vcl.Classes.TReader Reader) {
            this.ReadState(Reader);
        }
        protected internal void SetAncestor(bool Value) => Borland.Vcl.Classes.TComponentHelper.SetAncestor(this, Value);
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren) => Borland.Vcl.Classes.TComponentHelper.SetDesigning(this, Value, SetChildren);
        protected internal void SetInline(bool Value) => Borland.Vcl.Classes.TComponentHelper.SetInline(this, Value);
        protected internal void SetDesignInstance(bool Value) => Borland.Vcl.Classes.TComponentHelper.SetDesignInstance(this, Value);
        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) => Borland.Vcl.Classes.TComponentHelper.SetChildOrder(this, Child, Order);
        void Borland.Vcl.Classes.IComponentEvents.SetChildOrder(System.ComponentModel.Component Child, int Order) {
            this.SetChildOrder(Child, Order);
        }
        protected internal virtual void Updating() => Borland.Vcl.Classes.TComponentHelper.Updating(this);
        void Borland.Vcl.Classes.IComponentEvents.Updating() {
            this.Updating();
        }
        protected internal virtual void Updated() => Borland.Vcl.Classes.TComponentHelper.Updated(this);
        void Borland.Vcl.Classes.IComponentEvents.Updated() {
            this.Updated();
        }
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName) => Borland.Vcl.Classes.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        void Borland.Vcl.Classes.IComponentEvents.ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName) {
            this.ValidateRename(AComponent, CurName, NewName);
        }
        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) => Borland.Vcl.Classes.TComponentHelper.ValidateContainer(this, AComponent);
        void Borland.Vcl.Classes.IComponentEvents.ValidateContainer(System.ComponentModel.Component AComponent) {
            this.ValidateContainer(AComponent);
        }
        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) => Borland.Vcl.Classes.TComponentHelper.ValidateInsert(this, AComponent);
        void Borland.Vcl.Classes.IComponentEvents.ValidateInsert(System.ComponentModel.Component AComponent) {
            this.ValidateInsert(AComponent);
        }
        /// <summary>
        /// Writes the component's state. Reached through IComponentEvents during
        /// SaveComponentToStream.
        /// </summary>
        protected internal virtual void WriteState(Borland.Vcl.Classes.TWriter Writer) => Borland.Vcl.Classes.TComponentHelper.WriteState(this, Writer);
        void Borland.Vcl.Classes.IComponentEvents.WriteState(Borland.Vcl.Classes.TWriter Writer) {
            this.WriteState(Writer);
        }
        /// <summary>
        /// Registers the component with AOwner through the helper. That ownership is what SetName
        /// searches when it checks for a clashing name.
        /// </summary>
        public TLoadableComponent(System.ComponentModel.Component AOwner) => Borland.Vcl.Classes.TComponentHelper.Create(this, AOwner);
        public void DestroyComponents() => Borland.Vcl.Classes.TComponentHelper.DestroyComponents(this);
        public void Destroying() => Borland.Vcl.Classes.TComponentHelper.Destroying(this);
        public virtual bool ExecuteAction(Borland.Vcl.Classes.TBasicAction Action) => Borland.Vcl.Classes.TComponentHelper.ExecuteAction(this, Action);
        /// <summary>
        /// Looks for a component owned by this one. SetName calls the helper form on this
        /// component's owner instead.
        /// </summary>
        public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] string AName) => Borland.Vcl.Classes.TComponentHelper.FindComponent(this, AName);
        public void FreeNotification(System.ComponentModel.Component AComponent) => Borland.Vcl.Classes.TComponentHelper.FreeNotification(this, AComponent);
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) => Borland.Vcl.Classes.TComponentHelper.RemoveFreeNotification(this, AComponent);
        public virtual System.ComponentModel.Component GetParentComponent() => Borland.Vcl.Classes.TComponentHelper.GetParentComponent(this);
        public virtual string GetNamePath() => Borland.Vcl.Classes.TComponentHelper.GetNamePath(this);
        public virtual bool HasParent() => Borland.Vcl.Classes.TComponentHelper.HasParent(this);
        public void InsertComponent(System.ComponentModel.Component AComponent) => Borland.Vcl.Classes.TComponentHelper.InsertComponent(this, AComponent);
        public void RemoveComponent(System.ComponentModel.Component AComponent) => Borland.Vcl.Classes.TComponentHelper.RemoveComponent(this, AComponent);
        public virtual void SetParentComponent(System.ComponentModel.Component Value) => Borland.Vcl.Classes.TComponentHelper.SetParentComponent(this, Value);
        public void SetSubComponent(bool IsSubComponent) => Borland.Vcl.Classes.TComponentHelper.SetSubComponent(this, IsSubComponent);
        public virtual bool UpdateAction(Borland.Vcl.Classes.TBasicAction Action) => Borland.Vcl.Classes.TComponentHelper.UpdateAction(this, Action);
        public bool IsImplementorOf([System.Runtime.InteropServices.In] object I) => Borland.Vcl.Classes.TComponentHelper.IsImplementorOf(this, I);
        public bool ReferenceInterface([System.Runtime.InteropServices.In] object I, Borland.Vcl.Classes.TOperation Operation) => Borland.Vcl.Classes.TComponentHelper.ReferenceInterface(this, I, Operation);
        /// <summary>
        /// Static helpers that act on any component passed in, not on this instance.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] string NewName) => Borland.Vcl.Classes.TComponentHelper.ChangeComponentName(Instance, NewName);
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) => Borland.Vcl.Classes.TComponentHelper.SetComponentParent(Instance, Parent);
        /// <summary>
        /// Copying to or from another persistent object goes through the persistent helper.
        /// Subclasses override AssignTo and Assign to copy their own fields.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) => Borland.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
        void Borland.Vcl.Classes.IPersistent.AssignTo(System.MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }
        public virtual void Assign(System.MarshalByRefObject Source) => Borland.Vcl.Classes.TPersistentHelper.Assign(this, Source);
        public virtual Borland.Vcl.Classes.IDesignerNotify GetRootDesigner() => Borland.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
        /// <summary>
        /// Frees the object through the Delphi object helper. The load methods above free their
        /// streams with the same kind of call.
        /// </summary>
        public void Free() => Borland.Delphi.System.TObjectHelper.Free(this);
        [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
        public Borland.Delphi.System.ClassReference ClassType() => Borland.Delphi.System.TObjectHelper.ClassType(this);
        /// <summary>
        /// The static class methods take a metaclass as Self, in the way of Delphi class methods.
        /// SetName passes the instance's own metaclass to ClassName.
        /// </summary>
        public static string ClassName(TLoadableComponent.LoadableComponentMetaclass Self) => Borland.Delphi.System.TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(TLoadableComponent.LoadableComponentMetaclass Self, [System.Runtime.InteropServices.In] string Name) => Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
        [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
        public static Borland.Delphi.System.ClassReference ClassParent(TLoadableComponent.LoadableComponentMetaclass Self) => Borland.Delphi.System.TObjectHelper.ClassParent(Self);
        public static System.Type ClassInfo(TLoadableComponent.LoadableComponentMetaclass Self) => Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(TLoadableComponent.LoadableComponentMetaclass Self, Borland.Delphi.System.ClassReference AClass) => Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
        public static System.Reflection.MemberInfo MethodAddress(TLoadableComponent.LoadableComponentMetaclass Self, [System.Runtime.InteropServices.In] string AName) => Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(TLoadableComponent.LoadableComponentMetaclass Self, System.Reflection.MemberInfo ACode) => Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) => Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Runs Unit's class constructor first, so unit-level state such as CheckExistingName is
        /// set up before this type is used.
        /// </summary>
        static TLoadableComponent() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        /// <summary>
        /// Unlike the owner constructor, this one does no helper initialisation and registers with
        /// no owner.
        /// </summary>
        public TLoadableComponent() {
        }
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class LoadableComponentMetaclass : Borland.Delphi.System.ClassReference {
            /// <summary>
            /// Shared metaclass instance, made once in the static constructor and used as this
            /// type's class reference.
            /// </summary>
            public static LoadableComponentMetaclass Prototype;
            public LoadableComponentMetaclass() {
                // Binds the class reference to TLoadableComponent, so class-level queries made
                // through it describe this type.
                this.FInstanceTypeHandle = typeof(TLoadableComponent).TypeHandle;
            }
            static LoadableComponentMetaclass() {
                Prototype = new TLoadableComponent.LoadableComponentMetaclass();
                // Forces TLoadableComponent's own static initialisation after the prototype
                // exists.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLoadableComponent).TypeHandle);
            }
            protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID) => Borland.Vcl.Classes.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            /// <summary>
            /// Builds an owned instance through the owner constructor. The overload below makes an
            /// unowned one through the empty constructor.
            /// </summary>
            public virtual object CreateInstance(System.ComponentModel.Component AOwner) => new TLoadableComponent(AOwner);
            public virtual object CreateInstance() => new TLoadableComponent();
        }
    }
    public partial class TStylesCollection : ixteLio.TSyntCollection {
        /// <summary>
        /// The cast holds because the constructor binds the collection to the TSyntaxFormat item
        /// class.
        /// </summary>
        internal TSyntaxFormat GetItem(int Index) => (TSyntaxFormat)base[Index];
        /// <summary>
        /// Passes TSyntaxFormat's factory prototype as the item class. It passes the base
        /// constructor's check because it must derive from TSyntCollectionItem.
        /// </summary>
        public TStylesCollection() : base(TSyntaxFormat.SyntaxFormatFactory.Prototype) {
        }
        /// <summary>
        /// Adds a new item of the bound class and casts it to TSyntaxFormat for typed access.
        /// </summary>
        public TSyntaxFormat Add() => (TSyntaxFormat)base.Add();
        [System.Runtime.CompilerServices.IndexerName("Items"), System.ComponentModel.Browsable(false)]
        public TSyntaxFormat this[int Index] {
            get => GetItem(Index);
        }
        static TStylesCollection() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class StylesCollectionMetaclass : ixteLio.TSyntCollection.SyntCollectionMetaclass {
            /// <summary>
            /// Singleton metaclass. Its parent link points at TSyntCollection's prototype, so
            /// class-parent queries follow the real inheritance chain.
            /// </summary>
            public static StylesCollectionMetaclass Prototype;
            public StylesCollectionMetaclass() {
                this.FInstanceTypeHandle = typeof(TStylesCollection).TypeHandle;
                this.FClassParent = TSyntCollection.SyntCollectionMetaclass.Prototype;
            }
            static StylesCollectionMetaclass() {
                Prototype = new TStylesCollection.StylesCollectionMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStylesCollection).TypeHandle);
            }
            /// <summary>
            /// The parameterless factory builds a collection already bound to TSyntaxFormat, so no
            /// item class has to be supplied.
            /// </summary>
            public override object CreateInstance() => new TStylesCollection();
        }
    }
    public partial class TSyntCollection : Borland.Vcl.Classes.TCollection {
        /// <summary>
        /// Casts the base item to TSyntCollectionItem. The constructor's item-class check is what
        /// makes the cast hold.
        /// </summary>
        internal TSyntCollectionItem GetItems(int Index) => (TSyntCollectionItem)base.get_Items(Index);
        /// <summary>
        /// The base update runs first. Then the single OnChange handler, if one is set, gets this
        /// collection and the item cast with "as", which is null when Item is null or of another
        /// type.
        /// </summary>
        protected internal override void Update(Borland.Vcl.Classes.TCollectionItem Item) {
            base.Update(Item);
            if (this.FOnChange != null) this.FOnChange(this, Item as TSyntCollectionItem);
        }
        /// <summary>
        /// Returns the analyzer stored in SyntOwner as the persistence owner, so the collection is
        /// placed under that analyzer.
        /// </summary>
        protected internal override System.MarshalByRefObject GetOwner() => this.FSyntOwner;
        protected internal void Loaded() {
            int I = 0;
            int stop = base.Count - 1;
            if (stop >= I) for (;;) {
                    this[I].Loaded();
                    if (I == stop) break;
                    ++I;
                }
        }
        /// <summary>
        /// The base constructor has already run with ItemClass before the check. An item class not
        /// derived from TSyntCollectionItem then makes the constructor throw.
        /// </summary>
        public TSyntCollection([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TCollectionItemClass))] Borland.Vcl.Classes.TCollectionItem.__n60825413b35711fca7359582 ItemClass) : base(ItemClass) {
            if (!Borland.Vcl.Classes.TCollectionItem.InheritsFrom(ItemClass, TSyntCollectionItem.SyntCollectionItemFactory.Prototype)) throw new System.Exception("Allow only TSyntCollectionItem Class");
        }
        /// <summary>
        /// Scans items in index order and returns the first whose DisplayName the runtime compare
        /// helper reports as equal to AName, that is, returns 0. It returns null when nothing
        /// matches or the collection is empty.
        /// </summary>
        public TSyntCollectionItem ItemByName([System.Runtime.InteropServices.In] string AName) {
            int I = 0;
            int stop = base.Count - 1;
            if (stop >= I) for (;;) {
                    if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(this[I].DisplayName, AName) == 0) return this[I];
                    if (I == stop) break;
                    ++I;
                }
            return null;
        }
        /// <summary>
        /// Returns true only if Item is non-null and object.Equals matches it against one of this
        /// collection's items. A null item or an empty collection gives false.
        /// </summary>
        public bool ValidItem(TSyntCollectionItem Item) {
            if (Item != null) {
                int I = 0;
                int stop = base.Count - 1;
                if (stop >= I) for (;;) {
                        if (object.Equals(this[I], Item)) return true;
                        if (I == stop) break;
                        ++I;
                    }
            }
            return false;
        }
        /// <summary>
        /// The analyzer this collection belongs to. It is kept in FSyntOwner and also returned by
        /// GetOwner.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ixteLio.TSyntAnalyzer SyntOwner {
            get => this.FSyntOwner;
            set => this.FSyntOwner = value;
        }
        [System.Runtime.CompilerServices.IndexerName("Items"), System.ComponentModel.Browsable(false)]
        public TSyntCollectionItem this[int Index] {
            get => GetItems(Index);
        }
        /// <summary>
        /// Synchronized accessors lock on the collection instance while reading or writing the
        /// handler field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TSyntItemChanged get_OnChange() => FOnChange;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(TSyntItemChanged Value) => FOnChange = Value;
        [System.ComponentModel.Browsable(false)]
        public event TSyntItemChanged OnChange {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnChange(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removing clears the handler only when it is the one currently stored. Removing
                // any other handler does nothing.
                if (get_OnChange() == value) set_OnChange(null);
            }
        }
        /// <summary>
        /// Makes sure Unit's static initialisation has run before this collection type is used.
        /// </summary>
        static TSyntCollection() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class SyntCollectionMetaclass : Borland.Vcl.Classes.TCollection.__n9b6f30f05d18bef4c68d63d9 {
            public static SyntCollectionMetaclass Prototype;
            public SyntCollectionMetaclass() {
                this.FInstanceTypeHandle = typeof(ixteLio.TSyntCollection).TypeHandle;
                // The parent class reference is taken from a field of the base collection
                // metaclass and kept as given.
                this.FClassParent = Borland.Vcl.Classes.TCollection.__n9b6f30f05d18bef4c68d63d9.__nb235c1e93c71e7796b98d39c;
            }
            static SyntCollectionMetaclass() {
                // Builds the singleton before running TSyntCollection's static constructor, so the
                // prototype is there once the collection type starts initialising.
                Prototype = new ixteLio.TSyntCollection.SyntCollectionMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.TSyntCollection).TypeHandle);
            }
            /// <summary>
            /// Creating through the metaclass goes through the public constructor, so the same
            /// item-class check applies.
            /// </summary>
            public override object CreateInstance([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TCollectionItemClass))] Borland.Vcl.Classes.TCollectionItem.__n60825413b35711fca7359582 ItemClass) => new TSyntCollection(ItemClass);
        }
    }
    public partial class TTokenRuleCollection : ixteLio.TSyntCollection {
        /// <summary>
        /// The cast holds because the constructor binds the collection to the TTokenRule item
        /// class.
        /// </summary>
        internal TTokenRule GetItem(int Index) => (TTokenRule)base[Index];
        /// <summary>
        /// Binds the collection to TTokenRule's factory prototype. The base constructor checks it
        /// against TSyntCollectionItem.
        /// </summary>
        public TTokenRuleCollection() : base(TTokenRule.TokenRuleFactory.Prototype) {
        }
        /// <summary>
        /// Adds a new item of the bound class and casts it to TTokenRule.
        /// </summary>
        public TTokenRule Add() => (TTokenRule)base.Add();
        [System.Runtime.CompilerServices.IndexerName("Items"), System.ComponentModel.Browsable(false)]
        public TTokenRule this[int Index] {
            get => GetItem(Index);
        }
        static TTokenRuleCollection() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class TokenRuleCollectionMetaclass : ixteLio.TSyntCollection.SyntCollectionMetaclass {
            /// <summary>
            /// Singleton metaclass linked to TSyntCollection's prototype as its class parent.
            /// </summary>
            public static TokenRuleCollectionMetaclass Prototype;
            public TokenRuleCollectionMetaclass() {
                this.FInstanceTypeHandle = typeof(TTokenRuleCollection).TypeHandle;
                this.FClassParent = TSyntCollection.SyntCollectionMetaclass.Prototype;
            }
            static TokenRuleCollectionMetaclass() {
                Prototype = new TTokenRuleCollection.TokenRuleCollectionMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTokenRuleCollection).TypeHandle);
            }
            /// <summary>
            /// The parameterless factory returns a collection already bound to TTokenRule.
            /// </summary>
            public override object CreateInstance() => new TTokenRuleCollection();
        }
    }
}
namespace ixteLio {
    /// <summary>
    /// The state a loadable component keeps: the file it was last loaded from or saved to, and the
    /// flags used while a stream is read.
    /// </summary>
    public partial class TLoadableComponent {
        /// <summary>
        /// The path from the last successful SaveToFile or LoadFromFile. It is read back through
        /// the FileName property.
        /// </summary>
        internal string FFileName;
        /// <summary>
        /// True only while LoadFromStream is reading. While set, SetName leaves the name unchanged.
        /// </summary>
        internal bool FSkipNewName;
        /// <summary>
        /// Set to false at the start of each LoadFromStream.
        /// </summary>
        internal bool FIgnoreAll;
    }
    public partial class TSyntCollection {
        /// <summary>
        /// The single handler that Update calls after each item change. It is read and written
        /// through the synchronized accessors.
        /// </summary>
        internal TSyntItemChanged FOnChange;
        /// <summary>
        /// The analyzer that GetOwner returns as this collection's owner. It is null until
        /// SyntOwner is assigned.
        /// </summary>
        internal ixteLio.TSyntAnalyzer FSyntOwner;
    }
}
