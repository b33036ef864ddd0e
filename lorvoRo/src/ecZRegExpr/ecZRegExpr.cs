/*
 * Holds a regular expression and its modifier bits, compiles it on demand into a tree rooted at a
 * TreRootNode, and matches it against 1-based positions in a string. Changing the expression or
 * any modifier clears the compiled tree, and Match or IsInvalid rebuild it when its branch list is
 * empty. Every capturing TreSubExpr registers itself in the root's FSubExpr list, so a group's
 * index is its place in that list and index 0 is the whole match. After a successful Match, the
 * start and end recorded in each list entry feed the position, length, count, GetMatch and
 * Substitute queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace ecZRegExpr
{
	[TUnitName("ecZRegExpr")]
	public class TecRegExpr : IDisposable
	{
		internal string FExpression;
		internal object FProgRoot = new TreRootNode(null);
		internal ushort FModifiers = 59;
		internal bool FMatchOK = false;

		internal void SetExpression([In]string Value)
		{
			FExpression = Value;
			(FProgRoot as TreRootNode).Clear();
		}

		internal void SetModifiers([In]ushort Value)
		{
			FModifiers = Value;
			(FProgRoot as TreRootNode).Clear();
		}

		internal bool GetModifier([In]int Index)
		{
			// Index is a bit mask, not a bit number, as the Modifier properties pass 1, 2, 4, 8,
			// 16 and 32.
			bool Result = (FModifiers & Index) != 0;
			return Result;
		}

		internal string GetModifierStr()
		{
			string Result;
			string List1 = "";
			string List0 = "";
			int i = 0;
			// Walks bits 0 to 5. Letters are taken from ModLet at i.
			do
			{
				if ((FModifiers & (1 << i)) != 0)
				{
					List1 += RegExprConsts.ModLet[i].ToString();
				}
				else
				{
					List0 += RegExprConsts.ModLet[i].ToString();
				}

				++i;
			} while (i != 6);
			// Set letters come first and clear ones follow a minus sign, so with FModifiers 59 the
			// string holds five letters, a minus, and the letter for bit 2 (value 4).
			Result = "(?" + List1;
			if (List0 != "")
			{
				Result += "-" + List0;
			}

			Result += ")";
			return Result;
		}

		internal void SetModifier([In]int Index, [In]bool Value)
		{
			if (Value)
			{
				FModifiers |= (ushort)Index;
			}
			else
			{
				FModifiers = (ushort)(FModifiers & ~Index);
			}

			(FProgRoot as TreRootNode).Clear();
		}

		internal void SetModifierStr([In]string Value)
		{
			// Position 3 is the first character after the "(?" prefix in the 1-based indexing
			// ParseModifiers is given; strings without that prefix leave the modifiers and
			// compiled tree untouched.
			int Pos = 3;
			int M = FModifiers;
			if (((Value != null ? Value.Length : 0) >= 3) && (Value.Substring(0, 2) == "(?"))
			{
				Units.ecZRegExpr.ParseModifiers(Value, ref Pos, ref M);
				FModifiers = (ushort)M;
				(FProgRoot as TreRootNode).Clear();
			}

		}

		internal bool GetIsInvalid()
		{
			// Compile errors are swallowed here so that the property only reports failure. Compile
			// leaves the branch list empty on error and also for an empty expression, so both read
			// as invalid.
			try
			{
				if ((FProgRoot as TreRootNode).FList.Count == 0)
				{
					Compile();
				}

			}
			catch (Exception ex)
			{
				Object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.ExceptObject = E;
				Borland.Delphi.Units.System.ExceptObject = null;
			}

			return (FProgRoot as TreRootNode).FList.Count == 0;
		}

		internal int GetMatchLen(int Idx)
		{
			int Result = -1;
			// Lengths are only reported after a successful Match; a group that took no part in it
			// keeps -1 from MatchStr's reset and yields -1.
			if (FMatchOK && (Idx < (FProgRoot as TreRootNode).FSubExpr.Count))
			{
				TreSubExpr R = (FProgRoot as TreRootNode).FSubExpr[Idx] as TreSubExpr;
				if ((R.FStart != -1) && (R.FEnd != -1))
				{
					Result = R.FEnd - R.FStart;
				}

			}

			return Result;
		}

		internal int GetMatchPos(int Idx)
		{
			int Result = -1;
			if (FMatchOK && (Idx < (FProgRoot as TreRootNode).FSubExpr.Count))
			{
				TreSubExpr R = (FProgRoot as TreRootNode).FSubExpr[Idx] as TreSubExpr;
				Result = R.FStart;
			}

			return Result;
		}

		internal int GetSubExprMatchCount()
		{
			TreSubExpr R;
			int j;
			int t;
			// Starting at -1 makes the root entry at index 0 cancel itself out, so a match with no
			// participating groups returns 0 and a failed or absent match returns -1.
			int Result = -1;
			if (FMatchOK)
			{
				int gh = 0;
				j = (FProgRoot as TreRootNode).FSubExpr.Count - 1;
				t = gh;
				if (j >= t)
				{
					j++;
					do
					{
						R = (FProgRoot as TreRootNode).FSubExpr[t] as TreSubExpr;
						if ((R.FStart != -1) && (R.FEnd != -1))
						{
							++Result;
						}

						t++;
					} while (t != j);
				}

			}

			return Result;
		}

		protected internal bool Disposed_;
		public TecRegExpr()
		{
			FModifiers = 59;
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				TObjectHelper.Free(FProgRoot);
				Disposed_ = true;
			}

		}

		public void Compile()
		{
			int i = 1;
			int Modifs = FModifiers;
			// Clearing FMatchOK first makes the match queries return -1 until a new Match
			// succeeds, because the old positions belong to the discarded tree.
			FMatchOK = false;
			try
			{
				(FProgRoot as TreRootNode).Clear();
				if (!string.IsNullOrEmpty(Expression))
				{
					(FProgRoot as TreRootNode).Compile(FExpression, ref i, Modifs);
				}

			}
			catch (Exception ex)
			{
				Object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.ExceptObject = E;
				(FProgRoot as TreRootNode).Clear();
				// The tree is cleared before rethrowing so that a partial compile never remains in
				// place and the next Match retries from scratch.
				throw;
			}

		}

		public bool Match([In]string InputString, ref int aPos)
		{
			bool Result;
			if ((object)FProgRoot == null)
			{
				Result = false;
			}
			else
			{
				if ((FProgRoot as TreRootNode).FList.Count == 0)
				{
					Compile();
				}

				// On success MatchStr moves aPos past the matched text, which MatchLength relies
				// on to measure the match.
				Result = (FProgRoot as TreRootNode).MatchStr(InputString, ref aPos);
				FMatchOK = Result;
			}

			return Result;
		}

		public int MatchLength([In]string InputString, int aPos)
		{
			int Result1 = aPos;
			int Result;
			if (Match(InputString, ref aPos))
			{
				Result1 = aPos - Result1;
			}
			else
			{
				// A failed match and an empty match both give 0, so callers cannot tell them apart
				// from this value alone.
				Result1 = 0;
			}

			Result = Result1;
			return Result;
		}

		public string GetMatch([In]string InputString, int SubIdx)
		{
			TreSubExpr R;
			string Result = "";
			if (SubIdx < (FProgRoot as TreRootNode).FSubExpr.Count)
			{
				R = (FProgRoot as TreRootNode).FSubExpr[SubIdx] as TreSubExpr;
				if ((R.FStart != -1) && (R.FEnd != -1))
				{
					// FStart is 1-based, hence the minus one for Substring; FEnd is one past the
					// last matched character, so FEnd - FStart is the length.
					Result = InputString.Substring(R.FStart - 1, R.FEnd - R.FStart);
				}

			}

			return Result;
		}

		public string Substitute([In]string InputString, [In]string ATemplate)
		{
			char C;
			string Result = "";
			int i = 1;
			while (i <= (ATemplate != null ? ATemplate.Length : 0))
			{
				// A backslash that is the template's last character fails the length test and is
				// copied as is.
				if ((ATemplate[i - 1] == '\\') && (i < (ATemplate != null ? ATemplate.Length : 0)))
				{
					++i;
					if (Units.ecZRegExpr.IsDigitChar(ATemplate[i - 1]))
					{
						// Only one digit is read, so "\12" inserts group 1 followed by a literal
						// "2"; for example "a\1b" gives "a", the text of group 1, then "b".
						Result += GetMatch(InputString, Borland.Vcl.Units.SysUtils.StrToInt(ATemplate[i - 1].ToString()));
					}
					else
					{
						C = Units.ecZRegExpr.GetEscape(ATemplate, ref i);
						// GetEscape returns '\0' when it does not treat the character as an
						// escape, and the character after the backslash is then copied literally.
						if (C == '\0')
						{
							C = ATemplate[i - 1];
						}

						Result += C.ToString();
					}

				}
				else
				{
					Result += ATemplate[i - 1].ToString();
				}

				++i;
			}

			return Result;
		}

		[Browsable(false)]
		public ushort ModifierMask
		{
			get
			{
				ushort Result = FModifiers;
				return Result;
			}

			[param: In]
			set
			{
				SetModifiers(value);

			}


		}

		[Browsable(false)]
		public bool ModifierI
		{
			get
			{
				bool Result = GetModifier(1);
				return Result;
			}

			[param: In]
			set
			{
				SetModifier(1, value);

			}


		}

		[Browsable(false)]
		public bool ModifierR
		{
			get
			{
				bool Result = GetModifier(2);
				return Result;
			}

			[param: In]
			set
			{
				SetModifier(2, value);

			}


		}

		[Browsable(false)]
		public bool ModifierS
		{
			get
			{
				bool Result = GetModifier(4);
				return Result;
			}

			[param: In]
			set
			{
				SetModifier(4, value);

			}


		}

		[Browsable(false)]
		public bool ModifierG
		{
			get
			{
				bool Result = GetModifier(8);
				return Result;
			}

			[param: In]
			set
			{
				SetModifier(8, value);

			}


		}

		[Browsable(false)]
		public bool ModifierM
		{
			get
			{
				bool Result = GetModifier(16);
				return Result;
			}

			[param: In]
			set
			{
				SetModifier(16, value);

			}


		}

		[Browsable(false)]
		public bool ModifierX
		{
			get
			{
				bool Result = GetModifier(32);
				return Result;
			}

			[param: In]
			set
			{
				SetModifier(32, value);

			}


		}

		[Browsable(false)]
		public bool IsInvalid
		{
			get
			{
				bool Result = GetIsInvalid();
				return Result;
			}

		}

		[System.Runtime.CompilerServices.IndexerName("MatchPos")]
		[Browsable(false)]
		public int this[int Idx]
		{
			get
			{
				int Result = GetMatchPos(Idx);
				return Result;
			}

		}

		public int get_MatchLen(int Idx)
		{
			int Result = GetMatchLen(Idx);
			return Result;
		}

		[Browsable(false)]
		public int SubExprMatchCount
		{
			get
			{
				int Result = GetSubExprMatchCount();
				return Result;
			}

		}

		[Browsable(true)]
		public string Expression
		{
			get
			{
				string Result = FExpression;
				return Result;
			}

			[param: In]
			set
			{
				SetExpression(value);

			}


		}

		[Browsable(true)]
		public string ModifierStr
		{
			get
			{
				string Result = GetModifierStr();
				return Result;
			}

			[param: In]
			set
			{
				SetModifierStr(value);

			}


		}

	}

	internal class TreRootNode : TreSubExpr
	{
		internal TList FSubExpr = new TList();
		/// <summary>
		/// The base is always built with a null owner, so the root does not go through TreSubExpr's
		/// registration and instead puts itself at index 0 directly.
		/// </summary>
		public TreRootNode([In]TreSubExpr AOwner) : base(null)
		{
			FSubExpr.Add(this);
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				FSubExpr.Free();
				base.Dispose();
				Disposed_ = true;
			}

		}

		public override void Clear()
		{
			base.Clear();
			FSubExpr.Clear();
			// The root is put back at index 0 after each clear so group numbering stays 1-based
			// for the subexpressions compiled next.
			FSubExpr.Add(this);
		}

		public bool MatchStr([In]string InputString, ref int aPos)
		{
			int j;
			int b;
			int k = 0;
			j = FSubExpr.Count - 1;
			b = k;
			if (j >= b)
			{
				j++;
				do
				{
					(FSubExpr[b] as TreSubExpr).FStart = -1;
					(FSubExpr[b] as TreSubExpr).FEnd = -1;
					b++;
				} while (b != j);
			}

			return Units.ecZRegExpr.MatchNode(this, InputString, ref aPos);
		}

	}

	internal class TreSubExpr : TreListNodeBase
	{
		internal int FStart = 0;
		internal int FEnd = 0;
		public TreSubExpr([In]TreSubExpr AOwner) : base(AOwner)
		{
			if ((object)Owner != null)
			{
				// Registration happens at construction, so groups are numbered in the order the
				// compiler creates them.
				Root.FSubExpr.Add(this);
			}

		}

		public void Compile([In]string Expression, ref int aPos, int Modifiers)
		{
			// The decrement pairs with the increment at the top of the loop: the first branch
			// starts at the given aPos, and each later pass steps over the character the previous
			// branch stopped on.
			--aPos;
			do
			{
				++aPos;
				TreBranchNode Branch = new TreBranchNode(this);
				FList.Add(Branch);
				Branch.Compile(Expression, ref aPos, Modifiers);

			} while ((aPos <= (Expression != null ? Expression.Length : 0)) && (Expression[aPos - 1] != ')'));

		}

		public override bool Match([In]string InputString, ref int aPos)
		{
			bool Result = false;
			FStart = aPos;
			int j;
			int p;
			int mh = 0;
			j = FList.Count - 1;
			p = mh;
			if (j >= p)
			{
				j++;
				do
				{
					// Branches are tried in order and the first that matches wins; later
					// alternatives are not tried even if they would match more text.
					if ((FList[p] as TreBranchNode).Match(InputString, ref aPos))
					{
						Result = true;
						break;
					}

					p++;
				} while (p != j);
			}

			if (!Result)
			{
				// A failed group is marked unmatched through FStart only; its FEnd is not set
				// here.
				FStart = -1;
			}

			return Result;
		}

	}

}
