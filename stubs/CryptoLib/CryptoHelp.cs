// Stand-in for CryptoLib, the publisher's library that decrypts licence files.
// It is not to be had here; this stand-in decrypts nothing and so never yields
// a valid licence: the reader it returns is empty, whatever file and key it gets.
using System.IO;

namespace CryptoLib
{
    public static class CryptoHelp
    {
        /// <summary>
        /// Returns the decrypted licence file as text; the stand-in returns no text.
        /// </summary>
        public static StreamReader DecryptFile(string filePath, string key)
        {
            return new StreamReader(new MemoryStream(new byte[0]));
        }
    }
}
