using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.ActnList;
using lorvoRo;
using Borland.Vcl.Dialogs;
using ecPrint;

namespace ecActns
{
	/// <summary>
	/// Base of the print actions: they print the target memo with the printer given in Printer,
	/// or with one of their own.
	/// </summary>
	public class TecPrintBaseAction : TecSyntMemoAction
	{
		internal TecSyntPrinter FPrinter;
		internal TecSyntPrinter FOwnPrinter;

		public TecPrintBaseAction(Component AOwner) : base(AOwner)
		{
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove && AComponent == FPrinter)
				FPrinter = null;
		}

		/// <summary>
		/// The printer, linked to the memo to print.
		/// </summary>
		protected internal TecSyntPrinter GetPrinter(TCustomSyntaxMemo Memo)
		{
			TecSyntPrinter result = FPrinter;
			if (result == null)
			{
				if (FOwnPrinter == null)
					FOwnPrinter = new TecSyntPrinter(this);
				result = FOwnPrinter;
			}
			result.SyntMemo = Memo;
			return result;
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = GetControl(Target).Lines.Count > 0;
		}

		[Browsable(true)]
		public TecSyntPrinter Printer
		{
			get { return FPrinter; }
			set
			{
				FPrinter = value;
				if (value != null) TComponentHelper.FreeNotification(value, this);
			}
		}
	}

	/// <summary>
	/// Prints the memo's text.
	/// </summary>
	public class TecPrintAction : TecPrintBaseAction
	{
		public TecPrintAction(Component AOwner) : base(AOwner)
		{
		}

		public override void ExecuteTarget(object Target)
		{
			// The pages are laid out for the memo's current text before they are printed.
			TecSyntPrinter printer = GetPrinter(GetControl(Target));
			printer.UpdatePages();
			printer.Print();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class PrintActionFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static PrintActionFactory Instance = new PrintActionFactory();

			public PrintActionFactory() : base(typeof(TecPrintAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecPrintAction(AOwner); }
		}
	}

	/// <summary>
	/// Shows the print preview of the memo's text.
	/// </summary>
	public class TecPreviewAction : TecPrintBaseAction
	{
		public TecPreviewAction(Component AOwner) : base(AOwner)
		{
		}

		public override void ExecuteTarget(object Target)
		{
			ecPreviewFm.Unit.Preview(GetPrinter(GetControl(Target)));
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class PreviewActionFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static PreviewActionFactory Instance = new PreviewActionFactory();

			public PreviewActionFactory() : base(typeof(TecPreviewAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecPreviewAction(AOwner); }
		}
	}

	/// <summary>
	/// Shows the page setup dialog of the printer.
	/// </summary>
	public class TecPageSetupAction : TecPrintBaseAction
	{
		public TecPageSetupAction(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = true;
		}

		public override void ExecuteTarget(object Target)
		{
			ecPageSetup.Unit.SyntPageSetup(GetPrinter(GetControl(Target)));
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class PageSetupActionFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static PageSetupActionFactory Instance = new PageSetupActionFactory();

			public PageSetupActionFactory() : base(typeof(TecPageSetupAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecPageSetupAction(AOwner); }
		}
	}

	/// <summary>
	/// Base of the export actions: they ask for a file name and save the highlighted text to it.
	/// </summary>
	public class TecExportAction : TecSyntMemoAction
	{
		internal string FFilter;
		internal string FDefaultExt;

		public TecExportAction(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = GetControl(Target).Lines.Count > 0;
		}

		protected internal virtual void DoExport(TCustomSyntaxMemo Memo, string FileName)
		{
		}

		public override void ExecuteTarget(object Target)
		{
			TSaveDialog dlg = new TSaveDialog(null);
			try
			{
				dlg.Filter = FFilter;
				dlg.DefaultExt = FDefaultExt;
				if (dlg.Execute())
					DoExport(GetControl(Target), dlg.FileName);
			}
			finally
			{
				dlg.Free();
			}
		}
	}

	/// <summary>
	/// Saves the highlighted text as an RTF file.
	/// </summary>
	public class TecExportRTFAction : TecExportAction
	{
		public TecExportRTFAction(Component AOwner) : base(AOwner)
		{
			FFilter = "RTF files (*.rtf)|*.rtf";
			FDefaultExt = "rtf";
		}

		protected internal override void DoExport(TCustomSyntaxMemo Memo, string FileName)
		{
			Memo.ExportToRtf(FileName);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ExportRtfFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ExportRtfFactory Instance = new ExportRtfFactory();

			public ExportRtfFactory() : base(typeof(TecExportRTFAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecExportRTFAction(AOwner); }
		}
	}

	/// <summary>
	/// Saves the highlighted text as an HTML file.
	/// </summary>
	public class TecExportHTMLAction : TecExportAction
	{
		public TecExportHTMLAction(Component AOwner) : base(AOwner)
		{
			FFilter = "HTML files (*.htm; *.html)|*.htm;*.html";
			FDefaultExt = "htm";
		}

		protected internal override void DoExport(TCustomSyntaxMemo Memo, string FileName)
		{
			Memo.ExportToHTML(FileName);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ExportHtmlFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ExportHtmlFactory Instance = new ExportHtmlFactory();

			public ExportHtmlFactory() : base(typeof(TecExportHTMLAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecExportHTMLAction(AOwner); }
		}
	}
}
