using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace MultiBankExplorer.Data
{
    /// <summary>
    /// A theme drawn as an image map: its name, the file (in IllustratedThemes/) of its image and areas, and its book.
    /// </summary>
    internal class IllustratedTheme
    {
        private string name;
        private string fileName;
        private string bookFileName;

        internal string Name
        {
            get { return this.name; }
        }

        internal string FileName
        {
            get { return this.fileName; }
        }

        /// <summary>
        /// File name of the book the theme belongs to and whose multimedia its areas play.
        /// </summary>
        internal string BookFileName
        {
            get { return this.bookFileName; }
        }

        /// <summary>
        /// Loads the themes listed in the illustrated themes definition: theme elements with a name, a file and a book.
        /// </summary>
        /// <returns>The themes, none when the definition is missing</returns>
        internal static List<IllustratedTheme> LoadThemes()
        {
            List<IllustratedTheme> themes = new List<IllustratedTheme>();
            if (File.Exists(MbeSettings.IllustratedThemesDefinition))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(MbeSettings.IllustratedThemesDefinition);
                foreach (XmlNode node in doc.GetElementsByTagName("theme"))
                {
                    IllustratedTheme theme = new IllustratedTheme();
                    theme.name = node.Attributes["name"].Value;
                    theme.fileName = node.Attributes["file"].Value;
                    theme.bookFileName = node.Attributes["book"].Value;
                    themes.Add(theme);
                }
            }
            return themes;
        }
    }
}
