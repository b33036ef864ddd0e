/*
 * Edits a syntax analyzer through a dialog form. The form works on a private copy, FSynt, not on
 * the caller's lexer. FormShow copies FSynt's settings into the controls. Four collection frames
 * select the current format, token rule, block rule or sub-analyzer rule, and their change events
 * refill the matching editors. Each Exit, Change or Click handler writes one control back to FSynt
 * or to the selected rule. While the dialog fills controls itself, FSelfChange is raised so
 * handlers that test it don't write the loaded values back. Button8Click copies the finished copy
 * onto FEditSynt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SysUtils = Borland.Vcl.SysUtils.Unit;
using Graphics = Borland.Vcl.Graphics.Unit;
using Borland.Vcl.Classes;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Graphics;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Buttons;
using Borland.Vcl.Controls;
using Borland.Vcl.Types;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Forms;
using ixteLio;
using ecSyntGramma;
using lorvoRo;
using ecsnStyleEdit;
using ecsnColEdit;
using ecsnCodeTempl;
using ecPropManager;
using Borland.Delphi.System;

namespace ecSyntLexFm {
	public partial class TSyntLexerDlg : TForm {

		/// <summary>
		/// Form controls. Which lexer property each one edits is set by the handlers below; for
		/// example, ComboBox17 holds the selected token rule's TokenType as its item index.
		/// </summary>
		public TPageControl PageControl1;
		public TTabSheet TabSheet1;
		public TTabSheet TabSheet2;
		public TTabSheet TabSheet3;
		public TButton Button1;
		public TButton Button2;
		public TSyntaxMemo SyntaxMemo1;
		public TTabSheet TabSheet5;
		public TLabel Label21;
		public TComboBox ComboBox17;
		public TLabel Label22;
		public TSyntColFrame SyntColFrame1;
		public TSyntColFrame SyntColFrame2;
		public TSyntColFrame SyntColFrame3;
		public TTabSheet TabSheet6;
		public TLabel Label29;
		public TComboBox ComboBox21;
		public TPageControl PageControl2;
		public TTabSheet TabSheet7;
		public TLabel Label1;
		public TEdit Edit1;
		public TLabel Label20;
		public TEdit Edit2;
		public TLabel Label24;
		public TLabel Label25;
		public TLabel Label26;
		/// <summary>
		/// Lists the selected block rule's conditions in collection order, one line per condition,
		/// built by GetConditionString; its ItemIndex picks the condition that CurrentCondition
		/// returns.
		/// </summary>
		public TListBox ListBox1;
		public TCheckBox CheckBox10;
		public TComboBox ComboBox19;
		public TLabel Label28;
		/// <summary>
		/// Holds the end condition of the selected block rule, filled by FillRefEndCombo with rules
		/// of the opposite range kind.
		/// </summary>
		public TComboBox ComboBox23;
		public TButton Button9;
		public TButton Button10;
		public TOpenDialog OD;
		public TSaveDialog SD;
		public TLabel Label33;
		public TEdit Edit3;
		public TLabel Label34;
		public TEdit Edit4;
		public TSpeedButton SpeedButton1;
		public TSpeedButton SpeedButton2;
		public TLabel Label35;
		public TComboBox ComboBox24;
		public TCheckBox CheckBox13;
		public TComboBox ComboBox25;
		public TLabel Label36;
		public TLabel Label37;
		public TComboBox ComboBox26;
		public TSyntaxMemo SyntaxMemo3;
		public TCheckBox CheckBox7;
		public TCheckBox CheckBox8;
		public TSyntaxMemo SyntaxMemo4;
		public TTabSheet TabSheet9;
		public TLabel Label27;
		public TComboBox ComboBox20;
		public TCheckBox CheckBox14;
		public TCheckBox CheckBox15;
		public TGroupBox GroupBox4;
		public TLabel Label43;
		public TComboBox ComboBox28;
		public TCheckBox CheckBox16;
		public TComboBox ComboBox29;
		public TLabel Label44;
		public TCheckBox CheckBox18;
		public TCheckBox CheckBox19;
		public TCheckBox CheckBox20;
		public TButton Button8;
		public TPanel Panel_Buttons;
		public TPanel Panel_Preview;
		public TSplitter Splitter1;
		public TPanel Panel_Common;
		public TPanel Panel2;
		public TPanel Panel3;
		public TPanel Panel4;
		public TGroupBox GroupBox5;
		public TPanel Panel5;
		public TPanel Panel6;
		public TPanel Panel7;
		public TTabSheet TabSheet4;
		public TTabSheet TabSheet8;
		public TSyntColFrame SyntColFrame4;
		public TSplitter Splitter2;
		public TSplitter Splitter3;
		public TSplitter Splitter4;
		public TPanel Panel8;
		public TPanel Panel9;
		public TLabel Label45;
		public TComboBox ComboBox30;
		public TLabel Label46;
		public TComboBox ComboBox31;
		public TCheckBox CheckBox21;
		public TCheckBox CheckBox22;
		public TLabel Label47;
		public TLabel Label48;
		public TComboBox ComboBox32;
		public TSyntaxMemo SyntaxMemo6;
		public TSplitter Splitter5;
		public TLabel Label49;
		public TSyntaxMemo SyntaxMemo5;
		public TCheckBox CheckBox23;
		public TCheckBox CheckBox24;
		public TCheckBox CheckBox25;
		public TCheckBox CheckBox26;
		public TCheckBox CheckBox27;
		public TSyntaxMemo SyntaxMemo7;
		public TLabel Label4;
		public TComboBox ComboBox22;
		public TLabel Label30;
		public TCheckBox CheckBox17;
		public ecsnStyleEdit.TSyntStyleFrame SyntStyleFrame1;
		public TLabel Label2;
		public TEdit Edit7;
		public TComboBox ComboBox1;
		public TLabel Label3;
		public TComboBox ComboBox2;
		public TLabel Label5;
		public TGroupBox GroupBox1;
		public TLabel Label6;
		public TColorBox ColorBox1;
		public TButton Button3;
		public TLabel Label7;
		public TFontDialog FontDialog1;
		public ecsnCodeTempl.TSyntCodeTemplFrame SyntCodeTemplFrame1;
		/// <summary>
		/// Shows one token type name per line, so line N stands for token type N; its gutter object
		/// shows and toggles bit N of the current condition's TokenTypes mask.
		/// </summary>
		public TSyntaxMemo SyntaxMemo2;
		public TImageList ImageList1;
		public TLabel Label8;
		public TEdit Edit8;
		public TLabel Label10;
		public TTabSheet TabSheet10;
		public TSyntaxMemo SyntaxMemo8;
		public TTabSheet TabSheet11;
		public TPanel Panel1;
		/// <summary>
		/// Shows the grammar as rule, branch and item nodes; nodes whose Data is the byte 1 are
		/// drawn in red by TreeView1CustomDrawItem.
		/// </summary>
		public TTreeView TreeView1;
		public TPanel Panel10;
		public TSpeedButton SpeedButton3;
		public TSplitter Splitter6;
		public TSyntaxMemo SyntaxMemo9;
		public TCheckBox CheckBox2;
		public TCheckBox CheckBox3;
		public TLabel Label11;
		public TLabel Label12;
		public TEdit Edit10;
		public TLabel Label13;
		public TEdit Edit11;
		public TTabSheet TabSheet12;
		public TEdit Edit5;
		public TLabel Label38;
		public TLabel Label39;
		public TEdit Edit6;
		public TEdit Edit9;
		public TLabel Label9;
		public TCheckBox CheckBox6;
		public TCheckBox CheckBox12;
		public TCheckBox CheckBox1;
		public TCheckBox CheckBox9;
		public TComboBox ComboBox3;
		public TLabel Label14;
		public TCheckBox CheckBox11;
		public TCheckBox CheckBox4;
		public TCheckBox CheckBox5;
		/// <summary>
		/// Holds the block rule's token type with a "-" entry at index 0, so item index = TokenType
		/// + 1 (TokenType -1 shows as "-").
		/// </summary>
		public TComboBox ComboBox4;
		public TLabel Label15;
		public TComboBox ComboBox18;
		public TLabel Label23;
		public TGroupBox GroupBox2;
		public TLabel Label16;
		public TComboBox ComboBox5;
		public TLabel Label17;
		public TComboBox ComboBox6;
		public TLabel Label18;
		public TLabel Label19;
		public TEdit Edit12;
		public TEdit Edit13;

		/// <summary>
		/// Raised while the dialog loads controls from a rule, so Change and Click handlers that
		/// test it ignore the events caused by that loading.
		/// </summary>
		internal bool FSelfChange;

		/// <summary>
		/// The working copy that the dialog edits; FEditSynt is the caller's lexer, which is only
		/// read for its owner's other analyzers and written by Button8Click.
		/// </summary>
		internal TSyntAnalyzer FSynt;
		internal TSyntAnalyzer FEditSynt;

		public void FormShow(System.Object Sender) {
			// Offers every TSyntAnalyzer among the components of FEditSynt's owner as a sub-lexer;
			// the analyzer object is stored with its name so ComboBox32Change can read it back.
			// With no owner the loop bound is 0 and the list stays empty.
			ComboBox32.Items.Clear();
			System.ComponentModel.Component LexOwner = TComponentHelper.get_Owner(FEditSynt);
			for (int I = 0, loopEnd = LexOwner == null ? 0 : TComponentHelper.get_ComponentCount(LexOwner); I < loopEnd; I++) {
				if (TComponentHelper.get_Components(LexOwner, I) is TSyntAnalyzer) {
					ComboBox32.Items.AddObject(((TSyntAnalyzer)TComponentHelper.get_Components(LexOwner, I)).LexerName, TComponentHelper.get_Components(LexOwner, I));
				}
			}
			SyntaxMemo7.Lines.Text = FSynt.TokenTypeNames.Text;
			// Clearing Modified after loading keeps SyntaxMemo7Exit from treating the loaded text
			// as a user edit; the same pattern follows every memo load below.
			SyntaxMemo7.Modified = false;
			// Fills the token type combos and SyntaxMemo2 from the names just shown, before any
			// rule editor selects an index in them.
			SetTokenTypeNames();
			SyntaxMemo1.Lines.Text = FSynt.SampleText.Text;
			Edit3.Text = FSynt.Extentions;
			Edit4.Text = FSynt.LexerName;
			Edit7.Text = SysUtils.IntToStr(FSynt.FullRefreshSize);
			CheckBox17.Checked = FSynt.SkipSpaces;
			CheckBox2.Checked = FSynt.RestartFromLineStart;
			CheckBox3.Checked = FSynt.ParseEndOfLine;
			// CheckBox3 is usable only while SkipSpaces is on, the same rule CheckBox17Click
			// keeps.
			CheckBox3.Enabled = FSynt.SkipSpaces;
			SyntColFrame1.Collection = FSynt.Formats;
			SyntColFrame2.Collection = FSynt.TokenRules;
			SyntColFrame3.Collection = FSynt.BlockRules;
			SyntColFrame4.Collection = FSynt.SubAnalyzers;
			// Runs after the frames have their collections, because it reads each frame's
			// selection to choose which style to show in each combo.
			FillTagFormats();
			SyntCodeTemplFrame1.Templates = FSynt.CodeTemplates;
			ecsnStyleEdit.Unit.SetColorBox(ColorBox1, FSynt.DefaultStyle.BgColor);
			DefStyleSample();
			SyntaxMemo8.Lines.Text = FSynt.Notes.Text;
			SyntaxMemo8.Modified = false;
			SyntaxMemo9.Lines.Text = FSynt.Gramma.Gramma;
			SyntaxMemo9.Modified = false;
			// The rule list is filled before the tree; both read FSynt.Gramma, the grammar text
			// just loaded into SyntaxMemo9.
			FuillGrammaRules();
			FuillGrammaTree();
		}

		/// <summary>
		/// Shows the selected format in the style editor, or clears the editor when no format is
		/// selected.
		/// </summary>
		public void FormatChanhged(System.Object Sender) {
			if (SyntColFrame1.LB.ItemIndex >= 0)
				SyntStyleFrame1.Style = (TSyntaxFormat)SyntColFrame1.Current;
			else
				SyntStyleFrame1.Style = null;
		}

		public void Edit4Exit(System.Object Sender) {
			// Exit handlers write only when the field was changed, so tabbing through an untouched
			// field leaves the lexer as it is.
			if (Edit4.Modified) {
				FSynt.LexerName = Edit4.Text;
			}
		}

		public void Edit3Exit(System.Object Sender) {
			if (Edit3.Modified) {
				FSynt.Extentions = Edit3.Text;
			}
		}

		public void Edit7Exit(System.Object Sender) {
			// Text that StrToInt can't parse makes it raise, and FullRefreshSize keeps its old
			// value.
			if (Edit7.Modified) {
				FSynt.FullRefreshSize = SysUtils.StrToInt(Edit7.Text);
			}
		}

		public void SyntaxMemo8Exit(System.Object Sender) {
			if (SyntaxMemo8.Modified) {
				FSynt.Notes.Text = SyntaxMemo8.Lines.Text;
				SyntaxMemo8.Modified = false;
			}
		}

		/// <summary>
		/// ComboBox17 lists the token type names with no "-" entry, so its item index is the token
		/// type itself. ClearClientContents follows every change that alters how text is tokenized,
		/// here and in the expression handlers.
		/// </summary>
		public void ComboBox17Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentTokenRule().TokenType = ComboBox17.ItemIndex;
				FSynt.ClearClientContents();
			}
		}

		/// <summary>
		/// Enables the condition editors only while a condition is selected. It loads that
		/// condition under FSelfChange, or clears the memos when none is selected.
		/// </summary>
		public void ListBox1Click(System.Object Sender) {
			bool En;
			En = ListBox1.ItemIndex >= 0;
			Unit.EnableEdit(ComboBox19, En);
			Unit.EnableEdit(SyntaxMemo2, En);
			Unit.EnableEdit(SyntaxMemo4, En);
			CheckBox10.Enabled = En;
			if (En) {
				TSingleTagCondition Cond;
				Cond = CurrentBlockRule().ConditionList[ListBox1.ItemIndex];
				FSelfChange = true;
				CheckBox10.Checked = Cond.IgnoreCase;
				// The enum's ordinal is used as the item index, so ComboBox19's items must follow
				// the order of TTagConditionType.
				ComboBox19.ItemIndex = (byte)Cond.CondType;
				SyntaxMemo2.Invalidate();
				// Reloading the names and repainting SyntaxMemo2 makes its gutter ask CheckLine
				// again, which redraws the selected condition's token type marks.
				SyntaxMemo2.Lines.Text = FSynt.TokenTypeNames.Text;
				SyntaxMemo4.Lines.Text = Cond.TagList.Text;
				SyntaxMemo4.Modified = false;
				FSelfChange = false;
			} else {
				SyntaxMemo4.Clear();
				SyntaxMemo4.Modified = false;
				SyntaxMemo2.Clear();
			}
		}

		public void ComboBox22Change(System.Object Sender) {
			if (!FSelfChange) {
				// The items carry TSyntaxFormat objects, with null for the leading "-" entry, so
				// choosing "-" sets MarkedBlock to null through the as cast.
				TComboBox cb = (TComboBox)Sender;
				FSynt.MarkedBlock = cb.Items.get_Objects(cb.ItemIndex) as TSyntaxFormat;
			}
		}

		public void ComboBox21Change(System.Object Sender) {
			if (!FSelfChange)
				CurrentTokenRule().Style = ComboBox21.Items.get_Objects(ComboBox21.ItemIndex) as TSyntaxFormat;
		}

		public void ComboBox25Changed(System.Object Sender) {
			// The block type decides which controls apply and which rules may serve as blocks or
			// end conditions. Because of that, the enabled states and the block combos are rebuilt
			// after it changes.
			if (!FSelfChange) {
				CurrentBlockRule().BlockType = (TTagBlockType)ComboBox25.ItemIndex;
				TagCondEnable();
				FillTagBlockCombos(null);
			}
		}

		public void ComboBox18Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().LinePos = (TLineBreakPos)ComboBox18.ItemIndex;
			}
		}

		public void ComboBox20Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().Style = ComboBox20.Items.get_Objects(ComboBox20.ItemIndex) as TSyntaxFormat;
			}
		}

		public void ComboBox23Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().BlockEndCond = ComboBox23.Items.get_Objects(ComboBox23.ItemIndex) as TTagBlockCondition;
			}
		}

		public void Edit1Exit(System.Object Sender) {
			if (Edit1.Modified) {
				CurrentBlockRule().IdentIndex = SysUtils.StrToInt(Edit1.Text);
			}
		}

		public void Memo1Exit(System.Object Sender) {
			// After writing the expression, the frame's list is repainted so its lines match the
			// rule's new state.
			if (SyntaxMemo3.Modified) {
				CurrentTokenRule().Expression = SyntaxMemo3.Lines.Text;
				FSynt.ClearClientContents();
				SyntaxMemo3.Modified = false;
				SyntColFrame2.LB.Invalidate();
			}
		}

		public void Button9Click(System.Object Sender) {
			if (SD.Execute())
				FSynt.SaveToFile(SD.FileName);
		}

		public void Button10Click(System.Object Sender) {
			// After loading, FormShow(null) reloads every control from the loaded data.
			if (OD.Execute()) {
				FSynt.LoadFromFile(OD.FileName);
				FormShow(null);
			}
		}

		public void CheckBox10Click(System.Object Sender) {
			if (!FSelfChange) {
				// CurrentCondition aborts the handler when no condition is selected, so this and
				// the other condition handlers need a selection in ListBox1.
				CurrentCondition().IgnoreCase = CheckBox10.Checked;
			}
		}

		public void ComboBox19Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentCondition().CondType = (TTagConditionType)ComboBox19.ItemIndex;
			}
		}

		public void Memo2Exit(System.Object Sender) {
			if (SyntaxMemo4.Modified) {
				// Refreshes the condition's line in ListBox1, since GetConditionString shows the
				// first tag.
				CurrentCondition().TagList.Text = SyntaxMemo4.Lines.Text;
				UpdateCurCond();
			}
		}

		public void SpeedButton1Click(System.Object Sender) {
			// Moving focus fires the OnExit of the control that had it, so pending edits in the
			// condition memos are written before the list is rebuilt.
			ListBox1.SetFocus();
			CurrentBlockRule().ConditionList.Add();
			// Selects the new condition, which is appended at the end of the collection.
			FillConditions(CurrentBlockRule().ConditionList.Count - 1);
		}

		/// <summary>
		/// Keeps the selection on the same position after deleting, or moves it back one when the
		/// last item goes. With 3 items and item 2 selected, item 1 is selected afterwards.
		/// </summary>
		public void SpeedButton2Click(System.Object Sender) {
			ListBox1.SetFocus();
			int NewItem = ListBox1.ItemIndex;
			// With a single condition, NewItem becomes -1. FillConditions then reads the stale
			// index 0, finds the list empty and leaves nothing selected.
			if (NewItem == ListBox1.Items.Count - 1)
				NewItem--;
			CurrentCondition().Free();
			FillConditions(NewItem);
		}

		public void CheckBox11Click(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().EndOfTextClose = CheckBox11.Checked;
			}
		}

		public void ComboBox24Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentTokenRule().Block = ComboBox24.Items.get_Objects(ComboBox24.ItemIndex) as TTagBlockCondition;
			}
		}

		public void CheckBox12Click(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().NotCollapsed = CheckBox12.Checked;
			}
		}

		public void CheckBox13Click(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().SameIdent = CheckBox13.Checked;
			}
		}

		public void CheckBox14Click(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().Highlight = CheckBox14.Checked;
			}
		}

		public void CheckBox15Click(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().InvertColors = CheckBox15.Checked;
			}
		}

		public void Edit2Exit(System.Object Sender) {
			if (Edit2.Modified) {
				CurrentBlockRule().BlockOffset = SysUtils.StrToInt(Edit2.Text);
			}
		}

		public void ComboBox26Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().Block = ComboBox26.Items.get_Objects(ComboBox26.ItemIndex) as TTagBlockCondition;
			}
		}

		public void CheckBox6Click(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().DisplayInTree = CheckBox6.Checked;
			}
		}

		/// <summary>
		/// Accepts only drags inside ListBox1, from a selected item, onto a different position.
		/// ItemAtPos with true returns -1 below the last item, which also counts as a different
		/// position.
		/// </summary>
		public void ListBox1DragOver(System.Object Sender, object Source, int X, int Y, TDragState State, ref bool Accept) {
			int Idx = ListBox1.ItemAtPos(Borland.Vcl.Types.Unit.Point(X, Y), true);
			Accept = object.Equals(Source, ListBox1) && Idx != ListBox1.ItemIndex && ListBox1.Items.Count > 0 && ListBox1.ItemIndex != - 1;
		}

		public void ListBox1DragDrop(System.Object Sender, object Source, int X, int Y) {
			// A drop below the last item moves the condition to the end. With 4 conditions,
			// dropping item 0 there gives Idx 3.
			int Idx = ListBox1.ItemAtPos(Borland.Vcl.Types.Unit.Point(X, Y), true);
			if (Idx == -1)
				Idx = ListBox1.Items.Count - 1;
			// Setting Index moves the condition inside the collection; the list is then rebuilt
			// and the moved item stays selected.
			CurrentBlockRule().ConditionList[ListBox1.ItemIndex].Index = Idx;
			FillConditions(Idx);
		}

		public void Edit5Exit(System.Object Sender) {
			if (Edit5.Modified) {
				CurrentBlockRule().NameFmt = Edit5.Text;
			}
		}

		public void Edit6Exit(System.Object Sender) {
			if (Edit6.Modified) {
				CurrentBlockRule().GroupFmt = Edit6.Text;
			}
		}

		public void CheckBox7Click(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().StrictParent = CheckBox7.Checked;
			}
		}

		public void CheckBox8Click(System.Object Sender) {
			CurrentTokenRule().StrictParent = CheckBox8.Checked;
		}

		public void CheckBox9Click(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().RefToCondEnd = CheckBox9.Checked;
			}
		}

		public void ComboBox29Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().DynHighlight = (TDynamicHighlight)ComboBox29.ItemIndex;
			}
		}

		public void ComboBox28Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().HighlightPos = (THighlightPos)ComboBox28.ItemIndex;
			}
		}

		public void CheckBox16Click(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().DynSelectMin = CheckBox16.Checked;
			}
		}

		public void CheckBox17Click(System.Object Sender) {
			// Keeps CheckBox3 enabled only while SkipSpaces is on, as FormShow does.
			FSynt.SkipSpaces = CheckBox17.Checked;
			CheckBox3.Enabled = FSynt.SkipSpaces;
		}

		public void CheckBox18Click(System.Object Sender) {
			CurrentTokenRule().NotParent = CheckBox18.Checked;
		}

		public void CheckBox19Click(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().NotParent = CheckBox19.Checked;
			}
		}

		public void CheckBox20Click(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().CancelNextRules = CheckBox20.Checked;
			}
		}

		/// <summary>
		/// Until this runs, all edits exist only in FSynt.
		/// </summary>
		public void Button8Click(System.Object Sender) {
			FEditSynt.Assign(FSynt);
		}

		public void CheckBox21Click(System.Object Sender) {
			CurrentSubLexRule().StrictParent = CheckBox21.Checked;
		}

		public void CheckBox22Click(System.Object Sender) {
			CurrentSubLexRule().NotParent = CheckBox22.Checked;
		}

		/// <summary>
		/// ComboBox32 has no "-" entry, so a sub-lexer rule always gets an analyzer from
		/// FEditSynt's owner when an item is picked.
		/// </summary>
		public void ComboBox32Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentSubLexRule().SyntAnalyzer = ComboBox32.Items.get_Objects(ComboBox32.ItemIndex) as TSyntAnalyzer;
			}
		}

		public void ComboBox30Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentSubLexRule().Style = ComboBox30.Items.get_Objects(ComboBox30.ItemIndex) as TSyntaxFormat;
			}
		}

		public void ComboBox31Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentSubLexRule().Block = ComboBox31.Items.get_Objects(ComboBox31.ItemIndex) as TTagBlockCondition;
			}
		}

		public void SyntaxMemo5Exit(System.Object Sender) {
			// Start and end expressions change tokenization, so the analyzer's client contents are
			// cleared after each write.
			if (SyntaxMemo5.Modified) {
				CurrentSubLexRule().StartExpression = SyntaxMemo5.Lines.Text;
				FSynt.ClearClientContents();
				SyntaxMemo5.Modified = false;
			}
		}

		public void SyntaxMemo6Exit(System.Object Sender) {
			if (SyntaxMemo6.Modified) {
				CurrentSubLexRule().EndExpression = SyntaxMemo6.Lines.Text;
				FSynt.ClearClientContents();
				SyntaxMemo6.Modified = false;
			}
		}

		public void CheckBox23Click(System.Object Sender) {
			// Reloads the start and end memos from the rule after the flag changes, clearing their
			// Modified state.
			CurrentSubLexRule().FromTextBegin = CheckBox23.Checked;
			SetSubLexMemos();
		}

		public void CheckBox24Click(System.Object Sender) {
			CurrentSubLexRule().ToTextEnd = CheckBox24.Checked;
			SetSubLexMemos();
		}

		public void CheckBox25Click(System.Object Sender) {
			CurrentSubLexRule().AlwaysEnabled = CheckBox25.Checked;
		}

		public void CheckBox26Click(System.Object Sender) {
			CurrentBlockRule().AlwaysEnabled = CheckBox26.Checked;
		}

		public void CheckBox27Click(System.Object Sender) {
			CurrentTokenRule().AlwaysEnabled = CheckBox27.Checked;
		}

		public void SyntaxMemo7Exit(System.Object Sender) {
			// Reading the names back shows the text as TokenTypeNames stores it. The combos are
			// then refilled, and the selected block and token rules are reloaded so their token
			// type indexes are picked again in the new lists.
			if (SyntaxMemo7.Modified) {
				FSynt.TokenTypeNames.Text = SyntaxMemo7.Lines.Text;
				SyntaxMemo7.Lines.Text = FSynt.TokenTypeNames.Text;
				SyntaxMemo7.Modified = false;
				SetTokenTypeNames();
				BlockRuleChange(null);
				TokenRuleChanged(null);
			}
		}

		public void ComboBox1Change(System.Object Sender) {
			if (!FSelfChange) {
				// Same item layout as ComboBox22: choosing "-" stores null.
				TComboBox cb = (TComboBox)Sender;
				FSynt.SearchMatch = cb.Items.get_Objects(cb.ItemIndex) as TSyntaxFormat;
			}
		}

		public void ComboBox2Change(System.Object Sender) {
			if (!FSelfChange) {
				TComboBox cb = (TComboBox)Sender;
				FSynt.CurrentLine = cb.Items.get_Objects(cb.ItemIndex) as TSyntaxFormat;
			}
		}


		public void Button3Click(System.Object Sender) {
			// The dialog starts from the current default font, and the preview label is refreshed
			// whether or not the dialog was accepted.
			FontDialog1.Font = FSynt.DefaultStyle.Font;
			if (FontDialog1.Execute())
				FSynt.DefaultStyle.Font = FontDialog1.Font;
			DefStyleSample();
		}

		public void ColorBox1Change(System.Object Sender) {
			FSynt.DefaultStyle.BgColor = ColorBox1.Selected;
			DefStyleSample();
		}

		public void CheckBox1Click(System.Object Sender) {
			CurrentBlockRule().DrawStaple = CheckBox1.Checked;
		}

		public void SyntaxMemo2TGutterObjects0CheckLine(System.Object Sender, int Line, ref bool Show) {
			Show = !(ListBox1.ItemIndex == -1);
			if (Show) {
				TCustomGutterObject go = Sender as TCustomGutterObject;
				if ((CurrentCondition().TokenTypes & ((uint)1 << (byte)Line)) == 0)
					go.ImageIndex = 0;
				else
					go.ImageIndex = 1;
			}
		}

		public void SyntaxMemo2KeyDown(System.Object Sender, ref ushort Key, TShiftState Shift) {
			// Space toggles the token type on the caret's line. The checks keep CurrentCondition
			// from aborting and keep the line inside the list.
			if (Key == Borland.Vcl.Windows.Unit.VK_SPACE && ListBox1.ItemIndex >= 0 && SyntaxMemo2.Lines.Count > 0) {
				ToggleTokeType(SyntaxMemo2.CaretPos.Y);
			}
		}

		public void Edit8Exit(System.Object Sender) {
			if (Edit8.Modified) {
				CurrentBlockRule().GroupIndex = SysUtils.StrToInt(Edit8.Text);
			}
		}

		public void SyntaxMemo2TGutterObjects0Click(System.Object Sender, int Line, TShiftState Shift) {
			ToggleTokeType(Line);
		}

		public void Edit9Exit(System.Object Sender) {
			if (Edit9.Modified) {
				CurrentBlockRule().CollapseFmt = Edit9.Text;
			}
		}

		/// <summary>
		/// Applies the grammar text only when the memo changed, then rebuilds the tree and the rule
		/// list from the parsed grammar.
		/// </summary>
		public void SpeedButton3Click(System.Object Sender) {
			if (SyntaxMemo9.Modified) {
				FSynt.Gramma.Gramma = SyntaxMemo9.Lines.FText;
				SyntaxMemo9.Modified = false;
				FuillGrammaTree();
				FuillGrammaRules();
			}
		}

		public void CheckBox2Click(System.Object Sender) {
			FSynt.RestartFromLineStart = CheckBox2.Checked;
		}

		/// <summary>
		/// Uses the Unit.Toke_Rule flag that AutoCompletePopup1DefineStartPos sets, so that handler
		/// must run first. After a "&lt;", it offers the token type names, inserting "&lt;Name&gt;"
		/// while displaying "Name": the names Comment and String insert "&lt;Comment&gt;" and
		/// "&lt;String&gt;". Otherwise it offers the memo's tag strings that the grammar memo's
		/// analyzer matched with a block rule.
		/// </summary>
		public void AutoCompletePopup1GetAutoCompleteList(System.Object Sender, TPoint Pos, TStrings List, TStrings Display) {
			if (Unit.Toke_Rule) {
				Display.Text = FSynt.TokenTypeNames.Text;
				List.Assign(Display);
				for (int I = List.Count; --I >= 0; ) {
					List.set_Strings(I, "<" + List.get_Strings(I) + ">");
				}
			} else {
				for (int I = 0, loopEnd = SyntaxMemo9.SyntObj.TagCount; I < loopEnd; I++) {
					if (SyntaxMemo9.SyntObj.get_Tags(I).Rule is TTagBlockCondition)
						List.Add(SyntaxMemo9.SyntObj.get_TagStr(I));
				}
			}
		}

		public void AutoCompletePopup1DefineStartPos(System.Object Sender, ref TPoint StartPos) {
			// Looks at the character just before the start position, only when one exists on that
			// line, so the index X-1 stays inside the string.
			Unit.Toke_Rule = StartPos.X > 0 && SyntaxMemo9.Lines.LineLength(StartPos.Y) >= StartPos.X && SyntaxMemo9.Lines.get_Strings(StartPos.Y)[StartPos.X-1] == '<';
			// Moves the start back one column so the chosen "<Name>" replaces the "<" already
			// typed.
			if (Unit.Toke_Rule)
				StartPos.X--;
		}

		public void TreeView1CustomDrawItem(TCustomTreeView Sender, TTreeNode Node, TCustomDrawState State, ref bool DefaultDraw) {
			// Data holds a boxed byte, so the test compares against a byte; 1 marks a grammar node
			// that failed IsValid in FuillGrammaTree.
			if (object.Equals(Node.Data, (byte)1)) {
				Sender.Canvas.Font.Color = Graphics.clRed;
			}
		}

		public void CheckBox3Click(System.Object Sender) {
			FSynt.ParseEndOfLine = CheckBox3.Checked;
		}

		public void CheckBox4Click(System.Object Sender) {
			CurrentBlockRule().SelfClose = CheckBox4.Checked;
		}

		public void Edit10Exit(System.Object Sender) {
			if (Edit10.Modified) {
				// An empty field stores 0, which TokenRuleChanged shows as an empty field again.
				if (!string.IsNullOrEmpty(Edit10.Text))
					CurrentTokenRule().ColumnFrom = SysUtils.StrToInt(Edit10.Text);
				else
					CurrentTokenRule().ColumnFrom = 0;
			}
		}

		public void Edit11Exit(System.Object Sender) {
			if (Edit11.Modified) {
				if (!string.IsNullOrEmpty(Edit11.Text))
					CurrentTokenRule().ColumnTo = SysUtils.StrToInt(Edit11.Text);
				else
					CurrentTokenRule().ColumnTo = 0;
			}
		}

		public void TabSheet11Exit(System.Object Sender) {
			SpeedButton3Click(null);
		}

		public void CheckBox5Click(System.Object Sender) {
			// With NoEndRule set, the end condition combo is disabled, the same rule TagCondEnable
			// applies.
			CurrentBlockRule().NoEndRule = CheckBox5.Checked;
			Unit.EnableEdit(ComboBox23, !CheckBox5.Checked);
		}

		public void ComboBox4Change(System.Object Sender) {
			if (!FSelfChange) {
				// Undoes the "-" offset of ComboBox4: index 0 gives TokenType -1, and index 3
				// gives 2.
				CurrentBlockRule().TokenType = ComboBox4.ItemIndex - 1;
			}
		}

		public void ComboBox3Change(System.Object Sender) {
			if (!FSelfChange && ComboBox3.ItemIndex != -1) {
				// FuillGrammaRules puts an empty item first, so choosing it stores an empty rule
				// name.
				CurrentBlockRule().GrammaRuleName = ComboBox3.Items.get_Strings(ComboBox3.ItemIndex);
			}
		}

		public void ComboBox5Change(System.Object Sender) {
			if (!FSelfChange) {
				// Stores the chosen format's display name; BlockRuleChange reselects the item
				// through TreeItemStyleObj.
				CurrentBlockRule().TreeItemStyle = ComboBox5.Items.get_Strings(ComboBox5.ItemIndex);
			}
		}

		public void ComboBox6Change(System.Object Sender) {
			if (!FSelfChange) {
				CurrentBlockRule().TreeGroupStyle = ComboBox6.Items.get_Strings(ComboBox6.ItemIndex);
			}
		}

		public void Edit12Exit(System.Object Sender) {
			if (Edit12.Modified) {
				CurrentBlockRule().TreeItemImage = SysUtils.StrToInt(Edit12.Text);
			}
		}

		public void Edit13Exit(System.Object Sender) {
			if (Edit13.Modified) {
				CurrentBlockRule().TreeGroupImage = SysUtils.StrToInt(Edit13.Text);
			}
		}

		internal TTokenRule CurrentTokenRule() {
			return (TTokenRule)SyntColFrame2.Current;
		}

		internal TTagBlockCondition CurrentBlockRule() {
			return SyntColFrame3.Current as TTagBlockCondition;
		}

		/// <summary>
		/// SysUtils.Abort raises the silent abort exception, so a handler that calls this with no
		/// selection stops before it writes anything; the null return is never reached.
		/// </summary>
		internal TSingleTagCondition CurrentCondition() {
			if (ListBox1.ItemIndex >= 0)
				return CurrentBlockRule().ConditionList[ListBox1.ItemIndex];
			else {
				SysUtils.Abort();
				return null;
			}
		}

		internal TSubAnalyzerRule CurrentSubLexRule() {
			return (TSubAnalyzerRule)SyntColFrame4.Current;
		}

		/// <summary>
		/// Format names and order are what the style combos show, so all of them are rebuilt when
		/// either changes.
		/// </summary>
		internal void NameOrderStyleChange(System.Object Sender) {
			FillTagFormats();
		}

		/// <summary>
		/// Loads the selected token rule into its editors under FSelfChange. A TokenType outside
		/// the current name list leaves ComboBox17 with no selection instead of pointing at the
		/// wrong name.
		/// </summary>
		internal void TokenRuleChanged(System.Object Sender) {
			if (SyntColFrame2.LB.ItemIndex >= 0) {
				TTokenRule r;
				r = CurrentTokenRule();
				FSelfChange = true;
				if (r.TokenType >= 0 && r.TokenType < ComboBox17.Items.Count)
					ComboBox17.ItemIndex = r.TokenType;
				else
					ComboBox17.ItemIndex = -1;
				ComboBox21.ItemIndex = ComboBox21.Items.IndexOfObject(r.Style);
				ComboBox24.ItemIndex = ComboBox24.Items.IndexOfObject(r.Block);
				CheckBox8.Checked = r.StrictParent;
				CheckBox18.Checked = r.NotParent;
				CheckBox27.Checked = r.AlwaysEnabled;
				SyntaxMemo3.Lines.Text = r.Expression;
				SyntaxMemo3.Modified = false;
				// A column of 0 is shown as an empty field, matching Edit10Exit and Edit11Exit.
				if (r.ColumnFrom == 0)
					Edit10.Text = "";
				else
					Edit10.Text = SysUtils.IntToStr(r.ColumnFrom);
				Edit10.Modified = false;
				if (r.ColumnTo == 0)
					Edit11.Text = "";
				else
					Edit11.Text = SysUtils.IntToStr(r.ColumnTo);
				Edit11.Modified = false;
				FSelfChange = false;
			}
		}

		/// <summary>
		/// Loads the selected block rule into its editors. Enum ordinals become combo indexes, and
		/// every edit's Modified flag is cleared so its Exit handler won't write the loaded text
		/// back.
		/// </summary>
		internal void BlockRuleChange(System.Object Sender) {
			TTagBlockCondition cr;
			if (SyntColFrame3.LB.ItemIndex >= 0) {
				cr = CurrentBlockRule();
				FSelfChange = true;
				ComboBox25.ItemIndex = (byte)cr.BlockType;
				CheckBox11.Checked = cr.EndOfTextClose;
				CheckBox12.Checked = cr.NotCollapsed;
				CheckBox13.Checked = cr.SameIdent;
				CheckBox14.Checked = cr.Highlight;
				CheckBox15.Checked = cr.InvertColors;
				CheckBox6.Checked = cr.DisplayInTree;
				CheckBox7.Checked = cr.StrictParent;
				CheckBox9.Checked = cr.RefToCondEnd;
				Edit1.Text = SysUtils.IntToStr(cr.IdentIndex);
				Edit2.Text = SysUtils.IntToStr(cr.BlockOffset);
				Edit8.Text = SysUtils.IntToStr(cr.GroupIndex);
				Edit12.Text = SysUtils.IntToStr(cr.TreeItemImage);
				Edit13.Text = SysUtils.IntToStr(cr.TreeGroupImage);
				Edit5.Text = cr.NameFmt;
				Edit6.Text = cr.GroupFmt;
				Edit9.Text = cr.CollapseFmt;
				Edit1.Modified = false;
				Edit2.Modified = false;
				Edit5.Modified = false;
				Edit6.Modified = false;
				Edit8.Modified = false;
				Edit9.Modified = false;
				Edit12.Modified = false;
				Edit13.Modified = false;
				ComboBox18.ItemIndex = (byte)cr.LinePos;
				ComboBox20.ItemIndex = ComboBox20.Items.IndexOfObject(cr.Style);
				ComboBox29.ItemIndex = (byte)cr.DynHighlight;
				ComboBox28.ItemIndex = (byte)cr.HighlightPos;
				CheckBox16.Checked = cr.DynSelectMin;
				CheckBox19.Checked = cr.NotParent;
				CheckBox20.Checked = cr.CancelNextRules;
				CheckBox26.Checked = cr.AlwaysEnabled;
				CheckBox1.Checked = cr.DrawStaple;
				CheckBox4.Checked = cr.SelfClose;
				CheckBox5.Checked = cr.NoEndRule;
				ComboBox3.ItemIndex = ComboBox3.Items.IndexOf(cr.GrammaRuleName);
				ComboBox5.ItemIndex = ComboBox5.Items.IndexOfObject(cr.TreeItemStyleObj);
				ComboBox6.ItemIndex = ComboBox6.Items.IndexOfObject(cr.TreeGroupStyleObj);
				// ComboBox4 is offset by its "-" entry: TokenType -1 selects index 0, and a
				// TokenType past the list leaves no selection.
				if (cr.TokenType + 1 >= 0 && cr.TokenType + 1 < ComboBox4.Items.Count)
					ComboBox4.ItemIndex = cr.TokenType + 1;
				else
					ComboBox4.ItemIndex = -1;
				// Selects the first condition and loads it. The block combos, enabled states and
				// end condition list are then rebuilt for this rule's type.
				FillConditions(0);
				ListBox1Click(null);
				FillTagBlockCombos(null);
				TagCondEnable();
				FillRefEndCombo();
				FSelfChange = false;
			}
		}

		/// <summary>
		/// Builds "-" plus every btRangeStart rule and gives that list to the token, block and
		/// sub-lexer block combos. Each combo then reselects the Block of its own selected rule,
		/// and "-" (null) covers rules without one.
		/// </summary>
		internal void FillTagBlockCombos(System.Object Sender) {
			TStringList blockList;
			FSelfChange = true;
			blockList = new TStringList();
			blockList.AddObject("-", null);
			for (int I = 0, loopEnd = FSynt.BlockRules.Count; I < loopEnd; I ++) {
				if (FSynt.BlockRules[I].BlockType == TTagBlockType.btRangeStart)
					blockList.AddObject(FSynt.BlockRules[I].DisplayName, FSynt.BlockRules[I]);
			}
			ComboBox24.Items = blockList;
			ComboBox26.Items = blockList;
			ComboBox31.Items = blockList;
			if (SyntColFrame3.LB.ItemIndex >= 0)
				ComboBox26.ItemIndex = blockList.IndexOfObject(CurrentBlockRule().Block);
			if (SyntColFrame2.LB.ItemIndex >= 0)
				ComboBox24.ItemIndex = blockList.IndexOfObject(CurrentTokenRule().Block);
			if (SyntColFrame4.LB.ItemIndex >= 0)
				ComboBox31.ItemIndex = blockList.IndexOfObject(CurrentSubLexRule().Block);
			blockList.Free();
			FillRefEndCombo();
			FSelfChange = false;
		}

		/// <summary>
		/// Offers as end condition only rules of the opposite range kind: a start rule lists end
		/// rules, and an end rule lists start rules. Other block types get only "-". With no block
		/// rule selected, the combo is left empty.
		/// </summary>
		internal void FillRefEndCombo() {
			ComboBox23.Items.Clear();
			if (SyntColFrame3.LB.ItemIndex >= 0) {
				ComboBox23.Items.AddObject("-", null);
				for (int I=0, loopEnd=FSynt.BlockRules.Count; I < loopEnd; I++) {
					if (FSynt.BlockRules[I].BlockType == TTagBlockType.btRangeStart && CurrentBlockRule().BlockType == TTagBlockType.btRangeEnd ||
						FSynt.BlockRules[I].BlockType == TTagBlockType.btRangeEnd && CurrentBlockRule().BlockType == TTagBlockType.btRangeStart)
						ComboBox23.Items.AddObject(FSynt.BlockRules[I].DisplayName, FSynt.BlockRules[I]);
				}
				ComboBox23.ItemIndex = ComboBox23.Items.IndexOfObject(CurrentBlockRule().BlockEndCond);
			}
		}

		/// <summary>
		/// Loads the selected sub-lexer rule. With none selected, the memos are cleared and the
		/// combos are set to index 0, which is "-" for the style and block combos and the first
		/// listed analyzer for ComboBox32.
		/// </summary>
		internal void SubLexRuleChange(System.Object Sender) {
			TSubAnalyzerRule r;
			if (SyntColFrame4.LB.ItemIndex != -1) {
				r = CurrentSubLexRule();
				FSelfChange = true;
				ComboBox32.ItemIndex = ComboBox32.Items.IndexOfObject(r.SyntAnalyzer);
				ComboBox30.ItemIndex = ComboBox30.Items.IndexOfObject(r.Style);
				ComboBox31.ItemIndex = ComboBox31.Items.IndexOfObject(r.Block);
				CheckBox21.Checked = r.StrictParent;
				CheckBox22.Checked = r.NotParent;
				CheckBox23.Checked = r.FromTextBegin;
				CheckBox24.Checked = r.ToTextEnd;
				CheckBox25.Checked = r.AlwaysEnabled;
				SetSubLexMemos();
				FSelfChange = false;
			} else {
				SyntaxMemo5.Lines.Clear();
				SyntaxMemo6.Lines.Clear();
				ComboBox30.ItemIndex = 0;
				ComboBox31.ItemIndex = 0;
				ComboBox32.ItemIndex = 0;
			}
		}

		/// <summary>
		/// Needs a selected sub-lexer rule, since it reads the rule directly.
		/// </summary>
		internal void SetSubLexMemos() {
			TSubAnalyzerRule r;
			r = CurrentSubLexRule();
			SyntaxMemo5.Lines.Text = r.StartExpression;
			SyntaxMemo5.Modified = false;
			SyntaxMemo6.Lines.Text = r.EndExpression;
			SyntaxMemo6.Modified = false;
		}

		/// <summary>
		/// Builds one list, "-" plus every format in collection order, for all style combos; each
		/// combo selects its current style, with null mapping to "-". With formats Comment and
		/// String, the items are "-", "Comment", "String", and a MarkedBlock of null selects index
		/// 0.
		/// </summary>
		internal void FillTagFormats() {
			LexerStringHolder styles;

			styles.Strings = new TStringList();
			styles.Strings.AddObject("-", null);
			for (int I = 0, loopEnd = FSynt.Formats.Count; I < loopEnd; I++) {
				styles.Strings.AddObject(FSynt.Formats[I].DisplayName, FSynt.Formats[I]);
			}
			AssignStyleItems(ref styles, ComboBox22, FSynt.MarkedBlock);
			AssignStyleItems(ref styles, ComboBox1, FSynt.SearchMatch);
			AssignStyleItems(ref styles, ComboBox2, FSynt.CurrentLine);
			// Combos whose frame has no selection get only the items, with no selected style.
			if (SyntColFrame2.LB.ItemIndex >= 0)
				AssignStyleItems(ref styles, ComboBox21, CurrentTokenRule().Style);
			else
				ComboBox21.Items = styles.Strings;
			if (SyntColFrame3.LB.ItemIndex >= 0) {
				AssignStyleItems(ref styles, ComboBox20, CurrentBlockRule().Style);
				AssignStyleItems(ref styles, ComboBox5, CurrentBlockRule().TreeItemStyleObj);
				AssignStyleItems(ref styles, ComboBox6, CurrentBlockRule().TreeGroupStyleObj);
			} else {
				ComboBox20.Items = styles.Strings;
				ComboBox5.Items = styles.Strings;
				ComboBox6.Items = styles.Strings;
			}
			if (SyntColFrame4.LB.ItemIndex >= 0)
				AssignStyleItems(ref styles, ComboBox30, CurrentSubLexRule().Style);
			else
				ComboBox30.Items = styles.Strings;
			styles.Strings.Free();
		}

		/// <summary>
		/// Rebuilds the condition list. -1 keeps the current selection, a valid index selects that
		/// item, an index past the end falls back to item 0, and with no prior selection the last
		/// item is chosen. For example, 5 with 3 conditions selects 0. ListBox1Click then reloads
		/// the editors.
		/// </summary>
		internal void FillConditions(int SetToItem = -1) {
			TTagBlockCondition cr;

			if (SetToItem == -1)
				SetToItem = ListBox1.ItemIndex;
			ListBox1.Clear();
			cr = CurrentBlockRule();
			for (int I = 0, loopEnd = cr.ConditionList.Count; I < loopEnd; I++) {
				ListBox1.Items.Add(GetConditionString(I));
			}
			if (SetToItem != -1 && SetToItem < ListBox1.Items.Count)
				ListBox1.ItemIndex = SetToItem;
			else
				if (SetToItem != -1 && ListBox1.Items.Count > 0)
					ListBox1.ItemIndex = 0;
				else
					ListBox1.ItemIndex = ListBox1.Items.Count - 1;
			ListBox1Click(null);
		}

		internal void UpdateCurCond() {
			if (ListBox1.ItemIndex != -1) {
				ListBox1.Items.set_Strings(ListBox1.ItemIndex, GetConditionString(ListBox1.ItemIndex));
			}
		}

		/// <summary>
		/// Builds a list line: the index padded to four columns, then either the first tag (plus "
		/// ..." when there are more) or, for a condition without tags, the first token type in its
		/// mask. For TokenTypes = 6 with the names A, B, C, condition 0 reads "0   &lt;B, ...&gt;".
		/// </summary>
		internal string GetConditionString(int I) {
			TTagBlockCondition cr;
			TSingleTagCondition cond;

			string s = SysUtils.IntToStr(I);
			s = s + Borland.Delphi.System.Unit.StringOfChar(' ', 4 - (s?.Length ?? 0));
			cr = CurrentBlockRule();
			if (I < cr.ConditionList.Count) {
				cond = cr.ConditionList[I];
				if (cond.TagList.Count == 0) {
					for (int tokenType = 0, loopEnd = FSynt.TokenTypeNames.Count; tokenType < loopEnd; tokenType ++) {
						if ((1 << tokenType & (int)cond.TokenTypes) != 0) {
							s = s + "<" + FSynt.TokenTypeNames.get_Strings(tokenType);
							// Clearing the found bit and testing the rest tells whether more token
							// types are set, which adds ", ...".
							if ((~(1 << tokenType) & (int)cond.TokenTypes) != 0)
								s = s + ", ...";
							s = s + ">";
							break;
						}
					}
				} else {
					s = s + cond.TagList.get_Strings(0);
					if (cond.TagList.Count > 1)
						s = s + " ...";
				}
			}
			return s;
		}

		/// <summary>
		/// Enables or shows each block rule control only for the block types it applies to. The
		/// range test includes every TTagBlockType from btRangeStart to btRangeEnd in enum order.
		/// Start rules get the tree, collapse and highlight options, end rules get SameIdent, line
		/// break rules get ComboBox18, and tag detect rules get ComboBox4.
		/// </summary>
		internal void TagCondEnable() {
			TTagBlockType blockType;
			blockType = CurrentBlockRule().BlockType;
			if (blockType >= TTagBlockType.btRangeStart && blockType <= TTagBlockType.btRangeEnd)
				Unit.EnableEdit(Edit2, true);
			else
				Unit.EnableEdit(Edit2, false);
			Unit.EnableEdit(ComboBox20, blockType != TTagBlockType.btRangeEnd);
			Unit.EnableEdit(ComboBox5, blockType == TTagBlockType.btRangeStart);
			Unit.EnableEdit(ComboBox6, blockType == TTagBlockType.btRangeStart);
			// An end rule always picks its start rule; a start rule picks an end rule only when
			// NoEndRule is off.
			Unit.EnableEdit(ComboBox23, blockType == TTagBlockType.btRangeEnd || blockType == TTagBlockType.btRangeStart && !CurrentBlockRule().NoEndRule);
			Unit.EnableEdit(Edit5, blockType == TTagBlockType.btRangeStart);
			Unit.EnableEdit(Edit6, blockType == TTagBlockType.btRangeStart);
			Unit.EnableEdit(Edit9, blockType == TTagBlockType.btRangeStart);
			CheckBox11.Enabled = blockType == TTagBlockType.btRangeStart;
			CheckBox12.Enabled = blockType == TTagBlockType.btRangeStart;
			CheckBox13.Enabled = blockType == TTagBlockType.btRangeEnd;
			CheckBox14.Enabled = blockType == TTagBlockType.btRangeStart;
			CheckBox15.Enabled = blockType == TTagBlockType.btRangeStart;
			CheckBox6.Enabled = blockType == TTagBlockType.btRangeStart;
			CheckBox1.Enabled = blockType == TTagBlockType.btRangeStart;
			CheckBox4.Enabled = blockType == TTagBlockType.btRangeStart;
			CheckBox5.Enabled = blockType == TTagBlockType.btRangeStart;
			CheckBox16.Enabled = blockType == TTagBlockType.btRangeStart;
			Unit.EnableEdit(ComboBox29, blockType == TTagBlockType.btRangeStart);
			Unit.EnableEdit(ComboBox28, blockType == TTagBlockType.btRangeStart);
			Label28.Visible = blockType == TTagBlockType.btRangeStart;
			Label10.Visible = blockType == TTagBlockType.btRangeEnd;
			ComboBox23.Visible = (blockType >= TTagBlockType.btRangeStart) && (blockType <= TTagBlockType.btRangeEnd);
			Label23.Visible = blockType == TTagBlockType.btLineBreak;
			ComboBox18.Visible = blockType == TTagBlockType.btLineBreak;
			Label15.Visible = blockType == TTagBlockType.btTagDetect;
			ComboBox4.Visible = blockType == TTagBlockType.btTagDetect;
		}

		/// <summary>
		/// ComboBox17 gets the names as they are, while ComboBox4 gets a leading "-" so its index
		/// is TokenType + 1. SyntaxMemo2 gets one name per line for the gutter's token type
		/// toggles.
		/// </summary>
		internal void SetTokenTypeNames() {
			ComboBox17.Items = FSynt.TokenTypeNames;
			ComboBox4.Items = FSynt.TokenTypeNames;
			if (ComboBox4.Items.Count > 0)
				ComboBox4.Items.Insert(0, "-");
			else
				ComboBox4.Items.Insert(0, "-");
			SyntaxMemo2.Lines.Text = FSynt.TokenTypeNames.Text;
		}

		internal void DefStyleSample() {
			// A background of clNone is shown with the window color in the preview label.
			if (FSynt.DefaultStyle.BgColor == Graphics.clNone)
				Label7.Color = Graphics.clWindow;
			else
				Label7.Color = FSynt.DefaultStyle.BgColor;
			Label7.Font = FSynt.DefaultStyle.Font;
		}

		/// <summary>
		/// Flips bit TokenType in the current condition's mask. Starting from mask 5, type 1 gives
		/// 7 and type 0 gives 4. The gutter is then repainted and the condition's list line
		/// rewritten.
		/// </summary>
		internal void ToggleTokeType(int TokenType) {
			int mask;
			mask = (int)CurrentCondition().TokenTypes;
			if ((mask & (1 << TokenType)) == 0)
				mask |= 1 << TokenType;
			else
				mask &= ~(1 << TokenType);
			CurrentCondition().TokenTypes = (uint)mask;
			SyntaxMemo2.Invalidate();
			UpdateCurCond();
		}

		/// <summary>
		/// Rebuilds the grammar tree in three levels: rule, "Branch #n" counted from 1, and items
		/// shown as "Terminal (RepMin; RepMax)". Each node stores byte 0 when valid and 1 when not,
		/// for red drawing. BeginUpdate and EndUpdate hold back repainting during the rebuild.
		/// </summary>
		internal void FuillGrammaTree() {
			TParserRuleItem si;
			TTreeNode nd;
			int i, j, k;
			TTreeNode ndGr;
			TTreeNode ndItem;
			TParserRule gr;
			TParserRuleBranch br;
			TTreeNodes nds;

			nds = TreeView1.Items;
			nds.BeginUpdate();
			nds.Clear();
			for (i = 0; i < FSynt.Gramma.GrammaCount; i++) {
				gr = FSynt.Gramma[i];
				ndGr = nds.AddChild(null, gr.Name);
				if (gr.IsValid())
					ndGr.Data = (byte)0;
				else
					ndGr.Data = (byte)1;
				for (j = 0; j < gr.Count; j++) {
					br = gr[j];
					ndItem = nds.AddChild(ndGr, "Branch #" + SysUtils.IntToStr(j + 1));
					if (br.IsValid())
						ndItem.Data = (byte)0;
					else
						ndItem.Data = (byte)1;
					for (k = 0; k < br.Count; k++) {
						si = br[k];
						nd = nds.AddChild(ndItem, si.Terminal + " (" + SysUtils.IntToStr(si.RepMin) + "; " +
							SysUtils.IntToStr(si.RepMax) + ")");
						if (si.IsValid())
							nd.Data = (byte)0;
						else
							nd.Data = (byte)1;
					}
				}
			}
			nds.EndUpdate();
		}

		/// <summary>
		/// The leading empty item stands for "no grammar rule"; the selected block rule's rule name
		/// is then reselected in the new list.
		/// </summary>
		internal void FuillGrammaRules() {
			ComboBox3.Items.Clear();
			ComboBox3.Items.Add("");
			for (int I = 0, loopEnd = FSynt.Gramma.GrammaCount; I < loopEnd; I++) {
				ComboBox3.Items.Add(FSynt.Gramma[I].Name);
			}
			if (SyntColFrame3.LB.ItemIndex != -1)
				ComboBox3.ItemIndex = ComboBox3.Items.IndexOf(CurrentBlockRule().GrammaRuleName);
		}

		/// <summary>
		/// Wires the collection frames so that selection, rename and reorder refresh the dependent
		/// combos. The sample memo is analyzed by the edited copy, and the token type memo gets the
		/// gutter object that shows and toggles the current condition's token types.
		/// </summary>
		public TSyntLexerDlg(System.ComponentModel.Component AOwner) : base(AOwner) {
			// The copy is owned by the dialog, and the sample memo is analyzed with it, so edits
			// show in the preview.
			FSynt = new TSyntAnalyzer(this);
			SyntaxMemo1.SyntaxAnalyzer = FSynt;
			TCustomGutterObject go = SyntaxMemo2.Gutter.Objects.Add();
			go.OnCheckLine += SyntaxMemo2TGutterObjects0CheckLine;
			go.OnClick += SyntaxMemo2TGutterObjects0Click;
			ecPropManager.Unit.LocalizeObject(this);
			SyntColFrame1.set_OnChange(FormatChanhged);
			SyntColFrame1.set_OnChangeName(NameOrderStyleChange);
			SyntColFrame1.set_OnChangeOrder(NameOrderStyleChange);
			SyntColFrame2.set_OnChange(TokenRuleChanged);
			SyntColFrame3.set_OnChange(BlockRuleChange);
			SyntColFrame3.set_OnChangeName(FillTagBlockCombos);
			SyntColFrame3.set_OnChangeOrder(FillTagBlockCombos);
			SyntColFrame4.set_OnChange(SubLexRuleChange);
		}

		[System.ComponentModel.Browsable(false)]
		public TSyntAnalyzer EditedLexer {
			get { return FEditSynt; }
		}

		/// <summary>
		/// Passes through to the base form constructor; it runs none of the setup done by the other
		/// constructor.
		/// </summary>
		public TSyntLexerDlg(System.ComponentModel.Component AOwner, int Dummy = 0, FormCreateOptions Options = default(FormCreateOptions)) : base(AOwner, Dummy, Options) {
		}

		/// <summary>
		/// Gives the combo the shared item list and selects Style's entry. A null Style finds the
		/// "-" entry, whose object is null.
		/// </summary>
		private static void AssignStyleItems(ref LexerStringHolder Holder, TComboBox Combo, TSyntaxFormat Style) {
			Combo.Items = Holder.Strings;
			Combo.ItemIndex = Holder.Strings.IndexOfObject(Style);
		}
	}
}
