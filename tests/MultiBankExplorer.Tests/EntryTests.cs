/*
 * These tests check the HTML strings made by AppDataFormater. DataToXml takes a found keyword plus
 * an optional block prefix and a text to mark, and UserDataToXml takes a user keyword. Only the
 * substrings asserted are fixed.
 */
using MultiBankExplorer.Data;
using MultiBankExplorer.Logic;
using Xunit;

namespace MultiBankExplorer.Tests
{
    /// <summary>
    /// The HTML of an entry made by AppDataFormater with the book's stylesheet.
    /// </summary>
    [Collection("Program")]
    public class EntryTests
    {
        public EntryTests()
        {
            TestWorld.Init();
        }

        [Fact]
        public void EntryShowsHeadwordSearchableWordsAndBlocks()
        {
            // With no prefix and no text, nothing is marked. The translation shows up both as a
            // SEARCHED span and inside the P-BLOCK, with styles from the book's stylesheet.
            string html = AppDataFormater.DataToXml(TestWorld.Find("apple"), null, null);
            Assert.Contains(">apple</div>", html);
            Assert.Contains("<span class=\"SEARCHED\">jablko</span>", html);
            Assert.Contains("<span class=\"P-BLOCK\" style=\"font-size:100%; color:#ff8000;\">jablko</span>", html);
            Assert.Contains("<span class=\"F-BLOCK\" style=\"font-size:100%; color:#408080;\">apple pie</span>", html);
            Assert.DoesNotContain("MARKED", html);
        }

        [Fact]
        public void MarkedPhraseTranslationAndAmendment()
        {
            Keyword apple = TestWorld.Find("apple");
            // The class of the marked span is the given prefix followed by "-MARKED", as in
            // F-MARKED, P-MARKED and TI-MARKED.
            Assert.Contains("<span class=\"F-MARKED\"", AppDataFormater.DataToXml(apple, "F", "apple pie"));
            Assert.Contains("<span class=\"P-MARKED\"", AppDataFormater.DataToXml(apple, "P", "jablko (2)"));
            string html = AppDataFormater.DataToXml(apple, "TI", "apple of discord");
            Assert.Contains("<span class=\"TI-MARKED\"", html);
            Assert.Contains("discord</span>", html);
            // A text that the entry lacks marks nothing.
            Assert.DoesNotContain("MARKED", AppDataFormater.DataToXml(apple, "F", "no such phrase"));
        }

        [Fact]
        public void UserKeywordShowsItsTranslation()
        {
            UserKeyword keyword = new UserKeyword();
            keyword.Index = "gooseberry";
            keyword.Translation = "angrešt keřový";
            // The translation is split at spaces, so each word becomes its own SEARCHED span.
            string html = AppDataFormater.UserDataToXml(keyword);
            Assert.Contains(">gooseberry</div>", html);
            Assert.Contains("<span class=\"SEARCHED\">angrešt</span>", html);
            Assert.Contains("<span class=\"SEARCHED\">keřový</span>", html);
        }
    }
}
