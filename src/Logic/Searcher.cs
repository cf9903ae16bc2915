/*
 * Searches dictionary files for a keyword and steps through their entries, raising events that
 * pass the results to the form that shows them. Binary dictionaries are split into 16384-byte
 * blocks. IndexesStartPosition reads the table of index types at a fixed offset, and the caller
 * picks the index of one type. From there, either FindBlock finds one block by binary search and
 * FindIndex collects the run of matching entries, or a linear walk tests every entry with the
 * phrase or amendment rule. User dictionaries are XML files in a folder named "User Dictionaries"
 * and are matched by FindUserIndex. The methods share fields rather than pass values:
 * searchedKeyword, removeDiacritics and currentIndexTypeData must be set before any comparison,
 * and IndexLen, TitleLen and level carry state between CompareIndexes, FindIndex and its recursive
 * calls.
 */
using System;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using System.Text;
using System.Xml;

using MultiBankExplorer.Data;

namespace MultiBankExplorer.Logic
{
	/// <summary>
	/// Every search method writes shared fields such as currentKeyword, IndexLen and level, so two
	/// searches running at once on one instance would overwrite each other's state.
	/// </summary>
	internal class Searcher
	{
		/// <summary>
		/// Bytes per block; block n starts at n * blockDataSize, and every seek and block number
		/// here derives from it, e.g. position 40000 lies in block 2 because 40000 / 16384 = 2.
		/// </summary>
		protected int blockDataSize = 16384;
		/// <summary>
		/// Byte width of the NUL-padded index-type name in each table record; IndexesStartPosition
		/// trims the trailing NULs.
		/// </summary>
		protected byte ITypeIdSize = 25;
		/// <summary>
		/// Byte width of the language code in each record; the code is later given to CultureInfo
		/// for case-insensitive comparisons.
		/// </summary>
		protected byte ITypeLanguageSize = 2;
		/// <summary>
		/// Byte offset of the index-type table: one count byte, then records of name, Int16 first
		/// block, Int16 block count and language, 25 + 2 + 2 + 2 = 31 bytes each.
		/// </summary>
		protected long IInfoStartByte = 13000;
		/// <summary>
		/// Cleared and refilled by each IndexesStartPosition call, so it always describes the file
		/// read most recently.
		/// </summary>
		protected ArrayList indexesTypeData = new ArrayList();
		/// <summary>
		/// When true, CompareIndexes strips accents and hyphens from both sides; PrimarySearch and
		/// FindAnyInCurrentBook set it, and it keeps its last value for later searches.
		/// </summary>
		protected bool removeDiacritics = true;
		
		//result of current search
		protected IndexTypeData currentIndexTypeData;
		/// <summary>
		/// Length of the index text of the entry last read; CompareIndexes sets it and FindIndex
		/// uses it to seek back to that entry's start, so reading another entry between those steps
		/// would break the seek.
		/// </summary>
		protected byte IndexLen;
		/// <summary>
		/// Length of the title last read; seeking back by TitleLen+1+8+8+IndexLen+1+2 after a title
		/// returns to that entry's start.
		/// </summary>
		protected byte TitleLen;
		protected string foundIndexTitle = "";
		/// <summary>
		/// Text every comparison matches against; set by FindAnyInCurrentBook, and by FindNext and
		/// FindBefore when they switch to another book's keyword index.
		/// </summary>
		protected string searchedKeyword = "";
		protected string pomSearchedKeyword = "";
		/// <summary>
		/// When true, CompareIndexes accepts an entry that begins with the searched text instead of
		/// requiring equality.
		/// </summary>
		protected bool searchInSubstrings = false;
		//for synchronously run
		protected Form mainFrm;

		/// <summary>
		/// Recursion depth of FindIndex: at depth 0 a run of matches may continue into the next
		/// block, while deeper calls stop at their block's end. IndexesStartPosition resets it to
		/// 0.
		/// </summary>
		protected int level;
		/// <summary>
		/// Binary-dictionary entry last found or stepped to; FindNext and FindBefore seek to its
		/// IndexPos and read the entry there.
		/// </summary>
		protected Keyword currentKeyword = null;
		internal Keyword CurrentKeyword {
			get {
				return currentKeyword;
			}
			set {
				currentKeyword = value;
			}
		}

		/// <summary>
		/// Keyword text that FindNext and FindBefore search for again when currentKeyword lies
		/// outside the book's keyword index; an empty value leaves currentKeyword as it is.
		/// </summary>
		protected string displayedKeywordPrimary = "";
		internal string DisplayedKeywordPrimary {
			get {
				return displayedKeywordPrimary;
			}
			set {
				displayedKeywordPrimary = value;
			}
		}

		/// <summary>
		/// User-dictionary entry last found; FindNext and FindBefore use it only when
		/// currentKeyword is null.
		/// </summary>
		protected UserKeyword currentUserKeyword = null;
		internal UserKeyword CurrentUserKeyword {
			get {
				return currentUserKeyword;
			}
			set {
				currentUserKeyword = value;
			}
		}

		#region Events

		#region Data processing events
		/// <summary>
		/// Raised with the grouped result lists; OnDataToDisplay queues it on the form's thread,
		/// while OnDataToDisplayWithoutInvoke calls it on the caller's thread.
		/// </summary>
		internal event EventHandler<DataToDisplayEventArgs> DataToDisplay;
		internal event EventHandler<DataToVisualizeEventArgs> DataToVisualize;
		
		/// <summary>
		/// Raised alongside DataToVisualize for a second view; its raiser always calls handlers on
		/// the calling thread.
		/// </summary>
		internal event EventHandler<DataToVisualizeEventArgs> MiniDataToVisualize;
		
		internal event EventHandler<UserDataToVisualizeEventArgs> UserDataToVisualize;

		internal event EventHandler<UserDataToVisualizeEventArgs> UserMiniDataToVisualize;
		#endregion

		/// <summary>
		/// BeginInvoke returns without waiting, so the handler runs later on mainFrm's thread;
		/// mainFrm must be set and its handle created, or the call throws.
		/// </summary>
		protected virtual void OnDataToDisplay(DataToDisplayEventArgs e)
		{
			if(DataToDisplay != null) mainFrm.BeginInvoke(DataToDisplay, this, e);
		}
		
		/// <summary>
		/// Calls handlers directly on the current thread; FindAnyInCurrentBook raises through this
		/// variant.
		/// </summary>
		protected virtual void OnDataToDisplayWithoutInvoke(DataToDisplayEventArgs e)
		{
			if(DataToDisplay != null) DataToDisplay(this, e);
		}
		
		/// <summary>
		/// Invoke blocks until the handlers have run on mainFrm's thread, so the fields they read
		/// from this searcher are still current.
		/// </summary>
		protected virtual void OnDataToVisualize(DataToVisualizeEventArgs e)
		{
			if(DataToVisualize != null) mainFrm.Invoke(DataToVisualize, this, e);
		}
		
		protected virtual void OnDataToVisualizeWithoutInvoke(DataToVisualizeEventArgs e)
		{
			if(DataToVisualize != null) DataToVisualize(this, e);
		}
		
		protected virtual void OnMiniDataToVisualize(DataToVisualizeEventArgs e)
		{
			if(MiniDataToVisualize != null) MiniDataToVisualize(this, e);
		}
		
