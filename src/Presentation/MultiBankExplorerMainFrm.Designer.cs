namespace MultiBankExplorer.Presentation
{
    partial class MultiBankExplorerMainFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiBankExplorerMainFrm));
            this.searchSearchComboBox = new System.Windows.Forms.ComboBox();
            this.searchTreeView = new System.Windows.Forms.TreeView();
            this.searchTreeViewIconsImageList = new System.Windows.Forms.ImageList(this.components);
            this.panelSearching = new GraphicsPanel();
            this.pictureBoxHistoryArrow = new System.Windows.Forms.PictureBox();
            this.mbeSearchBox = new mBEsearchBox.mbeSearchBox();
            this.pictureBoxSearchButton = new System.Windows.Forms.PictureBox();
            this.panelX = new GraphicsPanel();
            this.dataDisplayWebBrowser = new System.Windows.Forms.WebBrowser();
            this.dataDisplayWebBrowserConMnuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideMediaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideTranslationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hidePhrasesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelsToolStrip = new System.Windows.Forms.ToolStrip();
            this.historyBackToolStripSplitBtn = new System.Windows.Forms.ToolStripSplitButton();
            this.historyForwardToolStripSplitBtn = new System.Windows.Forms.ToolStripSplitButton();
            this.searchBackwardToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.searchForwardToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.bookcaseToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.userDictionariesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.themesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.multibankMiniToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bookcaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userDictionariesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.themesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applicationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreDefaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applicationHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mbeToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxUserDict = new System.Windows.Forms.PictureBox();
            this.pictureBoxGames = new System.Windows.Forms.PictureBox();
            this.pictureBoxTheme = new System.Windows.Forms.PictureBox();
            this.pictureBoxBooks = new System.Windows.Forms.PictureBox();
            this.pictureBoxRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxUp = new System.Windows.Forms.PictureBox();
            this.pictureBoxDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.pictureBoxMinimize = new System.Windows.Forms.PictureBox();
            this.mBETree = new mBEbrowser.mBEbrowserControl();
            this.schoolRegistrationLbl = new System.Windows.Forms.Label();
            this.licenseOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelSearching.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHistoryArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearchButton)).BeginInit();
            this.panelX.SuspendLayout();
            this.dataDisplayWebBrowserConMnuStrip.SuspendLayout();
            this.panelsToolStrip.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUserDict)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTheme)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBooks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMinimize)).BeginInit();
            this.SuspendLayout();
            // 
            // searchSearchComboBox
            // 
            resources.ApplyResources(this.searchSearchComboBox, "searchSearchComboBox");
            this.searchSearchComboBox.Name = "searchSearchComboBox";
            this.mbeToolTip.SetToolTip(this.searchSearchComboBox, resources.GetString("searchSearchComboBox.ToolTip"));
            this.searchSearchComboBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.searchSearchComboBox_MouseWheel);
            this.searchSearchComboBox.SelectedIndexChanged += new System.EventHandler(this.searchSearchComboBox_SelectedIndexChanged);
            this.searchSearchComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.searchSearchComboBox_KeyPress);
            // 
            // searchTreeView
            // 
            this.searchTreeView.HideSelection = false;
            this.searchTreeView.HotTracking = true;
            resources.ApplyResources(this.searchTreeView, "searchTreeView");
            this.searchTreeView.ImageList = this.searchTreeViewIconsImageList;
            this.searchTreeView.Name = "searchTreeView";
            this.mbeToolTip.SetToolTip(this.searchTreeView, resources.GetString("searchTreeView.ToolTip"));
            this.searchTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.searchTreeView_BeforeExpand);
            this.searchTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.searchTreeView_BeforeCollapse);
            this.searchTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.searchTreeView_AfterSelect);
            this.searchTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.searchTreeView_DragEnter);
            this.searchTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.searchTreeView_ItemDrag);
            this.searchTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.searchTreeView_DragOver);
            // 
            // searchTreeViewIconsImageList
            // 
            this.searchTreeViewIconsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("searchTreeViewIconsImageList.ImageStream")));
            this.searchTreeViewIconsImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.searchTreeViewIconsImageList.Images.SetKeyName(0, "kniha-zavrena.bmp");
            this.searchTreeViewIconsImageList.Images.SetKeyName(1, "kniha-otevrena.bmp");
            this.searchTreeViewIconsImageList.Images.SetKeyName(2, "slozka-zavrena.bmp");
            this.searchTreeViewIconsImageList.Images.SetKeyName(3, "slozka-otevrena.bmp");
            this.searchTreeViewIconsImageList.Images.SetKeyName(4, "text.bmp");
            this.searchTreeViewIconsImageList.Images.SetKeyName(5, "sipka-panel-doprava.bmp");
            // 
            // panelSearching
            // 
            this.panelSearching.BackColor = System.Drawing.Color.Transparent;
            this.panelSearching.ColorBottom = System.Drawing.Color.White;
            this.panelSearching.ColorTop = System.Drawing.Color.White;
            this.panelSearching.Controls.Add(this.pictureBoxHistoryArrow);
            this.panelSearching.Controls.Add(this.mbeSearchBox);
            this.panelSearching.Controls.Add(this.pictureBoxSearchButton);
            this.panelSearching.DrawOutLine = true;
            this.panelSearching.EdgeRadius = 15;
            resources.ApplyResources(this.panelSearching, "panelSearching");
            this.panelSearching.Name = "panelSearching";
            this.panelSearching.RoundBottomLeftCorner = true;
            this.panelSearching.RoundBottomRightCorner = true;
            this.panelSearching.RoundTopLeftCorner = true;
            this.panelSearching.RoundTopRightCorner = true;
            this.panelSearching.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ActiveComponentOnKeyDown);
            this.panelSearching.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            // 
            // pictureBoxHistoryArrow
            // 
            resources.ApplyResources(this.pictureBoxHistoryArrow, "pictureBoxHistoryArrow");
            this.pictureBoxHistoryArrow.BackColor = System.Drawing.Color.FromArgb(238, 241, 241);
            this.pictureBoxHistoryArrow.Name = "pictureBoxHistoryArrow";
            this.pictureBoxHistoryArrow.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxHistoryArrow, resources.GetString("pictureBoxHistoryArrow.ToolTip"));
            this.pictureBoxHistoryArrow.Click += new System.EventHandler(this.pictureBoxHistoryArrow_Click);
            // 
            // mbeSearchBox
            // 
            this.mbeSearchBox.BackColor = System.Drawing.Color.Transparent;
            this.mbeSearchBox.ForeColor = System.Drawing.Color.FromArgb(213, 55, 6);
            resources.ApplyResources(this.mbeSearchBox, "mbeSearchBox");
            this.mbeSearchBox.Name = "mbeSearchBox";
            this.mbeSearchBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            this.mbeSearchBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mbeSearchBox_KeyPress);
            // 
            // pictureBoxSearchButton
            // 
            resources.ApplyResources(this.pictureBoxSearchButton, "pictureBoxSearchButton");
            this.pictureBoxSearchButton.Name = "pictureBoxSearchButton";
            this.pictureBoxSearchButton.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxSearchButton, resources.GetString("pictureBoxSearchButton.ToolTip"));
            this.pictureBoxSearchButton.MouseLeave += new System.EventHandler(this.pictureBoxSearchButton_MouseLeave);
            this.pictureBoxSearchButton.Click += new System.EventHandler(this.pictureBoxSearchButton_Click);
            this.pictureBoxSearchButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            this.pictureBoxSearchButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSearchButton_MouseDown);
            this.pictureBoxSearchButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSearchButton_MouseUp);
            this.pictureBoxSearchButton.MouseEnter += new System.EventHandler(this.pictureBoxSearchButton_MouseEnter);
            // 
            // panelX
            // 
            this.panelX.BackColor = System.Drawing.Color.Transparent;
            this.panelX.ColorBottom = System.Drawing.Color.White;
            this.panelX.ColorTop = System.Drawing.Color.White;
            this.panelX.Controls.Add(this.dataDisplayWebBrowser);
            this.panelX.DrawOutLine = false;
            this.panelX.EdgeRadius = 15;
            resources.ApplyResources(this.panelX, "panelX");
            this.panelX.Name = "panelX";
            this.panelX.RoundBottomLeftCorner = true;
            this.panelX.RoundBottomRightCorner = true;
            this.panelX.RoundTopLeftCorner = true;
            this.panelX.RoundTopRightCorner = true;
            this.panelX.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ActiveComponentOnKeyDown);
            this.panelX.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            // 
            // dataDisplayWebBrowser
            // 
            this.dataDisplayWebBrowser.AllowWebBrowserDrop = false;
            this.dataDisplayWebBrowser.ContextMenuStrip = this.dataDisplayWebBrowserConMnuStrip;
            this.dataDisplayWebBrowser.IsWebBrowserContextMenuEnabled = false;
            resources.ApplyResources(this.dataDisplayWebBrowser, "dataDisplayWebBrowser");
            this.dataDisplayWebBrowser.Name = "dataDisplayWebBrowser";
            this.dataDisplayWebBrowser.ScriptErrorsSuppressed = true;
            this.dataDisplayWebBrowser.ScrollBarsEnabled = false;
            this.dataDisplayWebBrowser.TabStop = false;
            this.mbeToolTip.SetToolTip(this.dataDisplayWebBrowser, resources.GetString("dataDisplayWebBrowser.ToolTip"));
            this.dataDisplayWebBrowser.WebBrowserShortcutsEnabled = false;
            this.dataDisplayWebBrowser.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ActiveComponentOnKeyDown);
            this.dataDisplayWebBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.dataDisplayWebBrowser_DocumentCompleted);
            // 
            // dataDisplayWebBrowserConMnuStrip
            // 
            this.dataDisplayWebBrowserConMnuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.panelsToolStripMenuItem});
            this.dataDisplayWebBrowserConMnuStrip.Name = "dataDisplayWebBrowserConMnuStrip";
            resources.ApplyResources(this.dataDisplayWebBrowserConMnuStrip, "dataDisplayWebBrowserConMnuStrip");
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // panelsToolStripMenuItem
            // 
            this.panelsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hideAllToolStripMenuItem,
            this.showAllToolStripMenuItem,
            this.hideMediaToolStripMenuItem,
            this.hideTranslationsToolStripMenuItem,
            this.hidePhrasesToolStripMenuItem});
            this.panelsToolStripMenuItem.Name = "panelsToolStripMenuItem";
            resources.ApplyResources(this.panelsToolStripMenuItem, "panelsToolStripMenuItem");
            this.panelsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.panelsToolStripMenuItem_DropDownOpening);
            // 
            // hideAllToolStripMenuItem
            // 
            this.hideAllToolStripMenuItem.Name = "hideAllToolStripMenuItem";
            resources.ApplyResources(this.hideAllToolStripMenuItem, "hideAllToolStripMenuItem");
            this.hideAllToolStripMenuItem.Click += new System.EventHandler(this.hideAllToolStripMenuItem_Click);
            // 
            // showAllToolStripMenuItem
            // 
            this.showAllToolStripMenuItem.Name = "showAllToolStripMenuItem";
            resources.ApplyResources(this.showAllToolStripMenuItem, "showAllToolStripMenuItem");
            this.showAllToolStripMenuItem.Click += new System.EventHandler(this.showAllToolStripMenuItem_Click);
            // 
            // hideMediaToolStripMenuItem
            // 
            this.hideMediaToolStripMenuItem.Name = "hideMediaToolStripMenuItem";
            resources.ApplyResources(this.hideMediaToolStripMenuItem, "hideMediaToolStripMenuItem");
            this.hideMediaToolStripMenuItem.Click += new System.EventHandler(this.hideMediaToolStripMenuItem_Click);
            // 
            // hideTranslationsToolStripMenuItem
            // 
            this.hideTranslationsToolStripMenuItem.Name = "hideTranslationsToolStripMenuItem";
            resources.ApplyResources(this.hideTranslationsToolStripMenuItem, "hideTranslationsToolStripMenuItem");
            this.hideTranslationsToolStripMenuItem.Click += new System.EventHandler(this.hideTranslationsToolStripMenuItem_Click);
            // 
            // hidePhrasesToolStripMenuItem
            // 
            this.hidePhrasesToolStripMenuItem.Name = "hidePhrasesToolStripMenuItem";
            resources.ApplyResources(this.hidePhrasesToolStripMenuItem, "hidePhrasesToolStripMenuItem");
            this.hidePhrasesToolStripMenuItem.Click += new System.EventHandler(this.hidePhrasesToolStripMenuItem_Click);
            // 
            // panelsToolStrip
            // 
            this.panelsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.historyBackToolStripSplitBtn,
            this.historyForwardToolStripSplitBtn,
            this.searchBackwardToolStripBtn,
            this.searchForwardToolStripBtn,
            this.bookcaseToolStripButton,
            this.userDictionariesToolStripButton,
            this.themesToolStripButton,
            this.multibankMiniToolStripBtn});
            resources.ApplyResources(this.panelsToolStrip, "panelsToolStrip");
            this.panelsToolStrip.Name = "panelsToolStrip";
            // 
            // historyBackToolStripSplitBtn
            // 
            this.historyBackToolStripSplitBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.historyBackToolStripSplitBtn, "historyBackToolStripSplitBtn");
            this.historyBackToolStripSplitBtn.Name = "historyBackToolStripSplitBtn";
            this.historyBackToolStripSplitBtn.ButtonClick += new System.EventHandler(this.historyBackToolStripSplitBtn_ButtonClick);
            // 
            // historyForwardToolStripSplitBtn
            // 
            this.historyForwardToolStripSplitBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.historyForwardToolStripSplitBtn, "historyForwardToolStripSplitBtn");
            this.historyForwardToolStripSplitBtn.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.historyForwardToolStripSplitBtn.Name = "historyForwardToolStripSplitBtn";
            this.historyForwardToolStripSplitBtn.ButtonClick += new System.EventHandler(this.historyForwardToolStripSplitBtn_ButtonClick);
            // 
            // searchBackwardToolStripBtn
            // 
            this.searchBackwardToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.searchBackwardToolStripBtn, "searchBackwardToolStripBtn");
            this.searchBackwardToolStripBtn.Name = "searchBackwardToolStripBtn";
            this.searchBackwardToolStripBtn.Click += new System.EventHandler(this.searchBackwardToolStripBtn_Click);
            // 
            // searchForwardToolStripBtn
            // 
            this.searchForwardToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.searchForwardToolStripBtn, "searchForwardToolStripBtn");
            this.searchForwardToolStripBtn.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.searchForwardToolStripBtn.Name = "searchForwardToolStripBtn";
            this.searchForwardToolStripBtn.Click += new System.EventHandler(this.searchForwardToolStripBtn_Click);
            // 
            // bookcaseToolStripButton
            // 
            this.bookcaseToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bookcaseToolStripButton, "bookcaseToolStripButton");
            this.bookcaseToolStripButton.Name = "bookcaseToolStripButton";
            this.bookcaseToolStripButton.Click += new System.EventHandler(this.bookcaseToolStripButton_Click);
            // 
            // userDictionariesToolStripButton
            // 
            this.userDictionariesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.userDictionariesToolStripButton, "userDictionariesToolStripButton");
            this.userDictionariesToolStripButton.Name = "userDictionariesToolStripButton";
            this.userDictionariesToolStripButton.Click += new System.EventHandler(this.pictureBoxUserDictionaries_Click);
            // 
            // themesToolStripButton
            // 
            this.themesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.themesToolStripButton, "themesToolStripButton");
            this.themesToolStripButton.Name = "themesToolStripButton";
            this.themesToolStripButton.Click += new System.EventHandler(this.themesToolStripButton_Click);
            // 
            // multibankMiniToolStripBtn
            // 
            this.multibankMiniToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.multibankMiniToolStripBtn, "multibankMiniToolStripBtn");
            this.multibankMiniToolStripBtn.Name = "multibankMiniToolStripBtn";
            this.multibankMiniToolStripBtn.Click += new System.EventHandler(this.multibankMiniToolStripBtn_Click);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.mainMenuStrip, "mainMenuStrip");
            this.mainMenuStrip.Name = "mainMenuStrip";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bookcaseToolStripMenuItem,
            this.userDictionariesToolStripMenuItem,
            this.themesToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // bookcaseToolStripMenuItem
            // 
            this.bookcaseToolStripMenuItem.Name = "bookcaseToolStripMenuItem";
            resources.ApplyResources(this.bookcaseToolStripMenuItem, "bookcaseToolStripMenuItem");
            this.bookcaseToolStripMenuItem.Click += new System.EventHandler(this.bookcaseToolStripMenuItem_Click);
            // 
            // userDictionariesToolStripMenuItem
            // 
            this.userDictionariesToolStripMenuItem.Name = "userDictionariesToolStripMenuItem";
            resources.ApplyResources(this.userDictionariesToolStripMenuItem, "userDictionariesToolStripMenuItem");
            this.userDictionariesToolStripMenuItem.Click += new System.EventHandler(this.userDictionariesToolStripMenuItem_Click);
            // 
            // themesToolStripMenuItem
            // 
            this.themesToolStripMenuItem.Name = "themesToolStripMenuItem";
            resources.ApplyResources(this.themesToolStripMenuItem, "themesToolStripMenuItem");
            this.themesToolStripMenuItem.Click += new System.EventHandler(this.themesToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applicationSettingsToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.restoreDefaultsToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            // 
            // applicationSettingsToolStripMenuItem
            // 
            this.applicationSettingsToolStripMenuItem.Name = "applicationSettingsToolStripMenuItem";
            resources.ApplyResources(this.applicationSettingsToolStripMenuItem, "applicationSettingsToolStripMenuItem");
            this.applicationSettingsToolStripMenuItem.Click += new System.EventHandler(this.applicationSettingsToolStripMenuItem_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            // 
            // restoreDefaultsToolStripMenuItem
            // 
            this.restoreDefaultsToolStripMenuItem.Name = "restoreDefaultsToolStripMenuItem";
            resources.ApplyResources(this.restoreDefaultsToolStripMenuItem, "restoreDefaultsToolStripMenuItem");
            this.restoreDefaultsToolStripMenuItem.Click += new System.EventHandler(this.restoreDefaultsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.applicationHelpToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // applicationHelpToolStripMenuItem
            // 
            this.applicationHelpToolStripMenuItem.Name = "applicationHelpToolStripMenuItem";
            resources.ApplyResources(this.applicationHelpToolStripMenuItem, "applicationHelpToolStripMenuItem");
            this.applicationHelpToolStripMenuItem.Click += new System.EventHandler(this.applicationHelpToolStripMenuItem_Click);
            // 
            // mbeToolTip
            // 
            this.mbeToolTip.BackColor = System.Drawing.Color.LemonChiffon;
            this.mbeToolTip.ForeColor = System.Drawing.Color.SlateGray;
            // 
            // pictureBoxUserDict
            // 
            this.pictureBoxUserDict.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxUserDict, "pictureBoxUserDict");
            this.pictureBoxUserDict.Name = "pictureBoxUserDict";
            this.pictureBoxUserDict.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxUserDict, resources.GetString("pictureBoxUserDict.ToolTip"));
            this.pictureBoxUserDict.MouseLeave += new System.EventHandler(this.pictureBoxUserDict_MouseLeave);
            this.pictureBoxUserDict.Click += new System.EventHandler(this.pictureBoxUserDictionaries_Click);
            this.pictureBoxUserDict.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            this.pictureBoxUserDict.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxUserDict_MouseDown);
            this.pictureBoxUserDict.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxUserDict_MouseUp);
            this.pictureBoxUserDict.MouseEnter += new System.EventHandler(this.pictureBoxUserDict_MouseEnter);
            // 
            // pictureBoxGames
            // 
            resources.ApplyResources(this.pictureBoxGames, "pictureBoxGames");
            this.pictureBoxGames.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxGames.Name = "pictureBoxGames";
            this.pictureBoxGames.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxGames, resources.GetString("pictureBoxGames.ToolTip"));
            this.pictureBoxGames.MouseLeave += new System.EventHandler(this.pictureBoxGames_MouseLeave);
            this.pictureBoxGames.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ActiveComponentOnKeyDown);
            this.pictureBoxGames.Click += new System.EventHandler(this.pictureBoxGames_Click);
            this.pictureBoxGames.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            this.pictureBoxGames.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGames_MouseDown);
            this.pictureBoxGames.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGames_MouseUp);
            this.pictureBoxGames.MouseEnter += new System.EventHandler(this.pictureBoxGames_MouseEnter);
            // 
            // pictureBoxTheme
            // 
            this.pictureBoxTheme.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxTheme, "pictureBoxTheme");
            this.pictureBoxTheme.Name = "pictureBoxTheme";
            this.pictureBoxTheme.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxTheme, resources.GetString("pictureBoxTheme.ToolTip"));
            this.pictureBoxTheme.MouseLeave += new System.EventHandler(this.pictureBoxTheme_MouseLeave);
            this.pictureBoxTheme.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ActiveComponentOnKeyDown);
            this.pictureBoxTheme.Click += new System.EventHandler(this.themesToolStripMenuItem_Click);
            this.pictureBoxTheme.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            this.pictureBoxTheme.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxTheme_MouseDown);
            this.pictureBoxTheme.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxTheme_MouseUp);
            this.pictureBoxTheme.MouseEnter += new System.EventHandler(this.pictureBoxTheme_MouseEnter);
            // 
            // pictureBoxBooks
            // 
            this.pictureBoxBooks.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxBooks, "pictureBoxBooks");
            this.pictureBoxBooks.Name = "pictureBoxBooks";
            this.pictureBoxBooks.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxBooks, resources.GetString("pictureBoxBooks.ToolTip"));
            this.pictureBoxBooks.MouseLeave += new System.EventHandler(this.pictureBoxBooks_MouseLeave);
            this.pictureBoxBooks.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ActiveComponentOnKeyDown);
            this.pictureBoxBooks.Click += new System.EventHandler(this.bookcaseToolStripButton_Click);
            this.pictureBoxBooks.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            this.pictureBoxBooks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBooks_MouseDown);
            this.pictureBoxBooks.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBooks_MouseUp);
            this.pictureBoxBooks.MouseEnter += new System.EventHandler(this.pictureBoxBooks_MouseEnter);
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxRight, "pictureBoxRight");
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxRight, resources.GetString("pictureBoxRight.ToolTip"));
            this.pictureBoxRight.MouseLeave += new System.EventHandler(this.pictureBoxRight_MouseLeave);
            this.pictureBoxRight.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ActiveComponentOnKeyDown);
            this.pictureBoxRight.Click += new System.EventHandler(this.historyForwardToolStripSplitBtn_ButtonClick);
            this.pictureBoxRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            this.pictureBoxRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRight_MouseDown);
            this.pictureBoxRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRight_MouseUp);
            this.pictureBoxRight.MouseEnter += new System.EventHandler(this.pictureBoxRight_MouseEnter);
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxLeft, "pictureBoxLeft");
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxLeft, resources.GetString("pictureBoxLeft.ToolTip"));
            this.pictureBoxLeft.MouseLeave += new System.EventHandler(this.pictureBoxLeft_MouseLeave);
            this.pictureBoxLeft.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ActiveComponentOnKeyDown);
            this.pictureBoxLeft.Click += new System.EventHandler(this.historyBackToolStripSplitBtn_ButtonClick);
            this.pictureBoxLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            this.pictureBoxLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLeft_MouseDown);
            this.pictureBoxLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLeft_MouseUp);
            this.pictureBoxLeft.MouseEnter += new System.EventHandler(this.pictureBoxLeft_MouseEnter);
            // 
            // pictureBoxUp
            // 
            this.pictureBoxUp.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxUp, "pictureBoxUp");
            this.pictureBoxUp.Name = "pictureBoxUp";
            this.pictureBoxUp.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxUp, resources.GetString("pictureBoxUp.ToolTip"));
            this.pictureBoxUp.MouseLeave += new System.EventHandler(this.pictureBoxUp_MouseLeave);
            this.pictureBoxUp.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ActiveComponentOnKeyDown);
            this.pictureBoxUp.Click += new System.EventHandler(this.searchBackwardToolStripBtn_Click);
            this.pictureBoxUp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            this.pictureBoxUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxUp_MouseDown);
            this.pictureBoxUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxUp_MouseUp);
            this.pictureBoxUp.MouseEnter += new System.EventHandler(this.pictureBoxUp_MouseEnter);
            // 
            // pictureBoxDown
            // 
            this.pictureBoxDown.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxDown, "pictureBoxDown");
            this.pictureBoxDown.Name = "pictureBoxDown";
            this.pictureBoxDown.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxDown, resources.GetString("pictureBoxDown.ToolTip"));
            this.pictureBoxDown.MouseLeave += new System.EventHandler(this.pictureBoxDown_MouseLeave);
            this.pictureBoxDown.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ActiveComponentOnKeyDown);
            this.pictureBoxDown.Click += new System.EventHandler(this.searchForwardToolStripBtn_Click);
            this.pictureBoxDown.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            this.pictureBoxDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDown_MouseDown);
            this.pictureBoxDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDown_MouseUp);
            this.pictureBoxDown.MouseEnter += new System.EventHandler(this.pictureBoxDown_MouseEnter);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxClose, "pictureBoxClose");
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxClose, resources.GetString("pictureBoxClose.ToolTip"));
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            this.pictureBoxClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            // 
            // pictureBoxMinimize
            // 
            this.pictureBoxMinimize.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxMinimize, "pictureBoxMinimize");
            this.pictureBoxMinimize.Name = "pictureBoxMinimize";
            this.pictureBoxMinimize.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxMinimize, resources.GetString("pictureBoxMinimize.ToolTip"));
            this.pictureBoxMinimize.Click += new System.EventHandler(this.pictureBoxMinimize_Click);
            this.pictureBoxMinimize.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            // 
            // mBETree
            // 
            this.mBETree.BackColor = System.Drawing.Color.Transparent;
            this.mBETree.ColorBottom = System.Drawing.Color.FromArgb(243, 254, 249);
            this.mBETree.ColorTop = System.Drawing.Color.FromArgb(177, 216, 239);
            this.mBETree.DrawBottomImage = false;
            this.mBETree.DrawOutline = false;
            this.mBETree.DrawRain = false;
            this.mBETree.EdgeRadius = 15;
            this.mBETree.Element = null;
            this.mBETree.ElementHTML = null;
            this.mBETree.ImageBottomName = "";
            this.mBETree.ListItemImage = null;
            resources.ApplyResources(this.mBETree, "mBETree");
            this.mBETree.MinimumSize = new System.Drawing.Size(232, 471);
            this.mBETree.Name = "mBETree";
            this.mBETree.Outline = 0;
            this.mBETree.PanelHeight = 471;
            this.mBETree.PanelWidth = 232;
            this.mBETree.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ActiveComponentOnKeyDown);
            this.mBETree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            // 
            // schoolRegistrationLbl
            // 
            resources.ApplyResources(this.schoolRegistrationLbl, "schoolRegistrationLbl");
            this.schoolRegistrationLbl.BackColor = System.Drawing.Color.Transparent;
            this.schoolRegistrationLbl.ForeColor = System.Drawing.Color.White;
            this.schoolRegistrationLbl.Name = "schoolRegistrationLbl";
            // 
            // licenseOpenFileDialog
            // 
            resources.ApplyResources(this.licenseOpenFileDialog, "licenseOpenFileDialog");
            // 
            // MultiBankExplorerMainFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ColorBottom = System.Drawing.Color.FromArgb(160, 201, 224);
            this.ColorGradientTitleUse = true;
            this.ColorTitle = System.Drawing.Color.White;
            this.ColorTitleBottom = System.Drawing.Color.FromArgb(12, 32, 51);
            this.ColorTitleTop = System.Drawing.Color.FromArgb(213, 55, 6);
            this.ColorTop = System.Drawing.Color.FromArgb(3, 22, 40);
            this.Controls.Add(this.schoolRegistrationLbl);
            this.Controls.Add(this.pictureBoxUserDict);
            this.Controls.Add(this.searchSearchComboBox);
            this.Controls.Add(this.panelSearching);
            this.Controls.Add(this.searchTreeView);
            this.Controls.Add(this.pictureBoxGames);
            this.Controls.Add(this.pictureBoxMinimize);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.pictureBoxTheme);
            this.Controls.Add(this.pictureBoxBooks);
            this.Controls.Add(this.pictureBoxRight);
            this.Controls.Add(this.pictureBoxLeft);
            this.Controls.Add(this.pictureBoxUp);
            this.Controls.Add(this.pictureBoxDown);
            this.Controls.Add(this.panelsToolStrip);
            this.Controls.Add(this.panelX);
            this.Controls.Add(this.mBETree);
            this.Controls.Add(this.mainMenuStrip);
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenuStrip;
            this.MaximizeBox = false;
            this.Name = "MultiBankExplorerMainFrm";
            this.TitleGradientHeight = 36;
            this.TransparencyKey = System.Drawing.Color.Red;
            this.Load += new System.EventHandler(this.multiBankExplorerMainFrm_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.global_MouseClick);
            this.SizeChanged += new System.EventHandler(this.multiBankExplorerMainFrm_SizeChanged);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.multiBankExplorerMainFrm_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.multiBankExplorerMainFrm_FormClosing);
            this.LocationChanged += new System.EventHandler(this.multiBankExplorerMainFrm_LocationChanged);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ActiveComponentOnKeyDown);
            this.panelSearching.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHistoryArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearchButton)).EndInit();
            this.panelX.ResumeLayout(false);
            this.dataDisplayWebBrowserConMnuStrip.ResumeLayout(false);
            this.panelsToolStrip.ResumeLayout(false);
            this.panelsToolStrip.PerformLayout();
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUserDict)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTheme)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBooks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMinimize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStrip panelsToolStrip;
        private System.Windows.Forms.WebBrowser dataDisplayWebBrowser;
        private System.Windows.Forms.TreeView searchTreeView;
        private System.Windows.Forms.ToolStripButton bookcaseToolStripButton;
        private System.Windows.Forms.ToolStripButton userDictionariesToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ComboBox searchSearchComboBox;
        private System.Windows.Forms.ImageList searchTreeViewIconsImageList;
        private System.Windows.Forms.ToolStripButton multibankMiniToolStripBtn;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applicationSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreDefaultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applicationHelpToolStripMenuItem;
        private System.Windows.Forms.ToolTip mbeToolTip;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bookcaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userDictionariesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem themesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton themesToolStripButton;
        private System.Windows.Forms.ToolStripSplitButton historyBackToolStripSplitBtn;
        private System.Windows.Forms.ToolStripSplitButton historyForwardToolStripSplitBtn;
        private System.Windows.Forms.ContextMenuStrip dataDisplayWebBrowserConMnuStrip;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem panelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideMediaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideTranslationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hidePhrasesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton searchForwardToolStripBtn;
        private System.Windows.Forms.ToolStripButton searchBackwardToolStripBtn;
        private mBEbrowser.mBEbrowserControl mBETree;
        private GraphicsPanel panelX;
        private System.Windows.Forms.PictureBox pictureBoxDown;
        private System.Windows.Forms.PictureBox pictureBoxTheme;
        private System.Windows.Forms.PictureBox pictureBoxBooks;
        private System.Windows.Forms.PictureBox pictureBoxRight;
        private System.Windows.Forms.PictureBox pictureBoxLeft;
        private System.Windows.Forms.PictureBox pictureBoxUp;
        private System.Windows.Forms.PictureBox pictureBoxGames;
        private GraphicsPanel panelSearching;
        private mBEsearchBox.mbeSearchBox mbeSearchBox;
        private System.Windows.Forms.PictureBox pictureBoxSearchButton;
        private System.Windows.Forms.PictureBox pictureBoxHistoryArrow;
        private System.Windows.Forms.PictureBox pictureBoxClose;
        private System.Windows.Forms.PictureBox pictureBoxMinimize;
        private System.Windows.Forms.PictureBox pictureBoxUserDict;
        private System.Windows.Forms.Label schoolRegistrationLbl;
        private System.Windows.Forms.OpenFileDialog licenseOpenFileDialog;
    }
}
