/*
 * Compiles and matches a group: a list of alternative TreBranchNode branches tried in order, with
 * the group recording where its match started. TreListNodeBase supplies the owned child list that
 * groups and the root keep their nodes in.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Contnrs;
using System;
using System.Runtime.InteropServices;

namespace ecZRegExpr {
    #region Types
    // TreSubExpr
    internal partial class TreSubExpr : TreListNodeBase {
        internal int FStart;
        internal int FEnd;
        /// <summary>
        /// A group with an owner adds itself to the root's group list, so group numbers follow
        /// construction order during compile.
        /// </summary>
        public TreSubExpr(TreSubExpr AOwner) : base(AOwner) {
            if (Owner != null) Root.FSubExpr.Add(this);
        }
        /// <summary>
        /// The decrement cancels the first increment, so the first branch starts at aPos and each
        /// later branch starts just past the character the previous one stopped on. The loop stops
        /// at the end of the expression or at ')', leaving aPos on that ')' for the caller.
        /// </summary>
        public void Compile([In] string Expression, ref int aPos, int Modifiers)
        {
            TreBranchNode Branch;
            aPos--;
            do {
                aPos++;
                Branch = new TreBranchNode(this);
                FList.Add(Branch);
                Branch.Compile(Expression, ref aPos, Modifiers);
            } while (!((aPos > (Expression?.Length ?? 0)) || (Expression[aPos - 1] == ')')));
        }
        /// <summary>
        /// The first branch that matches wins; if none does, FStart goes back to -1 so the group
        /// reads as unmatched.
        /// </summary>
        public override bool Match([In] string InputString, ref int aPos)
        {
            int i;
            FStart = aPos;
            for (i = 0; i <= FList.Count - 1; i++) {
                if ((FList[i] as TreBranchNode).Match(InputString, ref aPos)) {
                    return true;
                }
            }
            FStart = -1;
            return false;
        }
    }
    // TreListNodeBase
    abstract internal partial class TreListNodeBase : TRENodeBase, IDisposable {
        internal TList FList;
        protected internal bool Disposed_;
        public TreListNodeBase(TreSubExpr AOwner) : base(AOwner) => FList = new TObjectList();
        public virtual void Dispose() {
            if (!Disposed_) {
                FList.Free();
                Disposed_ = true;
            }
        }
        public virtual void Clear() => FList.Clear();
    }
    #endregion
}