		protected virtual void OnUserDataToVisualize(UserDataToVisualizeEventArgs e)
		{
			if(UserDataToVisualize != null) mainFrm.Invoke(UserDataToVisualize, this, e);
		}
		
		protected virtual void OnUserDataToVisualizeWithoutInvoke(UserDataToVisualizeEventArgs e)
		{
			if(UserDataToVisualize != null) UserDataToVisualize(this, e);
		}
		
		protected virtual void OnUserMiniDataToVisualize(UserDataToVisualizeEventArgs e)
		{
			if(UserMiniDataToVisualize != null) UserMiniDataToVisualize(this, e);
		}
		#endregion
		
		#region Dictionaries search
		/// <summary>
		/// Returns keyword-index matches from each active, existing binary book, leaving out any
		/// whose Title already appears in allResults; allResults itself is not changed. The
		/// removeDiacritics argument is stored in the field, so it also governs later searches.
		/// </summary>
		protected ArrayList PrimarySearch(bool removeDiacritics, ArrayList allResults)
		{
			this.removeDiacritics = removeDiacritics;
			ArrayList found = new ArrayList();
			
			int indexStartBlock = 0;
			int indexBlocksCount = 0;
			
			foreach(Book book in MbeApp.bookcase.ActiveBooks)
			{
				FileInfo fileInfo = new FileInfo(book.FileName);
				
				if (!fileInfo.Exists) continue;
				// Books in a folder named "User Dictionaries" are XML and are searched by
				// UserDictionariesSearch instead.
				if (fileInfo.Directory.Name.Equals("User Dictionaries")) continue;
				
				FileStream fs = new FileStream(book.FileName, FileMode.Open, FileAccess.Read);
				
				// Fills indexesTypeData for this file; the loop below reads it, so this call must
				// come first.
				IndexesStartPosition(fs);
				
				foreach(IndexTypeData indexTypeData in indexesTypeData)
				{
					// Each index record of type keyword is searched, so a file with two such
					// records contributes matches from both.
					if(indexTypeData.indexType == "keyword")
					{
						currentIndexTypeData = indexTypeData;
						indexStartBlock = indexTypeData.indexCurrentBlock;
						indexBlocksCount = indexTypeData.indexBlocksCount;
						ArrayList resultListForOneDictionary = new ArrayList();
						
						// An index with no blocks is skipped and yields an empty list.
						if (indexBlocksCount > 0)
						{
							// The binary search picks the block where the match run starts, then
							// FindIndex collects the run and follows it into later blocks.
							int firstBlockNumber = FindBlock(fs, indexStartBlock, indexBlocksCount);
							resultListForOneDictionary = FindIndex(fs, book, firstBlockNumber, indexStartBlock);
						}
						foreach(Keyword keyword in resultListForOneDictionary)
						{
							bool alreadyInList = false;
							// A keyword is dropped only when allResults already holds an equal
							// Title; matches from this call are not checked against found, so
							// equal titles from two books both appear.
							foreach (Keyword foundedKeyword in allResults)
							{
								if(keyword.Title == foundedKeyword.Title)
								{
									alreadyInList = true;
								}
							}
							if(!alreadyInList)
							{
								//alresdyInList is still false - we can add to first level list
								found.Add(keyword);
							}
						}
					}
				}
				fs.Close();
			}
			return found;
		}

		/// <summary>
		/// Collects each phrase-index entry of each active binary book that
		/// ComparePhraseWithSearched accepts; unlike PrimarySearch, it does not remove duplicates.
		/// </summary>
		protected ArrayList PhraseSearch()
		{
			ArrayList resultList = new ArrayList();
			int indexStartBlock = 0;
			int indexBlocksCount = 0;
			
			foreach(Book book in MbeApp.bookcase.ActiveBooks)
			{
				FileInfo fileInfo = new FileInfo(book.FileName);
				
				if (!fileInfo.Exists) continue;
				if (fileInfo.Directory.Name.Equals("User Dictionaries")) continue;
				
				FileStream fs = new FileStream(book.FileName, FileMode.Open, FileAccess.Read);
				
				IndexesStartPosition(fs);
				
				foreach(IndexTypeData indexTypeData in indexesTypeData)
				{
					if(indexTypeData.indexType == "phrase")
					{
						currentIndexTypeData = indexTypeData;
						indexStartBlock = indexTypeData.indexCurrentBlock;
						indexBlocksCount = indexTypeData.indexBlocksCount;
						ArrayList resultListForOneDictionary = new ArrayList();
						
						// Phrase indexes are scanned entry by entry, since a phrase can match
						// inside an entry that sorts anywhere in the index.
						if (indexBlocksCount > 0)
						{
							//vyhledani vsech vyskytu vyrazu v jednom konkretnim slovniku
							resultListForOneDictionary = FindAllPhrasesInCurrentDictionary(fs, book, indexStartBlock, indexBlocksCount);
						}
						foreach(Keyword keyword in resultListForOneDictionary)
						{
							resultList.Add(keyword);
						}
					}
				}
				fs.Close();
			}			
			return resultList;
		}
		
		/// <summary>
		/// Same pass as PrimarySearch, but over translation indexes, and every match is returned
		/// without any check against earlier results.
		/// </summary>
		protected ArrayList TranslationSearch()
		{
			ArrayList resultList = new ArrayList();
			int indexStartBlock = 0;
			int indexBlocksCount = 0;
			
			foreach(Book book in MbeApp.bookcase.ActiveBooks)
			{
				FileInfo fileInfo = new FileInfo(book.FileName);
				
				if (!fileInfo.Exists) continue;
				if (fileInfo.Directory.Name.Equals("User Dictionaries")) continue;
				
				FileStream fs = new FileStream(book.FileName, FileMode.Open, FileAccess.Read);
				
				IndexesStartPosition(fs);
				
				foreach(IndexTypeData indexTypeData in indexesTypeData)
				{
					if(indexTypeData.indexType == "translation")
					{
						currentIndexTypeData = indexTypeData;
						indexStartBlock = indexTypeData.indexCurrentBlock;
						indexBlocksCount = indexTypeData.indexBlocksCount;
						ArrayList resultListForOneDictionary = new ArrayList();
						
						if (indexBlocksCount > 0)
						{
							// Uses the same block search and run collection as keyword indexes.
							int firstBlockNumber = FindBlock(fs, indexStartBlock, indexBlocksCount);
							resultListForOneDictionary = FindIndex(fs, book, firstBlockNumber, indexStartBlock);
						}

						foreach(Keyword keyword in resultListForOneDictionary)
						{
							resultList.Add(keyword);
						}
					}
				}
				fs.Close();
			}			
			return resultList;
		}
		
		/// <summary>
		/// Searches only books inside a folder named "User Dictionaries", parsing each as XML, and
		/// tags each hit with its book.
		/// </summary>
		protected ArrayList UserDictionariesSearch()
		{
			ArrayList resultList = new ArrayList();
			
			foreach(Book book in MbeApp.bookcase.ActiveBooks)
			{
				FileInfo fileInfo = new FileInfo(book.FileName);
				
				if (!fileInfo.Exists) continue;
				if (!fileInfo.Directory.Name.Equals("User Dictionaries")) continue;
				ArrayList UserProcessedResults = FindUserIndex(book);
				
				foreach(UserKeyword userkeyword in UserProcessedResults)
				{
					userkeyword.KeywordBook = book;
					resultList.Add(userkeyword);
				}
			}
			
			return resultList;
		}
		
