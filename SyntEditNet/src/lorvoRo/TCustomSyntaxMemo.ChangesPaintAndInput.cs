/*
 * Handles the syntax memo control's reaction to text and format changes, its painting, and its
 * keyboard and mouse input. A text edit flows through TextChanged. It moves the selection,
 * bookmarks, markers, in-text images and user ranges with AdjustPosForChange and updates the
 * per-line descriptions. It then notifies the sync-edit state, each client in FSyntClients, the
 * OnTextChanged handler and Change, all inside one BeginUpdate/EndUpdate pair. Canvas styling
 * layers the default style, then ordinary styles, then dynamic ones, and Paint walks visible lines
 * with a clip region set per line. The line-walk visitors at the top carry their state between
 * calls in Param1, Param2 and Stop. Keys become shortcut codes that plug-ins may take before the
 * key map picks a command, and mouse clicks go to the gutter, token handlers, the selection and
 * plug-ins.
 */
using System;
using Borland.Delphi.System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Classes;
using Borland.Vcl.Types;

namespace lorvoRo {
    public partial class TCustomSyntaxMemo: Borland.Vcl.Controls.TCustomControl, ixteLio.IecTextClient, ixteLio.IecSyntClient {

		/// <summary>
		/// Bit values tested against the shift state and the component state after casting them to
		/// int: ssShiftFlag, ssAltFlag and ssCtrlFlag pick modifier keys, ssDoubleFlag a double
		/// click, and csDestroyingFlag lets Finished and Notification skip work while the control
		/// is being destroyed.
		/// </summary>
		private const int ssShiftFlag = 1;
		private const int ssAltFlag = 2;
		private const int ssCtrlFlag = 4;
		private const int ssDoubleFlag = 64;
		private const int csDestroyingFlag = 8;
		/// <summary>
		/// Command numbers for ExecCommand: CommandChar is run by KeyPress for a typed character,
		/// CommandMouseSelect by MouseDown to move the caret and selection to the clicked point.
		/// </summary>
		private const int CommandChar = ecCmdConst.Unit.smChar;
		private const int CommandMouseSelect = ecCmdConst.Unit.smSelGotoXY;
		/// <summary>
		/// Message number that WndProc intercepts when its WParam is zero.
		/// </summary>
		private const int ActivateMessage = 45316;

		/// <summary>
		/// Line-walk visitor that spends Param1 sub-lines: each line takes off its LineCount, or
		/// one when it has no info, and the walk stops once Param1 goes negative. Example: Param1 =
		/// 3 over lines of 2 and 2 sub-lines gives 1, then -1, so the walk stops on the second
		/// line.
		/// </summary>
		internal void ScanLog ( int Line, TLineInfo Info, ref int Param1, ref int Param2, ref bool Stop )
		{
			if ( Info == null )
				Param1 -= 1;
			else
				Param1 -= Info.LineCount;
			Stop = Param1 < 0;
		}

		/// <summary>
		/// Stops the walk at the first line it is handed.
		/// </summary>
		internal void VisDetect ( int Line, TLineInfo Info, ref int Param1, ref int Param2, ref bool Stop )
		{
			Stop = true;
		}

		/// <summary>
		/// Finds the line at a vertical offset: Param1 is the offset still to cover. It stops at the
		/// first line taller than what is left, leaving in Param1 the offset inside that line.
		/// </summary>
		internal void IsLineAtPos ( int Line, TLineInfo Info, ref int Param1, ref int Param2, ref bool Stop )
		{
			int H;
			if ( Info == null )
				H = DefTextExt ().cy;
			else
				H = Info.Height;
			if ( Param1 < H )
				Stop = true;
			else
				Param1 -= H;
		}

		/// <summary>
		/// Adds each line's visual sub-line count to Param1; a line with no info counts as one.
		/// </summary>
		internal void CountLines ( int Line, TLineInfo Info, ref int Param1, ref int Param2, ref bool Stop )
		{
			if ( Info == null )
				Param1 += 1;
			else
				Param1 += Info.LineCount;
		}

		/// <summary>
		/// Adds each line's height to Param1 up to and including line Param2; a line with no info
		/// counts as one default text row.
		/// </summary>
		internal void CountHeight ( int Line, TLineInfo Info, ref int Param1, ref int Param2, ref bool Stop )
		{
			// A line past Param2 stops the walk without adding anything, so only lines up to
			// Param2 count.
			if ( Line > Param2 )
				{
					Stop = true;
					return;
				}
			if ( Info == null )
				Param1 += DefTextExt ().cy;
			else
				Param1 += Info.Height;
			Stop = Line >= Param2;
		}

		/// <summary>
		/// Counts in Param2 the sub-lines that fit whole into the height Param1, taking their
		/// heights off Param1; stops at the first that does not fit.
		/// </summary>
		internal void CountLogLines ( int Line, TLineInfo Info, ref int Param1, ref int Param2, ref bool Stop )
		{
			int i;
			// A line without info is one sub-line of default height; otherwise each sub-line
			// height Info[i] is tried in turn until SkipVisibleLine sets Stop.
			if ( Info == null )
				SkipVisibleLine ( ref Param2, ref Stop, ref Param1, DefTextExt ().cy );
			else
				for ( i = 0; i < Info.LineCount && ! Stop; i++ )
					SkipVisibleLine ( ref Param2, ref Stop, ref Param1, Info [ i ] );
		}

		/// <summary>
		/// Copies Value's settings into the existing FSyncEditing object through Assign, so the
		/// field keeps its own instance.
		/// </summary>
		internal void SetSyncEditing ( [ In() ] TSyntSyncEdit Value )
		{ FSyncEditing.Assign ( Value ); }

