/*
 * A dialog that pairs a list frame for a style collection with an editor frame for one style. On
 * show, it localizes itself, binds the list to SyntStyles1.Styles and hooks StyleChanged to list
 * changes. StyleChanged hands the current list item to the editor only while an item is selected.
 * Otherwise the editor keeps the style it had.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using ixteLio;
using ecsnColEdit;
using ecsnStyleEdit;

namespace ecStlDlg
{
	[TUnitName("ecStlDlg")]
	public partial class TStylesColEdit : TForm
	{
		public TSyntStyleFrame SyntStyleFrame1;
		public TSyntColFrame SyntColFrame1;
		public TButton Button1;
		public TButton Button2;
		
		public void StyleChanged(object Sender)
		{
			if (SyntColFrame1.LB.ItemIndex >= 0)
			{
				SyntStyleFrame1.Style = (SyntColFrame1.Current as TSyntaxFormat);
			}
		}
		
		public void FormShow(object Sender)
		{
			ecPropManager.Units.ecPropManager.LocalizeObject(this);
			SyntColFrame1.Collection = SyntStyles1.Styles;
			SyntColFrame1.set_OnChange(StyleChanged);
			// Called once with a null sender so that the editor shows the initially selected item
			// before any change event fires.
			StyleChanged(null);
		}
		static TStylesColEdit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(((RuntimeTypeHandle)(typeof(ecStlDlg.Units.ecStlDlg).TypeHandle)));
		}
		
		public TStylesColEdit(Component AOwner) : base(AOwner)
		{
		}
		
		[TIdentifier("CreateNew")]
		public TStylesColEdit(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(TCustomForm.CustomFormOptions))] TCustomForm.CustomFormOptions Options) : base(AOwner, Dummy, Options)
		{
		}
	}
}