		/// <summary>
		/// Collects each amendment-index entry that CompareAmendmentWithSearched accepts across all
		/// active binary books, scanning every index in full.
		/// </summary>
		protected ArrayList AmendmentSearch()
		{
			ArrayList resultList = new ArrayList();
			int indexStartBlock = 0;
			int indexBlocksCount = 0;
			
			foreach(Book book in MbeApp.bookcase.ActiveBooks)
			{
				FileInfo fileInfo = new FileInfo(book.FileName);
				
				if (!fileInfo.Exists) continue;
				if (fileInfo.Directory.Name.Equals("User Dictionaries")) continue;
				
				FileStream fs = new FileStream(book.FileName, FileMode.Open, FileAccess.Read);
				
				IndexesStartPosition(fs);
				
				foreach(IndexTypeData indexTypeData in indexesTypeData)
				{
					if(indexTypeData.indexType == "amendment")
					{
						currentIndexTypeData = indexTypeData;
						indexStartBlock = indexTypeData.indexCurrentBlock;
						indexBlocksCount = indexTypeData.indexBlocksCount;
						ArrayList resultListForOneDictionary = new ArrayList();
						
						if (indexBlocksCount > 0)
						{
							//vyhledani vsech vyskytu jedne konkretni rady v jednom konkretnim slovniku
							resultListForOneDictionary = FindAllAmendmentsInCurrentDictionary(fs, book, indexStartBlock, indexBlocksCount);
						}
						foreach(Keyword keyword in resultListForOneDictionary)
						{
							resultList.Add(keyword);
						}
					}
				}
				fs.Close();
			}			
			return resultList;
		}
		#endregion
		
		#region Search in dictionary
		/// <summary>
		/// najdi vsechny vyskyty frazi v indexu v danem slovniku
		/// </summary>
		private ArrayList FindAllPhrasesInCurrentDictionary(FileStream fs, Book book, int IndexBlock, int IndexBlocksCount)
		{
			// Walks the entries of the index's blocks in order and keeps those
			// ComparePhraseWithSearched accepts. Each entry is an Int16 offset to the next entry,
			// a length byte and index text, then two Int64 fields used to build the Keyword.
			ArrayList phraseCollection = new ArrayList();
			int BlockNumber = IndexBlock;
			BinaryReader br = new BinaryReader(fs);
			//jump to begin of block
			fs.Seek(IndexBlock * blockDataSize, SeekOrigin.Begin);
			bool StopSearching = false;
			
			while(!StopSearching)
			{
				//read "pointer" to next (first) index
				long position = fs.Position;
				// Offsets count from the entry's own start, which is why position is saved before
				// the offset is read.
				Int16 indexPointer = br.ReadInt16();
				
				// A negative offset ends the block's chain; the walk jumps to the next block's
				// first entry, or stops after the index's last block.
				if(indexPointer < 0)
				{
					if(BlockNumber < IndexBlock + IndexBlocksCount - 1)
					{
						BlockNumber++;
						fs.Seek(BlockNumber * blockDataSize, SeekOrigin.Begin);
						position = fs.Position;
						indexPointer = br.ReadInt16();
					}
					else
					{
						StopSearching = true;
					}
				}
				
				if(indexPointer > 0)
				{
					IndexLen = br.ReadByte();
					
					byte[] buff = br.ReadBytes(IndexLen);
					
	        		UTF8Encoding encoding = new UTF8Encoding();
	        		// The bytes pass through Utility.ByteArrayDecrypt with the current block
	        		// number and the length before UTF-8 decoding.
	        		Char[] Chars = encoding.GetChars(Utility.ByteArrayDecrypt(buff, BlockNumber, IndexLen));
	        		
					String foundIndex = new String(Chars);
					long KeywordPos = br.ReadInt64();
					long KeywordLen = br.ReadInt64();
					//Nalezeno v případě shody pouze na začátku indexu nebo na konci indexu ohraničeným mezerami
					if(ComparePhraseWithSearched(foundIndex) == 0)
					{
						foundIndexTitle = foundIndex;
						// The Keyword's title is the index text, and the position passed is the
						// stream position just after the two Int64 fields; the title bytes are not
						// read.
						phraseCollection.Add(new Keyword(book, foundIndexTitle, fs.Position, KeywordPos, KeywordLen));
					} 

					// Jumps to the next entry's offset field, however far this entry was read.
					fs.Seek(position + indexPointer, SeekOrigin.Begin);
				}
			}
			return phraseCollection;
		}

		//Frazi budou hledany i ve vntitr indexu
		private int ComparePhraseWithSearched(string foundIndex)
		{
			// Culture of the index language, used for the case-insensitive piece comparisons
			// below; the code must name a culture CultureInfo accepts.
			CultureInfo culture = new CultureInfo(currentIndexTypeData.indexLanguage);
			string foundIndexFinal = RemoveDiacritics(foundIndex);
			string searchedFinal = RemoveDiacritics(searchedKeyword);
			// Whole-string equality after accent stripping is tested first, and this test is
			// case-sensitive; the later tests ignore case.
			if (String.Compare(searchedFinal, foundIndexFinal) == 0)
			{
				return 0;
			}
			
			int compareRes = 1;
			
			// Characters from MbeSettings.GetNotNeededChars become spaces, so punctuation
			// separates words as a space does; searchedFinal is left unchanged.
			foreach (char notNeededChar in MbeSettings.GetNotNeededChars())
			{
				foundIndexFinal = foundIndexFinal.Replace(notNeededChar,' ');
			}
			
			int charIndex = 0;
			
			// Tries each position as the space before a match. Example: searched "dog" (length 3)
			// in "hot dog stand": index 3 is a space and index 3+1+3 = 7 is a space, so the three
			// characters from index 4 are compared and match.
			while(charIndex < foundIndexFinal.Length)
			{
				if((charIndex + 1 + searchedFinal.Length) < foundIndexFinal.Length)
				{
					//hledana fraze je mezi dvema mezerami
					if(foundIndexFinal[charIndex] == ' ' && foundIndexFinal[charIndex + 1 + searchedFinal.Length] == ' ')
					{
						int c = String.Compare(searchedFinal, 0, foundIndexFinal, charIndex + 1 , searchedFinal.Length, true, culture);
						if (c == 0)
						{
							compareRes = 0;
							break;
						}
					}
					//hledana fraze je na zacatku indexu
					else if(charIndex == 0 && foundIndexFinal[charIndex + searchedFinal.Length] == ' ')
					{
						// Prefix case, tried at position 0 when that character is not a space:
						// "dog house" has a space at index 3, the searched length, so its first
						// three characters are compared.
						int c = String.Compare(searchedFinal, 0, foundIndexFinal, 0, searchedFinal.Length, true, culture);
						if (c == 0)
						{
							compareRes = 0;
							break;
						}
					}
				}
				//hledana fraze je u konce indexu
				else if((charIndex + 1 + searchedFinal.Length) == foundIndexFinal.Length)
				{
					// Suffix case, reached only when exactly the searched length remains after
					// this position, e.g. "hot dog" (length 7) at index 3, since 3+1+3 = 7.
					if(foundIndexFinal[charIndex] == ' ')
					{
						int c = String.Compare(searchedFinal, 0, foundIndexFinal, charIndex + 1 , searchedFinal.Length, true, culture);
						if (c == 0)
						{
							compareRes = 0;
							break;
						}
					}
				}
				charIndex++;
			}
			
			// 0 means a match and 1 means none; callers test only for 0.
			return compareRes;
		}
		
