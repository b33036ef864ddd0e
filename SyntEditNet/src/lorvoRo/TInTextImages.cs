using System;
using Borland.Vcl.Classes;

namespace lorvoRo
{
    /// <summary>
    /// The images drawn inside the text, each at a text position (TInTextImage items).
    /// </summary>
    public class TInTextImages : TCollection
    {
        public TInTextImages() : base(TInTextImageFactory.TypeInfo)
        {
        }

        public new TInTextImage Add()
        {
            return base.Add() as TInTextImage;
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new TInTextImage this[int Index]
        {
            get { return base.get_Items(Index) as TInTextImage; }
        }
    }

    /// <summary>
    /// Class reference of the in-text image, passed to the collection so that Add creates
    /// in-text images.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [CLSCompliant(false)]
    public class TInTextImageFactory : TCollectionItem.__n60825413b35711fca7359582
    {
        public static readonly TInTextImageFactory TypeInfo;

        public TInTextImageFactory()
        {
            FInstanceTypeHandle = typeof(TInTextImage).TypeHandle;
            FClassParent = TCollectionItem.__n60825413b35711fca7359582.__nb235c1e93c71e7796b98d39c;
        }

        static TInTextImageFactory()
        {
            TypeInfo = new TInTextImageFactory();
        }

        public override object CreateInstance(TCollection Collection)
        {
            return new TInTextImage(Collection);
        }
    }
}
