/*
 * Search options come as a positional enum and a byte Flags enum whose bits match those positions,
 * from ftCaseSensitive=1 to ftReplaceTemplate=0x80, filling all eight bits.
 */
using System;
using System.Windows.Forms;

namespace ecSyntDlg
{
public enum TSearchOption : byte
{
    ftCaseSensitive, ftWholeWordOnly, ftBackward, ftSelectedText,
    ftEntireScope, ftRegularExpr, ftPromtOnReplace, ftReplaceTemplate
}

[Flags, Serializable]
public enum TSearchOptions : byte
{
    ftCaseSensitive = 1, ftWholeWordOnly = 2, ftBackward = 4, ftSelectedText = 8,
    ftEntireScope = 0x10, ftRegularExpr = 0x20, ftPromtOnReplace = 0x40, ftReplaceTemplate = 0x80
}

/// <summary>
/// The found range comes as StartPos and EndPos, and Accept is by ref so the handler can change it.
/// </summary>
public delegate void TOnFindEvent(Object Sender, int StartPos, int EndPos, ref bool Accept);
}
