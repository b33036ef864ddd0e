using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.StdCtrls;
using ixteLio;
using lorvoRo;

namespace ecStylesCombo
{
	/// <summary>
	/// Combo box listing the styles of an editor (its user styles and, by Options, its lexer's
	/// styles).
	/// </summary>
	public class TUserStylesCombo : TCustomComboBox
	{
		internal TCustomSyntaxMemo FSyntMemo;
		internal TUserStyleComboOptions FOptions;

		public TUserStylesCombo(Component AOwner)
			: base(AOwner)
		{
			FOptions = TUserStyleComboOptions.uscoIncludeUser;
		}

		public TCustomSyntaxMemo SyntMemo
		{
			get { return FSyntMemo; }
			set
			{
				FSyntMemo = value;
				if (value != null) value.FreeNotification(this);
				UpdateItems();
			}
		}

		/// <summary>
		/// uscoNoEdit makes the combo a drop-down list; the others choose what UpdateItems lists.
		/// </summary>
		public TUserStyleComboOptions Options
		{
			get { return FOptions; }
			set
			{
				FOptions = value;
				Style = (value & TUserStyleComboOptions.uscoNoEdit) != 0 ? TComboBoxStyle.csDropDownList : TComboBoxStyle.csDropDown;
				UpdateItems();
			}
		}

		/// <summary>
		/// Lists the memo's user styles, then the styles of its lexer, as Options says; with
		/// uscoAutoWidth the combo widens to its longest name.
		/// </summary>
		public void UpdateItems()
		{
			Items.Clear();
			if (FSyntMemo == null) return;
			if ((FOptions & TUserStyleComboOptions.uscoIncludeUser) != 0 && FSyntMemo.UserStyles != null)
				for (int i = 0; i < FSyntMemo.UserStyles.Styles.Count; i++)
					Items.Add(FSyntMemo.UserStyles.Styles[i].DisplayName);
			if ((FOptions & TUserStyleComboOptions.uscoIncludeLexer) != 0 && FSyntMemo.SyntObj != null)
				for (int i = 0; i < FSyntMemo.SyntObj.Owner.Formats.Count; i++)
					Items.Add(FSyntMemo.SyntObj.Owner.Formats[i].DisplayName);
			if ((FOptions & TUserStyleComboOptions.uscoAutoWidth) != 0)
				for (int i = 0; i < Items.Count; i++)
					Width = System.Math.Max(Width, Canvas.TextWidth(Items.get_Strings(i)) + 24);
		}

		/// <summary>
		/// The list is read again each time the user comes to the combo or opens it.
		/// </summary>
		protected internal override void DoEnter()
		{
			UpdateItems();
			base.DoEnter();
		}

		protected internal override void DropDown()
		{
			UpdateItems();
			base.DropDown();
		}

		/// <summary>
		/// A picked style is applied to the memo's selection as a new user range.
		/// </summary>
		protected internal override void Select()
		{
			base.Select();
			if (FSyntMemo != null && ItemIndex >= 0)
				FSyntMemo.CreateUserRange(false, Items.get_Strings(ItemIndex), default);
		}

		protected internal override void Notification(Component AComponent, Borland.Vcl.Classes.TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == Borland.Vcl.Classes.TOperation.opRemove && AComponent == FSyntMemo) FSyntMemo = null;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class UserStylesComboFactory : Borland.Delphi.System.ClassReference
		{
			public static UserStylesComboFactory Instance = new UserStylesComboFactory();

			public UserStylesComboFactory() : base(typeof(TUserStylesCombo)) { }

			public virtual object CreateInstance(Component AOwner) { return new TUserStylesCombo(AOwner); }
		}

		static TUserStylesCombo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecStylesCombo.Unit).TypeHandle);
		}
	}
}
