/*
 * Class references for six data-aware VCL controls, one nested __Class per control type, each able
 * to build its control from an owner component without naming the type at the call site. Each
 * class reference records the handle of the component type it builds and links to its parent's
 * class reference, so the references form a chain that mirrors the inheritance. TPopupDataList,
 * for example, links to TDBLookupListBox, which links to TDBLookupControl, which links to
 * TCustomControl. A static constructor creates the single Instance of each class reference and
 * then makes sure the component type's own static constructor has run.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Drawing.Text;
using Borland.Vcl;
using Borland.Vcl.Controls;
using Borland.Vcl.Buttons;
using Borland.Vcl.Mask;
using Borland.Vcl.Grids;
using Borland.Vcl.ComCtrls;

namespace Borland.Vcl.DBCtrls
{
  public partial class TNavButton : TSpeedButton 
  {
    [CLSCompliant(false), ComVisible(false)]
    public new partial class __Class : TSpeedButton.__Class
    {
      /// <summary>
      /// Records which component type this class reference builds and links it to the TSpeedButton
      /// class reference as its parent.
      /// </summary>
      public __Class()
      {
        FInstanceTypeHandle = typeof(Borland.Vcl.DBCtrls.TNavButton).TypeHandle;
        FClassParent = TSpeedButton.__Class.Instance;
      }
      
      /// <summary>
      /// Builds a TNavButton for the given owner and returns it as object, so callers that hold
      /// only the class reference can create the control.
      /// </summary>
      public override object Create(System.ComponentModel.Component AOwner)
      {
        return new TNavButton(AOwner);
      }
      
      /// <summary>
      /// Instance is assigned before the component type's static constructor is forced to run, so
      /// any static code of TNavButton that runs then finds the class reference already set.
      /// </summary>
      static __Class()
      {
        Borland.Vcl.DBCtrls.TNavButton.__Class.Instance = new Borland.Vcl.DBCtrls.TNavButton.__Class();
        // RunClassConstructor runs the type's static constructor at most once, so calling it here
        // again later has no effect.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.DBCtrls.TNavButton).TypeHandle);
      }
    }
  }
  
  public partial class TDBLookupControl : TCustomControl, IDataControl 
  {
    [CLSCompliant(false), ComVisible(false)]
    public new partial class __Class : TCustomControl.__Class
    {
      public __Class()
      {
        FInstanceTypeHandle = typeof(Borland.Vcl.DBCtrls.TDBLookupControl).TypeHandle;
        // The parent is TCustomControl's class reference; the IDataControl interface adds no link
        // to the chain.
        FClassParent = TCustomControl.__Class.Instance;
      }
      
      public override object Create(System.ComponentModel.Component AOwner)
      {
        // The owner is passed straight to the control's constructor, which takes it as its owning
        // component.
        return new TDBLookupControl(AOwner);
      }
      
      static __Class()
      {
        Borland.Vcl.DBCtrls.TDBLookupControl.__Class.Instance = new Borland.Vcl.DBCtrls.TDBLookupControl.__Class();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.DBCtrls.TDBLookupControl).TypeHandle);
      }
    }
  }
  
  public partial class TDBLookupListBox : TDBLookupControl 
  {
    [CLSCompliant(false), ComVisible(false)]
    public new partial class __Class : TDBLookupControl.__Class
    {
      public __Class()
      {
        FInstanceTypeHandle = typeof(Borland.Vcl.DBCtrls.TDBLookupListBox).TypeHandle;
        // Links to the TDBLookupControl class reference, one step further down the chain than the
        // base class, matching the TDBLookupListBox : TDBLookupControl declaration.
        FClassParent = Borland.Vcl.DBCtrls.TDBLookupControl.__Class.Instance;
      }
      
      public override object Create(System.ComponentModel.Component AOwner)
      {
        return new TDBLookupListBox(AOwner);
      }
      
      static __Class()
      {
        Borland.Vcl.DBCtrls.TDBLookupListBox.__Class.Instance = new Borland.Vcl.DBCtrls.TDBLookupListBox.__Class();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.DBCtrls.TDBLookupListBox).TypeHandle);
      }
    }
  }
  
  public partial class TPopupDataList : TDBLookupListBox 
  {
    [CLSCompliant(false), ComVisible(false)]
    public new partial class __Class : TDBLookupListBox.__Class
    {
      public __Class()
      {
        FInstanceTypeHandle = typeof(Borland.Vcl.DBCtrls.TPopupDataList).TypeHandle;
        // A popup data list is a lookup list box, so its parent class reference is
        // TDBLookupListBox's, not TDBLookupControl's.
        FClassParent = Borland.Vcl.DBCtrls.TDBLookupListBox.__Class.Instance;
      }
      
      public override object Create(System.ComponentModel.Component AOwner)
      {
        return new TPopupDataList(AOwner);
      }
      
      static __Class()
      {
        Borland.Vcl.DBCtrls.TPopupDataList.__Class.Instance = new Borland.Vcl.DBCtrls.TPopupDataList.__Class();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.DBCtrls.TPopupDataList).TypeHandle);
      }
    }
  }
  
  public partial class TDBLookupComboBox : TDBLookupControl 
  {
    /// <summary>
    /// Only hands the owner to the TDBLookupControl constructor; this constructor does no work of
    /// its own and is the one the class reference's Create calls.
    /// </summary>
    public TDBLookupComboBox(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }

    [CLSCompliant(false), ComVisible(false)]
    public new partial class __Class : TDBLookupControl.__Class
    {
      public __Class()
      {
        FInstanceTypeHandle = typeof(Borland.Vcl.DBCtrls.TDBLookupComboBox).TypeHandle;
        // TDBLookupComboBox shares TDBLookupControl as its parent with TDBLookupListBox, so both
        // chains meet there.
        FClassParent = Borland.Vcl.DBCtrls.TDBLookupControl.__Class.Instance;
      }
      
      public override object Create(System.ComponentModel.Component AOwner)
      {
        return new TDBLookupComboBox(AOwner);
      }
      
      static __Class()
      {
        Borland.Vcl.DBCtrls.TDBLookupComboBox.__Class.Instance = new Borland.Vcl.DBCtrls.TDBLookupComboBox.__Class();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.DBCtrls.TDBLookupComboBox).TypeHandle);
      }
    }
  }
  
  public partial class TDBRichEdit : TCustomRichEdit, IDataControl 
  {
    [CLSCompliant(false), ComVisible(false)]
    public new partial class __Class : TCustomRichEdit.__Class
    {
      public __Class()
      {
        FInstanceTypeHandle = typeof(Borland.Vcl.DBCtrls.TDBRichEdit).TypeHandle;
        // The rich edit's parent reference is TCustomRichEdit's class reference, following its
        // base class and not the lookup controls.
        FClassParent = TCustomRichEdit.__Class.Instance;
      }
      
      public override object Create(System.ComponentModel.Component AOwner)
      {
        return new TDBRichEdit(AOwner);
      }
      
      static __Class()
      {
        // Same order as the other controls: the singleton first, then the component type's static
        // constructor.
        Borland.Vcl.DBCtrls.TDBRichEdit.__Class.Instance = new Borland.Vcl.DBCtrls.TDBRichEdit.__Class();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.DBCtrls.TDBRichEdit).TypeHandle);
      }
    }
  }
}
