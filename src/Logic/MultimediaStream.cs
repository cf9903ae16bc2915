/*
 * Pairs an in-memory multimedia stream with the name that identifies it, as one value.
 */
using System.IO;

namespace MultiBankExplorer.Logic
{
    #region Declaration

    /// <summary>
    /// Being a struct, copies share one stream object, yet setting a property on a copy leaves the
    /// others unchanged.
    /// </summary>
    internal struct MultimediaStreamStruct
    {
        private MemoryStream multimediaStream;
        internal MemoryStream MultimediaStream
        {
            get { return multimediaStream; }
            set { multimediaStream = value; }
        }

        private string multimediaName;
        /// <summary>
        /// Jméno multimédia pro jeho identifikaci
        /// </summary>
        internal string MultimediaName
        {
            get { return multimediaName; }
            set { multimediaName = value; }
        }
    }
    #endregion

}
