/*
 * Tracks sync-edit ranges in a syntax memo: each range holds groups of words that repeat inside
 * it, so an edit in one occurrence can be repeated in the others. AddRange or AddCurSelection
 * builds a TSyncRecord from the owner's text and lets the OnCanSyncEdit handler veto groups. It
 * stores the record in FSyncList, replacing any records it intersects. GetSyncPositions gives the
 * positions at which to repeat an edit, TextChanged shifts or drops records and words after each
 * change, and Validate drops groups whose occurrences no longer match in size. GetStyleList and
 * CaretPosChanged feed painting, with FActiveCoord marking the group under the caret.
 */
namespace lorvoRo
{
using ecLists;
using ixteLio;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Types;

  // TSyntSyncEdit

  /// <summary>
  /// Синхронное редактирование
  /// </summary>
  public partial class TSyntSyncEdit : System.MarshalByRefObject, System.IDisposable, Borland.Vcl.Classes.IPersistent
  {
    /// <summary>
    /// The memo whose text, caret and selection are read, and which is repainted after changes.
    /// </summary>
    internal TCustomSyntaxMemo FOwner;
    /// <summary>
    /// Holds TSyncRecord items; null whenever no range exists, and every reader treats null as an
    /// empty list.
    /// </summary>
    internal TRangeList FSyncList;
    /// <summary>
    /// X is the index of the record under the caret and Y the group within it; X = -1 means none is
    /// active.
    /// </summary>
    internal TPoint FActiveCoord;
    internal TSyntaxFormat FSyncRangeStyle;
    internal TSyntaxFormat FActiveWordsStyle;
    internal TSyntaxFormat FInactiveWordsStyle;
    /// <summary>
    /// When false, AddRange refuses new ranges; switching it off also clears existing ones.
    /// </summary>
    internal bool FEnabled;
    /// <summary>
    /// Guards Dispose so the styles are freed only once.
    /// </summary>
    protected internal bool Disposed_;

    internal void SetActiveWordsStyle(TSyntaxFormat Value)
    {
      FActiveWordsStyle.Assign(Value);
    }

    internal void SetInactiveWordsStyle(TSyntaxFormat Value)
    {
      FInactiveWordsStyle.Assign(Value);
    }

    internal void SetSyncRangeStyle(TSyntaxFormat Value)
    {
      FSyncRangeStyle.Assign(Value);
    }

    /// <summary>
    /// Only a real change acts, so turning Enabled off twice does not clear twice.
    /// </summary>
    internal void SetEnabled(bool Value)
    {
      if (FEnabled != Value)
      {
        FEnabled = Value;
        if (!Enabled)
          Clear();
      }
    }

    /// <summary>
    /// Reports 0 while the list is null rather than failing.
    /// </summary>
    internal int GetCount()
    {
      if (FSyncList == null)
        return 0;
      return FSyncList.Count;
    }

    /// <summary>
    /// With no list, raises the same EListError message the list itself gives for a bad index.
    /// </summary>
    internal TRange GetSyncRange(int Index)
    {
      if (FSyncList == null)
        throw Borland.Vcl.SysUtils.ExceptionHelper.CreateFmt(Borland.Delphi.System.Unit.GetMetaFromHandle(typeof(EListError).TypeHandle), "List index out of bounds (%d)", new object[] { Index });
      return FSyncList[Index];
    }

