/*
 * Tree building state, the action enum for syntax tree items, and a callback passing a TTreeNode
 * with its TTextRange.
 */
using System;
using System.Windows.Forms;
using Borland.Vcl;
using ixteLio;

namespace ecSyntTree
{
internal struct TreeBuildState
{
    public TList stl_refs;
    public TList lst;
    public int SelectedPos;
    public int GroupCount;
    public int Index;
    public bool Breakable;
}

public enum TSyntaxTreeAction : byte { staNone, staDefault, staMoveCaret, staSelect }

public delegate void TGreateTreeNodeEvent(Object Sender, TTreeNode Node, TTextRange Range);
}
