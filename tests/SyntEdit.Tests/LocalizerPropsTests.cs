/*
 * Checks storing, restoring and translating of form properties through the property manager and
 * localizer, plus the property list dialog. Each test uses one form holding a button and a memo
 * built in the constructor. Properties are named relative to a template object, and localizer
 * entries take the form "Class.Component.Property=value". The dialog test drives the dialog
 * through the application's input script and inspects it mid-run through a reader that calls back
 * on a marker line.
 */
using System;
using System.IO;
using Borland.Vcl.Classes;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.StdCtrls;
using ecPropManager;
using ixteLio;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>Localizer and property manager, over a form with a button and a memo.</summary>
  [Collection("Application")]
  public class LocalizerPropsTests : IDisposable
  {
    /// <summary>
    /// The form's caption becomes the "TForm.Caption=Main" entry in the gathered localizable texts.
    /// </summary>
    readonly TForm F = new TForm(null) { Caption = "Main" };
    readonly TButton B;
    readonly TMemo M;

    public LocalizerPropsTests()
    {
      B = new TButton(F) { Name = "Button1", Parent = F, Caption = "OK" };
      M = new TMemo(F) { Name = "Memo1", Parent = F };
    }
    public void Dispose() => F.Free();

    [Fact]
    public void AnEditsTextAndTheFormsWidthAreStoredRestoredAndTranslated()
    {
      TEdit E = new TEdit(F) { Name = "Edit1", Parent = F, Text = "one" };
      F.Width = 300;
      // With the form as template, "Width" names the form's own property and "Edit1.Text" a
      // child's.
      TPropsManager pm = new TPropsManager(F) { Template = F };
      pm.Properties.Text = "Width\r\nEdit1.Text";
      string ini = Path.GetTempFileName();
      try
      {
        pm.IniFileName = ini;
        pm.SaveProps();
        F.Width = 200; E.Text = "two";
        // Loading overwrites the values changed after saving, bringing back 300 and "one".
        pm.LoadProps();
        Assert.Equal((300, "one"), (F.Width, E.Text));
      }
      finally { File.Delete(ini); }
      TStringList l = new TStringList();
      ecPropManager.Unit.AddLocalizableProps(F, l);
      Assert.Contains("TForm.Edit1.Text=one", l.Text);
      TecLocalizer loc = new TecLocalizer(F);
      loc.Properties.Text = "TForm.Width=420\r\nTForm.Edit1.Text=eins";
      // The localizer is disposed even when the assertion fails.
      try { Assert.True(loc.LocalizeObject(F)); }
      finally { loc.Dispose(); }
      Assert.Equal((420, "eins"), (F.Width, E.Text));
    }

    [Fact]
    public void LocalizerGathersTheFormsTextsAndAppliesTranslatedOnes()
    {
      M.Lines.Text = "a\r\nb";
      TStringList l = new TStringList();
      ecPropManager.Unit.AddLocalizableProps(F, l);
      Assert.Equal("[TForm]|TForm.Caption=Main|TForm.Button1.Caption=OK|TForm.Memo1.Lines.Text=a|b|", l.Text.Replace("\r\n", "|"));
      // The charset set here must reach the fonts of the localized controls, as the button's font
      // shows.
      TecLocalizer loc = new TecLocalizer(F) { Charset = (TFontCharset)204 };
      loc.Properties.Text = l.Text.Replace("=OK", "=Fine").Replace("=a|b", "=x|y|").Replace("=Main", "=Haupt");
      // The unit-level call offers the form to the localizers created on it.
      Assert.True(ecPropManager.Unit.LocalizeObject(F));
      Assert.Equal(new[] { "Haupt", "Fine", "x\r\ny" }, new[] { F.Caption, B.Caption, M.Text });
      Assert.Equal((TFontCharset)204, B.Font.Charset);
      // a later localizer is offered the object too, after one that has localized it
      new TecLocalizer(F).Properties.Text = "[TForm]\r\nTForm.Caption=Zwei";
      Assert.True(ecPropManager.Unit.LocalizeObject(F));
      Assert.Equal("Zwei", F.Caption);
    }

    [Fact]
    public void LocalizerMatchesClassesIgnoringCaseAndSkipsCommentsAndBadEntries()
    {
      TecLocalizer loc = new TecLocalizer(F);
      // Class names match ignoring case, the later entry wins, the value keeps everything after
      // the first "=", and an unknown property or a line without "=" changes nothing.
      loc.Properties.Text = "tbutton.Caption=x\r\nTButton.Nothing=1\r\nTBUTTON.Caption=A=B\r\nTForm.Caption";
      // only the button's class has entries: the form itself is left as it is
      Assert.False(loc.LocalizeObject(F));
      Assert.Equal(new[] { "A=B", "", "Main" }, new[] { B.Caption, B.Hint, F.Caption });
      B.Caption = "OK";
      // A disabled localizer is skipped, so the button keeps its caption.
      loc.Enabled = false;
      Assert.False(ecPropManager.Unit.LocalizeObject(B));
      Assert.Equal("OK", B.Caption);
    }

    /// <summary>Input lines that run Check on the open dialog where the line "check" stands.</summary>
    sealed class CheckingInput : StringReader
    {
      readonly Action Check;
      public CheckingInput(Action ACheck, params string[] Lines) : base(string.Join("\n", Lines)) { Check = ACheck; }
      public override string ReadLine()
      {
        // At the end of input the null line passes through unchanged.
        string l = base.ReadLine();
        if (l != "check") return l;
        Check();
        // Reading on means the marker is never handed to the dialog, and consecutive markers each
        // run the check.
        return ReadLine();
      }
    }

    [Fact]
    public void PropertyListDialogMarksAndCompletesTheOwnersComponentsAndWritesBackOnOk()
    {
      TApplication app = Borland.Vcl.Forms.Unit.Application;
      TStringList list = new TStringList();
      list.Text = "Memo1.Lines";
      string f = Path.GetTempFileName(), g = Path.GetTempFileName();
      File.WriteAllText(g, "Button1.Hint\r\nx Memo1 Nothing");
      string marked = "";
      // Collects every tag of the dialog's memo that the highlighter gave a style, as "text:style
      // " pairs.
      void Check()
      {
        TClientSyntAnalyzer cl = ((ecPropListDlg.TPropsListDlg)Borland.Vcl.Forms.Unit.Screen.ActiveForm).SyntaxMemo1.SyntObj;
        for (int i = 0; i < cl.TagCount; i++)
          if (cl.get_Tags(i).Style != null) marked += cl.get_TagStr(i) + ":" + cl.get_Tags(i).Style.DisplayName + " ";
      }
      try
      {
        app.Output = new StringWriter();
        // ToolButton2 saves the list to f and ToolButton1 loads g; completion then adds
        // "Button1.Caption" on a new last line.
        app.Input = new CheckingInput(Check, "click ToolButton2", "file " + f, "click ToolButton1", "file " + g, "screen", "check",
          "key Ctrl+End", "key Enter", "type Button1.Capt", "key Ctrl+Space", "screen", "key Enter", "click Button1");
        Assert.True(ecPropListDlg.Unit.EditPropertyList(list, F, null));
        Assert.Equal("Memo1.Lines\r\n", File.ReadAllText(f));
        Assert.Equal("Button1.Hint|x Memo1 Nothing|Button1.Caption|", list.Text.Replace("\r\n", "|"));
        // only a name of the owner's components that opens a line is marked
        Assert.Equal("Button1:Component ", marked);
        Assert.Contains("list:\n  Caption: String\n", app.Output.ToString());
        // Button2 cancels, leaving the three-line list as OK left it.
        app.Input = new StringReader("type x\nclick Button2");
        Assert.False(ecPropListDlg.Unit.EditPropertyList(list, F, null));
        Assert.Equal(3, list.Count);
      }
      finally { File.Delete(f); File.Delete(g); }
    }

    [Fact]
    public void PropsManagerKeepsObjectsInStepWithTheTemplateAndStoresIt()
    {
      TButton b2 = new TButton(F) { Name = "Button2", Parent = F };
      TPropsManager pm = new TPropsManager(F) { Template = B };
      pm.Properties.Text = "Caption\r\nFont\r\nHint";
      B.Font.Size = 14;
      // Adding an object copies the template's listed properties to it, including the whole font.
      pm.Add(b2);
      Assert.Equal(new object[] { "OK", 14 }, new object[] { b2.Caption, b2.Font.Size });
      B.Hint = "tip";
      pm.UpdateAll();
      Assert.Equal("tip", b2.Hint);
      b2.Hint = "two";
      // CopyFrom runs the other way, from the object to the template.
      pm.CopyFrom(b2);
      Assert.Equal("two", B.Hint);

      string ini = Path.GetTempFileName();
      try
      {
        // The same save and load round trip must hold for both the ini file and the registry.
        foreach (bool reg in new[] { false, true })
        {
          pm.UseRegistry = reg;
          pm.IniFileName = ini;
          B.Caption = "Saved"; B.Font.Size = 11; B.Font.Name = "Courier New";
          pm.SaveProps();
          B.Caption = "Changed"; B.Font.Size = 8; B.Font.Name = "Arial";
          pm.LoadProps();
          Assert.Equal(new object[] { "Saved", 11, "Courier New" }, new object[] { B.Caption, B.Font.Size, B.Font.Name });
        }
        Assert.Contains("[Button1]", File.ReadAllText(ini));
      }
      finally { File.Delete(ini); }
    }
  }
}
