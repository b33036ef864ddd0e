namespace selnoRo
{
  using System;
  using System.ComponentModel;
  using Borland.Vcl.StdCtrls;

  /// <summary>
  /// List box used as the window of the list popups. EnableSearch lets typed letters move the
  /// selection to the first matching item; Sizable lets the user resize the popup.
  /// </summary>
  public class TecPopupListbox : TListBox
  {
    internal bool FEnableSearch;
    internal bool FSizable;

    public TecPopupListbox(Component AOwner)
      : base(AOwner)
    {
      FEnableSearch = true;
    }

    public bool EnableSearch
    {
      get { return FEnableSearch; }
      set { FEnableSearch = value; }
    }

    public bool Sizable
    {
      get { return FSizable; }
      set { FSizable = value; }
    }
  }
}
