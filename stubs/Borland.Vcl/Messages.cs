// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Messages unit (message numbers and the
// message records), headless and written from the callers. A message is an object; the typed
// views (TWMKey, TWMMouse, ...) made from it share its data, so a handler's Result reaches the sender.
namespace Borland.Vcl.Messages
{
  /// <summary>The data one message carries; shared by every view made of it.</summary>
  public partial class TMessageData
  {
    public int Msg, WParam, LParam, Result;
  }

  public partial class TMessage
  {
    internal TMessageData FData;

    public TMessage() { FData = new TMessageData(); }
    public TMessage(int AMsg, int AWParam, int ALParam) : this() { Msg = AMsg; WParam = AWParam; LParam = ALParam; }
    /// <summary>A view of the same message: changes through it are changes of Source.</summary>
    public TMessage(TMessage Source) { FData = Source?.FData ?? new TMessageData(); }

    public int Msg { get => FData.Msg; set => FData.Msg = value; }
    public int WParam { get => FData.WParam; set => FData.WParam = value; }
    public int LParam { get => FData.LParam; set => FData.LParam = value; }
    public int Result { get => FData.Result; set => FData.Result = value; }
    public ushort WParamLo { get => (ushort)WParam; set => WParam = (int)(((uint)WParam & 0xFFFF0000) | value); }
    public ushort WParamHi { get => (ushort)((uint)WParam >> 16); set => WParam = (int)(((uint)WParam & 0xFFFF) | ((uint)value << 16)); }
    public ushort LParamLo { get => (ushort)LParam; set => LParam = (int)(((uint)LParam & 0xFFFF0000) | value); }
    public ushort LParamHi { get => (ushort)((uint)LParam >> 16); set => LParam = (int)(((uint)LParam & 0xFFFF) | ((uint)value << 16)); }

    /// <summary>A fresh message of the given number.</summary>
    public static TMessage Create(int AMsg, int AWParam = 0, int ALParam = 0) => new TMessage(AMsg, AWParam, ALParam);
  }

  public partial class TWMNoParams : TMessage
  {
    public TWMNoParams() { }
    public TWMNoParams(TMessage Source) : base(Source) { }
  }

  public partial class TWMKey : TMessage
  {
    public TWMKey() { }
    public TWMKey(TMessage Source) : base(Source) { }
    public ushort CharCode { get => (ushort)WParam; set => WParam = value; }
    public int KeyData { get => LParam; set => LParam = value; }
  }
  public partial class TWMChar : TWMKey
  {
    public TWMChar() { }
    public TWMChar(TMessage Source) : base(Source) { }
  }
  public partial class TWMKeyDown : TWMKey
  {
    public TWMKeyDown() { }
    public TWMKeyDown(TMessage Source) : base(Source) { }
  }
  public partial class TWMKeyUp : TWMKey
  {
    public TWMKeyUp() { }
    public TWMKeyUp(TMessage Source) : base(Source) { }
  }

  public partial class TWMMouse : TMessage
  {
    public TWMMouse() { }
    public TWMMouse(TMessage Source) : base(Source) { }
    public int Keys { get => WParam; set => WParam = value; }
    public short XPos { get => (short)LParamLo; set => LParamLo = (ushort)value; }
    public short YPos { get => (short)LParamHi; set => LParamHi = (ushort)value; }
    public Borland.Vcl.Types.TPoint Pos
    {
      get => new Borland.Vcl.Types.TPoint(XPos, YPos);
      set { XPos = (short)value.X; YPos = (short)value.Y; }
    }
  }
  public partial class TWMMouseMove : TWMMouse
  {
    public TWMMouseMove() { }
    public TWMMouseMove(TMessage Source) : base(Source) { }
  }
  public partial class TWMLButtonDown : TWMMouse
  {
    public TWMLButtonDown() { }
    public TWMLButtonDown(TMessage Source) : base(Source) { }
  }
  public partial class TWMLButtonUp : TWMMouse
  {
    public TWMLButtonUp() { }
    public TWMLButtonUp(TMessage Source) : base(Source) { }
  }
  public partial class TWMLButtonDblClk : TWMMouse
  {
    public TWMLButtonDblClk() { }
    public TWMLButtonDblClk(TMessage Source) : base(Source) { }
  }
  public partial class TWMRButtonDown : TWMMouse
  {
    public TWMRButtonDown() { }
    public TWMRButtonDown(TMessage Source) : base(Source) { }
  }

