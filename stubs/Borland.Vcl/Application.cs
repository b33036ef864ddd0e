// Stand-in for Borland's VCL for .NET: the application object of Borland.Vcl.Forms and its input loop,
// headless and written from the callers. With no screen, Run takes the user's input from a text
// reader (standard input unless set), one event a line, and answers on a text writer:
//   type TEXT              the characters, as key presses to the focused control
//   key SHORTCUT           one key with modifiers (key Ctrl+Z, key Shift+Right, key Enter, key F3)
//   click NAME             click the component of that name on the active form (a menu item, an
//                          action, a button; a popup menu pops up, and while one is up its items
//                          are picked by name or caption)
//   set NAME.PROPERTY VAL  what a user types into or picks in a control
//   screen                 print the active form as text
//   close                  close the active form as its close box does (a modal form ends with mrCancel)
//   wait MS                let MS milliseconds pass (timers fall due)
//   answer BUTTON          the reply to the message box that asks next (ok, cancel, yes, no, ...)
// A modal form reads lines until its ModalResult is set; the end of input closes the main form.
// Common dialogs take their answer line through ReadInputLine. Timers register callbacks here
// (RegisterTimer) and run when messages are processed after their interval.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Messages;
using Borland.Vcl.ActnList;
using W = Borland.Vcl.Windows.Unit;
using W_MSG = Borland.Vcl.Windows.tagMSG;
using Msgs = Borland.Vcl.Messages.Msgs;

namespace Borland.Vcl.Forms
{
  /// <summary>A timer callback registered with the application: it runs when messages are processed after its interval.</summary>
  public partial class TTimerEntry
  {
    public object Key;
    public int Interval;
    public long Due;
    public Action Callback;
  }

  public partial class TApplication : Component, IComponentEvents
  {
    internal readonly List<TCustomForm> FReleased = new List<TCustomForm>();
    TCustomForm FMainForm;
    bool FTerminated, FRunning;
    TextReader FInput;
    TextWriter FOutput;
    readonly List<TTimerEntry> FTimers = new List<TTimerEntry>();
    static readonly long FStart = Environment.TickCount64;

    public TApplication() : this(null) { }
    public TApplication(Component AOwner) { TComponentHelper.Create(this, AOwner); }

    public string Name { get => TComponentHelper.GetName(this); set => TComponentHelper.ChangeComponentName(this, value); }
    public string Title { get; set; } = "";
    public string ExeName => Environment.GetCommandLineArgs()[0];
    public string Hint { get; set; } = "";
    public bool ShowHint { get; set; } = true;
    public bool ShowMainForm { get; set; } = true;
    public bool Active => true;
    public uint Handle { get; set; } = 0xA0000;
    public TCustomForm MainForm => FMainForm;
    public bool Running => FRunning;

    public TNotifyEvent OnHint { get; set; }
    public TIdleEvent OnIdle { get; set; }
    public TExceptionEvent OnException { get; set; }
    public TNotifyEvent OnActivate { get; set; }
    public TNotifyEvent OnDeactivate { get; set; }
    public TShortCutEvent OnShortCut { get; set; }

    /// <summary>Where the input lines come from (standard input unless set).</summary>
    public TextReader Input
    {
      get => FInput ??= Console.In;
      set { FInput = value; FPending.Clear(); FInputEnded = false; }
    }
    /// <summary>Where the answers go (standard output unless set).</summary>
    public TextWriter Output { get => FOutput ??= Console.Out; set => FOutput = value; }

    public void Initialize() { }

    /// <summary>Creates a form (or component) of the class; the first form becomes the main form.</summary>
    public void CreateForm(ClassReference InstanceClass, ref object Reference)
    {
      Type t = InstanceClass.InstanceType;
      object instance = null;
      ConstructorInfo ci = t.GetConstructor(new[] { typeof(Component) });
      try
      {
        instance = ci != null ? ci.Invoke(new object[] { this }) : Activator.CreateInstance(t);
      }
      catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
      Reference = instance;
      // the first form becomes the main form; after a run has ended, the next program's first form does
      if ((FMainForm == null || FTerminated) && instance is TCustomForm f) { FMainForm = f; FTerminated = false; }
    }
    public void CreateForm(Type InstanceClass, ref object Reference) => CreateForm(new ClassReference(InstanceClass), ref Reference);
    public T CreateForm<T>() where T : class
    {
      object r = null;
      CreateForm(new ClassReference(typeof(T)), ref r);
      return (T)r;
    }

