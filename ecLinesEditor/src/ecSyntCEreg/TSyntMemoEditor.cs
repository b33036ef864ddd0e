/*
 * Adds two design-time verbs, Customize and Edit text, to syntax memo components. Each verb opens
 * a dialog and marks the designer modified only when that dialog returns true.
 */
namespace ecSyntCEreg {
using System;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Design.DesignEditors;
using Borland.Vcl.Design.DesignIntf;
using Borland.Vcl.Design;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.Windows;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;
using ecCustEditDlg;
using lorvoRo;

internal class TSyntMemoEditor : TComponentEditor {

	public TSyntMemoEditor(Component AComponent, IDesigner ADesigner) 
		: base(AComponent, ADesigner)
	{
	}

	public override void ExecuteVerb(int Index) {
		switch (Index) 
    {
      case 0 :
        if (ecCustEditDlg.Unit.CustomizeSyntaxMemo((TCustomSyntaxMemo)this.Component)) 
            this.Designer.Modified();
        break;
      case 1 :
        if (Unit.EditMemoText((TCustomSyntaxMemo)this.Component)) 
            this.Designer.Modified();
        break;
    }
 
	}

	/// <summary>
	/// Indices here must line up with ExecuteVerb and with the count of 2 in GetVerbCount; any
	/// other index returns null.
	/// </summary>
	public override String GetVerb(int Index) {
		String result = default;
		switch (Index) {
			case 0:
          result = "Customize...";
				break;
			case 1:
          result = "Edit text...";
				break;
			}
		return result;
	}

	public override int GetVerbCount() {
		return 2;
	}
}
}
