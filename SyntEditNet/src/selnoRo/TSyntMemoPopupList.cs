/*
 * A memo popup whose content is a list box, built and configured in the constructor. The editor's
 * messages are filtered here: Enter accepts, navigation keys go to the list, and the mouse wheel
 * scrolls the list's top row. Releasing the left button closes the list, accepting only when the
 * release falls inside the list. Every accepted close calls the subclass's AcceptValue after the
 * base close.
 */
namespace selnoRo
{
  using Borland.Vcl;
  using Borland.Vcl.Types;
  using Borland.Vcl.Messages;
  using Borland.Vcl.Controls;
  using Borland.Vcl.Classes;
  using Borland.Vcl.StdCtrls;
  using Borland.Vcl.Forms;
  using System;
  using System.Runtime.InteropServices;
  using System.ComponentModel;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using ixteLio;

  /// <summary>
  /// TSyntMemoPopupList class.
  /// </summary>
  public abstract class TSyntMemoPopupList : TSyntMemoPopup
  {
    internal void ListMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      // Releases outside the list's client rectangle close without acceptance, and other buttons
      // are ignored.
      if (Button == TMouseButton.mbLeft)
        CloseUp(Borland.Vcl.Types.Unit.PtInRect(FPopup.ClientRect, Borland.Vcl.Types.Unit.Point(X, Y)));
    }

    internal TListBox GetListBox()
    {
      return FPopup as TListBox;
    }
    internal bool GetIntegralHeight()
    {
      return ListBox.IntegralHeight;
    }

    internal int GetItemHeight()
    {
      return ListBox.ItemHeight;
    }

    internal TListBoxStyle GetStyle()
    {
      return ListBox.Style;
    }

    internal void SetIntegralHeight([In] bool Value)
    {
      ListBox.IntegralHeight = Value;
    }

    internal void SetItemHeight([In] int Value)
    {
      ListBox.ItemHeight = Value;
    }

    internal void SetStyle([In] TListBoxStyle Value)
    {
      ListBox.Style = Value;
    }

    /// <summary>
    /// ParentWndProc virtual function
    /// </summary>
    /// <param name="Message">Message parameter.</param>
    protected internal override void ParentWndProc(ref TMessage Message)
    {
      int zDelta;
      switch (Message.Msg)
      {
        // WM_KEYFIRST has the same value as WM_KEYDOWN, so only key-down messages reach this
        // branch.
        case Borland.Vcl.Messages.Unit.WM_KEYFIRST:
          int Key = Message.WParam;
          if (Key == Borland.Vcl.Windows.Unit.VK_RETURN)
          {
            // Enter closes the popup with acceptance and returns without calling the base handler.
            CloseUp(true);
            return;
          }
          else
          {
            // Page, Home, End and arrow keys go to the popup's own window procedure instead of the
            // base handler. All other keys fall through to base.
            if (Key == Borland.Vcl.Windows.Unit.VK_PRIOR || Key == Borland.Vcl.Windows.Unit.VK_NEXT || Key == Borland.Vcl.Windows.Unit.VK_HOME || Key == Borland.Vcl.Windows.Unit.VK_END || Key == Borland.Vcl.Windows.Unit.VK_UP || Key == Borland.Vcl.Windows.Unit.VK_DOWN)
            {
              PopupWndProc(ref Message);
              return;
            }
          }
          break;
        case Borland.Vcl.Messages.Unit.WM_MOUSEWHEEL:
          // The wheel delta is the high word read as unsigned 16 bits, so a set top bit means a
          // negative value. For example, 0xFF88 (65416) becomes -120.
          if ((Message.WParamHi & 0x8000) != 0)
            zDelta = Message.WParamHi - 65536;
          else
            zDelta = Message.WParamHi;
          // The sign is flipped and the delta is turned into notches of 120. One notch toward the
          // user (-120) moves TopIndex down one row, and +120 moves it up one. Deltas under 120
          // truncate to 0.
          zDelta = (-1 * zDelta) / 120;
          zDelta = ListBox.TopIndex + zDelta;
          // The new top row is clamped to 0..Count-1. An empty list gives -1 here, and the next
          // check raises it to 0.
          if (zDelta >= ListBox.Items.Count)
            zDelta = ListBox.Items.Count - 1;
          if (zDelta < 0)
            zDelta = 0;
          // An unchanged top row needs no update; either way the wheel message is not passed to
          // base.
          if (zDelta == ListBox.TopIndex)
            return;
          ListBox.TopIndex = zDelta;
          return;
      }
      // Other messages, and keys that fall through, go to the base handling.
      base.ParentWndProc(ref Message);
    }

    /// <summary>
    /// Property readers &amp; writers.
    /// </summary>
    protected internal TListBox ListBox
    {
      get
      {
        return GetListBox();
      }
    }

    protected internal TListBoxStyle ListStyle
    {
      get
      {
        return GetStyle();
      }
      [param: In]
      set
      {
        SetStyle(value);
      }
    }

    protected internal int ItemHeight
    {
      get
      {
        return GetItemHeight();
      }
      [param: In]
      set
      {
        SetItemHeight(value);
      }
    }

    protected internal bool IntegralHeight
    {
      get
      {
        return GetIntegralHeight();
      }
      [param: In]
      set
      {
        SetIntegralHeight(value);
      }
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class
      ListPopupFactory : TSyntMemoPopup.SyntMemoPopupFactory
    {
      public static ListPopupFactory ListPopupClassObject;

      static ListPopupFactory()
      {
        ListPopupClassObject = new TSyntMemoPopupList.ListPopupFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntMemoPopupList).TypeHandle);
      }
      public ListPopupFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TSyntMemoPopupList).TypeHandle;
        // This factory's parent is TSyntMemoPopup's factory, which extends the same chain one
        // level.
        FClassParent = TSyntMemoPopup.SyntMemoPopupFactory.SyntMemoPopupClassObject;
      }
      public override object CreateInstance(Component AOwner)
      {
        return Activator.CreateInstance(typeof(TSyntMemoPopupList), new object[] { AOwner });
      }
    }

    public TSyntMemoPopupList(Component AOwner)
      : base(AOwner)
    {
      // The list box is created without an owner and starts hidden until the popup is shown.
      Popup = new TecPopupListbox(null);
      TecPopupListbox PopupList = Popup as TecPopupListbox;
      PopupList.Visible = false;
      PopupList.OnMouseUp = ListMouseUp;
      // A fixed 15-pixel row height together with IntegralHeight keeps the list height at whole
      // rows.
      PopupList.ItemHeight = 15;
      PopupList.IntegralHeight = true;
      PopupList.EnableSearch = false;
      PopupList.Sizable = false;
      PopupList.ParentFont = false;
    }
    /// <summary>
    /// Puts the chosen list item into the editor; called when the list closes with acceptance.
    /// </summary>
    protected internal abstract void AcceptValue();

    public override void CloseUp(bool Accept)
    {
      // The base close runs first, so AcceptValue is called only after it and only when Accept is
      // true.
      base.CloseUp(Accept);
      if (Accept)
        AcceptValue();
    }
    static TSyntMemoPopupList()
    {
      // Runs the unit's static initialisation before this type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(selnoRo.Unit).TypeHandle);
    }
  }
}
