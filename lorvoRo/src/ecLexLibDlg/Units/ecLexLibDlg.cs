/*
 * Opens a modal dialog on the passed TSyntaxManager itself rather than on a copy, so edits reach
 * LexerLib directly. The finally block always frees the dialog.
 */
using Borland.Vcl;
using ixteLio;

namespace ecLexLibDlg.Units;

public sealed class ecLexLibDlg
{
    static ecLexLibDlg()
    {
        InitLexLibDlgUnit();
    }

    public static bool CustomizeLexerLib(TSyntaxManager LexerLib)
    {
        bool result;
        TLexerLibraryDlg tLexerLibraryDlg = new TLexerLibraryDlg(null);
        try
        {
            tLexerLibraryDlg.FLexLib = LexerLib;
            tLexerLibraryDlg.ShowModal();
            // ShowModal's return value is discarded, so the method returns true unless an
            // exception propagates.
            result = true;
        }
        finally
        {
            tLexerLibraryDlg.Free();
        }
        return result;
    }

    public static void InitLexLibDlgUnit()
    {
    }

    private sealed class LexerLibRefs
    {
        public static TLexerLibraryDlg TLexerLibraryDlg;
    }
}