    /// <summary>Shows the main form and runs the input loop until the end of input or Terminate.</summary>
    public void Run()
    {
      FRunning = true;
      try
      {
        if (FMainForm != null && ShowMainForm) FMainForm.Visible = true;
        ProcessMessages();
        while (!FTerminated)
        {
          string line = ReadInputLine();
          if (line == null)
          {
            if (FMainForm != null && !FTerminated)
            {
              try { FMainForm.Close(); } catch (Exception e) { HandleException(this, e); }
            }
            break;
          }
          HandleInputLine(line);
        }
      }
      finally
      {
        FRunning = false;
        FTerminated = true;
      }
    }

    public void Terminate() => FTerminated = true;

    /// <summary>Delivers queued messages, fires due timers, lets actions update and repaints what is invalid.</summary>
    public void ProcessMessages()
    {
      for (int pass = 0; pass < 10; pass++)
      {
        bool any = W.PeekMessage(out W_MSG _, 0, 0u, 0u, (uint)W.PM_NOREMOVE);
        PumpMessages();
        any |= W.FireDueTimers(false) > 0;
        any |= FireDueTimers(false) > 0;
        if (!any) break;
      }
      foreach (TCustomForm f in FReleased.ToArray()) { FReleased.Remove(f); f.Dispose(); }
      Idle();
    }

    void Idle()
    {
      bool done = true;
      OnIdle?.Invoke(this, ref done);
      foreach (TCustomForm f in Unit.Screen.FForms.ToArray())
        if (f.Visible) f.UpdateActions();
      foreach (TCustomForm f in Unit.Screen.FForms.ToArray())
        if (f.Visible) f.Update();
    }

    // ---- timers ----
    /// <summary>Registers (or re-arms) a timer callback under a key; it runs each Interval ms when messages are processed.</summary>
    public void RegisterTimer(object Key, int Interval, Action Callback)
    {
      UnregisterTimer(Key);
      FTimers.Add(new TTimerEntry { Key = Key, Interval = System.Math.Max(1, Interval), Due = Now + System.Math.Max(1, Interval), Callback = Callback });
    }
    public void UnregisterTimer(object Key) => FTimers.RemoveAll(t => ReferenceEquals(t.Key, Key));
    static long Now => Environment.TickCount64 - FStart;
    /// <summary>Runs the registered timers that are due (all when Force is set); answers how many ran.</summary>
    public int FireDueTimers(bool Force)
    {
      int n = 0;
      long now = Now;
      foreach (TTimerEntry t in FTimers.ToArray())
      {
        if (!FTimers.Contains(t) || (!Force && t.Due > now)) continue;
        t.Due = now + t.Interval;
        n++;
        try { t.Callback(); } catch (Exception e) { HandleException(this, e); }
      }
      return n;
    }

    // ---- actions: the focused control, the active form and its controls are asked in turn ----
    public TActionEvent OnActionExecute { get; set; }
    public TActionEvent OnActionUpdate { get; set; }
    public bool ExecuteAction(TBasicAction Action)
    {
      bool handled = false;
      OnActionExecute?.Invoke(Action, ref handled);
      if (handled) return true;
      foreach (TControl c in ActionTargets())
        if (c.ExecuteAction(Action)) return true;
      return false;
    }
    public bool UpdateAction(TBasicAction Action)
    {
      bool handled = false;
      OnActionUpdate?.Invoke(Action, ref handled);
      if (handled) return true;
      foreach (TControl c in ActionTargets())
        if (c.UpdateAction(Action)) return true;
      return false;
    }
    static IEnumerable<TControl> ActionTargets()
    {
      TCustomForm f = Unit.Screen.ActiveForm;
      if (f == null) yield break;
      TWinControl focused = Borland.Vcl.Controls.Unit.FindControl(W.GetFocus());
      if (focused != null) yield return focused;
      else if (f.ActiveControl != null) yield return f.ActiveControl;
      yield return f;
      foreach (TControl c in TCustomForm.AllControls(f))
        if (c != focused && c.Visible) yield return c;
    }

    // ---- exceptions and messages ----
    public void HandleException(object Sender) => HandleException(Sender, Borland.Delphi.System.Unit.ExceptObject as Exception);
    public void HandleException(object Sender, Exception E)
    {
      if (E == null) return;
      if (OnException != null) OnException(Sender, E);
      else ShowException(E);
    }
    public void ShowException(Exception E)
    {
      string msg = E.Message ?? "";
      if (msg != "" && !msg.EndsWith(".")) msg += ".";
      Output.WriteLine("[error] " + msg);
    }

