using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using MultiBankExplorer.Data;
using MultiBankExplorer.Logic;
using MultiBankExplorer.Presentation;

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
        internal static readonly AppHtmlParser appHtmlParser = new AppHtmlParser();
        internal static readonly History history = new History();
        internal static readonly MultimediaDataLoader multimediaDataLoader = new MultimediaDataLoader();

        /// <summary>
        /// Shows the splash screen while the shared parts load, then runs the main window.
        /// </summary>
        /// <param name="args">A word to search on start</param>
        [STAThread]
        internal static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SplashScreen splashScreen = new SplashScreen();
            splashScreen.Show();
            Application.DoEvents();
            Run(args, splashScreen);
        }

        /// <summary>
        /// Kept apart from Main: the shared parts load when this is compiled, after the splash screen shows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Run(string[] args, SplashScreen splashScreen)
        {
            MultiBankExplorerMainFrm mainFrm = new MultiBankExplorerMainFrm(args);
            splashScreen.Close();
            Application.Run(mainFrm);
        }
    }
}
