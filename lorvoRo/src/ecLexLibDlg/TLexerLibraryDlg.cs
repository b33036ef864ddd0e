/*
 * Edits a lexer library held in FLexLib through a list view in which each row shows one analyzer
 * and keeps it in its Data. FLexLib must be assigned before the form is shown, because FormShow
 * calls FillList, which reads it. Actions add, import, copy, customize, export, delete, clear and
 * reorder analyzers, and then either refresh a single row through FillItem or rebuild every row
 * through FillList. A row's check box is the inverse of its analyzer's Internal flag, kept in step
 * by LVChange.
 */
namespace ecLexLibDlg
{
	using Borland.Delphi;
	using Borland.Vcl;
	using System.ComponentModel;
	using Borland.Delphi.System;
	using Borland.Vcl.Classes;
	using Borland.Vcl.Controls;
	using Borland.Vcl.Forms;
	using Borland.Vcl.Dialogs;
	using Borland.Vcl.ComCtrls;
	using Borland.Vcl.ActnList;
	using Borland.Vcl.ImgList;
	using SysUtils = Borland.Vcl.SysUtils.Unit;
	using Windows = Borland.Vcl.Windows.Unit;
	using Clipbrd = Borland.Vcl.Clipbrd.Unit;
	using Dialogs = Borland.Vcl.Dialogs.Unit;
	using Controls = Borland.Vcl.Controls.Unit;
	using System;
	using System.Runtime.InteropServices;
	using ixteLio;
	
	[TUnitName("ecLexLibDlg")]
	public partial class TLexerLibraryDlg : TForm
	{
		/// <summary>
		/// After the caption, FillItem writes five subitems in this order: extensions, then the
		/// counts of formats, token rules, block rules and sub-analyzers. LVKeyDown reads all five
		/// by index.
		/// </summary>
		public TListView LV;
		public TToolBar ToolBar1;
		public TImageList ImageList1;
		public TActionList ActionList1;
		public TAction actOpenLib;
		public TAction actSaveLib;
		public TAction actLexerProps;
		public TAction actImportLexer;
		public TAction actExportLexer;
		public TAction actDeleteLexer;
		public TAction actNewLexer;
		public TToolButton ToolButton1;
		public TToolButton ToolButton2;
		public TToolButton ToolButton3;
		public TToolButton ToolButton4;
		public TToolButton ToolButton5;
		public TToolButton ToolButton6;
		public TToolButton ToolButton7;
		public TToolButton ToolButton8;
		public TToolButton ToolButton9;
		public TToolButton ToolButton10;
		public TToolButton ToolButton11;
		public TAction actClose;
		public TToolButton ToolButton12;
		public TToolButton ToolButton13;
		public TToolButton ToolButton14;
		/// <summary>
		/// OD1 and SD1 pick whole library files for open and save. OD and SD, declared just below,
		/// pick single lexer files for import and export.
		/// </summary>
		public TOpenDialog OD1;
		public TSaveDialog SD1;
		public TOpenDialog OD;
		public TSaveDialog SD;
		public TToolButton ToolButton15;
		public TToolButton ToolButton16;
		public TAction actCopy;
		public TAction actClear;
		public TToolButton ToolButton17;
		/// <summary>
		/// The library being edited. It belongs to the caller, so the dialog never frees it.
		/// </summary>
		internal TSyntaxManager FLexLib;

		/// <summary>
		/// Sender is cast, so any action can use this handler. The action is enabled only while a
		/// row is selected.
		/// </summary>
		public void actLexerPropsUpdate(object Sender)
		{
            ((TAction)Sender).Enabled = LV.Selected != null;
		}

		public void actOpenLibExecute(object Sender)
		{
			// Starts the dialog in the current library's folder with its file name. When the
			// library has no file name, the dialog keeps its previous settings.
			if(!string.IsNullOrEmpty(FLexLib.FileName))
    		{
                OD1.InitialDir = SysUtils.ExtractFileDir(FLexLib.FileName);
                OD1.FileName = SysUtils.ExtractFileName(FLexLib.FileName);
    		}
			// The library is reloaded and the list rebuilt only when the user confirms a file, so
			// the rows match the loaded analyzers.
			if(OD1.Execute())
    		{
                FLexLib.LoadFromFile(OD1.FileName);
    			FillList();
    		}
		}

		/// <summary>
		/// Seeds SD1 the same way actOpenLibExecute seeds OD1. The list is left untouched.
		/// </summary>
		public void actSaveLibExecute(object Sender)
		{
			if(!string.IsNullOrEmpty(FLexLib.FileName))
    		{
                SD1.InitialDir = SysUtils.ExtractFileDir(FLexLib.FileName);
                SD1.FileName = SysUtils.ExtractFileName(FLexLib.FileName);
    		}
			if(SD1.Execute())
    		{
                FLexLib.SaveToFile(SD1.FileName);
    		}
		}

