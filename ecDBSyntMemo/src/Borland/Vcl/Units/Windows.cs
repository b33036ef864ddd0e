/*
 * Exposes two user32.dll functions, MessageBeep and RedrawWindow, as static extern methods. A
 * static constructor runs the class constructors of the Delphi System and Vcl Types units first,
 * and then calls this class's own empty initialization method.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Units;

namespace Borland.Vcl.Units
{
    #region unit Windows

    internal sealed class Windows
    {
        #region unit Windows APIs

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false, SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern Borland.Delphi.LongBool MessageBeep(uint uType);

        /// <summary>
        /// Window and region handles are passed as 32-bit unsigned integers and the update
        /// rectangle as a raw pointer; SetLastError keeps the Win32 error code readable after a
        /// failed call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false, SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern Borland.Delphi.LongBool RedrawWindow([Borland.Vcl.HWND()] uint hWnd, IntPtr lprcUpdate, [Borland.Vcl.HRGN()] uint hrgnUpdate, uint flags);

        #endregion

        #region unit Windows initialization

        static Windows()
        {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);

            unitWindows();
        }

        internal static void unitWindows()
        {
        }

        #endregion
    }

    #endregion
}
