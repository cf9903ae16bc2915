/*
 * A test builds an mBEbrowserControl on the UI thread, feeds it a WinForms TreeView and ListBox,
 * and reads the HTML it draws back by element id. The tree's element ids are the node texts joined
 * with backslashes, not the node names. All values are gathered as strings inside UiThread.Run,
 * and the asserts run afterwards on the test thread.
 */
using System.Windows.Forms;
using Xunit;

namespace MultiBankExplorer.Tests
{
    /// <summary>
    /// The hidden tree and list drawn as HTML by mBEbrowserControl, read back through the document.
    /// </summary>
    [Collection("Program")]
    public class BrowserControlTests
    {
        public BrowserControlTests()
        {
            TestWorld.Init();
        }

        [Fact]
        public void TreeAndListCarryTheIdsTheWindowsReadBack()
        {
            string[] read = UiThread.Run(() =>
            {
                mBEbrowser.mBEbrowserControl control = new mBEbrowser.mBEbrowserControl();
                control.Initialize("ViewerData");
                TreeView tree = new TreeView();
                // The nodes have both a name and a text, and the element ids are built from the
                // texts, such as "English-Czech Dictionary\\Keywords\\apple".
                TreeNode book = tree.Nodes.Add("EnCs60", "English-Czech Dictionary");
                TreeNode keywords = book.Nodes.Add("Primary", "Keywords");
                keywords.Nodes.Add("0", "apple");
                book.Nodes.Add("Phrase", "Phrases").Nodes.Add("0", "apple pie");
                // Phrases is not expanded, so its child "apple pie" is expected to be missing from
                // the document.
                book.Expand();
                keywords.Expand();
                // Selecting Keywords is expected to put its text into the element with id
                // tNodeOpenSelect.
                tree.SelectedNode = keywords;
                control.treeUpdate(tree, 400);
                HtmlDocument document = control.webBrowser.Document;
                HtmlElement apple = document.GetElementById("English-Czech Dictionary\\Keywords\\apple").GetElementsByTagName("span")[0];
                HtmlElement phrases = document.GetElementById("English-Czech Dictionary\\Phrases").GetElementsByTagName("span")[0];
                HtmlElement keywordsIcon = document.GetElementById("English-Czech Dictionary\\Keywords").GetElementsByTagName("img")[0];
                // The expected results are these: the text spans carry the id tNode, the fourth
                // ancestor of apple's span carries the full path, and the icon of the expanded
                // Keywords node is tImgOpen.
                string treeIds = apple.Id + " " + apple.Parent.Parent.Parent.Parent.Id + " " + phrases.Id + " " + keywordsIcon.Id + " "
                    + document.GetElementById("tNodeOpenSelect").InnerText + " " + (document.GetElementById("English-Czech Dictionary\\Phrases\\apple pie") == null);

                ListBox list = new ListBox();
                list.Items.AddRange(new object[] { "Animals", "Fruit" });
                list.SelectedIndex = 1;
                control.ListItemImage = "folder.png";
                control.listBoxUpdate(list, 200);
                // List items get the id "item" plus their index, so "item1" is Fruit.
                HtmlElement fruit = document.GetElementById("item1");
                // Only the selected item, Fruit, is expected to carry a background in its markup,
                // while item0 is not.
                return new[] { treeIds, fruit.InnerText + " " + fruit.Parent.Id + " " + fruit.OuterHtml.Contains("background") + " " + document.GetElementById("item0").OuterHtml.Contains("background") };
            });
            Assert.Equal("tNode English-Czech Dictionary\\Keywords\\apple tNode tImgOpen Keywords True", read[0]);
            Assert.Equal("Fruit 1 True False", read[1]);
        }
    }
}
