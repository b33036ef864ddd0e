using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using ixteLio;
using lorvoRo;

namespace ecsnCodeTempl
{
	/// <summary>
	/// Frame editing a list of code templates. SyntaxMemo2 shows the template code; its owner may
	/// give it an analyzer so the code is highlighted.
	/// </summary>
	public partial class TSyntCodeTemplFrame : TFrame
	{
		public TSyntaxMemo SyntaxMemo2;

		internal TCodeTemplates FTemplates;

		internal void SetTemplates([In] TCodeTemplates Value)
		{
			FTemplates = Value;
		}

		static TSyntCodeTemplFrame()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecsnCodeTempl.Unit).TypeHandle);
		}

		public TSyntCodeTemplFrame(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// The edited templates. The frame works on the collection it is given, without a copy.
		/// </summary>
		[Browsable(false)]
		public TCodeTemplates Templates
		{
			get { return FTemplates; }
			set { SetTemplates(value); }
		}
	}
}
