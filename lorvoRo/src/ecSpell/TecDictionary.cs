/*
 * Holds an ordered list of word lists and answers whether a word is accepted by any of them. The
 * constructor creates two built-in lists first: skipped words at index 0 and the user's dictionary
 * at index 1. Further lists are appended by Add or by LoadCfg. Spell-checker clients register
 * through AddClient and are re-run by Changed, and the free-notification hook drops them when they
 * go away. LoadCfg and SaveCfg store each list as a semicolon-delimited INI record under one
 * section, and the remaining members pass component and object behaviour through to helper
 * classes.
 */
namespace ecSpell;

using ecDictDlg;
using evriLin;
using System;
using Borland.Vcl.Units;
using Borland.Vcl;
using Borland.Delphi;
using static Borland.Vcl.Units.SysUtils;

[TUnitName("ecSpell")]
public partial class TecDictionary : System.ComponentModel.Component, System.IDisposable, IComponentHost, IPersistentHost
{
    /// <summary>
    /// The count includes the built-in skipped and user lists, which is why SaveCfg writes Count -
    /// 2 as the number of extra lists.
    /// </summary>
    int GetCount()
    {
        int result = default;
        result = FDictionaries.Count;
        return result;
    }

    /// <summary>
    /// The `as` cast gives null instead of throwing if the stored entry is not a
    /// TecDictionaryWords.
    /// </summary>
    TecDictionaryWords GetItems(int Index)
    {
        TecDictionaryWords result = default;
        result = FDictionaries.get_Items(Index) as TecDictionaryWords;
        return result;
    }

    /// <summary>
    /// Only detaches Dict from this collection and does not free it. Clearing the matching special
    /// reference keeps IsSpecial from still treating the removed list as built-in, and it makes
    /// SaveCfg skip its SkipDict or UserDict key because those writes are guarded by null checks.
    /// </summary>
    protected internal void RemoveDict(TecDictionaryWords Dict)
    {
        FDictionaries.Remove(Dict);
        if (object.Equals(FSkipped, Dict))
        {
            FSkipped = null;
        }

        if (object.Equals(FUser, Dict))
        {
            FUser = null;
        }
    }

    /// <summary>
    /// Each registered checker is first cleared and then re-analysed, so its results reflect the
    /// current set of lists. With no clients registered the loop body never runs.
    /// </summary>
    protected internal virtual void Changed()
    {
        int i;
        TecSpellChecker FClient;
        for (int stop = FClients.Count - 1, i_ = 0; i_ <= stop; i_++)
        {
            i = i_;
            FClient = FClients.get_Items(i) as TecSpellChecker;
            FClient.Clear();
            FClient.RunAnalysis();
        }
    }

    /// <summary>
    /// The IndexOf guard keeps a checker from being listed twice, which would make Changed clear
    /// and analyse it twice. FreeNotification asks the client to report its removal, so
    /// Notification can drop it from FClients instead of keeping a stale reference.
    /// </summary>
    protected internal void AddClient(TecSpellChecker Client)
    {
        if (FClients.IndexOf(Client) == -1)
        {
            FClients.Add(Client);
            Client.FreeNotification(this);
        }
    }

    /// <summary>
    /// Removes the client from the refresh list only; the free-notification link set up in
    /// AddClient is left in place.
    /// </summary>
    protected internal void RemoveClient(TecSpellChecker Client)
    {
        FClients.Remove(Client);
    }

    /// <summary>
    /// The standard helper handling runs first. Only the opRemove case for a spell checker touches
    /// FClients, and the null check covers a call that arrives when the client list is not
    /// allocated.
    /// </summary>
    protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
    {
        TComponentHelper.Notification(this, AComponent, Operation);
        if ((Operation == TOperation.opRemove) && (FClients is not null) && AComponent is TecSpellChecker)
        {
            FClients.Remove(AComponent);
        }
    }

    void IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
    {
        this.Notification(AComponent, Operation);
    }

    /// <summary>
    /// The order of the Add calls fixes the skipped list at index 0 and the user list at index 1.
    /// Both start active with fixed display titles.
    /// </summary>
    public TecDictionary(System.ComponentModel.Component AOwner)
    {
        TComponentHelper.Create(this, AOwner);
        FClients = new TList();
        FSkipped = new TecDictionaryWords(this);
        FSkipped.Title = "Skipped words";
        FSkipped.Active = true;
        FUser = new TecDictionaryWords(this);
        FUser.Title = "User's dictionary";
        FUser.Active = true;
        FDictionaries = new TList();
        FDictionaries.Add(FSkipped);
        FDictionaries.Add(FUser);
    }

