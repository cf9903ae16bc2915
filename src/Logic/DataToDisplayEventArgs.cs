using System;

namespace MultiBankExplorer.Logic
{
    /// <summary>
    /// Carries the results of a search to be displayed in the result tree.
    /// </summary>
    internal class DataToDisplayEventArgs : EventArgs
    {
        private SearchedIndexes searchedIndexes;

        internal DataToDisplayEventArgs(SearchedIndexes searchedIndexes)
        {
            this.searchedIndexes = searchedIndexes;
        }

        internal SearchedIndexes SearchedIndexes
        {
            get { return this.searchedIndexes; }
        }
    }
}
