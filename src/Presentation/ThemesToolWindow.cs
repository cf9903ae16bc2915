/*
 * Manages user themes, which are named keyword lists kept in MbeApp.userThemes, inside a tool
 * window docked beside its owner form. Two hidden ListBoxes hold the state: theme names, and the
 * Index of each keyword in the selected theme. Two mBEbrowserControl HTML panels draw that state
 * through listBoxUpdate. A click in a panel sets the matching ListBox's SelectedIndex, and the
 * SelectedIndexChanged handlers then load a theme or search for a keyword. Buttons and picture
 * boxes share the same click handlers to create, rename and remove themes, add the current or a
 * dragged keyword, shuffle or restore the order, and step through keywords on a timer. After every
 * change the keyword ListBox is rebuilt from UserThemeKeywords, so position i in the list is
 * always element i of the collection.
 */
namespace MultiBankExplorer.Presentation
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using MultiBankExplorer.Data;
    using RalsaVel.Properties;
    using mBEbrowser;

    /// <summary>
    /// GraphicsForms supplies the gradient and title properties (ColorTop, ColorTitleTop,
    /// TitleGradientHeight, IconTitleEnable) that InitializeComponent sets on this form.
    /// </summary>
    internal class ThemesToolWindow : GraphicsForms
    {
        #region Designer generated

        /// <summary>
        /// Kontejner komponent
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Vyčistí všechny používané zdroje.
        /// </summary>
        /// <param name="disposing"> true, pokud by se měly spravované prostředky užít; jinak nepravda.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the explicit Dispose path (disposing true),
            // not from a finalizer.
            if (disposing && (components != null))
            {
                // The tooltip and the autoplay timer were created with this container, so
                // disposing it disposes both of them.
                components.Dispose();
            }

            // The base class disposes the child controls, including both browser panels.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Vyžadovaná metoda pro podporu Návrháře - neupravovat
        /// její obsah v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThemesToolWindow));
            this.themesThemesListBox = new System.Windows.Forms.ListBox();
            this.themesAddSelectedKeywordBtn = new System.Windows.Forms.Button();
            this.themesThemeListLbl = new System.Windows.Forms.Label();
            this.themesCreateBtn = new System.Windows.Forms.Button();
            this.themesRemoveKeywordBtn = new System.Windows.Forms.Button();
            this.themesRemoveBtn = new System.Windows.Forms.Button();
            this.themesKeywordsListBox = new System.Windows.Forms.ListBox();
            this.themesMixBtn = new System.Windows.Forms.Button();
            this.themesDisplayAutoBtn = new System.Windows.Forms.Button();
            this.mbeToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.themesRenameBtn = new System.Windows.Forms.Button();
            this.pictureBoxGraficon = new System.Windows.Forms.PictureBox();
            this.pictureBoxCreate = new System.Windows.Forms.PictureBox();
            this.pictureBoxRemove = new System.Windows.Forms.PictureBox();
            this.pictureBoxRename = new System.Windows.Forms.PictureBox();
            this.pictureBoxAddSelected = new System.Windows.Forms.PictureBox();
            this.pictureBoxLowerRemove = new System.Windows.Forms.PictureBox();
            this.pictureBoxMix = new System.Windows.Forms.PictureBox();
            this.pictureBoxAutomatic = new System.Windows.Forms.PictureBox();
            this.themeBrowserTop = new mBEbrowser.mBEbrowserControl();
            this.themeBrowserBottom = new mBEbrowser.mBEbrowserControl();
            this.label1 = new System.Windows.Forms.Label();
            this.themesAutoPlayTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraficon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAddSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLowerRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAutomatic)).BeginInit();
            this.SuspendLayout();
            // 
            // themesThemesListBox
            // 
            this.themesThemesListBox.FormattingEnabled = true;
            resources.ApplyResources(this.themesThemesListBox, "themesThemesListBox");
            this.themesThemesListBox.Name = "themesThemesListBox";
            this.mbeToolTip.SetToolTip(this.themesThemesListBox, resources.GetString("themesThemesListBox.ToolTip"));
            this.themesThemesListBox.SelectedIndexChanged += new System.EventHandler(this.themesThemesListBox_SelectedIndexChanged);
            // 
            // themesAddSelectedKeywordBtn
            // 
            resources.ApplyResources(this.themesAddSelectedKeywordBtn, "themesAddSelectedKeywordBtn");
            this.themesAddSelectedKeywordBtn.Name = "themesAddSelectedKeywordBtn";
            this.mbeToolTip.SetToolTip(this.themesAddSelectedKeywordBtn, resources.GetString("themesAddSelectedKeywordBtn.ToolTip"));
            this.themesAddSelectedKeywordBtn.UseVisualStyleBackColor = true;
            this.themesAddSelectedKeywordBtn.Click += new System.EventHandler(this.themesAddSelectedKeywordBtn_Click);
            // 
            // themesThemeListLbl
            // 
            resources.ApplyResources(this.themesThemeListLbl, "themesThemeListLbl");
            this.themesThemeListLbl.BackColor = System.Drawing.Color.Transparent;
            this.themesThemeListLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(168)))), ((int)(((byte)(171)))));
            this.themesThemeListLbl.Name = "themesThemeListLbl";
            // 
            // themesCreateBtn
            // 
            resources.ApplyResources(this.themesCreateBtn, "themesCreateBtn");
            this.themesCreateBtn.Name = "themesCreateBtn";
            this.mbeToolTip.SetToolTip(this.themesCreateBtn, resources.GetString("themesCreateBtn.ToolTip"));
            this.themesCreateBtn.UseVisualStyleBackColor = true;
            this.themesCreateBtn.Click += new System.EventHandler(this.themesCreateBtn_Click);
            // 
            // themesRemoveKeywordBtn
            // 
            resources.ApplyResources(this.themesRemoveKeywordBtn, "themesRemoveKeywordBtn");
            this.themesRemoveKeywordBtn.Name = "themesRemoveKeywordBtn";
            this.mbeToolTip.SetToolTip(this.themesRemoveKeywordBtn, resources.GetString("themesRemoveKeywordBtn.ToolTip"));
            this.themesRemoveKeywordBtn.UseVisualStyleBackColor = true;
            this.themesRemoveKeywordBtn.Click += new System.EventHandler(this.themesRemoveKeywordBtn_Click);
            // 
            // themesRemoveBtn
            // 
            resources.ApplyResources(this.themesRemoveBtn, "themesRemoveBtn");
            this.themesRemoveBtn.Name = "themesRemoveBtn";
            this.mbeToolTip.SetToolTip(this.themesRemoveBtn, resources.GetString("themesRemoveBtn.ToolTip"));
            this.themesRemoveBtn.UseVisualStyleBackColor = true;
            this.themesRemoveBtn.Click += new System.EventHandler(this.themesRemoveBtn_Click);
            // 
            // themesKeywordsListBox
            // 
            this.themesKeywordsListBox.AllowDrop = true;
            resources.ApplyResources(this.themesKeywordsListBox, "themesKeywordsListBox");
            this.themesKeywordsListBox.FormattingEnabled = true;
            this.themesKeywordsListBox.Name = "themesKeywordsListBox";
            this.mbeToolTip.SetToolTip(this.themesKeywordsListBox, resources.GetString("themesKeywordsListBox.ToolTip"));
            this.themesKeywordsListBox.SelectedIndexChanged += new System.EventHandler(this.themesKeywordsListBox_SelectedIndexChanged);
            this.themesKeywordsListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.themesKeywordsListBox_DragDrop);
            this.themesKeywordsListBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.themesKeywordsListBox_DragEnter);
            // 
            // themesMixBtn
            // 
            resources.ApplyResources(this.themesMixBtn, "themesMixBtn");
            this.themesMixBtn.Name = "themesMixBtn";
            this.mbeToolTip.SetToolTip(this.themesMixBtn, resources.GetString("themesMixBtn.ToolTip"));
            this.themesMixBtn.UseVisualStyleBackColor = true;
            this.themesMixBtn.Click += new System.EventHandler(this.themesMixBtn_Click);
            // 
            // themesDisplayAutoBtn
            // 
            resources.ApplyResources(this.themesDisplayAutoBtn, "themesDisplayAutoBtn");
            this.themesDisplayAutoBtn.Name = "themesDisplayAutoBtn";
            this.mbeToolTip.SetToolTip(this.themesDisplayAutoBtn, resources.GetString("themesDisplayAutoBtn.ToolTip"));
            this.themesDisplayAutoBtn.UseVisualStyleBackColor = true;
            this.themesDisplayAutoBtn.Click += new System.EventHandler(this.themesDisplayAutoBtn_Click);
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
            // themesRenameBtn
            // 
            resources.ApplyResources(this.themesRenameBtn, "themesRenameBtn");
            this.themesRenameBtn.Name = "themesRenameBtn";
            this.themesRenameBtn.UseVisualStyleBackColor = true;
            this.themesRenameBtn.Click += new System.EventHandler(this.themesRenameBtn_Click);
            // 
            // pictureBoxGraficon
            // 
            this.pictureBoxGraficon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxGraficon.Image = global::RalsaVel.Properties.Resources.temata_grafikon;
            resources.ApplyResources(this.pictureBoxGraficon, "pictureBoxGraficon");
            this.pictureBoxGraficon.Name = "pictureBoxGraficon";
            this.pictureBoxGraficon.TabStop = false;
            // 
            // pictureBoxCreate
            // 
            this.pictureBoxCreate.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxCreate.Image = global::RalsaVel.Properties.Resources.btn_create;
            resources.ApplyResources(this.pictureBoxCreate, "pictureBoxCreate");
            this.pictureBoxCreate.Name = "pictureBoxCreate";
            this.pictureBoxCreate.TabStop = false;
            this.pictureBoxCreate.MouseLeave += new System.EventHandler(this.pictureBoxCreate_MouseLeave);
            this.pictureBoxCreate.Click += new System.EventHandler(this.themesCreateBtn_Click);
            this.pictureBoxCreate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxCreate_MouseDown);
            this.pictureBoxCreate.MouseEnter += new System.EventHandler(this.pictureBoxCreate_MouseEnter);
            // 
            // pictureBoxRemove
            // 
            this.pictureBoxRemove.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxRemove.Image = global::RalsaVel.Properties.Resources.btn_remove;
            resources.ApplyResources(this.pictureBoxRemove, "pictureBoxRemove");
            this.pictureBoxRemove.Name = "pictureBoxRemove";
            this.pictureBoxRemove.TabStop = false;
            this.pictureBoxRemove.MouseLeave += new System.EventHandler(this.pictureBoxRemove_MouseLeave);
            this.pictureBoxRemove.Click += new System.EventHandler(this.themesRemoveBtn_Click);
            this.pictureBoxRemove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRemove_MouseDown);
            this.pictureBoxRemove.MouseEnter += new System.EventHandler(this.pictureBoxRemove_MouseEnter);
            // 
            // pictureBoxRename
            // 
            this.pictureBoxRename.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxRename.Image = global::RalsaVel.Properties.Resources.btn_rename;
            resources.ApplyResources(this.pictureBoxRename, "pictureBoxRename");
            this.pictureBoxRename.Name = "pictureBoxRename";
            this.pictureBoxRename.TabStop = false;
            this.pictureBoxRename.MouseLeave += new System.EventHandler(this.pictureBoxRename_MouseLeave);
            this.pictureBoxRename.Click += new System.EventHandler(this.themesRenameBtn_Click);
            this.pictureBoxRename.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRename_MouseDown);
            this.pictureBoxRename.MouseEnter += new System.EventHandler(this.pictureBoxRename_MouseEnter);
            // 
            // pictureBoxAddSelected
            // 
            this.pictureBoxAddSelected.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAddSelected.Image = global::RalsaVel.Properties.Resources.btn_add_selected;
            resources.ApplyResources(this.pictureBoxAddSelected, "pictureBoxAddSelected");
            this.pictureBoxAddSelected.Name = "pictureBoxAddSelected";
            this.pictureBoxAddSelected.TabStop = false;
            this.pictureBoxAddSelected.MouseLeave += new System.EventHandler(this.pictureBoxAddSelected_MouseLeave);
            this.pictureBoxAddSelected.Click += new System.EventHandler(this.themesAddSelectedKeywordBtn_Click);
            this.pictureBoxAddSelected.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAddSelected_MouseDown);
            this.pictureBoxAddSelected.MouseEnter += new System.EventHandler(this.pictureBoxAddSelected_MouseEnter);
            // 
            // pictureBoxLowerRemove
            // 
            this.pictureBoxLowerRemove.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLowerRemove.Image = global::RalsaVel.Properties.Resources.btn_lower_remove;
            resources.ApplyResources(this.pictureBoxLowerRemove, "pictureBoxLowerRemove");
            this.pictureBoxLowerRemove.Name = "pictureBoxLowerRemove";
            this.pictureBoxLowerRemove.TabStop = false;
            this.pictureBoxLowerRemove.MouseLeave += new System.EventHandler(this.pictureBoxLowerRemove_MouseLeave);
            this.pictureBoxLowerRemove.Click += new System.EventHandler(this.themesRemoveKeywordBtn_Click);
            this.pictureBoxLowerRemove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLowerRemove_MouseDown);
            this.pictureBoxLowerRemove.MouseEnter += new System.EventHandler(this.pictureBoxLowerRemove_MouseEnter);
            // 
            // pictureBoxMix
            // 
            this.pictureBoxMix.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxMix.Image = global::RalsaVel.Properties.Resources.btn_mix;
            resources.ApplyResources(this.pictureBoxMix, "pictureBoxMix");
            this.pictureBoxMix.Name = "pictureBoxMix";
            this.pictureBoxMix.TabStop = false;
            this.pictureBoxMix.MouseLeave += new System.EventHandler(this.pictureBoxMix_MouseLeave);
            this.pictureBoxMix.Click += new System.EventHandler(this.themesMixBtn_Click);
            this.pictureBoxMix.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMix_MouseDown);
            this.pictureBoxMix.MouseEnter += new System.EventHandler(this.pictureBoxMix_MouseEnter);
            // 
            // pictureBoxAutomatic
            // 
            this.pictureBoxAutomatic.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAutomatic.Image = global::RalsaVel.Properties.Resources.btn_auto;
            resources.ApplyResources(this.pictureBoxAutomatic, "pictureBoxAutomatic");
            this.pictureBoxAutomatic.Name = "pictureBoxAutomatic";
            this.pictureBoxAutomatic.TabStop = false;
            this.pictureBoxAutomatic.MouseLeave += new System.EventHandler(this.pictureBoxAutomatic_MouseLeave);
            this.pictureBoxAutomatic.Click += new System.EventHandler(this.themesDisplayAutoBtn_Click);
            this.pictureBoxAutomatic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAutomatic_MouseDown);
            this.pictureBoxAutomatic.MouseEnter += new System.EventHandler(this.pictureBoxAutomatic_MouseEnter);
            // 
            // themeBrowserTop
            // 
            resources.ApplyResources(this.themeBrowserTop, "themeBrowserTop");
            this.themeBrowserTop.BackColor = System.Drawing.Color.Transparent;
            this.themeBrowserTop.ColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.themeBrowserTop.ColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(216)))), ((int)(((byte)(238)))));
            this.themeBrowserTop.DrawBottomImage = false;
            this.themeBrowserTop.DrawOutline = false;
            this.themeBrowserTop.DrawRain = false;
            this.themeBrowserTop.EdgeRadius = 15;
            this.themeBrowserTop.Element = null;
            this.themeBrowserTop.ElementHTML = null;
            this.themeBrowserTop.ImageBottomName = "";
            this.themeBrowserTop.ListItemImage = null;
            this.themeBrowserTop.Name = "themeBrowserTop";
            this.themeBrowserTop.Outline = 0;
            this.themeBrowserTop.PanelHeight = 471;
            this.themeBrowserTop.PanelWidth = 232;
            // 
            // themeBrowserBottom
            // 
            resources.ApplyResources(this.themeBrowserBottom, "themeBrowserBottom");
            this.themeBrowserBottom.BackColor = System.Drawing.Color.Transparent;
            this.themeBrowserBottom.ColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.themeBrowserBottom.ColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(216)))), ((int)(((byte)(238)))));
            this.themeBrowserBottom.DrawBottomImage = false;
            this.themeBrowserBottom.DrawOutline = false;
            this.themeBrowserBottom.DrawRain = false;
            this.themeBrowserBottom.EdgeRadius = 15;
            this.themeBrowserBottom.Element = null;
            this.themeBrowserBottom.ElementHTML = null;
            this.themeBrowserBottom.ImageBottomName = "";
            this.themeBrowserBottom.ListItemImage = null;
            this.themeBrowserBottom.Name = "themeBrowserBottom";
            this.themeBrowserBottom.Outline = 0;
            this.themeBrowserBottom.PanelHeight = 471;
            this.themeBrowserBottom.PanelWidth = 232;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(168)))), ((int)(((byte)(171)))));
            this.label1.Name = "label1";
            // 
            // themesAutoPlayTimer
            // 
            this.themesAutoPlayTimer.Interval = 5000;
            this.themesAutoPlayTimer.Tick += new System.EventHandler(this.themesAutoPlayTimer_Tick);
            // 
            // ThemesToolWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(201)))), ((int)(((byte)(224)))));
            this.ColorGradientTitleUse = true;
            this.ColorTitle = System.Drawing.Color.White;
            this.ColorTitleBottom = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(32)))), ((int)(((byte)(51)))));
            this.ColorTitleTop = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(55)))), ((int)(((byte)(6)))));
            this.ColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(22)))), ((int)(((byte)(40)))));
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.themeBrowserBottom);
            this.Controls.Add(this.themeBrowserTop);
            this.Controls.Add(this.pictureBoxAutomatic);
            this.Controls.Add(this.pictureBoxMix);
            this.Controls.Add(this.pictureBoxLowerRemove);
            this.Controls.Add(this.pictureBoxAddSelected);
            this.Controls.Add(this.pictureBoxRename);
            this.Controls.Add(this.pictureBoxRemove);
            this.Controls.Add(this.pictureBoxCreate);
            this.Controls.Add(this.pictureBoxGraficon);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.themesRenameBtn);
            this.Controls.Add(this.themesDisplayAutoBtn);
            this.Controls.Add(this.themesThemeListLbl);
            this.Controls.Add(this.themesMixBtn);
            this.Controls.Add(this.themesKeywordsListBox);
            this.Controls.Add(this.themesThemesListBox);
            this.Controls.Add(this.themesRemoveBtn);
            this.Controls.Add(this.themesRemoveKeywordBtn);
            this.Controls.Add(this.themesAddSelectedKeywordBtn);
            this.Controls.Add(this.themesCreateBtn);
            this.IconTitleEnable = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThemesToolWindow";
            this.ShowInTaskbar = false;
            this.TitleGradientHeight = 36;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Deactivate += new System.EventHandler(this.ThemesToolWindow_Deactivate);
            this.Load += new System.EventHandler(this.ThemesToolWindow_Load);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ThemesToolWindow_MouseDoubleClick);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ThemesToolWindow_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ThemesToolWindow_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraficon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRename)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAddSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLowerRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAutomatic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Event

        /// <summary>
        /// Událost
        /// </summary>
        private static EventHandler t;

        /// <summary>
        /// Událost
        /// </summary>
        internal static event System.EventHandler ToolWindowFormClosing
            {
            // On a static accessor, Synchronized locks on the type, so subscribers that add at the
            // same time do not overwrite each other's delegate combination.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
                {
                // Delegate combination allows duplicates: a handler added twice is called twice
                // when the event is raised.
                t += value;
                }

            // This uses the same type-level lock as add, so an add and a remove cannot interleave
            // on t.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
                {
                // Removes the last matching occurrence of the handler; removing a handler that was
                // never added leaves t unchanged.
                t -= value;
                }
            }


        /// <summary>
        /// Metoda vyvolává událost
        /// </summary>
        protected virtual void OnThemesClosing()
        {
            // Nekopírujte proměnnou zpět do proměnné události, aby se zabránilo race condition.
            System.EventHandler messageListener = t;

            // Ověřit, jestli je někdo nakonfigurován pro naslouchání
            if (null != messageListener)
                {
                // The event is raised with null EventArgs, so subscribers must not read e. Calling
                // the local copy means a handler removed after the null check cannot cause a null
                // call.
                messageListener(this, null);
                }
        }

        #endregion
        #region Local Fields

        /// <summary>
        /// Tooltipy
        /// </summary>
        private System.Windows.Forms.ToolTip mbeToolTip;

        /// <summary>
        /// Seznam témat
        /// </summary>
        private System.Windows.Forms.ListBox themesThemesListBox;

        /// <summary>
        /// Tlačítko přidat výběr
        /// </summary>
        private System.Windows.Forms.Button themesAddSelectedKeywordBtn;

        /// <summary>
        /// Label seznamu témat
        /// </summary>
        private System.Windows.Forms.Label themesThemeListLbl;

        /// <summary>
        /// Tlačítko vytvořit
        /// </summary>
        private System.Windows.Forms.Button themesCreateBtn;

        /// <summary>
        /// Tlačítko odstranit z tématu
        /// </summary>
        private System.Windows.Forms.Button themesRemoveKeywordBtn;

        /// <summary>
        /// Tlačítko odstranit téma
        /// </summary>
        private System.Windows.Forms.Button themesRemoveBtn;

        /// <summary>
        /// Seznam slov v tématu
        /// </summary>
        private System.Windows.Forms.ListBox themesKeywordsListBox;

        /// <summary>
        /// Tlačítko zamíchat téma
        /// </summary>
        private System.Windows.Forms.Button themesMixBtn;

        /// <summary>
        /// Tlačítko automatické přehrávání
        /// </summary>
        private System.Windows.Forms.Button themesDisplayAutoBtn;

        /// <summary>
        /// Timer automatického přehrávání
        /// </summary>
        private System.Windows.Forms.Timer themesAutoPlayTimer;

        /// <summary>
        /// Tlačítko přejmenovat
        /// </summary>
        private System.Windows.Forms.Button themesRenameBtn;

        /// <summary>
        /// Tlačítko zavřít
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxClose;

        /// <summary>
        /// grafikon
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxGraficon;

        /// <summary>
        /// tlačítko vytvořit
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxCreate;

        /// <summary>
        /// tlačítko odstranit
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxRemove;

        /// <summary>
        /// tlačítko přejmenovat
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxRename;

        /// <summary>
        /// tlačítko přidat výběr
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxAddSelected;

        /// <summary>
        /// tlačítko odstranit z tématu
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxLowerRemove;

        /// <summary>
        /// tlačítko zamíchat
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxMix;

        /// <summary>
        /// tlačítko automatické přehrávání
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxAutomatic;

        /// <summary>
        /// Prohlížeč tématu
        /// </summary>
        private mBEbrowserControl themeBrowserTop;

        /// <summary>
        /// Prohlížeč tématu
        /// </summary>
        private mBEbrowserControl themeBrowserBottom;

        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// HTML dokument horní
        /// </summary>
        private System.Windows.Forms.HtmlDocument htmlDocTop;

        /// <summary>
        /// HTML dokument dolní
        /// </summary>
        private System.Windows.Forms.HtmlDocument htmlDocBottom;

        #endregion
        #region Construktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        internal ThemesToolWindow()
            {
            // Vyžadované pro podporu Návrháře.
            //
            this.InitializeComponent();

            // Skrýt
            this.themesKeywordsListBox.Hide();
            // Both ListBoxes stay invisible for the life of the window. They act only as selection
            // and data models, and the user sees them through the HTML panels.
            this.themesThemesListBox.Hide();

            // komponenta prohlížeče
            this.themeBrowserTop.webBrowser.Navigate(new Uri("about:blank"), false);
            // The document is taken after navigating to about:blank. OpenNew(true) then clears it,
            // and the Click handler is attached to the object stored here.
            this.htmlDocTop = this.themeBrowserTop.webBrowser.Document;
            this.htmlDocTop.OpenNew(true);
            // Any click inside the top document reaches htmlDocTop_Click. That handler finds the
            // clicked element through the browser control's ElementHTML, not through e.
            this.htmlDocTop.Click += this.htmlDocTop_Click;

            // The bottom panel gets the same blank-document setup and shows the selected theme's
            // keywords.
            this.themeBrowserBottom.webBrowser.Navigate(new Uri("about:blank"), false);
            this.htmlDocBottom = this.themeBrowserBottom.webBrowser.Document;
            this.htmlDocBottom.OpenNew(true);
            // Clicks in the keyword panel are routed to htmlDocBottom_Click.
            this.htmlDocBottom.Click += this.htmlDocBottom_Click;
            }
    #endregion
    #region HTML Event

        /// <summary>
        /// Událost při výběru slova v tématu
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefino</param>
        private void htmlDocBottom_Click(object sender, System.Windows.Forms.HtmlElementEventArgs e)
            {
            // The wait cursor is shown first. The rejected-element path and the parse-failure path
            // below both restore the default cursor.
            Cursor = Cursors.WaitCursor;
            int i = 0;

            // An element counts as a keyword row only if it has an Id and non-empty text. Clicks
            // on empty space or decoration fall through to the else branch.
            if (this.themeBrowserBottom.ElementHTML.Id != null && !string.IsNullOrEmpty(this.themeBrowserBottom.ElementHTML.InnerText))
                {
                // The row's position is stored in the parent element's Id, not in the clicked
                // element's own Id.
                try
                    {
                    // A parent Id of "3" selects the fourth keyword. A missing or non-numeric Id
                    // makes int.Parse throw, which is caught below.
                    i = int.Parse(this.themeBrowserBottom.ElementHTML.Parent.Id);
                    }
                catch (Exception)
                    {
                    // A failed parse leaves the selection unchanged and only resets the cursor.
                    Cursor = Cursors.Default;
                    return;
                    }

                // The parsed number must lie within the keyword ListBox's items. Setting it raises
                // themesKeywordsListBox_SelectedIndexChanged, which looks up the book and searches
                // for the keyword.
                this.themesKeywordsListBox.SelectedIndex = i;
                // The panel is redrawn from the ListBox so that the new selection is shown.
                this.themeBrowserBottom.listBoxUpdate(this.themesKeywordsListBox, MbeSettings.ThemeKeywordsListBoxHeight);
                }
            else
                {
                // Clicks that do not hit a keyword row only restore the cursor.
                Cursor = Cursors.Default;
                }
            }

        /// <summary>
        /// Událost při výběru tématu
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinovano</param>
        private void htmlDocTop_Click(object sender, System.Windows.Forms.HtmlElementEventArgs e)
            {
            // Works the same way as the bottom-panel handler, but the rows here are themes.
            Cursor = Cursors.WaitCursor;
            int i = 0;

            // Only elements with an Id and visible text are treated as theme rows.
            if (this.themeBrowserTop.ElementHTML.Id != null && !string.IsNullOrEmpty(this.themeBrowserTop.ElementHTML.InnerText))
                {
                try
                    {
                    // The parent element's Id is read as a position in themesThemesListBox, which
                    // has the same order as MbeApp.userThemes.Themes.
                    i = int.Parse(this.themeBrowserTop.ElementHTML.Parent.Id);
                    }
                catch (Exception)
                    {
                    // A parse failure ends the click without changing the selected theme.
                    Cursor = Cursors.Default;
                    return;
                    }

                // Setting the index raises themesThemesListBox_SelectedIndexChanged, which loads
                // the theme's keywords.
                this.themesThemesListBox.SelectedIndex = i;
                // The theme panel is redrawn so the chosen theme is highlighted.
                this.themeBrowserTop.listBoxUpdate(this.themesThemesListBox, MbeSettings.ThemesListBoxHeight);
                }
            else
                {
                // Clicks outside theme rows only reset the cursor.
                Cursor = Cursors.Default;
                }
            }
        #endregion
        #region Buttun Action

        /// <summary>
        /// Událost vybrané téma
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e"> nedefino</param>
        private void themesThemesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
            {
            // This skips deselection (index -1), for example after themesRemoveBtn_Click sets
            // SelectedIndex to -1.
            if (this.themesThemesListBox.SelectedItem != null && this.themesThemesListBox.SelectedIndex >= 0)
                {
                // The outgoing theme's in-memory keyword list is emptied. Selecting that theme
                // again refills it through LoadKeywords.
                if (MbeApp.userThemes.SelectedTheme != null)
                    {
                    // This runs before SelectedTheme is replaced, so it clears the old theme's
                    // list and not the new one.
                    MbeApp.userThemes.SelectedTheme.UserThemeKeywords.Clear();
                    }

                // uloženi téma do userTheme
                // display theme načtení témat
                MbeApp.userThemes.SelectedTheme = (Theme)MbeApp.userThemes.Themes[this.themesThemesListBox.SelectedIndex];
                // The ListBox position indexes Themes directly. This is valid because the ListBox
                // is only ever filled by iterating Themes in order.
                MbeApp.userThemes.SelectedTheme.LoadKeywords();

                // Keyword items are their Index values. Item i corresponds to
                // UserThemeKeywords[i], and the remove and selection handlers rely on that.
                this.themesKeywordsListBox.Items.Clear();

                foreach (UserThemeKeyword userThemeKeyword in MbeApp.userThemes.SelectedTheme.UserThemeKeywords)
                    {
                    this.themesKeywordsListBox.Items.Add(userThemeKeyword.Index);
                    }

                // With a theme selected, the theme-level actions become available.
                this.themesRemoveBtn.Enabled = true;
                this.themesRenameBtn.Enabled = true;
                this.themesAddSelectedKeywordBtn.Enabled = true;
                // Remove-keyword stays disabled until a keyword is actually picked in
                // themesKeywordsListBox_SelectedIndexChanged.
                this.themesRemoveKeywordBtn.Enabled = false;
                // Enables the keyword list, which themesRemoveBtn_Click disables when a theme is
                // deleted.
                this.themesKeywordsListBox.Enabled = true;

                // Autoplay and shuffle need at least one keyword. A theme with zero keywords
                // leaves both disabled.
                if (MbeApp.userThemes.SelectedTheme.UserThemeKeywords.Count > 0)
                    {
                    this.themesDisplayAutoBtn.Enabled = true;
                    this.themesMixBtn.Enabled = true;
                    }
                else
                    {
                    this.themesDisplayAutoBtn.Enabled = false;
                    this.themesMixBtn.Enabled = false;
                    }

                // The keyword panel is redrawn from the freshly rebuilt ListBox.
                this.themeBrowserBottom.listBoxUpdate(this.themesKeywordsListBox, MbeSettings.ThemeKeywordsListBoxHeight);
                }
            }

        /// <summary>
        /// Událost přidá poslední zvolené slovo do vybraného tématu
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e"> Nedefynováno</param>
        private void themesAddSelectedKeywordBtn_Click(object sender, System.EventArgs e)
            {
            // With no selected theme there is nowhere to add to, so the user is told and nothing
            // changes.
            if (MbeApp.userThemes.SelectedTheme == null)
                {
                MessageBox.Show("Pro přidání hesla musíte nejprve vybrat téma.", "Přidání hesla", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
                }

            // From here SelectedTheme is non-null, because the null case returned above.
            if (MbeApp.userThemes.SelectedTheme != null)
                {
                // A keyword from the searcher takes priority over a user keyword. If both are null
                // nothing is added, but the list is still rebuilt and redrawn below.
                if (MbeApp.appSearcher.CurrentKeyword != null)
                    {
                    // Adding a keyword makes the theme non-empty, so autoplay and shuffle become
                    // available.
                    MbeApp.userThemes.SelectedTheme.AddCurrentKeyword(MbeApp.appSearcher.CurrentKeyword);
                    this.themesDisplayAutoBtn.Enabled = true;
                    this.themesMixBtn.Enabled = true;
                    }
                else if (MbeApp.appSearcher.CurrentUserKeyword != null)
                    {
                    // User keywords go through the same AddCurrentKeyword call as built-in
                    // keywords.
                    MbeApp.userThemes.SelectedTheme.AddCurrentKeyword(MbeApp.appSearcher.CurrentUserKeyword);
                    this.themesDisplayAutoBtn.Enabled = true;
                    this.themesMixBtn.Enabled = true;
                    }

                // The list is rebuilt from UserThemeKeywords so it matches whatever
                // AddCurrentKeyword stored.
                this.themesKeywordsListBox.Items.Clear();

                foreach (UserThemeKeyword userThemeKeyword in MbeApp.userThemes.SelectedTheme.UserThemeKeywords)
                    {
                    this.themesKeywordsListBox.Items.Add(userThemeKeyword.Index);
                    }

                // Rebuilding drops the selection, so remove-keyword is disabled until a new pick.
                this.themesRemoveKeywordBtn.Enabled = false;
                // Redraws the bottom panel with the updated keyword list.
                this.themeBrowserBottom.listBoxUpdate(this.themesKeywordsListBox, MbeSettings.ThemeKeywordsListBoxHeight);
                }
            }

        /// <summary>
        /// Událost vytvoří nové téma
        /// </summary>
        /// <param name="sender"> Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void themesCreateBtn_Click(object sender, System.EventArgs e)
            {
            // The dialog is modal, and it adds to MbeApp.userThemes.Themes itself. The list below
            // is rebuilt whether or not a theme was created.
            NewThemeToolWindow createThemeWindow = new NewThemeToolWindow();
            createThemeWindow.ShowDialog(this);

            // Clearing and refilling from Themes keeps ListBox positions aligned with Themes
            // indexes.
            this.themesThemesListBox.Items.Clear();

            foreach (Theme theme in MbeApp.userThemes.Themes)
            {
                this.themesThemesListBox.Items.Add(theme.Name);
            }

            // The top panel is redrawn so it shows any new theme.
            this.themeBrowserTop.listBoxUpdate(this.themesThemesListBox, MbeSettings.ThemesListBoxHeight);
            }

        /// <summary>
        /// Událost vymaže slova s témata
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void themesRemoveKeywordBtn_Click(object sender, System.EventArgs e)
            {
            // Removal works by selected position, so there must be a selection.
            if (this.themesKeywordsListBox.SelectedItem == null)
                {
                // No confirmation is asked when nothing is selected; the handler returns after
                // this message.
                MessageBox.Show("Vyberte slovo, které chcete odstranit.", "Odstranit slovo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The confirmation defaults to Yes (Button1), while theme removal defaults to No
            // (Button2).
            if (MessageBox.Show(String.Format(CultureInfo.CurrentCulture, Messages.mConfirmationLong), Messages.mConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // The ListBox position equals the index in UserThemeKeywords, because the ListBox
                // is always rebuilt from that collection.
                MbeApp.userThemes.SelectedTheme.RemoveKeyword(this.themesKeywordsListBox.SelectedIndex);

                // display theme
                // Zobrazit téma
                this.themesKeywordsListBox.Items.Clear();

                // After removal the remaining keywords shift down. Rebuilding keeps item i matched
                // to element i.
                foreach (UserThemeKeyword userThemeKeyword in MbeApp.userThemes.SelectedTheme.UserThemeKeywords)
                {
                    this.themesKeywordsListBox.Items.Add(userThemeKeyword.Index);
                }

                // The rebuilt list has no selection, so remove-keyword is disabled again.
                this.themesRemoveKeywordBtn.Enabled = false;
            }

            // This runs whether the user answered Yes or No, so the panel always reflects the
            // current ListBox.
            this.themeBrowserBottom.listBoxUpdate(this.themesKeywordsListBox, MbeSettings.ThemeKeywordsListBoxHeight);
            }

        /// <summary>
        /// Událost vymaže téma
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void themesRemoveBtn_Click(object sender, System.EventArgs e)
            {
            // A theme must be selected in the hidden ListBox; its index drives both removals
            // below.
            if (this.themesThemesListBox.SelectedItem == null)
                {
                MessageBox.Show("Vyberte téma, které chcete odstranit.", Messages.mConfirmation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            else
                {
                // The default button is No (Button2), so pressing Enter does not delete the theme.
                if (MessageBox.Show(String.Format(CultureInfo.CurrentCulture, Messages.mConfirmationLong), Messages.mConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                    // Autoplay is stopped and both captions are reset before removal. The mix
                    // caption returns to dtMix, so the next theme starts in shuffle mode.
                    this.themesAutoPlayTimer.Stop();
                    this.themesDisplayAutoBtn.Text = DynamicTexts.dtPlayAuto;
                    this.themesMixBtn.Text = DynamicTexts.dtMix;
                    // Smazat soubor
                    FileInfo f = new FileInfo(MbeApp.userThemes.SelectedTheme.FilePath);
                    // Deletes the theme's file at FilePath. FileInfo.Delete does not throw when
                    // the file is already missing.
                    f.Delete();

                    // smazování z userThemes
                    // zobrazení neaktivního tématu
                    MbeApp.userThemes.Themes.RemoveAt(this.themesThemesListBox.SelectedIndex);
                    // Clearing SelectedTheme makes the add, shuffle and autoplay handlers show
                    // their "select a theme first" messages.
                    MbeApp.userThemes.SelectedTheme = null;

                    // This uses the same index as the Themes removal above, which keeps the
                    // ListBox and Themes aligned. The index is read before the next line resets
                    // it.
                    this.themesThemesListBox.Items.RemoveAt(this.themesThemesListBox.SelectedIndex);
                    // SelectedIndexChanged ignores -1, so no theme is loaded here.
                    this.themesThemesListBox.SelectedIndex = -1;

                    // With no theme selected, the keyword list is emptied.
                    this.themesKeywordsListBox.Items.Clear();

                    // Every theme or keyword action is disabled until another theme is selected.
                    this.themesRemoveBtn.Enabled = false;
                    this.themesRenameBtn.Enabled = false;
                    this.themesKeywordsListBox.Enabled = false;
                    this.themesAddSelectedKeywordBtn.Enabled = false;
                    this.themesDisplayAutoBtn.Enabled = false;
                    this.themesMixBtn.Enabled = false;
                    this.themesRemoveKeywordBtn.Enabled = false;
                    // Both panels are redrawn: the theme list lost a row and the keyword list is
                    // empty.
                    this.themeBrowserTop.listBoxUpdate(this.themesThemesListBox, MbeSettings.ThemesListBoxHeight);
                    this.themeBrowserBottom.listBoxUpdate(this.themesKeywordsListBox, MbeSettings.ThemeKeywordsListBoxHeight);
                    }
                }
            }

        /// <summary>
        /// Událost přejmenuje vybrané téma
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void themesRenameBtn_Click(object sender, System.EventArgs e)
            {
            // Renaming needs a selected theme; the dialog itself does not receive the selection as
            // an argument.
            if (this.themesThemesListBox.SelectedItem == null)
            {
                MessageBox.Show("Vyberte téma, které chcete přejemenovat", "Přejmenovat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The modal rename dialog changes a theme's Name. The list is rebuilt from Themes
                // after it closes.
                RenameThemeToolWindow renameThemeWindow = new RenameThemeToolWindow();
                renameThemeWindow.ShowDialog(this);

                // Refilling from Themes picks up the new name and clears the ListBox selection.
                this.themesThemesListBox.Items.Clear();

                foreach (Theme theme in MbeApp.userThemes.Themes)
                {
                    this.themesThemesListBox.Items.Add(theme.Name);
                }

                // The top panel shows the renamed theme; the bottom panel is redrawn from the
                // unchanged keyword list.
                this.themeBrowserTop.listBoxUpdate(this.themesThemesListBox, MbeSettings.ThemesListBoxHeight);
                this.themeBrowserBottom.listBoxUpdate(this.themesKeywordsListBox, MbeSettings.ThemeKeywordsListBoxHeight);
            }
        }

        /// <summary>
        /// Událost drag and drop
        /// </summary>
        /// <param name="sender"> Nedefinováno</param>
        /// <param name="e"> Nedefinováno</param>
        private void themesKeywordsListBox_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
            {
            // GetData yields null when the drag carries no TreeNode, so other drag formats are
            // refused.
            TreeNode treeNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

            // Only level-2 nodes (two steps below a root) are accepted. Otherwise Effect stays
            // None and the drop is not allowed.
            if (treeNode != null && treeNode.Level == 2)
                {
                // The drop accepts whatever effect the drag source offers.
                e.Effect = e.AllowedEffect;
                }
            }

        /// <summary>
        /// Událost drag and drop
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void themesKeywordsListBox_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
            {
            // ziská slovo
            Keyword keyword = null;
            // Exactly one of keyword or userKeyword ends up non-null, depending on which tree
            // branch the node came from.
            UserKeyword userKeyword = null;

            // Podívejte se na datový objekt pro prezentaci formátu.
            if (e.Data.GetDataPresent(typeof(TreeNode)))
                {
                TreeNode treeNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

                // Level 2 is checked again because DragDrop can occur without a prior DragEnter
                // decision from this handler.
                if (treeNode.Level == 2)
                    {
                    // The branch is identified by comparing the parent's Name to enum member
                    // names. For example, a node named "12" under the Phrase parent resolves to
                    // InputData.phrases[12].
                    if (treeNode.Parent.Name == MbeSettings.KeywordsType.Primary.ToString())
                        {
                        userKeyword = null;
                        // The node's Name is its position in the matching InputData collection,
                        // parsed with the current culture.
                        int index = Convert.ToInt32(treeNode.Name, CultureInfo.CurrentCulture);
                        keyword = (Keyword)MbeApp.appDataFormater.InputData.primaries[index];
                    }

                    // Phrases work the same way but read InputData.phrases.
                    if (treeNode.Parent.Name == MbeSettings.KeywordsType.Phrase.ToString())
                        {
                        userKeyword = null;
                        int index = Convert.ToInt32(treeNode.Name, CultureInfo.CurrentCulture);
                        keyword = (Keyword)MbeApp.appDataFormater.InputData.phrases[index];
                    }
                    
                    // Translations read InputData.translations with the same name-to-index rule.
                    if (treeNode.Parent.Name == MbeSettings.KeywordsType.Translation.ToString())
                        {
                        userKeyword = null;
                        int index = Convert.ToInt32(treeNode.Name, CultureInfo.CurrentCulture);
                        keyword = (Keyword)MbeApp.appDataFormater.InputData.translations[index];
                    }
                    
                    // User keywords are recognised by the root (Parent.Parent), not the direct
                    // parent. This check runs last and nulls keyword, so if it matches it wins
                    // over the checks above.
                    if (treeNode.Parent.Parent.Name == MbeSettings.KeywordsType.User.ToString())
                        {
                        keyword = null;
                        int index = Convert.ToInt32(treeNode.Name, CultureInfo.CurrentCulture);
                        // The node name indexes InputData.users for user-defined keywords.
                        userKeyword = (UserKeyword)MbeApp.appDataFormater.InputData.users[index];
                    }
                    }

                // Pokud slovo není prázdné
                if (keyword != null)
                    {
                    // The drop adds to MbeApp.userThemes.SelectedTheme, so a theme must already be
                    // selected when dropping.
                    MbeApp.userThemes.SelectedTheme.AddCurrentKeyword(keyword);
                    this.themesDisplayAutoBtn.Enabled = true;
                    this.themesMixBtn.Enabled = true;
                    }
                else if (userKeyword != null)
                    {
                    // User keywords go through the same AddCurrentKeyword call as built-in ones.
                    MbeApp.userThemes.SelectedTheme.AddCurrentKeyword(userKeyword);
                    this.themesDisplayAutoBtn.Enabled = true;
                    this.themesMixBtn.Enabled = true;
                    }

                // Zobrazit obsah tématu
                this.themesKeywordsListBox.Items.Clear();
                // The ListBox is rebuilt from UserThemeKeywords so positions stay aligned after
                // the add.
                foreach (UserThemeKeyword userThemeKeyword in MbeApp.userThemes.SelectedTheme.UserThemeKeywords)
                {
                    this.themesKeywordsListBox.Items.Add(userThemeKeyword.Index);
                }

                // The rebuilt list has no selection, so remove-keyword is disabled.
                this.themesRemoveKeywordBtn.Enabled = false;
                }
            }

        /// <summary>
        /// Událost zvoleno slovo v tématu
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void themesKeywordsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
            {
            // Index -1, raised for example while the list is cleared, skips the lookup, but the
            // panels below are still redrawn.
            if (this.themesKeywordsListBox.SelectedIndex != -1)
                {
                // ListBox position maps directly to UserThemeKeywords because of how the list is
                // always rebuilt.
                UserThemeKeyword userThemeKeyword = (UserThemeKeyword)MbeApp.userThemes.SelectedTheme.UserThemeKeywords[this.themesKeywordsListBox.SelectedIndex];

                Book tempBook = null;

                // The book is matched by file name among active books. The loop does not stop
                // early, so the last match wins.
                foreach (Book book in MbeApp.bookcase.ActiveBooks)
                    {
                    if (book.FileName == userThemeKeyword.BookFileName)
                        {
                        tempBook = book;
                        }
                    }

                // Only if no active book matches are the available books searched.
                if (tempBook == null)
                    {
                    foreach (Book book in MbeApp.bookcase.AvailableBooks)
                        {
                        if (book.FileName == userThemeKeyword.BookFileName)
                            {
                            tempBook = book;
                            }
                        }
                    }

                // If the keyword's book is in neither collection, no search runs, yet the remove
                // button is still enabled below.
                if (tempBook != null)
                    {
                    // FindAnyInCurrentBook shows the keyword's Index in the matched book. This is
                    // what each autoplay tick ends up calling.
                    MbeApp.appSearcher.FindAnyInCurrentBook(tempBook, userThemeKeyword.Index);
                    }

                // A concrete keyword is now selected, so it can be removed.
                this.themesRemoveKeywordBtn.Enabled = true;
                }

            // Both panels are redrawn so the highlighted theme and keyword match the ListBoxes.
            this.themeBrowserTop.listBoxUpdate(this.themesThemesListBox, MbeSettings.ThemesListBoxHeight);
            this.themeBrowserBottom.listBoxUpdate(this.themesKeywordsListBox, MbeSettings.ThemeKeywordsListBoxHeight);
            }

        /// <summary>
        /// Událost zamícháné téma
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void themesMixBtn_Click(object sender, System.EventArgs e)
            {
            // Shuffling works on the selected theme's collection, so a theme is required.
            if (MbeApp.userThemes.SelectedTheme == null)
                {
                MessageBox.Show("Pro zamíchání slov musíte nejprve vybrat téma.", "Zamíchat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
                }

            // The button caption holds the mode: dtMix means shuffle now, and any other caption
            // (dtOrder) means restore the loaded order.
            if (this.themesMixBtn.Text.Equals(DynamicTexts.dtMix))
                {
                // A new Random per click is seeded from the clock.
                Random ranNumber = new Random();
                UserThemeKeyword tempKeyword;
                int newIndex;

                // Each of Count passes moves a randomly chosen element to the front. For [A,B,C]
                // with picks 2, 1, 2: [C,A,B], then [A,C,B], then [B,A,C].
                for (int i = 0; i < MbeApp.userThemes.SelectedTheme.UserThemeKeywords.Count; i++)
                    {
                    // The upper bound of Next is exclusive, so picks range from 0 to Count-1. With
                    // Count 0 the loop body never runs.
                    newIndex = ranNumber.Next(0, MbeApp.userThemes.SelectedTheme.UserThemeKeywords.Count);
                    tempKeyword = (UserThemeKeyword)MbeApp.userThemes.SelectedTheme.UserThemeKeywords[newIndex];

                    // RemoveAt followed by Insert(0) keeps Count unchanged, so the loop bound
                    // stays valid.
                    MbeApp.userThemes.SelectedTheme.UserThemeKeywords.RemoveAt(newIndex);
                    MbeApp.userThemes.SelectedTheme.UserThemeKeywords.Insert(0, tempKeyword);
                    }

                // zobrazení tématu
                // display theme
                this.themesKeywordsListBox.Items.Clear();

                // The shuffle only reorders the in-memory collection. Rebuilding the ListBox shows
                // the new order.
                foreach (UserThemeKeyword userThemeKeyword in MbeApp.userThemes.SelectedTheme.UserThemeKeywords)
                    {
                    this.themesKeywordsListBox.Items.Add(userThemeKeyword.Index);
                    }

                // Switching the caption to dtOrder makes the next click restore the order.
                this.themesMixBtn.Text = DynamicTexts.dtOrder;
                }
            else
                {
                // The original order is restored by reloading the keywords through LoadKeywords.
                MbeApp.userThemes.SelectedTheme.LoadKeywords();
                this.themesKeywordsListBox.Items.Clear();

                // The ListBox is rebuilt from the reloaded collection so positions match again.
                foreach (UserThemeKeyword userThemeKeyword in MbeApp.userThemes.SelectedTheme.UserThemeKeywords)
                    {
                    this.themesKeywordsListBox.Items.Add(userThemeKeyword.Index);
                    }

                // The caption goes back to dtMix, so the next click shuffles again.
                this.themesMixBtn.Text = DynamicTexts.dtMix;
                }

            // The keyword panel is redrawn in either mode.
            this.themeBrowserBottom.listBoxUpdate(this.themesKeywordsListBox, MbeSettings.ThemeKeywordsListBoxHeight);
            }

        /// <summary>
        /// Událost automatické přehrávání slov z vybraného tématu
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void themesDisplayAutoBtn_Click(object sender, System.EventArgs e)
            {
            // Autoplay steps through the selected theme's keywords, so it needs a selection.
            if (MbeApp.userThemes.SelectedTheme == null)
                {
                MessageBox.Show("Pro automatické přehrávání slov musíte nejprve vybrat téma.", "Automaticky přehrávat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
                }

            // MbeApp.userThemes.AutoPlay is the shared on/off state. The picture-box hover
            // handlers read it to choose between the play and stop images.
            if (MbeApp.userThemes.AutoPlay)
                {
                // Stop
                MbeApp.userThemes.AutoPlay = false;
                // Stopping restores the play caption and image, and stops the ticks.
                this.themesDisplayAutoBtn.Text = DynamicTexts.dtPlayAuto;
                this.pictureBoxAutomatic.Image = Resources.btn_auto;
                this.themesAutoPlayTimer.Stop();
                }
            else
                {
                // Start
                MbeApp.userThemes.AutoPlay = true;
                // While playing, the button shows the stop caption and the picture box shows the
                // stop image.
                this.themesDisplayAutoBtn.Text = DynamicTexts.dtStopAuto;
                this.pictureBoxAutomatic.Image = Resources.btn_stop;
                // The setting is in seconds and Interval is in milliseconds: a setting of 5 gives
                // 5000 ms. A result below 1 makes the Interval setter throw.
                this.themesAutoPlayTimer.Interval = (MbeApp.settings.AutoPlayInterval) * 1000;
                // Starting replaces the designer default interval with the value computed from the
                // setting.
                this.themesAutoPlayTimer.Start();
                }
            }

        /// <summary>
        /// Časový interval, do kterého se v tématu přehrává dalším udeřením modulu. 
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void themesAutoPlayTimer_Tick(object sender, System.EventArgs e)
            {
            // Each tick checks for a theme again, since the selection can be removed while the
            // timer runs.
            if (MbeApp.userThemes.SelectedTheme == null)
                {
                MessageBox.Show("Pro automatické přehrávání slov musíte nejprve vybrat téma.", "Automaticky přehrávat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
                }

            // An empty theme has nothing to step to, so the tick does nothing.
            if (this.themesKeywordsListBox.Items.Count == 0)
                {
                return;
                }

            // With no current selection, playback starts at the first keyword.
            if (this.themesKeywordsListBox.SelectedIndex < 0)
                {
                this.themesKeywordsListBox.SelectedIndex = 0;
                // Setting SelectedItem to the item already selected by index keeps the same
                // selection.
                this.themesKeywordsListBox.SelectedItem = this.themesKeywordsListBox.Items[0];
                }
            else
                {
                // The selection wraps from the last keyword back to the first. With 3 items at
                // index 2, 2+1 > 2, so it returns to 0.
                if (this.themesKeywordsListBox.SelectedIndex + 1 > this.themesKeywordsListBox.Items.Count - 1)
                    {
                    // Restarting at 0 makes autoplay loop endlessly until stopped.
                    this.themesKeywordsListBox.SelectedIndex = 0;
                    this.themesKeywordsListBox.SelectedItem = this.themesKeywordsListBox.Items[0];
                    }
                else
                    {
                    // Advancing SelectedIndex raises themesKeywordsListBox_SelectedIndexChanged,
                    // which searches the keyword and redraws the panels. That is how each tick
                    // shows the next keyword.
                    this.themesKeywordsListBox.SelectedIndex = this.themesKeywordsListBox.SelectedIndex + 1;
                    // Re-selects the item at the index just set.
                    this.themesKeywordsListBox.SelectedItem = this.themesKeywordsListBox.Items[this.themesKeywordsListBox.SelectedIndex];
                    }
                }
            }
        #endregion
        #region from

        /// <summary>
        /// Událost načítání
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void ThemesToolWindow_Load(object sender, System.EventArgs e)
            {
            // Zobrazí posunuté a uzpůsobené umístění okna
            int calcX, calcY;
            // The window must be shown with an Owner, because its geometry comes from the owner.
            // Its right edge aligns with the owner's right edge: an owner at X=100 with width 1000
            // and this width 300 gives X=800.
            Point mPoint = this.Owner.Location;
            // The window width is subtracted, so the window sits inside the owner's right edge.
            calcX = mPoint.X + this.Owner.Size.Width - this.Width;
            // The top edge matches the owner's top.
            calcY = this.Owner.Location.Y;
            Location = new Point(calcX, calcY);

            // The height matches the owner's while the width keeps the designer value.
            Size size = new Size(this.Width, this.Owner.Height);
            Size = size;

            // Načtěte téma
            foreach (Theme theme in MbeApp.userThemes.Themes)
                {
                // The ListBox is filled from Themes here, so later ListBox positions map onto
                // Themes indexes.
                this.themesThemesListBox.Items.Add(theme.Name);
                }

            // Inicializace HTML komponenty
            this.themeBrowserTop.Initialize(MbeSettings.ViewerDataDir);
            // Both panels are initialised with the viewer data directory before the first
            // listBoxUpdate draws into them.
            this.themeBrowserBottom.Initialize(MbeSettings.ViewerDataDir);

            // Aktualizace komponenty
            this.themeBrowserTop.listBoxUpdate(this.themesThemesListBox, MbeSettings.ThemesListBoxHeight);
            // The first render shows the theme names and an empty keyword panel.
            this.themeBrowserBottom.listBoxUpdate(this.themesKeywordsListBox, MbeSettings.ThemeKeywordsListBoxHeight);
            }

        /// <summary>
        /// Událost deaktivace okna
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e"> Nedefinováno</param>
        private void ThemesToolWindow_Deactivate(object sender, System.EventArgs e)
            {
            // Zastavit automatické přehrávání, když je toolWindow deaktivován
            // Stop autoplay when toolWindow is deactivated
            MbeApp.userThemes.AutoPlay = false;
            // Leaving the window stops the ticks and resets the caption and AutoPlay. The picture
            // box image is only re-chosen from AutoPlay on its next mouse event.
            this.themesDisplayAutoBtn.Text = DynamicTexts.dtPlayAuto;
            // Stopping here means no keyword search runs while another window is active.
            this.themesAutoPlayTimer.Stop();
            }

        /// <summary>
        /// Událost stisknutí klávesy
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void ThemesToolWindow_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
            {
            // Pokud je stisknuta klávesa ESC, zavři okno
            if (e.KeyChar == (char)Keys.Escape)
                {
                // KeyPreview is enabled in InitializeComponent, so Escape reaches the form even
                // when a child control has focus. Closing raises ToolWindowFormClosing through
                // FormClosing.
                this.Close();
                }
            }

        /// <summary>
        /// Událost double click - velikost okna
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void ThemesToolWindow_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
            {
            // Zobrazí posunuté a uzpůsobené umístění okna
            if (e.Button == MouseButtons.Right)
                {
                // Only a right-button double click re-docks the window. Other buttons are ignored.
                int calcX, calcY;
                Point mPoint = this.Owner.Location;
                // Places the window 5 px inside the owner's right edge.
                calcX = mPoint.X + this.Owner.Size.Width - this.Width - 5;
                // Moves the window 80 px below the owner's top. For an owner at Y=50 this gives
                // Y=130.
                calcY = this.Owner.Location.Y + 80;
                Location = new Point(calcX, calcY);

                // The height shrinks by 85 px from the owner's, so an owner of height 700 gives
                // 615.
                Size size = new Size(this.Width, this.Owner.Height - 85);
                Size = size;
                }
            }

        /// <summary>
        /// Událost zavírání okna
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void ThemesToolWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
            {
            // Zavřít okno
            this.OnThemesClosing();
            }

        #region Picturebox Zavřít
        /// <summary>
        /// Událost tlačítka zavřít okno
        /// </summary>
        /// <param name="sender">Nedošetřeno</param>
        /// <param name="e">Nedošetřeno</param>
        private void pictureBoxClose_Click(object sender, EventArgs e)
            {
            // Close raises FormClosing, which calls OnThemesClosing and notifies subscribers of
            // ToolWindowFormClosing.
            this.Close();
            }
        #endregion
        #region Picturebox Vytvořit

        /// <summary>
        /// Událost picture box create mouse leave
        /// </summary>
        /// <param name="sender"> nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxCreate_MouseLeave(object sender, EventArgs e)
            {
            // Each picture button swaps among three images: normal on leave, _over on enter and
            // _down on press. There is no MouseUp handler, so the pressed image stays until the
            // pointer leaves.
            this.pictureBoxCreate.Image = Resources.btn_create;
            }

        /// <summary>
        /// Událost picture box create mouse enter
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void pictureBoxCreate_MouseEnter(object sender, EventArgs e)
            {
            // The hover image is shown on enter; its click runs the same handler as
            // themesCreateBtn.
            this.pictureBoxCreate.Image = Resources.btn_create_over;
            }

        /// <summary>
        /// Událost picture box create mouse knock
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void pictureBoxCreate_MouseDown(object sender, MouseEventArgs e)
            {
            // The pressed image stays until MouseLeave restores the normal one.
            this.pictureBoxCreate.Image = Resources.btn_create_down;
            }
        #endregion
        #region Picturebox Odstranit
        /// <summary>
        /// Událost picture box remove mouse enter
        /// </summary>
        /// <param name="sender"> nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxRemove_MouseEnter(object sender, EventArgs e)
            {
            // The hover image for the remove-theme picture, whose click runs
            // themesRemoveBtn_Click.
            this.pictureBoxRemove.Image = Resources.btn_remove_over;
            }

        /// <summary>
        /// Událost picture box remove mouse leave
        /// </summary>
        /// <param name="sender"> nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void pictureBoxRemove_MouseLeave(object sender, EventArgs e)
            {
            // Restores the normal remove image when the pointer leaves.
            this.pictureBoxRemove.Image = Resources.btn_remove;
            }

        /// <summary>
        /// Událost picture box remove mouse knock
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void pictureBoxRemove_MouseDown(object sender, MouseEventArgs e)
            {
            // The pressed remove image stays until the pointer leaves.
            this.pictureBoxRemove.Image = Resources.btn_remove_down;
            }
        #endregion
        #region Picturebox Přejmenovat

        /// <summary>
        /// Událost picture box rename mouse enter
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxRename_MouseEnter(object sender, EventArgs e)
            {
            // The hover image for rename; its click runs themesRenameBtn_Click.
            this.pictureBoxRename.Image = Resources.btn_rename_over;
            }

        /// <summary>
        /// Událost picture box rename mouse leave
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxRename_MouseLeave(object sender, EventArgs e)
            {
            // Restores the normal rename image.
            this.pictureBoxRename.Image = Resources.btn_rename;
            }

        /// <summary>
        /// Událost picture rename mouse knock
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">Nedefinováno</param>
        private void pictureBoxRename_MouseDown(object sender, MouseEventArgs e)
            {
            // The pressed rename image stays until MouseLeave.
            this.pictureBoxRename.Image = Resources.btn_rename_down;
            }
        #endregion
        #region Picturebox Přidat výběr

        /// <summary>
        /// Událost picture box add selected mouse enter
        /// </summary>
        /// <param name="sender">Nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxAddSelected_MouseEnter(object sender, EventArgs e)
            {
            // The hover image for add-selected; its click runs themesAddSelectedKeywordBtn_Click.
            this.pictureBoxAddSelected.Image = Resources.btn_add_selected_over;
            }

        /// <summary>
        /// Událost picture box add selected mouse leave
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxAddSelected_MouseLeave(object sender, EventArgs e)
            {
            // Restores the normal add-selected image.
            this.pictureBoxAddSelected.Image = Resources.btn_add_selected;
            }

        /// <summary>
        /// Událost picture box add selected mouse knock
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxAddSelected_MouseDown(object sender, MouseEventArgs e)
            {
            // The pressed add-selected image stays until the pointer leaves.
            this.pictureBoxAddSelected.Image = Resources.btn_add_selected_down;
            }
        #endregion
        #region Picturebox odstranit z tématu

        /// <summary>
        /// Událost picture box lower select mouse enter
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxLowerRemove_MouseEnter(object sender, EventArgs e)
            {
            // The hover image for removing a keyword; its click runs themesRemoveKeywordBtn_Click.
            this.pictureBoxLowerRemove.Image = Resources.btn_lower_remove_over;
            }

        /// <summary>
        /// Událost picture box lower select remove mouse leave
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxLowerRemove_MouseLeave(object sender, EventArgs e)
            {
            // Restores the normal lower-remove image.
            this.pictureBoxLowerRemove.Image = Resources.btn_lower_remove;
            }

        /// <summary>
        /// Událost picture box lower select remove mouse knock
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxLowerRemove_MouseDown(object sender, MouseEventArgs e)
            {
            // The pressed lower-remove image stays until MouseLeave.
            this.pictureBoxLowerRemove.Image = Resources.btn_lower_remove_down;
            }
        #endregion
        #region Picturebox Automatické přehrávání

        /// <summary>
        /// Událost picture box autoplay mouse enter
        /// </summary>
        /// <param name="sender"> nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxAutomatic_MouseEnter(object sender, EventArgs e)
            {
            this.pictureBoxAutomatic.Image = Resources.btn_auto_over;
            // The autoplay picture reflects MbeApp.userThemes.AutoPlay: stop images while playing,
            // play images otherwise. This branch overrides the image set just above.
            if (MbeApp.userThemes.AutoPlay)
                {
                this.pictureBoxAutomatic.Image = Resources.btn_stop_over;
                }
            else
                {
                this.pictureBoxAutomatic.Image = Resources.btn_auto_over;
                }
            }

        /// <summary>
        /// Událost picture box autoplay mouse leave
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxAutomatic_MouseLeave(object sender, EventArgs e)
            {
            // On leave the normal image is picked from AutoPlay, which also corrects the image
            // after deactivation stopped playback.
            if (MbeApp.userThemes.AutoPlay)
                {
                this.pictureBoxAutomatic.Image = Resources.btn_stop;
                }
            else
                {
                this.pictureBoxAutomatic.Image = Resources.btn_auto;
                }
            }

        /// <summary>
        /// Událost picture box autoplay mouse knockt
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxAutomatic_MouseDown(object sender, MouseEventArgs e)
            {
            // The pressed image is also chosen from the current AutoPlay state, before the click
            // handler toggles it.
            if (MbeApp.userThemes.AutoPlay)
                {
                this.pictureBoxAutomatic.Image = Resources.btn_stop_down;
                }
            else
                {
                this.pictureBoxAutomatic.Image = Resources.btn_auto_down;
                }
            }
        #endregion
        #region Picturebox Zamíchat

        /// <summary>
        /// Událost picture box mix mouse enter
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxMix_MouseEnter(object sender, EventArgs e)
            {
            // Unlike autoplay, the mix picture keeps the same images in both shuffle and restore
            // modes; only the button caption tracks the mode.
            this.pictureBoxMix.Image = Resources.btn_mix_over;
            }

        /// <summary>
        /// Událost picture box mix mouse leave
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefinován</param>
        private void pictureBoxMix_MouseLeave(object sender, EventArgs e)
            {
            // Restores the normal mix image when the pointer leaves.
            this.pictureBoxMix.Image = Resources.btn_mix;
            }

        /// <summary>
        /// Picture mix mouse knock
        /// </summary>
        /// <param name="sender">nedefinováno</param>
        /// <param name="e">nedefinováno</param>
        private void pictureBoxMix_MouseDown(object sender, MouseEventArgs e)
            {
            // The pressed mix image stays until MouseLeave.
            this.pictureBoxMix.Image = Resources.btn_mix_down;
            }
        #endregion
    #endregion
        }
}
