/*
 * Keeps a set of target objects in step with a template object by copying a configured list of
 * property paths from the template to each target, and stores those same template properties in
 * the registry or an INI file. Add registers a target and copies to it at once, while setting the
 * template or the path list re-copies to every registered target through UpdateAll. SaveProps and
 * LoadProps open a storage object with CreateIniObject, walk the path list through EnumProps and
 * DoProps, call SaveProp or LoadProp for each leaf property, and release storage in FreeIniObject.
 * Notification clears FList entries and FTemplateObj when a watched component is removed. The
 * remaining members forward standard component, persistent and object behaviour to
 * TComponentHelper, TPersistentHelper and TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using TStrings = Borland.Vcl.TStrings;
using TObject = Borland.Delphi.ObjectClass;
using MetaData = System.Type;
using TypInfo = Borland.Vcl.Units.TypInfo;
using Borland.Delphi;
using Borland.Vcl;

namespace ecPropManager
{
    [TUnitName("ecPropManager")]
    public partial class TCustomPropsManager : Component, System.IDisposable, Borland.Vcl.IComponentHost, Borland.Vcl.IPersistentHost
    {
        /// <summary>
        /// Assign copies the strings into the owned FProperties list rather than keeping Value.
        /// UpdateAll then pushes the new property set to every registered target, but only when a
        /// template is set.
        /// </summary>
        internal void SetProperties([In] TStrings Value)
        {
            FProperties.Assign(Value);
            UpdateAll();
        }
        
        /// <summary>
        /// Assigning an equal value does nothing. A non-null Component template is asked for a free
        /// notification, so Notification can clear FTemplateObj when that component is removed.
        /// Setting null clears the template and leaves the targets untouched.
        /// </summary>
        internal void SetTemplateObj([In] Object Value)
        {
            if (!object.Equals(FTemplateObj, Value))
            {
                FTemplateObj = Value;
                if (FTemplateObj != null)
                {
                    if (FTemplateObj is Component)
                        TComponentHelper.FreeNotification((Component)FTemplateObj, this);
                    
                    // The refresh runs only for a non-null template, because copying needs a
                    // source.
                    UpdateAll();
                }
            }
        }
        
        /// <summary>
        /// Number of registered targets in FList. This backs the Count property.
        /// </summary>
        internal int GetCount()
        {
            int result = 0;
            result = FList.Count;
            return result;
        }
        
        /// <summary>
        /// Index is passed straight to FList with no range check here, so an out-of-range index
        /// fails inside the list.
        /// </summary>
        internal Object GetItems(int Index)
        {
            Object result = null;
            result = FList[Index];
            return result;
        }
        
        /// <summary>
        /// Creates the storage object that SaveProp and LoadProp read and write through
        /// FIniFileObject. Every call must be paired with FreeIniObject. In registry mode it builds
        /// a TRegistry under RootKey and opens the section key. In INI mode an empty FIniFileName
        /// selects a file beside the executable with its extension changed to .ini, so "Demo.exe"
        /// gives "Demo.ini".
        /// </summary>
        internal void CreateIniObject()
        {
            if (FUseRegistry)
            {
                FIniFileObject = new TRegistry();
                TRegistry vRegistry;
                vRegistry = (TRegistry)FIniFileObject;
                // Each TecRegKey value sets its own fixed root handle. A value not listed here
                // leaves the TRegistry's initial RootKey in place.
                switch (RootKey)
                {
                    case TecRegKey.rkLocalMachine:
                        vRegistry.RootKey = (uint)2147483650;
                        break;
                    case TecRegKey.rkClassesRoot:
                        vRegistry.RootKey = (uint)2147483648;
                        break;
                    case TecRegKey.rkCurrentConfig:
                        vRegistry.RootKey = (uint)2147483653;
                        break;
                    case TecRegKey.rkUsers:
                        vRegistry.RootKey = (uint)2147483651;
                        break;
                    case TecRegKey.rkDynData:
                        vRegistry.RootKey = (uint)2147483654;
                        break;
                    case TecRegKey.rkCurrentUser:
                        vRegistry.RootKey = (uint)2147483649;
                        break;
                }
                // Passing true to OpenKey creates the subkey when it is absent. The section name
                // becomes the subkey under the root, and every later registry ReadString or
                // WriteString goes to this open key.
                vRegistry.OpenKey(GetSection(), true);
            }
            else if (string.IsNullOrEmpty(FIniFileName))
                FIniFileObject = new TIniFile((string)(Borland.Vcl.Units.SysUtils.ChangeFileExt(Borland.Vcl.Units.Forms.Application.ExeName, ".ini")));
            else
                FIniFileObject = new TIniFile(FIniFileName);
        }
        
        /// <summary>
        /// Picks the storage section in this order: an explicit FIniSection, then the template
        /// component's Name when it is non-empty, then the template's class name. For example, an
        /// empty IniSection and a template component named "Grid1" give "Grid1". With no section
        /// and no template the result stays null.
        /// </summary>
        internal string GetSection()
        {
            string result = default(string);
            if (!string.IsNullOrEmpty(FIniSection))
                result = FIniSection;
            else if (FTemplateObj != null)
            {
                if ((FTemplateObj is Component) && !string.IsNullOrEmpty(TComponentHelper.get_Name((Component)FTemplateObj)))
                    result = TComponentHelper.get_Name((Component)FTemplateObj);
                else
                    result = TObjectHelper.ClassName(TObjectHelper.ClassType(FTemplateObj));
            }
            
            return result;
        }
        
        /// <summary>
        /// The registry key is closed before the object is freed. Nulling the field keeps a freed
        /// storage object from being used by a later call.
        /// </summary>
        internal void FreeIniObject()
        {
            if (FIniFileObject is TRegistry)
                ((TRegistry)FIniFileObject).CloseKey();
            
            TObjectHelper.Free(FIniFileObject);
            FIniFileObject = null;
        }
        
        /// <summary>
        /// Callback that EnumProps hands to DoProps. PInfo names a property of Source, and PropPath
        /// is the full dotted path used as the value name. A class-typed property is written only
        /// when it holds a TStrings. The registry stores its whole Text under PropPath. An INI file
        /// gets a separate section "&lt;section&gt;_&lt;path&gt;" with COUNT and Item0..ItemN-1, so
        /// section "Form1", path "Memo.Lines" and two lines give section "Form1_Memo.Lines" with
        /// COUNT=2, Item0 and Item1.
        /// </summary>
        internal void SaveProp(Object Source, System.Reflection.MemberInfo PInfo, [In] string PropPath)
        {
            string vStr = default(string);
            TTypeKind vKind = Units.ecPropManager.TypeKind(PInfo);
            if (vKind == TTypeKind.tkClass)
            {
                TStrings vSl;
                // The property object is requested as TStrings. Any other class yields null here,
                // and nothing is written for it.
                vSl = TypInfo.GetObjectProp(Source, PInfo, TStrings.__ndff25befea2e956425b51f52.__nb235c1e93c71e7796b98d39c) as TStrings;
                if (vSl != null)
                {
                    if (FUseRegistry)
                        (FIniFileObject as TRegistry).WriteString(PropPath, vSl.Text);
                    else
                    {
                        int vi;
                        vStr = string.Concat(GetSection(), "_", PropPath);
                        (FIniFileObject as TIniFile).WriteString(vStr, "COUNT", Borland.Vcl.Units.SysUtils.IntToStr(vSl.Count));
                        for (vi = 0; vi <= (vSl.Count - 1); vi++)
                            (FIniFileObject as TIniFile).WriteString(vStr, string.Concat("Item", Borland.Vcl.Units.SysUtils.IntToStr(vi)), vSl[vi]);
                    }
                }
            }
            else
            {
                // A char property is read as its ordinal and stored as a one-character string.
                // Every other kind is converted to text from GetPropValue, looked up by property
                // name.
                if (vKind == TTypeKind.tkChar)
                    vStr = ((char)TypInfo.GetOrdProp(Source, PInfo)).ToString();
                else
                    vStr = Convert.ToString(TypInfo.GetPropValue(Source, PInfo.Name));
                // A scalar becomes a value named PropPath, either under the open registry key or
                // as a key in the section's INI section.
                if (FUseRegistry)
                    (FIniFileObject as TRegistry).WriteString(PropPath, vStr);
                else
                    (FIniFileObject as TIniFile).WriteString(GetSection(), PropPath, vStr);
            }
        }
        
        /// <summary>
        /// Reads back the layout that SaveProp writes, using the same section naming and
        /// COUNT/ItemN keys for string lists.
        /// </summary>
        internal void LoadProp(Object Source, System.Reflection.MemberInfo PInfo, [In] string PropPath)
        {
            if (Units.ecPropManager.TypeKind(PInfo) == TTypeKind.tkClass)
            {
                TStrings vSl;
                vSl = TypInfo.GetObjectProp(Source, PInfo, TStrings.__ndff25befea2e956425b51f52.__nb235c1e93c71e7796b98d39c) as TStrings;
                if (vSl != null)
                {
                    // In registry mode the list's whole Text is replaced by the single stored
                    // string.
                    if (FUseRegistry)
                        vSl.Text = (FIniFileObject as TRegistry).ReadString(PropPath);
                    else
                    {
                        string vStr;
                        vStr = string.Concat(GetSection(), "_", PropPath);
                        // The list is cleared first and then refilled with COUNT items. A missing
                        // COUNT reads as 0, which leaves the list empty. A missing ItemN reads as
                        // "".
                        vSl.Clear();
                        int vCount;
                        vCount = (FIniFileObject as TIniFile).ReadInteger(vStr, "COUNT", 0);
                        for (int vi = 0; vi <= (vCount - 1); vi++)
                            vSl.Add((FIniFileObject as TIniFile).ReadString(vStr, string.Concat("Item", Borland.Vcl.Units.SysUtils.IntToStr(vi)), ""));
                    }
                }
            }
            else
            {
                string vStr;
                if (FUseRegistry)
                    vStr = (FIniFileObject as TRegistry).ReadString(PropPath);
                else
                    vStr = (FIniFileObject as TIniFile).ReadString(GetSection(), PropPath, "");
                // An empty or missing stored value leaves the property unchanged.
                if (!string.IsNullOrEmpty(vStr))
                {
                    // For a char property only the first character of the stored text is assigned.
                    if (Units.ecPropManager.TypeKind(PInfo) == TTypeKind.tkChar)
                        TypInfo.SetOrdProp(Source, PInfo, vStr[0]);
                    else
                        TypInfo.SetPropValue(Source, PInfo.Name, vStr);
                }
            }
        }
        
        /// <summary>
        /// Base handling runs first. On opRemove the removed component is dropped from the targets.
        /// If it is also the template, FTemplateObj is cleared without refreshing any target. The
        /// FList null check skips this after Dispose has released the list.
        /// </summary>
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (FList != null)
                {
                    FList.Remove((Object)AComponent);
                    if (object.Equals(AComponent, FTemplateObj))
                        FTemplateObj = null;
                }
            }
        }
        
        /// <summary>
        /// Explicit IComponentHost members such as this one forward to the protected virtual
        /// counterpart. The host therefore reaches any subclass override.
        /// </summary>
        void Borland.Vcl.IComponentHost.Notification(Component AComponent, TOperation Operation)
        {
            Notification(AComponent, Operation);
        }
        
        /// <summary>
        /// PropName may be a dotted path. ExtractObject receives each path by reference and returns
        /// the object that owns the final property. The name left in PropName after resolving Dest
        /// is then looked up on both objects, and vSourcePath only serves to resolve Source.
        /// </summary>
        protected internal void CopyProperty(Object Source, Object Dest, string PropName)
        {
            System.Reflection.MemberInfo vSInfo, vDInfo;
            string vSourcePath = PropName;
            Source = Units.ecPropManager.ExtractObject(Source, null, ref vSourcePath, true);
            Dest = Units.ecPropManager.ExtractObject(Dest, null, ref PropName, true);
            if ((Source != null) && (Dest != null))
            {
                vSInfo = TypInfo.GetPropInfo(Source, PropName, 0);
                vDInfo = TypInfo.GetPropInfo(Dest, PropName, 0);
                // Copying happens only when both properties exist and their property types have
                // equal type data. Otherwise the call does nothing.
                if ((vSInfo != null) && (vDInfo != null) && object.Equals(TypInfo.GetTypeData(TPropInfoHelper.PropType(vSInfo)), TypInfo.GetTypeData(TPropInfoHelper.PropType(vDInfo))))
                {
                    // The accessor pair is chosen by type kind. Class, set, enumeration, char and
                    // dynamic-array values all travel through the ordinal accessors. tkUnknown and
                    // any kind not listed copy nothing.
                    switch (Units.ecPropManager.TypeKind(vSInfo))
                    {
                        case TTypeKind.tkUnknown:
                            break;
                        case TTypeKind.tkInteger:
                        case TTypeKind.tkChar:
                        case TTypeKind.tkEnumeration:
                        case TTypeKind.tkSet:
                        case TTypeKind.tkClass:
                        case TTypeKind.tkWChar:
                        case TTypeKind.tkDynArray:
                            TypInfo.SetOrdProp(Dest, vDInfo, TypInfo.GetOrdProp(Source, vSInfo));
                            break;
                        case TTypeKind.tkFloat:
                            TypInfo.SetFloatProp(Dest, vDInfo, TypInfo.GetFloatProp(Source, vSInfo));
                            break;
                        case TTypeKind.tkString:
                        case TTypeKind.tkLString:
                            TypInfo.SetStrProp(Dest, vDInfo, TypInfo.GetStrProp(Source, vSInfo));
                            break;
                        case TTypeKind.tkWString:
                            TypInfo.SetWideStrProp(Dest, vDInfo, TypInfo.GetWideStrProp(Source, vSInfo));
                            break;
                        case TTypeKind.tkVariant:
                            TypInfo.SetVariantProp(Dest, vDInfo, TypInfo.GetVariantProp(Source, vSInfo));
                            break;
                        case TTypeKind.tkInt64:
                            TypInfo.SetInt64Prop(Dest, vDInfo, TypInfo.GetInt64Prop(Source, vSInfo));
                            break;
                    }
                }
            }
        }
        
        /// <summary>
        /// For each path in FProperties, ExtractObject resolves the owning object from Source, with
        /// this component's Owner passed alongside. DoProps then walks it, using the full original
        /// path as the storage name. An exception on one path is swallowed, so the remaining paths
        /// are still processed.
        /// </summary>
        protected internal void EnumProps([In] Object Source, TEnumPropProc Proc)
        {
            EnumPropProcHolder vHolder;
            // The delegate sits in a holder struct so the recursive DoProps calls can pass it
            // along by reference.
            vHolder.Proc = Proc;
            for (int vi = 0; vi <= (FProperties.Count - 1); vi++)
            {
                try
                {
                    Object vInstance;
                    string vPropPath;
                    vPropPath = FProperties[vi];
                    vInstance = Units.ecPropManager.ExtractObject(Source, TComponentHelper.get_Owner(this), ref vPropPath, true);
                    if (vInstance != null)
                        DoProps(ref vHolder, vInstance, TypInfo.GetPropInfo(vInstance, vPropPath, 0), FProperties[vi]);
                }
                catch (System.Exception)
                {
                    // a property that cannot be processed is skipped
                }
            }
        }
        
        /// <summary>
        /// The setter goes through SetTemplateObj, so the free notification and target refresh
        /// happen on assignment.
        /// </summary>
        protected internal Object TemplateObj
        {
            [param: In]
            set
            {
                {
                    SetTemplateObj(value);
                }
            }
            
            get
            {
                Object result = null;
                result = FTemplateObj;
                return result;
            }
            
        }
        
        /// <summary>
        /// The setter copies through SetProperties and refreshes targets. The getter returns the
        /// owned list itself, so editing it in place does not trigger UpdateAll.
        /// </summary>
        protected internal TStrings Properties
        {
            [param: In]
            set
            {
                {
                    SetProperties(value);
                }
            }
            
            get
            {
                TStrings result = null;
                result = FProperties;
                return result;
            }
            
        }
        
        protected internal int Count
        {
            get
            {
                int result = 0;
                result = GetCount();
                return result;
            }
            
        }
        
        /// <summary>
        /// Indexed access to the registered targets, exposed under the name Items and backed by
        /// GetItems.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        protected internal Object this[int Index]
        {
            get
            {
                Object result = null;
                result = GetItems(Index);
                return result;
            }
            
        }
        
        /// <summary>
        /// A plain field setter. Storage is created anew on each SaveProps or LoadProps call, so a
        /// change here takes effect on the next one.
        /// </summary>
        protected internal string IniSection
        {
            set
            {
                {
                    FIniSection = value;
                }
            }
            
            get
            {
                string result = default(string);
                result = FIniSection;
                return result;
            }
            
        }
        
        protected internal string IniFileName
        {
            set
            {
                {
                    FIniFileName = value;
                }
            }
            
            get
            {
                string result = default(string);
                result = FIniFileName;
                return result;
            }
            
        }
        
        /// <summary>
        /// True selects TRegistry storage and false selects TIniFile. CreateIniObject, SaveProp and
        /// LoadProp all branch on this flag.
        /// </summary>
        protected internal bool UseRegistry
        {
            set
            {
                {
                    FUseRegistry = value;
                }
            }
            
            get
            {
                bool result = false;
                result = FUseRegistry;
                return result;
            }
            
        }
        
        /// <summary>
        /// The initial value in the getter is overwritten by FRootKey at once. The constructor sets
        /// rkCurrentUser as the stored default.
        /// </summary>
        protected internal TecRegKey RootKey
        {
            set
            {
                {
                    FRootKey = value;
                }
            }
            
            get
            {
                TecRegKey result = TecRegKey.rkLocalMachine;
                result = FRootKey;
                return result;
            }
            
        }
        
        /// <summary>
        /// Starts with empty target and path lists, in registry mode under the current-user root.
        /// </summary>
        public TCustomPropsManager(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            FList = new TList();
            FProperties = new TStringList();
            FUseRegistry = true;
            FRootKey = TecRegKey.rkCurrentUser;
        }
        
        /// <summary>
        /// Disposed_ makes repeated calls do nothing. FList is nulled so Notification calls that
        /// arrive later skip their list work.
        /// </summary>
        public new virtual void Dispose()
        {
            if (!Disposed_)
            {
                FList.Free();
                FList = null;
                FProperties.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Null and already-registered objects are ignored. A new target component is asked for a
        /// free notification and immediately receives the template's properties, while CopyTo does
        /// nothing when no template is set.
        /// </summary>
        public void Add(Object Obj)
        {
            if (Obj != null)
            {
                if (FList.IndexOf(Obj) == -1)
                {
                    FList.Add(Obj);
                    if (Obj is Component)
                        TComponentHelper.FreeNotification((Component)Obj, this);
                    
                    CopyTo(Obj);
                }
            }
        }
        
        /// <summary>
        /// Only unregisters the object. No properties are copied, and any free notification set up
        /// by Add is left as it is.
        /// </summary>
        public void Remove(Object Obj)
        {
            FList.Remove(Obj);
        }
        
        /// <summary>
        /// Copies in the reverse direction, from Obj into the template. Other targets are not
        /// refreshed by this call.
        /// </summary>
        public void CopyFrom(Object Obj)
        {
            CopyProps(Obj, FTemplateObj);
        }
        
        public void CopyTo(Object Obj)
        {
            CopyProps(FTemplateObj, Obj);
        }
        
        /// <summary>
        /// Both objects must be non-null. Each configured path is copied on its own, and a path
        /// that throws is skipped without stopping the rest.
        /// </summary>
        public void CopyProps(Object Source, Object Dest)
        {
            if ((Source != null) && (Dest != null))
            {
                for (int vi = 0; vi <= (FProperties.Count - 1); vi++)
                {
                    try
                    {
                        CopyProperty(Source, Dest, FProperties[vi]);
                    }
                    catch (System.Exception)
                    {
                        // a property that cannot be copied is skipped
                    }
                }
            }
        }
        
        /// <summary>
        /// Does nothing without a template. Otherwise every registered target receives the
        /// template's configured properties in list order.
        /// </summary>
        public void UpdateAll()
        {
            if (FTemplateObj != null)
            {
                for (int vi = 0; vi <= (FList.Count - 1); vi++)
                    CopyTo(FList[vi]);
            }
        }
        
        /// <summary>
        /// Without a template no storage is created. The finally block releases the storage object
        /// even when enumeration throws.
        /// </summary>
        public void SaveProps()
        {
            if (FTemplateObj != null)
            {
                CreateIniObject();
                try
                {
                    EnumProps(FTemplateObj, new TEnumPropProc(SaveProp));
                }
                finally
                {
                    FreeIniObject();
                }
            }
        }
        
        /// <summary>
        /// Loaded values go into the template only. Targets pick them up on the next UpdateAll or
        /// another call that refreshes them.
        /// </summary>
        public void LoadProps()
        {
            if (FTemplateObj != null)
            {
                CreateIniObject();
                try
                {
                    EnumProps(FTemplateObj, new TEnumPropProc(LoadProp));
                }
                finally
                {
                    FreeIniObject();
                }
            }
        }
        
        [return: TComponentName()]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }
        
        /// <summary>
        /// Name accessor pair marked SpecialName; both sides route through the virtual GetName and
        /// SetName path.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        [return: TComponentName()]
        public string get_Name()
        {
            return GetName();
        }
        
        protected internal virtual void SetName([In] [TComponentName()] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }
        
        void Borland.Vcl.IComponentHost.SetName(string NewName)
        {
            SetName(NewName);
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_Name([In] [TComponentName()] string NewName)
        {
            SetName(NewName);
        }
        
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }
        
        [return: Variant()]
        protected internal Object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }
        
        /// <summary>
        /// Tag reads and writes go through GetTag and SetTag, which defer to TComponentHelper.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [Variant()]
        public Object Tag
        {
            [return: Variant()]
            get
            {
                return GetTag();
            }
            
            [param: Variant()]
            set
            {
                SetTag(value);
            }
            
        }
        
        protected internal void SetTag([Variant()] Object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }
        
        protected internal void ChangeName([In] [TComponentName()] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }
        
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }
        
        void Borland.Vcl.IPersistentHost.DefineProperties(TFiler Filer)
        {
            DefineProperties(Filer);
        }
        
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }
        
        void Borland.Vcl.IComponentHost.GetChildren(TGetChildProc Proc, Component Root)
        {
            GetChildren(Proc, Root);
        }
        
        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }
        
        Component Borland.Vcl.IComponentHost.GetChildOwner()
        {
            return GetChildOwner();
        }
        
        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }
        
        Component Borland.Vcl.IComponentHost.GetChildParent()
        {
            return GetChildParent();
        }
        
        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }
        
        System.MarshalByRefObject Borland.Vcl.IPersistentHost.GetOwner()
        {
            return GetOwner();
        }
        
        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }
        
        protected internal void HandleDisposed(Object Sender, System.EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }
        
        void Borland.Vcl.IComponentHost.Loaded()
        {
            Loaded();
        }
        
        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }
        
        void Borland.Vcl.IComponentHost.PaletteCreated()
        {
            PaletteCreated();
        }
        
        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }
        
        void Borland.Vcl.IComponentHost.ReadState(TReader Reader)
        {
            ReadState(Reader);
        }
        
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }
        
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)]
            bool SetChildren)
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
        
        void Borland.Vcl.IComponentHost.SetChildOrder(Component Child, int Order)
        {
            SetChildOrder(Child, Order);
        }
        
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }
        
        void Borland.Vcl.IComponentHost.Updating()
        {
            Updating();
        }
        
        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }
        
        void Borland.Vcl.IComponentHost.Updated()
        {
            Updated();
        }
        
        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        
        void Borland.Vcl.IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            ValidateRename(AComponent, CurName, NewName);
        }
        
        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        
        void Borland.Vcl.IComponentHost.ValidateContainer(Component AComponent)
        {
            ValidateContainer(AComponent);
        }
        
        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        
        void Borland.Vcl.IComponentHost.ValidateInsert(Component AComponent)
        {
            ValidateInsert(AComponent);
        }
        
        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }
        
        void Borland.Vcl.IComponentHost.WriteState(TWriter Writer)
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
        
        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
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
        
        public bool IsImplementorOf([In] [IInterface()] Object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        
        public bool ReferenceInterface([In] [IInterface()] Object I, TOperation Operation)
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
        
        void Borland.Vcl.IPersistentHost.AssignTo(MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }
        
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }
        
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        
        /// <summary>
        /// Releases this instance through TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(TObject))]
        public TObject ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Methods marked TMethod take a metaclass Self in place of an instance and forward it to
        /// TObjectHelper.
        /// </summary>
        [TMethod((ushort)4)]
        public static string ClassName(TCustomPropsManager.PropsManagerMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethod((ushort)4)]
        public static bool ClassNameIs(TCustomPropsManager.PropsManagerMetaclass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethod((ushort)4)]
        [return: TAliasType(typeof(TObject))]
        public static TObject ClassParent(TCustomPropsManager.PropsManagerMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethod((ushort)4)]
        public static MetaData ClassInfo(TCustomPropsManager.PropsManagerMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethod((ushort)4)]
        public static bool InheritsFrom(TCustomPropsManager.PropsManagerMetaclass Self, TObject AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethod((ushort)4)]
        public static System.Reflection.MemberInfo MethodAddress(TCustomPropsManager.PropsManagerMetaclass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethod((ushort)4)]
        public static string MethodName(TCustomPropsManager.PropsManagerMetaclass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public Object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Recursive walk behind EnumProps. A null pInfo, such as a path that did not resolve, does
        /// nothing. A non-class property invokes the callback once. A class property is read as an
        /// object, and null does nothing. A TStrings object counts as a leaf and invokes the
        /// callback. Any other object is walked through its stored properties, extending the path
        /// with ".Name". For example, "Font" yields callbacks for paths like "Font.Size" and
        /// "Font.Name".
        /// </summary>
        private static void DoProps([In] ref EnumPropProcHolder Holder, Object Instance, System.Reflection.MemberInfo pInfo, [In] string PropPath)
        {
            Object vPtr;
            System.Reflection.MemberInfo[] vPropList = default(System.Reflection.MemberInfo[]);
            int vPropCount = default(int);
            if (pInfo != null)
            {
                if (Units.ecPropManager.TypeKind(pInfo) == TTypeKind.tkClass)
                {
                    vPtr = (Object)TypInfo.GetOrdProp(Instance, pInfo);
                    if (vPtr != null)
                    {
                        if (vPtr is TStrings)
                            Holder.Proc(Instance, pInfo, PropPath);
                        else
                        {
                            vPropList = TypInfo.GetPropList(vPtr);
                            // A null property list counts as zero properties, so no recursion
                            // happens.
                            vPropCount = vPropList != null ? vPropList.Length: 0;
                            if (vPropCount > 0)
                            {
                                for (int vi = 0; vi <= (vPropCount - 1); vi++)
                                {
                                    // Only properties reported as stored are visited, which limits
                                    // the walk to what would normally be persisted.
                                    if (TypInfo.IsStoredProp(vPtr, vPropList[vi]))
                                        DoProps(ref Holder, vPtr, vPropList[vi], string.Concat(PropPath, ".", vPropList[vi].Name));
                                }
                            }
                        }
                    }
                }
                else
                    Holder.Proc(Instance, pInfo, PropPath);
            }
        }
        
        /// <summary>
        /// Forces the Units.ecPropManager class constructor to run before this class is first used.
        /// </summary>
        static TCustomPropsManager()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Units.ecPropManager).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class PropsManagerMetaclass : TObject
        {
            /// <summary>
            /// Records the TCustomPropsManager type handle, so this metaclass instance describes
            /// that class.
            /// </summary>
            public PropsManagerMetaclass()
            {
                FInstanceTypeHandle = typeof (TCustomPropsManager).TypeHandle;
            }
            
            /// <summary>
            /// Builds a new manager owned by AOwner and returns it as object.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                object result = default(object);
                result = new TCustomPropsManager(AOwner);
                return result;
            }
            
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
            
            /// <summary>
            /// Creates the shared metaclass instance in rp, then makes sure the outer class's
            /// static constructor has run.
            /// </summary>
            static PropsManagerMetaclass()
            {
                rp = new PropsManagerMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomPropsManager).TypeHandle);
            }
        }
        
    }
    
}
