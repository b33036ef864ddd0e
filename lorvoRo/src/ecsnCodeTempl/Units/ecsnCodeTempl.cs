/*
 * The static constructor calls InitCodeTemplUnit once. The nested class declares a static field of
 * type TSyntCodeTemplFrame.
 */
using ixteLio;

namespace ecsnCodeTempl.Units;

public sealed class ecsnCodeTempl
{
    static ecsnCodeTempl()
    {
        InitCodeTemplUnit();
    }

    public static void InitCodeTemplUnit()
    {
    }

    private sealed class CodeTemplRefs
    {
        public static TSyntCodeTemplFrame TSyntCodeTemplFrame;
    }
}
