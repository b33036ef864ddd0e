/*
 * Sets up a lookup list box to show as a top-level popup window with a border, with its own reply
 * to mouse activation and with FPopup set when it is built.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;

using Borland.Vcl;
using Borland.Vcl.DBCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Grids;
using Borland.Vcl.Messages;


namespace Borland.Vcl.DBCtrls
{
	public partial class TPopupDataList : TDBLookupListBox
	{
		[Borland.Delphi.System.MessageMethod(0x0021)]
		public virtual void WMMouseActivate(ref TMessage Message)
		{
			Message.Result = 3;
		}

		protected internal override void CreateParams(ref Borland.Vcl.Controls.TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// Assigning replaces the styles the base call set, so the popup style takes their
			// place.
			Params.Style = Borland.Vcl.Windows.Unit.WS_POPUP | Borland.Vcl.Windows.Unit.WS_BORDER;
			Params.ExStyle = (uint)0x00000080;
			// This runs after ExStyle is assigned so the bidi flags are added to it, not
			// overwritten.
			AddBiDiModeExStyle(ref Params.ExStyle);
			Params.WindowClass.style = Borland.Vcl.Windows.Unit.CS_SAVEBITS;
		}

		public TPopupDataList(Component AOwner) : base(AOwner)
		{ 
			ControlStyle |= (TControlStyle.csNoDesignVisible | TControlStyle.csReplicatable);
			FPopup = true;
		}
	}
}
