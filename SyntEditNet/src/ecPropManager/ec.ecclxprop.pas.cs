/*
 * Keeps a set of registered objects in step with one template object by copying a list of property
 * paths from the template onto each of them. The paths can also be saved to and loaded from the
 * registry or an INI file. SetTemplateObj, SetProperties and Add push the template's values out
 * through CopyTo and CopyProps, which call CopyProperty once per path. SaveProps and LoadProps
 * open a TRegistry or TIniFile in FIniFileObject, walk the paths through EnumProps and
 * EnumProperty down to leaf properties, and hand each leaf to SaveProp or LoadProp before the
 * storage object is freed. Free notifications plus Notification drop destroyed components from the
 * list and clear the template when it goes away.
 */
namespace ecPropManager
{
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using Borland.Vcl.Classes;
    using Borland.Vcl.IniFiles;
    using Borland.Vcl.Registry;
    using Borland.Vcl.SysUtils;
    using Borland.Vcl.TypInfo;
    using Borland.Vcl.Variants;
    using Borland.Vcl.Windows;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using SysUtils = Borland.Vcl.SysUtils;
    using Forms = Borland.Vcl.Forms;
    using TypInfo = Borland.Vcl.TypInfo;
    using Windows = Borland.Vcl.Windows.Unit;

    public partial class TCustomPropsManager : Component, IDisposable, IComponentEvents, IPersistent
    {
        /// <summary>
        /// The registered objects, the template they are kept in step with, and the dotted
        /// property paths that are copied, saved and loaded.
        /// </summary>
        internal TList FList;
        internal object FTemplateObj;
        internal TStrings FProperties;
        /// <summary>
        /// Storage settings, and the TRegistry or TIniFile open during one save or load.
        /// </summary>
        internal object FIniFileObject;
        internal string FIniSection;
        internal string FIniFileName;
        internal bool FUseRegistry;
        internal TecRegKey FRootKey;
        /// <summary>
        /// Set once Dispose has run, so a second Dispose call frees nothing twice.
        /// </summary>
        protected internal bool Disposed_;

        internal void SetProperties([In] TStrings Value)
        {
            // Assign copies the lines, so later edits to the caller's list do not reach
            // FProperties. UpdateAll then re-applies the template to every registered object with
            // the new set of paths.
            FProperties.Assign(Value);
            UpdateAll();
        }

        internal void SetTemplateObj([In] object Value)
        {
            // Assigning the value already held does nothing. Assigning null clears the template
            // but copies nothing, because UpdateAll needs a template.
            if (!object.Equals(FTemplateObj, Value))
            {
                FTemplateObj = Value;
                if (FTemplateObj != null)
                {
                    // Registering for free notification lets Notification set FTemplateObj back to
                    // null when this component is destroyed.
                    if (FTemplateObj is Component)
                        TComponentHelper.FreeNotification((Component)FTemplateObj, this);
                    UpdateAll();
                }
            }
        }

        internal int GetCount()
        {
            return FList.Count;
        }

        internal object GetItems(int Index)
        {
            return FList[Index];
        }

        /// <summary>
        /// Opens the storage used by one SaveProps or LoadProps call and leaves it in
        /// FIniFileObject until FreeIniObject runs. It reads UseRegistry, RootKey, IniSection and
        /// IniFileName at each call, so changes to them take effect at the next save or load.
        /// </summary>
        internal void CreateIniObject()
        {
            if (FUseRegistry)
            {
                FIniFileObject = new TRegistry();
                TRegistry LReg = (TRegistry)FIniFileObject;
                // Maps the TecRegKey setting to the matching predefined Windows root key before
                // any key is opened under it.
                switch (RootKey)
                {
                    case TecRegKey.rkLocalMachine:
                        LReg.RootKey = Windows.HKEY_LOCAL_MACHINE;
                        break;
                    case TecRegKey.rkClassesRoot:
                        LReg.RootKey = Windows.HKEY_CLASSES_ROOT;
                        break;
                    case TecRegKey.rkCurrentConfig:
                        LReg.RootKey = Windows.HKEY_CURRENT_CONFIG;
                        break;
                    case TecRegKey.rkUsers:
                        LReg.RootKey = Windows.HKEY_USERS;
                        break;
                    case TecRegKey.rkDynData:
                        LReg.RootKey = Windows.HKEY_DYN_DATA;
                        break;
                    case TecRegKey.rkCurrentUser:
                        LReg.RootKey = Windows.HKEY_CURRENT_USER;
                        break;
                }

                // The key path is the section name from GetSection. The true argument lets
                // TRegistry create the key if it is missing, so a first save has a key to write
                // into.
                LReg.OpenKey(GetSection(), true);
            }
            else
            {
                // When the check on FIniFileName passes, the file is named after the running
                // executable with its extension changed, so Editor.exe would use Editor.ini in the
                // same folder. Otherwise FIniFileName is used as given.
                if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(FIniFileName, "") == 0)
                    FIniFileObject = new TIniFile(SysUtils.Unit.ChangeFileExt(Forms.Unit.Application.ExeName, ".ini"));
                else
                    FIniFileObject = new TIniFile(FIniFileName);
            }
        }

