// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Dialogs unit (common dialogs and message
// dialogs), headless and written from the callers. Nothing is shown: a dialog's Execute takes the
// user's answer from the application's input, one line:
//   file PATH              (open and save dialogs) accept with that file name
//   font NAME[,SIZE][,bold][,italic]   (font dialog) accept with that font; "ok" accepts it unchanged
//   cancel                 cancel the dialog
// With no input left a dialog answers as if cancelled. A message dialog prints its text and takes an
// "answer BUTTON" line when one comes next.
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Forms;

namespace Borland.Vcl.Dialogs
{
  public enum TMsgDlgType { mtWarning, mtError, mtInformation, mtConfirmation, mtCustom }
  [Flags]
  public enum TMsgDlgButtons
  {
    mbYes = 1, mbNo = 2, mbOK = 4, mbCancel = 8, mbAbort = 16, mbRetry = 32, mbIgnore = 64, mbAll = 128,
    mbNoToAll = 256, mbYesToAll = 512, mbHelp = 1024
  }
  [Flags]
  public enum TOpenOptions
  {
    ofReadOnly = 1, ofOverwritePrompt = 2, ofHideReadOnly = 4, ofNoChangeDir = 8, ofShowHelp = 0x10, ofNoValidate = 0x20,
    ofAllowMultiSelect = 0x40, ofExtensionDifferent = 0x80, ofPathMustExist = 0x100, ofFileMustExist = 0x200,
    ofCreatePrompt = 0x400, ofShareAware = 0x800, ofNoReadOnlyReturn = 0x1000, ofNoTestFileCreate = 0x2000,
    ofNoNetworkButton = 0x4000, ofNoLongNames = 0x8000, ofOldStyleDialog = 0x10000, ofNoDereferenceLinks = 0x20000,
    ofEnableIncludeNotify = 0x40000, ofEnableSizing = 0x80000, ofDontAddToRecent = 0x100000, ofForceShowHidden = 0x200000
  }
  [Flags]
  public enum TFontDialogOptions
  {
    fdAnsiOnly = 1, fdTrueTypeOnly = 2, fdEffects = 4, fdFixedPitchOnly = 8, fdForceFontExist = 0x10, fdNoFaceSel = 0x20,
    fdNoOEMFonts = 0x40, fdNoSimulations = 0x80, fdNoSizeSel = 0x100, fdNoStyleSel = 0x200, fdNoVectorFonts = 0x400,
    fdShowHelp = 0x800, fdWysiwyg = 0x1000, fdLimitSize = 0x2000, fdScalableOnly = 0x4000, fdApplyButton = 0x8000
  }

  /// <summary>The base of the common dialogs: a component whose Execute asks the user.</summary>
  public partial class TCommonDialog : Component, IComponentEvents
  {
    public TCommonDialog() : this(null) { }
    public TCommonDialog(Component AOwner) { TComponentHelper.Create(this, AOwner); }

    public string Name { get => TComponentHelper.GetName(this); set => TComponentHelper.ChangeComponentName(this, value); }
    public Component Owner => TComponentHelper.get_Owner(this);
    public object Tag { get => TComponentHelper.GetTag(this); set => TComponentHelper.SetTag(this, value); }
    public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);
    public void Free() => Dispose();
    public int HelpContext { get; set; }
    public bool Ctl3D { get; set; } = true;
    public TNotifyEvent OnShow { get; set; }
    public TNotifyEvent OnClose { get; set; }

    protected internal virtual void DoShow() => OnShow?.Invoke(this);
    protected internal virtual void DoClose() => OnClose?.Invoke(this);

    /// <summary>Asks the user; true when the dialog was accepted.</summary>
    public virtual bool Execute()
    {
      DoShow();
      try
      {
        // blank and comment lines are passed over, as every input line reader does
        string line;
        do line = Borland.Vcl.Forms.Unit.Application.ReadInputLine()?.Trim(); while (line == "" || line != null && line.StartsWith('#'));
        if (line == null) return false;
        if (line.Equals("cancel", StringComparison.OrdinalIgnoreCase)) return false;
        int sp = line.IndexOf(' ');
        string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant();
        string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
        if (Accept(cmd, arg)) return true;
        Borland.Vcl.Forms.Unit.Application.Output.WriteLine("[error] The dialog cannot take: " + line);
        return false;
      }
      finally { DoClose(); }
    }
    /// <summary>Takes the user's answer line; false when it does not fit this dialog.</summary>
    protected internal virtual bool Accept(string Command, string Argument) => Command == "ok";

