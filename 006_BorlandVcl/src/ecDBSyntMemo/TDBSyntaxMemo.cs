using System;
using System.Windows.Forms;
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
        // Descriptor for the data-bound syntax memo, chained to the descriptor of the syntax memo
        // base type.
        FInstanceTypeHandle = typeof(ecDBSyntMemo.TDBSyntaxMemo).TypeHandle;
        FClassParent = lorvoRo.TCustomSyntaxMemo.__Class.Instance;
      }
      
      public override object Create(System.ComponentModel.Component AOwner)
      {
        return new TDBSyntaxMemo(AOwner);
      }
      
      /// <summary>
      /// Creates the shared descriptor and then runs the control type's static constructor, in the
      /// same order as the data controls.
      /// </summary>
      static __Class()
      {
        ecDBSyntMemo.TDBSyntaxMemo.__Class.Instance = new ecDBSyntMemo.TDBSyntaxMemo.__Class();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecDBSyntMemo.TDBSyntaxMemo).TypeHandle);
      }
    }
  }
}
