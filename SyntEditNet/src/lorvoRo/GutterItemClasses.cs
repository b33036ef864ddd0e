using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Classes;

namespace lorvoRo
{
    public partial class TCustomGutterObject
    {
        /// <summary>
        /// Class reference of the gutter object, passed to the gutter's object collection so that
        /// Add creates gutter objects.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class GutterObjectFactory : TCollectionItem.__n60825413b35711fca7359582
        {
            public static readonly GutterObjectFactory TypeInfo;

            public GutterObjectFactory()
            {
                FInstanceTypeHandle = typeof(TCustomGutterObject).TypeHandle;
                FClassParent = TCollectionItem.__n60825413b35711fca7359582.__nb235c1e93c71e7796b98d39c;
            }

            static GutterObjectFactory()
            {
                TypeInfo = new GutterObjectFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomGutterObject).TypeHandle);
            }

            public override object CreateInstance(TCollection Collection)
            {
                return new TCustomGutterObject(Collection);
            }
        }
    }

    public partial class TBookmark
    {
        /// <summary>
        /// Class reference of the bookmark, passed to the bookmark collection so that Add creates
        /// bookmarks. It descends from the gutter object's class reference, as TBookmark does.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class BookmarkFactory : TCustomGutterObject.GutterObjectFactory
        {
            public static readonly BookmarkFactory rx;

            public BookmarkFactory()
            {
                FInstanceTypeHandle = typeof(TBookmark).TypeHandle;
                FClassParent = TCustomGutterObject.GutterObjectFactory.TypeInfo;
            }

            static BookmarkFactory()
            {
                rx = new BookmarkFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBookmark).TypeHandle);
            }

            public override object CreateInstance(TCollection Collection)
            {
                return new TBookmark(Collection);
            }
        }
    }

    public partial class TGutterBand
    {
        /// <summary>
        /// Class reference of the gutter band, passed to the gutter's band collection so that Add
        /// creates bands.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class GutterBandFactory : TCollectionItem.__n60825413b35711fca7359582
        {
            public static readonly GutterBandFactory TypeInfo;

            public GutterBandFactory()
            {
                FInstanceTypeHandle = typeof(TGutterBand).TypeHandle;
                FClassParent = TCollectionItem.__n60825413b35711fca7359582.__nb235c1e93c71e7796b98d39c;
            }

            static GutterBandFactory()
            {
                TypeInfo = new GutterBandFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGutterBand).TypeHandle);
            }

            public override object CreateInstance(TCollection Collection)
            {
                return new TGutterBand(Collection);
            }
        }
    }
}
