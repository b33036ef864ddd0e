/*
 * The static constructor calls InitColEditUnit once. The nested class declares a static field of
 * type TSyntColFrame.
 */
using ixteLio;

namespace ecsnColEdit.Units;

public sealed class ecsnColEdit
{
    static ecsnColEdit()
    {
        InitColEditUnit();
    }

    public static void InitColEditUnit()
    {
    }

    private sealed class ColEditRefs
    {
        public static TSyntColFrame TSyntColFrame;
    }
}
