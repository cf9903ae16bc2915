/*
 * Runs the explorer's main window. The constructor subscribes to the searcher, HTML parser and
 * tool-window events. Search results go into a hidden TreeView that mBETree re-renders after every
 * change, and the chosen entry is shown as HTML in dataDisplayWebBrowser. Searches start from the
 * search box, the combo box, a copied-data window message or a startup argument. SearchRun runs
 * each search on a pool thread, and results come back through DisplayData and DataToVisualize.
 * Selecting a leaf sets the searcher's current keyword, then DataVisualization records it in the
 * shared back/forward history and loads the page.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Diagnostics;
using System.Threading;
using System.Resources;
using MultiBankExplorer.Data;
using MultiBankExplorer.Logic;
using RalsaVel.Properties;
using RalsaVel.Data;


namespace MultiBankExplorer.Presentation
{
    /// <summary>
    /// Main form of the explorer.
    /// </summary>
    partial class MultiBankExplorerMainFrm : GraphicsForms
    {
        internal Keyword DragedKeyword { get; set; }
        internal UserKeyword DragedUserKeyword { get; set; }
        /// <summary>
        /// Document of dataDisplayWebBrowser, captured in the constructor. Its click, mouse-move
        /// and focusing handlers are attached there, and the Copy command of Ctrl+C and the context
        /// menu runs against it.
        /// </summary>
        private HtmlDocument htmlDoc;
        /// <summary>
        /// Document of the browser inside mBETree. Its clicks are mapped back to nodes of
        /// searchTreeView by htmlBrowserDoc_Click.
        /// </summary>
        private HtmlDocument htmlBrowserDoc;
        /// <summary>
        /// False until the first LocationChanged event. That first event is not written to
        /// settings, so the position set while the form is being built does not overwrite the saved
        /// one.
        /// </summary>
        private Boolean locationFirstTimeChanged;
        /// <summary>
        /// Same role as locationFirstTimeChanged, for the saved width and height.
        /// </summary>
        private Boolean sizeFirstTimeChanged;
        /// <summary>
        /// False while DisplayOnStart selects the first book. This lets searchTreeView_AfterSelect
        /// load the book info page for that programmatic selection, whose Action is Unknown. It is
        /// set back to true afterwards.
        /// </summary>
        private Boolean dictionaryInfoFirstTimeDisplayed;
        /// <summary>
        /// Set by a mouse wheel over the combo box and cleared by the next SelectedIndexChanged. A
        /// wheel scroll through the items therefore does not start a search.
        /// </summary>
        private Boolean wheelInSearchComboBox;
        /// <summary>
        /// Popup list of recent search words. It is null until the history arrow is first clicked.
        /// Several click and focus handlers close it so it never stays over other content.
        /// </summary>
        private HistoryBox historyBox;
        /// <summary>
        /// Recent search words, newest first and holding at most five entries, as kept by
        /// addToHistory. Created in the constructor, so addToHistory must not run before it.
        /// </summary>
        private List<String> historyList;
        /// <summary>
        /// True means the next DataVisualization call records the keyword in history. History
        /// navigation sets it to false so that revisiting an entry does not record it again.
        /// DataVisualization sets it back to true after skipping once.
        /// </summary>
        private Boolean newKeyword = true;
        /// <summary>
        /// Replaced in the constructor by IllustratedTheme.LoadThemes before DisplayOnStart reads
        /// it to add theme child nodes.
        /// </summary>
        private List<IllustratedTheme> illustratedThemes = new List<IllustratedTheme>();
        /// <summary>
        /// Startup arguments. When the form loads and the array is not empty, the first element is
        /// searched.
        /// </summary>
        private String[] args = new String[0];

        /// <summary>
        /// Initialize a new MultiBankExplorerMainFrm instance with input arguments.
        /// </summary>
        /// <param name="args">Input arguments</param>
        internal MultiBankExplorerMainFrm(String[] args)
        {
            // Order matters. InitializeComponent creates every control used below. InitializeData
            // runs before InitializeSettings. DisplayOnStart runs last because it needs the loaded
            // illustrated themes and the wired events.
            this.args = args;
            InitializeComponent();
            InitializeData();
            InitializeSettings();
            // The searcher's events are how results return. DisplayData rebuilds the tree, and
            // DataToVisualize and UserDataToVisualize load one entry into the page.
            MbeApp.appSearcher.DataToDisplay +=
                new EventHandler<DataToDisplayEventArgs>(DisplayData);
            MbeApp.appSearcher.DataToVisualize +=
                new EventHandler<DataToVisualizeEventArgs>(DataToVisualize);
            MbeApp.appSearcher.UserDataToVisualize +=
                new EventHandler<UserDataToVisualizeEventArgs>(UserDataToVisualize);
            MbeApp.appHtmlParser.ImagesTWToDisplay +=
                new EventHandler(ImagesTWToDisplay);
            MbeApp.appHtmlParser.ImageTWToClose +=
                new EventHandler(ImageTWToClose);
            MbeApp.appHtmlParser.DataToVisualize +=
                new EventHandler<DataToVisualizeEventArgs>(DataToVisualize);
            // These events are reached through the class names, so they are static. One
            // subscription covers every window of that type, and ChildToolWindowFormClosing tells
            // the windows apart by the sender's type.
            BookcaseToolWindow.ToolWindowFormClosing +=
                new EventHandler(ChildToolWindowFormClosing);
            SettingsToolWindow.ToolWindowFormClosing +=
                new EventHandler(ChildToolWindowFormClosing);
            ThemesToolWindow.ToolWindowFormClosing +=
                new EventHandler(ChildToolWindowFormClosing);
            UserDictionariesToolWindow.ToolWindowFormClosing +=
                new EventHandler(ChildToolWindowFormClosing);
            // The settings window raises this after the tree font size changes, so the tree is
            // redrawn with the new size.
            SettingsToolWindow.TreeToRefresh +=
                new EventHandler(TreeToReferesh);

            // A blank page is opened first so that a document object exists to attach the click,
            // mouse-move and focusing handlers to.
            this.dataDisplayWebBrowser.Navigate("about:blank");
            this.htmlDoc = this.dataDisplayWebBrowser.Document;
            htmlDoc.OpenNew(true);
            this.htmlDoc.Click += new HtmlElementEventHandler(htmlDoc_Click);
            this.htmlDoc.MouseMove += new HtmlElementEventHandler(htmlDoc_MouseOver);
            this.htmlDoc.Focusing += new HtmlElementEventHandler(htmlDoc_Focusing);

            // Same preparation for mBETree's own browser. Its clicks go to htmlBrowserDoc_Click,
            // which translates them into tree selections.
            this.mBETree.webBrowser.Navigate("about:blank");
            this.htmlBrowserDoc = this.mBETree.webBrowser.Document;
            htmlBrowserDoc.OpenNew(true);
            this.htmlBrowserDoc.Click += new HtmlElementEventHandler(htmlBrowserDoc_Click);
            this.htmlBrowserDoc.Focusing += new HtmlElementEventHandler(htmlDoc_Focusing);

            // The inner text field gets the same KeyPress handler that the designer attached to
            // mbeSearchBox, so Enter typed into the field starts a search.
            this.mbeSearchBox.TextField.KeyPress += new KeyPressEventHandler(mbeSearchBox_KeyPress);


            historyList = new List<String>();
            // Must come before DisplayOnStart, which matches each active book to its illustrated
            // themes.
            illustratedThemes = IllustratedTheme.LoadThemes();

            DisplayOnStart();
        }

        /// <summary>
        /// Validates license.
        /// </summary>
        private void ValidateLicense()
        {
            // Looks for the key file named after MbeSettings.CdEan, first in the global data
            // folder and then in the startup folder. A key whose Ean differs from CdEan or whose
            // Id is "DEMO" is treated like a missing key. In both cases OK lets the user pick a
            // key file and Cancel closes the form. A valid key appends its Name to the
            // registration label.
            try
            {
                LicenseData licenseData =
                    DataDecrypt.DecryptBookLicenceFile(MbeSettings.GlobalApplicationDataFolder +
                    MbeSettings.CdEan + ".key");
                if (licenseData == null)
                {
                    // Used only when decrypting the copy in the global data folder returned null.
                    licenseData =
                        DataDecrypt.DecryptBookLicenceFile(Application.StartupPath + "/" +
                        MbeSettings.CdEan + ".key");
                }
                if (licenseData != null)
                {
                    if (licenseData.Ean != MbeSettings.CdEan ||
                        licenseData.Id == "DEMO")
                    {
                        if (MessageBox.Show(this, Messages.LicenseFileElseLong,
                            Messages.LicenseFileElseShort, MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) ==
                            DialogResult.OK)
                        {
                            // WriteLicenseKey calls ValidateLicense again after copying. The check
                            // repeats until a valid key is found or the user cancels, which closes
                            // the form.
                            WriteLicenseKey();
                        }
                        else
                        {
                            Close();
                        }
                    }
                    else
                    {
                        schoolRegistrationLbl.Text += licenseData.Name;
                    }
                }
                else
                {
                    if (MessageBox.Show(this, Messages.LicenseFileWrongLong,
                        Messages.LicenseFileWrongShort, MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) ==
                        DialogResult.OK)
                    {
                        WriteLicenseKey();
                    }
                    else
                    {
                        Close();
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // A missing key file closes the form at once, without asking the user.
                Close();
            }
        }

        /// <summary>
        /// Writes license key.
        /// </summary>
        private void WriteLicenseKey()
        {
            // Creates the global data folder if needed, because the chosen key file is copied into
            // it before ValidateLicense reads it from there.
            DirectoryInfo dirDirectory =
                new DirectoryInfo(MbeSettings.GlobalApplicationDataFolder);
            if (!dirDirectory.Exists)
            {
                dirDirectory.Create();
            }
            // Proposes the expected key file name in the dialog.
            licenseOpenFileDialog.FileName = MbeSettings.CdEan + ".key";
            if (licenseOpenFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                FileInfo file = new FileInfo(licenseOpenFileDialog.FileName);
                if (file.Exists)
                {
                    try
                    {
                        // Overwrites any existing key of the same name, then validates again.
                        // Exceptions from the copy or the validation listed below end the attempt
                        // without a message.
                        file.CopyTo(MbeSettings.GlobalApplicationDataFolder + file.Name, true);
                        ValidateLicense();

                    }
                    catch (ArgumentException)
                    {
                    }
                    catch (System.Security.SecurityException)
                    {
                    }
                    catch (PathTooLongException)
                    {
                    }
                    catch (IOException)
                    {
                    }
                    catch (NotSupportedException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                }
                // The file dialog can change the process's current directory. Code in this form
                // opens ViewerData/, IllustratedThemes/ and Help/ by relative path, so the
                // directory is reset to the application base folder.
                System.Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            }
            else
            {
                // Cancelling the dialog closes the main form.
                Close();
            }
        }

        /// <summary>
        /// Defines additional processing of Windows messages.
        /// </summary>
        /// <param name="m">Window Message</param>
        [System.Security.Permissions.SecurityPermissionAttribute(
        System.Security.Permissions.SecurityAction.LinkDemand,
        Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // Lets another process hand over a word to look up through a copied-data message. Text
            // that is empty after trimming is ignored, and the message still reaches the base
            // WndProc.
            if (m.Msg == NativeMethods.WM_COPYDATA)
            {
                String text = MessageReceive.GetTextFromMessage(m);
                // MbeSettings.GetNotNeededChars lists the characters stripped from both ends. This
                // is the same trim used for search-box and combo-box input.
                text = text.Trim(MbeSettings.GetNotNeededChars());
                if (!String.IsNullOrEmpty(text))
                {
                    CloseMedia();
                    searchTreeView.Nodes.Clear();
                    // Brings the window to the front before the search starts, since the request
                    // came from outside the application.
                    NativeMethods.SetForegroundWindow(Handle);
                    Activate();
                    SearchRun(text);
                }
            }

            // Pass message on to the base WndProc.
            base.WndProc(ref m);
        }

        private void multiBankExplorerMainFrm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Temporary multimedia data is cleared before the books and settings are saved. When
            // the language is switched, this also runs as part of Application.Restart.
            MbeApp.multimediaDataLoader.ClearTemporaryData();
            MbeApp.bookcase.SaveBooks();
            MbeApp.settings.SaveSettings();
        }

        private void searchForwardBtn_MouseEnter(Object sender, EventArgs e)
        {
            Activate();
        }

        private void searchBackwardBtn_MouseEnter(Object sender, EventArgs e)
        {
            Activate();
        }

        private void multiBankExplorerMainFrm_SizeChanged(Object sender, EventArgs e)
        {
            // Skips the first call (see sizeFirstTimeChanged). Only a normal-state size is saved,
            // so a maximized or minimized size never replaces the stored width and height.
            if (sizeFirstTimeChanged)
            {
                if (WindowState == FormWindowState.Normal)
                {
                    MbeApp.settings.MultiBankExplorerSizeWidth = Size.Width;
                    MbeApp.settings.MultiBankExplorerSizeHeight = Size.Height;
                }
            }
            sizeFirstTimeChanged = true;
            if (WindowState == FormWindowState.Minimized)
            {
                // Tool windows shown with Show(this) are owned forms. They are minimized and
                // restored together with the main window.
                foreach (Form ownedForm in OwnedForms)
                {
                    ownedForm.WindowState = FormWindowState.Minimized;
                }
            }
            if (WindowState == FormWindowState.Normal)
            {
                foreach (Form ownedForm in OwnedForms)
                {
                    ownedForm.WindowState = FormWindowState.Normal;
                }
                Invalidate();
                mBETree.Invalidate();
                // searchTreeView stays hidden (see Load). mBETree draws its contents, so every
                // change to the tree's nodes or layout is followed by treeUpdate.
                mBETree.treeUpdate(this.searchTreeView, MbeSettings.TreeViewHeight);
            }
        }

        private void multiBankExplorerMainFrm_LocationChanged(Object sender, EventArgs e)
        {
            if (locationFirstTimeChanged)
            {
                if (WindowState == FormWindowState.Normal)
                {
                    MbeApp.settings.MultiBankExplorerLocationX = Location.X;
                    MbeApp.settings.MultiBankExplorerLocationY = Location.Y;
                }
            }
            locationFirstTimeChanged = true;
        }

        /// <summary>
        /// Multi-bank explorer form load.
        /// </summary>
        private void multiBankExplorerMainFrm_Load(Object sender, EventArgs e)
        {
            // A maximized window ignores the saved size and location. Otherwise both are restored
            // from settings before the tree is laid out.
            if (MbeApp.settings.MainWindowIsMaximized)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                Size = new Size(MbeApp.settings.MultiBankExplorerSizeWidth,
                    MbeApp.settings.MultiBankExplorerSizeHeight);
                this.Location =
                    new Point(MbeApp.settings.MultiBankExplorerLocationX,
                    MbeApp.settings.MultiBankExplorerLocationY);
            }
            // set the font size
            Font font = new Font(this.searchTreeView.Font.FontFamily, MbeApp.settings.TreeFntSize);
            this.searchTreeView.Font = font;
            this.searchTreeView.Refresh();
            mBETree.treeUpdate(this.searchTreeView, MbeSettings.TreeViewHeight);
            // hide the searchTreeView
            this.searchTreeView.Hide();
            // get the initial size of the mainformPanel
            MbeSettings.PanelXWidth = this.panelX.Width;
            MbeSettings.PanelXHeight = this.panelX.Height;
            this.mBETree.PanelWidth = this.mBETree.Width;
            this.mBETree.PanelHeight = this.mBETree.Height;
            // Only multi-licence builds check a key file. Otherwise the registration label is
            // hidden and the form height is set to MbeSettings.HomeLicenceHeight.
            if (MbeSettings.IsMultilicence)
            {
                ValidateLicense();
            }
            else
            {
                this.schoolRegistrationLbl.Visible = false;
                this.Height = MbeSettings.HomeLicenceHeight;
            }

            // Search on start if args are available
            if (args.Length > 0)
            {
                // Unlike the other entry points, this calls the searcher directly on the UI thread
                // rather than through SearchRun.
                MbeApp.appSearcher.Search(args[0], this);
            }
        }

        private void historyBackToolStripSplitBtn_MouseEnter(Object sender, EventArgs e)
        {
            Activate();
        }

        private void historyForwardToolStripSplitBtn_MouseEnter(Object sender, EventArgs e)
        {
            Activate();
        }

        private void bookcaseToolStripButton_MouseEnter(Object sender, EventArgs e)
        {
            Activate();
        }

        private void userDictionariesToolStripButton_MouseEnter(Object sender, EventArgs e)
        {
            Activate();
        }

        private void themesToolStripButton_MouseEnter(Object sender, EventArgs e)
        {
            Activate();
        }

        private void multibankMiniToolStripBtn_MouseEnter(Object sender, EventArgs e)
        {
            Activate();
        }

        private void multiBankExplorerMainFrm_Activated(Object sender, EventArgs e)
        {
            if (MbeApp.multimediaDataLoader.ImageAlreadyLoadedActivating)
            {
                MbeApp.multimediaDataLoader.ImageAlreadyLoadedActivating = false;
            }
        }

        private void mainSplitContainer_SplitterMoved(Object sender, SplitterEventArgs e)
        {
        }

        /// <summary>
        /// Handles clicks in mBETree's HTML view. The clicked element must have an Id. The element
        /// four levels above it carries the FullPath of a searchTreeView node in its Id. An element
        /// with an Id but fewer than four ancestors leaves both ids empty, so only the cursor is
        /// reset.
        /// </summary>
        private void htmlBrowserDoc_Click(Object sender, HtmlElementEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if (historyBox != null && historyBox.Visible)
            {
                historyBox.Close();
            }
            String nodeId = String.Empty, elementIDFull = String.Empty;
            if (mBETree.ElementHTML.Id != null)
            {
                if (mBETree.ElementHTML.Parent != null &&
                    mBETree.ElementHTML.Parent.Parent != null &&
                    mBETree.ElementHTML.Parent.Parent.Parent != null &&
                    mBETree.ElementHTML.Parent.Parent.Parent.Parent != null)
                {
                    if (mBETree.ElementHTML.Parent.Parent.Parent.Parent.Id != null)
                    {
                        nodeId = mBETree.ElementHTML.Parent.Parent.Parent.Parent.Id;
                        elementIDFull = mBETree.ElementHTML.Id;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
                return;
            }
            // Only element ids beginning with "t" stand for tree items. Clicks on other elements
            // just restore the cursor.
            if (elementIDFull.StartsWith("t"))
            {
                TreeNode selTreeNode = null;
                // Searches each root in order, and the first node whose FullPath matches wins.
                foreach (TreeNode treeNode in this.searchTreeView.Nodes)
                {
                    if (selTreeNode == null)
                    {
                        selTreeNode = GetNodeFromPath(treeNode, nodeId);
                    }
                }

                if (selTreeNode != null)
                {
                    TreeViewEventArgs treeArg = new TreeViewEventArgs(selTreeNode);
                    this.searchTreeView.SelectedNode = selTreeNode;
                    this.searchTreeView.SelectedNode.EnsureVisible();
                    // Called directly with a new TreeViewEventArgs, whose Action is Unknown.
                    // Assigning SelectedNode raises no event when the node was already selected,
                    // so the direct call makes a repeated click show the entry again.
                    searchTreeView_AfterSelect(this.searchTreeView, treeArg);
                    // Ids without "Open" expand the node, and ids containing "Open" collapse it. A
                    // click on a node's picture or label therefore toggles it.
                    if (elementIDFull == "tImg" ||
                        elementIDFull == "tNode" ||
                        elementIDFull == "tNodeSelect")
                    {
                        this.searchTreeView.SelectedNode.Expand();
                    }
                    if (elementIDFull == "tImgOpen" ||
                        elementIDFull == "tNodeOpen" ||
                        elementIDFull == "tNodeOpenSelect")
                    {
                        this.searchTreeView.SelectedNode.Collapse();
                    }

                }
                // Lets pending window messages from the selection and expand or collapse be
                // processed before mBETree redraws the tree.
                Application.DoEvents();
                mBETree.treeUpdate(this.searchTreeView, MbeSettings.TreeViewHeight);
            }


            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Depth-first, pre-order search comparing each node's FullPath, which joins node texts
        /// with the tree's PathSeparator (backslash by default). For example, book "A" with group
        /// "B" has path "A\B". Returns the first match, or null when nothing matches.
        /// </summary>
        private TreeNode GetNodeFromPath(TreeNode searchedNode, String nodePath)
        {
            if (nodePath == searchedNode.FullPath)
            {
                return searchedNode;
            }
            else
            {
                if (searchedNode.Nodes.Count > 0)
                {
                    foreach (TreeNode treeNode in searchedNode.Nodes)
                    {
                        TreeNode selTreeNode = GetNodeFromPath(treeNode, nodePath);
                        if (selTreeNode != null)
                        {
                            return selTreeNode;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Checks only the direct children of parentNode and returns the first whose Text equals
        /// text exactly, or null.
        /// </summary>
        private TreeNode getTreeNode(String text, TreeNode parentNode)
        {
            foreach (TreeNode node in parentNode.Nodes)
            {
                if (node.Text.Equals(text))
                {
                    return node;
                }
            }
            return null;
        }

        private String getHtmlTreeNodePath(HtmlElement element)
        {
            return element.InnerHtml;
        }

        private void DisplayData(Object sender, DataToDisplayEventArgs e)
        {
            // The formatter keeps the search result. searchTreeView_AfterSelect later indexes
            // these same lists with the number stored in each leaf's Name, so the lists and the
            // tree must come from the same result.
            MbeApp.appDataFormater.InputData = e.SearchedIndexes;
            this.searchTreeView.Nodes.Clear();
            // Groups are built in a fixed order: primary, phrase, amendment, translation, and then
            // the user-dictionary root.
            DisplayKeyword(MbeApp.appDataFormater.InputData.primaries,
                MbeSettings.KeywordsType.Primary.ToString());
            DisplayKeyword(MbeApp.appDataFormater.InputData.phrases,
                MbeSettings.KeywordsType.Phrase.ToString());
            DisplayKeyword(MbeApp.appDataFormater.InputData.amendments,
                MbeSettings.KeywordsType.Amendment.ToString());
            DisplayKeyword(MbeApp.appDataFormater.InputData.translations,
                MbeSettings.KeywordsType.Translation.ToString());
            DisplayUserKeyword(MbeApp.appDataFormater.InputData.users);

            mBETree.treeUpdate(this.searchTreeView, MbeSettings.TreeViewHeight);

        }


        /// <summary>
        /// Displays themes on start.
        /// </summary>
        private void DisplayOnStart()
        {
            // Builds the tree shown before any search. There is one root per active book, keyed by
            // its file name, and below it the illustrated themes whose BookFileName equals that
            // file's name without its folder.
            mBETree.Initialize(MbeSettings.ViewerDataDir);
            dictionaryInfoFirstTimeDisplayed = false;
            IntPtr treeHandle = this.searchTreeView.Handle; // the tree selects (AfterSelect) only once it has its window
            TreeNodeCollection nodes = this.searchTreeView.Nodes;
            foreach (Book activeBook in MbeApp.bookcase.ActiveBooks)
            {
                TreeNode themeNode = new TreeNode();
                themeNode.Name = activeBook.FileName;
                themeNode.Text = activeBook.Name;
                themeNode.ImageIndex = 0;
                foreach (IllustratedTheme illustratedTheme in illustratedThemes)
                {
                    if (Path.GetFileName(activeBook.FileName) == illustratedTheme.BookFileName)
                    {
                        // The theme's FileName becomes the child's key. searchTreeView_AfterSelect
                        // loads children whose key ends in ".xml" from the IllustratedThemes
                        // folder.
                        themeNode.Nodes.Add(illustratedTheme.FileName, illustratedTheme.Name);
                    }
                }
                nodes.Add(themeNode);
            }
            // check available dictionaries format
            String themesId = "";
            String fileFullName;
            FileInfo fileInfo;
            foreach (TreeNode node in nodes)
            {
                // Only roots whose file name is exactly 23 characters are considered. Characters
                // 13 to 18 are the same slice that searchTreeView_AfterSelect uses to name the
                // info and stylesheet files.
                if (node.Name.Length == 23)
                {
                    themesId = node.Name.Substring(13, 6);
                    // Relative to the current directory, which WriteLicenseKey and StartMenu reset
                    // to the application base folder.
                    fileFullName = "ViewerData/" + themesId + MbeApp.settings.SelectedLanguage +
                        ".xml";
                    fileInfo = new FileInfo(fileFullName);
                    if (fileInfo.Exists)
                    {
                        // Selecting the node raises AfterSelect while
                        // dictionaryInfoFirstTimeDisplayed is still false, which loads the info
                        // page. The break means only the first book with an info file for the
                        // selected language is opened. If none has one, nothing is selected.
                        this.searchTreeView.SelectedNode = node;
                        break;
                    }
                }
            }
            // From here on, selections with Action Unknown (programmatic ones) no longer reload
            // book info pages.
            dictionaryInfoFirstTimeDisplayed = true;
            mBETree.treeUpdate(this.searchTreeView, MbeSettings.TreeViewHeight);
        }

        /// <summary>
        /// Displays keywords.
        /// </summary>
        /// <param name="resultData">Result data</param>
        /// <param name="type">Keyword type</param>
        private void DisplayKeyword(ArrayList resultData, String type)
        {
            // i counts keywords across the whole list and becomes each leaf's Name, so AfterSelect
            // can map a leaf back to resultData[i]. keywordPos counts how many equal titles have
            // followed each other.
            Int32 i = 0, keywordPos = 0;
            Boolean currentKeywordIsInTree = false;

            try
            {
                // For each keyword: find the book root, find or create the group keyed by type,
                // then add a leaf, numbering repeated titles.
                foreach (Keyword keyword in resultData)
                {
                    // Only the title is compared, so every leaf with the same title as the
                    // searcher's current keyword has its group and book expanded.
                    if (MbeApp.appSearcher.CurrentKeyword != null &&
                        keyword.Title.Equals(MbeApp.appSearcher.CurrentKeyword.Title))
                    {
                        currentKeywordIsInTree = true;
                    }
                    TreeNodeCollection nodes = searchTreeView.Nodes;
                    TreeNode theme = new TreeNode();
                    TreeNode node = new TreeNode();
                    foreach (TreeNode themeNode in nodes)
                    {
                        // Book roots are matched by file name. The group under a root is found by
                        // the type name used as its key, which makes the method callable once per
                        // type on the same tree.
                        if (themeNode.Name == keyword.KeywordBook.FileName)
                        {
                            theme = themeNode;
                            TreeNode[] found = theme.Nodes.Find(type, false);
                            if (found.Length > 0)
                            {
                                node = found[0];
                            }
                            else
                            {
                                if (type == MbeSettings.KeywordsType.Primary.ToString())
                                {
                                    node = theme.Nodes.Add(type, DynamicTexts.dtTreeViewPrimaryResults);
                                }
                                if (type == MbeSettings.KeywordsType.Phrase.ToString())
                                {
                                    node = theme.Nodes.Add(type, DynamicTexts.dtTreeViewPhraseResults);
                                }
                                if (type == MbeSettings.KeywordsType.Amendment.ToString())
                                {
                                    node = theme.Nodes.Add(type, DynamicTexts.dtTreeViewAmendmentResults);
                                }
                                if (type == MbeSettings.KeywordsType.Translation.ToString())
                                {
                                    node = theme.Nodes.Add(type, DynamicTexts.dtTreeViewTranslationResults);
                                }
                                // Image 2 is the collapsed-folder icon that
                                // searchTreeView_BeforeCollapse also gives to nodes that are not
                                // book roots.
                                node.ImageIndex = 2;
                            }
                        }
                    }
                    // The book has no root yet, so the blank node created above is filled in,
                    // given its group and added. A new book restarts the duplicate counter.
                    if (nodes.Count == 0 || nodes.IndexOfKey(keyword.KeywordBook.FileName) == -1)
                    {
                        theme.Name = keyword.KeywordBook.FileName;
                        theme.Text = keyword.KeywordBook.Name;
                        theme.ImageIndex = 0;
                        if (type == MbeSettings.KeywordsType.Primary.ToString())
                        {
                            node = theme.Nodes.Add(type, DynamicTexts.dtTreeViewPrimaryResults);
                        }
                        if (type == MbeSettings.KeywordsType.Phrase.ToString())
                        {
                            node = theme.Nodes.Add(type, DynamicTexts.dtTreeViewPhraseResults);
                        }
                        if (type == MbeSettings.KeywordsType.Amendment.ToString())
                        {
                            node = theme.Nodes.Add(type, DynamicTexts.dtTreeViewAmendmentResults);
                        }
                        if (type == MbeSettings.KeywordsType.Translation.ToString())
                        {
                            node = theme.Nodes.Add(type, DynamicTexts.dtTreeViewTranslationResults);
                        }
                        node.ImageIndex = 2;
                        nodes.Add(theme);
                        keywordPos = 0;
                    }
                    // Numbers consecutive equal titles. For titles "run", "run", "run": the first
                    // is added as "run". The second renames it to "run (1)" and adds "run (2)".
                    // The third sees "run (2)" last and adds "run (3)". Equal titles that are not
                    // next to each other are not numbered.
                    if (node.Nodes.Count > 0 &&
                        (String.Compare(node.Nodes[node.Nodes.Count - 1].Text,
                        keyword.Title) == 0 ||
                        String.Compare(node.Nodes[node.Nodes.Count - 1].Text,
                        keyword.Title + " (" + (keywordPos + 1).ToString(System.Globalization.CultureInfo.CurrentCulture) + ")") == 0))
                    {

                        if (String.Compare(node.Nodes[node.Nodes.Count - 1].Text,
                            keyword.Title) == 0)
                        {
                            node.Nodes[node.Nodes.Count - 1].Text =
                                node.Nodes[node.Nodes.Count - 1].Text + " (" + (keywordPos + 1).ToString(System.Globalization.CultureInfo.CurrentCulture) + ")";
                        }
                        node.Nodes.Add(i.ToString(System.Globalization.CultureInfo.CurrentCulture),
                            keyword.Title + " (" + (keywordPos + 2).ToString(System.Globalization.CultureInfo.CurrentCulture) + ")");
                        keywordPos++;
                    }
                    else
                    {
                        node.Nodes.Add(i.ToString(System.Globalization.CultureInfo.CurrentCulture),
                            keyword.Title);
                        keywordPos = 0;
                    }
                    i++;
                    if (currentKeywordIsInTree)
                    {
                        // Expands the group and the book of the leaf matching the current keyword,
                        // so the entry on screen stays visible in the new tree.
                        node.Expand();
                        theme.Expand();
                    }
                    currentKeywordIsInTree = false;
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Places all user-dictionary results under a single root keyed by KeywordsType.User. Below
        /// it is one node per book, then one leaf per keyword, with numbering of consecutive equal
        /// Index texts as in DisplayKeyword. The root is created only when there is at least one
        /// result.
        /// </summary>
        private void DisplayUserKeyword(ArrayList resultData)
        {
            Int32 i = 0, keywordPos = 0;

            //init root nodes for all parts
            TreeNodeCollection users = searchTreeView.Nodes;
            TreeNode[] found = users.Find(MbeSettings.KeywordsType.User.ToString(), false);
            TreeNode userTreeNode = new TreeNode();
            if (resultData.Count > 0)
            {
                if (found.Length == 0)
                {
                    users.Add(MbeSettings.KeywordsType.User.ToString(), DynamicTexts.dtTreeViewUserDictionaries);
                    found = users.Find(MbeSettings.KeywordsType.User.ToString(), false);
                }
                // The root found or just created gets the folder icon, image 2.
                userTreeNode = found[0];
                userTreeNode.ImageIndex = 2;
                foreach (UserKeyword userKeyword in resultData)
                {
                    TreeNodeCollection nodes = userTreeNode.Nodes;
                    TreeNode node = new TreeNode();
                    foreach (TreeNode theme in nodes)
                    {
                        if (theme.Name == userKeyword.KeywordBook.FileName)
                        {
                            node = theme;
                        }
                    }
                    if (nodes.Count == 0 || nodes.IndexOfKey(userKeyword.KeywordBook.FileName) == -1)
                    {
                        node.Name = userKeyword.KeywordBook.FileName;
                        node.Text = userKeyword.KeywordBook.Name;
                        node.ImageIndex = 0;
                        nodes.Add(node);
                        keywordPos = 0;
                    }
                    if (node.Nodes.Count > 0 &&
                        (String.Compare(node.Nodes[node.Nodes.Count - 1].Text,
                        userKeyword.Index) == 0 ||
                        String.Compare(node.Nodes[node.Nodes.Count - 1].Text,
                        userKeyword.Index + " (" + (keywordPos + 1).ToString(System.Globalization.CultureInfo.CurrentCulture) + ")") == 0))
                    {

                        if (String.Compare(node.Nodes[node.Nodes.Count - 1].Text,
                            userKeyword.Index) == 0)
                        {
                            node.Nodes[node.Nodes.Count - 1].Text =
                                node.Nodes[node.Nodes.Count - 1].Text + " (" + (keywordPos + 1).ToString(System.Globalization.CultureInfo.CurrentCulture) + ")";
                        }
                        node.Nodes.Add(i.ToString(System.Globalization.CultureInfo.CurrentCulture),
                            userKeyword.Index + " (" + (keywordPos + 2).ToString(System.Globalization.CultureInfo.CurrentCulture) + ")");
                        keywordPos++;
                    }
                    else
                    {
                        node.Nodes.Add(i.ToString(System.Globalization.CultureInfo.CurrentCulture),
                            userKeyword.Index);
                        keywordPos = 0;
                    }
                    i++;
                    // The user root is expanded only when it is the only root, that is when no
                    // dictionary results were shown. Its book node is expanded too when there is
                    // just one book.
                    if (users.Count == 1)
                    {
                        if (nodes.Count == 1)
                        {
                            nodes[0].Expand();
                        }
                        users[0].Expand();
                    }
                }
            }
        }

        private void SearchRun(String text)
        {
            // BeginInvoke runs AsynSearch on a thread-pool thread and returns at once. The UI is
            // not blocked, and results return through the searcher's events subscribed in the
            // constructor.
            SearchInformer searcher = new SearchInformer(AsynSearch);
            searcher.BeginInvoke(text, null, null);
        }

        private void AsynSearch(String text)
        {
            // Passes the form to the searcher along with the text.
            MbeApp.appSearcher.Search(text, this);
        }

        private void searchSearchComboBox_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Only Enter with text that is still non-empty after trimming starts a search. Other
            // keys are left to the combo box.
            if (e.KeyChar == '\r' && !String.IsNullOrEmpty(
                 searchSearchComboBox.Text.Trim(MbeSettings.GetNotNeededChars())))
            {
                String text = searchSearchComboBox.Text.Trim(MbeSettings.GetNotNeededChars());
                // New terms go to the top of the drop-down list, and terms already in it are not
                // added again.
                if (!searchSearchComboBox.Items.Contains(text))
                {
                    searchSearchComboBox.Items.Insert(0, text);
                }
                // Marking the key handled stops the combo box from processing Enter itself.
                e.Handled = true;
                searchSearchComboBox.Select();
                CloseMedia();
                searchTreeView.Nodes.Clear();
                SearchRun(text);
                // Selecting all the text lets the next keystroke replace the old term.
                searchSearchComboBox.SelectAll();
            }
        }

        private void searchSearchBtn_Click(Object sender, EventArgs e)
        {
            // Same steps as pressing Enter in the combo box, without selecting the text
            // afterwards.
            if (!String.IsNullOrEmpty(
                 searchSearchComboBox.Text.Trim(MbeSettings.GetNotNeededChars())))
            {
                String text = searchSearchComboBox.Text.Trim(MbeSettings.GetNotNeededChars());
                if (!searchSearchComboBox.Items.Contains(text))
                {
                    searchSearchComboBox.Items.Insert(0, text);
                }
                searchSearchComboBox.Select();
                CloseMedia();
                searchTreeView.Nodes.Clear();
                SearchRun(text);
            }
        }

        private void searchSearchComboBox_MouseWheel(Object sender, MouseEventArgs e)
        {
            wheelInSearchComboBox = true;
        }

        private void searchSearchComboBox_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // A change caused by the wheel only clears the flag. A change from picking an item
            // searches its text without trimming it.
            if (!wheelInSearchComboBox)
            {
                if (!String.IsNullOrEmpty(searchSearchComboBox.Text))
                {
                    CloseMedia();
                    searchTreeView.Nodes.Clear();
                    SearchRun(searchSearchComboBox.Text);
                }
            }
            else
            {
                wheelInSearchComboBox = false;
            }
        }

        private void searchTreeView_BeforeExpand(Object sender, TreeViewCancelEventArgs e)
        {
            // Book roots, whose name is an active book's file name, get the open-book image 1.
            // Every other node gets the open-folder image 3.
            Boolean activeBooksTheme = false;
            foreach (Book book in MbeApp.bookcase.ActiveBooks)
            {
                if (e.Node.Name.Equals(book.FileName))
                {
                    // active books tree node
                    e.Node.ImageIndex = 1;
                    activeBooksTheme = true;
                }
            }
            if (!activeBooksTheme)
            {
                e.Node.ImageIndex = 3;
            }
        }

        private void searchTreeView_BeforeCollapse(Object sender, TreeViewCancelEventArgs e)
        {
            // Mirror of BeforeExpand: image 0 for book roots and image 2 for other nodes.
            Boolean activeBooksTheme = false;
            foreach (Book book in MbeApp.bookcase.ActiveBooks)
            {
                if (e.Node.Name.Equals(book.FileName))
                {
                    // active books
                    e.Node.ImageIndex = 0;
                    activeBooksTheme = true;
                }
            }
            if (!activeBooksTheme)
            {
                e.Node.ImageIndex = 2;
            }
        }

        private void searchTreeView_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            // Decides what to show from the node's level. Level 2 is a result leaf, level 1 is an
            // illustrated theme under a book, and level 0 is a book root whose info page may be
            // shown. The first level-2 block sets the searcher's current keyword and the last
            // block displays it, so the two must stay in this order.
            CloseMedia();
            TreeNode selectedNode = searchTreeView.SelectedNode;
            // Image 5 is used for whichever node is selected.
            selectedNode.SelectedImageIndex = 5;
            if (selectedNode.Level == 2)
            {
                // The parent's key says which result list the leaf came from. The leaf's Name is
                // its index in that list, written by DisplayKeyword. Exactly one of the searcher's
                // current keyword and current user keyword is set, and the other is cleared.
                if (selectedNode.Parent.Name == MbeSettings.KeywordsType.Primary.ToString())
                {
                    MbeApp.appSearcher.CurrentUserKeyword = null;
                    Int32 primaryListIndex = Convert.ToInt32(
                        selectedNode.Name, System.Globalization.CultureInfo.CurrentCulture);
                    MbeApp.appSearcher.CurrentKeyword =
                        (Keyword)MbeApp.appDataFormater.InputData.primaries[primaryListIndex];
                }
                if (selectedNode.Parent.Name == MbeSettings.KeywordsType.Phrase.ToString())
                {
                    // For phrase and amendment leaves the page load counts as a refresh, so
                    // dataDisplayWebBrowser_DocumentCompleted skips pronunciation playback.
                    MbeApp.settings.IsRefreshOnly = true;
                    MbeApp.appSearcher.CurrentUserKeyword = null;
                    Int32 phraseListIndex = Convert.ToInt32(
                        selectedNode.Name, System.Globalization.CultureInfo.CurrentCulture);
                    MbeApp.appSearcher.CurrentKeyword =
                        (Keyword)MbeApp.appDataFormater.InputData.phrases[phraseListIndex];
                }
                if (selectedNode.Parent.Name == MbeSettings.KeywordsType.Amendment.ToString())
                {
                    MbeApp.settings.IsRefreshOnly = true;
                    MbeApp.appSearcher.CurrentUserKeyword = null;
                    Int32 amendmentListIndex = Convert.ToInt32(
                        selectedNode.Name, System.Globalization.CultureInfo.CurrentCulture);
                    MbeApp.appSearcher.CurrentKeyword =
                        (Keyword)MbeApp.appDataFormater.InputData.amendments[amendmentListIndex];
                }
                if (selectedNode.Parent.Name == MbeSettings.KeywordsType.Translation.ToString())
                {
                    MbeApp.appSearcher.CurrentUserKeyword = null;
                    Int32 translationListIndex = Convert.ToInt32(
                        selectedNode.Name, System.Globalization.CultureInfo.CurrentCulture);
                    MbeApp.appSearcher.CurrentKeyword =
                        (Keyword)MbeApp.appDataFormater.InputData.translations[translationListIndex];
                }
                // User leaves sit under a book node whose parent is the user root, so the
                // grandparent is checked instead.
                if (selectedNode.Parent.Parent.Name == MbeSettings.KeywordsType.User.ToString())
                {
                    MbeApp.appSearcher.CurrentKeyword = null;
                    Int32 userlistIndex = Convert.ToInt32(
                        selectedNode.Name, System.Globalization.CultureInfo.CurrentCulture);
                    MbeApp.appSearcher.CurrentUserKeyword =
                        (UserKeyword)MbeApp.appDataFormater.InputData.users[userlistIndex];
                }
            }
            if (selectedNode.Level == 1)
            {
                String selectedTheme = selectedNode.Name;
                // Only level-1 nodes whose key ends in ".xml" are illustrated themes. Result group
                // nodes at this level show nothing.
                if (selectedTheme.Substring(selectedTheme.Length - 4) == ".xml")
                {
                    String illThemeCode = "<html><head><head/><body>";
                    String illThemeMapCode = "<map name=\"VIDI\">";
                    String illThemeImageCode = "";
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        // Builds a page holding the theme's image and an image map. An
                        // XmlException leaves both empty, so only the bare page shell is loaded.
                        doc.Load("IllustratedThemes/" + selectedTheme);
                        XmlNode imgnode = doc.GetElementsByTagName("image")[0];
                        String imgname = Environment.CurrentDirectory + "/IllustratedThemes/"
                            + imgnode.Attributes.GetNamedItem("name").Value;
                        String imgwidth = imgnode.Attributes.GetNamedItem("width").Value;
                        String imgheight = imgnode.Attributes.GetNamedItem("height").Value;
                        illThemeImageCode = "<img src=\"" + imgname + "\" usemap=\"#VIDI\" width=\"" + imgwidth + "\" " +
                            "height=\"" + imgheight +
                            "\" style=\"border:0px;margin:0px;padding:0px;\">";
                        XmlNodeList itemlist = doc.GetElementsByTagName("item");
                        foreach (XmlNode item in itemlist)
                        {
                            // Area coordinates are corners, so width and height are added to the
                            // position. For example, x=10, y=20, width=30, height=40 gives coords
                            // "10,20,40,60".
                            Int32 x = Int32.Parse(item.Attributes.GetNamedItem("x").Value);
                            Int32 y = Int32.Parse(item.Attributes.GetNamedItem("y").Value);
                            Int32 width = x + Int32.Parse(item.Attributes.GetNamedItem("width").Value);
                            Int32 height = y + Int32.Parse(item.Attributes.GetNamedItem("height").Value);
                            String data = item.InnerText;
                            String illThemeMapNode =
                                "<area id=\"VIDI\" book=\"EnCs60.mbb\" file=\"" + data +
                                "\" shape=\"rect\" coords=\"" + x + "," +
                                y + "," + width + "," + height + "\">";
                            illThemeMapCode += illThemeMapNode;
                        }
                        illThemeMapCode += "</map>";
                    }
                    catch (XmlException)
                    {
                        // throw away, no illustrated theme information is needed
                    }
                    illThemeCode += illThemeMapCode;
                    illThemeCode += illThemeImageCode;
                    illThemeCode += "</body></html>";
                    if (!String.IsNullOrEmpty(illThemeCode))
                    {
                        PageLoad(illThemeCode);
                    }
                }
            }

            // Book roots with a 23-character name show their info page only for a user selection
            // or during DisplayOnStart (see dictionaryInfoFirstTimeDisplayed).
            if (selectedNode.Level == 0 && selectedNode.Name.Length == 23)
            {
                if (e.Action != TreeViewAction.Unknown || dictionaryInfoFirstTimeDisplayed == false)
                {
                    // get ThemesID from book file name
                    String themesId = selectedNode.Name.Substring(13, 6);

                    // load stylesheet file
                    MbeApp.xslStylesheet.LoadXslStylesheet(themesId + ".xsl");

                    // prepare whole g2g panel for reload and input data
                    panelsToolStripMenuItem.Enabled = false;
                    // A left-block width of exactly 100 in the book's stylesheet means the right
                    // block is off.
                    if (MbeApp.xslStylesheet.ExplorerLeftBlockWidth == 100)
                    {
                        MbeApp.settings.DisplayRightBlock = false;
                    }
                    else
                    {
                        MbeApp.settings.DisplayRightBlock = true;
                    }
                    // The original width and flag are kept so they can be restored after the info
                    // page is rendered.
                    Byte originalWidth = MbeApp.xslStylesheet.ExplorerLeftBlockWidth;
                    Boolean originalDisplayRightBlock = MbeApp.settings.DisplayRightBlock;
                    // Forces the left block to width 100 and saves the stylesheet, so the info
                    // page is rendered full width with the right block hidden. This width is
                    // written to the stylesheet file and restored after the page is built.
                    MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle =
                        XSLStylesheet.ReplaceOrAddWidth(
                        MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle, ((Byte)100).ToString(System.Globalization.CultureInfo.CurrentCulture));
                    MbeApp.xslStylesheet.SaveStylesheets(themesId + ".xsl");
                    MbeApp.settings.DisplayRightBlock = false;

                    // show themes info
                    String fileName = "ViewerData/" + themesId +
                            MbeApp.settings.SelectedLanguage + ".xml";
                    FileInfo fileInfo = new FileInfo(fileName);
                    if (fileInfo.Exists)
                    {
                        // Lines are joined without line breaks before the XSL conversion.
                        FileStream xmlFileStream = new FileStream(fileName,
                            FileMode.Open, FileAccess.Read);
                        StreamReader xmlFileStreamReader = new StreamReader(xmlFileStream);
                        StringBuilder xmlStringBuilder = new StringBuilder();
                        String xmlLine = "";
                        while ((xmlLine = xmlFileStreamReader.ReadLine()) != null)
                        {
                            xmlStringBuilder.Append(xmlLine);
                        }
                        xmlFileStreamReader.Close();
                        xmlFileStream.Close();
                        fileInfo = new FileInfo(MbeSettings.SettingsDir + themesId + ".xsl");
                        String dictionaryHtml = null;
                        // If the stylesheet file is missing, no conversion is done and PageLoad
                        // receives null.
                        if (fileInfo.Exists)
                        {
                            dictionaryHtml = DataFormater.ConvertToHtml(xmlStringBuilder.ToString(),
                                MbeSettings.SettingsDir + themesId + ".xsl");
                        }
                        PageLoad(dictionaryHtml);
                    }
                    else
                    {
                        // When no info file exists for the selected language, the "cs" file is
                        // tried, using the same steps.
                        fileName = "ViewerData/" + themesId + "cs.xml";
                        fileInfo = new FileInfo(fileName);
                        if (fileInfo.Exists)
                        {
                            FileStream xmlFileStream = new FileStream(fileName,
                                FileMode.Open, FileAccess.Read);
                            StreamReader xmlFileStreamReader = new StreamReader(xmlFileStream);
                            StringBuilder xmlStringBuilder = new StringBuilder();
                            String xmlLine = "";
                            while ((xmlLine = xmlFileStreamReader.ReadLine()) != null)
                            {
                                xmlStringBuilder.Append(xmlLine);
                            }
                            xmlFileStreamReader.Close();
                            xmlFileStream.Close();
                            fileInfo = new FileInfo(MbeSettings.SettingsDir + themesId + ".xsl");
                            String dictionaryHtml = null;
                            if (fileInfo.Exists)
                            {
                                dictionaryHtml = DataFormater.ConvertToHtml(xmlStringBuilder.ToString(),
                                    MbeSettings.SettingsDir + themesId + ".xsl");
                            }
                            PageLoad(dictionaryHtml);
                        }
                    }
                    // allow width changes and return back the original values
                    MbeApp.settings.DisplayRightBlock = originalDisplayRightBlock;
                    panelsToolStripMenuItem.Enabled = true;
                    MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle =
                        XSLStylesheet.ReplaceOrAddWidth(MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle,
                        originalWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
                    MbeApp.xslStylesheet.SaveStylesheets(themesId + ".xsl");
                }
            }
            // Displays the keyword set above. Phrase, amendment and translation leaves pass a tag
            // and the leaf's own text, which may include a " (n)" suffix, as the text to mark.
            if (selectedNode.Level == 2)
            {
                if (selectedNode.Parent.Name == MbeSettings.KeywordsType.Primary.ToString())
                {
                    DataVisualization(MbeApp.appSearcher.CurrentKeyword, null, null);
                }
                if (selectedNode.Parent.Name == MbeSettings.KeywordsType.Phrase.ToString())
                {
                    DataVisualization(MbeApp.appSearcher.CurrentKeyword, "F", selectedNode.Text);
                }
                if (selectedNode.Parent.Name == MbeSettings.KeywordsType.Amendment.ToString())
                {
                    DataVisualization(MbeApp.appSearcher.CurrentKeyword, "TI", selectedNode.Text);
                }
                if (selectedNode.Parent.Name == MbeSettings.KeywordsType.Translation.ToString())
                {
                    // A translation leaf whose text equals the searcher's displayed primary
                    // keyword is marked with "P". Any other translation leaf uses "TI", like
                    // amendments.
                    if (MbeApp.appSearcher.DisplayedKeywordPrimary == selectedNode.Text)
                    {
                        DataVisualization(MbeApp.appSearcher.CurrentKeyword, "P", selectedNode.Text);
                    }
                    else
                    {
                        DataVisualization(MbeApp.appSearcher.CurrentKeyword, "TI", selectedNode.Text);
                    }
                }
                if (selectedNode.Parent.Parent.Name == MbeSettings.KeywordsType.User.ToString())
                {
                    DataVisualization(MbeApp.appSearcher.CurrentUserKeyword);
                }
            }
        }

        private void searchTreeView_ItemDrag(Object sender, ItemDragEventArgs e)
        {
            // Only left-button drags of result leaves (level 2) start a copy drag, with the
            // TreeNode itself as the data.
            if (e.Button == MouseButtons.Left)
            {
                TreeNode item = (TreeNode)e.Item;
                if (item.Level == 2)
                {
                    DoDragDrop(item, DragDropEffects.Copy);
                }
            }
        }

        private void searchTreeView_DragEnter(Object sender, DragEventArgs e)
        {
            // Accepts whatever effect the source allows.
            e.Effect = e.AllowedEffect;
        }

        private void searchTreeView_DragOver(Object sender, DragEventArgs e)
        {
            // Drag coordinates are in screen space, so they are converted before hit-testing.
            // Selecting the node under the pointer raises AfterSelect, so dragging over leaves
            // displays them.
            Point p = searchTreeView.PointToClient(new Point(e.X, e.Y));
            searchTreeView.SelectedNode = searchTreeView.GetNodeAt(p);
        }

        private void TreeToReferesh(Object sender, EventArgs e)
        {
            // Raised by the settings window. It re-applies the saved font size the same way Load
            // does, then redraws mBETree.
            Font font = new Font(this.searchTreeView.Font.FontFamily, MbeApp.settings.TreeFntSize);
            this.searchTreeView.Font = font;
            this.searchTreeView.Refresh();
            mBETree.treeUpdate(this.searchTreeView, MbeSettings.TreeViewHeight);
        }

        private void multiBankExplorerMainFrm_KeyPress(Object sender, KeyPressEventArgs e)
        {
        }

        private void DataToVisualize(Object sender, DataToVisualizeEventArgs e)
        {
            // Any open media is closed before another entry is shown. This handler serves the
            // searcher, the HTML parser and the settings window.
            CloseMedia();
            DataVisualization(e.VisualizedKeyword, e.MarkedTextTag, e.MarkedText);
        }

        private void UserDataToVisualize(Object sender, UserDataToVisualizeEventArgs e)
        {
            CloseMedia();
            DataVisualization(e.VisualizedKeyword);
        }

        private void DataVisualization(Keyword keyword, String markedTextTag, String markedText)
        {
            // Records the keyword in history unless the call comes from history navigation, which
            // cleared newKeyword for exactly one call.
            if (newKeyword)
            {
                WriteKeywordToHistory(keyword);
            }
            else
            {
                newKeyword = true;
            }
            // A null or empty result leaves the current page as it is.
            String dictionaryHtml = AppDataFormater.DataToXml(keyword, markedTextTag, markedText);
            if (!String.IsNullOrEmpty(dictionaryHtml))
            {
                PageLoad(dictionaryHtml);
            }
        }

        private void DataVisualization(UserKeyword keyword)
        {
            // Same flow as the dictionary overload, using UserDataToXml and the user-keyword
            // history.
            if (newKeyword)
            {
                WriteKeywordToHistory(keyword);
            }
            else
            {
                newKeyword = true;
            }
            String dictionaryHtml = AppDataFormater.UserDataToXml(keyword);
            if (!String.IsNullOrEmpty(dictionaryHtml))
            {
                PageLoad(dictionaryHtml);
            }
        }

        private void WriteKeywordToHistory(Keyword keyword)
        {
            // Any recorded entry enables both history buttons, which Ctrl+Left and Ctrl+Right also
            // check.
            historyBackToolStripSplitBtn.Enabled = true;
            historyForwardToolStripSplitBtn.Enabled = true;

            Keyword temp = null;
            // Looks for an earlier entry with the same IndexPos. If several match, the last one in
            // the list is used.
            foreach (Object historyItem in MbeApp.history.HistoryBackList)
            {
                if (historyItem is Keyword)
                {
                    Keyword tempKeyword = (Keyword)historyItem;
                    if (tempKeyword.IndexPos == keyword.IndexPos)
                    {
                        temp = tempKeyword;
                    }
                }
            }
            // A new entry drops the oldest item (the end of the list) once the list holds
            // MbeSettings.HistoryMax items. A revisited entry is moved instead. Example: back list
            // [C,B,A]; showing B gives [B,C,A]; with HistoryMax 3, showing D gives [D,C,B].
            if (temp == null)
            {
                if (MbeApp.history.HistoryBackList.Count == MbeSettings.HistoryMax)
                {
                    MbeApp.history.HistoryBackList.RemoveAt(MbeApp.history.HistoryBackList.Count - 1);
                }
            }
            else
            {
                MbeApp.history.HistoryBackList.Remove(temp);
            }

            MbeApp.history.HistoryBackList.Insert(0, keyword);
            // Showing a new entry discards the forward list, as in browser history.
            MbeApp.history.HistoryForwardList.Clear();
        }

        private void WriteKeywordToHistory(UserKeyword keyword)
        {
            historyBackToolStripSplitBtn.Enabled = true;
            historyForwardToolStripSplitBtn.Enabled = true;

            // Same scheme as the dictionary overload, with user keywords matched by Index and only
            // other user keywords compared.
            UserKeyword temp = null;
            foreach (Object historyItem in MbeApp.history.HistoryBackList)
            {
                if (historyItem is UserKeyword)
                {
                    UserKeyword tempKeyword = (UserKeyword)historyItem;
                    if (tempKeyword.Index == keyword.Index)
                    {
                        temp = tempKeyword;
                    }
                }
            }
            if (temp == null)
            {
                if (MbeApp.history.HistoryBackList.Count == MbeSettings.HistoryMax)
                {
                    MbeApp.history.HistoryBackList.RemoveAt(MbeApp.history.HistoryBackList.Count - 1);
                }
            }
            else
            {
                MbeApp.history.HistoryBackList.Remove(temp);
            }

            MbeApp.history.HistoryBackList.Insert(0, keyword);
            MbeApp.history.HistoryForwardList.Clear();
        }

        private void PageLoad(String html)
        {
            // Setting DocumentText loads the markup asynchronously.
            // dataDisplayWebBrowser_DocumentCompleted runs when loading finishes.
            dataDisplayWebBrowser.DocumentText = html;
        }

        /// <summary>
        /// Refreshes the page.
        /// </summary>
        private void RefreshPage()
        {
            // Marks the reload as a refresh so no pronunciation plays. Both current keywords are
            // checked on their own. The redisplay goes through DataVisualization and therefore
            // through the history write as well.
            MbeApp.settings.IsRefreshOnly = true;
            if (MbeApp.appSearcher.CurrentKeyword != null)
            {
                DataVisualization(MbeApp.appSearcher.CurrentKeyword, null, null);
            }
            if (MbeApp.appSearcher.CurrentUserKeyword != null)
            {
                DataVisualization(MbeApp.appSearcher.CurrentUserKeyword);
            }
        }

        private void htmlDoc_Click(Object sender, HtmlElementEventArgs e)
        {
            // A click in the page closes the history popup first.
            if (historyBox != null && historyBox.Visible)
            {
                historyBox.Close();
            }
            // The element under the click is handed to the HTML parser. Its DataToVisualize event,
            // subscribed in the constructor, is how a new entry reaches this form.
            HtmlElement element =
                dataDisplayWebBrowser.Document.GetElementFromPoint(e.ClientMousePosition);
            MbeApp.appHtmlParser.ElementSelectReaction(element);
        }

        private void htmlDoc_MouseOver(Object sender, HtmlElementEventArgs e)
        {
            // Hover reactions are handled by a static parser method, so no parser state is
            // involved.
            HtmlElement element =
                dataDisplayWebBrowser.Document.GetElementFromPoint(e.ClientMousePosition);
            AppHtmlParser.ElementOverReaction(element);
        }

        private void bookcaseToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Only one bookcase window is kept. An owned one is activated, otherwise a new one is
            // shown with this form as owner so the next search finds it.
            // ChildToolWindowFormClosing clears the check mark.
            Boolean found = false;
            foreach (Form ownedForm in OwnedForms)
            {
                if (ownedForm is BookcaseToolWindow)
                {
                    ownedForm.Activate();
                    found = true;
                }
            }
            if (!found)
            {
                BookcaseToolWindow bookcaseToolWindow =
                    new BookcaseToolWindow();
                bookcaseToolWindow.Show(this);
            }
            bookcaseToolStripMenuItem.Checked = true;
        }

        private void bookcaseToolStripButton_Click(Object sender, EventArgs e)
        {
            // The toolbar variant also shows the pressed image of the bookcase picture button,
            // which is wired to this handler as well.
            pictureBoxBooks.Image = RalsaVel.Properties.Resources.btn_knihovna_down;
            Boolean found = false;
            foreach (Form ownedForm in OwnedForms)
            {
                if (ownedForm is BookcaseToolWindow)
                {
                    ownedForm.Activate();
                    found = true;
                }
            }
            if (!found)
            {
                BookcaseToolWindow bookcaseToolWindow = new BookcaseToolWindow();
                bookcaseToolWindow.Show(this);
            }
            bookcaseToolStripMenuItem.Checked = true;
        }

        private void userDictionariesToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Same single-window scheme as the bookcase, for user dictionaries.
            Boolean found = false;
            foreach (Form ownedForm in OwnedForms)
            {
                if (ownedForm is UserDictionariesToolWindow)
                {
                    ownedForm.Activate();
                    found = true;
                }
            }
            if (!found)
            {
                UserDictionariesToolWindow userDictionariesToolWindow =
                    new UserDictionariesToolWindow();
                userDictionariesToolWindow.Show(this);
            }
            userDictionariesToolStripMenuItem.Checked = true;
        }

        private void pictureBoxUserDictionaries_Click(Object sender, EventArgs e)
        {
            // Shared by the toolbar button and the user-dictionary picture button. Otherwise the
            // same as userDictionariesToolStripMenuItem_Click.
            Boolean found = false;
            foreach (Form ownedForm in OwnedForms)
            {
                if (ownedForm is UserDictionariesToolWindow)
                {
                    ownedForm.Activate();
                    found = true;
                }
            }
            if (!found)
            {
                UserDictionariesToolWindow userDictionariesToolWindow =
                    new UserDictionariesToolWindow();
                userDictionariesToolWindow.Show(this);
            }
            userDictionariesToolStripMenuItem.Checked = true;
        }

        private void applicationSettingsToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // The settings window receives the X position of the page panel. Its visualize events
            // are subscribed only when a new window is created, so an activated window keeps its
            // existing subscriptions.
            Boolean found = false;
            foreach (Form ownedForm in OwnedForms)
            {
                if (ownedForm is SettingsToolWindow)
                {
                    ownedForm.Activate();
                    found = true;
                }
            }
            if (!found)
            {
                SettingsToolWindow settingsToolWindow =
                      new SettingsToolWindow(dataDisplayWebBrowser.Parent.Location.X);
                settingsToolWindow.Show(this);
                settingsToolWindow.DataToVisualize +=
                    new EventHandler<DataToVisualizeEventArgs>(DataToVisualize);
                settingsToolWindow.UserDataToVisualize +=
                    new EventHandler<UserDataToVisualizeEventArgs>(UserDataToVisualize);
            }
        }

        private void themesToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Same single-window scheme, for themes. It is also wired to the theme picture button.
            Boolean found = false;
            foreach (Form ownedForm in OwnedForms)
            {
                if (ownedForm is ThemesToolWindow)
                {
                    ownedForm.Activate();
                    found = true;
                }
            }
            if (!found)
            {
                ThemesToolWindow themesToolWindow = new ThemesToolWindow();
                themesToolWindow.Show(this);
            }
            themesToolStripMenuItem.Checked = true;
        }

        private void themesToolStripButton_Click(Object sender, EventArgs e)
        {
            // Duplicate of themesToolStripMenuItem_Click for the toolbar button.
            Boolean found = false;
            foreach (Form ownedForm in OwnedForms)
            {
                if (ownedForm is ThemesToolWindow)
                {
                    ownedForm.Activate();
                    found = true;
                }
            }
            if (!found)
            {
                ThemesToolWindow themesToolWindow = new ThemesToolWindow();
                themesToolWindow.Show(this);
            }
            themesToolStripMenuItem.Checked = true;
        }

        private void oneLanguageToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // The clicked button's Name is the language id set in InitializeSettings. Settings are
            // saved before Application.Restart so that the new process starts with the chosen
            // language.
            MbeApp.settings.SelectedLanguage = ((ToolStripButton)sender).Name;
            MbeApp.settings.SaveSettings();
            Application.Restart();
        }

        private void exitToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        private void restoreDefaultsToolStripMenuItem_Click(Object sender, EventArgs e)
        {
        }

        private void ChildToolWindowFormClosing(Object sender, EventArgs e)
        {
            // Each tool-window type clears its own check mark. The tests are independent, so a
            // sender matching none of them changes nothing.
            if (sender is BookcaseToolWindow)
            {
                bookcaseToolStripMenuItem.Checked = false;
            }
            if (sender is SettingsToolWindow)
            {
                settingsToolStripMenuItem.Checked = false;
            }
            if (sender is ThemesToolWindow)
            {
                themesToolStripMenuItem.Checked = false;
            }
            if (sender is UserDictionariesToolWindow)
            {
                userDictionariesToolStripMenuItem.Checked = false;
            }
        }

        private void mainMenuStrip_MouseDown(Object sender, MouseEventArgs e)
        {
            Activate();
        }

        private void aboutToolStripMenuItem_Click(Object sender, EventArgs e)
        {
        }

        private void applicationHelpToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // The current UI culture picks the help file. For example, "en" opens Help/help_en.chm
            // relative to the current directory. A Win32Exception from a missing file or handler
            // is ignored.
            String shortLanguageName = 
                System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            try
            {
                Process.Start("Help/help_" + shortLanguageName + ".chm");
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // no chm support
            }
        }

        private void searchForwardToolStripBtn_Click(Object sender, EventArgs e)
        {
            // Moves the searcher to the next entry, then shows whatever it now holds as current.
            // This handler is shared by the toolbar button, the down picture button and Ctrl+Down.
            pictureBoxDown.Image = RalsaVel.Properties.Resources.btn_listovani_az_down;
            if (MbeApp.appSearcher.CurrentKeyword != null)
            {
                MbeApp.appSearcher.FindNext();
                DataVisualization(MbeApp.appSearcher.CurrentKeyword, null, null);
            }
            if (MbeApp.appSearcher.CurrentUserKeyword != null)
            {
                MbeApp.appSearcher.FindNext();
                DataVisualization(MbeApp.appSearcher.CurrentUserKeyword);
            }
        }

        private void searchBackwardToolStripBtn_Click(Object sender, EventArgs e)
        {
            // Mirror of searchForwardToolStripBtn_Click using FindBefore. It serves the up picture
            // button and Ctrl+Up.
            pictureBoxUp.Image = RalsaVel.Properties.Resources.btn_listovani_za_down;
            if (MbeApp.appSearcher.CurrentKeyword != null)
            {
                MbeApp.appSearcher.FindBefore();
                DataVisualization(MbeApp.appSearcher.CurrentKeyword, null, null);
            }
            if (MbeApp.appSearcher.CurrentUserKeyword != null)
            {
                MbeApp.appSearcher.FindBefore();
                DataVisualization(MbeApp.appSearcher.CurrentUserKeyword);
            }
        }

        private void ImagesTWToDisplay(Object sender, EventArgs e)
        {
        }

        private void ImageTWToClose(Object sender, EventArgs e)
        {
            // Raised by the HTML parser and handled the same way as CloseMedia.
            CloseImageToolWindow();
        }

        private void CloseMedia()
        {
            CloseImageToolWindow();
        }

        private void CloseImageToolWindow()
        {
        }

        private void imagesCloseAllToolStripBtn_Click(Object sender, EventArgs e)
        {
        }

        private void imagesArrangeToGridToolStripBtn_Click(Object sender, EventArgs e)
        {
        }

        private void imagesArrangeToGridToolStripBtn_MouseEnter(Object sender, EventArgs e)
        {
            Activate();
        }

        private void imagesCloseAllToolStripBtn_MouseEnter(Object sender, EventArgs e)
        {
            Activate();
        }

        private void multibankMiniToolStripBtn_Click(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Steps back in history. The front of the back list is the entry on screen. With two or
        /// more entries it moves to the forward list and the new front is shown. Example: back
        /// [C,B,A] gives back [B,A], forward [C], and B is displayed. With a single entry, that
        /// entry is shown again.
        /// </summary>
        private void historyBackToolStripSplitBtn_ButtonClick(Object sender, EventArgs e)
        {
            pictureBoxLeft.Image = RalsaVel.Properties.Resources.btn_historie_starsi_down;
            if (MbeApp.history.HistoryBackList.Count == 0)
            {
                return;
            }
            CloseMedia();
            // Stops DataVisualization from recording the entry being revisited.
            newKeyword = false;
            if (MbeApp.history.HistoryBackList.Count > 1)
            {
                MbeApp.history.HistoryForwardList.Insert(0, MbeApp.history.HistoryBackList[0]);
                MbeApp.history.HistoryBackList.RemoveAt(0);
            }
            if (MbeApp.history.HistoryBackList[0] is Keyword)
            {
                MbeApp.appSearcher.CurrentKeyword = (Keyword)MbeApp.history.HistoryBackList[0];
                DataVisualization(MbeApp.appSearcher.CurrentKeyword, null, null);
            }
            if (MbeApp.history.HistoryBackList[0] is UserKeyword)
            {
                MbeApp.appSearcher.CurrentUserKeyword = (UserKeyword)MbeApp.history.HistoryBackList[0];
                DataVisualization(MbeApp.appSearcher.CurrentUserKeyword);
            }
        }

        /// <summary>
        /// Moves the front of the forward list back onto the back list and shows it. Continuing the
        /// example: forward [C] gives back [C,B,A], and C is displayed. An empty forward list only
        /// shows the current entry again.
        /// </summary>
        private void historyForwardToolStripSplitBtn_ButtonClick(Object sender, EventArgs e)
        {
            pictureBoxRight.Image = RalsaVel.Properties.Resources.btn_historie_mladsi_down;
            CloseMedia();
            newKeyword = false;
            if (MbeApp.history.HistoryForwardList.Count > 0)
            {
                MbeApp.history.HistoryBackList.Insert(0, MbeApp.history.HistoryForwardList[0]);
                MbeApp.history.HistoryForwardList.RemoveAt(0);
            }
            if (MbeApp.history.HistoryBackList.Count > 0)
            {
                if (MbeApp.history.HistoryBackList[0] is Keyword)
                {
                    MbeApp.appSearcher.CurrentKeyword =
                        (Keyword)MbeApp.history.HistoryBackList[0];
                    DataVisualization(MbeApp.appSearcher.CurrentKeyword, null, null);
                }
                if (MbeApp.history.HistoryBackList[0] is UserKeyword)
                {
                    MbeApp.appSearcher.CurrentUserKeyword =
                        (UserKeyword)MbeApp.history.HistoryBackList[0];
                    DataVisualization(MbeApp.appSearcher.CurrentUserKeyword);
                }
            }
        }

        /// <summary>
        /// A label in the history popup was clicked. Its word goes into the search box and the
        /// search-button handler runs, which also moves the word to the front of historyList.
        /// </summary>
        private void historyBoxControl_Click(Object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(historyBox.SelectedWord))
            {
                mbeSearchBox.TextField.Text = historyBox.SelectedWord.Trim();
                this.pictureBoxSearchButton_Click(sender, new System.EventArgs());
            }
            this.historyBox.Close();
        }

        private void addToHistory(String word)
        {
            // Puts word first, then up to four earlier words that differ from it, keeping their
            // order. Example: [b,a,c,d,e] plus "a" gives [a,b,c,d,e], and plus "f" gives
            // [f,a,b,c,d]. The old items are copied first because the list is cleared before being
            // refilled.
            if (this.historyList.Count > 0)
            {
                List<String> tempList = new List<String>();
                for (int i = 0; i < this.historyList.Count; i++)
                {
                    tempList.Add(this.historyList[i]);
                }
                this.historyList.Clear();
                this.historyList.Add(word);
                Int32 historyListToShowMax = 4;
                Int32 actualIndex = 0;
                foreach (String str in tempList)
                {
                    if (actualIndex >= historyListToShowMax)
                    {
                        break;
                    }
                    if (!str.Equals(word))
                    {
                        this.historyList.Add(str);
                        actualIndex++;
                    }
                }
            }
            else
            {
                this.historyList.Add(word);
            }
        }

        /// <summary>
        /// PreviewKeyDown handler shared by the form and most controls. A plain key typed anywhere
        /// except the combo box replaces the search-box text with that character and focuses the
        /// box. Ctrl+C copies from the page, and Ctrl with the arrow keys drives history and search
        /// stepping.
        /// </summary>
        private void ActiveComponentOnKeyDown(Object sender, PreviewKeyDownEventArgs e)
        {
            if (!this.searchSearchComboBox.Focused &&
                !e.Control &&
                !e.Alt &&
                e.KeyCode != Keys.LWin &&
                e.KeyCode != Keys.Escape)
            {
                IntPtr keyboardLayout = InputLanguage.CurrentInputLanguage.Handle;
                Char[] pressedKey = new Char[1];
                // Maps the key to a character using the current keyboard layout. A zero result
                // means the key has no character, and the key is then ignored.
                pressedKey[0] = (char)NativeMethods.MapVirtualKeyEx(e.KeyValue, 2, keyboardLayout);
                Boolean capslock = (NativeMethods.GetKeyState(0x14) & 0xFFFF) != 0;
                if (pressedKey[0] != 0)
                {
                    String symbol = new String(pressedKey);
                    // The text is upper-cased when caps lock is on and lower-cased when Shift and
                    // caps lock are both on or both off. Shift alone leaves the mapped character
                    // as it is.
                    if (capslock)
                    {
                        symbol = symbol.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                    }
                    if (e.Modifiers == Keys.Shift && capslock == true ||
                        e.Modifiers != Keys.Shift && capslock == false)
                    {
                        symbol = symbol.ToLower(System.Globalization.CultureInfo.CurrentCulture);
                    }
                    this.mbeSearchBox.TextField.Focus();
                    // Old text is cleared, so the first key typed outside the box starts a new
                    // search term. The caret is moved to the end for further typing.
                    this.mbeSearchBox.TextField.ResetText();
                    this.mbeSearchBox.TextField.Text += symbol;
                    this.mbeSearchBox.TextField.SelectionStart = this.mbeSearchBox.TextField.Text.Length;
                }
            }
            // Runs the browser's Copy command on htmlDoc, which copies the selection in the entry
            // page.
            if (e.Control == true && e.KeyCode == Keys.C)
            {
                object obj = null;
                this.htmlDoc.ExecCommand("Copy", false, obj);
            }
            if (e.Control == true)
            {
                if (e.KeyCode == Keys.Left)
                {
                    // History keys do nothing until WriteKeywordToHistory has enabled the buttons.
                    if (this.historyBackToolStripSplitBtn.Enabled)
                    {
                        this.historyBackToolStripSplitBtn_ButtonClick(this, new System.EventArgs());
                    }
                }
                if (e.KeyCode == Keys.Right)
                {
                    if (this.historyForwardToolStripSplitBtn.Enabled)
                    {
                        this.historyForwardToolStripSplitBtn_ButtonClick(this, new System.EventArgs());
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    searchBackwardToolStripBtn_Click(this, new System.EventArgs());
                }
                if (e.KeyCode == Keys.Down)
                {
                    searchForwardToolStripBtn_Click(this, new System.EventArgs());
                }
            }
        }

        private void copyToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Same Copy command as Ctrl+C, used from the page's context menu.
            object obj = null;
            this.htmlDoc.ExecCommand("Copy", false, obj);
        }

        /// <summary>
        /// Hides the right column completely. It does nothing unless a dictionary keyword is
        /// current. The current book's stylesheet gets left width 100 and media, translations and
        /// phrases widths 0. The matching settings flags and menu texts are updated, the style
        /// strings are rewritten and saved, and the page is reloaded.
        /// </summary>
        private void hideAllToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            if (MbeApp.appSearcher.CurrentKeyword == null)
            {
                return;
            }
            MbeApp.xslStylesheet.LoadXslStylesheet(
                MbeApp.appSearcher.CurrentKeyword.KeywordBook.GetStyleSheetFileName());
            MbeApp.xslStylesheet.ExplorerLeftBlockWidth = 100;
            MbeApp.settings.DisplayRightBlock = false;
            this.hideAllToolStripMenuItem.Enabled = false;
            this.showAllToolStripMenuItem.Enabled = true;
            MbeApp.xslStylesheet.ExplorerMediaBlockWidth = 0;
            MbeApp.settings.DisplayMediaBlock = false;
            this.hideMediaToolStripMenuItem.Text = DynamicTexts.dtShowMedia;
            MbeApp.xslStylesheet.ExplorerTranslationsBlockWidth = 0;
            MbeApp.settings.DisplayTranslationsBlock = false;
            this.hideTranslationsToolStripMenuItem.Text = DynamicTexts.dtShowTranslations;
            MbeApp.xslStylesheet.ExplorerPhrasesBlockWidth = 0;
            MbeApp.settings.DisplayPhrasesBlock = false;
            this.hidePhrasesToolStripMenuItem.Text = DynamicTexts.dtShowPhrases;
            MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerLeftBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerMediaBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerMediaBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerMediaBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerTranslationsBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerTranslationsBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerTranslationsBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerPhrasesBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerPhrasesBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerPhrasesBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.SaveStylesheets(
                MbeApp.appSearcher.CurrentKeyword.KeywordBook.GetStyleSheetFileName());
            RefreshPage();
        }

        /// <summary>
        /// Opposite of hideAllToolStripMenuItem_Click. The left block gets width 68 and the three
        /// right-hand blocks width 100, all flags are set and the same save and reload steps
        /// follow.
        /// </summary>
        private void showAllToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            if (MbeApp.appSearcher.CurrentKeyword == null)
            {
                return;
            }
            MbeApp.xslStylesheet.LoadXslStylesheet(
                MbeApp.appSearcher.CurrentKeyword.KeywordBook.GetStyleSheetFileName());
            MbeApp.xslStylesheet.ExplorerLeftBlockWidth = 68;
            MbeApp.settings.DisplayRightBlock = true;
            this.hideAllToolStripMenuItem.Enabled = true;
            this.showAllToolStripMenuItem.Enabled = false;
            MbeApp.xslStylesheet.ExplorerMediaBlockWidth = 100;
            MbeApp.settings.DisplayMediaBlock = true;
            this.hideMediaToolStripMenuItem.Text = DynamicTexts.dtHideMedia;
            MbeApp.xslStylesheet.ExplorerTranslationsBlockWidth = 100;
            MbeApp.settings.DisplayTranslationsBlock = true;
            this.hideTranslationsToolStripMenuItem.Text = DynamicTexts.dtHideTranslations;
            MbeApp.xslStylesheet.ExplorerPhrasesBlockWidth = 100;
            MbeApp.settings.DisplayPhrasesBlock = true;
            this.hidePhrasesToolStripMenuItem.Text = DynamicTexts.dtHidePhrases;
            MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerLeftBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerMediaBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerMediaBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerMediaBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerTranslationsBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerTranslationsBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerTranslationsBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerPhrasesBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerPhrasesBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerPhrasesBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.SaveStylesheets(
                MbeApp.appSearcher.CurrentKeyword.KeywordBook.GetStyleSheetFileName());
            RefreshPage();
        }

        /// <summary>
        /// Toggles the media block according to the width in the book's stylesheet, not the
        /// settings flag. Showing it also turns the right column back on with left width 68.
        /// </summary>
        private void hideMediaToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            if (MbeApp.appSearcher.CurrentKeyword == null)
            {
                return;
            }
            MbeApp.xslStylesheet.LoadXslStylesheet(
                MbeApp.appSearcher.CurrentKeyword.KeywordBook.GetStyleSheetFileName());
            if (MbeApp.xslStylesheet.ExplorerMediaBlockWidth == 0)
            {
                MbeApp.xslStylesheet.ExplorerLeftBlockWidth = 68;
                MbeApp.settings.DisplayRightBlock = true;
                this.hideAllToolStripMenuItem.Enabled = true;
                this.showAllToolStripMenuItem.Enabled = true;
                MbeApp.xslStylesheet.ExplorerMediaBlockWidth = 100;
                MbeApp.settings.DisplayMediaBlock = true;
                this.hideMediaToolStripMenuItem.Text = DynamicTexts.dtHideMedia;
            }
            else
            {
                this.hideAllToolStripMenuItem.Enabled = true;
                this.showAllToolStripMenuItem.Enabled = true;
                MbeApp.xslStylesheet.ExplorerMediaBlockWidth = 0;
                MbeApp.settings.DisplayMediaBlock = false;
                this.hideMediaToolStripMenuItem.Text = DynamicTexts.dtShowMedia;
            }
            // When all three blocks are visible, Show all is disabled. When none is, Hide all is
            // disabled and the left block takes width 100 with the right column off. Example: with
            // media and phrases hidden, hiding translations switches to the full-width layout.
            if (MbeApp.settings.DisplayMediaBlock &&
                MbeApp.settings.DisplayTranslationsBlock &&
                MbeApp.settings.DisplayPhrasesBlock)
            {
                this.showAllToolStripMenuItem.Enabled = false;
                this.hideAllToolStripMenuItem.Enabled = true;
            }
            if (!MbeApp.settings.DisplayMediaBlock &&
                !MbeApp.settings.DisplayTranslationsBlock &&
                !MbeApp.settings.DisplayPhrasesBlock)
            {
                this.showAllToolStripMenuItem.Enabled = true;
                this.hideAllToolStripMenuItem.Enabled = false;
                MbeApp.xslStylesheet.ExplorerLeftBlockWidth = 100;
                MbeApp.settings.DisplayRightBlock = false;
            }
            // All four style strings are rewritten from the current widths, even the ones that did
            // not change, before the stylesheet is saved.
            MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerLeftBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerMediaBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerMediaBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerMediaBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerTranslationsBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerTranslationsBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerTranslationsBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerPhrasesBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerPhrasesBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerPhrasesBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.SaveStylesheets(
                MbeApp.appSearcher.CurrentKeyword.KeywordBook.GetStyleSheetFileName());
            RefreshPage();
        }

        /// <summary>
        /// Same toggle as hideMediaToolStripMenuItem_Click, for the translations block.
        /// </summary>
        private void hideTranslationsToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            if (MbeApp.appSearcher.CurrentKeyword == null)
            {
                return;
            }
            MbeApp.xslStylesheet.LoadXslStylesheet(
                MbeApp.appSearcher.CurrentKeyword.KeywordBook.GetStyleSheetFileName());
            if (MbeApp.xslStylesheet.ExplorerTranslationsBlockWidth == 0)
            {
                MbeApp.xslStylesheet.ExplorerLeftBlockWidth = 68;
                MbeApp.settings.DisplayRightBlock = true;
                this.hideAllToolStripMenuItem.Enabled = true;
                this.showAllToolStripMenuItem.Enabled = true;
                MbeApp.xslStylesheet.ExplorerTranslationsBlockWidth = 100;
                MbeApp.settings.DisplayTranslationsBlock = true;
                this.hideTranslationsToolStripMenuItem.Text = DynamicTexts.dtHideTranslations;
            }
            else
            {
                this.hideAllToolStripMenuItem.Enabled = true;
                this.showAllToolStripMenuItem.Enabled = true;
                MbeApp.xslStylesheet.ExplorerTranslationsBlockWidth = 0;
                MbeApp.settings.DisplayTranslationsBlock = false;
                this.hideTranslationsToolStripMenuItem.Text = DynamicTexts.dtShowTranslations;
            }
            if (MbeApp.settings.DisplayMediaBlock &&
                MbeApp.settings.DisplayTranslationsBlock &&
                MbeApp.settings.DisplayPhrasesBlock)
            {
                this.showAllToolStripMenuItem.Enabled = false;
                this.hideAllToolStripMenuItem.Enabled = true;
            }
            if (!MbeApp.settings.DisplayMediaBlock &&
                !MbeApp.settings.DisplayTranslationsBlock &&
                !MbeApp.settings.DisplayPhrasesBlock)
            {
                this.showAllToolStripMenuItem.Enabled = true;
                this.hideAllToolStripMenuItem.Enabled = false;
                MbeApp.xslStylesheet.ExplorerLeftBlockWidth = 100;
                MbeApp.settings.DisplayRightBlock = false;
            }
            MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerLeftBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerMediaBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerMediaBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerMediaBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerTranslationsBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerTranslationsBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerTranslationsBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerPhrasesBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerPhrasesBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerPhrasesBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.SaveStylesheets(
                MbeApp.appSearcher.CurrentKeyword.KeywordBook.GetStyleSheetFileName());
            RefreshPage();
        }

        /// <summary>
        /// Same toggle as hideMediaToolStripMenuItem_Click, for the phrases block.
        /// </summary>
        private void hidePhrasesToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            if (MbeApp.appSearcher.CurrentKeyword == null)
            {
                return;
            }
            MbeApp.xslStylesheet.LoadXslStylesheet(
                MbeApp.appSearcher.CurrentKeyword.KeywordBook.GetStyleSheetFileName());
            if (MbeApp.xslStylesheet.ExplorerPhrasesBlockWidth == 0)
            {
                MbeApp.xslStylesheet.ExplorerLeftBlockWidth = 68;
                MbeApp.settings.DisplayRightBlock = true;
                this.hideAllToolStripMenuItem.Enabled = true;
                this.showAllToolStripMenuItem.Enabled = true;
                MbeApp.xslStylesheet.ExplorerPhrasesBlockWidth = 100;
                MbeApp.settings.DisplayPhrasesBlock = true;
                this.hidePhrasesToolStripMenuItem.Text = DynamicTexts.dtHidePhrases;
            }
            else
            {
                this.hideAllToolStripMenuItem.Enabled = true;
                this.showAllToolStripMenuItem.Enabled = true;
                MbeApp.xslStylesheet.ExplorerPhrasesBlockWidth = 0;
                MbeApp.settings.DisplayPhrasesBlock = false;
                this.hidePhrasesToolStripMenuItem.Text = DynamicTexts.dtShowPhrases;
            }
            if (MbeApp.settings.DisplayMediaBlock &&
                MbeApp.settings.DisplayTranslationsBlock &&
                MbeApp.settings.DisplayPhrasesBlock)
            {
                this.showAllToolStripMenuItem.Enabled = false;
                this.hideAllToolStripMenuItem.Enabled = true;
            }
            if (!MbeApp.settings.DisplayMediaBlock &&
                !MbeApp.settings.DisplayTranslationsBlock &&
                !MbeApp.settings.DisplayPhrasesBlock)
            {
                this.showAllToolStripMenuItem.Enabled = true;
                this.hideAllToolStripMenuItem.Enabled = false;
                MbeApp.xslStylesheet.ExplorerLeftBlockWidth = 100;
                MbeApp.settings.DisplayRightBlock = false;
            }
            MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerLeftBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerLeftBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerMediaBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerMediaBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerMediaBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerTranslationsBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerTranslationsBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerTranslationsBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.ExplorerPhrasesBlockPackageStyle =
                XSLStylesheet.ReplaceOrAddWidth(
                MbeApp.xslStylesheet.ExplorerPhrasesBlockPackageStyle,
                MbeApp.xslStylesheet.ExplorerPhrasesBlockWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.SaveStylesheets(
                MbeApp.appSearcher.CurrentKeyword.KeywordBook.GetStyleSheetFileName());
            RefreshPage();
        }

        private void dataDisplayWebBrowser_DocumentCompleted(Object sender,
            WebBrowserDocumentCompletedEventArgs e)
        {
            // Pronunciation plays only for page loads not marked as a refresh. The flag is cleared
            // after every completed load, so one mark covers one load.
            if (!MbeApp.settings.IsRefreshOnly)
            {
                MultimediaDataLoader.PronunciationsPlay();
            }
            MbeApp.settings.IsRefreshOnly = false;
        }

        /// <summary>
        /// Brings the panel menu in line with the settings flags each time it opens, since
        /// stylesheets and flags may have changed elsewhere.
        /// </summary>
        private void panelsToolStripMenuItem_DropDownOpening(Object sender, EventArgs e)
        {
            if (MbeApp.settings.DisplayRightBlock)
            {
                this.hideAllToolStripMenuItem.Enabled = true;
                if (MbeApp.settings.DisplayMediaBlock &&
                    MbeApp.settings.DisplayTranslationsBlock &&
                    MbeApp.settings.DisplayPhrasesBlock)
                {
                    this.showAllToolStripMenuItem.Enabled = false;
                    this.hideMediaToolStripMenuItem.Text = DynamicTexts.dtHideMedia;
                    this.hideTranslationsToolStripMenuItem.Text = DynamicTexts.dtHideTranslations;
                    this.hidePhrasesToolStripMenuItem.Text = DynamicTexts.dtHidePhrases;
                }
                else
                {
                    // With only some blocks hidden, only the hidden blocks' items switch to
                    // "show". The texts of the other items are left as they were.
                    this.showAllToolStripMenuItem.Enabled = true;
                    if (!MbeApp.settings.DisplayMediaBlock)
                    {
                        this.hideMediaToolStripMenuItem.Text = DynamicTexts.dtShowMedia;
                    }
                    if (!MbeApp.settings.DisplayTranslationsBlock)
                    {
                        this.hideTranslationsToolStripMenuItem.Text = DynamicTexts.dtShowTranslations;
                    }
                    if (!MbeApp.settings.DisplayPhrasesBlock)
                    {
                        this.hidePhrasesToolStripMenuItem.Text = DynamicTexts.dtShowPhrases;
                    }

                }
            }
            else
            {
                this.hideAllToolStripMenuItem.Enabled = false;
                this.showAllToolStripMenuItem.Enabled = true;
                this.hideMediaToolStripMenuItem.Text = DynamicTexts.dtShowMedia;
                this.hideTranslationsToolStripMenuItem.Text = DynamicTexts.dtShowTranslations;
                this.hidePhrasesToolStripMenuItem.Text = DynamicTexts.dtShowPhrases;
            }

        }

        /// <summary>
        /// Wired both to the search box control and to its inner text field. Enter with non-empty
        /// trimmed text clears the tree, starts an asynchronous search and records the word in
        /// historyList. SearchRun returns at once, so the wait cursor only covers these quick
        /// steps.
        /// </summary>
        private void mbeSearchBox_KeyPress(Object sender, KeyPressEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (e.KeyChar == '\r' && !String.IsNullOrEmpty(
                mbeSearchBox.TextField.Text.Trim(MbeSettings.GetNotNeededChars())))
            {
                String text = mbeSearchBox.TextField.Text.Trim(MbeSettings.GetNotNeededChars());
                e.Handled = true;
                CloseMedia();
                searchTreeView.Nodes.Clear();
                SearchRun(text);
                mbeSearchBox.TextField.SelectAll();
                this.addToHistory(text);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows history box on arrow button click.
        /// </summary>
        private void pictureBoxHistoryArrow_Click(Object sender, EventArgs e)
        {
            // Clicking the arrow while the popup is open closes it. Otherwise a new popup is built
            // from historyList below the search box.
            if (this.historyBox != null && this.historyBox.Visible)
            {
                this.historyBox.Close();
                return;
            }
            int historyPanelX, historyPanelY;
            // The popup uses screen coordinates: the form's position plus the search box's
            // position, shifted right by 10 and down by the box height plus 35. Its size is the
            // box width by 140.
            historyPanelX = this.Location.X + this.mbeSearchBox.Location.X + 10;
            historyPanelY = this.Location.Y + this.mbeSearchBox.Location.Y + this.mbeSearchBox.Height + 35;
            this.historyBox = new HistoryBox(this.historyList, historyPanelX, historyPanelY,
                new Size(this.mbeSearchBox.Width, 140));
            this.historyBox.MouseClick += new MouseEventHandler(global_MouseClick);
            this.historyBox.Show();
            // Only direct Label children get the click handler, which is added after Show.
            foreach (Control control in this.historyBox.Controls)
            {
                if (control.GetType() == typeof(Label))
                {
                    control.Click += new EventHandler(historyBoxControl_Click);
                }
            }
        }

        private void global_MouseClick(Object sender, MouseEventArgs e)
        {
            // Wired to MouseClick of the form and most controls, so a click anywhere outside the
            // popup closes it.
            if (this.historyBox != null && this.historyBox.Visible)
            {
                this.historyBox.Close();
            }
        }

        private void htmlDoc_Focusing(Object sender, HtmlElementEventArgs e)
        {
            // Unlike global_MouseClick, this closes the popup even when it is not visible.
            if (this.historyBox != null)
            {
                this.historyBox.Close();
            }
        }

        private void pictureBoxClose_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        private void pictureBoxMinimize_Click(Object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void pictureBoxDown_MouseEnter(Object sender, EventArgs e)
        {
            // The picture buttons swap images for their state: the normal image on leave, the
            // hover image on enter and mouse-up, and the pressed image on mouse-down. The same
            // pattern repeats for every picture button below.
            this.pictureBoxDown.Image = RalsaVel.Properties.Resources.btn_listovani_az_over;
        }

        private void pictureBoxDown_MouseLeave(Object sender, EventArgs e)
        {
            this.pictureBoxDown.Image = RalsaVel.Properties.Resources.btn_listovani_az;
        }

        private void pictureBoxDown_MouseDown(Object sender, MouseEventArgs e)
        {
            this.pictureBoxDown.Image = RalsaVel.Properties.Resources.btn_listovani_az_down;
        }

        private void pictureBoxDown_MouseUp(Object sender, MouseEventArgs e)
        {
            this.pictureBoxDown.Image = RalsaVel.Properties.Resources.btn_listovani_az_over;
        }

        /// <summary>
        /// Up button, with the same image states as the down button.
        /// </summary>
        private void pictureBoxUp_MouseEnter(Object sender, EventArgs e)
        {
            this.pictureBoxUp.Image = RalsaVel.Properties.Resources.btn_listovani_za_over;
        }

        private void pictureBoxUp_MouseLeave(Object sender, EventArgs e)
        {
            this.pictureBoxUp.Image = RalsaVel.Properties.Resources.btn_listovani_za;
        }

        private void pictureBoxUp_MouseDown(Object sender, MouseEventArgs e)
        {
            this.pictureBoxUp.Image = RalsaVel.Properties.Resources.btn_listovani_za_down;
        }

        private void pictureBoxUp_MouseUp(Object sender, MouseEventArgs e)
        {
            this.pictureBoxUp.Image = RalsaVel.Properties.Resources.btn_listovani_za_over;
        }

        /// <summary>
        /// Left (history back) button images.
        /// </summary>
        private void pictureBoxLeft_MouseEnter(Object sender, EventArgs e)
        {
            this.pictureBoxLeft.Image = RalsaVel.Properties.Resources.btn_historie_starsi_over;
        }

        private void pictureBoxLeft_MouseLeave(Object sender, EventArgs e)
        {
            this.pictureBoxLeft.Image = RalsaVel.Properties.Resources.btn_historie_starsi;
        }

        private void pictureBoxLeft_MouseDown(Object sender, MouseEventArgs e)
        {
            this.pictureBoxLeft.Image = RalsaVel.Properties.Resources.btn_historie_starsi_down;
        }

        private void pictureBoxLeft_MouseUp(Object sender, MouseEventArgs e)
        {
            this.pictureBoxLeft.Image = RalsaVel.Properties.Resources.btn_historie_starsi_over;
        }

        /// <summary>
        /// Right (history forward) button images.
        /// </summary>
        private void pictureBoxRight_MouseEnter(Object sender, EventArgs e)
        {
            this.pictureBoxRight.Image = RalsaVel.Properties.Resources.btn_historie_mladsi_over;
        }

        private void pictureBoxRight_MouseLeave(Object sender, EventArgs e)
        {
            this.pictureBoxRight.Image = RalsaVel.Properties.Resources.btn_historie_mladsi;
        }

        private void pictureBoxRight_MouseDown(Object sender, MouseEventArgs e)
        {
            this.pictureBoxRight.Image = RalsaVel.Properties.Resources.btn_historie_mladsi_down;
        }

        private void pictureBoxRight_MouseUp(Object sender, MouseEventArgs e)
        {
            this.pictureBoxRight.Image = RalsaVel.Properties.Resources.btn_historie_mladsi_over;
        }

        /// <summary>
        /// Bookcase button images. bookcaseToolStripButton_Click also sets the pressed image.
        /// </summary>
        private void pictureBoxBooks_MouseEnter(Object sender, EventArgs e)
        {
            this.pictureBoxBooks.Image = RalsaVel.Properties.Resources.btn_knihovna_over;
        }

        private void pictureBoxBooks_MouseLeave(Object sender, EventArgs e)
        {
            this.pictureBoxBooks.Image = RalsaVel.Properties.Resources.btn_knihovna;
        }

        private void pictureBoxBooks_MouseDown(Object sender, MouseEventArgs e)
        {
            this.pictureBoxBooks.Image = RalsaVel.Properties.Resources.btn_knihovna_down;
        }

        private void pictureBoxBooks_MouseUp(Object sender, MouseEventArgs e)
        {
            this.pictureBoxBooks.Image = RalsaVel.Properties.Resources.btn_knihovna_over;
        }

        /// <summary>
        /// Theme button images.
        /// </summary>
        private void pictureBoxTheme_MouseEnter(Object sender, EventArgs e)
        {
            this.pictureBoxTheme.Image = RalsaVel.Properties.Resources.btn_temata_over;
        }

        private void pictureBoxTheme_MouseLeave(Object sender, EventArgs e)
        {
            this.pictureBoxTheme.Image = RalsaVel.Properties.Resources.btn_temata;
        }

        private void pictureBoxTheme_MouseDown(Object sender, MouseEventArgs e)
        {
            this.pictureBoxTheme.Image = RalsaVel.Properties.Resources.btn_temata_down;
        }

        private void pictureBoxTheme_MouseUp(Object sender, MouseEventArgs e)
        {
            this.pictureBoxTheme.Image = RalsaVel.Properties.Resources.btn_temata_over;
        }

        /// <summary>
        /// Games button images.
        /// </summary>
        private void pictureBoxGames_MouseEnter(Object sender, EventArgs e)
        {
            this.pictureBoxGames.Image = RalsaVel.Properties.Resources.btn_hry_over;
        }

        private void pictureBoxGames_MouseLeave(Object sender, EventArgs e)
        {
            this.pictureBoxGames.Image = RalsaVel.Properties.Resources.btn_hry;
        }

        private void pictureBoxGames_MouseDown(Object sender, MouseEventArgs e)
        {
            this.pictureBoxGames.Image = RalsaVel.Properties.Resources.btn_hry_down;
        }

        private void pictureBoxGames_MouseUp(Object sender, MouseEventArgs e)
        {
            this.pictureBoxGames.Image = RalsaVel.Properties.Resources.btn_hry_over;
        }

        /// <summary>
        /// User-dictionary button images. Enter and mouse-down come before leave in this group, but
        /// the behaviour is the same.
        /// </summary>
        private void pictureBoxUserDict_MouseEnter(Object sender, EventArgs e)
        {
            this.pictureBoxUserDict.Image = RalsaVel.Properties.Resources.btn_uziv_over;
        }

        private void pictureBoxUserDict_MouseDown(Object sender, MouseEventArgs e)
        {
            this.pictureBoxUserDict.Image = RalsaVel.Properties.Resources.btn_uziv_down;
        }

        private void pictureBoxUserDict_MouseLeave(Object sender, EventArgs e)
        {
            this.pictureBoxUserDict.Image = RalsaVel.Properties.Resources.btn_uziv;
        }

        private void pictureBoxUserDict_MouseUp(Object sender, MouseEventArgs e)
        {
            this.pictureBoxUserDict.Image = RalsaVel.Properties.Resources.btn_uziv_over;
        }

        private void pictureBoxGames_Click(Object sender, EventArgs e)
        {
            // Minimizes this window, then starts the external menu process with the games
            // argument, or sends that argument as a message when the process is already running.
            this.WindowState = FormWindowState.Minimized;
            Process[] pname = Process.GetProcessesByName("RalsaVelMenu");
            if (pname.Length <= 0)
            {
                StartMenu("RalsaVelGamesMainForm");
            }
            else
            {
                MessageSend msgSender = new MessageSend();
                msgSender.SendWord("RalsaVelGamesMainForm");
            }
        }

        private void pictureBoxSearchButton_MouseEnter(Object sender, EventArgs e)
        {
            // Search button image states, following the same pattern as the other picture buttons.
            this.pictureBoxSearchButton.Image = RalsaVel.Properties.Resources.btn_hledat_over;
        }

        private void pictureBoxSearchButton_MouseLeave(Object sender, EventArgs e)
        {
            this.pictureBoxSearchButton.Image = RalsaVel.Properties.Resources.btn_hledat;
        }

        private void pictureBoxSearchButton_MouseDown(Object sender, MouseEventArgs e)
        {
            this.pictureBoxSearchButton.Image = RalsaVel.Properties.Resources.btn_hledat_down;
        }

        private void pictureBoxSearchButton_MouseUp(Object sender, MouseEventArgs e)
        {
            this.pictureBoxSearchButton.Image = RalsaVel.Properties.Resources.btn_hledat_over;
        }

        private void pictureBoxSearchButton_Click(Object sender, EventArgs e)
        {
            // Same search path as Enter in the search box, without marking a key handled.
            this.Cursor = Cursors.WaitCursor;
            if (!String.IsNullOrEmpty(
                mbeSearchBox.TextField.Text.Trim(MbeSettings.GetNotNeededChars())))
            {
                String text = mbeSearchBox.TextField.Text.Trim(MbeSettings.GetNotNeededChars());
                mbeSearchBox.TextField.SelectAll();
                CloseMedia();
                searchTreeView.Nodes.Clear();
                SearchRun(text);
                this.addToHistory(text);
            }
            this.Cursor = Cursors.Default;
        }

        private void StartMenu(String paramToSend)
        {
            // Starts the menu executable from the application base folder only if no process of
            // that name is running, passing the argument on its command line. Listed start errors
            // are ignored. The current directory is reset for the relative paths used elsewhere.
            Process[] pname = Process.GetProcessesByName("RalsaVelMenu");
            if (pname.Length <= 0)
            {
                try
                {
                    String stringToSend = paramToSend;
                    String appToRun = AppDomain.CurrentDomain.BaseDirectory + "RalsaVelMenu.exe";
                    ProcessStartInfo appToRunArgs = new ProcessStartInfo(appToRun, stringToSend);
                    Process.Start(appToRunArgs);
                    System.Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                }
                catch (ObjectDisposedException)
                {
                }
                catch (System.ComponentModel.Win32Exception)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                // Whether or not the start succeeded, the UI thread then sleeps for two seconds.
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Matches AsynSearch's signature so SearchRun can run it with BeginInvoke.
        /// </summary>
        internal delegate void SearchInformer(String text);
    }
}
