/*
 * Declares shared event delegate signatures, byte-backed enumerations and small field-grouping
 * structs that the editor units in several namespaces refer to. None of these types contains
 * executable logic. Two of the enums are flag sets whose bit values mirror the ordinals of a
 * companion base enum, so each pair has to be edited together.
 */
using ecAutoReplace.Units;
using ecLists.Units;
using lorvoRo.Units;
using ecSpell.Units;
using System;
using System.ComponentModel;
using System.Reflection;
using Borland.Vcl;
using ecUnicodeCommon;
using ecAutoReplace;
using ecPropManager;
using ecExtHighlight;

using Borland.Delphi;
using System.Runtime.InteropServices;

namespace ecAutoReplace
{
    /// <summary>
    /// Accept is passed by reference, so a value a handler assigns to it is visible to the invoker
    /// once the delegate returns.
    /// </summary>
    public delegate void TOnAutoReplaceEvent(string AWord, string AReplace, ref bool Accept);
}

namespace prileTor
{
	/// <summary>
	/// LayoutKind.Auto lets the runtime reorder these fields, so structs declared this way cannot
	/// be marshaled to unmanaged code and must only be used from managed code.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct ExportState
	{
		public bool FChanged;
	}

	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct ExportColorState
	{
		public TColor FBack;
	}

	/// <summary>
	/// Byte-backed with explicit values 0 to 2, so stored or streamed values stay stable only if
	/// existing members keep their numbers.
	/// </summary>
	public enum TExportType : byte
	{
		etCustom = 0,
		etAllText = 1,
		etSelection = 2,
	}
}

namespace ecImpRulesDlg
{
	/// <summary>
	/// Member names are kept exactly as declared, including SubLexerRulers; renaming one breaks
	/// code that refers to it by name.
	/// </summary>
	public enum TecCollectionType : byte
	{
		ctNotDefined = 0,
		ctStyles = 1,
		ctParserRules = 2,
		ctRangeRules = 3,
		SubLexerRulers = 4,
	}
}

namespace ecLists
{
	/// <summary>
	/// The comparison receives the list, an index into it and a key, and reports its outcome as an
	/// int.
	/// </summary>
	public delegate int TCompareProc(TList List, int Index, int Key);
}

namespace ecPageSetup
{
	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct PageSetupControls
	{
		public TEdit cur;
	}
}

namespace selnoRo
{
	/// <summary>
	/// Each ordinal here is a bit position in TCodeTemplateOptions: the flag value is 1 shifted
	/// left by the ordinal, so ctDisplayDesc at 4 maps to 16 and ctRightDesc at 6 maps to 64.
	/// </summary>
	public enum CodeTemplateFlagBase : byte
	{
		ctIncludeOwn = 0,
		ctIncludeLexer = 1,
		ctEnableSearch = 2,
		ctDisplayShortCut = 3,
		ctDisplayDesc = 4,
		ctDisablePopup = 5,
		ctRightDesc = 6,
	}

	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct AutoCompleteLayout
	{
		public bool IsSel;
		public int ColumnIdx;
		public int ColumnSize;
		public TSize Result;
		public string S;
		public int K;
		public int I;
		public bool DoDraw;
		public TRect Rect;
	}

	public delegate void TAfterAutoComplete(object Sender, string Item);

	public enum TAutoCompleteSort : byte
	{
		asNone = 0,
		asItems = 1,
		asDisplayItems = 2,
	}

	/// <summary>
	/// Item is passed by reference, so a handler can replace the item text before it is used.
	/// </summary>
	public delegate void TBeforeAutoComplete(object Sender, ref string Item);

	/// <summary>
	/// Seven single-bit values that combine with bitwise OR; all of them together give 127, which
	/// still fits the byte base type.
	/// </summary>
	[FlagsAttribute]
	[Serializable]
	[TSetElementTypeAttribute(typeof(selnoRo.CodeTemplateFlagBase))]
	public enum TCodeTemplateOptions : byte
	{
		ctIncludeOwn = 1,
		ctIncludeLexer = 2,
		ctEnableSearch = 4,
		ctDisplayShortCut = 8,
		ctDisplayDesc = 16,
		ctDisablePopup = 32,
		ctRightDesc = 64,
	}

	/// <summary>
	/// StartPos is passed by reference so a handler can move the start position it was given.
	/// </summary>
	public delegate void TDefineStartPosition(object Sender, ref TPoint StartPos);