    /// <summary>
    /// Every list still in FDictionaries is freed, the built-in ones included, so this collection
    /// owns all of its word lists. The registered checkers themselves are not freed, only the list
    /// that tracks them. Disposed_ turns later calls into no-ops.
    /// </summary>
    public virtual void Dispose()
    {
        if (!Disposed_)
        {
            for (int i = FDictionaries.Count - 1; i >= 0; i += -1)
            {
                TObjectHelper.Free(FDictionaries.get_Items(i));
            }

            FDictionaries.Free();
            // The ref parameter needs an object-typed variable, so the field goes through a local
            // and the result is cast back into the field.
            object FClients = this.FClients;
            evriLin.Units.evriLin.FreeObject(ref FClients);
            this.FClients = FClients as TList;
            base.Dispose();
            Disposed_ = true;
        }
    }

    /// <summary>
    /// Counts all lists, including the two built-in ones.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public int Count
    {
        get
        {
            int result = GetCount();
            return result;
        }

    }

    [System.Runtime.CompilerServices.IndexerName("Items")]
    [System.ComponentModel.Browsable(false)]
    public TecDictionaryWords this[int Index]
    {
        get
        {
            TecDictionaryWords result = GetItems(Index);
            return result;
        }
    }

    /// <summary>
    /// Returns null once the user list has been detached through RemoveDict.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TecDictionaryWords UserDictionary
    {
        get
        {
            TecDictionaryWords result = default;
            result = FUser;
            return result;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public TecDictionaryWords SkippedDictionary
    {
        get
        {
            TecDictionaryWords result = default;
            result = FSkipped;
            return result;
        }
    }

    /// <summary>
    /// The dialog is created without an owner, bound to this collection, shown modally and freed
    /// afterwards. The result is true whatever the dialog returns.
    /// </summary>
    public bool Customize()
    {
        bool result = default;
        TDictionariesDlg DictDlg = new TDictionariesDlg(null);
        DictDlg.Dictionary = this;
        DictDlg.ShowModal();
        DictDlg.Free();
        result = true;
        return result;
    }

    /// <summary>
    /// Reads the number of extra lists (default 0) and fills the existing skipped and user lists in
    /// place. It then reads keys Dectionary1 through DectionaryN, each of which appends a new list.
    /// For example, Count = 2 reads Dectionary1 and Dectionary2. Lists already present are kept, so
    /// a second load appends again, and Changed is not called.
    /// </summary>
    public void LoadCfg(
    [System.Runtime.InteropServices.In] 
    string IniFile)
    {
        var ini = new TIniFile(IniFile);
        var S = new TzStringList();
        // Matches the ';' separator that SaveDictionaryInfo writes between fields.
        S.Delimiter = ';';

        int Count;
        int I;
        try
        {
            // The section and key spellings must stay identical to those used in SaveCfg and the
            // record helpers, or saved settings will not be found.
            Count = ini.ReadInteger("Dectionaries", "Count", 0);
            ProcessIniData(this, ini, S, FSkipped, "SkipDict");
            ProcessIniData(this, ini, S, FUser, "UserDict");
            for (I = 1; I <= Count; I++)
            {
                ProcessIniData(this, ini, S, null, "Dectionary" + IntToStr(I));
            }
        }

        finally
        {
            ini.Free();
            S.Free();
        }
    }

    /// <summary>
    /// Writes the number of non-built-in lists, then the skipped and user records, then the others
    /// under consecutive keys. For example, with five lists held, Count becomes 3 and the keys are
    /// Dectionary1 to Dectionary3.
    /// </summary>
    public void SaveCfg(
    [System.Runtime.InteropServices.In] 
    string IniFile)
    {
        var ini = new TIniFile(IniFile);
        try
        {
            ini.WriteInteger("Dectionaries", "Count", Count - 2);
            // Key counter kept separate from the loop index, so that skipping the built-in lists
            // leaves no gaps in the Dectionary numbering.
            int i = 1;
            if (FSkipped is not null)
            {
                SaveDictionaryInfo(ini, FSkipped, "SkipDict");
            }

            if (FUser is not null)
            {
                SaveDictionaryInfo(ini, FUser, "UserDict");
            }

            // Walks every list and uses IsSpecial to leave out the two built-in ones, which were
            // already written under their own keys.
            for (int stop = Count - 1, I = 0; I <= stop; I++)
            {
                if (!IsSpecial(this[I]))
                {
                    SaveDictionaryInfo(ini, this[I], "Dectionary" + IntToStr(i));
                    i++;
                }
            }
        }

        finally
        {
            ini.Free();
        }
    }

    /// <summary>
    /// Appends to the end of the list, so built-in lists keep their indices. The file is loaded
    /// only for a non-empty FileName. Clients are not notified here.
    /// </summary>
    public TecDictionaryWords Add(string Title = "", string FileName = "")
    {
        TecDictionaryWords result = default;
        var Instance = new TecDictionaryWords(this);
        Instance.Title = Title;
        FDictionaries.Add(Instance);
        if (!string.IsNullOrEmpty(FileName))
        {
            Instance.Load(FileName);
        }

        result = Instance;
        return result;
    }

    /// <summary>
    /// Compares through object.Equals against both built-in references. If one of them has been
    /// cleared to null, a null Dict also counts as special.
    /// </summary>
    public bool IsSpecial(TecDictionaryWords Dict)
    {
        bool result = default;
        result = object.Equals(Dict, FSkipped) || object.Equals(Dict, FUser);
        return result;
    }

    /// <summary>
    /// Null and the two built-in lists can never be deleted; any other list can.
    /// </summary>
    public bool CanDelete(TecDictionaryWords Dict)
    {
        bool result = default;
        result = (Dict is not null) && !IsSpecial(Dict);
        return result;
    }

    /// <summary>
    /// Lists are checked in order, and the first active list that finds the word ends the search
    /// with true. An active list that lacks the word sets the result to false, but a built-in list
    /// with no words is ignored. With no active lists, or only empty built-in ones, the result
    /// stays true. Example: empty skipped and user lists plus one active main list missing the word
    /// gives false.
    /// </summary>
    public bool CheckWord(
    [System.Runtime.InteropServices.In] 
    string AWord)
    {
        bool result = default;

        int i;
        int F = default;
        result = true;
        for (int stop = Count - 1, i_ = 0; i_ <= stop; i_++)
        {
            i = i_;
            if (this[i].Active)
            {
                // F receives the position reported by Find; this method does not use it.
                if (this[i].Find(AWord, ref F))
                {
                    result = true;
                    break;
                }
                else if (!IsSpecial(this[i]) || (this[i].Words.Count > 0))
                {
                    result = false;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// The members from here to the region below forward the standard component behaviour to
    /// TComponentHelper with this instance as the subject. The explicit interface members route to
    /// the virtual methods so that overrides take effect.
    /// </summary>
    [return: Borland.Vcl.TComponentName]
    protected internal string GetName()
    {
        return TComponentHelper.GetName(this);
    }

    [return: Borland.Vcl.TComponentName]
    public string get_Name()
    {
        string result = GetName();
        return result;
    }

    protected internal virtual void SetName(
    [System.Runtime.InteropServices.In] 
    [Borland.Vcl.TComponentName] 
    string NewName)
    {
        TComponentHelper.SetName(this, NewName);
    }

    void IComponentHost.SetName(string NewName)
    {
        this.SetName(NewName);
    }

    public void set_Name(
    [System.Runtime.InteropServices.In] 
    [Borland.Vcl.TComponentName] 
    string NewName)
    {
        SetName(NewName);
    }

    public bool stored_Name()
    {
        return TComponentHelper.stored_Name(this);
    }

    [return: Borland.Vcl.Variant]
    protected internal object GetTag()
    {
        return TComponentHelper.GetTag(this);
    }

    [System.ComponentModel.Browsable(true)]
    [Borland.Vcl.Variant]
    public object Tag
    {
        [return: Borland.Vcl.Variant]
        get
        {
            object result = GetTag();
            return result;
        }

        [param: Borland.Vcl.Variant]
        set
        {
            SetTag(value);
        }

    }

    protected internal void SetTag(
    [Borland.Vcl.Variant] 
    object Value)
    {
        TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName(
    [System.Runtime.InteropServices.In] 
    [Borland.Vcl.TComponentName] 
    string NewName)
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
        return TComponentHelper.GetChildOwner(this);
    }

    System.ComponentModel.Component IComponentHost.GetChildOwner()
    {
        return this.GetChildOwner();
    }

    protected internal virtual System.ComponentModel.Component GetChildParent()
    {
        return TComponentHelper.GetChildParent(this);
    }

    System.ComponentModel.Component IComponentHost.GetChildParent()
    {
        return this.GetChildParent();
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
        return TComponentHelper.GetOwner(this);
    }

    System.MarshalByRefObject IPersistentHost.GetOwner()
    {
        return this.GetOwner();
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

    void IComponentHost.Loaded()
    {
        this.Loaded();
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

    protected internal void SetDesigning(bool Value, bool SetChildren = true)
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

    protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, 
    [System.Runtime.InteropServices.In] 
    string CurName, 
    [System.Runtime.InteropServices.In] 
    string NewName)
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

    public System.ComponentModel.Component FindComponent(
    [System.Runtime.InteropServices.In] 
    string AName)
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

    public TComponentEnumerator GetEnumerator()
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

    public bool IsImplementorOf(
    [System.Runtime.InteropServices.In] 
    [Borland.Delphi.IInterface] 
    object I)
    {
        return TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface(
    [System.Runtime.InteropServices.In] 
    [Borland.Delphi.IInterface] 
    object I, 
    TOperation Operation)
    {
        return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    public static void ChangeComponentName(
    System.ComponentModel.Component Instance, 
    [System.Runtime.InteropServices.In] 
    string NewName)
    {
        TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
    {
        TComponentHelper.SetComponentParent(Instance, Parent);
    }
#region Miscalleneus

    /// <summary>
    /// The persistence and object members below forward to TPersistentHelper and TObjectHelper in
    /// the same way.
    /// </summary>
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
        TPersistentHelper.AssignTo(this, Dest);
    }

    void IPersistentHost.AssignTo(System.MarshalByRefObject Dest)
    {
        this.AssignTo(Dest);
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
    /// The class-level queries take the metaclass object as Self in place of an instance.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(DictionaryMetaclass Self)
    {
        return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(DictionaryMetaclass Self, 
    [System.Runtime.InteropServices.In] 
    string Name)
    {
        return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ObjectClass))]
    public static ObjectClass ClassParent(DictionaryMetaclass Self)
    {
        return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(DictionaryMetaclass Self)
    {
        return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(DictionaryMetaclass Self, ObjectClass AClass)
    {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(DictionaryMetaclass Self, 
    [System.Runtime.InteropServices.In] 
    string AName)
    {
        return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(DictionaryMetaclass Self, System.Reflection.MemberInfo ACode)
    {
        return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress(
    [System.Runtime.InteropServices.In] 
    string AName)
    {
        return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
        TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Forces the unit's type initializer to run before this class is first used.
    /// </summary>
    static TecDictionary()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecSpell.Units.ecSpell).TypeHandle);
    }

    /// <summary>
    /// Parses one record into Dict, creating and appending a new list when Dict is null. The record
    /// is applied only when it splits into exactly four fields, in this order: active flag, file
    /// name, title, language. A missing key or a malformed value creates nothing and changes
    /// nothing. The shared string list is cleared afterwards so the next call starts empty.
    /// </summary>
    private static void ProcessIniData(TecDictionary Self, TIniFile ini, TzStringList S, TecDictionaryWords Dict, string Key)
    {
        S.DelimitedText = ini.ReadString("Dectionaries", Key, "");
        if (S.Count == 4)
        {
            if (Dict is null)
            {
                Dict = Self.Add("", "");
            }

            Dict.Title = S.get_Strings(2);
            Dict.Language = S.get_Strings(3);
            // Only the text "1" makes the list active; any other value leaves it inactive.
            Dict.Active = S.get_Strings(0) == "1";
            Dict.FileName = S.get_Strings(1);
        }

        S.Clear();
    }

    /// <summary>
    /// Builds a record such as 1;"words.dic";"Main";"en" for an active list. The flag comes first,
    /// followed by the quoted file name, title and language, in the field order that ProcessIniData
    /// reads back.
    /// </summary>
    private static void SaveDictionaryInfo(TIniFile ini, TecDictionaryWords Dict, string Key)
    {
        string Value;
        if (Dict.Active)
        {
            Value = "1;";
        }
        else
        {
            Value = "0;";
        }

        // Quoting each text field with AnsiQuotedStr keeps a ';' inside a title or path within its
        // own field.
        Value = Value + AnsiQuotedStr(Dict.FileName, '"') + ";" + AnsiQuotedStr(Dict.Title, '"') + ";" + AnsiQuotedStr(Dict.Language, '"');
        ini.WriteString("Dectionaries", Key, Value);
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class DictionaryMetaclass : ObjectClass
    {
        /// <summary>
        /// Records TecDictionary's type handle, so this metaclass object stands for that class.
        /// </summary>
        public DictionaryMetaclass()
        {
            this.FInstanceTypeHandle = typeof(TecDictionary).TypeHandle;
        }

        /// <summary>
        /// Creates the shared Instance2 metaclass object and makes sure TecDictionary's own static
        /// initialization has run.
        /// </summary>
        static DictionaryMetaclass()
        {
            Instance2 = new DictionaryMetaclass();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TecDictionary).TypeHandle);
        }

        /// <summary>
        /// Builds a full TecDictionary, so the new instance also starts with its skipped and user
        /// lists.
        /// </summary>
        public virtual object CreateInstance(System.ComponentModel.Component AOwner)
        {
            object result = default;
            result = new TecDictionary(AOwner);
            return result;
        }

        /// <summary>
        /// Registry registration is delegated to the component helper with this metaclass as the
        /// subject.
        /// </summary>
        protected internal virtual void UpdateRegistry(bool Register, 
        [System.Runtime.InteropServices.In] 
        string ClassID, 
        [System.Runtime.InteropServices.In] 
        string ProgID)
        {
            TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
        }
    }
#endregion

}
