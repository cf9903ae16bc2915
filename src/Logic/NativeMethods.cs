/*
 * Declares the user32 functions the program calls, and the WM_COPYDATA message number and data
 * layout it passes to Windows.
 */
using System;
using System.Runtime.InteropServices;

namespace MultiBankExplorer.Logic
{
    /// <summary>
    /// The Windows functions the program calls.
    /// </summary>
    internal static class NativeMethods
    {
        internal const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// The data of a WM_COPYDATA message.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct COPYDATASTRUCT
        {
            /// <summary>
            /// Sequential layout keeps these fields in the order Windows reads them; cbData counts
            /// bytes at lpData, not characters.
            /// </summary>
            internal IntPtr dwData;
            internal int cbData;
            internal IntPtr lpData;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// lParam is passed by reference so that the struct is marshalled as a pointer, which
        /// WM_COPYDATA needs.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern uint MapVirtualKeyEx(int uCode, uint uMapType, IntPtr dwhkl);

        /// <summary>
        /// The high bit of the returned short is set while the key is down, so a negative value
        /// means pressed.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern short GetKeyState(int nVirtKey);
    }
}
