/*
 * Shows a modal dialog that edits highlighting styles on a copy of Synt. The edits are copied back
 * only when ShowModal returns 1, and the finally block frees the dialog in every case.
 */
using Borland.Vcl;
using ixteLio;

namespace ecCustDlg.Units;

public sealed class ecCustDlg
{
    static ecCustDlg()
    {
        InitCustDlgUnit();
    }

    public static bool CustomizeHighlightingStyles(TSyntAnalyzer Synt)
    {
        bool result;
        TCustomSyntDlg tCustomSyntDlg = new TCustomSyntDlg(null);
        try
        {
            // Working on a copy keeps Synt unchanged when the dialog is not confirmed.
            tCustomSyntDlg.FSynt.Assign(Synt);
            result = tCustomSyntDlg.ShowModal() == 1;
            if (result)
            {
                Synt.Assign(tCustomSyntDlg.FSynt);
            }
        }
        finally
        {
            tCustomSyntDlg.Free();
        }
        return result;
    }

    public static void InitCustDlgUnit()
    {
    }

    private sealed class SyntDlgRefs
    {
        public static TCustomSyntDlg TCustomSyntDlg;
    }
}
