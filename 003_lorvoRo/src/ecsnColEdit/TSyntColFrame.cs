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
using ixteLio;

namespace ecsnColEdit
{
	/// <summary>
	/// Frame listing the items of one rule or style collection. The owning dialog binds a
	/// collection through Collection, reads the selected item through Current and is told about a
	/// new selection through OnChange, about renamed items through OnChangeName and about moved
	/// items through OnChangeOrder.
	/// </summary>
	public partial class TSyntColFrame : TFrame
	{
		public TListBox LB;

		internal TSyntCollection FCollection;
		internal TNotifyEvent FOnChange;
		internal TNotifyEvent FOnChangeName;
		internal TNotifyEvent FOnChangeOrder;

		/// <summary>
		/// The list's click handler: the selection changed, so the owner reloads its editors.
		/// </summary>
		public void LBClick(object Sender)
		{
			if((object)FOnChange != null)
				FOnChange(this);
		}

		/// <summary>
		/// Lists the collection's items by display name in collection order, so a row index is
		/// also the item index. The first row is selected, and OnChange runs even for an empty
		/// list so that the owner clears its editors.
		/// </summary>
		internal void FillList()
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
				LB.ItemIndex = 0;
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
