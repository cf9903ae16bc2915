namespace MultiBankExplorer.Logic
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using MultiBankExplorer.Data;
    using RalsaVel.Properties;

    /// <summary>
    /// Performs the operations on different books.
    /// </summary>
    internal sealed class Bookcase
    {
        // Some positions of the books which point on the corresponding field in book file 
        private static long oppositeBookPosition = 0x2f00;
        private static long displayBlockPosition = 0x2f06;
        
        // Multi-threaded singleton implementation which works with C# 3.0
        private static readonly object padlock = new object();
        
        // Used to store the singleton
        private static Bookcase instance;
        
        // Private variables
        private ArrayList activeBooks;
        private ArrayList availableBooks;
        private ArrayList newBooks;
        private Book selectedBook; 
        private int activeUserBooksCount;
        
        /// <summary>
        /// Gets the books, which are activated and shown in the search box.
        /// </summary>
        /// <value>Activated books.</value>
        internal ArrayList ActiveBooks
        {
            get { return this.activeBooks; }
        }
        
        /// <summary>
        /// Gets the available (deactivated) books.
        /// </summary>
        /// <value>Deactivated books.</value>
        internal ArrayList AvailableBooks
        {
            get { return this.availableBooks; }
        }
        
        /// <summary>
        /// Gets the books, which are new on hard disk and not present in the other lists.
        /// </summary>
        /// <value>New books.</value>
        internal ArrayList NewBooks
        {
            get { return this.newBooks; }
        }
        
        /// <summary>
        /// Gets or sets the currently selected book by the user.
        /// </summary>
        /// <value>Currently selected book.</value>
        internal Book SelectedBook
        {
            get { return this.selectedBook; }
            set { this.selectedBook = value; }
        }
        
        /// <summary>
        /// Gets or sets the number of active user books.
        /// </summary>
        /// <value>Number of active user books.</value>
        internal int ActiveUserBooksCount
        {
            get { return this.activeUserBooksCount; }
            set { this.activeUserBooksCount = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the Bookcase class.
        /// </summary>
        private Bookcase() 
        {
            this.activeBooks = new ArrayList();
            this.availableBooks = new ArrayList();
            this.newBooks = new ArrayList();
            
            this.LoadBooks();
            this.DetectNewBooks();
        }

        /// <summary>
        /// Gets the instance of the application bookcase.
        /// </summary>
        /// <value>Singleton instance</value>
        internal static Bookcase Instance
        {
            get 
            {
                if (instance == null)
                {
                    lock (padlock)
                    {
                        if (instance == null)
                        {
                            instance = new Bookcase();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Changes the priority of the activated books.
        /// </summary>
        /// <param name="up">Priority up when true, priority down when false.</param>
        internal void ChangePriority(bool up)
        {
            if (up && this.selectedBook.Priority != 0)
            {
                this.activeBooks.RemoveAt(this.selectedBook.Priority);
                this.selectedBook.Priority--;
                this.activeBooks.Insert(this.selectedBook.Priority, this.selectedBook);

                // Update all priorities
                for (int i = 0; i < this.activeBooks.Count; i++)
                {
                    Book b = (Book)this.activeBooks[i];
                    b.Priority = (byte)i;
                }
            }
            else if (!up && this.selectedBook.Priority < this.activeBooks.Count - this.activeUserBooksCount - 1)
            {
                this.activeBooks.RemoveAt(this.selectedBook.Priority);
                this.selectedBook.Priority++;
                this.activeBooks.Insert(this.selectedBook.Priority, this.selectedBook);

                // Update all priorities
                for (int i = 0; i < this.activeBooks.Count; i++)
                {
                    Book b = (Book)this.activeBooks[i];
                    b.Priority = (byte)i;
                }
            }
        }

        /// <summary>
        /// Loads the books list from xml.
        /// </summary>
        private void LoadBooks()
        {
            FileStream fs = null;
            Book book = null;
            
            DirectoryInfo dir = new DirectoryInfo(MbeSettings.SettingsDir);
            if (!dir.Exists)
            {
                dir.Create();
            }
            
            string path = MbeSettings.SettingsDir + "Books.xml";
            FileInfo fileInfo = new FileInfo(path);
            if (!fileInfo.Exists)
            {
                path = "Settings/Books.xml";
            }
            
            fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                XmlTextReader textReader = new XmlTextReader(fs);
                try
                {
                    while (textReader.Name != "AvailableBooks")
                    {
                        textReader.Read();
                    }
                    
                    // Load available books
                    while (textReader.Read())
                    {
                        if (textReader.MoveToContent() == XmlNodeType.EndElement && textReader.Name == "AvailableBooks")
                        {
                            break;
                        }
                        
                        if (textReader.MoveToContent() == XmlNodeType.Element && textReader.Name == "Book")
                        {
                            book = new Book();
                        }

                        if (textReader.MoveToContent() == XmlNodeType.Element && textReader.Name == "FilePath" && book != null)
                        {
                            // read the full file path and name
                            book.FileName = textReader.ReadElementString("FilePath");

                            // retrieve book name, display block and opposite book name
                            string oppositeBook = string.Empty;
                            bool displayBlocks = true;
                            
                            book.Name = DetectBook(book.FileName, ref oppositeBook, ref displayBlocks);
                            book.OppositeBookName = oppositeBook;
                            book.DisplayBlocks = displayBlocks;
                            
                            if (!string.IsNullOrEmpty(book.Name))
                            {
                                // Add to the list of available books
                                book.Priority = (byte)this.availableBooks.Count;
                                this.availableBooks.Add(book);
                            }
                        }
                    }

                    while (textReader.Name != "ActiveBooks")
                    {
                        textReader.Read();
                    }
                    
                    // Load active books
                    while (textReader.Read())
                    {
                        if (textReader.MoveToContent() == XmlNodeType.EndElement && textReader.Name == "ActiveBooks")
                        {
                            break;
                        }

                        if (textReader.MoveToContent() == XmlNodeType.Element && textReader.Name == "Book")
                        {
                            book = new Book();
                        }

                        if (textReader.MoveToContent() == XmlNodeType.Element && textReader.Name == "FilePath" && book != null)
                        {
                            // read the full file path and name
                            book.FileName = textReader.ReadElementString("FilePath").Trim();

                            // retrieve book name, display block and opposite book name
                            string oppositeBook = string.Empty;
                            bool displayBlocks = true;
                            
                            book.Name = DetectBook(book.FileName, ref oppositeBook, ref displayBlocks);
                            book.OppositeBookName = oppositeBook;
                            book.DisplayBlocks = displayBlocks;
                            
                            if (!string.IsNullOrEmpty(book.Name))
                            {
                                fileInfo = new FileInfo(book.FileName);

                                if (fileInfo.Directory.Name.Equals("User Dictionaries"))
                                {
                                    this.activeUserBooksCount++;
                                }

                                book.Priority = (byte)this.activeBooks.Count;
                                this.activeBooks.Add(book);
                            }
                        }
                    }
                }

                // Mis-XMLed settings file, wrong xml sequence
                catch (XmlException ex)
                {
                    ex.ToString();

                    MessageBox.Show(
                        string.Format(CultureInfo.CurrentCulture, Messages.mInvalidFileDictionarySettingsLong),
                    Messages.mInvalidFile, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    fs.Close();  
                }  
            }
        }

        /// <summary>
        /// Writes the bookcase to xml file.
        /// </summary>
        internal void SaveBooks()
        {
            FileStream fs = null;
            
            string path = MbeSettings.SettingsDir + "Books.xml";
            try
            {
                Directory.CreateDirectory(MbeSettings.SettingsDir);
                                
                fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                
                FileInfo fileInfo = new FileInfo(path);
                
                // Check for file version and afterwards write to existing file
                if (fileInfo.Exists)
                {
                    XmlTextWriter textWriter = new XmlTextWriter(fs, Encoding.UTF8);
                    textWriter.WriteStartDocument();
                    
                    textWriter.WriteStartElement("Bookcase");

                    textWriter.WriteStartElement("AvailableBooks");
                    foreach (Book book in this.AvailableBooks)
                    {
                        textWriter.WriteStartElement("Book");
                        textWriter.WriteElementString("FilePath", book.FileName.ToString());
                        textWriter.WriteFullEndElement();
                    }

                    textWriter.WriteFullEndElement();

                    textWriter.WriteStartElement("ActiveBooks");
                    foreach (Book book in this.ActiveBooks)
                    {
                        textWriter.WriteStartElement("Book");
                        textWriter.WriteElementString("FilePath", book.FileName.ToString());
                        textWriter.WriteFullEndElement();
                    }

                    textWriter.WriteFullEndElement(); // end of active books element

                    textWriter.WriteFullEndElement();

                    // End of document
                    textWriter.Close();
                }
            }
            catch (ApplicationException)
            {
            }
            finally
            {
                fs.Close(); 
            }
        }

        /// <summary>
        /// Detects the book name by reading the book file using UTF-8 coding; the opposite book name is read from position 12032 and the display block flag from position 12038.
        /// </summary>
        /// <param name="fileName">Filename which should be examined.</param>
        /// <param name="oppositeBook">Is assigned the opposite book name read from the book file, stays unchanged for user dictionaries.</param>
        /// <param name="displayBlocks">Returns whether the book has any display blocks or not.</param>
        /// <returns>Book name on success, null otherwise.</returns>
        private static string DetectBook(string fileName, ref string oppositeBook, ref bool displayBlocks)
        {
            FileInfo fi = new FileInfo(fileName);
            if (fi.Exists)
            {
                if (fi.Extension.Equals(".mbb") || fi.Extension.Equals(".mbu"))
                {
                    if (fi.Directory.Name == "User Dictionaries")
                    {
                        string language = null;

                        FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                        XmlTextReader textReader = new XmlTextReader(fs);

                        if (textReader.IsStartElement("UserDictionary"))
                        {
                            while (textReader.Read())
                            {
                                if (textReader.MoveToContent() == XmlNodeType.Element && textReader.Name == "Language")
                                {
                                    language = textReader.ReadElementString();
                                    break;
                                }
                            }

                            string bookName = fi.Name.Remove(fi.Name.Length - fi.Extension.Length);
                            if (!string.IsNullOrEmpty(language))
                            {
                                textReader.Close();
                                fs.Close();

                                return bookName;
                            }
                        }

                        textReader.Close();
                        fs.Close();
                    }
                    else
                    {
                        UTF8Encoding utf8 = new UTF8Encoding();

                        // Read book name
                        FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                        BinaryReader reader = new BinaryReader(fs);
                        reader.ReadByte();

                        byte[] bytes = reader.ReadBytes(256);
                        char[] characters = utf8.GetChars(bytes);

                        string bookName = new string(characters).TrimEnd('\0');

                        // Read opposite book name
                        fs.Seek(oppositeBookPosition, SeekOrigin.Begin);
                        bytes = reader.ReadBytes(6);
                        characters = utf8.GetChars(bytes);
                        oppositeBook = new string(characters).TrimEnd('\0');

                        // Read display block information
                        fs.Seek(displayBlockPosition, SeekOrigin.Begin);
                        bytes = reader.ReadBytes(1);

                        if (bytes[0] == 0)
                        {
                            displayBlocks = true;
                        }
                        else
                        {
                            displayBlocks = false;
                        }
                        
                        reader.Close();
                        fs.Close();
                        
                        return bookName;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Detecting new files in the dictionaries folder.
        /// </summary>
        private void DetectNewBooks()
        {
            Book book;
            DirectoryInfo dir = new DirectoryInfo("Dictionaries/");
            
            if (dir.Exists)
            {
                FileInfo[] filesInFolder = dir.GetFiles();

                foreach (FileInfo file in filesInFolder)
                {
                    bool exists = false;
                    book = new Book();
                    book.FileName = "Dictionaries/" + file.Name;

                    string oppositeBook = string.Empty;
                    bool displayBlocks = true;
                    
                    book.Name = DetectBook(book.FileName, ref oppositeBook, ref displayBlocks);
                    book.OppositeBookName = oppositeBook;
                    book.DisplayBlocks = displayBlocks;
                    
                    if (!string.IsNullOrEmpty(book.Name))
                    {
                        foreach (Book tryingBook in this.availableBooks)
                        {
                            if (book.FileName == tryingBook.FileName)
                            {
                                exists = true;
                            }
                        }

                        foreach (Book tryingBook in this.activeBooks)
                        {
                            if (book.FileName == tryingBook.FileName)
                            {
                                exists = true;
                            }
                        }

                        // If the book was not detected in the Xml list then it has to be added to the new books list
                        if (!exists)
                        {
                            this.newBooks.Add(book);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected book from the active books to the available ones.
        /// </summary>
        internal void MoveToAvailableBooks()
        {
            int counter = 0;

            foreach (Book tmpBook in this.activeBooks)
            {
                FileInfo fi = new FileInfo(tmpBook.FileName);
                if (fi.Extension == ".mbb")
                {
                    counter++;
                }
            }

            FileInfo selectedFile = new FileInfo(this.selectedBook.FileName);
            if (selectedFile.Extension == ".mbb" && counter > 1)
            {
                this.activeBooks.RemoveAt(this.selectedBook.Priority);
                this.selectedBook.Priority = (byte)this.availableBooks.Count;
                this.availableBooks.Add(this.selectedBook);
            }

            if (selectedFile.Extension == ".mbu")
            {
                this.activeBooks.RemoveAt(this.selectedBook.Priority);
                this.selectedBook.Priority = (byte)this.availableBooks.Count;
                this.availableBooks.Add(this.selectedBook);

                selectedFile = new FileInfo(this.selectedBook.FileName);
                this.activeUserBooksCount--;
            }

            this.UpdatePriorities();
        }

        /// <summary>
        /// Moves the selected book from the available books to the active ones.
        /// </summary>
        internal void MoveToActiveBooks()
        {
            this.availableBooks.RemoveAt(this.selectedBook.Priority);
            this.selectedBook.Priority = (byte)(this.activeBooks.Count - this.activeUserBooksCount);

            FileInfo selectedFile = new FileInfo(this.selectedBook.FileName);
            if (selectedFile.Extension == ".mbu")
            {
                this.activeBooks.Add(this.selectedBook);
                this.activeUserBooksCount++;
            }
            else
            {
                // Add book to the normal dictionaries, not to the user dictionaries
                this.activeBooks.Insert(this.selectedBook.Priority, this.selectedBook);
            }

            this.UpdatePriorities();
        }

        /// <summary>
        /// Sets the priority of each active and available book to its index in its list.
        /// </summary>
        internal void UpdatePriorities()
        {
            for (int i = 0; i < this.activeBooks.Count; i++)
            {
                ((Book)this.activeBooks[i]).Priority = (byte)i;
            }

            for (int i = 0; i < this.availableBooks.Count; i++)
            {
                ((Book)this.availableBooks[i]).Priority = (byte)i;
            }
        }

        /// <summary>
        /// Finds and returns the opposite book to the transfered one.
        /// </summary>
        /// <param name="currentBook">The book you want to find the opposite book for.</param>
        /// <returns>Opposite book or null.</returns>
        internal Book FindOppositeBook(Book currentBook)
        {
            Book oppositeBook = null;
            
            if (currentBook != null)
            {
                // if the book file holds no opposite book name
                if (string.IsNullOrEmpty(currentBook.OppositeBookName))
                {
                    // Create opposite book name
                    string bookCode = currentBook.FileName.Substring(13, 4);
                    int bookNum = int.Parse(currentBook.FileName.Substring(13 + 4, 2), CultureInfo.CurrentCulture);
                    string oppositeBookFile = bookCode.Substring(2, 2) + bookCode.Substring(0, 2);

                    // Check if book C.E to C.J
                    if (string.Compare(oppositeBookFile.Substring(2, 2).ToUpper(CultureInfo.CurrentCulture), "CS", true, CultureInfo.CurrentCulture) == 0)
                    {
                        bookNum--;
                        oppositeBookFile = oppositeBookFile + bookNum.ToString(CultureInfo.CurrentCulture);
                    }

                    foreach (Book activeBook in this.ActiveBooks)
                    {
                        if (oppositeBookFile == activeBook.FileName.Substring(13, 6))
                        {
                            oppositeBook = activeBook;
                        }
                    }

                    if (oppositeBook == null)
                    {
                        foreach (Book availableBook in this.AvailableBooks)
                        {
                            if (oppositeBookFile == availableBook.FileName.Substring(13, 6))
                            {
                                oppositeBook = availableBook;
                            }
                        }
                    }
                }

                // if the book file holds the opposite book name
                else
                {
                    foreach (Book activeBook in this.ActiveBooks)
                    {
                        string oppositeBookFile = activeBook.FileName.Split('\\', '/', '.')[1]; // extension must be removed because some opposite book file entries contain wrong extension!
                        if (currentBook.OppositeBookName == oppositeBookFile)
                        {
                            oppositeBook = activeBook;
                        }
                    }

                    if (oppositeBook == null)
                    {
                        foreach (Book availableBook in this.AvailableBooks)
                        {
                            string oppositeBookFile = availableBook.FileName.Split('\\', '/', '.')[1]; // extension must be removed because some opposite book file entries contain wrong extension!
                            if (currentBook.OppositeBookName == oppositeBookFile)
                            {
                                oppositeBook = availableBook;
                            }
                        }
                    }
                }
            }
            
            return oppositeBook;
        }
    }
}
