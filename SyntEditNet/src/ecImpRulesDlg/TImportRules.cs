/*
 * A dialog for copying rules from the analyzers owned by LexOwner into a target collection.
 * Setting Collection fills LList with the analyzers that have matching rules, selects the first
 * one and loads its rules into RuleList as checkable rows. Ticking rows enables Button1, and
 * closing with OK appends the ticked rules to the target. GetColl maps the target's class to the
 * matching analyzer collection and is used both when filling LList and when loading rules.
 */
using System;
using System.ComponentModel;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ComCtrls;
using ixteLio;

namespace ecImpRulesDlg {
  public partial class TImportRules : Borland.Vcl.Forms.TForm {
    public TButton Button1;
    public TButton Button2;
    public TListBox LList;
    public TLabel Label1;
    public TLabel Label2;
    public TListView RuleList;
    public Component LexOwner;
    /// <summary>
    /// The collection that ticked rules are copied into when the dialog closes with OK.
    /// </summary>
    internal TSyntCollection FCollection;
    public void LListClick(Object Sender) {
      RuleList.Items.Clear();
      if (LList.ItemIndex >= 0) {
        // The analyzer stored beside each name in FillAnalyzers is read back here, and each row's
        // Data keeps its rule so FormClose can copy it later.
        TSyntCollection coll = GetColl(LList.Items.get_Objects(LList.ItemIndex) as TSyntAnalyzer);
        int lastRule = coll.Count - 1;
        for (int i = 0; i <= lastRule; i++)
          {
            TListItem item = RuleList.Items.Add();
            item.Caption = coll[i].DisplayName;
            item.Data = coll[i];
          }
      }
      SetEnabling();
    }
    public void RuleListClick(Object Sender) {
      SetEnabling();
    }
    public void FormClose(Object Sender, ref Borland.Vcl.Forms.TCloseAction Action) {
      // Nothing is added when the dialog is cancelled or has no target. Add appends a new item at
      // the end, and Assign fills it from the ticked rule.
      if (ModalResult == TModalResult.mrOk && FCollection != null) {
        int lastRow = RuleList.Items.Count - 1;
        for (int i = 0; i <= lastRow; i++)
          if (RuleList.Items[i].Checked) {
            TSyntCollectionItem item = FCollection.Add() as TSyntCollectionItem;
            item.Assign(RuleList.Items[i].Data as TSyntCollectionItem);
          }
      }
    }
    /// <summary>
    /// Every row is unticked on each show, so ticks from an earlier showing do not carry over.
    /// </summary>
    public void FormShow(Object Sender) {
      int lastRow = RuleList.Items.Count - 1;
      for (int i = 0; i <= lastRow; i++)
        RuleList.Items[i].Checked = false;
      ecPropManager.Unit.LocalizeObject(this);
    }
    internal void FillAnalyzers() {
      LList.Items.Clear();
      if (FCollection != null && LexOwner != null) {
        int lastComponent = TComponentHelper.get_ComponentCount(LexOwner) - 1;
        for (int i = 0; i <= lastComponent; i++) {
          // The analyzer that owns the target collection is also listed here if it has rules of
          // the matching kind.
          if (TComponentHelper.get_Components(LexOwner, i) is TSyntAnalyzer) {
            TSyntAnalyzer lex = TComponentHelper.get_Components(LexOwner, i) as TSyntAnalyzer;
            // Analyzers with no rules of the matching kind are left out, so the rule list is never
            // empty.
            if (GetColl(lex).Count > 0)
              LList.Items.AddObject(lex.LexerName, lex);
          }
        }
      }
      if (LList.Items.Count > 0) {
        LList.ItemIndex = 0;
        LListClick(null);
      }
    }
    internal void SetEnabling() {
      int lastRow = RuleList.Items.Count - 1;
      // The loop stops at the first ticked row. With no rows, or none ticked, Button1 is disabled.
      for (int i = 0; i <= lastRow; i++)
        if (RuleList.Items[i].Checked)
          {
            Button1.Enabled = true;
            return;
          }
      Button1.Enabled = false;
    }
    internal TSyntCollection GetColl(TSyntAnalyzer lex) {
      TSyntCollection result;
      // The exact class is compared, so a subclass of these collections falls through to null and
      // Abort stops the current operation.
      if (FCollection.ClassType().Equals(TStylesCollection.StylesCollectionMetaclass.Prototype))
        result = lex.Formats;
      else
      if (FCollection.ClassType().Equals(TTokenRuleCollection.TokenRuleCollectionMetaclass.Prototype))
        result = lex.TokenRules;
      else
      if (FCollection.ClassType().Equals(TBlockRuleCollection.BlockRuleCollectionMetaclass.Prototype))
        result = lex.BlockRules;
      else
      if (FCollection.ClassType().Equals(TSubAnalyzerRules.SubAnalyzerRulesMetaclass.Prototype))
        result = lex.SubAnalyzers;
      else
        result = null;
      if (result == null)
        Borland.Vcl.SysUtils.Unit.Abort();
      return result;
    }
    /// <summary>
    /// LexOwner must be set before this runs, or FillAnalyzers leaves LList empty.
    /// </summary>
    internal void SetCollection(TSyntCollection Value) {
      FCollection = Value;
      FillAnalyzers();
    }
    [Browsable(false)]
    public TSyntCollection Collection {
      get => FCollection;
      set => SetCollection(value);
    }
    static TImportRules() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    public TImportRules(Component AOwner) : base(AOwner) {
    }
    public TImportRules(Component AOwner, int Dummy = 0, Borland.Vcl.Forms.FormCreateOptions b = default)
    : base(AOwner, Dummy, b) {
    }
  }
}