		/// <summary>
		/// Applies one insert or delete to every linked position of a sync-edit group and records
		/// undo for each. Count &gt;= 0 means an insertion of S, and Count is replaced by S's
		/// length. Count &lt; 0 deletes -Count characters and then inserts S. Returns false and
		/// changes nothing when GetSyncPositions gives null. Pos is moved by the net change of each
		/// linked position before it.
		/// </summary>
		internal bool SyncInsDelOper ( ref int Pos, int Count, [ In() ] string S )
		{
			if ( Count >= 0 )
				Count = S != null ? S.Length : 0;
			int Caret;
			int Delta;
			Borland.Vcl.Classes.TList SyncPositions;
			int i;
			// Net change per linked position: deleting 3 characters and inserting "ab" gives Count
			// = -3 and Delta = -3 + 2 = -1.
			Delta = Count;
			if ( Count < 0 )
				Delta += S != null ? S.Length : 0;
			SyncPositions = FSyncEditing.GetSyncPositions ( Pos, Count );
			bool Result = SyncPositions != null;
			if ( Result )
				{
					try
						{
							// The analyzer is told to re-check from the first linked position
							// before any edit is made.
							if ( SyntObj != null && SyncPositions.Count > 0 )
								SyntObj.ChangedAtPos ( (int) SyncPositions [ 0 ] );
							// Positions are edited from the last in the list to the first.
							// Example: inserting "ab" at Pos 10 with positions 3, 10 and 20 edits
							// 20, then 10, then 3; only 3 lies before Pos, so Pos ends as 12.
							i = SyncPositions.Count - 1;
							if ( i >= 0 )
							    do
									{
										Caret = (int) SyncPositions [ i ];
										if ( Caret < Pos )
											Pos += Delta;
										if ( Count < 0 )
											{
												string DeletedText;
												// The doomed text is read before IntDeleteText
												// removes it, so the undo entry can carry it.
												DeletedText = Lines.SubString ( Caret + 1, -Count );
												AddUndo ( TTextOperation.toDelete, "", DeletedText, Caret, false );
												IntDeleteText ( Caret, -Count );
											}
										if (( S != null ? S.Length : 0) > 0)
											{
												AddUndo ( TTextOperation.toInsert, S, "", Caret, true );
												IntInsertText ( Caret, S );
											}
										i = i - 1;
									}
								while ( ! ((i == -1)));
						}
					finally
						{
							// The list from GetSyncPositions is freed whether or not the edits
							// throw.
							SyncPositions.Free ();
						}
				}
			return Result;
		}

		/// <summary>
		/// Applies the styles in List to Canvas in list order, in one of two passes. With OnlyDyno
		/// false it applies only entries that are not dynamic; with OnlyDyno true it applies only
		/// the dynamic ones, by the XOR with not IsDynoStyle.
		/// </summary>
		internal void ApplyStyles ( Borland.Vcl.Graphics.TCanvas Canvas, Borland.Vcl.Classes.TList List,
			bool OnlyDyno )
		{
			int Limit;
			ixteLio.TStyleEntry Entry;
			Limit = List.Count - 1;
			int i = 0;
			if ( Limit >= i )
				{
					Limit = Limit + 1;
					do {
							Entry = List [ i ] as ixteLio.TStyleEntry;
							if ( OnlyDyno ^ ! Entry.IsDynoStyle )
								ApplyStyle ( Canvas, Entry.Style );
							i = i + 1;
						}
					while ( ! (i == Limit));
				}
			// When any applied style was hidden, the control's own canvas switches to the
			// non-printed look, but only in the ordinary pass, and FHiddenStyle is cleared so it
			// happens once. UseFont replaces the whole font; otherwise only a color other than
			// clNone is set.
			if ( FHiddenStyle && Equals ( Canvas, this.Canvas ) && ! OnlyDyno && FNonPrinted.Visible )
				{
					FHiddenStyle = false;
					if ( FNonPrinted.UseFont )
						Canvas.Font = FNonPrinted.Font;
					else if ( FNonPrinted.Color != Borland.Vcl.Graphics.Unit.clNone )
						Canvas.Font.Color = FNonPrinted.Color;
				}
		}

		/// <summary>
		/// Resets Canvas to the base look before styles are layered on: the control color brush,
		/// centered alignment, no hidden flag, and then the analyzer owner's default style or,
		/// without an analyzer, the control font. A clNone in the default style keeps the control's
		/// brush or font color.
		/// </summary>
		internal void ApplyDefStyle ( Borland.Vcl.Graphics.TCanvas Canvas )
		{
			FHiddenStyle = false;
			Canvas.Brush.Color = Color;
			FVertAlignment = ixteLio.TVertAlignment.vaCenter;
			if ( SyntObj != null )
				{
					ixteLio.TSyntaxFormat DefStyle = SyntObj.Owner.DefaultStyle;
					if ( DefStyle.BgColor != Borland.Vcl.Graphics.Unit.clNone )
						Canvas.Brush.Color = DefStyle.BgColor;
					FVertAlignment = DefStyle.VertAlignment;
					Canvas.Font = DefStyle.Font;
					if ( DefStyle.Font.Color == Borland.Vcl.Graphics.Unit.clNone )
						Canvas.Font.Color = Font.Color;
				}
			else
				Canvas.Font = Font;
		}

		/// <summary>
		/// Layers one style over the current canvas; a null or disabled style changes nothing.
		/// Hidden accumulates in FHiddenStyle until ApplyDefStyle clears it. A background style
		/// sets only the brush and returns before the font color below. A font-attribute style
		/// changes only Font.Style, and a custom font replaces the font but keeps the current color
		/// when the style's color is clNone.
		/// </summary>
		internal void ApplyStyle ( Borland.Vcl.Graphics.TCanvas Canvas, ixteLio.TSyntaxFormat Style )
		{
			if ( @Style != null && @Style.Enabled )
				{
					FHiddenStyle = FHiddenStyle || @Style.Hidden;
					if ( @Style.BgColor != Borland.Vcl.Graphics.Unit.clNone )
						Canvas.Brush.Color = @Style.BgColor;
					switch ( @Style.FormatType )
						{
							case ixteLio.TFormatType.ftBackGround:
							return;
							case ixteLio.TFormatType.ftFontAttr:
								Canvas.Font.Style = @Style.Font.Style;
								FVertAlignment = @Style.VertAlignment;
							break;
							case ixteLio.TFormatType.ftCustomFont:
								if ( @Style.Font.Color == Borland.Vcl.Graphics.Unit.clNone )
									{
										TColor SaveColor;
										SaveColor = Canvas.Font.Color;
										Canvas.Font = @Style.Font;
										Canvas.Font.Color = SaveColor;
									}
								else
									Canvas.Font = @Style.Font;
								FVertAlignment = @Style.VertAlignment;
							break;
						}
					// An explicit style font color is set last, so it also overrides the color
					// kept by the custom-font case.
					if ( @Style.Font.Color != Borland.Vcl.Graphics.Unit.clNone )
						Canvas.Font.Color = @Style.Font.Color;
				}
		}

