using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Buttons;
using ixteLio;

namespace ecsnColEdit
{
	/// <summary>
	/// Frame listing the items of one rule or style collection. The owning dialog binds a
	/// collection through Collection, reads the selected item through Current and is told about a
	/// new selection through OnChange, about renamed items through OnChangeName and about added,
	/// deleted, moved or imported items through OnChangeOrder.
	/// </summary>
	public partial class TSyntColFrame : TFrame
	{
		public TListBox LB;
		public TPanel Panel1;
		public TSpeedButton SpeedButton1;
		public TSpeedButton SpeedButton2;
		public TSpeedButton SpeedButton3;
		public TSpeedButton SpeedButton4;
		public TSpeedButton SpeedButton5;
		public TEdit Edit1;

		internal TSyntCollection FCollection;
		internal TNotifyEvent FOnChange;
		internal TNotifyEvent FOnChangeName;
		internal TNotifyEvent FOnChangeOrder;

		/// <summary>
		/// The list's click handler: the selection changed, so the owner reloads its editors.
		/// </summary>
		public void LBClick(object Sender)
		{
			Edit1.Text = GetCurrent() != null ? GetCurrent().DisplayName : "";
			if(FOnChange != null)
				FOnChange(this);
		}

		/// <summary>
		/// Renames the selected item to the name typed in Edit1; the text the list shows is the
		/// item's name already, so filling the edit renames nothing.
		/// </summary>
		public void Edit1Change(object Sender)
		{
			TSyntCollectionItem Item = GetCurrent();
			if(Item != null && Item.DisplayName != Edit1.Text)
			{
				Item.DisplayName = Edit1.Text;
				LB.Items.set_Strings(LB.ItemIndex, Item.DisplayName);
				if(FOnChangeName != null)
					FOnChangeName(this);
			}
		}

		/// <summary>
		/// Adds a new item at the end and selects it.
		/// </summary>
		public void SpeedButton1Click(object Sender)
		{
			if(FCollection == null)
				return;
			FCollection.Add();
			ChangeOrder(FCollection.Count - 1);
		}

		/// <summary>
		/// Deletes the selected item; the one after it (or the new last one) is selected.
		/// </summary>
		public void SpeedButton2Click(object Sender)
		{
			if(GetCurrent() == null)
				return;
			int Idx = LB.ItemIndex;
			GetCurrent().Free();
			ChangeOrder(Idx);
		}

		/// <summary>
		/// Moves the selected item one place up.
		/// </summary>
		public void SpeedButton3Click(object Sender)
		{
			if(GetCurrent() != null && LB.ItemIndex > 0)
			{
				GetCurrent().Index = LB.ItemIndex - 1;
				ChangeOrder(LB.ItemIndex - 1);
			}
		}

		/// <summary>
		/// Moves the selected item one place down.
		/// </summary>
		public void SpeedButton4Click(object Sender)
		{
			if(GetCurrent() != null && LB.ItemIndex < FCollection.Count - 1)
			{
				GetCurrent().Index = LB.ItemIndex + 1;
				ChangeOrder(LB.ItemIndex + 1);
			}
		}

		/// <summary>
		/// Opens the import rules dialog for this collection. The lexers offered are those owned by
		/// the owner of the lexer that the lexer dialog edits; the rules ticked there are added to
		/// the collection on OK.
		/// </summary>
		public void SpeedButton5Click(object Sender)
		{
			if(FCollection == null)
				return;
			ecImpRulesDlg.TImportRules Dlg = new ecImpRulesDlg.TImportRules(null);
			try
			{
				ecSyntLexFm.TSyntLexerDlg LexDlg = TComponentHelper.get_Owner(this) as ecSyntLexFm.TSyntLexerDlg;
				if(LexDlg != null && LexDlg.EditedLexer != null)
					Dlg.LexOwner = TComponentHelper.get_Owner(LexDlg.EditedLexer);
				Dlg.Collection = FCollection;
				if(Dlg.ShowModal() == Borland.Vcl.Controls.Unit.mrOk)
					ChangeOrder(LB.ItemIndex);
			}
			finally
			{
				Dlg.Free();
			}
		}

		/// <summary>
		/// The items were added, deleted or moved: the list is filled again with row Index selected
		/// and the owner is told.
		/// </summary>
		internal void ChangeOrder(int Index)
		{
			FillList(Index);
			if(FOnChangeOrder != null)
				FOnChangeOrder(this);
		}

		/// <summary>
		/// Lists the collection's items by display name in collection order, so a row index is
		/// also the item index. Row Index (or the last row) is selected, and OnChange runs even for
		/// an empty list so that the owner clears its editors.
		/// </summary>
		internal void FillList(int Index = 0)
		{
			LB.Items.BeginUpdate();
			try
			{
				LB.Items.Clear();
				if(FCollection != null)
					for(int i = 0; i < FCollection.Count; i++)
						LB.Items.AddObject(FCollection[i].DisplayName, FCollection[i]);
			}
			finally
			{
				LB.Items.EndUpdate();
			}
			if(LB.Items.Count > 0)
				LB.ItemIndex = Index >= 0 && Index < LB.Items.Count ? Index : LB.Items.Count - 1;
			LBClick(LB);
		}

		internal void SetCollection([In] TSyntCollection Value)
		{
			FCollection = Value;
			FillList();
		}

		/// <summary>
		/// The item of the selected row, or null when no row is selected.
		/// </summary>
		internal TSyntCollectionItem GetCurrent()
		{
			if(FCollection != null && LB.ItemIndex >= 0 && LB.ItemIndex < FCollection.Count)
				return FCollection[LB.ItemIndex];
			return null;
		}

		static TSyntColFrame()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecsnColEdit.Unit).TypeHandle);
		}

		public TSyntColFrame(Component AOwner) : base(AOwner)
		{
		}

		[Browsable(false)]
		public TSyntCollection Collection
		{
			get { return FCollection; }
			set { SetCollection(value); }
		}

		[Browsable(false)]
		public TSyntCollectionItem Current
		{
			get { return GetCurrent(); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange() { return FOnChange; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value) { FOnChange = Value; }
		public event TNotifyEvent OnChange {[MethodImpl(MethodImplOptions.Synchronized)] add{set_OnChange(value);} [MethodImpl(MethodImplOptions.Synchronized)] remove{if((object)get_OnChange() == (object)value) set_OnChange(null);}}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChangeName() { return FOnChangeName; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChangeName(TNotifyEvent Value) { FOnChangeName = Value; }
		public event TNotifyEvent OnChangeName {[MethodImpl(MethodImplOptions.Synchronized)] add{set_OnChangeName(value);} [MethodImpl(MethodImplOptions.Synchronized)] remove{if((object)get_OnChangeName() == (object)value) set_OnChangeName(null);}}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChangeOrder() { return FOnChangeOrder; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChangeOrder(TNotifyEvent Value) { FOnChangeOrder = Value; }
		public event TNotifyEvent OnChangeOrder {[MethodImpl(MethodImplOptions.Synchronized)] add{set_OnChangeOrder(value);} [MethodImpl(MethodImplOptions.Synchronized)] remove{if((object)get_OnChangeOrder() == (object)value) set_OnChangeOrder(null);}}
	}
}
