// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Grids unit (the draw grid), headless and
// written from the callers. A grid paints its visible cells on its canvas through DrawCell.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.Types;
using Msgs = Borland.Vcl.Messages.Msgs;
using W = Borland.Vcl.Windows.Unit;

namespace Borland.Vcl.Grids
{
  [Flags]
  public enum TGridOptions
  {
    goFixedVertLine = 1, goFixedHorzLine = 2, goVertLine = 4, goHorzLine = 8, goRangeSelect = 0x10, goDrawFocusSelected = 0x20,
    goRowSizing = 0x40, goColSizing = 0x80, goRowMoving = 0x100, goColMoving = 0x200, goEditing = 0x400, goTabs = 0x800,
    goRowSelect = 0x1000, goAlwaysShowEditor = 0x2000, goThumbTracking = 0x4000
  }
  [Flags]
  public enum TGridDrawState { gdSelected = 1, gdFocused = 2, gdFixed = 4 }

  public delegate void TDrawCellEvent(object Sender, int ACol, int ARow, TRect Rect, TGridDrawState State);
  public delegate void TSelectCellEvent(object Sender, int ACol, int ARow, ref bool CanSelect);

  /// <summary>A grid of cells: columns and rows, fixed ones first, one current cell.</summary>
  public partial class TCustomGrid : TCustomControl
  {
    internal int FColCount = 5, FRowCount = 5, FFixedCols = 1, FFixedRows = 1, FCol = 1, FRow = 1, FTopRow = 1, FLeftCol = 1;
    internal int FDefaultColWidth = 64, FDefaultRowHeight = 24;
    internal readonly Dictionary<int, int> FColWidths = new Dictionary<int, int>(), FRowHeights = new Dictionary<int, int>();
    internal TGridOptions FOptions = TGridOptions.goFixedVertLine | TGridOptions.goFixedHorzLine | TGridOptions.goVertLine |
      TGridOptions.goHorzLine | TGridOptions.goRangeSelect;
    internal Borland.Vcl.StdCtrls.TScrollStyle FScrollBars = Borland.Vcl.StdCtrls.TScrollStyle.ssBoth;

    public TCustomGrid() : this(null) { }
    public TCustomGrid(Component AOwner) : base(AOwner)
    {
      FWidth = 320; FHeight = 120;
      FTabStop = true;
      FColor = TColor.clWindow;
      FParentColor = false;
    }

    /// <summary>
    /// The VCL also lowers FixedCols to one less than the new count when the count is not above it;
    /// this stub leaves FixedCols as it was.
    /// </summary>
    public int ColCount { get => FColCount; set { FColCount = System.Math.Max(1, value); if (FCol >= FColCount) FCol = FColCount - 1; Invalidate(); } }
    public int RowCount { get => FRowCount; set { FRowCount = System.Math.Max(1, value); if (FRow >= FRowCount) FRow = FRowCount - 1; Invalidate(); } }
    public TGridOptions Options { get => FOptions; set { FOptions = value; Invalidate(); } }
    public Borland.Vcl.StdCtrls.TScrollStyle ScrollBars { get => FScrollBars; set => FScrollBars = value; }
    public int VisibleRowCount
    {
      get
      {
        int h = ClientHeight, y = 0, n = 0;
        for (int r = 0; r < FFixedRows; r++) y += get_RowHeights(r);
        for (int r = FTopRow; r < FRowCount && y + get_RowHeights(r) <= h; r++) { y += get_RowHeights(r); n++; }
        return n;
      }
    }
    public int Col { get => FCol; set => MoveCurrent(value, FRow); }
    public int Row { get => FRow; set => MoveCurrent(FCol, value); }

    public int get_ColWidths(int Index) => FColWidths.TryGetValue(Index, out int w) ? w : FDefaultColWidth;
    public void set_ColWidths(int Index, int Value) { FColWidths[Index] = Value; Invalidate(); }
    public int get_RowHeights(int Index) => FRowHeights.TryGetValue(Index, out int h) ? h : FDefaultRowHeight;

    void MoveCurrent(int ACol, int ARow)
    {
      // Out-of-range indexes are clamped to the nearest scrollable cell here, while the VCL raises
      // EInvalidGridOperation for a column or row below 0 or past the last one.
      ACol = System.Math.Max(FFixedCols, System.Math.Min(ACol, FColCount - 1));
      ARow = System.Math.Max(FFixedRows, System.Math.Min(ARow, FRowCount - 1));
      if (ACol == FCol && ARow == FRow) return;
      if (!SelectCell(ACol, ARow)) return;
      FCol = ACol; FRow = ARow;
      int visible = System.Math.Max(1, VisibleRowCount);
      if (FRow < FTopRow) FTopRow = FRow;
      else if (FRow >= FTopRow + visible) FTopRow = FRow - visible + 1;
      Invalidate();
    }