    /// <summary>A message box prints its text; the answer is the next input line when it is "answer BUTTON",
    /// else the first button, or cancel when no input is left.</summary>
    public int MessageBox(string Text, string Caption, int Flags)
    {
      Output.WriteLine("[message] " + (string.IsNullOrEmpty(Caption) ? Title : Caption) + ": " + Text);
      return AnswerButtons(Flags & 0xF);
    }
    internal int AnswerButtons(int Buttons)
    {
      int[] choices;
      switch (Buttons)
      {
        case W.MB_OKCANCEL: choices = new[] { W.IDOK, W.IDCANCEL }; break;
        case W.MB_ABORTRETRYIGNORE: choices = new[] { W.IDABORT, W.IDRETRY, W.IDIGNORE }; break;
        case W.MB_YESNOCANCEL: choices = new[] { W.IDYES, W.IDNO, W.IDCANCEL }; break;
        case W.MB_YESNO: choices = new[] { W.IDYES, W.IDNO }; break;
        case W.MB_RETRYCANCEL: choices = new[] { W.IDRETRY, W.IDCANCEL }; break;
        default: choices = new[] { W.IDOK }; break;
      }
      string answer = PeekAnswer();
      if (answer != null)
      {
        int id = answer switch
        {
          "ok" => W.IDOK, "cancel" => W.IDCANCEL, "abort" => W.IDABORT, "retry" => W.IDRETRY,
          "ignore" => W.IDIGNORE, "yes" => W.IDYES, "no" => W.IDNO, _ => 0
        };
        if (Array.IndexOf(choices, id) >= 0) return id;
        return choices[0];
      }
      if (InputEnded)
      {
        if (Array.IndexOf(choices, W.IDCANCEL) >= 0) return W.IDCANCEL;
        if (Array.IndexOf(choices, W.IDNO) >= 0) return W.IDNO;
      }
      return choices[0];
    }

    // ---- input ----
    readonly Queue<string> FPending = new Queue<string>();
    bool FInputEnded;
    /// <summary>Whether no input line is left.</summary>
    public bool InputEnded
    {
      get
      {
        if (FPending.Count > 0) return false;
        if (FInputEnded) return true;
        string l = Input.ReadLine();
        if (l == null) { FInputEnded = true; return true; }
        FPending.Enqueue(l);
        return false;
      }
    }
    /// <summary>The next input line, or null at the end of input (common dialogs and modal forms read through this).</summary>
    public string ReadInputLine()
    {
      if (FPending.Count > 0) return FPending.Dequeue();
      if (FInputEnded) return null;
      string l = Input.ReadLine();
      if (l == null) FInputEnded = true;
      return l;
    }
    /// <summary>The button named by the next input line when it is "answer BUTTON" (the line is taken), else null.</summary>
    string PeekAnswer()
    {
      if (InputEnded) return null;
      string l = FPending.Peek().Trim();
      if (!l.StartsWith("answer ", StringComparison.OrdinalIgnoreCase)) return null;
      FPending.Dequeue();
      return l.Substring(7).Trim().ToLowerInvariant();
    }

    /// <summary>Reads lines until the form's ModalResult is set; at the end of input it is cancelled.</summary>
    internal void ModalLoop(TCustomForm Form)
    {
      ProcessMessages();
      while (Form.ModalResult == TModalResult.mrNone)
      {
        string line = ReadInputLine();
        if (line == null) { Form.ModalResult = TModalResult.mrCancel; break; }
        HandleInputLine(line);
        if (Form.ModalResult != TModalResult.mrNone) CloseModal(Form);
      }
    }

    /// <summary>A modal form with a result closes unless its OnCloseQuery or OnClose keeps it open
    /// (an exception there is reported and the form stays).</summary>
    void CloseModal(TCustomForm Form)
    {
      try
      {
        if (!Form.CloseQuery()) { Form.ModalResult = TModalResult.mrNone; return; }
        TCloseAction action = TCloseAction.caHide;
        Form.DoClose(ref action);
        if (action == TCloseAction.caNone) Form.ModalResult = TModalResult.mrNone;
      }
      catch (Exception e)
      {
        if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
        Form.ModalResult = TModalResult.mrNone;
        HandleException(this, e);
      }
    }

