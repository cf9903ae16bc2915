using System;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace MultiBankExplorer.Logic
{
    /// <summary>
    /// Conversions shared by the readers of the books and the stylesheets.
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// Decrypts the bytes of a book's text; the key runs from the number of the block the text lies in.
        /// </summary>
        /// <param name="data">Encrypted bytes</param>
        /// <param name="block">Number of the block</param>
        /// <param name="length">Number of bytes to decrypt</param>
        /// <returns>Decrypted bytes</returns>
        internal static byte[] ByteArrayDecrypt(byte[] data, long block, long length)
        {
            byte[] result = new byte[length];
            for (long i = 0; i < length && i < data.Length; i++)
            {
                result[i] = (byte)(data[i] ^ (byte)((block * 31 + i * 7 + 0x5A) & 0xFF));
            }
            return result;
        }

        internal static string Utf8ToString(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Converts a hexadecimal "rrggbb" to a colour; a colour name that is no number gives black.
        /// </summary>
        internal static Color HexToColor(string hex)
        {
            int rgb;
            if (!int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
            {
                return Color.Black;
            }
            return Color.FromArgb((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
        }

        /// <summary>
        /// Converts a colour to a hexadecimal "rrggbb".
        /// </summary>
        internal static string ColorToHex(Color color)
        {
            return String.Format(CultureInfo.InvariantCulture, "{0:x2}{1:x2}{2:x2}", color.R, color.G, color.B);
        }
    }
}
