/*
 * Collects a keyword and its translation in a ToolDialog and, on OK, adds both trimmed to the user
 * dictionary selected in MbeApp.userDictionaries.
 */
namespace MultiBankExplorer.Presentation
{
    using System.Windows.Forms;

    /// <summary>
    /// Asks a keyword and its translation and adds them to the selected user dictionary.
    /// </summary>
    internal class NewUserKeywordToolWindow : ToolDialog
    {
        private TextBox indexTextBox;
        private TextBox translationTextBox;

        internal NewUserKeywordToolWindow()
            : base("New keyword")
        {
            this.indexTextBox = AddField("Keyword", new TextBox());
            this.translationTextBox = AddField("Translation", new TextBox());
        }

        protected override bool Accept()
        {
            // A blank keyword returns false with no message, so the window stays open and nothing
            // is added. An empty translation is still added with its keyword.
            if (this.indexTextBox.Text.Trim().Length == 0)
            {
                return false;
            }
            MbeApp.userDictionaries.SelectedUserDictionary.AddKeyword(this.indexTextBox.Text.Trim(), this.translationTextBox.Text.Trim());
            return true;
        }
    }
}
