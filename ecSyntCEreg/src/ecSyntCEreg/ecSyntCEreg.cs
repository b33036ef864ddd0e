/*
 * Defines three design-time component editors, one each for the syntax memo, the analyzer and the
 * syntax manager. Each editor reports its verb captions and count. ExecuteVerb runs the matching
 * customization routine. When that routine returns true, Designer.Modified is called so the
 * designer records the change. GetVerbCount has to agree with the indexes handled in GetVerb and
 * ExecuteVerb.
 */
using Borland.Delphi;
using Borland.Vcl.Design;
using ecCustEditDlg;
using ixteLio;
using ecSyntDlg;
using ecSyntLexFm;
using lorvoRo;
using System;
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;
using Borland.Delphi.Units;

namespace ecSyntCEreg
{
	internal class TSyntMemoEditor : TComponentEditor
	{

		#region Implements TSyntMemoEditor

		public override void ExecuteVerb(int Index)
		{
			// Index 0 opens the memo customization dialog and index 1 edits its text. Any other
			// index does nothing.
			switch (Index)
			{
				case 0 :
					if (ecCustEditDlg.Units.ecCustEditDlg.CustomizeSyntaxMemo((lorvoRo.TCustomSyntaxMemo)Component))
						Designer.Modified();
					break;
				case 1 :
					if (ecSyntCEreg.Units.ecSyntCEreg.EditMemoText((lorvoRo.TCustomSyntaxMemo)Component))
						Designer.Modified();
					break;
			}
		}

		public override string GetVerb(int Index)
		{
			// An index other than 0 or 1 returns null.
			string result = default;
			switch (Index)
			{
				case 0 :
					result = "Customize...";
					break;
				case 1 :
					result = "Edit text...";
					break;
			}
			return result;
		}

		public override int GetVerbCount()
		{
			// There are two verbs, matching the cases in GetVerb and ExecuteVerb.
			int result = 2;
			return result;
		}

		#endregion

		#region Support code

		static TSyntMemoEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
		}

		public TSyntMemoEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) : base(AComponent, ADesigner)
		{
		}

		#endregion

	}
	internal class TSyntAnalyzerEditor : TComponentEditor
	{

		#region Implements TSyntAnalyzerEditor

		public override void ExecuteVerb(int Index)
		{
			switch (Index)
			{
				case 0 :
					// Index 0 customizes the lexer and index 1 the styles. Either marks the
					// designer modified only when the call returns true.
					if (((ixteLio.TSyntAnalyzer)Component).CustomizeLexer())
						Designer.Modified();
					break;
				case 1 :
					if (((ixteLio.TSyntAnalyzer)Component).Customize())
						Designer.Modified();
					break;
			}
		}

		public override string GetVerb(int Index)
		{
			string result = default;
			switch (Index)
			{
				case 0 :
					result = "Lexer proprties ...";
					break;
				case 1 :
					result = "Styles ...";
					break;
			}
			return result;
		}

		public override int GetVerbCount()
		{
			int result = 2;
			return result;
		}

		#endregion

		#region Support code

		static TSyntAnalyzerEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
		}

		public TSyntAnalyzerEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) : base(AComponent, ADesigner)
		{
		}

		#endregion

	}
	internal class TSyntManagerEditor : TComponentEditor
	{

		#region Implements TSyntManagerEditor

		public override void ExecuteVerb(int Index)
		{
			// Index is ignored because there is only one verb.
			if (((ixteLio.TSyntaxManager)Component).Customize())
				Designer.Modified();
		}

		public override string GetVerb(int Index)
		{
			// Every index gets the same caption.
			string result = "Customize...";
			return result;
		}

		public override int GetVerbCount()
		{
			int result = 1;
			return result;
		}

		#endregion

		#region Support code

		static TSyntManagerEditor()
		{
			// Each editor's static constructor runs the unit class's static constructor first, so
			// unit initialization happens before the editor is used.
			RuntimeHelpers.RunClassConstructor(typeof(ecSyntCEreg.Units.ecSyntCEreg).TypeHandle);
		}

		public TSyntManagerEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner) : base(AComponent, ADesigner)
		{
		}

		#endregion

	}

}
