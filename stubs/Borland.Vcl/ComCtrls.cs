// Stand-in for Borland's VCL for .NET: the Borland.Vcl.ComCtrls unit (page controls, tree and list
// views, status bars, tool bars, hot keys, up-downs, track and progress bars, rich edits), headless
// and written from the callers. Each control reports what it shows as text for the screen print.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.ImgList;
using Borland.Vcl.Menus;
using Borland.Vcl.Messages;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ToolWin;
using Borland.Vcl.Types;
using Msgs = Borland.Vcl.Messages.Msgs;
using W = Borland.Vcl.Windows.Unit;

namespace Borland.Vcl.ComCtrls
{
  [Flags]
  public enum TCustomDrawState
  {
    cdsSelected = 1, cdsGrayed = 2, cdsDisabled = 4, cdsChecked = 8, cdsFocused = 16, cdsDefault = 32,
    cdsHot = 64, cdsMarked = 128, cdsIndeterminate = 256
  }
  public enum TCustomDrawStage { cdPrePaint, cdPostPaint, cdPreErase, cdPostErase }
  public enum TItemChange { ctText, ctImage, ctState }
  public enum TViewStyle { vsIcon, vsSmallIcon, vsList, vsReport }
  public enum TStatusPanelStyle { psText, psOwnerDraw }
  public enum TStatusPanelBevel { pbNone, pbLowered, pbRaised }
  public enum TToolButtonStyle { tbsButton, tbsCheck, tbsDropDown, tbsSeparator, tbsDivider }
  public enum TTabStyle { tsTabs, tsButtons, tsFlatButtons }
  public enum TUDOrientation { udHorizontal, udVertical }
  public enum TUDBtnType { btNext, btPrev }
  public enum TTrackBarOrientation { trHorizontal, trVertical }
  public enum TProgressBarOrientation { pbHorizontal, pbVertical }
  [Flags]
  public enum THKModifiers { hkShift = 1, hkCtrl = 2, hkAlt = 4, hkExt = 8 }

  public delegate void TTabChangingEvent(object Sender, ref bool AllowChange);
  public delegate void TTVChangedEvent(object Sender, TTreeNode Node);
  public delegate void TTVChangingEvent(object Sender, TTreeNode Node, ref bool AllowChange);
  public delegate void TTVExpandedEvent(object Sender, TTreeNode Node);
  public delegate void TTVExpandingEvent(object Sender, TTreeNode Node, ref bool AllowExpansion);
  public delegate void TTVCustomDrawItemEvent(TCustomTreeView Sender, TTreeNode Node, TCustomDrawState State, ref bool DefaultDraw);
  public delegate void TLVChangeEvent(object Sender, TListItem Item, TItemChange Change);
  public delegate void TLVSelectItemEvent(object Sender, TListItem Item, bool Selected);
  public delegate void TDrawPanelEvent(TStatusBar StatusBar, TStatusPanel Panel, TRect Rect);
  public delegate void TUDClickEvent(object Sender, TUDBtnType Button);
  public delegate void TUDChangingEvent(object Sender, ref bool AllowChange);

  /// <summary>What the controls of this unit share.</summary>
  internal static class ComCtrlsHelp
  {
    internal static TCollectionItem.__n60825413b35711fca7359582 ItemClassOf(Type T)
    {
      TCollectionItem.__n60825413b35711fca7359582 c = new TCollectionItem.__n60825413b35711fca7359582();
      c.FInstanceTypeHandle = T.TypeHandle;
      return c;
    }
  }

  // ---------------------------------------------------------------- page control
  /// <summary>A page of a page control.</summary>
  public partial class TTabSheet : TWinControl
  {
    internal TPageControl FPageControl;
    internal bool FTabVisible = true, FHighlighted;
    internal int FImageIndex = -1;

    public TTabSheet() : this(null) { }
    public TTabSheet(Component AOwner) : base(AOwner)
    {
      FAlign = TAlign.alClient;
      FVisible = false;
      FControlStyle = FControlStyle | TControlStyle.csAcceptsControls;
    }

    public TNotifyEvent OnShow { get; set; }
    public TNotifyEvent OnHide { get; set; }

    public int ImageIndex { get => FImageIndex; set => FImageIndex = value; }
    public int PageIndex
    {
      get => FPageControl == null ? -1 : FPageControl.FPages.IndexOf(this);
      set
      {
        if (FPageControl == null) return;
        FPageControl.FPages.Remove(this);
        FPageControl.FPages.Insert(System.Math.Max(0, System.Math.Min(value, FPageControl.FPages.Count)), this);
      }
    }
    public int TabIndex
    {
      get
      {
        if (FPageControl == null || !FTabVisible) return -1;
        int n = 0;
        foreach (TTabSheet p in FPageControl.FPages) { if (p == this) return n; if (p.FTabVisible) n++; }
        return -1;
      }
    }

    protected internal virtual void SetPageControl(TPageControl APageControl)
    {
      if (FPageControl == APageControl) return;
      FPageControl?.RemovePage(this);
      Parent = APageControl;
      APageControl?.InsertPage(this);
    }
    protected internal override void SetParent(TWinControl AParent)
    {
      base.SetParent(AParent);
      if (AParent is TPageControl pc && FPageControl != pc) { FPageControl?.RemovePage(this); pc.InsertPage(this); }
      else if (AParent == null && FPageControl != null) FPageControl.RemovePage(this);
    }
    /// <summary>A click on the page's tab: the page control shows it as a user's pick does.</summary>
    public override void Click()
    {
      if (FPageControl != null && FPageControl.FActivePage != this) FPageControl.UserSelect(PageIndex);
      else base.Click();
    }
    protected internal virtual void DoShow() => OnShow?.Invoke(this);
    protected internal virtual void DoHide() => OnHide?.Invoke(this);
    /// <summary>
    /// The tab sheet adds no text of its own to the screen print. The page control lists the tabs
    /// instead, marking the active one.
    /// </summary>
    protected internal override void AppendScreenText(StringBuilder Sb) { }
  }

  /// <summary>A set of pages with tabs; the active page is the one shown.</summary>
  public partial class TPageControl : TWinControl
  {
    internal readonly List<TTabSheet> FPages = new List<TTabSheet>();
    internal TTabSheet FActivePage;
    internal TTabStyle FStyle;
    internal bool FMultiLine, FHotTrack;
    internal TCustomImageList FImages;

    public TPageControl() : this(null) { }
    public TPageControl(Component AOwner) : base(AOwner)
    {
      FWidth = 289; FHeight = 193;
      FTabStop = true;
      FControlStyle = TControlStyle.csDoubleClicks | TControlStyle.csOpaque;
    }

    public TNotifyEvent OnChange { get; set; }
    public TTabChangingEvent OnChanging { get; set; }

    public int PageCount => FPages.Count;
    public IndexedPages Pages => new IndexedPages(this);
    public struct IndexedPages
    {
      readonly TPageControl FOwner;
      internal IndexedPages(TPageControl AOwner) { FOwner = AOwner; }
      public TTabSheet this[int Index] => FOwner.FPages[Index];
    }
    public int ActivePageIndex
    {
      get => FActivePage == null ? -1 : FPages.IndexOf(FActivePage);
      set => SetActivePage(value >= 0 && value < FPages.Count ? FPages[value] : null);
    }
    public int TabIndex
    {
      get => FActivePage?.TabIndex ?? -1;
      set
      {
        int n = 0;
        foreach (TTabSheet p in FPages) if (p.FTabVisible) { if (n == value) { SetActivePage(p); return; } n++; }
      }
    }
    public TTabStyle Style { get => FStyle; set => FStyle = value; }
    public bool HotTrack { get => FHotTrack; set => FHotTrack = value; }
    public TCustomImageList Images { get => FImages; set => FImages = value; }