		/// <summary>
		/// Sets Canvas to the combined style at text position CurPos and returns GetStyleList's
		/// result, with -1 turned into TextLength. Styles go on in three layers, default, ordinary
		/// and then dynamic, so a dynamic style overrides the others.
		/// </summary>
		internal int SetCanvasAtPos ( Borland.Vcl.Graphics.TCanvas Canvas, int CurPos )
		{
			Borland.Vcl.Classes.TList AppliedStyles;
			int Result;
			AppliedStyles = new Borland.Vcl.Contnrs.TObjectList ();
			try
				{
					int StyleFlags;
					// A different style flag set is requested when drawing to a canvas other than
					// the control's own.
					if ( Equals ( Canvas, this.Canvas ) )
						StyleFlags = 255;
					else
						StyleFlags = 55;
					Result = GetStyleList ( CurPos, AppliedStyles, StyleFlags );
					if ( Result == -1 )
						Result = TextLength;
					ApplyDefStyle ( Canvas );
					ApplyStyles ( Canvas, AppliedStyles, false );
					ApplyStyles ( Canvas, AppliedStyles, true );
				}
			finally
				{
					AppliedStyles.Free ();
				}
			return Result;
		}

		/// <summary>
		/// Reacts to a text edit: Pos and Count describe the change and LineChange the net number
		/// of lines added, negative when lines were removed. Pos = -1 means the whole text was
		/// replaced. In that case the selection and scroll origin go back to the start and syntax
		/// is refreshed instead of positions being adjusted.
		/// </summary>
		internal void TextChanged ( object Sender, int Pos, int Count, int LineChange )
		{
			ChangeRange Params = new ChangeRange ();
			int i0, i1;
			TUserRange Range;
			ixteLio.IecTextClient TextClient;
			Params.Count = Count;
			Params.Pos = Pos;
			// BeginUpdate here and EndUpdate in the finally block keep the update nesting balanced
			// even if a step throws.
			BeginUpdate ();
			try
				{
					if ( Params.Pos == -1 )
						{
							FSelLength = 0;
							FSelStart = 0;
							FLeftTopPos = Borland.Vcl.Types.Unit.Point ( 0, 0 );
							RefreshSyntax ();
						}
					else
						{
							TPoint Caret;
							int Line;
							Caret = StrPosToCaretPos ( Params.Pos );
							Line = Caret.Y;
							if ( FSyntRanges != null )
								FSyntRanges.TextChanged ( Params.Pos, Params.Count, Line, LineChange );
							if ( ( FOptions & TSyntaxMemoOptions.soPersistentBlocks ) != 0 )
								{
									// With persistent blocks the selection survives edits. Its end
									// is adjusted before FSelStart is overwritten, because the end
									// is computed from the old start.
									int SelEnd = AdjustPosForChange ( ref Params, FSelStart + FSelLength );
									FSelStart = AdjustPosForChange ( ref Params, FSelStart );
									FSelLength = SelEnd - FSelStart;
								}
							// Bookmarks, markers and in-text images each have their stored
							// position moved by AdjustPosForChange, which reads the change from
							// Params.
							i1 = FBookmarks.Count - 1;
							i0 = 0;
							if ( i1 >= i0 )
								{
									i1 = i1 + 1;
									do {
											TBookmark Bookmark = FBookmarks [ i0 ];
											Bookmark.Position = AdjustPosForChange ( ref Params, Bookmark.Position );
											i0 = i0 + 1;
										}
									while ( ! (i0 == i1));
								}
							i1 = FMarkers.Count - 1;
							i0 = 0;
							if ( i1 >= i0 )
								{
									i1 = i1 + 1;
									do {
											TMarker Marker = FMarkers [ i0 ] as TMarker;
											Marker.FPos = AdjustPosForChange ( ref Params, Marker.FPos );
											i0 = i0 + 1;
										}
									while ( ! (i0 == i1));
								}
							i1 = InTextImages.Count - 1;
							if ( i1 >= 0 )
							    do
									{
										TInTextImage InTextImage = InTextImages [ i1 ];
										InTextImage.Position = AdjustPosForChange ( ref Params, InTextImage.Position );
										i1 = i1 - 1;
									}
								while ( ! ((i1 == -1)));
							FCollapsed.CorrectCollapsed ( Params.Pos, Params.Count, LineChange );
							// The analysis may have finished before the folds followed the change, so
							// the folds it touched are matched to its ranges again now.
							if ( SyntObj != null && SyntObj.IsFinished )
								UpdateCollapsed ();
							// User ranges are walked from the end, and a range whose end no longer
							// lies after its start, such as when the edit removed its whole span,
							// is freed.
							i1 = UserRanges.Count - 1;
							if ( i1 >= 0 )
							    do
									{
										Range = UserRanges [ i1 ];
										Range.StartPos = AdjustPosForChange ( ref Params, Range.StartPos );
										Range.EndPos = AdjustPosForChange ( ref Params, Range.EndPos );
										if ( Range.EndPos <= Range.StartPos )
											UserRanges [ i1 ].Free ();
										i1 = i1 - 1;
									}
								while ( ! ((i1 == -1)));
							// Line descriptions are updated only after every stored position has
							// moved, using the line where the change began.
							UpdateLineInfosAfterEdit ( Caret, LineChange );
						}
					// These steps run for both the whole-text reset and a local edit, so clients
					// hear of the change only after this control's own state matches the new text.
					ResetSearchMarks ();
					FSyncEditing.TextChanged ( Params.Pos, Params.Count );
					i0 = 0;
					i1 = FSyntClients.Count - 1;
					if ( i1 >= i0 )
						{
							i1 = i1 + 1;
							do {
									object Client = FSyntClients [ i0 ];
									object Intf;
									// Supports fetches the IecTextClient interface, and clients
									// without it are skipped.
									bool Supported = Borland.Vcl.SysUtils.Unit.Supports ( Client,
															typeof ( ixteLio.IecTextClient ).TypeHandle, out Intf );
									TextClient = Intf as ixteLio.IecTextClient;
									if ( Supported )
										TextClient.TextChanged ( Sender, Params.Pos, Params.Count, LineChange );
									i0 = i0 + 1;
								}
							while ( ! (i0 == i1));
						}
					if ( FOnTextChanged != null )
						FOnTextChanged ( this, Params.Pos, Params.Count, LineChange );
					Change ();
				}
			finally
				{
					EndUpdate ();
				}
		}

		void ixteLio.IecTextClient.TextChanged ( object Sender, int Pos, int Count, int LineChange )
		{ TextChanged ( Sender, Pos, Count, LineChange ); }

