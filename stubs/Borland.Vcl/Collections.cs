// Stand-in for Borland's VCL for .NET: collections of Borland.Vcl.Classes (TCollection,
// TCollectionItem, TOwnedCollection and their class references), headless and written from the callers.
using System;
using System.Collections.Generic;
using System.Reflection;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
  public enum TCollectionNotification { cnAdded, cnExtracting, cnDeleting }

  /// <summary>An item of a TCollection; creating it with a collection adds it there.</summary>
  public partial class TCollectionItem : TPersistent, IDisposable
  {
    /// <summary>The class reference of collection items.</summary>
    public partial class __n60825413b35711fca7359582 : ClassReference
    {
      public static __n60825413b35711fca7359582 __nb235c1e93c71e7796b98d39c = new __n60825413b35711fca7359582();
      public __n60825413b35711fca7359582() { FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle; }

      /// <summary>Creates an item of the referenced class in Collection.</summary>
      public virtual object CreateInstance(TCollection Collection)
      {
        ConstructorInfo c = InstanceType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(TCollection) }, null);
        if (c != null) return c.Invoke(new object[] { Collection });
        TCollectionItem item = (TCollectionItem)Activator.CreateInstance(InstanceType, true);
        item.SetCollection(Collection);
        return item;
      }
    }

    public partial class CollectionItemClass : __n60825413b35711fca7359582
    {
      public static new __n60825413b35711fca7359582 instance = __nb235c1e93c71e7796b98d39c;
    }

    internal TCollection FCollection;
    internal int FID;
    protected internal bool Disposed_;

    public TCollectionItem() { }
    public TCollectionItem(TCollection Collection) { SetCollection(Collection); }

    public TCollection Collection { get => FCollection; set => SetCollection(value); }
    public int ID => FID;
    public int Index { get => GetIndex(); set => SetIndex(value); }

    protected internal virtual int GetIndex() => FCollection == null ? -1 : FCollection.FItems.IndexOf(this);
    protected internal virtual void SetIndex(int Value)
    {
      int cur = GetIndex();
      if (cur < 0 || cur == Value) return;
      if (Value < 0 || Value >= FCollection.FItems.Count) throw new EListError("List index out of bounds (" + Value + ")");
      FCollection.FItems.RemoveAt(cur);
      FCollection.FItems.Insert(Value, this);
      Changed(true);
    }

    protected internal virtual void SetCollection(TCollection Value)
    {
      if (FCollection == Value) return;
      FCollection?.RemoveItem(this);
      Value?.InsertItem(this);
    }

    public string DisplayName { get => GetDisplayName(); set => SetDisplayName(value); }
    protected internal virtual string GetDisplayName() => GetType().Name;
    protected internal virtual void SetDisplayName(string Value) => Changed(false);

    /// <summary>Tells the collection: the whole of it (AllItems) or this item changed.</summary>
    protected internal void Changed(bool AllItems)
    {
      if (FCollection != null && FCollection.FUpdateCount == 0)
        FCollection.Update(AllItems ? null : this);
    }

    protected internal override MarshalByRefObject GetOwner() => FCollection;

    public override string GetNamePath()
    {
      if (FCollection == null) return GetType().Name;
      return FCollection.GetNamePath() + "[" + Index + "]";
    }

    /// <summary>Leaves the collection.</summary>
    public virtual void Destroy()
    {
      if (FCollection != null) SetCollection(null);
    }
    public void Dispose() => Destroy();
    public void Free() => Dispose();

    public static bool InheritsFrom(__n60825413b35711fca7359582 Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
    public static string ClassName(__n60825413b35711fca7359582 Self) => TObjectHelper.ClassName(Self);
    public static bool ClassNameIs(__n60825413b35711fca7359582 Self, string Name) => TObjectHelper.ClassNameIs(Self, Name);
    public static ClassReference ClassParent(__n60825413b35711fca7359582 Self) => TObjectHelper.ClassParent(Self);
  }

  /// <summary>The item class a collection is created for.</summary>
  public partial class TCollectionItemClass : TCollectionItem.__n60825413b35711fca7359582 { }

  /// <summary>A list of items of one class, created and freed by the collection.</summary>
  public partial class TCollection : TPersistent, IDisposable
  {
    /// <summary>The class reference of collections.</summary>
    public partial class __n9b6f30f05d18bef4c68d63d9 : ClassReference
    {
      public static __n9b6f30f05d18bef4c68d63d9 __nb235c1e93c71e7796b98d39c = new __n9b6f30f05d18bef4c68d63d9();
      public __n9b6f30f05d18bef4c68d63d9() { FInstanceTypeHandle = typeof(TCollection).TypeHandle; }

      public virtual object CreateInstance([TAliasType(typeof(TCollectionItemClass))] TCollectionItem.__n60825413b35711fca7359582 ItemClass) =>
        Activator.CreateInstance(InstanceType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { ItemClass }, null);
    }

    public partial class CollectionClass : __n9b6f30f05d18bef4c68d63d9
    {
      public static new __n9b6f30f05d18bef4c68d63d9 instance = __nb235c1e93c71e7796b98d39c;
    }

    internal readonly List<TCollectionItem> FItems = new List<TCollectionItem>();
    internal TCollectionItem.__n60825413b35711fca7359582 FItemClass;
    internal int FUpdateCount;
    internal int FNextID;
    internal string FPropName;

    public TCollection() { }
    public TCollection([TAliasType(typeof(TCollectionItemClass))] TCollectionItem.__n60825413b35711fca7359582 ItemClass) { FItemClass = ItemClass; }

    public TCollectionItem.__n60825413b35711fca7359582 ItemClass => FItemClass;
    public int Count => FItems.Count;
    public MarshalByRefObject Owner => GetOwner();

    public TCollectionItem this[int Index] { get => get_Items(Index); set => set_Items(Index, value); }
    public TCollectionItem get_Items(int Index)
    {
      if (Index < 0 || Index >= FItems.Count) throw new EListError("List index out of bounds (" + Index + ")");
      return FItems[Index];
    }
    public void set_Items(int Index, TCollectionItem Value) => get_Items(Index).Assign(Value);

    /// <summary>A new item of the item class, added at the end.</summary>
    public TCollectionItem Add()
    {
      // A collection made without an item class creates plain TCollectionItem items in this stub,
      // unlike the VCL, where Add always creates items of the class the collection was constructed
      // with.
      TCollectionItem.__n60825413b35711fca7359582 cls = FItemClass ?? TCollectionItem.__n60825413b35711fca7359582.__nb235c1e93c71e7796b98d39c;
      TCollectionItem item = (TCollectionItem)cls.CreateInstance(this);
      if (item.FCollection != this) item.SetCollection(this);
      Added(ref item);
      return item;
    }
    public TCollectionItem Insert(int Index)
    {
      TCollectionItem item = Add();
      item.Index = Index;
      return item;
    }
    public void Delete(int Index)
    {
      TCollectionItem item = get_Items(Index);
      Notify(item, TCollectionNotification.cnDeleting);
      item.Free();
    }
    public virtual void Clear()
    {
      if (FItems.Count == 0) return;
      BeginUpdate();
      try
      {
        while (FItems.Count > 0) Delete(FItems.Count - 1);
      }
      finally { EndUpdate(); }
    }
    public void Exchange(int Index1, int Index2)
    {
      (FItems[Index1], FItems[Index2]) = (FItems[Index2], FItems[Index1]);
      Changed();
    }

    public virtual void BeginUpdate() => FUpdateCount++;
    public virtual void EndUpdate()
    {
      FUpdateCount--;
      Changed();
    }

    internal void InsertItem(TCollectionItem Item)
    {
      FItems.Add(Item);
      Item.FCollection = this;
      Item.FID = FNextID++;
      SetItemName(Item);
      Notify(Item, TCollectionNotification.cnAdded);
      Changed();
    }
    internal void RemoveItem(TCollectionItem Item)
    {
      Notify(Item, TCollectionNotification.cnExtracting);
      FItems.Remove(Item);
      Item.FCollection = null;
      Changed();
    }

    protected internal virtual void Added(ref TCollectionItem Item) { }
    protected internal virtual void Notify(TCollectionItem Item, TCollectionNotification Action) { }
    protected internal virtual void SetItemName(TCollectionItem Item) { }

    /// <summary>Calls Update unless updates are held by BeginUpdate.</summary>
    protected internal void Changed()
    {
      if (FUpdateCount == 0) Update(null);
    }
    /// <summary>Item changed, or the whole collection when Item is nil.</summary>
    protected internal virtual void Update(TCollectionItem Item) { }

    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TCollection src)
      {
        BeginUpdate();
        try
        {
          Clear();
          foreach (TCollectionItem i in src.FItems) Add().Assign(i);
        }
        finally { EndUpdate(); }
      }
      else base.Assign(Source);
    }

    public override string GetNamePath()
    {
      MarshalByRefObject o = GetOwner();
      if (o == null) return GetType().Name;
      string s = TPersistentHelper.GetNamePathOf(o);
      // In this stub, the property name comes only from FPropName. Nothing here sets that field,
      // so an owned collection's path is just its owner's path with nothing after it. The VCL
      // instead finds the name by searching the owner's published properties for this collection,
      // and appends it after a dot.
      string p = FPropName ?? "";
      if (s == "") return p;
      return p == "" ? s : s + "." + p;
    }

    protected internal bool Disposed_;

    /// <summary>Frees the items.</summary>
    public virtual void Destroy()
    {
      FUpdateCount = 1;
      while (FItems.Count > 0) FItems[FItems.Count - 1].Free();
    }
    public void Dispose() => Destroy();
    public void Free() => Dispose();
  }

  /// <summary>A collection that knows its owner.</summary>
  public partial class TOwnedCollection : TCollection
  {
    /// <summary>The class reference of owned collections.</summary>
    public partial class __n8a68af197ef94bce945cea73 : TCollection.__n9b6f30f05d18bef4c68d63d9
    {
      public static new __n8a68af197ef94bce945cea73 __nb235c1e93c71e7796b98d39c = new __n8a68af197ef94bce945cea73();
      public __n8a68af197ef94bce945cea73() { FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle; }

      public virtual object CreateInstance(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItemClass))] TCollectionItem.__n60825413b35711fca7359582 ItemClass) =>
        Activator.CreateInstance(InstanceType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { AOwner, ItemClass }, null);
    }

    internal MarshalByRefObject FOwner;

    public TOwnedCollection(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItemClass))] TCollectionItem.__n60825413b35711fca7359582 ItemClass) : base(ItemClass)
    {
      FOwner = AOwner;
    }

    protected internal override MarshalByRefObject GetOwner() => FOwner;
  }
}