		/// <summary>
		/// najdi vsechny vyskyty rady v indexu v danem slovniku
		/// </summary>
		private ArrayList FindAllAmendmentsInCurrentDictionary(FileStream fs, Book book, int IndexBlock, int IndexBlocksCount)
		{
			// Same block walk as FindAllPhrasesInCurrentDictionary, with
			// CompareAmendmentWithSearched as the filter.
			ArrayList amendmentCollection = new ArrayList();
			int BlockNumber = IndexBlock;
			BinaryReader br = new BinaryReader(fs);
			//jump to begin of block
			fs.Seek(IndexBlock * blockDataSize, SeekOrigin.Begin);
			bool StopSearching = false;
			
			while(!StopSearching)
			{
				//read "pointer" to next (first) index
				long position = fs.Position;
				Int16 indexPointer = br.ReadInt16();
				
				if(indexPointer < 0)
				{
					if(BlockNumber < IndexBlock + IndexBlocksCount - 1)
					{
						BlockNumber++;
						fs.Seek(BlockNumber * blockDataSize, SeekOrigin.Begin);
						position = fs.Position;
						indexPointer = br.ReadInt16();
					}
					else
					{
						StopSearching = true;
					}
				}
				
				if(indexPointer > 0)
				{
					IndexLen = br.ReadByte();
					
					byte[] buff = br.ReadBytes(IndexLen);
					
	        		UTF8Encoding encoding = new UTF8Encoding();
	        		Char[] Chars = encoding.GetChars(Utility.ByteArrayDecrypt(buff, BlockNumber, IndexLen));
	        		
					String foundIndex = new String(Chars);
					long KeywordPos = br.ReadInt64();
					long KeywordLen = br.ReadInt64();
					//Nalezeno v případě shody pouze na začátku indexu nebo na konci indexu ohraničeným mezerami
					if(CompareAmendmentWithSearched(foundIndex) == 0)
					{
						foundIndexTitle = foundIndex;
						amendmentCollection.Add(new Keyword(book, foundIndexTitle, fs.Position, KeywordPos, KeywordLen));
					} 

					fs.Seek(position + indexPointer, SeekOrigin.Begin);
				}
			}
			return amendmentCollection;
		}

		//Rady budou hledany pouze na zacatku a na konci indexu a po oddeleni mezerami
		private int CompareAmendmentWithSearched(string foundIndex)
		{
			// Follows ComparePhraseWithSearched with two differences: the whole-string test
			// ignores case under the current culture, and not-needed characters are not turned
			// into spaces, so only real spaces separate the pieces.
			CultureInfo culture = new CultureInfo(currentIndexTypeData.indexLanguage);
			string foundIndexFinal = RemoveDiacritics(foundIndex);
			string searchedFinal = RemoveDiacritics(searchedKeyword);
			if (String.Compare(searchedFinal, foundIndexFinal, true, CultureInfo.CurrentCulture) == 0)
			{
				return 0;
			}
			
			int compareRes = 1;
			
			for(int charIndex = 0; charIndex < foundIndexFinal.Length; charIndex++)
			{
				if((charIndex + 1 + searchedFinal.Length) < foundIndexFinal.Length)
				{
					//hledana fraze je mezi dvema mezerami
					if(foundIndexFinal[charIndex] == ' ' && foundIndexFinal[charIndex + 1 + searchedFinal.Length] == ' ')
					{
						int c = String.Compare(searchedFinal, 0, foundIndexFinal, charIndex + 1 , searchedFinal.Length, true, culture);
						if (c == 0)
						{
							compareRes = 0;
							break;
						}
					}
					//hledana fraze je na zacatku indexu
					else if(charIndex == 0 && foundIndexFinal[charIndex + searchedFinal.Length] == ' ')
					{
						int c = String.Compare(searchedFinal, 0, foundIndexFinal, 0, searchedFinal.Length, true, culture);
						if (c == 0)
						{
							compareRes = 0;
							break;
						}
					}
				}
				//hledana fraze je u konce indexu
				else if((charIndex + 1 + searchedFinal.Length) == foundIndexFinal.Length)
				{
					if(foundIndexFinal[charIndex] == ' ')
					{
						int c = String.Compare(searchedFinal, 0, foundIndexFinal, charIndex + 1 , searchedFinal.Length, true, culture);
						if (c == 0)
						{
							compareRes = 0;
							break;
						}
					}
				}
			}
			return compareRes;
		}
		#endregion

		/// <summary>
		/// Moves currentKeyword to the entry after it in the keyword index, crossing into the next
		/// block when needed, or moves currentUserKeyword to the next item of its user list; with
		/// no next entry, the current one is kept.
		/// </summary>
		internal void FindNext()
		{
			int indexStartBlock = 0;
			int indexBlocksCount = 0;
			
			// Binary entries take priority: if currentKeyword is set but its file is missing or in
			// the user folder, nothing changes and the user branch is not tried.
			if(currentKeyword != null)
			{			
				FileInfo fileInfo = new FileInfo(currentKeyword.KeywordBook.FileName);
				
				if (fileInfo.Exists && !fileInfo.Directory.Name.Equals("User Dictionaries"))
				{
					FileStream fs = new FileStream(currentKeyword.KeywordBook.FileName, FileMode.Open, FileAccess.Read);
					BinaryReader br = new BinaryReader(fs);
					
					IndexesStartPosition(fs);
					
					//make currentIndexTypeData
					foreach(IndexTypeData indexTypeData in indexesTypeData)
					{
						// If a file has several keyword-type records, the last one wins.
						if(indexTypeData.indexType == "keyword")
						{
							currentIndexTypeData = indexTypeData;
							indexStartBlock = indexTypeData.indexCurrentBlock;
							indexBlocksCount = indexTypeData.indexBlocksCount;
							
						}
					}
					//prepare searchedKeyword for Keyword tabPage in new book
					if((currentKeyword.IndexPos < indexStartBlock * blockDataSize) 
					   || (currentKeyword.IndexPos > ((indexStartBlock + indexBlocksCount) * blockDataSize)))
					{
						// An IndexPos outside the byte range [start * 16384, (start + count) *
						// 16384] is not in this book's keyword index, so the primary keyword is
						// searched again here and stepping starts from its first match.
						if(!String.IsNullOrEmpty(displayedKeywordPrimary))
						{
							searchedKeyword = displayedKeywordPrimary;
							FindPrimaryInCurrentBook(fs, currentKeyword.KeywordBook);
						}
					}
					fs.Seek(currentKeyword.IndexPos, SeekOrigin.Begin);

					// Block of the current entry; the title is decoded with this number.
					int currentBlock = (int)(fs.Position / blockDataSize);
					Int16 indexPointer = br.ReadInt16();
					
					//set pointer to currentKeyword < pointer to previous
					fs.Seek(indexPointer-2, SeekOrigin.Current);
					indexPointer = br.ReadInt16();
					// A negative offset ends the block; the next block's first entry follows if
					// the index has one, otherwise currentKeyword stays unchanged.
					if(indexPointer < 0)
					{
						if(currentBlock < indexStartBlock + indexBlocksCount - 1)
						{
							currentBlock++;
							fs.Seek(currentBlock * blockDataSize, SeekOrigin.Begin);
							indexPointer = br.ReadInt16();
						}
					}
					if(indexPointer > 0)
					{
						IndexLen = br.ReadByte();
						
						// The index text is skipped; only its length is needed for the seek back.
						br.ReadBytes(IndexLen);
						
						long KeywordPos = br.ReadInt64();
						long KeywordLen = br.ReadInt64();
						
						TitleLen = br.ReadByte();
						
		        		UTF8Encoding encoding = new UTF8Encoding();
		        		byte[] buff = br.ReadBytes(TitleLen);
		        		Char[] Chars = encoding.GetChars(Utility.ByteArrayDecrypt(buff, currentBlock, TitleLen));
		        		
						foundIndexTitle = new String(Chars);
						
						// Steps back over the title, title length byte, two Int64 fields, index
						// text, its length byte and the 2-byte offset. Example: IndexLen 5 and
						// TitleLen 7 give 7+1+8+8+5+1+2 = 32 bytes, returning to the entry's
						// start, which becomes the new position.
						fs.Seek(-TitleLen-1-8-8-IndexLen-1-2, SeekOrigin.Current); //titleLen is 1 back
		
						currentKeyword = new Keyword(currentKeyword.KeywordBook, foundIndexTitle, 
						                                             fs.Position, KeywordPos, KeywordLen);
					}
					br.Close();
					fs.Close();
					return;
				}
			}
			else if(currentUserKeyword != null)
			{
				// The user list is reloaded on each call; the first item whose Index equals the
				// current one's is taken as current.
				ArrayList UserProcessedResults = UserDictionaries.UserKeywordListLoad(currentUserKeyword);
				//make index of current
				if(UserProcessedResults != null)
				{
					int i = 0;
					int currentIndex = -1;
					foreach(UserKeyword userkeyword in UserProcessedResults)
					{
						if(userkeyword.Index.Equals(currentUserKeyword.Index))
						{
							currentIndex = i;
							break;
						}
						i++;
					}
					// Advances only when a next item exists; at the last item, or when no item
					// matches, currentUserKeyword stays as is.
					if((currentIndex != -1) && ((currentIndex + 1) <= UserProcessedResults.Count -1))
					{
						currentUserKeyword = (UserKeyword)UserProcessedResults[currentIndex + 1];
						return;
					}
				}
			}
		}
		
