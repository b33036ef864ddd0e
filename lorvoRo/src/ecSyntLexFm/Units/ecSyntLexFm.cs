/*
 * Edits a lexer through a modal dialog that works on a copy in FSynt and also holds the original
 * in FEditSynt. The copy is written back only when ShowModal returns 1, and the dialog is freed
 * either way. EnableEdit only sets a control's Enabled flag.
 */
using Borland.Vcl;
using ixteLio;

namespace ecSyntLexFm.Units;

public sealed class ecSyntLexFm
{
    internal static bool Toke_Rule;
    static ecSyntLexFm()
    {
        // Toke_Rule is reset before the init hook runs.
        Toke_Rule = false;
        InitSyntLexFmUnit();
    }

    public static bool CustomizeLexer(TSyntAnalyzer SyntAnal)
    {
        bool result;
        TSyntLexerDlg tSyntLexerDlg = new TSyntLexerDlg(null);
        try
        {
            tSyntLexerDlg.FSynt.Assign(SyntAnal);
            tSyntLexerDlg.FEditSynt = SyntAnal;
            result = tSyntLexerDlg.ShowModal() == 1;
            if (result)
            {
                SyntAnal.Assign(tSyntLexerDlg.FSynt);
            }
        }
        finally
        {
            tSyntLexerDlg.Free();
        }
        return result;
    }

    internal static void EnableEdit(TControl Edit, bool En)
    {
        Edit.Enabled = En;
    }

    public static void InitSyntLexFmUnit()
    {
    }

    private sealed class LexerDlgRefs
    {
        public static TSyntLexerDlg TSyntLexerDlg;
    }
}