    protected override void Dispose(bool disposing)
    {
      if (disposing && (ComponentState & TComponentState.csDestroying) == 0) TComponentHelper.Destroying(this);
      base.Dispose(disposing);
    }
  }

  /// <summary>An open dialog: "file PATH" accepts with that name (the default extension added when it has none).</summary>
  public partial class TOpenDialog : TCommonDialog
  {
    internal string FFileName = "";
    internal TStrings FFiles = new TStringList();

    public TOpenDialog() : this(null) { }
    public TOpenDialog(Component AOwner) : base(AOwner) { }

    public string FileName { get => FFileName; set => FFileName = value ?? ""; }
    public string Filter { get; set; } = "";
    public string DefaultExt { get; set; } = "";
    public string InitialDir { get; set; } = "";
    public string Title { get; set; } = "";
    public TOpenOptions Options { get; set; } = TOpenOptions.ofHideReadOnly | TOpenOptions.ofEnableSizing;
    public TNotifyEvent OnSelectionChange { get; set; }

    protected internal override bool Accept(string Command, string Argument)
    {
      if (Command != "file" || Argument == "") return false;
      string name = Argument;
      if (name.Length >= 2 && name[0] == '"' && name[name.Length - 1] == '"') name = name.Substring(1, name.Length - 2);
      if (!Path.IsPathRooted(name) && InitialDir != "") name = Path.Combine(InitialDir, name);
      if (DefaultExt != "" && Path.GetExtension(name) == "") name += "." + DefaultExt.TrimStart('.');
      FFileName = name;
      FFiles.Clear();
      FFiles.Add(name);
      return true;
    }
  }

  public partial class TSaveDialog : TOpenDialog
  {
    public TSaveDialog() : this(null) { }
    public TSaveDialog(Component AOwner) : base(AOwner) { }
  }

  /// <summary>A font dialog: "font NAME[,SIZE][,bold][,italic]" sets its Font, "ok" keeps it.</summary>
  public partial class TFontDialog : TCommonDialog
  {
    internal TFont FFont = new TFont();

    public TFontDialog() : this(null) { }
    public TFontDialog(Component AOwner) : base(AOwner) { }

    public TFont Font { get => FFont; set => FFont.Assign(value); }
    public TFontDialogOptions Options { get; set; } = TFontDialogOptions.fdEffects;

    protected internal override bool Accept(string Command, string Argument)
    {
      if (Command == "ok") return true;
      if (Command != "font" || Argument == "") return false;
      string[] parts = Argument.Split(',');
      FFont.Name = parts[0].Trim();
      TFontStyles style = 0;
      for (int i = 1; i < parts.Length; i++)
      {
        string p = parts[i].Trim().ToLowerInvariant();
        if (int.TryParse(p, out int size)) FFont.Size = size;
        else if (p == "bold") style |= TFontStyles.fsBold;
        else if (p == "italic") style |= TFontStyles.fsItalic;
        else if (p == "underline") style |= TFontStyles.fsUnderline;
        else if (p == "strikeout") style |= TFontStyles.fsStrikeOut;
      }
      FFont.Style = style;
      return true;
    }
  }

  public class Unit
  {
    static readonly (TMsgDlgButtons Button, string Answer, int Result)[] FButtons =
    {
      (TMsgDlgButtons.mbYes, "yes", (int)TModalResult.mrYes), (TMsgDlgButtons.mbNo, "no", (int)TModalResult.mrNo),
      (TMsgDlgButtons.mbOK, "ok", (int)TModalResult.mrOk), (TMsgDlgButtons.mbCancel, "cancel", (int)TModalResult.mrCancel),
      (TMsgDlgButtons.mbAbort, "abort", (int)TModalResult.mrAbort), (TMsgDlgButtons.mbRetry, "retry", (int)TModalResult.mrRetry),
      (TMsgDlgButtons.mbIgnore, "ignore", (int)TModalResult.mrIgnore), (TMsgDlgButtons.mbAll, "all", (int)TModalResult.mrAll),
      (TMsgDlgButtons.mbNoToAll, "notoall", (int)TModalResult.mrNoToAll), (TMsgDlgButtons.mbYesToAll, "yestoall", (int)TModalResult.mrYesToAll),
      (TMsgDlgButtons.mbHelp, "help", 0)
    };

    /// <summary>The next input line's answer when it is "answer BUTTON" (taken), else null (left).</summary>
    static string NextAnswer()
    {
      TApplication app = Borland.Vcl.Forms.Unit.Application;
      MethodInfo m = typeof(TApplication).GetMethod("PeekAnswer", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
      return m?.Invoke(app, null) as string;
    }

    static string Caption(TMsgDlgType DlgType)
    {
      switch (DlgType)
      {
        case TMsgDlgType.mtWarning: return "Warning";
        case TMsgDlgType.mtError: return "Error";
        case TMsgDlgType.mtInformation: return "Information";
        case TMsgDlgType.mtConfirmation: return "Confirm";
        default: return Borland.Vcl.Forms.Unit.Application.Title;
      }
    }

    /// <summary>Prints the message and answers the button the user picks: "answer yes", "answer all"...;
    /// without an answer line the first button, or Cancel/No when no input is left.</summary>
    public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
    {
      TApplication app = Borland.Vcl.Forms.Unit.Application;
      app.Output.WriteLine("[message] " + Caption(DlgType) + ": " + Msg);
      string answer = NextAnswer();
      if (answer != null)
      {
        string a = answer.Replace(" ", "").Replace("&", "").ToLowerInvariant();
        foreach (var b in FButtons)
          if ((Buttons & b.Button) != 0 && b.Answer == a) return b.Result;
      }
      else if (app.InputEnded)
      {
        if ((Buttons & TMsgDlgButtons.mbCancel) != 0) return (int)TModalResult.mrCancel;
        if ((Buttons & TMsgDlgButtons.mbNo) != 0) return (int)TModalResult.mrNo;
      }
      foreach (var b in FButtons)
        if ((Buttons & b.Button) != 0 && b.Result != 0) return b.Result;
      return (int)TModalResult.mrOk;
    }
  }
}
