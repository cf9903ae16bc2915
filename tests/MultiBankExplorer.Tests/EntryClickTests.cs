/*
 * These tests click inside the entry shown by the shared main window from MainWindowTests. A test
 * searches a word and finds an element in dataDisplayWebBrowser by its tag and text. It then
 * passes that element to MbeApp.appHtmlParser.ElementSelectReaction and waits for the window to
 * change. Another test checks where a pronunciation file with folders in its name gets written.
 */
using System.IO;
using System.Windows.Forms;
using MultiBankExplorer.Data;
using MultiBankExplorer.Logic;
using MultiBankExplorer.Presentation;
using Xunit;

namespace MultiBankExplorer.Tests
{
    /// <summary>
    /// Clicks inside the shown entry: the main window hands the element under the pointer to AppHtmlParser.
    /// </summary>
    [Collection("Program")]
    public class EntryClickTests
    {
        private readonly MultiBankExplorerMainFrm mainFrm;

        public EntryClickTests()
        {
            TestWorld.Init();
            mainFrm = MainWindowTests.MainFrm;
        }

        /// <summary>
        /// Looks through the elements with the tag on the UI thread and reacts to the first one
        /// whose InnerText matches exactly.
        /// </summary>
        private void Click(string tag, string text)
        {
            UiThread.Run(() =>
            {
                foreach (HtmlElement element in MainWindowTests.Field<WebBrowser>(mainFrm, "dataDisplayWebBrowser").Document.GetElementsByTagName(tag))
                {
                    if (element.InnerText == text)
                    {
                        MbeApp.appHtmlParser.ElementSelectReaction(element);
                        return;
                    }
                }
                // Fails the test with a message naming the tag and the text when no element
                // matches.
                Assert.True(false, "no " + tag + " " + text);
            });
        }

        [Fact]
        public void ClickedWordIsSearched()
        {
            MainWindowTests.Search("apple");
            Click("span", "jablko");
            // Clicking the translation is expected to search it in the opposite book, so the
            // tree's first node becomes the Czech-English book.
            Assert.True(UiThread.WaitFor(() => MainWindowTests.Field<WebBrowser>(mainFrm, "dataDisplayWebBrowser").DocumentText.Contains(">jablko<")
                && MainWindowTests.Tree.Nodes[0].Text == "Czech-English Dictionary"));
        }

        [Fact]
        public void PronunciationNamedWithFoldersIsWrittenInsideTheTemporaryFolder()
        {
            // The .mbp file is built as a length byte, the UTF-8 name, an 8-byte length of 4, and
            // the 4 data bytes "RIFF".
            using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(TestWorld.AppDir, "Dictionaries", "Folders99.mbp"))))
            {
                // The name starts with "../", so writing it as it stands would put the file in the
                // parent of the temporary folder.
                byte[] name = System.Text.Encoding.UTF8.GetBytes("../outside.wav");
                writer.Write((byte)name.Length);
                writer.Write(name);
                writer.Write(4L);
                writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
            }
            UiThread.Run(() => AppHtmlParser.PronunciationPlay("<IMG id=VID file=\"../outside.wav\" book=\"Folders99.mbb\">"));
            Assert.False(File.Exists(MbeSettings.TemporaryDir + "../outside.wav"));
            // The sound is expected to be written under its bare file name inside the temporary
            // folder.
            Assert.True(File.Exists(MbeSettings.TemporaryDir + "outside.wav"));
        }

        [Fact]
        public void ClickedTranslationAndPhraseAreMarked()
        {
            MainWindowTests.Search("apple");
            Click("span", "apple pie");
            // The browser gives the markup back with upper-case tags and no quotes, unlike the
            // lower-case, quoted HTML from AppDataFormater.
            Assert.Contains("<SPAN class=F-MARKED", MainWindowTests.Entry);
            Click("span", "jablko");
            Assert.True(UiThread.WaitFor(() => MainWindowTests.Field<WebBrowser>(mainFrm, "dataDisplayWebBrowser").DocumentText.Contains(">jablko<")));
        }
    }
}
