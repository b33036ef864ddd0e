/*
 * Gives each of three forms, nine component editors and four property editors a nested _Class
 * object that serves as its class reference, so code holding only a base class reference can still
 * construct the exact derived type. Each _Class records the runtime type handle of the type it
 * describes and sets FClassParent to its base's class reference. This builds a chain that ends at
 * TForm, TComponentEditor, TStringProperty, TOrdinalProperty or TClassProperty. The single
 * instance of each lives in the static field _, which a static constructor fills on first use
 * before forcing the described type's own static constructor to run. The Create and CreateNew
 * overrides act as virtual constructors: each forwards its arguments unchanged to the matching
 * constructor, using a signature the base fixes (owner for forms, component plus designer for
 * component editors, designer plus property count for property editors).
 */
using System;
using System.Runtime.InteropServices;

using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Design;
using Borland.Vcl.Design.Units;
using ecPropManager;
using ixteLio;
using lorvoRo;
using ecKeyMap;
using ecActns;
using ecLinesEditor;
using selnoRo;
using ecAutoReplace;

namespace ecLinesEditor
{
    [TUnitName("ecLinesEditor")]
    public partial class TSyntEditMain : TForm
    {
        /// <summary>
        /// ComVisible(false) keeps this class reference out of COM exposure, and
        /// CLSCompliant(false) exempts it from CLS checks that a public type or field named with a
        /// leading underscore would fail; new hides the _Class nested in TForm, so
        /// TSyntEditMain._Class names this one.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TForm._Class
        {
            /// <summary>
            /// The single class reference for this form type. It is filled in by the static
            /// constructor below.
            /// </summary>
            public static TSyntEditMain._Class _;

            /// <summary>
            /// Called from the static constructor below; reading TForm._Class._ here triggers the
            /// base class reference's static constructor first, so each parent in the chain exists
            /// before the child that points to it.
            /// </summary>
            public _Class()
            {
				// Records the runtime type this class reference describes; it has to name the same
				// type that Create and CreateNew below instantiate.
				FInstanceTypeHandle = typeof(TSyntEditMain).TypeHandle;
				// Links this class reference to its base, so that class-ancestry checks against
				// TForm succeed.
				FClassParent = TForm._Class._;
			}


            /// <summary>
            /// The class reference is created first, and only then is the form's own static
            /// constructor forced to run. That way any class-level setup of the form can already
            /// rely on _ being set.
            /// </summary>
            static _Class()
			{
	            _ = new TSyntEditMain._Class();
	            // RunClassConstructor runs a type's static constructor at most once, so if
	            // TSyntEditMain was already initialised this call has no further effect.
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntEditMain).TypeHandle);
			}

		    /// <summary>
		    /// This override lets code that builds forms from a class reference construct this
		    /// exact type, not a plain TForm.
		    /// </summary>
		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			public override Object Create(Component AOwner) 
			{
				// The return type is Object, fixed by the base override, so a caller that needs a
				// TSyntEditMain has to cast the result.
				Object __result = new TSyntEditMain(AOwner);
				return __result;
			}

            /// <summary>
            /// Dummy and CreateMode are passed straight to the matching constructor. The defaults,
            /// 0 and cmNormal, apply when a caller leaves them out.
            /// </summary>
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            public override Object CreateNew(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue((int)0)] int Dummy, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.DefaultParameterValue(TCustomForm.CreateMode.cmNormal)] TCustomForm.CreateMode CreateMode) 
            {
                // Dummy is not read here, only forwarded, and it selects the three-argument
                // constructor instead of the one Create uses.
                Object __result = new TSyntEditMain(AOwner, Dummy, CreateMode);
				return __result;
			}
		}
	}
}

namespace ecPropListDlg
{
    [TUnitName("ecPropListDlg")]
    public partial class TPropsListDlg : TForm
    {
        /// <summary>
        /// Same arrangement as TSyntEditMain._Class, for TPropsListDlg: a class reference kept out
        /// of COM and CLS checks, whose parent is TForm's.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TForm._Class
        {
            /// <summary>
            /// Null until the static constructor runs; the runtime runs it on the first access to a
            /// static member of this class or the first instance created, whichever comes first.
            /// </summary>
            public static TPropsListDlg._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TPropsListDlg).TypeHandle;
				FClassParent = TForm._Class._;
			}