    /// <summary>Carries out one input line; errors are handled as the application handles exceptions.</summary>
    public void HandleInputLine(string Line)
    {
      string line = (Line ?? "").TrimEnd('\r');
      string trimmed = line.TrimStart();
      if (trimmed == "" || trimmed.StartsWith("#")) return;
      int sp = trimmed.IndexOf(' ');
      string cmd = (sp < 0 ? trimmed : trimmed.Substring(0, sp)).ToLowerInvariant();
      string arg = sp < 0 ? "" : trimmed.Substring(sp + 1);
      // a popup menu closes when the user does anything but pick from it or look at it
      if (cmd != "click" && cmd != "screen" && Borland.Vcl.Menus.TPopupMenu.Shown is Borland.Vcl.Menus.TPopupMenu shown) shown.CloseMenu();
      try
      {
        switch (cmd)
        {
          case "type": foreach (char c in arg) TypeChar(c); break;
          case "key": PressKey(arg.Trim()); break;
          case "click": Click(arg.Trim()); break;
          case "set": SetProperty(arg); break;
          case "drag": Drag(arg); break;
          case "screen": Output.Write(ScreenText()); break;
          case "close": (Unit.Screen.ActiveForm ?? FMainForm)?.Close(); break;
          case "wait":
            if (int.TryParse(arg.Trim(), out int ms) && ms > 0) Thread.Sleep(System.Math.Min(ms, 10000));
            break;
          case "answer": break;
          default: Output.WriteLine("[error] Unknown input: " + trimmed); break;
        }
      }
      catch (Exception e)
      {
        if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
        HandleException(this, e);
      }
      ProcessMessages();
    }

    TWinControl KeyTarget()
    {
      TWinControl c = Borland.Vcl.Controls.Unit.FindControl(W.GetFocus());
      if (c == null && Unit.Screen.ActiveForm is TCustomForm f) c = f.ActiveControl ?? f;
      return c;
    }

    static readonly Dictionary<string, int> FKeys = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
    {
      { "Enter", W.VK_RETURN }, { "Return", W.VK_RETURN }, { "Esc", W.VK_ESCAPE }, { "Escape", W.VK_ESCAPE }, { "Tab", W.VK_TAB },
      { "Backspace", W.VK_BACK }, { "BkSp", W.VK_BACK }, { "Back", W.VK_BACK }, { "Delete", W.VK_DELETE }, { "Del", W.VK_DELETE },
      { "Insert", W.VK_INSERT }, { "Ins", W.VK_INSERT }, { "Home", W.VK_HOME }, { "End", W.VK_END },
      { "PgUp", W.VK_PRIOR }, { "PageUp", W.VK_PRIOR }, { "Prior", W.VK_PRIOR }, { "PgDn", W.VK_NEXT }, { "PageDown", W.VK_NEXT }, { "Next", W.VK_NEXT },
      { "Left", W.VK_LEFT }, { "Right", W.VK_RIGHT }, { "Up", W.VK_UP }, { "Down", W.VK_DOWN }, { "Space", W.VK_SPACE },
      { "Apps", W.VK_APPS }, { "Menu", W.VK_APPS },
      { ";", 186 }, { "=", 187 }, { ",", 188 }, { "-", 189 }, { ".", 190 }, { "/", 191 }, { "`", 192 }, { "[", 219 }, { "\\", 220 }, { "]", 221 }, { "'", 222 },
      { "Num *", W.VK_MULTIPLY }, { "Num +", W.VK_ADD }, { "Num -", W.VK_SUBTRACT }, { "Num /", W.VK_DIVIDE }
    };

    /// <summary>Parses "Ctrl+Shift+Z", "F3", "Enter": the virtual key and the modifiers.</summary>
    public static bool ParseKey(string Text, out int Key, out TShiftState Shift)
    {
      Key = 0; Shift = 0;
      string t = Text.Trim();
      while (true)
      {
        int plus = t.IndexOf('+', 1);
        if (plus < 0) break;
        string m = t.Substring(0, plus).Trim();
        if (m.Equals("Ctrl", StringComparison.OrdinalIgnoreCase) || m.Equals("Control", StringComparison.OrdinalIgnoreCase)) Shift |= TShiftState.ssCtrl;
        else if (m.Equals("Shift", StringComparison.OrdinalIgnoreCase)) Shift |= TShiftState.ssShift;
        else if (m.Equals("Alt", StringComparison.OrdinalIgnoreCase)) Shift |= TShiftState.ssAlt;
        else break;
        t = t.Substring(plus + 1);
      }
      if (FKeys.TryGetValue(t, out int k)) { Key = k; return true; }
      if (t.Length == 1 && char.IsLetterOrDigit(t[0])) { Key = char.ToUpperInvariant(t[0]); return true; }
      if (t.Length >= 2 && (t[0] == 'F' || t[0] == 'f') && int.TryParse(t.Substring(1), out int f) && f >= 1 && f <= 24) { Key = W.VK_F1 + f - 1; return true; }
      return false;
    }

