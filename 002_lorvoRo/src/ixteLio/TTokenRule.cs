using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using ecZRegExpr;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ixteLio
{
	/// <summary>
	/// A rule that recognizes a token with a regular expression and gives it a token type. Style
	/// and block references come from TRuleCollectionItem.
	/// </summary>
	[TUnitName("ixteLio")]
	public class TTokenRule : TRuleCollectionItem
	{
		internal TecRegExpr FRegExpr;
		internal int FTokenType;
		internal TOnMatchToken FOnMatchToken;
		internal TMouseClickEvent FOnMouseClick;
		internal int FColumnTo;
		internal int FColumnFrom;
		internal string GetExpression()
		{
			string Result;
			Result = this.FRegExpr.Expression;
			return Result;
		}
			
		/// <summary>
		/// An invalid expression does not throw to the caller. The exception goes to the
		/// application's handler, and Changed still fires, so GetIsInvalid can report the rule.
		/// </summary>
		internal void SetExpression([In]string Value)
		{
			try
			{
				this.FRegExpr.Expression = Value;
			}
			catch (System.Exception)
			{
				Borland.Vcl.Units.Forms.Application.HandleException(this);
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
		/// Event handlers are shared with the copy, not duplicated. The expression is assigned
		/// straight to the target's regex, so no exception handling is done here.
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
			
		protected internal override string GetItemBaseName()
		{
			string Result;
			Result = "Token rule";
			return Result;
		}
			
		/// <summary>
		/// A rule whose expression failed to compile reports itself as invalid, so callers can skip
		/// it.
		/// </summary>
		protected internal override bool GetIsInvalid()
		{
			bool Result;
			Result = this.FRegExpr.IsInvalid;
			return Result;
		}
		
		/// <summary>
		/// The default modifiers must be applied before any Expression is assigned, so that every
		/// rule compiles under the same options.
		/// </summary>
		public TTokenRule(TCollection Collection) : base(Collection)
		{
			this.FBlock = null;
			this.FFormat = null;
			this.FRegExpr = new TecRegExpr();
			ixteLio.Units.ixteLio.SetDefaultModifiers(this.FRegExpr);
		}
		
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
		/// Returns the length of the match starting at Pos. Any exception while matching is turned
		/// into 0, so callers treat failure the same as no match.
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
				int Result = FTokenType;
				return Result;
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
				string Result = GetExpression();
				return Result;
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
				int Result = FColumnFrom;
				return Result;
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
				int Result = FColumnTo;
				return Result;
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
			TOnMatchToken Result = FOnMatchToken;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMatchToken(TOnMatchToken Value) 
		{
			FOnMatchToken = Value;
		}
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
			TMouseClickEvent Result = FOnMouseClick;
			return Result;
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
		static TTokenRule()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
		}
	}
}
