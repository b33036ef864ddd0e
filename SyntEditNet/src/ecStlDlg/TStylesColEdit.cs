/*
 * Dialog for editing the style list of SyntStyles1. When it is shown, it localizes the form and
 * hands the styles collection to the list frame. It also hooks the list's change event, so
 * selecting an entry loads that style into the style editor frame.
 */
using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Forms;
using Borland.Vcl.Controls;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Classes;
using Borland.Vcl.Messages;
using lorvoRo;
using ixteLio;
using ecPropManager;
namespace ecStlDlg
{
  public partial class TStylesColEdit : TForm
  {
public ecsnStyleEdit.TSyntStyleFrame SyntStyleFrame1;
public ecsnColEdit.TSyntColFrame SyntColFrame1;
public TButton Button1;
public TButton Button2;
/// <summary>
/// The styles component that the dialog edits; EditStylesCollection fills it and reads it back.
/// </summary>
public TSyntStyles SyntStyles1;
    public void StyleChanged(object Sender)
    {
      // With no selected entry (ItemIndex -1), the style frame keeps whatever it showed before.
      if (SyntColFrame1.LB.ItemIndex >= 0)
        SyntStyleFrame1.Style = SyntColFrame1.Current as TSyntaxFormat;
    }
    public void FormShow(object Sender)
    {
      ecPropManager.Unit.LocalizeObject(this);
      SyntColFrame1.Collection = SyntStyles1.Styles;
      SyntColFrame1.set_OnChange(StyleChanged);
      // Called once directly so the style frame shows the initially selected entry before any
      // change event fires.
      StyleChanged(null);
    }
    public TStylesColEdit(Component AOwner) : base(AOwner)
    {
    }
    public TStylesColEdit(Component AOwner, int Dummy = 0, FormCreateOptions b = 0) : base(AOwner, Dummy, b)
    {
    }
  }
}
