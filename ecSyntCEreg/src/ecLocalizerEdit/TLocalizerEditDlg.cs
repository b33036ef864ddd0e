/*
 * Fills a memo with lists of localizable properties as editable text. Button3 handles fourteen
 * class references in turn. For each, AddClassProps gets a component, appends its localizable
 * properties to one shared string list through ecPropManager, and frees it. Button4 does the same
 * for the component in FCmpOwner. Both put the collected text into the memo even if collection
 * throws. The open and save actions move the memo text to and from a file through the standard
 * dialogs.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Vcl.Design;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using System.Runtime.InteropServices;

namespace ecLocalizerEdit
{
	[Borland.Delphi.TUnitNameAttribute("ecLocalizerEdit")]
	public class TLocalizerEditDlg : TForm
	{

		#region Implements TLocalizerEditDlg

		public TPanel Panel1;
		public TButton Button1;
		public TButton Button2;
		public lorvoRo.TSyntaxMemo SyntaxMemo1;
		public ixteLio.TSyntAnalyzer SyntAnalyzer1;
		public TToolBar ToolBar1;
		public TToolButton ToolButton1;
		public TToolButton ToolButton2;
		public TToolButton ToolButton3;
		public TToolButton ToolButton4;
		public TToolButton ToolButton5;
		public TToolButton ToolButton6;
		public TToolButton ToolButton7;
		public TToolButton ToolButton8;
		public TToolButton ToolButton9;
		public TToolButton ToolButton10;
		public TToolButton ToolButton11;
		public TToolButton ToolButton12;
		public TActionList ActionList1;
		public ecActns.TecCut ecCut1;
		public ecActns.TecCopy ecCopy1;
		public ecActns.TecPaste ecPaste1;
		public ecActns.TecClear ecClear1;
		public ecActns.TecUndo ecUndo1;
		public ecActns.TecRedo ecRedo1;
		public ecActns.TecToggleWordWrap ecToggleWordWrap1;
		public Borland.Vcl.TAction actOpen;
		public Borland.Vcl.TAction actSave;
		public TImageList ImageList1;
		public TSaveDialog SaveDialog1;
		public Borland.Vcl.TOpenDialog OpenDialog1;
		public TToolButton ToolButton13;
		public TButton Button3;
		public ecSyntDlg.TSyntFindDialog SyntFindDialog1;
		public ecSyntDlg.TSyntReplaceDialog SyntReplaceDialog1;
		public ecActns.TecSearch ecSearch1;
		public ecActns.TecReplace ecReplace1;
		public TToolButton ToolButton14;
		public TToolButton ToolButton15;
		public ecActns.TecToggleNonPrinted ecToggleNonPrinted1;
		public TToolButton ToolButton16;
		public TToolButton ToolButton17;
		public TButton Button4;
		/// <summary>
		/// Button4 lists this component's properties. It is never assigned here, and while it is
		/// null Button4 does nothing.
		/// </summary>
		public System.ComponentModel.Component FCmpOwner;

		public void actOpenExecute(object Sender)
		{
			if (OpenDialog1.Execute())
				SyntaxMemo1.LoadFromFile(OpenDialog1.FileName);
		}

		public void actSaveExecute(object Sender)
		{
			// A cancelled dialog writes nothing.
			if (SaveDialog1.Execute())
				SyntaxMemo1.SaveToFile(SaveDialog1.FileName);
		}

		public void Button3Click(object Sender)
		{
			// One list collects all fourteen classes, so the memo shows their properties
			// concatenated in call order.
			TStringList lc = new TStringList();
			try
			{
				AddClassProps(lc, ecAutoReplDlg.TAutoReplDlg.__n82e5553527b594c85c89b2e3.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecCodeTemplDlg.TAddTemplateDlg.__n687ba00bdea406761047f132.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecCodeTemplListDlg.TCodeTemplatesDlg.__n17339a12c3cfe52e323fd4e0.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecCustDlg.TCustomSyntDlg.__nf3fbcda56b13aa3a5fd5779c.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecCustEditDlg.TCustSyntMemoDlg.__n4bb67706c0319ee360cc4772.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecFReplDlg.TReplaceTextDlg.__nf0a29a5f86c92c7c070cbed4.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecFTextDlg.TFindTextDlg.__n2ef731e52852c89932fedd08.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecImpRulesDlg.TImportRules.__n43a85a7f5d0272da9a74797b.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecKeyMapDlg.TKeyMapDlg.__nacb53f74abeb4ece29b7c6d5.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecLexLibDlg.TLexerLibraryDlg.__n43bc5dacbe2a91cd893ede0a.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecPageSetup.TPageSetupDlg.__n2613002b683faf5c6be0260d.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecPreviewFm.TSyntPreviewForm.__n72d4e63ef41e2272acd66a32.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecStlDlg.TStylesColEdit.__ndf3917e2375b1642377c7778.__nb235c1e93c71e7796b98d39c);
				AddClassProps(lc, ecSyntLexFm.TSyntLexerDlg.__n1056dec429f8ef68c0dd82c4.__nb235c1e93c71e7796b98d39c);
			}
			finally
			{
				// Running in finally, this shows whatever was collected before any exception,
				// which still propagates after the list is freed.
				SyntaxMemo1.Lines.Text = lc.Text;
				lc.Free();
			}
		}

		public void Button4Click(object Sender)
		{
			// With no owner the memo is left unchanged.
			if (FCmpOwner != null)
			{
				TStringList AText = new TStringList();
				try
				{
					ecPropManager.Units.ecPropManager.AddLocalizableProps(FCmpOwner, AText);
				}
				finally
				{
					// The memo's whole text is replaced, not appended to, with the owner's
					// properties.
					SyntaxMemo1.Lines.Text = AText.Text;
					AText.Free();
				}
			}
		}
		#endregion

		#region Support code

		static TLocalizerEditDlg()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecLocalizerEdit.Units.ecLocalizerEdit).TypeHandle);
		}

		public TLocalizerEditDlg(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifierAttribute("CreateNew")]
		public TLocalizerEditDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In(), DefaultParameterValue(default(TCustomForm.__n42ae3995bb5a27f8201ec102))] TCustomForm.__n42ae3995bb5a27f8201ec102 AUnused) : base(AOwner, Dummy, AUnused)
		{
		}
		/// <summary>
		/// Gets a component for Cls from the TComponentHelper call with a null second argument. It
		/// hands that component to AddLocalizableProps and frees it in finally, so the component is
		/// released even when collection throws.
		/// </summary>
		private static void AddClassProps(TStringList lc, [TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))] Borland.Delphi.__na21253d601aa31a4612b438b Cls)
		{
			Component Cmp = Borland.Vcl.TComponentHelper.__n3eada2db3f2bc2d8d8817314(Cls, null);
			try
			{
				ecPropManager.Units.ecPropManager.AddLocalizableProps(Cmp, lc);
			}
			finally
			{
				TObjectHelper.Free(Cmp);
			}
		}

		#endregion

	}
}
