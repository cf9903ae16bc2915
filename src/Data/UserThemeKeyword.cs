using System;

namespace MultiBankExplorer.Data
{
    /// <summary>
    /// A keyword of a user theme: its index and the file of its book; sorted by its index.
    /// </summary>
    internal class UserThemeKeyword : IComparable
    {
        private string index;
        private string bookFileName;

        internal string Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        internal string BookFileName
        {
            get { return this.bookFileName; }
            set { this.bookFileName = value; }
        }

        public int CompareTo(Object obj)
        {
            return String.Compare(this.index, ((UserThemeKeyword)obj).index, StringComparison.CurrentCulture);
        }
    }
}
