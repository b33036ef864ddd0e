/*
 * Provides the editor actions that open customization dialogs for the memo an action targets:
 * editor options, highlighting styles, lexer properties, key mapping, user styles, the lexer
 * library and auto-replace. Where an action needs an object, UpdateTarget enables it only when
 * that object is there, and ExecuteTarget checks again before opening the dialog. When a dialog's
 * result is tested and comes back true, the memo is invalidated so it repaints. The lexer library
 * and auto-replace actions can hold a component reference of their own, registered for free
 * notification and cleared on removal, and otherwise fall back to FindOwned.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.ActnList;
using lorvoRo;
using ixteLio;
using ecAutoReplace;

namespace ecActns
{
	/// <summary>
	/// Shows the dialog of the memo's options.
	/// </summary>
	public class TecCustomizeEditorOptionsAction : TecSyntMemoAction
	{
		public TecCustomizeEditorOptionsAction(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// There is no UpdateTarget override here, so enabling is left to the inherited one; the
		/// dialog's result is not used and the memo is not invalidated.
		/// </summary>
		public override void ExecuteTarget(object Target)
		{
			ecCustEditDlg.Unit.CustomizeSyntaxMemo(GetControl(Target));
		}

		/// <summary>
		/// Each nested factory is a class reference to its action: CreateInstance returns a new
		/// action owned by AOwner, and Instance is one shared factory.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class EditorOptionsFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static EditorOptionsFactory Instance = new EditorOptionsFactory();

			public EditorOptionsFactory() : base(typeof(TecCustomizeEditorOptionsAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecCustomizeEditorOptionsAction(AOwner); }
		}
	}

	/// <summary>
	/// Shows the dialog of the highlighting styles of the memo's lexer; enabled when the memo has a lexer.
	/// </summary>
	public class TecCustomizeSyntaxHighlightingAction : TecSyntMemoAction
	{
		public TecCustomizeSyntaxHighlightingAction(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			// Enabled only while the memo has a lexer in SyntaxAnalyzer.
			Enabled = GetControl(Target).SyntaxAnalyzer != null;
		}

		public override void ExecuteTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			// The null test is repeated so running the action does not rest on UpdateTarget having
			// run first; && skips the dialog when there is no lexer, and only a true result
			// repaints.
			if (memo.SyntaxAnalyzer != null && ecCustDlg.Unit.CustomizeHighlightingStyles(memo.SyntaxAnalyzer))
				memo.Invalidate();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SyntaxHighlightingFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static SyntaxHighlightingFactory Instance = new SyntaxHighlightingFactory();

			public SyntaxHighlightingFactory() : base(typeof(TecCustomizeSyntaxHighlightingAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecCustomizeSyntaxHighlightingAction(AOwner); }
		}
	}

	/// <summary>
	/// Shows the lexer properties dialog of the memo's lexer; enabled when the memo has a lexer.
	/// </summary>
	public class TecCustomizeLexerPropertiesAction : TecSyntMemoAction
	{
		public TecCustomizeLexerPropertiesAction(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = GetControl(Target).SyntaxAnalyzer != null;
		}

		public override void ExecuteTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			// Same order as the highlighting action: lexer present, then the dialog, then a
			// repaint only on true.
			if (memo.SyntaxAnalyzer != null && ecSyntLexFm.Unit.CustomizeLexer(memo.SyntaxAnalyzer))
				memo.Invalidate();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class LexerPropertiesFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static LexerPropertiesFactory Instance = new LexerPropertiesFactory();

			public LexerPropertiesFactory() : base(typeof(TecCustomizeLexerPropertiesAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecCustomizeLexerPropertiesAction(AOwner); }
		}
	}

	/// <summary>
	/// Shows the key mapping dialog of the memo's key mapping; without one the default keys are shown read-only.
	/// </summary>
	public class TecCustomizeKeyMappingAction : TecSyntMemoAction
	{
		public TecCustomizeKeyMappingAction(Component AOwner) : base(AOwner)
		{
		}

		public override void ExecuteTarget(object Target)
		{
			// A memo with a key mapping has it customize itself; otherwise EditKeyMapping gets
			// null. This action has no UpdateTarget override and repaints nothing.
			TCustomSyntaxMemo memo = GetControl(Target);
			if (memo.KeyMapping != null)
				memo.KeyMapping.Customize();
			else
				ecKeyMapDlg.Unit.EditKeyMapping(null);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class KeyMappingActionFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static KeyMappingActionFactory Instance = new KeyMappingActionFactory();

			public KeyMappingActionFactory() : base(typeof(TecCustomizeKeyMappingAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecCustomizeKeyMappingAction(AOwner); }
		}
	}

	/// <summary>
	/// Edits the memo's user styles; enabled when the memo has them.
	/// </summary>
	public class TecCustomizeUserStylesAction : TecSyntMemoAction
	{
		public TecCustomizeUserStylesAction(Component AOwner) : base(AOwner)
		{
		}

		public override void UpdateTarget(object Target)
		{
			// Enabled only when UserStyles is set.
			Enabled = GetControl(Target).UserStyles != null;
		}

		public override void ExecuteTarget(object Target)
		{
			TCustomSyntaxMemo memo = GetControl(Target);
			// The dialog edits the Styles collection of UserStyles; a true result repaints the
			// memo.
			if (memo.UserStyles != null && ecStlDlg.Unit.EditStylesCollection(memo.UserStyles.Styles))
				memo.Invalidate();
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class UserStylesActionFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static UserStylesActionFactory Instance = new UserStylesActionFactory();

			public UserStylesActionFactory() : base(typeof(TecCustomizeUserStylesAction)) { }

			public override object CreateInstance(Component AOwner) { return new TecCustomizeUserStylesAction(AOwner); }
		}
	}

	/// <summary>
	/// Shows the lexer library dialog of LexerLibrary, or of the lexer library on the memo's form.
	/// </summary>
	public class TecCustomizeLexerLib : TecSyntMemoAction
	{
		public TecCustomizeLexerLib(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Library set through LexerLibrary; while it is null, GetLexerLibrary falls back to
		/// FindOwned.
		/// </summary>
		internal TSyntaxManager FLexerLibrary;

		/// <summary>
		/// The base call keeps the inherited handling; then, when the referenced library is being
		/// removed, the field is cleared so the action no longer points at it.
		/// </summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove && AComponent == FLexerLibrary)
				FLexerLibrary = null;
		}

		/// <summary>
		/// The set library wins; otherwise the result is what FindOwned gives for the memo and
		/// type, which the callers test for null.
		/// </summary>
		protected internal TSyntaxManager GetLexerLibrary(TCustomSyntaxMemo Memo)
		{
			if (FLexerLibrary != null) return FLexerLibrary;
			return (TSyntaxManager)FindOwned(Memo, typeof(TSyntaxManager));
		}

		public override void UpdateTarget(object Target)
		{
			// Enabled only when a library is found by either route.
			Enabled = GetLexerLibrary(GetControl(Target)) != null;
		}

		public override void ExecuteTarget(object Target)
		{
			// Looked up again rather than kept from UpdateTarget, and tested for null before the
			// dialog opens.
			TSyntaxManager lib = GetLexerLibrary(GetControl(Target));
			if (lib != null)
				ecLexLibDlg.Unit.CustomizeLexerLib(lib);
		}

		[Browsable(true)]
		public TSyntaxManager LexerLibrary
		{
			get { return FLexerLibrary; }
			// Registering FreeNotification on the new library is what brings the opRemove call to
			// Notification; assigning null just clears the field.
			set
			{
				FLexerLibrary = value;
				if (value != null) TComponentHelper.FreeNotification(value, this);
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class LexerLibFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static LexerLibFactory Instance = new LexerLibFactory();

			public LexerLibFactory() : base(typeof(TecCustomizeLexerLib)) { }

			public override object CreateInstance(Component AOwner) { return new TecCustomizeLexerLib(AOwner); }
		}
	}

	/// <summary>
	/// Shows the auto-replace dialog of AutoReplace, or of the auto-replace component on the memo's form.
	/// </summary>
	public class TecCustomizeAutoReplace : TecSyntMemoAction
	{
		public TecCustomizeAutoReplace(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Plays the role FLexerLibrary has in the lexer library action: a component set through
		/// AutoReplace, or null to fall back to FindOwned.
		/// </summary>
		internal TSyntAutoReplace FAutoReplace;

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Cleared when the referenced component is removed, as with the lexer library.
			if (Operation == TOperation.opRemove && AComponent == FAutoReplace)
				FAutoReplace = null;
		}

		protected internal TSyntAutoReplace GetAutoReplace(TCustomSyntaxMemo Memo)
		{
			if (FAutoReplace != null) return FAutoReplace;
			// Reached only when no component is set; the cast result may be null, which the
			// callers test.
			return (TSyntAutoReplace)FindOwned(Memo, typeof(TSyntAutoReplace));
		}

		public override void UpdateTarget(object Target)
		{
			Enabled = GetAutoReplace(GetControl(Target)) != null;
		}

		public override void ExecuteTarget(object Target)
		{
			TSyntAutoReplace repl = GetAutoReplace(GetControl(Target));
			if (repl != null)
				ecAutoReplDlg.Unit.CustomizeAutoReplace(repl);
		}

		[Browsable(true)]
		public TSyntAutoReplace AutoReplace
		{
			get { return FAutoReplace; }
			set
			{
				// FreeNotification ties the component's removal to Notification above.
				FAutoReplace = value;
				if (value != null) TComponentHelper.FreeNotification(value, this);
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class AutoReplaceFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static AutoReplaceFactory Instance = new AutoReplaceFactory();

			public AutoReplaceFactory() : base(typeof(TecCustomizeAutoReplace)) { }

			public override object CreateInstance(Component AOwner) { return new TecCustomizeAutoReplace(AOwner); }
		}
	}
}
