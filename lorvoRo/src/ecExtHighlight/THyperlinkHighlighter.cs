/*
 * Highlights hyperlinks in an editor's text by scanning it with a list of regular-expression rules
 * and storing each match as a range that carries a shell command. ValidateRange walks a span of
 * text and calls FindHyperlink at each position. The first enabled rule that matches adds a range
 * and the scan jumps past it; otherwise the scan moves on one character. HandleMouse reads those
 * shared ranges: with Ctrl held, the command of the range under the caret is opened through
 * ShellExecute. At design time the constructor seeds four default rules.
 */
using System;
using Borland.Delphi;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using ecCommon;
using lorvoRo;
using ixteLio;
using ecRuleDlg;
using evriLin;
using ecSearch;
using ecHighlighter;
using ecRegexpr;
using System.ComponentModel;
using ecExtHighlight.Units;
namespace ecExtHighlight
{
	///<summary>Detect and process hyperlinks in text</summary>
	[TUnitNameAttribute("ecExtHighlight")]
	public class THyperlinkHighlighter : TCustomHighlighter
	{
		#region Properties
		///<summary>List of rules to detect hyperlinks</summary>
		[BrowsableAttribute(true)]
		public THyperlinkRuleCollection Rules { get { return FRules; } [param: In] set {SetRules(value);}} 
		
		///<summary>Hyperlink text format</summary>
		[BrowsableAttribute(true)]
		public ixteLio.TSyntaxFormat Style  { get { return base.Style; } [param: In] set {base.Style = value;}}
		
		///<summary>Selects the editor to be edited</summary>
		[BrowsableAttribute(true)]
		public lorvoRo.TCustomSyntaxMemo Editor  { get { return base.Editor; } [param: In] set {base.Editor = value;}}
		
		///<summary>Turns the parser on and off</summary>
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool Active  { get { return base.Active; } [param: In] set {base.Active = value;}}
		
		///<summary>Specifies whether background highlighting of text is enabled</summary>
		[DefaultValueAttribute((short)(-1))]
		[BrowsableAttribute(true)]
		public bool Highlighting  { get { return base.Highlighting; } [param: In] set {base.Highlighting = value;}}
		
		#endregion
		
