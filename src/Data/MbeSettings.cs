/*
 * Keeps one shared settings object for the application, along with fixed file names, XML element
 * names, directory paths and layout sizes. The first read of Instance builds it: the private
 * constructor creates the per-user folders, copies viewer data from beside the executable once,
 * reads Settings.xml, and then switches the UI culture to the stored two-letter language. It reads
 * Settings.xml from the user's settings folder, or else from the relative default folder. Loaded
 * values overwrite the field defaults one element at a time, so anything missing or rejected keeps
 * its default. SaveSettings writes the same element tree back to the user folder, and
 * LoadAvailableLanguages reads the language list from that file in a separate call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using RalsaVel.Properties;

namespace MultiBankExplorer.Data
{
    /// <summary>
    /// Holds the application settings, the common paths and constants.
    /// </summary>
    internal sealed class MbeSettings
    {
        #region Constants

        /// <summary>
        /// SettingsFile is joined to SettingsDir, or to the fallback SettingsDefaultDir, by
        /// LoadSettings, LoadAvailableLanguages and SaveSettings. The extension constants include
        /// the leading dot, so they can be appended straight to a base file name.
        /// </summary>
        internal const String BooksFile = "Books.xml";
        internal const String SettingsFile = "Settings.xml";
        internal const String MbaFileExtension = ".mba";
        internal const String MbbFileExtension = ".mbb";
        internal const String MbiFileExtension = ".mbi";
        internal const String MbpFileExtension = ".mbp";
        internal const String MbtFileExtension = ".mbt";
        internal const String MbuFileExtension = ".mbu";
        internal const String MbvFileExtension = ".mbv";
        internal const String UserDictionariesDirName = "User Dictionaries";
        /// <summary>
        /// These directory constants are relative paths ending in a slash. Concatenation therefore
        /// yields a valid path, and the result is resolved against the process's current working
        /// directory, not the executable's folder.
        /// </summary>
        internal const String DictionariesDir = @"Dictionaries/";
        internal const String SettingsDefaultDir = @"Settings/";
        internal const String IllustratedThemesDir = @"IllustratedThemes/";
        internal const String IllustratedThemesDefinition = @"IllustratedThemes/illustrations.xml";
        internal const String DefaultThemesDir = @"Themes/";
        /// <summary>
        /// Element names shared by the reader and the writer. Matching is exact and case-sensitive,
        /// so renaming one of the names used in LoadSettings or SaveSettings makes previously saved
        /// files lose that value on the next load. Note that TopmostXmlTitle holds "TopMost".
        /// </summary>
        internal const String BookcaseXmlTitle = "Bookcase";
        internal const String ActiveBooksXmlTitle = "ActiveBooks";
        internal const String AvailableBooksXmlTitle = "AvailableBooks";
        internal const String BookXmlTitle = "Book";
        internal const String FilePathXmlTitle = "FilePath";
        internal const String UserDictionariesXmlTitle = "UserDictionaries";
        internal const String UserDictionaryXmlTitle = "UserDictionary";
        internal const String LanguageXmlTitle = "Language";
        internal const String DictionariesXmlTitle = "Dictionaries";
        internal const String DescriptionXmlTitle = "Description";
        internal const String KeywordsXmlTitle = "Keywords";
        internal const String KeywordXmlTitle = "Keyword";
        internal const String IndexXmlTitle = "Index";
        internal const String TranslationXmlTitle = "Translation";
        internal const String SelectedLanguageXmlTitle = "SelectedLanguage";
        internal const String LanguageIdXmlTitle = "LanguageId";
        internal const String SettingsXmlTitle = "Settings";
        internal const String UserThemeXmlTitle = "UserTheme";
        internal const String BookFileNameXmlTitle = "BookFileName";
        internal const String LanguagesXmlTitle = "Languages";
        internal const String SearchingXmlTitle = "Searching";
        internal const String SearchSubstringsXmlTitle = "SearchSubstrings";
        internal const String ThemesSettingsXmlTitle = "Themes";
        internal const String AutoPlayIntervalXmlTitle = "AutoPlayInterval";
        internal const String PlayPronunciationAutomaticallyXmlTitle = "PlayPronunciationAutomatically";
        internal const String MultiBankExplorerXmlTitle = "MultiBankExplorer";
        /// <summary>
        /// Names the element that holds the main window layout, the tree font size and the splitter
        /// distance, both when saving and when loading.
        /// </summary>
        internal const String RalsaVel = "RalsaVel";
        internal const String LayoutXmlTitle = "Layout";
        internal const String LocationXmlTitle = "Location";
        internal const String SizeXmlTitle = "Size";
        internal const String MultiBankMiniXmlTitle = "MultiBankMini";
        internal const String TopmostXmlTitle = "TopMost";
        internal const String TreeFntSizeXmlTitle = "TreeFontSize";
        internal const String SplitterDistanceXmlTitle = "SplitterDistance";
        internal const String SerialXmlTitle = "SerialNumber";
        internal const String MaximizedXmlTitle = "Maximized";
        internal const String DisplayRightBlockXmlTitle = "DisplayRightBlock";
        internal const String DisplayMediaBlockXmlTitle = "DisplayMediaBlock";
        internal const String DisplayTranslationsBlockXmlTitle = "DisplayTranslationsBlock";
        internal const String DisplayPhrasesBlockXmlTitle = "DisplayPhrasesBlock";
        internal const String DisplayThemeBlockXmlTitle = "DisplayThemeBlock";
        internal const String DisplayGrammarBlockXmlTitle = "DisplayGrammarBlock";
        internal const String DisplayAntonymsBlockXmlTitle = "DisplayAntonymsBlock";
        internal const String DisplayBottomBlockXmlTitle = "DisplayBottomBlock";
        internal const String MenuProcessName = "RalsaVelMenu";
        /// <summary>
        /// Fallback font size, in points, as a float so it can be passed directly to font
        /// constructors.
        /// </summary>
        internal const float DefaultFontSize = 12f;
        internal const int ImageWhiteStripe = 27;
        internal const int MaxThumbnailsHeight = 570;
        internal const int MaxImageWidth = 100;
        internal const int MaxImageHeight = 100;
        internal const int MaxVideoWidth = 300;
        internal const int MaxVideoHeight = 300;
        internal const int HistoryMax = 10;
        internal const String SupportMailSubject = "mBE2:";
        internal const int MaxMultimediaTitleLen = 12;
        internal const String KeyFileExtension = ".key";
        internal const String DcAc = "DCAC_PLACEHOLDER";

        #endregion Constants

        #region Static fields

        /// <summary>
        /// The per-user application data folder with a fixed subfolder appended. The trailing slash
        /// lets the directories below be built by plain concatenation.
        /// </summary>
        internal static readonly String ApplicationDataFolder = String.Concat(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            @"/Fraus/RalsaVel/");
        /// <summary>
        /// Same subfolder, but under the machine-wide common application data folder instead of the
        /// per-user one.
        /// </summary>
        internal static readonly String GlobalApplicationDataFolder = String.Concat(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            @"/Fraus/RalsaVel/");
        /// <summary>
        /// The user's settings folder, tried first by LoadSettings and LoadAvailableLanguages and
        /// always used as the target by SaveSettings.
        /// </summary>
        internal static readonly String SettingsDir = String.Concat(ApplicationDataFolder, @"Settings/");
        internal static readonly String ThemesDir = String.Concat(ApplicationDataFolder, @"Themes/");
        /// <summary>
        /// Unlike its neighbours, this path has no trailing slash. CopyViewerData therefore adds
        /// "/" itself when building target file names.
        /// </summary>
        internal static readonly String ViewerDataDir = String.Concat(ApplicationDataFolder, "ViewerData");
        internal static readonly String TemporaryDir = String.Concat(ApplicationDataFolder, @"Temporary Multimedia/");
        internal static readonly String UserDictionariesDir = String.Concat(ApplicationDataFolder, @"User Dictionaries/");
        /// <summary>
        /// A new family built from the generic sans-serif family's name. Which concrete font this
        /// resolves to depends on the platform's font configuration.
        /// </summary>
        internal static readonly FontFamily DefaultFont = new FontFamily(FontFamily.GenericSansSerif.Name);

        /// <summary>
        /// Separator and punctuation characters kept private and exposed only through cloning
        /// getters, so callers cannot alter the shared arrays. The search variant is identical
        /// except that it leaves out '-', so hyphenated words stay whole when searching.
        /// </summary>
        private static Char[] notNeededChars = new Char[] { ' ', '(', ')', '=', '-', '{', '}', '\\', '*', '+', '.', ';', '?', '/', '<', '>', ',', '!' };
        private static Char[] notSearchNeededChars = new Char[] { ' ', '(', ')', '=', '{', '}', '\\', '*', '+', '.', ';', '?', '/', '<', '>', ',', '!' };
        /// <summary>
        /// A narrower trim set: unlike the sets above, it keeps brackets, '.', '?', '!', '&lt;' and
        /// '&gt;'. Trimming "{word};" gives "word", while "(word)." is left unchanged. The marked
        /// variant additionally leaves out '-'.
        /// </summary>
        private static Char[] trimChars = new Char[] { ' ', '=', '-', '{', '}', '\\', '*', '+', ';', '/', ',' };
        private static Char[] markedTrimChars = new Char[] { ' ', '=', '{', '}', '\\', '*', '+', ';', '/', ',' };

        /// <summary>
        /// These layout sizes are static and not readonly, so an assignment anywhere changes them
        /// for every user of the class. SaveSettings does not write them, so changes last only for
        /// the running process.
        /// </summary>
        internal static int PanelXWidth = 631;
        internal static int PanelXHeight = 534;
        internal static readonly bool IsMultilicence = false;
        internal static readonly int HomeLicenceHeight = 650;
        internal static readonly String CdEan = "9788072387519";
        internal static int TreeViewHeight = 437;
        internal static int ActiveBooksListBoxHeight = 148;
        internal static int AvailableBooksListBoxHeight = 319;
        internal static int ThemesListBoxHeight = 130;
        internal static int ThemeKeywordsListBoxHeight = 193;
        internal static int UserBooksListBoxHeight = 130;
        internal static int UserKeywordsListBoxHeight = 247;

        /// <summary>
        /// Lock object guarding creation of the single instance in the Instance getter.
        /// </summary>
        private static readonly Object padlock = new Object();
        private static MbeSettings instance;

        #endregion Static fields

        #region Fields

        /// <summary>
        /// The fields below start at built-in defaults. LoadSettings replaces only the values it
        /// finds and accepts in the file, so every default here is what a missing or rejected
        /// element leaves in place.
        /// </summary>
        private String selectedLanguage;
        /// <summary>
        /// Filled only by LoadAvailableLanguages or its default fallback, and written out as the
        /// language list by SaveSettings.
        /// </summary>
        private ArrayList availableLanguages = new ArrayList();
        private bool searchAlwaysInSubstrings = true;
        /// <summary>
        /// Default of 10 lies inside the range 2 to 300 that LoadSettings accepts from the file.
        /// </summary>
        private int autoPlayInterval = 10;
        private bool playPronunciationAutomatically;
        private int multiBankExplorerLocationX;
        private int multiBankExplorerLocationY;
        private int multiBankExplorerSizeWidth = 800;
        private int multiBankExplorerSizeHeight = 600;
        /// <summary>
        /// Main splitter distance. Read from a direct child of the main window element, not from
        /// its Layout child.
        /// </summary>
        private int mainSplitContainerSplitterDistance = 300;
        private int multiBankMiniLocationX;
        private int multiBankMiniLocationY;
        private int multiBankMiniSizeWidth = 800;
        private int multiBankMiniSizeHeight = 600;
        private bool miniTopmost;
        private float treeFntSize = 8f;
        private String imagesDir;
        private String audiosDir;
        private String videosDir;
        private String pronounciationDir;
        private bool displayRightBlock = true;
        private bool displayMediaBlock = true;
        private bool displayTranslationsBlock = true;
        private bool displayPhrasesBlock = true;
        private bool displayThemeBlock = true;
        private bool displayGrammarBlock = true;
        private bool displayAntonymsBlock = true;
        private bool displayBottomBlock = true;
        private bool mainWindowIsMaximized;
        /// <summary>
        /// Neither loaded nor saved; it lives only in memory for the current run.
        /// </summary>
        private bool isRefreshOnly;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Instantiates the settings, prepares the common directories and
        /// loads the stored settings.
        /// </summary>
        private MbeSettings()
        {
            // The folders are created before anything is read, so SaveSettings and the copy below
            // always have a settings and data root to work in.
            CreateCommonDirectories();
            CopyViewerData();
            LoadSettings();
            // After LoadSettings the language is either a two-letter code from the file or "cs"
            // from the fallback. For example, "de" sets both the current and the default UI
            // culture to German.
            if (!SelectedLanguage.Equals("default"))
            {
                Thread.CurrentThread.CurrentUICulture =
                    new CultureInfo(SelectedLanguage);
                // threads that Mono starts for asynchronous delegates (the search) take no culture along
                CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the only instance of the settings.
        /// </summary>
        internal static MbeSettings Instance
        {
            get
            {
                // Double-checked locking: the unlocked test skips the lock once the instance
                // exists, and the test inside the lock stops two threads that both saw null from
                // running the constructor twice.
                if (instance == null)
                {
                    lock (padlock)
                    {
                        // The first caller through this point pays for the folder creation, the
                        // file copy, the XML load and any error dialog the constructor shows.
                        if (instance == null)
                            instance = new MbeSettings();
                    }
                }
                return instance;
            }
        }

        internal String SelectedLanguage
        {
            get { return selectedLanguage; }
            set { selectedLanguage = value; }
        }

        /// <summary>
        /// Only a getter is exposed, so callers change the list's contents rather than replace it,
        /// and SaveSettings always writes this same list.
        /// </summary>
        internal ArrayList AvailableLanguages
        {
            get { return availableLanguages; }
        }

        internal bool SearchAlwaysInSubstrings
        {
            get { return searchAlwaysInSubstrings; }
            set { searchAlwaysInSubstrings = value; }
        }

        internal int AutoPlayInterval
        {
            get { return autoPlayInterval; }
            set { autoPlayInterval = value; }
        }

        internal bool PlayPronunciationAutomatically
        {
            get { return playPronunciationAutomatically; }
            set { playPronunciationAutomatically = value; }
        }

        internal int MultiBankExplorerLocationX
        {
            get { return multiBankExplorerLocationX; }
            set { multiBankExplorerLocationX = value; }
        }

        internal int MultiBankExplorerLocationY
        {
            get { return multiBankExplorerLocationY; }
            set { multiBankExplorerLocationY = value; }
        }

        internal int MultiBankExplorerSizeWidth
        {
            get { return multiBankExplorerSizeWidth; }
            set { multiBankExplorerSizeWidth = value; }
        }

        internal int MultiBankExplorerSizeHeight
        {
            get { return multiBankExplorerSizeHeight; }
            set { multiBankExplorerSizeHeight = value; }
        }

        internal int MainSplitContainerSplitterDistance
        {
            get { return mainSplitContainerSplitterDistance; }
            set { mainSplitContainerSplitterDistance = value; }
        }

        internal int MultiBankMiniLocationX
        {
            get { return multiBankMiniLocationX; }
            set { multiBankMiniLocationX = value; }
        }

        internal int MultiBankMiniLocationY
        {
            get { return multiBankMiniLocationY; }
            set { multiBankMiniLocationY = value; }
        }

        internal int MultiBankMiniSizeWidth
        {
            get { return multiBankMiniSizeWidth; }
            set { multiBankMiniSizeWidth = value; }
        }

        internal int MultiBankMiniSizeHeight
        {
            get { return multiBankMiniSizeHeight; }
            set { multiBankMiniSizeHeight = value; }
        }

        internal bool MiniTopmost
        {
            get { return miniTopmost; }
            set { miniTopmost = value; }
        }

        internal float TreeFntSize
        {
            get { return treeFntSize; }
            set { treeFntSize = value; }
        }

        /// <summary>
        /// The four media directory getters return null until the matching Load*Path method has
        /// been called.
        /// </summary>
        internal String ImagesDir
        {
            get { return imagesDir; }
        }

        internal String AudiosDir
        {
            get { return audiosDir; }
        }

        internal String VideosDir
        {
            get { return videosDir; }
        }

        internal String PronounciationDir
        {
            get { return pronounciationDir; }
        }

        internal bool DisplayRightBlock
        {
            get { return displayRightBlock; }
            set { displayRightBlock = value; }
        }

        internal bool DisplayMediaBlock
        {
            get { return displayMediaBlock; }
            set { displayMediaBlock = value; }
        }

        internal bool DisplayTranslationsBlock
        {
            get { return displayTranslationsBlock; }
            set { displayTranslationsBlock = value; }
        }

        internal bool DisplayPhrasesBlock
        {
            get { return displayPhrasesBlock; }
            set { displayPhrasesBlock = value; }
        }

        internal bool DisplayThemeBlock
        {
            get { return displayThemeBlock; }
            set { displayThemeBlock = value; }
        }

        internal bool DisplayGrammarBlock
        {
            get { return displayGrammarBlock; }
            set { displayGrammarBlock = value; }
        }

        internal bool DisplayAntonymsBlock
        {
            get { return displayAntonymsBlock; }
            set { displayAntonymsBlock = value; }
        }

        internal bool DisplayBottomBlock
        {
            get { return displayBottomBlock; }
            set { displayBottomBlock = value; }
        }

        internal bool MainWindowIsMaximized
        {
            get { return mainWindowIsMaximized; }
            set { mainWindowIsMaximized = value; }
        }

        /// <summary>
        /// A plain in-memory flag with no persistence; what it controls depends on the code that
        /// reads it.
        /// </summary>
        internal bool IsRefreshOnly
        {
            get { return isRefreshOnly; }
            set { isRefreshOnly = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets a copy of the characters, which are not needed.
        /// </summary>
        internal static Char[] GetNotNeededChars()
        {
            // Returns a fresh clone on every call, so editing the returned array never affects
            // later callers.
            return (Char[])notNeededChars.Clone();
        }

        /// <summary>
        /// Gets a copy of the characters, which are not needed for searching.
        /// </summary>
        internal static Char[] GetNotSearchNeededChars()
        {
            return (Char[])notSearchNeededChars.Clone();
        }

        /// <summary>
        /// Gets a copy of the characters to trim.
        /// </summary>
        internal static Char[] GetTrimChars()
        {
            return (Char[])trimChars.Clone();
        }

        /// <summary>
        /// Gets a copy of the characters to trim from marked text.
        /// </summary>
        internal static Char[] GetMarkedTrimChars()
        {
            return (Char[])markedTrimChars.Clone();
        }

        /// <summary>
        /// Creates the directories used by the application, if they do not exist.
        /// </summary>
        private static void CreateCommonDirectories()
        {
            // Each folder is created only if missing. DirectoryInfo.Create also creates missing
            // parent folders, so the shared application data root appears on the first run.
            foreach (String dirPath in new String[] {
                SettingsDir, UserDictionariesDir, ThemesDir, TemporaryDir })
            {
                DirectoryInfo dir = new DirectoryInfo(dirPath);
                if (!dir.Exists)
                    dir.Create();
            }
        }

        /// <summary>
        /// Sets the directory with images.
        /// </summary>
        /// <param name="sourceFile">The source file.</param>
        internal void LoadImagesPath(String sourceFile)
        {
            // Sets the folder to the executable's directory plus "/Dictionaries", using
            // GetExecPath. The sourceFile argument does not take part in building the path, and
            // the same holds for the audio, video and pronunciation variants below.
            imagesDir = GetExecPath() + @"/Dictionaries";
        }

        /// <summary>
        /// Sets the directory with sounds.
        /// </summary>
        /// <param name="sourceFile">The source file.</param>
        internal void LoadAudiosPath(String sourceFile)
        {
            audiosDir = GetExecPath() + @"/Dictionaries";
        }

        /// <summary>
        /// Sets the directory with videos.
        /// </summary>
        /// <param name="sourceFile">The source file.</param>
        internal void LoadVideosPath(String sourceFile)
        {
            videosDir = GetExecPath() + @"/Dictionaries";
        }

        /// <summary>
        /// Sets the directory with pronunciations.
        /// </summary>
        /// <param name="sourceFile">The source file.</param>
        internal void LoadPronounciationPath(String sourceFile)
        {
            pronounciationDir = GetExecPath() + @"/Dictionaries";
        }

        /// <summary>
        /// Reads a True/False value of the first element with the given name.
        /// </summary>
        /// <param name="document">The settings document.</param>
        /// <param name="tagName">The name of the element.</param>
        /// <param name="value">The value to set.</param>
        private static void ReadBooleanElement(XmlDocument document,
            String tagName, ref bool value)
        {
            // Only the first element with this name anywhere in the document counts, whatever its
            // depth. This is why the display flags are found at the root level where SaveSettings
            // writes them.
            XmlNodeList nodes = document.GetElementsByTagName(tagName);
            if (nodes.Count > 0)
            {
                // Trims the text and writes it back into the in-memory document. The comparisons
                // below are exact and case-sensitive: "True" and "False" match bool.ToString
                // output, while "true", "1" or anything else leaves the caller's value unchanged.
                nodes[0].InnerText = nodes[0].InnerText.Trim();
                if (nodes[0].InnerText.Equals("True"))
                    value = true;
                if (nodes[0].InnerText.Equals("False"))
                    value = false;
            }
        }

        /// <summary>
        /// Finds the last child node with the given name.
        /// </summary>
        /// <param name="parent">The parent node.</param>
        /// <param name="name">The name of the child.</param>
        /// <returns>The child node or null.</returns>
        private static XmlNode FindLastChild(XmlNode parent, String name)
        {
            // Scans every direct child and keeps overwriting the match, so with two Layout
            // children the later one wins. Returns null when there is no such child.
            XmlNode found = null;
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.Name == name)
                    found = child;
            }
            return found;
        }

        /// <summary>
        /// Loads the settings from the settings file.
        /// </summary>
        private void LoadSettings()
        {
            // Falls back to the relative default folder only when the user's file is absent. If
            // neither exists, only the default language is set and every other field keeps its
            // initial value.
            String path = SettingsDir + SettingsFile;
            if (!new FileInfo(path).Exists)
                path = SettingsDefaultDir + SettingsFile;
            if (new FileInfo(path).Exists)
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver means no external DTDs or entities are fetched while loading.
                doc.XmlResolver = null;
                try
                {
                    doc.Load(path);
                    ReadBooleanElement(doc, DisplayRightBlockXmlTitle, ref displayRightBlock);
                    ReadBooleanElement(doc, DisplayMediaBlockXmlTitle, ref displayMediaBlock);
                    ReadBooleanElement(doc, DisplayTranslationsBlockXmlTitle, ref displayTranslationsBlock);
                    ReadBooleanElement(doc, DisplayPhrasesBlockXmlTitle, ref displayPhrasesBlock);
                    ReadBooleanElement(doc, DisplayGrammarBlockXmlTitle, ref displayGrammarBlock);
                    ReadBooleanElement(doc, DisplayAntonymsBlockXmlTitle, ref displayAntonymsBlock);
                    ReadBooleanElement(doc, DisplayThemeBlockXmlTitle, ref displayThemeBlock);
                    // The display flags are read before the language. A failure later in this
                    // block therefore leaves these values loaded, and only the language is reset
                    // by the catch handler.
                    ReadBooleanElement(doc, DisplayBottomBlockXmlTitle, ref displayBottomBlock);

                    XmlNodeList languageNodes = doc.GetElementsByTagName(SelectedLanguageXmlTitle);
                    if (languageNodes.Count > 0)
                    {
                        languageNodes[0].InnerText = languageNodes[0].InnerText.Trim();
                        // Only a code of exactly two characters after trimming is accepted, for
                        // example "cs" or "en". Anything else, including an empty element, throws
                        // an XmlException. That jumps to the catch below, which shows the error
                        // and sets "cs", and skips every value after this point. If the element is
                        // missing, the field is not touched.
                        if (languageNodes[0].InnerText.Length == 2)
                            selectedLanguage = languageNodes[0].InnerText;
                        else
                            throw new XmlException(Messages.eInvalidSelectedLanguage);
                    }

                    ReadBooleanElement(doc, PlayPronunciationAutomaticallyXmlTitle, ref playPronunciationAutomatically);
                    ReadBooleanElement(doc, SearchSubstringsXmlTitle, ref searchAlwaysInSubstrings);

                    XmlNodeList intervalNodes = doc.GetElementsByTagName(AutoPlayIntervalXmlTitle);
                    if (intervalNodes.Count > 0)
                    {
                        intervalNodes[0].InnerText = intervalNodes[0].InnerText.Trim();
                        // Parsed with the current culture. Non-numeric text throws FormatException
                        // and an out-of-range number throws OverflowException, and both are
                        // handled by the catch below.
                        int interval = int.Parse(intervalNodes[0].InnerText,
                            CultureInfo.CurrentCulture);
                        // Values outside 2 to 300 are dropped silently and the previous value
                        // stays: "45" is stored, while "1" or "301" leaves the default of 10.
                        if (interval >= 2 && interval <= 300)
                            autoPlayInterval = interval;
                    }

                    // Indexing an XmlNodeList past its end returns null rather than throwing, so a
                    // file without this element simply skips the main window block.
                    XmlNode explorerNode = doc.GetElementsByTagName(MbeSettings.RalsaVel)[0];
                    if (explorerNode != null)
                    {
                        XmlNode layoutNode = FindLastChild(explorerNode, LayoutXmlTitle);
                        if (layoutNode != null)
                        {
                            // Inside the chosen Layout, Location supplies x and y, Size supplies
                            // width and height, and other attribute names are ignored. Maximized
                            // follows the same exact "True"/"False" rule as ReadBooleanElement,
                            // except that its text is not trimmed first.
                            foreach (XmlNode node in layoutNode.ChildNodes)
                            {
                                if (node.Name == LocationXmlTitle)
                                {
                                    foreach (XmlAttribute attr in node.Attributes)
                                    {
                                        if (attr.Name == "x")
                                            multiBankExplorerLocationX = int.Parse(attr.Value, CultureInfo.CurrentCulture);
                                        if (attr.Name == "y")
                                            multiBankExplorerLocationY = int.Parse(attr.Value, CultureInfo.CurrentCulture);
                                    }
                                }
                                if (node.Name == SizeXmlTitle)
                                {
                                    foreach (XmlAttribute attr in node.Attributes)
                                    {
                                        if (attr.Name == "width")
                                            multiBankExplorerSizeWidth = int.Parse(attr.Value, CultureInfo.CurrentCulture);
                                        if (attr.Name == "height")
                                            multiBankExplorerSizeHeight = int.Parse(attr.Value, CultureInfo.CurrentCulture);
                                    }
                                }
                                if (node.Name == MaximizedXmlTitle)
                                {
                                    if (node.InnerText.Equals("True"))
                                        mainWindowIsMaximized = true;
                                    if (node.InnerText.Equals("False"))
                                        mainWindowIsMaximized = false;
                                }
                            }
                        }
                        // Only direct children of the main window element are checked here, so a
                        // TreeFontSize nested inside Layout is not read. If it appears more than
                        // once, the last one wins. The value is parsed with the current culture,
                        // matching how SaveSettings formats it.
                        foreach (XmlNode node in explorerNode.ChildNodes)
                        {
                            if (node.Name == TreeFntSizeXmlTitle)
                                treeFntSize = float.Parse(node.InnerText.Trim(), CultureInfo.CurrentCulture);
                        }
                        foreach (XmlNode node in explorerNode.ChildNodes)
                        {
                            if (node.Name == SplitterDistanceXmlTitle)
                                mainSplitContainerSplitterDistance = int.Parse(node.InnerText.Trim(), CultureInfo.CurrentCulture);
                        }
                    }

                    // The second window is read like the main one, but its Layout has no Maximized
                    // child and its flag sits directly under its own element.
                    XmlNode miniNode = doc.GetElementsByTagName(MultiBankMiniXmlTitle)[0];
                    if (miniNode != null)
                    {
                        XmlNode layoutNode = FindLastChild(miniNode, LayoutXmlTitle);
                        if (layoutNode != null)
                        {
                            foreach (XmlNode node in layoutNode.ChildNodes)
                            {
                                if (node.Name == LocationXmlTitle)
                                {
                                    foreach (XmlAttribute attr in node.Attributes)
                                    {
                                        if (attr.Name == "x")
                                            multiBankMiniLocationX = int.Parse(attr.Value, CultureInfo.CurrentCulture);
                                        if (attr.Name == "y")
                                            multiBankMiniLocationY = int.Parse(attr.Value, CultureInfo.CurrentCulture);
                                    }
                                }
                                if (node.Name == SizeXmlTitle)
                                {
                                    foreach (XmlAttribute attr in node.Attributes)
                                    {
                                        if (attr.Name == "width")
                                            multiBankMiniSizeWidth = int.Parse(attr.Value, CultureInfo.CurrentCulture);
                                        if (attr.Name == "height")
                                            multiBankMiniSizeHeight = int.Parse(attr.Value, CultureInfo.CurrentCulture);
                                    }
                                }
                            }
                        }
                        foreach (XmlNode node in miniNode.ChildNodes)
                        {
                            // bool.Parse ignores case, unlike the exact comparisons above, and
                            // throws FormatException for other text, which goes to the catch
                            // below.
                            if (node.Name == TopmostXmlTitle)
                                miniTopmost = bool.Parse(node.InnerText.Trim());
                        }
                    }
                }
                catch (Exception exception) when (exception is XmlException || exception is FormatException || exception is OverflowException)
                {
                    // Only XML, format and overflow errors reach this dialog. Others, such as I/O
                    // errors from Load, leave the constructor, and so the Instance getter.
                    MessageBox.Show(
                        String.Format(CultureInfo.CurrentCulture,
                            Messages.mInvalidFileSettingsLong + " {0}",
                            exception.Message),
                        Messages.mInvalidFile,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);
                    LoadDefaultLanguageSettings();
                }
            }
            else
            {
                LoadDefaultLanguageSettings();
            }
        }

        /// <summary>
        /// Sets the default language.
        /// </summary>
        private void LoadDefaultLanguageSettings()
        {
            // Default language when the file is absent or invalid. The constructor then turns this
            // code into the UI culture.
            selectedLanguage = "cs";
        }

        /// <summary>
        /// Loads the available languages from the settings file.
        /// </summary>
        internal void LoadAvailableLanguages()
        {
            // Uses the same file-lookup order as LoadSettings, so the list and the selected
            // language come from the same file.
            String path = SettingsDir + SettingsFile;
            if (!new FileInfo(path).Exists)
                path = SettingsDefaultDir + SettingsFile;
            if (new FileInfo(path).Exists)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                try
                {
                    doc.Load(path);
                    // The list is cleared only after the document has loaded. A malformed file
                    // therefore shows the error while keeping whatever was in the list before.
                    availableLanguages.Clear();
                    // Every LanguageId element anywhere in the document counts. Its first
                    // attribute is taken as the code, matching the single "id" attribute
                    // SaveSettings writes, and its text becomes the display name.
                    foreach (XmlNode node in doc.GetElementsByTagName(LanguageIdXmlTitle))
                    {
                        String languageId = node.Attributes[0].Value;
                        if (languageId.Length == 2)
                        {
                            Language language = new Language();
                            language.languageId = languageId;
                            language.languageName = node.InnerText;
                            availableLanguages.Add(language);
                        }
                        else
                            throw new XmlException(Messages.eInvalidSelectedLanguage);
                    }
                }
                catch (XmlException exception)
                {
                    MessageBox.Show(
                        String.Format(CultureInfo.CurrentCulture,
                            Messages.mInvalidFileSettingsLong + " {0}",
                            exception.Message),
                        Messages.mInvalidFile,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);
                    LoadDefaultAvailableLanguagesSettings();
                }
            }
            else
            {
                LoadDefaultAvailableLanguagesSettings();
            }
        }

        /// <summary>
        /// Adds the default available language.
        /// </summary>
        private void LoadDefaultAvailableLanguagesSettings()
        {
            // Appends without clearing, so the result is "en"/"english" added to whatever the list
            // already holds.
            Language language = new Language();
            language.languageId = "en";
            language.languageName = "english";
            availableLanguages.Add(language);
        }

        /// <summary>
        /// Copies the viewer data next to the executable into the user's
        /// data folder, if they are not there yet.
        /// </summary>
        private void CopyViewerData()
        {
            // The copy runs only when the target folder does not exist yet. Because the folder is
            // created first, later starts skip the copy however many files it managed to copy.
            DirectoryInfo targetDir = new DirectoryInfo(ViewerDataDir);
            if (!targetDir.Exists)
            {
                try
                {
                    Directory.CreateDirectory(ViewerDataDir);
                    DirectoryInfo sourceDir = new DirectoryInfo(
                        Path.GetDirectoryName(Application.ExecutablePath)
                        + @"/ViewerData");
                    if (sourceDir.Exists)
                    {
                        // Only top-level files are copied, not subfolders. CopyTo without
                        // overwrite fails on an existing name, and each file's error is swallowed
                        // so the remaining files are still tried.
                        foreach (FileInfo fi in sourceDir.GetFiles())
                        {
                            try
                            {
                                fi.CopyTo(targetDir.FullName + @"/" + fi.Name);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Saves the settings into the settings file.
        /// </summary>
        internal void SaveSettings()
        {
            FileStream fs = null;
            String path = SettingsDir + SettingsFile;
            try
            {
                try
                {
                    Directory.CreateDirectory(SettingsDir);
                    // FileMode.Create truncates an existing file, so the previous settings are
                    // lost as soon as the stream opens, before anything new is written.
                    fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                    if (new FileInfo(path).Exists)
                    {
                        // The writer produces UTF-8 with no indentation. Closing it at the end
                        // also flushes the buffered XML into the stream.
                        XmlTextWriter writer = new XmlTextWriter(fs, Encoding.UTF8);
                        writer.WriteStartDocument();
                        writer.WriteStartElement(SettingsXmlTitle);
                        // The display flags are written from the shared MbeApp.settings object,
                        // while all later values come from this instance's own fields.
                        writer.WriteElementString(DisplayRightBlockXmlTitle, MbeApp.settings.DisplayRightBlock.ToString());
                        writer.WriteElementString(DisplayMediaBlockXmlTitle, MbeApp.settings.DisplayMediaBlock.ToString());
                        writer.WriteElementString(DisplayTranslationsBlockXmlTitle, MbeApp.settings.DisplayTranslationsBlock.ToString());
                        writer.WriteElementString(DisplayPhrasesBlockXmlTitle, MbeApp.settings.DisplayPhrasesBlock.ToString());
                        writer.WriteElementString(DisplayGrammarBlockXmlTitle, MbeApp.settings.DisplayGrammarBlock.ToString());
                        writer.WriteElementString(DisplayThemeBlockXmlTitle, MbeApp.settings.DisplayThemeBlock.ToString());
                        writer.WriteElementString(DisplayAntonymsBlockXmlTitle, MbeApp.settings.DisplayAntonymsBlock.ToString());
                        writer.WriteElementString(DisplayBottomBlockXmlTitle, MbeApp.settings.DisplayBottomBlock.ToString());

                        // The Language element with the selected code is nested inside Languages.
                        // LoadSettings still finds it because it searches by tag name at any
                        // depth.
                        writer.WriteStartElement(LanguagesXmlTitle);
                        foreach (Language language in availableLanguages)
                        {
                            writer.WriteStartElement(LanguageIdXmlTitle);
                            writer.WriteAttributeString("id", language.languageId);
                            // Trimming the display name here keeps its saved text clean; the id is
                            // written exactly as stored.
                            writer.WriteString(language.languageName.Trim());
                            writer.WriteEndElement();
                        }
                        writer.WriteStartElement(LanguageXmlTitle);
                        writer.WriteElementString(SelectedLanguageXmlTitle, selectedLanguage);
                        writer.WriteEndElement();
                        // This closes Languages. The next elements are written as siblings
                        // directly under the Settings root.
                        writer.WriteEndElement();

                        writer.WriteElementString(PlayPronunciationAutomaticallyXmlTitle,
                            playPronunciationAutomatically.ToString());

                        writer.WriteStartElement(SearchingXmlTitle);
                        writer.WriteElementString(SearchSubstringsXmlTitle, searchAlwaysInSubstrings.ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement(ThemesSettingsXmlTitle);
                        writer.WriteElementString(AutoPlayIntervalXmlTitle,
                            autoPlayInterval.ToString(CultureInfo.CurrentCulture));
                        writer.WriteEndElement();

                        // Resulting shape: Layout (Location x/y, Size width/height, Maximized),
                        // followed by TreeFontSize and SplitterDistance as siblings of Layout.
                        // This matches the places LoadSettings reads each value from.
                        writer.WriteStartElement(MbeSettings.RalsaVel);
                        writer.WriteStartElement(LayoutXmlTitle);
                        writer.WriteStartElement(LocationXmlTitle);
                        writer.WriteAttributeString("x", multiBankExplorerLocationX.ToString(CultureInfo.CurrentCulture));
                        writer.WriteAttributeString("y", multiBankExplorerLocationY.ToString(CultureInfo.CurrentCulture));
                        writer.WriteEndElement();
                        writer.WriteStartElement(SizeXmlTitle);
                        writer.WriteAttributeString("width", multiBankExplorerSizeWidth.ToString(CultureInfo.CurrentCulture));
                        writer.WriteAttributeString("height", multiBankExplorerSizeHeight.ToString(CultureInfo.CurrentCulture));
                        writer.WriteEndElement();
                        writer.WriteElementString(MaximizedXmlTitle, mainWindowIsMaximized.ToString());
                        writer.WriteEndElement();
                        // Formatted with the current culture, so the decimal separator in the file
                        // follows the culture active at save time.
                        writer.WriteElementString(TreeFntSizeXmlTitle, treeFntSize.ToString(CultureInfo.CurrentCulture));
                        writer.WriteElementString(SplitterDistanceXmlTitle,
                            mainSplitContainerSplitterDistance.ToString(CultureInfo.CurrentCulture));
                        writer.WriteEndElement();

                        // Resulting shape: Layout (Location, Size), followed by TopMost as a
                        // sibling of Layout, which is where LoadSettings looks for the topmost
                        // flag.
                        writer.WriteStartElement(MultiBankMiniXmlTitle);
                        writer.WriteStartElement(LayoutXmlTitle);
                        writer.WriteStartElement(LocationXmlTitle);
                        writer.WriteAttributeString("x", multiBankMiniLocationX.ToString(CultureInfo.CurrentCulture));
                        writer.WriteAttributeString("y", multiBankMiniLocationY.ToString(CultureInfo.CurrentCulture));
                        writer.WriteEndElement();
                        writer.WriteStartElement(SizeXmlTitle);
                        writer.WriteAttributeString("width", multiBankMiniSizeWidth.ToString(CultureInfo.CurrentCulture));
                        writer.WriteAttributeString("height", multiBankMiniSizeHeight.ToString(CultureInfo.CurrentCulture));
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteElementString(TopmostXmlTitle, miniTopmost.ToString());
                        writer.WriteEndElement();

                        // Closes the Settings root. Every element written above ends up under this
                        // single root.
                        writer.WriteEndElement();
                        writer.Close();
                    }
                }
                catch (ApplicationException)
                {
                }
            }
            finally
            {
                // Runs after the writer has already closed the stream. Any exception other than
                // ApplicationException, for example an I/O error, still propagates after this
                // point.
                fs.Close();
            }
        }

        /// <summary>
        /// Gets the directory of the executing application.
        /// </summary>
        /// <returns>The directory of the entry assembly.</returns>
        private static String GetExecPath()
        {
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            Uri codeBase = new Uri(entryAssembly.CodeBase);
            return Path.GetDirectoryName(codeBase.LocalPath);
        }

        #endregion Methods

        #region Enums

        /// <summary>
        /// Each member has an explicit value, so casts to and from int depend on these numbers and
        /// not on the order of the members.
        /// </summary>
        internal enum KeywordsType : int
        {
            Primary = 0,
            Phrase = 1,
            Translation = 2,
            User = 3,
            Amendment = 4,
        }

        /// <summary>
        /// Explicit values, as above, so the numeric form of each member stays fixed when it is
        /// cast or stored as an int.
        /// </summary>
        internal enum LastPlayedType : int
        {
            Audio = 0,
            Video = 1,
        }

        #endregion Enums
    }
}
