/*
 * Internal records for a regular expression's modifiers, length and text, plus a flag.
 */
namespace ecZRegExpr
{
internal struct RegexPattern
{
    public int Modifiers;
    public int Len;
    public string Expression;
}

internal struct FlagState
{
    public bool Enabled;
}
}
