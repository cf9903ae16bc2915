using System;
using MultiBankExplorer.Data;

namespace MultiBankExplorer.Logic
{
    /// <summary>
    /// Carries the user keyword whose entry is to be shown.
    /// </summary>
    internal class UserDataToVisualizeEventArgs : EventArgs
    {
        private UserKeyword visualizedKeyword;

        internal UserDataToVisualizeEventArgs(UserKeyword visualizedKeyword)
        {
            this.visualizedKeyword = visualizedKeyword;
        }

        internal UserKeyword VisualizedKeyword
        {
            get { return this.visualizedKeyword; }
        }
    }
}
