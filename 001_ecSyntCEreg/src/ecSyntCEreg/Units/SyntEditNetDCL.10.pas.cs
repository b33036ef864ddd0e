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

namespace ecSyntCEreg.Units
{
    /// <summary>
    /// Holds the package's design-time registration and the memo text dialog helper. It has only
    /// static members.
    /// </summary>
    public sealed class ecSyntCEreg : System.Object
    {
        /// <summary>
        /// Runs once, before the first static member of this class is used.
        /// </summary>
        static ecSyntCEreg()
        {
            au();
        }

        /// <summary>
        /// Opens the text editing dialog for a memo component and returns true only when the user
        /// confirms with OK. Memo must not be null; its properties are read before the dialog is
        /// shown.
        /// </summary>
        internal static Boolean EditMemoText(TCustomSyntaxMemo Memo)
        {
            // The dialog form gets no owner, so its lifetime belongs entirely to this method.
            TSyntEditMain frm = new TSyntEditMain(null);
            try
            {
                frm.SyntaxMemo1.Lines = Memo.Lines;
                frm.SyntaxMemo1.UserStyles = Memo.UserStyles;
                frm.SyntaxMemo1.KeyMapping = Memo.KeyMapping;
                // The analyzer is assigned after Lines and UserStyles, so the text and styles it
                // highlights are already in place when it is attached.
                frm.SyntaxMemo1.SyntaxAnalyzer = Memo.SyntaxAnalyzer;
                frm.SyntaxMemo1.UserRanges = Memo.UserRanges;
                ((TCustomSyntaxMemo)frm.SyntaxMemo1).Modified = false;
                frm.SyntaxMemo1.TabMode = Memo.TabMode;
                // The component's Name is used as the dialog caption, so the developer can see
                // which memo is being edited.
                frm.Caption = Memo.Name;
                // A modal result of 1 is the VCL value for OK; any other way of closing the
                // dialog, including Cancel or the close box, leaves the component untouched and
                // returns false.
                Boolean result = frm.ShowModal() == 1;
                if (result)
                {
                    // Only Lines and UserRanges are written back to the component. The styles, key
                    // mapping, analyzer and tab mode were given to the dialog so it looks and
                    // behaves like the real editor; changes to them here are not kept.
                    Memo.Lines = frm.SyntaxMemo1.Lines;
                    Memo.UserRanges = frm.SyntaxMemo1.UserRanges;
                }
                return result;
            }
            finally
            {
                // The form is created with a null owner, so nothing else will release it. The
                // finally block frees it whether ShowModal returns normally or throws, and whether
                // the result is OK or not.
                frm.Free();
            }
        }

        /// <summary>
        /// The form designer calls this to register the suite's design-time support. Component
        /// editors are registered per component class. Property editors are registered by property
        /// type, owning class and property name, so each one applies only to the exact property
        /// named here.
        /// </summary>
        public static /* public procedure */void Register()
        {
            DesignIntf.RegisterComponentEditor(TSyntaxMemo._Class._, global::ecSyntCEreg.TSyntMemoEditor._Class._);
            DesignIntf.RegisterComponentEditor(TSyntAnalyzer._Class._, global::ecSyntCEreg.TSyntAnalyzerEditor._Class._);
            DesignIntf.RegisterComponentEditor(TSyntaxManager._Class._, global::ecSyntCEreg.TSyntManagerEditor._Class._);
            DesignIntf.RegisterComponentEditor(TSyntKeyMapping._Class._, global::ecSyntCEreg.TSyntKeyMapEditor._Class._);
            DesignIntf.RegisterComponentEditor(TSyntStyles._Class._, global::ecSyntCEreg.TSyntStylesEditor._Class._);
            DesignIntf.RegisterComponentEditor(TTemplatePopup._Class._, global::ecSyntCEreg.TTemplatePopupEditor._Class._);
            DesignIntf.RegisterComponentEditor(TSyntAutoReplace._Class._, global::ecSyntCEreg.TSyntAutoReplaceEditor._Class._);
            DesignIntf.RegisterComponentEditor(TPropsManager._Class._, global::ecSyntCEreg.TPropsManagerEditor._Class._);
            DesignIntf.RegisterComponentEditor(TecLocalizer._Class._, global::ecSyntCEreg.TecLocalizerEditor._Class._);

            // MarkedBlockStyle on the analyzer and StyleName on rules share one style-name editor.
            // Both are string properties, and the editor applies to them only because type, class
            // and name all match.
            DesignIntf.RegisterPropertyEditor(typeof(System.String), TSyntAnalyzer._Class._, "MarkedBlockStyle",
                                              global::ecSyntCEreg.TSyntStyleProperty._Class._);
            DesignIntf.RegisterPropertyEditor(typeof(System.String), TRuleCollectionItem._Class._, "StyleName",
                                              global::ecSyntCEreg.TSyntStyleProperty._Class._);
            // BlockName on rules and BlockEnd on tag block conditions share the block-name editor.
            // If either property is renamed, its string here has to change as well, or the default
            // string editor will be used instead.
            DesignIntf.RegisterPropertyEditor(typeof(System.String), TRuleCollectionItem._Class._, "BlockName",
                                              global::ecSyntCEreg.TBlockNameProperty._Class._);
            DesignIntf.RegisterPropertyEditor(typeof(System.String), TTagBlockCondition._Class._, "BlockEnd",
                                              global::ecSyntCEreg.TBlockNameProperty._Class._);
            // Command is an Int32 property, so this editor is registered against System.Int32 and
            // the action class together. That way other integer properties keep their default
            // editor.
            DesignIntf.RegisterPropertyEditor(typeof(System.Int32), TecCustomCommandAction._Class._, "Command",
                                              global::ecSyntCEreg.TSyntActionCommandProperty._Class._);
            // The Lines editor is registered on TCustomSyntaxMemo, so descendant memo classes get
            // it too.
            DesignIntf.RegisterPropertyEditor(typeof(TStrings), TCustomSyntaxMemo._Class._, "Lines", global::ecSyntCEreg.TSyntLinesProperty._Class._);
            // The popup's ShortCut uses the designer's stock shortcut editor rather than one from
            // this package.
            DesignIntf.RegisterPropertyEditor(typeof(TShortCut), TSyntMemoPopup._Class._, "ShortCut", TShortCutProperty._Class._);
        }

