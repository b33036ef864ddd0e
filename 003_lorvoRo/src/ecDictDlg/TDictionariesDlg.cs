using System.ComponentModel;
using Borland.Vcl.Forms;
using ecSpell;

namespace ecDictDlg
{
	/// <summary>
	/// Dialog listing the word lists of a dictionary.
	/// </summary>
	public class TDictionariesDlg : TForm
	{
		internal TecDictionary FDictionary;

		public TDictionariesDlg(Component AOwner)
			: base(AOwner)
		{
		}

		public TecDictionary Dictionary
		{
			get { return FDictionary; }
			set { FDictionary = value; }
		}
	}
}
