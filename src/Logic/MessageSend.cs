/*
 * Sends a word to another program's window, found by its title, as a WM_COPYDATA message, and does
 * nothing when no such window exists.
 */
using System;
using System.Runtime.InteropServices;
using MultiBankExplorer.Data;

namespace MultiBankExplorer.Logic
{
    /// <summary>
    /// Sends a word to the running games menu program in a WM_COPYDATA message.
    /// </summary>
    internal class MessageSend
    {
        internal void SendWord(string word)
        {
            IntPtr window = NativeMethods.FindWindow(null, MbeSettings.MenuProcessName);
            if (window == IntPtr.Zero)
            {
                return;
            }
            NativeMethods.COPYDATASTRUCT data = new NativeMethods.COPYDATASTRUCT();
            // The byte count includes the string's terminating null at two bytes per UTF-16 char,
            // so "cat" sends 8 bytes.
            data.cbData = (word.Length + 1) * 2;
            data.lpData = Marshal.StringToHGlobalUni(word);
            try
            {
                NativeMethods.SendMessage(window, NativeMethods.WM_COPYDATA, IntPtr.Zero, ref data);
            }
            finally
            {
                Marshal.FreeHGlobal(data.lpData);
            }
        }
    }
}
