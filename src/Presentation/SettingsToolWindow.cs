/*
 * Lets the user change the display styles of one book and a few application-wide behaviour flags.
 * On load, the window copies the flags from MbeApp.settings into its controls and lists the
 * installed font families. It then fills the book list and picks the first active book, or failing
 * that the first available one. It loads that book's stylesheet into MbeApp.xslStylesheet and
 * positions itself against its Owner. Each style edit rewrites a style string on
 * MbeApp.xslStylesheet, saves the stylesheet to currentlySelectedBook's file, and calls
 * ShowLayoutChanges so listeners of DataToVisualize or UserDataToVisualize re-render the current
 * keyword. Tree font size changes raise the static TreeToRefresh event instead, and closing raises
 * the static ToolWindowFormClosing event.
 */
namespace MultiBankExplorer.Presentation {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using MultiBankExplorer.Data;
	using MultiBankExplorer.Logic;

    internal class SettingsToolWindow: System.Windows.Forms.Form {
        #region Fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl settingsAppLayoutTab;
        private System.Windows.Forms.TabPage settingsAppLayoutTabPage;
        private System.Windows.Forms.TabPage settingsAppBehaviourTabPage;
        private System.Windows.Forms.GroupBox settingsLayoutMainGroupBox;
        private System.Windows.Forms.Label settingsLayoutExplorerSFntColorLbl;
        private System.Windows.Forms.Button settingsLayoutExplorerSFntColorBtn;
        private System.Windows.Forms.Label settingsLayoutExplorerPFntColorLbl;
        private System.Windows.Forms.Button settingsLayoutExplorerPFntColorBtn;
        private System.Windows.Forms.Label settingsLayoutExplorerFFntColorLbl;
        private System.Windows.Forms.Button settingsLayoutExplorerFFntColorBtn;
        private System.Windows.Forms.Label settingsLayoutExplorerHBgColorLbl;
        private System.Windows.Forms.Button settingsLayoutExplorerHBgColorBtn;
        private System.Windows.Forms.Label settingsLayoutExplorerHFontSizetLbl;
        private System.Windows.Forms.Label settingsLayoutExplorerBgColorLbl;
        private System.Windows.Forms.Button settingsLayoutExplorerBgColorBtn;
        private System.Windows.Forms.Label settingsLayoutExplorerBasicFontSizeLbl;
        private System.Windows.Forms.ToolTip mbeToolTip;
        private System.Windows.Forms.GroupBox settingsThemesGroupBox;
        private System.Windows.Forms.Label settingsBehaviourNextWordLbl;
        private System.Windows.Forms.NumericUpDown settingsBehaviourNextWordNumUpDown;
        private System.Windows.Forms.GroupBox settingsBehaviourSearchingGroupBox;
        private System.Windows.Forms.CheckBox settingsBehaviourSearchSubstringsChckBox;
        private System.Windows.Forms.FontDialog settingsLayoutFontDialog;
        private System.Windows.Forms.ColorDialog settingsLayoutColorDialog;
        private System.Windows.Forms.Label settingsLayoutExplorerTreeFontLbl;
        private System.Windows.Forms.NumericUpDown settingsLayoutExplorerTreeFntSizeNumericUpDown;
        private System.Windows.Forms.NumericUpDown settingsLayoutExplorerBasicFntSizeNumericUpDown;
        private System.Windows.Forms.NumericUpDown settingsLayoutExplorerHFntSizeNumericUpDown;
        private System.Windows.Forms.Label settingsLayoutExplorerHFntColorLbl;
        private System.Windows.Forms.Button settingsLayoutExplorerHFntColorBtn;
        private System.Windows.Forms.Label settingsLayoutExplorerBasicFntColorLbl;
        private System.Windows.Forms.Button settingsLayoutExplorerBasicFntColorBtn;
        private System.Windows.Forms.CheckBox playPronunciationChckBox;
        private System.Windows.Forms.GroupBox wholeApplicationBehaviourGroupBox;
        private System.Windows.Forms.Label selectBookLbl;
        private System.Windows.Forms.ComboBox selectBookComboBox;
        private System.Windows.Forms.Label settingsLayoutExplorerH2TiFntColorLbl;
        private System.Windows.Forms.Button settingsLayoutExplorerH2TiFntColorBtn;
        private System.Windows.Forms.Label settingsLayoutExplorerBasicFontTypebl;
        private System.Windows.Forms.ComboBox settingsLayoutExplorerBasicFontTypeComboBox;

        /// <summary>
        /// Horizontal offset from the owner's left edge, supplied by the creator; Load and a right
        /// double-click add it to Owner.Location.X to place the window.
        /// </summary>
        private int wbLocationX;
        /// <summary>
        /// Book whose stylesheet file every style handler saves to; it stays null until
        /// LoadBooksToComboBox finds a book, so no save handler may run before that.
        /// </summary>
        private Book currentlySelectedBook;

        #endregion

        #region Events

        /// <summary>
        /// Raised by ShowLayoutChanges when the searcher has a current dictionary keyword, carrying
        /// that keyword so subscribers can redraw it with the new styles.
        /// </summary>
        internal event EventHandler<DataToVisualizeEventArgs> DataToVisualize;
        
        /// <summary>
        /// Static, so subscribers are shared by every instance of this window and stay attached
        /// after an instance is closed; raised with null event args.
        /// </summary>
        internal static event EventHandler TreeToRefresh;

        internal event EventHandler<UserDataToVisualizeEventArgs> UserDataToVisualize;
        
        /// <summary>
        /// Static like TreeToRefresh; raised from FormClosing, before the form actually closes.
        /// </summary>
        internal static event EventHandler ToolWindowFormClosing;

        #endregion

        #region event managment methods
       
        /// <summary>
        /// The null check avoids the NullReferenceException that invoking an event with no
        /// subscribers would throw; the same pattern guards the three raisers below.
        /// </summary>
        protected virtual void OnTreeToRefresh() {
            if (TreeToRefresh != null) {
                TreeToRefresh(this, null);
            }  
        }
        
        protected virtual void OnDataToVisualize(DataToVisualizeEventArgs e) {
            if (DataToVisualize != null) {
                DataToVisualize(this, e);
            }  
        }
    
        protected virtual void OnUserDataToVisualize(UserDataToVisualizeEventArgs e) {
            if (UserDataToVisualize != null) {
                UserDataToVisualize(this, e);
            }  
        }

        protected virtual void OnSettingsClosing() {
            if (ToolWindowFormClosing != null) {
                ToolWindowFormClosing(this, null);
            }  
        }

        #endregion

        #region Class Constructor
        /// <summary>
        /// constructor
        /// </summary>
		internal SettingsToolWindow(int wbLocationX) {			
            // Stored before InitializeComponent because the positioning code in Load and in the
            // double-click handler reads it later.
            this.wbLocationX = wbLocationX;
			InitializeComponent();
		}

        #endregion

