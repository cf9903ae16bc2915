/*
 * Prepares the main form's startup state. InitializeData walks the books the bookcase reports as
 * new and asks the user whether to activate each one, then warns if no book ends up active.
 * InitializeSettings loads the available languages and adds one button per language to the
 * Language menu. The constructor calls InitializeComponent, then InitializeData, then
 * InitializeSettings, so the menu item already exists when the buttons are added.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using MultiBankExplorer.Data;
using MultiBankExplorer.Logic;
using RalsaVel.Properties;

namespace MultiBankExplorer.Presentation
{
    partial class MultiBankExplorerMainFrm : GraphicsForms
    {
        /// <summary>
        /// Static because it touches only MbeApp.bookcase and message boxes, not any control of the
        /// form.
        /// </summary>
        static void InitializeData()
        {
            DialogResult result;

            foreach (Book book in MbeApp.bookcase.NewBooks)
            {
                result = MessageBox.Show
                (
                    String.Format
                    (
                        System.Globalization.CultureInfo.CurrentCulture,
                        Messages.mNewDictionaryFoundLong,
                        book.Name
                    ),
                    Messages.mNewDictionaryFound,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1
                );
                if (result == DialogResult.Yes)
                {
                    // The priority is the list's count before the add, so priorities in each list
                    // run 0, 1, 2 in the order books are added. For example, with two active
                    // books, a newly accepted book gets priority 2.
                    book.Priority = (byte)MbeApp.bookcase.ActiveBooks.Count;
                    MbeApp.bookcase.ActiveBooks.Add(book);
                    // When several new books are accepted, the last one accepted stays selected.
                    MbeApp.bookcase.SelectedBook = book;
                }
                else
                {
                    book.Priority = (byte)MbeApp.bookcase.AvailableBooks.Count;
                    MbeApp.bookcase.AvailableBooks.Add(book);
                }
            }
            // This check runs after the loop, so it also fires when no new books were found and no
            // book was active before.
            if (MbeApp.bookcase.ActiveBooks.Count == 0)
            {
                MessageBox.Show
                (
                    String.Format
                    (
                        System.Globalization.CultureInfo.CurrentCulture,
                        Messages.mNoActiveBookLong
                    ), Messages.mNoActiveBook,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1
                );
            }
        }

        private void InitializeSettings()
        {
            MbeApp.settings.LoadAvailableLanguages();
            ToolStripButton btnTmp;
            foreach (Language language in MbeApp.settings.AvailableLanguages)
            {
                btnTmp = new ToolStripButton();
                // The button's Name carries the language id; oneLanguageToolStripMenuItem_Click
                // reads it back from the sender.
                btnTmp.Name = language.languageId;
                btnTmp.Text = language.languageName;
                btnTmp.Click += new EventHandler(oneLanguageToolStripMenuItem_Click);
                if (language.languageId == MbeApp.settings.SelectedLanguage)
                {
                    // Only the currently selected language is shown in bold.
                    btnTmp.Font = new Font(FontFamily.GenericSansSerif, 8.75F, FontStyle.Bold);
                }
                this.languageToolStripMenuItem.DropDownItems.Add(btnTmp);
            }
        }
    }
}