		/// <summary>
		/// Keeps the line descriptions in step with an edit on line Caret.Y: LineChange lines were
		/// added after it (positive) or removed after it (negative). The edited line is measured
		/// again and marked modified; added lines are marked new.
		/// </summary>
		private void UpdateLineInfosAfterEdit ( TPoint Caret, int LineChange )
		{
			int i;
			TLineInfo Info;
			// A caret line outside FLinesDesc leaves the descriptions unchanged.
			if ( Caret.Y < 0 || Caret.Y >= FLinesDesc.Count )
				return;
			// Example: Caret.Y = 5 with LineChange = 2 inserts new entries at 6 and 7; LineChange
			// = -2 deletes entry 6 twice, stopping early if the list runs out.
			if ( LineChange > 0 )
				for ( i = 1; i <= LineChange; i++ )
					{
						Info = new TLineInfo ();
						Info.State = TLineState.lsNew;
						FLinesDesc.Insert ( Caret.Y + i, Info );
					}
			else if ( LineChange < 0 )
				for ( i = 1; i <= -LineChange && Caret.Y + 1 < FLinesDesc.Count; i++ )
					FLinesDesc.Delete ( Caret.Y + 1 );
			// An empty slot gets a fresh TLineInfo so the flags below can be set.
			Info = FLinesDesc [ Caret.Y ] as TLineInfo;
			if ( Info == null )
				{
					Info = new TLineInfo ();
					FLinesDesc [ Caret.Y ] = Info;
				}
			// The edited line is flagged invalid so it is measured again; a line already new or
			// modified keeps that state.
			Info.FInvalid = true;
			if ( Info.State == TLineState.lsNormal )
				Info.State = TLineState.lsModified;
			// The total sub-line count is recomputed only when lines were added or removed.
			if ( LineChange != 0 )
				CalcLineCount ();
		}

		/// <summary>
		/// Resets all line heights, repaints, and then tells each client that supports
		/// IecSyntClient in turn.
		/// </summary>
		internal void FormatChanged ()
		{
			int i, Limit;
			ResetLineHeights ( true, 0, -1 );
			Invalidate ();
			i = 0;
			Limit = FSyntClients.Count - 1;
			if ( Limit >= i )
				{
					Limit = Limit + 1;
					do {
							object Item = FSyntClients [ i ];
							object Intf;
							ixteLio.IecSyntClient Client;
							bool Supported = Borland.Vcl.SysUtils.Unit.Supports ( Item,
													typeof ( ixteLio.IecSyntClient ).TypeHandle, out Intf );
							Client = Intf as ixteLio.IecSyntClient;
							if ( Supported )
								Client.FormatChanged ();
							i = i + 1;
						}
					while ( ! (i == Limit));
				}
		}

		void ixteLio.IecSyntClient.FormatChanged () 
		{ FormatChanged (); }

		/// <summary>
		/// Does nothing while the control is being destroyed. Otherwise it resets line heights,
		/// re-matches folds, repaints, forwards Finished to each IecSyntClient client and then
		/// raises OnFinishAnalysis.
		/// </summary>
		internal void Finished ()
		{
			int i, Limit;
			if ( ( (int) Borland.Vcl.Classes.TComponentHelper.get_ComponentState ( this ) & csDestroyingFlag ) == 0 )
				{
					ResetLineHeights ( false, 0, -1 );
					UpdateCollapsed ();
					Invalidate ();
					i = 0;
					Limit = FSyntClients.Count - 1;
					if ( Limit >= i )
						{
							Limit = Limit + 1;
							do {
									object Item = FSyntClients [ i ];
									object Intf;
									ixteLio.IecSyntClient Client;
									bool Supported = Borland.Vcl.SysUtils.Unit.Supports ( Item,
															typeof ( ixteLio.IecSyntClient ).TypeHandle, out Intf );
									Client = Intf as ixteLio.IecSyntClient;
									if ( Supported )
										Client.Finished ();
									i = i + 1;
								}
							while ( ! (i == Limit));
						}
					if ( FOnFinishAnalysis != null )
						FOnFinishAnalysis ( this );
				}
		}

		void ixteLio.IecSyntClient.Finished () 
		{ Finished (); }

