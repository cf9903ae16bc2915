/*
 * Opens a ToolDialog with one field filled from the selected theme's name. On OK, the trimmed text
 * goes to MbeApp.userThemes.RenameTheme.
 */
namespace MultiBankExplorer.Presentation
{
    using System.Windows.Forms;
    using RalsaVel.Properties;

    /// <summary>
    /// Asks the new name of the selected theme and renames it.
    /// </summary>
    internal class RenameThemeToolWindow : ToolDialog
    {
        private TextBox themeNameTextBox;

        internal RenameThemeToolWindow()
            : base("Rename theme")
        {
            this.themeNameTextBox = AddField("Name", new TextBox());
            // A theme must be selected before this window is made, because its name is read here.
            this.themeNameTextBox.Text = MbeApp.userThemes.SelectedTheme.Name;
        }

        protected override bool Accept()
        {
            string name = this.themeNameTextBox.Text.Trim();
            // A blank name shows an information box and returns false, which leaves the theme
            // unchanged and the window open.
            if (name.Length == 0)
            {
                MessageBox.Show(Messages.mEmptyTitleThemeLong, Messages.mEmptyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            MbeApp.userThemes.RenameTheme(name);
            return true;
        }
    }
}