    /// <summary>
    /// Pos is where the text changed; Count &gt; 0 is an insert and Count &lt; 0 a delete of -Count
    /// characters. Pos = -1 means the whole text changed and drops every range. Only the occurrence
    /// containing Pos changes size; the other occurrences are only shifted. Their own matching
    /// edits, made at the positions GetSyncPositions returns, keep the sizes equal.
    /// </summary>
    protected internal void TextChanged(int Pos, int Count)
    {
      if (FSyncList == null || Count == 0)
        return;
      if (Pos == -1)
      {
        Clear();
        return;
      }

      // Records from idx onward are the ones the edit can affect; those wholly after Pos are only
      // shifted by the loop at the end.
      int idx = FSyncList.NextAt(Pos);
      if (idx == -1)
        return;

      // Only a record with StartPos <= Pos contains the edit; otherwise idx already points at the
      // first record to shift.
      if (FSyncList[idx].StartPos <= Pos)
      {
        TSyncRecord rec = FSyncList[idx] as TSyncRecord;
        // A delete that runs past this record's end removes it and every following record it
        // reaches. idx is not advanced, so the shift loop starts at the first surviving record.
        if (Count < 0 && Pos - Count > rec.EndPos)
        {
          while (idx < FSyncList.Count && Pos - Count > FSyncList[idx].StartPos)
            FSyncList.Delete(idx);
        }
        else
        {
          rec.FEndPos += Count;
          // Groups are walked from last to first so rec.Delete(i) does not skip a group.
          for (int i = rec.Count - 1; i >= 0; i--)
          {
            int w = rec[i].NextAt(Pos);
            if (w == -1)
              continue;
            TSyncWord word = rec[i][w] as TSyncWord;
            // A delete drops the whole group if it removes the word's last real character (EndPos
            // - 1) along with text past it. It also drops the group if it reaches the next
            // occurrence, or starts before the word and runs past its start. Example: word at
            // 10..12, so EndPos = 14. Deleting 2 at 11 gives Pos - Count = 13, not > 13, so the
            // word is kept. Deleting 3 at 11 gives 14 > 13, so the group goes.
            if (Count < 0)
              if (Pos < word.EndPos - 1 && Pos - Count > word.EndPos - 1 ||
                  w < rec[i].Count - 1 && rec[i][w + 1].StartPos <= Pos - Count ||
                  Pos < word.StartPos && Pos - Count > word.StartPos)
              {
                rec.Delete(i);
                continue;
              }
            // The edited occurrence grows or shrinks. Example: word 10..12 with EndPos 14, and 2
            // characters typed at 13 just after it, gives EndPos 16. Later occurrences are then
            // shifted from w + 1.
            if (word.StartPos <= Pos)
            {
              word.FEndPos += Count;
              w++;
            }
            int last = rec[i].Count - 1;
            for (int j = w; j <= last; j++)
            {
              word = rec[i][j] as TSyncWord;
              word.FStartPos += Count;
              word.FEndPos += Count;
            }
          }
          // A record left with no groups has nothing to sync and is removed.
          if (rec.Count == 0)
            FSyncList.Delete(idx);
          else
            idx++;
        }
      }

      // Every record from idx on lies after the edit, so it and all its words move by Count.
      int lastRec = FSyncList.Count - 1;
      for (int r = idx; r <= lastRec; r++)
      {
        TSyncRecord rec = FSyncList[r] as TSyncRecord;
        rec.FStartPos += Count;
        rec.FEndPos += Count;
        for (int i = 0; i < rec.Count; i++)
          for (int j = 0; j < rec[i].Count; j++)
          {
            TSyncWord word = rec[i][j] as TSyncWord;
            word.FStartPos += Count;
            word.FEndPos += Count;
          }
      }
    }

