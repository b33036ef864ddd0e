using ixteLio;

namespace ecCustDlg
{
	public partial class TCustomSyntDlg
	{
		/// <summary>
		/// The dialog's working copy of the analyzer: CustomizeHighlightingStyles assigns the
		/// caller's analyzer into it and copies it back only on OK.
		/// </summary>
		internal TSyntAnalyzer FSynt;
	}
}
