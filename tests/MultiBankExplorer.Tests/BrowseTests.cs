/*
 * These tests step through entries with the shared MbeApp.appSearcher. Finding a word sets the
 * current entry, FindNext and FindBefore then move it, and the test reads CurrentKeyword or
 * CurrentUserKeyword. One test walks a book's index across a block boundary, and the other walks a
 * user dictionary made during the test.
 */
using MultiBankExplorer.Data;
using MultiBankExplorer.Logic;
using Xunit;

namespace MultiBankExplorer.Tests
{
    /// <summary>
    /// Next and previous entry through Searcher.FindNext and FindBefore.
    /// </summary>
    [Collection("Program")]
    public class BrowseTests
    {
        public BrowseTests()
        {
            TestWorld.Init();
        }

        [Fact]
        public void NextAndPreviousEntryCrossTheIndexBlocks()
        {
            // twelve index entries a block: "egg" ends the first block, "eye" starts the second
            Keyword egg = TestWorld.Find("egg");
            MbeApp.appSearcher.FindNext();
            Assert.Equal("eye", MbeApp.appSearcher.CurrentKeyword.Title);
            // IndexPos is compared with a direct find, so the step must land on the same index
            // position, not only on the same title.
            Assert.Equal(TestWorld.Find("eye").IndexPos, MbeApp.appSearcher.CurrentKeyword.IndexPos);
            MbeApp.appSearcher.FindBefore();
            Assert.Equal("egg", MbeApp.appSearcher.CurrentKeyword.Title);
            Assert.Equal(egg.IndexPos, MbeApp.appSearcher.CurrentKeyword.IndexPos);

            // In the index order, apple comes before bank and book after it, so one step forward
            // and two back end on apple.
            TestWorld.Find("bank");
            MbeApp.appSearcher.FindNext();
            Assert.Equal("book", MbeApp.appSearcher.CurrentKeyword.Title);
            MbeApp.appSearcher.FindBefore();
            MbeApp.appSearcher.FindBefore();
            Assert.Equal("apple", MbeApp.appSearcher.CurrentKeyword.Title);
        }

        [Fact]
        public void NextAndPreviousInUserDictionary()
        {
            Book book = MbeApp.userDictionaries.CreateDictionary("Browse", "en");
            // The UserDict is taken as the last one in the list, which is where the test expects
            // CreateDictionary to have put the new dictionary.
            UserDict dictionary = (UserDict)MbeApp.userDictionaries.Dictionaries[MbeApp.userDictionaries.Dictionaries.Count - 1];
            // The words are added out of order, and browsing is expected to follow alphabetical
            // order: one, three, two.
            dictionary.AddKeyword("one", "jedna");
            dictionary.AddKeyword("three", "tři");
            dictionary.AddKeyword("two", "dva");

            // The search runs on the UI thread and returns true when the word is found.
            Assert.True(UiThread.Run(() => MbeApp.appSearcher.FindAnyInCurrentBook(book, "three")));
            MbeApp.appSearcher.FindNext();
            Assert.Equal("two", MbeApp.appSearcher.CurrentUserKeyword.Index);
            // "two" is the last entry, so stepping forward from it stays on it.
            MbeApp.appSearcher.FindNext();
            Assert.Equal("two", MbeApp.appSearcher.CurrentUserKeyword.Index);
            MbeApp.appSearcher.FindBefore();
            MbeApp.appSearcher.FindBefore();
            Assert.Equal("one", MbeApp.appSearcher.CurrentUserKeyword.Index);
            // While a user dictionary is browsed, no book keyword is current.
            Assert.Null(MbeApp.appSearcher.CurrentKeyword);
        }
    }
}