    /// <summary>The character a key gives with these modifiers, as the keyboard would, or '\0'.</summary>
    static char KeyChar(int Key, TShiftState Shift)
    {
      bool ctrl = (Shift & TShiftState.ssCtrl) != 0, alt = (Shift & TShiftState.ssAlt) != 0, shift = (Shift & TShiftState.ssShift) != 0;
      if (alt) return '\0';
      switch (Key)
      {
        case W.VK_RETURN: return ctrl ? '\n' : '\r';
        case W.VK_BACK: return ctrl ? '\x7F' : '\b';
        case W.VK_TAB: return ctrl ? '\0' : '\t';
        case W.VK_ESCAPE: return '\x1B';
        case W.VK_SPACE: return ' ';
      }
      if (Key >= 'A' && Key <= 'Z') return ctrl ? (char)(Key - 'A' + 1) : (shift ? (char)Key : char.ToLowerInvariant((char)Key));
      if (ctrl) return '\0';
      if (Key >= '0' && Key <= '9') return shift ? ")!@#$%^&*("[Key - '0'] : (char)Key;
      string plain = ";=,-./`[\\]'", shifted = ":+<_>?~{|}\"";
      int[] codes = { 186, 187, 188, 189, 190, 191, 192, 219, 220, 221, 222 };
      int i = Array.IndexOf(codes, Key);
      if (i >= 0) return shift ? shifted[i] : plain[i];
      return '\0';
    }

    /// <summary>One key press as the keyboard and the message loop make it: modifiers down, the control's
    /// pre-translation (menu and action shortcuts, dialog keys), key-down, the character, key-up.</summary>
    public void PressKey(string Text)
    {
      if (!ParseKey(Text, out int key, out TShiftState shift)) throw new Exception("Unknown key: " + Text);
      SendKey(key, shift, KeyChar(key, shift));
    }
    void TypeChar(char Ch)
    {
      int key; TShiftState shift = 0;
      short vk = W.VkKeyScan(Ch);
      if (vk >= 0) { key = vk & 0xFF; if ((vk & 0x100) != 0) shift |= TShiftState.ssShift; }
      else
      {
        key = 0;
        string plain = ";=,-./`[\\]'", shifted = ":+<_>?~{|}\"";
        int[] codes = { 186, 187, 188, 189, 190, 191, 192, 219, 220, 221, 222 };
        int i = plain.IndexOf(Ch);
        if (i >= 0) key = codes[i];
        else if ((i = shifted.IndexOf(Ch)) >= 0) { key = codes[i]; shift |= TShiftState.ssShift; }
        else if ((i = ")!@#$%^&*(".IndexOf(Ch)) >= 0) { key = '0' + i; shift |= TShiftState.ssShift; }
      }
      SendKey(key, shift, Ch);
    }
    void SendKey(int Key, TShiftState Shift, char Ch)
    {
      bool ctrl = (Shift & TShiftState.ssCtrl) != 0, alt = (Shift & TShiftState.ssAlt) != 0, sh = (Shift & TShiftState.ssShift) != 0;
      if (sh) W.SetKeyDown(W.VK_SHIFT, true);
      if (ctrl) W.SetKeyDown(W.VK_CONTROL, true);
      if (alt) W.SetKeyDown(W.VK_MENU, true);
      try
      {
        TWinControl target = KeyTarget();
        if (target == null) return;
        if (Key != 0)
        {
          W.SetKeyDown(Key, true);
          TWMKey sc = new TWMKey(new TMessage(alt ? Msgs.WM_SYSKEYDOWN : Msgs.WM_KEYDOWN, Key, 1));
          bool appHandled = false;
          OnShortCut?.Invoke(ref sc, ref appHandled);
          if (!appHandled) W.PostMessage(target.Handle, (uint)(alt ? Msgs.WM_SYSKEYDOWN : Msgs.WM_KEYDOWN), Key, 1);
          PumpMessages();
          W.SetKeyDown(Key, false);
          target = KeyTarget();
          if (target != null) W.PostMessage(target.Handle, (uint)(alt ? Msgs.WM_SYSKEYUP : Msgs.WM_KEYUP), Key, unchecked((int)0xC0000001));
        }
        else if (Ch != '\0') W.PostMessage(target.Handle, (uint)Msgs.WM_CHAR, Ch, 1);
        PumpMessages();
      }
      finally
      {
        if (Key != 0) W.SetKeyDown(Key, false);
        if (alt) W.SetKeyDown(W.VK_MENU, false);
        if (ctrl) W.SetKeyDown(W.VK_CONTROL, false);
        if (sh) W.SetKeyDown(W.VK_SHIFT, false);
      }
    }