            static _Class()
			{
	            _ = new TPropsListDlg._Class();
	            // Forces TPropsListDlg's static constructor only after _ has been assigned on the
	            // line above, for the same reason given for TSyntEditMain.
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPropsListDlg).TypeHandle);
			}

		    /// <summary>
		    /// LinkDemand checks only the immediate caller, once, when it is linked to this method,
		    /// for unmanaged-code permission; it does not walk the whole call stack.
		    /// </summary>
		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			public override Object Create(Component AOwner) 
			{
				// Builds the dialog from its owner alone; Create and CreateNew differ only in
				// which TPropsListDlg constructor they call.
				Object __result = new TPropsListDlg(AOwner);
				return __result;
			}

            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            public override Object CreateNew(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue((int)0)] int Dummy, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.DefaultParameterValue(TCustomForm.CreateMode.cmNormal)] TCustomForm.CreateMode CreateMode) 
            {
                // Dummy and CreateMode reach the constructor unchanged; the In mark on CreateMode
                // is a marshalling hint and changes nothing for a managed call like this one.
                Object __result = new TPropsListDlg(AOwner, Dummy, CreateMode);
				return __result;
			}
		}
	}
}

namespace ecLocalizerEdit
{
    [TUnitName("ecLocalizerEdit")]
    public partial class TLocalizerEditDlg : TForm
    {
        /// <summary>
        /// Class reference for TLocalizerEditDlg, built exactly like the two form class references
        /// above it.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TForm._Class
        {
            /// <summary>
            /// Reading this field first triggers the static constructor if it has not run, so
            /// readers see the instance unless they are themselves inside that initialisation.
            /// </summary>
            public static TLocalizerEditDlg._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TLocalizerEditDlg).TypeHandle;
				// The parent is TForm's class reference, the same base the class declaration
				// names.
				FClassParent = TForm._Class._;
			}


            static _Class()
			{
	            _ = new TLocalizerEditDlg._Class();
	            // Runs TLocalizerEditDlg's static constructor once _ is set.
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLocalizerEditDlg).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			public override Object Create(Component AOwner) 
			{
				// Owner-only construction, matching the form's one-argument constructor.
				Object __result = new TLocalizerEditDlg(AOwner);
				return __result;
			}

            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            public override Object CreateNew(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue((int)0)] int Dummy, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.DefaultParameterValue(TCustomForm.CreateMode.cmNormal)] TCustomForm.CreateMode CreateMode) 
            {
                // Forwards all three arguments; whatever CreateMode value the caller passes,
                // cmNormal or another, is handed to the constructor without checks.
                Object __result = new TLocalizerEditDlg(AOwner, Dummy, CreateMode);
				return __result;
			}
		}
	}

    /// <summary>
    /// Wraps one string list in a value type. The runtime is free to choose its field layout.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct StringListHolder
    {
        /// <summary>
        /// A reference-type field: copying a StringListHolder copies only the reference, so every
        /// copy shares one TStringList, and a default instance holds null.
        /// </summary>
        public TStringList st;
    }
}

namespace ecSyntCEreg
{
    internal partial class TSyntMemoEditor : TComponentEditor
    {
        /// <summary>
        /// From here on the class references describe component editors, so their parent is
        /// TComponentEditor's class reference and they override a different Create.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TComponentEditor._Class
        {
            public static TSyntMemoEditor._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TSyntMemoEditor).TypeHandle;
				FClassParent = TComponentEditor._Class._;
			}