		/// <summary>
		/// Moves currentKeyword to the entry before it, reaching into the previous block when the
		/// current entry starts a block, or moves currentUserKeyword to the previous list item; at
		/// the first entry nothing changes.
		/// </summary>
		internal void FindBefore()
		{
			int indexStartBlock = 0;
			int indexBlocksCount = 0;
			
			if(currentKeyword != null)
			{			
				FileInfo fileInfo = new FileInfo(currentKeyword.KeywordBook.FileName);
				
				if (fileInfo.Exists && !fileInfo.Directory.Name.Equals("User Dictionaries"))
				{
					FileStream fs = new FileStream(currentKeyword.KeywordBook.FileName, FileMode.Open, FileAccess.Read);
					BinaryReader br = new BinaryReader(fs);
					
					IndexesStartPosition(fs);
					
					//make indexStartBlock and indexBlocksCount
					foreach(IndexTypeData indexTypeData in indexesTypeData)
					{
						if(indexTypeData.indexType == "keyword")
						{
							currentIndexTypeData = indexTypeData;
							indexStartBlock = indexTypeData.indexCurrentBlock;
							indexBlocksCount = indexTypeData.indexBlocksCount;
						}
					}
					
					//prepare searchedKeyword for Keyword tabPage in new book
					if((currentKeyword.IndexPos < indexStartBlock * blockDataSize) 
					   || (currentKeyword.IndexPos > ((indexStartBlock + indexBlocksCount) * blockDataSize)))
					{
						if(!String.IsNullOrEmpty(displayedKeywordPrimary))
						{
							searchedKeyword = displayedKeywordPrimary;
							FindPrimaryInCurrentBook(fs, currentKeyword.KeywordBook);
						}
					}

					fs.Seek(currentKeyword.IndexPos, SeekOrigin.Begin);
					int currentBlock = (int)(fs.Position / blockDataSize);
					
					Int16 indexPointer = -1;
					// An entry on a block boundary has no predecessor in its block, so the
					// previous block's chain is walked to its -1 terminator.
					if(fs.Position % blockDataSize == 0) //start of block
					{
						currentBlock--;
						if(currentBlock >= indexStartBlock)
						{
							fs.Seek(currentBlock * blockDataSize, SeekOrigin.Begin);
							// Each read leaves the stream 2 bytes past an entry start, and seeking
							// offset - 2 lands on the next offset field, until the terminator is
							// read.
							while((indexPointer = br.ReadInt16()) != -1)
							{
								fs.Seek(indexPointer-2, SeekOrigin.Current);
							}
							// Steps back onto the terminator, which is not block-aligned, so the
							// next branch reads the block's last entry.
							fs.Seek(-2, SeekOrigin.Current);
						}
					}
					// Stays false when the current entry starts the index's first block, leaving
					// currentKeyword unchanged.
					if(fs.Position % blockDataSize != 0) //end of block
					{
						// The two bytes before an entry or terminator hold the distance back to
						// the preceding entry's start. Example: previous entry at 1000, current at
						// 1040, bytes at 1038 hold 40; after the read the stream is at 1040, and
						// seeking -40 + 2 reaches 1002, the previous entry's length byte.
						fs.Seek(-2, SeekOrigin.Current);
						indexPointer = br.ReadInt16();
						fs.Seek(-indexPointer+2, SeekOrigin.Current);
						IndexLen = br.ReadByte();
						
						br.ReadBytes(IndexLen);
						
						long KeywordPos = br.ReadInt64();
						long KeywordLen = br.ReadInt64();
						
						TitleLen = br.ReadByte();
						
		        		UTF8Encoding encoding = new UTF8Encoding();
		        		byte[] buff = br.ReadBytes(TitleLen);
		        		Char[] Chars = encoding.GetChars(Utility.ByteArrayDecrypt(buff, currentBlock, TitleLen));
		        		
						foundIndexTitle = new String(Chars);
						
						// Same seek back over the entry as in FindNext, so the new position is the
						// entry's first byte.
						fs.Seek(-TitleLen-1-8-8-IndexLen-1-2, SeekOrigin.Current); //titleLen is 1 back
						currentKeyword = new Keyword(currentKeyword.KeywordBook, foundIndexTitle, 
						                                             fs.Position, KeywordPos, KeywordLen);
					}
					br.Close();
					fs.Close();
					return;
				}
			}
			else if(currentUserKeyword != null)
			{
				ArrayList UserProcessedResults = UserDictionaries.UserKeywordListLoad(currentUserKeyword);
				//make index of current
				if(UserProcessedResults != null)
				{
					int i = 0;
					int currentIndex = -1;
					foreach(UserKeyword userkeyword in UserProcessedResults)
					{
						if(userkeyword.Index.Equals(currentUserKeyword.Index))
						{
							currentIndex = i;
							break;
						}
						i++;
					}
					// Steps back only when the current item was found and is not the first.
					if((currentIndex != -1) && ((currentIndex - 1) >= 0))
					{
						//goto previous keyword
						currentUserKeyword = (UserKeyword)UserProcessedResults[currentIndex - 1];
						return;
					}
				}
			}
		}
		