		/// <summary>
		/// Draws nothing while FUpdateCount is nonzero. Otherwise it fills the strip between gutter
		/// and text and draws the gutter separator. It then walks visible lines from TopLine to the
		/// clip bottom, drawing each line with its gutter cell, focus box and right margin, and
		/// finally fills the area below the last line.
		/// </summary>
		protected internal override void Paint ()
		{
			int Limit;
			int PrevClipRgn, CharWidth;
			int ClipX;
			int LineNumber;
			uint TempRgn;
			int SeparatorX;
			int SubLine;
			int ColRangePos = 0;
			TLineInfo Info;
			TRect OldClip, R, Filler;
			TColor BreakColor;
			TColor UserBreakColor;
			int Part;
			int IsCollapsed;
			if ( FUpdateCount == 0 )
				{
					FAnimation.Reset ();
					DrawWatermark ( this );
					Canvas.Brush.Color = Color;
					// The strip FTextMargin pixels wide just left of the text area is filled in
					// the control color.
					Canvas.FillRect ( Borland.Vcl.Types.Unit.Rect ( FMargine.Left - FTextMargin, FMargine.Top, FMargine.Left,
													ClientHeight - FMargine.Bottom ) );
					if ( FGutter.Visible && FGutter.ShowSeparator )
						{
							Canvas.Pen.Width = 1;
							Canvas.Pen.Style = Borland.Vcl.Graphics.TPenStyle.psSolid;
							Canvas.Pen.Color = FGutter.SeparatorColor;
							// The separator is a line in SeparatorColor one pixel left of that
							// strip, plus a control-colored line one pixel further left.
							SeparatorX = FMargine.Left - FTextMargin - 1;
							Canvas.MoveTo ( SeparatorX, 0 );
							Canvas.LineTo ( SeparatorX, ClientHeight );
							SeparatorX -= 1;
							Canvas.Pen.Color = Color;
							Canvas.MoveTo ( SeparatorX, 0 );
							Canvas.LineTo ( SeparatorX, ClientHeight );
						}
					// OldClip keeps the full update area; ClipOverGutter tells whether that area
					// reaches the gutter, and gutter cells are drawn only then.
					OldClip = Canvas.ClipRect;
					bool ClipOverGutter = Canvas.ClipRect.Left <= FMargine.Left;
					Borland.Vcl.Windows.Unit.IntersectClipRect ( Canvas.Handle, FMargine.Left, FMargine.Top,
												ClientWidth - FMargine.Right, ClientHeight - FMargine.Bottom );
					// GetClipRgn runs after clipping to the text area, so TempRgn holds that text
					// clip and is put back after each line; PrevClipRgn is 1 when a region was
					// copied and 0 when there was none.
					TempRgn = Borland.Vcl.Windows.Unit.CreateRectRgn ( 0, 0, 0, 0 );
					PrevClipRgn = Borland.Vcl.Windows.Unit.GetClipRgn ( Canvas.Handle, TempRgn );
					try
						{
							CharWidth = DefTextExt ().cx;
							// Horizontal scroll is counted in character cells: with a left margin
							// of 40, CharWidth 8 and ScrollPosX 3, the line rectangle starts at
							// 16. ClipX places the right margin line, and FRightMargin 80 gives 40
							// + 77 * 8 = 656.
							R = Borland.Vcl.Types.Unit.Rect ( FMargine.Left - ScrollPosX * CharWidth, FMargine.Top, OldClip.Right,
											FMargine.Top );
							ClipX = FMargine.Left + (FRightMargin - ScrollPosX) * CharWidth;
							LineNumber = SkipInvisible ( TopLine, true );
							while ( R.Top < OldClip.Bottom && LineNumber < Lines.Count )
								{
									Info = GetLineInfo ( LineNumber );
									if ( ! Info.Hidden )
										{
											// A top line scrolled part way starts at FTopSubLine,
											// so only the sub-lines from there count toward its
											// height.
											if ( LineNumber == TopLine && FTopSubLine > 0 &&
												FTopSubLine < Info.LineCount )
												SubLine = FTopSubLine;
											else
												SubLine = 0;
											R.Bottom = R.Top;
											// R.Bottom adds up the heights of the drawn sub-lines;
											// a line ending above the clip or with zero height is
											// not drawn, though R.Top still moves to its bottom.
											Limit = Info.LineCount - 1;
											Part = SubLine;
											if ( Limit >= Part )
												{
													Limit = Limit + 1;
													do {
															R.Bottom = R.Bottom + Info [ Part ];
															Part = Part + 1;
														}
													while ( ! (Part == Limit));
												}
											if ( R.Bottom > OldClip.Top && R.Bottom > R.Top )
												{
													GetLineInfos ( LineNumber );
													IsCollapsed = IsLineCollapsed ( LineNumber );
													if ( SyntObj != null )
														BreakColor = SyntObj.GetLineBreak ( LineNumber );
													else
														BreakColor = Borland.Vcl.Graphics.Unit.clNone;
													// Filler trims the line clip by one pixel on the
													// side where a break line is drawn, so the text does
													// not paint over it. A collapsed line with no range
													// text gets the line at its bottom. Otherwise an
													// analyzer break color, or failing that a user-range
													// break color, puts it at the top.
													Borland.Vcl.Windows.Unit.SetRectEmpty ( out Filler );
													if ( IsCollapsed == 1 && string.IsNullOrEmpty ( GetColRangeTextAtPos ( LineNumber, ref ColRangePos ) ) )
														{
															DrawHorizontalLine ( this, R.Bottom - 1, CollapseBreakColor );
															Filler.Bottom = 1;
														}
													else if ( BreakColor != Borland.Vcl.Graphics.Unit.clNone )
														{
															DrawHorizontalLine ( this, R.Top, BreakColor );
															Filler.Top = 1;
														}
													else
														{
															UserBreakColor = FUserRanges.GetLineBreak ( LineNumber );
															if ( UserBreakColor != Borland.Vcl.Graphics.Unit.clNone )
																{
																	DrawHorizontalLine ( this, R.Top, UserBreakColor );
																	Filler.Top = 1;
																}
														}
													Borland.Vcl.Windows.Unit.IntersectClipRect ( Canvas.Handle, R.Left + Filler.Left, R.Top + Filler.Top,
																				R.Right + Filler.Right, R.Bottom - Filler.Bottom );
													if ( FOnBeforeLineDraw != null )
														FOnBeforeLineDraw ( this, R, LineNumber );
													ProcessLine ( Canvas, Info, LineNumber, 1, R, Borland.Vcl.Types.Unit.Point ( SubLine, -1 ) );
													if ( FOnAfterLineDraw != null )
														FOnAfterLineDraw ( this, R, LineNumber );
													// Clipping is removed so the gutter can be drawn
													// outside the text area, then the saved text-area
													// clip is put back for the next line.
													Borland.Vcl.Windows.Unit.SelectClipRgn ( Canvas.Handle, 0 );
													if ( FGutter.Visible && ClipOverGutter )
														{
															Borland.Vcl.Windows.Unit.IntersectClipRect ( Canvas.Handle, 0, R.Top, FGutter.Width, R.Bottom );
															DrawGutterLine ( R.Top, R.Bottom, LineNumber, IsCollapsed );
														}
													switch ( PrevClipRgn )
														{
															case 0:
																Borland.Vcl.Windows.Unit.SelectClipRgn ( Canvas.Handle, 0 );
															break;
															case 1:
																Borland.Vcl.Windows.Unit.SelectClipRgn ( Canvas.Handle, TempRgn );
															break;
														}
													if ( LineNumber == FCaretPos.Y &&
														( FOptions & TSyntaxMemoOptions.soDrawCurLineFocus ) != 0 &&
														Focused () )
														{
															TRect FocusRect = Borland.Vcl.Types.Unit.Rect ( R.Left, R.Top,
																				ClientWidth - FMargine.Right, R.Bottom );
															Borland.Vcl.Windows.Unit.DrawFocusRect ( Canvas.Handle, ref FocusRect );
														}
													DrawRightMargin ( this, ClipX, R.Top, R.Bottom );
													ClearLineInfos ();
												}
											R.Top = R.Bottom;
										}
									LineNumber = SkipInvisible ( LineNumber + 1, true );
								}
							// The rest of the clip below the last drawn line is filled. Once the
							// text has run out the brush returns to the control color; otherwise
							// the fill uses whatever brush the last line left.
							if ( LineNumber >= Lines.Count )
								Canvas.Brush.Color = Color;
							Canvas.FillRect ( Borland.Vcl.Types.Unit.Rect ( OldClip.Left, R.Top, OldClip.Right, OldClip.Bottom ) );
							DrawRightMargin ( this, ClipX, R.Top, OldClip.Bottom );
							Borland.Vcl.Windows.Unit.SelectClipRgn ( Canvas.Handle, 0 );
							if ( FGutter.Visible && ClipOverGutter )
								FillGutterBackground ( -1, R.Top, OldClip.Bottom, Canvas );
						}
					catch ( Exception )
						{
						}
					Borland.Vcl.Windows.Unit.DeleteObject ( TempRgn );
				}
		}

		/// <summary>
		/// Flat scroll bars need the window handle, so they are set up after base.CreateWnd and
		/// removed in DestroyWnd before the handle goes away.
		/// </summary>
		protected internal override void CreateWnd ()
		{
			base.CreateWnd ();
			if ( FFlatScrollBars )
				Borland.Vcl.FlatSB.Unit.InitializeFlatSB ( Handle );
			AdjustScrollBar ();
		}

		protected internal override void DestroyWnd ()
		{
			if ( FFlatScrollBars )
				Borland.Vcl.FlatSB.Unit.UninitializeFlatSB ( Handle );
			base.DestroyWnd ();
		}