    internal void InsertPage(TTabSheet Page)
    {
      if (!FPages.Contains(Page)) FPages.Add(Page);
      Page.FPageControl = this;
      if (FActivePage == null && (ComponentState & TComponentState.csLoading) == 0) SetActivePage(Page);
      else Page.FVisible = Page == FActivePage;
      Invalidate();
    }
    internal void RemovePage(TTabSheet Page)
    {
      int i = FPages.IndexOf(Page);
      FPages.Remove(Page);
      Page.FPageControl = null;
      if (FActivePage == Page)
      {
        FActivePage = null;
        if (FPages.Count > 0) SetActivePage(FPages[System.Math.Min(System.Math.Max(0, i), FPages.Count - 1)]);
      }
      Invalidate();
    }

    protected internal virtual void SetActivePage(TTabSheet Page)
    {
      if (Page != null && Page.FPageControl != this) return;
      if (FActivePage == Page) return;
      TTabSheet old = FActivePage;
      FActivePage = Page;
      // the focus inside the page being left moves to the new page
      TWinControl focused = ParentForm()?.ActiveControl;
      bool moveFocus = old != null && focused != null && old.ContainsControl(focused);
      if (old != null) { old.Visible = false; old.DoHide(); }
      if (Page != null) { Page.Visible = true; Page.BringToFront(); Page.DoShow(); }
      if (moveFocus && Page != null) Page.SetFocus();
      Invalidate();
    }

    protected internal virtual bool CanChange()
    {
      bool allow = true;
      OnChanging?.Invoke(this, ref allow);
      return allow;
    }
    protected internal virtual void Change() => OnChange?.Invoke(this);

    /// <summary>What a user does when picking a tab: OnChanging may refuse, then the page shows and OnChange runs.</summary>
    public void UserSelect(int PageIndex)
    {
      if (PageIndex < 0 || PageIndex >= FPages.Count || FPages[PageIndex] == FActivePage) return;
      if (!CanChange()) return;
      SetActivePage(FPages[PageIndex]);
      Change();
    }

