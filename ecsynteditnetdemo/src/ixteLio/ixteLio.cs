/*
 * Declares the interfaces, enumerations and delegate types that the editor, formatter and parser
 * units share. Each interface carries a fixed GUID, so its identity stays the same wherever it is
 * queried. TLineBreakBound is the flag-set form of TLineBreakPos.
 */
namespace ixteLio {
  using System;
  using System.Windows.Forms;
  using System.Windows.Forms;
  using System.Drawing.Drawing2D;
  using System.Collections.Generic;
  using Borland.Delphi;
  using Borland.Vcl;
  using ecLists;
  using evriLin;
  using ecsnStyleEdit;
  using ecSyntGramma;
  using ecZRegExpr;
  
  /// <summary>
  /// The GUID is the interface's identity for runtime queries, so changing it breaks every lookup
  /// that uses the old value.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("577542E6-7DCE-44C1-A014-C2DA8335AF0F")]
  public interface IlorvoRoClient {
    bool CaretPosChanged();
  }
  
  [System.Runtime.InteropServices.GuidAttribute("359632FE-CC0F-463F-B9CC-2F40F292DE40")]
  public interface IecTextClient {
    void TextChanged(object Sender, int Pos, int Count, int LineChange);
  }
  
  [System.Runtime.InteropServices.GuidAttribute("C482008B-E5A0-4732-BA89-2230E1952221")]
  public interface IecExternalFormatter {
    int GetStyleList(int CurPos, TList List);
    void AnalyzeToPos(int APos);
  }
  
  [System.Runtime.InteropServices.GuidAttribute("045EAD6D-5584-4A60-849E-6B8994AA5B8F")]
  public interface IecSyntClient {
    void FormatChanged();
    void Finished();
  }
  
  [System.Runtime.InteropServices.GuidAttribute("5C76D1AD-6D9D-469B-8380-6B448086B722")]
  public interface IlorvoRoPlugIn {
    bool HandleKeyStroke(TShortCut AShortCut);
    bool HandleMouse(TMouseButton Button, TShiftState Shift, int X, int Y);
    /// <summary>
    /// Cursor is passed by reference, so a plug-in can replace the cursor that the caller would
    /// otherwise use.
    /// </summary>
    void UpdateCursor(int X, int Y, TShiftState Shift, ref TCursor Cursor);
  }
  
  public enum TVertAlignment : byte {
    vaTop,
    vaCenter,
    vaBottom,
  }
  
  public enum TBorderLineType : byte {
    blNone,
    blSolid,
    blDash,
    blDot,
    blDashDot,
    blDashDotDot,
    blSolid2,
    blSolid3,
    blWavyLine,
    blDouble,
  }
  
  public enum THighlightPos : byte {
    cpAny,
    cpBound,
    cpBoundTag,
    cpRange,
    cpBoundTagBegin,
    cpOutOfRange,
  }
  
  public enum TDynamicHighlight : byte {
    dhNone,
    dhBound,
    dhRangeNoBound,
    dhRange,
  }
  
  public delegate void TSyntItemChanged(Borland.Vcl.TCollection Sender, TSyntCollectionItem Item);
  
  public enum TFormatType : byte {
    ftCustomFont,
    ftFontAttr,
    ftColor,
    ftBackGround,
  }
  
  public delegate TSyntMemoStrings TGetTextSource();
  public delegate void TMouseClickEvent(int TokenIndex, TMouseButton Button, TShiftState Shift);
  public enum TLineBreakPos : byte {
    lbTop,
    lbBottom,
  }
  
  /// <summary>
  /// Each flag is 1 shifted by the matching TLineBreakPos position: lbTop is 1, lbBottom is 2, and
  /// both together are 3.
  /// </summary>
  [System.Serializable]
  [System.FlagsAttribute]
  [Borland.Delphi.TSetElementTypeAttribute(typeof(TLineBreakPos))]
  public enum TLineBreakBound : byte {
    lbTop = 1,
    lbBottom = 2,
  }
  
  public enum TTagBlockType : byte {
    btTagDetect,
    btLineBreak,
    btRangeStart,
    btRangeEnd,
  }
  
  public enum TTagConditionType : byte {
    tcEqual,
    tcNotEqual,
    tcMask,
    tcSkip,
  }
  
  /// <summary>
  /// MatchLen is passed by reference, so the handler can change it and the caller reads the new
  /// value after the call returns.
  /// </summary>
  public delegate void TOnMatchToken(object Sender, TParserResults Client, string Text, int APos, ref int MatchLen);
}
