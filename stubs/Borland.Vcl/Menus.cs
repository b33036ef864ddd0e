// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Menus unit (menu items, main and popup menus,
// shortcuts), headless and written from the callers. A popup menu that pops up records that it did.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Messages;
using Borland.Vcl.ActnList;
using Borland.Vcl.Types;

namespace Borland.Vcl.Menus
{
  public enum TPopupAlignment { paLeft, paRight, paCenter }
  public enum TMenuAutoFlag { maAutomatic, maManual, maParent }
  public enum TMenuBreak { mbNone, mbBreak, mbBarBreak }
  public delegate void TMenuChangeEvent(object Sender, TMenuItem Source, bool Rebuild);

  public partial class EMenuError : Exception { public EMenuError(string Msg) : base(Msg) { } }

  /// <summary>A component of the menus unit: the component model through TComponentHelper.</summary>
  public partial class TMenuComponent : Component, IComponentEvents
  {
    public TMenuComponent() { }
    public TMenuComponent(Component AOwner) { TComponentHelper.Create(this, AOwner); }

    public string Name { get => TComponentHelper.GetName(this); set => TComponentHelper.ChangeComponentName(this, value); }
    public Component Owner => TComponentHelper.get_Owner(this);
    public object Tag { get => TComponentHelper.GetTag(this); set => TComponentHelper.SetTag(this, value); }
    public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);
    public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);
    public void Free() => Dispose();

    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) => TComponentHelper.GetChildren(this, Proc, Root);
    protected internal virtual Component GetChildOwner() => TComponentHelper.GetChildOwner(this);
    protected internal virtual Component GetChildParent() => TComponentHelper.GetChildParent(this);
    protected internal virtual void Loaded() => TComponentHelper.Loaded(this);
    protected internal virtual void Notification(Component AComponent, TOperation Operation) => TComponentHelper.Notification(this, AComponent, Operation);
    protected internal virtual void ReadState(TReader Reader) => TComponentHelper.ReadState(this, Reader);
    protected internal virtual void WriteState(TWriter Writer) => TComponentHelper.WriteState(this, Writer);
    protected internal virtual void SetName(string NewName) => TComponentHelper.SetName(this, NewName);
    /// <summary>
    /// SetChildOrder does nothing in this stub, so streamed items keep the order they were added
    /// in; in the VCL a menu or menu item moves the child item to the given position.
    /// </summary>
    protected internal virtual void SetChildOrder(Component Child, int Order) { }
    void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root) => GetChildren(Proc, Root);
    Component IComponentEvents.GetChildOwner() => GetChildOwner();
    Component IComponentEvents.GetChildParent() => GetChildParent();
    void IComponentEvents.Loaded() => Loaded();
    void IComponentEvents.Notification(Component AComponent, TOperation Operation) => Notification(AComponent, Operation);
    void IComponentEvents.ReadState(TReader Reader) => ReadState(Reader);
    void IComponentEvents.SetChildOrder(Component Child, int Order) => SetChildOrder(Child, Order);
    void IComponentEvents.SetName(string NewName) => SetName(NewName);
    void IComponentEvents.WriteState(TWriter Writer) => WriteState(Writer);
  }

  /// <summary>A menu item: caption, shortcut, state, its sub-items, and an action it may follow.</summary>
  public partial class TMenuItem : TMenuComponent, IComponentParent
  {
    readonly List<TMenuItem> FItems = new List<TMenuItem>();
    internal TMenuItem FParent;
    internal TMenu FMenu;
    string FCaption = "";
    TShortCut FShortCut;
    /// <summary>
    /// No property sets FRadioItem in this stub, so it stays false, and checking an item or
    /// changing its GroupIndex never unchecks its siblings; the VCL's RadioItem property turns that
    /// grouping on.
    /// </summary>
    bool FChecked, FEnabled = true, FVisible = true, FRadioItem, FAutoCheck, FDefault;
    byte FGroupIndex;
    TBasicAction FAction;

    public TMenuItem() : this(null) { }
    public TMenuItem(Component AOwner) : base(AOwner) { }

    public TNotifyEvent OnClick { get; set; }
    public TNotifyEvent OnMeasureItem { get; set; }
    public TNotifyEvent OnDrawItem { get; set; }

    public string Caption { get => FCaption; set { FCaption = value ?? ""; Changed(); } }
    public TShortCut ShortCut { get => FShortCut; set { FShortCut = value; Changed(); } }
    public bool Checked
    {
      get => FChecked;
      set
      {
        if (FChecked == value) return;
        FChecked = value;
        if (value && FRadioItem) TurnSiblingsOff();
        Changed();
      }
    }
    public bool Enabled { get => FEnabled; set { FEnabled = value; Changed(); } }
    public bool Visible { get => FVisible; set { FVisible = value; Changed(); } }
    public bool AutoCheck { get => FAutoCheck; set => FAutoCheck = value; }
    /// <summary>
    /// Setting Default here only stores the flag; the VCL also clears Default on the item's
    /// siblings, so at most one item per submenu is the default.
    /// </summary>
    public bool Default { get => FDefault; set => FDefault = value; }
    public byte GroupIndex { get => FGroupIndex; set { FGroupIndex = value; if (FRadioItem && FChecked) TurnSiblingsOff(); } }
    public string Hint { get; set; } = "";
    public int ImageIndex { get; set; } = -1;
    public int HelpContext { get; set; }
    public TMenuBreak Break { get; set; }
    public TMenuAutoFlag AutoHotkeys { get; set; }
    public TMenuAutoFlag AutoLineReduction { get; set; }
    /// <summary>
    /// Bitmap stays null until it is assigned in this stub; the VCL creates an empty bitmap the
    /// first time the property is read.
    /// </summary>
    public Borland.Vcl.Graphics.TBitmap Bitmap { get; set; }
    /// <summary>
    /// Command and Handle come from the object's hash code here, and no Windows menu is ever made;
    /// in the VCL, Command is an allocated command id and Handle is a real menu handle. Two items
    /// can share a Command here.
    /// </summary>
    public int Command => GetHashCode() & 0xFFFF;
    public uint Handle => (uint)(GetHashCode() & 0x7FFFFFFF);

    public TBasicAction Action
    {
      get => FAction;
      set
      {
        FAction = value;
        if (value != null)
        {
          TComponentHelper.FreeNotification(value, this);
          if (value is TCustomAction a) a.RegisterClient(this);
          // while a layout streams in, the action only fills what the item leaves at its defaults
          ActionChange(value, ((TComponentHelper.get_ComponentState(this) | TComponentHelper.get_ComponentState(value)) & TComponentState.csLoading) != 0);
        }
      }
    }

    /// <summary>The item takes what its action shows.</summary>
    protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
    {
      if (!(Sender is TCustomAction a)) return;
      if (!CheckDefaults || FCaption == "") FCaption = a.Caption;
      if (!CheckDefaults || !FChecked) FChecked = a.Checked;
      if (!CheckDefaults || FEnabled) FEnabled = a.Enabled;
      if (!CheckDefaults || Hint == "") Hint = a.Hint;
      if (!CheckDefaults || FShortCut == 0) FShortCut = a.ShortCut;
      if (!CheckDefaults || FVisible) FVisible = a.Visible;
      if (!CheckDefaults || ImageIndex == -1) ImageIndex = a.ImageIndex;
      if (!CheckDefaults || FGroupIndex == 0) FGroupIndex = (byte)a.GroupIndex;
      if (!CheckDefaults || !FAutoCheck) FAutoCheck = a.AutoCheck;
    }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove && AComponent == FAction) FAction = null;
    }

    void TurnSiblingsOff()
    {
      if (FParent == null) return;
      foreach (TMenuItem i in FParent.FItems)
        if (i != this && i.FRadioItem && i.FGroupIndex == FGroupIndex) i.FChecked = false;
    }

    /// <summary>The click: the action runs when the item follows one, else OnClick.</summary>
    public virtual void Click()
    {
      if (!FEnabled) return;
      if (FAutoCheck && !(FAction is TCustomAction ca && ca.AutoCheck)) Checked = !FChecked;
      if (OnClick != null && (FAction == null || OnClick != FAction.OnExecute)) OnClick(this);
      else if (FAction != null && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) FAction.Execute();
      else OnClick?.Invoke(this);
    }

    public int Count => FItems.Count;
    public TMenuItem get_Items(int Index) => FItems[Index];
    public TMenuItem this[int Index] => FItems[Index];
    public IndexedItems Items => new IndexedItems(this);
    public struct IndexedItems
    {
      readonly TMenuItem FOwner;
      internal IndexedItems(TMenuItem AOwner) { FOwner = AOwner; }
      public TMenuItem this[int Index] => FOwner.FItems[Index];
      public int Count => FOwner.FItems.Count;
    }
    public IEnumerator<TMenuItem> GetEnumerator() => new List<TMenuItem>(FItems).GetEnumerator();
    public TMenuItem Parent => FParent;

    public void Add(TMenuItem Item) => Insert(FItems.Count, Item);
    public void Add(TMenuItem[] AItems) { foreach (TMenuItem i in AItems) Add(i); }
    public void Insert(int Index, TMenuItem Item)
    {
      if (Item.FParent != null) throw new EMenuError("Menu inserted twice");
      FItems.Insert(Index, Item);
      Item.FParent = this;
      Item.FMenu = FMenu;
      Changed();
    }
    public void Delete(int Index)
    {
      if (Index < 0 || Index >= FItems.Count) throw new EMenuError("Menu index out of range");
      TMenuItem i = FItems[Index];
      FItems.RemoveAt(Index);
      i.FParent = null;
      Changed();
    }
    public void Remove(TMenuItem Item)
    {
      int i = FItems.IndexOf(Item);
      if (i < 0) throw new EMenuError("Sub-menu is not in menu");
      Delete(i);
    }
    public void Clear()
    {
      for (int i = FItems.Count - 1; i >= 0; i--)
      {
        TMenuItem item = FItems[i];
        Delete(i);
        item.Dispose();
      }
    }
    public int IndexOf(TMenuItem Item) => FItems.IndexOf(Item);
    public TMenuItem Find(string ACaption)
    {
      string s = Unit.StripHotkey(ACaption);
      foreach (TMenuItem i in FItems) if (string.Equals(Unit.StripHotkey(i.FCaption), s, StringComparison.OrdinalIgnoreCase)) return i;
      return null;
    }
    public void InitiateAction() { if (FAction is TCustomAction a) a.Update(); }

    void IComponentParent.SetParentComponent(Component Value)
    {
      if (FParent != null) FParent.Remove(this);
      if (Value is TMenu m) m.Items.Add(this);
      else if (Value is TMenuItem mi) mi.Add(this);
    }
    protected internal override void GetChildren(TGetChildProc Proc, Component Root)
    {
      foreach (TMenuItem i in FItems.ToArray()) if (i.Owner == Root) Proc(i);
    }
    public Component GetParentComponent() => (Component)FParent?.FMenu ?? (Component)FParent ?? FMenu;
    public bool HasParent() => true;

    /// <summary>
    /// Changed does nothing in this stub, so no change reaches the menu and TMenu.OnChange is never
    /// raised; in the VCL, a change to an item rebuilds the menu and reports it through OnChange.
    /// </summary>
    void Changed() { }

    /// <summary>Finds the enabled item whose shortcut this is, updating actions first; runs nothing.</summary>
    internal TMenuItem FindShortCut(TShortCut AShortCut)
    {
      foreach (TMenuItem i in FItems.ToArray())
      {
        i.InitiateAction();
        if (i.FShortCut == AShortCut && i.FShortCut != 0 && i.FEnabled && i.FVisible) return i;
        TMenuItem r = i.FEnabled ? i.FindShortCut(AShortCut) : null;
        if (r != null) return r;
      }
      return null;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        FParent?.FItems.Remove(this);
        FParent = null;
        foreach (TMenuItem i in FItems.ToArray()) { i.FParent = null; i.Dispose(); }
        FItems.Clear();
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>A menu: a root item holding the items.</summary>
  public partial class TMenu : TMenuComponent
  {
    readonly TMenuItem FItems;

    public TMenu() : this(null) { }
    public TMenu(Component AOwner) : base(AOwner)
    {
      FItems = new TMenuItem(null);
      FItems.FMenu = this;
    }

    public TMenuItem Items => FItems;
    public Borland.Vcl.ImgList.TCustomImageList Images { get; set; }
    public TMenuAutoFlag AutoHotkeys { get; set; }
    public TMenuAutoFlag AutoLineReduction { get; set; }
    public TBiDiMode BiDiMode { get; set; }
    public bool ParentBiDiMode { get; set; } = true;
    public TMenuChangeEvent OnChange { get; set; }
    public uint Handle => (uint)(GetHashCode() & 0x7FFFFFFF);

    /// <summary>Runs the item with this key's shortcut; answers whether there was one.</summary>
    public virtual bool IsShortCut(TWMKey Message)
    {
      TShortCut sc = Unit.ShortCutFromMessage(Message);
      if (sc == 0) return false;
      TMenuItem i = FItems.FindShortCut(sc);
      if (i == null) return false;
      i.Click();
      return true;
    }
    internal static IEnumerable<TMenuItem> AllItems(TMenuItem Root)
    {
      for (int n = 0; n < Root.Count; n++)
      {
        TMenuItem i = Root.get_Items(n);
        yield return i;
        foreach (TMenuItem j in AllItems(i)) yield return j;
      }
    }
    protected internal override void GetChildren(TGetChildProc Proc, Component Root)
    {
      for (int n = 0; n < FItems.Count; n++) Proc(FItems.get_Items(n));
    }
    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove && AComponent == Images) Images = null;
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing) FItems.Dispose();
      base.Dispose(disposing);
    }
  }

  public partial class TMainMenu : TMenu
  {
    public TMainMenu() : this(null) { }
    public TMainMenu(Component AOwner) : base(AOwner) { }
  }

  /// <summary>A popup menu; Popup records where it was shown and runs OnPopup.</summary>
  public partial class TPopupMenu : TMenu
  {
    public TPopupMenu() : this(null) { }
    public TPopupMenu(Component AOwner) : base(AOwner) { }
    public TNotifyEvent OnPopup { get; set; }
    public TNotifyEvent OnClose { get; set; }
    public bool AutoPopup { get; set; } = true;
    public TPopupAlignment Alignment { get; set; }
    public Component PopupComponent { get; set; }
    public TPoint PopupPoint { get; internal set; } = new TPoint(-1, -1);
    /// <summary>The popup menu on show, if one is.</summary>
    public static TPopupMenu Shown { get; internal set; }

    /// <summary>
    /// Popup shows no menu here: it stores the point, runs OnPopup, updates the top-level items'
    /// actions and marks this menu as Shown until CloseMenu. In the VCL it displays the menu on
    /// screen and tracks it until a choice is made or the menu is dismissed.
    /// </summary>
    public virtual void Popup(int X, int Y)
    {
      PopupPoint = new TPoint(X, Y);
      DoPopup(this);
      for (int i = 0; i < Items.Count; i++) Items.get_Items(i).InitiateAction();
      Shown = this;
    }
    protected internal virtual void DoPopup(object Sender) => OnPopup?.Invoke(Sender);
    public void CloseMenu() { if (Shown == this) { Shown = null; OnClose?.Invoke(this); } }
  }

  public partial class Unit
  {
    public const int scShift = 0x2000, scCtrl = 0x4000, scAlt = 0x8000;

    public static TShortCut ShortCut(ushort Key, TShiftState Shift)
    {
      int r = 0;
      if ((Key & 0xFF00) != 0) return 0;
      r = Key;
      if ((Shift & TShiftState.ssShift) != 0) r += scShift;
      if ((Shift & TShiftState.ssCtrl) != 0) r += scCtrl;
      if ((Shift & TShiftState.ssAlt) != 0) r += scAlt;
      return (TShortCut)r;
    }
    /// <summary>The shortcut of a key message with the modifiers the keyboard state holds.</summary>
    public static TShortCut ShortCutFromMessage(TWMKey Message) =>
      ShortCut(Message.CharCode, Borland.Vcl.Controls.Unit.KeyDataToShiftState(Message.KeyData));

    static readonly Dictionary<int, string> FKeyNames = new Dictionary<int, string>
    {
      { 8, "BkSp" }, { 9, "Tab" }, { 13, "Enter" }, { 27, "Esc" }, { 32, "Space" }, { 33, "PgUp" }, { 34, "PgDn" },
      { 35, "End" }, { 36, "Home" }, { 37, "Left" }, { 38, "Up" }, { 39, "Right" }, { 40, "Down" }, { 45, "Ins" }, { 46, "Del" },
      { 106, "Num *" }, { 107, "Num +" }, { 109, "Num -" }, { 111, "Num /" },
      { 186, ";" }, { 187, "=" }, { 188, "," }, { 189, "-" }, { 190, "." }, { 191, "/" }, { 192, "`" }, { 219, "[" }, { 220, "\\" }, { 221, "]" }, { 222, "'" }
    };
    static string KeyName(int Key)
    {
      if (FKeyNames.TryGetValue(Key, out string n)) return n;
      if ((Key >= '0' && Key <= '9') || (Key >= 'A' && Key <= 'Z')) return ((char)Key).ToString();
      if (Key >= 112 && Key <= 135) return "F" + (Key - 111);
      if (Key >= 96 && Key <= 105) return "Num " + (Key - 96);
      return "";
    }
    public static string ShortCutToText(TShortCut ShortCut)
    {
      int s = (int)ShortCut;
      string name = KeyName(s & 0xFF);
      if (name == "") return "";
      string r = "";
      if ((s & scShift) != 0) r += "Shift+";
      if ((s & scCtrl) != 0) r += "Ctrl+";
      if ((s & scAlt) != 0) r += "Alt+";
      return r + name;
    }
    public static TShortCut TextToShortCut(string Text)
    {
      string t = (Text ?? "").Trim();
      int mods = 0;
      while (true)
      {
        if (t.StartsWith("Shift+", StringComparison.OrdinalIgnoreCase)) { mods |= scShift; t = t.Substring(6); }
        else if (t.StartsWith("Ctrl+", StringComparison.OrdinalIgnoreCase)) { mods |= scCtrl; t = t.Substring(5); }
        else if (t.StartsWith("Alt+", StringComparison.OrdinalIgnoreCase)) { mods |= scAlt; t = t.Substring(4); }
        else break;
      }
      if (t == "") return 0;
      for (int k = 1; k < 256; k++)
        if (string.Equals(KeyName(k), t, StringComparison.OrdinalIgnoreCase)) return (TShortCut)(k | mods);
      return 0;
    }

    public static string StripHotkey(string Text) => (Text ?? "").Replace("&&", "\u0001").Replace("&", "").Replace("\u0001", "&");
    public static TMenuItem NewItem(string ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, TNotifyEvent AOnClick, int hCtx, string AName)
    {
      TMenuItem i = new TMenuItem(null) { Caption = ACaption, ShortCut = AShortCut, OnClick = AOnClick, HelpContext = hCtx, Checked = AChecked, Enabled = AEnabled };
      if (!string.IsNullOrEmpty(AName)) i.Name = AName;
      return i;
    }
  }
}
