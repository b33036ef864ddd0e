/*
 * Support types for the syntax memo: line highlight colours, in-text images, markers, a hint
 * window that can preview memo lines, search marks, undo steps and user ranges. TUserRanges holds
 * TUserRange items and keeps three extra lists of them, for styled, collapsible and
 * separator-bearing ranges. Each TUserRange setter adds itself to or removes itself from these
 * lists, and it caches its start and end line numbers by converting its text offsets through the
 * owning memo. The drawing queries of TUserRanges scan only the matching list, and while Active is
 * false they return their "no range" values.
 */
using System;
using Borland.Delphi.System;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Forms;
using Borland.Vcl.Controls;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Classes;
using Borland.Vcl.Messages;
using Borland.Vcl.ImgList;
using Borland.Vcl.Menus;
using Borland.Vcl.Graphics;
using Borland.Vcl.Types;
using ixteLio;
namespace lorvoRo
{
  /// <summary>
  /// Colours for one drawn line; clNone in either colour means the canvas colour is left as it is.
  /// </summary>
  class TLineHighlightAttr
  {
    public TColor BackgroundColor, ForegroundColor;
    public bool InvSel;
    public TLineHighlightAttr()
    {
      BackgroundColor = Borland.Vcl.Graphics.Unit.clNone; ForegroundColor = Borland.Vcl.Graphics.Unit.clNone; InvSel = false;
    }
    /// <summary>
    /// Outside the selection, background goes to the brush and foreground to the font. Inside the
    /// selection, nothing changes unless InvSel is set, and then the two colours are swapped:
    /// foreground becomes the brush and background becomes the font.
    /// </summary>
    public void Apply(TCanvas Canvas, bool InSel)
    {
      if (!InSel)
      {
        if (BackgroundColor != Borland.Vcl.Graphics.Unit.clNone) Canvas.Brush.Color = BackgroundColor;
        if (ForegroundColor != Borland.Vcl.Graphics.Unit.clNone) Canvas.Font.Color = ForegroundColor;
      }
      else if (InvSel)
      {
        if (ForegroundColor != Borland.Vcl.Graphics.Unit.clNone) Canvas.Brush.Color = ForegroundColor;
        if (BackgroundColor != Borland.Vcl.Graphics.Unit.clNone) Canvas.Font.Color = BackgroundColor;
      }
    }
  }
  struct CaretState
  {
    public int Pos;
    public TPoint CaretPos;
    public bool MouseCalc;
    public TPoint MousePos;
  }
  /// <summary>
  /// Each setter calls Changed(false), so the owning collection is told about every property
  /// change.
  /// </summary>
  public class TInTextImage : TCollectionItem
  {
    internal int FImageIndex;
    internal int FPosition;
    internal string FHint;
    internal void SetHint(string Value)
    {
      FHint = Value; Changed(false);
    }
    internal void SetImageIndex(int Value)
    {
      FImageIndex = Value; Changed(false);
    }
    internal void SetPosition(int Value)
    {
      FPosition = Value; Changed(false);
    }
    /// <summary>
    /// Copies through the properties, so each copied value fires Changed. A source of any other
    /// type is ignored, and the base Assign is not called.
    /// </summary>
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TInTextImage)
      {
        TInTextImage Src = (TInTextImage)Source;
        ImageIndex = Src.ImageIndex;
        Hint = Src.Hint;
        Position = Src.Position;
      }
    }
    [Browsable(true)]
    public int Position
    {
      get { return FPosition; }
      set { SetPosition(value); }
    }
    [Browsable(true)]
    public int ImageIndex
    {
      get { return FImageIndex; }
      set { SetImageIndex(value); }
    }
    [Browsable(true)]
    public string Hint
    {
      get { return FHint; }
      set { SetHint(value); }
    }
    public TInTextImage(TCollection Collection) : base(Collection) { }
  }
  /// <summary>
  /// The fields are set only from inside the assembly; the properties expose them read-only.
  /// </summary>
  public class TMarker
  {
    internal TPoint FScrollPos;
    internal TPoint FCaretPos;
    internal int FPos;
    [Browsable(false)]
    public TPoint ScrollPos { get { return FScrollPos; } }
    [Browsable(false)]
    public TPoint CaretPos { get { return FCaretPos; } }
    [Browsable(false)]
    public int Position { get { return FPos; } }
  }
  /// <summary>
  /// Hint window of the memo. Besides plain hint text it can show a span of the memo's own lines,
  /// which is how the hidden text of a collapsed range is previewed; SetLines chooses the span
  /// and ResetLines goes back to plain text.
  /// </summary>
  public class TSyntHintWindow : THintWindow
  {
    /// <summary>
    /// Null when the owner is not a TCustomSyntaxMemo. HasLines is then false, and the window
    /// behaves as a plain hint window.
    /// </summary>
    internal TCustomSyntaxMemo FMemo;
    /// <summary>
    /// A value of -1 in both bounds means no line span is set.
    /// </summary>
    internal int FFirstLine = -1;
    internal int FLastLine = -1;
    public TSyntHintWindow(Component AOwner) : base(AOwner)
    {
      FMemo = AOwner as TCustomSyntaxMemo;
    }
    public void SetLines(int FirstLine, int LastLine)
    {
      FFirstLine = FirstLine;
      FLastLine = LastLine;
    }
    public void ResetLines()
    {
      FFirstLine = -1;
      FLastLine = -1;
    }
    internal bool HasLines()
    {
      // The span is used only if its first line exists in the memo and the last is not before the
      // first. A last line past the end is allowed and is clipped by LastShownLine.
      return FMemo != null && FFirstLine >= 0 && FFirstLine < FMemo.Lines.Count && FLastLine >= FFirstLine;
    }
    internal string LineText(int Line)
    {
      string S = FMemo.Lines.get_Strings(Line);
      // A null line becomes empty, and tabs become four spaces, so measuring and drawing treat
      // them as plain spaces.
      return S == null ? "" : S.Replace("\t", "    ");
    }
    internal int LastShownLine()
    {
      // Clips the span to the memo; for example, FLastLine 50 in a 20-line memo gives 19.
      return Math.Min(FLastLine, FMemo.Lines.Count - 1);
    }
    /// <summary>
    /// With a span of lines the window is as wide as the widest of them (at most MaxWidth) and
    /// as high as all of them, in the memo's font.
    /// </summary>
    public override TRect CalcHintRect(int MaxWidth, string AHint, object AData)
    {
      if (!HasLines())
        return base.CalcHintRect(MaxWidth, AHint, AData);
      // Uses the memo's font so the measured size matches what Paint draws.
      Canvas.Font.Assign(FMemo.Font);
      int W = 0;
      for (int I = FFirstLine; I <= LastShownLine(); I++)
        W = Math.Max(W, Canvas.TextWidth(LineText(I)));
      if (MaxWidth > 0 && W > MaxWidth)
        W = MaxWidth;
      return Borland.Vcl.Types.Unit.Rect(0, 0, W + 6, (LastShownLine() - FFirstLine + 1) * Canvas.TextHeight("W") + 4);
    }
    protected internal override void Paint()
    {
      if (!HasLines())
      {
        base.Paint();
        return;
      }
      Canvas.Font.Assign(FMemo.Font);
      // Fills the text background with the window colour rather than the memo's.
      Canvas.Brush.Color = Color;
      int H = Canvas.TextHeight("W");
      for (int I = FFirstLine; I <= LastShownLine(); I++)
        Canvas.TextOut(2, 2 + (I - FFirstLine) * H, LineText(I));
    }
  }
  /// <summary>
  /// The text drawn in the bottom-right corner of the text area; none is set, so nothing shows.
  /// </summary>
  internal static class am
  {
    internal static string lb = "";
  }
  /// <summary>
  /// A highlighted search match: MarkLength characters from text offset MarkPos.
  /// </summary>
  public class TSearchMark
  {
    public int MarkPos;
    public int MarkLength;
  }
  /// <summary>
  /// One step of the undo list: an insert of InsText over DelText, or a delete of DelText, at text
  /// offset Position. Steps with the same GroupIndex are undone and redone together; CaretChanged
  /// tells whether the caret moved past the text when the step was made.
  /// </summary>
  public class TUndoRec
  {
    public TTextOperation Operation;
    public string InsText;
    public string DelText;
    public int Position;
    public bool CaretChanged;
    public int GroupIndex;
  }
  public class TUserRanges : TCollection
  {
    internal TCustomSyntaxMemo FOwner;
    internal bool FActive;
    /// <summary>
    /// Ranges with a non-empty Style, maintained by TUserRange.SetStyle and Destroy. ApplyStyles,
    /// GetRangeStyles and GetLineHighlight scan only this list.
    /// </summary>
    internal TList FFormatted;
    /// <summary>
    /// Ranges with Collapsable set, maintained by SetCollapsable; GetLineState and GetCollapsible
    /// scan it.
    /// </summary>
    internal TList FCollapsible;
    /// <summary>
    /// Ranges with non-zero LineBreaks, maintained by SetLineBreaks; GetLineBreak scans it.
    /// </summary>
    internal TList FWithSeparators;
    /// <summary>
    /// The memo is told to reformat only when there are ranges whose drawing the switch can change.
    /// </summary>
    internal void SetActive(bool Value)
    {
      FActive = Value;
      if (Count > 0)
        FOwner.FormatChanged();
    }
    internal TUserRange GetItem(int Index)
    { return base[Index] as TUserRange; }
    protected internal override void Update(TCollectionItem Item)
    {
      base.Update(Item);
      // Item changes repaint the memo only at design time.
      if ((FOwner.ComponentState & TComponentState.csDesigning) != default)
        FOwner.Invalidate();
    }
    /// <summary>
    /// Looks in the memo's user styles first, then in the syntax object's formats. It returns null
    /// if neither has the name, or if both sources are null.
    /// </summary>
    protected internal TSyntaxFormat FindStyle(string StyleName)
    {TSyntaxFormat Result = default;
      Result = null;
      if (FOwner.UserStyles != null)
        Result = FOwner.UserStyles.Styles.ItemByName(StyleName) as TSyntaxFormat;
      if (Result == null && FOwner.SyntObj != null)
        Result = FOwner.SyntObj.Owner.Formats.ItemByName(StyleName) as TSyntaxFormat;
      return Result;
    }
    protected internal override MarshalByRefObject GetOwner() { return FOwner; }
    /// <summary>
    /// The shared factory makes the base collection create TUserRange items.
    /// </summary>
    public TUserRanges(TCustomSyntaxMemo AOwner) : base(TUserRange.UserRangeFactory.SharedUserRangeFactory)
    {
      FOwner = AOwner;
      FActive = true;
      FFormatted = new TList();
      FCollapsible = new TList();
      FWithSeparators = new TList();
    }
    /// <summary>
    /// The base collection destroys its items, which leave the three index lists, before the lists
    /// are freed. The Disposed_ flag makes a repeated call do nothing.
    /// </summary>
    public override void Destroy()
    {
      if (!Disposed_)
      {
        base.Destroy();
        FFormatted.Free();
        FCollapsible.Free();
        FWithSeparators.Free();
        Disposed_ = true;
      }
    }
    public TUserRange Add()
    {
      return base.Add() as TUserRange;
    }
    /// <summary>
    /// Positions are set before Style because SetStyle resets line heights from FStartLine, which
    /// SetStartPos computes. Setting Collapsable and LineBreaks adds the new range to their lists.
    /// </summary>
    public TUserRange AddRange(int AStartPos, int AEndPos, bool ACollapsable = false, string AStyle = "", TLineBreakBound ALineBreaks = 0)
    {
      TUserRange Result = default;
      Result = Add();
      Result.StartPos = AStartPos;
      Result.EndPos = AEndPos;
      Result.Collapsable = ACollapsable;
      Result.LineBreaks = ALineBreaks;
      Result.Style = AStyle;
      return Result;
    }
    public int GetLineState(int Line)
    {int Result = default;
      TUserRange V; int i, n; int R;
      Result = -3;
      if (FActive)
      for (i = 0, n = FCollapsible.Count - 1; i <= n; ++i)
      {
        V = FCollapsible[i] as TUserRange;
        if (V.FEndLine > V.FStartLine)
        {
          if (Line == V.FStartLine)
            R = 0;
          else if (Line == V.FEndLine)
            R = -1;
          else if (Line > V.FStartLine && Line < V.FEndLine)
            R = -2;
          else
            R = -3;
          if (R > Result)
            Result = R;
        }
      }
      return Result;
    }
    /// <summary>
    /// Returns the first multi-line collapsible range, in list order, that starts on Line;
    /// otherwise null.
    /// </summary>
    public TUserRange GetCollapsible(int Line)
    {TUserRange Result = default;
      TUserRange V; int i, n;
      Result = null;
      if (FActive)
      for (i = 0, n = FCollapsible.Count - 1; i <= n; ++i)
      {
        V = FCollapsible[i] as TUserRange;
        if (Line == V.FStartLine && V.FEndLine > V.FStartLine)
        {
          return FCollapsible[i] as TUserRange;
        }
      }
      return Result;
    }
    /// <summary>
    /// A top separator belongs to the range's start line, and a bottom one to the line after its
    /// end line. The first match in list order gives the colour; the result is clNone when there is
    /// none.
    /// </summary>
    public TColor GetLineBreak(int Line)
    {TColor Result = default;
      TUserRange V; int i, n;
      Result = Borland.Vcl.Graphics.Unit.clNone;
      if (FActive)
      for (i = 0, n = FWithSeparators.Count - 1; i <= n; ++i)
      {
        V = FWithSeparators[i] as TUserRange;
        if (Line == V.FStartLine && (V.FLineBreaks & TLineBreakBound.lbTop) != 0 || Line == V.FEndLine + 1 && (V.FLineBreaks & TLineBreakBound.lbBottom) != 0)
        {
          return V.FLineBreakColor;
        }
      }
      return Result;
    }
    /// <summary>
    /// Applies the style of each styled range covering Pos, in list order, so later ranges override
    /// earlier ones. The result is the next offset where styling may change: the smallest end of an
    /// applied range or the smallest start beyond Pos. For example, with ranges 10–20 and 15–30 and
    /// Pos 12, the first is applied (giving 20), then the second's start lowers the result to 15.
    /// The result is -1 when no range bounds it.
    /// </summary>
    public int ApplyStyles(TCanvas Canvas, int Pos)
    {int Result = default;
      TUserRange V; int i, n; TSyntaxFormat FS;
      Result = int.MaxValue;
      if (FActive)
      for (i = 0, n = FFormatted.Count - 1; i <= n; ++i)
      {
        V = FFormatted[i] as TUserRange;
        if (V.StartPos <= Pos)
        {
          if (V.EndPos > Pos)
          {
            FS = FindStyle(V.FStyle);
            if (FS != null)
            {
              FOwner.ApplyStyle(Canvas, FS);
              if (V.EndPos < Result)
                Result = V.EndPos;
            }
          }
        }else if (V.StartPos < Result)
          Result = V.StartPos;
      }
      if (Result == int.MaxValue)
        Result = -1;
      return Result;
    }
    /// <summary>
    /// Walks the list from its end and adds a TStyleEntry for each covering range whose style is
    /// found. A start beyond Pos lowers the result if it is smaller. A covering, styled range sets
    /// the result to its own end, replacing any earlier value. For example, with 0–50 at index 0,
    /// 20–30 at index 1 and Pos 10, the result is first 20, then 50. It stays -1 if no range
    /// affected it.
    /// </summary>
    public int GetRangeStyles(int Pos, TList List)
    {int Result = default;
      TUserRange V; int i; TSyntaxFormat FS;
      Result = -1;
      if (FActive)
      for (i = FFormatted.Count - 1; i >= 0; --i)
      {
        V = FFormatted[i] as TUserRange;
        if (V.StartPos > Pos)
        {
          if (Result == -1 || Result > V.StartPos)
            Result = V.StartPos;
        }
        else if (Pos >= V.StartPos && Pos < V.EndPos)
        {
          FS = FindStyle(V.FStyle);
          if (FS != null)
          {
            List.Add(new TStyleEntry(FS, V.StartPos, V.EndPos, false));
            Result = V.EndPos;
          }
        }
      }
      return Result;
    }
    /// <summary>
    /// The ref values keep the caller's input unless a line-highlighting styled range spans Line;
    /// later ranges override earlier ones. Background styles leave the text colour alone, and
    /// InvSel becomes true only when a style was found.
    /// </summary>
    public void GetLineHighlight(int Line, ref bool InvSel, ref TColor bgColor, ref TColor frColor)
    {
      TUserRange V; int i, n; TSyntaxFormat FS;
      if (FActive)
      for (i = 0, n = FFormatted.Count - 1; i <= n; ++i)
      {
        V = FFormatted[i] as TUserRange;
        if (V.HighlightLines && V.StartLine <= Line && V.EndLine >= Line)
        {
          FS = FindStyle(V.Style);
          if (FS != null)
          {
            if (FS.BgColor != Borland.Vcl.Graphics.Unit.clNone)
              bgColor = FS.BgColor;
            if (FS.FormatType != ixteLio.TFormatType.ftBackGround && FS.Font.Color != Borland.Vcl.Graphics.Unit.clNone)
              frColor = FS.Font.Color;
            InvSel = true;
          }
        }
      }
    }
    /// <summary>
    /// Scans every item, not only styled ones, and picks the covering range with the greatest
    /// start, which is the innermost one. On equal starts, the first in order is kept.
    /// </summary>
    public TUserRange RangeAtPos(int Pos)
    {TUserRange Result = default;
      TUserRange R; int i, n;
      int MaxStart;
      Result = null;
      MaxStart = -1;
      if (FActive)
      for (i = 0, n = Count - 1; i <= n; ++i)
      {
        R = this[i];
        if (R.StartPos <= Pos && R.EndPos > Pos && R.StartPos > MaxStart)
        {
          MaxStart = R.StartPos;
          Result = this[i];
        }
      }
      return Result;
    }
    /// <summary>
    /// Only a range whose bounds equal the selection exactly matches; the first such range is
    /// returned.
    /// </summary>
    public TUserRange RangeAtSel(int SelStart, int SelLength)
    {TUserRange Result = default;
      TUserRange R; int i, n;
      Result = null;
      if (FActive)
      for (i = 0, n = Count - 1; i <= n; ++i)
      {
        R = this[i];
        if (R.StartPos == SelStart && R.EndPos == (SelStart + SelLength))
        {
          return this[i];
        }
      }
      return Result;
    }
    [System.Runtime.CompilerServices.IndexerName("Items")]
    [Browsable(false)]
    public TUserRange this[int Index]
    {
      get{ return GetItem(Index); }
    }
    [DefaultValue((short)(-1)), Browsable(true)]
    public bool Active
    {
      get { return FActive; }
      set { SetActive(value); }
    }
  }
  public partial class TUserRange : TCollectionItem
  {
    internal int FStartPos;
    internal int FEndPos;
    /// <summary>
    /// FStartLine and FEndLine are recomputed only when StartPos or EndPos is set.
    /// </summary>
    internal int FStartLine;
    internal int FEndLine;
    internal string FStyle;
    internal TLineBreakBound FLineBreaks;
    internal bool FCollapsable;
    internal TColor FLineBreakColor;
    internal bool FHighlightLines;
    /// <summary>
    /// List membership changes only on an actual change, so a range is never added to FCollapsible
    /// twice.
    /// </summary>
    internal void SetCollapsable(bool Value)
    {
      TUserRanges Ranges;
      if (FCollapsable != Value)
      {
        Ranges = Collection as TUserRanges;
        if (FCollapsable) Ranges.FCollapsible.Remove(this);
        else Ranges.FCollapsible.Add(this);
        FCollapsable = Value;
        Changed(false);
      }
    }
    internal void SetEndPos(int Value)
    {
      FEndPos = Value;
      // The end line is the Y of the caret point for the offset, as converted by the owning memo.
      FEndLine = ((TUserRanges)Collection).FOwner.StrPosToCaretPos(FEndPos).Y;
      Changed(false);
    }
    internal void SetLineBreaks(TLineBreakBound Value)
    {
      TUserRanges Ranges;
      if (FLineBreaks != Value)
      {
        Ranges = Collection as TUserRanges;
        // Removal happens before the update and the add after it, so the range appears at most
        // once. A change between two non-zero values moves it to the end of the list.
        if (FLineBreaks != 0) Ranges.FWithSeparators.Remove(this);
        FLineBreaks = Value;
        if (FLineBreaks != 0) Ranges.FWithSeparators.Add(this);
        Changed(false);
      }
    }
    internal void SetStartPos(int Value)
    {
      FStartPos = Value;
      FStartLine = ((TUserRanges)Collection).FOwner.StrPosToCaretPos(FStartPos).Y;
      Changed(false);
    }
    internal void SetStyle(string Value)
    {
      TUserRanges Ranges;
      // Null and empty are treated as the same style, so switching between them does nothing.
      if ((FStyle ?? "") != (Value ?? ""))
      {
        Ranges = Collection as TUserRanges;
        if (!string.IsNullOrEmpty(FStyle)) Ranges.FFormatted.Remove(this);
        FStyle = Value;
        if (!string.IsNullOrEmpty(FStyle)) Ranges.FFormatted.Add(this);
        (Collection as TUserRanges).FOwner.ResetLineHeights(false, FStartLine, -1);
        Changed(false);
      }
    }
    internal void SetLineBreakColor(TColor Value)
    {
      FLineBreakColor = Value;
      Changed(false);
    }
    /// <summary>
    /// Values outside 0..Count-1 are ignored. EndPos becomes the offset of column 0 of that line,
    /// so the range ends at the start of line Value.
    /// </summary>
    internal void SetEndLine(int Value)
    {TCustomSyntaxMemo AOwner;
      AOwner = ((TUserRanges)Collection).FOwner;
      if (Value >= 0 && Value < AOwner.Lines.Count)
        EndPos = AOwner.CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(0, Value));
    }
    internal void SetStartLine(int Value)
    {TCustomSyntaxMemo AOwner;
      AOwner = ((TUserRanges)Collection).FOwner;
      // No range check here; the offset comes from the memo's conversion of column 0 of Value.
      StartPos = AOwner.CaretPosToStrPos(Borland.Vcl.Types.Unit.Point(0, Value));
    }
    internal void SetHighlightLines(bool Value)
    {
      FHighlightLines = Value;
      Changed(false);
    }
    public TUserRange(TCollection Collection) : base(Collection)
    { FLineBreakColor = Borland.Vcl.Graphics.Unit.clBlue; }
    /// <summary>
    /// Line heights are reset only if the range had a style and the memo is not being destroyed.
    /// The range leaves all three lists before the base destroy removes it from the collection.
    /// </summary>
    public override void Destroy()
    {
      TUserRanges Ranges;
      if (!Disposed_)
      {
        Ranges = Collection as TUserRanges;
        if (Ranges.FFormatted.IndexOf(this) != -1)
        {TCustomSyntaxMemo ownerRef;
          ownerRef = ((TUserRanges)Collection).FOwner;
          if ((ownerRef.ComponentState & TComponentState.csDestroying) == default) ownerRef.ResetLineHeights(false, FStartLine, -1);
        }
        Ranges.FFormatted.Remove(this);
        Ranges.FCollapsible.Remove(this);
        Ranges.FWithSeparators.Remove(this);
        base.Destroy();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// Copies through the setters so list membership and cached lines are updated. Style is set
    /// before the positions, and HighlightLines and LineBreakColor are not copied.
    /// </summary>
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TUserRange)
      {
        TUserRange Src = (TUserRange)Source;
        LineBreaks = Src.FLineBreaks;
        Collapsable = Src.FCollapsable;
        Style = Src.FStyle;
        StartPos = Src.StartPos;
        EndPos = Src.EndPos;
      }
    }
    [DefaultValue(0), Browsable(true)]
    public int StartPos
    {
      get { return FStartPos; }
      set { SetStartPos(value); }
    }
    [DefaultValue(0), Browsable(true)]
    public int EndPos
    {
      get { return FEndPos; }
      set { SetEndPos(value); }
    }
    public int StartLine
    {
      get { return FStartLine; }
      set { SetStartLine(value); }
    }
    /// <summary>
    /// Returning false keeps StartLine out of the stream, since it is derived from StartPos;
    /// stored_EndLine does the same for EndLine.
    /// </summary>
    public bool stored_StartLine()
    {
      return false;
    }
    public int EndLine
    {
      get { return FEndLine; }
      set { SetEndLine(value); }
    }
    public bool stored_EndLine()
    {
      return false;
    }
    [Browsable(true)]
    public string Style
    {
      get { return FStyle; }
      set { SetStyle(value); }
    }
    [DefaultValue((short)0), Browsable(true)]
    public TLineBreakBound LineBreaks
    {
      get { return FLineBreaks; }
      set { SetLineBreaks(value); }
    }
    [DefaultValue(16711680), Browsable(true)]
    public TColor LineBreakColor
    {
      get { return FLineBreakColor; }
      set { SetLineBreakColor(value); }
    }
    [DefaultValue((short)0), Browsable(true)]
    public bool Collapsable
    {
      get { return FCollapsable; }
      set { SetCollapsable(value); }
    }
    [Browsable(true)]
    public bool HighlightLines
    {
      get { return FHighlightLines; }
      set { SetHighlightLines(value); }
    }
    /// <summary>
    /// The class reference of user ranges; the collection creates its items through it.
    /// </summary>
    public class UserRangeFactory : TCollectionItem.__n60825413b35711fca7359582
    {
      /// <summary>
      /// One factory instance serves every TUserRanges collection.
      /// </summary>
      public static readonly UserRangeFactory SharedUserRangeFactory = new UserRangeFactory();
      public UserRangeFactory()
      {
        FInstanceTypeHandle = typeof(TUserRange).TypeHandle;
        FClassParent = TCollectionItem.__n60825413b35711fca7359582.__nb235c1e93c71e7796b98d39c;
      }
      /// <summary>
      /// Builds each new item inside the requesting collection.
      /// </summary>
      public override object CreateInstance(TCollection Collection)
      {
        return new TUserRange(Collection);
      }
    }
  }
}
