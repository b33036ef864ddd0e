/*
 * Provides a syntax preview control that adds no behaviour of its own: each property, method and
 * event forwards straight to TecCustomPreview and is redeclared with "new" only so it can carry
 * designer attributes such as Browsable and DefaultValue. A nested factory, kept as one shared
 * instance built in its static constructor, creates these controls for a given owner component.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Windows;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;

namespace ecPrint {
    public class TecSyntPreview : TecCustomPreview {
        public TecSyntPreview(Component AOwner)
            : base(AOwner) {
        }

        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public class SyntPreviewFactory : Borland.Delphi.System.ClassReference {
            public static SyntPreviewFactory SharedSyntPreviewFactory;

            /// <summary>
            /// Builds the shared factory, then forces TecSyntPreview's static initialization to
            /// run, so the control class is initialized before the factory hands out instances.
            /// </summary>
            static SyntPreviewFactory() {
                SharedSyntPreviewFactory = new SyntPreviewFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TecSyntPreview).TypeHandle);
            }

            public SyntPreviewFactory()
                : base(typeof(TecSyntPreview)) {
            }

            /// <summary>
            /// Returns the new control typed as object, so callers must cast it to TecSyntPreview.
            /// </summary>
            public virtual object CreateInstance(Component AOwner) {
                return new TecSyntPreview(AOwner);
            }
        }
    
        /// <summary>
        /// DefaultValue only tells the designer which value need not be saved; it does not set the
        /// property, which keeps whatever the base class holds.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)5)]
        public new TAlign Align {
            get { return base.Align; }
            set { base.Align = value; }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)1)]
        public new TBorderStyle BorderStyle {
            get { return base.BorderStyle; }
            [param: In]
            set { base.BorderStyle = value; }
        }

        public new TColor Color {
            get { return base.Color; }
            set { base.Color = value; }
        }

        /// <summary>
        /// Passes through the base class's decision on whether Color is saved with the form.
        /// </summary>
        public new bool stored_Color() {
            return base.stored_Color();
        }

        [BrowsableAttribute(true)]
        public new TecCustomPrinter SyntPrinter {
            get { return base.SyntPrinter; }
            [param: In]
            set { base.SyntPrinter = value; }
        }

        [DefaultValueAttribute(100)]
        [BrowsableAttribute(true)]
        public new int Zoom {
            get { return base.Zoom; }
            set { base.Zoom = value; }
        }

        [DefaultValueAttribute((short)0)]
        [BrowsableAttribute(true)]
        public new TPreviewZoomMode ZoomMode {
            get { return base.ZoomMode; }
            [param: In]
            set { base.ZoomMode = value; }
        }

        public new event TNotifyEvent OnZoomChanged {
            // Synchronized instance accessors lock on this control, so adding or removing handlers
            // is serialized with the get_/set_ methods below.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnZoomChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnZoomChanged -= value; }
        }

        /// <summary>
        /// Method-style access to the same handler as the event above, taking the same lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnZoomChanged() {
            return base.get_OnZoomChanged();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnZoomChanged(TNotifyEvent Value) {
            base.set_OnZoomChanged(Value);
        }

        public new event TNotifyEvent OnPageChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnPageChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnPageChanged -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnPageChanged() {
            return base.get_OnPageChanged();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnPageChanged(TNotifyEvent Value) {
            base.set_OnPageChanged(Value);
        }
    }
}