  public partial class TWMMouseWheel : TMessage
  {
    public TWMMouseWheel() { }
    public TWMMouseWheel(TMessage Source) : base(Source) { }
    public short Keys { get => (short)WParamLo; set => WParamLo = (ushort)value; }
    public short WheelDelta { get => (short)WParamHi; set => WParamHi = (ushort)value; }
    public short XPos { get => (short)LParamLo; set => LParamLo = (ushort)value; }
    public short YPos { get => (short)LParamHi; set => LParamHi = (ushort)value; }
  }

  public partial class TWMScroll : TMessage
  {
    public TWMScroll() { }
    public TWMScroll(TMessage Source) : base(Source) { }
    public short ScrollCode { get => (short)WParamLo; set => WParamLo = (ushort)value; }
    public short Pos { get => (short)WParamHi; set => WParamHi = (ushort)value; }
    public int ScrollBar { get => LParam; set => LParam = value; }
  }
  public partial class TWMHScroll : TWMScroll
  {
    public TWMHScroll() { }
    public TWMHScroll(TMessage Source) : base(Source) { }
  }
  public partial class TWMVScroll : TWMScroll
  {
    public TWMVScroll() { }
    public TWMVScroll(TMessage Source) : base(Source) { }
  }

  public partial class TWMSetFocus : TMessage
  {
    public TWMSetFocus() { }
    public TWMSetFocus(TMessage Source) : base(Source) { }
    public int FocusedWnd { get => WParam; set => WParam = value; }
  }
  public partial class TWMKillFocus : TMessage
  {
    public TWMKillFocus() { }
    public TWMKillFocus(TMessage Source) : base(Source) { }
    public int FocusedWnd { get => WParam; set => WParam = value; }
  }

  public partial class TWMEraseBkgnd : TMessage
  {
    public TWMEraseBkgnd() { }
    public TWMEraseBkgnd(TMessage Source) : base(Source) { }
    public int DC { get => WParam; set => WParam = value; }
  }

  public partial class TWMPaint : TMessage
  {
    public TWMPaint() { }
    public TWMPaint(TMessage Source) : base(Source) { }
    public uint DC { get => (uint)WParam; set => WParam = (int)value; }
  }

  public partial class TWMSize : TMessage
  {
    public TWMSize() { }
    public TWMSize(TMessage Source) : base(Source) { }
    /// <summary>
    /// The VCL TWMSize also exposes the resize kind (SizeType) in WParam; this stub gives only
    /// Width and Height, so that value must be read as WParam.
    /// </summary>
    public short Width { get => (short)LParamLo; set => LParamLo = (ushort)value; }
    public short Height { get => (short)LParamHi; set => LParamHi = (ushort)value; }
  }

  public partial class TWMCommand : TMessage
  {
    public TWMCommand() { }
    public TWMCommand(TMessage Source) : base(Source) { }
    /// <summary>
    /// The VCL TWMCommand also has ItemID in the low word of WParam and the control handle Ctl in
    /// LParam; here only NotifyCode is named, so those are reached through WParamLo and LParam.
    /// </summary>
    public ushort NotifyCode { get => WParamHi; set => WParamHi = value; }
  }

  public partial class TWMTimer : TMessage
  {
    /// <summary>
    /// The VCL TWMTimer names the timer id and callback fields; this stub names none, so the timer
    /// id must be read as WParam.
    /// </summary>
    public TWMTimer() { }
    public TWMTimer(TMessage Source) : base(Source) { }
  }

  public partial class TWMSetText : TMessage
  {
    /// <summary>
    /// The VCL TWMSetText exposes the new text; this stub has no Text member.
    /// </summary>
    public TWMSetText() { }
    public TWMSetText(TMessage Source) : base(Source) { }
  }

  public partial class TWMWindowPosMsg : TMessage
  {
    public TWMWindowPosMsg() { }
    public TWMWindowPosMsg(TMessage Source) : base(Source) { }
    /// <summary>
    /// WindowPos is a plain property here, kept outside the shared message data, so another view of
    /// the same message does not see it; in the VCL it is the WINDOWPOS record that the message's
    /// LParam points at.
    /// </summary>
    public Borland.Vcl.Windows.tagWINDOWPOS WindowPos { get; set; }
  }
  public partial class TWMWindowPosChanging : TWMWindowPosMsg
  {
    public TWMWindowPosChanging() { }
    public TWMWindowPosChanging(TMessage Source) : base(Source) { }
  }
  public partial class TWMWindowPosChanged : TWMWindowPosMsg
  {
    public TWMWindowPosChanged() { }
    public TWMWindowPosChanged(TMessage Source) : base(Source) { }
  }

