/*
 * The static constructor calls InitSyntDlgUnit once. The nested class declares static fields of
 * TSearchOption, TSearchOptions and TOnFindEvent.
 */
namespace ecSyntDlg.Units;

public sealed class ecSyntDlg
{
    static ecSyntDlg()
    {
        InitSyntDlgUnit();
    }

    public static void InitSyntDlgUnit()
    {
    }

    private sealed class SearchOptionRefs
    {
        public static TSearchOption TSearchOption;

        public static TSearchOptions TSearchOptions;

        public static TOnFindEvent TOnFindEvent;
    }
}
