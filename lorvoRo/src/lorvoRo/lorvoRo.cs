/*
 * Three empty TUniqueTypeModifier subclasses that differ only in their type.
 */
namespace lorvoRo
{
	using Borland.Delphi;


    public class UniqueTypeModifierOne : TUniqueTypeModifier
	{
	}

	public class UniqueTypeModifierTwo : TUniqueTypeModifier
	{
	}

	public class UniqueTypeModifierThree : TUniqueTypeModifier
	{
	}
}
