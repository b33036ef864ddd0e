/*
 * Declares the shell32 ShellExecute entry point and, through the static constructor, makes the
 * System, Windows and Types classes initialize before this one does.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Borland.Vcl.Units
{
    internal sealed class ShellAPI
    {
        /// <summary>
        /// ShellExecute returns a value greater than 32 on success; 32 or less is an error code.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("SHELL32.DLL", EntryPoint = "ShellExecute", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false), SuppressUnmanagedCodeSecurity]
        [return: HINST]
        internal static extern int ShellExecute([HWND]uint hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd);
        
        internal static void InitializeShellApiUnit()
        {
        }
        
        /// <summary>
        /// RunClassConstructor runs each type initializer at most once, so the static state of
        /// these dependencies is ready before the empty InitializeShellApiUnit runs.
        /// </summary>
        static ShellAPI()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            InitializeShellApiUnit();
        }
    }
}
