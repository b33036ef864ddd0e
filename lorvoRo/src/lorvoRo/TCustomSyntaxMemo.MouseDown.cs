/*
 * Handles a mouse press in the syntax memo: it takes focus, clears any hint and incremental
 * search, and converts the click point to a caret position. Presses left of the text margin go to
 * the gutter, where the expand button toggles a collapsed block and any other press goes to
 * GutterClick. Presses on the text first give the token under the point to its rule's click
 * handler. Then a right press may show the built-in popup, or the default handling runs:
 * double-click selection, staple or text dragging, or starting a selection, followed by the
 * plug-in clients.
 */
using Borland.Delphi;
using Borland.Vcl;
using evriLin;
using ixteLio;
using ecStringKeyHash;
using System.ComponentModel;


namespace lorvoRo
{
    public partial class TCustomSyntaxMemo : Borland.Vcl.TCustomControl, ixteLio.IecSyntClient, ixteLio.IecTextClient
    {
        protected internal override void MouseDown(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
        {
            int P = default, S = default;

            if (!(Focused()))
            {
                SetFocus();
            }

            ResetHint();
            IncSearchStop();
            var P1 = MouseToCaret(X, Y);

            if (X < FMargine.Left)
            {
                // LineBound fills P and S for the clicked line, and ExpBtnRect uses them to locate
                // that line's expand button.
                LineBound(P1.Y, ref P, ref S);

                Borland.Vcl.TRect Rct = FGutter.ExpBtnRect(P, S);

                // Because of short-circuiting, ToggleCollapse runs only for a press inside the
                // button, and GutterClick still runs if the toggle reports false.
                if (!(Borland.Vcl.Units.Types.PtInRect(Rct, Borland.Vcl.Units.Types.Point(X, Y))) || !(ToggleCollapse(P1.Y)))
                {
                    GutterClick(P1.Y, Button, Shift, Borland.Vcl.Units.Types.Point(X, Y));
                }
                // Gutter presses never reach base.MouseDown or the plug-ins.
                return;

            }
            else if ((((int)Shift & (1 << (int)Borland.Vcl.TShiftStateEnum.ssDouble)) != 0 || ((int)Shift & (1 << (int)Borland.Vcl.TShiftStateEnum.ssCtrl)) != 0) && Button == Borland.Vcl.TMouseButton.mbLeft && IsOverCollapsedTextIcon(X, Y))
            {
                ToggleCollapse(P1.Y);
            }
            else
            {
                var I = CaretPosToStrPos(P1);

                if (SyntObj != null)
                {
                    var T = SyntObj.TokenAtPos(I);

                    if (T != -1 && SyntObj.Tags[T].Rule is TTokenRule && ((SyntObj.Tags[T].Rule as TTokenRule).OnMouseClick != null))
                    {
                        (SyntObj.Tags[T].Rule as TTokenRule).OnMouseClick(T, Button, Shift);
                    }

                }

                // Non-left buttons move the caret only outside the selection, so a right press
                // inside a selection keeps it intact.
                if (Button != Borland.Vcl.TMouseButton.mbLeft && !(PosInSelection(P1)))
                {
                    CaretPos = P1;
                }

                if (Button == Borland.Vcl.TMouseButton.mbRight && DefaultPopup && PopupMenu == null)
                {
                    // The previous default popup is freed before a new one is built, so at most
                    // one is held in FDefPopup.
                    if (FDefPopup != null)
                    {
                        FDefPopup.Free();
                    }

                    FDefPopup = CreateStdPopup();
                    // Popup takes screen coordinates, so the client point is converted first.
                    var P2 = ClientToScreen(Borland.Vcl.Units.Types.Point(X, Y));
                    FDefPopup.Popup(P2.X, P2.Y);
                }
                else
                {
                    base.MouseDown(Button, Shift, X, Y);

                    if (Button == Borland.Vcl.TMouseButton.mbLeft)
                    {

                        if (((int)Shift & (1 << (int)Borland.Vcl.TShiftStateEnum.ssDouble)) != 0)
                        {

                            if ((int)(FOptions & TSyntaxMemoOptions.soDoubleClickLine) == 0)
                            {
                                SelectWord();
                            }
                            else if (P1.Y < Lines.Count)
                            {
                                CaretPos = Borland.Vcl.Units.Types.Point(0, P1.Y);
                                I = CaretStrPos;
                                var S1 = Lines.Strings[P1.Y];
                                // Selects from the line start to two characters past its text:
                                // "abc" gives a length of 5, and a null line gives 2.
                                IntSetSelection(I, (S1?.Length ?? 0) + 2);
                            }

                            // A double press skips drag setup and the plug-ins.
                            return;
                        }

                        if (((int)Shift & (1 << (int)Borland.Vcl.TShiftStateEnum.ssCtrl)) != 0)
                        {
                            // Ctrl over a staple starts a staple drag and returns before any
                            // selection change.
                            FDragStaple = IsOverStaple(X, Y);

                            if (FDragStaple != null)
                            {
                                return;
                            }
                        }

                        // A text drag starts only when the option is on, the memo is writable,
                        // Shift is up and the press is inside the selection.
                        this.FDragText = (int)(FOptions & TSyntaxMemoOptions.soDragText) != 0 && !(ReadOnly) && ((int)Shift & (1 << (int)Borland.Vcl.TShiftStateEnum.ssShift)) == 0 && PosInSelection(P1);

                        if (!(FDragText))
                        {

                            // With Shift held, the earlier anchor in FDragPos is kept, so the
                            // selection extends from it.
                            if (((int)Shift & (1 << (int)Borland.Vcl.TShiftStateEnum.ssShift)) == 0)
                            {
                                FDragPos = CaretPosToStrPos(P1);
                                FDragPosCaret = P1;
                            }

                            SelectMode = GetMouseSelMode(Shift);
                            ExecCommand(117, P1);
                        }

                        // Both text drags and selections enable the scroll timer, but FDragging is
                        // set only for a selection.
                        FDragging = !(FDragText);
                        FScrollTimer.Enabled = true;

                    }

                    // Plug-ins are asked in order, and the loop stops at the first one whose
                    // HandleMouse returns true.
                    for (int A = 0, loopTo = FSyntClients.Count - 1; A <= loopTo; A++)
                    {
                        if (Borland.Vcl.Units.SysUtils.Supports(FSyntClients[A], typeof(ixteLio.IlorvoRoPlugIn).TypeHandle, out object By) && (By as IlorvoRoPlugIn).HandleMouse(Button, Shift, X, Y))
                        {
                            break;
                        }

                    }

                }

            }

        }


    }
}
