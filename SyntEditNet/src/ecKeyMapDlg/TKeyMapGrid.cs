using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Controls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Grids;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Clipbrd;
using Borland.Vcl.Classes;
using Borland.Vcl.Messages;
using Borland.Vcl.Types;

namespace ecKeyMapDlg {
  /// <summary>
  /// Lists the commands of the command table, one a row, with their two keys as KeyMapping
  /// gives them (its override, else the command's default). On a key cell F2 starts recording:
  /// the strokes pressed next (one, or two for a sequence) are shown in the cell, Enter assigns
  /// them (asking first about another command using them), Esc drops them. Delete clears the
  /// cell's key, Backspace gives the command back its default keys.
  /// </summary>
  public partial class TKeyMapGrid: TDrawGrid {
    internal ecKeyMap.TSyntKeyMapping FKeyMapping;
    internal bool FRecording;
    /// <summary>
    /// The strokes recorded: the first in the low word, a second one in the high word.
    /// </summary>
    internal uint FRecorded;

    public TKeyMapGrid(Component AOwner): base(AOwner) {
      ColCount = 3;
      RowCount = ecKeyMap.Unit.ecCommands.Count + 1;
      set_ColWidths(0, 240);
      set_ColWidths(1, 110);
      set_ColWidths(2, 110);
    }

    public ecKeyMap.TSyntKeyMapping KeyMapping {
      get { return FKeyMapping; }
      set {
        FKeyMapping = value;
        if (value != null) value.FreeNotification(this);
        Invalidate();
      }
    }

    internal ecKeyMap.TecCommand CommandAt(int ARow) {
      return ecKeyMap.Unit.ecCommands[ARow - 1];
    }

    internal uint KeyOf(ecKeyMap.TecCommand Cmd, int KeyIdx) {
      ecKeyMap.TecOverKey Over = FKeyMapping != null ? FKeyMapping.KeyInfo(Cmd.Command) : null;
      return Over != null ? Over.Key[KeyIdx] : Cmd.Key[KeyIdx];
    }

    protected internal override void Notification(Component AComponent, TOperation Operation) {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove && AComponent == FKeyMapping) FKeyMapping = null;
    }

    protected internal override void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState) {
      string S;
      if (ARow == 0) S = new string[] { "Command", "Key", "Second key" }[ACol];
      else if (ACol == 0) S = CommandAt(ARow).Description;
      else if (FRecording && ARow == Row && ACol == Col)
        S = FRecorded == 0 ? "<press keys, Enter>" : ecKeyMap.Unit.ecKeyToString(FRecorded) + " <Enter>";
      else {
        uint Key = KeyOf(CommandAt(ARow), ACol - 1);
        S = Key != 0 ? ecKeyMap.Unit.ecKeyToString(Key) : "";
      }
      Canvas.FillRect(ARect);
      Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 2, S);
      base.DrawCell(ACol, ARow, ARect, AState);
    }

    /// <summary>
    /// While recording every key comes to the grid, Enter and Esc included.
    /// </summary>
    [Borland.Delphi.System.MessageMethod((uint)Borland.Vcl.Messages.Msgs.WM_GETDLGCODE)]
    protected internal override void WMGetDlgCode(ref TWMNoParams Message) {
      Message.Result = Borland.Vcl.Windows.Consts.DLGC_WANTARROWS;
      if (FRecording) Message.Result = Message.Result | Borland.Vcl.Windows.Consts.DLGC_WANTALLKEYS | 2;
    }

    protected internal override void KeyDown(ref ushort Key, TShiftState Shift) {
      if (FRecording) {
        if (Key == Borland.Vcl.Windows.Unit.VK_SHIFT || Key == Borland.Vcl.Windows.Unit.VK_CONTROL || Key == Borland.Vcl.Windows.Unit.VK_MENU) return;
        if (Shift == 0 && Key == Borland.Vcl.Windows.Unit.VK_ESCAPE) FRecording = false;
        else if (Shift == 0 && Key == Borland.Vcl.Windows.Unit.VK_RETURN) {
          FRecording = false;
          if (FRecorded != 0) {
            FKeyMapping.CheckDuplicate(FRecorded, CommandAt(Row).Command);
            FKeyMapping.SetKey(CommandAt(Row).Command, FRecorded, Col - 1);
          }
        } else {
          uint Stroke = (uint)Borland.Vcl.Menus.Unit.ShortCut(Key, Shift);
          // a third stroke starts the sequence over
          if (FRecorded == 0 || (FRecorded >> 16) != 0) FRecorded = Stroke;
          else FRecorded = FRecorded | (Stroke << 16);
        }
        Key = 0;
        Invalidate();
        return;
      }
      if (Col > 0 && FKeyMapping != null && Shift == 0) {
        if (Key == Borland.Vcl.Windows.Unit.VK_F2) {
          FRecording = true;
          FRecorded = 0;
        } else if (Key == Borland.Vcl.Windows.Unit.VK_DELETE) FKeyMapping.SetEmpty(CommandAt(Row).Command, Col - 1);
        else if (Key == Borland.Vcl.Windows.Unit.VK_BACK) FKeyMapping.SetDefault(CommandAt(Row).Command);
        else {
          base.KeyDown(ref Key, Shift);
          return;
        }
        Key = 0;
        Invalidate();
        return;
      }
      base.KeyDown(ref Key, Shift);
    }

    #region class TKeyMapGrid Class Autoregistraion

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class KeyMapGridFactory: TDrawGrid.DrawGridClass {
      /// <summary>
      /// Chains to the TDrawGrid factory so the key map grid can be created as a draw grid.
      /// </summary>
      public KeyMapGridFactory() {
        FInstanceTypeHandle = typeof(TKeyMapGrid).TypeHandle;
        FClassParent = TDrawGrid.DrawGridClass.instance;
      }

      static KeyMapGridFactory() {
        instance = new KeyMapGridFactory();

        // Make sure contained types are initialized. 
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TKeyMapGrid).TypeHandle);
      }

      public override object CreateInstance(Component AOwner) {
        return new TKeyMapGrid(AOwner);
      }
    }
    #endregion

  }
}
