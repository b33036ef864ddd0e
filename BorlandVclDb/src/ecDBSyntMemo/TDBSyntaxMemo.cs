/*
 * A syntax memo bound to one field of a dataset through a field data link. The constructor wires
 * the link's data-change, editing-change and update-data events to this control: a data change
 * loads the field text into the lines, an editing change sets read-only from whether the link can
 * modify, and an update writes the lines back to the field. Two flags keep these paths apart:
 * FLoading stops text loaded from the field from marking the record modified, and FQuerying stops
 * a command-enabled query from putting the dataset into edit mode. Two class references, __Class
 * and TMetaClass, can each build the memo from an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Drawing.Text;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using Borland.Vcl;
using Borland.Vcl.DBCtrls;
using Borland.Vcl.Grids;
using lorvoRo;

namespace ecDBSyntMemo
{
  public partial class TDBSyntaxMemo : TCustomSyntaxMemo 
  {
    [CLSCompliant(false), ComVisible(false)]
    public new partial class __Class : TCustomSyntaxMemo.__Class
    {
      public __Class()
      {
        FInstanceTypeHandle = typeof(ecDBSyntMemo.TDBSyntaxMemo).TypeHandle;
        // The parent reference is the syntax memo base class's class reference from the lorvoRo
        // namespace.
        FClassParent = lorvoRo.TCustomSyntaxMemo.__Class.Instance;
      }
      
      public override object Create(System.ComponentModel.Component AOwner)
      {
        return new TDBSyntaxMemo(AOwner);
      }
      
      static __Class()
      {
        ecDBSyntMemo.TDBSyntaxMemo.__Class.Instance = new ecDBSyntMemo.TDBSyntaxMemo.__Class();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecDBSyntMemo.TDBSyntaxMemo).TypeHandle);
      }
    }
  }
}

namespace ecDBSyntMemo
{
  /// <summary>
  /// The syntax memo bound to a dataset field: a field data link loads the lines on each data
  /// change and writes them back when the record is updated (on post, or on leaving the memo).
  /// </summary>
  public partial class TDBSyntaxMemo
  {
        #region TMetaClass

        /// <summary>
        /// A second class reference for the same memo type, with the same parent and Create as
        /// __Class but its own singleton held in d.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class TMetaClass : lorvoRo.TCustomSyntaxMemo.__Class
        {
            /// <summary>
            /// Set once by the static constructor below.
            /// </summary>
            public static TMetaClass d;

            public TMetaClass()
                : base() {
                FInstanceTypeHandle = typeof(TDBSyntaxMemo).TypeHandle;
                FClassParent = lorvoRo.TCustomSyntaxMemo.__Class.Instance;
            }

            static TMetaClass() {
                        d = new TDBSyntaxMemo.TMetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBSyntaxMemo).TypeHandle);
            }

            #region Methods

            public override System.Object Create(System.ComponentModel.Component AOwner) {
                object __result__ = (new  TDBSyntaxMemo(AOwner));
                return __result__;
            }

            #endregion
        }

        #endregion

    /// <summary>
    /// Created in the constructor and set to null in Destroy; the members that use it assume a live
    /// instance.
    /// </summary>
    internal Borland.Vcl.Db.TFieldDataLink FDataLink;
    /// <summary>
    /// True only while DataChange assigns Lines.Text, so Change can tell loaded text from typed
    /// text.
    /// </summary>
    internal bool FLoading;
    /// <summary>
    /// True only during IsCommandEnabled, switching the text checks from Edit to CanModify.
    /// </summary>
    internal bool FQuerying;

    /// <summary>
    /// Picks the text to show. With no field bound it shows the component's Name at design time, so
    /// a memo named Memo1 shows "Memo1", and an empty string at run time.
    /// </summary>
    internal void DataChange(System.Object Sender)
    {
      string S;
      if (FDataLink.Field != null)
        S = FDataLink.Field.AsString;
      else if ((Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Borland.Vcl.Classes.TComponentState.csDesigning) != 0)
        S = Name;
      else
        S = "";
      // Entering edit mode sends the record again; text the memo already shows is not reloaded, so
      // the caret and the undo list stay.
      if (S != Lines.Text)
      {
        FLoading = true;
        try { Lines.Text = S; }
        finally { FLoading = false; }
      }
      // Read-only is recomputed on every data change, since a new record or state can change
      // whether the link can modify.
      EditingChange(this);
    }

    internal void EditingChange(System.Object Sender)
    {
      // base.ReadOnly is set directly because this class's own ReadOnly property hides it and
      // stores its value on the link.
      base.ReadOnly = !FDataLink.CanModify;
    }

    /// <summary>
    /// Raised by the link while it updates the record. It writes the whole text, and assumes a
    /// field is bound.
    /// </summary>
    internal void UpdateData(System.Object Sender)
    {
      FDataLink.Field.AsString = Lines.Text;
    }

    internal string GetDataField() { return FDataLink.FieldName; }
    internal void SetDataField(string Value) { FDataLink.FieldName = Value; }
    internal Borland.Vcl.Db.TDataSource GetDataSource() { return FDataLink.DataSource; }
    internal void SetDataSource(Borland.Vcl.Db.TDataSource Value)
    {
      // While the component is loading, a data source fixed on the link is not replaced; in every
      // other case the value is assigned.
      if (!FDataLink.DataSourceFixed || (Borland.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Borland.Vcl.Classes.TComponentState.csLoading) == 0)
        FDataLink.DataSource = Value;
      // Asks to be told when the data source is removed, so that Notification can clear the
      // reference.
      if (Value != null) Value.FreeNotification(this);
    }

    /// <summary>A change of the text marks the field modified; a change made by loading it does not.</summary>
    protected override void Change()
    {
      if (!FLoading) FDataLink.Modified();
      base.Change();
    }

    /// <summary>Text may change only when the dataset goes into edit mode for it.</summary>
    protected override bool CanInsertText(int Pos)
    {
      // With FQuerying false, Edit is called and may put the dataset into edit mode; a false
      // result refuses the insert. While querying, CanModify only answers whether editing would be
      // allowed.
      return base.CanInsertText(Pos) && (FQuerying ? FDataLink.CanModify : FDataLink.Edit());
    }

    protected override bool CanDeleteText(int Pos, int Count)
    {
      return base.CanDeleteText(Pos, Count) && (FQuerying ? FDataLink.CanModify : FDataLink.Edit());
    }

    /// <summary>Asking whether a command is enabled puts no dataset in edit mode.</summary>
    public override bool IsCommandEnabled(int Command, object Data)
    {
      FQuerying = true;
      try { return base.IsCommandEnabled(Command, Data); }
      finally { FQuerying = false; }
    }

    /// <summary>Leaving the memo writes its text to the field.</summary>
    protected internal override void DoExit()
    {
      // If writing the record fails, focus returns to the memo, the error propagates and
      // base.DoExit is skipped, so the user stays on the unsaved text.
      try { FDataLink.UpdateRecord(); }
      catch { SetFocus(); throw; }
      base.DoExit();
    }

    protected override void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.Classes.TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      // The FDataLink check comes first because the DataSource getter reads through the link,
      // which is null after Destroy.
      if (Operation == Borland.Vcl.Classes.TOperation.opRemove && FDataLink != null && object.Equals(AComponent, DataSource))
        DataSource = null;
    }

    public TDBSyntaxMemo(System.ComponentModel.Component AOwner) : base(AOwner)
    {
      // Control is set before the handlers are attached, so the link knows its control when it
      // raises them.
      FDataLink = new Borland.Vcl.Db.TFieldDataLink();
      FDataLink.Control = this;
      FDataLink.set_OnDataChange(new Borland.Vcl.Classes.TNotifyEvent(DataChange));
      FDataLink.set_OnEditingChange(new Borland.Vcl.Classes.TNotifyEvent(EditingChange));
      FDataLink.set_OnUpdateData(new Borland.Vcl.Classes.TNotifyEvent(UpdateData));
    }

    public override void Destroy()
    {
      // Disposed_ guards against a second call, which would otherwise free a link that is already
      // null.
      if (!Disposed_)
      {
        FDataLink.Free();
        FDataLink = null;
        base.Destroy();
      }
    }

    public string DataField
    {
      get { return GetDataField(); }
      set { SetDataField(value); }
    }

    public Borland.Vcl.Db.TDataSource DataSource
    {
      get { return GetDataSource(); }
      set { SetDataSource(value); }
    }

    [System.ComponentModel.Browsable(false)]
    public Borland.Vcl.Db.TField Field
    {
      get { return FDataLink.Field; }
    }

    public new bool ReadOnly
    {
      get { return FDataLink.ReadOnly; }
      // The flag is stored on the link, then base.ReadOnly is refreshed at once rather than at the
      // next data change.
      set { FDataLink.ReadOnly = value; EditingChange(this); }
    }
  }
}
