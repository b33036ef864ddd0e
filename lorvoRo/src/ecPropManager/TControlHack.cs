/*
 * Provides the factory object for TControlHack. Its static constructor creates one shared factory
 * and runs TControlHack's static constructor, and its instance constructor sets the type handle
 * and links to the base control factory.
 */
namespace ecPropManager
{
	internal partial class TControlHack : Borland.Vcl.TControl
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ControlHackFactory : Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255
		{
			public ControlHackFactory()
			{
				base.FInstanceTypeHandle = typeof(TControlHack).TypeHandle;
				FClassParent = Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255.__nb235c1e93c71e7796b98d39c;
			}

			static ControlHackFactory()
			{
				rs = new TControlHack.ControlHackFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TControlHack).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TControlHack(AOwner);
			}
		}
	}
}
