// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Classes unit (lists, string lists, streams),
// headless and written from the callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
  public delegate void TNotifyEvent(object Sender);
  public delegate int TListSortCompare(object Item1, object Item2);
  public delegate int TStringListSortCompare(TStringList List, int Index1, int Index2);

  public enum TDuplicates { dupIgnore, dupAccept, dupError }
  public enum TSeekOrigin { soBeginning, soCurrent, soEnd }
  public enum TListNotification { lnAdded, lnExtracted, lnDeleted }

  public partial class EListError : Exception { public EListError(string Msg) : base(Msg) { } }
  public partial class EStringListError : Exception { public EStringListError(string Msg) : base(Msg) { } }
  public partial class EStreamError : Exception { public EStreamError(string Msg) : base(Msg) { } }
  public partial class EFCreateError : EStreamError { public EFCreateError(string Msg) : base(Msg) { } }
  public partial class EFOpenError : EStreamError { public EFOpenError(string Msg) : base(Msg) { } }
  public partial class EReadError : EStreamError { public EReadError(string Msg) : base(Msg) { } }
  public partial class EWriteError : EStreamError { public EWriteError(string Msg) : base(Msg) { } }

  /// <summary>A list of objects, as Delphi's TList.</summary>
  public partial class TList : IDisposable
  {
    internal List<object> FItems = new List<object>();

    public int Count
    {
      get => FItems.Count;
      set
      {
        while (FItems.Count < value) FItems.Add(null);
        while (FItems.Count > value) Delete(FItems.Count - 1);
      }
    }
    /// <summary>
    /// A capacity below Count is silently ignored here. Delphi's TList raises EListError for it.
    /// </summary>
    public int Capacity { get => FItems.Capacity; set { if (value >= FItems.Count) FItems.Capacity = value; } }

    public object this[int Index]
    {
      get { CheckIndex(Index); return FItems[Index]; }
      set { CheckIndex(Index); FItems[Index] = value; }
    }
    public object get_Items(int Index) => this[Index];
    public void set_Items(int Index, object Value) => this[Index] = Value;

    void CheckIndex(int Index)
    {
      if (Index < 0 || Index >= FItems.Count) Error("List index out of bounds ({0})", Index);
    }

    public static void Error(string Msg, int Data) => throw new EListError(string.Format(Msg, Data));

    /// <summary>
    /// Add, Insert and Delete call Notify for null items too. Delphi's TList calls it only for
    /// non-nil items.
    /// </summary>
    protected virtual void Notify(object Ptr, TListNotification Action) { }

    public int Add(object Item) { FItems.Add(Item); Notify(Item, TListNotification.lnAdded); return FItems.Count - 1; }
    public void Insert(int Index, object Item)
    {
      if (Index < 0 || Index > FItems.Count) Error("List index out of bounds ({0})", Index);
      FItems.Insert(Index, Item);
      Notify(Item, TListNotification.lnAdded);
    }
    public void Delete(int Index)
    {
      CheckIndex(Index);
      object item = FItems[Index];
      FItems.RemoveAt(Index);
      Notify(item, TListNotification.lnDeleted);
    }
    public int Remove(object Item)
    {
      int i = IndexOf(Item);
      if (i >= 0) Delete(i);
      return i;
    }
    public int IndexOf(object Item)
    {
      for (int i = 0; i < FItems.Count; i++)
        if (Equals(FItems[i], Item)) return i;
      return -1;
    }
    public virtual void Clear()
    {
      while (FItems.Count > 0) Delete(FItems.Count - 1);
    }
    public void Exchange(int Index1, int Index2)
    {
      CheckIndex(Index1); CheckIndex(Index2);
      (FItems[Index1], FItems[Index2]) = (FItems[Index2], FItems[Index1]);
    }
    public void Move(int CurIndex, int NewIndex)
    {
      if (CurIndex == NewIndex) return;
      CheckIndex(NewIndex);
      object item = this[CurIndex];
      FItems.RemoveAt(CurIndex);
      FItems.Insert(NewIndex, item);
    }
    public object First() => this[0];
    public object Last() => this[FItems.Count - 1];
    public void Pack() => FItems.RemoveAll(x => x == null);
    /// <summary>
    /// Returns the list without growing its capacity. Delphi's Expand enlarges the capacity when
    /// the list is full.
    /// </summary>
    public TList Expand() => this;

    /// <summary>Sorts with the compare function; equal items keep their order.</summary>
    public void Sort(TListSortCompare Compare)
    {
      // Delphi sorts with a quicksort that may reorder equal items. Here the original index breaks
      // ties, so a list holding 'b', 'a1', 'a2', where the compare finds a1 equal to a2, ends as
      // 'a1', 'a2', 'b'.
      object[] a = FItems.ToArray();
      int[] idx = new int[a.Length];
      for (int i = 0; i < idx.Length; i++) idx[i] = i;
      Array.Sort(idx, (x, y) => { int c = Compare(a[x], a[y]); return c != 0 ? c : x.CompareTo(y); });
      for (int i = 0; i < idx.Length; i++) FItems[i] = a[idx[i]];
    }

    public void Assign(TList ListA)
    {
      Clear();
      for (int i = 0; i < ListA.Count; i++) Add(ListA[i]);
    }

    public virtual void Dispose() => Clear();
    public void Free() => Dispose();

    public TListEnumerator GetEnumerator() => new TListEnumerator(this);
  }

  /// <summary>Walks a list's items by index, as they stand when each is reached.</summary>
  public partial class TListEnumerator
  {
    int FIndex = -1;
    readonly TList FList;
    public TListEnumerator(TList AList) { FList = AList; }
    public object Current => FList[FIndex];
    public object GetCurrent() => Current;
    public bool MoveNext() => ++FIndex < FList.Count;
  }

  /// <summary>Base of objects that can be assigned and streamed.</summary>
  public partial class TPersistent : MarshalByRefObject, IPersistent
  {
    public virtual void Assign(MarshalByRefObject Source) => TPersistentHelper.Assign(this, Source);
    protected internal virtual void AssignTo(MarshalByRefObject Dest) => TPersistentHelper.AssignTo(this, Dest);
    protected internal virtual void DefineProperties(TFiler Filer) { }
    protected internal virtual MarshalByRefObject GetOwner() => null;
    public virtual string GetNamePath() => GetType().Name;
    void IPersistent.AssignTo(MarshalByRefObject Dest) => AssignTo(Dest);
    void IPersistent.DefineProperties(TFiler Filer) => DefineProperties(Filer);
    MarshalByRefObject IPersistent.GetOwner() => GetOwner();
  }

  /// <summary>An abstract list of strings with associated objects.</summary>
  public abstract partial class TStrings : TPersistent
  {
    /// <summary>Frees the list: disposes it when its class is disposable.</summary>
    public void Free() => TObjectHelper.Free(this);

    /// <summary>The class reference of string lists.</summary>
    public partial class __ndff25befea2e956425b51f52 : ClassReference
    {
      public static __ndff25befea2e956425b51f52 __nb235c1e93c71e7796b98d39c = new __ndff25befea2e956425b51f52();
      public __ndff25befea2e956425b51f52() { FInstanceTypeHandle = typeof(TStrings).TypeHandle; }
      public override object CreateInstance() => throw new NotSupportedException();
    }

    public partial class StringsClass : __ndff25befea2e956425b51f52
    {
      public StringsClass() { FInstanceTypeHandle = typeof(TStrings).TypeHandle; }
    }

    /// <summary>The lines are streamed as the list property "Strings".</summary>
    protected internal override void DefineProperties(TFiler Filer)
    {
      bool DoWrite = Count > 0;
      if (Filer.Ancestor is TStrings a) DoWrite = !Equals(a);
      Filer.DefineProperty("Strings", ReadData, WriteData, DoWrite);
    }
    void ReadData(TReader Reader)
    {
      Reader.ReadListBegin();
      BeginUpdate();
      try
      {
        Clear();
        while (!Reader.EndOfList()) Add(Reader.ReadString());
      }
      finally { EndUpdate(); }
      Reader.ReadListEnd();
    }
    void WriteData(TWriter Writer)
    {
      Writer.WriteListBegin();
      for (int i = 0; i < Count; i++) Writer.WriteString(Get(i));
      Writer.WriteListEnd();
    }

    internal int FUpdateCount;
    internal char FDelimiter = ',';
    internal char FQuoteChar = '"';
    internal char FNameValueSeparator = '=';

    protected internal abstract string Get(int Index);
    protected internal abstract int GetCount();
    protected internal virtual object GetObject(int Index) => null;
    protected internal virtual void PutObject(int Index, object AObject) { }
    protected internal virtual void Put(int Index, string S)
    {
      object o = GetObject(Index);
      Delete(Index);
      InsertObject(Index, S, o);
    }
    protected internal virtual void SetUpdateState(bool Updating) { }
    protected internal virtual string GetTextStr()
    {
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < Count; i++) sb.Append(Get(i)).Append("\r\n");
      return sb.ToString();
    }
    protected internal virtual void SetTextStr(string Value)
    {
      BeginUpdate();
      try
      {
        Clear();
        foreach (string s in SplitLines(Value)) Add(s);
      }
      finally { EndUpdate(); }
    }

    internal static List<string> SplitLines(string Value)
    {
      List<string> r = new List<string>();
      if (string.IsNullOrEmpty(Value)) return r;
      int start = 0, i = 0;
      while (i < Value.Length)
      {
        char c = Value[i];
        if (c == '\r' || c == '\n')
        {
          r.Add(Value.Substring(start, i - start));
          i++;
          if (c == '\r' && i < Value.Length && Value[i] == '\n') i++;
          start = i;
        }
        else i++;
      }
      if (start < Value.Length) r.Add(Value.Substring(start));
      return r;
    }

    protected internal void Error(string Msg, int Data) => throw new EStringListError(string.Format(Msg.Replace("%d", "{0}"), Data));

    public int Count => GetCount();
    public abstract void Clear();
    public abstract void Delete(int Index);
    public abstract void Insert(int Index, string S);

    public string this[int Index] { get => Get(Index); set => Put(Index, value); }
    public string get_Strings(int Index) => Get(Index);
    public void set_Strings(int Index, string Value) => Put(Index, Value);
    public object get_Objects(int Index) => GetObject(Index);
    public void set_Objects(int Index, object Value) => PutObject(Index, Value);

    public string Text { get => GetTextStr(); set => SetTextStr(value); }

    public char Delimiter { get => FDelimiter; set => FDelimiter = value; }
    public char QuoteChar { get => FQuoteChar; set => FQuoteChar = value; }

    public virtual int Add(string S)
    {
      int r = Count;
      Insert(r, S);
      return r;
    }
    public virtual int AddObject(string S, object AObject)
    {
      int r = Add(S);
      PutObject(r, AObject);
      return r;
    }
    public virtual void InsertObject(int Index, string S, object AObject)
    {
      Insert(Index, S);
      PutObject(Index, AObject);
    }
    public virtual void AddStrings(TStrings Strings)
    {
      BeginUpdate();
      try
      {
        for (int i = 0; i < Strings.Count; i++) AddObject(Strings.Get(i), Strings.GetObject(i));
      }
      finally { EndUpdate(); }
    }
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TStrings s)
      {
        BeginUpdate();
        try
        {
          Clear();
          FDelimiter = s.FDelimiter; FQuoteChar = s.FQuoteChar; FNameValueSeparator = s.FNameValueSeparator;
          AddStrings(s);
        }
        finally { EndUpdate(); }
      }
      else base.Assign(Source);
    }
    public void BeginUpdate()
    {
      if (FUpdateCount == 0) SetUpdateState(true);
      FUpdateCount++;
    }
    public void EndUpdate()
    {
      FUpdateCount--;
      if (FUpdateCount == 0) SetUpdateState(false);
    }
    public bool Equals(TStrings Strings)
    {
      if (Strings == null || Count != Strings.Count) return false;
      for (int i = 0; i < Count; i++) if (Get(i) != Strings.Get(i)) return false;
      return true;
    }
    public virtual void Exchange(int Index1, int Index2)
    {
      BeginUpdate();
      try
      {
        string s = Get(Index1); object o = GetObject(Index1);
        Put(Index1, Get(Index2)); PutObject(Index1, GetObject(Index2));
        Put(Index2, s); PutObject(Index2, o);
      }
      finally { EndUpdate(); }
    }
    public virtual void Move(int CurIndex, int NewIndex)
    {
      if (CurIndex == NewIndex) return;
      BeginUpdate();
      try
      {
        string s = Get(CurIndex); object o = GetObject(CurIndex);
        Delete(CurIndex);
        InsertObject(NewIndex, s, o);
      }
      finally { EndUpdate(); }
    }
    public virtual int IndexOf(string S)
    {
      for (int i = 0; i < Count; i++) if (CompareStrings(Get(i), S) == 0) return i;
      return -1;
    }
    public int IndexOfObject(object AObject)
    {
      for (int i = 0; i < Count; i++) if (Equals(GetObject(i), AObject)) return i;
      return -1;
    }
    /// <summary>
    /// Compares ordinally, ignoring case. Delphi's TStrings uses the locale-aware AnsiCompareText,
    /// so the order of accented or other non-ASCII letters can differ.
    /// </summary>
    protected internal virtual int CompareStrings(string S1, string S2) => string.Compare(S1, S2, StringComparison.OrdinalIgnoreCase);

    /// <summary>Items joined by Delimiter, quoted where they hold spaces, quotes or delimiters.</summary>
    public string DelimitedText
    {
      get
      {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < Count; i++)
        {
          if (i > 0) sb.Append(FDelimiter);
          string s = Get(i);
          bool quote = s.Length == 0 && Count == 1;
          foreach (char c in s) if (c <= ' ' || c == FDelimiter || c == FQuoteChar) { quote = true; break; }
          sb.Append(quote ? FQuoteChar + s.Replace(FQuoteChar.ToString(), new string(FQuoteChar, 2)) + FQuoteChar : s);
        }
        return sb.ToString();
      }
      set
      {
        BeginUpdate();
        try
        {
          Clear();
          int i = 0, n = value?.Length ?? 0;
          while (i < n && value[i] <= ' ') i++;
          while (i < n)
          {
            StringBuilder sb = new StringBuilder();
            if (value[i] == FQuoteChar)
            {
              i++;
              while (i < n)
              {
                if (value[i] == FQuoteChar)
                {
                  if (i + 1 < n && value[i + 1] == FQuoteChar) { sb.Append(FQuoteChar); i += 2; continue; }
                  i++;
                  break;
                }
                sb.Append(value[i++]);
              }
            }
            else
              while (i < n && value[i] > ' ' && value[i] != FDelimiter) sb.Append(value[i++]);
            Add(sb.ToString());
            while (i < n && value[i] <= ' ') i++;
            if (i < n && value[i] == FDelimiter)
            {
              i++;
              while (i < n && value[i] <= ' ') i++;
              // An empty last item is added whenever only blanks follow the final delimiter, so
              // 'a, ' gives two items. Delphi adds it only when the delimiter is the very last
              // character, so it gives one item for 'a, '.
              if (i >= n) Add("");
            }
          }
        }
        finally { EndUpdate(); }
      }
    }
    public string CommaText
    {
      get { char d = FDelimiter, q = FQuoteChar; FDelimiter = ','; FQuoteChar = '"'; try { return DelimitedText; } finally { FDelimiter = d; FQuoteChar = q; } }
      set { char d = FDelimiter, q = FQuoteChar; FDelimiter = ','; FQuoteChar = '"'; try { DelimitedText = value; } finally { FDelimiter = d; FQuoteChar = q; } }
    }

    public virtual void LoadFromFile(string FileName)
    {
      TStream Stream = new TFileStream(FileName, TFileStream.fmOpenRead | TFileStream.fmShareDenyWrite);
      try { LoadFromStream(Stream); } finally { Stream.Free(); }
    }
    public virtual void SaveToFile(string FileName)
    {
      TStream Stream = new TFileStream(FileName, TFileStream.fmCreate);
      try { SaveToStream(Stream); } finally { Stream.Free(); }
    }
    public virtual void LoadFromStream(TStream Stream)
    {
      int size = (int)(Stream.Size - Stream.Position);
      byte[] buf = new byte[size];
      Stream.ReadBuffer(ref buf, size);
      Text = Encoding.Default.GetString(buf);
    }
    public virtual void SaveToStream(TStream Stream)
    {
      byte[] buf = Encoding.Default.GetBytes(Text);
      Stream.WriteBuffer(buf, buf.Length);
    }
  }

  /// <summary>A string list kept in memory, optionally sorted.</summary>
  public partial class TStringList : TStrings, IDisposable
  {
    public partial class StringListClass : StringsClass
    {
      public StringListClass() { FInstanceTypeHandle = typeof(TStringList).TypeHandle; }
      public override object CreateInstance() => new TStringList();
    }

    internal List<string> FStrings = new List<string>();
    internal List<object> FObjectsList = new List<object>();
    internal bool FSorted;
    internal bool FCaseSensitive;
    internal TDuplicates FDuplicates = TDuplicates.dupIgnore;
    internal TNotifyEvent FOnChange, FOnChanging;

    public TNotifyEvent OnChange { get => FOnChange; set => FOnChange = value; }
    public TNotifyEvent OnChanging { get => FOnChanging; set => FOnChanging = value; }
    public TDuplicates Duplicates { get => FDuplicates; set => FDuplicates = value; }
    public bool CaseSensitive { get => FCaseSensitive; set { if (FCaseSensitive != value) { FCaseSensitive = value; if (FSorted) Sort(); } } }
    public bool Sorted { get => FSorted; set { if (FSorted != value) { if (value) Sort(); FSorted = value; } } }

    protected virtual void Changed() { if (FUpdateCount == 0 && FOnChange != null) FOnChange(this); }
    protected virtual void Changing() { if (FUpdateCount == 0 && FOnChanging != null) FOnChanging(this); }
    protected internal override void SetUpdateState(bool Updating)
    {
      if (Updating) Changing(); else Changed();
    }

    void Check(int Index)
    {
      if (Index < 0 || Index >= FStrings.Count) Error("List index out of bounds (%d)", Index);
    }
    protected internal override string Get(int Index) { Check(Index); return FStrings[Index]; }
    protected internal override int GetCount() => FStrings.Count;
    protected internal override object GetObject(int Index) { Check(Index); return FObjectsList[Index]; }
    protected internal override void PutObject(int Index, object AObject)
    {
      Check(Index);
      Changing();
      FObjectsList[Index] = AObject;
      Changed();
    }
    protected internal override void Put(int Index, string S)
    {
      if (FSorted) Error("Operation not allowed on sorted list", 0);
      Check(Index);
      Changing();
      FStrings[Index] = S;
      Changed();
    }
    /// <summary>
    /// Both branches here compare ordinally. Delphi uses the locale-aware AnsiCompareStr or
    /// AnsiCompareText, so a case-sensitive sorted list and Find can order letters differently:
    /// Delphi puts 'a' before 'B', while the ordinal compare here puts 'B' (66) before 'a' (97).
    /// </summary>
    protected internal override int CompareStrings(string S1, string S2) =>
      FCaseSensitive ? string.CompareOrdinal(S1, S2) : string.Compare(S1, S2, StringComparison.OrdinalIgnoreCase);

    public override void Clear()
    {
      if (FStrings.Count == 0) return;
      Changing();
      FStrings.Clear();
      FObjectsList.Clear();
      Changed();
    }
    public override void Delete(int Index)
    {
      Check(Index);
      Changing();
      FStrings.RemoveAt(Index);
      FObjectsList.RemoveAt(Index);
      Changed();
    }
    public override void Insert(int Index, string S) => InsertItem(Index, S, null, true);
    public override void InsertObject(int Index, string S, object AObject) => InsertItem(Index, S, AObject, true);

    void InsertItem(int Index, string S, object AObject, bool CheckSorted)
    {
      if (CheckSorted && FSorted) Error("Operation not allowed on sorted list", 0);
      if (Index < 0 || Index > FStrings.Count) Error("List index out of bounds (%d)", Index);
      Changing();
      FStrings.Insert(Index, S);
      FObjectsList.Insert(Index, AObject);
      Changed();
    }

    public override int Add(string S) => AddObject(S, null);
    public override int AddObject(string S, object AObject)
    {
      int r = 0;
      if (!FSorted) r = FStrings.Count;
      else if (Find(S, ref r))
      {
        switch (FDuplicates)
        {
          case TDuplicates.dupIgnore: return r;
          case TDuplicates.dupError: Error("String list does not allow duplicates", 0); break;
        }
      }
      InsertItem(r, S, AObject, false);
      return r;
    }

    /// <summary>Binary search of a sorted list; Index is the match or the insertion point.</summary>
    public virtual bool Find(string S, ref int Index)
    {
      bool result = false;
      int L = 0, H = FStrings.Count - 1;
      while (L <= H)
      {
        int I = (L + H) >> 1;
        int C = CompareStrings(FStrings[I], S);
        if (C < 0) L = I + 1;
        else
        {
          H = I - 1;
          if (C == 0)
          {
            result = true;
            if (FDuplicates != TDuplicates.dupAccept) L = I;
          }
        }
      }
      Index = L;
      return result;
    }
    public override int IndexOf(string S)
    {
      if (!FSorted) return base.IndexOf(S);
      int r = 0;
      return Find(S, ref r) ? r : -1;
    }
    public override void Exchange(int Index1, int Index2)
    {
      Check(Index1); Check(Index2);
      Changing();
      (FStrings[Index1], FStrings[Index2]) = (FStrings[Index2], FStrings[Index1]);
      (FObjectsList[Index1], FObjectsList[Index2]) = (FObjectsList[Index2], FObjectsList[Index1]);
      Changed();
    }

    public virtual void Sort() => CustomSort((L, a, b) => L.CompareStrings(L.FStrings[a], L.FStrings[b]));
    public virtual void CustomSort(TStringListSortCompare Compare)
    {
      if (FSorted || FStrings.Count < 2) return;
      int[] idx = new int[FStrings.Count];
      for (int i = 0; i < idx.Length; i++) idx[i] = i;
      Array.Sort(idx, (x, y) => { int c = Compare(this, x, y); return c != 0 ? c : x.CompareTo(y); });
      Changing();
      List<string> s = new List<string>(); List<object> o = new List<object>();
      foreach (int i in idx) { s.Add(FStrings[i]); o.Add(FObjectsList[i]); }
      FStrings = s; FObjectsList = o;
      Changed();
    }

    public virtual void Dispose() { }
  }

  /// <summary>Base of the streams: positioned reads and writes of bytes.</summary>
  public abstract partial class TStream : IDisposable
  {
    public abstract int Read(ref byte[] Buffer, int Offset, int Count);
    public abstract int Write(byte[] Buffer, int Offset, int Count);
    public abstract long Seek(long Offset, TSeekOrigin Origin);

    public int Read(ref byte[] Buffer, int Count) => Read(ref Buffer, 0, Count);
    public int Read(ref byte Buffer, int Count)
    {
      byte[] b = new byte[1];
      int r = Read(ref b, 0, System.Math.Min(Count, 1));
      if (r > 0) Buffer = b[0];
      return r;
    }
    public int Read(ref ushort Buffer, int Count)
    {
      byte[] b = new byte[2];
      int r = Read(ref b, 0, System.Math.Min(Count, 2));
      if (r == 2) Buffer = (ushort)(b[0] | (b[1] << 8));
      return r;
    }
    public int Read(ref int Buffer, int Count)
    {
      byte[] b = new byte[4];
      int r = Read(ref b, 0, System.Math.Min(Count, 4));
      if (r == 4) Buffer = BitConverter.ToInt32(b, 0);
      return r;
    }
    public int Write(byte[] Buffer, int Count) => Write(Buffer, 0, Count);
    public int Write(byte Value) => Write(new[] { Value }, 0, 1);
    public int Write(int Value) => Write(BitConverter.GetBytes(Value), 0, 4);

    public void ReadBuffer(ref byte[] Buffer, int Count)
    {
      if (Buffer == null || Buffer.Length < Count) Array.Resize(ref Buffer, Count);
      if (Count != 0 && Read(ref Buffer, 0, Count) != Count) throw new EReadError("Stream read error");
    }
    public void WriteBuffer(byte[] Buffer, int Count)
    {
      if (Count != 0 && Write(Buffer, 0, Count) != Count) throw new EWriteError("Stream write error");
    }

    public long Position { get => Seek(0, TSeekOrigin.soCurrent); set => Seek(value, TSeekOrigin.soBeginning); }
    public virtual long Size
    {
      get { long p = Seek(0, TSeekOrigin.soCurrent); long r = Seek(0, TSeekOrigin.soEnd); Seek(p, TSeekOrigin.soBeginning); return r; }
      set => SetSize(value);
    }
    protected virtual void SetSize(long NewSize) { }

    public long CopyFrom(TStream Source, long Count)
    {
      if (Count == 0) { Source.Position = 0; Count = Source.Size; }
      byte[] buf = new byte[Count];
      Source.ReadBuffer(ref buf, (int)Count);
      WriteBuffer(buf, (int)Count);
      return Count;
    }

    public virtual void Dispose() { }
    public void Free() => Dispose();
  }

  /// <summary>A stream over a .NET stream.</summary>
  public partial class TCLRStreamWrapper : TStream
  {
    internal Stream FHandle;
    public TCLRStreamWrapper(Stream AHandle) { FHandle = AHandle; }
    public override int Read(ref byte[] Buffer, int Offset, int Count) => FHandle.Read(Buffer, Offset, Count);
    public override int Write(byte[] Buffer, int Offset, int Count) { FHandle.Write(Buffer, Offset, Count); return Count; }
    public override long Seek(long Offset, TSeekOrigin Origin) => FHandle.Seek(Offset, (SeekOrigin)(int)Origin);
    protected override void SetSize(long NewSize) => FHandle.SetLength(NewSize);
    public override void Dispose() => FHandle.Dispose();
  }

  public partial class TFileStream : TCLRStreamWrapper
  {
    public const ushort fmCreate = 0xFFFF;
    public const ushort fmOpenRead = 0x0000;
    public const ushort fmOpenWrite = 0x0001;
    public const ushort fmOpenReadWrite = 0x0002;
    public const ushort fmShareDenyWrite = 0x0020;

    public TFileStream(string FileName, ushort Mode) : base(Open(FileName, Mode)) { }

    static Stream Open(string FileName, ushort Mode)
    {
      try
      {
        if (Mode == fmCreate) return new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
        FileAccess a = (Mode & 3) == fmOpenWrite ? FileAccess.Write : (Mode & 3) == fmOpenReadWrite ? FileAccess.ReadWrite : FileAccess.Read;
        // Only the access bits (Mode & 3) are used, and an opened file is always shared for
        // reading and writing. Delphi honours share flags such as the fmShareDenyWrite that
        // LoadFromFile passes.
        return new FileStream(FileName, FileMode.Open, a, FileShare.ReadWrite);
      }
      catch (IOException e)
      {
        if (Mode == fmCreate) throw new EFCreateError("Cannot create file " + FileName + ". " + e.Message);
        throw new EFOpenError("Cannot open file " + FileName + ". " + e.Message);
      }
      catch (UnauthorizedAccessException e)
      {
        throw new EFOpenError("Cannot open file " + FileName + ". " + e.Message);
      }
    }
  }

  /// <summary>A stream kept in memory.</summary>
  public partial class TMemoryStream : TCLRStreamWrapper
  {
    public TMemoryStream() : base(new MemoryStream()) { }
    public byte[] Memory => ((MemoryStream)FHandle).ToArray();
    public void Clear() => FHandle.SetLength(0);
    public void LoadFromStream(TStream Stream)
    {
      Clear();
      Stream.Position = 0;
      CopyFrom(Stream, Stream.Size);
      Position = 0;
    }
    public void SaveToStream(TStream Stream) { byte[] b = Memory; Stream.WriteBuffer(b, b.Length); }
    public void LoadFromFile(string FileName)
    {
      TStream s = new TFileStream(FileName, TFileStream.fmOpenRead);
      try { LoadFromStream(s); } finally { s.Free(); }
    }
    public void SaveToFile(string FileName)
    {
      TStream s = new TFileStream(FileName, TFileStream.fmCreate);
      try { SaveToStream(s); } finally { s.Free(); }
    }
  }

  public partial class TStringStream : TCLRStreamWrapper
  {
    public TStringStream(string AString) : base(new MemoryStream(Encoding.Default.GetBytes(AString ?? ""))) { }
  }
}