  public partial class TWMMouseActivate : TMessage
  {
    /// <summary>
    /// The VCL TWMMouseActivate names its fields: TopLevel in WParam, and HitTestCode and MouseMsg
    /// in the two halves of LParam. This stub names none of them.
    /// </summary>
    public TWMMouseActivate() { }
    public TWMMouseActivate(TMessage Source) : base(Source) { }
  }

  public partial class TWMCancelMode : TWMNoParams
  {
    public TWMCancelMode() { }
    public TWMCancelMode(TMessage Source) : base(Source) { }
  }

  /// <summary>Message numbers under the name some callers use.</summary>
  public partial class Msgs : Unit { }

  /// <summary>Message numbers (the Windows ones and VCL's control messages).</summary>
  public partial class Unit
  {
    public const int WM_CREATE = 0x0001;
    public const int WM_DESTROY = 0x0002;
    public const int WM_SIZE = 0x0005;
    public const int WM_SETFOCUS = 0x0007;
    public const int WM_KILLFOCUS = 0x0008;
    public const int WM_SETREDRAW = 0x000B;
    public const int WM_SETTEXT = 0x000C;
    public const int WM_GETTEXTLENGTH = 0x000E;
    public const int WM_PAINT = 0x000F;
    public const int WM_ERASEBKGND = 0x0014;
    public const int WM_CANCELMODE = 0x001F;
    public const int WM_WINDOWPOSCHANGING = 0x0046;
    public const int WM_WINDOWPOSCHANGED = 0x0047;
    public const int WM_CONTEXTMENU = 0x007B;
    public const int WM_GETDLGCODE = 0x0087;
    public const int WM_NCLBUTTONDOWN = 0x00A1;
    public const int WM_NCRBUTTONDOWN = 0x00A4;
    public const int WM_NCMBUTTONDOWN = 0x00A7;
    public const int WM_KEYFIRST = 0x0100;
    public const int WM_KEYDOWN = 0x0100;
    public const int WM_KEYUP = 0x0101;
    public const int WM_CHAR = 0x0102;
    public const int WM_SYSKEYDOWN = 0x0104;
    public const int WM_SYSKEYUP = 0x0105;
    public const int WM_SYSCHAR = 0x0106;
    public const int WM_KEYLAST = 0x0108;
    public const int WM_COMMAND = 0x0111;
    public const int WM_TIMER = 0x0113;
    public const int WM_HSCROLL = 0x0114;
    public const int WM_VSCROLL = 0x0115;
    public const int WM_MOUSEMOVE = 0x0200;
    public const int WM_LBUTTONDOWN = 0x0201;
    public const int WM_LBUTTONUP = 0x0202;
    public const int WM_LBUTTONDBLCLK = 0x0203;
    public const int WM_RBUTTONDOWN = 0x0204;
    public const int WM_RBUTTONUP = 0x0205;
    public const int WM_RBUTTONDBLCLK = 0x0206;
    public const int WM_MBUTTONDOWN = 0x0207;
    public const int WM_MBUTTONUP = 0x0208;
    public const int WM_MOUSEWHEEL = 0x020A;
    public const int WM_CAPTURECHANGED = 0x0215;
    public const int WM_CUT = 0x0300;
    public const int WM_COPY = 0x0301;
    public const int WM_PASTE = 0x0302;
    public const int WM_CLEAR = 0x0303;
    public const int WM_UNDO = 0x0304;

