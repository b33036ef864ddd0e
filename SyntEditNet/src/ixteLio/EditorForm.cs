/*
 * Declares the editor's data records and how they link up. Several range types derive from
 * ecLists.TRange and add a style, line-break data, a source index or a text-range reference. A
 * grammar model nests rules, branches and items, and each level's IsValid asks the level below it
 * before giving its own answer. A parse tree is built from branch nodes, which hold child nodes,
 * and term nodes, which are leaves tied to one token index. A collection of named code templates
 * supports lookup by name, and every class has a static constructor that makes the unit's class
 * constructor run before the class is used.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.StdCtrls;
using evriLin;
using ixteLio;
using lorvoRo;

namespace ixteLio
{
	/// <summary>
	/// A position span paired with a syntax format; the constructors set only the span and FStyle,
	/// so FRange stays null and FFlags stays 0 until other code assigns them.
	/// </summary>
	public class TStyledRange : ecLists.TRange
	{
		internal object FRange;

		internal TSyntaxFormat FStyle;

		internal byte FFlags;

		public TStyledRange(int AStartPos, int AEndPos, TSyntaxFormat AStyle) : base(AStartPos, AEndPos)
		{
			FStyle = AStyle;
		}

		/// <summary>
		/// Builds a range exactly one position wide, so a start of 5 yields the span 5 to 6.
		/// </summary>
		public TStyledRange(int AStartPos, TSyntaxFormat AStyle, [In, DefaultParameterValue(default(AnalyzerKind))] AnalyzerKind b) : this(AStartPos, AStartPos + 1, AStyle)
		{
			
		}

		[Browsable(false)]
		public TSyntaxFormat Style
		{
			get
			{
				return this.FStyle;
			}
		}

		/// <summary>
		/// Forces the unit's class constructor to run before this type is first used; every static
		/// constructor in this document does the same.
		/// </summary>
		static TStyledRange()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}

namespace ecSyntGramma
{
	public partial class TParserRule : IDisposable
	{
		/// <summary>
		/// Created in the constructor and freed in Dispose; Count and the Branches indexer both
		/// read from this list.
		/// </summary>
		internal TList FBranches;

		internal string FName;

		internal int FIndex;

		protected internal bool Disposed_;

		internal int GetCount()
		{
			return this.FBranches.Count;
		}

		internal TParserRuleBranch GetBranches(int Index)
		{
			// The 'as' cast returns null for any entry that is not a TParserRuleBranch, so callers
			// that chain calls on the result can fail on such entries.
			return this.FBranches.get_Items(Index) as TParserRuleBranch;
		}

		public TParserRule()
		{
			this.FBranches = new Borland.Vcl.Contnrs.TObjectList();
		}

		/// <summary>
		/// Guarded by Disposed_, so a second call does nothing and the list is freed only once.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				this.FBranches.Free();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Every branch must pass its own check, and the rule must then have either two or more
		/// branches or a single branch with at least one item. Traces: no branches gives false; one
		/// branch with zero items gives false; one branch with three valid items gives true.
		/// </summary>
		public bool IsValid()
		{
			for (int i = 0; i < this.Count; i++)
			{
				if (!this[i].IsValid())
					return false;
			}
			return this.Count > 1 || (this.Count == 1 && this[0].Count > 0);
		}

		[Browsable(false)]
		public int Count
		{
			get
			{
				return this.GetCount();
			}
		}

		[IndexerName("Branches")]
		[Browsable(false)]
		public TParserRuleBranch this[int Index]
		{
			get
			{
				return this.GetBranches(Index);
			}
		}

		[Browsable(false)]
		public string Name
		{
			get
			{
				return this.FName;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(ParserRuleClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(ParserRuleClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(ParserRuleClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(ParserRuleClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(ParserRuleClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(ParserRuleClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(ParserRuleClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TParserRule()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	public partial class TParserRuleBranch : IDisposable
	{
		/// <summary>
		/// Filled by code outside this file; the constructor creates it empty, and Dispose frees
		/// it.
		/// </summary>
		internal TList FItems;

		internal TParserRule FRule;

		protected internal bool Disposed_;

		internal int GetCount()
		{
			return this.FItems.Count;
		}

		internal TParserRuleItem GetItems(int Index)
		{
			return this.FItems.get_Items(Index) as TParserRuleItem;
		}

		public TParserRuleBranch()
		{
			this.FItems = new Borland.Vcl.Contnrs.TObjectList();
		}

		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				this.FItems.Free();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Checks each item in order and stops at the first invalid one; a branch with no items
		/// passes, so the owning rule decides whether emptiness is acceptable.
		/// </summary>
		public bool IsValid()
		{
			for (int i = 0; i < this.FItems.Count; i++)
			{
				if (!this[i].IsValid())
					return false;
			}
			return true;
		}

		[Browsable(false)]
		public int Count
		{
			get
			{
				return this.GetCount();
			}
		}

		[IndexerName("Items")]
		[Browsable(false)]
		public TParserRuleItem this[int Index]
		{
			get
			{
				return this.GetItems(Index);
			}
		}

		[Browsable(false)]
		public TParserRule Rule
		{
			get
			{
				return this.FRule;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(ParserRuleBranchClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(ParserRuleBranchClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(ParserRuleBranchClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(ParserRuleBranchClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(ParserRuleBranchClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(ParserRuleBranchClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(ParserRuleBranchClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TParserRuleBranch()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	public partial class TParserRuleItem
	{
		/// <summary>
		/// Which of the following fields matters depends on FItemType: FTerminal for the terminal
		/// kinds, FTokenType for token rules and FParserRule for parser-rule references.
		/// </summary>
		internal TParserItemType FItemType;

		internal string FTerminal;

		internal int FTokenType;

		internal TParserRule FParserRule;

		internal TParserRuleBranch FBranch;

		internal int FRepMin;

		internal int FRepMax;

		/// <summary>
		/// -1 marks a token type that has not been set, and IsValid tests against it; both RepMin
		/// and RepMax start at 1.
		/// </summary>
		public TParserRuleItem()
		{
			FTokenType = -1;
			FRepMin = 1;
			FRepMax = 1;
		}

		/// <summary>
		/// A terminal needs non-empty text, a token rule needs a token type other than the -1
		/// default, and a parser-rule item needs a non-null rule; any other item type is reported
		/// as invalid.
		/// </summary>
		public bool IsValid()
		{
			switch (FItemType)
			{
				case TParserItemType.itTerminal:
				case TParserItemType.itTerminalNoCase:
					return !string.IsNullOrEmpty(FTerminal);

				case TParserItemType.itTokenRule:
					return FTokenType != -1;

				case TParserItemType.itParserRule:
					return FParserRule != null;

				default:
					return false;
			}
		}

		[Browsable(false)]
		public TParserItemType ItemType
		{
			get
			{
				return this.FItemType;
			}
		}

		[Browsable(false)]
		public string Terminal
		{
			get
			{
				return this.FTerminal;
			}
		}

		[Browsable(false)]
		public int TokenType
		{
			get
			{
				return this.FTokenType;
			}
		}

		[Browsable(false)]
		public TParserRule ParserRule
		{
			get
			{
				return this.FParserRule;
			}
		}

		[Browsable(false)]
		public TParserRuleBranch Branch
		{
			get
			{
				return this.FBranch;
			}
		}

		[Browsable(false)]
		public int RepMin
		{
			get
			{
				return this.FRepMin;
			}
		}

		[Browsable(false)]
		public int RepMax
		{
			get
			{
				return this.FRepMax;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(ParserRuleItemClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(ParserRuleItemClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(ParserRuleItemClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(ParserRuleItemClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(ParserRuleItemClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(ParserRuleItemClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(ParserRuleItemClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TParserRuleItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}

namespace ecSyntGramma
{
	public abstract partial class TParserNode
	{
		/// <summary>
		/// Count, the Nodes indexer, FirstToken and LastToken all go through these abstract
		/// accessors, so each subclass decides where children and token bounds come from.
		/// </summary>
		protected internal abstract int GetCount();

		protected internal abstract TParserNode GetNodes(int Index);

		protected internal abstract int GetFirstToken();

		protected internal abstract int GetLastToken();

		[Browsable(false)]
		public int Count
		{
			get
			{
				return this.GetCount();
			}
		}

		[IndexerName("Nodes")]
		[Browsable(false)]
		public TParserNode this[int Index]
		{
			get
			{
				return this.GetNodes(Index);
			}
		}

		[Browsable(false)]
		public int FirstToken
		{
			get
			{
				return this.GetFirstToken();
			}
		}

		[Browsable(false)]
		public int LastToken
		{
			get
			{
				return this.GetLastToken();
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(ParserNodeClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(ParserNodeClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(ParserNodeClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(ParserNodeClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(ParserNodeClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(ParserNodeClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(ParserNodeClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TParserNode()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TParserNode()
		{
		}
	}

	/// <summary>
	/// An inner parse-tree node that records the rule branch it matched and holds its child nodes
	/// in order of Add.
	/// </summary>
	public class TParserBranchNode : TParserNode, IDisposable
	{
		/// <summary>
		/// Stays null until the first Add, so a branch node with no children allocates no list;
		/// GetCount returns 0 and GetNodes returns null while the list is absent.
		/// </summary>
		internal TList FNodes;

		internal TParserRuleBranch FRule;

		protected internal bool Disposed_;

		protected internal override int GetCount()
		{
			if (FNodes == null)
				return 0;
			else
				return FNodes.Count;
		}

		protected internal override TParserNode GetNodes(int Index)
		{
			if (FNodes != null)
				return FNodes.get_Items(Index) as TParserNode;
			else
				return null;
		}

		/// <summary>
		/// Returns -1 when there are no children, so the caller must check for -1 before using the
		/// result as a token index.
		/// </summary>
		protected internal override int GetFirstToken()
		{
			if (this.Count > 0)
				return this[this.Count - 1].FirstToken;
			else
				return -1;
		}

		protected internal override int GetLastToken()
		{
			if (this.Count > 0)
				return this[0].LastToken;
			else
				return -1;
		}

		public TParserBranchNode(TParserRuleBranch ARule)
		{
			FRule = ARule;
		}

		/// <summary>
		/// The null check covers a node that never received a child, and the Disposed_ flag makes a
		/// repeated call do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (FNodes != null)
					FNodes.Free();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Creates the list on the first call, then appends; the same node added twice is stored
		/// twice.
		/// </summary>
		public void Add(TParserNode Node)
		{
			if (FNodes == null)
				FNodes = new Borland.Vcl.Contnrs.TObjectList();
			FNodes.Add(Node);
		}

		[Browsable(false)]
		public TParserRuleBranch Rule
		{
			get
			{
				return this.FRule;
			}
		}

		static TParserBranchNode()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// A leaf node for one matched token, so it reports no children and has no list to dispose.
	/// </summary>
	public class TParserTermNode : TParserNode
	{
		internal TParserRuleItem FRule;

		internal int FTokenIndex;

		protected internal override int GetCount()
		{
			return 0;
		}

		protected internal override TParserNode GetNodes(int Index)
		{
			return null;
		}

		/// <summary>
		/// First and last token are both the single token index; a node built with index 7 reports
		/// 7 for each.
		/// </summary>
		protected internal override int GetFirstToken()
		{
			return FTokenIndex;
		}

		protected internal override int GetLastToken()
		{
			return FTokenIndex;
		}

		public TParserTermNode(TParserRuleItem ARule, int ATokenIndex)
		{
			FRule = ARule;
			FTokenIndex = ATokenIndex;
		}

		[Browsable(false)]
		public TParserRuleItem Rule
		{
			get
			{
				return this.FRule;
			}
		}

		static TParserTermNode()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}

namespace ixteLio
{
	/// <summary>
	/// Carries a break position and a colour beside its span; the constructor sets only the span,
	/// so FPos and FColor keep their default values until other code assigns them.
	/// </summary>
	public class TLineBreakRange : ecLists.TRange
	{
		internal TLineBreakPos FPos;

		internal TColor FColor;

		static TLineBreakRange()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TLineBreakRange(int AStartPos, int AEndPos) : base(AStartPos, AEndPos)
		{
			
		}
	}

	/// <summary>
	/// Adds an integer source value to a start and end span; the constructor takes the source first
	/// and the span after it.
	/// </summary>
	internal class TCollapsibleRange : ecLists.TRange
	{
		public int FSource;

		static TCollapsibleRange()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TCollapsibleRange(int ASource, int AStart, int AEnd) : base(AStart, AEnd)
		{
			FSource = ASource;
		}
	}

	internal class TDynoRange : ecLists.TRange
	{
		public object FRange;

		public object FRule;

		static TDynoRange()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// Always keeps the text range. It keeps that range's rule only when the rule's
		/// DynSelectMin is set, so FRule stays null otherwise. A null ARange throws when the Rule
		/// property is read.
		/// </summary>
		public TDynoRange(int AStart, int AEnd, TTextRange ARange) : base(AStart, AEnd)
		{
			FRange = ARange;
			if (ARange.Rule.DynSelectMin)
				FRule = ARange.Rule;
		}
	}

	public class TStyleEntry : ecLists.TRange
	{
		public TSyntaxFormat Style;

		public bool IsDynoStyle;

		static TStyleEntry()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// AIsDynoStyle defaults to false, so callers that omit it get an ordinary style entry.
		/// </summary>
		public TStyleEntry(TSyntaxFormat AStyle, int AStartPos, int AEndPos, [DefaultParameterValue(false)] bool AIsDynoStyle) : base(AStartPos, AEndPos)
		{
			this.Style = AStyle;
			this.IsDynoStyle = AIsDynoStyle;
		}
	}
}

namespace ixteLio
{
	/// <summary>
	/// Owned collection whose items are created through TCodeTemplate's factory; Add and the
	/// indexer cast to TCodeTemplate for callers.
	/// </summary>
	public class TCodeTemplates : TOwnedCollection
	{
		internal TCodeTemplate GetItem(int Index)
		{
			return base.get_Items(Index) as TCodeTemplate;
		}

		static TCodeTemplates()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TCodeTemplates(MarshalByRefObject AOwner) : base(AOwner, TCodeTemplate.CodeTemplateFactory.Instance)
		{
			
		}

		public TCodeTemplate Add()
		{
			return base.Add() as TCodeTemplate;
		}

		/// <summary>
		/// Compares names with SameText, which ignores case, so "Begin" finds "begin". It scans in
		/// index order, so among duplicate names the first one wins; it returns null when nothing
		/// matches.
		/// </summary>
		public TCodeTemplate FindTemplate(string AName)
		{
			for (int i = 0; i < this.Count; i++)
			{
				if (Borland.Vcl.SysUtils.Unit.SameText(AName, this[i].Name))
					return this[i];
			}
			return null;
		}

		[IndexerName("Items")]
		[Browsable(false)]
		public TCodeTemplate this[int Index]
		{
			get
			{
				return this.GetItem(Index);
			}
		}
	}

	public partial class TCodeTemplate : TCollectionItem
	{
		internal TStrings FCode;

		internal string FDescription;

		internal string FName;

		internal bool FAdvanced;

		/// <summary>
		/// Copies the contents into the existing FCode with Assign instead of storing the caller's
		/// object, so the template keeps its own list and the caller keeps theirs.
		/// </summary>
		internal void SetCode([In] TStrings Value)
		{
			FCode.Assign(Value);
		}

		protected internal override string GetDisplayName()
		{
			return FName;
		}

		static TCodeTemplate()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TCodeTemplate(TCollection Collection) : base(Collection)
		{
			// The template owns this list from construction until Destroy frees it.
			FCode = new TSyntMemoStrings();
		}

		/// <summary>
		/// Frees the code list before base.Destroy, and the Disposed_ flag makes a repeated call do
		/// nothing.
		/// </summary>
		public override void Destroy()
		{
			if (!this.Disposed_)
			{
				FCode.Free();
				base.Destroy();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Copies name, description, the advanced flag and the code lines only when Source is a
		/// TCodeTemplate; any other source leaves this template unchanged and is not passed on to
		/// the base class.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TCodeTemplate)
			{
				TCodeTemplate template = (TCodeTemplate)Source;
				FName = template.Name;
				FDescription = template.Description;
				FAdvanced = template.FAdvanced;
				// Copies the lines into this template's own list, so later edits to the source
				// template do not reach this one.
				FCode.Assign(template.Code);
			}
		}

		[Browsable(true)]
		public string Name
		{
			get
			{
				return this.FName;
			}
			set
			{
				FName = value;
			}
		}

		[Browsable(true)]
		public string Description
		{
			get
			{
				return this.FDescription;
			}
			set
			{
				FDescription = value;
			}
		}

		[Browsable(true)]
		public TStrings Code
		{
			get
			{
				return this.FCode;
			}

			[param: In]
			set
			{
				SetCode(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool Advanced
		{
			get
			{
				return this.FAdvanced;
			}
			set
			{
				FAdvanced = value;
			}
		}
	}
}
