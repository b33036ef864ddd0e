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
                TCustomSyntaxMemo c = (TCustomSyntaxMemo)Source;;
                ReplaceMode = c.ReplaceMode;
                UndoLimit = c.UndoLimit;
                SyntaxAnalyzer = c.SyntaxAnalyzer;
                TabList = c.TabList;
                TabMode = c.TabMode;
                FLineNumbers = c.FLineNumbers;
                Gutter = c.Gutter;
                ShowRightMargin = c.ShowRightMargin;
                RightMargin = c.RightMargin;
                RightMarginColor = c.RightMarginColor;
                NonPrinted = c.NonPrinted;
                ScrollBars = c.ScrollBars;
                Options = c.Options;
                Cursor = c.Cursor;
                Color = c.Color;
                Align = c.Align;
                Font = c.Font;
            }
        }

        public void RefreshSyntax()
        {
            BeginUpdate();
            try {
                if (SyntObj != null)
                    SyntObj.Clear();
                FLinesDesc.Clear();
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
            FHintTimer.Tag = 0;
            FHintTimer.Interval = (uint)FHintProps.DelayBefore;
            FHintTimer.Enabled = false;
            TCustomControl m = FHint;
            if (m.HandleAllocated() && Borland.Vcl.Windows.Unit.IsWindowVisible(m.Handle) != false) {
                Borland.Vcl.Windows.Unit.ShowWindow(m.Handle, 0);
            }
        }
    }
}
