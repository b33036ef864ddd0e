/*
 * Starts its listed dependencies, from the Borland runtime and VCL units to lorvoRo, ixteLio and
 * evriLin, in a fixed order before any of its statics are used, then calls the empty Initialize
 * hook. The order is its own: Controls comes before Graphics, the editor units come right after
 * ExtCtrls, and SysUtils is started late, after WinUtils. Other units start this one through its
 * type handle.
 */
namespace selnoRo 
{
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Messages = Borland.Vcl.Messages;
using SysUtils = Borland.Vcl.SysUtils;
using Classes = Borland.Vcl.Classes;
using Variants = Borland.Vcl.Variants;
using StrUtils = Borland.Vcl.StrUtils;
using ImgList = Borland.Vcl.ImgList;
using Windows = Borland.Vcl.Windows;
using Types = Borland.Vcl.Types;
using Contnrs = Borland.Vcl.Contnrs;
using Graphics = Borland.Vcl.Graphics;
using Controls = Borland.Vcl.Controls;
using Forms = Borland.Vcl.Forms;
using ExtCtrls = Borland.Vcl.ExtCtrls;
using StdCtrls = Borland.Vcl.StdCtrls;
using Menus = Borland.Vcl.Menus;
using WinUtils = Borland.Vcl.WinUtils;
using Clipbrd = Borland.Vcl.Clipbrd;
using Math = Borland.Vcl.Math;
using lorvoRo = lorvoRo;
using ixteLio = ixteLio;
using evriLin = evriLin;

/// <summary>
/// Static holder for the startup logic of namespace selnoRo. The file name differs from the
/// namespace, and other units refer to it by the namespace.
/// </summary>
public class Unit
{
  /// <summary>
  /// Runs once, on first static access. A dependency that another unit has already started costs
  /// only a check here.
  /// </summary>
  static Unit()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ExtCtrls.Unit).TypeHandle);
    // lorvoRo, ixteLio and evriLin are started in that order. Any of them whose constructor starts
    // one of the others finds it already started if it came earlier in this list.
    RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(ixteLio.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(evriLin.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
    // WinUtils, SysUtils, Math, Clipbrd and ImgList come after the editor units. They are ready
    // for this unit's own code, but not for the earlier units during their startup through this
    // path.
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.WinUtils.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Math.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Clipbrd.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ImgList.Unit).TypeHandle);
    // Initialize is called only after the last dependency has started.
    Initialize();
  }

  /// <summary>
  /// An empty hook with no work to do.
  /// </summary>
  public static void Initialize()
  {
  }
}
}
