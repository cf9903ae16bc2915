using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using MultiBankExplorer.Data;

namespace MultiBankExplorer.Logic
{
    /// <summary>
    /// Makes the HTML of an entry: loads its data, builds the XML the stylesheet expects and transforms it.
    /// </summary>
    internal class AppDataFormater : DataFormater
    {
        /// <summary>
        /// Returns the HTML of the keyword's entry, with the text of the given tag (P, F or TI) marked.
        /// </summary>
        /// <param name="keyword">Keyword to show</param>
        /// <param name="markedTextTag">Tag whose text is marked, or null</param>
        /// <param name="markedText">Text to mark, or null</param>
        /// <returns>HTML of the entry, or null</returns>
        internal static string DataToXml(Keyword keyword, string markedTextTag, string markedText)
        {
            if (keyword == null)
            {
                return null;
            }
            string data = LoadData(keyword.KeywordBook.FileName, keyword.KeywordPos, keyword.KeywordLen);
            if (data == null)
            {
                return null;
            }
            data = ReplaceWithEntities(data);
            MbeApp.appHtmlParser.Pronunciations.Clear();
            foreach (Match match in Regex.Matches(data, "<img id=\"VID\" file=\"([^\"]+)\""))
            {
                MbeApp.appHtmlParser.Pronunciations.Add(match.Groups[1].Value);
            }
            if (!String.IsNullOrEmpty(markedTextTag) && !String.IsNullOrEmpty(markedText))
            {
                string text = Regex.Replace(markedText, @" \(\d+\)$", String.Empty).Trim(MbeSettings.GetMarkedTrimChars());
                data = data.Replace("<" + markedTextTag + ">" + text + "</" + markedTextTag + ">",
                    "<" + markedTextTag + "-MARKED>" + text + "</" + markedTextTag + "-MARKED>");
            }
            data = PackBlock(data, "TOP-BLOCK");
            data = PackBlock(data, "LEFT-BLOCK");
            return ConvertToHtml("<DataToDisplay xml:space=\"preserve\">" + data + "</DataToDisplay>", StyleSheetPath(keyword.KeywordBook));
        }

        /// <summary>
        /// Returns the HTML of a user dictionary keyword: its index and its translation.
        /// </summary>
        /// <param name="userKeyword">User keyword to show</param>
        /// <returns>HTML of the entry, or null</returns>
        internal static string UserDataToXml(UserKeyword userKeyword)
        {
            if (userKeyword == null)
            {
                return null;
            }
            string data = "<H>" + Escape(userKeyword.Index) + "</H><LEFT-BLOCK><P>"
                + PackSearchableWords(Escape(userKeyword.Translation), true) + "</P></LEFT-BLOCK>";
            Book book = null;
            foreach (Book activeBook in MbeApp.bookcase.ActiveBooks)
            {
                if (book == null && activeBook.FileName.EndsWith(MbeSettings.MbbFileExtension, StringComparison.Ordinal))
                {
                    book = activeBook;
                }
            }
            return book == null ? null : ConvertToHtml("<DataToDisplay xml:space=\"preserve\">" + data + "</DataToDisplay>", StyleSheetPath(book));
        }

        /// <summary>
        /// Path of the book's stylesheet in the settings; it is written first when it is not there.
        /// </summary>
        private static string StyleSheetPath(Book book)
        {
            string path = MbeSettings.SettingsDir + book.GetStyleSheetFileName();
            if (!File.Exists(path))
            {
                MbeApp.xslStylesheet.SaveStylesheets(book.GetStyleSheetFileName());
            }
            return path;
        }

        private static string Escape(string text)
        {
            return (text ?? String.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// Packs the words of the texts in the block into SEARCHED elements, so that a click on one searches it.
        /// </summary>
        private static string PackBlock(string data, string block)
        {
            int start = data.IndexOf("<" + block + ">", StringComparison.Ordinal);
            int end = data.IndexOf("</" + block + ">", StringComparison.Ordinal);
            if (start < 0 || end < start)
            {
                return data;
            }
            string inner = data.Substring(start, end - start);
            StringBuilder builder = new StringBuilder();
            bool lastWasSearchable = true;
            foreach (string part in Regex.Split(inner, "(<[^>]*>)"))
            {
                if (part.StartsWith("<", StringComparison.Ordinal) || part.Trim().Length == 0)
                {
                    builder.Append(part);
                    lastWasSearchable = part.StartsWith("<", StringComparison.Ordinal) ? lastWasSearchable : false;
                }
                else
                {
                    builder.Append(PackSearchableWords(part, lastWasSearchable));
                    lastWasSearchable = true;
                }
            }
            return data.Substring(0, start) + builder.ToString() + data.Substring(end);
        }
    }
}
