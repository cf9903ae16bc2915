/*
 * Collects one name in a ToolDialog and, on OK, passes it trimmed to
 * MbeApp.userThemes.CreateTheme.
 */
namespace MultiBankExplorer.Presentation
{
    using System.Windows.Forms;
    using RalsaVel.Properties;

    /// <summary>
    /// Asks the name of a new theme and creates it.
    /// </summary>
    internal class NewThemeToolWindow : ToolDialog
    {
        private TextBox themeNameTextBox;

        internal NewThemeToolWindow()
            : base("New theme")
        {
            this.themeNameTextBox = AddField("Name", new TextBox());
        }

        protected override bool Accept()
        {
            string name = this.themeNameTextBox.Text.Trim();
            // A blank or all-space name shows an information box and returns false, which keeps
            // the window open for another try and creates nothing.
            if (name.Length == 0)
            {
                MessageBox.Show(Messages.mEmptyTitleThemeLong, Messages.mEmptyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            MbeApp.userThemes.CreateTheme(name);
            return true;
        }
    }
}