	public delegate void TGetAutoCompleteList(object Sender, TPoint Pos, TStrings List, TStrings Display);

	public delegate void TGetParamsEvent(object Sender, string FuncName, int Pos);
}

namespace ecPrint
{
	/// <summary>
	/// ForceNewPage is passed by reference; a handler sets it to request a page break for the
	/// described line.
	/// </summary>
	public delegate void TOnForceNewPage(object Sender, TRect PrintRect, int Line, int LineHeight, int LineTop, ref bool ForceNewPage);

	public enum TPreviewZoomMode : byte
	{
		zmCustom = 0,
		zmPageWidth = 1,
		zmWholePage = 2,
	}

	public enum TPrintUnits : byte
	{
		puMM = 0,
		puCM = 1,
		puInch = 2,
		puThousandthsOfInches = 3,
	}

	public enum TecPrintSide : byte
	{
		psHeader = 0,
		psFooter = 1,
		psLineLeft = 2,
		psLineRight = 3,
	}
}

namespace ecPropManager
{
	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct PropertyEnumState
	{
		public object Source;
		public bool IsFirst;
		public Component Root;
	}
	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct PropProcState
	{
		public ecPropManager.TEnumPropProc Proc;
	}
	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct PropListState
	{
		public TStrings List;
	}

	public delegate void TEnumPropProc(object Source, MemberInfo PInfo, string PropPath);

	/// <summary>
	/// Byte-backed with explicit values 0 to 5; the numbers are what gets compared or stored, not
	/// the names.
	/// </summary>
	public enum TecRegKey : byte
	{
		rkCurrentUser = 0,
		rkLocalMachine = 1,
		rkCurrentConfig = 2,
		rkClassesRoot = 3,
		rkUsers = 4,
		rkDynData = 5,
	}
}

namespace ecSpell
{
	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct TextCheckState
	{
		public string AText;
		public int N;
	}

	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct DictionaryLoadState
	{
		public evriLin.TzStringList WordList;
		public TIniFile ini;
	}

	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct SpellIniState
	{
		public TIniFile ini;
	}

	public delegate void TCheckTextEvent(object Sender, string AText, int AStart, int AEnd);

	public delegate void TCheckWordEvent(object Sender, string AWord, ref bool Valid);
}

namespace evriLin
{
	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct FilerHolder
	{
		public TFiler Filer;
	}
	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct StreamHolder
	{
		public TStream Stream;
	}
	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct SearchState
	{
		public string SubStr;
		public string Text;
		public bool IgnoreCase;
	}

	public delegate void TTextChangedEvent(object Sender, int Pos, int Count, int LineChange);

	public enum TTextCoding : byte
	{
		tcAnsi = 0,
		tcUnicode = 1,
		tcSwapUnicode = 2,
		tcUTF8 = 3,
	}

	public enum TTextFormat : byte
	{
		tfDefault = 0,
		tfCR_NL = 1,
		tfCR = 2,
		tfNL = 3,
	}
}

namespace ecStylesCombo
{
	public enum UserStyleComboFlag : byte
	{
		uscoIncludeLexer = 0,
		uscoIncludeUser = 1,
		uscoNoEdit = 2,
		uscoAutoWidth = 3,
		uscoStyledItems = 4,
	}

	/// <summary>
	/// Five single-bit flags matching the ordinals of UserStyleComboFlag (uscoStyledItems at
	/// ordinal 4 gives 16); all set together give 31.
	/// </summary>
	[FlagsAttribute]
	[Serializable]
	[TSetElementTypeAttribute(typeof(ecStylesCombo.UserStyleComboFlag))]
	public enum TUserStyleComboOptions : byte
	{
		uscoIncludeLexer = 1,
		uscoIncludeUser = 2,
		uscoNoEdit = 4,
		uscoAutoWidth = 8,
		uscoStyledItems = 16,
	}
}

namespace ixteLio
{
	/// <summary>
	/// Unspecified is 0, which is also the default value of any uninitialized field of this type.
	/// </summary>
	public enum SyntaxTokenKind : byte
	{
		Unspecified = 0,
	}

	[StructLayoutAttribute(LayoutKind.Auto)]
	internal struct SourceToken
	{
		public string Source;
		public ixteLio.TSyntToken Token;
	}
}
