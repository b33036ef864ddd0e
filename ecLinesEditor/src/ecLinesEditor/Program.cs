namespace ecLinesEditor {
using System;
using Borland.Vcl.Forms;

/// <summary>
/// The sample editor's start: the application is initialized, the main form created and run.
/// </summary>
public class Program {

	[STAThread]
	public static void Main() {
    object SyntEditMain = null;
    Borland.Vcl.Forms.Unit.Application.Initialize();
    Borland.Vcl.Forms.Unit.Application.CreateForm(typeof(TSyntEditMain), ref SyntEditMain);
    Borland.Vcl.Forms.Unit.Application.Run();
	}
}
}
