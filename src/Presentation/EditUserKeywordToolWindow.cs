/*
 * Opens a ToolDialog whose two text fields are filled from the given keyword and translation. On
 * OK, Accept trims both and passes them to EditKeyword of the user dictionary selected in
 * MbeApp.userDictionaries.
 */
namespace MultiBankExplorer.Presentation
{
    using System.Windows.Forms;

    /// <summary>
    /// Edits the keyword of the selected user dictionary whose index the dictionary keeps as edited.
    /// </summary>
    internal class EditUserKeywordToolWindow : ToolDialog
    {
        private TextBox indexTextBox;
        private TextBox translationTextBox;

        internal EditUserKeywordToolWindow(string index, string translation)
            : base("Edit keyword")
        {
            this.indexTextBox = AddField("Keyword", new TextBox());
            this.translationTextBox = AddField("Translation", new TextBox());
            this.indexTextBox.Text = index;
            this.translationTextBox.Text = translation;
        }

        protected override bool Accept()
        {
            // A keyword that is empty or only spaces returns false with no message, so the window
            // stays open and nothing changes. An empty translation is still accepted.
            if (this.indexTextBox.Text.Trim().Length == 0)
            {
                return false;
            }
            MbeApp.userDictionaries.SelectedUserDictionary.EditKeyword(this.indexTextBox.Text.Trim(), this.translationTextBox.Text.Trim());
            return true;
        }
    }
}
