/*
 * Dialog form that lists every format of FSynt in the list box LB and shows the selected format in
 * SyntStyleFrame1. Each list item carries its TSyntaxFormat as the item object. FormShow fills the
 * sample memo and the list, selects the first entry and calls LBClick. LBClick passes the selected
 * object to the frame. Clicking in the sample memo selects, in the list, the format found under
 * the mouse.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using ixteLio;
using lorvoRo;
using ecsnStyleEdit;
namespace ecCustDlg
{
  [TUnitName("ecCustDlg")]
  public partial class TCustomSyntDlg : TForm
  {
    public TListBox LB = null;
    public TLabel Label1 = null;
    public TButton Button2 = null;
    public TButton Button3 = null;
    public TFontDialog FD = null;
    public TSyntaxMemo SyntaxMemo1 = null;
    public TSyntStyleFrame SyntStyleFrame1 = null;

    public void LBClick(object Sender)
    {
      // ItemIndex is -1 when nothing is selected, and the frame then gets null instead of a
      // format.
      if (LB.ItemIndex >= 0)
        SyntStyleFrame1.Style = LB.Items.get_Objects(LB.ItemIndex) as TSyntaxFormat;
      else
        SyntStyleFrame1.Style = null;
    }

    public void SyntaxMemo1MouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      TSyntaxMemo syntaxMemo = SyntaxMemo1;
      // Turns mouse pixels into a caret position, then into a character offset, then into the
      // format applied there; null means no format covers that spot.
      TSyntaxFormat syntaxFormat = syntaxMemo.FormatAtPos(syntaxMemo.CaretPosToStrPos(syntaxMemo.MouseToCaret(X, Y)));
      if (syntaxFormat != null)
      {
        int index = LB.Items.IndexOfObject(syntaxFormat);
        if (index != -1)
        {
          LB.ItemIndex = index;
          // Setting ItemIndex from code does not run the click handler, so LBClick is called here
          // to make the frame follow the new selection.
          LBClick(LB);
        }
      }
      // Raises the silent abort exception, so the memo's handling of this mouse press stops here,
      // whether or not a format was found.
      SysUtils.Abort();
    }

    public void FormShow(object Sender)
    {
      ecPropManager.Units.ecPropManager.LocalizeObject(this);
      SyntStyleFrame1.DisableStyle = true;
      SyntaxMemo1.Lines.Assign(FSynt.SampleText);
      for (int index = 0; index < FSynt.Formats.Count; index++)
        LB.Items.AddObject(FSynt.Formats[index].DisplayName, FSynt.Formats[index]);
      if (LB.Items.Count > 0)
        LB.ItemIndex = 0;
      // Runs even when the list is empty, so the frame is then given null.
      LBClick(LB);
    }

    public TCustomSyntDlg(Component AOwner) : base(AOwner)
    {
    }

    [TIdentifier("CreateNew")]
    public TCustomSyntDlg(Component AOwner, int Dummy = 0, [In] TCustomForm.CustomFormOptions _ = default(TCustomForm.CustomFormOptions)) : base(AOwner, Dummy, _)
    {
    }
  }
}