		/// <summary>
		/// Runs the keyword-index search for searchedKeyword in the open file and makes the first
		/// match currentKeyword; with no match, currentKeyword is kept. It moves fs and refills
		/// indexesTypeData, so callers seek again afterwards.
		/// </summary>
		private void FindPrimaryInCurrentBook(FileStream fs, Book book)
		{
			int indexStartBlock = 0;
			int indexBlocksCount = 0;
			IndexesStartPosition(fs);
				
			foreach(IndexTypeData indexTypeData in indexesTypeData)
			{
				if(indexTypeData.indexType == "keyword")
				{
					currentIndexTypeData = indexTypeData;
					indexStartBlock = indexTypeData.indexCurrentBlock;
					indexBlocksCount = indexTypeData.indexBlocksCount;
					ArrayList primaryResult = new ArrayList();
					
					if (indexBlocksCount > 0)
					{
						int firstBlockNumber = FindBlock(fs, indexStartBlock, indexBlocksCount);
						primaryResult = FindIndex(fs, book, firstBlockNumber, indexStartBlock);
					}
					if(primaryResult.Count > 0)
					{
						currentKeyword = (Keyword)primaryResult[0];
					}
				}
			}
		}

		#region Searches in dictionary
		/// <summary>
		/// Searches one book for searchedKeyword, resets both current keywords, keeps the first hit
		/// and raises the visualize and display events on the calling thread. For .mbb files it
		/// tries the keyword index first with accents kept, then retries with them stripped. It
		/// reads .mbu files as user-dictionary XML. A missing file raises no events and returns
		/// false.
		/// </summary>
		internal bool FindAnyInCurrentBook(Book book, string searchedKeyword)
		{
			this.searchedKeyword = searchedKeyword;
			currentKeyword = null;
			currentUserKeyword = null;
			bool foundSomething = false;
			int indexStartBlock = 0;
			int indexBlocksCount = 0;

			// For .mbb files only primaries is filled; the other lists reach DataToDisplay empty.
			SearchedIndexes sRes;
			sRes.primaries = new ArrayList();
			sRes.phrases = new ArrayList();
			sRes.translations = new ArrayList();
			sRes.users = new ArrayList();
			sRes.amendments = new ArrayList();
			
			FileInfo fileInfo = new FileInfo(book.FileName);
				
			if (fileInfo.Exists)
			{
				if (fileInfo.Extension == ".mbb")
				{
					FileStream fs = new FileStream(book.FileName, FileMode.Open, FileAccess.Read);
					
					IndexesStartPosition(fs);
					
					foreach(IndexTypeData indexTypeData in indexesTypeData)
					{
						if(indexTypeData.indexType == "keyword")
						{
							currentIndexTypeData = indexTypeData;
							indexStartBlock = indexTypeData.indexCurrentBlock;
							indexBlocksCount = indexTypeData.indexBlocksCount;
							ArrayList primaryResult = new ArrayList();
							
							if (indexBlocksCount > 0)
							{
								// The first pass keeps accents, so an exact spelling wins over
								// accent-insensitive matches.
								removeDiacritics = false;
								primaryResult = FindIndex(fs, book, FindBlock(fs, indexStartBlock, indexBlocksCount), indexStartBlock);
								sRes.primaries = primaryResult;
							}
							if (primaryResult.Count == 0)
							{
								// Retries with accents and hyphens stripped when the first pass
								// found nothing; removeDiacritics stays true afterwards.
								removeDiacritics = true;
								int firstBlockNumber = FindBlock(fs, indexStartBlock, indexBlocksCount);
								primaryResult = FindIndex(fs, book, firstBlockNumber, indexStartBlock);
								sRes.primaries = primaryResult;
							}
							if(primaryResult.Count > 0)
							{
								currentKeyword = (Keyword)primaryResult[0];
								foundSomething = true;
							}
						}
					}
					fs.Close();
				}
				else if (fileInfo.Extension == ".mbu")
				{
					// FindUserIndex matches searchedKeyword to Index by exact equality; the first
					// hit becomes currentUserKeyword.
					ArrayList UserProcessedResults = FindUserIndex(book);

					if(UserProcessedResults.Count > 0)
					{
						UserKeyword userDictionaryResultKeyword = (UserKeyword)UserProcessedResults[0];
						userDictionaryResultKeyword.KeywordBook = book;
						currentUserKeyword = userDictionaryResultKeyword;
						foundSomething = true;
					}
				}
				if(currentKeyword != null)
				{
					// The same arguments go to the main and mini views without marshaling, so
					// handlers that touch controls need this method to run on the form's thread.
					DataToVisualizeEventArgs dtv = new DataToVisualizeEventArgs(currentKeyword, null, null);
					OnDataToVisualizeWithoutInvoke(dtv);
					OnMiniDataToVisualize(dtv);
				}
				if(currentUserKeyword != null)
				{
					UserDataToVisualizeEventArgs dtvk = new UserDataToVisualizeEventArgs(currentUserKeyword);
					OnUserDataToVisualizeWithoutInvoke(dtvk);
					OnUserMiniDataToVisualize(dtvk);
				}
				
				// Raised even when nothing was found, with empty lists.
				DataToDisplayEventArgs dtd = new DataToDisplayEventArgs(sRes);
				OnDataToDisplayWithoutInvoke(dtd);
			}
			return foundSomething;
		}
		#endregion
		
		#region Dictionary properties reading
		/// <summary>
		/// Reads the index-type table of fs into indexesTypeData and restores the stream position,
		/// so it can be called between other reads; it also resets level for the next FindIndex.
		/// </summary>
		protected void IndexesStartPosition(FileStream fs)
		{
			level = 0;
			
			BinaryReader br = new BinaryReader(fs, Encoding.Default);
			IndexTypeData itd;
			itd.indexType = "";
			itd.indexCurrentBlock = 0;
			itd.indexBlocksCount = 0;
			itd.indexLanguage = "";
			
			indexesTypeData.Clear();
			byte typesCount;
			
			long endPos = fs.Position;
			
			fs.Seek(IInfoStartByte, SeekOrigin.Begin);
			
			// Record count; zero leaves indexesTypeData empty, so every search of this file finds
			// nothing.
			typesCount = br.ReadByte();
			for(int i = 0; i < typesCount; i++)
			{
				// Type names are later compared with ==, so only trailing NULs are trimmed and the
				// text must match exactly, e.g. "keyword".
				string idType = Utility.Utf8ToString(br.ReadBytes(ITypeIdSize));
				itd.indexType = idType.TrimEnd(new char[]{'\0'});
				// Block number where the index starts; its first byte is at indexCurrentBlock *
				// 16384.
				itd.indexCurrentBlock = br.ReadInt16();
				itd.indexBlocksCount = br.ReadInt16();
				itd.indexLanguage = Utility.Utf8ToString(br.ReadBytes(ITypeLanguageSize));
				// IndexTypeData is a struct, so each Add stores a boxed copy, and reusing itd
				// leaves earlier records unchanged.
				indexesTypeData.Add(itd);
			}
			
			fs.Seek(endPos, SeekOrigin.Begin);
		}
		#endregion
		 
