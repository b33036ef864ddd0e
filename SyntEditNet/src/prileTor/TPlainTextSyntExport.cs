using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;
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
    internal BackColorState FBackState;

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
      // A column block is its rows, each ending with a line break.
      if (FExportType == TExportType.etSelection && FSyntMemo.SelectMode == TSyntSelectionMode.msColumn)
        return FSyntMemo.SelText;
      int exportStart, exportEnd;
      string text = GetExportBounds(out exportStart, out exportEnd);
      return exportEnd > exportStart ? text.Substring(exportStart, exportEnd - exportStart) : "";
    }

    /// <summary>
    /// The memo text and the bounds of its exported part.
    /// </summary>
    internal string GetExportBounds(out int b, out int e)
    {
      string text = FSyntMemo.Lines.Text;
      b = 0; e = text.Length;
      switch (FExportType)
      {
        case TExportType.etSelection:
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
      return text;
    }

    /// <summary>
    /// Calls Run for each piece of the exported text in one style, with the font and background
    /// the memo's styles give it there (as when printing: default style, analyzer ranges and
    /// tokens, user ranges). FBack is the memo's own background, which formats leave implicit.
    /// A column block has no text positions and goes as one unstyled piece.
    /// </summary>
    internal void ForEachStyleRun(Action<string, TFont, TColor> Run)
    {
      TCanvas canvas = new TCanvas();
      FBackState.FBack = FSyntMemo == null ? Borland.Vcl.Graphics.Unit.clWhite : FSyntMemo.Color;
      if (FSyntMemo == null || (FExportType == TExportType.etSelection && FSyntMemo.SelectMode == TSyntSelectionMode.msColumn))
      {
        if (FSyntMemo != null) canvas.Font = FSyntMemo.Font;
        Run(GetExportText(), canvas.Font, FBackState.FBack);
        return;
      }
      int pos, exportEnd, start = -1;
      string text = GetExportBounds(out pos, out exportEnd);
      // Neighbouring pieces that look the same go as one.
      TFont font = new TFont();
      TColor back = FBackState.FBack;
      while (pos < exportEnd)
      {
        int next = FSyntMemo.SetCanvasAtPos(canvas, pos);
        if (next <= pos || next > exportEnd) next = exportEnd;
        if (start == -1 || font.Name != canvas.Font.Name || font.Size != canvas.Font.Size || font.Color != canvas.Font.Color
            || font.Style != canvas.Font.Style || back != canvas.Brush.Color)
        {
          if (start != -1) Run(text.Substring(start, pos - start), font, back);
          start = pos;
          font.Assign(canvas.Font);
          back = canvas.Brush.Color;
        }
        pos = next;
      }
      if (start != -1) Run(text.Substring(start, exportEnd - start), font, back);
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
  /// Exports as RTF with the colours and font attributes of the memo's styles; the text is
  /// escaped and line breaks become \par.
  /// </summary>
  public class TRTFSyntExport : TPlainTextSyntExport
  {
    public TRTFSyntExport(Component AOwner)
      : base(AOwner)
    {
    }

    protected internal override string GetFormattedText()
    {
      // Each style run sets its colours (from a colour table) and font attributes.
      System.Collections.Generic.List<int> colors = new System.Collections.Generic.List<int>();
      StringBuilder body = new StringBuilder();
      ForEachStyleRun((text, font, back) =>
      {
        int foreIdx = ColorIndex(colors, font.Color), backIdx = ColorIndex(colors, back);
        body.Append("{\\cf").Append(foreIdx).Append("\\highlight").Append(backIdx).Append("\\cb").Append(backIdx);
        if ((font.Style & TFontStyles.fsBold) != 0) body.Append("\\b");
        if ((font.Style & TFontStyles.fsItalic) != 0) body.Append("\\i");
        if ((font.Style & TFontStyles.fsUnderline) != 0) body.Append("\\ul");
        if ((font.Style & TFontStyles.fsStrikeOut) != 0) body.Append("\\strike");
        body.Append(' ');
        for (int i = 0; i < text.Length; i++)
        {
          char c = text[i];
          if (c == '\r') continue;
          if (c == '\n') body.Append("\\par\r\n");
          else if (c == '\\' || c == '{' || c == '}') body.Append('\\').Append(c);
          else if (c > 127) body.Append("\\u").Append((int)(short)c).Append('?');
          else body.Append(c);
        }
        body.Append('}');
      });
      StringBuilder sb = new StringBuilder();
      string face = FSyntMemo != null ? FSyntMemo.Font.Name : "Courier New";
      sb.Append("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fmodern ").Append(face).Append(";}}\r\n{\\colortbl ;");
      foreach (int rgb in colors)
        sb.Append("\\red").Append(rgb & 0xFF).Append("\\green").Append((rgb >> 8) & 0xFF).Append("\\blue").Append((rgb >> 16) & 0xFF).Append(';');
      sb.Append("}\r\n\\f0\\fs").Append(FSyntMemo != null ? FSyntMemo.Font.Size * 2 : 20).Append(' ');
      sb.Append(body).Append('}');
      return sb.ToString();
    }

    /// <summary>
    /// The 1-based colour table index of Color, added when new.
    /// </summary>
    static int ColorIndex(System.Collections.Generic.List<int> Colors, TColor Color)
    {
      int rgb = Borland.Vcl.Graphics.Unit.ColorToRGB(Color);
      int i = Colors.IndexOf(rgb);
      if (i == -1) { Colors.Add(rgb); i = Colors.Count - 1; }
      return i + 1;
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
  /// Exports as an HTML page with the text in a pre block, each style run a coloured span.
  /// </summary>
  public class THTMLSyntExport : TPlainTextSyntExport
  {
    public THTMLSyntExport(Component AOwner)
      : base(AOwner)
    {
    }

    protected internal override string GetFormattedText()
    {
      // The page takes the memo's background; each style run is a span with its own colours
      // and font attributes.
      StringBuilder body = new StringBuilder();
      ForEachStyleRun((text, font, back) =>
      {
        body.Append("<span style=\"color: ").Append(HtmlColor(font.Color));
        if (back != FBackState.FBack) body.Append("; background-color: ").Append(HtmlColor(back));
        if ((font.Style & TFontStyles.fsBold) != 0) body.Append("; font-weight: bold");
        if ((font.Style & TFontStyles.fsItalic) != 0) body.Append("; font-style: italic");
        if ((font.Style & (TFontStyles.fsUnderline | TFontStyles.fsStrikeOut)) != 0)
          body.Append("; text-decoration:").Append((font.Style & TFontStyles.fsUnderline) != 0 ? " underline" : "").Append((font.Style & TFontStyles.fsStrikeOut) != 0 ? " line-through" : "");
        body.Append("\">").Append(System.Net.WebUtility.HtmlEncode(text.Replace("\r\n", "\n")).Replace("\n", "\r\n")).Append("</span>");
      });
      StringBuilder sb = new StringBuilder();
      sb.Append("<html>\r\n<head>\r\n<title>").Append(System.Net.WebUtility.HtmlEncode(FTitle ?? "")).Append("</title>\r\n</head>\r\n");
      sb.Append("<body style=\"background-color: ").Append(HtmlColor(FBackState.FBack)).Append("\">\r\n<pre>");
      sb.Append(body);
      sb.Append("</pre>\r\n</body>\r\n</html>\r\n");
      return sb.ToString();
    }

    static string HtmlColor(TColor Color)
    {
      int rgb = Borland.Vcl.Graphics.Unit.ColorToRGB(Color);
      return string.Format("#{0:x2}{1:x2}{2:x2}", rgb & 0xFF, (rgb >> 8) & 0xFF, (rgb >> 16) & 0xFF);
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
