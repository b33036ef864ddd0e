/*
 * Named code templates kept as an owned collection. Each TCodeTemplate item holds a name, a
 * description, an advanced flag and its own list of code lines. FindTemplate looks up a template
 * by name without regard to case. Assigning one template to another copies all four values.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using evriLin;
namespace ixteLio
{
  [TUnitName("ixteLio")]
  public class TCodeTemplates : TOwnedCollection
  {
    internal TCodeTemplate GetItem(int Index)
    {
      TCodeTemplate result = base.get_Items(Index) as TCodeTemplate;
      return result;
    }

    /// <summary>
    /// Items of this collection are created through TCodeTemplate.CodeTemplateFactory.tm.
    /// </summary>
    public TCodeTemplates(MarshalByRefObject AOwner) : base(AOwner, TCodeTemplate.CodeTemplateFactory.tm)
    {
    }

    public TCodeTemplate Add()
    {
      TCodeTemplate result = base.Add() as TCodeTemplate;
      return result;
    }

    public TCodeTemplate FindTemplate(string AName)
    {
      for (int i = 0; i < Count; i++)
      {
        // SameText ignores case. When names are duplicated, the first match wins, and null is
        // returned when nothing matches.
        if (SysUtils.SameText(AName, this[i].Name))
          return this[i];
      }
      return null;
    }

    [Browsable(false)]
    [IndexerName("Items")]
    public TCodeTemplate this[int Index]
    {
      get
      {
        TCodeTemplate result = GetItem(Index);
        return result;
      }
    }
  }

  [TUnitName("ixteLio")]
  public class TCodeTemplate : TCollectionItem
  {
    internal TStrings FCode;
    internal string FDescription;
    internal string FName;
    internal bool FAdvanced = false;

    internal void SetCode([In] TStrings Value)
    {
      // Copies the lines into the template's own list rather than keeping the caller's object, so
      // the caller still owns Value.
      FCode.Assign(Value);
    }

    internal protected override string GetDisplayName()
    {
      string result = FName;
      return result;
    }

    public TCodeTemplate(TCollection Collection) : base(Collection)
    {
      // The template owns this list from construction, and Destroy frees it.
      FCode = new TSyntMemoStrings();
    }

    public override void Destroy()
    {
      // The Disposed_ flag keeps the list from being freed twice when Destroy is called again.
      if (!Disposed_)
      {
        FCode.Free();
        base.Destroy();
        Disposed_ = true;
      }
    }

    public override void Assign(MarshalByRefObject Source)
    {
      // Sources of any other type go to no handler, and the template stays unchanged.
      if (Source is TCodeTemplate)
      {
        TCodeTemplate codeTemplate = (TCodeTemplate) Source;
        FName = codeTemplate.Name;
        FDescription = codeTemplate.Description;
        FAdvanced = codeTemplate.FAdvanced;
        // Copies the line contents, so the two templates do not share one list.
        FCode.Assign(codeTemplate.Code);
      }
    }

    [Browsable(true)]
    public string Name
    {
      get
      {
        string result = FName;
        return result;
      }
      set { FName = value; }
    }

    [Browsable(true)]
    public string Description
    {
      get
      {
        string result = FDescription;
        return result;
      }
      set { FDescription = value; }
    }

    [Browsable(true)]
    public TStrings Code
    {
      get
      {
        TStrings result = FCode;
        return result;
      }
      // Assigning Code copies through SetCode instead of replacing FCode.
      [param: In]
      set { SetCode(value); }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool Advanced
    {
      get
      {
        bool result = FAdvanced;
        return result;
      }
      set { FAdvanced = value; }
    }
  }
}
