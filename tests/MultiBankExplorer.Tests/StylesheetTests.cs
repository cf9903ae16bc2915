/*
 * Edits three style strings with the ReplaceOrAdd helpers and saves the stylesheet as Test.xsl. It
 * then loads the file into a new XSLStylesheet to read back the parsed colour, width and font
 * size. Finally it transforms a small entry with that file through DataFormater.ConvertToHtml.
 */
using MultiBankExplorer.Data;
using MultiBankExplorer.Logic;
using Xunit;

namespace MultiBankExplorer.Tests
{
    [Collection("Program")]
    public class StylesheetTests
    {
        public StylesheetTests()
        {
            TestWorld.Init();
        }

        [Fact]
        public void SavedStylesheetLoadsBackAndTransformsEntries()
        {
            XSLStylesheet stylesheet = new XSLStylesheet();
            stylesheet.ExplorerSStyle = XSLStylesheet.ReplaceOrAddFontColor(stylesheet.ExplorerSStyle, "#123456");
            stylesheet.ExplorerLeftBlockPackageStyle = XSLStylesheet.ReplaceOrAddWidth(stylesheet.ExplorerLeftBlockPackageStyle, "100");
            stylesheet.ExplorerBodyStyle = XSLStylesheet.ReplaceOrAddFontSize(stylesheet.ExplorerBodyStyle, "12.5");
            // SaveStylesheets takes only a file name; ConvertToHtml below reads the same file from
            // MbeSettings.SettingsDir.
            stylesheet.SaveStylesheets("Test.xsl");

            XSLStylesheet loaded = new XSLStylesheet();
            loaded.LoadXslStylesheet("Test.xsl");
            // #123456 is read back as red 0x12, green 0x34 and blue 0x56.
            Assert.Equal(System.Drawing.Color.FromArgb(0x12, 0x34, 0x56).ToArgb(), loaded.ExplorerSFontColor.ToArgb());
            Assert.Equal(100, loaded.ExplorerLeftBlockWidth);
            Assert.Equal(12.5f, loaded.ExplorerBodyFont.Size);
            // the default headword is white, written as a colour name
            Assert.Equal(System.Drawing.Color.White.ToArgb(), loaded.ExplorerHInnerFontColor.ToArgb());

            string html = DataFormater.ConvertToHtml(
                "<DataToDisplay><H>apple</H><LEFT-BLOCK><S>n.</S> <P>jablko</P></LEFT-BLOCK>"
                + "<RIGHT-BLOCK><PHRASES-BLOCK><F-BLOCK>apple pie</F-BLOCK></PHRASES-BLOCK></RIGHT-BLOCK></DataToDisplay>",
                MbeSettings.SettingsDir + "Test.xsl");
            // The HTML must carry the headword's class and text, the saved #123456 colour and a
            // span for the phrase block.
            Assert.Contains("class=\"H-Inner\"", html);
            Assert.Contains(">apple</div>", html);
            Assert.Contains("color:#123456", html);
            Assert.Contains("<span class=\"F-BLOCK\"", html);
        }
    }
}