            /// <summary>
            /// Same pattern for every editor below: the class reference is created first, and then
            /// the editor's static constructor is run, so _ is never null once the type has been
            /// touched.
            /// </summary>
            static _Class()
			{
	            _ = new TSyntMemoEditor._Class();
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntMemoEditor).TypeHandle);
			}

		    /// <summary>
		    /// Component editors are created from the component being edited and a designer, not
		    /// from an owner, so this overrides the base's two-argument Create; both arguments pass
		    /// through unchanged.
		    /// </summary>
		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			public override Object Create(Component AComponent, IDesigner ADesigner) 
			{
				Object __result = new TSyntMemoEditor(AComponent, ADesigner);
				return __result;
			}
		}
	}

    internal partial class TSyntAnalyzerEditor : TComponentEditor
    {
        /// <summary>
        /// TSyntAnalyzerEditor's class reference, laid out the same as TSyntMemoEditor's.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TComponentEditor._Class
        {
            public static TSyntAnalyzerEditor._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TSyntAnalyzerEditor).TypeHandle;
				// Points to TComponentEditor's class reference; the read triggers that class's
				// static constructor if it has not run yet.
				FClassParent = TComponentEditor._Class._;
			}

            static _Class()
			{
	            _ = new TSyntAnalyzerEditor._Class();
	            // Runs TSyntAnalyzerEditor's static constructor once _ is in place.
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntAnalyzerEditor).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		    public override Object Create(Component AComponent, IDesigner ADesigner)
		    {
		        // Component and designer go straight to the editor's constructor.
		        Object __result = new TSyntAnalyzerEditor(AComponent, ADesigner);
				return __result;
			}
		}
	}

    internal partial class TSyntManagerEditor : TComponentEditor
    {
        /// <summary>
        /// Class reference for TSyntManagerEditor; like the other editors in this namespace it is
        /// public inside an internal type, so it is reachable only within this assembly.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TComponentEditor._Class
        {
            public static TSyntManagerEditor._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TSyntManagerEditor).TypeHandle;
				FClassParent = TComponentEditor._Class._;
			}

            static _Class()
			{
	            _ = new TSyntManagerEditor._Class();
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntManagerEditor).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			public override Object Create(Component AComponent, IDesigner ADesigner) 
			{
				// Returns a new TSyntManagerEditor on each call; nothing is cached or shared
				// between calls.
				Object __result = new TSyntManagerEditor(AComponent, ADesigner);
				return __result;
			}
		}
	}

    internal partial class TSyntKeyMapEditor : TComponentEditor
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TComponentEditor._Class
        {
            /// <summary>
            /// Static, so one shared class reference serves every TSyntKeyMapEditor instance.
            /// </summary>
            public static TSyntKeyMapEditor._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TSyntKeyMapEditor).TypeHandle;
				FClassParent = TComponentEditor._Class._;
			}


            static _Class()
			{
	            _ = new TSyntKeyMapEditor._Class();
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntKeyMapEditor).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		    public override Object Create(Component AComponent, IDesigner ADesigner)
		    {
		        // Each call constructs a fresh TSyntKeyMapEditor from the given component and
		        // designer.
		        Object __result = new TSyntKeyMapEditor(AComponent, ADesigner);
				return __result;
			}
		}
	}

    internal partial class TSyntStylesEditor : TComponentEditor
    {
        /// <summary>
        /// Class reference for TSyntStylesEditor, one of the nine component editors here.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TComponentEditor._Class
        {
            public static TSyntStylesEditor._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TSyntStylesEditor).TypeHandle;
				FClassParent = TComponentEditor._Class._;
			}


            static _Class()
			{
	            _ = new TSyntStylesEditor._Class();
	            // TSyntStylesEditor's static constructor runs after _ exists.
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntStylesEditor).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		    public override Object Create(Component AComponent, IDesigner ADesigner)
		    {
		        Object __result = new TSyntStylesEditor(AComponent, ADesigner);
				return __result;
			}
		}
	}

    internal partial class TTemplatePopupEditor : TComponentEditor
    {
        /// <summary>
        /// Class reference for TTemplatePopupEditor, with the same structure as the editors above.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TComponentEditor._Class
        {
            public static TTemplatePopupEditor._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TTemplatePopupEditor).TypeHandle;
				FClassParent = TComponentEditor._Class._;
			}


            static _Class()
			{
	            _ = new TTemplatePopupEditor._Class();
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTemplatePopupEditor).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		    public override Object Create(Component AComponent, IDesigner ADesigner)
		    {
		        Object __result = new TTemplatePopupEditor(AComponent, ADesigner);
				return __result;
			}
		}
	}

    internal partial class TSyntAutoReplaceEditor : TComponentEditor
    {
        /// <summary>
        /// Class reference for TSyntAutoReplaceEditor; its parent, like every component editor's
        /// here, is TComponentEditor's class reference.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TComponentEditor._Class
        {
            public static TSyntAutoReplaceEditor._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TSyntAutoReplaceEditor).TypeHandle;
				FClassParent = TComponentEditor._Class._;
			}


            static _Class()
			{
	            _ = new TSyntAutoReplaceEditor._Class();
	            // Runs TSyntAutoReplaceEditor's static constructor after _ is assigned.
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntAutoReplaceEditor).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		    public override Object Create(Component AComponent, IDesigner ADesigner)
		    {
		        Object __result = new TSyntAutoReplaceEditor(AComponent, ADesigner);
				return __result;
			}
		}
	}

    internal partial class TPropsManagerEditor : TComponentEditor
    {
        /// <summary>
        /// Class reference for TPropsManagerEditor.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TComponentEditor._Class
        {
            public static TPropsManagerEditor._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TPropsManagerEditor).TypeHandle;
				FClassParent = TComponentEditor._Class._;
			}


            static _Class()
			{
	            _ = new TPropsManagerEditor._Class();
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPropsManagerEditor).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		    public override Object Create(Component AComponent, IDesigner ADesigner)
		    {
		        // Builds a TPropsManagerEditor around the component and designer passed in.
		        Object __result = new TPropsManagerEditor(AComponent, ADesigner);
				return __result;
			}
		}
	}

    internal partial class TecLocalizerEditor : TComponentEditor
    {
        /// <summary>
        /// Class reference for TecLocalizerEditor, the last component editor before the property
        /// editors.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TComponentEditor._Class
        {
            public static TecLocalizerEditor._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TecLocalizerEditor).TypeHandle;
				FClassParent = TComponentEditor._Class._;
			}

            static _Class()
			{
	            _ = new TecLocalizerEditor._Class();
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TecLocalizerEditor).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			public override Object Create(Component AComponent, IDesigner ADesigner) 
			{
				Object __result = new TecLocalizerEditor(AComponent, ADesigner);
				return __result;
			}
        }
    }

    internal partial class TSyntStyleProperty : TStringProperty
    {
        /// <summary>
        /// Property editors follow: their class references derive from a property-editor base and
        /// construct from a designer and a property count instead of a component.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TStringProperty._Class
        {
            public static TSyntStyleProperty._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TSyntStyleProperty).TypeHandle;
				// TStringProperty's class reference is the parent, matching the class's declared
				// base.
				FClassParent = TStringProperty._Class._;
			}


            static _Class()
			{
	            _ = new TSyntStyleProperty._Class();
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntStyleProperty).TypeHandle);
			}

		    /// <summary>
		    /// APropCount is handed on as given; Create does not compare it with anything or check
		    /// its range.
		    /// </summary>
		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		    public override Object Create([System.Runtime.InteropServices.In] IDesigner ADesigner, System.Int32 APropCount)
		    {
		        Object __result = new TSyntStyleProperty(ADesigner, APropCount);
				return __result;
			}
		}
	}

    internal partial class TBlockNameProperty : TStringProperty
    {
        /// <summary>
        /// TBlockNameProperty's class reference, whose parent is also TStringProperty's.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TStringProperty._Class
        {
            public static TBlockNameProperty._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TBlockNameProperty).TypeHandle;
				FClassParent = TStringProperty._Class._;
			}

            static _Class()
			{
	            _ = new TBlockNameProperty._Class();
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBlockNameProperty).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            public override Object Create([System.Runtime.InteropServices.In()] IDesigner ADesigner, System.Int32 APropCount) 
            {
                // A new editor on each call, built from the designer and property count.
                Object __result = new TBlockNameProperty(ADesigner, APropCount);
				return __result;
			}
		}
	}

    internal partial class TSyntActionCommandProperty : TOrdinalProperty
    {
        /// <summary>
        /// Class reference for TSyntActionCommandProperty; unlike the two above, its base is the
        /// ordinal property editor.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TOrdinalProperty._Class
        {
            public static TSyntActionCommandProperty._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TSyntActionCommandProperty).TypeHandle;
				// The base is TOrdinalProperty, which matches the Int32 Command property this
				// editor is registered for.
				FClassParent = TOrdinalProperty._Class._;
			}


            static _Class()
			{
	            _ = new TSyntActionCommandProperty._Class();
	            // Runs the property editor's static constructor after _ is set.
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntActionCommandProperty).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		    public override Object Create([System.Runtime.InteropServices.In()] IDesigner ADesigner, System.Int32 APropCount)
		    {
		        // Designer and property count are forwarded unchanged to the constructor.
		        Object __result = new TSyntActionCommandProperty(ADesigner, APropCount);
				return __result;
			}
		}
    }

    internal partial class TSyntLinesProperty : TClassProperty
    {
        /// <summary>
        /// Class reference for TSyntLinesProperty, the only one here whose parent is
        /// TClassProperty.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TClassProperty._Class
        {
            public static TSyntLinesProperty._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TSyntLinesProperty).TypeHandle;
				// The base is TClassProperty, because Lines is an object-valued TStrings property
				// and not a simple value.
				FClassParent = TClassProperty._Class._;
			}


            static _Class()
			{
	            _ = new TSyntLinesProperty._Class();
	            // Forces TSyntLinesProperty's static constructor after _ is set.
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntLinesProperty).TypeHandle);
			}

            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            public override Object Create([System.Runtime.InteropServices.In()] IDesigner ADesigner, System.Int32 APropCount) 
            {
                // Like every Create in this file, this one returns a newly built instance typed as
                // Object.
                Object __result = new TSyntLinesProperty(ADesigner, APropCount);
				return __result;
			}
		}
	}
}
