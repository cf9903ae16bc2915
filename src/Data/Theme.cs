/*
 * Keeps a named theme as an XML file of keyword references, each pairing an Index with a
 * BookFileName, and mirrors the file in an in-memory list. The constructor only makes sure the
 * file exists and writes an empty skeleton when needed. LoadKeywords fills the list from the file.
 * Adding or removing an entry changes the list first and then rebuilds the file's Keywords element
 * from the whole list, so LoadKeywords has to run before any change. Malformed XML is reported in
 * a message box, except in RemoveKeyword, which lets exceptions through.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace MultiBankExplorer.Data
{
	
	/// <summary>
	/// Description: Klasa tematu
	/// </summary>

	internal class Theme
	{
		private string filePath;
		private string name;
		/// <summary>
		/// Holds UserThemeKeyword entries and is sorted after every add. Its order matches the
		/// order of the Keyword elements written to the file, which is what RemoveKeyword's
		/// position argument relies on.
		/// </summary>
		private ArrayList userThemeKeywords = new ArrayList();

		internal string FilePath
		{
			get { return filePath ; }
			set { filePath = value ; }
		}

		internal string Name
		{
			get { return name ; }
			set { name = value ; }
		}

		/// <summary>
		/// Returns the list object itself, so a caller that changes it also changes what the next
		/// rewrite saves.
		/// </summary>
		internal ArrayList UserThemeKeywords
		{
			get { return userThemeKeywords ; }
		}

		/// <summary>
		/// Konstruktor klase Theme
		/// </summary>
		/// <param name="name">Ime teme</param>

		internal Theme( string name )
		{
			this.name = name;
			// The path is plain string concatenation, so ThemesDir must already end with a
			// directory separator; for the name "Rivers" the file is ThemesDir followed by
			// "Rivers.mbt".
			string fileName = name + ".mbt";
			DirectoryInfo rd = new DirectoryInfo(MbeSettings.ThemesDir);
			if (!rd.Exists)
			{
				rd.Create();
			}
			filePath = MbeSettings.ThemesDir + fileName;
			FileInfo fi = new FileInfo(filePath);			
			// An existing file is left untouched and is not read here, so the keyword list stays
			// empty until LoadKeywords is called.
			if (!fi.Exists)
			{
				CreateTheme();
			}
		}

		/// <summary>
		/// Metoda kreira novu temu
		/// </summary>

		private void CreateTheme()
		{
			// FileMode.Create truncates any existing file. The result is a root UserTheme element
			// with an empty Description and an empty Keywords element, written in the system
			// default encoding.
			FileStream fs = new FileStream(filePath, FileMode.Create);
			XmlTextWriter xmlWriter = new XmlTextWriter(fs, System.Text.Encoding.Default);

			xmlWriter.WriteStartDocument();
			xmlWriter.WriteStartElement("UserTheme");
			xmlWriter.WriteStartElement("Description");
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("Keywords");
			xmlWriter.WriteEndElement();
			xmlWriter.WriteEndElement();
			xmlWriter.Close();
			fs.Close();
		}

		/// <summary>
		/// Metoda učitava sve ključne riječi
		/// </summary>

		internal void LoadKeywords()
		{
			// Clearing first makes a repeated load replace the list instead of appending to it.
			userThemeKeywords.Clear();
			XmlDocument docReader = new XmlDocument();
			docReader.XmlResolver = null;
			try
			{
				// Load parses the whole file before any keyword is read, so malformed XML reaches
				// the catch with the list still empty.
				docReader.Load(filePath);
				UserThemeKeyword keyword;
				XmlNodeList nodeList = docReader.GetElementsByTagName("Keyword");
				XmlNodeList childNodeList;
				foreach (XmlNode node in nodeList)
				{
					keyword = new UserThemeKeyword();
					childNodeList = node.ChildNodes;
					foreach (XmlNode childNode in childNodeList)
					{
						if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals ("Index")) keyword.Index = childNode.InnerText;
						// An entry joins the list only when its BookFileName child is seen, so a
						// Keyword without one is skipped. An Index that comes after BookFileName
						// still fills the same object, because the list holds a reference to it.
						if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals ("BookFileName"))
						{
							keyword.BookFileName = childNode.InnerText;
							userThemeKeywords.Add(keyword);
						}
					}
				}
			}
			catch (XmlException)
			{
				MessageBox.Show( RalsaVel.Properties.Messages.mInvalidFileThemeLong + " " + filePath, RalsaVel.Properties.Messages.mInvalidFile , MessageBoxButtons.OK , MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
			}
		}

		/// <summary>
		/// Metoda dodaje trenutnu ključnu riječ u temu
		/// </summary>
		/// <param name="selectedKeyword">Trenutna ključna riječ mBH</param>

		internal void AddCurrentKeyword(Keyword selectedKeyword)
		{
			UserThemeKeyword themeKw = new UserThemeKeyword();
			if (selectedKeyword != null)
			{	// Ako nema nikakve odabrane riječi, nemoj dodati ništa
				// For a book keyword, the theme stores the keyword's Title as its Index, together
				// with the file name of the book it belongs to.
				themeKw.Index = selectedKeyword.Title;
				themeKw.BookFileName = selectedKeyword.KeywordBook.FileName;
				AddCurrentKeywordToDocument(themeKw);
			}
		}

		/// <summary>
		/// Metoda dodaje trenutnu ključnu riječ u temu
		/// </summary>
		/// <param name="selectedKeyword">Trenutna korisnička ključna riječ</param>

		internal void AddCurrentKeyword(UserKeyword selectedKeyword)
		{
			UserThemeKeyword themeKw = new UserThemeKeyword();
			if (selectedKeyword != null)
			{
				// Ako nema nikakve odabrane riječi, nemoj dodati ništa
				themeKw.Index = selectedKeyword.Index;
				themeKw.BookFileName = selectedKeyword.KeywordBook.FileName;
				AddCurrentKeywordToDocument(themeKw);
			}
		}

		/// <summary>
		/// Metoda dodaje trenutnu ključnu riječ u XmlDocument
		/// </summary>
		/// <param name="keyword">Ključna riječ</param>

		private void AddCurrentKeywordToDocument(UserThemeKeyword keyword)
		{
			if (!AlredyExist(keyword))		// Ako još ne postoji ova riječ u arraylisti
			{
				XmlDocument docReader = new XmlDocument();
				docReader.XmlResolver = null;
				try
				{
					// The file is loaded before the list changes, so a malformed file leaves the
					// list as it was.
					docReader.Load(filePath);
					userThemeKeywords.Add(keyword);
					userThemeKeywords.Sort();
					// Only the first Keywords element is rebuilt. RemoveAll drops every existing
					// Keyword child and the whole sorted list is appended again, so any entry in
					// the file that is not in the list is lost.
					XmlNode nodeKeywords = docReader.GetElementsByTagName("Keywords")[0];
					nodeKeywords.RemoveAll();
					foreach (UserThemeKeyword item in userThemeKeywords)		// Dodavanje novog noda
					{
						XmlElement nodeKeyword = docReader.CreateElement("Keyword");
						XmlElement nodeIndex = docReader.CreateElement("Index");
						nodeIndex.InnerText = item.Index;
						XmlElement nodeBookFileName = docReader.CreateElement("BookFileName");
						nodeBookFileName.InnerText = item.BookFileName;
						nodeKeyword.AppendChild(nodeIndex);
						nodeKeyword.AppendChild(nodeBookFileName);
						nodeKeywords.AppendChild(nodeKeyword);
					}
					// Overwrites the file with indented XML in the system default encoding;
					// WriteContentTo also writes the declaration kept from the loaded document.
					XmlTextWriter xmlWriter = new XmlTextWriter(filePath, System.Text.Encoding.Default);
					xmlWriter.Formatting = System.Xml.Formatting.Indented;
					docReader.WriteContentTo(xmlWriter);
					xmlWriter.Close();
				}
				catch (XmlException)
				{
					MessageBox.Show( RalsaVel.Properties.Messages.mInvalidFileThemeLong + ": " + filePath, RalsaVel.Properties.Messages.mInvalidFile , MessageBoxButtons.OK , MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
				}
			}
			else
			{
				// A duplicate is rejected with a message naming the theme, and nothing is written.
				MessageBox.Show( RalsaVel.Properties.Messages.mThemeKeywordAlreadyExists + ": " + name, RalsaVel.Properties.Messages.mAlreadyExists , MessageBoxButtons.OK , MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
			}
		}

		/// <summary>
		/// Metoda uklanja dodanu ključnu riječ
		/// </summary>
		/// <param name="index">Indeks ključne riječi u array listi</param>

		internal void RemoveKeyword(int index)
		{
			// The index is a position in the in-memory list, which matches the file's order
			// because every write follows that list. Nothing is caught here: a malformed file
			// throws XmlException before the list changes, and an out-of-range index throws
			// ArgumentOutOfRangeException.
			XmlDocument docReader = new XmlDocument();
			docReader.XmlResolver = null;
			docReader.Load(filePath);
			userThemeKeywords.RemoveAt(index);
			XmlNode nodeKeywords = docReader.GetElementsByTagName("Keywords")[0];
			nodeKeywords.RemoveAll();

			foreach (UserThemeKeyword item in userThemeKeywords)		// Dodavanje novog noda
			{
				XmlElement nodeKeyword = docReader.CreateElement("Keyword");
				XmlElement nodeIndex = docReader.CreateElement("Index");
				nodeIndex.InnerText = item.Index;
				XmlElement nodeBookFileName = docReader.CreateElement("BookFileName");
				nodeBookFileName.InnerText = item.BookFileName;
				nodeKeyword.AppendChild(nodeIndex);
				nodeKeyword.AppendChild(nodeBookFileName);
				nodeKeywords.AppendChild(nodeKeyword);
			}

			XmlTextWriter xmlWriter = new XmlTextWriter(filePath, System.Text.Encoding.Default);
			xmlWriter.Formatting = System.Xml.Formatting.Indented;
			docReader.WriteContentTo(xmlWriter);
			xmlWriter.Close();
		}

		/// <summary>
		/// Pomoćna metoda koja usporeduje trenutnu ključnu riječ s postojećim riječima u temi
		/// </summary>
		/// <param name="addedKeyword">Nova ključna riječ</param>
		/// <returns>Vraća true ako postoji</returns>

		private bool AlredyExist(UserThemeKeyword addedKeyword)
		{
			// Entries count as duplicates only when both Index and BookFileName match
			// case-sensitively, so ("river", "a.mbk") and ("River", "a.mbk") are both kept.
			foreach (UserThemeKeyword item in userThemeKeywords)
			{
				if (item.Index.Equals(addedKeyword.Index) && item.BookFileName.Equals(addedKeyword.BookFileName)) return true;
			}
			return false;
		}
	}
}
