using System.Collections;

namespace MultiBankExplorer.Logic
{
    /// <summary>
    /// The keywords shown before (newest first) and those left by going back.
    /// </summary>
    internal class History
    {
        private ArrayList historyBackList = new ArrayList();
        private ArrayList historyForwardList = new ArrayList();

        internal ArrayList HistoryBackList
        {
            get { return this.historyBackList; }
        }

        internal ArrayList HistoryForwardList
        {
            get { return this.historyForwardList; }
        }
    }
}
