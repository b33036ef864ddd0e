/*
 * Checks data-aware controls on a shown form against an in-memory dataset of three records: Ann,
 * Bob and Cy, each with a Done flag and a Color. Each control shows its field for the current
 * record and follows scrolling. An edit puts the dataset into edit mode and writes the control's
 * value to the field, while a read-only dataset or field leaves both alone. Navigator buttons
 * move, insert, delete, post and cancel, and a lookup list box picks values from a second dataset.
 * Do feeds input lines and asserts that nothing was written to the output, so an error reported by
 * the input driver fails the test.
 */
using System;
using System.IO;
using Borland.Vcl.Controls;
using Borland.Vcl.DBCtrls;
using Borland.Vcl.Db;
using Borland.Vcl.Forms;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>Data-aware controls on a shown form follow the dataset's current record and post edits back.</summary>
  [Collection("Application")]
  public class DataControlsTests : IDisposable
  {
    readonly TForm F = new TForm(null);
    readonly TDataSet D = new TDataSet();
    readonly TDataSource S;
    /// <summary>
    /// Kept in a field so that Do and the tests can read what the input driver wrote.
    /// </summary>
    readonly StringWriter Out = new StringWriter();

    public DataControlsTests()
    {
      D.FieldDefs.Add("Name", TFieldType.ftString, 20);
      D.FieldDefs.Add("Done", TFieldType.ftBoolean);
      D.FieldDefs.Add("Color", TFieldType.ftString, 10);
      // Field definitions are added before Open; each Append and Post pair below adds one record.
      D.Open();
      foreach (var (n, d, c) in new[] { ("Ann", true, "Red"), ("Bob", false, "Blue"), ("Cy", true, "Green") })
      {
        D.Append();
        D.FieldByName("Name").AsString = n; D.FieldByName("Done").AsBoolean = d; D.FieldByName("Color").AsString = c;
        D.Post();
      }
      // Back to the first record, so each test starts on Ann.
      D.First();
      S = new TDataSource(F) { DataSet = D };
      F.Show();
      App.Output = Out;
    }
    public void Dispose() => F.Free();

    static TApplication App => Borland.Vcl.Forms.Unit.Application;
    void Do(params string[] Input) { foreach (string l in Input) App.HandleInputLine(l); Assert.Equal("", Out.ToString()); }
    /// <summary>
    /// Walks from the first record to Eof, leaving the dataset past the last record; each name is
    /// followed by a comma.
    /// </summary>
    string Names() { string r = ""; D.First(); while (!D.Eof) { r += D.FieldByName("Name").AsString + ","; D.Next(); } return r; }

    [Fact]
    public void AnEditShowsTheCurrentRecordAndPostsTyping()
    {
      TDBEdit E = new TDBEdit(F) { Parent = F, DataSource = S, DataField = "Name", Name = "E" };
      Assert.Equal("Ann", E.Text);
      D.Next();
      Assert.Equal("Bob", E.Text);
      E.SetFocus();
      Do("key End", "type by");
      // Typing starts edit mode, but the field keeps "Bob" until Post writes the control's text.
      Assert.Equal((TDataSetState.dsEdit, "Bob"), (D.State, D.FieldByName("Name").AsString));
      D.Post();
      Assert.Equal("Bobby", D.FieldByName("Name").AsString);
      Assert.Equal("Ann,Bobby,Cy,", Names());
    }
  
    [Fact]
    public void AReadOnlyDataSetOrFieldLeavesTheControlsAndTheRecordAsTheyAre()
    {
      // A read-only dataset ignores typing: there is no edit mode, and the control keeps showing
      // the field.
      D.ReadOnly = true;
      TDBEdit E = new TDBEdit(F) { Parent = F, DataSource = S, DataField = "Name", Name = "E" };
      E.SetFocus();
      Do("type x");
      Assert.Equal(("Ann", TDataSetState.dsBrowse, "Ann"), (E.Text, D.State, D.FieldByName("Name").AsString));
      // read-only fields: a key, a pick in a combo or a group, a click on a check box change nothing
      D.ReadOnly = false;
      foreach (string f in new[] { "Name", "Done", "Color" }) D.FieldByName(f).ReadOnly = true;
      TDBCheckBox C = new TDBCheckBox(F) { Parent = F, DataSource = S, DataField = "Done", Name = "C" };
      TDBComboBox B = new TDBComboBox(F) { Parent = F, DataSource = S, DataField = "Color", Name = "B", Style = Borland.Vcl.StdCtrls.TComboBoxStyle.csDropDownList };
      TDBRadioGroup G = new TDBRadioGroup(F) { Parent = F, DataSource = S, DataField = "Color", Name = "G" };
      foreach (string c in new[] { "Red", "Blue", "Green" }) { B.Items.Add(c); G.Items.Add(c); }
      D.Next();
      E.SetFocus();
      Do("type Q", "set B.ItemIndex 2", "set G.ItemIndex 0", "click C");
      // Bob's Color is Blue, index 1 in both lists, and Done is false; all stay as they were.
      Assert.Equal(("Bob", "Blue", 1, false, TDataSetState.dsBrowse), (E.Text, B.Text, G.ItemIndex, C.Checked, D.State));
      // Called directly instead of through Do, because the error line it causes would fail Do's
      // empty-output check; the lists hold indexes 0 to 2 only.
      App.HandleInputLine("set B.ItemIndex 3");
      Assert.Contains("[error] B has no item 3", Out.ToString());
      // Binding a control to a field the dataset lacks throws.
      Assert.Throws<EDatabaseError>(() => new TDBLookupListBox(F) { Parent = F, DataSource = S, DataField = "Nope" });
    }

    [Fact]
    public void AMemoAndARichEditShowTheFieldAndPostTheirText()
    {
      TDBMemo M = new TDBMemo(F) { Parent = F, DataSource = S, DataField = "Name" };
      TDBRichEdit R = new TDBRichEdit(F) { Parent = F, DataSource = S, DataField = "Color" };
      // The last record is Cy, whose Color is Green.
      D.Last();
      Assert.Equal(("Cy", "Green"), (M.Text, R.Text));
      M.SetFocus();
      Do("key Home", "type Mr ");
      R.SetFocus();
      Do("key End", "type ish");
      D.Post();
      // "Mr " went in before "Cy" and "ish" after "Green", and Post writes both controls' text to
      // their fields.
      Assert.Equal(("Mr Cy", "Greenish"), (D.FieldByName("Name").AsString, D.FieldByName("Color").AsString));
    }

    [Fact]
    public void ACheckBoxComboAndRadioGroupFollowAndSetTheirFields()
    {
      TDBCheckBox C = new TDBCheckBox(F) { Parent = F, DataSource = S, DataField = "Done", Name = "C" };
      TDBComboBox B = new TDBComboBox(F) { Parent = F, DataSource = S, DataField = "Color", Name = "B" };
      TDBRadioGroup G = new TDBRadioGroup(F) { Parent = F, DataSource = S, DataField = "Color", Name = "G" };
      foreach (string c in new[] { "Red", "Blue", "Green" }) { B.Items.Add(c); G.Items.Add(c); }
      D.Next();
      Assert.Equal((false, "Blue", 1), (C.Checked, B.Text, G.ItemIndex));
      // Clicking C flips Bob's Done from false to true; G's index 2 sets Color to Green, and B
      // shows it after Post.
      Do("click C", "set G.ItemIndex 2");
      Assert.Equal((TDataSetState.dsEdit, true), (D.State, C.Checked));
      D.Post();
      Assert.Equal((true, "Green", "Green"), (D.FieldByName("Done").AsBoolean, D.FieldByName("Color").AsString, B.Text));
      D.First();
      Assert.Equal((true, "Red", 0), (C.Checked, B.Text, G.ItemIndex));
    }

    [Fact]
    public void ShowingRecordsLeavesTheDataSetBrowsingAndAScrollPostsToItsOwnRecord()
    {
      TDBComboBox B = new TDBComboBox(F) { Parent = F, DataSource = S, DataField = "Color", Name = "B" };
      TDBRadioGroup G = new TDBRadioGroup(F) { Parent = F, DataSource = S, DataField = "Color", Name = "G" };
      TDBNavigator N = new TDBNavigator(F) { Parent = F, DataSource = S, Name = "N" };
      foreach (string c in new[] { "Red", "Blue", "Green" }) { B.Items.Add(c); G.Items.Add(c); }
      N.BtnClick(TNavigateBtn.nbNext);
      // Moving between records leaves the dataset browsing, so Edit is enabled and Post is not.
      Assert.Equal((TDataSetState.dsBrowse, true, false), (D.State, N.Buttons[(int)TNavigateBtn.nbEdit].Enabled, N.Buttons[(int)TNavigateBtn.nbPost].Enabled));
      Do("set B.ItemIndex 0");
      // Picking Red in B puts Bob's record into edit mode.
      Assert.Equal((TDataSetState.dsEdit, "Red"), (D.State, B.Text));
      // Moving on to the next record posts the pending change to Bob, as the final listing shows
      // with "Bob|Red".
      N.BtnClick(TNavigateBtn.nbNext);
      Do("set B.Text Blu");
      Assert.Equal((TDataSetState.dsEdit, "Blu"), (D.State, B.Text));
      // Cancel drops "Blu", and B shows Cy's stored Green again.
      N.BtnClick(TNavigateBtn.nbCancel);
      Assert.Equal((TDataSetState.dsBrowse, "Green"), (D.State, B.Text));
      N.BtnClick(TNavigateBtn.nbFirst);
      Assert.Equal((TDataSetState.dsBrowse, "Red", 0), (D.State, B.Text, G.ItemIndex));
      // The loop starts on the first record, where nbFirst left the dataset.
      string r = ""; for (; !D.Eof; D.Next()) r += D.FieldByName("Name").AsString + "|" + D.FieldByName("Color").AsString + " ";
      Assert.Equal("Ann|Red Bob|Red Cy|Green ", r);
    }

    [Fact]
    public void ALookupListBoxListsTheKeysAndPicksTheFieldValue()
    {
      TDataSet L = new TDataSet();
      L.FieldDefs.Add("Color", TFieldType.ftString, 10);
      L.Open();
      foreach (string c in new[] { "Blue", "Green", "Red" }) { L.Append(); L.FieldByName("Color").AsString = c; L.Post(); }
      // KeyField is Color in the list dataset, matching the field's values, so the current
      // record's Red is the key shown.
      TDBLookupListBox X = new TDBLookupListBox(F) { Parent = F, DataSource = S, DataField = "Color", ListSource = new TDataSource(F) { DataSet = L }, KeyField = "Color" };
      Assert.Equal("Red", X.KeyValue);
      Assert.Equal("Red", X.SelectedItem);
      X.SetFocus();
      // Home picks the first list row, Blue, writes it to the field and puts the dataset into edit
      // mode.
      Do("key Home");
      Assert.Equal(("Blue", TDataSetState.dsEdit), (D.FieldByName("Color").AsString, D.State));
    }

    [Fact]
    public void NavigatorButtonsMoveInsertDeleteAndPost()
    {
      TDBNavigator N = new TDBNavigator(F) { Parent = F, DataSource = S, Name = "N" };
      // With no confirmation asked, nbDelete deletes at once.
      N.ConfirmDelete = false;
      // On the first record Prior is disabled.
      Assert.False(N.Buttons[(int)TNavigateBtn.nbPrior].Enabled);
      N.BtnClick(TNavigateBtn.nbLast);
      Assert.Equal(("Cy", false, true), (D.FieldByName("Name").AsString, N.Buttons[(int)TNavigateBtn.nbNext].Enabled, N.Buttons[(int)TNavigateBtn.nbPrior].Enabled));
      N.BtnClick(TNavigateBtn.nbPrior);
      // Prior from Cy lands on Bob, and Bob is deleted.
      N.BtnClick(TNavigateBtn.nbDelete);
      Assert.Equal("Ann,Cy,", Names());
      // Insert adds the new record before the current one, so Di lands between Ann and Cy.
      N.BtnClick(TNavigateBtn.nbInsert);
      Assert.True(N.Buttons[(int)TNavigateBtn.nbPost].Enabled);
      D.FieldByName("Name").AsString = "Di";
      N.BtnClick(TNavigateBtn.nbPost);
      N.BtnClick(TNavigateBtn.nbEdit);
      D.FieldByName("Name").AsString = "X";
      // Cancel undoes the edit to "X", leaving "Di".
      N.BtnClick(TNavigateBtn.nbCancel);
      Assert.Equal("Ann,Di,Cy,", Names());
    }
  
    /// <summary>The data-aware syntax memo shows a field's text, edits it in edit mode and writes it on leaving.</summary>
    [Fact]
    public void ADataAwareSyntaxMemoShowsAndEditsTheFieldText()
    {
      // Registers the memo class so GetClass can find it by name; the memo is then created through
      // that class reference.
      ecDBSyntMemo.Units.ecDBSyntMemo.Register();
      var M = (ecDBSyntMemo.TDBSyntaxMemo)((lorvoRo.TCustomSyntaxMemo.__Class)Borland.Vcl.Classes.Unit.GetClass("TDBSyntaxMemo")).Create(F);
      M.Parent = F; M.DataSource = S; M.DataField = "Name";
      TDBEdit E = new TDBEdit(F) { Parent = F, DataSource = S, DataField = "Color" };
      D.Next();
      Assert.Equal(("Bob", TDataSetState.dsBrowse), (M.Lines.Text.TrimEnd(), D.State));
      M.SetFocus();
      // Ctrl+End goes after "Bob", so the text becomes "Bob!" followed by a new line holding "x".
      Do("key Ctrl+End", "type !", "key Enter", "type x");
      Assert.Equal(TDataSetState.dsEdit, D.State);
      // Moving the focus to E makes the memo write its text to the field while the record is still
      // in edit mode.
      E.SetFocus();
      Assert.Equal("Bob!\r\nx", D.FieldByName("Name").AsString.TrimEnd());
      // Cancel restores the stored name, and the memo shows it again.
      D.Cancel();
      Assert.Equal("Bob", M.Lines.Text.TrimEnd());
      // With Name read-only, typing in the memo on Cy changes neither the text nor the dataset's
      // state.
      D.FieldByName("Name").ReadOnly = true;
      D.Next();
      M.SetFocus();
      Do("type z");
      Assert.Equal(("Cy", TDataSetState.dsBrowse), (M.Lines.Text.TrimEnd(), D.State));
    }
  }
}
