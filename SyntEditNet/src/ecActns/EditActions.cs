using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.ActnList;
using lorvoRo;

namespace ecActns
{
	/// <summary>
	/// Copies the selection to the clipboard; enabled when there is a selection.
	/// </summary>
	public class TecCopy : TecCustomCommandAction
	{
		public TecCopy(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smCopy;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class CopyFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static CopyFactory Instance = new CopyFactory();

			public CopyFactory() : base(typeof(TecCopy)) { }

			public override object CreateInstance(Component AOwner) { return new TecCopy(AOwner); }
		}
	}

	/// <summary>
	/// Cuts the selection to the clipboard; enabled when there is a selection that may be changed.
	/// </summary>
	public class TecCut : TecCustomCommandAction
	{
		public TecCut(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smCut;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class CutFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static CutFactory Instance = new CutFactory();

			public CutFactory() : base(typeof(TecCut)) { }

			public override object CreateInstance(Component AOwner) { return new TecCut(AOwner); }
		}
	}

	/// <summary>
	/// Pastes the clipboard text; enabled when the memo can paste.
	/// </summary>
	public class TecPaste : TecCustomCommandAction
	{
		public TecPaste(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smPaste;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class PasteFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static PasteFactory Instance = new PasteFactory();

			public PasteFactory() : base(typeof(TecPaste)) { }

			public override object CreateInstance(Component AOwner) { return new TecPaste(AOwner); }
		}
	}

	/// <summary>
	/// Deletes the selection; enabled when there is a selection that may be changed.
	/// </summary>
	public class TecClear : TecCustomCommandAction
	{
		public TecClear(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smClearSelection;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ClearFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ClearFactory Instance = new ClearFactory();

			public ClearFactory() : base(typeof(TecClear)) { }

			public override object CreateInstance(Component AOwner) { return new TecClear(AOwner); }
		}
	}

	/// <summary>
	/// Selects the whole text; enabled when there is text.
	/// </summary>
	public class TecSelectAll : TecCustomCommandAction
	{
		public TecSelectAll(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smSelectAll;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SelectAllFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static SelectAllFactory Instance = new SelectAllFactory();

			public SelectAllFactory() : base(typeof(TecSelectAll)) { }

			public override object CreateInstance(Component AOwner) { return new TecSelectAll(AOwner); }
		}
	}

	/// <summary>
	/// Undoes the last change; enabled when the memo can undo.
	/// </summary>
	public class TecUndo : TecCustomCommandAction
	{
		public TecUndo(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smUndo;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class UndoFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static UndoFactory Instance = new UndoFactory();

			public UndoFactory() : base(typeof(TecUndo)) { }

			public override object CreateInstance(Component AOwner) { return new TecUndo(AOwner); }
		}
	}

	/// <summary>
	/// Redoes the last undone change; enabled when the memo can redo.
	/// </summary>
	public class TecRedo : TecCustomCommandAction
	{
		public TecRedo(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smRedo;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class RedoFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static RedoFactory Instance = new RedoFactory();

			public RedoFactory() : base(typeof(TecRedo)) { }

			public override object CreateInstance(Component AOwner) { return new TecRedo(AOwner); }
		}
	}

	/// <summary>
	/// Copies the selection to the clipboard as highlighted RTF; enabled when there is a selection.
	/// </summary>
	public class TecCopyAsRTF : TecCustomCommandAction
	{
		public TecCopyAsRTF(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smCopyAsRTF;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class CopyAsRtfFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static CopyAsRtfFactory Instance = new CopyAsRtfFactory();

			public CopyAsRtfFactory() : base(typeof(TecCopyAsRTF)) { }

			public override object CreateInstance(Component AOwner) { return new TecCopyAsRTF(AOwner); }
		}
	}

	/// <summary>
	/// Shifts the selected lines right by the block indent.
	/// </summary>
	public class TecIndent : TecCustomCommandAction
	{
		public TecIndent(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smBlockIndent;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class IndentFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static IndentFactory Instance = new IndentFactory();

			public IndentFactory() : base(typeof(TecIndent)) { }

			public override object CreateInstance(Component AOwner) { return new TecIndent(AOwner); }
		}
	}

	/// <summary>
	/// Shifts the selected lines left by the block indent.
	/// </summary>
	public class TecUnindent : TecCustomCommandAction
	{
		public TecUnindent(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smBlockUnindent;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class UnindentFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static UnindentFactory Instance = new UnindentFactory();

			public UnindentFactory() : base(typeof(TecUnindent)) { }

			public override object CreateInstance(Component AOwner) { return new TecUnindent(AOwner); }
		}
	}

	/// <summary>
	/// Turns the selection (or the character at the caret) to lower case.
	/// </summary>
	public class TecLowerCase : TecCustomCommandAction
	{
		public TecLowerCase(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smLowerCaseBlock;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class LowerCaseFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static LowerCaseFactory Instance = new LowerCaseFactory();

			public LowerCaseFactory() : base(typeof(TecLowerCase)) { }

			public override object CreateInstance(Component AOwner) { return new TecLowerCase(AOwner); }
		}
	}

	/// <summary>
	/// Turns the selection (or the character at the caret) to upper case.
	/// </summary>
	public class TecUpperCase : TecCustomCommandAction
	{
		public TecUpperCase(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smUpperCaseBlock;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class UpperCaseFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static UpperCaseFactory Instance = new UpperCaseFactory();

			public UpperCaseFactory() : base(typeof(TecUpperCase)) { }

			public override object CreateInstance(Component AOwner) { return new TecUpperCase(AOwner); }
		}
	}

	/// <summary>
	/// Toggles the case of the selection (or of the character at the caret).
	/// </summary>
	public class TecToggleCase : TecCustomCommandAction
	{
		public TecToggleCase(Component AOwner) : base(AOwner)
		{
			FCommand = ecCmdConst.Unit.smToggleCaseBlock;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ToggleCaseFactory : Borland.Vcl.Classes.TBasicAction.ActionClassReference
		{
			public static ToggleCaseFactory Instance = new ToggleCaseFactory();

			public ToggleCaseFactory() : base(typeof(TecToggleCase)) { }

			public override object CreateInstance(Component AOwner) { return new TecToggleCase(AOwner); }
		}
	}
}
