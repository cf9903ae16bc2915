#pragma warning disable 1591

namespace MultiBankExplorer.Presentation
{
    partial class UserDictionariesToolWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDictionariesToolWindow));
            this.userDictionariesDictionariesListBox = new System.Windows.Forms.ListBox();
            this.userDictionariesSelectDictionaryLbl = new System.Windows.Forms.Label();
            this.userDictionariesKeywordsListBox = new System.Windows.Forms.ListBox();
            this.mbeToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.pictureBoxSaveToFile = new System.Windows.Forms.PictureBox();
            this.pictureBoxRemove = new System.Windows.Forms.PictureBox();
            this.pictureBoxCreate = new System.Windows.Forms.PictureBox();
            this.themesThemeListLbl = new System.Windows.Forms.Label();
            this.pictureBoxEditKeyword = new System.Windows.Forms.PictureBox();
            this.pictureBoxNewKeyword = new System.Windows.Forms.PictureBox();
            this.pictureBoxRemoveKeyword = new System.Windows.Forms.PictureBox();
            this.pictureBoxGraficon = new System.Windows.Forms.PictureBox();
            this.userDictionariesBrowserTop = new mBEbrowser.mBEbrowserControl();
            this.userDictionariesBrowserBottom = new mBEbrowser.mBEbrowserControl();
            this.heslaLbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSaveToFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEditKeyword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNewKeyword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemoveKeyword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraficon)).BeginInit();
            this.SuspendLayout();
            // 
            // userDictionariesDictionariesListBox
            // 
            this.userDictionariesDictionariesListBox.FormattingEnabled = true;
            resources.ApplyResources(this.userDictionariesDictionariesListBox, "userDictionariesDictionariesListBox");
            this.userDictionariesDictionariesListBox.Name = "userDictionariesDictionariesListBox";
            this.mbeToolTip.SetToolTip(this.userDictionariesDictionariesListBox, resources.GetString("userDictionariesDictionariesListBox.ToolTip"));
            this.userDictionariesDictionariesListBox.SelectedIndexChanged += new System.EventHandler(this.userDictionariesDictionariesListBox_SelectedIndexChanged);
            // 
            // userDictionariesSelectDictionaryLbl
            // 
            resources.ApplyResources(this.userDictionariesSelectDictionaryLbl, "userDictionariesSelectDictionaryLbl");
            this.userDictionariesSelectDictionaryLbl.Name = "userDictionariesSelectDictionaryLbl";
            // 
            // userDictionariesKeywordsListBox
            // 
            resources.ApplyResources(this.userDictionariesKeywordsListBox, "userDictionariesKeywordsListBox");
            this.userDictionariesKeywordsListBox.FormattingEnabled = true;
            this.userDictionariesKeywordsListBox.Name = "userDictionariesKeywordsListBox";
            this.mbeToolTip.SetToolTip(this.userDictionariesKeywordsListBox, resources.GetString("userDictionariesKeywordsListBox.ToolTip"));
            this.userDictionariesKeywordsListBox.SelectedIndexChanged += new System.EventHandler(this.userDictionariesKeywordsListBox_SelectedIndexChanged);
            // 
            // pictureBoxClose
            // 
            resources.ApplyResources(this.pictureBoxClose, "pictureBoxClose");
            this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxClose.Image = global::RalsaVel.Properties.Resources.btn_close;
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.TabStop = false;
            this.mbeToolTip.SetToolTip(this.pictureBoxClose, resources.GetString("pictureBoxClose.ToolTip"));
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            // 
            // pictureBoxSaveToFile
            // 
            this.pictureBoxSaveToFile.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSaveToFile.Image = global::RalsaVel.Properties.Resources.btn_save_to_file;
            resources.ApplyResources(this.pictureBoxSaveToFile, "pictureBoxSaveToFile");
            this.pictureBoxSaveToFile.Name = "pictureBoxSaveToFile";
            this.pictureBoxSaveToFile.TabStop = false;
            this.pictureBoxSaveToFile.MouseLeave += new System.EventHandler(this.pictureBoxSaveToFile_MouseLeave);
            this.pictureBoxSaveToFile.Click += new System.EventHandler(this.pictureBoxSaveToFile_Click);
            this.pictureBoxSaveToFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSaveToFile_MouseDown);
            this.pictureBoxSaveToFile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSaveToFile_MouseUp);
            this.pictureBoxSaveToFile.MouseEnter += new System.EventHandler(this.pictureBoxSaveToFile_MouseEnter);
            // 
            // pictureBoxRemove
            // 
            this.pictureBoxRemove.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxRemove.Image = global::RalsaVel.Properties.Resources.btn_remove;
            resources.ApplyResources(this.pictureBoxRemove, "pictureBoxRemove");
            this.pictureBoxRemove.Name = "pictureBoxRemove";
            this.pictureBoxRemove.TabStop = false;
            this.pictureBoxRemove.MouseLeave += new System.EventHandler(this.pictureBoxRemove_MouseLeave);
            this.pictureBoxRemove.Click += new System.EventHandler(this.pictureBoxRemove_Click);
            this.pictureBoxRemove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRemove_MouseDown);
            this.pictureBoxRemove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRemove_MouseUp);
            this.pictureBoxRemove.MouseEnter += new System.EventHandler(this.pictureBoxRemove_MouseEnter);
            // 
            // pictureBoxCreate
            // 
            this.pictureBoxCreate.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxCreate.Image = global::RalsaVel.Properties.Resources.btn_create;
            resources.ApplyResources(this.pictureBoxCreate, "pictureBoxCreate");
            this.pictureBoxCreate.Name = "pictureBoxCreate";
            this.pictureBoxCreate.TabStop = false;
            this.pictureBoxCreate.MouseLeave += new System.EventHandler(this.pictureBoxCreate_MouseLeave);
            this.pictureBoxCreate.Click += new System.EventHandler(this.pictureBoxCreate_Click);
            this.pictureBoxCreate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxCreate_MouseDown);
            this.pictureBoxCreate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxCreate_MouseUp);
            this.pictureBoxCreate.MouseEnter += new System.EventHandler(this.pictureBoxCreate_MouseEnter);
            // 
            // themesThemeListLbl
            // 
            resources.ApplyResources(this.themesThemeListLbl, "themesThemeListLbl");
            this.themesThemeListLbl.BackColor = System.Drawing.Color.Transparent;
            this.themesThemeListLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(168)))), ((int)(((byte)(171)))));
            this.themesThemeListLbl.Name = "themesThemeListLbl";
            // 
            // pictureBoxEditKeyword
            // 
            this.pictureBoxEditKeyword.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxEditKeyword.Image = global::RalsaVel.Properties.Resources.btn_edit;
            resources.ApplyResources(this.pictureBoxEditKeyword, "pictureBoxEditKeyword");
            this.pictureBoxEditKeyword.Name = "pictureBoxEditKeyword";
            this.pictureBoxEditKeyword.TabStop = false;
            this.pictureBoxEditKeyword.MouseLeave += new System.EventHandler(this.pictureBoxEditKeyword_MouseLeave);
            this.pictureBoxEditKeyword.Click += new System.EventHandler(this.userDictionariesEditKeywordBtn_Click);
            this.pictureBoxEditKeyword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxEditKeyword_MouseDown);
            this.pictureBoxEditKeyword.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxEditKeyword_MouseUp);
            this.pictureBoxEditKeyword.MouseEnter += new System.EventHandler(this.pictureBoxEditKeyword_MouseEnter);
            // 
            // pictureBoxNewKeyword
            // 
            this.pictureBoxNewKeyword.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxNewKeyword.Image = global::RalsaVel.Properties.Resources.btn_create;
            resources.ApplyResources(this.pictureBoxNewKeyword, "pictureBoxNewKeyword");
            this.pictureBoxNewKeyword.Name = "pictureBoxNewKeyword";
            this.pictureBoxNewKeyword.TabStop = false;
            this.pictureBoxNewKeyword.MouseLeave += new System.EventHandler(this.pictureBoxNewKeyword_MouseLeave);
            this.pictureBoxNewKeyword.Click += new System.EventHandler(this.pictureBoxNewKeyword_Click);
            this.pictureBoxNewKeyword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxNewKeyword_MouseDown);
            this.pictureBoxNewKeyword.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxNewKeyword_MouseUp);
            this.pictureBoxNewKeyword.MouseEnter += new System.EventHandler(this.pictureBoxNewKeyword_MouseEnter);
            // 
            // pictureBoxRemoveKeyword
            // 
            this.pictureBoxRemoveKeyword.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxRemoveKeyword.Image = global::RalsaVel.Properties.Resources.btn_remove;
            resources.ApplyResources(this.pictureBoxRemoveKeyword, "pictureBoxRemoveKeyword");
            this.pictureBoxRemoveKeyword.Name = "pictureBoxRemoveKeyword";
            this.pictureBoxRemoveKeyword.TabStop = false;
            this.pictureBoxRemoveKeyword.MouseLeave += new System.EventHandler(this.pictureBoxRemoveKeyword_MouseLeave);
            this.pictureBoxRemoveKeyword.Click += new System.EventHandler(this.pictureBoxRemoveKeyword_Click);
            this.pictureBoxRemoveKeyword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRemoveKeyword_MouseDown);
            this.pictureBoxRemoveKeyword.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRemoveKeyword_MouseUp);
            this.pictureBoxRemoveKeyword.MouseEnter += new System.EventHandler(this.pictureBoxRemoveKeyword_MouseEnter);
            // 
            // pictureBoxGraficon
            // 
            this.pictureBoxGraficon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxGraficon.Image = global::RalsaVel.Properties.Resources.temata_grafikon;
            resources.ApplyResources(this.pictureBoxGraficon, "pictureBoxGraficon");
            this.pictureBoxGraficon.Name = "pictureBoxGraficon";
            this.pictureBoxGraficon.TabStop = false;
            // 
            // userDictionariesBrowserTop
            // 
            resources.ApplyResources(this.userDictionariesBrowserTop, "userDictionariesBrowserTop");
            this.userDictionariesBrowserTop.BackColor = System.Drawing.Color.Transparent;
            this.userDictionariesBrowserTop.ColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.userDictionariesBrowserTop.ColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(216)))), ((int)(((byte)(238)))));
            this.userDictionariesBrowserTop.DrawBottomImage = false;
            this.userDictionariesBrowserTop.DrawOutline = false;
            this.userDictionariesBrowserTop.DrawRain = false;
            this.userDictionariesBrowserTop.EdgeRadius = 15;
            this.userDictionariesBrowserTop.Element = null;
            this.userDictionariesBrowserTop.ElementHTML = null;
            this.userDictionariesBrowserTop.ImageBottomName = "";
            this.userDictionariesBrowserTop.ListItemImage = "";
            this.userDictionariesBrowserTop.Name = "userDictionariesBrowserTop";
            this.userDictionariesBrowserTop.Outline = 0;
            this.userDictionariesBrowserTop.PanelHeight = 471;
            this.userDictionariesBrowserTop.PanelWidth = 232;
            // 
            // userDictionariesBrowserBottom
            // 
            resources.ApplyResources(this.userDictionariesBrowserBottom, "userDictionariesBrowserBottom");
            this.userDictionariesBrowserBottom.BackColor = System.Drawing.Color.Transparent;
            this.userDictionariesBrowserBottom.ColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.userDictionariesBrowserBottom.ColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(216)))), ((int)(((byte)(238)))));
            this.userDictionariesBrowserBottom.DrawBottomImage = false;
            this.userDictionariesBrowserBottom.DrawOutline = false;
            this.userDictionariesBrowserBottom.DrawRain = false;
            this.userDictionariesBrowserBottom.EdgeRadius = 15;
            this.userDictionariesBrowserBottom.Element = null;
            this.userDictionariesBrowserBottom.ElementHTML = null;
            this.userDictionariesBrowserBottom.ImageBottomName = "";
            this.userDictionariesBrowserBottom.ListItemImage = null;
            this.userDictionariesBrowserBottom.Name = "userDictionariesBrowserBottom";
            this.userDictionariesBrowserBottom.Outline = 0;
            this.userDictionariesBrowserBottom.PanelHeight = 471;
            this.userDictionariesBrowserBottom.PanelWidth = 232;
            // 
            // heslaLbl
            // 
            resources.ApplyResources(this.heslaLbl, "heslaLbl");
            this.heslaLbl.BackColor = System.Drawing.Color.Transparent;
            this.heslaLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(168)))), ((int)(((byte)(171)))));
            this.heslaLbl.Name = "heslaLbl";
            // 
            // UserDictionariesToolWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(201)))), ((int)(((byte)(224)))));
            this.ColorGradientTitleUse = true;
            this.ColorTitle = System.Drawing.Color.White;
            this.ColorTitleBottom = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(32)))), ((int)(((byte)(51)))));
            this.ColorTitleTop = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(55)))), ((int)(((byte)(6)))));
            this.ColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(22)))), ((int)(((byte)(40)))));
            this.Controls.Add(this.heslaLbl);
            this.Controls.Add(this.userDictionariesBrowserBottom);
            this.Controls.Add(this.userDictionariesBrowserTop);
            this.Controls.Add(this.pictureBoxGraficon);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.pictureBoxRemoveKeyword);
            this.Controls.Add(this.pictureBoxEditKeyword);
            this.Controls.Add(this.pictureBoxNewKeyword);
            this.Controls.Add(this.pictureBoxRemove);
            this.Controls.Add(this.pictureBoxCreate);
            this.Controls.Add(this.themesThemeListLbl);
            this.Controls.Add(this.userDictionariesKeywordsListBox);
            this.Controls.Add(this.userDictionariesDictionariesListBox);
            this.Controls.Add(this.userDictionariesSelectDictionaryLbl);
            this.Controls.Add(this.pictureBoxSaveToFile);
            this.IconTitleEnable = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserDictionariesToolWindow";
            this.ShowInTaskbar = false;
            this.TitleGradientHeight = 36;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Load += new System.EventHandler(this.UserDictionariesToolWindow_Load);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.UserDictionariesToolWindow_MouseDoubleClick);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UserDictionariesToolWindow_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserDictionariesToolWindow_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSaveToFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEditKeyword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNewKeyword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemoveKeyword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraficon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox userDictionariesDictionariesListBox;
        private System.Windows.Forms.ToolTip mbeToolTip;
        private System.Windows.Forms.Label userDictionariesSelectDictionaryLbl;
        private System.Windows.Forms.ListBox userDictionariesKeywordsListBox;
        private System.Windows.Forms.PictureBox pictureBoxSaveToFile;
        private System.Windows.Forms.PictureBox pictureBoxRemove;
        private System.Windows.Forms.PictureBox pictureBoxCreate;
        private System.Windows.Forms.Label themesThemeListLbl;
        private System.Windows.Forms.PictureBox pictureBoxEditKeyword;
        private System.Windows.Forms.PictureBox pictureBoxNewKeyword;
        private System.Windows.Forms.PictureBox pictureBoxRemoveKeyword;
        private System.Windows.Forms.PictureBox pictureBoxClose;
        private System.Windows.Forms.PictureBox pictureBoxGraficon;
        private mBEbrowser.mBEbrowserControl userDictionariesBrowserTop;
        private mBEbrowser.mBEbrowserControl userDictionariesBrowserBottom;
        private System.Windows.Forms.Label heslaLbl;
    }
}
#pragma warning restore 1591