		public void actImportLexerExecute(object Sender)
		{
			if(this.OD.Execute())
			{
				// The analyzer is added to the library before loading. If loading or filling the
				// row throws, the analyzer is freed and the exception is not re-raised, so nothing
				// is reported to the user.
				TSyntAnalyzer FSynt = FLexLib.AddAnalyzer();
				try
				{
					FSynt.LoadFromFile(OD.FileName);
					TListItem li = LV.Items.Add();
					FillItem(li, FSynt);
					li.Selected = true;
				}
				catch(System.Exception)
				{
					FSynt.Free();
				}
			}
		}

		public void actLexerPropsExecute(object Sender)
		{
            if(LV.Selected != null)
    		{
                // Data holds the analyzer set by FillItem. The row is refreshed and the library
                // marked modified only when CustomizeLexer returns true.
                TSyntAnalyzer FSynt = (TSyntAnalyzer) LV.Selected.Data;
    			if(FSynt.CustomizeLexer())
    			{
                    FillItem(LV.Selected, FSynt);
    				FLexLib.Modified = true;
    			}
    		}
		}

		public void actExportLexerExecute(object Sender)
		{
            // The short-circuit keeps the save dialog from opening when no row is selected.
            if((LV.Selected != null) && SD.Execute())
    		{
                ((TSyntAnalyzer) LV.Selected.Data).SaveToFile(SD.FileName);
    		}
		}

		public void actNewLexerExecute(object Sender)
		{
			// Uses the same add-then-undo pattern as import. The analyzer exists in the library
			// while the user edits it and is freed when CustomizeLexer returns false, so no row is
			// added.
			TSyntAnalyzer FSynt = FLexLib.AddAnalyzer();
			if(FSynt.CustomizeLexer())
			{
                TListItem li = LV.Items.Add();
                FillItem(li, FSynt);
                li.Selected = true;
			}
			else
			{
                FSynt.Free();
			}
		}

		public void actDeleteLexerExecute(object Sender)
		{
            // The analyzer is freed through the selected row's Data before that row is deleted.
            // Deleting the row first would lose LV.Selected and with it the reference to the
            // analyzer.
            if((LV.Selected != null) && (Windows.MessageBox(Handle, "Do you really want to Delete this Lexer?", "Confirmation", (uint)(Windows.MB_YESNO | Windows.MB_ICONEXCLAMATION)) == Windows.IDYES))
    		{
                TObjectHelper.Free(LV.Selected.Data as Component);
                LV.Selected.Delete();
    			FLexLib.Modified = true;
    		}
		}

		public void actCloseExecute(object Sender)
		{
			this.Close();
		}

		/// <summary>
		/// Accepts only drags that start in this list and end on a different existing row while a
		/// row is selected.
		/// </summary>
		public void LVDragOver(object Sender, Object Source, int X, int Y, TDragState State, ref bool Accept)
		{
			TListItem li = LV.GetItemAt(X, Y);
			Accept = (Sender == Source) && (li != LV.Selected) && (LV.Selected != null) && (li != null);
		}

		/// <summary>
		/// Moves the selected analyzer to the drop row's index in the library, then rebuilds the
		/// list in the new order. FillList matches rows by Data, so the moved analyzer stays
		/// selected.
		/// </summary>
		public void LVDragDrop(object Sender, Object Source, int X, int Y)
		{
			TListItem li = LV.GetItemAt(X, Y);
			if(li != null)
			{
				FLexLib.Move(LV.Selected.Index, li.Index);
				FillList();
			}
		}

		/// <summary>
		/// Creates a new analyzer in the library and copies the selected one into it with Assign.
		/// The copy is appended as a new row and becomes the selection.
		/// </summary>
		public void actCopyExecute(object Sender)
		{
			TSyntAnalyzer FSynt = FLexLib.AddAnalyzer();
            FSynt.Assign((TSyntAnalyzer) LV.Selected.Data);
            TListItem li = LV.Items.Add();
            FillItem(li, FSynt);
            li.Selected = true;
		}

		/// <summary>
		/// Every activation makes the form one pixel wider, so the width grows by one with each
		/// activation.
		/// </summary>
		public void FormActivate(object Sender)
		{
			Width = Width + 1;
		}

