using System;
using MultiBankExplorer.Data;

namespace MultiBankExplorer.Logic
{
    /// <summary>
    /// Carries the keyword whose entry is to be shown, with the text to be marked in it.
    /// </summary>
    internal class DataToVisualizeEventArgs : EventArgs
    {
        private Keyword visualizedKeyword;
        private string markedTextTag;
        private string markedText;

        internal DataToVisualizeEventArgs(Keyword visualizedKeyword, string markedTextTag, string markedText)
        {
            this.visualizedKeyword = visualizedKeyword;
            this.markedTextTag = markedTextTag;
            this.markedText = markedText;
        }

        internal Keyword VisualizedKeyword
        {
            get { return this.visualizedKeyword; }
        }

        /// <summary>
        /// The tag (P, F or TI) whose text is to be marked, or null.
        /// </summary>
        internal string MarkedTextTag
        {
            get { return this.markedTextTag; }
        }

        internal string MarkedText
        {
            get { return this.markedText; }
        }
    }
}
