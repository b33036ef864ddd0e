using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.Forms;

namespace ecActRes
{
	/// <summary>
	/// Resource module of the editor actions: supplies the default captions, shortcuts and images
	/// of newly created actions.
	/// </summary>
	public class TSyntEditActions : TDataModule
	{
		public TSyntEditActions(Component AOwner)
			: base(AOwner)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SyntEditActionsFactory : Borland.Delphi.System.ClassReference
		{
			public static SyntEditActionsFactory Instance = new SyntEditActionsFactory();

			public SyntEditActionsFactory() : base(typeof(TSyntEditActions)) { }

			public virtual object CreateInstance(Component AOwner) { return new TSyntEditActions(AOwner); }
		}

		static TSyntEditActions()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecActRes.Unit).TypeHandle);
		}
	}
}