    public const int CM_BASE = 0xB000;
    public const int CM_ACTIVATE = CM_BASE + 0;
    public const int CM_DEACTIVATE = CM_BASE + 1;
    public const int CM_GOTFOCUS = CM_BASE + 2;
    public const int CM_LOSTFOCUS = CM_BASE + 3;
    public const int CM_CANCELMODE = CM_BASE + 4;
    public const int CM_DIALOGKEY = CM_BASE + 5;
    public const int CM_DIALOGCHAR = CM_BASE + 6;
    public const int CM_FOCUSCHANGED = CM_BASE + 7;
    public const int CM_PARENTFONTCHANGED = CM_BASE + 8;
    public const int CM_PARENTCOLORCHANGED = CM_BASE + 9;
    public const int CM_HITTEST = CM_BASE + 10;
    public const int CM_VISIBLECHANGED = CM_BASE + 11;
    public const int CM_ENABLEDCHANGED = CM_BASE + 12;
    public const int CM_COLORCHANGED = CM_BASE + 13;
    public const int CM_FONTCHANGED = CM_BASE + 14;
    public const int CM_CURSORCHANGED = CM_BASE + 15;
    public const int CM_CTL3DCHANGED = CM_BASE + 16;
    public const int CM_PARENTCTL3DCHANGED = CM_BASE + 17;
    public const int CM_TEXTCHANGED = CM_BASE + 18;
    public const int CM_MOUSEENTER = CM_BASE + 19;
    public const int CM_MOUSELEAVE = CM_BASE + 20;
    public const int CM_MENUCHANGED = CM_BASE + 21;
    public const int CM_APPKEYDOWN = CM_BASE + 22;
    public const int CM_APPSYSCOMMAND = CM_BASE + 23;
    public const int CM_BUTTONPRESSED = CM_BASE + 24;
    public const int CM_SHOWINGCHANGED = CM_BASE + 25;
    public const int CM_ENTER = CM_BASE + 26;
    public const int CM_EXIT = CM_BASE + 27;
    public const int CM_DESIGNHITTEST = CM_BASE + 28;
    public const int CM_ICONCHANGED = CM_BASE + 29;
    public const int CM_WANTSPECIALKEY = CM_BASE + 30;
    public const int CM_INVOKEHELP = CM_BASE + 31;
    public const int CM_WINDOWHOOK = CM_BASE + 32;
    public const int CM_RELEASE = CM_BASE + 33;
    public const int CM_SHOWHINTCHANGED = CM_BASE + 34;
    public const int CM_PARENTSHOWHINTCHANGED = CM_BASE + 35;
    public const int CM_SYSCOLORCHANGE = CM_BASE + 36;
    public const int CM_WININICHANGE = CM_BASE + 37;
    public const int CM_FONTCHANGE = CM_BASE + 38;
    public const int CM_TIMECHANGE = CM_BASE + 39;
    public const int CM_TABSTOPCHANGED = CM_BASE + 40;
    public const int CM_UIACTIVATE = CM_BASE + 41;
    public const int CM_UIDEACTIVATE = CM_BASE + 42;
    public const int CM_DOCWINDOWACTIVATE = CM_BASE + 43;
    public const int CM_CONTROLLISTCHANGE = CM_BASE + 44;
    public const int CM_GETDATALINK = CM_BASE + 45;
    public const int CM_CHILDKEY = CM_BASE + 46;
    public const int CM_DRAG = CM_BASE + 47;
    public const int CM_HINTSHOW = CM_BASE + 48;
    public const int CM_DIALOGHANDLE = CM_BASE + 49;
    public const int CM_ISTOOLCONTROL = CM_BASE + 50;
    public const int CM_RECREATEWND = CM_BASE + 51;
    public const int CM_INVALIDATE = CM_BASE + 52;
    public const int CM_SYSFONTCHANGED = CM_BASE + 53;
    public const int CM_CONTROLCHANGE = CM_BASE + 54;
    public const int CM_CHANGED = CM_BASE + 55;
    public const int CM_DOCKCLIENT = CM_BASE + 56;
    public const int CM_UNDOCKCLIENT = CM_BASE + 57;
    public const int CM_FLOAT = CM_BASE + 58;
    public const int CM_BORDERCHANGED = CM_BASE + 59;
    public const int CM_BIDIMODECHANGED = CM_BASE + 60;
    public const int CM_PARENTBIDIMODECHANGED = CM_BASE + 61;
    public const int CM_ALLCHILDRENFLIPPED = CM_BASE + 62;
    public const int CM_ACTIONUPDATE = CM_BASE + 63;
    public const int CM_ACTIONEXECUTE = CM_BASE + 64;
    public const int CM_HINTSHOWPAUSE = CM_BASE + 65;
    public const int CM_DOCKNOTIFICATION = CM_BASE + 66;
    public const int CM_MOUSEWHEEL = CM_BASE + 67;
    public const int CM_ISSHORTCUT = CM_BASE + 68;

    public const int CN_BASE = 0xBC00;
    public const int CN_COMMAND = CN_BASE + WM_COMMAND;
    public const int CN_KEYDOWN = CN_BASE + WM_KEYDOWN;
    public const int CN_KEYUP = CN_BASE + WM_KEYUP;
    public const int CN_CHAR = CN_BASE + WM_CHAR;
    public const int CN_SYSKEYDOWN = CN_BASE + WM_SYSKEYDOWN;
    public const int CN_SYSCHAR = CN_BASE + WM_SYSCHAR;
    public const int CN_HSCROLL = CN_BASE + WM_HSCROLL;
    public const int CN_VSCROLL = CN_BASE + WM_VSCROLL;
  }

}
