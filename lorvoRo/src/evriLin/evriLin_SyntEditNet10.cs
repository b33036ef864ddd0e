/*
 * Declares factory objects for the TSyntMemoStrings and TzStringList string-list classes. Each
 * static constructor creates and stores one shared factory, then runs the built class's static
 * constructor. Each instance constructor records the class's type handle and links to the shared
 * object of the base string-list factory, and CreateInstance calls the parameterless constructor.
 */
namespace evriLin
{
	[Borland.Delphi.TUnitNameAttribute("evriLin")]
	public partial class TSyntMemoStrings : Borland.Vcl.TStrings, System.IDisposable
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SyntMemoStringsFactory : Borland.Vcl.TStrings.__ndff25befea2e956425b51f52
		{
			public SyntMemoStringsFactory()
			{
				base.FInstanceTypeHandle = typeof(TSyntMemoStrings).TypeHandle;
				FClassParent = Borland.Vcl.TStrings.__ndff25befea2e956425b51f52.__nb235c1e93c71e7796b98d39c;
			}

			static SyntMemoStringsFactory()
			{
				rd = new TSyntMemoStrings.SyntMemoStringsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntMemoStrings).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TSyntMemoStrings();
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("evriLin")]
	public partial class TzStringList : Borland.Vcl.TStringList
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class StringListFactory : Borland.Vcl.TStringList.__nc06299aa81f37dc9f40982cd
		{
			public StringListFactory()
			{
				// This overrides the handle set by the base factory constructor, which C# runs
				// before this body.
				base.FInstanceTypeHandle = typeof(TzStringList).TypeHandle;
				FClassParent = Borland.Vcl.TStringList.__nc06299aa81f37dc9f40982cd.__nb235c1e93c71e7796b98d39c;
			}

			static StringListFactory()
			{
				re = new TzStringList.StringListFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TzStringList).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TzStringList();
			}
		}
	}
}
