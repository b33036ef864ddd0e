/*
 * Edits text in a memo that offers completion of component and property paths rooted at FRoot. On
 * a completion request it takes the current line up to the caret, trims it and drops one trailing
 * dot. An empty result lists FRoot's named components. The path is then resolved with
 * ExtractObject using FTempl and FRoot. If the whole path resolves, the object's non-method
 * properties are listed too. A block rule check accepts a tag only at column 0 and only when it
 * names a component found in FRoot.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Vcl.Design;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using System.Runtime.InteropServices;

namespace ecPropListDlg
{
	[Borland.Delphi.TUnitNameAttribute("ecPropListDlg")]
	public class TPropsListDlg : TForm
	{

		#region Implements TPropsListDlg

		public TToolBar ToolBar1;
		public lorvoRo.TSyntaxMemo SyntaxMemo1;
		public Borland.Vcl.TActionList ActionList1;
		public Borland.Vcl.TImageList ImageList1;
		public Borland.Vcl.TToolButton ToolButton1;
		public Borland.Vcl.TToolButton ToolButton2;
		public selnoRo.TAutoCompletePopup AutoCompletePopup1;
		public ixteLio.TSyntStyles SyntStyles1;
		public ecActns.TecCut ecCut1;
		public ecActns.TecCopy ecCopy1;
		public ecActns.TecPaste ecPaste1;
		public ecActns.TecClear ecClear1;
		public ecActns.TecUndo ecUndo1;
		public ecActns.TecRedo ecRedo1;
		public ecActns.TecToggleWordWrap ecToggleWordWrap1;
		public Borland.Vcl.TToolButton ToolButton3;
		public Borland.Vcl.TToolButton ToolButton4;
		public Borland.Vcl.TToolButton ToolButton5;
		public Borland.Vcl.TToolButton ToolButton6;
		public Borland.Vcl.TToolButton ToolButton7;
		public Borland.Vcl.TToolButton ToolButton8;
		public Borland.Vcl.TToolButton ToolButton9;
		public Borland.Vcl.TToolButton ToolButton10;
		public Borland.Vcl.TToolButton ToolButton11;
		public Borland.Vcl.TToolButton ToolButton12;
		public Borland.Vcl.TPanel Panel1;
		public Borland.Vcl.TButton Button1;
		public Borland.Vcl.TButton Button2;
		public ixteLio.TSyntAnalyzer SyntAnalyzer1;
		public Borland.Vcl.TAction actOpen;
		public Borland.Vcl.TAction actSave;
		public Borland.Vcl.TSaveDialog SaveDialog1;
		public Borland.Vcl.TOpenDialog OpenDialog1;
		/// <summary>
		/// This is the root whose owned components are offered for completion. While it is null,
		/// the block check rejects every tag.
		/// </summary>
		internal System.ComponentModel.Component FRoot;
		/// <summary>
		/// This value is only passed through to ExtractObject.
		/// </summary>
		internal object FTempl;

		public void AutoCompletePopup1GetAutoCompleteList(object Sender, TPoint Pos, TStrings List, TStrings Display)
		{
			int i;
			Component cmp;
			MemberInfo p;
			string fullw;
			string s;
			// An empty memo yields an empty prefix instead of indexing a missing line.
			if (SyntaxMemo1.Lines.Count == 0)
				s = "";
			else
				s = SyntaxMemo1.Lines[Pos.Y];
			// Copy is 1-based and takes Pos.X characters. For the line "  Form1.Button1." with
			// Pos.X = 16, this gives "Form1.Button1." and then "Form1.Button1" after the dot is
			// dropped below.
			fullw = Borland.Vcl.Units.SysUtils.Trim(Borland.Delphi.Units.System.Copy(s, 1, Pos.X));
			if (fullw != null && fullw.Length > 0)
			{
				// Only one trailing dot is removed.
				if (fullw[(fullw.Length - 1)] == '.')
					Borland.Delphi.Units.System.Delete(ref fullw, fullw.Length, 1);
			}
			if (fullw == null || fullw.Length == 0)
			{
				int count = TComponentHelper.get_ComponentCount(FRoot);
				for (i = 0; i < count; i++)
				{
					cmp = TComponentHelper.get_Components(FRoot, i);
					string name = TComponentHelper.get_Name(cmp);
					// Unnamed components are skipped. List gets the bare name, while Display wraps
					// the name and class name with \s2\ and \s3\ markers.
					if (name != null && name.Length > 0)
					{
						List.Add(name);
						Display.Add("\\s2\\" + name + "\\s3\\: " + cmp.GetType().Name);
					}
				}
			}
			// fullw is passed by reference, so ExtractObject may shorten it. Properties are listed
			// only when an object comes back and no text is left over.
			object obj = ecPropManager.Units.ecPropManager.ExtractObject(FTempl, FRoot, ref fullw, false);
			if (obj != null && (fullw == null || fullw.Length == 0))
			{
				MemberInfo[] props = TypInfo.GetPropList(obj);
				int propCount = props != null ? props.Length : 0;
				for (i = 0; i < propCount; i++)
				{
					p = props[i];
					// Method-kind properties, which are events, are left out. Display uses \s1\
					// instead of \s2\ for properties.
					if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(p)) != TTypeKind.tkMethod)
					{
						List.Add(p.Name);
						Display.Add("\\s1\\" + p.Name + "\\s3\\: " + TPropInfoHelper.PropType(p).Name);
					}
				}
			}
		}

		public void SyntAnalyzer1BlockRules0BlockCheck(object Sender, ixteLio.TClientSyntAnalyzer Client, [In()] string Text, ref int RefIdx, ref bool Accept)
		{
			// An earlier rejection is kept. The tag must start at column 0 and name a component of
			// FRoot. The FRoot null test runs before FindComponent and guards it.
			Accept = Accept && Client.get_TagPos(RefIdx).X == 0 && !(FRoot == null) && !(TComponentHelper.FindComponent(FRoot, Client.get_TagStr(RefIdx)) == null);
		}

		public void actOpenExecute(object Sender)
		{
			if (OpenDialog1.Execute())
				SyntaxMemo1.LoadFromFile(OpenDialog1.FileName);
		}

		public void actSaveExecute(object Sender)
		{
			if (SaveDialog1.Execute())
				SyntaxMemo1.SaveToFile(SaveDialog1.FileName);
		}
		#endregion

		#region Support code

		static TPropsListDlg()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecPropListDlg.Units.ecPropListDlg).TypeHandle);
		}

		public TPropsListDlg(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifierAttribute("CreateNew")]
		public TPropsListDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In(), DefaultParameterValue(default(TCustomForm.__n42ae3995bb5a27f8201ec102))] TCustomForm.__n42ae3995bb5a27f8201ec102 AUnused) : base(AOwner, Dummy, AUnused)
		{
		}

		#endregion

	}
}