        /// <summary>
        /// Chooses the registry key or INI section in a fixed order. FIniSection comes first when
        /// its check passes. Next comes the template's component Name, when the template is a
        /// Component and the name check passes. Last comes the class name that
        /// TObjectHelper.ClassName reports for the template. With no template and the first check
        /// failing, null is returned.
        /// </summary>
        internal string GetSection()
        {
            string result = null;
            if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(FIniSection, "") != 0)
                result = FIniSection;
            else if (FTemplateObj != null)
                if (FTemplateObj is Component && Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(TComponentHelper.get_Name((Component)FTemplateObj), "") != 0)
                    result = TComponentHelper.get_Name((Component)FTemplateObj);
                else
                    result = TObjectHelper.ClassName(Borland.Delphi.System.Unit.__nef0726f7190bd53527b35cfc(FTemplateObj));
            return result;
        }

        internal void FreeIniObject()
        {
            // A registry key opened by CreateIniObject is closed before the object is freed.
            // Setting the field to null keeps a freed object from being left behind between
            // sessions.
            if (FIniFileObject is TRegistry)
                ((TRegistry)FIniFileObject).CloseKey();
            TObjectHelper.Free(FIniFileObject);
            FIniFileObject = null;
        }

        /// <summary>
        /// Writes one leaf property of Source under the full dotted PropPath, and is called through
        /// EnumProperty. Char properties are read as ordinals and turned into a character first.
        /// Most other kinds go through GetPropValue by the bare property name on Source, which is
        /// already the object that owns the leaf.
        /// </summary>
        internal void SaveProp(object Source, MemberInfo PInfo, [In] string PropPath)
        {
            string S;
            TStrings L;

            switch (Unit.TypeKind(PInfo))
            {
                case TTypeKind.tkChar:
                    S = Borland.Delphi.System.Unit.__n52585a4b315c98648166f32b((char)TypInfo.Unit.GetOrdProp(Source, PInfo));
                    break;
                case TTypeKind.tkClass:
                    // Only TStrings values are stored for class-typed properties. Any other object
                    // makes the method return without writing anything.
                    L = TypInfo.Unit.GetObjectProp(Source, PInfo, TStrings.__ndff25befea2e956425b51f52.__nb235c1e93c71e7796b98d39c) as TStrings;
                    if (L != null)
                    {
                        // In the registry the whole list goes into one string value named by the
                        // path, as its Text with line breaks.
                        if (FUseRegistry)
                            ((TRegistry)FIniFileObject).WriteString(PropPath, L.Text);
                        else
                        {
                            // In an INI file each list gets its own section, named after the main
                            // section plus the path. A two-line Lines list under section Editor
                            // becomes section Editor_Lines with COUNT=2, Item0 and Item1.
                            S = GetSection() + "_" + PropPath;
                            ((TIniFile)FIniFileObject).WriteString(S, "COUNT", SysUtils.Unit.IntToStr(L.Count));
                            for (int I = 0; I <= L.Count - 1; I++)
                                ((TIniFile)FIniFileObject).WriteString(S, "Item" + SysUtils.Unit.IntToStr(I), L[I]);
                        }
                    }

                    // Returns here so that class properties never reach the scalar write below.
                    return;
                default:
                    S = VariantHelper.op_Implicit(TypInfo.Unit.GetPropValue(Source, PInfo.Name));
                    break;
            }

            // Scalar values are named by their dotted path, such as Font.Size, inside the opened
            // key or the main INI section.
            if (FUseRegistry)
                ((TRegistry)FIniFileObject).WriteString(PropPath, S);
            else
                ((TIniFile)FIniFileObject).WriteString(GetSection(), PropPath, S);
        }

        /// <summary>
        /// Mirrors SaveProp, reading from the same layout and applying the value to the leaf
        /// property of Source.
        /// </summary>
        internal void LoadProp(object Source, MemberInfo PInfo, [In] string PropPath)
        {
            string S;
            int I, Cnt;
            TStrings L;
            if (Unit.TypeKind(PInfo) == TTypeKind.tkClass)
            {
                L = TypInfo.Unit.GetObjectProp(Source, PInfo, TStrings.__ndff25befea2e956425b51f52.__nb235c1e93c71e7796b98d39c) as TStrings;
                if (L != null)
                {
                    if (FUseRegistry)
                        L.Text = ((TRegistry)FIniFileObject).ReadString(PropPath);
                    else
                    {
                        S = GetSection() + "_" + PropPath;
                        // In INI mode the list is cleared first. A missing section therefore reads
                        // COUNT as 0 and leaves the list empty, and items missing from the file
                        // are added as empty strings.
                        L.Clear();
                        Cnt = ((TIniFile)FIniFileObject).ReadInteger(S, "COUNT", 0);
                        for (I = 0; I <= Cnt - 1; I++)
                            L.Add(((TIniFile)FIniFileObject).ReadString(S, "Item" + SysUtils.Unit.IntToStr(I), ""));
                    }
                }
            }
            else
            {
                if (FUseRegistry)
                    S = ((TRegistry)FIniFileObject).ReadString(PropPath);
                else
                    S = ((TIniFile)FIniFileObject).ReadString(GetSection(), PropPath, "");
                // A value is applied only when this check on S passes. Otherwise the property
                // keeps its current value.
                if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(S, "") != 0)
                {
                    // Char properties take the first character of the stored text. Every other
                    // kind is converted from the string by SetPropValue by name.
                    if (Unit.TypeKind(PInfo) == TTypeKind.tkChar)
                        TypInfo.Unit.SetOrdProp(Source, PInfo, S[0]);
                    else
                        TypInfo.Unit.SetPropValue(Source, PInfo.Name, S);
                }
            }
        }

        /// <summary>
        /// Runs the base Component handling first, then, on removal, drops the component from the
        /// registered objects and clears the template if the component was the template.
        /// </summary>
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == TOperation.opRemove)
                if (FList != null)
                {
                    FList.Remove(AComponent);
                    if (object.Equals(AComponent, FTemplateObj))
                        FTemplateObj = null;
                }
        }

        void IComponentEvents.Notification(Component AComponent, TOperation Operation)
        {
            Notification(AComponent, Operation);
        }

        /// <summary>
        /// Copies one property, named by a possibly dotted path, from Source to Dest. Both ends are
        /// first passed through Unit.ExtractObject, and it returns without doing anything if either
        /// end comes back null.
        /// </summary>
        protected internal void CopyProperty(object Source, object Dest, string PropName)
        {
            MemberInfo PInfoS, PInfoD;
            string PName = PropName;
            Source = Unit.ExtractObject(Source, null, ref PName, true);
            Dest = Unit.ExtractObject(Dest, null, ref PropName, true);
            if (Source != null)
                if (Dest != null)
                {
                    // The lookups use PropName as it stands after the ExtractObject call on Dest,
                    // because that call takes the path by reference.
                    PInfoS = TypInfo.Unit.GetPropInfo(Source, PropName, 0);
                    PInfoD = TypInfo.Unit.GetPropInfo(Dest, PropName, 0);
                    if (PInfoS != null)
                        if (PInfoD != null)
                            if (object.Equals(TypInfo.Unit.GetTypeData(TPropInfoHelper.PropType(PInfoS)), TypInfo.Unit.GetTypeData(TPropInfoHelper.PropType(PInfoD))))
                                switch (Unit.TypeKind(PInfoS))
                                {
                                    // Kinds not listed in this switch, like tkUnknown, copy
                                    // nothing.
                                    case TTypeKind.tkUnknown:
                                        return;
                                    case TTypeKind.tkInteger:
                                    case TTypeKind.tkChar:
                                    case TTypeKind.tkEnumeration:
                                    case TTypeKind.tkSet:
                                    case TTypeKind.tkClass:
                                    case TTypeKind.tkWChar:
                                    case TTypeKind.tkDynArray:
                                        // Integers, characters, enumerations, sets, class
                                        // references and dynamic arrays all go through the ordinal
                                        // accessors.
                                        TypInfo.Unit.SetOrdProp(Dest, PInfoD, TypInfo.Unit.GetOrdProp(Source, PInfoS));
                                        break;
                                    case TTypeKind.tkFloat:
                                        TypInfo.Unit.SetFloatProp(Dest, PInfoD, TypInfo.Unit.GetFloatProp(Source, PInfoS));
                                        break;
                                    case TTypeKind.tkString:
                                    case TTypeKind.tkLString:
                                        TypInfo.Unit.SetStrProp(Dest, PInfoD, TypInfo.Unit.GetStrProp(Source, PInfoS));
                                        break;
                                    case TTypeKind.tkWString:
                                        TypInfo.Unit.SetWideStrProp(Dest, PInfoD, TypInfo.Unit.GetWideStrProp(Source, PInfoS));
                                        break;
                                    case TTypeKind.tkVariant:
                                        TypInfo.Unit.SetVariantProp(Dest, PInfoD, TypInfo.Unit.GetVariantProp(Source, PInfoS));
                                        break;
                                    case TTypeKind.tkInt64:
                                        TypInfo.Unit.SetInt64Prop(Dest, PInfoD, TypInfo.Unit.GetInt64Prop(Source, PInfoS));
                                        break;
                                }
                }
        }

        /// <summary>
        /// Visits every configured path on Source and passes each leaf to Proc via EnumProperty.
        /// Paths are resolved against this component's Owner.
        /// </summary>
        protected internal void EnumProps([In] object Source, TEnumPropProc Proc)
        {
            EnumProcHolder R;
            object Obj;
            string PropPath;
            R = new EnumProcHolder();
            R.Proc = Proc;
            for (int i = 0; i <= FProperties.Count - 1; i++)
            {
                try
                {
                    PropPath = FProperties[i];
                    // PropPath is passed by reference and may be changed by the call. The changed
                    // value is used to look up the property on Obj, while the unchanged
                    // FProperties[i] is kept as the full path that storage uses as its key.
                    Obj = Unit.ExtractObject(Source, TComponentHelper.get_Owner(this), ref PropPath, true);
                    if (Obj != null)
                        EnumProperty(ref R, Obj, TypInfo.Unit.GetPropInfo(Obj, PropPath, 0), FProperties[i]);
                }
                catch (Exception Ex)
                {
                    object E = Ex is RuntimeWrappedException ? ((RuntimeWrappedException)Ex).WrappedException : Ex;
                    Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = E;
                    Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = null;
                }
            }
        }

        /// <summary>
        /// Writing this property goes through SetTemplateObj, so a new template is pushed to all
        /// registered objects at once.
        /// </summary>
        protected internal object TemplateObj
        {
            get => FTemplateObj;
            [param: In]
            set => SetTemplateObj(value);
        }

        /// <summary>
        /// Writing this property copies the given lines and re-applies the template through
        /// SetProperties.
        /// </summary>
        protected internal TStrings Properties
        {
            get => FProperties;
            [param: In]
            set => SetProperties(value);
        }

        protected internal int Count => GetCount();

        /// <summary>
        /// Read-only access by index to the registered objects, in the order they were added.
        /// </summary>
        [IndexerName("Items")]
        protected internal object this[int Index]
        {
            get => GetItems(Index);
        }

        /// <summary>
        /// Plain field accessors. The storage settings here and below are only read when
        /// CreateIniObject runs.
        /// </summary>
        protected internal string IniSection
        {
            get => FIniSection;
            set => FIniSection = value;
        }

        protected internal string IniFileName
        {
            get => FIniFileName;
            set => FIniFileName = value;
        }

        protected internal bool UseRegistry
        {
            get => FUseRegistry;
            set => FUseRegistry = value;
        }

        protected internal TecRegKey RootKey
        {
            get => FRootKey;
            set => FRootKey = value;
        }

        /// <summary>
        /// Runs Unit's static constructor before this class is used.
        /// </summary>
        static TCustomPropsManager()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Starts with an empty object list and no paths, and stores in the registry under the
        /// current user by default.
        /// </summary>
        public TCustomPropsManager(Component AOwner) : base()
        {
            TComponentHelper.Create(this, AOwner);
            FList = new TList();
            FProperties = new TStringList();
            FUseRegistry = true;
            FRootKey = TecRegKey.rkCurrentUser;
        }

        /// <summary>
        /// Frees the owned list and paths, then lets Component dispose. FList is set to null so
        /// that Notification can detect that it is gone.
        /// </summary>
        public virtual void Dispose()
        {
            if (!(Disposed_))
            {
                FList.Free();
                FList = null;
                FProperties.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Null and objects already in the list are ignored. A new object gets the template's
        /// current values at once through CopyTo.
        /// </summary>
        public void Add(object Obj)
        {
            if (Obj != null)
                if (FList.IndexOf(Obj) == -1)
                {
                    FList.Add(Obj);
                    // Component objects register for free notification, so Notification removes
                    // them from the list when they are destroyed.
                    if (Obj is Component)
                        TComponentHelper.FreeNotification((Component)Obj, this);
                    CopyTo(Obj);
                }
        }

        /// <summary>
        /// Only takes the object out of the list. Its property values are left as they are.
        /// </summary>
        public void Remove(object Obj)
        {
            FList.Remove(Obj);
        }

        /// <summary>
        /// Copies from the given object into the template. CopyTo below copies the other way.
        /// </summary>
        public void CopyFrom(object Obj)
        {
            CopyProps(Obj, FTemplateObj);
        }

        public void CopyTo(object Obj)
        {
            CopyProps(FTemplateObj, Obj);
        }

        /// <summary>
        /// Does nothing when either side is null. Otherwise it copies each configured path in
        /// order.
        /// </summary>
        public void CopyProps(object Source, object Dest)
        {
            if (Source != null)
                if (Dest != null)
                {
                    for (int i = 0; i <= FProperties.Count - 1; i++)
                    {
                        // Each path is copied in its own try block, so a bad or missing path does
                        // not stop the paths after it.
                        try
                        {
                            CopyProperty(Source, Dest, FProperties[i]);
                        }
                        catch (Exception Ex)
                        {
                            object E = Ex is RuntimeWrappedException ? ((RuntimeWrappedException)Ex).WrappedException : Ex;
                            Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = E;
                            Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = null;
                        }
                    }
                }
        }

        /// <summary>
        /// Pushes the template's values onto every registered object. With no template nothing
        /// changes.
        /// </summary>
        public void UpdateAll()
        {
            if (FTemplateObj != null)
            {
                for (int i = 0; i <= FList.Count - 1; i++)
                    CopyTo(FList[i]);
            }
        }

        /// <summary>
        /// Storage is opened only when a template exists. It is released in the finally block even
        /// if enumeration throws, so no registry key or INI object stays open.
        /// </summary>
        public void SaveProps()
        {
            if (FTemplateObj != null)
            {
                CreateIniObject();
                try
                {
                    EnumProps(FTemplateObj, SaveProp);
                }
                finally
                {
                    FreeIniObject();
                }
            }
        }

        /// <summary>
        /// Applies the stored values to the template only. Registered objects change only after a
        /// later CopyTo or UpdateAll.
        /// </summary>
        public void LoadProps()
        {
            if (FTemplateObj != null)
            {
                CreateIniObject();
                try
                {
                    EnumProps(FTemplateObj, LoadProp);
                }
                finally
                {
                    FreeIniObject();
                }
            }
        }

        /// <summary>
        /// This and the members that follow pass the standard component and persistence calls
        /// straight to TComponentHelper, TPersistentHelper or TObjectHelper, with this instance as
        /// the first argument.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        ///<summary>Get property Name</summary>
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
            SetName(NewName);
        }

        ///<summary>Set property Name</summary>
        [SpecialName]
        public void set_Name([In][TComponentName] string NewName)
        {
            SetName(NewName);
        }

        /// <summary>
        /// Reports whether the Name is written when the component is streamed, as TComponentHelper
        /// decides.
        /// </summary>
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// A value of any type that the user attaches to the component, kept by TComponentHelper.
        /// </summary>
        [Variant]
        [Browsable(true)]
        public object Tag
        {
            [return: Variant]
            get => GetTag();
            [param: Variant]
            set => SetTag(value);
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In][TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// The virtual methods and their explicit interface forms let the framework reach overrides
        /// through IComponentEvents and IPersistent.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root)
        {
            GetChildren(Proc, Root);
        }

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component IComponentEvents.GetChildOwner()
        {
            return GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component IComponentEvents.GetChildParent()
        {
            return GetChildParent();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistent.GetOwner()
        {
            return GetOwner();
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
            Loaded();
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentEvents.PaletteCreated()
        {
            PaletteCreated();
        }

        /// <summary>
        /// Streaming reads component state through the reader, using the helper's base
        /// implementation.
        /// </summary>
        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentEvents.ReadState(TReader Reader)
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

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponentEvents.SetChildOrder(Component Child, int Order)
        {
            SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IComponentEvents.Updating()
        {
            Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentEvents.Updated()
        {
            Updated();
        }

        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentEvents.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentEvents.ValidateContainer(Component AComponent)
        {
            ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentEvents.ValidateInsert(Component AComponent)
        {
            ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IComponentEvents.WriteState(TWriter Writer)
        {
            WriteState(Writer);
        }

        /// <summary>
        /// Frees the components this component owns, through the helper.
        /// </summary>
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        /// <summary>
        /// Action handling falls back to the helper's default result.
        /// </summary>
        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        /// <summary>
        /// Asks for a notice when AComponent is freed, which arrives through Notification.
        /// </summary>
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

        /// <summary>
        /// The static forms act on any Component instance, not only on this manager.
        /// </summary>
        public static void ChangeComponentName(Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Assign and AssignTo use the helper's persistent-copy rules and do not copy the
        /// property-path setup.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistent.AssignTo(MarshalByRefObject Dest)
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
        /// Frees the instance through the helper.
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
        /// A class-reference type for this class. Through it, code can create managers and query
        /// class information without holding an instance.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class PropsManagerClass : ClassReference
        {
            /// <summary>
            /// A single shared instance, created in the static constructor.
            /// </summary>
            internal static PropsManagerClass pv;

            /// <summary>
            /// Creates the shared instance, then makes sure the outer class's static constructor
            /// has run.
            /// </summary>
            static PropsManagerClass()
            {
                pv = new PropsManagerClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomPropsManager).TypeHandle);
            }

            public PropsManagerClass()
            {
                // Ties this reference to the runtime type of TCustomPropsManager.
                FInstanceTypeHandle = typeof(TCustomPropsManager).TypeHandle;
            }

            /// <summary>
            /// Creates a new manager with the given owner, which then carries the constructor's
            /// defaults.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                return new TCustomPropsManager(AOwner);
            }

            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }

        /// <summary>
        /// Static class-information helpers that take the class reference as Self and forward to
        /// TObjectHelper.
        /// </summary>
        public static string ClassName(PropsManagerClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(PropsManagerClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(PropsManagerClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(PropsManagerClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(PropsManagerClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(PropsManagerClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(PropsManagerClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Looks up a field by name and message dispatch, both through TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Recursively expands one property into leaf calls of b.Proc. For a path Font naming an
        /// object with stored properties Name and Size, Proc receives that object with the paths
        /// Font.Name and Font.Size.
        /// </summary>
        private static void EnumProperty([In] ref EnumProcHolder b, object Instance, MemberInfo pInfo, [In] string PropPath)
        {
            object PropObj;
            MemberInfo[] PropList;
            int i, Cnt;

            // A null property info is skipped. Non-class properties go straight to Proc with the
            // given path.
            if (pInfo != null)
                if (Unit.TypeKind(pInfo) == TTypeKind.tkClass)
                {
                    // Class properties are read through the ordinal accessor. A null object has
                    // nothing to visit and is skipped.
                    PropObj = TypInfo.Unit.GetOrdProp(Instance, pInfo);
                    if (PropObj != null)
                        if (PropObj is TStrings)
                            b.Proc.Invoke(Instance, pInfo, PropPath);
                        else
                        {
                            // A null property list counts as zero properties, so nothing is
                            // visited.
                            PropList = TypInfo.Unit.GetPropList(PropObj);
                            Cnt = PropList != null ? PropList.Length : 0;
                            if (Cnt > 0)
                            {
                                try
                                {
                                    for (i = 0; i <= Cnt - 1; i++)
                                    {
                                        // Only properties that IsStoredProp accepts are followed.
                                        // Each adds its own name to the dotted path before the
                                        // recursion goes one level deeper.
                                        if (TypInfo.Unit.IsStoredProp(PropObj, PropList[i]))
                                            EnumProperty(ref b, PropObj, PropList[i], PropPath + "." + PropList[i].Name);
                                    }
                                }
                                finally
                                {
                                }
                            }
                        }
                }
                else
                    b.Proc.Invoke(Instance, pInfo, PropPath);
        }
    }
}
