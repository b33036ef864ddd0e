/*
 * A popup attached to a syntax memo editor that answers the editor's plug-in calls. Assigning
 * SyntMemo takes the popup off the old memo's client list and puts it on the new one. A key stroke
 * equal to the stored shortcut runs Execute, whose result is reported back as the handled flag.
 * ShowPopup asks the subclass for a size, turns the caret position into screen coordinates and
 * places the popup below or above the caret line, depending on the room on screen.
 */
namespace selnoRo
{
  using Borland.Vcl.Types;
  using Borland.Vcl.Messages;
  using Borland.Vcl.Controls;
  using Borland.Vcl.Classes;
  using Borland.Vcl.StdCtrls;
  using Borland.Vcl.Forms;
  using lorvoRo;
  using System;
  using System.Runtime.InteropServices;
  using System.ComponentModel;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using ixteLio;

  /// <summary>
  /// TSyntMemoPopup class.
  /// </summary>
  public abstract class TSyntMemoPopup : TPopupControl, IlorvoRoPlugIn
  {
    protected internal TShortCut FShortCut;
    /// <summary>
    /// Assigning the same memo again does nothing, so AddClient is not repeated. Otherwise the
    /// popup leaves the old memo's client list before it is reparented. Null detaches it from every
    /// memo.
    /// </summary>
    internal void SetSyntMemo([In] TCustomSyntaxMemo Value)
    {
      if (!object.Equals(FParent, Value))
      {
        if (FParent != null)
          (FParent as TCustomSyntaxMemo).RemoveClient(this);
        Parent = Value;
        if (Value != null)
          Value.AddClient(this);
      }
    }

    internal void SetShortCut([In] TShortCut Value)
    {
      FShortCut = Value;
    }

    internal TCustomSyntaxMemo GetSyntMemo()
    {
      // Returns null both when there is no parent and when the parent is some other kind of
      // control.
      if (FParent != null && FParent is TCustomSyntaxMemo)
        return FParent as TCustomSyntaxMemo;
      else
        return null;
    }

    /// <summary>
    /// Only an exact match with FShortCut calls Execute; any other shortcut returns false without
    /// side effects.
    /// </summary>
    internal bool HandleKeyStroke(TShortCut AShortCut)
    {
      if (AShortCut == FShortCut)
        return Execute();
      else
        return false;
    }

    /// <summary>
    /// The explicit interface members only forward to the internal methods of the same name.
    /// </summary>
    bool IlorvoRoPlugIn.HandleKeyStroke(TShortCut AShortCut)
    {
      return HandleKeyStroke(AShortCut);
    }

    /// <summary>
    /// Always returns false; the popup takes no part in the editor's mouse handling.
    /// </summary>
    internal bool HandleMouse(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      return false;
    }

    bool IlorvoRoPlugIn.HandleMouse(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      return HandleMouse(Button, Shift, X, Y);
    }

    /// <summary>
    /// Leaves Cursor unchanged.
    /// </summary>
    internal void UpdateCursor(int X, int Y, TShiftState Shift, ref TCursor Cursor)
    {
    }

    void IlorvoRoPlugIn.UpdateCursor(int X, int Y, TShiftState Shift, ref TCursor Cursor)
    {
      UpdateCursor(X, Y, Shift, ref Cursor);
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class
      SyntMemoPopupFactory : TPopupControl.PopupControlClass
    {
      /// <summary>
      /// The one shared factory instance, created by the static constructor.
      /// </summary>
      public static SyntMemoPopupFactory SyntMemoPopupClassObject;

      static SyntMemoPopupFactory()
      {
        SyntMemoPopupClassObject = new TSyntMemoPopup.SyntMemoPopupFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntMemoPopup).TypeHandle);
      }
      public SyntMemoPopupFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TSyntMemoPopup).TypeHandle;
        // Points to the parent class's factory, so the chain of factories follows the class
        // hierarchy.
        FClassParent = TPopupControl.PopupControlClass.PopupControlClassObject;
      }
      public override object CreateInstance(Component AOwner)
      {
        return Activator.CreateInstance(typeof(TSyntMemoPopup), new object[] { AOwner });
      }
    }

    public TSyntMemoPopup(Component AOwner)
      : base(AOwner)
    {
      // Every popup starts with shortcut value 0 until ShortCut is set.
      FShortCut = 0;
    }
    /// <summary>
    /// Returns false, so a matching key stroke is reported as not handled unless a subclass
    /// overrides this.
    /// </summary>
    public virtual bool Execute()
    {
      return false;
    }

    /// <summary>
    /// Size the popup needs at the moment it is shown; a zero width or height keeps it closed.
    /// </summary>
    protected internal abstract Borland.Vcl.Types.TSize GetPopupSize();
    public void ShowPopup(Borland.Vcl.Types.TPoint cPos, bool atBottom)
    {
      if (SyntMemo != null)
      {
        TCustomSyntaxMemo SyntMemo = this.SyntMemo;
        Borland.Vcl.Types.TSize PopupSize = GetPopupSize();
        // An empty size closes the popup without acceptance and shows nothing.
        if (PopupSize.cx == 0 || PopupSize.cy == 0)
        {
          CloseUp(false);
          return;
        }
        // The caret column and line are first converted to client pixels in the memo, then to
        // screen pixels.
        Borland.Vcl.Types.TPoint Point = SyntMemo.ClientToScreen(SyntMemo.CaretToMouse(cPos.X, cPos.Y));
        // Bottom means there is too little room above the caret for the popup. Top means placing
        // it under the caret line would pass the bottom of the screen. For example, with a popup
        // 200 high and the caret at screen Y 150, Bottom is true.
        bool Bottom = Point.Y < PopupSize.cy;
        bool Top = Point.Y + SyntMemo.SingleLineHeight(cPos.Y) + PopupSize.cy > Borland.Vcl.Forms.Unit.Screen.Height;
        // The requested side is kept unless only the other side fits. In the example above, a
        // request to open above switches to below when Top is false.
        if (atBottom)
        {
          if (!Bottom && Top)
            atBottom = false;
        }
        else if (Bottom && !Top)
          atBottom = true;
        Borland.Vcl.Types.TRect NewBounds;
        // Below, the popup starts under the caret's line height. Above, it ends at the caret's top
        // edge.
        if (atBottom)
          NewBounds = Borland.Vcl.Types.Unit.Bounds(Point.X, Point.Y + SyntMemo.SingleLineHeight(cPos.Y), PopupSize.cx, PopupSize.cy);
        else
          NewBounds = Borland.Vcl.Types.Unit.Bounds(Point.X, Point.Y - PopupSize.cy, PopupSize.cx, PopupSize.cy);
        Show(NewBounds);
        SyntMemo.ResetHint();
      }
    }

    /// <summary>
    /// Property readers &amp; writers.
    /// </summary>
    [Browsable(true)]
    public TCustomSyntaxMemo SyntMemo
    {
      get
      {
        return GetSyntMemo();
      }
      [param: In]
      set
      {
        SetSyntMemo(value);
      }
    }

    [Browsable(true)]
    public TShortCut ShortCut
    {
      get
      {
        return FShortCut;
      }
      [param: In]
      set
      {
        SetShortCut(value);
      }
    }

    static TSyntMemoPopup()
    {
      // Makes sure the unit's static initialisation has run before this type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(selnoRo.Unit).TypeHandle);
    }
  }
}
