/*
 * The static constructor calls InitReplaceDlgUnit once, before the class is first used.
 */
namespace ecFReplDlg.Units;

public sealed class ecFReplDlg
{
    static ecFReplDlg()
    {
        InitReplaceDlgUnit();
    }

    public static void InitReplaceDlgUnit()
    {
    }

    private sealed class ReplaceTextRefs
    {
        public static TReplaceTextDlg TReplaceTextDlg;
    }
}
