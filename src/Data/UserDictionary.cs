/*
 * Keeps one user dictionary as an XML file of entries that pair an Index with a Translation,
 * mirrored in a sorted in-memory list. When no file exists, the constructor writes a skeleton that
 * records the dictionary's language. LoadKeywords appends the file's entries to the list.
 * AddKeyword, EditKeyword and RemoveKeyword change the list and then rewrite the file's Keywords
 * element from it; the first two also raise the static UserKeywordsChanged event afterwards.
 * EditKeyword replaces the entry whose position was stored in EditedKeywordIndex beforehand, and
 * SaveToTextFile exports the list as plain text.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace MultiBankExplorer.Data
{

	/// <summary>
	/// Description: Klasa korisničkog rječnika
	/// </summary>

	internal class UserDict
	{
		private string filePath;
		private string name;
		/// <summary>
		/// Used only when a new file is written; an existing file keeps the Language it already
		/// has.
		/// </summary>
		private string language;
		private ArrayList userDictionaryKeywords = new ArrayList();
		/// <summary>
		/// Position in the sorted list of the entry that EditKeyword replaces; callers must set it
		/// before calling EditKeyword.
		/// </summary>
		private int editedKeywordIndex;
		
		internal string FilePath
		{
			get { return filePath ; }
		}

		internal string Name
		{
			get { return name ; }
		}

		internal ArrayList UserDictionaryKeywords
		{
			get { return userDictionaryKeywords ; }
		}
		
		internal int EditedKeywordIndex
		{
			get { return editedKeywordIndex; }
			set { editedKeywordIndex = value; }
		}

		/// <summary>
		/// Konstruktor klase
		/// </summary>
		/// <param name="name">Ime rječnika</param>
		/// <param name="language">Jezik rječnika</param>

		internal UserDict( string name, string language )
		{
			this.name = name;
			this.language = language;
			string fileName = name + ".mbu";
			// Unlike Theme, this constructor does not create the folder;
			// UserDictionaries.CreateDictionary creates it before constructing a new dictionary.
			filePath = MbeSettings.UserDictionariesDir + fileName;
			FileInfo fi = new FileInfo(filePath);			
			if (!fi.Exists)
			{
				CreateDictionary();
			}
		}

		/// <summary>
		/// Metoda kreira novi rječnik
		/// </summary>
		
		private void CreateDictionary()
		{
			// The Language element written under Description is what
			// UserDictionaries.LoadDictionaries reads later to recognise the file. Apart from it,
			// the file holds only an empty Keywords element under the UserDictionary root.
			FileStream fs = new FileStream(filePath, FileMode.Create);
			XmlTextWriter xmlWriter = new XmlTextWriter(fs, System.Text.Encoding.Default);

			xmlWriter.WriteStartDocument();
			xmlWriter.WriteStartElement("UserDictionary");
			xmlWriter.WriteStartElement("Description");
			xmlWriter.WriteElementString("Language", language);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("Keywords");
			xmlWriter.WriteEndElement();
			xmlWriter.WriteEndElement();

			xmlWriter.Close();
			fs.Close();
		}
		
		/// <summary>
		/// Metoda učitava ključne riječi iz postojećeg rječnika
		/// </summary>
		
		internal void LoadKeywords()
		{
			// Entries are appended without clearing the list first, so each call adds the file's
			// entries again.
			XmlDocument docReader = new XmlDocument();
			docReader.XmlResolver = null;
			try
			{
				docReader.Load(filePath);
				UserKeyword keyword;
				XmlNodeList nodeList = docReader.GetElementsByTagName("Keyword");
				XmlNodeList childNodeList;
				foreach (XmlNode node in nodeList)
				{
					keyword = new UserKeyword();
					childNodeList = node.ChildNodes;
					foreach (XmlNode childNode in childNodeList)
					{
						if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals ("Index")) keyword.Index = childNode.InnerText;
						// An entry is added when its Translation child is seen; a Keyword without
						// a Translation is skipped.
						if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals ("Translation"))
						{
							keyword.Translation = childNode.InnerText;
							userDictionaryKeywords.Add(keyword);
						}
					}	
				}
			}
			catch (XmlException)
			{
				MessageBox.Show( RalsaVel.Properties.Messages.mInvalidFileUserDictionaryLong + " " + filePath, RalsaVel.Properties.Messages.mInvalidFile , MessageBoxButtons.OK , MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
			}
		}

		

		/// <summary>
		/// Metoda koja dodaje novi zapis u korisnički rječnik
		/// </summary>
		/// <param name="index">Indeks u rječniku</param>
		/// <param name="keywordBlock">Prijevod riječi</param>

		internal void AddKeyword(string index, string keywordBlock)
		{
			UserKeyword keyword = new UserKeyword();
			XmlDocument docReader = new XmlDocument();
			docReader.XmlResolver = null;
			try
			{
				// The file is loaded before the list changes, so a malformed file leaves the list
				// as it was. There is no check for an existing Index, so the same Index can appear
				// twice.
				docReader.Load(filePath);
				keyword.Index = index;
				keyword.Translation = keywordBlock;
				userDictionaryKeywords.Add(keyword);
				userDictionaryKeywords.Sort();
				XmlNode nodeKeywords = docReader.GetElementsByTagName("Keywords")[0];
				// Every Keyword child is replaced by the whole sorted list, so the file ends up in
				// the list's order and positions used by RemoveKeyword and EditedKeywordIndex stay
				// aligned with it.
				nodeKeywords.RemoveAll();
				foreach (UserKeyword item in userDictionaryKeywords)		// Dodavanje novog noda
				{
					XmlElement nodeKeyword = docReader.CreateElement("Keyword");
					XmlElement nodeIndex = docReader.CreateElement("Index");
					nodeIndex.InnerText = item.Index;
					XmlElement nodeTranslation = docReader.CreateElement("Translation");
					nodeTranslation.InnerText = item.Translation;
					nodeKeyword.AppendChild(nodeIndex);
					nodeKeyword.AppendChild(nodeTranslation);
					nodeKeywords.AppendChild(nodeKeyword);
				}
				XmlTextWriter xmlWriter = new XmlTextWriter(filePath, System.Text.Encoding.Default);
				xmlWriter.Formatting = System.Xml.Formatting.Indented;
				docReader.WriteContentTo(xmlWriter);
				xmlWriter.Close();
			}
			catch (XmlException)
			{
				MessageBox.Show( RalsaVel.Properties.Messages.mInvalidFileUserDictionaryLong + " " + filePath, RalsaVel.Properties.Messages.mInvalidFile , MessageBoxButtons.OK , MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
			}
			// The event fires after the try block, so listeners are notified even when the
			// malformed-file message was shown and nothing changed.
			OnUserKeywordsChanged();
		}

		/// <summary>
		/// Metoda koja uklanja zapis iz korisničkog rječnika
		/// </summary>
		/// <param name="index">Index zapisa u array listi</param>

		internal void RemoveKeyword(int index)
		{
			// The index is a position in the sorted list. Exceptions from loading or from an
			// out-of-range index propagate, and no UserKeywordsChanged event is raised after a
			// removal.
			XmlDocument docReader = new XmlDocument();
			docReader.XmlResolver = null;
			docReader.Load(filePath);
			userDictionaryKeywords.RemoveAt(index);
			XmlNode nodeKeywords = docReader.GetElementsByTagName("Keywords")[0];
			nodeKeywords.RemoveAll();

			foreach (UserKeyword item in userDictionaryKeywords)		// Dodavanje novog noda
			{
				XmlElement nodeKeyword = docReader.CreateElement("Keyword");
				XmlElement nodeIndex = docReader.CreateElement("Index");
				nodeIndex.InnerText = item.Index;
				XmlElement nodeTranslation = docReader.CreateElement("Translation");
				nodeTranslation.InnerText = item.Translation;
				nodeKeyword.AppendChild(nodeIndex);
				nodeKeyword.AppendChild(nodeTranslation);
				nodeKeywords.AppendChild(nodeKeyword);
			}

			XmlTextWriter xmlWriter = new XmlTextWriter(filePath, System.Text.Encoding.Default);
			xmlWriter.Formatting = System.Xml.Formatting.Indented;
			docReader.WriteContentTo(xmlWriter);
			xmlWriter.Close();
		}
		
		/// <summary>
		/// Metoda editira postojeću riječ u rječniku
		/// </summary>
		/// <param name="index">Indeks u rječniku</param>
		/// <param name="translation">Prijevod riječi</param>
		
		internal void EditKeyword(string index, string translation)
		{
			UserKeyword keyword = new UserKeyword();
			XmlDocument docReader = new XmlDocument();
			docReader.XmlResolver = null;
			try
			{
				docReader.Load(filePath);
				// The old entry is removed by position, then the new one is added and the list
				// re-sorted, so its position can change; editing "apple" into "zebra" moves it to
				// the end. EditedKeywordIndex is not updated, so it must be set again before the
				// next edit.
				userDictionaryKeywords.RemoveAt(EditedKeywordIndex);
				keyword.Index = index;
				keyword.Translation = translation;
				userDictionaryKeywords.Add(keyword);
				userDictionaryKeywords.Sort();
				XmlNode nodeKeywords = docReader.GetElementsByTagName("Keywords")[0];
				nodeKeywords.RemoveAll();
				foreach (UserKeyword item in userDictionaryKeywords)		// Dodavanje novog noda
				{
					XmlElement nodeKeyword = docReader.CreateElement("Keyword");
					XmlElement nodeIndex = docReader.CreateElement("Index");
					nodeIndex.InnerText = item.Index;
					XmlElement nodeTranslation = docReader.CreateElement("Translation");
					nodeTranslation.InnerText = item.Translation;
					nodeKeyword.AppendChild(nodeIndex);
					nodeKeyword.AppendChild(nodeTranslation);
					nodeKeywords.AppendChild(nodeKeyword);
				}
				XmlTextWriter xmlWriter = new XmlTextWriter(filePath, System.Text.Encoding.Default);
				xmlWriter.Formatting = System.Xml.Formatting.Indented;
				docReader.WriteContentTo(xmlWriter);
				xmlWriter.Close();
			}
			catch (XmlException)
			{
				MessageBox.Show( RalsaVel.Properties.Messages.mInvalidFileUserDictionaryLong + " " + filePath, RalsaVel.Properties.Messages.mInvalidFile , MessageBoxButtons.OK , MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
			}
			OnUserKeywordsChanged();
		}

		/// <summary>
		/// Metoda koja sprema korisnička značenja u tekstualnu datoteku
		/// </summary>
		/// <param name="filePath">Putanja gdje se sprema dokument</param>

		internal void SaveToTextFile(string filePath)
		{
			// The filePath parameter hides the field, so the export goes to the given path and the
			// dictionary's own file is untouched. An IOException is swallowed, so a failed export
			// shows no message.
			try
			{
				FileStream fs = new FileStream(filePath, FileMode.Create);
				TextWriter tw = new StreamWriter(fs);
				// The first line is the dictionary name. Each entry follows as Index, " - " and
				// Translation, then an empty line; for example, "dog - pas" followed by a blank
				// line.
				tw.WriteLine(name);

				foreach (UserKeyword item in userDictionaryKeywords)
				{
					tw.Write(item.Index + " - " + item.Translation);
					tw.WriteLine();
					tw.WriteLine();
				}
				tw.Close();
				fs.Close();
			}
			catch (IOException)
			{
				
			}
		}

		/// <summary>
		/// Event ključnih riječi i rječnika koji signalizira grafičkoj komponenti kad treba obnoviti view
		/// </summary>
		
		internal static event EventHandler UserKeywordsChanged;
		
        /// <summary>
        /// The event is static, so its subscribers hear about changes from every dictionary. The
        /// sender is the changed dictionary and the event arguments are null.
        /// </summary>
        protected virtual void OnUserKeywordsChanged()
        {
            if (UserKeywordsChanged != null)
                UserKeywordsChanged(this, null);
        }
	}
}
