/*
 * Holds a user dictionary keyword with its translation and its book, all settable, and orders
 * keywords by index so that a list of them can be sorted.
 */
using System;

namespace MultiBankExplorer.Data
{
    /// <summary>
    /// A keyword of a user dictionary with its translation; sorted by its index.
    /// </summary>
    internal class UserKeyword : IComparable
    {
        private string index;
        private string translation;
        private Book keywordBook;

        internal string Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        internal string Translation
        {
            get { return this.translation; }
            set { this.translation = value; }
        }

        internal Book KeywordBook
        {
            get { return this.keywordBook; }
            set { this.keywordBook = value; }
        }

        public int CompareTo(Object obj)
        {
            // Indexes are compared in the current culture, so the order can change with it; obj
            // must be a UserKeyword, and a null index sorts before any other.
            return String.Compare(this.index, ((UserKeyword)obj).index, StringComparison.CurrentCulture);
        }
    }
}