    /// <summary>
    /// Adds the style entries that apply at CurPos to List. It returns the next position where
    /// styling may change, or -1 if no record lies at or after CurPos.
    /// </summary>
    protected internal int GetStyleList(int CurPos, TList List)
    {
      int Result = -1;
      if (FSyncList != null)
      {
        int idx = FSyncList.NextAt(CurPos);
        if (idx != -1)
        {
          TSyncRecord rec = FSyncList[idx] as TSyncRecord;
          // Before the record nothing is styled; painting resumes styling at the record's start.
          if (rec.StartPos > CurPos)
            Result = rec.StartPos;
          else
          {
            // The whole record gets the range background, and Result starts at its end and is
            // lowered by each group.
            List.Add(new TStyleEntry(FSyncRangeStyle, rec.StartPos, rec.EndPos, false));
            Result = rec.EndPos;
            for (int i = 0; i < rec.Count; i++)
            {
              int w = rec[i].NextAt(CurPos);
              if (w == -1)
                continue;
              // A word whose real end (EndPos - 1) is at or before CurPos is passed, and the
              // group's next occurrence is used.
              if (rec[i][w].EndPos - 1 <= CurPos)
              {
                w++;
                if (w >= rec[i].Count)
                  continue;
              }
              TRange word = rec[i][w];
              // A word still ahead only limits Result to its start; a word covering CurPos is
              // styled and limits Result to its end.
              if (word.StartPos > CurPos)
              {
                if (Result > word.StartPos)
                  Result = word.StartPos;
              }
              else
              {
                // The group under the caret gets the active style; all others get the inactive
                // one.
                if (FActiveCoord.X == idx && FActiveCoord.Y == i)
                  List.Add(new TStyleEntry(FActiveWordsStyle, word.StartPos, word.EndPos - 1, false));
                else
                  List.Add(new TStyleEntry(FInactiveWordsStyle, word.StartPos, word.EndPos - 1, false));
                if (Result > word.EndPos - 1)
                  Result = word.EndPos - 1;
              }
            }
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Recomputes the record and group under the caret and returns true when either index differs
    /// from before.
    /// </summary>
    protected internal bool CaretPosChanged()
    {
      bool Result = false;
      if (FSyncList != null)
      {
        TPoint old = FActiveCoord;
        // X is reset before reading the caret, so if that read throws, the record counts as
        // inactive and the finally block still computes the result.
        FActiveCoord.X = -1;
        try
        {
          int pos = FOwner.CaretStrPos;
          FActiveCoord.X = FSyncList.RangeAt(pos);
          if (FActiveCoord.X != -1)
          {
            TSyncRecord rec = FSyncList[FActiveCoord.X] as TSyncRecord;
            int i = 0;
            // Y is the first group with an occurrence at the caret, or -1 if the caret is only
            // inside the record. Y is left as it was when no record is under the caret.
            while (i < rec.Count && rec[i].RangeAt(pos) == -1)
              i++;
            if (i < rec.Count)
              FActiveCoord.Y = i;
            else
              FActiveCoord.Y = -1;
          }
        }
        finally
        {
          Result = FActiveCoord.X != old.X || FActiveCoord.Y != old.Y;
        }
      }
      return Result;
    }

    /// <summary>
    /// For an edit at Pos in some occurrence, returns the matching position in every occurrence of
    /// that group, the edited one included. Example: occurrences start at 10 and 30 and Pos is 12,
    /// so offset is 2 and the result is [12, 32]. Returns null when Pos lies in no occurrence or
    /// Count is 0.
    /// </summary>
    protected internal TList GetSyncPositions(int Pos, int Count)
    {
      TList Result = null;
      if (FSyncList != null && Count != 0)
      {
        int idx = FSyncList.NextAt(Pos);
        if (idx != -1 && FSyncList[idx].StartPos <= Pos)
        {
          TSyncRecord rec = FSyncList[idx] as TSyncRecord;
          for (int i = rec.Count - 1; i >= 0; i--)
          {
            int w = rec[i].NextAt(Pos);
            if (w == -1)
              continue;
            TSyncWord word = rec[i][w] as TSyncWord;
            if (word.StartPos <= Pos)
            {
              // A delete that would drop the group in TextChanged is not repeated elsewhere, so no
              // positions are returned.
              if (Count < 0 && (Pos < word.EndPos - 1 && Pos - Count > word.EndPos - 1 ||
                                w < rec[i].Count - 1 && rec[i][w + 1].StartPos <= Pos - Count))
                break;
              Result = new TList();
              int offset = Pos - word.StartPos;
              for (int j = 0; j < rec[i].Count; j++)
                Result.Add(rec[i][j].StartPos + offset);
              break;
            }
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Sets default looks: a background colour for the whole range, a solid blue border around
    /// active words, and a bottom line for inactive ones.
    /// </summary>
    public TSyntSyncEdit(TCustomSyntaxMemo AOwner)
    {
      TPersistentHelper.Create(this);
      FOwner = AOwner;
      FSyncRangeStyle = new TSyntaxFormat(null);
      FSyncRangeStyle.FormatType = TFormatType.ftBackGround;
      FSyncRangeStyle.BgColor = (TColor)14745568;
      FActiveWordsStyle = new TSyntaxFormat(null);
      FActiveWordsStyle.FormatType = TFormatType.ftBackGround;
      // Indices 0 to 3 set each of the four borders.
      for (int i = 0; i < 4; i++)
      {
        FActiveWordsStyle.set_BorderColors(i, TColor.clBlue);
        FActiveWordsStyle[i] = TBorderLineType.blSolid;
      }
      FInactiveWordsStyle = new TSyntaxFormat(null);
      FInactiveWordsStyle.FormatType = TFormatType.ftBackGround;
      FInactiveWordsStyle.BorderColorBottom = TColor.clBtnFace;
      FInactiveWordsStyle.BorderTypeBottom = TBorderLineType.blSolid;
      // No record is active until CaretPosChanged finds one.
      FActiveCoord.X = -1;
      FEnabled = true;
    }

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        Clear();
        FInactiveWordsStyle.Free();
        FActiveWordsStyle.Free();
        FSyncRangeStyle.Free();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Copies only the styles and Enabled; this object's own ranges are cleared and the source's
    /// ranges are not taken. Any other source type is ignored.
    /// </summary>
    public virtual void Assign(System.MarshalByRefObject Source)
    {
      if (Source is TSyntSyncEdit)
      {
        Clear();
        TSyntSyncEdit src = (TSyntSyncEdit)Source;
        FInactiveWordsStyle.Assign(src.InactiveWordsStyle);
        FActiveWordsStyle.Assign(src.ActiveWordsStyle);
        FSyncRangeStyle.Assign(src.SyncRangeStyle);
        FEnabled = src.Enabled;
      }
    }

    /// <summary>
    /// Frees every record and leaves the list null, which the other methods read as empty.
    /// </summary>
    public void Clear()
    {
      if (FSyncList != null)
      {
        FSyncList.Free();
        FSyncList = null;
      }
      FActiveCoord.X = -1;
    }

    /// <summary>
    /// Returns true only if at least one group survived and a record was stored; it does not
    /// repaint.
    /// </summary>
    public bool AddRange(int AStart, int AEnd)
    {
      bool Result = false;
      if (FEnabled && AStart < AEnd)
      {
        TSyncRecord rec = new TSyncRecord(AStart, AEnd, FOwner.Lines.FText);
        // Each group is offered to the OnCanSyncEdit handler, last first so deletions keep indices
        // valid; clearing allow removes the group.
        if (FOwner.get_OnCanSyncEdit() != null)
          for (int i = rec.Count - 1; i >= 0; i--)
          {
            bool allow = true;
            FOwner.get_OnCanSyncEdit().Invoke(FOwner, rec[i], ref allow);
            if (!allow)
              rec.Delete(i);
          }
        if (rec.Count == 0)
          rec.Free();
        else
        {
          if (FSyncList == null)
            FSyncList = new TRangeList(false);
          // Any stored record intersecting the new range is removed first, so records do not
          // overlap.
          FSyncList.DeleteIntersected(AStart, AEnd);
          FSyncList.Add(rec);
          // The new record may contain the caret, so the active group is recomputed.
          CaretPosChanged();
          Result = true;
        }
      }
      return Result;
    }

    public bool AddCurSelection()
    {
      TCustomSyntaxMemo memo = FOwner;
      // The selection end is SelStart + SelLength; an empty selection adds nothing.
      bool Result = memo.SelLength > 0 && AddRange(memo.SelStart, memo.SelStart + memo.SelLength);
      if (Result)
      {
        memo.ResetSelection();
        memo.Invalidate();
      }
      return Result;
    }

    /// <summary>
    /// Drops any group whose occurrences no longer all have the Size of its first, then any record
    /// left with no groups. Both loops run backwards so deletions are safe.
    /// </summary>
    public void Validate()
    {
      if (FSyncList == null)
        return;
      for (int r = FSyncList.Count - 1; r >= 0; r--)
      {
        TSyncRecord rec = FSyncList[r] as TSyncRecord;
        for (int i = rec.Count - 1; i >= 0; i--)
        {
          int size = rec[i][0].Size;
          int last = rec[i].Count - 1;
          for (int j = 1; j <= last; j++)
            if (rec[i][j].Size != size)
            {
              rec.Delete(i);
              break;
            }
        }
        if (rec.Count == 0)
          FSyncList.Delete(r);
      }
    }

    /// <summary>
    /// Returns the index of the first record whose EndPos falls within the given line, both ends
    /// inclusive, or -1.
    /// </summary>
    public int RangeEndAtLine(int Line)
    {
      int Result = -1;
      if (FSyncList != null)
      {
        // The line's start offset comes from converting column 0 of that line.
        int lineStart = FOwner.CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(0, Line));
        int lineEnd = lineStart + FOwner.Lines.LineLength(Line);
        int last = Count - 1;
        for (int i = 0; i <= last; i++)
        {
          TRange range = FSyncList[i];
          if (range.EndPos >= lineStart && range.EndPos <= lineEnd)
          {
            Result = i;
            break;
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Removes one record and repaints; with no list it raises the same error as GetSyncRange.
    /// </summary>
    public void Delete(int Index)
    {
      if (FSyncList == null)
        throw Borland.Vcl.SysUtils.ExceptionHelper.CreateFmt(Borland.Delphi.System.Unit.GetMetaFromHandle(typeof(EListError).TypeHandle), "List index out of bounds (%d)", new object[] { Index });
      FSyncList.Delete(Index);
      FOwner.Invalidate();
    }

    /// <summary>
    /// Returns the index of the record containing Pos, or -1 with no list.
    /// </summary>
    public int SyncRangeAt(int Pos)
    {
      if (FSyncList == null)
        return -1;
      return FSyncList.RangeAt(Pos);
    }

    /// <summary>
    /// Read-only access to the stored records by index.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("SyncRanges")]
    [System.ComponentModel.Browsable(false)]
    public TRange this[int Index]
    {
      get { return GetSyncRange(Index); }
    }

    [System.ComponentModel.Browsable(false)]
    public int Count
    {
      get { return GetCount(); }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)-1)]
    public bool Enabled
    {
      get { return FEnabled; }
      set { SetEnabled(value); }
    }

    [System.ComponentModel.Browsable(true)]
    public TSyntaxFormat SyncRangeStyle
    {
      get { return FSyncRangeStyle; }
      set { SetSyncRangeStyle(value); }
    }

    [System.ComponentModel.Browsable(true)]
    public TSyntaxFormat ActiveWordsStyle
    {
      get { return FActiveWordsStyle; }
      set { SetActiveWordsStyle(value); }
    }

    [System.ComponentModel.Browsable(true)]
    public TSyntaxFormat InactiveWordsStyle
    {
      get { return FInactiveWordsStyle; }
      set { SetInactiveWordsStyle(value); }
    }

    /// <summary>
    /// The explicit IPersistent members below forward to these virtual methods, so subclasses
    /// override them there.
    /// </summary>
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void IPersistent.AssignTo(System.MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }

    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TPersistentHelper.DefineProperties(this, Filer);
    }

    void IPersistent.DefineProperties(TFiler Filer)
    {
      DefineProperties(Filer);
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return TPersistentHelper.GetOwner(this);
    }

    System.MarshalByRefObject IPersistent.GetOwner()
    {
      return GetOwner();
    }

    public virtual string GetNamePath()
    {
      return TPersistentHelper.GetNamePath(this);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    public void Free()
    {
      Borland.Delphi.System.TObjectHelper.Free(this);
    }

    [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
    public Borland.Delphi.System.ClassReference ClassType()
    {
      return Borland.Delphi.System.TObjectHelper.ClassType(this);
    }

    public static string ClassName(SyntaxSyncEditClassInfo Self)
    {
      return Borland.Delphi.System.TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(SyntaxSyncEditClassInfo Self, string Name)
    {
      return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
    public static Borland.Delphi.System.ClassReference ClassParent(SyntaxSyncEditClassInfo Self)
    {
      return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
    }

    public static System.Type ClassInfo(SyntaxSyncEditClassInfo Self)
    {
      return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(SyntaxSyncEditClassInfo Self, Borland.Delphi.System.ClassReference AClass)
    {
      return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static System.Reflection.MemberInfo MethodAddress(SyntaxSyncEditClassInfo Self, string AName)
    {
      return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(SyntaxSyncEditClassInfo Self, System.Reflection.MemberInfo ACode)
    {
      return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress(string AName)
    {
      return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Class reference for TSyntSyncEdit; CreateInstance builds a new object for the given memo.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SyntaxSyncEditClassInfo : Borland.Delphi.System.ClassReference
    {
      public SyntaxSyncEditClassInfo()
      {
        FInstanceTypeHandle = typeof(TSyntSyncEdit).TypeHandle;
      }

      public virtual object CreateInstance(TCustomSyntaxMemo AOwner)
      {
        return new TSyntSyncEdit(AOwner);
      }
    }
  }

  // TSyncWord

  /// <summary>
  /// One occurrence of a synchronized word. Its EndPos is one past the position right after the
  /// word, so a caret standing just after the word still falls inside it (StartPos &lt;= Pos &lt;
  /// EndPos) and typing there extends the word.
  /// </summary>
  internal class TSyncWord : TRange
  {
    public TSyncWord(int AStartPos, int AEndPos) : base(AStartPos, AEndPos)
    {
    }
  }

  // TSyncRecord

  /// <summary>
  /// A sync range over [AStart, AEnd) of the text. It holds one group for each word that occurs
  /// more than once inside the range; a group is a list of TSyncWord, one per occurrence, in text
  /// order. Groups are kept in the order of their first occurrence.
  /// </summary>
  internal class TSyncRecord : TRange, System.IDisposable
  {
    /// <summary>
    /// Owns its groups: Delete and Dispose free them.
    /// </summary>
    internal TList FGroups;

    /// <summary>
    /// Words are runs of letters, digits and underscores; they are compared case-sensitively.
    /// A word cut by either end of the range is not taken.
    /// </summary>
    public TSyncRecord(int AStart, int AEnd, string Text) : base(AStart, AEnd)
    {
      FGroups = new TList();
      // A null text is read as empty, so no word is found and the record has no groups.
      if (Text == null)
        Text = "";
      // Scanning stops at AEnd or the text end, whichever comes first.
      int last = AEnd;
      if (last > Text.Length)
        last = Text.Length;
      System.Collections.Generic.Dictionary<string, TRangeList> found =
        new System.Collections.Generic.Dictionary<string, TRangeList>(System.StringComparer.Ordinal);
      // Lists groups in first-occurrence order.
      TList order = new TList();
      int i = AStart < 0 ? 0 : AStart;
      // A word that starts before AStart is not a whole word of the range.
      if (i > 0 && i < last && IsWordChar(Text[i - 1]))
        while (i < last && IsWordChar(Text[i]))
          i++;
      // Each pass either skips one non-word character or reads one whole word.
      while (i < last)
      {
        if (!IsWordChar(Text[i]))
        {
          i++;
          continue;
        }
        int start = i;
        // A word is read to its real end, even past last, so a word crossing AEnd is detected.
        while (i < Text.Length && IsWordChar(Text[i]))
          i++;
        // A word running past the range end is not taken, and since it is the last possible word,
        // scanning stops. Example: with AEnd = 12, a word at 10..13 ends with i = 14 > 12.
        if (i > last)
          break;
        string word = Text.Substring(start, i - start);
        TRangeList group;
        if (!found.TryGetValue(word, out group))
        {
          group = new TRangeList(false);
          found.Add(word, group);
          order.Add(group);
        }
        // i + 1 makes EndPos one past the position after the word, as TSyncWord needs.
        group.Add(new TSyncWord(start, i + 1));
      }
      // Only words seen at least twice become groups; single occurrences are freed.
      for (int g = 0; g < order.Count; g++)
      {
        TRangeList group = (TRangeList)order[g];
        if (group.Count > 1)
          FGroups.Add(group);
        else
          group.Free();
      }
      // The kept groups live on in FGroups.
      order.Free();
    }

    static bool IsWordChar(char C)
    {
      return char.IsLetterOrDigit(C) || C == '_';
    }

    public int Count
    {
      get { return FGroups.Count; }
    }

    public TRangeList this[int Index]
    {
      get { return (TRangeList)FGroups[Index]; }
    }

    /// <summary>
    /// Removes the group and frees it, so callers must not hold it afterwards.
    /// </summary>
    public void Delete(int Index)
    {
      TRangeList group = (TRangeList)FGroups[Index];
      FGroups.Delete(Index);
      group.Free();
    }

    /// <summary>
    /// FGroups is set to null after freeing, so a second Dispose does nothing.
    /// </summary>
    public virtual void Dispose()
    {
      if (FGroups != null)
      {
        for (int i = FGroups.Count - 1; i >= 0; i--)
          ((TRangeList)FGroups[i]).Free();
        FGroups.Free();
        FGroups = null;
      }
    }
  }
}