		/// <summary>
		/// Window styles of the border styles and of the scroll bar choices, in enum order.
		/// </summary>
		internal static class SyntaxMemoWindowStyles
		{
			internal static readonly uint[] BorderStyles = { 0, Borland.Vcl.Windows.Unit.WS_BORDER };

			internal static readonly uint[] ScrollBar = { 0, Borland.Vcl.Windows.Unit.WS_HSCROLL, Borland.Vcl.Windows.Unit.WS_VSCROLL,
				Borland.Vcl.Windows.Unit.WS_HSCROLL | Borland.Vcl.Windows.Unit.WS_VSCROLL };
		}

		protected internal override void CreateParams ( ref Borland.Vcl.Controls.TCreateParams Params )
		{
			base.CreateParams ( ref Params );
			// Example: BorderStyle ordinal 1 and FScrollBars ordinal 3 add WS_BORDER, WS_HSCROLL
			// and WS_VSCROLL.
			Params.Style |= SyntaxMemoWindowStyles.BorderStyles [ (int) BorderStyle ] | SyntaxMemoWindowStyles.ScrollBar [ (int) FScrollBars ];
			// With the 3D look on a single border, WS_BORDER is swapped for the sunken client-edge
			// extended style.
			if ( Borland.Vcl.Controls.Unit.NewStyleControls && Ctl3D && BorderStyle == Borland.Vcl.Forms.TBorderStyle.bsSingle )
				{
					Params.Style &= ~( (uint) Borland.Vcl.Windows.Unit.WS_BORDER );
					Params.ExStyle |= (uint) Borland.Vcl.Windows.Unit.WS_EX_CLIENTEDGE;
				}
		}

		/// <summary>
		/// Drops references to a component being removed. Hint actions are ignored, and nothing
		/// happens while FGutter is null. Any other removed component first leaves FSyntClients,
		/// then the field or entries that point at it are cleared.
		/// </summary>
		protected internal override void Notification ( System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation )
		{
			int First;
			base.Notification ( AComponent, Operation );
			if ( Operation == Borland.Vcl.Classes.TOperation.opRemove && AComponent != null && ! (AComponent is Borland.Vcl.StdActns.THintAction) && FGutter != null )
				{
					FSyntClients.Remove ( AComponent );
					if ( AComponent is Borland.Vcl.Controls.THintWindow )
						{
							if ( Equals ( AComponent, FHint ) )
								FHint = null;
						}
					else if ( AComponent is ixteLio.TSyntAnalyzer )
						{
							// The ranges object is freed only when the removed analyzer is the one
							// GetSyntRanges reports, and the repaint is skipped during
							// destruction.
							if ( Equals ( AComponent, GetSyntRanges () ) && FSyntRanges != null )
								{
									FSyntRanges.Free ();
									FSyntRanges = null;
									if ( ( (int) Borland.Vcl.Classes.TComponentHelper.get_ComponentState ( this ) & csDestroyingFlag ) == 0 )
										Invalidate ();
								}
						}
					else
						{
							// An image list used as the gutter list or the in-text list is cleared
							// there and the method returns. Any other image list is cleared from
							// gutter objects and bookmarks further down.
							if ( AComponent is Borland.Vcl.Controls.TImageList )
								{
									if ( Equals ( AComponent, FGutter.Images ) )
										{
											FGutter.FImages = null;
											return;
										}
									if ( Equals ( AComponent, FInTextImageList ) )
										{
											FInTextImageList = null;
											return;
										}
								}
							if ( AComponent is ixteLio.TSyntTextSource )
								{
									// The TextSource property is set rather than the field, so its
									// setter runs.
									if ( Equals ( AComponent, FTextSource ) )
										TextSource = null;
								}
							else if ( AComponent is Borland.Vcl.Controls.TImageList )
								{
									First = 0;
									int Limit, i;
									Limit = Gutter.Objects.Count - 1;
									i = First;
									if ( Limit >= i )
										{
											Limit = Limit + 1;
											do {
													if ( Equals ( Gutter.Objects [ i ].ImageList, AComponent ) )
														Gutter.Objects [ i ].ImageList = null;
													i = i + 1;
												}
											while ( ! (i == Limit));
										}
									First = 0;
									Limit = FBookmarks.Count - 1;
									i = First;
									if ( Limit >= i )
										{
											Limit = Limit + 1;
											do {
													if ( Equals ( FBookmarks [ i ].ImageList, AComponent ) )
														FBookmarks [ i ].ImageList = null;
													i = i + 1;
												}
											while ( ! (i == Limit));
										}
								}
							else if ( AComponent is ecKeyMap.TSyntKeyMapping )
								{
									if ( Equals ( AComponent, FKeyMapping ) )
										FKeyMapping = null;
								}
							else if ( AComponent is ixteLio.TSyntStyles )
								{
									if ( Equals ( AComponent, FUserStyles ) )
										FUserStyles = null;
								}
							else if ( AComponent is Borland.Vcl.Menus.TPopupMenu )
								{
									if ( Equals ( FGutter.PopupMenu, AComponent ) )
										FGutter.PopupMenu = null;
									First = 0;
									int Limit, i;
									Limit = FGutter.Objects.Count - 1;
									i = First;
									if ( Limit >= i )
										{
											Limit = Limit + 1;
											do {
													if ( Equals ( Gutter.Objects [ i ].PopupMenu, AComponent ) )
														Gutter.Objects [ i ].PopupMenu = null;
													i = i + 1;
												}
											while ( ! (i == Limit));
										}
								}
						}
				}
		}

		protected internal override void Loaded ()
		{
			base.Loaded ();
			// Line heights and line states are recomputed once all loaded properties are in place.
			ResetLineHeights ( true, 0, -1 );
			ResetLineStates ( 0, -1 );
		}

		protected internal override void WndProc ( ref Borland.Vcl.Messages.TMessage Message )
		{
			// A message numbered ActivateMessage with WParam 0 is not passed on; the same message
			// is sent again to this window with WParam 1.
			if ( Message.Msg == ActivateMessage && Message.WParam == 0 )
				Borland.Vcl.Windows.Unit.SendMessage ( Handle, (uint) Message.Msg, 1, Message.LParam );
			else
				{
					base.WndProc ( ref Message );
					// After the base handler runs, standard edit messages map to the clipboard,
					// undo and clear actions, while key, capture-change and mouse-leave messages
					// close the hint.
					switch ( Message.Msg )
						{
							case Borland.Vcl.Messages.Unit.WM_KEYDOWN:
								ResetHint ();
							break;
							case Borland.Vcl.Messages.Unit.WM_CAPTURECHANGED:
								ResetHint ();
							break;
							case Borland.Vcl.Messages.Unit.WM_COPY:
								CopyToClipboard ();
							break;
							case Borland.Vcl.Messages.Unit.WM_CUT:
								CutToClipboard ();
							break;
							case Borland.Vcl.Messages.Unit.WM_PASTE:
								PasteFromClipboard ();
							break;
							case Borland.Vcl.Messages.Unit.WM_UNDO:
								Undo ();
							break;
							case Borland.Vcl.Messages.Unit.WM_CLEAR:
								ClearSelection ();
							break;
							case Borland.Vcl.Controls.Unit.CM_MOUSELEAVE:
								ResetHint ();
							break;
						}
				}
		}