        #region Windows Forms Designer code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ){
            // components holds the tooltip, so disposing it releases the tooltip; the controls
            // themselves are released through base.Dispose.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		/// <summary>
		/// Designer-built layout. Each font size box allows 6 to 30 in steps shown with one decimal
		/// place and starts at 6. The auto-play interval box allows 2 to 300, steps by 2 and starts
		/// at 2. KeyPreview is on so the form sees Escape before the focused control does.
		/// </summary>
		private void InitializeComponent() {      
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsToolWindow));
            this.settingsAppLayoutTab = new System.Windows.Forms.TabControl();
            this.settingsAppLayoutTabPage = new System.Windows.Forms.TabPage();
            this.settingsLayoutMainGroupBox = new System.Windows.Forms.GroupBox();
            this.settingsLayoutExplorerBasicFontTypeComboBox = new System.Windows.Forms.ComboBox();
            this.settingsLayoutExplorerBasicFontTypebl = new System.Windows.Forms.Label();
            this.settingsLayoutExplorerH2TiFntColorLbl = new System.Windows.Forms.Label();
            this.settingsLayoutExplorerH2TiFntColorBtn = new System.Windows.Forms.Button();
            this.selectBookLbl = new System.Windows.Forms.Label();
            this.selectBookComboBox = new System.Windows.Forms.ComboBox();
            this.settingsLayoutExplorerHFntColorLbl = new System.Windows.Forms.Label();
            this.settingsLayoutExplorerHFntColorBtn = new System.Windows.Forms.Button();
            this.settingsLayoutExplorerBasicFntColorLbl = new System.Windows.Forms.Label();
            this.settingsLayoutExplorerBasicFntColorBtn = new System.Windows.Forms.Button();
            this.settingsLayoutExplorerBasicFntSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.settingsLayoutExplorerHFntSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.settingsLayoutExplorerTreeFntSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.settingsLayoutExplorerSFntColorLbl = new System.Windows.Forms.Label();
            this.settingsLayoutExplorerSFntColorBtn = new System.Windows.Forms.Button();
            this.settingsLayoutExplorerPFntColorLbl = new System.Windows.Forms.Label();
            this.settingsLayoutExplorerPFntColorBtn = new System.Windows.Forms.Button();
            this.settingsLayoutExplorerFFntColorLbl = new System.Windows.Forms.Label();
            this.settingsLayoutExplorerFFntColorBtn = new System.Windows.Forms.Button();
            this.settingsLayoutExplorerHBgColorLbl = new System.Windows.Forms.Label();
            this.settingsLayoutExplorerHBgColorBtn = new System.Windows.Forms.Button();
            this.settingsLayoutExplorerHFontSizetLbl = new System.Windows.Forms.Label();
            this.settingsLayoutExplorerBgColorLbl = new System.Windows.Forms.Label();
            this.settingsLayoutExplorerBgColorBtn = new System.Windows.Forms.Button();
            this.settingsLayoutExplorerTreeFontLbl = new System.Windows.Forms.Label();
            this.settingsLayoutExplorerBasicFontSizeLbl = new System.Windows.Forms.Label();
            this.settingsAppBehaviourTabPage = new System.Windows.Forms.TabPage();
            this.wholeApplicationBehaviourGroupBox = new System.Windows.Forms.GroupBox();
            this.playPronunciationChckBox = new System.Windows.Forms.CheckBox();
            this.settingsThemesGroupBox = new System.Windows.Forms.GroupBox();
            this.settingsBehaviourNextWordLbl = new System.Windows.Forms.Label();
            this.settingsBehaviourNextWordNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.settingsBehaviourSearchingGroupBox = new System.Windows.Forms.GroupBox();
            this.settingsBehaviourSearchSubstringsChckBox = new System.Windows.Forms.CheckBox();
            this.mbeToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.settingsLayoutFontDialog = new System.Windows.Forms.FontDialog();
            this.settingsLayoutColorDialog = new System.Windows.Forms.ColorDialog();
            this.settingsAppLayoutTab.SuspendLayout();
            this.settingsAppLayoutTabPage.SuspendLayout();
            this.settingsLayoutMainGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsLayoutExplorerBasicFntSizeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsLayoutExplorerHFntSizeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsLayoutExplorerTreeFntSizeNumericUpDown)).BeginInit();
            this.settingsAppBehaviourTabPage.SuspendLayout();
            this.wholeApplicationBehaviourGroupBox.SuspendLayout();
            this.settingsThemesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsBehaviourNextWordNumUpDown)).BeginInit();
            this.settingsBehaviourSearchingGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingsAppLayoutTab
            // 
            this.settingsAppLayoutTab.AccessibleDescription = null;
            this.settingsAppLayoutTab.AccessibleName = null;
            resources.ApplyResources(this.settingsAppLayoutTab, "settingsAppLayoutTab");
            this.settingsAppLayoutTab.BackgroundImage = null;
            this.settingsAppLayoutTab.Controls.Add(this.settingsAppLayoutTabPage);
            this.settingsAppLayoutTab.Controls.Add(this.settingsAppBehaviourTabPage);
            this.settingsAppLayoutTab.Font = null;
            this.settingsAppLayoutTab.Name = "settingsAppLayoutTab";
            this.settingsAppLayoutTab.SelectedIndex = 0;
            this.mbeToolTip.SetToolTip(this.settingsAppLayoutTab, resources.GetString("settingsAppLayoutTab.ToolTip"));
            // 
            // settingsAppLayoutTabPage
            // 
            this.settingsAppLayoutTabPage.AccessibleDescription = null;
            this.settingsAppLayoutTabPage.AccessibleName = null;
            resources.ApplyResources(this.settingsAppLayoutTabPage, "settingsAppLayoutTabPage");
            this.settingsAppLayoutTabPage.BackgroundImage = null;
            this.settingsAppLayoutTabPage.Controls.Add(this.settingsLayoutMainGroupBox);
            this.settingsAppLayoutTabPage.Font = null;
            this.settingsAppLayoutTabPage.Name = "settingsAppLayoutTabPage";
            this.mbeToolTip.SetToolTip(this.settingsAppLayoutTabPage, resources.GetString("settingsAppLayoutTabPage.ToolTip"));
            this.settingsAppLayoutTabPage.UseVisualStyleBackColor = true;
            // 
            // settingsLayoutMainGroupBox
            // 
            this.settingsLayoutMainGroupBox.AccessibleDescription = null;
            this.settingsLayoutMainGroupBox.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutMainGroupBox, "settingsLayoutMainGroupBox");
            this.settingsLayoutMainGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.settingsLayoutMainGroupBox.BackgroundImage = null;
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerBasicFontTypeComboBox);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerBasicFontTypebl);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerH2TiFntColorLbl);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerH2TiFntColorBtn);
            this.settingsLayoutMainGroupBox.Controls.Add(this.selectBookLbl);
            this.settingsLayoutMainGroupBox.Controls.Add(this.selectBookComboBox);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerHFntColorLbl);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerHFntColorBtn);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerBasicFntColorLbl);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerBasicFntColorBtn);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerBasicFntSizeNumericUpDown);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerHFntSizeNumericUpDown);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerTreeFntSizeNumericUpDown);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerSFntColorLbl);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerSFntColorBtn);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerPFntColorLbl);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerPFntColorBtn);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerFFntColorLbl);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerFFntColorBtn);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerHBgColorLbl);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerHBgColorBtn);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerHFontSizetLbl);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerBgColorLbl);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerBgColorBtn);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerTreeFontLbl);
            this.settingsLayoutMainGroupBox.Controls.Add(this.settingsLayoutExplorerBasicFontSizeLbl);
            this.settingsLayoutMainGroupBox.Font = null;
            this.settingsLayoutMainGroupBox.Name = "settingsLayoutMainGroupBox";
            this.settingsLayoutMainGroupBox.TabStop = false;
            this.mbeToolTip.SetToolTip(this.settingsLayoutMainGroupBox, resources.GetString("settingsLayoutMainGroupBox.ToolTip"));
            // 
            // settingsLayoutExplorerBasicFontTypeComboBox
            // 
            this.settingsLayoutExplorerBasicFontTypeComboBox.AccessibleDescription = null;
            this.settingsLayoutExplorerBasicFontTypeComboBox.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerBasicFontTypeComboBox, "settingsLayoutExplorerBasicFontTypeComboBox");
            this.settingsLayoutExplorerBasicFontTypeComboBox.BackgroundImage = null;
            this.settingsLayoutExplorerBasicFontTypeComboBox.Font = null;
            this.settingsLayoutExplorerBasicFontTypeComboBox.FormattingEnabled = true;
            this.settingsLayoutExplorerBasicFontTypeComboBox.Name = "settingsLayoutExplorerBasicFontTypeComboBox";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerBasicFontTypeComboBox, resources.GetString("settingsLayoutExplorerBasicFontTypeComboBox.ToolTip"));
            this.settingsLayoutExplorerBasicFontTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.settingsLayoutExplorerBasicFontTypeComboBox_SelectedIndexChanged);
            // 
            // settingsLayoutExplorerBasicFontTypebl
            // 
            this.settingsLayoutExplorerBasicFontTypebl.AccessibleDescription = null;
            this.settingsLayoutExplorerBasicFontTypebl.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerBasicFontTypebl, "settingsLayoutExplorerBasicFontTypebl");
            this.settingsLayoutExplorerBasicFontTypebl.Font = null;
            this.settingsLayoutExplorerBasicFontTypebl.Name = "settingsLayoutExplorerBasicFontTypebl";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerBasicFontTypebl, resources.GetString("settingsLayoutExplorerBasicFontTypebl.ToolTip"));
            // 
            // settingsLayoutExplorerH2TiFntColorLbl
            // 
            this.settingsLayoutExplorerH2TiFntColorLbl.AccessibleDescription = null;
            this.settingsLayoutExplorerH2TiFntColorLbl.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerH2TiFntColorLbl, "settingsLayoutExplorerH2TiFntColorLbl");
            this.settingsLayoutExplorerH2TiFntColorLbl.Font = null;
            this.settingsLayoutExplorerH2TiFntColorLbl.Name = "settingsLayoutExplorerH2TiFntColorLbl";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerH2TiFntColorLbl, resources.GetString("settingsLayoutExplorerH2TiFntColorLbl.ToolTip"));
            // 
            // settingsLayoutExplorerH2TiFntColorBtn
            // 
            this.settingsLayoutExplorerH2TiFntColorBtn.AccessibleDescription = null;
            this.settingsLayoutExplorerH2TiFntColorBtn.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerH2TiFntColorBtn, "settingsLayoutExplorerH2TiFntColorBtn");
            this.settingsLayoutExplorerH2TiFntColorBtn.BackColor = System.Drawing.Color.White;
            this.settingsLayoutExplorerH2TiFntColorBtn.BackgroundImage = null;
            this.settingsLayoutExplorerH2TiFntColorBtn.Font = null;
            this.settingsLayoutExplorerH2TiFntColorBtn.Name = "settingsLayoutExplorerH2TiFntColorBtn";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerH2TiFntColorBtn, resources.GetString("settingsLayoutExplorerH2TiFntColorBtn.ToolTip"));
            this.settingsLayoutExplorerH2TiFntColorBtn.UseVisualStyleBackColor = false;
            this.settingsLayoutExplorerH2TiFntColorBtn.Click += new System.EventHandler(this.settingsLayoutExplorerH2TiFntColorBtn_Click);
            // 
            // selectBookLbl
            // 
            this.selectBookLbl.AccessibleDescription = null;
            this.selectBookLbl.AccessibleName = null;
            resources.ApplyResources(this.selectBookLbl, "selectBookLbl");
            this.selectBookLbl.Font = null;
            this.selectBookLbl.Name = "selectBookLbl";
            this.mbeToolTip.SetToolTip(this.selectBookLbl, resources.GetString("selectBookLbl.ToolTip"));
            // 
            // selectBookComboBox
            // 
            this.selectBookComboBox.AccessibleDescription = null;
            this.selectBookComboBox.AccessibleName = null;
            resources.ApplyResources(this.selectBookComboBox, "selectBookComboBox");
            this.selectBookComboBox.BackgroundImage = null;
            this.selectBookComboBox.Font = null;
            this.selectBookComboBox.FormattingEnabled = true;
            this.selectBookComboBox.Name = "selectBookComboBox";
            this.mbeToolTip.SetToolTip(this.selectBookComboBox, resources.GetString("selectBookComboBox.ToolTip"));
            this.selectBookComboBox.SelectedIndexChanged += new System.EventHandler(this.selectBookComboBox_SelectedIndexChanged);
            // 
            // settingsLayoutExplorerHFntColorLbl
            // 
            this.settingsLayoutExplorerHFntColorLbl.AccessibleDescription = null;
            this.settingsLayoutExplorerHFntColorLbl.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerHFntColorLbl, "settingsLayoutExplorerHFntColorLbl");
            this.settingsLayoutExplorerHFntColorLbl.Font = null;
            this.settingsLayoutExplorerHFntColorLbl.Name = "settingsLayoutExplorerHFntColorLbl";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerHFntColorLbl, resources.GetString("settingsLayoutExplorerHFntColorLbl.ToolTip"));
            // 
            // settingsLayoutExplorerHFntColorBtn
            // 
            this.settingsLayoutExplorerHFntColorBtn.AccessibleDescription = null;
            this.settingsLayoutExplorerHFntColorBtn.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerHFntColorBtn, "settingsLayoutExplorerHFntColorBtn");
            this.settingsLayoutExplorerHFntColorBtn.BackColor = System.Drawing.Color.White;
            this.settingsLayoutExplorerHFntColorBtn.BackgroundImage = null;
            this.settingsLayoutExplorerHFntColorBtn.Font = null;
            this.settingsLayoutExplorerHFntColorBtn.Name = "settingsLayoutExplorerHFntColorBtn";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerHFntColorBtn, resources.GetString("settingsLayoutExplorerHFntColorBtn.ToolTip"));
            this.settingsLayoutExplorerHFntColorBtn.UseVisualStyleBackColor = false;
            this.settingsLayoutExplorerHFntColorBtn.Click += new System.EventHandler(this.settingsLayoutExplorerHFntColorBtn_Click);
            // 
            // settingsLayoutExplorerBasicFntColorLbl
            // 
            this.settingsLayoutExplorerBasicFntColorLbl.AccessibleDescription = null;
            this.settingsLayoutExplorerBasicFntColorLbl.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerBasicFntColorLbl, "settingsLayoutExplorerBasicFntColorLbl");
            this.settingsLayoutExplorerBasicFntColorLbl.Font = null;
            this.settingsLayoutExplorerBasicFntColorLbl.Name = "settingsLayoutExplorerBasicFntColorLbl";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerBasicFntColorLbl, resources.GetString("settingsLayoutExplorerBasicFntColorLbl.ToolTip"));
            // 
            // settingsLayoutExplorerBasicFntColorBtn
            // 
            this.settingsLayoutExplorerBasicFntColorBtn.AccessibleDescription = null;
            this.settingsLayoutExplorerBasicFntColorBtn.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerBasicFntColorBtn, "settingsLayoutExplorerBasicFntColorBtn");
            this.settingsLayoutExplorerBasicFntColorBtn.BackColor = System.Drawing.Color.White;
            this.settingsLayoutExplorerBasicFntColorBtn.BackgroundImage = null;
            this.settingsLayoutExplorerBasicFntColorBtn.Font = null;
            this.settingsLayoutExplorerBasicFntColorBtn.Name = "settingsLayoutExplorerBasicFntColorBtn";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerBasicFntColorBtn, resources.GetString("settingsLayoutExplorerBasicFntColorBtn.ToolTip"));
            this.settingsLayoutExplorerBasicFntColorBtn.UseVisualStyleBackColor = false;
            this.settingsLayoutExplorerBasicFntColorBtn.Click += new System.EventHandler(this.settingsLayoutExplorerBasicFntColorBtn_Click);
            // 
            // settingsLayoutExplorerBasicFntSizeNumericUpDown
            // 
            this.settingsLayoutExplorerBasicFntSizeNumericUpDown.AccessibleDescription = null;
            this.settingsLayoutExplorerBasicFntSizeNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerBasicFntSizeNumericUpDown, "settingsLayoutExplorerBasicFntSizeNumericUpDown");
            this.settingsLayoutExplorerBasicFntSizeNumericUpDown.DecimalPlaces = 1;
            this.settingsLayoutExplorerBasicFntSizeNumericUpDown.Font = null;
            this.settingsLayoutExplorerBasicFntSizeNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.settingsLayoutExplorerBasicFntSizeNumericUpDown.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.settingsLayoutExplorerBasicFntSizeNumericUpDown.Name = "settingsLayoutExplorerBasicFntSizeNumericUpDown";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerBasicFntSizeNumericUpDown, resources.GetString("settingsLayoutExplorerBasicFntSizeNumericUpDown.ToolTip"));
            this.settingsLayoutExplorerBasicFntSizeNumericUpDown.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.settingsLayoutExplorerBasicFntSizeNumericUpDown.ValueChanged += new System.EventHandler(this.settingsLayoutExplorerBasicFntSizeNumericUpDown_ValueChanged);
            // 
            // settingsLayoutExplorerHFntSizeNumericUpDown
            // 
            this.settingsLayoutExplorerHFntSizeNumericUpDown.AccessibleDescription = null;
            this.settingsLayoutExplorerHFntSizeNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerHFntSizeNumericUpDown, "settingsLayoutExplorerHFntSizeNumericUpDown");
            this.settingsLayoutExplorerHFntSizeNumericUpDown.DecimalPlaces = 1;
            this.settingsLayoutExplorerHFntSizeNumericUpDown.Font = null;
            this.settingsLayoutExplorerHFntSizeNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.settingsLayoutExplorerHFntSizeNumericUpDown.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.settingsLayoutExplorerHFntSizeNumericUpDown.Name = "settingsLayoutExplorerHFntSizeNumericUpDown";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerHFntSizeNumericUpDown, resources.GetString("settingsLayoutExplorerHFntSizeNumericUpDown.ToolTip"));
            this.settingsLayoutExplorerHFntSizeNumericUpDown.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.settingsLayoutExplorerHFntSizeNumericUpDown.ValueChanged += new System.EventHandler(this.settingsLayoutExplorerHFntSizeNumericUpDown_ValueChanged);
            // 
            // settingsLayoutExplorerTreeFntSizeNumericUpDown
            // 
            this.settingsLayoutExplorerTreeFntSizeNumericUpDown.AccessibleDescription = null;
            this.settingsLayoutExplorerTreeFntSizeNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerTreeFntSizeNumericUpDown, "settingsLayoutExplorerTreeFntSizeNumericUpDown");
            this.settingsLayoutExplorerTreeFntSizeNumericUpDown.DecimalPlaces = 1;
            this.settingsLayoutExplorerTreeFntSizeNumericUpDown.Font = null;
            this.settingsLayoutExplorerTreeFntSizeNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.settingsLayoutExplorerTreeFntSizeNumericUpDown.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.settingsLayoutExplorerTreeFntSizeNumericUpDown.Name = "settingsLayoutExplorerTreeFntSizeNumericUpDown";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerTreeFntSizeNumericUpDown, resources.GetString("settingsLayoutExplorerTreeFntSizeNumericUpDown.ToolTip"));
            this.settingsLayoutExplorerTreeFntSizeNumericUpDown.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.settingsLayoutExplorerTreeFntSizeNumericUpDown.ValueChanged += new System.EventHandler(this.settingsLayoutExplorerTreeFntSizeNumericUpDown_ValueChanged);
            // 
            // settingsLayoutExplorerSFntColorLbl
            // 
            this.settingsLayoutExplorerSFntColorLbl.AccessibleDescription = null;
            this.settingsLayoutExplorerSFntColorLbl.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerSFntColorLbl, "settingsLayoutExplorerSFntColorLbl");
            this.settingsLayoutExplorerSFntColorLbl.Font = null;
            this.settingsLayoutExplorerSFntColorLbl.Name = "settingsLayoutExplorerSFntColorLbl";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerSFntColorLbl, resources.GetString("settingsLayoutExplorerSFntColorLbl.ToolTip"));
            // 
            // settingsLayoutExplorerSFntColorBtn
            // 
            this.settingsLayoutExplorerSFntColorBtn.AccessibleDescription = null;
            this.settingsLayoutExplorerSFntColorBtn.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerSFntColorBtn, "settingsLayoutExplorerSFntColorBtn");
            this.settingsLayoutExplorerSFntColorBtn.BackColor = System.Drawing.Color.White;
            this.settingsLayoutExplorerSFntColorBtn.BackgroundImage = null;
            this.settingsLayoutExplorerSFntColorBtn.Font = null;
            this.settingsLayoutExplorerSFntColorBtn.Name = "settingsLayoutExplorerSFntColorBtn";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerSFntColorBtn, resources.GetString("settingsLayoutExplorerSFntColorBtn.ToolTip"));
            this.settingsLayoutExplorerSFntColorBtn.UseVisualStyleBackColor = false;
            this.settingsLayoutExplorerSFntColorBtn.Click += new System.EventHandler(this.settingsLayoutExplorerSFntColorBtn_Click);
            // 
            // settingsLayoutExplorerPFntColorLbl
            // 
            this.settingsLayoutExplorerPFntColorLbl.AccessibleDescription = null;
            this.settingsLayoutExplorerPFntColorLbl.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerPFntColorLbl, "settingsLayoutExplorerPFntColorLbl");
            this.settingsLayoutExplorerPFntColorLbl.Font = null;
            this.settingsLayoutExplorerPFntColorLbl.Name = "settingsLayoutExplorerPFntColorLbl";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerPFntColorLbl, resources.GetString("settingsLayoutExplorerPFntColorLbl.ToolTip"));
            // 
            // settingsLayoutExplorerPFntColorBtn
            // 
            this.settingsLayoutExplorerPFntColorBtn.AccessibleDescription = null;
            this.settingsLayoutExplorerPFntColorBtn.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerPFntColorBtn, "settingsLayoutExplorerPFntColorBtn");
            this.settingsLayoutExplorerPFntColorBtn.BackColor = System.Drawing.Color.White;
            this.settingsLayoutExplorerPFntColorBtn.BackgroundImage = null;
            this.settingsLayoutExplorerPFntColorBtn.Font = null;
            this.settingsLayoutExplorerPFntColorBtn.Name = "settingsLayoutExplorerPFntColorBtn";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerPFntColorBtn, resources.GetString("settingsLayoutExplorerPFntColorBtn.ToolTip"));
            this.settingsLayoutExplorerPFntColorBtn.UseVisualStyleBackColor = false;
            this.settingsLayoutExplorerPFntColorBtn.Click += new System.EventHandler(this.settingsLayoutExplorerPFntColorBtn_Click);
            // 
            // settingsLayoutExplorerFFntColorLbl
            // 
            this.settingsLayoutExplorerFFntColorLbl.AccessibleDescription = null;
            this.settingsLayoutExplorerFFntColorLbl.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerFFntColorLbl, "settingsLayoutExplorerFFntColorLbl");
            this.settingsLayoutExplorerFFntColorLbl.Font = null;
            this.settingsLayoutExplorerFFntColorLbl.Name = "settingsLayoutExplorerFFntColorLbl";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerFFntColorLbl, resources.GetString("settingsLayoutExplorerFFntColorLbl.ToolTip"));
            // 
            // settingsLayoutExplorerFFntColorBtn
            // 
            this.settingsLayoutExplorerFFntColorBtn.AccessibleDescription = null;
            this.settingsLayoutExplorerFFntColorBtn.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerFFntColorBtn, "settingsLayoutExplorerFFntColorBtn");
            this.settingsLayoutExplorerFFntColorBtn.BackColor = System.Drawing.Color.White;
            this.settingsLayoutExplorerFFntColorBtn.BackgroundImage = null;
            this.settingsLayoutExplorerFFntColorBtn.Font = null;
            this.settingsLayoutExplorerFFntColorBtn.Name = "settingsLayoutExplorerFFntColorBtn";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerFFntColorBtn, resources.GetString("settingsLayoutExplorerFFntColorBtn.ToolTip"));
            this.settingsLayoutExplorerFFntColorBtn.UseVisualStyleBackColor = false;
            this.settingsLayoutExplorerFFntColorBtn.Click += new System.EventHandler(this.settingsLayoutExplorerFFntColorBtn_Click);
            // 
            // settingsLayoutExplorerHBgColorLbl
            // 
            this.settingsLayoutExplorerHBgColorLbl.AccessibleDescription = null;
            this.settingsLayoutExplorerHBgColorLbl.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerHBgColorLbl, "settingsLayoutExplorerHBgColorLbl");
            this.settingsLayoutExplorerHBgColorLbl.Font = null;
            this.settingsLayoutExplorerHBgColorLbl.Name = "settingsLayoutExplorerHBgColorLbl";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerHBgColorLbl, resources.GetString("settingsLayoutExplorerHBgColorLbl.ToolTip"));
            // 
            // settingsLayoutExplorerHBgColorBtn
            // 
            this.settingsLayoutExplorerHBgColorBtn.AccessibleDescription = null;
            this.settingsLayoutExplorerHBgColorBtn.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerHBgColorBtn, "settingsLayoutExplorerHBgColorBtn");
            this.settingsLayoutExplorerHBgColorBtn.BackColor = System.Drawing.Color.White;
            this.settingsLayoutExplorerHBgColorBtn.BackgroundImage = null;
            this.settingsLayoutExplorerHBgColorBtn.Font = null;
            this.settingsLayoutExplorerHBgColorBtn.Name = "settingsLayoutExplorerHBgColorBtn";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerHBgColorBtn, resources.GetString("settingsLayoutExplorerHBgColorBtn.ToolTip"));
            this.settingsLayoutExplorerHBgColorBtn.UseVisualStyleBackColor = false;
            this.settingsLayoutExplorerHBgColorBtn.Click += new System.EventHandler(this.settingsLayoutExplorerHBgColorBtn_Click);
            // 
            // settingsLayoutExplorerHFontSizetLbl
            // 
            this.settingsLayoutExplorerHFontSizetLbl.AccessibleDescription = null;
            this.settingsLayoutExplorerHFontSizetLbl.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerHFontSizetLbl, "settingsLayoutExplorerHFontSizetLbl");
            this.settingsLayoutExplorerHFontSizetLbl.Font = null;
            this.settingsLayoutExplorerHFontSizetLbl.Name = "settingsLayoutExplorerHFontSizetLbl";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerHFontSizetLbl, resources.GetString("settingsLayoutExplorerHFontSizetLbl.ToolTip"));
            // 
            // settingsLayoutExplorerBgColorLbl
            // 
            this.settingsLayoutExplorerBgColorLbl.AccessibleDescription = null;
            this.settingsLayoutExplorerBgColorLbl.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerBgColorLbl, "settingsLayoutExplorerBgColorLbl");
            this.settingsLayoutExplorerBgColorLbl.Font = null;
            this.settingsLayoutExplorerBgColorLbl.Name = "settingsLayoutExplorerBgColorLbl";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerBgColorLbl, resources.GetString("settingsLayoutExplorerBgColorLbl.ToolTip"));
            // 
            // settingsLayoutExplorerBgColorBtn
            // 
            this.settingsLayoutExplorerBgColorBtn.AccessibleDescription = null;
            this.settingsLayoutExplorerBgColorBtn.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerBgColorBtn, "settingsLayoutExplorerBgColorBtn");
            this.settingsLayoutExplorerBgColorBtn.BackColor = System.Drawing.Color.White;
            this.settingsLayoutExplorerBgColorBtn.BackgroundImage = null;
            this.settingsLayoutExplorerBgColorBtn.Font = null;
            this.settingsLayoutExplorerBgColorBtn.Name = "settingsLayoutExplorerBgColorBtn";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerBgColorBtn, resources.GetString("settingsLayoutExplorerBgColorBtn.ToolTip"));
            this.settingsLayoutExplorerBgColorBtn.UseVisualStyleBackColor = false;
            this.settingsLayoutExplorerBgColorBtn.Click += new System.EventHandler(this.settingsLayoutExplorerBgColorBtn_Click);
            // 
            // settingsLayoutExplorerTreeFontLbl
            // 
            this.settingsLayoutExplorerTreeFontLbl.AccessibleDescription = null;
            this.settingsLayoutExplorerTreeFontLbl.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerTreeFontLbl, "settingsLayoutExplorerTreeFontLbl");
            this.settingsLayoutExplorerTreeFontLbl.Font = null;
            this.settingsLayoutExplorerTreeFontLbl.Name = "settingsLayoutExplorerTreeFontLbl";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerTreeFontLbl, resources.GetString("settingsLayoutExplorerTreeFontLbl.ToolTip"));
            // 
            // settingsLayoutExplorerBasicFontSizeLbl
            // 
            this.settingsLayoutExplorerBasicFontSizeLbl.AccessibleDescription = null;
            this.settingsLayoutExplorerBasicFontSizeLbl.AccessibleName = null;
            resources.ApplyResources(this.settingsLayoutExplorerBasicFontSizeLbl, "settingsLayoutExplorerBasicFontSizeLbl");
            this.settingsLayoutExplorerBasicFontSizeLbl.Font = null;
            this.settingsLayoutExplorerBasicFontSizeLbl.Name = "settingsLayoutExplorerBasicFontSizeLbl";
            this.mbeToolTip.SetToolTip(this.settingsLayoutExplorerBasicFontSizeLbl, resources.GetString("settingsLayoutExplorerBasicFontSizeLbl.ToolTip"));
            // 
            // settingsAppBehaviourTabPage
            // 
            this.settingsAppBehaviourTabPage.AccessibleDescription = null;
            this.settingsAppBehaviourTabPage.AccessibleName = null;
            resources.ApplyResources(this.settingsAppBehaviourTabPage, "settingsAppBehaviourTabPage");
            this.settingsAppBehaviourTabPage.BackgroundImage = null;
            this.settingsAppBehaviourTabPage.Controls.Add(this.wholeApplicationBehaviourGroupBox);
            this.settingsAppBehaviourTabPage.Controls.Add(this.settingsThemesGroupBox);
            this.settingsAppBehaviourTabPage.Controls.Add(this.settingsBehaviourSearchingGroupBox);
            this.settingsAppBehaviourTabPage.Font = null;
            this.settingsAppBehaviourTabPage.Name = "settingsAppBehaviourTabPage";
            this.mbeToolTip.SetToolTip(this.settingsAppBehaviourTabPage, resources.GetString("settingsAppBehaviourTabPage.ToolTip"));
            this.settingsAppBehaviourTabPage.UseVisualStyleBackColor = true;
            // 
            // wholeApplicationBehaviourGroupBox
            // 
            this.wholeApplicationBehaviourGroupBox.AccessibleDescription = null;
            this.wholeApplicationBehaviourGroupBox.AccessibleName = null;
            resources.ApplyResources(this.wholeApplicationBehaviourGroupBox, "wholeApplicationBehaviourGroupBox");
            this.wholeApplicationBehaviourGroupBox.BackgroundImage = null;
            this.wholeApplicationBehaviourGroupBox.Controls.Add(this.playPronunciationChckBox);
            this.wholeApplicationBehaviourGroupBox.Font = null;
            this.wholeApplicationBehaviourGroupBox.Name = "wholeApplicationBehaviourGroupBox";
            this.wholeApplicationBehaviourGroupBox.TabStop = false;
            this.mbeToolTip.SetToolTip(this.wholeApplicationBehaviourGroupBox, resources.GetString("wholeApplicationBehaviourGroupBox.ToolTip"));
            // 
            // playPronunciationChckBox
            // 
            this.playPronunciationChckBox.AccessibleDescription = null;
            this.playPronunciationChckBox.AccessibleName = null;
            resources.ApplyResources(this.playPronunciationChckBox, "playPronunciationChckBox");
            this.playPronunciationChckBox.BackgroundImage = null;
            this.playPronunciationChckBox.Font = null;
            this.playPronunciationChckBox.Name = "playPronunciationChckBox";
            this.mbeToolTip.SetToolTip(this.playPronunciationChckBox, resources.GetString("playPronunciationChckBox.ToolTip"));
            this.playPronunciationChckBox.UseVisualStyleBackColor = true;
            this.playPronunciationChckBox.CheckedChanged += new System.EventHandler(this.playPronunciationChckBox_CheckedChanged);
            // 
            // settingsThemesGroupBox
            // 
            this.settingsThemesGroupBox.AccessibleDescription = null;
            this.settingsThemesGroupBox.AccessibleName = null;
            resources.ApplyResources(this.settingsThemesGroupBox, "settingsThemesGroupBox");
            this.settingsThemesGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.settingsThemesGroupBox.BackgroundImage = null;
            this.settingsThemesGroupBox.Controls.Add(this.settingsBehaviourNextWordLbl);
            this.settingsThemesGroupBox.Controls.Add(this.settingsBehaviourNextWordNumUpDown);
            this.settingsThemesGroupBox.Font = null;
            this.settingsThemesGroupBox.Name = "settingsThemesGroupBox";
            this.settingsThemesGroupBox.TabStop = false;
            this.mbeToolTip.SetToolTip(this.settingsThemesGroupBox, resources.GetString("settingsThemesGroupBox.ToolTip"));
            // 
            // settingsBehaviourNextWordLbl
            // 
            this.settingsBehaviourNextWordLbl.AccessibleDescription = null;
            this.settingsBehaviourNextWordLbl.AccessibleName = null;
            resources.ApplyResources(this.settingsBehaviourNextWordLbl, "settingsBehaviourNextWordLbl");
            this.settingsBehaviourNextWordLbl.Font = null;
            this.settingsBehaviourNextWordLbl.Name = "settingsBehaviourNextWordLbl";
            this.mbeToolTip.SetToolTip(this.settingsBehaviourNextWordLbl, resources.GetString("settingsBehaviourNextWordLbl.ToolTip"));
            // 
            // settingsBehaviourNextWordNumUpDown
            // 
            this.settingsBehaviourNextWordNumUpDown.AccessibleDescription = null;
            this.settingsBehaviourNextWordNumUpDown.AccessibleName = null;
            resources.ApplyResources(this.settingsBehaviourNextWordNumUpDown, "settingsBehaviourNextWordNumUpDown");
            this.settingsBehaviourNextWordNumUpDown.Font = null;
            this.settingsBehaviourNextWordNumUpDown.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.settingsBehaviourNextWordNumUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.settingsBehaviourNextWordNumUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.settingsBehaviourNextWordNumUpDown.Name = "settingsBehaviourNextWordNumUpDown";
            this.mbeToolTip.SetToolTip(this.settingsBehaviourNextWordNumUpDown, resources.GetString("settingsBehaviourNextWordNumUpDown.ToolTip"));
            this.settingsBehaviourNextWordNumUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.settingsBehaviourNextWordNumUpDown.ValueChanged += new System.EventHandler(this.settingsBehaviourNextWordNumUpDown_ValueChanged);
            // 
            // settingsBehaviourSearchingGroupBox
            // 
            this.settingsBehaviourSearchingGroupBox.AccessibleDescription = null;
            this.settingsBehaviourSearchingGroupBox.AccessibleName = null;
            resources.ApplyResources(this.settingsBehaviourSearchingGroupBox, "settingsBehaviourSearchingGroupBox");
            this.settingsBehaviourSearchingGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.settingsBehaviourSearchingGroupBox.BackgroundImage = null;
            this.settingsBehaviourSearchingGroupBox.Controls.Add(this.settingsBehaviourSearchSubstringsChckBox);
            this.settingsBehaviourSearchingGroupBox.Font = null;
            this.settingsBehaviourSearchingGroupBox.Name = "settingsBehaviourSearchingGroupBox";
            this.settingsBehaviourSearchingGroupBox.TabStop = false;
            this.mbeToolTip.SetToolTip(this.settingsBehaviourSearchingGroupBox, resources.GetString("settingsBehaviourSearchingGroupBox.ToolTip"));
            // 
            // settingsBehaviourSearchSubstringsChckBox
            // 
            this.settingsBehaviourSearchSubstringsChckBox.AccessibleDescription = null;
            this.settingsBehaviourSearchSubstringsChckBox.AccessibleName = null;
            resources.ApplyResources(this.settingsBehaviourSearchSubstringsChckBox, "settingsBehaviourSearchSubstringsChckBox");
            this.settingsBehaviourSearchSubstringsChckBox.BackgroundImage = null;
            this.settingsBehaviourSearchSubstringsChckBox.Font = null;
            this.settingsBehaviourSearchSubstringsChckBox.Name = "settingsBehaviourSearchSubstringsChckBox";
            this.mbeToolTip.SetToolTip(this.settingsBehaviourSearchSubstringsChckBox, resources.GetString("settingsBehaviourSearchSubstringsChckBox.ToolTip"));
            this.settingsBehaviourSearchSubstringsChckBox.UseVisualStyleBackColor = true;
            this.settingsBehaviourSearchSubstringsChckBox.CheckedChanged += new System.EventHandler(this.settingsBehaviourSearchSubstringsChckBox_CheckedChanged);
            // 
            // settingsLayoutFontDialog
            // 
            this.settingsLayoutFontDialog.AllowVectorFonts = false;
            this.settingsLayoutFontDialog.AllowVerticalFonts = false;
            this.settingsLayoutFontDialog.FontMustExist = true;
            this.settingsLayoutFontDialog.ShowColor = true;
            // 
            // settingsLayoutColorDialog
            // 
            this.settingsLayoutColorDialog.AnyColor = true;
            this.settingsLayoutColorDialog.FullOpen = true;
            // 
            // SettingsToolWindow
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.settingsAppLayoutTab);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = null;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsToolWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.mbeToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SettingsToolWindow_MouseDoubleClick);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SettingsToolWindow_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsToolWindow_FormClosing);
            this.Load += new System.EventHandler(this.SettingsToolWindow_Load);
            this.settingsAppLayoutTab.ResumeLayout(false);
            this.settingsAppLayoutTabPage.ResumeLayout(false);
            this.settingsLayoutMainGroupBox.ResumeLayout(false);
            this.settingsLayoutMainGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsLayoutExplorerBasicFntSizeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsLayoutExplorerHFntSizeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsLayoutExplorerTreeFntSizeNumericUpDown)).EndInit();
            this.settingsAppBehaviourTabPage.ResumeLayout(false);
            this.wholeApplicationBehaviourGroupBox.ResumeLayout(false);
            this.wholeApplicationBehaviourGroupBox.PerformLayout();
            this.settingsThemesGroupBox.ResumeLayout(false);
            this.settingsThemesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsBehaviourNextWordNumUpDown)).EndInit();
            this.settingsBehaviourSearchingGroupBox.ResumeLayout(false);
            this.settingsBehaviourSearchingGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        #region Event handlers

        private void settingsLayoutExplorerSFntColorBtn_Click(object sender, EventArgs e) {
            // Cancelling the dialog leaves the button, the style string and the saved file
            // untouched.
            if(settingsLayoutColorDialog.ShowDialog() == DialogResult.OK){
                Color newColor = settingsLayoutColorDialog.Color;

                settingsLayoutExplorerSFntColorBtn.BackColor = newColor;
                // Edits the style string first and saves it to the selected book's file before the
                // cached color property is set. ShowLayoutChanges comes last, after the file has
                // been written.
                MbeApp.xslStylesheet.ExplorerSStyle = XSLStylesheet.ReplaceOrAddFontColor(MbeApp.xslStylesheet.ExplorerSStyle, "#" + Utility.ColorToHex(newColor));
                MbeApp.xslStylesheet.SaveStylesheets(currentlySelectedBook.GetStyleSheetFileName());
                MbeApp.xslStylesheet.ExplorerSFontColor = newColor;
                ShowLayoutChanges();
            }
        }

        private void settingsLayoutExplorerPFntColorBtn_Click(object sender, EventArgs e) {
            if(settingsLayoutColorDialog.ShowDialog() == DialogResult.OK){
                Color newColor = settingsLayoutColorDialog.Color;

                settingsLayoutExplorerPFntColorBtn.BackColor = newColor;
                MbeApp.xslStylesheet.ExplorerPStyle = XSLStylesheet.ReplaceOrAddFontColor(MbeApp.xslStylesheet.ExplorerPStyle, "#" + Utility.ColorToHex(newColor));
                MbeApp.xslStylesheet.SaveStylesheets(currentlySelectedBook.GetStyleSheetFileName());
                MbeApp.xslStylesheet.ExplorerPFontColor = newColor;
                ShowLayoutChanges();
            }
        }

        private void settingsLayoutExplorerFFntColorBtn_Click(object sender, EventArgs e) {
            if(settingsLayoutColorDialog.ShowDialog() == DialogResult.OK){
                Color newColor = settingsLayoutColorDialog.Color;

                settingsLayoutExplorerFFntColorBtn.BackColor = newColor;
                MbeApp.xslStylesheet.ExplorerFStyle = XSLStylesheet.ReplaceOrAddFontColor(MbeApp.xslStylesheet.ExplorerFStyle, "#" + Utility.ColorToHex(newColor));
                MbeApp.xslStylesheet.SaveStylesheets(currentlySelectedBook.GetStyleSheetFileName());
                MbeApp.xslStylesheet.ExplorerFFontColor = newColor;
                ShowLayoutChanges();
            }
        }

        /// <summary>
        /// Edits ExplorerHInnerStyle, the same string the H font color and H size handlers rewrite;
        /// this one replaces or adds only its background color.
        /// </summary>
        private void settingsLayoutExplorerHBgColorBtn_Click(object sender, EventArgs e) {
            if(settingsLayoutColorDialog.ShowDialog() == DialogResult.OK){
                Color newColor = settingsLayoutColorDialog.Color;

                settingsLayoutExplorerHBgColorBtn.BackColor = newColor;
                MbeApp.xslStylesheet.ExplorerHInnerStyle = XSLStylesheet.ReplaceOrAddBackgroundColor(MbeApp.xslStylesheet.ExplorerHInnerStyle, "#" + Utility.ColorToHex(newColor));
                MbeApp.xslStylesheet.SaveStylesheets(currentlySelectedBook.GetStyleSheetFileName());
                MbeApp.xslStylesheet.ExplorerHInnerBgColor = newColor;
                ShowLayoutChanges();
            }
        }

        /// <summary>
        /// Changes the background color inside ExplorerBodyStyle, which the basic font color, size
        /// and family handlers also edit.
        /// </summary>
        private void settingsLayoutExplorerBgColorBtn_Click(object sender, EventArgs e) {
            if(settingsLayoutColorDialog.ShowDialog() == DialogResult.OK){
                Color newColor = settingsLayoutColorDialog.Color;

                settingsLayoutExplorerBgColorBtn.BackColor = newColor;
                MbeApp.xslStylesheet.ExplorerBodyStyle = XSLStylesheet.ReplaceOrAddBackgroundColor(MbeApp.xslStylesheet.ExplorerBodyStyle, "#" + Utility.ColorToHex(newColor));
                MbeApp.xslStylesheet.SaveStylesheets(currentlySelectedBook.GetStyleSheetFileName());
                MbeApp.xslStylesheet.ExplorerBodyBgColor = newColor;
                ShowLayoutChanges();
            }
        }

        /// <summary>
        /// Writes straight to MbeApp.settings without re-rendering; Load also triggers this when it
        /// copies the stored value in.
        /// </summary>
        private void settingsBehaviourSearchSubstringsChckBox_CheckedChanged(object sender, EventArgs e) {
            MbeApp.settings.SearchAlwaysInSubstrings = settingsBehaviourSearchSubstringsChckBox.Checked;
        }

        private void settingsBehaviourNextWordNumUpDown_ValueChanged(object sender, EventArgs e) {
            // The cast truncates the decimal, but with no decimal places and an increment of 2 the
            // value is already a whole number from 2 to 300.
            MbeApp.settings.AutoPlayInterval = (int)settingsBehaviourNextWordNumUpDown.Value;
        }

        #endregion

        /// <summary>
        /// Prefers the dictionary keyword over the user keyword; if both are null, no event is
        /// raised and nothing is redrawn.
        /// </summary>
        private void ShowLayoutChanges() {
            if(MbeApp.appSearcher.CurrentKeyword != null){
                // Only the keyword is passed; the other two arguments are null.
                DataToVisualizeEventArgs ev = new DataToVisualizeEventArgs(MbeApp.appSearcher.CurrentKeyword, null, null);
                OnDataToVisualize(ev);
            }else if(MbeApp.appSearcher.CurrentUserKeyword != null){
                UserDataToVisualizeEventArgs ev = new UserDataToVisualizeEventArgs(MbeApp.appSearcher.CurrentUserKeyword);
                OnUserDataToVisualize(ev);
            }            
        }

        /// <summary>
        /// The flags are applied before the books load. Setting the checkboxes and the interval
        /// raises their changed handlers, which write the same values back to MbeApp.settings.
        /// </summary>
        private void SettingsToolWindow_Load(object sender, EventArgs e) {
            playPronunciationChckBox.Checked = MbeApp.settings.PlayPronunciationAutomatically;
            settingsBehaviourSearchSubstringsChckBox.Checked = MbeApp.settings.SearchAlwaysInSubstrings;
            // NumericUpDown.Value throws ArgumentOutOfRangeException if the stored interval lies
            // outside 2 to 300.
            settingsBehaviourNextWordNumUpDown.Value = MbeApp.settings.AutoPlayInterval;

            // Fills the font box with every installed family name, so the family handler's
            // FontFamily constructor normally receives an existing name.
            foreach (FontFamily fam in FontFamily.Families){
                settingsLayoutExplorerBasicFontTypeComboBox.Items.Add(fam.Name);
            }

			// With no books at all the window closes itself from inside Load, so no stylesheet is
			// loaded and no position is set.
			if (LoadBooksToComboBox()) {
				LoadStyleSheet(currentlySelectedBook.GetStyleSheetFileName());

				// Places the window 5 pixels right of the offset and 5 pixels above the owner's
				// bottom edge. For example, an owner at (100, 50) with height 600, an offset of
				// 300 and a window height of 200 gives (405, 445).
				int posX = this.Owner.Location.X + wbLocationX + 5;
				int posY = this.Owner.Location.Y + this.Owner.Height - this.Height - 5;

				this.Location = new Point(posX, posY);
			}
			else {
				this.Close();
			}
        }

		/// <summary>
		/// Lists active books before available ones, but leaves the combo's selection unset, so
		/// selectBookComboBox_SelectedIndexChanged does not run during Load.
		/// </summary>
		private bool LoadBooksToComboBox() {
			foreach (Book bk in MbeApp.bookcase.ActiveBooks) {
				selectBookComboBox.Items.Add(bk.Name);
			}
			foreach (Book bk in MbeApp.bookcase.AvailableBooks) {
				selectBookComboBox.Items.Add(bk.Name);
			}

			// Returns true after choosing the first active book, or else the first available one;
			// returns false only when both lists are empty.
			if (MbeApp.bookcase.ActiveBooks.Count > 0) {
				this.currentlySelectedBook = (Book)MbeApp.bookcase.ActiveBooks[0];
				return true;
			}
			else if (MbeApp.bookcase.AvailableBooks.Count > 0) {
				this.currentlySelectedBook = (Book)MbeApp.bookcase.AvailableBooks[0];
				return true;
			}
			else {
				return false;
			}
		}

        /// <summary>
        /// Matches by display name, checking active books first and skipping available books once a
        /// match is found. The loop does not stop at a match, so among books sharing a name, each
        /// is loaded in turn and the last one stays selected.
        /// </summary>
        private void selectBookComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            bool found = false;
			foreach (Book bk in MbeApp.bookcase.ActiveBooks) {
                if(bk.Name == selectBookComboBox.SelectedItem.ToString()){
                    this.currentlySelectedBook = bk;
                    LoadStyleSheet(bk.GetStyleSheetFileName());
                    found = true;
                }
			}
			if (!found) {
				foreach (Book bk in MbeApp.bookcase.AvailableBooks) {
					if (bk.Name == selectBookComboBox.SelectedItem.ToString()) {
						this.currentlySelectedBook = bk;
						LoadStyleSheet(bk.GetStyleSheetFileName());
					}
				}
			}
        }

        /// <summary>
        /// Loads the file into the shared stylesheet object and copies its values into the
        /// controls. Any numeric Value that changes raises its ValueChanged handler, which rewrites
        /// and saves the stylesheet, so currentlySelectedBook must already be set.
        /// </summary>
        private void LoadStyleSheet(string fileName) {
            MbeApp.xslStylesheet.LoadXslStylesheet(fileName);
            // Throws ArgumentOutOfRangeException if the stylesheet's size lies outside the box's 6
            // to 30 range.
            settingsLayoutExplorerHFntSizeNumericUpDown.Value = (decimal)MbeApp.xslStylesheet.ExplorerHInnerFont.Size;
            settingsLayoutExplorerHFntColorBtn.BackColor = MbeApp.xslStylesheet.ExplorerHInnerFontColor;
            settingsLayoutExplorerBasicFntSizeNumericUpDown.Value = (decimal)MbeApp.xslStylesheet.ExplorerBodyFont.Size;
            // Sets the text rather than picking an item by index, so the shown family comes from
            // the stylesheet even if it is not in the list.
            settingsLayoutExplorerBasicFontTypeComboBox.Text = MbeApp.xslStylesheet.ExplorerBodyFont.FontFamily.Name;
            settingsLayoutExplorerBasicFntColorBtn.BackColor = MbeApp.xslStylesheet.ExplorerBodyFontColor;
            settingsLayoutExplorerBgColorBtn.BackColor = MbeApp.xslStylesheet.ExplorerBodyBgColor;
            settingsLayoutExplorerHBgColorBtn.BackColor = MbeApp.xslStylesheet.ExplorerHInnerBgColor;
            settingsLayoutExplorerH2TiFntColorBtn.BackColor = MbeApp.xslStylesheet.ExplorerH2TiFontColor;
            settingsLayoutExplorerSFntColorBtn.BackColor = MbeApp.xslStylesheet.ExplorerSFontColor;
            settingsLayoutExplorerPFntColorBtn.BackColor = MbeApp.xslStylesheet.ExplorerPFontColor;
            settingsLayoutExplorerFFntColorBtn.BackColor = MbeApp.xslStylesheet.ExplorerFFontColor;
            // The tree size comes from MbeApp.settings, not from the stylesheet, so it does not
            // change when another book is selected.
            settingsLayoutExplorerTreeFntSizeNumericUpDown.Value = (decimal)MbeApp.settings.TreeFntSize;
        }
        
        private void SettingsToolWindow_KeyPress(object sender, KeyPressEventArgs e) {
            // Escape closes the window, which in turn raises ToolWindowFormClosing.
            if(e.KeyChar == (char)Keys.Escape){
                this.Close();
            }
        }

        private void SettingsToolWindow_MouseDoubleClick(object sender, MouseEventArgs e) {
            // A right-button double-click moves the window back to the same position Load
            // computes.
            if(e.Button == MouseButtons.Right){
            int posX = this.Owner.Location.X + wbLocationX + 5;
			int posY = this.Owner.Location.Y + this.Owner.Height - this.Height - 5;

			this.Location = new Point(posX, posY);
            }
        }

        private void SettingsToolWindow_FormClosing(object sender, FormClosingEventArgs e) {
            OnSettingsClosing();
        }

        /// <summary>
        /// Stored as a float in settings; subscribers of the static TreeToRefresh event redraw the
        /// tree. No stylesheet is saved here.
        /// </summary>
        private void settingsLayoutExplorerTreeFntSizeNumericUpDown_ValueChanged(object sender, EventArgs e) {
            MbeApp.settings.TreeFntSize = (float)settingsLayoutExplorerTreeFntSizeNumericUpDown.Value;
            OnTreeToRefresh();
        }

        private void settingsLayoutExplorerHFntSizeNumericUpDown_ValueChanged(object sender, EventArgs e) {
            // Formats with the current culture, so 12.5 becomes "12.5" under a culture that uses a
            // period as the decimal separator and "12,5" under one that uses a comma.
            MbeApp.xslStylesheet.ExplorerHInnerStyle = XSLStylesheet.ReplaceOrAddFontSize(MbeApp.xslStylesheet.ExplorerHInnerStyle, settingsLayoutExplorerHFntSizeNumericUpDown.Value.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.SaveStylesheets(currentlySelectedBook.GetStyleSheetFileName());
            ShowLayoutChanges();
        }

        private void settingsLayoutExplorerBasicFntSizeNumericUpDown_ValueChanged(object sender, EventArgs e) {
            MbeApp.xslStylesheet.ExplorerBodyStyle = XSLStylesheet.ReplaceOrAddFontSize(MbeApp.xslStylesheet.ExplorerBodyStyle, settingsLayoutExplorerBasicFntSizeNumericUpDown.Value.ToString(System.Globalization.CultureInfo.CurrentCulture));
            MbeApp.xslStylesheet.SaveStylesheets(currentlySelectedBook.GetStyleSheetFileName());
            ShowLayoutChanges();
        }

        private void settingsLayoutExplorerHFntColorBtn_Click(object sender, EventArgs e) {
            if (settingsLayoutColorDialog.ShowDialog() == DialogResult.OK) {
                Color newColor = settingsLayoutColorDialog.Color;

                settingsLayoutExplorerHFntColorBtn.BackColor = newColor;
                MbeApp.xslStylesheet.ExplorerHInnerStyle = XSLStylesheet.ReplaceOrAddFontColor(MbeApp.xslStylesheet.ExplorerHInnerStyle, "#" + Utility.ColorToHex(newColor));
                MbeApp.xslStylesheet.SaveStylesheets(currentlySelectedBook.GetStyleSheetFileName());
                MbeApp.xslStylesheet.ExplorerHInnerFontColor = newColor;
                ShowLayoutChanges();
            }
        }

        private void settingsLayoutExplorerBasicFntColorBtn_Click(object sender, EventArgs e) {
            if (settingsLayoutColorDialog.ShowDialog() == DialogResult.OK) {
                Color newColor = settingsLayoutColorDialog.Color;

                settingsLayoutExplorerBasicFntColorBtn.BackColor = newColor;
                MbeApp.xslStylesheet.ExplorerBodyStyle = XSLStylesheet.ReplaceOrAddFontColor(MbeApp.xslStylesheet.ExplorerBodyStyle, "#" + Utility.ColorToHex(newColor));
                MbeApp.xslStylesheet.SaveStylesheets(currentlySelectedBook.GetStyleSheetFileName());
                MbeApp.xslStylesheet.ExplorerBodyFontColor = newColor;
                ShowLayoutChanges();
            }
        }

        private void playPronunciationChckBox_CheckedChanged(object sender, EventArgs e) {
            MbeApp.settings.PlayPronunciationAutomatically = playPronunciationChckBox.Checked;
        }

        private void settingsLayoutExplorerH2TiFntColorBtn_Click(object sender, EventArgs e) {
            if (settingsLayoutColorDialog.ShowDialog() == DialogResult.OK) {
                Color newColor = settingsLayoutColorDialog.Color;

                settingsLayoutExplorerH2TiFntColorBtn.BackColor = newColor;
                // The chosen color is written into both ExplorerH2Style and ExplorerTStyle, and
                // the one cached property ExplorerH2TiFontColor records it for both.
                MbeApp.xslStylesheet.ExplorerH2Style = XSLStylesheet.ReplaceOrAddFontColor(MbeApp.xslStylesheet.ExplorerH2Style, "#" + Utility.ColorToHex(newColor));
                MbeApp.xslStylesheet.ExplorerTStyle = XSLStylesheet.ReplaceOrAddFontColor(MbeApp.xslStylesheet.ExplorerTStyle, "#" + Utility.ColorToHex(newColor));
                MbeApp.xslStylesheet.SaveStylesheets(currentlySelectedBook.GetStyleSheetFileName());
                MbeApp.xslStylesheet.ExplorerH2TiFontColor = newColor;
                ShowLayoutChanges();
            }
        }

        private void settingsLayoutExplorerBasicFontTypeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // The FontFamily constructor throws ArgumentException for a name that is not
            // installed; only the resolved family name is written into ExplorerBodyStyle.
            FontFamily fontFamily = new FontFamily(settingsLayoutExplorerBasicFontTypeComboBox.SelectedItem.ToString());
            MbeApp.xslStylesheet.ExplorerBodyStyle = XSLStylesheet.ReplaceOrAddFontFamily(MbeApp.xslStylesheet.ExplorerBodyStyle, fontFamily.Name);
            MbeApp.xslStylesheet.SaveStylesheets(currentlySelectedBook.GetStyleSheetFileName());
            ShowLayoutChanges();
        }
    }
}
