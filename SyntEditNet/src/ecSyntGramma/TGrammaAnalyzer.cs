using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace ecSyntGramma
{
	/// <summary>
	/// A sequence of tokens the grammar rules are matched against: each token has a text and a
	/// token type.
	/// </summary>
	public abstract class TTokenHolder
	{
		protected internal abstract int GetTokenCount();

		protected internal abstract string GetTokenStr(int Index);

		protected internal abstract int GetTokenType(int Index);

		static TTokenHolder()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	[CLSCompliant(false), ComVisible(false)]
	public class ParserRuleClass : ClassReference
	{
		public ParserRuleClass() { FInstanceTypeHandle = typeof(TParserRule).TypeHandle; }
	}

	[CLSCompliant(false), ComVisible(false)]
	public class ParserRuleBranchClass : ClassReference
	{
		public ParserRuleBranchClass() { FInstanceTypeHandle = typeof(TParserRuleBranch).TypeHandle; }
	}

	[CLSCompliant(false), ComVisible(false)]
	public class ParserRuleItemClass : ClassReference
	{
		public ParserRuleItemClass() { FInstanceTypeHandle = typeof(TParserRuleItem).TypeHandle; }
	}

	[CLSCompliant(false), ComVisible(false)]
	public class ParserNodeClass : ClassReference
	{
		public ParserNodeClass() { FInstanceTypeHandle = typeof(TParserNode).TypeHandle; }
	}

	public partial class TParserRuleItem
	{
		/// <summary>
		/// The name an itParserRule item was written with, kept until the rule is resolved.
		/// </summary>
		internal string FParserRuleName;
	}

	/// <summary>
	/// The grammar of a lexer. Its text is a list of rules:
	///   Name = item item ... | item ... ;
	/// where an item is 'text' (a terminal), "text" (a terminal in any case), &lt;TypeName&gt; (a token
	/// of a token type named in the lexer's TokenTypeNames) or the name of another rule, each
	/// optionally followed by ? (0..1), * (0..n) or + (1..n). // starts a comment to the line end.
	/// </summary>
	public partial class TGrammaAnalyzer : TPersistent, IDisposable
	{
		internal string FGrammaStr = "";
		internal TList FGrammaDefs;
		internal TStrings FTokenTypeNames;
		internal TNotifyEvent FOnChange;
		internal string FLastError;
		protected internal bool Disposed_;

		internal int GetGrammaCount()
		{
			return FGrammaDefs.Count;
		}

		internal TParserRule GetGrammaRules(int Index)
		{
			return FGrammaDefs.get_Items(Index) as TParserRule;
		}

		internal void SetGramma([In] string Value)
		{
			FGrammaStr = Value ?? "";
			CompileGramma();
			if (FOnChange != null)
				FOnChange(this);
		}

		public TGrammaAnalyzer()
		{
			FGrammaDefs = new Borland.Vcl.Contnrs.TObjectList();
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FGrammaDefs.Free();
				Disposed_ = true;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TGrammaAnalyzer)
				Gramma = ((TGrammaAnalyzer)Source).Gramma;
			else
				base.Assign(Source);
		}

		public void Clear()
		{
			Gramma = "";
		}

		public TParserRule ParserRuleByName([In] string AName)
		{
			for (int i = 0; i < FGrammaDefs.Count; i++)
				if (string.Compare(GetGrammaRules(i).Name, AName, StringComparison.OrdinalIgnoreCase) == 0)
					return GetGrammaRules(i);
			return null;
		}

		/// <summary>
		/// The index of a token type name, or -1.
		/// </summary>
		internal int TokenTypeByName(string AName)
		{
			if (FTokenTypeNames != null)
				for (int i = 0; i < FTokenTypeNames.Count; i++)
					if (string.Compare(FTokenTypeNames.get_Strings(i).Trim(), AName, StringComparison.OrdinalIgnoreCase) == 0)
						return i;
			int n;
			if (int.TryParse(AName, out n))
				return n;
			return -1;
		}

		/// <summary>
		/// Splits the grammar text into words: names, quoted terminals, token type names and the
		/// symbols = | ; ? * +.
		/// </summary>
		internal static List<string> SplitGramma(string S)
		{
			List<string> Res = new List<string>();
			int i = 0;
			while (i < S.Length)
			{
				char C = S[i];
				if (char.IsWhiteSpace(C)) { i++; continue; }
				if (C == '/' && i + 1 < S.Length && S[i + 1] == '/')
				{
					while (i < S.Length && S[i] != '\n') i++;
					continue;
				}
				if (C == '\'' || C == '"')
				{
					int j = i + 1;
					while (j < S.Length && S[j] != C) j++;
					Res.Add(S.Substring(i, Math.Min(j + 1, S.Length) - i));
					i = j + 1;
					continue;
				}
				if (C == '<')
				{
					int j = S.IndexOf('>', i);
					if (j == -1) j = S.Length - 1;
					Res.Add(S.Substring(i, j - i + 1));
					i = j + 1;
					continue;
				}
				if (char.IsLetterOrDigit(C) || C == '_')
				{
					int j = i;
					while (j < S.Length && (char.IsLetterOrDigit(S[j]) || S[j] == '_')) j++;
					Res.Add(S.Substring(i, j - i));
					i = j;
					continue;
				}
				Res.Add(C.ToString());
				i++;
			}
			return Res;
		}

		/// <summary>
		/// Builds the rules from the grammar text. A rule that names an unknown rule or token type
		/// stays in the list but is not valid (IsValid is false).
		/// </summary>
		internal void CompileGramma()
		{
			FGrammaDefs.Clear();
			FLastError = null;
			List<string> W = SplitGramma(FGrammaStr);
			int p = 0;
			while (p < W.Count)
			{
				string Name = W[p];
				if (p + 1 >= W.Count || W[p + 1] != "=")
				{
					FLastError = "'=' expected after " + Name;
					p++;
					continue;
				}
				p += 2;
				TParserRule Rule = new TParserRule();
				Rule.FName = Name;
				Rule.FIndex = FGrammaDefs.Count;
				FGrammaDefs.Add(Rule);
				TParserRuleBranch Branch = NewBranch(Rule);
				while (p < W.Count && W[p] != ";")
				{
					string T = W[p++];
					if (T == "|")
					{
						Branch = NewBranch(Rule);
						continue;
					}
					TParserRuleItem Item = new TParserRuleItem();
					Item.FBranch = Branch;
					if (T.Length >= 2 && T[0] == '\'')
					{
						Item.FItemType = TParserItemType.itTerminal;
						Item.FTerminal = T.Substring(1, T.Length - 2);
					}
					else if (T.Length >= 2 && T[0] == '"')
					{
						Item.FItemType = TParserItemType.itTerminalNoCase;
						Item.FTerminal = T.Substring(1, T.Length - 2);
					}
					else if (T.Length >= 2 && T[0] == '<')
					{
						Item.FItemType = TParserItemType.itTokenRule;
						Item.FTokenType = TokenTypeByName(T.Substring(1, T.Length - 2).Trim());
					}
					else
					{
						Item.FItemType = TParserItemType.itParserRule;
						Item.FParserRuleName = T;
					}
					if (p < W.Count)
						switch (W[p])
						{
							case "?": Item.FRepMin = 0; Item.FRepMax = 1; p++; break;
							case "*": Item.FRepMin = 0; Item.FRepMax = -1; p++; break;
							case "+": Item.FRepMin = 1; Item.FRepMax = -1; p++; break;
						}
					Branch.FItems.Add(Item);
				}
				p++;
			}
			for (int i = 0; i < FGrammaDefs.Count; i++)
			{
				TParserRule R = GetGrammaRules(i);
				for (int j = 0; j < R.Count; j++)
					for (int k = 0; k < R[j].Count; k++)
						if (R[j][k].FItemType == TParserItemType.itParserRule)
							R[j][k].FParserRule = ParserRuleByName(R[j][k].FParserRuleName);
			}
		}

		internal static TParserRuleBranch NewBranch(TParserRule Rule)
		{
			TParserRuleBranch Res = new TParserRuleBranch();
			Res.FRule = Rule;
			Rule.FBranches.Add(Res);
			return Res;
		}

		internal static bool ItemFits(TParserRuleItem Item, TTokenHolder Tags, int Idx)
		{
			switch (Item.FItemType)
			{
				case TParserItemType.itTerminal:
					return Tags.GetTokenStr(Idx) == Item.FTerminal;
				case TParserItemType.itTerminalNoCase:
					return string.Compare(Tags.GetTokenStr(Idx), Item.FTerminal, StringComparison.OrdinalIgnoreCase) == 0;
				case TParserItemType.itTokenRule:
					return Tags.GetTokenType(Idx) == Item.FTokenType;
			}
			return false;
		}

		/// <summary>
		/// Every token index at which a match of Rule starting at token Start can end (exclusive),
		/// looking at tokens below Limit only.
		/// </summary>
		internal HashSet<int> RuleEnds(TParserRule Rule, TTokenHolder Tags, int Start, int Limit, Dictionary<long, HashSet<int>> Memo, int Depth)
		{
			long Key = ((long)Rule.FIndex << 32) | (uint)Start;
			HashSet<int> Res;
			if (Memo.TryGetValue(Key, out Res))
				return Res;
			Res = new HashSet<int>();
			Memo[Key] = Res;
			if (Depth > 64)
				return Res;
			for (int b = 0; b < Rule.Count; b++)
			{
				HashSet<int> Cur = new HashSet<int> { Start };
				TParserRuleBranch Br = Rule[b];
				for (int k = 0; k < Br.Count && Cur.Count > 0; k++)
					Cur = ItemEnds(Br[k], Tags, Cur, Limit, Memo, Depth);
				Res.UnionWith(Cur);
			}
			return Res;
		}

		internal HashSet<int> ItemEnds(TParserRuleItem Item, TTokenHolder Tags, HashSet<int> Starts, int Limit, Dictionary<long, HashSet<int>> Memo, int Depth)
		{
			HashSet<int> Res = new HashSet<int>();
			HashSet<int> Cur = Starts;
			int Max = Item.FRepMax < 0 ? Limit + 1 : Item.FRepMax;
			if (Item.FRepMin == 0)
				Res.UnionWith(Starts);
			for (int n = 1; n <= Max && Cur.Count > 0; n++)
			{
				HashSet<int> Next = new HashSet<int>();
				foreach (int s in Cur)
				{
					if (Item.FItemType == TParserItemType.itParserRule)
					{
						if (Item.FParserRule != null)
							foreach (int e in RuleEnds(Item.FParserRule, Tags, s, Limit, Memo, Depth + 1))
								if (e > s) Next.Add(e);
					}
					else if (s < Limit && ItemFits(Item, Tags, s))
						Next.Add(s + 1);
				}
				Next.ExceptWith(Res);
				if (n >= Item.FRepMin)
					Res.UnionWith(Next);
				Cur = Next;
			}
			return Res;
		}

		/// <summary>
		/// The earliest token index from which Rule matches up to and including token N, trying
		/// starts from MaxStart back, or -1.
		/// </summary>
		public int MatchEndingAt(TParserRule Rule, TTokenHolder Tags, int N, int MaxStart)
		{
			int Res = -1;
			Dictionary<long, HashSet<int>> Memo = new Dictionary<long, HashSet<int>>();
			for (int s = Math.Min(MaxStart, N); s >= 0 && s >= N - 256; s--)
			{
				Memo.Clear();
				if (RuleEnds(Rule, Tags, s, N + 1, Memo, 0).Contains(N + 1))
					Res = s;
			}
			return Res;
		}

		/// <summary>
		/// Parses the tokens from Start with Rule and returns the tree of the longest match (null
		/// when the rule does not match); EndIdx receives the index after the last token used.
		/// </summary>
		public TParserNode ParseRule(TParserRule Rule, TTokenHolder Tags, int Start, ref int EndIdx)
		{
			int Limit = Tags.GetTokenCount();
			Dictionary<long, HashSet<int>> Memo = new Dictionary<long, HashSet<int>>();
			HashSet<int> Ends = RuleEnds(Rule, Tags, Start, Limit, Memo, 0);
			int Best = -1;
			foreach (int e in Ends)
				if (e > Best) Best = e;
			if (Best == -1)
				return null;
			TParserNode Res = BuildNode(Rule, Tags, Start, Best, Limit, Memo, 0);
			if (Res != null)
				EndIdx = Best;
			return Res;
		}

		/// <summary>
		/// The tree of a match of Rule covering tokens Start..End (End exclusive), or null. A
		/// branch node keeps its children last token first.
		/// </summary>
		internal TParserNode BuildNode(TParserRule Rule, TTokenHolder Tags, int Start, int End, int Limit, Dictionary<long, HashSet<int>> Memo, int Depth)
		{
			if (Depth > 64)
				return null;
			for (int b = 0; b < Rule.Count; b++)
			{
				TParserRuleBranch Br = Rule[b];
				List<TParserNode> L = MatchItems(Br, 0, Tags, Start, End, Limit, Memo, Depth);
				if (L != null)
				{
					TParserBranchNode Node = new TParserBranchNode(Br);
					for (int i = L.Count - 1; i >= 0; i--)
						Node.Add(L[i]);
					return Node;
				}
			}
			return null;
		}

		/// <summary>
		/// The nodes, first token first, of items k.. of Br covering Start..End exactly, or null.
		/// </summary>
		internal List<TParserNode> MatchItems(TParserRuleBranch Br, int k, TTokenHolder Tags, int Start, int End, int Limit, Dictionary<long, HashSet<int>> Memo, int Depth)
		{
			if (k == Br.Count)
				return Start == End ? new List<TParserNode>() : null;
			return MatchRep(Br, k, Br[k], 0, Tags, Start, End, Limit, Memo, Depth);
		}

		/// <summary>
		/// Takes one more occurrence of Item when it can (greedy), otherwise goes on with the next
		/// item once the least count is reached.
		/// </summary>
		internal List<TParserNode> MatchRep(TParserRuleBranch Br, int k, TParserRuleItem Item, int Count, TTokenHolder Tags, int Start, int End, int Limit, Dictionary<long, HashSet<int>> Memo, int Depth)
		{
			if (Item.FRepMax < 0 || Count < Item.FRepMax)
			{
				if (Item.FItemType == TParserItemType.itParserRule)
				{
					if (Item.FParserRule != null)
					{
						List<int> Sorted = new List<int>(RuleEnds(Item.FParserRule, Tags, Start, Limit, Memo, Depth + 1));
						Sorted.Sort();
						Sorted.Reverse();
						foreach (int e in Sorted)
						{
							if (e <= Start || e > End)
								continue;
							TParserNode Sub = BuildNode(Item.FParserRule, Tags, Start, e, Limit, Memo, Depth + 1);
							if (Sub == null)
								continue;
							List<TParserNode> Rest = MatchRep(Br, k, Item, Count + 1, Tags, e, End, Limit, Memo, Depth);
							if (Rest != null)
							{
								Rest.Insert(0, Sub);
								return Rest;
							}
							Sub.Free();
						}
					}
				}
				else if (Start < End && ItemFits(Item, Tags, Start))
				{
					List<TParserNode> Rest = MatchRep(Br, k, Item, Count + 1, Tags, Start + 1, End, Limit, Memo, Depth);
					if (Rest != null)
					{
						Rest.Insert(0, new TParserTermNode(Item, Start));
						return Rest;
					}
				}
			}
			if (Count >= Item.FRepMin)
				return MatchItems(Br, k + 1, Tags, Start, End, Limit, Memo, Depth);
			return null;
		}

		[Browsable(true)]
		public string Gramma
		{
			get { return FGrammaStr; }
			[param: In]
			set { SetGramma(value); }
		}

		[Browsable(false)]
		public int GrammaCount
		{
			get { return GetGrammaCount(); }
		}

		[IndexerName("GrammaRules")]
		[Browsable(false)]
		public TParserRule this[int Index]
		{
			get { return GetGrammaRules(Index); }
		}

		[Browsable(false)]
		public string LastError
		{
			get { return FLastError; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange() { return FOnChange; }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value) { FOnChange = Value; }

		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnChange() == value) set_OnChange(null); }
		}

		static TGrammaAnalyzer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
