/*
 * Manages an ordered list of word dictionaries used to check spelling. Two special dictionaries,
 * one for skipped words and one for user words, are created first at indexes 0 and 1; later ones
 * are appended. Spell checkers register through AddClient, and Changed makes each of them clear
 * and rerun its analysis. LoadCfg and SaveCfg keep the list in the INI section "Dectionaries": a
 * Count of extra dictionaries plus one semicolon-delimited entry per dictionary holding the active
 * flag, file name, title and language. Most other members pass straight through to the VCL
 * component, persistent and object helpers.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Forms;
using Borland.Vcl.IniFiles;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Variants;
using ecDictDlg;
using evriLin;

namespace ecSpell
{
    public partial class TecDictionary : Component, IDisposable, IComponentEvents, IPersistent
    {
        internal int GetCount() => FDictionaries.Count;

        /// <summary>
        /// The untyped list entry is cast to TecDictionaryWords, and the index is passed to the
        /// list unchecked.
        /// </summary>
        internal TecDictionaryWords GetItems(int Index) => FDictionaries.get_Items(Index) as TecDictionaryWords;
            
        /// <summary>
        /// Clears the matching special reference as well, so that IsSpecial, CheckWord and SaveCfg
        /// stop treating the removed dictionary as the skipped or user dictionary.
        /// </summary>
        protected internal void RemoveDict(TecDictionaryWords Dict)
        {
            FDictionaries.Remove(Dict);
            if (Equals(FSkipped, Dict)) FSkipped = null;
            if (Equals(FUser, Dict)) FUser = null;
        }

        /// <summary>
        /// Each registered spell checker is first cleared and then reanalysed, so that words are
        /// rechecked against the current dictionaries.
        /// </summary>
        protected internal virtual void Changed()
        {
            int ClientCount = FClients.Count;
            for (int j = 0; j < ClientCount; j++)
            {
                TecSpellChecker Client = FClients.get_Items(j) as TecSpellChecker;
                Client.Clear();
                Client.RunAnalysis();
            }
        }

        /// <summary>
        /// Adding the same checker twice has no effect. FreeNotification arranges for Notification
        /// to receive opRemove when the checker is destroyed, which keeps a freed checker out of
        /// FClients.
        /// </summary>
        protected internal void AddClient(TecSpellChecker Client)
        {
            if (FClients.IndexOf(Client) ==  -1)
            {
                FClients.Add(Client);
                Client.FreeNotification(this);
            }
        }

        protected internal void RemoveClient(TecSpellChecker Client) => FClients.Remove(Client);

        /// <summary>
        /// The base component handler runs first. After that, only the removal of a spell checker
        /// is handled here, by dropping it from the client list.
        /// </summary>
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == TOperation.opRemove && FClients != null && AComponent is TecSpellChecker)
                FClients.Remove(AComponent);
        }
        /// <summary>
        /// Each explicit interface member forwards to the matching virtual method, so calls made
        /// through the interface also reach any override.
        /// </summary>
        void IComponentEvents.Notification(Component AComponent, TOperation Operation)
        {
            Notification(AComponent, Operation);
        }

        /// <summary>
        /// Creation order fixes the layout that the rest of the class relies on: the skipped
        /// dictionary at index 0, the user dictionary at index 1, both active.
        /// </summary>
        public TecDictionary(Component AOwner)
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
        /// Every dictionary in the list, the special ones included, is freed from last to first,
        /// followed by the list itself. Only the list of clients is released, not the checkers in
        /// it. FreeObject takes its argument by reference, so the list passes through an object
        /// variable and is cast back afterwards.
        /// </summary>
        public virtual void Dispose()
        {
            object clients;

            if (!Disposed_)
            {
                for (int i = FDictionaries.Count - 1; i >= 0; i--)
                    TObjectHelper.Free(FDictionaries.get_Items(i));

                FDictionaries.Free();
                clients = FClients;
                evriLin.Unit.FreeObject(ref clients);
                FClients = clients as TList;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// The modal dialog works directly on this instance and is freed after it closes. The
        /// method returns true whatever the user did in the dialog.
        /// </summary>
        public bool Customize()
        {
            TDictionariesDlg Dlg = new TDictionariesDlg(null);
            Dlg.Dictionary = this;
            Dlg.ShowModal();
            Dlg.Free();
            return true;
        }

        /// <summary>
        /// A missing Count key reads as 0, so only the skipped and user entries are loaded. Both
        /// objects are freed in the finally block, even if a read fails.
        /// </summary>
        public void LoadCfg([In] string IniFile)
        {
            TIniFile ini = new TIniFile(IniFile);
            TzStringList S = new TzStringList();
            S.Delimiter = ';';
            try
            {
                int ExtraCount = ini.ReadInteger("Dectionaries", "Count", 0);
                // The special entries are read into the existing dictionaries; a null Dict is
                // passed only for extra entries, so that ReadDictionary creates them.
                ReadDictionary(this, ref ini, S, FSkipped, "SkipDict");
                ReadDictionary(this, ref ini, S, FUser, "UserDict");
                // Extra entries are numbered from 1 up to Count, matching the keys written by
                // SaveCfg.
                for (int k = 1; k <= ExtraCount; k++)
                    ReadDictionary(this, ref ini, S, null, "Dectionary" + Borland.Vcl.SysUtils.Unit.IntToStr(k));
            }
            finally
            {
                ini.Free();
                S.Free();
            }
        }

        public void SaveCfg([In] string IniFile)
        {
            TIniFile ini = new TIniFile(IniFile);
            try
            {
                // The written count leaves out the two special dictionaries, which are stored
                // under their own keys.
                ini.WriteInteger("Dectionaries", "Count", (Count - 2));

                int k = 1;
                if (FSkipped != null) WriteDictionary(ref ini, FSkipped, "SkipDict");
                if (FUser != null) WriteDictionary(ref ini, FUser, "UserDict");
                int DictCount = Count;
                // Extra dictionaries get consecutive numbers from 1 in list order, with the
                // special ones skipped. A list of skipped, user, A and B therefore writes A as
                // Dectionary1 and B as Dectionary2.
                for (int i = 0; i < DictCount; i++)
                {
                    if (!IsSpecial(this[i]))
                    {
                        WriteDictionary(ref ini, this[i], "Dectionary" + Borland.Vcl.SysUtils.Unit.IntToStr(k));
                        k++;
                    }
                }
            }
            finally
            {
                ini.Free();
            }
        }

        /// <summary>
        /// The new dictionary is appended to the end of the list, after the special ones. A file is
        /// loaded only when FileName is non-empty, and only after the dictionary has been added.
        /// </summary>
        public TecDictionaryWords Add([In] [DefaultParameterValue("")] string Title, [In] [DefaultParameterValue("")] string FileName)
        {
            TecDictionaryWords Result = new TecDictionaryWords(this);
            Result.Title = Title;
            FDictionaries.Add(Result);
            if (!string.IsNullOrEmpty(FileName))
                Result.Load(FileName);
            return Result;
        }

        /// <summary>
        /// True when Dict is the same object as the skipped or user dictionary.
        /// </summary>
        public bool IsSpecial(TecDictionaryWords Dict)
        {
            bool Result;

            if (!Equals(Dict, FSkipped) && !Equals(Dict, FUser))
                Result = false;
            else
                Result = true;
            return Result;
        }

        /// <summary>
        /// Null and the two special dictionaries can never be deleted; any other dictionary can.
        /// </summary>
        public bool CanDelete(TecDictionaryWords Dict)
        {
            bool Result;

            if (Dict == null || IsSpecial(Dict))
                Result = false;
            else
                Result = true;
            return Result;
        }

        /// <summary>
        /// Scans the active dictionaries in list order, and a hit in any of them accepts the word
        /// at once. A miss rejects the word unless the dictionary is a special one with no words.
        /// If no dictionary is active, the word is accepted.
        /// </summary>
        public bool CheckWord([In] string AWord)
        {
            bool Result = true;
            int Pos = default;
            int DictCount = Count;
            for (int j = 0; j < DictCount; j++)
            {
                if (this[j].Active)
                {
                    if (this[j].Find(AWord, ref Pos))
                    {
                        Result = true;
                        break;
                    }

                    // Example: with an empty skipped dictionary and a user dictionary of three
                    // words, both active, a word found in neither gives false. With only the empty
                    // skipped dictionary active, the same word gives true.
                    if (!IsSpecial(this[j]) || this[j].Words.Count > 0)
                        Result = false;
                }
            }

            return Result;
        }

        [Browsable(false)]
        public int Count { get { return GetCount(); } }

        /// <summary>
        /// Index 0 is the skipped dictionary and index 1 the user dictionary for as long as neither
        /// has been removed.
        /// </summary>
        [IndexerName("Items")]
        [Browsable(false)]
        public TecDictionaryWords this[int Index] { get { return GetItems(Index); } }

        /// <summary>
        /// Null once the user dictionary has been removed through RemoveDict.
        /// </summary>
        [Browsable(false)]
        public TecDictionaryWords UserDictionary { get { return FUser; } }

        [Browsable(false)]
        public TecDictionaryWords SkippedDictionary { get { return FSkipped; } }

        [return:TComponentName]
        protected internal string GetName() => TComponentHelper.GetName(this);

        [SpecialName]
        [return:TComponentName]
        public string get_Name() => GetName();

        protected internal virtual void SetName([In][TComponentName]  string NewName) => TComponentHelper.SetName(this, NewName);

        void IComponentEvents.SetName(string NewName)
        {
            SetName(NewName);
        }

        [SpecialName]
        public void set_Name([In] [TComponentName] string NewName) => SetName(NewName);
 
        public bool stored_Name() => TComponentHelper.stored_Name(this);

        [return:Variant]
        protected internal object GetTag() => TComponentHelper.GetTag(this);

        /// <summary>
        /// The Tag value is read and written through the component helper rather than stored in a
        /// field of this class.
        /// </summary>
        [Browsable(true)]
        [Variant]
        public object Tag
        {
            [return:Variant]
            get
            {
                return GetTag();
            }

            [param:Variant]
            set
            {
                SetTag(value);
            }
        }
        
        protected internal void SetTag([Variant] object Value) => TComponentHelper.SetTag(this, Value);

        protected internal void ChangeName([In] [TComponentName] string NewName) => TComponentHelper.ChangeName(this, NewName);

        protected internal virtual void DefineProperties(TFiler Filer) => TComponentHelper.DefineProperties(this, Filer);
        void IPersistent.DefineProperties(TFiler Filer)
        {
            DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) => TComponentHelper.GetChildren(this, Proc, Root);

        void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root)
        {
            GetChildren(Proc, Root);
        }

        protected internal virtual Component GetChildOwner() => TComponentHelper.GetChildOwner(this);

        Component IComponentEvents.GetChildOwner()
        {
            return GetChildOwner();
        }

        protected internal virtual Component GetChildParent() => TComponentHelper.GetChildParent(this);

        Component IComponentEvents.GetChildParent()
        {
            return GetChildParent();
        }

        protected internal virtual MarshalByRefObject GetOwner() => TComponentHelper.GetOwner(this);

        MarshalByRefObject IPersistent.GetOwner()
        {
            return GetOwner();
        }

        protected internal TComponentSite GetSiteObject() => TComponentHelper.GetSiteObject(this);

        protected internal void HandleDisposed(object Sender, EventArgs Args) => TComponentHelper.HandleDisposed(this, Sender, Args);

        protected internal virtual void Loaded() => TComponentHelper.Loaded(this);

        void IComponentEvents.Loaded()
        {
            Loaded();
        }

        protected internal virtual void PaletteCreated() => TComponentHelper.PaletteCreated(this);

        void IComponentEvents.PaletteCreated()
        {
            PaletteCreated();
        }
        
        protected internal virtual void ReadState(TReader Reader) => TComponentHelper.ReadState(this, Reader);

        void IComponentEvents.ReadState(TReader Reader)
        {
            ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value) => TComponentHelper.SetAncestor(this, Value);
 
        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) => TComponentHelper.SetDesigning(this, Value, SetChildren);
  
        protected internal void SetInline(bool Value) => TComponentHelper.SetInline(this, Value);
 
        protected internal void SetDesignInstance(bool Value) => TComponentHelper.SetDesignInstance(this, Value);

        protected internal virtual void SetChildOrder(Component Child, int Order) => TComponentHelper.SetChildOrder(this, Child, Order);

        void IComponentEvents.SetChildOrder(Component Child, int Order)
        {
            SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating() => TComponentHelper.Updating(this);

        void IComponentEvents.Updating()
        {
            Updating();
        }

        protected internal virtual void Updated() => TComponentHelper.Updated(this);

        void IComponentEvents.Updated()
        {
            Updated();
        }

        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName) => TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);

        void IComponentEvents.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent) => TComponentHelper.ValidateContainer(this, AComponent);

        void IComponentEvents.ValidateContainer(Component AComponent)
        {
            ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent) => TComponentHelper.ValidateInsert(this, AComponent);

        void IComponentEvents.ValidateInsert(Component AComponent)
        {
            ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer) => TComponentHelper.WriteState(this, Writer);

        void IComponentEvents.WriteState(TWriter Writer)
        {
            WriteState(Writer);
        }

        /// <summary>
        /// The public members from here on delegate to TComponentHelper, passing this instance as
        /// the component.
        /// </summary>
        public void DestroyComponents() => TComponentHelper.DestroyComponents(this);

        public void Destroying() => TComponentHelper.Destroying(this);

        public virtual bool ExecuteAction(TBasicAction Action) => TComponentHelper.ExecuteAction(this, Action);

        public Component FindComponent([In] string AName) => TComponentHelper.FindComponent(this, AName);

        public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);

        public void RemoveFreeNotification(Component AComponent) => TComponentHelper.RemoveFreeNotification(this, AComponent);

        public virtual Component GetParentComponent() => TComponentHelper.GetParentComponent(this);

        public virtual string GetNamePath() => TComponentHelper.GetNamePath(this);

        public virtual bool HasParent() => TComponentHelper.HasParent(this);

        public void InsertComponent(Component AComponent) => TComponentHelper.InsertComponent(this, AComponent);

        public void RemoveComponent(Component AComponent) => TComponentHelper.RemoveComponent(this, AComponent);

        public virtual void SetParentComponent(Component Value) => TComponentHelper.SetParentComponent(this, Value);

        public void SetSubComponent(bool IsSubComponent) => TComponentHelper.SetSubComponent(this, IsSubComponent);

        public virtual bool UpdateAction(TBasicAction Action) => TComponentHelper.UpdateAction(this, Action);

        public bool IsImplementorOf([In] object I) => TComponentHelper.IsImplementorOf(this, I);

        public bool ReferenceInterface([In] object I, TOperation Operation) => TComponentHelper.ReferenceInterface(this, I, Operation);

        public static void ChangeComponentName(Component Instance, [In] string NewName) => TComponentHelper.ChangeComponentName(Instance, NewName);

        public static void SetComponentParent(Component Instance, Component Parent) => TComponentHelper.SetComponentParent(Instance, Parent);

        /// <summary>
        /// AssignTo and Assign use the persistent helper's copying logic.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest) => TPersistentHelper.AssignTo(this, Dest);
        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }

        public virtual void Assign(MarshalByRefObject Source) => TPersistentHelper.Assign(this, Source);

        public virtual IDesignerNotify GetRootDesigner() => TPersistentHelper.GetRootDesigner(this);

        public void Free() => TObjectHelper.Free(this);

        [return: TAliasTypeAttribute(typeof(TClass))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);

        /// <summary>
        /// These static class-level queries take the class reference object rather than an
        /// instance.
        /// </summary>
        public static string ClassName(TecDictionaryClass Self) => TObjectHelper.ClassName(Self);

        public static bool ClassNameIs(TecDictionaryClass Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

        [return: TAliasTypeAttribute(typeof(TClass))]
        public static ClassReference ClassParent(TecDictionaryClass Self) => TObjectHelper.ClassParent(Self);

        public static Type ClassInfo(TecDictionaryClass Self) => TObjectHelper.ClassInfo(Self);

        public static bool InheritsFrom(TecDictionaryClass Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);

        public static MemberInfo MethodAddress(TecDictionaryClass Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);

        public static string MethodName(TecDictionaryClass Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);

        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);


        /// <summary>
        /// Runs the class constructor of Unit before this type is first used.
        /// </summary>
        static TecDictionary() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        
        /// <summary>
        /// Reads a semicolon-delimited entry and applies it only when it has exactly four fields.
        /// Any other count, including an empty or missing key, leaves the dictionary untouched, and
        /// for a null Dict no dictionary is created. The shared list is cleared before returning,
        /// so the next call starts empty.
        /// </summary>
        private static void ReadDictionary([In] TecDictionary Self, [In] ref TIniFile ini, [In] TzStringList S, TecDictionaryWords Dict, [In] string Key)
        {
            S.DelimitedText = ini.ReadString("Dectionaries", Key, "");
            if (S.Count == 4)
            {
                if (Dict == null)
                    Dict = Self.Add("", "");
                Dict.Title = S.get_Strings(2);
                Dict.Language = S.get_Strings(3);
                // Field 0 counts as active only when it is exactly "1".
                Dict.Active = S.get_Strings(0) == "1";
                Dict.FileName = S.get_Strings(1);
            }

            S.Clear();
        }

        /// <summary>
        /// Builds the entry in the field order ReadDictionary expects. The flag is written bare and
        /// the three text fields are double-quoted, so semicolons inside them stay within one
        /// field. For example, an active dictionary with title Main, file a.dic and language en
        /// becomes 1;"a.dic";"Main";"en".
        /// </summary>
        private static void WriteDictionary([In] ref TIniFile ini, TecDictionaryWords Dict, [In] string Key)
        {
            string Msg;

            if (Dict.Active)
                Msg = "1;";
            else
                Msg = "0;";
            Msg = Msg + Borland.Vcl.SysUtils.Unit.AnsiQuotedStr(Dict.FileName, '"') + ";" + Borland.Vcl.SysUtils.Unit.AnsiQuotedStr(Dict.Title, '"') + ";" + Borland.Vcl.SysUtils.Unit.AnsiQuotedStr(Dict.Language, '"');
            ini.WriteString("Dectionaries", Key, Msg);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TecDictionaryClass : ClassReference
        {
            /// <summary>
            /// Records the instance type handle so that this class reference stands for
            /// TecDictionary.
            /// </summary>
            public TecDictionaryClass() => FInstanceTypeHandle = typeof(TecDictionary).TypeHandle;
            
            /// <summary>
            /// Creates the shared class reference instance and makes sure the static setup of
            /// TecDictionary has run.
            /// </summary>
            static TecDictionaryClass()
            {
                instance = new TecDictionaryClass();
                RuntimeHelpers.RunClassConstructor(typeof(TecDictionary).TypeHandle);
            }
            /// <summary>
            /// Builds a new dictionary manager for the owner given, with its two special
            /// dictionaries already in place.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                return new TecDictionary(AOwner);
            }

            /// <summary>
            /// Delegates registry registration and unregistration to the component helper.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) => TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);

        }
    }
}
