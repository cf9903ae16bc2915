/*
 * Opens each tool window through the main form's menu handler, finds it among the forms the main
 * form owns, and drives it by calling its private handlers as a user's clicks would. A list drawn
 * in an mBEbrowser control is clicked by making an item element the control's ElementHTML before
 * the click handler is called. Buttons that open a modal dialog or a question box are run with
 * Post, so the test thread can fill or answer the box while the handler waits on it. The tests
 * change the shared bookcase, user dictionaries, themes and settings through the windows, and
 * later asserts read those back from MbeApp.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MultiBankExplorer.Data;
using MultiBankExplorer.Presentation;
using Xunit;

namespace MultiBankExplorer.Tests
{
    /// <summary>
    /// The tool windows, opened from the main window and driven through their own handlers.
    /// </summary>
    [Collection("Program")]
    public class ToolWindowTests
    {
        private readonly MultiBankExplorerMainFrm mainFrm;

        public ToolWindowTests()
        {
            TestWorld.Init();
            mainFrm = MainWindowTests.MainFrm;
        }

        private T Open<T>(string menuHandler) where T : Form
        {
            // The menu handler opens the window, which is then found by type among the forms
            // mainFrm owns; null comes back if no form of that type is owned.
            MainWindowTests.Call(mainFrm, menuHandler, null, EventArgs.Empty);
            return UiThread.Run(() =>
            {
                foreach (Form owned in mainFrm.OwnedForms)
                {
                    if (owned is T)
                    {
                        return (T)owned;
                    }
                }
                return null;
            });
        }

        /// <summary>Clicks an item of a list drawn by the window's browser control.</summary>
        private static void ClickItem(Form window, string browser, string clickHandler, int index)
        {
            mBEbrowser.mBEbrowserControl control = MainWindowTests.Field<mBEbrowser.mBEbrowserControl>(window, browser);
            // The element with id item<index> is put into ElementHTML before the click handler is
            // called, standing for the item the user clicked.
            UiThread.Run(() => control.ElementHTML = control.webBrowser.Document.GetElementById("item" + index));
            MainWindowTests.Call(window, clickHandler, null, null);
        }

        private static string ListItem(Form window, string browser, int index)
        {
            mBEbrowser.mBEbrowserControl control = MainWindowTests.Field<mBEbrowser.mBEbrowserControl>(window, browser);
            return UiThread.Run(() =>
            {
                HtmlElement item = control.webBrowser.Document.GetElementById("item" + index);
                // Gives null when no element has that id, e.g. past the end of the list or in an
                // empty list.
                return item == null ? null : item.InnerText;
            });
        }

        /// <summary>Clicks a button that opens a modal window, without waiting; the result tells when the click is done.</summary>
        private static Func<bool> Press(Form window, string clickHandler)
        {
            bool done = false;
            // Post does not wait, so a handler that shows a modal window returns control here at
            // once; done turns true only after the handler and its window have returned.
            UiThread.Post(() =>
            {
                window.GetType().GetMethod(clickHandler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(window, new object[] { null, EventArgs.Empty });
                done = true;
            });
            return () => done;
        }

        /// <summary>Clicks a button that opens a dialog, fills the dialog's fields and presses OK.</summary>
        private static void Dialog<T>(Form window, string clickHandler, params string[] fields) where T : ToolDialog
        {
            Func<bool> done = Press(window, clickHandler);
            T dialog = UiThread.OpenForm<T>();
            // Text boxes get the fields in the order dialog.Controls lists them, so there must be
            // at least as many fields as there are text boxes directly in the dialog. Pressing the
            // accept button ends the dialog, and the wait below holds until the click handler has
            // returned.
            UiThread.Run(() =>
            {
                int i = 0;
                foreach (Control control in dialog.Controls)
                {
                    if (control is TextBox)
                    {
                        control.Text = fields[i++];
                    }
                }
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Assert.True(UiThread.WaitFor(done));
        }

        [Fact]
        public void BookcaseSelectsMovesAndReordersBooksAndClosesByEsc()
        {
            BookcaseToolWindow window = Open<BookcaseToolWindow>("bookcaseToolStripMenuItem_Click");
            Assert.Equal("English-Czech Dictionary", ListItem(window, "bookBrowserTop", 0));
            Book enCs = TestWorld.BookOf("EnCs60");

            // Selecting item 0 and pressing down moves English-Czech to the second place, both in
            // ActiveBooks and in the list.
            ClickItem(window, "bookBrowserTop", "htmlDocTop_Click", 0);
            MainWindowTests.Call(window, "bookcaseDownBtn_Click", null, EventArgs.Empty);
            Assert.Same(enCs, MbeApp.bookcase.ActiveBooks[1]);
            Assert.Equal("English-Czech Dictionary", ListItem(window, "bookBrowserTop", 1));

            // Once English-Czech is available rather than active, a search for hotel lists the
            // Czech-English book first in the tree.
            MainWindowTests.Call(window, "bookcaseToAvailableBooksBtn_Click", null, EventArgs.Empty);
            Assert.Same(enCs, MbeApp.bookcase.AvailableBooks[0]);
            Assert.Equal("English-Czech Dictionary", ListItem(window, "bookBrowserBottom", 0));
            MainWindowTests.Search("hotel");
            Assert.Equal("Czech-English Dictionary", UiThread.Run(() => MainWindowTests.Tree.Nodes[0].Text));

            // Moved back, the book stands at item 1, and pressing up returns it to the first place
            // it held at the start.
            ClickItem(window, "bookBrowserBottom", "htmlDocBottom_Click", 0);
            MainWindowTests.Call(window, "bookcaseToActiveBooksBtn_Click", null, EventArgs.Empty);
            ClickItem(window, "bookBrowserTop", "htmlDocTop_Click", 1);
            MainWindowTests.Call(window, "bookcaseUpBtn_Click", null, EventArgs.Empty);
            Assert.Same(enCs, MbeApp.bookcase.ActiveBooks[0]);

            // Key char 27 is Esc; it disposes the window and unchecks its menu item.
            MainWindowTests.Call(window, "BookcaseToolWindow_KeyPress", null, new KeyPressEventArgs((char)27));
            Assert.True(UiThread.Run(() => window.IsDisposed));
            Assert.False(UiThread.Run(() => MainWindowTests.Field<ToolStripMenuItem>(mainFrm, "bookcaseToolStripMenuItem").Checked));
        }

        [Fact]
        public void UserDictionaryIsCreatedFilledEditedAndSearched()
        {
            UserDictionariesToolWindow window = Open<UserDictionariesToolWindow>("userDictionariesToolStripMenuItem_Click");
            // Each Dialog call fills the text boxes in order: here the dictionary name, below the
            // keyword and then its translation.
            Dialog<NewUserDictionaryToolWindow>(window, "pictureBoxCreate_Click", "Herbs");
            Assert.True(File.Exists(MbeSettings.UserDictionariesDir + "Herbs.mbu"));
            Dialog<NewUserKeywordToolWindow>(window, "pictureBoxNewKeyword_Click", "thyme", "tymián");
            Assert.Equal("thyme", ListItem(window, "userDictionariesBrowserBottom", 0));

            ClickItem(window, "userDictionariesBrowserBottom", "htmlDocBottom_Click", 0);
            // Editing the selected keyword rewrites its translation in Herbs.mbu on disk.
            Dialog<EditUserKeywordToolWindow>(window, "userDictionariesEditKeywordBtn_Click", "thyme", "materídouška");
            Assert.Contains("materídouška", File.ReadAllText(MbeSettings.UserDictionariesDir + "Herbs.mbu"));

            MainWindowTests.Search("thyme");
            Assert.Equal("User dictionaries", UiThread.Run(() => MainWindowTests.Tree.Nodes[0].Text));
            UiThread.Run(() => window.Close());
            // Closing the window has to remove its handler from the static UserKeywordsChanged
            // event. The field is read by reflection, and a null field means there is no handler
            // at all.
            Delegate keywordsChanged = (Delegate)typeof(UserDict).GetField("UserKeywordsChanged",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            Assert.DoesNotContain(window, Array.ConvertAll(keywordsChanged == null ? new Delegate[0] : keywordsChanged.GetInvocationList(), handler => handler.Target));
        }

        [Fact]
        public void DeletedUserDictionaryLeavesTheOthersMovableInTheBookcase()
        {
            UserDictionariesToolWindow window = Open<UserDictionariesToolWindow>("userDictionariesToolStripMenuItem_Click");
            Dialog<NewUserDictionaryToolWindow>(window, "pictureBoxCreate_Click", "Sage");
            Dialog<NewUserDictionaryToolWindow>(window, "pictureBoxCreate_Click", "Basil");
            // Selects the dictionary two from the end of the list; Remove answers yes to the
            // question before it is deleted.
            ClickItem(window, "userDictionariesBrowserTop", "htmlDocTop_Click", UiThread.Run(() => MbeApp.userDictionaries.Dictionaries.Count - 2));
            Remove(window, "pictureBoxRemove_Click");
            UiThread.Run(() => window.Close());

            BookcaseToolWindow bookcase = Open<BookcaseToolWindow>("bookcaseToolStripMenuItem_Click");
            // Basil, created last, is the last of the active books.
            Book basil = UiThread.Run(() => (Book)MbeApp.bookcase.ActiveBooks[MbeApp.bookcase.ActiveBooks.Count - 1]);
            Assert.Equal("Basil", basil.Name);
            // The item index is basil.Priority in both lists, so the test relies on a book's
            // Priority matching its place in the list it is shown in.
            ClickItem(bookcase, "bookBrowserTop", "htmlDocTop_Click", basil.Priority);
            MainWindowTests.Call(bookcase, "bookcaseToAvailableBooksBtn_Click", null, EventArgs.Empty);
            Assert.DoesNotContain(basil, UiThread.Run(() => MbeApp.bookcase.ActiveBooks.ToArray()));
            ClickItem(bookcase, "bookBrowserBottom", "htmlDocBottom_Click", basil.Priority);
            MainWindowTests.Call(bookcase, "bookcaseToActiveBooksBtn_Click", null, EventArgs.Empty);
            Assert.Contains(basil, UiThread.Run(() => MbeApp.bookcase.ActiveBooks.ToArray()));
            UiThread.Run(() => bookcase.Close());
        }

        /// <summary>Clicks a button that asks before it removes, and answers yes.</summary>
        private static void Remove(Form window, string clickHandler)
        {
            // Press starts the handler, and Answer clicks Yes on the question box, failing if none
            // appears. The wait then holds until the removal is finished.
            Func<bool> done = Press(window, clickHandler);
            Assert.True(UiThread.Answer(DialogResult.Yes));
            Assert.True(UiThread.WaitFor(done));
        }

        [Fact]
        public void ThemeIsCreatedFilledShownAndPlayedAutomatically()
        {
            ThemesToolWindow window = Open<ThemesToolWindow>("themesToolStripMenuItem_Click");
            Dialog<NewThemeToolWindow>(window, "themesCreateBtn_Click", "Farm");
            // The new theme is expected last, at index Count - 1, both in MbeApp.userThemes and in
            // the top list.
            int theme = UiThread.Run(() => MbeApp.userThemes.Themes.Count - 1);
            Assert.Equal("Farm", ListItem(window, "themeBrowserTop", theme));
            ClickItem(window, "themeBrowserTop", "htmlDocTop_Click", theme);
            // playing a theme with no keywords yet waits for them
            MainWindowTests.Call(window, "themesAutoPlayTimer_Tick", null, EventArgs.Empty);
            // Each search makes that keyword the selected one, which the add button then puts into
            // the theme.
            MainWindowTests.Search("dog");
            MainWindowTests.Call(window, "themesAddSelectedKeywordBtn_Click", null, EventArgs.Empty);
            MainWindowTests.Search("cat");
            MainWindowTests.Call(window, "themesAddSelectedKeywordBtn_Click", null, EventArgs.Empty);
            Assert.Equal("cat", ListItem(window, "themeBrowserBottom", 0));

            // The keywords list shows cat before dog. Clicking dog shows its entry, and one timer
            // tick plays on to cat.
            ClickItem(window, "themeBrowserBottom", "htmlDocBottom_Click", 1);
            Assert.Contains(">dog<", MainWindowTests.Entry);
            MainWindowTests.Call(window, "themesAutoPlayTimer_Tick", null, EventArgs.Empty);
            Assert.Contains(">cat<", MainWindowTests.Entry);

            // Renaming writes the theme file under the new name in the themes folder.
            Dialog<RenameThemeToolWindow>(window, "themesRenameBtn_Click", "Animals on the farm");
            Assert.Equal("Animals on the farm", ListItem(window, "themeBrowserTop", theme));
            Assert.True(File.Exists(MbeSettings.ThemesDir + "Animals on the farm.mbt"));

            ClickItem(window, "themeBrowserTop", "htmlDocTop_Click", theme);
            // Removing deletes the file and leaves the keywords list empty, so no element item0 is
            // found.
            Remove(window, "themesRemoveBtn_Click");
            Assert.False(File.Exists(MbeSettings.ThemesDir + "Animals on the farm.mbt"));
            Assert.Null(ListItem(window, "themeBrowserBottom", 0));
            UiThread.Run(() => window.Close());
        }

        [Fact]
        public void SettingsChangeTheBooksStylesheetAndTheSearch()
        {
            SettingsToolWindow window = Open<SettingsToolWindow>("applicationSettingsToolStripMenuItem_Click");
            MainWindowTests.Search("apple");
            // Setting the basic font size at once rewrites the book's stylesheet and the entry
            // shown from it.
            UiThread.Run(() => MainWindowTests.Field<NumericUpDown>(window, "settingsLayoutExplorerBasicFntSizeNumericUpDown").Value = 14);
            Assert.Contains("font-size:14pt;", File.ReadAllText(MbeSettings.SettingsDir + "EnCs60.xsl"));
            Assert.Contains("font-size:14pt;", MainWindowTests.Entry);

            // The checkbox writes straight into MbeApp.settings, and it is unchecked again so that
            // later searches use whole words.
            UiThread.Run(() => MainWindowTests.Field<CheckBox>(window, "settingsBehaviourSearchSubstringsChckBox").Checked = true);
            Assert.True(MbeApp.settings.SearchAlwaysInSubstrings);
            UiThread.Run(() => MainWindowTests.Field<CheckBox>(window, "settingsBehaviourSearchSubstringsChckBox").Checked = false);
            MainWindowTests.Call(window, "SettingsToolWindow_KeyPress", null, new KeyPressEventArgs((char)27));
            Assert.True(UiThread.Run(() => window.IsDisposed));
        }

        [Fact]
        public void TreeFontSizeSetInTheSettingsRedrawsTheTree()
        {
            SettingsToolWindow window = Open<SettingsToolWindow>("applicationSettingsToolStripMenuItem_Click");
            mBEbrowser.mBEbrowserControl tree = MainWindowTests.Field<mBEbrowser.mBEbrowserControl>(mainFrm, "mBETree");
            NumericUpDown treeFontSize = MainWindowTests.Field<NumericUpDown>(window, "settingsLayoutExplorerTreeFntSizeNumericUpDown");
            // The old size is kept so it can be put back before the window closes, leaving the
            // tree as the other tests expect it.
            decimal size = UiThread.Run(() => treeFontSize.Value);
            UiThread.Run(() => treeFontSize.Value = 13);
            Assert.Contains("font-size:13pt;", UiThread.Run(() => tree.webBrowser.DocumentText));
            UiThread.Run(() => treeFontSize.Value = size);
            UiThread.Run(() => window.Close());
        }
    }
}
