/*
 * Declares the lexer's rule items. TRuleCollectionItem links a rule to a style (TSyntaxFormat) and
 * to a block condition by name, and TTokenRule adds a regular expression with a token type,
 * ColumnFrom and ColumnTo. While the owning analyzer is loading (csLoading) names are only stored;
 * Loaded then resolves them with ItemByName, and after loading the name properties read and write
 * through the resolved objects. Most setters call Changed(false) so the collection learns of the
 * edit, and both classes register factories chained under the collection item factory.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Classes;
using ecZRegExpr;

namespace ixteLio {
  /// <summary>
  /// Базовый коллекционный элемент правил
  /// </summary>
  public partial class TRuleCollectionItem: TSyntCollectionItem {
    #region class TRuleCollectionItem Class Autoregistraion

    #region RuleCollectionItemFactory Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class RuleCollectionItemFactory: TSyntCollectionItem.SyntCollectionItemFactory {
      /// <summary>
      /// Shared instance, filled by the static constructor.
      /// </summary>
      public static RuleCollectionItemFactory Prototype;

      public RuleCollectionItemFactory() {
        FInstanceTypeHandle = typeof(TRuleCollectionItem).TypeHandle;
        FClassParent = TSyntCollectionItem.SyntCollectionItemFactory.Prototype;
      }

      static RuleCollectionItemFactory() {
        Prototype = new RuleCollectionItemFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TRuleCollectionItem).TypeHandle);
      }

      public override object CreateInstance(TCollection Collection) {
        return new TRuleCollectionItem(Collection);
      }
    }
    #endregion

    #endregion

  

		/// <summary>
		/// FStyleName and FBlockName matter only while loading; once Loaded or a setter has run,
		/// FFormat and FBlock are what the rule uses.
		/// </summary>
		internal string FStyleName;
		internal string FBlockName;
		internal TSyntaxFormat FFormat;
		internal TTagBlockCondition FBlock;
		internal bool FStrictParent;
		internal bool FNotParent;
		internal bool FAlwaysEnabled;
		internal string GetStyleName()
		{
			// While loading, the stored name; afterwards the style's DisplayName, or "" when no
			// style or no analyzer is there.
			return this.ValidStyleName(this.FStyleName, this.FFormat);
		}
			
		internal void SetStyleName([In]string Value)
		{
			// ValidSetStyle writes into FStyleName or FFormat through ref, depending on the
			// loading state.
			this.ValidSetStyle(Value, ref this.FStyleName, ref this.FFormat);
		}
			
		/// <summary>
		/// While csLoading is set it returns the stored name. Otherwise it returns the DisplayName of
		/// the resolved block, or "" if there is none. Without an owning analyzer it returns null.
		/// </summary>
		internal string GetBlockName()
		{
			string Result = null;
			// The item's collection must be a TSyntCollection; without an owning analyzer the
			// getter returns null.
			TSyntAnalyzer SA = ((TSyntCollection)this.Collection).SyntOwner;
			if (SA != null)
			{
				if ((TComponentHelper.get_ComponentState(SA) & TComponentState.csLoading) != 0)
				{
					Result = this.FBlockName;
				}
				else
				{
					if (this.FBlock != null)
					{
						Result = this.FBlock.DisplayName;
					}
					else
					{
						Result = "";
					}
				}
			}
			return Result;
		}
			
		/// <summary>
		/// Once csLoading is clear, a name that matches no block leaves FBlock null. The name itself is
		/// not kept.
		/// </summary>
		internal void SetBlockName([In]string Value)
		{
			TSyntAnalyzer SA = ((TSyntCollection)this.Collection).SyntOwner;
			if (SA != null)
			{
				if ((TComponentHelper.get_ComponentState(SA) & TComponentState.csLoading) != 0)
				{
					this.FBlockName = Value;
				}
				else
				{
					// An unknown name, or an item that is not a TTagBlockCondition, leaves FBlock
					// null through the as cast.
					this.FBlock = SA.BlockRules.ItemByName(Value) as TTagBlockCondition;
					// Only assignments after loading notify the collection; a name stored while
					// loading does not.
					base.Changed(false);
				}
			}
		}
			
		/// <summary>
		/// These three setters notify even when the value does not change.
		/// </summary>
		internal void SetNotParent([In]bool Value)
		{
			this.FNotParent = Value;
			base.Changed(false);
		}
			
		internal void SetStrictParent([In]bool Value)
		{
			this.FStrictParent = Value;
			base.Changed(false);
		}
			
		internal void SetAlwaysEnabled([In]bool Value)
		{
			this.FAlwaysEnabled = Value;
			base.Changed(false);
		}
			
		/// <summary>
		/// Unlike GetBlockName, this returns "" instead of null when there is no analyzer.
		/// </summary>
		protected internal string ValidStyleName([In]string AStyleName, TSyntaxFormat AStyle)
		{
			string Result;
			TSyntAnalyzer SA = ((TSyntCollection)this.Collection).SyntOwner;
			Result = "";
			if (SA != null)
			{
				if ((TComponentHelper.get_ComponentState(SA) & TComponentState.csLoading) != 0)
				{
					Result = AStyleName;
				}
				else
				{
					if (AStyle != null)
					{
						Result = AStyle.DisplayName;
					}
				}
			}
			return Result;
		}
			
		/// <summary>
		/// With an analyzer present, Changed(false) runs in both branches; with none, nothing is
		/// stored at all.
		/// </summary>
		protected internal string ValidSetStyle([In]string AStyleName, ref string AStyleField, ref TSyntaxFormat AStyle)
		{
			string Result = null;
			TSyntAnalyzer SA = ((TSyntCollection)this.Collection).SyntOwner;
			if (SA != null)
			{
				if ((TComponentHelper.get_ComponentState(SA) & TComponentState.csLoading) != 0)
				{
					AStyleField = AStyleName;
				}
				else
				{
					// A name with no matching format sets AStyle to null, and the name is not
					// kept.
					AStyle = SA.FFormats.ItemByName(AStyleName) as TSyntaxFormat;
				}
				base.Changed(false);
			}
			return Result;
		}
		/// <summary>
		/// After the base copies name and Enabled, style and block are copied by name, so they
		/// resolve in the destination's own analyzer: the destination gets the item with the same
		/// DisplayName there, or null. Each property set notifies the destination's collection.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			base.AssignTo(Dest);
			if (Dest is TRuleCollectionItem)
			{
				TRuleCollectionItem R = ((TRuleCollectionItem)Dest);
				R.StyleName = this.StyleName;
				R.BlockName = this.BlockName;
				R.StrictParent = this.StrictParent;
				R.NotParent = this.NotParent;
				R.AlwaysEnabled = this.AlwaysEnabled;
			}
		}
			
		/// <summary>
		/// Resolves the names stored during loading; an empty name leaves the current FFormat or
		/// FBlock as it is.
		/// </summary>
		protected internal override void Loaded()
		{
			TSyntAnalyzer SA = ((TSyntCollection)this.Collection).SyntOwner;
			if (SA != null)
			{
				if (!string.IsNullOrEmpty(this.FStyleName))
				{
					this.FFormat = SA.FFormats.ItemByName(this.FStyleName) as TSyntaxFormat;
				}
				if (!string.IsNullOrEmpty(this.FBlockName))
				{
					this.FBlock = SA.BlockRules.ItemByName(this.FBlockName) as TTagBlockCondition;
				}
			}
		}
		/// <summary>
		/// Style and Block set the objects directly, with no Changed call, unlike the name setters.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TSyntaxFormat Style
		{
			get
			{
				return this.FFormat;
			}
			set
			{
				this.FFormat = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TTagBlockCondition Block
		{
			get
			{
				return this.FBlock;
			}
			set
			{
				this.FBlock = value;
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string StyleName
		{
			get
			{
				return this.GetStyleName();
			}
			[param: In]
			set
			{
				this.SetStyleName(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string BlockName
		{
			get
			{
				return this.GetBlockName();
			}
			[param: In]
			set
			{
				this.SetBlockName(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[DefaultValue((short)0)]
		public bool StrictParent
		{
			get
			{
				return this.FStrictParent;
			}
			[param: In]
			set
			{
				this.SetStrictParent(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[DefaultValue((short)0)]
		public bool NotParent
		{
			get
			{
				return this.FNotParent;
			}
			[param: In]
			set
			{
				this.SetNotParent(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[DefaultValue((short)0)]
		public bool AlwaysEnabled
		{
			get
			{
				return this.FAlwaysEnabled;
			}
			[param: In]
			set
			{
				this.SetAlwaysEnabled(value);
			}
		}
		/// <summary>
		/// Runs Unit's class constructor before the rule types are first used.
		/// </summary>
		static TRuleCollectionItem()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// The base constructor places the item in Collection.
		/// </summary>
		public TRuleCollectionItem(TCollection Collection) : base(Collection)
		{
		}
  }

  /// <summary>
  /// Представляет собой токен
  /// </summary>
  public partial class TTokenRule: TRuleCollectionItem {
    #region class TTokenRule Class Autoregistraion

    #region TokenRuleFactory Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class TokenRuleFactory: TRuleCollectionItem.RuleCollectionItemFactory {
      /// <summary>
      /// Shared instance of the token rule factory.
      /// </summary>
      public static TokenRuleFactory Prototype;

      /// <summary>
      /// Token rules are rule items, so this factory is chained under the rule item factory.
      /// </summary>
      public TokenRuleFactory() {
        FInstanceTypeHandle = typeof(TTokenRule).TypeHandle;
        FClassParent = TRuleCollectionItem.RuleCollectionItemFactory.Prototype;
      }

      static TokenRuleFactory() {
        Prototype = new TokenRuleFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TTokenRule).TypeHandle);
      }

      public override object CreateInstance(TCollection Collection) {
        return new TTokenRule(Collection);
      }
    }
    #endregion

    #endregion

  

		/// <summary>
		/// FRegExpr belongs to the rule: it is created in the constructor and freed in Destroy.
		/// </summary>
		internal TecRegExpr FRegExpr;
		internal int FTokenType;
		internal TOnMatchToken FOnMatchToken;
		internal TMouseClickEvent FOnMouseClick;
		internal int FColumnTo;
		internal int FColumnFrom;
		internal string GetExpression()
		{
			return this.FRegExpr.Expression;
		}
			
		internal void SetExpression([In]string Value)
		{
			// A pattern that fails to compile is reported through Application.HandleException
			// instead of being thrown, and Changed still runs afterwards.
			try
			{
				this.FRegExpr.Expression = Value;
			}
			catch (System.Exception)
			{
				Borland.Vcl.Forms.Unit.Application.HandleException(this);
			}
			base.Changed(false);
		}
			
		internal void SetTokenType([In]int Value)
		{
			this.FTokenType = Value;
			base.Changed(false);
		}
			
		internal void SetColumnFrom([In]int Value)
		{
			this.FColumnFrom = Value;
			base.Changed(false);
		}
			
		internal void SetColumnTo([In]int Value)
		{
			this.FColumnTo = Value;
			base.Changed(false);
		}
		/// <summary>
		/// TokenType and Expression are copied straight into the field and the expression object,
		/// so neither notifies the collection nor goes through the exception handler; the columns
		/// go through their setters and do notify.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			base.AssignTo(Dest);
			if (Dest is TTokenRule)
			{
				TTokenRule T = ((TTokenRule)Dest);
				T.FTokenType = this.FTokenType;
				T.FRegExpr.Expression = this.Expression;
				T.set_OnMatchToken(this.get_OnMatchToken());
				T.set_OnMouseClick(this.get_OnMouseClick());
				T.ColumnFrom = this.ColumnFrom;
				T.ColumnTo = this.ColumnTo;
			}
		}
			
		/// <summary>
		/// An unnamed token rule at index 4 shows as "Token rule 4".
		/// </summary>
		protected internal override string GetItemBaseName()
		{
			return "Token rule";
		}
			
		/// <summary>
		/// A rule whose expression failed to compile, or is not made yet (an analysis started while
		/// the rule is inserted), reports itself as invalid, so callers can skip it.
		/// </summary>
		protected internal override bool GetIsInvalid()
		{
			return this.FRegExpr == null || this.FRegExpr.IsInvalid;
		}
		
		/// <summary>
		/// Block and style start empty, and the expression object is created with the default
		/// modifiers from Unit.SetDefaultModifiers.
		/// </summary>
		public TTokenRule(TCollection Collection) : base(Collection)
		{
			this.FBlock = null;
			this.FFormat = null;
			this.FRegExpr = new TecRegExpr();
			Unit.SetDefaultModifiers(this.FRegExpr);
		}
		
		/// <summary>
		/// The Disposed_ flag makes a second call do nothing; the expression is freed before the
		/// base teardown.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				this.FRegExpr.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}
			
		/// <summary>
		/// Returns the length MatchLength reports at Pos; any exception gives 0, the same result as
		/// no match.
		/// </summary>
		public int Match([In]string Source, int Pos)
		{
			int Result;
			try
			{
				Result = this.FRegExpr.MatchLength(Source, Pos);
			}
			catch (System.Exception)
			{
				Result = 0;
			}
			return Result;
		}
		[System.ComponentModel.Browsable(true)]
		[DefaultValue(0)]
		public int TokenType
		{
			get
			{
				return FTokenType;
			}
			[param: In]
			set
			{
				SetTokenType(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string Expression
		{
			get
			{
				return GetExpression();
			}
			[param: In]
			set
			{
				SetExpression(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public int ColumnFrom
		{
			get
			{
				return FColumnFrom;
			}
			[param: In]
			set
			{
				SetColumnFrom(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public int ColumnTo
		{
			get
			{
				return FColumnTo;
			}
			[param: In]
			set
			{
				SetColumnTo(value);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TOnMatchToken get_OnMatchToken() 
		{
			return FOnMatchToken;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMatchToken(TOnMatchToken Value) 
		{
			FOnMatchToken = Value;
		}
		/// <summary>
		/// One handler at a time: add replaces, and remove clears only when the same delegate is
		/// given.
		/// </summary>
		public event TOnMatchToken OnMatchToken
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnMatchToken(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMatchToken() == value)
				set_OnMatchToken(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseClickEvent get_OnMouseClick() 
		{
			return FOnMouseClick;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseClick(TMouseClickEvent Value) 
		{
			FOnMouseClick = Value;
		}
		public event TMouseClickEvent OnMouseClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseClick(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMouseClick() == value)
				set_OnMouseClick(null);
			}
		}
		/// <summary>
		/// Ensures Unit is initialized before TTokenRule is used.
		/// </summary>
		static TTokenRule()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
  }
}
