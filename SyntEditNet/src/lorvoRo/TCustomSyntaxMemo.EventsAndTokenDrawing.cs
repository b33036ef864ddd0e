/*
 * Holds the editor control's single-handler event accessors and the static helpers that lay out
 * and paint one text element of a line at a time. Most helpers take a PaintState by reference, so
 * they share its per-line state: tab entries in TabPosList (the kind CollectTabPositions builds),
 * the measured ElemSize, the caret and pixel cache in PosBuf, and the sv_bg_color handoff between
 * DrawTokenWithTabs and FillElementBackground. Tab entries must be in place before
 * MeasureElementWidth, CountTabExtraWidth or DrawTokenWithTabs read them. FreeLineResources
 * releases the per-line lists and highlight attributes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Types;
using evriLin;
using ixteLio;

namespace lorvoRo
{
  public partial class TCustomSyntaxMemo : TCustomControl, IecTextClient, IecSyntClient
  {
    /// <summary>
    /// NoColor marks an unset colour in highlight attributes and gutter objects and resets the
    /// sv_bg_color handoff; WhiteColor is the brush colour whose fill is skipped when printing.
    /// </summary>
    private static readonly TColor NoColor = TColor.clNone;
    private static readonly TColor WhiteColor = TColor.clWhite;

    /// <summary>
    /// Runs Unit's type initializer before any member of this class is used.
    /// </summary>
    static TCustomSyntaxMemo() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

    /// <summary>
    /// The Synchronized attribute locks on this instance, so these accessors never run at the same
    /// time as another synchronized member of the same control.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGetLineNumberStringEvent get_OnGetLineNumberStr() => this.FOnGetLineNumberStr;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetLineNumberStr(TGetLineNumberStringEvent Value) => this.FOnGetLineNumberStr = Value;

    /// <summary>
    /// The event holds one handler: add replaces whatever handler is stored, and remove clears the
    /// field only when given that same delegate reference. Every event in this class follows this
    /// pattern.
    /// </summary>
    [Browsable(false)]
    public event TGetLineNumberStringEvent OnGetLineNumberStr
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnGetLineNumberStr(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnGetLineNumberStr(), value))
          this.set_OnGetLineNumberStr(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDrawTokenEvent get_OnDrawToken() => this.FOnDrawToken;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawToken(TDrawTokenEvent Value) => this.FOnDrawToken = Value;

    [Browsable(false)]
    public event TDrawTokenEvent OnDrawToken
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnDrawToken(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnDrawToken(), value))
          this.set_OnDrawToken(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLineDrawEvent get_OnBeforeLineDraw() => this.FOnBeforeLineDraw;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnBeforeLineDraw(TLineDrawEvent Value) => this.FOnBeforeLineDraw = Value;

    [Browsable(false)]
    public event TLineDrawEvent OnBeforeLineDraw
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnBeforeLineDraw(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnBeforeLineDraw(), value))
          this.set_OnBeforeLineDraw(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLineDrawEvent get_OnAfterLineDraw() => this.FOnAfterLineDraw;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAfterLineDraw(TLineDrawEvent Value) => this.FOnAfterLineDraw = Value;

    [Browsable(false)]
    public event TLineDrawEvent OnAfterLineDraw
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnAfterLineDraw(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnAfterLineDraw(), value))
          this.set_OnAfterLineDraw(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TSetBookmarkEvent get_OnSetBookmark() => this.FOnSetBookmark;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSetBookmark(TSetBookmarkEvent Value) => this.FOnSetBookmark = Value;

    [Browsable(false)]
    public event TSetBookmarkEvent OnSetBookmark
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnSetBookmark(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnSetBookmark(), value))
          this.set_OnSetBookmark(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAnimateEvent get_OnAnimate() => this.FOnAnimate;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAnimate(TAnimateEvent Value) => this.FOnAnimate = Value;

    [Browsable(false)]
    public event TAnimateEvent OnAnimate
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnAnimate(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnAnimate(), value))
          this.set_OnAnimate(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TIncSearchChangeEvent get_OnIncSearchChange() => this.FIncSearchChange;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnIncSearchChange(TIncSearchChangeEvent Value) => this.FIncSearchChange = Value;

    [Browsable(false)]
    public event TIncSearchChangeEvent OnIncSearchChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnIncSearchChange(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnIncSearchChange(), value))
          this.set_OnIncSearchChange(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TTextChangedEvent get_OnTextChanged() => this.FOnTextChanged;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnTextChanged(TTextChangedEvent Value) => this.FOnTextChanged = Value;

    [Browsable(false)]
    public event TTextChangedEvent OnTextChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnTextChanged(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnTextChanged(), value))
          this.set_OnTextChanged(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGetStyleEntryEvent get_OnGetStyleEntry() => this.FOnGetStyleEntry;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetStyleEntry(TGetStyleEntryEvent Value) => this.FOnGetStyleEntry = Value;

    [Browsable(false)]
    public event TGetStyleEntryEvent OnGetStyleEntry
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnGetStyleEntry(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnGetStyleEntry(), value))
          this.set_OnGetStyleEntry(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseEnter() => this.FOnMouseEnter;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseEnter(TNotifyEvent Value) => this.FOnMouseEnter = Value;

    [Browsable(false)]
    public event TNotifyEvent OnMouseEnter
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnMouseEnter(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnMouseEnter(), value))
          this.set_OnMouseEnter(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseLeave() => this.FOnMouseLeave;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseLeave(TNotifyEvent Value) => this.FOnMouseLeave = Value;

    [Browsable(false)]
    public event TNotifyEvent OnMouseLeave
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnMouseLeave(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnMouseLeave(), value))
          this.set_OnMouseLeave(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnFinishAnalysis() => this.FOnFinishAnalysis;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnFinishAnalysis(TNotifyEvent Value) => this.FOnFinishAnalysis = Value;

    [Browsable(false)]
    public event TNotifyEvent OnFinishAnalysis
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnFinishAnalysis(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnFinishAnalysis(), value))
          this.set_OnFinishAnalysis(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGetMouseSelMode get_OnGetMouseSelMode() => this.FOnGetMouseSelMode;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetMouseSelMode(TGetMouseSelMode Value) => this.FOnGetMouseSelMode = Value;

    [Browsable(false)]
    public event TGetMouseSelMode OnGetMouseSelMode
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnGetMouseSelMode(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnGetMouseSelMode(), value))
          this.set_OnGetMouseSelMode(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCanSyncEditEvent get_OnCanSyncEdit() => this.FOnCanSyncEdit;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCanSyncEdit(TCanSyncEditEvent Value) => this.FOnCanSyncEdit = Value;

    [Browsable(false)]
    public event TCanSyncEditEvent OnCanSyncEdit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => this.set_OnCanSyncEdit(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(this.get_OnCanSyncEdit(), value))
          this.set_OnCanSyncEdit(null);
      }
    }

    /// <summary>
    /// Shortens the next break position b.res to NextFmt only when NextFmt lies strictly between
    /// CurPos and res. With CurPos 10 and res 20, NextFmt 15 sets res to 15, while NextFmt 10 or 25
    /// leaves it at 20.
    /// </summary>
    private static void ClampNextBreak([In] ref CursorResult b, int NextFmt)
    {
      if (NextFmt <= b.CurPos || NextFmt >= b.res)
        return;
      b.res = NextFmt;
    }

    /// <summary>
    /// Each field is freed through a local object variable, then whatever FreeObject leaves in that
    /// variable is cast back into the field.
    /// </summary>
    private static void FreeLineResources([In] ref PaintState b)
    {
      object fcurStaples = b.FCurStaples;
      evriLin.Unit.FreeObject(ref fcurStaples);
      b.FCurStaples = fcurStaples as TList;
      object fcurMarkers = b.FCurMarkers;
      evriLin.Unit.FreeObject(ref fcurMarkers);
      b.FCurMarkers = fcurMarkers as TList;
      object imgList = b.ImgList;
      evriLin.Unit.FreeObject(ref imgList);
      b.ImgList = imgList as TList;
      object stlList = b.StlList;
      evriLin.Unit.FreeObject(ref stlList);
      b.StlList = stlList as TList;
      object tabPosList = b.TabPosList;
      evriLin.Unit.FreeObject(ref tabPosList);
      b.TabPosList = tabPosList as TList;
      object HA1 = b.HighlightAttr1;
      evriLin.Unit.FreeObject(ref HA1);
      b.HighlightAttr1 = HA1 as TLineHighlightAttr;
      object HA2 = b.HighlightAttr2;
      evriLin.Unit.FreeObject(ref HA2);
      b.HighlightAttr2 = HA2 as TLineHighlightAttr;
    }

    /// <summary>
    /// Adds one TTabPos per tab character, with a 1-based string Pos and a Count of display columns
    /// up to the next tab stop, and advances the running column by that Count. If NextTab(1)
    /// returned 4, a tab at column 1 would get Count 3.
    /// </summary>
    private static int CollectTabPositions([In] TCustomSyntaxMemo Self, [In] string S, TList TabPos)
    {
      int SColIndex = -1;
      int col = 0;
      int length = S != null ? S.Length : 0;
      for (int pos = 1; pos <= length; ++pos)
      {
        if (S[pos - 1] == '\t')
        {
          TTabPos info = new TTabPos();
          info.Pos = pos;
          // Computed from the running column, so each tab depends on every character before it;
          // the entries are therefore added in string order.
          info.Count = Self.TabList.NextTab(col) - col;
          TabPos.Add(info);
          col += info.Count;
        }
        else
        {
          // Records the display column of the first non-space character; -1 marks "not found
          // yet".
          if (!evriLin.Unit.IsSpaceChar(S[pos - 1]) && SColIndex == -1)
            SColIndex = col;
          ++col;
        }
      }
      // A line with no non-space character returns its full display width.
      if (SColIndex == -1)
        SColIndex = col;
      return SColIndex;
    }

    /// <summary>
    /// Sums how many columns beyond one each tab inside the 1-based range [sPos, sPos + sLen) adds.
    /// Two tabs with Counts 3 and 4 give 2 + 3 = 5.
    /// </summary>
    private static int CountTabExtraWidth([In] ref PaintState b, int sPos, int sLen)
    {
      int extra = 0;
      int count = b.TabPosList.Count;
      for (int index = 0; index < count; ++index)
      {
        TTabPos tabPos = b.TabPosList[index] as TTabPos;
        int pos = tabPos.Pos;
        if (pos >= sPos && pos < sPos + sLen)
          extra += tabPos.Count - 1;
      }
      return extra;
    }

    /// <summary>
    /// Measures the raw substring, then swaps each tab's glyph width for the width of the spaces it
    /// expands to. With a tab glyph 8 px wide, a space 7 px wide and one tab of Count 3, cx changes
    /// by -8 + 21 = +13.
    /// </summary>
    private static void MeasureElementWidth([In] ref PaintState b, int sPos, int sLen)
    {
      b.ElemSize = evriLin.Unit.ecTextExtent(b.Canvas, b.LineStr, sPos, sLen);
      int spaceCount = 0;
      int tabCount = 0;
      int count = b.TabPosList.Count;
      for (int index = 0; index < count; ++index)
      {
        TTabPos tabPos = b.TabPosList[index] as TTabPos;
        int pos = tabPos.Pos;
        if (pos >= sPos && pos < sPos + sLen)
        {
          ++tabCount;
          spaceCount += tabPos.Count;
        }
      }
      // Without a tab in range, the raw extent stands unchanged.
      if (tabCount <= 0)
        return;
      b.ElemSize.cx = b.ElemSize.cx - b.Canvas.TextWidth("\t") * tabCount + b.Canvas.TextWidth(" ") * spaceCount;
    }

    private static void SetElementLength([In] ref PaintState b, int eLen) => b.ElemLen = eLen;

    /// <summary>
    /// Only when LineNum is the last of LineInfo.LineCount does the bottom get the extra
    /// FLineSpacing, so the spacing gap is painted once per line.
    /// </summary>
    private static int GetLineBottom([In] TCustomSyntaxMemo Self, [In] ref PaintState b)
    {
      int bottom = b.LineY + b.LnHeight;
      if (b.LineNum == b.LineInfo.LineCount - 1)
        bottom += Self.FLineSpacing;
      return bottom;
    }

    /// <summary>
    /// When printing, fills with a white brush are skipped.
    /// </summary>
    private static void FillElementBackground([In] ref PaintState b, TRect Rect)
    {
      if (b.IsPrint && b.Canvas.Brush.Color == WhiteColor)
        return;
      // When the brush colour equals sv_bg_color, DrawTokenWithTabs has already filled a 3 px
      // strip here, so the fill starts 3 px further right and is dropped if that leaves nothing.
      if (b.sv_bg_color == b.Canvas.Brush.Color)
      {
        Rect.Left = Rect.Left + 3;
        if (Rect.Left > Rect.Right)
          return;
      }
      b.Canvas.FillRect(Rect);
      // Resetting sv_bg_color makes the 3 px shift apply to one fill only.
      b.sv_bg_color = NoColor;
    }

    private static void DrawElementText([In] TCustomSyntaxMemo Self, [In] ref PaintState b, [In] string S, int xp)
    {
      if (b.TransparentBack)
        b.Canvas.Brush.Style = TBrushStyle.bsClear;
      TRect rt = Borland.Vcl.Types.Unit.Rect(xp, b.LineY, xp + b.ElemSize.cx, TCustomSyntaxMemo.GetLineBottom(Self, ref b));
      // Nothing is drawn when the element's cell lies wholly outside the canvas clip region.
      if (!Borland.Vcl.Windows.Unit.RectVisible(b.Canvas.Handle, ref rt))
        return;
      int Y;
      // Places the text vertically in the line height. With LnHeight 20 and a text height of 14,
      // top gives LineY, bottom gives LineY + 6 and the default centre gives LineY + 3.
      switch (Self.FVertAlignment)
      {
        case TVertAlignment.vaTop:
          Y = b.LineY;
          break;
        case TVertAlignment.vaBottom:
          Y = b.LineY + b.LnHeight - b.ElemSize.cy;
          break;
        default:
          Y = b.LineY + (b.LnHeight - b.ElemSize.cy) / 2;
          break;
      }
      evriLin.Unit.ecTextOut(b.Canvas, xp, Y, S);
      // The band below the text is filled only with a brush that isn't clear and only when the
      // text ends above the cell bottom.
      if (b.Canvas.Brush.Style != TBrushStyle.bsClear && Y + b.ElemSize.cy < rt.Bottom)
      {
        rt.Top = Y + b.ElemSize.cy;
        b.Canvas.FillRect(rt);
      }
      // The band above the text is filled whenever the text does not start at the top of the line.
      if (Y > b.LineY)
      {
        rt.Top = b.LineY;
        rt.Bottom = Y;
        b.Canvas.FillRect(rt);
      }
    }

    /// <summary>
    /// Paints the element at LineOffset with length ElemLen, with its tabs expanded to the spaces
    /// TabPosList gives them.
    /// </summary>
    private static void DrawTokenWithTabs([In] TCustomSyntaxMemo Self, [In] ref PaintState b)
    {
      string Dest = Borland.Delphi.System.Unit.Copy(b.LineStr, b.LineOffset + 1, b.ElemLen);
      // Walks tabs from last to first, so expanding one tab never shifts the in-string position of
      // a tab still to be handled; the walk stops at the first tab before the element. With
      // LineOffset 4 and a tab at Pos 7 of Count 3, the tab at index 3 of Dest becomes three
      // spaces.
      for (int index = b.TabPosList.Count - 1; index >= 0; --index)
      {
        TTabPos tabPos = b.TabPosList[index] as TTabPos;
        if (tabPos.Pos < b.LineOffset + 1)
          break;
        if (tabPos.Pos <= b.LineOffset + b.ElemLen)
        {
          Borland.Delphi.System.Unit.Delete(ref Dest, tabPos.Pos - b.LineOffset, 1);
          Borland.Delphi.System.Unit.Insert(Borland.Delphi.System.Unit.StringOfChar(' ', tabPos.Count), ref Dest, tabPos.Pos - b.LineOffset);
        }
      }
      int leadWidth = 0;
      // A leading space whose colour matches the strip left by the previous element is filled
      // through FillElementBackground, so those 3 px are not painted twice; the space is then
      // dropped from the text and its width taken from cx.
      if ((Dest != null ? Dest.Length : 0) > 0 && Dest[0] == ' ' && b.sv_bg_color != NoColor && b.sv_bg_color == b.Canvas.Brush.Color)
      {
        leadWidth = b.Canvas.TextWidth(" ");
        TCustomSyntaxMemo.FillElementBackground(ref b, Borland.Vcl.Types.Unit.Rect(b.CharX, b.LineY, b.CharX + leadWidth, TCustomSyntaxMemo.GetLineBottom(Self, ref b)));
        b.ElemSize.cx = b.ElemSize.cx - leadWidth;
        Borland.Delphi.System.Unit.Delete(ref Dest, 1, 1);
      }
      if ((Dest != null ? Dest.Length : 0) > 0)
      {
        // When not printing and the element ends in a non-space, a 3 px strip past the text is
        // filled and the brush colour is stored in sv_bg_color, for the next element to match.
        // This happens when the end reaches SelectionLength - 1 or the next line character is a
        // space.
        if (Dest[Dest.Length - 1] != ' ' && !b.IsPrint && (b.LineOffset + b.ElemLen >= b.SelectionLength - 1 || b.LineStr[b.LineOffset + b.ElemLen + 1 - 1] == ' '))
        {
          b.sv_bg_color = b.Canvas.Brush.Color;
          b.Canvas.FillRect(Borland.Vcl.Types.Unit.Rect(b.CharX + b.ElemSize.cx + leadWidth, b.LineY, b.CharX + b.ElemSize.cx + leadWidth + 3, TCustomSyntaxMemo.GetLineBottom(Self, ref b)));
        }
        TCustomSyntaxMemo.DrawElementText(Self, ref b, Dest, b.CharX + leadWidth);
      }
      // Restores the full width, so the caller advances CharX past the leading space as well.
      b.ElemSize.cx = b.ElemSize.cx + leadWidth;
    }

    /// <summary>
    /// Returns the caret position of string position APos from PosBuf, which is cached for the rest
    /// of the paint state's life. On a miss the array is copied into one a slot longer, the result
    /// of StrPosToCaretPos is stored, and MouseCalc is left false until a pixel point is asked for.
    /// </summary>
    private static TPoint GetCachedCaretPos([In] TCustomSyntaxMemo Self, [In] ref PaintState b, int APos)
    {
      int count = b.PosBuf != null ? b.PosBuf.Length : 0;
      for (int index = 0; index < count; ++index)
      {
        if (b.PosBuf[index].Pos == APos)
          return b.PosBuf[index].CaretPos;
      }
      CaretState[] posBuf = new CaretState[count + 1];
      if (count > 0)
        Array.Copy(b.PosBuf, posBuf, count);
      b.PosBuf = posBuf;
      posBuf[count].Pos = APos;
      posBuf[count].CaretPos = Self.StrPosToCaretPos(APos);
      posBuf[count].MouseCalc = false;
      return posBuf[count].CaretPos;
    }

    private static TPoint GetCachedPixelPos([In] TCustomSyntaxMemo Self, [In] ref PaintState b, int APos)
    {
      // The same cache as GetCachedCaretPos; the client-area point of an entry is computed from
      // its caret position the first time it is asked for.
      TCustomSyntaxMemo.GetCachedCaretPos(Self, ref b, APos);
      // The call above guarantees an entry for APos exists, so this search always ends.
      int index = 0;
      while (b.PosBuf[index].Pos != APos)
        ++index;
      if (!b.PosBuf[index].MouseCalc)
      {
        b.PosBuf[index].MousePos = Self.CaretToMouse(b.PosBuf[index].CaretPos.X, b.PosBuf[index].CaretPos.Y);
        b.PosBuf[index].MouseCalc = true;
      }
      return b.PosBuf[index].MousePos;
    }

    /// <summary>
    /// Draws the border edges of each style entry in StlList that has a Style, for the element cell
    /// Rt spanning string positions SPos to EPos. A style asked for multi-line borders counts as
    /// multi-line only when its start and end caret rows differ.
    /// </summary>
    private static void DrawStyleBorders(
      [In] TCustomSyntaxMemo Self,
      [In] ref PaintState b,
      int SPos,
      int EPos,
      TRect Rt)
    {
      for (int index = 0; index != b.StlList.Count; ++index)
      {
        TStyleEntry stl = b.StlList[index] as TStyleEntry;
        if (stl.Style != null)
        {
          bool multiLine = stl.Style.MultiLineBorder;
          TPoint startPos = default(TPoint);
          TPoint endPos = default(TPoint);
          if (multiLine)
          {
            startPos = TCustomSyntaxMemo.GetCachedCaretPos(Self, ref b, stl.StartPos);
            endPos = TCustomSyntaxMemo.GetCachedCaretPos(Self, ref b, stl.EndPos);
            multiLine = startPos.Y < endPos.Y;
          }
          int inset;
          if (stl.Style.BorderTypeTop != 0)
          {
            int toX = Rt.Right;
            bool drawEdge = true;
            if (multiLine)
            {
              // A multi-line style gets no top edge when its start row is less than b.Line - 1;
              // when the two are equal, the start's pixel point decides.
              if (startPos.Y < b.Line - 1)
              {
                drawEdge = false;
              }
              else
              {
                if (startPos.Y == b.Line - 1)
                {
                  TPoint point = TCustomSyntaxMemo.GetCachedPixelPos(Self, ref b, stl.StartPos);
                  // For a cell below the start point, the top edge is dropped when the cell begins
                  // at or right of that point or lies more than one row height below it; otherwise
                  // it is cut at the point's X. With point.X 100 and Rt from 40 to 160, the edge
                  // runs from 40 to 100.
                  if (Rt.Top > point.Y)
                  {
                    int rowHeight = Self.SingleLineHeight(startPos.Y) + Self.FLineSpacing;
                    if (Rt.Left >= point.X || Rt.Top - point.Y > rowHeight)
                      drawEdge = false;
                    if (Rt.Right > point.X)
                      toX = point.X;
                  }
                }
              }
            }
            if (drawEdge)
            {
              b.Canvas.Pen.Color = stl.Style.BorderColorTop;
              // Top and left edges are inset by half the pen width rounded down, while bottom and
              // right use half rounded up, so odd widths stay inside the cell. A width of 3 gives
              // a top inset of 1 and a bottom inset of 2.
              inset = ixteLio.Unit.GetBorderLineWidth(stl.Style.BorderTypeTop) / 2;
              ixteLio.Unit.DrawBorder(b.Canvas, stl.Style.BorderTypeTop, Borland.Vcl.Types.Unit.Point(Rt.Left, Rt.Top + inset), Borland.Vcl.Types.Unit.Point(toX, Rt.Top + inset));
            }
          }
          if (stl.Style.BorderTypeBottom != 0)
          {
            int toX = Rt.Left;
            bool drawEdge = true;
            if (multiLine)
            {
              // Mirrors the top-edge rule at the end point: the bottom edge is dropped when the
              // end row is greater than b.Line + 1 and, on the row b.Line + 1, cut to start at the
              // end point's X.
              if (endPos.Y > b.Line + 1)
              {
                drawEdge = false;
              }
              else
              {
                if (endPos.Y == b.Line + 1)
                {
                  TPoint point = TCustomSyntaxMemo.GetCachedPixelPos(Self, ref b, stl.EndPos);
                  if (Rt.Top < point.Y)
                  {
                    if (Rt.Right <= point.X || point.Y - Rt.Bottom - 1 >= Self.FLineSpacing)
                      drawEdge = false;
                    if (Rt.Left < point.X)
                      toX = point.X;
                  }
                }
              }
            }
            if (drawEdge)
            {
              b.Canvas.Pen.Color = stl.Style.BorderColorBottom;
              inset = (ixteLio.Unit.GetBorderLineWidth(stl.Style.BorderTypeBottom) + 1) / 2;
              ixteLio.Unit.DrawBorder(b.Canvas, stl.Style.BorderTypeBottom, Borland.Vcl.Types.Unit.Point(toX, Rt.Bottom - inset), Borland.Vcl.Types.Unit.Point(Rt.Right, Rt.Bottom - inset));
            }
          }
          // The left edge is drawn when the style has a left border type and starts at SPos, or
          // when the style is multi-line and the cell starts at the left of Bounds.
          if (stl.Style.BorderTypeLeft != 0 && stl.StartPos == SPos || multiLine && Rt.Left == b.Bounds.Left)
          {
            b.Canvas.Pen.Color = stl.Style.BorderColorLeft;
            inset = ixteLio.Unit.GetBorderLineWidth(stl.Style.BorderTypeLeft) / 2;
            ixteLio.Unit.DrawBorder(b.Canvas, stl.Style.BorderTypeLeft, Borland.Vcl.Types.Unit.Point(Rt.Left + inset, Rt.Top), Borland.Vcl.Types.Unit.Point(Rt.Left + inset, Rt.Bottom));
          }
          // The right edge follows the same rule with EndPos, EPos and the right of Bounds.
          if (stl.Style.BorderTypeRight != 0 && stl.EndPos == EPos || multiLine && Rt.Right == b.Bounds.Right)
          {
            b.Canvas.Pen.Color = stl.Style.BorderColorRight;
            inset = (ixteLio.Unit.GetBorderLineWidth(stl.Style.BorderTypeRight) + 1) / 2;
            ixteLio.Unit.DrawBorder(b.Canvas, stl.Style.BorderTypeRight, Borland.Vcl.Types.Unit.Point(Rt.Right - inset, Rt.Top), Borland.Vcl.Types.Unit.Point(Rt.Right - inset, Rt.Bottom));
          }
        }
      }
    }

    /// <summary>
    /// Gathers two highlight sets for the line: HighlightAttr1 from the analyzer and user ranges,
    /// and HighlightAttr2 from gutter objects and then the FOnLineHighLight handler. When printing,
    /// the whole step runs only with mpLineHighlight set.
    /// </summary>
    private static void ApplyLineHighlight([In] TCustomSyntaxMemo Self, [In] ref PaintState b)
    {
      if (b.IsPrint && (Self.FPrintOptions & TSyntMemoPrintOptions.mpLineHighlight) == 0)
        return;
      TClientSyntAnalyzer syntObj = Self.SyntObj;
      syntObj?.GetLineHighlight(b.Line, ref b.HighlightAttr1.InvSel, ref b.HighlightAttr1.BackgroundColor, ref b.HighlightAttr1.ForegroundColor, b.ShowDyn);
      Self.FUserRanges.GetLineHighlight(b.Line, ref b.HighlightAttr1.InvSel, ref b.HighlightAttr1.BackgroundColor, ref b.HighlightAttr1.ForegroundColor);
      int count = Self.FLineInfos.Count;
      // Every entry in FLineInfos with a colour set writes into HighlightAttr2, so a later entry
      // overrides an earlier one, and the handler called after the loop has the final say.
      for (int index = 0; index < count; ++index)
      {
        TCustomGutterObject gutterObj = Self.FLineInfos[index] as TCustomGutterObject;
        if (gutterObj.BgColor != NoColor || gutterObj.ForeColor != NoColor)
        {
          if (gutterObj.BgColor != NoColor)
            b.HighlightAttr2.BackgroundColor = gutterObj.BgColor;
          if (gutterObj.ForeColor != NoColor)
            b.HighlightAttr2.ForegroundColor = gutterObj.ForeColor;
          b.HighlightAttr2.InvSel = gutterObj.SelInvertColors;
        }
      }
      Self.FOnLineHighLight?.Invoke(Self, b.Line, ref b.HighlightAttr2.InvSel, ref b.HighlightAttr2.BackgroundColor, ref b.HighlightAttr2.ForegroundColor);
    }

    /// <summary>
    /// With soFloatMarkers a marker's column is its Position relative to the line start CurPos;
    /// otherwise it is the caret column. A marker is drawn when it falls inside this element, or
    /// anywhere from the element start when the element ends the line.
    /// </summary>
    private static void DrawMarkers([In] ref PaintState b, [In] TCustomSyntaxMemo Self)
    {
      bool floatMarkers = (Self.FOptions & TSyntaxMemoOptions.soFloatMarkers) != 0;
      int count = b.FCurMarkers.Count;
      for (int index = 0; index < count; ++index)
      {
        TMarker marker = b.FCurMarkers[index] as TMarker;
        int markerPos = floatMarkers ? marker.Position - b.CurPos : marker.CaretPos.X;
        if (markerPos >= b.LineOffset && (b.LineEnd || markerPos < b.LineOffset + b.ElemLen))
        {
          if (markerPos == b.LineOffset)
          {
            markerPos = b.CharX;
          }
          else if (b.LineEnd)
          {
            int lineLen = b.LineStr != null ? b.LineStr.Length : 0;
            markerPos = b.CharX + Math.Max(Self.DefTextExt().cx * (markerPos - lineLen), 0);
          }
          else
          {
            // Inside the element, the marker goes after the measured prefix, plus one space width
            // for each extra column that tabs in that prefix add.
            TSize size = evriLin.Unit.ecTextExtent(b.Canvas, Borland.Delphi.System.Unit.Copy(b.LineStr, b.LineOffset + 1, markerPos - b.LineOffset), 1, -1);
            markerPos = b.CharX + size.cx + TCustomSyntaxMemo.CountTabExtraWidth(ref b, b.LineOffset + 1, markerPos - b.LineOffset) * b.Canvas.TextWidth(" ");
          }
          Self.DrawMarker(b.Canvas, markerPos, b.LineY + b.LnHeight);
        }
      }
    }
  }
}