    /// <summary>Delivers the queued messages as the message loop does: a key message first goes to its
    /// control as a control notification (shortcuts, dialog keys); if none takes it, a key-down is
    /// translated (its character queued) and the message dispatched.</summary>
    void PumpMessages()
    {
      for (int n = 0; n < 10000 && W.PeekMessage(out W_MSG m, 0, 0u, 0u, (uint)W.PM_REMOVE); n++)
        ProcessMessage(ref m);
    }
    void ProcessMessage(ref W_MSG m)
    {
      if (IsKeyMsg(ref m)) return;
      TranslateMessage(ref m);
      W.DispatchMessage(ref m);
    }
    static bool IsKeyMsg(ref W_MSG m)
    {
      if (m.message < Msgs.WM_KEYFIRST || m.message > Msgs.WM_KEYLAST) return false;
      if (Borland.Vcl.Controls.Unit.FindControl(m.hwnd) == null) return false;
      return W.SendMessage(m.hwnd, (uint)(Msgs.CN_BASE + m.message), m.wParam, m.lParam) != 0;
    }
    /// <summary>A key-down queues the character the key gives with the modifiers held.</summary>
    static void TranslateMessage(ref W_MSG m)
    {
      if (m.message != Msgs.WM_KEYDOWN && m.message != Msgs.WM_SYSKEYDOWN) return;
      TShiftState shift = Borland.Vcl.Controls.Unit.KeyDataToShiftState(0);
      char ch = KeyChar(m.wParam, shift & ~TShiftState.ssAlt);
      if (ch == '\0') return;
      W.PostMessage(m.hwnd, (uint)(m.message == Msgs.WM_SYSKEYDOWN ? Msgs.WM_SYSCHAR : Msgs.WM_CHAR), ch, m.lParam);
    }

    // ---- click and set ----
    /// <summary>The component of that name: on the active form first (and its frames), then on every form and the application;
    /// "FRAME.NAME" names one inside a frame.</summary>
    public Component FindNamed(string Name)
    {
      int dot = Name.LastIndexOf('.');
      if (dot > 0) return FindNamed(Name.Substring(0, dot)) is Component outer ? FindIn(outer, Name.Substring(dot + 1)) : null;
      List<Component> roots = new List<Component>();
      foreach (TCustomForm f in Unit.Screen.FModalForms) roots.Insert(0, f);
      if (Unit.Screen.ActiveForm != null) roots.Add(Unit.Screen.ActiveForm);
      foreach (TCustomForm f in Unit.Screen.FForms) if (!roots.Contains(f)) roots.Add(f);
      roots.Add(this);
      foreach (Component r in roots)
      {
        if (string.Equals(TComponentHelper.GetName(r), Name, StringComparison.OrdinalIgnoreCase) && r != this) return r;
        Component c = FindIn(r, Name);
        if (c != null) return c;
      }
      return null;
    }
    static Component FindIn(Component Root, string Name)
    {
      Component c = TComponentHelper.FindComponent(Root, Name);
      if (c != null) return c;
      for (int i = 0; i < TComponentHelper.get_ComponentCount(Root); i++)
      {
        Component sub = TComponentHelper.get_Components(Root, i);
        if (TComponentHelper.get_ComponentCount(sub) > 0 && !(sub is TCustomForm))
        {
          c = FindIn(sub, Name);
          if (c != null) return c;
        }
      }
      return null;
    }

