using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using lorvoRo;

namespace prileTor
{
  /// <summary>
  /// Exports the text of a memo (all of it, the selection, or a custom range) as plain text, to a
  /// stream, a file or the clipboard. The RTF and HTML exporters change only the format.
  /// </summary>
  public class TPlainTextSyntExport : Component
  {
    internal TCustomSyntaxMemo FSyntMemo;
    internal TExportType FExportType;
    internal int FStartPos;
    internal int FEndPos;
    internal string FTitle;
    internal ChangeState FState;

    internal void SetSyntMemo([In] TCustomSyntaxMemo Value)
    {
      FSyntMemo = Value;
      FState.FChanged = true;
    }

    /// <summary>
    /// The exported part of the memo text.
    /// </summary>
    protected internal string GetExportText()
    {
      if (FSyntMemo == null)
        return "";
      string text = FSyntMemo.Lines.Text;
      int b = 0, e = text.Length;
      switch (FExportType)
      {
        case TExportType.etSelection:
          // A column block is its rows, each ending with a line break.
          if (FSyntMemo.SelectMode == TSyntSelectionMode.msColumn)
            return FSyntMemo.SelText;
          b = FSyntMemo.SelStart;
          e = b + FSyntMemo.SelLength;
          break;
        case TExportType.etCustom:
          b = FStartPos;
          e = FEndPos;
          break;
      }
      if (b < 0) b = 0;
      if (e > text.Length) e = text.Length;
      return e > b ? text.Substring(b, e - b) : "";
    }

    /// <summary>
    /// The exported text in this exporter's format.
    /// </summary>
    protected internal virtual string GetFormattedText()
    {
      return GetExportText();
    }

    public TPlainTextSyntExport(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      FExportType = TExportType.etAllText;
    }

    public void ExportSelection()
    {
      FExportType = TExportType.etSelection;
    }

    public void ExportAll()
    {
      FExportType = TExportType.etAllText;
    }

    public void ExportRange(int AStartPos, int AEndPos)
    {
      FExportType = TExportType.etCustom;
      FStartPos = AStartPos;
      FEndPos = AEndPos;
    }

    public void SaveToStream(TStream Stream)
    {
      byte[] data = Encoding.UTF8.GetBytes(GetFormattedText());
      Stream.Write(data, data.Length);
    }

    public void SaveToFile([In] string FileName)
    {
      System.IO.File.WriteAllText(FileName, GetFormattedText(), Encoding.UTF8);
    }

    public virtual void SaveToClipboard()
    {
      Borland.Vcl.Clipbrd.Unit.Clipboard().AsText = GetFormattedText();
      // A column block is marked so that a paste inserts it as a block.
      if (FExportType == TExportType.etSelection && FSyntMemo != null && FSyntMemo.SelectMode == TSyntSelectionMode.msColumn)
        evriLin.Unit.SetClipboardBlockType(2);
    }

    public TCustomSyntaxMemo SyntMemo
    {
      get { return FSyntMemo; }
      [param: In]
      set { SetSyntMemo(value); }
    }

    public TExportType ExportType { get { return FExportType; } set { FExportType = value; } }

    public string Title { get { return FTitle; } set { FTitle = value; } }

    static TPlainTextSyntExport()
    {
      RuntimeHelpers.RunClassConstructor(typeof(prileTor.Unit).TypeHandle);
    }
  }

  /// <summary>
  /// Exports as RTF; the text is escaped and line breaks become \par.
  /// </summary>
  public class TRTFSyntExport : TPlainTextSyntExport
  {
    public TRTFSyntExport(Component AOwner)
      : base(AOwner)
    {
    }

    protected internal override string GetFormattedText()
    {
      string text = GetExportText();
      StringBuilder sb = new StringBuilder();
      sb.Append("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fmodern Courier New;}}\\f0\\fs20 ");
      for (int i = 0; i < text.Length; i++)
      {
        char c = text[i];
        if (c == '\r') continue;
        if (c == '\n') sb.Append("\\par\r\n");
        else if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
        else if (c > 127) sb.Append("\\u").Append((int)(short)c).Append('?');
        else sb.Append(c);
      }
      sb.Append('}');
      return sb.ToString();
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class RtfExportFactory : ClassReference
    {
      public static RtfExportFactory Instance = new RtfExportFactory();

      public RtfExportFactory() : base(typeof(TRTFSyntExport)) { }

      public virtual object CreateInstance(Component AOwner) { return new TRTFSyntExport(AOwner); }
    }
  }

  /// <summary>
  /// Exports as an HTML page with the text in a pre block.
  /// </summary>
  public class THTMLSyntExport : TPlainTextSyntExport
  {
    public THTMLSyntExport(Component AOwner)
      : base(AOwner)
    {
    }

    protected internal override string GetFormattedText()
    {
      string text = GetExportText().Replace("\r\n", "\n");
      StringBuilder sb = new StringBuilder();
      sb.Append("<html>\r\n<head>\r\n<title>").Append(System.Net.WebUtility.HtmlEncode(FTitle ?? "")).Append("</title>\r\n</head>\r\n<body>\r\n<pre>");
      sb.Append(System.Net.WebUtility.HtmlEncode(text).Replace("\n", "\r\n"));
      sb.Append("</pre>\r\n</body>\r\n</html>\r\n");
      return sb.ToString();
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class HtmlExportFactory : ClassReference
    {
      public static HtmlExportFactory Instance = new HtmlExportFactory();

      public HtmlExportFactory() : base(typeof(THTMLSyntExport)) { }

      public virtual object CreateInstance(Component AOwner) { return new THTMLSyntExport(AOwner); }
    }
  }
}
