using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.Classes;
using ecLists;
using ecZRegExpr;
using ixteLio;

namespace ecExtHighlight {
	/// <summary>
	/// One hyperlink rule: a regular expression that finds links in the text, and the shell
	/// command (a substitution template, "\0" is the whole match) run when a link is clicked.
	/// </summary>
	public partial class THyperlinkRule: TSyntCollectionItem {
		internal TecRegExpr FRegExpr;
		internal string FShellCommand;

		internal string GetExpression() { return FRegExpr.Expression; }
		internal void SetExpression([In] string Value) {
			// Links are matched case-insensitively (www.Example.COM is still a link).
			FRegExpr.ModifierI = true;
			FRegExpr.Expression = Value;
			Changed(false);
		}
		internal void SetShellCommand([In] string Value) {
			FShellCommand = Value;
			Changed(false);
		}

		public THyperlinkRule(TCollection Collection): base(Collection) {
			FRegExpr = new TecRegExpr();
		}

		public virtual void Dispose() {
			FRegExpr.Dispose();
		}

		/// <summary>
		/// Length of the link starting at Pos (1-based) of AText, or 0 when none starts there.
		/// </summary>
		public int Match([In] string AText, int Pos) {
			if (string.IsNullOrEmpty(FRegExpr.Expression)) return 0;
			try {
				return FRegExpr.MatchLength(AText, Pos);
			} catch (Exception) {
				return 0;
			}
		}

		protected internal override void AssignTo(MarshalByRefObject Dest) {
			if (Dest is THyperlinkRule) {
				THyperlinkRule D = (THyperlinkRule)Dest;
				D.Expression = Expression;
				D.ShellCommand = ShellCommand;
			}
			base.AssignTo(Dest);
		}

		[Browsable(true)]
		public string Expression { get { return GetExpression(); } [param: In] set { SetExpression(value); } }

		[Browsable(true)]
		public string ShellCommand { get { return FShellCommand; } [param: In] set { SetShellCommand(value); } }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class HyperlinkRuleFactory: TSyntCollectionItem.SyntCollectionItemFactory {
			public static HyperlinkRuleFactory instance;

			public HyperlinkRuleFactory() {
				FInstanceTypeHandle = typeof(THyperlinkRule).TypeHandle;
				FClassParent = TSyntCollectionItem.SyntCollectionItemFactory.Prototype;
			}
			static HyperlinkRuleFactory() {
				instance = new HyperlinkRuleFactory();
				RuntimeHelpers.RunClassConstructor(typeof(THyperlinkRule).TypeHandle);
			}
			public override object CreateInstance(TCollection Collection) {
				return new THyperlinkRule(Collection);
			}
		}
	}

	/// <summary>
	/// A link found in the text: the rule that found it and its substituted shell command.
	/// </summary>
	public class THyperlinkRange: TRange {
		internal THyperlinkRule FRule;
		internal string FShellCommand;

		public THyperlinkRange(int AStartPos, int AEndPos): base(AStartPos, AEndPos) {
		}

		public THyperlinkRule Rule { get { return FRule; } }

		public string ShellCommand { get { return FShellCommand; } }
	}
}
