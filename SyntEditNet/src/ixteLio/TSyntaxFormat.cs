/*
 * Declares a highlighting style: a font, background colour, vertical alignment, format type, four
 * borders and a few flags, kept as an item of the lexer's style collection. Every setter ends in
 * Change, which first notifies the collection and then the style's own OnChange handler, and edits
 * made directly on the Font object reach Change through FontChanged. Border types and colours live
 * in two 4-entry arrays indexed left, top, right, bottom; out-of-range indexes read as none or 0
 * and are ignored on write.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;

namespace ixteLio {
  /// <summary>
  /// Формат подсветки синтаксиса
  /// </summary>
  public partial class TSyntaxFormat: TSyntCollectionItem {
    #region class TSyntaxFormat Class Autoregistraion

    #region SyntaxFormatFactory Class Autoregistraion

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class SyntaxFormatFactory: TSyntCollectionItem.SyntCollectionItemFactory {
      /// <summary>
      /// Shared instance of the style factory.
      /// </summary>
      public static SyntaxFormatFactory Prototype;

      public SyntaxFormatFactory() {
        FInstanceTypeHandle = typeof(TSyntaxFormat).TypeHandle;
        FClassParent = TSyntCollectionItem.SyntCollectionItemFactory.Prototype;
      }

      static SyntaxFormatFactory() {
        Prototype = new SyntaxFormatFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TSyntaxFormat).TypeHandle);
      }

      public override object CreateInstance(TCollection Collection) {
        return new TSyntaxFormat(Collection);
      }
    }
    #endregion

    #endregion

  

		/// <summary>
		/// FIsBlock has no setter here; it is only given in the constructor and copied by AssignTo.
		/// </summary>
		internal bool FIsBlock;
		internal TFont FFont;
		internal TColor FBgColor;
		internal TVertAlignment FVertAlign;
		internal TFormatType FFormatType;
		internal TNotifyEvent FOnChange;
		internal bool FHidden;
		/// <summary>
		/// Both border arrays hold 4 entries: 0 left, 1 top, 2 right, 3 bottom.
		/// </summary>
		internal TBorderLineType[] FBorderTypes;
		internal TColor[] FBorderColors;
		internal bool FMultiLineBorder;
		internal bool FReadOnly;
		/// <summary>
		/// The attributes of Value are copied into the style's own font, so the caller keeps its
		/// font object and the style keeps its own.
		/// </summary>
		internal void SetFont([In]TFont Value)
		{
			this.FFont.Assign(Value);
			this.Change();
		}
			
		internal void SetBgColor([In]TColor Value)
		{
			this.FBgColor = Value;
			this.Change();
		}
			
		/// <summary>
		/// Hooked to the font's OnChange in the constructor, so a change such as Font.Color also
		/// notifies listeners.
		/// </summary>
		internal void FontChanged(System.Object Sender)
		{
			this.Change();
		}
			
		internal void SetVertAlign([In]TVertAlignment Value)
		{
			this.FVertAlign = Value;
			this.Change();
		}
			
		internal void SetFormatType([In]TFormatType Value)
		{
			this.FFormatType = Value;
			this.Change();
		}
			
		internal void SetHidden([In]bool Value)
		{
			this.FHidden = Value;
			this.Change();
		}
			
		/// <summary>
		/// An index outside 0 to 3 reads as colour 0 and does not throw.
		/// </summary>
		internal TColor GetBorderColor(int Index)
		{
			TColor Result;
			if (Index >= 0 && Index <= 3)
			{
				Result = this.FBorderColors[Index];
			}
			else
			{
				Result = 0;
			}
			return Result;
		}
			
		internal TBorderLineType GetBorderType(int Index)
		{
			TBorderLineType Result;
			if (Index >= 0 && Index <= 3)
			{
				Result = this.FBorderTypes[Index];
			}
			else
			{
				Result = TBorderLineType.blNone;
			}
			return Result;
		}
			
		/// <summary>
		/// An index outside 0 to 3 is ignored and fires no Change.
		/// </summary>
		internal void SetBorderColor(int Index, [In]TColor Value)
		{
			if (Index >= 0 && Index <= 3)
			{
				this.FBorderColors[Index] = Value;
				this.Change();
			}
		}
			
		internal void SetBorderType(int Index, [In]TBorderLineType Value)
		{
			if (Index >= 0 && Index <= 3)
			{
				this.FBorderTypes[Index] = Value;
				this.Change();
			}
		}
			
		internal void SetMultiLineBorder([In]bool Value)
		{
			this.FMultiLineBorder = Value;
			this.Change();
		}
			
		internal void SetReadOnly([In]bool Value)
		{
			this.FReadOnly = Value;
			this.Change();
		}
		
		/// <summary>
		/// BgColor, alignment, IsBlock, format type and borders go straight into the fields, with
		/// no Change; Hidden, ReadOnly and MultiLineBorder go through their setters, so Change
		/// fires at least three times on the destination.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			base.AssignTo(Dest);
			if (Dest is TSyntaxFormat)
			{
				TSyntaxFormat V = ((TSyntaxFormat)Dest);
				V.FBgColor = this.BgColor;
				V.FFont.Assign(this.Font);
				V.FVertAlign = this.FVertAlign;
				V.FIsBlock = this.FIsBlock;
				V.FFormatType = this.FFormatType;
				V.Hidden = this.Hidden;
				V.ReadOnly = this.ReadOnly;
				V.MultiLineBorder = this.MultiLineBorder;
				// All four borders are copied, types and colours together.
				int i = 0;
				do
				{
					V.FBorderTypes[i] = this.FBorderTypes[i];
					V.FBorderColors[i] = this.FBorderColors[i];
					i++;
				}
				while
				   (i != 4);
			}
		}
			
		protected internal override string GetItemBaseName()
		{
			return "Style";
		}
			
		/// <summary>
		/// The collection is told first, then the OnChange handler.
		/// </summary>
		protected internal virtual void Change()
		{
			base.Changed(false);
			if (this.FOnChange != null)
			this.FOnChange(this);
		}
		
		/// <summary>
		/// Defaults: Courier New at size 10, background clNone, centred vertically, font-attribute
		/// format type, and no borders with colour 0.
		/// </summary>
		public TSyntaxFormat(TCollection Collection) : base(Collection)
		{
			this.FBorderTypes = new TBorderLineType[4];
			this.FBorderColors = new TColor[4];
			this.FIsBlock = false;
			this.FFont = new TFont();
			this.FFont.Name = "Courier New";
			this.FFont.Size = 10;
			// The handler is attached after Name and Size are set, so those setup changes fire no
			// Change.
			this.FFont.OnChange = FontChanged;
			this.FBgColor = Borland.Vcl.Graphics.Unit.clNone;
			this.FVertAlign = TVertAlignment.vaCenter;
			this.FFormatType = TFormatType.ftFontAttr;
			int i = 0;
			do
			{
				this.FBorderTypes[i] = TBorderLineType.blNone;
				this.FBorderColors[i] = 0;
				i++;
			}
			while
			   (i != 4);
		}
		
		
		/// <summary>
		/// Disposed_ guards against freeing twice; the font is freed before the base teardown.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				this.Font.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}
			
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange() 
		{
			return FOnChange;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value) 
		{
			FOnChange = Value;
		}
		/// <summary>
		/// Hides the inherited OnChange; it holds one handler, which add replaces and remove clears
		/// only for the same delegate.
		/// </summary>
		[Browsable(false)]
		public new event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnChange() == value)
				set_OnChange(null);
			}
		}
		/// <summary>
		/// Indexed border types, exposed under the name BorderTypes, with the same 0 to 3 rule as
		/// GetBorderType.
		/// </summary>
		[IndexerName("BorderTypes")]
		[System.ComponentModel.Browsable(false)]
		public TBorderLineType this[int Index]
		{
			get
			{
				return GetBorderType(Index);
			}
			[param: In]
			set
			{
				SetBorderType(Index, value);
			}
		}
		/// <summary>
		/// Border colours by index, with the same range rule.
		/// </summary>
		public TColor get_BorderColors(int Index) 
		{
			return GetBorderColor(Index);
		}
		public void set_BorderColors(int Index, [In]TColor Value) 
		{
			SetBorderColor(Index, Value);
		}
		[System.ComponentModel.Browsable(true)]
		public TFont Font
		{
			get
			{
				return FFont;
			}
			[param: In]
			set
			{
				SetFont(value);
			}
		}
		[DefaultValue(536870911)]
		[System.ComponentModel.Browsable(true)]
		public TColor BgColor
		{
			get
			{
				return FBgColor;
			}
			[param: In]
			set
			{
				SetBgColor(value);
			}
		}
		[DefaultValue((short)TVertAlignment.vaCenter)]
		[System.ComponentModel.Browsable(true)]
		public TVertAlignment VertAlignment
		{
			get
			{
				return FVertAlign;
			}
			[param: In]
			set
			{
				SetVertAlign(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[DefaultValue((short)TFormatType.ftFontAttr)]
		public TFormatType FormatType
		{
			get
			{
				return FFormatType;
			}
			[param: In]
			set
			{
				SetFormatType(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[DefaultValue((short)0)]
		public bool Hidden
		{
			get
			{
				return FHidden;
			}
			[param: In]
			set
			{
				SetHidden(value);
			}
		}
		/// <summary>
		/// The named border properties read and write fixed slots of the arrays: left 0, top 1,
		/// right 2, bottom 3.
		/// </summary>
		[DefaultValue((short)TBorderLineType.blNone)]
		[System.ComponentModel.Browsable(true)]
		public TBorderLineType BorderTypeLeft
		{
			get
			{
				return GetBorderType(0);
			}
			[param: In]
			set
			{
				SetBorderType(0, value);
			}
		}
		[DefaultValue(0)]
		[System.ComponentModel.Browsable(true)]
		public TColor BorderColorLeft
		{
			get
			{
				return GetBorderColor(0);
			}
			[param: In]
			set
			{
				SetBorderColor(0, value);
			}
		}
		[DefaultValue((short)TBorderLineType.blNone)]
		[System.ComponentModel.Browsable(true)]
		public TBorderLineType BorderTypeTop
		{
			get
			{
				return GetBorderType(1);
			}
			[param: In]
			set
			{
				SetBorderType(1, value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[DefaultValue(0)]
		public TColor BorderColorTop
		{
			get
			{
				return GetBorderColor(1);
			}
			[param: In]
			set
			{
				SetBorderColor(1, value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[DefaultValue((short)TBorderLineType.blNone)]
		public TBorderLineType BorderTypeRight
		{
			get
			{
				return GetBorderType(2);
			}
			[param: In]
			set
			{
				SetBorderType(2, value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[DefaultValue(0)]
		public TColor BorderColorRight
		{
			get
			{
				return GetBorderColor(2);
			}
			[param: In]
			set
			{
				SetBorderColor(2, value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[DefaultValue((short)TBorderLineType.blNone)]
		public TBorderLineType BorderTypeBottom
		{
			get
			{
				return GetBorderType(3);
			}
			[param: In]
			set
			{
				SetBorderType(3, value);
			}
		}
		[DefaultValue(0)]
		[System.ComponentModel.Browsable(true)]
		public TColor BorderColorBottom
		{
			get
			{
				return GetBorderColor(3);
			}
			[param: In]
			set
			{
				SetBorderColor(3, value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[DefaultValue((short)0)]
		public bool MultiLineBorder
		{
			get
			{
				return FMultiLineBorder;
			}
			[param: In]
			set
			{
				SetMultiLineBorder(value);
			}
		}
		[DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool ReadOnly
		{
			get
			{
				return FReadOnly;
			}
			[param: In]
			set
			{
				SetReadOnly(value);
			}
		}
		/// <summary>
		/// Runs Unit's class constructor before TSyntaxFormat is first used.
		/// </summary>
		static TSyntaxFormat()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
  }
}
