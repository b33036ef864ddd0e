/*
 * Defines the search options and the find callback. TSearchOption names each option by its
 * position. TSearchOptions holds the same names as bit flags, each equal to 1 shifted left by that
 * position. For example, case-sensitive plus backward is 1 | 4 = 5.
 */
namespace ecSyntDlg {
  using System;
  using System.Windows.Forms;
  using System.Windows.Forms;
  using System.Drawing.Drawing2D;
  using Borland.Delphi;
  using Borland.Vcl;
  using ecLists;
  using evriLin;
  using ecBaseEditor;
  using ixteLio;
  
  public enum TSearchOption : byte {
    ftCaseSensitive,
    ftWholeWordOnly,
    ftBackward,
    ftSelectedText,
    ftEntireScope,
    ftRegularExpr,
    ftPromtOnReplace,
    ftReplaceTemplate,
  }
  
  [System.Serializable]
  [System.FlagsAttribute]
  [Borland.Delphi.TSetElementTypeAttribute(typeof(TSearchOption))]
  public enum TSearchOptions : byte {
    ftCaseSensitive = 1,
    ftWholeWordOnly = 2,
    ftBackward = 4,
    ftSelectedText = 8,
    ftEntireScope = 16,
    ftRegularExpr = 32,
    ftPromtOnReplace = 64,
    ftReplaceTemplate = 128,
  }
  
  /// <summary>
  /// StartPos and EndPos bound the found text; a handler sets Accept to false to reject it.
  /// </summary>
  public delegate void TOnFindEvent(object Sender, int StartPos, int EndPos, ref bool Accept);
}
