using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using evriLin;

namespace ecSpell
{
    public partial class TecDictionary
    {
        /// <summary>
        /// All word lists in search order: the skipped words, the user's words, then those added.
        /// </summary>
        internal TList FDictionaries;
        /// <summary>
        /// Spell checkers using this dictionary; each is rechecked when the words change.
        /// </summary>
        internal TList FClients;
        internal TecDictionaryWords FSkipped;
        internal TecDictionaryWords FUser;
        protected internal bool Disposed_;

        public partial class TecDictionaryClass
        {
            public static TecDictionaryClass instance;

            public static TecDictionaryClass Instance { get { return instance; } }
        }
    }

    public partial class TecSpellChecker
    {
        internal TecDictionary FDictionary;
        internal TCheckWordEvent FOnCheckWord;
        internal TCheckTextEvent FOnCheckText;

        public partial class SpellCheckerFactory
        {
            public static new SpellCheckerFactory instance;

            public static SpellCheckerFactory Instance { get { return instance; } }
        }
    }

    /// <summary>
    /// One word list of a TecDictionary: a sorted, case-insensitive list of words, loaded from and
    /// saved to a plain text file (one word a line). A list that is not Active is not searched; a
    /// new list is active, and naming its file loads the file.
    /// </summary>
    public class TecDictionaryWords : IDisposable
    {
        internal TecDictionary FOwner;
        internal TStringList FWords;
        internal string FTitle;
        internal string FLanguage;
        internal string FFileName;
        internal bool FActive;
        internal bool FModified;

        public TecDictionaryWords(TecDictionary AOwner)
        {
            FOwner = AOwner;
            FWords = new TStringList();
            FWords.CaseSensitive = false;
            FWords.Sorted = true;
            FWords.Duplicates = TDuplicates.dupIgnore;
            FActive = true;
        }

        /// <summary>
        /// Leaves the owner's list (and its special slots) and frees the words.
        /// </summary>
        public void Free()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (FWords == null)
                return;
            if (FOwner != null)
                FOwner.RemoveDict(this);
            FOwner = null;
            FWords.Free();
            FWords = null;
        }

        internal void SetActive([In] bool Value)
        {
            if (FActive != Value)
            {
                FActive = Value;
                Changed();
            }
        }

        internal void Changed()
        {
            if (FOwner != null && FOwner.FClients != null)
                FOwner.Changed();
        }

        /// <summary>
        /// Reads the words of AFileName; blank lines are skipped. A missing file gives an empty
        /// list.
        /// </summary>
        public void Load([In] string AFileName)
        {
            FFileName = AFileName;
            FWords.Clear();
            if (System.IO.File.Exists(AFileName))
            {
                TStringList S = new TStringList();
                try
                {
                    S.LoadFromFile(AFileName);
                    FWords.BeginUpdate();
                    try
                    {
                        for (int i = 0; i < S.Count; i++)
                        {
                            string w = S[i].Trim();
                            if (w.Length > 0)
                                FWords.Add(w);
                        }
                    }
                    finally
                    {
                        FWords.EndUpdate();
                    }
                }
                finally
                {
                    S.Free();
                }
            }
            FModified = false;
            Changed();
        }

        public void Save([In] string AFileName)
        {
            FWords.SaveToFile(AFileName);
            FFileName = AFileName;
            FModified = false;
        }

        /// <summary>
        /// True when AWord is in the list; Index is where it is (or would be inserted).
        /// </summary>
        public bool Find([In] string AWord, ref int Index)
        {
            return FWords.Find(AWord, ref Index);
        }

        /// <summary>
        /// Adds AWord; false when it is empty or already there. The list is written back to its
        /// file when it has one.
        /// </summary>
        public bool AddWord([In] string AWord)
        {
            int Index = 0;
            if (string.IsNullOrEmpty(AWord) || FWords.Find(AWord, ref Index))
                return false;
            FWords.Add(AWord);
            FModified = true;
            if (!string.IsNullOrEmpty(FFileName))
                Save(FFileName);
            Changed();
            return true;
        }

        public TecDictionary Owner { get { return FOwner; } }

        public TStrings Words { get { return FWords; } }

        public string Title { get { return FTitle; } set { FTitle = value; } }

        public string Language { get { return FLanguage; } set { FLanguage = value; } }

        public string FileName { get { return FFileName; } set { if (FFileName != value) Load(value); } }

        public bool Active { get { return FActive; } set { SetActive(value); } }

        public bool Modified { get { return FModified; } }
    }
}