		public void LVKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			// Ctrl+K copies every row to the clipboard as an HTML table row, in the form
			// <tr><td>caption</td>, five subitem cells, then <td>today's date</td></tr>. For
			// example, caption X with subitems a to e gives seven cells.
			if((Key == (ushort)'K') && ((Shift & TShiftState.ssCtrl) != 0))
    		{
				TStringList SL = new TStringList();
				try
				{
					for(int n = 0, lastRow = LV.Items.Count - 1; n <= lastRow; n++)
					{
						string s = System.String.Format("<td>{0}</td>", LV.Items[n].Caption);
						for(int i = 0; i <= 5 - 1; i++)
						{
							s += System.String.Format("<td>{0}</td>", LV.Items[n].SubItems[i]);
						}
						s += System.String.Format("<td>{0}</td>", SysUtils.DateToStr(SysUtils.Now()));
						SL.Add("<tr>" + s + "</tr>");
					}
					// SL.Text joins the rows with line breaks. SL is freed in finally even if the
					// clipboard write throws.
					Clipbrd.Clipboard().AsText = SL.Text;
				}
				finally
				{
					SL.Free();
				}
    		}
		}

		public void actClearUpdate(object Sender)
		{
            // Clear is enabled only while the library holds at least one analyzer.
            actClear.Enabled = FLexLib.AnalyzerCount > 0;
		}

		public void actClearExecute(object Sender)
		{
			// On Yes the rows are removed first and then the library is emptied. Modified is not
			// set here.
			if(Dialogs.MessageDlg("Do you really want to remove all lexers from th library?", TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) == Borland.Vcl.Controls.Unit.mrYes)
			{
				LV.Items.Clear();
				FLexLib.Clear();
			}
		}

		/// <summary>
		/// Builds the list every time the form is shown, then passes the form to
		/// ecPropManager.Unit.LocalizeObject.
		/// </summary>
		public void FormShow(object Sender)
		{
			FillList();
			ecPropManager.Unit.LocalizeObject(this);
		}

		/// <summary>
		/// ctState also fires on selection changes, and then the flag is rewritten with the value
		/// it already has. A new row has no Data until FillItem's last step, so its Checked change
		/// is skipped. On a refreshed row, FillItem sets Checked to !Internal, and this handler
		/// writes the same Internal back.
		/// </summary>
		public void LVChange(object Sender, TListItem Item, TItemChange Change)
		{
			if((Change == TItemChange.ctState) && (Item.Data != null))
			{
                ((TSyntAnalyzer) Item.Data).Internal = !Item.Checked;
			}
		}
		
		/// <summary>
		/// Rebuilds every row in library order and reselects the row whose Data is the analyzer
		/// that was selected before. If that analyzer is gone, no row is selected. BeginUpdate and
		/// EndUpdate in try/finally pause redraws during the rebuild and always resume them.
		/// </summary>
		internal void FillList()
		{
            TListItem li;

			object SelectedData;
			if(LV.Selected != null)
			{
				SelectedData = LV.Selected.Data;
			}
			else
			{
				SelectedData = null;
			}
			LV.Items.BeginUpdate();
			try
			{
				LV.Items.Clear();
				for(int n = 0, lastLexer = FLexLib.AnalyzerCount - 1; n <= lastLexer; n++)
				{
					li = LV.Items.Add();
					FillItem(li, FLexLib[n]);
					if(li.Data == SelectedData)
					{
						li.Selected = true;
					}
				}
			}
			finally
			{
				LV.Items.EndUpdate();
			}
		}

		/// <summary>
		/// SubItems are cleared first, so refreshing an existing row writes exactly five subitems
		/// instead of appending more. Data is set last, which is why LVChange sees the Checked
		/// change only on rows that already had Data.
		/// </summary>
		internal void FillItem(TListItem li, TSyntAnalyzer FSynt)
		{
			li.Caption = FSynt.LexerName;
			li.Checked = !FSynt.Internal;
			li.SubItems.Clear();
			li.SubItems.Add(FSynt.Extentions);
			li.SubItems.Add(SysUtils.IntToStr(FSynt.Formats.Count));
			li.SubItems.Add(SysUtils.IntToStr(FSynt.TokenRules.Count));
			li.SubItems.Add(SysUtils.IntToStr(FSynt.BlockRules.Count));
			li.SubItems.Add(SysUtils.IntToStr(FSynt.SubAnalyzers.Count));
			li.Data = FSynt;
		}
		// **************************************************************************
		// TLexerLibraryDlg
		// **************************************************************************
		public TLexerLibraryDlg(Component AOwner) : base(AOwner)
		{
		}
		public TLexerLibraryDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(FormCreateOptions))] FormCreateOptions CreateMode) : base(AOwner, Dummy, CreateMode)
		{
		}
	}
}
