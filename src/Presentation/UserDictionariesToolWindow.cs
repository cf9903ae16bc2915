/*
 * Manages user dictionaries and their keywords in a tool window placed against its owner's right
 * edge. Two hidden ListBoxes hold the dictionary names and the keyword headwords; each is passed
 * to a browser control's listBoxUpdate with a height setting, and a click in that browser is
 * mapped back to a list index by parsing the clicked element's parent Id. Selecting a dictionary
 * makes it the selection in the shared MbeApp.userDictionaries state and loads its keywords. The
 * create, remove, edit and save actions work on that selection, then rebuild the lists from the
 * data and refresh the browsers. From construction until closing the form listens to the static
 * UserKeywordsChanged event, and it raises its own static closing event when it closes.
 */
namespace MultiBankExplorer.Presentation
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Globalization;		
	
    internal partial class UserDictionariesToolWindow : GraphicsForms
    {
        /// <summary>
        /// Static, so subscribers hear about any instance closing without holding a reference to
        /// the window; it is raised from FormClosing through OnUserDictionariesClosing.
        /// </summary>
        internal static event EventHandler ToolWindowFormClosing;

        /// <summary>
        /// Documents of the two browsers, kept after the constructor opens them so their Click
        /// handlers stay attached for the life of the form.
        /// </summary>
        private HtmlDocument htmlDocTop;
        private HtmlDocument htmlDocBottom;
	
        /// <summary>
        /// Raises ToolWindowFormClosing with this form as sender and no event data; the null check
        /// skips the call when nobody has subscribed.
        /// </summary>
        protected virtual void OnUserDictionariesClosing()
        {
            if (ToolWindowFormClosing != null)
            {
                ToolWindowFormClosing(this, null);
            }
        }

        internal UserDictionariesToolWindow()
        {
            this.InitializeComponent();
            
            // The handler is removed again in FormClosing; without that, the static event would
            // keep a closed form reachable and keep calling KeywordsChanged on it.
            MultiBankExplorer.Data.UserDict.UserKeywordsChanged += new EventHandler(this.KeywordsChanged);
            
            // The ListBoxes stay invisible and act only as the model: selection, item order and
            // enabled state live in them, while the browser controls draw their content.
            userDictionariesDictionariesListBox.Hide();
            userDictionariesKeywordsListBox.Hide();
            
            // Navigating synchronously to a blank page gives the browser a Document to work with;
            // OpenNew(true) then replaces it with a fresh document before the Click handler is
            // attached.
            userDictionariesBrowserTop.webBrowser.Navigate(new Uri("about:blank"), false);
            htmlDocTop = userDictionariesBrowserTop.webBrowser.Document;
            htmlDocTop.OpenNew(true);
            htmlDocTop.Click += new HtmlElementEventHandler(htmlDocTop_Click);
            
            userDictionariesBrowserBottom.webBrowser.Navigate(new Uri("about:blank"), false);
            htmlDocBottom = userDictionariesBrowserBottom.webBrowser.Document;
            htmlDocBottom.OpenNew(true);
            htmlDocBottom.Click += new HtmlElementEventHandler(htmlDocBottom_Click);
        }

        #region BROWSER EVENTS

        /// <summary>
        /// Maps a click in the keyword browser to a keyword row; the element's parent Id must be
        /// the numeric row index, for example "3" selects the fourth keyword.
        /// </summary>
        private void htmlDocBottom_Click(object sender, HtmlElementEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            
            string id = string.Empty;
            string innerText = string.Empty;
            int index = 0;
            
            // Clicks on elements without an Id or without text are ignored, and only the wait
            // cursor is reset.
            if (userDictionariesBrowserBottom.ElementHTML.Id != null && !string.IsNullOrEmpty(userDictionariesBrowserBottom.ElementHTML.InnerText))
            {
                id = userDictionariesBrowserBottom.ElementHTML.Id;
                innerText = userDictionariesBrowserBottom.ElementHTML.InnerText;
                 
                try
                {
                    // A missing or non-numeric parent Id throws here; the catch resets the cursor
                    // and leaves the selection unchanged.
                    index = Int32.Parse(userDictionariesBrowserBottom.ElementHTML.Parent.Id);
                }
                catch (Exception)
                {
                    this.Cursor = Cursors.Default;
                    
                    return;
                }
                
                // Setting SelectedIndex fires
                // userDictionariesKeywordsListBox_SelectedIndexChanged, which enables the edit and
                // remove keyword buttons.
                userDictionariesKeywordsListBox.SelectedIndex = index;
                
                userDictionariesBrowserBottom.listBoxUpdate(userDictionariesKeywordsListBox, MultiBankExplorer.Data.MbeSettings.UserKeywordsListBoxHeight);
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Same mapping as htmlDocBottom_Click, but for the dictionary browser; a parent Id of "0"
        /// selects the first dictionary.
        /// </summary>
        private void htmlDocTop_Click(object sender, HtmlElementEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            
            string id = string.Empty;
            string innerText = string.Empty;
            int index = 0;
            
            if (userDictionariesBrowserTop.ElementHTML.Id != null && !string.IsNullOrEmpty(userDictionariesBrowserTop.ElementHTML.InnerText))
            {
                id = userDictionariesBrowserTop.ElementHTML.Id;
                innerText = userDictionariesBrowserTop.ElementHTML.InnerText;
                 
                try
                {
                    index = Int32.Parse(userDictionariesBrowserTop.ElementHTML.Parent.Id);
                }
                catch (Exception)
                {
                    this.Cursor = Cursors.Default;
                    
                    return;
                }

                // This fires userDictionariesDictionariesListBox_SelectedIndexChanged, which loads
                // that dictionary's keywords into the keyword ListBox, so both browsers are
                // redrawn afterwards.
                userDictionariesDictionariesListBox.SelectedIndex = index;
                
                userDictionariesBrowserTop.listBoxUpdate(userDictionariesDictionariesListBox, MultiBankExplorer.Data.MbeSettings.UserBooksListBoxHeight);
                userDictionariesBrowserBottom.listBoxUpdate(userDictionariesKeywordsListBox, MultiBankExplorer.Data.MbeSettings.UserKeywordsListBoxHeight);
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region UA EVENTS

        /// <summary>
        /// The list rows follow the order of MbeApp.userDictionaries.Dictionaries, because both
        /// Load and pictureBoxCreate_Click fill them in that order, so the row index is used
        /// straight as an index into Dictionaries.
        /// </summary>
        private void userDictionariesDictionariesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (userDictionariesDictionariesListBox.SelectedItem != null && userDictionariesDictionariesListBox.SelectedIndex >= 0)
            {
                // Clears the keywords of the dictionary being left, so only the current selection
                // keeps its keywords loaded.
                if (MbeApp.userDictionaries.SelectedUserDictionary != null)
                {              
                    MbeApp.userDictionaries.SelectedUserDictionary.UserDictionaryKeywords.Clear();
                }
                
                MbeApp.userDictionaries.SelectedUserDictionary = ((MultiBankExplorer.Data.UserDict)MbeApp.userDictionaries.Dictionaries[this.userDictionariesDictionariesListBox.SelectedIndex]);
                
                MbeApp.userDictionaries.SelectedUserDictionary.LoadKeywords();

                userDictionariesKeywordsListBox.Items.Clear();

                // Each row shows the keyword's Index text; row n therefore matches entry n of
                // UserDictionaryKeywords, which the edit and remove keyword actions rely on.
                foreach (MultiBankExplorer.Data.UserKeyword keyword in MbeApp.userDictionaries.SelectedUserDictionary.UserDictionaryKeywords)
                {
                    userDictionariesKeywordsListBox.Items.Add(keyword.Index);
                }

                userDictionariesSelectDictionaryLbl.Visible = false;

                pictureBoxRemove.Enabled = true;
                userDictionariesKeywordsListBox.Enabled = true;
                pictureBoxNewKeyword.Enabled = true;
                pictureBoxSaveToFile.Enabled = true;
                // Edit and remove keyword wait for a keyword to be selected in the freshly filled
                // list.
                pictureBoxEditKeyword.Enabled = false;
                pictureBoxRemoveKeyword.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the edit dialog for the selected keyword and rebuilds the keyword list after the
        /// modal dialog closes.
        /// </summary>
        private void userDictionariesEditKeywordBtn_Click(object sender, EventArgs e)
        {
            if (userDictionariesKeywordsListBox.SelectedItem == null)
            {
                MessageBox.Show("Vyberte heslo, které chcete upravit.", "Upravit heslo", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            // The row index is stored on the selected dictionary as EditedKeywordIndex and then
            // used to read that keyword's Index and Translation for the dialog.
            MbeApp.userDictionaries.SelectedUserDictionary.EditedKeywordIndex = userDictionariesKeywordsListBox.SelectedIndex;
            string index = ((MultiBankExplorer.Data.UserKeyword)MbeApp.userDictionaries.SelectedUserDictionary.UserDictionaryKeywords[MbeApp.userDictionaries.SelectedUserDictionary.EditedKeywordIndex]).Index;
            string translation = ((MultiBankExplorer.Data.UserKeyword)MbeApp.userDictionaries.SelectedUserDictionary.UserDictionaryKeywords[MbeApp.userDictionaries.SelectedUserDictionary.EditedKeywordIndex]).Translation;
            
            EditUserKeywordToolWindow editUserKeywordWindow = new EditUserKeywordToolWindow(index, translation);
            editUserKeywordWindow.ShowDialog(this);

            // ShowDialog blocks until the dialog closes, so the list is rebuilt from the data only
            // after any edit has been applied.
            userDictionariesKeywordsListBox.Items.Clear();

            foreach (MultiBankExplorer.Data.UserKeyword keyword in MbeApp.userDictionaries.SelectedUserDictionary.UserDictionaryKeywords)
            {
                userDictionariesKeywordsListBox.Items.Add(keyword.Index);
            }

            userDictionariesBrowserBottom.listBoxUpdate(userDictionariesKeywordsListBox, MultiBankExplorer.Data.MbeSettings.UserKeywordsListBoxHeight);
        }

        /// <summary>
        /// Only enables the buttons; they are turned off again by KeywordsChanged, by choosing
        /// another dictionary, and after a removal.
        /// </summary>
        private void userDictionariesKeywordsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (userDictionariesKeywordsListBox.SelectedItem != null)
            {
                pictureBoxEditKeyword.Enabled = true;
                pictureBoxRemoveKeyword.Enabled = true;
            }
        }

        /// <summary>
        /// Places the window against the right edge of its owner, top aligned and as tall as the
        /// owner; an owner at X 100 and 1000 wide with a 260 wide form gives left 840. The form
        /// must be shown with an Owner, as Owner is read without a check.
        /// </summary>
        private void UserDictionariesToolWindow_Load(object sender, EventArgs e)
        {
            int left = 0;
            int top = 0;
            
            Point ownerLocation = this.Owner.Location;
            left = ownerLocation.X + this.Owner.Size.Width - this.Width;
            top = this.Owner.Location.Y;
            
            this.Location = new Point(left, top);
            this.Size = new Size(this.Width, this.Owner.Height);
            
            // Fills the dictionary rows in Dictionaries order, the order the selection handler
            // depends on.
            foreach (MultiBankExplorer.Data.UserDict dictionary in MbeApp.userDictionaries.Dictionaries)
            {
                userDictionariesDictionariesListBox.Items.Add(dictionary.Name);
            }
            
            // The browsers are initialised with the viewer data folder before their first
            // listBoxUpdate.
            userDictionariesBrowserTop.Initialize(MultiBankExplorer.Data.MbeSettings.ViewerDataDir);
            userDictionariesBrowserBottom.Initialize(MultiBankExplorer.Data.MbeSettings.ViewerDataDir);
            
            userDictionariesBrowserTop.listBoxUpdate(userDictionariesDictionariesListBox, MultiBankExplorer.Data.MbeSettings.UserBooksListBoxHeight);
            userDictionariesBrowserBottom.listBoxUpdate(userDictionariesKeywordsListBox, MultiBankExplorer.Data.MbeSettings.UserKeywordsListBoxHeight);
        }        

        private void UserDictionariesToolWindow_KeyPress(object sender, KeyPressEventArgs e)
        {
            // ESC key
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
            }           
        }

        /// <summary>
        /// A right double-click re-docks the form 5 pixels in from the owner's right edge and 80
        /// pixels lower, 85 pixels shorter than the owner; an owner at Y 50 and 700 high gives top
        /// 130 and height 615.
        /// </summary>
        private void UserDictionariesToolWindow_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int left = 0;
                int top = 0;
                
                Point ownerLocation = this.Owner.Location;
                left = ownerLocation.X + this.Owner.Size.Width - this.Width - 5;
                top = this.Owner.Location.Y + 80;
                
                this.Location = new Point(left, top);
                this.Size = new Size(this.Width, this.Owner.Height - 85);
            }
        }

        /// <summary>
        /// Called through the static UserKeywordsChanged event; rebuilds the keyword rows from the
        /// selected dictionary and disables the per-keyword buttons because the old row selection
        /// is gone.
        /// </summary>
        private void KeywordsChanged(object sender, EventArgs e)
        {
            userDictionariesKeywordsListBox.Items.Clear();
            
            foreach (MultiBankExplorer.Data.UserKeyword keyword in MbeApp.userDictionaries.SelectedUserDictionary.UserDictionaryKeywords)
            {
                userDictionariesKeywordsListBox.Items.Add(keyword.Index);
            }

            pictureBoxEditKeyword.Enabled = false;
            pictureBoxRemoveKeyword.Enabled = false;
        }

        /// <summary>
        /// Unsubscribes before notifying listeners; a new delegate with the same target and method
        /// removes the one added in the constructor.
        /// </summary>
        private void UserDictionariesToolWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            MultiBankExplorer.Data.UserDict.UserKeywordsChanged -= new EventHandler(this.KeywordsChanged);
            this.OnUserDictionariesClosing();
        }

        #region PICTUREBOX BUTTONS
        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The image buttons switch between normal, over and down images; MouseUp goes back to the
        /// over image because the pointer is still on the button.
        /// </summary>
        private void pictureBoxCreate_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBoxCreate.Image = global::RalsaVel.Properties.Resources.btn_create_down;
        }

        private void pictureBoxCreate_MouseEnter(object sender, EventArgs e)
        {
            this.pictureBoxCreate.Image = global::RalsaVel.Properties.Resources.btn_create_over;
        }

        private void pictureBoxCreate_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBoxCreate.Image = global::RalsaVel.Properties.Resources.btn_create;
        }

        private void pictureBoxCreate_MouseUp(object sender, MouseEventArgs e)
        {
            this.pictureBoxCreate.Image = global::RalsaVel.Properties.Resources.btn_create_over;
        }

        /// <summary>
        /// Same three-image switching for the remove dictionary button.
        /// </summary>
        private void pictureBoxRemove_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBoxRemove.Image = global::RalsaVel.Properties.Resources.btn_remove_down;
        }

        private void pictureBoxRemove_MouseEnter(object sender, EventArgs e)
        {
            this.pictureBoxRemove.Image = global::RalsaVel.Properties.Resources.btn_remove_over;
        }

        private void pictureBoxRemove_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBoxRemove.Image = global::RalsaVel.Properties.Resources.btn_remove;
        }

        private void pictureBoxRemove_MouseUp(object sender, MouseEventArgs e)
        {
            this.pictureBoxRemove.Image = global::RalsaVel.Properties.Resources.btn_remove_over;
        }

        private void pictureBoxSaveToFile_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBoxSaveToFile.Image = global::RalsaVel.Properties.Resources.btn_save_to_file_down;
        }

        private void pictureBoxSaveToFile_MouseEnter(object sender, EventArgs e)
        {
            this.pictureBoxSaveToFile.Image = global::RalsaVel.Properties.Resources.btn_save_to_file_over;
        }

        private void pictureBoxSaveToFile_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBoxSaveToFile.Image = global::RalsaVel.Properties.Resources.btn_save_to_file;
        }

        private void pictureBoxSaveToFile_MouseUp(object sender, MouseEventArgs e)
        {
            this.pictureBoxSaveToFile.Image = global::RalsaVel.Properties.Resources.btn_save_to_file_over;
        }

        /// <summary>
        /// The new keyword button uses the same images as the create dictionary button.
        /// </summary>
        private void pictureBoxNewKeyword_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBoxNewKeyword.Image = global::RalsaVel.Properties.Resources.btn_create_down;
        }

        private void pictureBoxNewKeyword_MouseEnter(object sender, EventArgs e)
        {
            this.pictureBoxNewKeyword.Image = global::RalsaVel.Properties.Resources.btn_create_over;
        }

        private void pictureBoxNewKeyword_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBoxNewKeyword.Image = global::RalsaVel.Properties.Resources.btn_create;
        }

        private void pictureBoxNewKeyword_MouseUp(object sender, MouseEventArgs e)
        {
            this.pictureBoxNewKeyword.Image = global::RalsaVel.Properties.Resources.btn_create_over;
        }

        private void pictureBoxEditKeyword_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBoxEditKeyword.Image = global::RalsaVel.Properties.Resources.btn_edit_down;
        }

        private void pictureBoxEditKeyword_MouseEnter(object sender, EventArgs e)
        {
            this.pictureBoxEditKeyword.Image = global::RalsaVel.Properties.Resources.btn_edit_over;
        }

        private void pictureBoxEditKeyword_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBoxEditKeyword.Image = global::RalsaVel.Properties.Resources.btn_edit;
        }

        private void pictureBoxEditKeyword_MouseUp(object sender, MouseEventArgs e)
        {
            this.pictureBoxEditKeyword.Image = global::RalsaVel.Properties.Resources.btn_edit_over;
        }

        /// <summary>
        /// The remove keyword button uses the same images as the remove dictionary button.
        /// </summary>
        private void pictureBoxRemoveKeyword_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBoxRemoveKeyword.Image = global::RalsaVel.Properties.Resources.btn_remove_down;
        }

        private void pictureBoxRemoveKeyword_MouseEnter(object sender, EventArgs e)
        {
            this.pictureBoxRemoveKeyword.Image = global::RalsaVel.Properties.Resources.btn_remove_over;
        }

        private void pictureBoxRemoveKeyword_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBoxRemoveKeyword.Image = global::RalsaVel.Properties.Resources.btn_remove;
        }

        private void pictureBoxRemoveKeyword_MouseUp(object sender, MouseEventArgs e)
        {
            this.pictureBoxRemoveKeyword.Image = global::RalsaVel.Properties.Resources.btn_remove_over;
        }

        /// <summary>
        /// Deletes the selected dictionary's file, drops the book of the same name from the
        /// bookcase lists, and removes the dictionary from the data and from the list.
        /// </summary>
        private void pictureBoxRemove_Click(object sender, EventArgs e)
        {
            int i = 0;
            int itemToRemove = -1;

            if (userDictionariesDictionariesListBox.SelectedItem == null)
            {
                MessageBox.Show("Vyberte slovník, který chcete odstranit.", global::RalsaVel.Properties.Messages.mConfirmation, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            // The default button is No here, so pressing Enter on the question keeps the
            // dictionary.
            if (MessageBox.Show(string.Format(CultureInfo.CurrentCulture, global::RalsaVel.Properties.Messages.mConfirmationLong), global::RalsaVel.Properties.Messages.mConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                System.IO.FileInfo file = new System.IO.FileInfo(MbeApp.userDictionaries.SelectedUserDictionary.FilePath);
                file.Delete();

                // The loop does not stop at a match, so if several active books share the name,
                // the last one is the one removed.
                for (i = 0; i < MbeApp.bookcase.ActiveBooks.Count; i++)
                {
                    if (((MultiBankExplorer.Data.Book)MbeApp.bookcase.ActiveBooks[i]).Name.Equals(MbeApp.userDictionaries.SelectedUserDictionary.Name))
                    {
                        itemToRemove = i;
                    }
                }
                
                if (itemToRemove != -1)
                {
                    MbeApp.bookcase.ActiveBooks.RemoveAt(itemToRemove);								
                    // The user book count is only decremented when a matching active book was
                    // found.
                    MbeApp.bookcase.ActiveUserBooksCount--;
                }

                // Reset so the second search does not reuse an index found in ActiveBooks.
                itemToRemove = -1;
                
                for (i = 0; i < MbeApp.bookcase.AvailableBooks.Count; i++)
                {
                    if (((MultiBankExplorer.Data.Book)MbeApp.bookcase.AvailableBooks[i]).Name.Equals(MbeApp.userDictionaries.SelectedUserDictionary.Name))
                    {
                        itemToRemove = i;
                    }
                }
                
                if (itemToRemove != -1)
                {
                    MbeApp.bookcase.AvailableBooks.RemoveAt(itemToRemove);								
                }

                // Priorities are recomputed once both book lists have lost the entry.
                MbeApp.bookcase.UpdatePriorities();

                // Dictionaries is trimmed first while SelectedIndex still points at the row;
                // removing the row then uses the same index, keeping both lists in step.
                MbeApp.userDictionaries.Dictionaries.RemoveAt(this.userDictionariesDictionariesListBox.SelectedIndex);
                MbeApp.userDictionaries.SelectedUserDictionary = null;
                userDictionariesDictionariesListBox.Items.RemoveAt(this.userDictionariesDictionariesListBox.SelectedIndex);
                userDictionariesDictionariesListBox.SelectedIndex = -1;
                userDictionariesKeywordsListBox.Items.Clear();
                userDictionariesSelectDictionaryLbl.Visible = true;
                pictureBoxRemove.Enabled = false;
                userDictionariesKeywordsListBox.Enabled = false;
                pictureBoxNewKeyword.Enabled = false;
                pictureBoxEditKeyword.Enabled = false;
                pictureBoxRemoveKeyword.Enabled = false;
                pictureBoxSaveToFile.Enabled = false;
            }

            // The browsers are redrawn even when the user answered No.
            userDictionariesBrowserTop.listBoxUpdate(userDictionariesDictionariesListBox, MultiBankExplorer.Data.MbeSettings.UserBooksListBoxHeight);
            userDictionariesBrowserBottom.listBoxUpdate(userDictionariesKeywordsListBox, MultiBankExplorer.Data.MbeSettings.UserKeywordsListBoxHeight);
        }

        /// <summary>
        /// After the modal creation dialog the dictionary rows are rebuilt from Dictionaries and
        /// the last one is selected, which loads its keywords through the selection handler.
        /// </summary>
        private void pictureBoxCreate_Click(object sender, EventArgs e)
        {
            var newUserDictionaryWindow = new NewUserDictionaryToolWindow();
            newUserDictionaryWindow.ShowDialog(this);

            userDictionariesDictionariesListBox.Items.Clear();

            foreach (MultiBankExplorer.Data.UserDict dictionary in MbeApp.userDictionaries.Dictionaries)
            {
                userDictionariesDictionariesListBox.Items.Add(dictionary.Name);
            }

            if (MbeApp.userDictionaries.Dictionaries.Count > 0)
            {
                userDictionariesDictionariesListBox.SelectedIndex = userDictionariesDictionariesListBox.Items.Count - 1;
            }				

            userDictionariesBrowserTop.listBoxUpdate(userDictionariesDictionariesListBox, MultiBankExplorer.Data.MbeSettings.UserBooksListBoxHeight);
        }

        private void pictureBoxSaveToFile_Click(object sender, EventArgs e)
        {
            if (this.userDictionariesDictionariesListBox.SelectedItem == null)
            {
                MessageBox.Show("Vyberte slovník, který chcete uložit.", "Uložit", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                return;
            }
            
            // With AddExtension and DefaultExt set, a name typed without an extension, such as
            // MyWords, is saved as MyWords.txt; the file name starts as the dictionary name.
            var saveFileDialog = new SaveFileDialog();

            saveFileDialog.AddExtension = true;
            saveFileDialog.FileName = MbeApp.userDictionaries.SelectedUserDictionary.Name;
            saveFileDialog.DefaultExt = ".txt";

            // The file dialog can change the process's current directory, so it is stored here and
            // restored after the dialog, whether the user saved or cancelled.
            string s = System.IO.Directory.GetCurrentDirectory();

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                MbeApp.userDictionaries.SelectedUserDictionary.SaveToTextFile(saveFileDialog.FileName);
            }

            System.IO.Directory.SetCurrentDirectory(s);
        }

        /// <summary>
        /// Opens the modal new keyword dialog and then rebuilds the keyword rows from the selected
        /// dictionary.
        /// </summary>
        private void pictureBoxNewKeyword_Click(object sender, EventArgs e)
        {
            if (this.userDictionariesDictionariesListBox.SelectedItem == null)
            {
                MessageBox.Show("Vyberte slovník, kam chcete přidat heslo.", "Přidat heslo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                return;
            }
            
            var newUserKeywordWindow = new NewUserKeywordToolWindow();
            
            newUserKeywordWindow.ShowDialog(this);
            
            userDictionariesKeywordsListBox.Items.Clear();
            
            foreach (MultiBankExplorer.Data.UserKeyword keyword in MbeApp.userDictionaries.SelectedUserDictionary.UserDictionaryKeywords)
            {
                userDictionariesKeywordsListBox.Items.Add(keyword.Index);
            }
            
            userDictionariesBrowserBottom.listBoxUpdate(userDictionariesKeywordsListBox, MultiBankExplorer.Data.MbeSettings.UserKeywordsListBoxHeight);
        }

        /// <summary>
        /// Removes the keyword at the selected row after confirmation; this question defaults to
        /// Yes, unlike the dictionary removal.
        /// </summary>
        private void pictureBoxRemoveKeyword_Click(object sender, EventArgs e)
        {
            if (userDictionariesKeywordsListBox.SelectedItem == null)
            {
                MessageBox.Show("Vyberte heslo, které chcete odstranit.", "Odstranit heslo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                return;
            }
            
            if (MessageBox.Show(string.Format(CultureInfo.CurrentCulture, global::RalsaVel.Properties.Messages.mConfirmationLong), 
                global::RalsaVel.Properties.Messages.mConfirmation, 
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, 
                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // The row index is passed straight to RemoveKeyword, relying on the rows following
                // UserDictionaryKeywords order.
                MbeApp.userDictionaries.SelectedUserDictionary.RemoveKeyword(userDictionariesKeywordsListBox.SelectedIndex);

                userDictionariesKeywordsListBox.Items.Clear();

                foreach (MultiBankExplorer.Data.UserKeyword keyword in MbeApp.userDictionaries.SelectedUserDictionary.UserDictionaryKeywords)
                {
                    userDictionariesKeywordsListBox.Items.Add(keyword.Index);
                }

                pictureBoxEditKeyword.Enabled = false;
                pictureBoxRemoveKeyword.Enabled = false;
            }

            // The keyword browser is redrawn whether or not a keyword was removed.
            userDictionariesBrowserBottom.listBoxUpdate(userDictionariesKeywordsListBox, MultiBankExplorer.Data.MbeSettings.UserKeywordsListBoxHeight);
        }

        #endregion

        #endregion
    }
}