    protected internal override void Loaded()
    {
      base.Loaded();
      foreach (TTabSheet p in FPages) p.FVisible = p == FActivePage;
      if (FActivePage == null && FPages.Count > 0) SetActivePage(FPages[0]);
    }
    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove && AComponent == FImages) FImages = null;
    }
    public override TRect ClientRect
    {
      // The client area is fixed at 4 pixels in from each side and 24 from the top, whatever the
      // tab style or font. The VCL instead takes the page area from the Windows tab control, so it
      // changes with the tab height, MultiLine and Style.
      get { TRect r = base.ClientRect; return new TRect(4, 24, System.Math.Max(4, r.Right - 4), System.Math.Max(24, r.Bottom - 4)); }
    }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      StringBuilder t = new StringBuilder();
      foreach (TTabSheet p in FPages)
      {
        if (!p.FTabVisible) continue;
        if (t.Length > 0) t.Append(" | ");
        string c = ScreenLines.Strip(p.Caption);
        t.Append(p == FActivePage ? "*" + c + "*" : c);
      }
      ScreenLines.Add(Sb, this, "tabs", t.ToString());
    }
  }

  // ---------------------------------------------------------------- tree view
  /// <summary>A node of a tree view: text, data, children.</summary>
  public partial class TTreeNode : TPersistent
  {
    internal TTreeNodes FOwner;
    internal TTreeNode FParent;
    internal readonly List<TTreeNode> FItems = new List<TTreeNode>();
    internal string FText = "";
    internal object FData;
    internal int FImageIndex = -1, FSelectedIndex = -1, FStateIndex = -1, FOverlayIndex = -1;
    internal bool FExpanded, FHasChildren, FCut, FDropTarget;

    public TTreeNode(TTreeNodes AOwner) { FOwner = AOwner; }

    public TTreeNodes Owner => FOwner;
    public TCustomTreeView TreeView => FOwner?.FOwner;
    public TTreeNode Parent => FParent;
    public string Text { get => FText; set { FText = value ?? ""; TreeView?.Invalidate(); } }
    public object Data { get => FData; set => FData = value; }
    public int ImageIndex { get => FImageIndex; set => FImageIndex = value; }
    public int SelectedIndex { get => FSelectedIndex; set => FSelectedIndex = value; }
    public int StateIndex { get => FStateIndex; set => FStateIndex = value; }
    public int OverlayIndex { get => FOverlayIndex; set => FOverlayIndex = value; }
    public bool Cut { get => FCut; set => FCut = value; }
    public int Count => FItems.Count;
    public TTreeNode get_Item(int Index) => FItems[Index];
    [System.Runtime.CompilerServices.IndexerName("Nodes")]
    public TTreeNode this[int Index] => FItems[Index];
    public bool HasChildren { get => FHasChildren || FItems.Count > 0; set => FHasChildren = value; }
    public int Level { get { int n = 0; for (TTreeNode p = FParent; p != null; p = p.FParent) n++; return n; } }
    public int Index => Siblings().IndexOf(this);
    public bool Selected
    {
      get => TreeView != null && TreeView.FSelected == this;
      set { if (TreeView != null) { if (value) TreeView.Selected = this; else if (TreeView.FSelected == this) TreeView.Selected = null; } }
    }
    public bool Focused { get => Selected; set { if (value) Selected = true; } }
    public bool IsVisible
    {
      get
      {
        for (TTreeNode p = FParent; p != null; p = p.FParent) if (!p.FExpanded) return false;
        return true;
      }
    }

    internal List<TTreeNode> Siblings() => FParent != null ? FParent.FItems : FOwner.FRoots;

    public TTreeNode GetFirstChild() => FItems.Count > 0 ? FItems[0] : null;
    public TTreeNode GetNextSibling() { List<TTreeNode> s = Siblings(); int i = s.IndexOf(this); return i >= 0 && i + 1 < s.Count ? s[i + 1] : null; }
    public int IndexOf(TTreeNode Value) => FItems.IndexOf(Value);

    public void Expand(bool Recurse)
    {
      if (!FExpanded && HasChildren && TreeView != null && !TreeView.CanExpand(this)) return;
      bool was = FExpanded;
      FExpanded = true;
      if (!was) TreeView?.Expand(this);
      if (Recurse) foreach (TTreeNode c in FItems.ToArray()) c.Expand(true);
      TreeView?.Invalidate();
    }
    public void Collapse(bool Recurse)
    {
      if (FExpanded && TreeView != null && !TreeView.CanCollapse(this)) return;
      bool was = FExpanded;
      FExpanded = false;
      if (was) TreeView?.Collapse(this);
      // The tree view's lookups go through its indexer, which walks the whole tree on every call.
      if (Recurse) foreach (TTreeNode c in FItems.ToArray()) c.Collapse(true);
      TreeView?.Invalidate();
    }
    /// <summary>
    /// This sets the ancestors' expanded flags directly, so neither OnExpanding nor OnExpanded is
    /// raised here, and nothing scrolls. In the VCL, MakeVisible also scrolls the node into view.
    /// </summary>
    public void MakeVisible()
    {
      for (TTreeNode p = FParent; p != null; p = p.FParent) p.FExpanded = true;
    }
    /// <summary>
    /// The body is empty, so no label editing starts. In the VCL, EditText is a function returning
    /// a Boolean, and it opens the in-place editor on the node's text.
    /// </summary>
    public void EditText() { }
    public TRect DisplayRect(bool TextOnly)
    {
      TCustomTreeView tv = TreeView;
      if (tv == null) return new TRect(0, 0, 0, 0);
      int row = tv.VisibleNodes().IndexOf(this);
      int h = tv.RowHeight;
      int x = Level * tv.FIndent;
      return new TRect(TextOnly ? x : 0, row * h, TextOnly ? x + tv.Canvas.TextWidth(FText) + 4 : tv.ClientWidth, row * h + h);
    }

    public void DeleteChildren()
    {
      foreach (TTreeNode c in FItems.ToArray()) c.Delete();
    }
    public void Delete()
    {
      DeleteChildren();
      TCustomTreeView tv = TreeView;
      if (tv != null) tv.Delete(this);
      Siblings().Remove(this);
      if (tv != null && tv.FSelected == this) { tv.FSelected = null; tv.Change(null); }
      tv?.Invalidate();
    }
    public void Free() => Delete();
    public void MoveTo(TTreeNode Destination, TNodeAttachMode Mode)
    {
      if (Destination == this) return;
      Siblings().Remove(this);
      switch (Mode)
      {
        case TNodeAttachMode.naAddChild:
        case TNodeAttachMode.naAddChildFirst:
          FParent = Destination;
          if (Destination == null) { if (Mode == TNodeAttachMode.naAddChild) FOwner.FRoots.Add(this); else FOwner.FRoots.Insert(0, this); }
          else if (Mode == TNodeAttachMode.naAddChild) Destination.FItems.Add(this); else Destination.FItems.Insert(0, this);
          break;
        default:
          FParent = Destination?.FParent;
          List<TTreeNode> s = Destination == null ? FOwner.FRoots : Destination.Siblings();
          if (Mode == TNodeAttachMode.naAdd) s.Add(this);
          else if (Mode == TNodeAttachMode.naAddFirst) s.Insert(0, this);
          else s.Insert(System.Math.Max(0, s.IndexOf(Destination)), this);
          break;
      }
      TreeView?.Invalidate();
    }
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TTreeNode n)
      {
        Text = n.Text; Data = n.Data; ImageIndex = n.ImageIndex; SelectedIndex = n.SelectedIndex;
        StateIndex = n.StateIndex; OverlayIndex = n.OverlayIndex; HasChildren = n.HasChildren;
      }
      else base.Assign(Source);
    }
  }

  public enum TNodeAttachMode { naAdd, naAddFirst, naAddChild, naAddChildFirst, naInsert }

  /// <summary>The nodes of a tree view.</summary>
  public partial class TTreeNodes : TPersistent
  {
    internal TCustomTreeView FOwner;
    internal readonly List<TTreeNode> FRoots = new List<TTreeNode>();
    internal int FUpdateCount;

    public TTreeNodes(TCustomTreeView AOwner) { FOwner = AOwner; }

    public TCustomTreeView Owner => FOwner;
    internal List<TTreeNode> AllNodes()
    {
      List<TTreeNode> l = new List<TTreeNode>();
      void Walk(List<TTreeNode> Nodes) { foreach (TTreeNode n in Nodes) { l.Add(n); Walk(n.FItems); } }
      Walk(FRoots);
      return l;
    }
    public int Count => AllNodes().Count;
    public TTreeNode get_Item(int Index) => AllNodes()[Index];
    [System.Runtime.CompilerServices.IndexerName("Nodes")]
    public TTreeNode this[int Index] => get_Item(Index);

    TTreeNode NewNode(string S, object Ptr)
    {
      TTreeNode n = FOwner != null ? FOwner.CreateNode() : new TTreeNode(this);
      n.FOwner = this;
      n.FText = S ?? "";
      n.FData = Ptr;
      return n;
    }
    TTreeNode Attach(TTreeNode Node, TTreeNode Relative, TNodeAttachMode Mode)
    {
      switch (Mode)
      {
        case TNodeAttachMode.naAddChild:
        case TNodeAttachMode.naAddChildFirst:
          Node.FParent = Relative;
          List<TTreeNode> c = Relative == null ? FRoots : Relative.FItems;
          if (Mode == TNodeAttachMode.naAddChild) c.Add(Node); else c.Insert(0, Node);
          break;
        default:
          Node.FParent = Relative?.FParent;
          List<TTreeNode> s = Relative == null ? FRoots : Relative.Siblings();
          if (Mode == TNodeAttachMode.naAdd) s.Add(Node);
          else if (Mode == TNodeAttachMode.naAddFirst) s.Insert(0, Node);
          else s.Insert(Relative == null ? 0 : System.Math.Max(0, s.IndexOf(Relative)), Node);
          break;
      }
      FOwner?.Added(Node);
      if (FUpdateCount == 0) FOwner?.Invalidate();
      return Node;
    }

    public TTreeNode Add(TTreeNode Sibling, string S) => Attach(NewNode(S, null), Sibling, TNodeAttachMode.naAdd);
    public TTreeNode AddObject(TTreeNode Sibling, string S, object Ptr) => Attach(NewNode(S, Ptr), Sibling, TNodeAttachMode.naAdd);
    public TTreeNode AddChild(TTreeNode Parent, string S) => Attach(NewNode(S, null), Parent, TNodeAttachMode.naAddChild);
    public TTreeNode AddChildObject(TTreeNode Parent, string S, object Ptr) => Attach(NewNode(S, Ptr), Parent, TNodeAttachMode.naAddChild);
    public TTreeNode Insert(TTreeNode Sibling, string S) => Attach(NewNode(S, null), Sibling, TNodeAttachMode.naInsert);
    public TTreeNode InsertObject(TTreeNode Sibling, string S, object Ptr) => Attach(NewNode(S, Ptr), Sibling, TNodeAttachMode.naInsert);
    public TTreeNode GetFirstNode() => FRoots.Count > 0 ? FRoots[0] : null;
    public void Delete(TTreeNode Node) => Node?.Delete();
    public void Clear()
    {
      foreach (TTreeNode n in FRoots.ToArray()) n.Delete();
      FRoots.Clear();
    }
    public void BeginUpdate() => FUpdateCount++;
    public void EndUpdate()
    {
      if (FUpdateCount > 0) FUpdateCount--;
      if (FUpdateCount == 0) FOwner?.Invalidate();
    }
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TTreeNodes src)
      {
        BeginUpdate();
        try
        {
          Clear();
          void Copy(List<TTreeNode> From, TTreeNode To)
          {
            foreach (TTreeNode n in From)
            {
              TTreeNode c = AddChild(To, n.Text);
              c.Assign(n);
              Copy(n.FItems, c);
            }
          }
          Copy(src.FRoots, null);
        }
        finally { EndUpdate(); }
      }
      else base.Assign(Source);
    }
  }

  /// <summary>A tree view: nodes drawn as an indented list, one selected.</summary>
  public partial class TCustomTreeView : TWinControl
  {
    internal TTreeNodes FTreeNodes;
    internal TTreeNode FSelected;
    internal TCanvas FCanvas;
    internal TCustomImageList FImages, FStateImages;
    internal int FIndent = 19;
    internal bool FReadOnly, FHideSelection = true, FShowLines = true, FShowRoot = true, FShowButtons = true,
      FRowSelect, FAutoExpand, FHotTrack, FRightClickSelect, FMultiSelect, FToolTips = true;
    internal TBorderStyle FBorderStyle = TBorderStyle.bsSingle;

    public TCustomTreeView() : this(null) { }
    public TCustomTreeView(Component AOwner) : base(AOwner)
    {
      FWidth = 121; FHeight = 97;
      FTabStop = true;
      FColor = TColor.clWindow;
      FParentColor = false;
      FTreeNodes = CreateNodes();
      FCanvas = new TControlCanvas(this);
    }

    public TTVChangedEvent OnChange { get; set; }
    public TTVChangingEvent OnChanging { get; set; }
    public TTVExpandedEvent OnExpanded { get; set; }
    public TTVExpandedEvent OnCollapsed { get; set; }
    public TTVExpandingEvent OnExpanding { get; set; }
    public TTVExpandingEvent OnCollapsing { get; set; }
    public TTVExpandedEvent OnDeletion { get; set; }
    public TTVExpandedEvent OnAddition { get; set; }
    public TTVCustomDrawItemEvent OnCustomDrawItem { get; set; }

    public TTreeNodes Items { get => FTreeNodes; set => FTreeNodes.Assign(value); }
    public TCanvas Canvas => FCanvas;
    public TTreeNode Selected { get => FSelected; set => Select(value); }
    /// <summary>
    /// The getter returns the first root rather than the topmost row on screen, and the setter
    /// ignores its value. In the VCL, setting TopItem scrolls the tree so that the node is at the
    /// top.
    /// </summary>
    public TTreeNode TopItem { get => FTreeNodes.GetFirstNode(); set { } }
    public TCustomImageList Images { get => FImages; set => FImages = value; }
    public TCustomImageList StateImages { get => FStateImages; set => FStateImages = value; }
    public int Indent { get => FIndent; set => FIndent = value; }
    public bool ReadOnly { get => FReadOnly; set => FReadOnly = value; }
    public bool HideSelection { get => FHideSelection; set => FHideSelection = value; }
    public bool RowSelect { get => FRowSelect; set => FRowSelect = value; }
    public bool HotTrack { get => FHotTrack; set => FHotTrack = value; }
    public bool MultiSelect { get => FMultiSelect; set => FMultiSelect = value; }
    public TBorderStyle BorderStyle { get => FBorderStyle; set => FBorderStyle = value; }
    internal int RowHeight => System.Math.Max(16, FCanvas.TextHeight("Wg"));

    protected internal virtual TTreeNodes CreateNodes() => new TTreeNodes(this);
    protected internal virtual TTreeNode CreateNode() => new TTreeNode(FTreeNodes);

    internal void Select(TTreeNode Node)
    {
      if (Node == FSelected) return;
      if (!CanChange(Node)) return;
      FSelected = Node;
      Node?.MakeVisible();
      Invalidate();
      Change(Node);
    }

    protected internal virtual bool CanChange(TTreeNode Node)
    {
      bool allow = true;
      OnChanging?.Invoke(this, Node, ref allow);
      return allow;
    }
    protected internal virtual void Change(TTreeNode Node) => OnChange?.Invoke(this, Node);
    protected internal virtual bool CanExpand(TTreeNode Node)
    {
      bool allow = true;
      OnExpanding?.Invoke(this, Node, ref allow);
      return allow;
    }
    protected internal virtual bool CanCollapse(TTreeNode Node)
    {
      bool allow = true;
      OnCollapsing?.Invoke(this, Node, ref allow);
      return allow;
    }
    protected internal virtual void Expand(TTreeNode Node) => OnExpanded?.Invoke(this, Node);
    protected internal virtual void Collapse(TTreeNode Node) => OnCollapsed?.Invoke(this, Node);
    protected internal virtual void Delete(TTreeNode Node) => OnDeletion?.Invoke(this, Node);
    protected internal virtual void Added(TTreeNode Node) => OnAddition?.Invoke(this, Node);
    protected internal virtual bool CustomDrawItem(TTreeNode Node, TCustomDrawState State, TCustomDrawStage Stage, ref bool PaintImages)
    {
      bool def = true;
      if (Stage == TCustomDrawStage.cdPrePaint) OnCustomDrawItem?.Invoke(this, Node, State, ref def);
      return def;
    }

    public void FullExpand() { foreach (TTreeNode n in FTreeNodes.FRoots.ToArray()) n.Expand(true); }
    public void FullCollapse() { foreach (TTreeNode n in FTreeNodes.FRoots.ToArray()) n.Collapse(true); }
    public void AlphaSort() => SortNodes(FTreeNodes.FRoots);
    void SortNodes(List<TTreeNode> L)
    {
      L.Sort((a, b) => string.Compare(a.FText, b.FText, StringComparison.CurrentCultureIgnoreCase));
      foreach (TTreeNode n in L) SortNodes(n.FItems);
      Invalidate();
    }

    internal List<TTreeNode> VisibleNodes()
    {
      List<TTreeNode> l = new List<TTreeNode>();
      void Walk(List<TTreeNode> Nodes) { foreach (TTreeNode n in Nodes) { l.Add(n); if (n.FExpanded) Walk(n.FItems); } }
      Walk(FTreeNodes.FRoots);
      return l;
    }

    /// <summary>Paints the visible nodes, indented by level, after OnCustomDrawItem had its say.</summary>
    internal void PaintNodes()
    {
      FCanvas.Texts.Clear();
      FCanvas.Font.Assign(Font);
      FCanvas.Brush.Color = Color;
      int y = 0, h = RowHeight;
      foreach (TTreeNode n in VisibleNodes())
      {
        TCustomDrawState st = n == FSelected ? TCustomDrawState.cdsSelected : 0;
        bool images = true;
        if (CustomDrawItem(n, st, TCustomDrawStage.cdPrePaint, ref images))
        {
          string mark = n.HasChildren ? (n.FExpanded ? "- " : "+ ") : "  ";
          // Each level indents by the width of two spaces, not by Indent. The text starts with ">"
          // for the selected node and "+ " or "- " for a node with children, so the screen print
          // shows the selection and which nodes are expanded.
          FCanvas.TextOut(n.Level * FCanvas.TextWidth("  "), y, (n == FSelected ? ">" : " ") + mark + n.FText);
        }
        y += h;
      }
    }
    [MessageMethod(Msgs.WM_PAINT)]
    protected internal override void WMPaint(ref TWMPaint Message) => PaintNodes();

    [MessageMethod(Msgs.WM_KEYDOWN)]
    protected internal override void WMKeyDown(ref TWMKey Message)
    {
      if (DoKeyDown(Message)) return;
      List<TTreeNode> v = VisibleNodes();
      int i = FSelected == null ? -1 : v.IndexOf(FSelected);
      switch (Message.CharCode)
      {
        case W.VK_DOWN: if (i + 1 < v.Count) Select(v[i + 1]); break;
        case W.VK_UP: if (i > 0) Select(v[i - 1]); break;
        case W.VK_RIGHT: if (FSelected != null) FSelected.Expand(false); break;
        case W.VK_LEFT: if (FSelected != null) { if (FSelected.FExpanded) FSelected.Collapse(false); else if (FSelected.FParent != null) Select(FSelected.FParent); } break;
        case W.VK_HOME: if (v.Count > 0) Select(v[0]); break;
        case W.VK_END: if (v.Count > 0) Select(v[v.Count - 1]); break;
      }
    }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      Sb.Append('[').Append(Name).Append("] tree:\n");
      PaintNodes();
      foreach (string l in FCanvas.RenderText().Split('\n')) if (l.Length > 0) Sb.Append("  ").Append(l).Append('\n');
    }
  }

  public partial class TTreeView : TCustomTreeView
  {
    public TTreeView() : this(null) { }
    public TTreeView(Component AOwner) : base(AOwner) { }
  }

  // ---------------------------------------------------------------- list view
  public partial class TListColumn : TCollectionItem
  {
    public TListColumn() { }
    public TListColumn(TCollection Collection) : base(Collection) { }
    public string Caption { get; set; } = "";
    public int Width { get; set; } = 50;
    public TAlignment Alignment { get; set; }
    public bool AutoSize { get; set; }
    protected internal override string GetDisplayName() => Caption != "" ? Caption : base.GetDisplayName();
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TListColumn c) { Caption = c.Caption; Width = c.Width; Alignment = c.Alignment; AutoSize = c.AutoSize; }
      else base.Assign(Source);
    }
  }

  public partial class TListColumns : TCollection
  {
    internal readonly TCustomListView FOwner;
    public TListColumns(TCustomListView AOwner) : base(ComCtrlsHelp.ItemClassOf(typeof(TListColumn))) { FOwner = AOwner; }
    protected internal override MarshalByRefObject GetOwner() => FOwner;
    public new TListColumn Add() => (TListColumn)base.Add();
    public new TListColumn this[int Index] => (TListColumn)get_Items(Index);
    public new TListColumn get_Items(int Index) => (TListColumn)base.get_Items(Index);
  }

  /// <summary>An item of a list view: a caption, sub-items, data, check and selection.</summary>
  public partial class TListItem : TPersistent
  {
    internal TListItems FOwner;
    internal string FCaption = "";
    internal TStrings FSubItems;
    internal object FData;
    internal bool FChecked, FSelected, FFocused;
    internal int FImageIndex = -1, FStateIndex = -1;

    public TListItem(TListItems AOwner)
    {
      FOwner = AOwner;
      TStringList l = new TStringList();
      l.OnChange = s => Changed(TItemChange.ctText);
      FSubItems = l;
    }

    public TListItems Owner => FOwner;
    public TCustomListView ListView => FOwner?.FOwner;
    public string Caption { get => FCaption; set { FCaption = value ?? ""; Changed(TItemChange.ctText); } }
    public TStrings SubItems { get => FSubItems; set => FSubItems.Assign(value); }
    public object Data { get => FData; set => FData = value; }
    public int ImageIndex { get => FImageIndex; set { FImageIndex = value; Changed(TItemChange.ctImage); } }
    public int StateIndex { get => FStateIndex; set => FStateIndex = value; }
    public int Index => FOwner == null ? -1 : FOwner.FItems.IndexOf(this);
    public bool Checked
    {
      get => FChecked;
      set { if (FChecked != value) { FChecked = value; Changed(TItemChange.ctState); } }
    }
    public bool Selected
    {
      get => FSelected;
      set
      {
        if (FSelected == value) return;
        TCustomListView lv = ListView;
        if (value && lv != null && !lv.FMultiSelect)
          foreach (TListItem i in FOwner.FItems) if (i != this && i.FSelected) { i.FSelected = false; lv.DoSelectItem(i, false); i.Changed(TItemChange.ctState); }
        FSelected = value;
        if (value) FFocused = true;
        lv?.DoSelectItem(this, value);
        Changed(TItemChange.ctState);
      }
    }
    public bool Focused { get => FFocused; set => FFocused = value; }

    internal void Changed(TItemChange Change)
    {
      TCustomListView lv = ListView;
      if (lv == null || FOwner.FUpdateCount > 0 || !FOwner.FItems.Contains(this)) return;
      lv.Change(this, Change);
      lv.Invalidate();
    }
    public void Delete() => FOwner?.Delete(Index);
    public void Free() => Delete();
    /// <summary>
    /// The body is empty, so the list view does not scroll to the item. In the VCL, MakeVisible
    /// scrolls the item into view, and PartialOK decides whether a partly visible item is enough.
    /// </summary>
    public void MakeVisible(bool PartialOK) { }
    public TRect DisplayRect(TDisplayCode Code)
    {
      int h = ListView?.RowHeight ?? 16;
      // The full row for the item's index is returned whatever Code is. In the VCL, drIcon and
      // drLabel give only the icon or label part of the item, and icon views place items in a grid
      // rather than in rows.
      return new TRect(0, Index * h, ListView?.ClientWidth ?? 0, Index * h + h);
    }
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TListItem i) { Caption = i.Caption; SubItems = i.SubItems; Data = i.Data; ImageIndex = i.ImageIndex; Checked = i.Checked; }
      else base.Assign(Source);
    }
  }

  public enum TDisplayCode { drBounds, drIcon, drLabel, drSelectBounds }

  public partial class TListItems : TPersistent
  {
    internal readonly TCustomListView FOwner;
    internal readonly List<TListItem> FItems = new List<TListItem>();
    internal int FUpdateCount;

    public TListItems(TCustomListView AOwner) { FOwner = AOwner; }
    public TCustomListView Owner => FOwner;
    public int Count => FItems.Count;
    public TListItem get_Item(int Index) => FItems[Index];
    [System.Runtime.CompilerServices.IndexerName("ItemsIndexer")]
    public TListItem this[int Index] => FItems[Index];
    public TListItem Add()
    {
      TListItem i = new TListItem(this);
      FItems.Add(i);
      FOwner?.Invalidate();
      return i;
    }
    public TListItem Insert(int Index)
    {
      TListItem i = new TListItem(this);
      FItems.Insert(Index, i);
      FOwner?.Invalidate();
      return i;
    }
    public void Delete(int Index)
    {
      TListItem i = FItems[Index];
      FOwner?.Delete(i);
      FItems.RemoveAt(Index);
      i.FOwner = null;
      FOwner?.Invalidate();
    }
    public void Clear()
    {
      while (FItems.Count > 0) Delete(FItems.Count - 1);
    }
    public int IndexOf(TListItem Value) => FItems.IndexOf(Value);
    public void BeginUpdate() => FUpdateCount++;
    public void EndUpdate()
    {
      if (FUpdateCount > 0) FUpdateCount--;
      if (FUpdateCount == 0) FOwner?.Invalidate();
    }
  }

  /// <summary>A list view: items with captions and sub-items, as rows.</summary>
  public partial class TCustomListView : TWinControl
  {
    internal TListItems FListItems;
    internal TListColumns FColumns;
    internal TViewStyle FViewStyle = TViewStyle.vsIcon;
    internal bool FMultiSelect, FCheckboxes, FReadOnly, FRowSelect, FHideSelection = true, FGridLines, FShowColumnHeaders = true;
    internal TCustomImageList FLargeImages, FSmallImages, FStateImages;
    internal TCanvas FCanvas;

    public TCustomListView() : this(null) { }
    public TCustomListView(Component AOwner) : base(AOwner)
    {
      FWidth = 250; FHeight = 150;
      FTabStop = true;
      FColor = TColor.clWindow;
      FParentColor = false;
      FListItems = new TListItems(this);
      FColumns = new TListColumns(this);
      FCanvas = new TControlCanvas(this);
    }

    public TLVChangeEvent OnChange { get; set; }
    public TLVSelectItemEvent OnSelectItem { get; set; }
    /// <summary>
    /// OnDeletion here has a TLVChangeEvent signature, and Delete always passes ctState as the
    /// third argument. The VCL's OnDeletion is a TLVDeletedEvent with just Sender and Item.
    /// </summary>
    public TLVChangeEvent OnDeletion { get; set; }

    /// <summary>
    /// The setter ignores its value. In the VCL, assigning Items copies the given items into the
    /// list view.
    /// </summary>
    public TListItems Items { get => FListItems; set { } }
    public TListColumns Columns { get => FColumns; set => FColumns.Assign(value); }
    public TCanvas Canvas => FCanvas;
    public TViewStyle ViewStyle { get => FViewStyle; set { FViewStyle = value; Invalidate(); } }
    public bool MultiSelect { get => FMultiSelect; set => FMultiSelect = value; }
    public bool Checkboxes { get => FCheckboxes; set => FCheckboxes = value; }
    public bool ReadOnly { get => FReadOnly; set => FReadOnly = value; }
    public bool RowSelect { get => FRowSelect; set => FRowSelect = value; }
    public bool HideSelection { get => FHideSelection; set => FHideSelection = value; }
    public TCustomImageList StateImages { get => FStateImages; set => FStateImages = value; }
    internal int RowHeight => System.Math.Max(16, FCanvas.TextHeight("Wg"));

    public TListItem Selected
    {
      get { foreach (TListItem i in FListItems.FItems) if (i.FSelected) return i; return null; }
      set
      {
        foreach (TListItem i in FListItems.FItems.ToArray()) if (i != value && i.FSelected) i.Selected = false;
        if (value != null) value.Selected = true;
      }
    }
    public int ItemIndex
    {
      get => Selected?.Index ?? -1;
      set => Selected = value >= 0 && value < FListItems.Count ? FListItems[value] : null;
    }
    public int SelCount { get { int n = 0; foreach (TListItem i in FListItems.FItems) if (i.FSelected) n++; return n; } }
    public TListItem ItemFocused
    {
      get { foreach (TListItem i in FListItems.FItems) if (i.FFocused) return i; return null; }
      set { foreach (TListItem i in FListItems.FItems) i.FFocused = i == value; }
    }
    public TListItem TopItem => FListItems.Count > 0 ? FListItems[0] : null;

    public TListItem GetItemAt(int X, int Y)
    {
      // Rows are assumed in every view style, with a header row only in report view. In the VCL,
      // icon and small-icon views lay items out in a grid, so a point maps to an item by its
      // column as well.
      int top = FViewStyle == TViewStyle.vsReport && FShowColumnHeaders ? RowHeight : 0;
      int i = Y < top ? -1 : (Y - top) / RowHeight;
      return i >= 0 && i < FListItems.Count ? FListItems[i] : null;
    }
    public void ClearSelection() { foreach (TListItem i in FListItems.FItems.ToArray()) i.Selected = false; }
    public void SelectAll() { if (FMultiSelect) foreach (TListItem i in FListItems.FItems.ToArray()) i.Selected = true; }
    public void AlphaSort()
    {
      FListItems.FItems.Sort((a, b) => string.Compare(a.FCaption, b.FCaption, StringComparison.CurrentCultureIgnoreCase));
      Invalidate();
    }

    protected internal virtual void Change(TListItem Item, TItemChange Change) => OnChange?.Invoke(this, Item, Change);
    protected internal virtual void Delete(TListItem Item) => OnDeletion?.Invoke(this, Item, TItemChange.ctState);
    internal void DoSelectItem(TListItem Item, bool Selected) => OnSelectItem?.Invoke(this, Item, Selected);

    [MessageMethod(Msgs.WM_KEYDOWN)]
    protected internal override void WMKeyDown(ref TWMKey Message)
    {
      if (DoKeyDown(Message)) return;
      int i = ItemIndex;
      switch (Message.CharCode)
      {
        case W.VK_DOWN: if (i + 1 < FListItems.Count) ItemIndex = i + 1; break;
        case W.VK_UP: if (i > 0) ItemIndex = i - 1; break;
        case W.VK_SPACE: if (FCheckboxes && Selected != null) Selected.Checked = !Selected.Checked; break;
      }
    }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      Sb.Append('[').Append(Name).Append("] list view:\n");
      foreach (TListItem i in FListItems.FItems)
      {
        Sb.Append(i.FSelected ? "  > " : "    ");
        if (FCheckboxes) Sb.Append(i.FChecked ? "[x] " : "[ ] ");
        Sb.Append(i.FCaption);
        if (FViewStyle == TViewStyle.vsReport) for (int n = 0; n < i.FSubItems.Count; n++) Sb.Append(" | ").Append(i.FSubItems.get_Strings(n));
        Sb.Append('\n');
      }
    }
  }

  public partial class TListView : TCustomListView
  {
    public TListView() : this(null) { }
    public TListView(Component AOwner) : base(AOwner) { }
  }

  // ---------------------------------------------------------------- status bar
  public partial class TStatusPanel : TCollectionItem
  {
    internal string FText = "";
    internal int FWidth = 50;
    internal TAlignment FAlignment;
    internal TStatusPanelStyle FStyle;
    internal TStatusPanelBevel FBevel = TStatusPanelBevel.pbLowered;

    public TStatusPanel() { }
    public TStatusPanel(TCollection Collection) : base(Collection) { }

    public string Text { get => FText; set { if (FText != value) { FText = value ?? ""; Changed(false); } } }
    public int Width { get => FWidth; set { FWidth = value; Changed(true); } }
    public TAlignment Alignment { get => FAlignment; set { FAlignment = value; Changed(false); } }
    public TStatusPanelStyle Style { get => FStyle; set { FStyle = value; Changed(false); } }
    public TStatusPanelBevel Bevel { get => FBevel; set { FBevel = value; Changed(false); } }
    protected internal override string GetDisplayName() => FText != "" ? FText : base.GetDisplayName();
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TStatusPanel p) { Text = p.Text; Width = p.Width; Alignment = p.Alignment; Style = p.Style; Bevel = p.Bevel; }
      else base.Assign(Source);
    }
  }

  public partial class TStatusPanels : TCollection
  {
    internal readonly TStatusBar FStatusBar;
    public TStatusPanels(TStatusBar StatusBar) : base(ComCtrlsHelp.ItemClassOf(typeof(TStatusPanel))) { FStatusBar = StatusBar; }
    protected internal override MarshalByRefObject GetOwner() => FStatusBar;
    protected internal override void Update(TCollectionItem Item) => FStatusBar?.Invalidate();
    public new TStatusPanel Add() => (TStatusPanel)base.Add();
    public new TStatusPanel this[int Index] { get => (TStatusPanel)base.get_Items(Index); set => base.set_Items(Index, value); }
    public new TStatusPanel get_Items(int Index) => (TStatusPanel)base.get_Items(Index);
  }

  /// <summary>A status bar: its panels' texts, or the simple text when SimplePanel is set.</summary>
  public partial class TStatusBar : TWinControl
  {
    internal TStatusPanels FPanels;
    internal bool FSimplePanel, FSizeGrip = true, FAutoHint, FUseSystemFont = true;
    internal string FSimpleText = "";
    internal TCanvas FCanvas;

    public TStatusBar() : this(null) { }
    public TStatusBar(Component AOwner) : base(AOwner)
    {
      FHeight = 19;
      FAlign = TAlign.alBottom;
      FPanels = new TStatusPanels(this);
      FCanvas = new TControlCanvas(this);
    }

    public TDrawPanelEvent OnDrawPanel { get; set; }
    public TNotifyEvent OnHint { get; set; }

    public TStatusPanels Panels { get => FPanels; set => FPanels.Assign(value); }
    public TCanvas Canvas => FCanvas;
    public bool SimplePanel { get => FSimplePanel; set { FSimplePanel = value; Invalidate(); } }

    protected internal virtual void DrawPanel(TStatusPanel Panel, TRect Rect) => OnDrawPanel?.Invoke(this, Panel, Rect);

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      if (FSimplePanel) { ScreenLines.Add(Sb, this, "status", FSimpleText); return; }
      StringBuilder t = new StringBuilder();
      for (int i = 0; i < FPanels.Count; i++)
      {
        if (i > 0) t.Append(" | ");
        t.Append(FPanels.get_Items(i).Text);
      }
      ScreenLines.Add(Sb, this, "status", t.ToString());
    }
  }

  // ---------------------------------------------------------------- tool bar
  /// <summary>A button of a tool bar; a check button keeps Down, a grouped one releases the others of its group.</summary>
  public partial class TToolButton : TGraphicControl
  {
    internal TToolButtonStyle FStyle;
    internal int FImageIndex = -1;
    internal bool FDown, FGrouped, FAllowAllUp, FMarked, FIndeterminate, FWrap, FAutoSize;
    internal TPopupMenu FDropdownMenu;
    internal TMenuItem FMenuItem;

    public TToolButton() : this(null) { }
    public TToolButton(Component AOwner) : base(AOwner)
    {
      FWidth = 23; FHeight = 22;
      FControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csSetCaption | TControlStyle.csClickEvents;
    }

    public TToolButtonStyle Style { get => FStyle; set { FStyle = value; Invalidate(); } }
    public int ImageIndex { get => FImageIndex; set { FImageIndex = value; Invalidate(); } }
    public bool Down
    {
      get => FDown;
      set
      {
        if (FDown == value) return;
        if (!value && FGrouped && !FAllowAllUp) return;
        FDown = value;
        if (value && FGrouped) UpdateGroup();
        Invalidate();
      }
    }
    public bool AllowAllUp { get => FAllowAllUp; set => FAllowAllUp = value; }
    public bool Wrap { get => FWrap; set => FWrap = value; }
    public bool AutoSize { get => FAutoSize; set => FAutoSize = value; }
    public TPopupMenu DropdownMenu
    {
      get => FDropdownMenu;
      set { FDropdownMenu = value; if (value != null) TComponentHelper.FreeNotification(value, this); }
    }
    public TMenuItem MenuItem { get => FMenuItem; set => FMenuItem = value; }
    public int Index => FParent is TToolBar tb ? tb.FButtons.IndexOf(this) : -1;

    void UpdateGroup()
    {
      if (FParent == null) return;
      foreach (TControl c in FParent.FControls)
        if (c != this && c is TToolButton b && b.FGrouped && b.FDown && b.FStyle == TToolButtonStyle.tbsCheck) { b.FDown = false; b.Invalidate(); }
    }

    protected internal override void SetParent(TWinControl AParent)
    {
      if (FParent is TToolBar old) old.FButtons.Remove(this);
      base.SetParent(AParent);
      if (AParent is TToolBar tb && !tb.FButtons.Contains(this)) tb.FButtons.Add(this);
    }

    protected internal override void ActionChange(object Sender, bool CheckDefaults)
    {
      base.ActionChange(Sender, CheckDefaults);
      if (Sender is Borland.Vcl.ActnList.TCustomAction a)
      {
        if (!CheckDefaults || !FDown) FDown = a.Checked;
        if (!CheckDefaults || FImageIndex == -1) FImageIndex = a.ImageIndex;
      }
    }

    /// <summary>A check button toggles Down before its click runs; a separator does nothing.</summary>
    public override void Click()
    {
      if (FStyle == TToolButtonStyle.tbsSeparator || FStyle == TToolButtonStyle.tbsDivider) return;
      if (FStyle == TToolButtonStyle.tbsCheck && Action == null) Down = !FDown;
      if (FMenuItem != null && OnClick == null && Action == null) FMenuItem.Click();
      else base.Click();
    }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        if (AComponent == FDropdownMenu) FDropdownMenu = null;
        if (AComponent == FMenuItem) FMenuItem = null;
      }
    }

    protected internal override void AppendScreenText(StringBuilder Sb) { }
    internal string ScreenLabel()
    {
      if (FStyle == TToolButtonStyle.tbsSeparator || FStyle == TToolButtonStyle.tbsDivider) return "|";
      string c = ScreenLines.Strip(Caption);
      if (c == "" || c == Name) c = Hint != "" ? Hint : Name;
      if (FDown) c = "*" + c + "*";
      if (!Enabled) c += " (disabled)";
      return "[" + c + "]";
    }
  }

  public partial class TToolBar : TToolWindow
  {
    internal readonly List<TToolButton> FButtons = new List<TToolButton>();
    internal TCustomImageList FImages, FDisabledImages;
    internal bool FShowCaptions, FFlat, FList, FTransparent, FWrapable = true, FAutoSize;
    internal int FButtonWidth = 23, FButtonHeight = 22, FIndent;

    public TToolBar() : this(null) { }
    public TToolBar(Component AOwner) : base(AOwner)
    {
      FHeight = 29;
      FAlign = TAlign.alTop;
      FControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents |
        TControlStyle.csDoubleClicks | TControlStyle.csMenuEvents | TControlStyle.csSetCaption;
    }

    public IndexedButtons Buttons => new IndexedButtons(this);
    public struct IndexedButtons
    {
      readonly TToolBar FOwner;
      internal IndexedButtons(TToolBar AOwner) { FOwner = AOwner; }
      public TToolButton this[int Index] => FOwner.FButtons[Index];
    }
    public TCustomImageList Images { get => FImages; set { FImages = value; if (value != null) TComponentHelper.FreeNotification(value, this); } }
    public bool Flat { get => FFlat; set => FFlat = value; }
    public bool List { get => FList; set => FList = value; }
    public bool Transparent { get => FTransparent; set => FTransparent = value; }
    public bool AutoSize { get => FAutoSize; set => FAutoSize = value; }
    public int ButtonWidth { get => FButtonWidth; set => FButtonWidth = value; }
    public int Indent { get => FIndent; set => FIndent = value; }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        if (AComponent == FImages) FImages = null;
        if (AComponent == FDisabledImages) FDisabledImages = null;
      }
    }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      StringBuilder t = new StringBuilder();
      foreach (TToolButton b in FButtons)
      {
        if (!b.Visible) continue;
        if (t.Length > 0) t.Append(' ');
        t.Append(b.ScreenLabel());
      }
      ScreenLines.Add(Sb, this, "toolbar", t.ToString());
    }
  }

  // ---------------------------------------------------------------- hot key, up-down, track bar, progress bar
  /// <summary>A box that shows a shortcut; typing a key with modifiers sets it.</summary>
  public partial class TCustomHotKey : TWinControl
  {
    internal TShortCut FHotKey;
    internal THKModifiers FModifiers = THKModifiers.hkAlt;
    internal bool FAutoSize = true;

    public TCustomHotKey() : this(null) { }
    public TCustomHotKey(Component AOwner) : base(AOwner)
    {
      FWidth = 121; FHeight = 25;
      FTabStop = true;
      FColor = TColor.clWindow;
      FParentColor = false;
    }

    public TShortCut HotKey { get => FHotKey; set { FHotKey = value; Invalidate(); } }
    /// <summary>
    /// Modifiers is stored but never read, so typing a bare key records it with no modifier. In the
    /// VCL, Modifiers supplies the modifier added when the user types a key without one.
    /// </summary>
    public THKModifiers Modifiers { get => FModifiers; set => FModifiers = value; }
    public bool AutoSize { get => FAutoSize; set => FAutoSize = value; }

    [MessageMethod(Msgs.WM_KEYDOWN)]
    protected internal override void WMKeyDown(ref TWMKey Message)
    {
      if (DoKeyDown(Message)) return;
      int key = Message.CharCode;
      if (key == W.VK_SHIFT || key == W.VK_CONTROL || key == W.VK_MENU) return;
      if (key == W.VK_BACK && W.GetKeyState(W.VK_CONTROL) >= 0 && W.GetKeyState(W.VK_MENU) >= 0) { HotKey = 0; return; }
      // The key code goes in the low byte, and Shift, Ctrl and Alt set bits 0x2000, 0x4000 and
      // 0x8000, the VCL's scShift, scCtrl and scAlt. For example, Ctrl+S gives 0x53 | 0x4000 =
      // 0x4053.
      int sc = key & 0xFF;
      if (W.GetKeyState(W.VK_SHIFT) < 0) sc |= 0x2000;
      if (W.GetKeyState(W.VK_CONTROL) < 0) sc |= 0x4000;
      if (W.GetKeyState(W.VK_MENU) < 0) sc |= 0x8000;
      HotKey = (TShortCut)(ushort)sc;
    }
    [MessageMethod(Msgs.WM_SYSKEYDOWN)]
    protected internal override void WMSysKeyDown(ref TWMKey Message) { TWMKey m = Message; WMKeyDown(ref m); }
    [MessageMethod(Msgs.WM_CHAR)]
    protected internal override void WMChar(ref TWMKey Message) { }

    protected internal override void AppendScreenText(StringBuilder Sb)
    {
      ScreenLines.Add(Sb, this, "hotkey", (ushort)FHotKey == 0 ? "None" : Borland.Vcl.Menus.Unit.ShortCutToText(FHotKey));
    }
  }

  public partial class THotKey : TCustomHotKey
  {
    public THotKey() : this(null) { }
    public THotKey(Component AOwner) : base(AOwner) { }
  }

  public partial class TCustomUpDown : TWinControl
  {
    internal int FMin, FMax = 100, FPosition, FIncrement = 1;
    internal TWinControl FAssociate;
    internal bool FWrap, FThousands = true, FArrowKeys = true;
    internal TUDOrientation FOrientation = TUDOrientation.udVertical;

    public TCustomUpDown() : this(null) { }
    public TCustomUpDown(Component AOwner) : base(AOwner) { FWidth = 17; FHeight = 25; }

    public TUDClickEvent OnClick { get; set; }
    public TUDChangingEvent OnChanging { get; set; }
    public int Min { get => FMin; set => FMin = value; }
    public int Max { get => FMax; set => FMax = value; }
    public int Increment { get => FIncrement; set => FIncrement = value; }
    public bool Wrap { get => FWrap; set => FWrap = value; }
    public TUDOrientation Orientation { get => FOrientation; set => FOrientation = value; }
    public TWinControl Associate
    {
      get => FAssociate;
      set { FAssociate = value; UpdateAssociate(); }
    }
    public int Position
    {
      get => FPosition;
      set { FPosition = System.Math.Max(FMin, System.Math.Min(FMax, value)); UpdateAssociate(); }
    }
    void UpdateAssociate()
    {
      // With Thousands on, the position is formatted with the current culture's group separator,
      // so 1234 shows as "1,234" in an English culture.
      if (FAssociate != null) FAssociate.Text = FThousands ? FPosition.ToString("#,0") : FPosition.ToString();
    }
    protected internal virtual bool CanChange()
    {
      bool allow = true;
      OnChanging?.Invoke(this, ref allow);
      return allow;
    }
    /// <summary>
    /// The up-down adds nothing to the screen print. Its value appears only through the associated
    /// control's text.
    /// </summary>
    protected internal override void AppendScreenText(StringBuilder Sb) { }
  }

  public partial class TUpDown : TCustomUpDown
  {
    public TUpDown() : this(null) { }
    public TUpDown(Component AOwner) : base(AOwner) { }
  }

  public partial class TTrackBar : TWinControl
  {
    internal int FMin, FMax = 10, FPosition, FFrequency = 1, FLineSize = 1, FPageSize = 2;
    internal TTrackBarOrientation FOrientation;

    public TTrackBar() : this(null) { }
    public TTrackBar(Component AOwner) : base(AOwner) { FWidth = 150; FHeight = 45; FTabStop = true; }

    public TNotifyEvent OnChange { get; set; }
    public int Min { get => FMin; set { FMin = value; if (FPosition < value) Position = value; } }
    public int Max { get => FMax; set { FMax = value; if (FPosition > value) Position = value; } }
    public int PageSize { get => FPageSize; set => FPageSize = value; }
    public TTrackBarOrientation Orientation { get => FOrientation; set => FOrientation = value; }
    public int Position
    {
      get => FPosition;
      set
      {
        int v = System.Math.Max(FMin, System.Math.Min(FMax, value));
        if (v == FPosition) return;
        FPosition = v;
        Changed();
      }
    }
    protected internal virtual void Changed() => OnChange?.Invoke(this);
    protected internal override void AppendScreenText(StringBuilder Sb) => ScreenLines.Add(Sb, this, "track", FPosition.ToString());
  }

  public partial class TProgressBar : TWinControl
  {
    internal int FMin, FMax = 100, FPosition, FStep = 10;
    internal TProgressBarOrientation FOrientation;

    public TProgressBar() : this(null) { }
    public TProgressBar(Component AOwner) : base(AOwner) { FWidth = 150; FHeight = 16; }

    public int Min { get => FMin; set => FMin = value; }
    public int Max { get => FMax; set => FMax = value; }
    public int Position { get => FPosition; set => FPosition = System.Math.Max(FMin, System.Math.Min(FMax, value)); }
    public int Step { get => FStep; set => FStep = value; }
    public TProgressBarOrientation Orientation { get => FOrientation; set => FOrientation = value; }
    protected internal override void AppendScreenText(StringBuilder Sb) => ScreenLines.Add(Sb, this, "progress", FPosition + "/" + FMax);
  }

  // ---------------------------------------------------------------- rich edit
  public delegate void TRichEditResizeEvent(object Sender, TRect Rect);
  public delegate void TRichEditProtectChange(object Sender, int StartPos, int EndPos, ref bool AllowChange);
  public delegate void TRichEditSaveClipboard(object Sender, int NumObjects, int NumChars, ref bool SaveClipboard);

  /// <summary>A memo for formatted text; here the text is kept plain.</summary>
  public partial class TCustomRichEdit : TCustomMemo
  {
    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public partial class __Class : ClassReference
    {
      public static __Class Instance = new __Class();
      public __Class() { FInstanceTypeHandle = typeof(TCustomRichEdit).TypeHandle; }
      public virtual object Create(Component AOwner) => new TCustomRichEdit(AOwner);
    }

    internal bool FHideScrollBars = true, FPlainText;

    public TCustomRichEdit() : this(null) { }
    public TCustomRichEdit(Component AOwner) : base(AOwner) { }

    public bool HideScrollBars { get => FHideScrollBars; set => FHideScrollBars = value; }
    public bool PlainText { get => FPlainText; set => FPlainText = value; }
    public TRichEditResizeEvent OnResizeRequest { get; set; }
    public TRichEditProtectChange OnProtectChange { get; set; }
    public TRichEditSaveClipboard OnSaveClipboard { get; set; }
    public TNotifyEvent OnSelectionChange { get; set; }
  }

  public partial class TRichEdit : TCustomRichEdit
  {
    public TRichEdit() : this(null) { }
    public TRichEdit(Component AOwner) : base(AOwner) { }
  }

  public class Unit
  {
  }
}