		#region Search in index
		/// <summary>
		/// Collects, in file order, the entries equal to searchedKeyword under CompareIndexes,
		/// starting at BlockNumber. It scans to the first match, recurses into the previous block
		/// when that match opens its block, then follows the run forward. FirstBlock bounds the
		/// backward recursion; an empty list means no match.
		/// </summary>
		protected ArrayList FindIndex(FileStream fs, Book book, int BlockNumber, int FirstBlock)
		{
			ArrayList result = new ArrayList();
			int compResult = -1;
			
			// The + 2 skips the first entry's offset, so CompareIndexes starts at the length byte.
			fs.Seek(BlockNumber * blockDataSize + 2, SeekOrigin.Begin);
			
			//je hledany index v tomto bloku?
			while((compResult = CompareIndexes(fs, BlockNumber)) != 0 && fs.Position < ((BlockNumber+1)*blockDataSize))
			{
				// CompareIndexes left the stream after the index text; going back IndexLen + 1 + 2
				// bytes returns to the entry's offset field.
				fs.Seek(-IndexLen-1-2, SeekOrigin.Current);
				BinaryReader ptr = new BinaryReader(fs);
				Int16 indexPointer = ptr.ReadInt16();
				// An offset of 0 moves to the next block's start, and with BlockNumber unchanged
				// the position test ends the scan.
				if(indexPointer == 0) //ma nasledujici prvek
				{
					fs.Seek((BlockNumber+1) * blockDataSize, SeekOrigin.Begin);
				}
				else
				{
					fs.Seek(indexPointer-2, SeekOrigin.Current);
					if(ptr.ReadInt16() == -1) //konec bloku
					{
						// End of block: the stream moves past the next block's offset field,
						// beyond this block, so the scan of this block stops.
						fs.Seek((BlockNumber+1) * blockDataSize + 2, SeekOrigin.Begin);
					}
				}
			}
			if(compResult == 0)
			{
				ArrayList resPomoc = new ArrayList();
				BinaryReader br = new BinaryReader(fs);
				// The stream is just past the matched index text, where the entry's two Int64
				// fields follow.
				long KeywordPos = br.ReadInt64();
				long KeywordLen = br.ReadInt64();
				
				TitleLen = br.ReadByte();
				
        		UTF8Encoding encoding = new UTF8Encoding();
        		byte[] buff = br.ReadBytes(TitleLen);
        		Char[] Chars = encoding.GetChars(Utility.ByteArrayDecrypt(buff, BlockNumber, TitleLen));
        		
				foundIndexTitle = new String(Chars);
				fs.Seek(-TitleLen-1-8-8-IndexLen-1-2, SeekOrigin.Current);
				Keyword keyword = new Keyword(book, foundIndexTitle, fs.Position,
				                                             KeywordPos, KeywordLen);
				result.Add(keyword);
				// Entry start is kept so the stream can return here after the recursive call moves
				// it.
				long PositionOfCurrentIndexStart = fs.Position;
				level++;
				// A match at the very start of a block may continue an equal run from the previous
				// block; the recursion gathers those entries, which are then put before this one
				// to keep file order.
				if (fs.Position % blockDataSize == 0 && ((BlockNumber - 1 >= FirstBlock))) //zacatek bklokuS
				{
					resPomoc = FindIndex(fs, book, BlockNumber-1, FirstBlock);
					resPomoc.Add(result[0]);
					result.Clear();
					foreach(Keyword kwd in resPomoc)
					{
						result.Add(kwd);
					}
				}
				level--;
				// Reading the offset and seeking by it from after the offset field lands 2 bytes
				// past the next entry's start, on its length byte.
				fs.Seek(PositionOfCurrentIndexStart, SeekOrigin.Begin);
				Int16 PointerToNextIndex = br.ReadInt16();
				fs.Seek(PointerToNextIndex, SeekOrigin.Current);

				// Continues while entries equal searchedKeyword and the stream stays inside the
				// current block.
				while ((fs.Position < ((BlockNumber+1)*blockDataSize))
				       && (compResult = CompareIndexes(fs, BlockNumber)) == 0)
				{
					KeywordPos = br.ReadInt64();
					KeywordLen = br.ReadInt64();
				
					TitleLen = br.ReadByte();
				
	        		encoding = new UTF8Encoding();
	        		buff = br.ReadBytes(TitleLen);
	        		Chars = encoding.GetChars(Utility.ByteArrayDecrypt(buff, BlockNumber, TitleLen));
        		
					foundIndexTitle = new String(Chars);
					fs.Seek(-TitleLen-1-8-8-IndexLen-1-2, SeekOrigin.Current);
					keyword = new Keyword(book, foundIndexTitle, fs.Position,
					                                             KeywordPos, KeywordLen);
					result.Add(keyword);
					Int16 pointerToPreviousIndex = br.ReadInt16();

					// Offset 0: jumps past the next block's offset field without changing
					// BlockNumber, so the position test ends the loop.
					if(pointerToPreviousIndex == 0) //ma nasledujici prvek
					{
						fs.Seek((BlockNumber+1) * blockDataSize + 2, SeekOrigin.Begin);
					}
					else
					{
						fs.Seek(pointerToPreviousIndex-2, SeekOrigin.Current);
						if(br.ReadInt16() == -1) //konec bloku
						{
							// At the outermost call the run may go on, so BlockNumber advances and
							// scanning continues in the next block; a recursive call moves beyond
							// its block and stops, since the outer call covers later blocks.
							if(level == 0)
							{
								BlockNumber++;
								fs.Seek(BlockNumber * blockDataSize + 2, SeekOrigin.Begin);
							}
							else
							{
								fs.Seek((BlockNumber+1) * blockDataSize + 2, SeekOrigin.Begin);
							}
						}
					}
				}
			}
			return result;
		}
		#endregion
		
		#region search - block
		/// <summary>
		/// Binary search over the index's blocks by each block's first entry, returning the block
		/// where searchedKeyword's run would start. Example: blocks 10 to 13 with the key between
		/// the first entries of 11 and 12: middle 11 compares greater, so the low bound becomes 12;
		/// middle 12 compares less, so the high bound becomes 11; the final step returns 11.
		/// </summary>
		protected int FindBlock(FileStream fs, int FirstBlock, int BlocksCount)
		{
			int middle;
			int retBlock = FirstBlock;
			int operation = 0;
			int iFirstBlock = FirstBlock;
			int iLastBlock = FirstBlock + BlocksCount - 1;

			do{
				middle = (FirstBlock + iLastBlock) / 2;
				fs.Seek(middle * blockDataSize + 2, SeekOrigin.Begin);
				// Positive when the searched text sorts after the block's first entry, so the
				// search moves right; negative moves left; zero stops; an empty block's -100
				// counts as less.
				if((operation = CompareIndexes(fs, middle)) > 0)
				   FirstBlock = middle + 1;
				if(operation < 0)
				   iLastBlock = middle - 1;
				} while(FirstBlock <= iLastBlock && operation != 0);

			// When the last probed block's first entry sorts after the key, the key lies in the
			// block before it, unless that would go below the first block.
			if(operation < 0 && FirstBlock > iLastBlock && middle > retBlock)
				middle--;
			return middle;
		}
		
