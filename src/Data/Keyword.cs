namespace MultiBankExplorer.Data
{
    /// <summary>
    /// A keyword found in the index of a book: where its index entry and its data lie.
    /// </summary>
    internal class Keyword
    {
        private Book keywordBook;
        private string title;
        private long indexPos;
        private long keywordPos;
        private long keywordLen;

        internal Keyword(Book keywordBook, string title, long indexPos, long keywordPos, long keywordLen)
        {
            this.keywordBook = keywordBook;
            this.title = title;
            this.indexPos = indexPos;
            this.keywordPos = keywordPos;
            this.keywordLen = keywordLen;
        }

        internal Book KeywordBook
        {
            get { return this.keywordBook; }
        }

        internal string Title
        {
            get { return this.title; }
        }

        /// <summary>
        /// Position of the keyword's entry in the index of the book.
        /// </summary>
        internal long IndexPos
        {
            get { return this.indexPos; }
        }

        /// <summary>
        /// Position of the keyword's data in the book.
        /// </summary>
        internal long KeywordPos
        {
            get { return this.keywordPos; }
        }

        /// <summary>
        /// Length of the keyword's data in the book.
        /// </summary>
        internal long KeywordLen
        {
            get { return this.keywordLen; }
        }
    }
}
