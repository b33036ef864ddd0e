/*
 * A typed collection of bookmarks bound to one TCustomSyntaxMemo, which bookmarks use to turn text
 * positions into lines and which is also reported as the collection's owner.
 */
namespace lorvoRo
{
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using ecKeyMap;
using ixteLio;
using evriLin;
using lorvoRo;
using System.ComponentModel;
/// <summary>
/// A collection containing TBookmark objects.
/// </summary>
[Borland.Delphi.TUnitNameAttribute("lorvoRo")]
public class TBookmarks : Borland.Vcl.TCollection
{
    /// <summary>
    ///  The Items property contains TBookmark objects.
    /// </summary>
    [BrowsableAttribute(false), IndexerName("Items")]
    public TBookmark this[int Index]
    {
        get
        {
            TBookmark Result = GetItem(Index);
            return Result;
        }
        
    }
    
    /// <summary>
    /// Casts with as, so an item that is not a TBookmark comes back as null instead of throwing.
    /// </summary>
    internal TBookmark GetItem(int Index)
    {
        TBookmark Result = base.get_Items(Index) as TBookmark;
        return Result;
    }
    
    protected internal override System.MarshalByRefObject GetOwner()
    {
        System.MarshalByRefObject Result = this.FOwner;
        return Result;
    }
    
    /// <summary>
    /// The base collection creates its items from TBookmark.BookmarkFactory.tv, and Add casts each
    /// new item back with as.
    /// </summary>
    public TBookmarks(TCustomSyntaxMemo AOwner) : 
            base(TBookmark.BookmarkFactory.tv)
    {
        this.FOwner = AOwner;
    }
    
    public TBookmark Add()
    {
        TBookmark Result = base.Add() as TBookmark;
        return Result;
    }
    
    static TBookmarks()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(lorvoRo.Units.lorvoRo).TypeHandle);
    }
    
    internal TCustomSyntaxMemo FOwner;
}
}
