using MultiBankExplorer.Data;
using MultiBankExplorer.Logic;

namespace MultiBankExplorer
{
    /// <summary>
    /// The program's start and the parts that all its windows share.
    /// </summary>
    internal static class MbeApp
    {
        internal static readonly MbeSettings settings = MbeSettings.Instance;
        internal static readonly Bookcase bookcase = Bookcase.Instance;
        internal static readonly UserDictionaries userDictionaries = UserDictionaries.Instance;
        internal static readonly UserThemes userThemes = UserThemes.Instance;
        internal static readonly XSLStylesheet xslStylesheet = new XSLStylesheet();
        internal static readonly AppSearcher appSearcher = new AppSearcher();
        internal static readonly AppDataFormater appDataFormater = new AppDataFormater();
        internal static readonly History history = new History();
    }
}
