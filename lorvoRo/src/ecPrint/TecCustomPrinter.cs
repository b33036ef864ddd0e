/*
 * An abstract printing component that keeps four page margins in inches and converts them to and
 * from the selected units. It turns those margins into a printable rectangle in device units,
 * using metrics held in PrnInfo. Orientation is kept in a field and is also copied to the global
 * Printer() when a printer is installed and reports the capability flag 2. PrintPages runs one
 * print job, calling PrintToCanvas once per page. Most other members pass component lifecycle,
 * naming, streaming and class queries to TComponentHelper, TPersistentHelper or TObjectHelper, and
 * explicit interface members route to the protected virtual versions.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using static Borland.Vcl.Units.Printers;
namespace ecPrint
{
	[TUnitName("ecPrint")]
	public abstract partial class TecCustomPrinter : Component, IDisposable, IComponentHost, IPersistentHost
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PrinterMetaclass : ObjectClass
		{
			/// <summary>
			/// Binds this metaclass to TecCustomPrinter by storing that type's handle, so the
			/// class-level helpers that receive it as Self act on TecCustomPrinter.
			/// </summary>
			public PrinterMetaclass()
			{
				this.FInstanceTypeHandle = typeof(TecCustomPrinter).TypeHandle;
			}
			/// <summary>
			/// Creates the single metaclass instance kept in wc. It then forces TecCustomPrinter's
			/// static constructor to run, which in turn runs the ecPrint unit's static constructor.
			/// </summary>
			static PrinterMetaclass()
			{
				wc = new TecCustomPrinter.PrinterMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TecCustomPrinter).TypeHandle);
			}
			
			/// <summary>
			/// Builds an instance through reflection, passing AOwner to the constructor that takes
			/// a Component.
			/// </summary>
			public virtual object CreateComponent(Component AOwner)
			{
				object result;
				result = Activator.CreateInstance(typeof(TecCustomPrinter), AOwner);
				return result;
			}
			
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
		
		/// <summary>
		/// Throws OverflowException when a value is infinite or NaN and returns any finite value
		/// unchanged. Every unit conversion and margin check goes through it, so a division by a
		/// zero Inch value fails here instead of storing a non-finite margin.
		/// </summary>
		private static double CheckFinite(double Value)
		{
			if (Double.IsInfinity(Value) || Double.IsNaN(Value))
			{
				throw new OverflowException();
			}
			return Value;
		}
		
		/// <summary>
		/// Index 0 selects left, 1 right and 2 top. Any other index, including negative values,
		/// selects bottom.
		/// </summary>
		internal double GetMargin([In] int Index)
		{
			double result;
			switch(Index)
			{
				case 0: 
				{
					result = this.FMarginLeft;
					break;
				}
				
				case 1: 
				{
					result = this.FMarginRight;
					break;
				}
				
				case 2: 
				{
					result = this.FMarginTop;
					break;
				}
				
				default: 
				{
					result = this.FMarginBottom;
					break;
				}
				
			}
			// Stored margins are always in inches; only these three units are scaled. For example,
			// 1.5 inches reads as 38.1 with puMM, 3.81 with puCM and 1500 with
			// puThousandthsOfInches. puInch and any other unit return the stored value as it is.
			TPrintUnits units = this.FUnits;
			switch(units)
			{
				case TPrintUnits.puMM: 
				{
					result = CheckFinite(result * 25.4);
					break;
				}
				
				case TPrintUnits.puCM: 
				{
					result = CheckFinite(result * 2.54);
					break;
				}
				
				case TPrintUnits.puThousandthsOfInches: 
				{
					result = CheckFinite(result * 1000d);
					break;
				}
				
			}
			return result;
		}
		
		/// <summary>
		/// Converts Value back to inches and stores it only if it is not below the printer's
		/// minimum margin. Otherwise the call is silently ignored and the old margin stays.
		/// </summary>
		internal void SetMargin([In] int Index, double Value)
		{
			TPrintUnits units = this.FUnits;
			// This is the inverse of the scaling in GetMargin. For example, 10 mm becomes 10 /
			// 25.4 ≈ 0.3937 inches before the minimum check.
			switch(units)
			{
				case TPrintUnits.puMM: 
				{
					Value = CheckFinite(Value / 25.4);
					break;
				}
				
				case TPrintUnits.puCM: 
				{
					Value = CheckFinite(Value / 2.54);
					break;
				}
				
				case TPrintUnits.puThousandthsOfInches: 
				{
					Value = CheckFinite(Value / 1000d);
					break;
				}
				
			}
			switch(Index)
			{
				case 0: 
				{
					// The left and right margins are scaled by Inch.X and the top and bottom by
					// Inch.Y, then compared with MinMargin. For example, 0.1 inch × 600 = 60; if
					// MinMargin.Left is 100, the left margin is not changed.
					if (CheckFinite(Value * this.PrnInfo.Inch.X) >= this.PrnInfo.MinMargin.Left)
					{
						this.FMarginLeft = Value;
					}
					break;
				}
				
				case 1: 
				{
					if (CheckFinite(Value * this.PrnInfo.Inch.X) >= this.PrnInfo.MinMargin.Right)
					{
						this.FMarginRight = Value;
					}
					break;
				}
				
				case 2: 
				{
					if (CheckFinite(Value * this.PrnInfo.Inch.Y) >= this.PrnInfo.MinMargin.Top)
					{
						this.FMarginTop = Value;
					}
					break;
				}
				
				default: 
				{
					if (CheckFinite(Value * this.PrnInfo.Inch.Y) >= this.PrnInfo.MinMargin.Bottom)
					{
						this.FMarginBottom = Value;
					}
					break;
				}
				
			}
		}
		
		/// <summary>
		/// With no printers installed, or when Capabilities lacks flag 2, the stored field is
		/// returned. Otherwise the live Printer().Orientation wins, even if it differs from the
		/// field.
		/// </summary>
		internal TPrinterOrientation GetOrientation()
		{
			TPrinterOrientation result;
			if (Printer().Printers.Count == 0 || ((int)(Printer().Capabilities) & 2) == 0)
			{
				result = this.FOrientation;
			}
			else
			{
				result = Printer().Orientation;
			}
			return result;
		}
		
		internal void SetOrientation([In] TPrinterOrientation Value)
		{
			// The field is always written first, so the value is kept when no printer is installed
			// or the printer cannot take it.
			this.FOrientation = Value;
			if (Printer().Printers.Count != 0 && ((int)(Printer().Capabilities) & 2) != 0)
			{
				Printer().Orientation = Value;
			}
		}
		
		/// <summary>
		/// Converts the inch margins to device units, rounding each to the nearest whole value. The
		/// minimum margins are then offset out on each side. Example with Inch.X 600,
		/// MinMargin.Left and MinMargin.Right 50, PrintSize.X 4800 and 1-inch margins: Left = 600 −
		/// 50 = 550 and Right = 4800 − 600 + 50 = 4250. The checked long cast throws
		/// OverflowException when a rounded product is too large for a long.
		/// </summary>
		protected internal TRect GetPrintRect()
		{
			TRect result;
			TecPrinterInfo I = this.PrnInfo;
			result.Left = (int)(checked((long)System.Math.Round(this.FMarginLeft * I.Inch.X)) - I.MinMargin.Left);
			result.Right = (int)(I.PrintSize.X - checked((long)System.Math.Round(this.FMarginRight * I.Inch.X)) + I.MinMargin.Right);
			result.Top = (int)(checked((long)System.Math.Round(this.FMarginTop * I.Inch.Y)) - I.MinMargin.Top);
			result.Bottom = (int)(I.PrintSize.Y - checked((long)System.Math.Round(this.FMarginBottom * I.Inch.Y)) + I.MinMargin.Bottom);
			return result;
		}
		
		/// <summary>
		/// PrnInfo must be created and updated before any margin is set, because the initial
		/// margins are derived from its metrics.
		/// </summary>
		public TecCustomPrinter(Component AOwner) : base()
		{
			TComponentHelper.Create(this, AOwner);
			this.PrnInfo = new TecPrinterInfo();
			// Orientation is read here through GetOrientation. Without a usable printer, this
			// gives the field's default value, because nothing has set FOrientation yet.
			this.PrnInfo.Update(this.Orientation);
			// Each margin starts at the printer minimum, converted to inches, so SetMargin's
			// minimum check holds from the start. A zero Inch value gives infinity or NaN, which
			// CheckFinite turns into OverflowException.
			this.FMarginLeft = CheckFinite((double)this.PrnInfo.MinMargin.Left / (double)this.PrnInfo.Inch.X);
			this.FMarginTop = CheckFinite((double)this.PrnInfo.MinMargin.Top / (double)this.PrnInfo.Inch.Y);
			this.FMarginRight = CheckFinite((double)this.PrnInfo.MinMargin.Right / (double)this.PrnInfo.Inch.X);
			this.FMarginBottom = CheckFinite((double)this.PrnInfo.MinMargin.Bottom / (double)this.PrnInfo.Inch.Y);
			// The default unit is inches, the same unit the margins are stored in, so the
			// properties at first return the stored values unscaled.
			this.FUnits = TPrintUnits.puInch;
		}
		
		/// <summary>
		/// Disposed_ turns repeated calls into no-ops, so PrnInfo is freed and the base is disposed
		/// only once.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				this.PrnInfo.Free();
				base.Dispose();
				this.Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Refreshes PrnInfo for the current orientation. GetPrintRect and SetMargin read PrnInfo,
		/// so they use the old metrics until this runs.
		/// </summary>
		public virtual void UpdatePages()
		{
			this.PrnInfo.Update(this.Orientation);
		}
		
		/// <summary>
		/// Does nothing when no printer is installed. The page range is inclusive, and NewPage is
		/// called only between pages, so no trailing blank page is made. For example, 1..3 gives
		/// page 1, NewPage, page 2, NewPage, page 3, EndDoc. If FromPage is greater than ToPage, an
		/// empty document is begun and ended.
		/// </summary>
		public void PrintPages(int FromPage, int ToPage)
		{
			int Page;
			if (Printer().Printers.Count != 0)
			{
				// The title must be set before BeginDoc so the job is started under it.
				Printer().Title = this.FTitle;
				Printer().BeginDoc();
				for (Page = FromPage; Page <= ToPage; Page++)
				{
					this.PrintToCanvas(Printer().Canvas, Page);
					if (Page < ToPage)
					{
						Printer().NewPage();
					}
				}
				Printer().EndDoc();
			}
		}
		
		/// <summary>
		/// Prints every page from 1 to PageCount. With a PageCount of 0 the loop body never runs.
		/// </summary>
		public void Print()
		{
			this.PrintPages(1, this.PageCount);
		}
		
		/// <summary>
		/// Calls GetPageCount on every read; nothing is cached.
		/// </summary>
		[Browsable(false)]
		public int PageCount
		{
			get
			{
				int result;
				result = this.GetPageCount();
				return result;
			}
		}
		
		/// <summary>
		/// Reads and writes in the current Units. A write below the printer minimum is ignored
		/// without an error.
		/// </summary>
		[Browsable(true)]
		public double MarginLeft
		{
			get
			{
				double result;
				result = this.GetMargin(0);
				return result;
			}
			
			set
			{
				this.SetMargin(0, value);
			}
		}
		
		[Browsable(true)]
		public double MarginRight
		{
			get
			{
				double result;
				result = this.GetMargin(1);
				return result;
			}
			
			set
			{
				this.SetMargin(1, value);
			}
		}
		
		[Browsable(true)]
		public double MarginTop
		{
			get
			{
				double result;
				result = this.GetMargin(2);
				return result;
			}
			
			set
			{
				this.SetMargin(2, value);
			}
		}
		
		[Browsable(true)]
		public double MarginBottom
		{
			get
			{
				double result;
				result = this.GetMargin(3);
				return result;
			}
			
			set
			{
				this.SetMargin(3, value);
			}
		}
		
		/// <summary>
		/// Changing Units never changes the stored margins, only how they are read and written. For
		/// example, a 1-inch left margin reads as 2.54 after switching to puCM.
		/// </summary>
		[Browsable(true), DefaultValue((short)2)]
		public TPrintUnits Units
		{
			get
			{
				TPrintUnits result;
				result = this.FUnits;
				return result;
			}
			
			set
			{
				this.FUnits = value;
			}
		}
		
		/// <summary>
		/// The value read back can differ from the value last written when a capable printer keeps
		/// its own setting.
		/// </summary>
		[Browsable(true)]
		public TPrinterOrientation Orientation
		{
			get
			{
				TPrinterOrientation result;
				result = this.GetOrientation();
				return result;
			}
			
			[param: In]
			set
			{
				this.SetOrientation(value);
			}
		}
		
		/// <summary>
		/// Copied to Printer().Title at the start of each PrintPages call.
		/// </summary>
		[Browsable(true)]
		public string Title
		{
			get
			{
				string result;
				result = this.FTitle;
				return result;
			}
			
			set
			{
				this.FTitle = value;
			}
		}
		
		[return: TComponentName()]
		protected internal string GetName()
		{
			string result;
			result = TComponentHelper.GetName(this);
			return result;
		}
		
		/// <summary>
		/// A public accessor pair for the name; both ends go through the virtual GetName and
		/// SetName path.
		/// </summary>
		[return: TComponentName()]
		public string get_Name()
		{
			string result;
			result = this.GetName();
			return result;
		}
		
		/// <summary>
		/// Explicit interface members such as this one forward to the protected virtual method, so
		/// an override in a derived class is what the interface caller reaches.
		/// </summary>
		void IComponentHost.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		
		protected internal virtual void SetName([In, TComponentName()] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		
		public void set_Name([In, TComponentName()] string NewName)
		{
			this.SetName(NewName);
		}
		
		/// <summary>
		/// Tells the streaming system whether the name is written; the decision is left to
		/// TComponentHelper.
		/// </summary>
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		
		[return: Variant()]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		
		/// <summary>
		/// Tag holds any object; it is stored and read by TComponentHelper.
		/// </summary>
		[Browsable(true), Variant()]
		public object Tag
		{
			[return: Variant()]
			get
			{
				object result;
				result = this.GetTag();
				return result;
			}
			
			[param: Variant()]
			set
			{
				this.SetTag(value);
			}
		}
		
		protected internal void SetTag([Variant()] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In, TComponentName()] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		/// <summary>
		/// Streaming hooks: DefineProperties, ReadState and WriteState can each be overridden, and
		/// the interface calls reach the override.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistentHost.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void IComponentHost.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		
		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		
		Component IComponentHost.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		
		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		
		Component IComponentHost.GetChildParent()
		{
			return this.GetChildParent();
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		
		MarshalByRefObject IPersistentHost.GetOwner()
		{
			return this.GetOwner();
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		
		/// <summary>
		/// Event-handler signature, so it can be attached to a Disposed-style event; the handling
		/// is left to TComponentHelper.
		/// </summary>
		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		
		void IComponentHost.Loaded()
		{
			this.Loaded();
		}
		
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		
		void IComponentHost.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void IComponentHost.PaletteCreated()
		{
			this.PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void IComponentHost.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// SetChildren defaults to true, so owned components get the same design flag unless the
		/// caller passes false.
		/// </summary>
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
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
		
		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		
		void IComponentHost.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		
		void IComponentHost.Updating()
		{
			this.Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		
		void IComponentHost.Updated()
		{
			this.Updated();
		}
		
		/// <summary>
		/// Rename and insert checks are virtual, so a derived class can refuse a name or child by
		/// overriding them.
		/// </summary>
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void IComponentHost.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void IComponentHost.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void IComponentHost.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		
		/// <summary>
		/// Frees the owned components through TComponentHelper. This is separate from Dispose,
		/// which frees PrnInfo.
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
		
		public Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		
		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		
		public virtual Component GetParentComponent()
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
		
		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		
		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		
		public virtual void SetParentComponent(Component Value)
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
		
		public bool IsImplementorOf([In, IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public bool ReferenceInterface([In, IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		
		/// <summary>
		/// Static forms that act on any Component instance passed in, not on this object.
		/// </summary>
		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistentHost.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		/// <summary>
		/// Goes through TObjectHelper, not directly through this class's Dispose.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ObjectClass))]
		public ObjectClass ClassType()
		{
			ObjectClass result;
			result = TObjectHelper.ClassType(this);
			return result;
		}
		
		/// <summary>
		/// Class-level queries take the metaclass as an explicit Self parameter, since they are
		/// static here.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TecCustomPrinter.PrinterMetaclass Self)
		{
			string result;
			result = TObjectHelper.ClassName(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TecCustomPrinter.PrinterMetaclass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ObjectClass))]
		public static ObjectClass ClassParent(TecCustomPrinter.PrinterMetaclass Self)
		{
			ObjectClass result;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(TecCustomPrinter.PrinterMetaclass Self)
		{
			Type result;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TecCustomPrinter.PrinterMetaclass Self, ObjectClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TecCustomPrinter.PrinterMetaclass Self, [In] string AName)
		{
			System.Reflection.MemberInfo result;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[TMethod(4u)]
		public static string MethodName(TecCustomPrinter.PrinterMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			object result;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the ecPrint unit's class constructor before TecCustomPrinter is first used, so that
		/// unit's setup comes first.
		/// </summary>
		static TecCustomPrinter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ecPrint.Units.ecPrint).TypeHandle);
		}
	}
}
