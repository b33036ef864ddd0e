/*
 * Provides a popup that attaches to a syntax memo and opens next to its caret. Setting SyntMemo
 * removes the popup as a client of the old memo, makes the new memo its parent and adds it as that
 * memo's client. The plug-in interface passes keystrokes, mouse events and cursor updates on to
 * the internal methods. A keystroke runs Execute only when it equals ShortCut. ShowPopup sizes the
 * popup with GetPopupSize and places it above or below the caret line, flipping sides to stay on
 * screen.
 */
using Borland.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace selnoRo
{
	[Borland.Delphi.TUnitName("selnoRo")]
	public abstract class TSyntMemoPopup : TPopupControl, ixteLio.IlorvoRoPlugIn
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class PopupFactory : TPopupControl.PopupControlClass
		{
			/// <summary>
			/// Filled by the static constructor; the list popup's factory uses it as its parent
			/// class reference.
			/// </summary>
			public static PopupFactory Instance;

			/// <summary>
			/// Uses reflection, with the owner as the only constructor argument.
			/// </summary>
			public override object CreateInstance(Component AOwner)
			{
				return Activator.CreateInstance(typeof(TSyntMemoPopup), new object[] { AOwner });
			}

			public PopupFactory()
			{
				base.FInstanceTypeHandle = typeof(TSyntMemoPopup).TypeHandle;
				base.FClassParent = TPopupControl.PopupControlClass.uw;
			}

			static PopupFactory()
			{
				// Publishes the singleton before forcing the popup class's static constructor to
				// run.
				TSyntMemoPopup.PopupFactory.Instance = new TSyntMemoPopup.PopupFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TSyntMemoPopup).TypeHandle);
			}
		}
		/// <summary>
		/// Zero after construction; HandleKeyStroke compares incoming shortcuts against it.
		/// </summary>
		private Borland.Vcl.TShortCut FShortCut;
		internal void SetSyntMemo([In] lorvoRo.TCustomSyntaxMemo Value)
		{
			// Assigning the memo that is already the parent does nothing, so the client is not
			// removed and added again.
			if (!object.Equals(this.FParent, Value))
			{
				if (this.FParent != null)
				{
					(this.FParent as lorvoRo.TCustomSyntaxMemo).RemoveClient(this);
				}
				this.Parent = Value;
				object obj = Value;
				if (obj != null)
				{
					((lorvoRo.TCustomSyntaxMemo)obj).AddClient(this);
				}
			}
		}
		internal void SetShortCut([In] Borland.Vcl.TShortCut Value)
		{
			this.FShortCut = Value;
		}
		internal lorvoRo.TCustomSyntaxMemo GetSyntMemo()
		{
			lorvoRo.TCustomSyntaxMemo result;
			// Gives null when the parent is some other kind of control.
			if (this.FParent != null && this.FParent is lorvoRo.TCustomSyntaxMemo)
			{
				result = (this.FParent as lorvoRo.TCustomSyntaxMemo);
			}
			else
			{
				result = null;
			}
			return result;
		}
		internal bool HandleKeyStroke(Borland.Vcl.TShortCut AShortCut)
		{
			bool result;
			// Only an exact match runs Execute, and its result becomes the plug-in's answer; any
			// other shortcut returns false.
			if (AShortCut == this.FShortCut)
			{
				result = this.Execute();
			}
			else
			{
				result = false;
			}
			return result;
		}
		bool ixteLio.IlorvoRoPlugIn.HandleKeyStroke(Borland.Vcl.TShortCut AShortCut)
		{
			return this.HandleKeyStroke(AShortCut);
		}
		internal bool HandleMouse(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
		{
			// The base popup never claims mouse events.
			return false;
		}
		bool ixteLio.IlorvoRoPlugIn.HandleMouse(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
		{
			return this.HandleMouse(Button, Shift, X, Y);
		}
		internal void UpdateCursor(int X, int Y, Borland.Vcl.TShiftState Shift, ref Borland.Vcl.TCursor Cursor)
		{
		}
		void ixteLio.IlorvoRoPlugIn.UpdateCursor(int X, int Y, Borland.Vcl.TShiftState Shift, ref Borland.Vcl.TCursor Cursor)
		{
			this.UpdateCursor(X, Y, Shift, ref Cursor);
		}
		public TSyntMemoPopup(Component AOwner) : base(AOwner)
		{
			this.FShortCut = (Borland.Vcl.TShortCut)0;
		}
		/// <summary>
		/// The base returns false; subclasses override this to do their work when the shortcut is
		/// pressed.
		/// </summary>
		public virtual bool Execute()
		{
			return false;
		}
		public void ShowPopup(Borland.Vcl.TPoint cPos, bool atBottom)
		{
			// Without an attached memo nothing happens.
			if (this.SyntMemo != null)
			{
				lorvoRo.TCustomSyntaxMemo syntMemo = this.SyntMemo;
				Borland.Vcl.TSize popupSize = this.GetPopupSize();
				// A zero width or height closes the popup without accepting.
				if (popupSize.cx == 0 || popupSize.cy == 0)
				{
					this.CloseUp(false);
				}
				else
				{
					// Converts the caret position (cPos.X, cPos.Y) to memo client pixels, then to
					// screen coordinates.
					Borland.Vcl.TPoint tPoint = syntMemo.ClientToScreen(syntMemo.CaretToMouse(cPos.X, cPos.Y));
					// flag means there is no room above the caret; flag2 means the popup would run
					// past the screen bottom if placed below the line.
					bool flag = tPoint.Y < popupSize.cy;
					bool flag2 = tPoint.Y + syntMemo.SingleLineHeight(cPos.Y) + popupSize.cy > Borland.Vcl.Units.Forms.Screen.Height;
					// Flips only when the requested side fails and the other side fits. For
					// example, with caret at screen Y 900, line height 16, popup height 200 and
					// screen height 1024: 900+16+200 = 1116 > 1024, and 900 ≥ 200, so it opens
					// above at Y 700.
					if (atBottom)
					{
						if (!flag && flag2)
						{
							atBottom = false;
						}
					}
					else if (flag && !flag2)
					{
						atBottom = true;
					}
					Borland.Vcl.TRect popupRect;
					if (atBottom)
					{
						// Below: the top edge sits one caret-line height under the caret's top.
						popupRect = Borland.Vcl.Units.Types.Bounds(tPoint.X, tPoint.Y + syntMemo.SingleLineHeight(cPos.Y), popupSize.cx, popupSize.cy);
					}
					else
					{
						// Above: the bottom edge meets the caret line's top.
						popupRect = Borland.Vcl.Units.Types.Bounds(tPoint.X, tPoint.Y - popupSize.cy, popupSize.cx, popupSize.cy);
					}
					this.Show(popupRect);
					syntMemo.ResetHint();
				}
			}
		}
		[Browsable(true)]
		public lorvoRo.TCustomSyntaxMemo SyntMemo
		{
			get
			{
				return this.GetSyntMemo();
			}
			[param: In]
			set
			{
				this.SetSyntMemo(value);
			}
		}
		[Browsable(true)]
		public Borland.Vcl.TShortCut ShortCut
		{
			get
			{
				return this.FShortCut;
			}
			[param: In]
			set
			{
				this.SetShortCut(value);
			}
		}
		static TSyntMemoPopup()
		{
			// Makes sure the unit's static initialization has run before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(selnoRo.Units.selnoRo).TypeHandle);
		}
	}
}