		protected internal override void KeyDown ( ref ushort Key, Borland.Vcl.Classes.TShiftState Shift )
		{
			base.KeyDown ( ref Key, Shift );
			int Limit;
			int i;
			bool Supported;
			uint Cmd;
			int Command;
			Borland.Vcl.Windows.tagMSG Msg;
			ixteLio.IlorvoRoPlugIn PlugIn;
			object Intf;
			// In incremental search, Backspace drops the last search character, and other keys up
			// to VK_DELETE except space and Shift end the search. Otherwise any key that is not a
			// bare modifier becomes a shortcut code, offered first to plug-ins and then to the key
			// map.
			if ( FIncSearch )
				{
					if ( Key == Borland.Vcl.Windows.Unit.VK_BACK )
						{ 
							if ( ( FIncSearchStr != null ? FIncSearchStr.Length : 0 ) > 0 )
								IncSearchStr = FIncSearchStr.Substring ( 0, FIncSearchStr.Length - 1 );
						}
					else if ( Key <= Borland.Vcl.Windows.Unit.VK_DELETE && ( Key != Borland.Vcl.Windows.Unit.VK_SPACE && Key != Borland.Vcl.Windows.Unit.VK_SHIFT ) )
						IncSearchStop ();
				}
			else if ( Key != Borland.Vcl.Windows.Unit.VK_SHIFT && Key != Borland.Vcl.Windows.Unit.VK_CONTROL && 
									Key != Borland.Vcl.Windows.Unit.VK_MENU && Key != 0 )
				{
					// Example: Ctrl+K gives 0x4B | scCtrl = 0x404B.
					Cmd = Key;
					if ( ( (int) Shift & ssShiftFlag ) != 0 )
						Cmd |= (uint) Borland.Vcl.Menus.Unit.scShift;
					if ( ( (int) Shift & ssCtrlFlag ) != 0 )
						Cmd |= (uint) Borland.Vcl.Menus.Unit.scCtrl;
					if ( ( (int) Shift & ssAltFlag ) != 0 )
						Cmd |= (uint) Borland.Vcl.Menus.Unit.scAlt;
					// A pending first key of a two-key chord goes in the low 16 bits with the new
					// key above it. A first key of 0x404B followed by B (0x42) gives 0x0042404B.
					if ( FFirstKey != (Borland.Vcl.Classes.TShortCut) 0 )
						{
							Cmd = (Cmd << 16) + (uint) (int) FFirstKey;
							FFirstKey = (Borland.Vcl.Classes.TShortCut) 0;
						}
					i = 0;
					Limit = FSyntClients.Count - 1;
					if ( Limit >= i )
						{
							Limit = Limit + 1;
							do {
									object Client = FSyntClients [ i ];
									Supported = Borland.Vcl.SysUtils.Unit.Supports ( Client,
												typeof ( ixteLio.IlorvoRoPlugIn ).TypeHandle, out Intf );
									PlugIn = Intf as ixteLio.IlorvoRoPlugIn;
									// Plug-ins see only the low 16 bits of Cmd. The first plug-in
									// that handles the key ends processing, and the matching
									// WM_CHAR is removed so no character is typed as well.
									if ( Supported && PlugIn.HandleKeyStroke ( (Borland.Vcl.Classes.TShortCut) (ushort) Cmd ) )
										{
											Borland.Vcl.Windows.Unit.PeekMessage ( out Msg, Handle, Borland.Vcl.Messages.Unit.WM_CHAR, Borland.Vcl.Messages.Unit.WM_CHAR, Borland.Vcl.Windows.Unit.PM_REMOVE );
											return;
										}
									i = i + 1;
								}
							while ( ! (i == Limit));
						}
					if ( FKeyMapping != null )
						Command = FKeyMapping.CommandForKey ( Cmd );
					else
						Command = ecKeyMap.Unit.ecCommands.CommandForKey ( Cmd );
					// A key-map result of -1 means Cmd starts a chord, so it is kept in FFirstKey
					// for the next key. A positive result runs the command, and a result of 0
					// leaves the key alone so its WM_CHAR still reaches KeyPress.
					if ( Command == -1 )
						FFirstKey = (Borland.Vcl.Classes.TShortCut) (ushort) Cmd;
					else if ( Command > 0 )
						ExecCommand ( Command, null );
					if ( Command != 0 )
						Borland.Vcl.Windows.Unit.PeekMessage ( out Msg, Handle, Borland.Vcl.Messages.Unit.WM_CHAR, Borland.Vcl.Messages.Unit.WM_CHAR, Borland.Vcl.Windows.Unit.PM_REMOVE );
				}
		}

		protected internal override void KeyUp ( ref ushort Key, Borland.Vcl.Classes.TShiftState Shift )
		{
			// Releasing Alt removes a pending WM_CHAR so it is not typed as text.
			if ( Key == Borland.Vcl.Windows.Unit.VK_MENU )
				{
					Borland.Vcl.Windows.tagMSG Msg;
					Borland.Vcl.Windows.Unit.PeekMessage ( out Msg, Handle, Borland.Vcl.Messages.Unit.WM_CHAR, Borland.Vcl.Messages.Unit.WM_CHAR, Borland.Vcl.Windows.Unit.PM_REMOVE );
				}
			base.KeyUp ( ref Key, Shift );
		}

		protected internal override void KeyPress ( ref char Key )
		{
			base.KeyPress ( ref Key );
			// In incremental search the character extends the search string. Otherwise it runs as
			// CommandChar, and with soHideCursorOnType the mouse cursor is hidden while it is
			// inside the text area.
			if ( FIncSearch )
				IncSearchStr += Key.ToString ();
			else
				{
					ExecCommand ( CommandChar, evriLin.Unit.ecKeyChar ( Key ) );
					if ( ( FOptions & TSyntaxMemoOptions.soHideCursorOnType ) != 0 )
						{
							TPoint Pt;
							Pt = ScreenToClient ( Borland.Vcl.Controls.Unit.Mouse.CursorPos );
							if ( Pt.X >= FMargine.Left && Pt.X < ClientWidth - FMargine.Right && Pt.Y >= FMargine.Top &&
									Pt.Y < ClientHeight - FMargine.Bottom )
								Borland.Vcl.Windows.Unit.SetCursor ( 0 );
						}
				}
		}

