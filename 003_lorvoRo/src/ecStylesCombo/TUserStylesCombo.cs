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

		public TCustomSyntaxMemo SyntMemo { get { return FSyntMemo; } set { FSyntMemo = value; } }

		public TUserStyleComboOptions Options { get { return FOptions; } set { FOptions = value; } }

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
