/*
 * Builds on the memo popup with a list box. The constructor creates a hidden TecPopupListbox and
 * sends its mouse-up events to ListMouseUp. ParentWndProc takes messages from the memo: navigation
 * keys go to the list, Enter accepts, the wheel scrolls the list, and everything else goes to the
 * memo as usual. CloseUp(true) calls AcceptValue after the base close. The style, item height and
 * integral height properties read and write the ListBox. ListBox casts FPopup, so it gives null if
 * the popup is not a list box.
 */
using Borland.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace selnoRo
{
	[Borland.Delphi.TUnitName("selnoRo")]
	public abstract class TSyntMemoPopupList : TSyntMemoPopup
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ListPopupFactory : TSyntMemoPopup.PopupFactory
		{
			public static new ListPopupFactory Instance;

			public override object CreateInstance(Component AOwner)
			{
				return Activator.CreateInstance(typeof(TSyntMemoPopupList), new object[] { AOwner });
			}

			public ListPopupFactory()
			{
				base.FInstanceTypeHandle = typeof(TSyntMemoPopupList).TypeHandle;
				base.FClassParent = TSyntMemoPopup.PopupFactory.Instance;
			}

			static ListPopupFactory()
			{
				TSyntMemoPopupList.ListPopupFactory.Instance = new TSyntMemoPopupList.ListPopupFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TSyntMemoPopupList).TypeHandle);
			}
		}
		internal void ListMouseUp(object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
		{
			if (Button == Borland.Vcl.TMouseButton.mbLeft)
			{
				// Releasing the left button inside the list's client area accepts; releasing it
				// outside closes without accepting.
				this.CloseUp(Borland.Vcl.Units.Types.PtInRect(this.FPopup.ClientRect, Borland.Vcl.Units.Types.Point(X, Y)));
			}
		}
		internal Borland.Vcl.TListBox GetListBox()
		{
			return this.FPopup as Borland.Vcl.TListBox;
		}
		internal bool GetIntegralHeight()
		{
			return this.ListBox.IntegralHeight;
		}
		internal int GetItemHeight()
		{
			return this.ListBox.ItemHeight;
		}
		internal Borland.Vcl.TListBoxStyle GetStyle()
		{
			return this.ListBox.Style;
		}
		internal void SetIntegralHeight([In] bool Value)
		{
			this.ListBox.IntegralHeight = Value;
		}
		internal void SetItemHeight([In] int Value)
		{
			this.ListBox.ItemHeight = Value;
		}
		internal void SetStyle([In] Borland.Vcl.TListBoxStyle Value)
		{
			this.ListBox.Style = Value;
		}
		protected internal override void ParentWndProc(ref Borland.Vcl.TMessage Message)
		{
			switch (Message.Msg)
			{
			// Key code 13 closes and accepts. Codes 33 to 36, 38 and 40 go to the list through
			// PopupWndProc. Any other key falls through to the base handler, so typing still
			// reaches the memo.
			case 256:
				int wParam = Message.WParam;
				if (wParam != 13)
				{
					if ((wParam < 33 || wParam > 36) && wParam != 38 && wParam != 40)
					{
						base.ParentWndProc(ref Message);
						return;
					}
					this.PopupWndProc(ref Message);
					return;
				}
				else
				{
					this.CloseUp(true);
					return;
				}
			case 522:
			{
				int b;
				// Reads the high word as a signed 16-bit value. For example, 65416 becomes -120,
				// and -(-120)/120 = 1 moves TopIndex down one item; +120 moves it up one. With
				// integer division, amounts smaller than 120 give 0 and do not scroll.
				if ((Message.WParamHi & 32768) != 0)
				{
					b = Message.WParamHi - 65536;
				}
				else
				{
					b = Message.WParamHi;
				}
				b = -b / 120 + this.ListBox.TopIndex;
				// Clamps to the range 0..Count-1; an empty list gives -1 and then 0.
				if (b >= this.ListBox.Items.Count)
				{
					b = this.ListBox.Items.Count - 1;
				}
				if (b < 0)
				{
					b = 0;
				}
				// Assigns only on a change; the message is never passed to the base handler either
				// way.
				if (b != this.ListBox.TopIndex)
				{
					this.ListBox.TopIndex = b;
					return;
				}
				return;
			}
			default:
				base.ParentWndProc(ref Message);
				return;
			}
		}
		protected internal Borland.Vcl.TListBox ListBox
		{
			get
			{
				return this.GetListBox();
			}
		}
		protected internal Borland.Vcl.TListBoxStyle ListStyle
		{
			get
			{
				return this.GetStyle();
			}
			[param: In]
			set
			{
				this.SetStyle(value);
			}
		}
		protected internal int ItemHeight
		{
			get
			{
				return this.GetItemHeight();
			}
			[param: In]
			set
			{
				this.SetItemHeight(value);
			}
		}
		protected internal bool IntegralHeight
		{
			get
			{
				return this.GetIntegralHeight();
			}
			[param: In]
			set
			{
				this.SetIntegralHeight(value);
			}
		}
		public TSyntMemoPopupList(Component AOwner) : base(AOwner)
		{
			// Created without an owner and hidden until shown.
			this.Popup = new TecPopupListbox(null);
			TecPopupListbox tecPopupListbox = this.Popup as TecPopupListbox;
			tecPopupListbox.Visible = false;
			tecPopupListbox.OnMouseUp = new Borland.Vcl.TMouseEvent(this.ListMouseUp);
			tecPopupListbox.ItemHeight = 15;
			tecPopupListbox.IntegralHeight = true;
			tecPopupListbox.EnableSearch = false;
			tecPopupListbox.Sizable = false;
			tecPopupListbox.ParentFont = false;
		}
		public override void CloseUp(bool Accept)
		{
			// Base closing comes first; AcceptValue runs only when the close is accepted.
			base.CloseUp(Accept);
			if (Accept)
			{
				this.AcceptValue();
			}
		}
		static TSyntMemoPopupList()
		{
			// Forces the unit's static initialization, as the base class does.
			RuntimeHelpers.RunClassConstructor(typeof(selnoRo.Units.selnoRo).TypeHandle);
		}
	}
}