		/// <summary>
		/// Reads the length byte and index text at the stream position, decodes them and compares
		/// searchedKeyword with that text under the index language, ignoring case and trimming
		/// not-needed characters at both ends. It leaves the stream after the text and IndexLen
		/// set, which FindIndex needs for its seek back.
		/// </summary>
		private int CompareIndexes(FileStream fs, int BlockNumber)
		{
			BinaryReader br = new BinaryReader(fs);
			
			IndexLen = br.ReadByte();
			// A zero length marks an empty block; -100 sorts it before any key.
			if(IndexLen == 0) //empty block
			{
				return -100;
			}
			UTF8Encoding encoding = new UTF8Encoding();
			byte[] buff = br.ReadBytes(IndexLen);
			
    		Char[] Chars = encoding.GetChars(Utility.ByteArrayDecrypt(buff, BlockNumber, IndexLen));
    		
			String foundIndex = new String(Chars);
			
			CultureInfo culture = new CultureInfo(currentIndexTypeData.indexLanguage);
			
			if(!searchInSubstrings)
			{
				string ind = "";
				string srch = "";
				if(removeDiacritics)
				{
					ind = RemoveDiacritics(foundIndex).Trim(MbeSettings.GetNotNeededChars());
					srch = RemoveDiacritics(searchedKeyword).Trim(MbeSettings.GetNotNeededChars());
				}
				else
				{
					ind = foundIndex.Trim(MbeSettings.GetNotNeededChars());
					srch = searchedKeyword.Trim(MbeSettings.GetNotNeededChars());
				}
				
				// Negative when the search sorts before the entry, zero when equal, positive when
				// after.
				return String.Compare(srch, ind , true, culture);
			}

			string lindex = "";
			string lsearch = "";
			
			if(removeDiacritics)
			{
				lindex = RemoveDiacritics(foundIndex).Trim(MbeSettings.GetNotNeededChars());
				lsearch = RemoveDiacritics(searchedKeyword).Trim(MbeSettings.GetNotNeededChars());
			}
			else
			{
				lindex = foundIndex.Trim(MbeSettings.GetNotNeededChars());
				lsearch = searchedKeyword.Trim(MbeSettings.GetNotNeededChars());
			}
			
			// In substring mode an exact match returns 1; otherwise only the first lsearch.Length
			// characters of the entry are compared, e.g. search "hous" against entry "house" gives
			// 0.
			if(String.Compare(lsearch, lindex , true, culture) != 0)
			{
				return String.Compare(lsearch, 0, lindex, 0, lsearch.Length , true, culture);;
			}
			return 1;
		}
		#endregion
		
		/// <summary>
		/// Replaces the listed accented letters with plain ones, mostly lowercase (Ď, Ť and Ň stay
		/// uppercase), turns apostrophe variants into ’ and removes every hyphen. Example:
		/// "Žluť-oučký" becomes "zlutoucky". Letters not listed keep their form and case.
		/// </summary>
		private static string RemoveDiacritics(string withDiacritic)
		{
			withDiacritic = withDiacritic.Replace('á', 'a');
			withDiacritic = withDiacritic.Replace('é', 'e');
			withDiacritic = withDiacritic.Replace('í', 'i');
			withDiacritic = withDiacritic.Replace('ó', 'o');
			withDiacritic = withDiacritic.Replace('ú', 'u');
			withDiacritic = withDiacritic.Replace('ů', 'u');
			withDiacritic = withDiacritic.Replace('ý', 'y');
			withDiacritic = withDiacritic.Replace('ě', 'e');
			withDiacritic = withDiacritic.Replace('š', 's');
			withDiacritic = withDiacritic.Replace('č', 'c');
			withDiacritic = withDiacritic.Replace('ř', 'r');
			withDiacritic = withDiacritic.Replace('ž', 'z');
			withDiacritic = withDiacritic.Replace('ď', 'd');
			withDiacritic = withDiacritic.Replace('ť', 't');
			withDiacritic = withDiacritic.Replace('ň', 'n');
			withDiacritic = withDiacritic.Replace('ä', 'a');
			withDiacritic = withDiacritic.Replace('ö', 'o');
			withDiacritic = withDiacritic.Replace('ü', 'u');
			withDiacritic = withDiacritic.Replace('â', 'a');
			withDiacritic = withDiacritic.Replace('ê', 'a');
			withDiacritic = withDiacritic.Replace('ô', 'o');
			withDiacritic = withDiacritic.Replace('è', 'e');
			withDiacritic = withDiacritic.Replace('\'', '’');
			withDiacritic = withDiacritic.Replace('´', '’');
			withDiacritic = withDiacritic.Replace('’', '’');
			withDiacritic = withDiacritic.Replace('Ě', 'e');
			withDiacritic = withDiacritic.Replace('Š', 's');
			withDiacritic = withDiacritic.Replace('Č', 'c');
			withDiacritic = withDiacritic.Replace('Ř', 'r');
			withDiacritic = withDiacritic.Replace('Ž', 'z');
			withDiacritic = withDiacritic.Replace('Ď', 'D');
			withDiacritic = withDiacritic.Replace('Ť', 'T');
			withDiacritic = withDiacritic.Replace('Ň', 'N');
			withDiacritic = withDiacritic.Replace('Á', 'a');
			withDiacritic = withDiacritic.Replace('É', 'e');
			withDiacritic = withDiacritic.Replace('Í', 'i');
			withDiacritic = withDiacritic.Replace('Ó', 'o');
			withDiacritic = withDiacritic.Replace('Ú', 'u');
			withDiacritic = withDiacritic.Replace('Ů', 'u');
			withDiacritic = withDiacritic.Replace('Ý', 'y');
			withDiacritic = withDiacritic.Replace('Ä', 'a');
			withDiacritic = withDiacritic.Replace('Ö', 'o');
			withDiacritic = withDiacritic.Replace('Ü', 'u');
			// Splitting on '-' and joining the pieces drops each hyphen, so "e-mail" becomes
			// "email".
			string[] sp = withDiacritic.Split('-');
			StringBuilder sb = new StringBuilder();
			foreach(string s in sp)
			{
				sb.Append(s);
			}
			withDiacritic = sb.ToString();
			return withDiacritic;
		}
		
		#region Search in user dictionaroes
		///<summary>
		///Find all items of searched index in the user dictionary
		///</summary>
		private ArrayList FindUserIndex(Book book)
		{
			// Parses the user dictionary as XML and adds a UserKeyword when a Translation child
			// follows an Index child equal to searchedKeyword by exact, case-sensitive equality;
			// Index must come first, because the test runs at Translation. XML that is not
			// well-formed yields an empty list, while other errors, such as a missing file, are
			// not caught.
			ArrayList result = new ArrayList();
			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched during loading.
			doc.XmlResolver = null;
			try
			{
				doc.Load(book.FileName);
				UserKeyword userKeyword;
				// retrieve all nodes containing tag "Keyword"
				XmlNodeList nodes = doc.GetElementsByTagName("Keyword");
				// GetElementsByTagName finds Keyword elements at any depth.
				foreach(XmlNode aNode in nodes) // 'aNode' index
				{
					userKeyword = new UserKeyword();
					XmlNodeList childNodes = aNode.ChildNodes;
					foreach(XmlNode childNode in childNodes) // 'childNode' index
					{
						if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals("Index"))
						{
							userKeyword.Index = childNode.InnerText;
						}
						if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals("Translation"))
						{
							userKeyword.Translation = childNode.InnerText;
							if(searchedKeyword.Equals(userKeyword.Index))
							{
								result.Add(userKeyword);
							}
						}
					}
					
				}
			}
			catch (XmlException)
			{
			}
			return result;
		}
		#endregion
	}
}
