// Stand-in for Borland's VCL for .NET: the Borland.Vcl.Printers unit, headless and written from the
// callers. There is one printer; it prints nothing but records each page as its canvas drew it
// (text runs and rectangles), so a run can read what was printed.
using System;
using System.Collections.Generic;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;

namespace Borland.Vcl.Graphics
{
  public partial class TCanvas
  {
    /// <summary>The device's metrics (as GetDeviceCaps answers them) when the canvas is not the screen's.</summary>
    internal Func<int, int> FDeviceCaps;
  }
}

namespace Borland.Vcl.Printers
{
  public enum TPrinterOrientation { poPortrait, poLandscape }
  public enum TPrinterCapability { pcCopies, pcOrientation, pcCollation }
  [Flags]
  public enum TPrinterCapabilities { pcCopies = 1, pcOrientation = 2, pcCollation = 4 }

  public class EPrinter : Exception { public EPrinter(string Msg) : base(Msg) { } }

  /// <summary>A printed page: what its canvas recorded, and that as text.</summary>
  public class TPrintedPage
  {
    public readonly List<TTextRecord> Records = new List<TTextRecord>();
    public string Text = "";
  }

  /// <summary>The printer: an A4 page at 96 dots an inch; BeginDoc, NewPage and EndDoc record pages.</summary>
  public partial class TPrinter
  {
    const int Dpi = 96, PaperWidth = 794, PaperHeight = 1123, Margin = 16;

    internal TCanvas FCanvas;
    internal bool FPrinting, FAborted;
    internal int FPageNumber;
    internal TPrinterOrientation FOrientation = TPrinterOrientation.poPortrait;
    internal readonly TStrings FPrinters = new TStringList();

    /// <summary>The pages of the documents printed so far, and of the one under way.</summary>
    public readonly List<TPrintedPage> Pages = new List<TPrintedPage>();
    /// <summary>The titles of the documents printed so far.</summary>
    public readonly List<string> Documents = new List<string>();

    public TPrinter()
    {
      FPrinters.Add("Text Printer");
    }

    public TStrings Printers => FPrinters;
    public string Title { get; set; } = "";
    public int Copies { get; set; } = 1;
    public TPrinterCapabilities Capabilities => TPrinterCapabilities.pcCopies | TPrinterCapabilities.pcOrientation | TPrinterCapabilities.pcCollation;
    public TPrinterOrientation Orientation
    {
      get => FOrientation;
      set
      {
        if (FPrinting) throw new EPrinter("Printing in progress");
        FOrientation = value;
      }
    }
    public bool Printing => FPrinting;
    public int PageWidth => FOrientation == TPrinterOrientation.poPortrait ? PaperWidth - 2 * Margin : PaperHeight - 2 * Margin;
    public int PageHeight => FOrientation == TPrinterOrientation.poPortrait ? PaperHeight - 2 * Margin : PaperWidth - 2 * Margin;

    /// <summary>The canvas pages are drawn on; its device answers the printer's metrics.</summary>
    public TCanvas Canvas
    {
      get
      {
        if (FCanvas == null)
        {
          FCanvas = new TCanvas();
          FCanvas.FDeviceCaps = DeviceCaps;
        }
        return FCanvas;
      }
    }
    /// <summary>The device context of the printer: the handle of its canvas.</summary>
    public uint Handle => Canvas.Handle;

    int DeviceCaps(int Index)
    {
      bool portrait = FOrientation == TPrinterOrientation.poPortrait;
      switch (Index)
      {
        case 88: case 90: return Dpi;                                          // LOGPIXELSX, LOGPIXELSY
        case 8: return PageWidth;                                              // HORZRES
        case 10: return PageHeight;                                            // VERTRES
        case 110: return portrait ? PaperWidth : PaperHeight;                  // PHYSICALWIDTH
        case 111: return portrait ? PaperHeight : PaperWidth;                  // PHYSICALHEIGHT
        case 112: case 113: return Margin;                                     // PHYSICALOFFSETX, PHYSICALOFFSETY
        case 4: return (portrait ? PaperWidth : PaperHeight) * 254 / (Dpi * 10);   // HORZSIZE (mm)
        case 6: return (portrait ? PaperHeight : PaperWidth) * 254 / (Dpi * 10);   // VERTSIZE (mm)
        case 12: return 32;                                                    // BITSPIXEL
        case 14: return 1;                                                     // PLANES
        case 2: return 2;                                                      // TECHNOLOGY: raster printer
        default: return 0;
      }
    }

    void StartPage()
    {
      FPageNumber++;
      Canvas.BeginPaint(new Borland.Vcl.Types.TRect(0, 0, PageWidth, PageHeight));
      Pages.Add(new TPrintedPage());
    }
    void FinishPage()
    {
      if (Pages.Count == 0) return;
      TPrintedPage p = Pages[Pages.Count - 1];
      p.Records.Clear();
      p.Records.AddRange(Canvas.Texts);
      p.Text = Canvas.RenderText();
    }

    public void BeginDoc()
    {
      if (FPrinting) throw new EPrinter("Printing in progress");
      FPrinting = true;
      FAborted = false;
      FPageNumber = 0;
      Canvas.Font.PixelsPerInch = Dpi;
      StartPage();
    }
    public void NewPage()
    {
      if (!FPrinting) throw new EPrinter("Printer is not currently printing");
      FinishPage();
      StartPage();
    }
    public void EndDoc()
    {
      if (!FPrinting) throw new EPrinter("Printer is not currently printing");
      FinishPage();
      FPrinting = false;
      Documents.Add(Title);
      Borland.Vcl.Forms.Unit.Application.Output.WriteLine("[printed] " + (Title == "" ? "document" : Title) + ": " + FPageNumber + (FPageNumber == 1 ? " page" : " pages"));
    }
    public void Abort()
    {
      if (!FPrinting) return;
      FAborted = true;
      FPrinting = false;
      int n = FPageNumber;
      if (n > 0 && Pages.Count >= n) Pages.RemoveRange(Pages.Count - n, n);
    }
  }

  public class Unit
  {
    static TPrinter FPrinter;

    /// <summary>The application's printer.</summary>
    public static TPrinter Printer() => FPrinter ??= new TPrinter();
  }
}
