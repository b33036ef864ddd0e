/*
 * Enumerations and a click delegate for a data navigator: its buttons, a flag set of buttons,
 * glyph states, button style flags and drop-down alignment.
 */
using System;
using Borland.Delphi.System;

namespace Borland.Vcl.DBCtrls
{
	public enum NavButtonStyleKind : byte
	{
		nsAllowTimer,
		nsFocusRect
	}

	public delegate void ENavClick(System.Object Sender, TNavigateBtn Button);

	/// <summary>
	/// This is backed by ushort because TNavigateBtn has ten members; nbRefresh has ordinal 9, and
	/// 1 &lt;&lt; 9 = 512 is too large for a byte.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TNavigateBtn))]
	public enum TButtonSet : ushort
	{
		nbFirst = 1<<(int)TNavigateBtn.nbFirst,
		nbPrior = 1<<(int)TNavigateBtn.nbPrior,
		nbNext = 1<<(int)TNavigateBtn.nbNext,
		nbLast = 1<<(int)TNavigateBtn.nbLast,
		nbInsert = 1<<(int)TNavigateBtn.nbInsert,
		nbDelete = 1<<(int)TNavigateBtn.nbDelete,
		nbEdit = 1<<(int)TNavigateBtn.nbEdit,
		nbPost = 1<<(int)TNavigateBtn.nbPost,
		nbCancel = 1<<(int)TNavigateBtn.nbCancel,
		nbRefresh = 1<<(int)TNavigateBtn.nbRefresh
	}

	public enum TDropDownAlign : byte
	{
		daLeft = 0,
		daRight,
		daCenter
	}

	[Serializable, Flags]
	public enum TNavButtonStyle : byte
	{
		/// <summary>
		/// The bits come from NavButtonStyleKind ordinals, giving nsAllowTimer 1 and nsFocusRect 2,
		/// or 3 for both.
		/// </summary>
		nsAllowTimer = 1<<(int)NavButtonStyleKind.nsAllowTimer,
		nsFocusRect = 1<<(int)NavButtonStyleKind.nsFocusRect
	}

	public enum TNavGlyph : byte
	{
		ngEnabled = 0,
		ngDisabled
	}

	public enum TNavigateBtn : byte
	{
		nbFirst = 0,
		nbPrior,
		nbNext,
		nbLast,
		nbInsert,
		nbDelete,
		nbEdit,
		nbPost,
		nbCancel,
		nbRefresh
	}
}
