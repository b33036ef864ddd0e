/*
 * Declares the factory objects for the key-map command classes. Each factory's static constructor
 * makes one shared instance, then runs the static constructor of the class it builds. Each
 * instance constructor records that class's type handle. The command factory derives from the
 * override-key factory and links to its shared instance, matching the class inheritance, and each
 * CreateInstance calls the parameterless constructor.
 */
namespace ecKeyMap
{
	[Borland.Delphi.TUnitNameAttribute("ecKeyMap")]
	public partial class TecCommands : System.IDisposable
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CommandsFactory : Borland.Delphi.ObjectClass
		{
			public CommandsFactory()
			{
				base.FInstanceTypeHandle = typeof(TecCommands).TypeHandle;
			}

			static CommandsFactory()
			{
				rt = new TecCommands.CommandsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TecCommands).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TecCommands();
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("ecKeyMap")]
	public partial class TecCommand : TecOverKey
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CommandFactory : TecOverKey.OverKeyFactory
		{
			public CommandFactory()
			{
				// The base OverKeyFactory constructor has already set the handle to TecOverKey, so
				// this line must come after it to point the factory at TecCommand instead.
				base.FInstanceTypeHandle = typeof(TecCommand).TypeHandle;
				FClassParent = TecOverKey.OverKeyFactory.rv;
			}

			static CommandFactory()
			{
				ru = new TecCommand.CommandFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TecCommand).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TecCommand();
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("ecKeyMap")]
	public partial class TecOverKey
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class OverKeyFactory : Borland.Delphi.ObjectClass
		{
			public OverKeyFactory()
			{
				base.FInstanceTypeHandle = typeof(TecOverKey).TypeHandle;
			}

			static OverKeyFactory()
			{
				rv = new TecOverKey.OverKeyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TecOverKey).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TecOverKey();
			}
		}
	}
}
