/*
 * Holds the one shared list of user dictionaries together with the dictionary the user has
 * selected. The list is built on the first access to Instance by scanning the user dictionaries
 * folder. CreateDictionary adds a new dictionary file and list entry and returns a Book describing
 * it. UserKeywordListLoad reads the entries of the dictionary a given keyword belongs to,
 * independently of the list.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using MultiBankExplorer.Data;

namespace MultiBankExplorer.Logic
{
	
	/// <summary>
	/// Description: Klasa korisničkih rječnika
	/// </summary>

	internal sealed class UserDictionaries
	{
		/// <summary>
		/// Guards only the creation of the single instance.
		/// </summary>
		private static readonly object padlock = new object();
		private ArrayList dictionaries;
		private UserDict selectedUserDictionary;
		private static UserDictionaries instance = null;

		internal ArrayList Dictionaries
		{
			get { return dictionaries ; }
		}

		internal UserDict SelectedUserDictionary
		{
			get { return selectedUserDictionary ; }
			set { selectedUserDictionary = value ; }
		}

		/// <summary>
		/// Konstruktor se javlja kao singleton u Instance readonly property
		/// </summary>

		private UserDictionaries()
		{
			dictionaries = new ArrayList();
			LoadDictionaries();
		}

		internal static UserDictionaries Instance
		{
			get
			{
				// The null check is repeated inside the lock so that two threads arriving together
				// create just one instance; the constructor and its folder scan run once.
				if (instance == null)
				{
					lock(padlock)
					{
						if (instance == null)
						{
							instance = new UserDictionaries();
						}
					}
				}
				return instance;
			}
		}

		/// <summary>
		/// Metoda kreira novi korisnički rječnik
		/// </summary>
		/// <param name="name">Ime rječnika</param>
		/// <returns>Knjigu koja sadrži rječnik</returns>

		internal Book CreateDictionary(string name, string language)
		{
			DirectoryInfo di = new DirectoryInfo(MbeSettings.UserDictionariesDir);
			if (!di.Exists)
			{
				di.Create();
			}
			try
			{
				// Finds an existing file of the same name, so an existing "German.mbu" blocks
				// creating "German" again. Characters not allowed in a path raise the
				// ArgumentException handled below.
				FileInfo[] filesInfo = di.GetFiles(name + ".mbu");
				if (filesInfo.Length == 0)
				{
					UserDict userDictionary = new UserDict(name, language);
					dictionaries.Add(userDictionary);
					Book userDictBook = new Book();
					userDictBook.Name = name;
					userDictBook.FileName = userDictionary.FilePath;
					// The Book carries the name and the full file path. Null is returned for a
					// duplicate or an invalid name, so callers must check for it.
					return userDictBook;
				}
				else
				{
					MessageBox.Show( RalsaVel.Properties.Messages.mAlreadyExistsDictionaryLong + " " + name, RalsaVel.Properties.Messages.mAlreadyExists , MessageBoxButtons.OK , MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
					return null;
				}
			}
			catch (ArgumentException)
			{
				MessageBox.Show( RalsaVel.Properties.Messages.mInvalidFileNameLong + " " + name, RalsaVel.Properties.Messages.mInvalidFileName , MessageBoxButtons.OK , MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
				return null;
			}
		}

		/// <summary>
		/// Metoda učitava postojeće korisničke rječnike
		/// </summary>

		private void LoadDictionaries()
		{
			DirectoryInfo di = new DirectoryInfo(MbeSettings.UserDictionariesDir);
			if (di.Exists)
			{
				// Every file in the folder is opened, whatever its extension. Only files whose
				// root element is UserDictionary and that hold a non-empty Language become
				// dictionaries, and XML errors in any file are not caught.
				FileInfo[] filesInfo = di.GetFiles();
				foreach (FileInfo fileInfo in filesInfo)
				{
					string language = null;
					FileStream fs = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read);
					XmlTextReader xmlReader = new XmlTextReader(fs);
					xmlReader.XmlResolver = null;
					if (xmlReader.IsStartElement("UserDictionary"))
					{
						while (xmlReader.Read())
						{
							// Reading stops at the first Language element found anywhere in the
							// file.
							if (xmlReader.MoveToContent() == XmlNodeType.Element && xmlReader.Name == "Language")
							{
								language = xmlReader.ReadElementString();
								break;
							}
						}
						// Strips the extension from the file name: "German.mbu" has 10 characters,
						// and removing the 4 of ".mbu" leaves "German".
						string dictionaryName = fileInfo.Name.Remove(fileInfo.Name.Length - fileInfo.Extension.Length);
						if (!string.IsNullOrEmpty(language))
						{
							// The file already exists, so the constructor only records the name
							// and language; the dictionary's entries are not loaded here.
							UserDict userDictionary = new UserDict(dictionaryName, language);
							dictionaries.Add(userDictionary);
						}
					}
					xmlReader.Close();
					fs.Close();
				}
			}
		}

		/// <summary>
		/// Statička metoda koja vraća listu riječi iz korisničkog rječnika
		/// </summary>
		/// <param name="currentUserKeyword">Trenutna korisnička ključna riječ</param>
		/// <returns>Lista riječi iz rječnika</returns>

		internal static ArrayList UserKeywordListLoad(UserKeyword currentUserKeyword)
		{
			ArrayList keywordList = new ArrayList();
			XmlDocument docReader = new XmlDocument();
			docReader.XmlResolver = null;
			try
			{
				// A null keyword gives an empty list, while a malformed file gives null, so
				// callers must tell the two apart.
				if (currentUserKeyword != null)
				{
					docReader.Load(currentUserKeyword.KeywordBook.FileName);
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
							if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals ("Translation"))
							{
								keyword.Translation = childNode.InnerText;
								// Each entry is given the same Book as the keyword passed in, so
								// all results point back to that dictionary.
								keyword.KeywordBook = currentUserKeyword.KeywordBook;
								keywordList.Add(keyword);
							}
						}
					}
				}
			}
			catch (XmlException)
			{
				MessageBox.Show( RalsaVel.Properties.Messages.mInvalidFileUserDictionaryLong + " " + currentUserKeyword.KeywordBook.FileName, RalsaVel.Properties.Messages.mInvalidFile , MessageBoxButtons.OK , MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
				return null;
			}
			return keywordList;
		}
	}
}
