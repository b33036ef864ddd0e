/*
 * Extends TRange with a tree node and a style index that outsiders can only read; subclasses and
 * same-assembly code set them through the protected internal fields.
 */
using System.ComponentModel;
using System.Security;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Windows;
using ecLists;

namespace ecSyntTree {
    public class TSyntNodeRange : TRange {
        public TSyntNodeRange(int AStartPos, int AEndPos)
            : base(AStartPos, AEndPos) {
        }

        [Browsable(false)]
        public TTreeNode Node { get { return this.FNode; } }

        [Browsable(false)]
        public int StyleIdx { get { return this.FStyleIdx; } }

        protected internal TTreeNode FNode;
        protected internal int FStyleIdx;
    }
}
