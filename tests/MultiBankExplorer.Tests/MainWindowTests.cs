/*
 * These tests drive the program's main window the way a user would, by calling its private
 * handlers through reflection. Field reads a non-public field, and Call invokes a non-public
 * method on the UI thread. One window, created on first use through MainFrm, is shared by these
 * tests and by EntryClickTests. Tests that need a fresh start, a command-line word or another
 * language build their own window. Search, ClickTreeNode and Key wrap the common steps, and some
 * asserts wait with UiThread.WaitFor because the window updates later.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MultiBankExplorer.Data;
using MultiBankExplorer.Presentation;
using Xunit;

namespace MultiBankExplorer.Tests
{
    /// <summary>
    /// The main window's jobs, made on the tests' UI thread once and driven through its own handlers.
    /// </summary>
    [Collection("Program")]
    public class MainWindowTests
    {
        /// <summary>
        /// The field is static so that every test instance reuses one window.
        /// </summary>
        private static MultiBankExplorerMainFrm mainFrm;

        public MainWindowTests()
        {
            TestWorld.Init();
            // The first constructor to run creates the window through the property.
            mainFrm = MainFrm;
        }

        /// <summary>The main window all the tests of windows share: its handlers stay subscribed to the program's events.</summary>
        internal static MultiBankExplorerMainFrm MainFrm
        {
            get
            {
                if (mainFrm == null)
                {
                    mainFrm = UiThread.Run(() =>
                    {
                        // The form is created on the UI thread with no command-line words.
                        MultiBankExplorerMainFrm form = new MultiBankExplorerMainFrm(new string[0]);
                        // Reading Handle forces WinForms to create the window handle without
                        // showing the form.
                        form.Handle.ToString();
                        return form;
                    });
                }
                return mainFrm;
            }
        }

        internal static T Field<T>(object owner, string name)
        {
            // Only fields declared on the owner's runtime type are found. A wrong name makes
            // GetField return null, which then fails on GetValue. The read does not move to the UI
            // thread, so callers use the control inside UiThread.Run.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        internal static void Call(object owner, string name, params object[] args)
        {
            // The args become the method's parameters, so handlers get a sender and event
            // arguments; an exception thrown inside comes back wrapped by Invoke.
            UiThread.Run(() => owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args));
        }

        internal static string Entry
        {
            // This is the markup as the browser returns it, which is why some asserts look for
            // upper-case tags.
            get { return UiThread.Run(() => Field<WebBrowser>(mainFrm, "dataDisplayWebBrowser").DocumentText); }
        }

        internal static TreeView Tree
        {
            get { return Field<TreeView>(mainFrm, "searchTreeView"); }
        }

        private static TextBox SearchText
        {
            get { return Field<mBEsearchBox.mbeSearchBox>(mainFrm, "mbeSearchBox").TextField; }
        }

        internal static void Search(string word)
        {
            // The search box's text is set first because the search button handler reads it.
            UiThread.Run(() => SearchText.Text = word);
            Call(mainFrm, "pictureBoxSearchButton_Click", null, EventArgs.Empty);
            // Waits until the tree has a book with folders and the entry shows the word as an
            // element's text.
            Assert.True(UiThread.WaitFor(() => Tree.Nodes.Count > 0 && Tree.Nodes[0].Nodes.Count > 0
                && Field<WebBrowser>(mainFrm, "dataDisplayWebBrowser").DocumentText.Contains(">" + word + "<")));
        }

        /// <summary>Clicks the icon or text of a node of the HTML tree: ElementHTML is set on mouse down, then the click runs.</summary>
        private static void ClickTreeNode(MultiBankExplorerMainFrm form, string fullPath)
        {
            mBEbrowser.mBEbrowserControl tree = Field<mBEbrowser.mBEbrowserControl>(form, "mBETree");
            // The handler reads ElementHTML, so the first span of the node's element is stored
            // there before the click.
            UiThread.Run(() => tree.ElementHTML = tree.webBrowser.Document.GetElementById(fullPath).GetElementsByTagName("span")[0]);
            Call(form, "htmlBrowserDoc_Click", null, null);
        }

        private static void Key(Keys keys)
        {
            // The shared window is passed as the sender of the key event.
            Call(mainFrm, "ActiveComponentOnKeyDown", mainFrm, new PreviewKeyDownEventArgs(keys));
        }

        [Fact]
        public void StartListsTheActiveBooksAndShowsTheFirstBooksInfoPage()
        {
            MultiBankExplorerMainFrm started = UiThread.Run(() => new MultiBankExplorerMainFrm(new string[0]));
            mBEbrowser.mBEbrowserControl tree = Field<mBEbrowser.mBEbrowserControl>(started, "mBETree");
            Assert.True(UiThread.Run(() => tree.webBrowser.Document.GetElementById("English-Czech Dictionary") != null
                && tree.webBrowser.Document.GetElementById("Czech-English Dictionary") != null));
            Assert.Contains("A sample book of a few dozen entries", UiThread.Run(() => Field<WebBrowser>(started, "dataDisplayWebBrowser").DocumentText));
        }

        [Fact]
        public void IllustratedThemeUnderItsBookShowsAnImageMapWhoseAreaPlaysTheSound()
        {
            MultiBankExplorerMainFrm started = UiThread.Run(() => new MultiBankExplorerMainFrm(new string[0]));
            TreeView tree = Field<TreeView>(started, "searchTreeView");
            // Nodes are looked up by key: only the first book lists the Fruit theme, and the
            // second book has none.
            Assert.Equal("Fruit", UiThread.Run(() => tree.Nodes[0].Nodes["fruit.xml"].Text));
            Assert.Equal(0, UiThread.Run(() => tree.Nodes[1].Nodes.Count));

            ClickTreeNode(started, "English-Czech Dictionary");
            // The book node is clicked first so that its theme node is in the HTML tree.
            ClickTreeNode(started, "English-Czech Dictionary\\Fruit");
            WebBrowser entry = Field<WebBrowser>(started, "dataDisplayWebBrowser");
            Assert.Contains("coords=\"40,20,120,100\"", UiThread.Run(() => entry.DocumentText));

            // Deleting the sound first means the later Exists check proves that this click wrote
            // it.
            File.Delete(MbeSettings.TemporaryDir + "apple.wav");
            UiThread.Run(() => MbeApp.appHtmlParser.ElementSelectReaction(entry.Document.GetElementsByTagName("area")[0]));
            Assert.True(File.Exists(MbeSettings.TemporaryDir + "apple.wav"));
        }

        [Fact]
        public void WordGivenOnTheCommandLineIsSearchedWhenTheWindowLoads()
        {
            MultiBankExplorerMainFrm started = UiThread.Run(() =>
            {
                MultiBankExplorerMainFrm form = new MultiBankExplorerMainFrm(new[] { "egg" });
                form.Handle.ToString();
                return form;
            });
            // The form is never shown, so the Load handler is called directly, and it searches
            // "egg", whose translation is vejce.
            Call(started, "multiBankExplorerMainFrm_Load", null, EventArgs.Empty);
            Assert.True(UiThread.WaitFor(() => Field<WebBrowser>(started, "dataDisplayWebBrowser").DocumentText.Contains(">vejce<")));
        }

        [Fact]
        public void SearchBoxSearchesOnEnterAndIgnoresABlankText()
        {
            UiThread.Run(() => SearchText.Text = "apple");
            // '\r' is the Enter key.
            Call(mainFrm, "mbeSearchBox_KeyPress", SearchText, new KeyPressEventArgs('\r'));
            Assert.True(UiThread.WaitFor(() => Tree.Nodes.Find("Primary", true).Length > 0));
            Assert.Contains("jablko", Entry);
            // The folders are expected in this order: Primary, Phrase, Amendment.
            Assert.Equal(new[] { "Primary", "Phrase", "Amendment" }, UiThread.Run(() => new[] { Tree.Nodes[0].Nodes[0].Name, Tree.Nodes[0].Nodes[1].Name, Tree.Nodes[0].Nodes[2].Name }));

            // A text of only a space, a dash and a space counts as blank, so the tree keeps its
            // two book nodes.
            UiThread.Run(() => SearchText.Text = " - ");
            Call(mainFrm, "mbeSearchBox_KeyPress", SearchText, new KeyPressEventArgs('\r'));
            Assert.Equal(2, UiThread.Run(() => Tree.Nodes.Count));
        }

        [Fact]
        public void ClickInTheTreeOpensAFolderAndShowsAResult()
        {
            Search("apple");
            // The first click on a folder opens it, and a second click closes it again.
            ClickTreeNode(mainFrm, "English-Czech Dictionary\\Phrases");
            Assert.True(UiThread.Run(() => Tree.Nodes[0].Nodes[1].IsExpanded));
            ClickTreeNode(mainFrm, "English-Czech Dictionary\\Phrases\\apple pie");
            Assert.Contains("<SPAN class=F-MARKED", Entry);
            ClickTreeNode(mainFrm, "English-Czech Dictionary\\Phrases");
            Assert.False(UiThread.Run(() => Tree.Nodes[0].Nodes[1].IsExpanded));
        }

        [Fact]
        public void NextAndPreviousEntryByButtonAndKeys()
        {
            Search("apple");
            // Starting from apple, the button goes to bank, Ctrl+Down to book, Ctrl+Up back to
            // bank, and the backward button back to apple.
            Call(mainFrm, "searchForwardToolStripBtn_Click", null, EventArgs.Empty);
            Assert.Contains(">bank<", Entry);
            Key(Keys.Control | Keys.Down);
            Assert.Contains(">book<", Entry);
            Key(Keys.Control | Keys.Up);
            Call(mainFrm, "searchBackwardToolStripBtn_Click", null, EventArgs.Empty);
            Assert.Contains(">apple<", Entry);
        }

        [Fact]
        public void HistoryGoesBackAndForwardAndSearchesALastWordAgain()
        {
            Search("cat");
            Search("dog");
            Call(mainFrm, "historyBackToolStripSplitBtn_ButtonClick", null, EventArgs.Empty);
            Assert.Contains(">cat<", Entry);
            // Ctrl+Right goes forward in the history after the back button.
            Key(Keys.Control | Keys.Right);
            Assert.Contains(">dog<", Entry);

            Call(mainFrm, "pictureBoxHistoryArrow_Click", null, EventArgs.Empty);
            HistoryBox historyBox = Field<HistoryBox>(mainFrm, "historyBox");
            // The second control of the history box is expected to be the label for cat.
            Label cat = UiThread.Run(() => (Label)historyBox.Controls[1]);
            Assert.Equal("cat", cat.Text);
            // OnClick raises the label's Click event, which is expected to search the word again
            // and put it in the search box.
            Call(cat, "OnClick", EventArgs.Empty);
            Assert.True(UiThread.WaitFor(() => Field<WebBrowser>(mainFrm, "dataDisplayWebBrowser").DocumentText.Contains(">cat<")));
            Assert.Equal("cat", UiThread.Run(() => SearchText.Text));
        }

        [Fact]
        public void LetterTypedOutsideTheSearchBoxStartsANewSearchText()
        {
            UiThread.Run(() => SearchText.Text = "apple");
            // A letter key pressed outside the box replaces its text with that letter in lower
            // case.
            Key(Keys.D);
            Assert.Equal("d", UiThread.Run(() => SearchText.Text));
        }

        [Fact]
        public void PanelsHideAndShowThePhrases()
        {
            // before any dictionary entry is shown there is no book to hide a panel in
            UiThread.Run(() => MbeApp.appSearcher.CurrentKeyword = null);
            // With no current entry, hiding everything leaves the phrases setting untouched.
            Call(mainFrm, "hideAllToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.True(MbeApp.settings.DisplayPhrasesBlock);
            Search("egg");
            // The menu item toggles, so the first call hides the phrases (width 0%) and the second
            // shows them again (width 100%).
            Call(mainFrm, "hidePhrasesToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Contains("<DIV id=Phrases-Block-Package style=\"width:0%;", Entry);
            Assert.False(MbeApp.settings.DisplayPhrasesBlock);
            Call(mainFrm, "hidePhrasesToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Contains("<DIV id=Phrases-Block-Package style=\"width:100%;", Entry);
        }

        [Fact]
        public void PanelWithASquareCornerIsFilledToThatCorner()
        {
            System.Drawing.Color corner = UiThread.Run(() =>
            {
                // The 60 by 40 panel is painted red with no outline and a square top-left corner,
                // by calling OnPaint into a bitmap.
                GraphicsPanel panel = new GraphicsPanel();
                panel.Size = new System.Drawing.Size(60, 40);
                panel.ColorTop = panel.ColorBottom = System.Drawing.Color.Red;
                panel.EdgeRadius = 10;
                panel.DrawOutLine = false;
                panel.RoundTopLeftCorner = false;
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(60, 40))
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    Call(panel, "OnPaint", new PaintEventArgs(graphics, new System.Drawing.Rectangle(0, 0, 60, 40)));
                    // Pixel 2,2 is one that a rounded corner of radius 10 would leave unfilled, so
                    // red there shows the corner was filled.
                    return bitmap.GetPixel(2, 2);
                }
            });
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), corner.ToArgb());
        }

        [Fact]
        public void LanguageMenuListsTheLanguagesWithTheSelectedOneBold()
        {
            ToolStripMenuItem language = Field<ToolStripMenuItem>(mainFrm, "languageToolStripMenuItem");
            Assert.Equal(new[] { "en:English:True", "cs:Čeština:False" }, UiThread.Run(() =>
            {
                string[] items = new string[language.DropDownItems.Count];
                for (int i = 0; i < items.Length; i++)
                {
                    // Each item is written as name, text and whether it is bold; only the selected
                    // language, en, is bold.
                    items[i] = language.DropDownItems[i].Name + ":" + language.DropDownItems[i].Text + ":" + language.DropDownItems[i].Font.Bold;
                }
                return items;
            }));
        }

        [Fact]
        public void CzechChosenAsTheLanguageGivesCzechMenusAndTreeFolders()
        {
            try
            {
                // The settings are made anew in Czech before the window is built, so its menus and
                // tree folders are in Czech.
                StartInLanguage("cs");
                MultiBankExplorerMainFrm started = UiThread.Run(() =>
                {
                    MultiBankExplorerMainFrm form = new MultiBankExplorerMainFrm(new string[0]);
                    form.Handle.ToString();
                    return form;
                });
                Assert.Equal("&Soubor", UiThread.Run(() => Field<ToolStripMenuItem>(started, "fileToolStripMenuItem").Text));
                UiThread.Run(() => Field<mBEsearchBox.mbeSearchBox>(started, "mbeSearchBox").TextField.Text = "apple");
                Call(started, "pictureBoxSearchButton_Click", null, EventArgs.Empty);
                TreeView tree = Field<TreeView>(started, "searchTreeView");
                Assert.True(UiThread.WaitFor(() => tree.Nodes.Find("Primary", true).Length > 0));
                Assert.Equal("Hesla", UiThread.Run(() => tree.Nodes.Find("Primary", true)[0].Text));
            }
            finally
            {
                // English is restored in finally, because later tests expect English texts and an
                // "en" settings file.
                StartInLanguage("en");
            }
        }

        /// <summary>Saves the language as the language menu does, and makes the settings anew as the restarted program does.</summary>
        private static void StartInLanguage(string language)
        {
            MbeApp.settings.SelectedLanguage = language;
            MbeApp.settings.SaveSettings();
            // The settings are remade on the UI thread, as the restarted program does.
            UiThread.Run(() => TestWorld.NewInstance<MbeSettings>());
        }

        [Fact]
        public void ExitWritesTheBookcaseAndTheSettings()
        {
            // Deleting both files first means the asserts can see only what the closing handler
            // wrote.
            File.Delete(MbeSettings.SettingsDir + MbeSettings.BooksFile);
            File.Delete(MbeSettings.SettingsDir + MbeSettings.SettingsFile);
            File.WriteAllText(MbeSettings.TemporaryDir + "old.wav", "RIFF");
            Call(mainFrm, "multiBankExplorerMainFrm_FormClosing", null, null);
            Assert.Contains("<FilePath>Dictionaries/EnCs60.mbb</FilePath>", File.ReadAllText(MbeSettings.SettingsDir + MbeSettings.BooksFile));
            Assert.Contains("<SelectedLanguage>en</SelectedLanguage>", File.ReadAllText(MbeSettings.SettingsDir + MbeSettings.SettingsFile));
            // Closing is also expected to empty the temporary folder, including the old.wav
            // written above.
            Assert.Empty(Directory.GetFiles(MbeSettings.TemporaryDir));
        }
    }
}
