using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ixteLio
{
	/// <summary>
	/// Base for rules that name a style and a block. While the owning analyzer has state bit 1 set,
	/// only the names are stored. Loaded() later turns the names into references.
	/// </summary>
	[TUnitName("ixteLio")]
	public class TRuleCollectionItem : TSyntCollectionItem
	{
		internal string FStyleName;
		internal string FBlockName;
		internal TSyntaxFormat FFormat;
		internal TTagBlockCondition FBlock;
		internal bool FStrictParent;
		internal bool FNotParent;
		internal bool FAlwaysEnabled;
		internal string GetStyleName()
		{
			string Result;
			Result = this.ValidStyleName(this.FStyleName, this.FFormat);
			return Result;
		}
			
		internal void SetStyleName([In]string Value)
		{
			this.ValidSetStyle(Value, ref this.FStyleName, ref this.FFormat);
		}
			
		/// <summary>
		/// While bit 1 is set it returns the stored name. Otherwise it returns the DisplayName of
		/// the resolved block, or "" if there is none. Without an owning analyzer it returns null.
		/// </summary>
		internal string GetBlockName()
		{
			string Result = null;
			TSyntAnalyzer SA = ((TSyntCollection)this.Collection).SyntOwner;
			if (SA != null)
			{
				if (((int)TComponentHelper.get_ComponentState(SA) & 1) != 0)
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
		/// Once bit 1 is clear, a name that matches no block leaves FBlock null. The name itself is
		/// not kept.
		/// </summary>
		internal void SetBlockName([In]string Value)
		{
			TSyntAnalyzer SA = ((TSyntCollection)this.Collection).SyntOwner;
			if (SA != null)
			{
				if (((int)TComponentHelper.get_ComponentState(SA) & 1) != 0)
				{
					this.FBlockName = Value;
				}
				else
				{
					this.FBlock = SA.BlockRules.ItemByName(Value) as TTagBlockCondition;
					base.Changed(false);
				}
			}
		}
			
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
		/// Same rule as GetBlockName, except that it returns "" instead of null when there is no
		/// analyzer.
		/// </summary>
		protected internal string ValidStyleName([In]string AStyleName, TSyntaxFormat AStyle)
		{
			string Result;
			TSyntAnalyzer SA = ((TSyntCollection)this.Collection).SyntOwner;
			Result = "";
			if (SA != null)
			{
				if (((int)TComponentHelper.get_ComponentState(SA) & 1) != 0)
				{
					Result = (string)(AStyleName);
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
		/// Whichever branch runs, only one of AStyleField and AStyle is updated. Changed fires only
		/// when an owning analyzer exists.
		/// </summary>
		protected internal string ValidSetStyle([In]string AStyleName, ref string AStyleField, ref TSyntaxFormat AStyle)
		{
			string Result = null;
			TSyntAnalyzer SA = ((TSyntCollection)this.Collection).SyntOwner;
			if (SA != null)
			{
				if (((int)TComponentHelper.get_ComponentState(SA) & 1) != 0)
				{
					AStyleField = AStyleName;
				}
				else
				{
					AStyle = SA.FFormats.ItemByName(AStyleName) as TSyntaxFormat;
				}
				base.Changed(false);
			}
			return Result;
		}
		/// <summary>
		/// Copies by name through the properties, so the target resolves the names against its own
		/// analyzer. Names that match nothing there leave its references null.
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
		/// Resolves the names stored during loading. An empty name keeps the existing reference,
		/// and an unknown name gives null.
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
		/// Setting Style or Block directly skips the name lookup and raises no Changed.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TSyntaxFormat Style
		{
			get
			{
				TSyntaxFormat Result = this.FFormat;
				return Result;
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
				TTagBlockCondition Result = this.FBlock;
				return Result;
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
				string Result = this.GetStyleName();
				return Result;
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
				string Result = this.GetBlockName();
				return Result;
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
				bool Result = this.FStrictParent;
				return Result;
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
				bool Result = this.FNotParent;
				return Result;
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
				bool Result = this.FAlwaysEnabled;
				return Result;
			}
			[param: In]
			set
			{
				this.SetAlwaysEnabled(value);
			}
		}
		static TRuleCollectionItem()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Units.ixteLio).TypeHandle);
		}
		
		public TRuleCollectionItem(TCollection Collection) : base(Collection)
		{
		}
	}
}