    void Click(string Name)
    {
      Component c = null;
      // a popup menu on show is picked from by name or by caption, and then closes
      if (Borland.Vcl.Menus.TPopupMenu.Shown is Borland.Vcl.Menus.TPopupMenu pm)
      {
        foreach (Borland.Vcl.Menus.TMenuItem mi in Borland.Vcl.Menus.TMenu.AllItems(pm.Items))
          if (string.Equals(mi.Name, Name, StringComparison.OrdinalIgnoreCase)
              || string.Equals(Borland.Vcl.Menus.Unit.StripHotkey(mi.Caption), Name, StringComparison.OrdinalIgnoreCase)) { c = mi; break; }
        pm.CloseMenu();
      }
      c ??= FindNamed(Name);
      if (c == null) throw new Exception("No component named " + Name);
      switch (c)
      {
        case Borland.Vcl.Menus.TMenuItem mi:
          mi.InitiateAction();
          if (!mi.Enabled) throw new Exception(Name + " is disabled");
          mi.Click();
          break;
        case Borland.Vcl.Menus.TPopupMenu popup:
          // clicking a popup menu shows it for the focused control
          popup.PopupComponent = Borland.Vcl.Controls.Unit.FindControl(W.GetFocus());
          popup.Popup(0, 0);
          break;
        case TBasicAction a:
          a.Update();
          if (a is Borland.Vcl.ActnList.TCustomAction ca && !ca.Enabled) throw new Exception(Name + " is disabled");
          a.Execute();
          break;
        case TControl ctl:
          if (!ctl.Enabled) throw new Exception(Name + " is disabled");
          // a page is clicked on its tab, which shows while its page control does
          TControl shown = ctl is Borland.Vcl.ComCtrls.TTabSheet ts && ts.FTabVisible ? ts.Parent : ctl;
          if (!IsShown(shown, ctl.ParentForm())) throw new Exception(Name + " is hidden");
          if (ctl is TWinControl w && w.CanFocus() && w.TabStop) w.SetFocus();
          // the press and release reach the control as a mouse click's do, in the middle of it: its own
          // mouse-down may take the focus, and the release clicks a control with click events
          if (shown == ctl)
          {
            int xy = ctl.ClientWidth / 2 | ctl.ClientHeight / 2 << 16;
            ctl.Perform(Msgs.WM_LBUTTONDOWN, 1, xy);
            ctl.Perform(Msgs.WM_LBUTTONUP, 0, xy);
          }
          if (shown != ctl || (ctl.ControlStyle & TControlStyle.csClickEvents) == 0) ctl.Click();
          break;
        default:
          MethodInfo m = c.GetType().GetMethod("Click", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
            ?? c.GetType().GetMethod("Execute", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
          if (m == null) throw new Exception(Name + " cannot be clicked");
          m.Invoke(c, null);
          break;
      }
    }

    /// <summary>"drag NAME X Y": the user drags from the control (an automatic drag) and drops at X,Y on it,
    /// where its OnDragOver accepts.</summary>
    void Drag(string Arg)
    {
      string[] a = Arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
      if (a.Length != 3 || !(FindNamed(a[0]) is TControl c)) throw new Exception("drag NAME X Y");
      if (c.DragMode != TDragMode.dmAutomatic) throw new Exception(a[0] + " cannot be dragged");
      int x = int.Parse(a[1]), y = int.Parse(a[2]);
      bool accept = false;
      c.DragOver(c, x, y, TDragState.dsDragMove, ref accept);
      if (accept) c.DragDrop(c, x, y);
    }

    void SetProperty(string Arg)
    {
      string a = Arg.TrimStart();
      int sp = a.IndexOf(' ');
      string path = sp < 0 ? a : a.Substring(0, sp);
      string value = sp < 0 ? "" : a.Substring(sp + 1);
      int dot = path.LastIndexOf('.');
      if (dot <= 0) throw new Exception("set NAME.PROPERTY VALUE");
      string name = path.Substring(0, dot), prop = path.Substring(dot + 1);
      object target = FindNamed(name.Split('.')[0]);
      if (target == null) throw new Exception("No component named " + name);
      foreach (string part in name.Split('.')[1..])
        target = target.GetType().GetProperty(part, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase)?.GetValue(target)
          ?? (target is Component owner ? FindIn(owner, part) : null) ?? throw new Exception("No property " + part);
      if (target is TWinControl w && w.CanFocus() && w.TabStop) w.SetFocus();
      // a pick in a radio group or a combo box, and a combo box's text, go the way of the user's click
      // or keys: the control sends the notices that a value set by code does not
      bool index = prop.Equals("ItemIndex", StringComparison.OrdinalIgnoreCase);
      if (index && target is Borland.Vcl.ExtCtrls.TCustomRadioGroup g) g.UserSelect(int.Parse(value.Trim()));
      else if (target is Borland.Vcl.StdCtrls.TCustomComboBox cb && (index || prop.Equals("Text", StringComparison.OrdinalIgnoreCase)))
      {
        if (!index && cb.Style != Borland.Vcl.StdCtrls.TComboBoxStyle.csDropDownList)
        {
          cb.SelectAll();
          foreach (char c in value == "" ? "\b" : value) cb.Perform(Msgs.WM_CHAR, c, 0);
        }
        else
        {
          int i = index ? int.Parse(value.Trim()) : cb.Items.IndexOf(value);
          if (i < 0 || i >= cb.Items.Count) throw new Exception(name + " has no item " + value);
          cb.DroppedDown = true;
          try { cb.UserSelect(i); } finally { cb.DroppedDown = false; }
        }
      }
      else SetValue(target, prop, value);
    }
    /// <summary>Sets a property from its text: strings as they are, numbers, booleans, enumerations and shortcuts.</summary>
    public static void SetValue(object Target, string Prop, string Value)
    {
      PropertyInfo p = null;
      for (Type t = Target.GetType(); t != null && p == null; t = t.BaseType)
        p = t.GetProperty(Prop, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly);
      if (p == null || !p.CanWrite) throw new Exception("No property " + Prop + " to set");
      p.SetValue(Target, Convert(Value, p.PropertyType));
    }
    static object Convert(string Value, Type T)
    {
      if (T == typeof(string)) return Value;
      if (T == typeof(bool)) return Value.Trim().ToLowerInvariant() is "true" or "1" or "yes" or "on" or "checked";
      if (T == typeof(TShortCut)) return Borland.Vcl.Menus.Unit.TextToShortCut(Value);
      if (T == typeof(Borland.Vcl.Graphics.TColor)) return Borland.Vcl.Graphics.Unit.StringToColor(Value);
      if (T.IsEnum)
      {
        string v = Value.Trim();
        if (int.TryParse(v, out int n)) return Enum.ToObject(T, n);
        return Enum.Parse(T, v, true);
      }
      if (T == typeof(char)) return Value.Length > 0 ? Value[0] : '\0';
      return System.Convert.ChangeType(Value.Trim(), T, System.Globalization.CultureInfo.InvariantCulture);
    }

    // ---- the screen as text ----
    /// <summary>The active form as text: each control's painted text, one line a row.</summary>
    public string ScreenText()
    {
      TCustomForm f = Unit.Screen.ActiveForm ?? FMainForm;
      StringBuilder sb = new StringBuilder();
      if (f == null) { sb.Append("(no form)\n"); return sb.ToString(); }
      f.Invalidate();
      foreach (TControl c in TCustomForm.AllControls(f)) c.Invalidate();
      f.Update();
      sb.Append("== ").Append(f.Caption).Append(" ==\n");
      if (f.Menu != null && f.Menu.Items.Count > 0)
      {
        sb.Append("[menu]");
        for (int i = 0; i < f.Menu.Items.Count; i++)
          if (f.Menu.Items.get_Items(i).Visible) sb.Append(' ').Append(Borland.Vcl.Menus.Unit.StripHotkey(f.Menu.Items.get_Items(i).Caption));
        sb.Append('\n');
      }
      if (f.Canvas.RenderText().Trim() != "") sb.Append(f.Canvas.RenderText());
      foreach (TControl c in TCustomForm.AllControls(f))
      {
        if (!IsShown(c, f)) continue;
        c.AppendScreenText(sb);
      }
      if (Borland.Vcl.Menus.TPopupMenu.Shown is Borland.Vcl.Menus.TPopupMenu pm)
      {
        sb.Append("[popup ").Append(pm.Name).Append("]\n");
        for (int i = 0; i < pm.Items.Count; i++)
        {
          Borland.Vcl.Menus.TMenuItem mi = pm.Items.get_Items(i);
          if (mi.Visible) sb.Append("  ").Append(Borland.Vcl.Menus.Unit.StripHotkey(mi.Caption)).Append(mi.Enabled ? "" : " (disabled)").Append('\n');
        }
      }
      return sb.ToString();
    }
    static bool IsShown(TControl c, TControl Root)
    {
      for (TControl p = c; p != null && p != Root; p = p.Parent) if (!p.Visible) return false;
      return true;
    }

    // ---- component overridables ----
    void IComponentEvents.Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation == TOperation.opRemove && AComponent == FMainForm) FMainForm = null;
    }
  }
}
