using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MultiBankExplorer.Logic
{
    /// <summary>
    /// Reads the word another program sent in a WM_COPYDATA message.
    /// </summary>
    internal static class MessageReceive
    {
        internal static string GetTextFromMessage(Message m)
        {
            NativeMethods.COPYDATASTRUCT data = (NativeMethods.COPYDATASTRUCT)Marshal.PtrToStructure(
                m.LParam, typeof(NativeMethods.COPYDATASTRUCT));
            return Marshal.PtrToStringUni(data.lpData, data.cbData / 2).TrimEnd('\0');
        }
    }
}
