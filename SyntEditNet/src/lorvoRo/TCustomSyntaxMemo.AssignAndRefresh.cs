/*
 * Copies editing, display and layout settings from another syntax memo, and ignores any other
 * source. RefreshSyntax discards the analyzer's results and the per-line descriptions within one
 * update bracket. ResetHint clears the hint window's lines, stops its timer and hides the window
 * if it is showing.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Types;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Menus;
using ecKeyMap;
using ixteLio;
using evriLin;

namespace lorvoRo
{
    public partial class TCustomSyntaxMemo : TCustomControl, IecTextClient, IecSyntClient
    {
        public override void Assign(System.MarshalByRefObject Source)
        {
            if (Source is TCustomSyntaxMemo) {
                TCustomSyntaxMemo Src = (TCustomSyntaxMemo)Source;;
                ReplaceMode = Src.ReplaceMode;
                UndoLimit = Src.UndoLimit;
                SyntaxAnalyzer = Src.SyntaxAnalyzer;
                TabList = Src.TabList;
                TabMode = Src.TabMode;
                FLineNumbers = Src.FLineNumbers;
                Gutter = Src.Gutter;
                ShowRightMargin = Src.ShowRightMargin;
                RightMargin = Src.RightMargin;
                RightMarginColor = Src.RightMarginColor;
                NonPrinted = Src.NonPrinted;
                ScrollBars = Src.ScrollBars;
                Options = Src.Options;
                Cursor = Src.Cursor;
                Color = Src.Color;
                Align = Src.Align;
                Font = Src.Font;
            }
        }

        public void RefreshSyntax()
        {
            BeginUpdate();
            // EndUpdate sits in finally so that the update bracket stays balanced even if clearing
            // throws.
            try {
                if (SyntObj != null)
                    SyntObj.Clear();
                FLinesDesc.Clear();
                // Line heights depend on the cleared line descriptions, so they are reset too.
                ResetLineHeights(true, 0, -1);
            }
            finally {
                EndUpdate();
            }
        }

        public void ResetHint()
        {
            if (FHint != null) {
                (FHint as TSyntHintWindow).ResetLines();
            }
            // With the timer stopped and its interval set back to DelayBefore, the next hint waits
            // the full delay again.
            FHintTimer.Tag = 0;
            FHintTimer.Interval = (uint)FHintProps.DelayBefore;
            FHintTimer.Enabled = false;
            TCustomControl hintWindow = FHint;
            // Checking HandleAllocated first means that hiding the hint never creates a window
            // handle just to hide it.
            if (hintWindow.HandleAllocated() && Borland.Vcl.Windows.Unit.IsWindowVisible(hintWindow.Handle) != false) {
                Borland.Vcl.Windows.Unit.ShowWindow(hintWindow.Handle, Borland.Vcl.Windows.Unit.SW_HIDE);
            }
        }
    }
}