    protected internal virtual bool SelectCell(int ACol, int ARow) => true;
    /// <summary>
    /// Does nothing in this stub, where the VCL declares DrawCell abstract, so a direct TCustomGrid
    /// descendant there has to override it.
    /// </summary>
    protected internal virtual void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState) { }

    /// <summary>The rectangle of a cell in client coordinates; empty when it is scrolled away.</summary>
    public TRect CellRect(int ACol, int ARow)
    {
      int x = 0, y = 0;
      for (int c = 0; c < ACol; c++) if (c < FFixedCols || c >= FLeftCol) x += get_ColWidths(c);
      for (int r = 0; r < ARow; r++) if (r < FFixedRows || r >= FTopRow) y += get_RowHeights(r);
      if ((ACol >= FFixedCols && ACol < FLeftCol) || (ARow >= FFixedRows && ARow < FTopRow)) return new TRect(0, 0, 0, 0);
      // Cells sit edge to edge here, while the VCL leaves GridLineWidth (1 by default) between
      // cells, so its rectangles shift by that width per preceding visible cell.
      return new TRect(x, y, x + get_ColWidths(ACol), y + get_RowHeights(ARow));
    }

    /// <summary>Paints every visible cell through DrawCell.</summary>
    protected internal override void Paint()
    {
      int h = System.Math.Max(ClientHeight, FDefaultRowHeight * 2);
      // Only DrawCell is called for each cell; unlike the VCL, no grid lines are drawn for the
      // goVertLine and goHorzLine options, and the area past the last cell is not filled.
      for (int r = 0; r < FRowCount; r++)
      {
        if (r >= FFixedRows && r < FTopRow) continue;
        TRect rr = CellRect(0, r);
        if (rr.Top >= h) break;
        for (int c = 0; c < FColCount; c++)
        {
          if (c >= FFixedCols && c < FLeftCol) continue;
          TRect cr = CellRect(c, r);
          TGridDrawState st = 0;
          if (c < FFixedCols || r < FFixedRows) st |= TGridDrawState.gdFixed;
          else if ((r == FRow && ((FOptions & TGridOptions.goRowSelect) != 0 || c == FCol)))
          {
            st |= TGridDrawState.gdSelected;
            if (Focused()) st |= TGridDrawState.gdFocused;
          }
          Canvas.Brush.Color = (st & TGridDrawState.gdFixed) != 0 ? TColor.clBtnFace : Color;
          Canvas.Font.Assign(Font);
          DrawCell(c, r, cr, st);
        }
      }
    }

    [MessageMethod(Msgs.WM_KEYDOWN)]
    protected internal override void WMKeyDown(ref TWMKey Message)
    {
      if (DoKeyDown(Message)) return;
      int visible = System.Math.Max(1, VisibleRowCount);
      switch (Message.CharCode)
      {
        case W.VK_DOWN: MoveCurrent(FCol, FRow + 1); break;
        case W.VK_UP: MoveCurrent(FCol, FRow - 1); break;
        case W.VK_LEFT: MoveCurrent(FCol - 1, FRow); break;
        case W.VK_RIGHT: MoveCurrent(FCol + 1, FRow); break;
        case W.VK_NEXT: MoveCurrent(FCol, FRow + visible); break;
        case W.VK_PRIOR: MoveCurrent(FCol, FRow - visible); break;
        case W.VK_HOME: MoveCurrent(FCol, FFixedRows); break;
        case W.VK_END: MoveCurrent(FCol, FRowCount - 1); break;
      }
    }
  }

  public partial class TCustomDrawGrid : TCustomGrid
  {
    public TCustomDrawGrid() : this(null) { }
    public TCustomDrawGrid(Component AOwner) : base(AOwner) { }

    public TDrawCellEvent OnDrawCell { get; set; }
    public TSelectCellEvent OnSelectCell { get; set; }

    protected internal override void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState) => OnDrawCell?.Invoke(this, ACol, ARow, ARect, AState);
    protected internal override bool SelectCell(int ACol, int ARow)
    {
      bool can = true;
      OnSelectCell?.Invoke(this, ACol, ARow, ref can);
      return can;
    }
  }

  public partial class TDrawGrid : TCustomDrawGrid
  {
    /// <summary>The class reference of draw grids.</summary>
    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public partial class DrawGridClass : ClassReference
    {
      public static new ClassReference instance = new DrawGridClass();
      public DrawGridClass() { FInstanceTypeHandle = typeof(TDrawGrid).TypeHandle; }
      public virtual object CreateInstance(Component AOwner) => new TDrawGrid(AOwner);
    }

    public TDrawGrid() : this(null) { }
    public TDrawGrid(Component AOwner) : base(AOwner) { }
  }

  public class Unit
  {
  }
}
