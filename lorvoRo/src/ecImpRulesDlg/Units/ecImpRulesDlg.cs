/*
 * The static constructor calls InitImpRulesDlgUnit once. The nested class declares static fields
 * of types TecCollectionType and TImportRules.
 */
using ixteLio;

namespace ecImpRulesDlg.Units;

public sealed class ecImpRulesDlg
{
    static ecImpRulesDlg()
    {
        InitImpRulesDlgUnit();
    }

    public static void InitImpRulesDlgUnit()
    {
    }

    private sealed class ImportRulesRefs
    {
        public static TecCollectionType TecCollectionType;

        public static TImportRules TImportRules;
    }
}