        public static void au(){}
    }
}

namespace ecLinesEditor
{
    [TUnitName("ecLinesEditor")]
    public partial class TSyntEditMain : TForm
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TForm._Class
        {
            /// <summary>
            /// The single class reference for this form type. It is filled in by the static
            /// constructor below.
            /// </summary>
            public static TSyntEditMain._Class _;

            public _Class()
            {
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
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntEditMain).TypeHandle);
			}

		    /// <summary>
		    /// This override lets code that builds forms from a class reference construct this
		    /// exact type, not a plain TForm.
		    /// </summary>
		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			public override Object Create(Component AOwner) 
			{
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
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TForm._Class
        {
            public static TPropsListDlg._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TPropsListDlg).TypeHandle;
				FClassParent = TForm._Class._;
			}

            static _Class()
			{
	            _ = new TPropsListDlg._Class();
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPropsListDlg).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			public override Object Create(Component AOwner) 
			{
				Object __result = new TPropsListDlg(AOwner);
				return __result;
			}

            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            public override Object CreateNew(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue((int)0)] int Dummy, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.DefaultParameterValue(TCustomForm.CreateMode.cmNormal)] TCustomForm.CreateMode CreateMode) 
            {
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
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TForm._Class
        {
            public static TLocalizerEditDlg._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TLocalizerEditDlg).TypeHandle;
				FClassParent = TForm._Class._;
			}


            static _Class()
			{
	            _ = new TLocalizerEditDlg._Class();
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLocalizerEditDlg).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			public override Object Create(Component AOwner) 
			{
				Object __result = new TLocalizerEditDlg(AOwner);
				return __result;
			}

            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            public override Object CreateNew(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue((int)0)] int Dummy, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.DefaultParameterValue(TCustomForm.CreateMode.cmNormal)] TCustomForm.CreateMode CreateMode) 
            {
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
        public TStringList st;
    }
}

namespace ecSyntCEreg
{
    internal partial class TSyntMemoEditor : TComponentEditor
    {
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
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TComponentEditor._Class
        {
            public static TSyntAnalyzerEditor._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TSyntAnalyzerEditor).TypeHandle;
				FClassParent = TComponentEditor._Class._;
			}

            static _Class()
			{
	            _ = new TSyntAnalyzerEditor._Class();
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntAnalyzerEditor).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		    public override Object Create(Component AComponent, IDesigner ADesigner)
		    {
		        Object __result = new TSyntAnalyzerEditor(AComponent, ADesigner);
				return __result;
			}
		}
	}

    internal partial class TSyntManagerEditor : TComponentEditor
    {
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
		        Object __result = new TSyntKeyMapEditor(AComponent, ADesigner);
				return __result;
			}
		}
	}

    internal partial class TSyntStylesEditor : TComponentEditor
    {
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
		        Object __result = new TPropsManagerEditor(AComponent, ADesigner);
				return __result;
			}
		}
	}

    internal partial class TecLocalizerEditor : TComponentEditor
    {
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
        [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
        public new class _Class : TStringProperty._Class
        {
            public static TSyntStyleProperty._Class _;

            public _Class()
            {
				FInstanceTypeHandle = typeof(TSyntStyleProperty).TypeHandle;
				FClassParent = TStringProperty._Class._;
			}


            static _Class()
			{
	            _ = new TSyntStyleProperty._Class();
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntStyleProperty).TypeHandle);
			}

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
                Object __result = new TBlockNameProperty(ADesigner, APropCount);
				return __result;
			}
		}
	}

    internal partial class TSyntActionCommandProperty : TOrdinalProperty
    {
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
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntActionCommandProperty).TypeHandle);
			}

		    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		    public override Object Create([System.Runtime.InteropServices.In()] IDesigner ADesigner, System.Int32 APropCount)
		    {
		        Object __result = new TSyntActionCommandProperty(ADesigner, APropCount);
				return __result;
			}
		}
    }

    internal partial class TSyntLinesProperty : TClassProperty
    {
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
	            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSyntLinesProperty).TypeHandle);
			}

            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            public override Object Create([System.Runtime.InteropServices.In()] IDesigner ADesigner, System.Int32 APropCount) 
            {
                Object __result = new TSyntLinesProperty(ADesigner, APropCount);
				return __result;
			}
		}
	}
}
