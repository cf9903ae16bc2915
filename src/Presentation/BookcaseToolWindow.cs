/*
 * Shows two lists of books from the shared MbeApp.bookcase: active books in the top pane and
 * available books in the bottom pane. Each list is mirrored into a hidden ListBox, which is then
 * passed to listBoxUpdate on the matching browser control to redraw that pane. A click in a pane's
 * HTML document is turned into a list index taken from the clicked element's parent Id, and that
 * index selects the ListBox item. The ListBox selection handlers then set bookcase.SelectedBook,
 * and the arrow buttons act on that book. Arrow buttons move a book between the lists or change
 * its priority, then rebuild both ListBoxes from the bookcase and redraw the panes. Any close
 * raises a static event.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using MultiBankExplorer.Data;
using MultiBankExplorer.Presentation;
using mBEbrowser;


#endregion

namespace MultiBankExplorer.Presentation
{
    internal class BookcaseToolWindow : GraphicsForms
    {
        /// <summary>
        /// Holds the tooltip component, so it is disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Kept hidden and used only as the selection model for the top pane; its item order
        /// matches bookcase.ActiveBooks, so SelectedIndex doubles as an index into that list.
        /// </summary>
        private ListBox bookcaseActiveBooksLstBox;
        private ToolTip mbeToolTip;
        /// <summary>
        /// Hidden selection model for the bottom pane; its items follow bookcase.AvailableBooks in
        /// the same order.
        /// </summary>
        private ListBox bookcaseAvailableBooksLstBox;
        private PictureBox pictureBoxGraficon;
        /// <summary>
        /// Displays the active-books ListBox; its document clicks go to htmlDocTop_Click.
        /// </summary>
        private mBEbrowserControl bookBrowserTop;
        private mBEbrowserControl bookBrowserBottom;
        private PictureBox pictureBoxDown;
        private PictureBox pictureBoxUp;
        private Label labelOpenBooks;
        private Label labelClosedBooks;
        private PictureBox pictureBoxUpPriority;
        private PictureBox pictureBoxDownPriority;
        /// <summary>
        /// Document of the top browser, opened in the constructor; its Click event is the only way
        /// a selection reaches the top list.
        /// </summary>
        private HtmlDocument htmlDocTop;
        private HtmlDocument htmlDocBottom;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not when called from a
            // finalizer.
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
            System.Windows.Forms.PictureBox pictureBoxClose;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookcaseToolWindow));
            this.bookcaseActiveBooksLstBox = new System.Windows.Forms.ListBox();
            this.bookcaseAvailableBooksLstBox = new System.Windows.Forms.ListBox();
            this.mbeToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxGraficon = new System.Windows.Forms.PictureBox();
            this.bookBrowserTop = new mBEbrowser.mBEbrowserControl();
            this.bookBrowserBottom = new mBEbrowser.mBEbrowserControl();
            this.pictureBoxDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxUp = new System.Windows.Forms.PictureBox();
            this.labelOpenBooks = new System.Windows.Forms.Label();
            this.labelClosedBooks = new System.Windows.Forms.Label();
            this.pictureBoxUpPriority = new System.Windows.Forms.PictureBox();
            this.pictureBoxDownPriority = new System.Windows.Forms.PictureBox();
            pictureBoxClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraficon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDownPriority)).BeginInit();
            this.SuspendLayout();
            // 
            // bookcaseActiveBooksLstBox
            // 
            this.bookcaseActiveBooksLstBox.FormattingEnabled = true;
            resources.ApplyResources(this.bookcaseActiveBooksLstBox, "bookcaseActiveBooksLstBox");
            this.bookcaseActiveBooksLstBox.Name = "bookcaseActiveBooksLstBox";
            this.mbeToolTip.SetToolTip(this.bookcaseActiveBooksLstBox, resources.GetString("bookcaseActiveBooksLstBox.ToolTip"));
            this.bookcaseActiveBooksLstBox.SelectedIndexChanged += new System.EventHandler(this.bookcaseActiveBooksLstBox_SelectedIndexChanged);
            // 
            // bookcaseAvailableBooksLstBox
            // 
            this.bookcaseAvailableBooksLstBox.FormattingEnabled = true;
            resources.ApplyResources(this.bookcaseAvailableBooksLstBox, "bookcaseAvailableBooksLstBox");
            this.bookcaseAvailableBooksLstBox.Name = "bookcaseAvailableBooksLstBox";
            this.mbeToolTip.SetToolTip(this.bookcaseAvailableBooksLstBox, resources.GetString("bookcaseAvailableBooksLstBox.ToolTip"));
            this.bookcaseAvailableBooksLstBox.SelectedIndexChanged += new System.EventHandler(this.bookcaseAvailableBooksLstBox_SelectedIndexChanged);
            // 
            // pictureBoxClose
            // 
            resources.ApplyResources(pictureBoxClose, "pictureBoxClose");
            pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
            pictureBoxClose.Image = global::RalsaVel.Properties.Resources.btn_close;
            pictureBoxClose.Name = "pictureBoxClose";
            pictureBoxClose.TabStop = false;
            pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            // 
            // pictureBoxGraficon
            // 
            this.pictureBoxGraficon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxGraficon.Image = global::RalsaVel.Properties.Resources.knihovna_grafikon;
            resources.ApplyResources(this.pictureBoxGraficon, "pictureBoxGraficon");
            this.pictureBoxGraficon.Name = "pictureBoxGraficon";
            this.pictureBoxGraficon.TabStop = false;
            // 
            // bookBrowserTop
            // 
            this.bookBrowserTop.BackColor = System.Drawing.Color.Transparent;
            this.bookBrowserTop.ColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.bookBrowserTop.ColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(216)))), ((int)(((byte)(238)))));
            this.bookBrowserTop.DrawBottomImage = false;
            this.bookBrowserTop.DrawOutline = false;
            this.bookBrowserTop.DrawRain = false;
            this.bookBrowserTop.EdgeRadius = 15;
            this.bookBrowserTop.Element = null;
            this.bookBrowserTop.ElementHTML = null;
            resources.ApplyResources(this.bookBrowserTop, "bookBrowserTop");
            this.bookBrowserTop.ImageBottomName = "";
            this.bookBrowserTop.ListItemImage = "folder.png";
            this.bookBrowserTop.Name = "bookBrowserTop";
            this.bookBrowserTop.Outline = 0;
            this.bookBrowserTop.PanelHeight = 471;
            this.bookBrowserTop.PanelWidth = 232;
            // 
            // bookBrowserBottom
            // 
            resources.ApplyResources(this.bookBrowserBottom, "bookBrowserBottom");
            this.bookBrowserBottom.BackColor = System.Drawing.Color.Transparent;
            this.bookBrowserBottom.ColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.bookBrowserBottom.ColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(216)))), ((int)(((byte)(238)))));
            this.bookBrowserBottom.DrawBottomImage = false;
            this.bookBrowserBottom.DrawOutline = false;
            this.bookBrowserBottom.DrawRain = false;
            this.bookBrowserBottom.EdgeRadius = 15;
            this.bookBrowserBottom.Element = null;
            this.bookBrowserBottom.ElementHTML = null;
            this.bookBrowserBottom.ImageBottomName = "";
            this.bookBrowserBottom.ListItemImage = "folder.png";
            this.bookBrowserBottom.Name = "bookBrowserBottom";
            this.bookBrowserBottom.Outline = 0;
            this.bookBrowserBottom.PanelHeight = 471;
            this.bookBrowserBottom.PanelWidth = 232;
            // 
            // pictureBoxDown
            // 
            this.pictureBoxDown.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxDown.Image = global::RalsaVel.Properties.Resources.btn_listovani_az;
            resources.ApplyResources(this.pictureBoxDown, "pictureBoxDown");
            this.pictureBoxDown.Name = "pictureBoxDown";
            this.pictureBoxDown.TabStop = false;
            this.pictureBoxDown.MouseLeave += new System.EventHandler(this.pictureBoxDown_MouseLeave);
            this.pictureBoxDown.Click += new System.EventHandler(this.bookcaseToAvailableBooksBtn_Click);
            this.pictureBoxDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDown_MouseDown);
            this.pictureBoxDown.MouseEnter += new System.EventHandler(this.pictureBoxDown_MouseEnter);
            // 
            // pictureBoxUp
            // 
            this.pictureBoxUp.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxUp.Image = global::RalsaVel.Properties.Resources.btn_listovani_za;
            resources.ApplyResources(this.pictureBoxUp, "pictureBoxUp");
            this.pictureBoxUp.Name = "pictureBoxUp";
            this.pictureBoxUp.TabStop = false;
            this.pictureBoxUp.MouseLeave += new System.EventHandler(this.pictureBoxUp_MouseLeave);
            this.pictureBoxUp.Click += new System.EventHandler(this.bookcaseToActiveBooksBtn_Click);
            this.pictureBoxUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxUp_MouseDown);
            this.pictureBoxUp.MouseEnter += new System.EventHandler(this.pictureBoxUp_MouseEnter);
            // 
            // labelOpenBooks
            // 
            resources.ApplyResources(this.labelOpenBooks, "labelOpenBooks");
            this.labelOpenBooks.BackColor = System.Drawing.Color.Transparent;
            this.labelOpenBooks.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(168)))), ((int)(((byte)(171)))));
            this.labelOpenBooks.Name = "labelOpenBooks";
            // 
            // labelClosedBooks
            // 
            resources.ApplyResources(this.labelClosedBooks, "labelClosedBooks");
            this.labelClosedBooks.BackColor = System.Drawing.Color.Transparent;
            this.labelClosedBooks.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(168)))), ((int)(((byte)(171)))));
            this.labelClosedBooks.Name = "labelClosedBooks";
            // 
            // pictureBoxUpPriority
            // 
            this.pictureBoxUpPriority.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxUpPriority.Image = global::RalsaVel.Properties.Resources.btn_listovani_za;
            resources.ApplyResources(this.pictureBoxUpPriority, "pictureBoxUpPriority");
            this.pictureBoxUpPriority.Name = "pictureBoxUpPriority";
            this.pictureBoxUpPriority.TabStop = false;
            this.pictureBoxUpPriority.MouseLeave += new System.EventHandler(this.pictureBoxUpPriority_MouseLeave);
            this.pictureBoxUpPriority.Click += new System.EventHandler(this.bookcaseUpBtn_Click);
            this.pictureBoxUpPriority.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxUpPriority_MouseDown);
            this.pictureBoxUpPriority.MouseEnter += new System.EventHandler(this.pictureBoxUpPriority_MouseEnter);
            // 
            // pictureBoxDownPriority
            // 
            this.pictureBoxDownPriority.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxDownPriority.Image = global::RalsaVel.Properties.Resources.btn_listovani_az;
            resources.ApplyResources(this.pictureBoxDownPriority, "pictureBoxDownPriority");
            this.pictureBoxDownPriority.Name = "pictureBoxDownPriority";
            this.pictureBoxDownPriority.TabStop = false;
            this.pictureBoxDownPriority.MouseLeave += new System.EventHandler(this.pictureBoxDownPriority_MouseLeave);
            this.pictureBoxDownPriority.Click += new System.EventHandler(this.bookcaseDownBtn_Click);
            this.pictureBoxDownPriority.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDownPriority_MouseDown);
            this.pictureBoxDownPriority.MouseEnter += new System.EventHandler(this.pictureBoxDownPriority_MouseEnter);
            // 
            // BookcaseToolWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(201)))), ((int)(((byte)(224)))));
            this.ColorGradientTitleUse = true;
            this.ColorTitle = System.Drawing.Color.White;
            this.ColorTitleBottom = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(32)))), ((int)(((byte)(51)))));
            this.ColorTitleTop = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(55)))), ((int)(((byte)(6)))));
            this.ColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(22)))), ((int)(((byte)(40)))));
            this.Controls.Add(this.pictureBoxDownPriority);
            this.Controls.Add(this.pictureBoxUpPriority);
            this.Controls.Add(this.labelClosedBooks);
            this.Controls.Add(this.labelOpenBooks);
            this.Controls.Add(this.pictureBoxUp);
            this.Controls.Add(this.pictureBoxDown);
            this.Controls.Add(this.bookBrowserBottom);
            this.Controls.Add(this.bookBrowserTop);
            this.Controls.Add(pictureBoxClose);
            this.Controls.Add(this.pictureBoxGraficon);
            this.Controls.Add(this.bookcaseActiveBooksLstBox);
            this.Controls.Add(this.bookcaseAvailableBooksLstBox);
            this.IconTitleEnable = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BookcaseToolWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TitleGradientHeight = 36;
            this.TransparencyKey = System.Drawing.Color.Pink;
            this.Load += new System.EventHandler(this.BookcaseToolWindow_Load);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.BookcaseToolWindow_MouseDoubleClick);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BookcaseToolWindow_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BookcaseToolWindow_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(pictureBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraficon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDownPriority)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        #region Events

        /// <summary>
        /// Static, so handlers are registered on the class rather than on one window and stay
        /// attached after this window closes.
        /// </summary>
        internal static event EventHandler ToolWindowFormClosing;

        /// <summary>
        /// Raised with null EventArgs, so subscribers must not read their event argument.
        /// </summary>
        protected virtual void OnBookcaseClosing()
        {
            if (ToolWindowFormClosing != null)
                ToolWindowFormClosing(this, null);
        }
        #endregion

        internal BookcaseToolWindow()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Hidden lists still take selections and fire SelectedIndexChanged; the browser panes
            // are what the user sees.
            bookcaseActiveBooksLstBox.Hide();
            bookcaseAvailableBooksLstBox.Hide();

            // Loads an empty page, then reopens its document and hooks Click, so any click inside
            // the top pane reaches htmlDocTop_Click.
            bookBrowserTop.webBrowser.Navigate(new Uri("about:blank"));
            htmlDocTop = bookBrowserTop.webBrowser.Document;
            htmlDocTop.OpenNew(true);
            htmlDocTop.Click += new System.Windows.Forms.HtmlElementEventHandler(htmlDocTop_Click);

            bookBrowserBottom.webBrowser.Navigate(new Uri("about:blank"));
            htmlDocBottom = bookBrowserBottom.webBrowser.Document;
            htmlDocBottom.OpenNew(true);
            htmlDocBottom.Click += new System.Windows.Forms.HtmlElementEventHandler(htmlDocBottom_Click);

        }

        /// <summary>
        /// Bottom-pane counterpart of htmlDocTop_Click; it selects an available book and redraws
        /// the bottom pane.
        /// </summary>
        private void htmlDocBottom_Click(object sender, HtmlElementEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            string idValue = String.Empty;
            string strInnerText = String.Empty;
            int itemIndex;

            // Clicks on elements without an Id or without text are ignored and only restore the
            // cursor.
            if (bookBrowserBottom.ElementHTML.Id != null && !String.IsNullOrEmpty(bookBrowserBottom.ElementHTML.InnerText))
            {
                idValue = bookBrowserBottom.ElementHTML.Id;
                strInnerText = bookBrowserBottom.ElementHTML.InnerText;
                try
                {
                    // The parent element's Id carries the list position; for example a parent Id
                    // of "3" selects the fourth available book. A non-numeric Id restores the
                    // cursor and leaves the selection unchanged.
                    itemIndex = int.Parse(bookBrowserBottom.ElementHTML.Parent.Id);
                }
                catch (Exception)
                {
                    Cursor = Cursors.Default;
                    return;
                }
                // Setting SelectedIndex fires bookcaseAvailableBooksLstBox_SelectedIndexChanged,
                // which updates bookcase.SelectedBook before the pane is redrawn.
                bookcaseAvailableBooksLstBox.SelectedIndex = itemIndex;
                bookBrowserBottom.listBoxUpdate(bookcaseAvailableBooksLstBox, MbeSettings.AvailableBooksListBoxHeight);
            }
            else
                Cursor = Cursors.Default;
        }

        /// <summary>
        /// Maps a click in the top pane to an active-book index, selects it and redraws the pane.
        /// </summary>
        private void htmlDocTop_Click(object sender, HtmlElementEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            string idValue = string.Empty;
            string strInnerText = string.Empty;
            int itemIndex;

            if (bookBrowserTop.ElementHTML.Id != null && !String.IsNullOrEmpty(bookBrowserTop.ElementHTML.InnerText))
            {
                idValue = bookBrowserTop.ElementHTML.Id;
                strInnerText = bookBrowserTop.ElementHTML.InnerText;

                try
                {
                    itemIndex = int.Parse(bookBrowserTop.ElementHTML.Parent.Id);
                }
                catch (Exception)
                {
                    Cursor = Cursors.Default;
                    return;
                }

                bookcaseActiveBooksLstBox.SelectedIndex = itemIndex;
                // Resets the up-priority arrow to its normal image before redrawing.
                pictureBoxUpPriority.Image = RalsaVel.Properties.Resources.btn_listovani_za;
                bookBrowserTop.listBoxUpdate(bookcaseActiveBooksLstBox, MbeSettings.ActiveBooksListBoxHeight);
            }
            else
                Cursor = Cursors.Default;
        }

        /// <summary>
        /// Indexes ActiveBooks with the ListBox index, relying on both lists holding the same books
        /// in the same order. It also re-enables the priority arrows, which the .mbu branch below
        /// may have disabled.
        /// </summary>
        private void bookcaseActiveBooksLstBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            MbeApp.bookcase.SelectedBook = (Book)MbeApp.bookcase.ActiveBooks[bookcaseActiveBooksLstBox.SelectedIndex];
            pictureBoxUpPriority.Enabled = true;
            pictureBoxDownPriority.Enabled = true;
        }

        /// <summary>
        /// Raises the selected active book one step in priority; the list is rebuilt and the book
        /// reselected at the index given by its Priority.
        /// </summary>
        private void bookcaseUpBtn_Click(object sender, EventArgs e)
        {
            MbeApp.bookcase.SelectedBook = (Book)MbeApp.bookcase.ActiveBooks[bookcaseActiveBooksLstBox.SelectedIndex];
            FileInfo fileAttributes = new FileInfo(MbeApp.bookcase.SelectedBook.FileName);

            // A book whose file ends in ".mbu" is not reordered; the priority arrows are disabled
            // until another active book is selected. The comparison is exact and case-sensitive.
            if (fileAttributes.Extension == ".mbu")
            {
                pictureBoxUpPriority.Enabled = false;
                pictureBoxDownPriority.Enabled = false;
            }
            else
            {
                MbeApp.bookcase.ChangePriority(true);
                bookcaseActiveBooksLstBox.Items.Clear();

                foreach (Book book in MbeApp.bookcase.ActiveBooks)
                    bookcaseActiveBooksLstBox.Items.Add(book.Name);

                bookcaseActiveBooksLstBox.SelectedItem = bookcaseActiveBooksLstBox.Items[MbeApp.bookcase.SelectedBook.Priority];
            }
            // Redraws the top pane in both branches, so the disabled state is also reflected.
            bookBrowserTop.listBoxUpdate(bookcaseActiveBooksLstBox, MbeSettings.ActiveBooksListBoxHeight);
        }

        /// <summary>
        /// Mirror of bookcaseUpBtn_Click that passes false to ChangePriority to move the book one
        /// step the other way.
        /// </summary>
        private void bookcaseDownBtn_Click(object sender, EventArgs e)
        {
            MbeApp.bookcase.SelectedBook = (Book)MbeApp.bookcase.ActiveBooks[bookcaseActiveBooksLstBox.SelectedIndex];
            FileInfo fileAttributes = new FileInfo(MbeApp.bookcase.SelectedBook.FileName);

            if (fileAttributes.Extension == ".mbu")
            {
                pictureBoxUpPriority.Enabled = false;
                pictureBoxDownPriority.Enabled = false;
            }
            else
            {
                MbeApp.bookcase.ChangePriority(false);
                bookcaseActiveBooksLstBox.Items.Clear();

                foreach (Book book in MbeApp.bookcase.ActiveBooks)
                    bookcaseActiveBooksLstBox.Items.Add(book.Name);

                bookcaseActiveBooksLstBox.SelectedItem = bookcaseActiveBooksLstBox.Items[MbeApp.bookcase.SelectedBook.Priority];
            }
            bookBrowserTop.listBoxUpdate(bookcaseActiveBooksLstBox, MbeSettings.ActiveBooksListBoxHeight);
        }

        /// <summary>
        /// Tracks selection in the available list so the up arrow knows which book to move.
        /// </summary>
        private void bookcaseAvailableBooksLstBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            MbeApp.bookcase.SelectedBook = (Book)MbeApp.bookcase.AvailableBooks[bookcaseAvailableBooksLstBox.SelectedIndex];
        }

        /// <summary>
        /// Moves the selected available book into the active list; it does nothing when no books
        /// are available.
        /// </summary>
        private void bookcaseToActiveBooksBtn_Click(object sender, EventArgs e)
        {
            if (MbeApp.bookcase.AvailableBooks.Count > 0)
            {
                MbeApp.bookcase.SelectedBook = (Book)MbeApp.bookcase.AvailableBooks[bookcaseAvailableBooksLstBox.SelectedIndex];
                // Priority is captured before the move; since the rebuild loops renumber
                // priorities 0..n-1, it equals the book's old position in the available list.
                byte itemIndex = MbeApp.bookcase.SelectedBook.Priority;

                MbeApp.bookcase.MoveToActiveBooks();

                bookcaseAvailableBooksLstBox.Items.Clear();
                int k = 0;
                // Rebuilds the list and renumbers every book's Priority to match its new position.
                foreach (Book book in MbeApp.bookcase.AvailableBooks)
                {
                    book.Priority = (byte)k++;
                    bookcaseAvailableBooksLstBox.Items.Add(book.Name);
                }

                bookcaseActiveBooksLstBox.Items.Clear();
                k = 0;
                foreach (Book book in MbeApp.bookcase.ActiveBooks)
                {
                    book.Priority = (byte)k++;
                    bookcaseActiveBooksLstBox.Items.Add(book.Name);
                }

                // Selects the moved book in the active list by name; with duplicate names, IndexOf
                // picks the first match.
                bookcaseActiveBooksLstBox.SelectedItem = bookcaseActiveBooksLstBox.Items[bookcaseActiveBooksLstBox.Items.IndexOf(MbeApp.bookcase.SelectedBook.Name)];

                // Reselects a neighbour of the removed entry. For example, moving index 2 selects
                // the new index 1. Moving index 0 selects whatever now sits at 0. If the list is
                // now empty, the up arrow is disabled.
                if (itemIndex - 1 >= 0)
                    bookcaseAvailableBooksLstBox.SelectedItem = bookcaseAvailableBooksLstBox.Items[itemIndex - 1];
                else if (itemIndex < bookcaseAvailableBooksLstBox.Items.Count)
                    bookcaseAvailableBooksLstBox.SelectedItem = bookcaseAvailableBooksLstBox.Items[itemIndex];
                else
                    pictureBoxUp.Enabled = false;

                // The active list now has at least one book, so the down and priority arrows can
                // be used.
                pictureBoxDown.Enabled = true;
                pictureBoxUpPriority.Enabled = true;
                pictureBoxDownPriority.Enabled = true;
                bookBrowserTop.listBoxUpdate(bookcaseActiveBooksLstBox, MbeSettings.ActiveBooksListBoxHeight);
                bookBrowserBottom.listBoxUpdate(bookcaseAvailableBooksLstBox, MbeSettings.AvailableBooksListBoxHeight);
            }
        }

        /// <summary>
        /// Moves the selected active book into the available list; it does nothing when the active
        /// list is empty.
        /// </summary>
        private void bookcaseToAvailableBooksBtn_Click(object sender, EventArgs e)
        {
            if (MbeApp.bookcase.ActiveBooks.Count > 0)
            {
                MbeApp.bookcase.SelectedBook = (Book)MbeApp.bookcase.ActiveBooks[bookcaseActiveBooksLstBox.SelectedIndex];
                byte itemIndex = MbeApp.bookcase.SelectedBook.Priority;

                MbeApp.bookcase.MoveToAvailableBooks();

                bookcaseActiveBooksLstBox.Items.Clear();
                int k = 0;
                foreach (Book book in MbeApp.bookcase.ActiveBooks)
                {
                    book.Priority = (byte)k++;
                    bookcaseActiveBooksLstBox.Items.Add(book.Name);
                }

                bookcaseAvailableBooksLstBox.Items.Clear();
                k = 0;
                foreach (Book book in MbeApp.bookcase.AvailableBooks)
                {
                    book.Priority = (byte)k++;
                    bookcaseAvailableBooksLstBox.Items.Add(book.Name);
                }

                // Same neighbour rule as in bookcaseToActiveBooksBtn_Click, applied to the active
                // list. An empty active list disables every arrow that acts on it.
                if (itemIndex - 1 >= 0)
                    bookcaseActiveBooksLstBox.SelectedItem = bookcaseActiveBooksLstBox.Items[itemIndex - 1];
                else if (itemIndex < bookcaseActiveBooksLstBox.Items.Count)
                    bookcaseActiveBooksLstBox.SelectedItem = bookcaseActiveBooksLstBox.Items[itemIndex];
                else
                {
                    pictureBoxDown.Enabled = false;
                    pictureBoxUpPriority.Enabled = false;
                    pictureBoxDownPriority.Enabled = false;
                }

                // Selects the last available entry.
                if (bookcaseAvailableBooksLstBox.Items.Count > 0)
                    bookcaseAvailableBooksLstBox.SelectedItem = bookcaseAvailableBooksLstBox.Items[bookcaseAvailableBooksLstBox.Items.Count - 1];

                // The available list now holds at least the moved book, so moving back up is
                // allowed.
                pictureBoxUp.Enabled = true;
                bookBrowserTop.listBoxUpdate(bookcaseActiveBooksLstBox, MbeSettings.ActiveBooksListBoxHeight);
                bookBrowserBottom.listBoxUpdate(bookcaseAvailableBooksLstBox, MbeSettings.AvailableBooksListBoxHeight);
            }
        }

        /// <summary>
        /// Requires an Owner. The window is docked to the owner's right edge: for an owner at X=100
        /// with width 1000 and this window 250 wide, X = 100 + 1000 - 250 = 850.
        /// </summary>
        private void BookcaseToolWindow_Load(object sender, EventArgs e)
        {
            int xPos, yPos;

            xPos = Owner.Location.X + Owner.Size.Width - Width;
            yPos = Owner.Location.Y;
            Location = new Point(xPos, yPos);

            // Takes the owner's full height when it exceeds 570, otherwise a fixed 485.
            if (Owner.Height > 570)
                Size = new Size(Width, Owner.Height);
            else
                Size = new Size(Width, 485);

            // Selecting each item as it is added leaves the last active book selected. Each
            // selection also fires the handler that sets SelectedBook.
            foreach (Book book in MbeApp.bookcase.ActiveBooks)
            {
                bookcaseActiveBooksLstBox.Items.Add(book.Name);
                MbeApp.bookcase.SelectedBook = book;
                bookcaseActiveBooksLstBox.SelectedItem = bookcaseActiveBooksLstBox.Items[bookcaseActiveBooksLstBox.Items.Count - 1];
            }

            // Selecting items here fires the available-list handler, so when any books are
            // available, SelectedBook ends as the last available book.
            foreach (Book book in MbeApp.bookcase.AvailableBooks)
            {
                bookcaseAvailableBooksLstBox.Items.Add(book.Name);
                bookcaseAvailableBooksLstBox.SelectedItem = bookcaseAvailableBooksLstBox.Items[bookcaseAvailableBooksLstBox.Items.Count - 1];
            }

            // Both browser controls are initialized with the viewer data directory before their
            // first listBoxUpdate.
            bookBrowserTop.Initialize(MbeSettings.ViewerDataDir);
            bookBrowserBottom.Initialize(MbeSettings.ViewerDataDir);

            bookBrowserTop.listBoxUpdate(bookcaseActiveBooksLstBox, MbeSettings.ActiveBooksListBoxHeight);
            bookBrowserBottom.listBoxUpdate(bookcaseAvailableBooksLstBox, MbeSettings.AvailableBooksListBoxHeight);
        }

        /// <summary>
        /// Escape closes the window through the normal path, so FormClosing still raises the static
        /// event.
        /// </summary>
        private void BookcaseToolWindow_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape) Close();
        }
        
        /// <summary>
        /// Right double-click re-docks the window 5 pixels in from the owner's right edge and 80
        /// below its top. For an owner 700 high, the height becomes 700 - 85 = 615; owners 570 or
        /// shorter give 485.
        /// </summary>
        private void BookcaseToolWindow_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int xPos, yPos;

                xPos = Owner.Location.X + Owner.Size.Width - Width - 5;
                yPos = Owner.Location.Y + 80;
                Location = new Point(xPos, yPos);

                if (Owner.Height > 570)
                    Size = new Size(Width, Owner.Height - 85);
                else
                    Size = new Size(Width, 485);
            }
        }

        /// <summary>
        /// Every close path passes through here, so subscribers are notified however the window is
        /// closed.
        /// </summary>
        private void BookcaseToolWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            OnBookcaseClosing();
        }

        /// <summary>
        /// The close button uses the same Close path as Escape.
        /// </summary>
        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Hover, leave and press swap the arrow images; no mouse-up handler is attached, so the
        /// pressed image stays until the pointer leaves.
        /// </summary>
        private void pictureBoxDown_MouseEnter(object sender, EventArgs e)
        {
            pictureBoxDown.Image = RalsaVel.Properties.Resources.btn_listovani_az_over;
        }

        private void pictureBoxDown_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxDown.Image = RalsaVel.Properties.Resources.btn_listovani_az;
        }

        private void pictureBoxDown_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBoxDown.Image = RalsaVel.Properties.Resources.btn_listovani_az_down;
        }

        /// <summary>
        /// The up arrows use the "za" image set, the down arrows the "az" set.
        /// </summary>
        private void pictureBoxUp_MouseEnter(object sender, EventArgs e)
        {
            pictureBoxUp.Image = RalsaVel.Properties.Resources.btn_listovani_za_over;
        }

        private void pictureBoxUp_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxUp.Image = RalsaVel.Properties.Resources.btn_listovani_za;
        }

        private void pictureBoxUp_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBoxUp.Image = RalsaVel.Properties.Resources.btn_listovani_za_down;
        }

        /// <summary>
        /// Pressed image for the raise-priority arrow.
        /// </summary>
        private void pictureBoxUpPriority_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBoxUpPriority.Image = RalsaVel.Properties.Resources.btn_listovani_za_down;
        }

        private void pictureBoxUpPriority_MouseEnter(object sender, EventArgs e)
        {
            pictureBoxUpPriority.Image = RalsaVel.Properties.Resources.btn_listovani_za_over;
        }

        private void pictureBoxUpPriority_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxUpPriority.Image = RalsaVel.Properties.Resources.btn_listovani_za;
        }

        /// <summary>
        /// Pressed image for the lower-priority arrow.
        /// </summary>
        private void pictureBoxDownPriority_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBoxDownPriority.Image = RalsaVel.Properties.Resources.btn_listovani_az_down;
        }

        private void pictureBoxDownPriority_MouseEnter(object sender, EventArgs e)
        {
            pictureBoxDownPriority.Image = RalsaVel.Properties.Resources.btn_listovani_az_over;
        }

        /// <summary>
        /// Restores the normal image when the pointer leaves the lower-priority arrow.
        /// </summary>
        private void pictureBoxDownPriority_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxDownPriority.Image = RalsaVel.Properties.Resources.btn_listovani_az;
        }

    }
}
