/*
 * Keeps ranges of character positions over a TCustomSyntaxMemo. Each range can have a named style,
 * can be collapsible, can draw separator lines, or can highlight whole lines. Besides the main
 * item list, TUserRanges keeps three index lists that the TUserRange setters update as Style,
 * Collapsable and LineBreaks change, so each query scans only the ranges that matter to it. A
 * range stores its start and end positions and works out its line numbers through the memo's
 * StrPosToCaretPos whenever a position is set. When Active is false, every query returns its
 * neutral result. Style names are looked up first in the memo's UserStyles, then in the formats of
 * the syntax object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using ixteLio;

namespace lorvoRo
{
	/// <summary>
	/// The owning memo's collection of user ranges; items are created through
	/// TUserRange.UserRangeFactory.
	/// </summary>
	[TUnitName("lorvoRo")]
	public class TUserRanges : TCollection
	{
		/// <summary>
		/// A no-color value: GetLineBreak returns it when no separator applies, and
		/// GetLineHighlight skips style colors equal to it.
		/// </summary>
		internal const TColor clNone = (TColor)0x1FFFFFFF;
		
		internal TCustomSyntaxMemo FOwner;
		internal bool FActive;
		/// <summary>
		/// The three lists point to items owned by the collection; FFormatted holds ranges with a
		/// non-empty Style, FCollapsible collapsible ones, and FWithSeparators those whose
		/// LineBreaks is not lbNone.
		/// </summary>
		internal TList FFormatted;
		internal TList FCollapsible;
		internal TList FWithSeparators;
		
		internal void SetActive([In] bool Value)
		{
			FActive = Value;
			// The memo is asked to reformat only when there are ranges that the switch could
			// affect.
			if (this.Count > 0)
			{
				this.FOwner.FormatChanged();
			}
		}
		
		internal TUserRange GetItem(int Index)
		{
			TUserRange Result = (base.get_Items(Index) as TUserRange);
			return Result;
		}
		
		protected internal override void Update(TCollectionItem Item)
		{
			base.Update(Item);
			// Forces a repaint only at design time.
			if ((TComponentHelper.get_ComponentState(FOwner) & TComponentState.csDesigning) != 0)
			{
				FOwner.Invalidate();
			}
		}
		
		/// <summary>
		/// UserStyles wins when both sources have the same name; null is returned when neither has
		/// it.
		/// </summary>
		protected internal TSyntaxFormat FindStyle([In] string StyleName)
		{
			TSyntaxFormat Result = null;
			if (FOwner.UserStyles != null)
			{
				Result = (FOwner.UserStyles.Styles.ItemByName(StyleName) as TSyntaxFormat);
			}
			if (Result == null && FOwner.SyntObj != null)
			{
				Result = (FOwner.SyntObj.Owner.Formats.ItemByName(StyleName) as TSyntaxFormat);
			}
			return Result;
		}
		
		protected internal override MarshalByRefObject GetOwner()
		{
			MarshalByRefObject Result = ((MarshalByRefObject)(FOwner));
			return Result;
		}
		
		public TUserRanges(TCustomSyntaxMemo AOwner) : base(TUserRange.UserRangeFactory.Instance)
		{
			FOwner = AOwner;
			FActive = true;
			FFormatted = new TList();
			FCollapsible = new TList();
			FWithSeparators = new TList();
		}
		
		/// <summary>
		/// The lists are freed only after base.Destroy, because items destroyed there remove
		/// themselves from these lists in TUserRange.Destroy.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				base.Destroy();
				FFormatted.Free();
				FCollapsible.Free();
				FWithSeparators.Free();
				Disposed_ = true;
			}
		}
		
		public TUserRange Add()
		{
			TUserRange Result = (base.Add() as TUserRange);
			return Result;
		}
		
		/// <summary>
		/// Style is set after StartPos, because SetStyle resets line heights from FStartLine, which
		/// SetStartPos has just computed.
		/// </summary>
		public TUserRange AddRange(int AStartPos, int AEndPos, [DefaultParameterValue(false)] bool ACollapsable, [DefaultParameterValue("")] string AStyle, [DefaultParameterValue(TLineBreakBound.lbNone)] TLineBreakBound ALineBreaks)
		{
			TUserRange Result = Add();
			Result.StartPos = AStartPos;
			Result.EndPos = AEndPos;
			Result.Collapsable = ACollapsable;
			Result.LineBreaks = ALineBreaks;
			Result.Style = AStyle;
			return Result;
		}
		
		public int GetLineState(int Line)
		{
			int Result = -3;
			TUserRange r = null;
			int k = 0;
			if (FActive)
			{
				for (int i = 0; i <= FCollapsible.Count - 1; i++)
				{
					r = FCollapsible.get_Items(i) as TUserRange;
					if (r.FEndLine > r.FStartLine)
					{
						if (Line == r.FStartLine)
						{
							k = 0;
						}
						else if (Line == r.FEndLine)
						{
							k = -1;
						}
						else if (Line > r.FStartLine && Line < r.FEndLine)
						{
							k = -2;
						}
						else
						{
							k = -3;
						}
						if (k > Result)
						{
							Result = k;
						}
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Returns the first range in FCollapsible order that starts on Line and ends on a later
		/// line.
		/// </summary>
		public TUserRange GetCollapsible(int Line)
		{
			TUserRange Result = null;
			TUserRange r = null;
			if (FActive)
			{
				for (int i = 0; i <= FCollapsible.Count - 1; i++)
				{
					r = FCollapsible.get_Items(i) as TUserRange;
					if (Line == r.FStartLine && r.FEndLine > r.FStartLine)
					{
						Result = (FCollapsible.get_Items(i) as TUserRange);
						break;
					}
				}
			}
			return Result;
		}
		
		public TColor GetLineBreak(int Line)
		{
			TColor Result = clNone;
			TUserRange r = null;
			if (FActive)
			{
				for (int i = 0; i <= FWithSeparators.Count - 1; i++)
				{
					r = FWithSeparators.get_Items(i) as TUserRange;
					if (Line == r.FStartLine && (int)(r.FLineBreaks & TLineBreakBound.lbTop) != 0 || Line == r.FEndLine + 1 && (int)(r.FLineBreaks & TLineBreakBound.lbBottom) != 0)
					{
						Result = r.FLineBreakColor;
						return Result;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Applies, in FFormatted order, the resolved style of every range covering Pos. The result
		/// is the next position where coverage can change: the smallest EndPos of the applied
		/// ranges, or the smallest StartPos of ranges starting after Pos. For Pos 10, with styled
		/// range 5..20 and range 15..30, the result is 15. It is -1 when nothing limits it.
		/// </summary>
		public int ApplyStyles(TCanvas Canvas, int Pos)
		{
			int Result = Int32.MaxValue;
			TUserRange r = null;
			TSyntaxFormat s = null;
			if (FActive)
			{
				for (int i = 0; i <= FFormatted.Count - 1; i++)
				{
					r = FFormatted.get_Items(i) as TUserRange;
					if (r.StartPos <= Pos)
					{
						if (r.EndPos > Pos)
						{
							s = FindStyle(r.FStyle);
							if (s != null)
							{
								FOwner.ApplyStyle(Canvas, s);
								if (r.EndPos < Result)
								{
									Result = r.EndPos;
								}
							}
						}
					}
					else if (r.StartPos < Result)
					{
						Result = r.StartPos;
					}
				}
			}
			if (Result == Int32.MaxValue)
			{
				Result = -1;
			}
			return Result;
		}
		
		/// <summary>
		/// Scans FFormatted from the end and adds a TStyleEntry for each covering range whose style
		/// resolves. The result is the last value assigned: a covering range sets it to its EndPos,
		/// and a range starting after Pos lowers it to its StartPos when that is smaller or the
		/// result is still -1.
		/// </summary>
		public int GetRangeStyles(int Pos, TList List)
		{
			int Result = -1;
			TUserRange r = null;
			TSyntaxFormat s = null;
			if (FActive)
			{
				for (int i = FFormatted.Count - 1; i >= 0; i--)
				{
					r = FFormatted.get_Items(i) as TUserRange;
					if (r.StartPos > Pos)
					{
						if (Result == -1 || Result > r.StartPos)
						{
							Result = r.StartPos;
						}
					}
					else if (Pos >= r.StartPos && Pos < r.EndPos)
					{
						s = FindStyle(r.FStyle);
						if (s != null)
						{
							List.Add(new TStyleEntry(s, r.StartPos, r.EndPos, false));
							Result = r.EndPos;
						}
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Each matching range in list order overwrites the colors its style defines, so later
		/// ranges take precedence. The font color is skipped for ftBackGround styles. The ref
		/// arguments are left untouched when no range matches.
		/// </summary>
		public void GetLineHighlight(int Line, ref bool InvSel, ref TColor bgColor, ref TColor frColor)
		{
			TUserRange r = null;
			TSyntaxFormat s = null;
			if (FActive)
			{
				for (int i = 0; i <= FFormatted.Count - 1; i++)
				{
					r = FFormatted.get_Items(i) as TUserRange;
					if (r.HighlightLines && r.StartLine <= Line && r.EndLine >= Line)
					{
						s = FindStyle(r.Style);
						if (s != null)
						{
							if (s.BgColor != clNone)
							{
								bgColor = s.BgColor;
							}
							if (s.FormatType != TFormatType.ftBackGround && s.Font.Color != clNone)
							{
								frColor = s.Font.Color;
							}
							InvSel = true;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Searches every range, not only the styled ones, and keeps the covering range with the
		/// greatest StartPos. On equal starts, the earlier item stays because the comparison is
		/// strict.
		/// </summary>
		public TUserRange RangeAtPos(int Pos)
		{
			int st = -1;
			TUserRange Result = null;
			if (FActive)
			{
				for (int i = 0; i <= this.Count - 1; i++)
				{
					if (this[i].StartPos <= Pos && this[i].EndPos > Pos && this[i].StartPos > st)
					{
						st = this[i].StartPos;
						Result = this[i];
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Needs the start and end to match exactly; the first such range in collection order is
		/// returned.
		/// </summary>
		public TUserRange RangeAtSel(int SelStart, int SelLength)
		{
			TUserRange Result = null;
			if (FActive)
			{
				for (int i = 0; i <= this.Count - 1; i++)
				{
					if (this[i].StartPos == SelStart && this[i].EndPos == SelStart + SelLength)
					{
						Result = this[i];
						break;
					}
				}
			}
			return Result;
		}
		
		[IndexerName("Items")]
		[BrowsableAttribute(false)]
		public TUserRange this[int Index]
		{
			get
			{
				TUserRange Result = GetItem(Index);
				return Result;
			}
		}
		
		[DefaultValue(true)]
		[BrowsableAttribute(true)]
		public bool Active
		{
			get
			{
				bool Result = FActive;
				return Result;
			}
			set
			{
				SetActive(value);
			}
		}
		static TUserRanges()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(((RuntimeTypeHandle)(typeof(lorvoRo.Units.lorvoRo).TypeHandle)));
		}
	}

	[TUnitName("lorvoRo")]
	public class TUserRange : TCollectionItem
	{
		/// <summary>
		/// The default LineBreakColor, also declared as the property's DefaultValue.
		/// </summary>
		internal const TColor clBlue = (TColor)0xFF0000;
		
		internal int FStartPos;
		internal int FEndPos;
		/// <summary>
		/// Line numbers cached from the positions by SetStartPos and SetEndPos; the line-based
		/// queries in TUserRanges read these fields.
		/// </summary>
		internal int FStartLine;
		internal int FEndLine;
		internal string FStyle;
		internal TLineBreakBound FLineBreaks;
		internal bool FCollapsable;
		internal TColor FLineBreakColor;
		internal bool FHighlightLines;
		
		/// <summary>
		/// FCollapsible is updated only on an actual change, so a range is never added twice. The
		/// owning collection must be a TUserRanges.
		/// </summary>
		internal void SetCollapsable([In] bool Value)
		{
			if (FCollapsable != Value)
			{
				TUserRanges coll = (this.Collection as TUserRanges);
				if (FCollapsable)
				{
					coll.FCollapsible.Remove(this);
				}
				else
				{
					coll.FCollapsible.Add(this);
				}
				FCollapsable = Value;
				Changed(false);
			}
		}
		
		internal void SetEndPos([In] int Value)
		{
			FEndPos = Value;
			FEndLine = (((TUserRanges)(this.Collection)).FOwner.StrPosToCaretPos(FEndPos).Y);
			Changed(false);
		}
		
		/// <summary>
		/// The range is removed while its old value is not lbNone and added back while the new one
		/// is not, so switching between two non-none values moves it to the end of FWithSeparators.
		/// </summary>
		internal void SetLineBreaks([In] TLineBreakBound Value)
		{
			if (FLineBreaks != Value)
			{
				TUserRanges coll = (this.Collection as TUserRanges);
				if (FLineBreaks != TLineBreakBound.lbNone)
				{
					coll.FWithSeparators.Remove(this);
				}
				FLineBreaks = Value;
				if (FLineBreaks != TLineBreakBound.lbNone)
				{
					coll.FWithSeparators.Add(this);
				}
				Changed(false);
			}
		}
		
		internal void SetStartPos([In] int Value)
		{
			FStartPos = Value;
			FStartLine = (((TUserRanges)(this.Collection)).FOwner.StrPosToCaretPos(FStartPos).Y);
			Changed(false);
		}
		
		internal void SetStyle([In] string Value)
		{
			// Null and empty count as the same value; FFormatted ends up holding exactly the
			// ranges with a non-empty style, and line heights are reset from FStartLine onward.
			if ((FStyle ?? "") != (Value ?? ""))
			{
				TUserRanges coll = (this.Collection as TUserRanges);
				if (!string.IsNullOrEmpty(FStyle))
				{
					coll.FFormatted.Remove(this);
				}
				FStyle = Value;
				if (!string.IsNullOrEmpty(FStyle))
				{
					coll.FFormatted.Add(this);
				}
				(this.Collection as TUserRanges).FOwner.ResetLineHeights(false, FStartLine, -1);
				Changed(false);
			}
		}
		
		internal void SetLineBreakColor([In] TColor Value)
		{
			FLineBreakColor = Value;
			Changed(false);
		}
		
		/// <summary>
		/// Line numbers outside the memo's lines are ignored. The end becomes column 0 of the given
		/// line, so the range ends where that line begins.
		/// </summary>
		internal void SetEndLine([In] int Value)
		{
			TCustomSyntaxMemo memo = ((TUserRanges)(this.Collection)).FOwner;
			if (Value >= 0 && Value < memo.Lines.Count)
			{
				this.EndPos = memo.CaretPosToStrPos(Types.Point(0, Value));
			}
		}
		
		internal void SetStartLine([In] int Value)
		{
			TCustomSyntaxMemo memo = ((TUserRanges)(this.Collection)).FOwner;
			StartPos = memo.CaretPosToStrPos(Types.Point(0, Value));
		}
		
		internal void SetHighlightLines([In] bool Value)
		{
			FHighlightLines = Value;
			Changed(false);
		}
		
		public TUserRange(TCollection Collection) : base(Collection)
		{
			FLineBreakColor = clBlue;
		}
		
		/// <summary>
		/// Line heights are reset only for a styled range, and not while the memo itself is being
		/// destroyed. The range then leaves all three index lists before base.Destroy.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				TUserRanges coll = (this.Collection as TUserRanges);
				if (coll.FFormatted.IndexOf(this) != -1)
				{
					TCustomSyntaxMemo memo = ((TUserRanges)(this.Collection)).FOwner;
					if ((TComponentHelper.get_ComponentState(memo) & TComponentState.csDestroying) == 0)
					{
						memo.ResetLineHeights(false, FStartLine, -1);
					}
				}
				coll.FFormatted.Remove(this);
				coll.FCollapsible.Remove(this);
				coll.FWithSeparators.Remove(this);
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Copies the values through the property setters, so this range's index-list membership
		/// and cached lines follow the source.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TUserRange)
			{
				TUserRange r = ((TUserRange)(Source));
				LineBreaks = r.FLineBreaks;
				Collapsable = r.FCollapsable;
				Style = r.FStyle;
				StartPos = r.StartPos;
				EndPos = r.EndPos;
			}
		}
		
		[DefaultValue(0)]
		[BrowsableAttribute(true)]
		public int StartPos
		{
			get
			{
				int Result = FStartPos;
				return Result;
			}
			set
			{
				SetStartPos(value);
			}
		}
		
		[DefaultValue(0)]
		[BrowsableAttribute(true)]
		public int EndPos
		{
			get
			{
				int Result = FEndPos;
				return Result;
			}
			set
			{
				SetEndPos(value);
			}
		}
		
		public int StartLine
		{
			get
			{
				int Result = FStartLine;
				return Result;
			}
			set
			{
				SetStartLine(value);
			}
		}
		
		/// <summary>
		/// Always false; StartLine is derived from StartPos.
		/// </summary>
		public bool stored_StartLine()
		{
			bool Result = false;
			return Result;
		}
		
		public int EndLine
		{
			get
			{
				int Result = FEndLine;
				return Result;
			}
			set
			{
				SetEndLine(value);
			}
		}
		
		/// <summary>
		/// Always false; EndLine is derived from EndPos.
		/// </summary>
		public bool stored_EndLine()
		{
			bool Result = false;
			return Result;
		}
		
		[BrowsableAttribute(true)]
		public string Style
		{
			get
			{
				string Result = FStyle;
				return Result;
			}
			set
			{
				SetStyle(value);
			}
		}
		
		[DefaultValue((int)TLineBreakBound.lbNone)]
		[BrowsableAttribute(true)]
		public TLineBreakBound LineBreaks
		{
			get
			{
				TLineBreakBound Result = FLineBreaks;
				return Result;
			}
			set
			{
				SetLineBreaks(value);
			}
		}
		
		[DefaultValue(clBlue)]
		[BrowsableAttribute(true)]
		public TColor LineBreakColor
		{
			get
			{
				TColor Result = FLineBreakColor;
				return Result;
			}
			set
			{
				SetLineBreakColor(value);
			}
		}
		
		[DefaultValue(false)]
		[BrowsableAttribute(true)]
		public bool Collapsable
		{
			get
			{
				bool Result = FCollapsable;
				return Result;
			}
			set
			{
				SetCollapsable(value);
			}
		}
		
		[BrowsableAttribute(true)]
		public bool HighlightLines
		{
			get
			{
				bool Result = FHighlightLines;
				return Result;
			}
			set
			{
				SetHighlightLines(value);
			}
		}
		static TUserRange()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(((RuntimeTypeHandle)(typeof(lorvoRo.Units.lorvoRo).TypeHandle)));
		}
	}

}