		#region Internal Procedures
		/// <summary>
		/// Copies the given rules into the existing collection with Assign instead of swapping the
		/// reference, so FRules stays the object that Dispose frees.
		/// </summary>
		internal void SetRules([In] THyperlinkRuleCollection Value)  {FRules.Assign(Value);}
		protected internal override  int ValidateRange(  [In] String AText , 
		 int AStart , 
		 int AEnd )  
		{
			int Result;
			int i;
			
			// Each step advances by at least one, because FindHyperlink returns 1 when nothing
			// matches, so the loop ends. The result can pass AEnd: with AStart 10 and AEnd 12, a
			// 20-character match at 10 returns 30.
			i = AStart;
			if (i < AEnd)
				do
					i += FindHyperlink(this,i);
				while (! (i >= AEnd));
			Result = i;
			return Result;
		}
		protected internal override  bool HandleMouse(  TMouseButton Button , 
		 TShiftState Shift , 
		 int X , 
		 int Y )  
		{
			bool Result;
			int i;
			
			// Acts only when the highlighter is active and Ctrl is in Shift, and it uses the caret
			// position rather than X and Y.
			if (FActive && (Shift & TShiftState.ssCtrl) != 0)
			{
				i = FRanges.RangeAt(Editor.CaretStrPos);
				if (i != -1)
				{
					THyperlinkRange Range = FRanges[i] as THyperlinkRange;
					if (!String.IsNullOrEmpty(Range.FShellCommand))
						ShellAPI.ShellExecute(Forms.Application.MainForm.Handle, "open", Range.FShellCommand, "", "", 1);
				}
			}
			// Returns false whether or not a link was opened.
			Result = false;
			return Result;
		}
		protected internal  void CreateStandardRules() 
		{
			THyperlinkRule Item;
			
			Item = FRules.Add();
			Item.Expression = "(http|ftp)://[\\w\\d\\-]+(\\.[\\w\\d\\-]+)+(:\\d\\d?\\d?\\d?\\d?)?(((/[%+\\w\\d\\-\\\\\\.]*)+)*)(\\?[^\\s=&\"]+=[^\\s=&\"]+(&[^\\s=&\"]+=[^\\s=&\"]+)*)?(\\#[\\w\\d\\-%+]+)?";
			Item.ShellCommand = "\\0";
			Item.DisplayName = "http & ftp";
			Item = FRules.Add();
			Item.Expression = "www(\\.[\\w\\d\\-]+)+(:\\d\\d?\\d?\\d?\\d?)?(((/[%+\\w\\d\\-\\\\\\.]*)+)*)(\\?[^\\s=&\"]+=[^\\s=&\"]+(&[^\\s=&\"]+=[^\\s=&\"]+)*)?(\\#[\\w\\d\\-%+]+)?";
			Item.ShellCommand = "http://\\0";
			Item.DisplayName = "http (www)";
			Item = FRules.Add();
			Item.Expression = "mailto:\\s*[_a-z\\d\\-\\.]+@[_a-z\\d\\-]+(\\.[_a-z\\d\\-]+)+";
			Item.ShellCommand = "\\0";
			Item.DisplayName = "e-mail (mailto)";
			Item = FRules.Add();
			Item.Expression = "[_a-z\\d\\-\\.]+@[_a-z\\d\\-]+(\\.[_a-z\\d\\-]+)+";
			Item.ShellCommand = "mailto:\\0";
			Item.DisplayName = "e-mail";
		}
		static private  int FindHyperlink( [In] THyperlinkHighlighter Self , int Pos) 
		{
			int Result;int i;int Match;
			
			if (Self.FRules.Count > 0)
				for (i = 0; i < Self.FRules.Count; i++)
					if (Self.FRules[i].Enabled)
					{
						// Rules are tried in list order, and the first enabled rule with a
						// positive match length wins.
						Match = Self.FRules[i].Match(Self.Editor.Lines.FText, Pos);
						if (Match > 0)
						{
							// The range runs from Pos-1 to Pos+Match-1; for example, Pos 5 with a
							// 7-character match gives 4 to 11.
							THyperlinkRange Range = new THyperlinkRange(Pos - 1,Pos + Match - 1);
							Range.FRule = Self.FRules[i];
							if (!String.IsNullOrEmpty(Self.FRules[i].ShellCommand))
								Range.FShellCommand = Self.FRules[i].FRegExpr.Substitute(Self.Editor.Lines.FText, Self.FRules[i].FShellCommand);
							Self.FRanges.Add(Range);
							Result = Match;
							return Result;
						}
					}
			// When no rule matches, the caller's scan moves forward one character.
			Result = 1;
			return Result;
		}
		#endregion
		
		#region Constructors/Destructors
		public THyperlinkHighlighter(System.ComponentModel.Component AOwner) : base( AOwner )
		{
			
			FRules = new THyperlinkRuleCollection(this);
			Style.FormatType = ixteLio.TFormatType.ftFontAttr;
			Style.BgColor = Graphics.clNone;
			Style.Font.Color = Graphics.clBlue;
			Style.Font.Style = TFontStyles.fsUnderline;
			// Standard rules are added only in design mode, so an instance created at runtime
			// starts with an empty rule list.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
				CreateStandardRules();
		}
		public override  void Dispose() 
		{
			// The Disposed_ flag makes later Dispose calls do nothing, so FRules is freed only
			// once.
			if (! Disposed_)
			{
				FRules.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		#endregion
		
		#region Types
		[ComVisibleAttribute(false), CLSCompliantAttribute(false)]
		public class HyperlinkHighlighterFactory : TCustomHighlighter.HighlighterMetaclass
		{
			public HyperlinkHighlighterFactory() 
			{
				// Records the produced type and its parent. The static constructor creates the
				// single Instance2, and CreateHighlighter builds a new highlighter for each owner
				// passed in.
				FInstanceTypeHandle = typeof(THyperlinkHighlighter).TypeHandle;
				FClassParent = TCustomHighlighter.HighlighterMetaclass.zk;
			}
			static HyperlinkHighlighterFactory() 
			{
				Instance2 = new THyperlinkHighlighter.HyperlinkHighlighterFactory();
			}
			public override  Object CreateHighlighter(Component AOwner) 
			{
				Object Result;
				
				Result = new THyperlinkHighlighter(AOwner);
				return Result;
			}
		}
		#endregion
	}
}