		protected internal override void MouseDown ( Borland.Vcl.Controls.TMouseButton Button, Borland.Vcl.Classes.TShiftState Shift, int X, int Y )
		{
			TPoint Caret;
			if ( ! Focused () )
				SetFocus ();
			ResetHint ();
			IncSearchStop ();
			int Limit;
			int i;
			bool Supported;
			int LineTop = 0;
			int LineBottom = 0;
			int Pos;
			TRect R;
			ixteLio.IlorvoRoPlugIn PlugIn;
			object Intf;
			Caret = MouseToCaret ( X, Y );
			// In the gutter, a click inside the line's expand button toggles folding; a click
			// elsewhere, or one where ToggleCollapse returns false, goes to GutterClick.
			if ( X < FMargine.Left )
				{
					LineBound ( Caret.Y, ref LineTop, ref LineBottom );
					R = FGutter.ExpBtnRect ( LineTop, LineBottom );
					if ( ! Borland.Vcl.Types.Unit.PtInRect ( R, Borland.Vcl.Types.Unit.Point ( X, Y ) ) || 
								! ToggleCollapse ( Caret.Y ) )
						GutterClick ( Caret.Y, Button, Shift, Borland.Vcl.Types.Unit.Point ( X, Y ) );
				}
			else
				{
					// A double or Ctrl left click on a collapsed-text icon only toggles the fold.
					if ( ( (int) Shift & ssDoubleFlag ) != 0 || ( (int) Shift & ssCtrlFlag ) != 0 )
						{
							if ( Button == Borland.Vcl.Controls.TMouseButton.mbLeft && IsOverCollapsedTextIcon ( X, Y ) )
								{
									ToggleCollapse ( Caret.Y );
									return;
								}
						}
					// When the token under the click has a TTokenRule with OnMouseClick set, that
					// handler is called with the token index.
					Pos = CaretPosToStrPos ( Caret );
					if ( SyntObj != null )
						{
							int Token;
							Token = SyntObj.TokenAtPos ( Pos );
							if ( Token != -1 && SyntObj.get_Tags ( Token ).Rule is ixteLio.TTokenRule &&
										( SyntObj.get_Tags ( Token ).Rule as ixteLio.TTokenRule ).get_OnMouseClick () != null )
								( SyntObj.get_Tags ( Token ).Rule as ixteLio.TTokenRule ).get_OnMouseClick () ( Token, Button, Shift );
						}
					// A non-left click outside the selection moves the caret there; a click inside
					// it keeps the selection.
					if ( Button != Borland.Vcl.Controls.TMouseButton.mbLeft && ! PosInSelection ( Caret ) )
						CaretPos = Caret;
					// With DefaultPopup on and no PopupMenu, a right click frees any previous
					// default popup, builds a new one and shows it at the click's screen point;
					// plug-ins are not offered this click.
					if ( Button == Borland.Vcl.Controls.TMouseButton.mbRight && DefaultPopup &&
									PopupMenu == null )
						{
							if ( FDefPopup != null )
								FDefPopup.Free ();
							FDefPopup = CreateStdPopup ();
							TPoint ScreenPt;
							ScreenPt = ClientToScreen ( Borland.Vcl.Types.Unit.Point ( X, Y ) );
							FDefPopup.Popup ( ScreenPt.X, ScreenPt.Y );
						}
					else
						{
							base.MouseDown ( Button, Shift, X, Y );
							if ( Button == Borland.Vcl.Controls.TMouseButton.mbLeft )
								{
									// A double click selects the word, or with soDoubleClickLine
									// the whole line from its start up to two characters past its
									// text; a double click below the last line selects nothing.
									if ( ( (int) Shift & ssDoubleFlag ) != 0 )
										{
											if ( ( FOptions & TSyntaxMemoOptions.soDoubleClickLine ) == 0 )
												{
													SelectWord ();
													return;
												}
											if ( Caret.Y >= Lines.Count )
												{
													return;
												}
											CaretPos = Borland.Vcl.Types.Unit.Point ( 0, Caret.Y );
											int LineStart;
											string LineText;
											LineStart = CaretStrPos;
											LineText = Lines.get_Strings ( Caret.Y );
											IntSetSelection ( LineStart, (LineText != null ? LineText.Length : 0) + 2 );
											return;
										}
									if ( ( (int) Shift & ssCtrlFlag ) != 0 )
										{ 
											// A Ctrl click on a staple starts a staple drag and
											// skips selection.
											FDragStaple = IsOverStaple ( X, Y );
											if ( FDragStaple != null )
												{
													return;
												}
										}
									// A press inside the selection without Shift, with soDragText
									// on and the control not read-only, starts a text drag;
									// otherwise the click selects. Without Shift the press point
									// becomes the new anchor FDragPos, and with Shift the old
									// anchor stays so the selection extends.
									FDragText = ( FOptions & TSyntaxMemoOptions.soDragText ) != 0 &&
													! ReadOnly && ( ( (int) Shift & ssShiftFlag ) == 0 ) &&
													PosInSelection ( Caret );
									if ( ! FDragText )
										{
											if ( ( (int) Shift & ssShiftFlag ) == 0 )
												{ 
													FDragPos = CaretPosToStrPos ( Caret );
													FDragPosCaret = Caret;
												}
											SelectMode = GetMouseSelMode ( Shift );
											ExecCommand ( CommandMouseSelect, Caret );
										}
									FDragging = ! FDragText;
									// The scroll timer starts for both a text drag and a selection
									// drag.
									FScrollTimer.Enabled = true;
								}
							// Plug-ins are offered the click in turn until one handles it; this
							// step is reached by every text-area press that neither returned
							// earlier nor opened the default popup.
							i = 0;
							Limit = FSyntClients.Count - 1;
							if ( Limit >= i )
								{
									Limit = Limit + 1;
									do {
											object Client = FSyntClients [ i ];
											Supported = Borland.Vcl.SysUtils.Unit.Supports ( Client,
														typeof ( ixteLio.IlorvoRoPlugIn ).TypeHandle, out Intf );
											PlugIn = Intf as ixteLio.IlorvoRoPlugIn;
											if ( Supported && PlugIn.HandleMouse ( Button, Shift, X, Y ) )
												{
													break;
												}
											i = i + 1;
										}
									while ( ! (i == Limit));
								}
						}
				}
		}
    }
}
