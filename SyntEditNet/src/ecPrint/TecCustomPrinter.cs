/*
 * Abstract base for a printable component that keeps page margins, orientation and a job title,
 * and sends numbered pages to the system printer. Margins are stored in inches; GetMargin and
 * SetMargin convert them to and from the unit chosen in Units. SetMargin compares each new value,
 * in device units, with the printer's minimum margins held in PrnInfo. Subclasses supply
 * GetPageCount and PrintToCanvas, and PrintPages wraps their output in the printer's
 * BeginDoc/NewPage/EndDoc sequence. PrnInfo must be filled before the margins are derived from it,
 * so the constructor runs those steps in that order. The remaining members forward component,
 * persistence and object behaviour to the Delphi helper classes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;
using Borland.Vcl.Printers;
using Borland.Vcl.Variants;
using Rect = Borland.Vcl.Types.TRect;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Types;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Menus;
using Borland.Vcl.Buttons;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Mask;

namespace ecPrint
{
    #pragma warning disable 1591
    
    public abstract partial class TecCustomPrinter : System.ComponentModel.Component, System.IDisposable, IComponentEvents, IPersistent
    {
        /// <summary>
        /// The four margin fields always hold inches, whatever Units says; the constructor fills
        /// them by dividing device-unit minimums by PrnInfo.Inch, and GetMargin scales them by
        /// 25.4, 2.54 or 1000 only on the way out.
        /// </summary>
        internal double FMarginLeft;
        internal double FMarginRight;
        internal double FMarginTop;
        internal double FMarginBottom;
        /// <summary>
        /// Local orientation used when no printer is installed or the printer lacks the orientation
        /// capability; SetOrientation writes it on every call, so the last requested value is never
        /// lost.
        /// </summary>
        internal TPrinterOrientation FOrientation;
        /// <summary>
        /// Only selects the conversion factor in GetMargin and SetMargin; the stored inch values
        /// are not rescaled when this changes.
        /// </summary>
        internal TPrintUnits FUnits;
        /// <summary>
        /// Copied to the system printer's Title just before BeginDoc in PrintPages.
        /// </summary>
        internal string FTitle;
        /// <summary>
        /// Set at the end of Dispose so that later calls skip freeing PrnInfo a second time.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Metrics of the current printer (or of the default page when none is installed).
        /// </summary>
        public TecPrinterInfo PrnInfo;

        /// <summary>
        /// Number of pages the content takes with the current settings.
        /// </summary>
        protected internal abstract int GetPageCount();

        /// <summary>
        /// Draws page Page (1-based) on Canvas.
        /// </summary>
        protected internal abstract void PrintToCanvas(TCanvas Canvas, int Page);

        /// <summary>
        /// Turns an infinite or NaN result into an OverflowException, so a bad conversion stops
        /// with an error instead of storing a non-finite margin; for example, if PrnInfo.Inch.X
        /// were 0, the constructor's MinMargin.Left / 0 would give infinity (or NaN for 0/0) and
        /// throw here.
        /// </summary>
        private static double CheckOverflow(double Value)
        {
            if (double.IsInfinity(Value) || double.IsNaN(Value))
                throw new OverflowException();
            return Value;
        }

        /// <summary>
        /// Index 0 is left, 1 right, 2 top, and any other value, negative included, is bottom. The
        /// stored inches are converted to the current unit; for example, 0.5 in under puMM gives
        /// 0.5 * 25.4 = 12.7.
        /// </summary>
        internal double GetMargin(int Index)
        {
            {
                double Result;
                switch (Index)
                {
                    case 0:
                        Result = FMarginLeft;
                        break;
                    case 1:
                        Result = FMarginRight;
                        break;
                    case 2:
                        Result = FMarginTop;
                        break;
                    default:
                        Result = FMarginBottom;
                        break;
                }
                // No case handles puInch, so that unit and any other unlisted one return the
                // stored inch value unchanged.
                switch (FUnits)
                {
                    case TPrintUnits.puMM:
                        Result = CheckOverflow(Result * 25.4);
                        break;
                    case TPrintUnits.puCM:
                        Result = CheckOverflow(Result * 2.54);
                        break;
                    case TPrintUnits.puThousandthsOfInches:
                        Result = CheckOverflow(Result * 1000);
                        break;
                }
                return Result;
            }
        }

        /// <summary>
        /// Converts the value to inches first, then stores it only if it is at least the printer's
        /// non-printable minimum on that side. A smaller value is dropped without an exception and
        /// the old margin stays. For example, 5 under puMM is 5 / 25.4 ≈ 0.197 in; with Inch.X =
        /// 600 that is ≈118 device units, which is accepted if MinMargin.Left is 100 and ignored if
        /// it is 150.
        /// </summary>
        internal void SetMargin(int Index, double Value)
        {
            switch (FUnits)
            {
                case TPrintUnits.puMM:
                    Value = CheckOverflow(Value / 25.4);
                    break;
                case TPrintUnits.puCM:
                    Value = CheckOverflow(Value / 2.54);
                    break;
                case TPrintUnits.puThousandthsOfInches:
                    Value = CheckOverflow(Value / 1000);
                    break;
            }
            // Uses the same index mapping as GetMargin; left and right are measured with the
            // horizontal resolution Inch.X, top and bottom with Inch.Y.
            switch (Index)
            {
                case 0:
                    if (CheckOverflow(Value * (double)PrnInfo.Inch.X) >=
                        (double)PrnInfo.MinMargin.Left)
                        FMarginLeft = Value;
                    break;
                case 1:
                    if (CheckOverflow(Value * (double)PrnInfo.Inch.X) >=
                        (double)PrnInfo.MinMargin.Right)
                        FMarginRight = Value;
                    break;
                case 2:
                    if (CheckOverflow(Value * (double)PrnInfo.Inch.Y) >=
                        (double)PrnInfo.MinMargin.Top)
                        FMarginTop = Value;
                    break;
                default:
                    if (CheckOverflow(Value * (double)PrnInfo.Inch.Y) >=
                            (double)PrnInfo.MinMargin.Bottom)
                        FMarginBottom = Value;
                    break;
            }
        }

        /// <summary>
        /// Reports the live printer orientation when a printer is installed and supports
        /// orientation, so it can differ from the last value set if the printer was changed
        /// elsewhere; otherwise it returns the local field.
        /// </summary>
        internal TPrinterOrientation GetOrientation()
        {
            TPrinterOrientation Result;
            {
                // Capabilities is a set type, tested here as a bit mask with the bit at
                // pcOrientation's ordinal; either an empty printer list or a clear bit sends the
                // read to the local field.
                if (Borland.Vcl.Printers.Unit.Printer().Printers.Count == 0 ||
                        ((int)Borland.Vcl.Printers.Unit.Printer().Capabilities & (1 << (int)TPrinterCapability.pcOrientation)) == 0)
                    Result = FOrientation;
                else
                    Result = Borland.Vcl.Printers.Unit.Printer().Orientation;
            }
            return Result;
        }

        /// <summary>
        /// Stores the value locally first so it survives when no printer is available, and passes
        /// it to the printer only when the printer supports orientation. It does not refresh
        /// PrnInfo; UpdatePages does that.
        /// </summary>
        internal void SetOrientation(TPrinterOrientation Value)
        {
            FOrientation = Value;
            if (Borland.Vcl.Printers.Unit.Printer().Printers.Count != 0 &&
                    ((int)Borland.Vcl.Printers.Unit.Printer().Capabilities & (1 << (int)TPrinterCapability.pcOrientation)) != 0)
                Borland.Vcl.Printers.Unit.Printer().Orientation = Value;
        }

        /// <summary>
        /// Builds the content rectangle in device units, measured from the origin of the printable
        /// area rather than the paper edge: each margin is converted with PrnInfo.Inch and the
        /// printer's own minimum is taken back off. For example, a 1 in left margin at Inch.X = 600
        /// with MinMargin.Left = 100 gives Left = 500. A 0.5 in right margin (300) with PrintSize.X
        /// = 4800 and MinMargin.Right = 120 gives Right = 4800 - 300 + 120 = 4620.
        /// </summary>
        protected internal Rect GetPrintRect()
        {
            TecPrinterInfo pi = PrnInfo;
            {
                Rect r;
                // The rounded product goes through a checked conversion to long, so a margin too
                // large for a long throws OverflowException instead of wrapping.
                r.Left = (int)(checked((long)Math.Round(FMarginLeft * (double)pi.Inch.X)) -
                               (long)pi.MinMargin.Left);
                r.Right = (int)((long)pi.PrintSize.X - checked((long)Math.Round(FMarginRight * (double)pi.Inch.X)) +
                                (long)pi.MinMargin.Right);
                r.Top = (int)(checked((long)Math.Round(FMarginTop * (double)pi.Inch.Y)) - (long)pi.MinMargin.Top);
                r.Bottom = (int)((long)pi.PrintSize.Y - checked((long)Math.Round(FMarginBottom * (double)pi.Inch.Y)) +
                                 (long)pi.MinMargin.Bottom);
                return r;
            }
        }

        /// <summary>
        /// The component is registered with its owner first. PrnInfo is then created and updated
        /// for the current orientation before the margins are derived, because every default margin
        /// is the printer minimum divided by its resolution. A new instance therefore has margins
        /// equal to the non-printable border, and GetPrintRect gives Left and Top of 0. At this
        /// point the Orientation getter falls back to FOrientation's default value if no capable
        /// printer exists.
        /// </summary>
        public TecCustomPrinter(System.ComponentModel.Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            PrnInfo = new TecPrinterInfo();
            PrnInfo.Update(Orientation);
            FMarginLeft = CheckOverflow((double)PrnInfo.MinMargin.Left / (double)PrnInfo.Inch.X);
            FMarginTop = CheckOverflow((double)PrnInfo.MinMargin.Top / (double)PrnInfo.Inch.Y);
            FMarginRight = CheckOverflow((double)PrnInfo.MinMargin.Right / (double)PrnInfo.Inch.X);
            FMarginBottom = CheckOverflow((double)PrnInfo.MinMargin.Bottom / (double)PrnInfo.Inch.Y);
            // Units starts as inches; the order relative to the margin fields does not matter,
            // because they are stored in inches in any case.
            FUnits = TPrintUnits.puInch;
        }

        /// <summary>
        /// Frees PrnInfo, then disposes the base component, then sets the flag; a repeated call
        /// finds the flag set and does nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                PrnInfo.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Re-reads printer metrics for the current orientation. Stored margins keep their inch
        /// values and are only compared with the minimums when set again through SetMargin.
        /// </summary>
        public virtual void UpdatePages()
        {
            PrnInfo.Update(Orientation);
        }

        /// <summary>
        /// Does nothing at all when no printer is installed. Pages run from FromPage to ToPage
        /// inclusive, and each number goes unchanged to PrintToCanvas, which treats pages as
        /// 1-based. NewPage comes only between pages, so 2..4 prints 2, NewPage, 3, NewPage, 4,
        /// then EndDoc. If FromPage is greater than ToPage, an empty document is still begun and
        /// ended.
        /// </summary>
        public void PrintPages(int FromPage, int ToPage)
        {
            if (Borland.Vcl.Printers.Unit.Printer().Printers.Count != 0)
            {
                // The title has to be set before BeginDoc, which starts the print job under that
                // name.
                Borland.Vcl.Printers.Unit.Printer().Title = FTitle;
                Borland.Vcl.Printers.Unit.Printer().BeginDoc();
                int pgNum = default(int);
                int stop = default(int);
                for (pgNum = FromPage, stop = ToPage; pgNum <= stop; pgNum++)
                {
                    PrintToCanvas(Borland.Vcl.Printers.Unit.Printer().Canvas, pgNum);
                    if (pgNum < ToPage)
                        Borland.Vcl.Printers.Unit.Printer().NewPage();
                }
                Borland.Vcl.Printers.Unit.Printer().EndDoc();
            }
        }

        /// <summary>
        /// Prints pages 1 through PageCount; when PageCount is 0 the loop body never runs, but a
        /// job is still opened and closed if a printer exists.
        /// </summary>
        public void Print()
        {
            PrintPages(1, PageCount);
        }

        /// <summary>
        /// Calls GetPageCount on every read and never caches the result; it is hidden from the
        /// designer.
        /// </summary>
        [Browsable(false)]
        public int PageCount
        {
            get
            {
                return GetPageCount();
            }
        }

        /// <summary>
        /// Read and written in the current Units; the setter goes through SetMargin, so a value
        /// below the printer minimum is silently ignored. MarginRight, MarginTop and MarginBottom
        /// below work the same way with indexes 1, 2 and 3.
        /// </summary>
        [Browsable(true)]
        public double MarginLeft
        {
            get
            {
                return GetMargin(0);
            }
            set
            {
                SetMargin(0, value);
            }
        }

        [Browsable(true)]
        public double MarginRight
        {
            get
            {
                return GetMargin(1);
            }
            set
            {
                SetMargin(1, value);
            }
        }

        [Browsable(true)]
        public double MarginTop
        {
            get
            {
                return GetMargin(2);
            }
            set
            {
                SetMargin(2, value);
            }
        }

        [Browsable(true)]
        public double MarginBottom
        {
            get
            {
                return GetMargin(3);
            }
            set
            {
                SetMargin(3, value);
            }
        }

        /// <summary>
        /// Changing units changes how the margins read, not their physical size: a stored 1 in
        /// margin reads 1 under puInch, 25.4 under puMM and 1000 under puThousandthsOfInches.
        /// </summary>
        [DefaultValue((short)2)]
        [Browsable(true)]
        public TPrintUnits Units
        {
            get
            {
                return FUnits;
            }
            set
            {
                FUnits = value;
            }
        }

        /// <summary>
        /// Backed by GetOrientation and SetOrientation, so it follows the live printer whenever
        /// that printer supports orientation.
        /// </summary>
        [Browsable(true)]
        public TPrinterOrientation Orientation
        {
            get
            {
                return GetOrientation();
            }
            [param: In]
            set
            {
                SetOrientation(value);
            }
        }

        [Browsable(true)]
        public string Title
        {
            get
            {
                return FTitle;
            }
            set
            {
                FTitle = value;
            }
        }
        /// <summary>
        /// The name accessors and the component members below hand their work to TComponentHelper,
        /// passing this instance so the helper can act on it.
        /// </summary>
        [return: TComponentName()]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        [return: TComponentName()]
        public string get_Name()
        {
            return GetName();
        }

        protected internal virtual void SetName([In] [TComponentName()] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Explicit interface members forward to the protected virtual methods, so a subclass
        /// override is also reached through the interface; the same pattern repeats for the other
        /// IComponentEvents and IPersistent members.
        /// </summary>
        void IComponentEvents.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        [param: In]
        [param: TComponentName()]
        public void set_Name(string NewName)
        {
            SetName(NewName);
        }
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }
        /// <summary>
        /// The Tag value is kept by TComponentHelper, not in a field of this class.
        /// </summary>
        [return: Variant()]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        [Variant()]
        [System.ComponentModel.Browsable(true)]
        public object Tag
        {
            [return: Variant()]
            get
            {
                return GetTag();
            }
            [param: Variant()]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Variant()] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In] [TComponentName()] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponentEvents.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual System.ComponentModel.Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        System.ComponentModel.Component IComponentEvents.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual System.ComponentModel.Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        System.ComponentModel.Component IComponentEvents.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        System.MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        /// <summary>
        /// Forwards the disposal event and its sender to TComponentHelper.HandleDisposed together
        /// with this instance.
        /// </summary>
        protected internal void HandleDisposed(object Sender, System.EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        /// <summary>
        /// Called through IComponentEvents.Loaded; a subclass override runs in place of the helper
        /// call unless it calls this base method.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IComponentEvents.Loaded()
        {
            this.Loaded();
        }

        protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void IComponentEvents.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentEvents.PaletteCreated()
        {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentEvents.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, bool SetChildren = true)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponentEvents.SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IComponentEvents.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentEvents.Updated()
        {
            this.Updated();
        }

        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName,
                [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentEvents.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentEvents.ValidateContainer(System.ComponentModel.Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentEvents.ValidateInsert(System.ComponentModel.Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IComponentEvents.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        /// <summary>
        /// The public component API from here on forwards each call to TComponentHelper with this
        /// instance as the first argument.
        /// </summary>
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public System.ComponentModel.Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public virtual System.ComponentModel.Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(System.ComponentModel.Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([In] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        /// <summary>
        /// Static forms take the target component as a parameter instead of using this instance.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Persistence support goes to TPersistentHelper; Assign and AssignTo are virtual so
        /// subclasses can copy their own settings.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistent.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(System.MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Forwards to TObjectHelper.Free; it is a separate path from Dispose, which also frees
        /// PrnInfo.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These class-level queries take a PrinterClass reference as Self instead of an instance
        /// and forward it to TObjectHelper.
        /// </summary>
        public static string ClassName(PrinterClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(PrinterClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(PrinterClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(PrinterClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(PrinterClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(PrinterClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(PrinterClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Class reference type for TecCustomPrinter; its constructor ties the base ClassReference
        /// to TecCustomPrinter's type handle, and sharedInstance holds one reference built by the
        /// static constructor.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class PrinterClass : ClassReference
        {
            public static PrinterClass sharedInstance;

            public PrinterClass() : base()
            {
                FInstanceTypeHandle = typeof(TecCustomPrinter).TypeHandle;
            }

            public virtual object CreateInstance(System.ComponentModel.Component AOwner)
            {
                return Activator.CreateInstance(typeof(TecCustomPrinter), new object[] { AOwner });
            }

            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }

            /// <summary>
            /// Creates the shared class reference and then makes sure TecCustomPrinter's own static
            /// constructor has run.
            /// </summary>
            static PrinterClass()
            {
                sharedInstance = new TecCustomPrinter.PrinterClass();
                RuntimeHelpers.RunClassConstructor(typeof(TecCustomPrinter).TypeHandle);
            }
        }

        /// <summary>
        /// Runs Unit's class constructor before any member of this class is used.
        /// </summary>
        static TecCustomPrinter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    #pragma warning restore 1591
}
