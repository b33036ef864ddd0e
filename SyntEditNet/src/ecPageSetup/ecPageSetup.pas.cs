/*
 * Declares EditState, an internal struct holding one TEdit reference named cur. Its layout is
 * automatic, so the runtime chooses the field order.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.Messages;
using Borland.Vcl.Controls;
using Borland.Vcl.Windows;
using Borland.Vcl.Graphics;
using Borland.Vcl.Forms;
using Borland.Vcl.Dialogs;
using Borland.Vcl.StdCtrls;
namespace ecPageSetup
{
[StructLayout(LayoutKind.Auto)]
internal struct EditState
{
   public TEdit cur;
}

}
