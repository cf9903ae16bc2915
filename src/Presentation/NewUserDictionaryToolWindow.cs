/*
 * Builds a ToolDialog with a name field and a list of the languages in MbeApp.settings. On OK it
 * creates the dictionary through MbeApp.userDictionaries and appends the returned book to the
 * bookcase's active books.
 */
namespace MultiBankExplorer.Presentation
{
    using System.Windows.Forms;
    using MultiBankExplorer.Data;
    using RalsaVel.Properties;

    /// <summary>
    /// Asks the name and language of a new user dictionary, creates it and makes it an active book.
    /// </summary>
    internal class NewUserDictionaryToolWindow : ToolDialog
    {
        private TextBox dictionaryNameTextBox;
        private ComboBox languageComboBox;

        internal NewUserDictionaryToolWindow()
            : base("New user dictionary")
        {
            this.dictionaryNameTextBox = AddField("Name", new TextBox());
            this.languageComboBox = AddField("Language", new ComboBox());
            this.languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // The languages are loaded here before they are read. The DropDownList style lets only
            // a listed language id be chosen.
            MbeApp.settings.LoadAvailableLanguages();
            foreach (Language language in MbeApp.settings.AvailableLanguages)
            {
                this.languageComboBox.Items.Add(language.languageId);
            }
            // At least one language must be available, since index 0 has to exist in the list.
            this.languageComboBox.SelectedIndex = 0;
        }

        protected override bool Accept()
        {
            string name = this.dictionaryNameTextBox.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show(Messages.mEmptyTitleDictionaryLong, Messages.mEmptyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            Book book = MbeApp.userDictionaries.CreateDictionary(name, (string)this.languageComboBox.SelectedItem);
            if (book != null)
            {
                // The priority is the active count before the add, so the new book ranks last.
                // With three active books it gets priority 3 and becomes the fourth.
                book.Priority = (byte)MbeApp.bookcase.ActiveBooks.Count;
                MbeApp.bookcase.ActiveBooks.Add(book);
                MbeApp.bookcase.ActiveUserBooksCount++;
            }
            // A null book adds nothing and returns false, keeping the window open.
            return book != null;
        }
    }
}
