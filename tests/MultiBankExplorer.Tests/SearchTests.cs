/*
 * Drives AppSearcher.Search on the sample books and checks what it hands back through its three
 * events: the lists of SearchedIndexes, the keyword chosen for display, and a user-dictionary
 * keyword. The constructor subscribes handlers that copy each event's data into fields. Search
 * clears those fields and runs the search with a live form. Each test then reads the fields, and
 * Dispose detaches the handlers and resets the substring setting, because the searcher and the
 * settings are shared statics that outlive each test instance.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using MultiBankExplorer.Data;
using MultiBankExplorer.Logic;
using Xunit;

namespace MultiBankExplorer.Tests
{
    /// <summary>
    /// Searches through AppSearcher on the sample books, with a form that receives the results as the main form does.
    /// </summary>
    [Collection("Program")]
    public class SearchTests : IDisposable
    {
        /// <summary>
        /// Reading Handle makes WinForms create the window handle, so the form passed to every
        /// search already has one; it is built, and later disposed, through UiThread.Run.
        /// </summary>
        private readonly Form form = UiThread.Run(() =>
        {
            Form created = new Form();
            created.Handle.ToString();
            return created;
        });
        private SearchedIndexes results;
        private DataToVisualizeEventArgs visualized;
        private UserDataToVisualizeEventArgs userVisualized;

        public SearchTests()
        {
            TestWorld.Init();
            // xUnit makes a new instance per test while the searcher is static, so each instance
            // adds its own handlers here and must remove them in Dispose, or old instances would
            // keep receiving results.
            MbeApp.appSearcher.DataToDisplay += OnDataToDisplay;
            MbeApp.appSearcher.DataToVisualize += OnDataToVisualize;
            MbeApp.appSearcher.UserDataToVisualize += OnUserDataToVisualize;
        }

        public void Dispose()
        {
            MbeApp.appSearcher.DataToDisplay -= OnDataToDisplay;
            MbeApp.appSearcher.DataToVisualize -= OnDataToVisualize;
            MbeApp.appSearcher.UserDataToVisualize -= OnUserDataToVisualize;
            // SubstringsAreSearchedOnlyWhenTheSettingAsks turns this on; resetting it keeps later
            // tests on whole-word search.
            MbeApp.settings.SearchAlwaysInSubstrings = false;
            UiThread.Run(() => form.Dispose());
        }

        private void OnDataToDisplay(object sender, DataToDisplayEventArgs e)
        {
            results = e.SearchedIndexes;
        }

        private void OnDataToVisualize(object sender, DataToVisualizeEventArgs e)
        {
            visualized = e;
        }

        private void OnUserDataToVisualize(object sender, UserDataToVisualizeEventArgs e)
        {
            userVisualized = e;
        }

        private void Search(string text)
        {
            // The fields are cleared first so a test reads only what this search raised: an event
            // that does not fire leaves empty lists and nulls, which WordInNoBookGivesEmptyResults
            // checks.
            results = new SearchedIndexes();
            visualized = null;
            userVisualized = null;
            UiThread.Run(() =>
            {
                MbeApp.appSearcher.Search(text, form);
                // DoEvents processes pending window messages, so anything the search queued on the
                // message loop has run before the asserts read the fields.
                Application.DoEvents();
            });
        }

        private static string[] Titles(ArrayList keywords)
        {
            string[] titles = new string[keywords.Count];
            for (int i = 0; i < keywords.Count; i++)
            {
                // BookOf shows that book file names look like Dictionaries/<name>.mbb. Skipping
                // the 13 characters of Dictionaries/ and taking 6 leaves the book name, e.g.
                // Dictionaries/EnCs60.mbb gives apple@EnCs60.
                titles[i] = ((Keyword)keywords[i]).Title + "@" + ((Keyword)keywords[i]).KeywordBook.FileName.Substring(13, 6);
            }
            return titles;
        }

        [Fact]
        public void SearchListsPrimariesPhrasesTranslationsAndAmendmentsAndShowsTheFirst()
        {
            Search("apple");
            Assert.Equal(new[] { "apple@EnCs60" }, Titles(results.primaries));
            Assert.Equal(new[] { "apple of my eye@EnCs60", "apple pie@EnCs60", "apple tree@EnCs60" }, Titles(results.phrases));
            Assert.Equal(new[] { "apple@CsEn61" }, Titles(results.translations));
            Assert.Equal(new[] { "apple of discord@EnCs60" }, Titles(results.amendments));
            Assert.Empty(results.users);
            // MarkedTextTag stays null when the word is found as a headword.
            Assert.Equal("apple", visualized.VisualizedKeyword.Title);
            Assert.Null(visualized.MarkedTextTag);
            Assert.Same(visualized.VisualizedKeyword, MbeApp.appSearcher.CurrentKeyword);
            Assert.Equal("apple", MbeApp.appSearcher.DisplayedKeywordPrimary);
        }

        [Fact]
        public void WordIsFoundWithItsDiacriticsAndWithout()
        {
            Search("dům");
            Assert.Equal(new[] { "dům@CsEn61" }, Titles(results.primaries));
            // Searching without the háček still finds dům.
            Search("dum");
            Assert.Equal(new[] { "dům@CsEn61" }, Titles(results.primaries));
        }

        [Fact]
        public void SubstringsAreSearchedOnlyWhenTheSettingAsks()
        {
            Search("ca");
            Assert.Empty(results.primaries);
            MbeApp.settings.SearchAlwaysInSubstrings = true;
            Search("ca");
            Assert.Equal(new[] { "car@EnCs60", "cat@EnCs60" }, Titles(results.primaries));
        }

        [Fact]
        public void WordInNoBookGivesEmptyResults()
        {
            Search("xylophone");
            Assert.Empty(results.primaries);
            Assert.Empty(results.phrases);
            Assert.Empty(results.translations);
            Assert.Empty(results.amendments);
            Assert.Empty(results.users);
            // With nothing found, no entry is visualized and the current keyword is left null.
            Assert.Null(visualized);
            Assert.Null(MbeApp.appSearcher.CurrentKeyword);
        }

        [Fact]
        public void TranslationOnlyIsShownWithItsTextMarked()
        {
            Search("jablko");
            Assert.Equal(new[] { "jablko@CsEn61" }, Titles(results.primaries));
            Assert.Equal(new[] { "jablko@EnCs60" }, Titles(results.translations));
            Book csEn = TestWorld.BookOf("CsEn61");
            // With CsEn61 inactive, jablko occurs only as a translation in EnCs60, so that entry
            // is shown with the text of its P element marked; the finally block puts the book back
            // for later tests.
            MbeApp.bookcase.ActiveBooks.Remove(csEn);
            try
            {
                Search("jablko");
                Assert.Equal("P", visualized.MarkedTextTag);
                Assert.Equal("jablko", visualized.MarkedText);
            }
            finally
            {
                MbeApp.bookcase.ActiveBooks.Add(csEn);
            }
        }

        [Fact]
        public void UserDictionaryKeywordIsFoundAndShown()
        {
            Book book = new Book();
            book.FileName = MbeSettings.UserDictionariesDir + "Sample.mbu";
            // Copies the sample user dictionary into the user dictionaries folder, overwriting a
            // copy left by an earlier run, and activates it like any book.
            File.Copy(Path.Combine(TestWorld.SourceDir, "Sample.mbu"), book.FileName, true);
            MbeApp.bookcase.ActiveBooks.Add(book);
            try
            {
                Search("gooseberry");
                Assert.Empty(results.primaries);
                Assert.Single(results.users);
                Assert.Equal("angrešt", ((UserKeyword)results.users[0]).Translation);
                // User keywords arrive through UserDataToVisualize, and they do not set
                // CurrentKeyword.
                Assert.Equal("gooseberry", userVisualized.VisualizedKeyword.Index);
                Assert.Null(MbeApp.appSearcher.CurrentKeyword);
            }
            finally
            {
                MbeApp.bookcase.ActiveBooks.Remove(book);
            }
        }
    }
}
