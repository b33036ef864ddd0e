/*
 * Holds one memo's settings for marking edited lines in the gutter, and asks that memo to repaint
 * its gutter when a setting changes. Each setter compares before storing, so setting the same
 * value again causes no repaint. Assign copies all three settings and then repaints once.
 */
using System;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;

namespace lorvoRo
{
    /// <summary>
    /// How the gutter shows edited lines: the band (by index, -1 for none) that is painted in
    /// ModifiedColor for modified lines and in NewColor for new lines; clNone leaves the band's
    /// own colour.
    /// </summary>
    public class TLineStateDisplay : TPersistent
    {
        internal TCustomSyntaxMemo FOwner;
        internal int FBand;
        internal TColor FModifiedColor;
        internal TColor FNewColor;

        public TLineStateDisplay(TCustomSyntaxMemo AOwner)
        {
            FOwner = AOwner;
            // Band starts at -1, so edited lines get no colour until a band is chosen.
            FBand = -1;
            FModifiedColor = Borland.Vcl.Graphics.Unit.clYellow;
            FNewColor = Borland.Vcl.Graphics.Unit.clLime;
        }

        protected internal override MarshalByRefObject GetOwner()
        {
            return FOwner;
        }

        internal void Changed()
        {
            // Without an owner, changes are only stored and nothing is repainted.
            if (FOwner != null)
                FOwner.InvalidateGutter();
        }

        public int Band
        {
            get { return FBand; }
            set
            {
                if (FBand != value)
                {
                    FBand = value;
                    Changed();
                }
            }
        }

        public TColor ModifiedColor
        {
            get { return FModifiedColor; }
            set
            {
                if (FModifiedColor != value)
                {
                    FModifiedColor = value;
                    Changed();
                }
            }
        }

        public TColor NewColor
        {
            get { return FNewColor; }
            set
            {
                if (FNewColor != value)
                {
                    FNewColor = value;
                    Changed();
                }
            }
        }

        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TLineStateDisplay)
            {
                TLineStateDisplay Src = (TLineStateDisplay)Source;
                // The fields are written directly, not through the properties, so copying calls
                // Changed once instead of up to three times.
                FBand = Src.FBand;
                FModifiedColor = Src.FModifiedColor;
                FNewColor = Src.FNewColor;
                Changed();
            }
            else
                base.Assign(Source);
        }
    }
}
