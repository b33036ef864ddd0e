/*
 * The root group of a compiled expression, which also owns the list of every group so results can
 * be looked up by number. Entry 0 of that list is the root itself, and Clear restores it there.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Contnrs;
using Borland.Vcl.SysUtils;
using evriLin;
using System.Runtime.InteropServices;

namespace ecZRegExpr {
    #region Types
    // TreRootNode
    internal partial class TreRootNode : TreSubExpr {
        internal TList FSubExpr;
        /// <summary>
        /// Passing null to the base keeps the group constructor from registering this node, so the
        /// root adds itself here instead; AOwner is not used.
        /// </summary>
        public TreRootNode(TreSubExpr AOwner) : base(null) {
            FSubExpr = new TList();
            FSubExpr.Add(this);
        }
        public override void Dispose() {
            if (!Disposed_) {
                FSubExpr.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        public override void Clear()
        {
            base.Clear();
            FSubExpr.Clear();
            FSubExpr.Add(this);
        }
        /// <summary>
        /// Every group's ends are reset to -1 first, so groups the new match does not reach cannot
        /// report positions from an earlier match.
        /// </summary>
        public bool MatchStr([In] string InputString, ref int aPos)
        {
            int i;
            for (i = 0; i <= FSubExpr.Count - 1; i++) {
                (FSubExpr[i] as TreSubExpr).FStart = -1;
                (FSubExpr[i] as TreSubExpr).FEnd = -1;
            }
            return Unit.MatchNode(this, InputString, ref aPos);
        }
    }
    #endregion
}
