/*
 * The static constructor calls InitFindTextDlgUnit once, before the class is first used.
 */
namespace ecFTextDlg.Units;

public sealed class ecFTextDlg
{
    static ecFTextDlg()
    {
        InitFindTextDlgUnit();
    }

    public static void InitFindTextDlgUnit()
    {
    }

    private sealed class FindTextRefs
    {
        public static TFindTextDlg TFindTextDlg;
    }
}
