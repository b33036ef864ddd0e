/*
 * Highlights text that matches a set of regular-expression rules as hyperlinks, and opens a link
 * through the shell on Ctrl-click. ValidateRange walks the text and calls MatchRules at each
 * position. Each match is stored in FRanges as a THyperlinkRange carrying its rule and its
 * substituted shell command. HandleMouse later finds the range under the caret and runs that
 * command. The highlighter owns its rule collection and frees it on disposal.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;

namespace ecExtHighlight
{
    public partial class THyperlinkHighlighter : TCustomHighlighter
    {
        /// <summary>
        /// The given rules are copied into the owned collection through Assign rather than
        /// replacing FRules, so the highlighter keeps the object it frees in Dispose.
        /// </summary>
        internal void SetRules([In] THyperlinkRuleCollection Value) => FRules.Assign(Value);

        /// <summary>
        /// Moves forward from AStart by the length MatchRules reports at each position, or by 1
        /// where no rule matches, until AEnd is reached. The result can pass AEnd when a match runs
        /// across it: with AStart 5, AEnd 10 and an 8-character match at 5, it returns 13. If
        /// AStart is not below AEnd, AStart comes back unchanged and nothing is matched.
        /// </summary>
        protected internal override int ValidateRange([In] string AText, int AStart, int AEnd)
        {
            int Result = AStart;
            if (Result < AEnd)
            {
                do
                {
                    Result += MatchRules(this, Result);
                }
                while (!(Result >= AEnd));
            }

            return Result;
        }

        protected internal override bool HandleMouse(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            // The ssCtrl bit of the shift state is tested as the Ctrl modifier; a plain click falls
            // through and only returns false.
            if (FActive && ((int)Shift & (int)TShiftState.ssCtrl) != 0)
            {
                // A result of -1 means no recorded range covers the caret position, so the click
                // opens nothing.
                int RangeIdx = FRanges.RangeAt(Editor.CaretStrPos);
                if (RangeIdx != -1)
                {
                    var HyperlinkRange = FRanges[RangeIdx] as THyperlinkRange;
                    // An empty command, which is what a range holds when its rule had no shell
                    // command, opens nothing. Otherwise the command is opened with the main form
                    // as the owner window.
                    if (!string.IsNullOrEmpty(HyperlinkRange.FShellCommand))
                        Borland.Vcl.ShellAPI.Unit.ShellExecute(Borland.Vcl.Forms.Unit.Application.MainForm.Handle, "open", HyperlinkRange.FShellCommand, "", "", 1);
                }
            }

            // Returns false in every case, even after a link has been opened.
            return false;
        }

        /// <summary>
        /// Appends four rules in this order: http or ftp URLs, addresses starting with www, mailto
        /// addresses, and bare e-mail addresses. The order matters because MatchRules takes the
        /// first enabled rule that matches at a position.
        /// </summary>
        protected internal void CreateStandardRules()
        {
            THyperlinkRule Rule = FRules.Add();
            Rule.Expression = "(http|ftp)://[\\w\\d\\-]+(\\.[\\w\\d\\-]+)+(:\\d\\d?\\d?\\d?\\d?)?(((/[%+\\w\\d\\-\\\\\\.]*)+)*)(\\?[^\\s=&\"]+=[^\\s=&\"]+(&[^\\s=&\"]+=[^\\s=&\"]+)*)?(\\#[\\w\\d\\-%+]+)?";
            Rule.ShellCommand = "\\0";
            Rule.DisplayName = "http & ftp";
            Rule = FRules.Add();
            Rule.Expression = "www(\\.[\\w\\d\\-]+)+(:\\d\\d?\\d?\\d?\\d?)?(((/[%+\\w\\d\\-\\\\\\.]*)+)*)(\\?[^\\s=&\"]+=[^\\s=&\"]+(&[^\\s=&\"]+=[^\\s=&\"]+)*)?(\\#[\\w\\d\\-%+]+)?";
            Rule.ShellCommand = "http://\\0";
            Rule.DisplayName = "http (www)";
            Rule = FRules.Add();
            Rule.Expression = "mailto:\\s*[_a-z\\d\\-\\.]+@[_a-z\\d\\-]+(\\.[_a-z\\d\\-]+)+";
            Rule.ShellCommand = "\\0";
            Rule.DisplayName = "e-mail (mailto)";
            Rule = FRules.Add();
            Rule.Expression = "[_a-z\\d\\-\\.]+@[_a-z\\d\\-]+(\\.[_a-z\\d\\-]+)+";
            Rule.ShellCommand = "mailto:\\0";
            Rule.DisplayName = "e-mail";
        }
        public THyperlinkHighlighter(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            FRules = new THyperlinkRuleCollection(this);
            this.Style.FormatType = ixteLio.TFormatType.ftFontAttr;
            this.Style.BgColor = TColor.clNone;
            this.Style.Font.Color = TColor.clBlue;
            this.Style.Font.Style = TFontStyles.fsUnderline;
            // Default rules are added only when csDesigning is in the component state; otherwise
            // the rule list starts empty.
            if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0) CreateStandardRules();
        }
        /// <summary>
        /// The Disposed_ flag turns repeated calls into no-ops; the rule collection is freed before
        /// the base highlighter is disposed.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FRules.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        [Browsable(true)]
        public THyperlinkRuleCollection Rules { get { return FRules; } [param: In]set { SetRules(value); } }

        [Browsable(true)]
        public ixteLio.TSyntaxFormat Style { get { return base.Style; } [param: In]set { base.Style = value; } }

        [Browsable(true)]
        public lorvoRo.TCustomSyntaxMemo Editor { get { return base.Editor; } [param: In]set { base.Editor = value; } }

        [DefaultValue((short)-1)]
        [Browsable(true)]
        public bool Active { get { return base.Active; } [param: In]set { base.Active = value; } }

        [DefaultValue((short)-1)]
        [Browsable(true)]
        public bool Highlighting { get { return base.Highlighting; } [param: In]set { base.Highlighting = value; } }

        static THyperlinkHighlighter() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

        /// <summary>
        /// Tries each enabled rule in collection order at Pos and stops at the first one whose
        /// Match returns a length above zero. That length is returned so that ValidateRange can
        /// step over the whole link.
        /// </summary>
        private static int MatchRules([In] THyperlinkHighlighter Self, int Pos)
        {
            int RuleCount = Self.FRules.Count;
            for (int i = 0; i < RuleCount; i++)
            {
                if (Self.FRules[i].Enabled)
                {
                    int Result = Self.FRules[i].Match(Self.Editor.Lines.FText, Pos);
                    if (Result > 0)
                    {
                        // The stored range starts one below Pos: for Pos 5 and a match length of 8
                        // it spans 4 to 12.
                        THyperlinkRange HyperlinkRange = new THyperlinkRange(Pos - 1, Pos + Result - 1);
                        HyperlinkRange.FRule = Self.FRules[i];
                        if (!string.IsNullOrEmpty(Self.FRules[i].ShellCommand))
                            HyperlinkRange.FShellCommand = Self.FRules[i].FRegExpr.Substitute(Self.Editor.Lines.FText, Self.FRules[i].FShellCommand);
                        Self.FRanges.Add(HyperlinkRange);
                        return Result;
                    }
                }
            }

            // With no match, 1 is returned so the scan in ValidateRange still moves forward and
            // ends.
            return 1;
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class HyperlinkHighlighterClass : TCustomHighlighter.HighlighterClass
        {
            /// <summary>
            /// This class reference links to the base highlighter's class reference as its parent,
            /// and CreateInstance builds a new THyperlinkHighlighter for a given owner.
            /// </summary>
            public HyperlinkHighlighterClass()
            {
                FInstanceTypeHandle = typeof(THyperlinkHighlighter).TypeHandle;
                FClassParent = TCustomHighlighter.HighlighterClass.instance;
            }

            static HyperlinkHighlighterClass()
            {
                instance = new HyperlinkHighlighterClass();
                RuntimeHelpers.RunClassConstructor(typeof(THyperlinkHighlighter).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                return new THyperlinkHighlighter(AOwner);
            }
        }
    }
}
