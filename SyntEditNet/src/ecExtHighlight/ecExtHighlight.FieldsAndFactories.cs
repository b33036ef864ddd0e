using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.ExtCtrls;
using ecLists;
using ixteLio;
using lorvoRo;

namespace ecExtHighlight {
	public partial class TCustomHighlighter {
		internal TCustomSyntaxMemo FEditor;
		internal TSyntaxFormat FStyle;
		internal bool FActive;
		internal bool FHighlighting;
		internal bool FChecking;
		/// <summary>
		/// Text before this position (0-based) has been checked.
		/// </summary>
		internal int FCheckPos;
		/// <summary>
		/// Characters checked per timer tick when checking in the background.
		/// </summary>
		internal int FProcessDelta;
		/// <summary>
		/// Edited spans before FCheckPos still to be rechecked.
		/// </summary>
		internal TRangeList FToCheck;
		/// <summary>
		/// Ranges found by the checks, highlighted with Style.
		/// </summary>
		protected internal TRangeList FRanges;
		internal TTimer FTimer;
		protected internal bool Disposed_;

		protected internal virtual void UpdateCursor(int X, int Y, TShiftState Shift, ref TCursor Cursor) {
		}
		void IlorvoRoPlugIn.UpdateCursor(int X, int Y, TShiftState Shift, ref TCursor Cursor) { UpdateCursor(X, Y, Shift, ref Cursor); }

		public partial class HighlighterClass {
			public static HighlighterClass instance;
		}
	}

	public partial class THyperlinkHighlighter {
		internal THyperlinkRuleCollection FRules;

		public partial class HyperlinkHighlighterClass {
			public static HyperlinkHighlighterClass instance;

			public static HyperlinkHighlighterClass Instance { get { return instance; } }
		}
	}

	public partial class THyperlinkRuleCollection {
		internal Component FOwner;

		public partial class CollectionClass {
			public static CollectionClass instance;
		}
	}
}
