/*
 * These tests seed a Books.xml in the settings folder and build a Bookcase through
 * TestWorld.NewInstance so that it reads that file. They then move books between the available and
 * active lists and check the order, the priorities and what SaveBooks writes. The move methods act
 * on SelectedBook, so every move first selects a book, which the Move helper does in one call.
 * Each test deletes the seeded file in a finally block, so the next Bookcase built reads no
 * leftovers.
 */
using System.IO;
using MultiBankExplorer.Data;
using MultiBankExplorer.Logic;
using Xunit;

namespace MultiBankExplorer.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, which matters because they share
    /// the program's static state and its settings files.
    /// </summary>
    [Collection("Program")]
    public class BookcaseTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so TestWorld.Init runs before each one.
        /// </summary>
        public BookcaseTests()
        {
            TestWorld.Init();
        }

        [Fact]
        public void BooksLoadMoveChangePrioritySaveAndLoadBack()
        {
            string saved = MbeSettings.SettingsDir + "Books.xml";
            // The file is written before the Bookcase is made because building one reads it, and
            // only EnCs60 is listed as active.
            File.WriteAllText(saved, "<Bookcase><AvailableBooks></AvailableBooks><ActiveBooks>"
                + "<Book><FilePath>Dictionaries/EnCs60.mbb</FilePath></Book></ActiveBooks></Bookcase>");
            try
            {
                Bookcase bookcase = TestWorld.NewInstance<Bookcase>();
                Assert.Single(bookcase.ActiveBooks);
                Book enCs = (Book)bookcase.ActiveBooks[0];
                Assert.Equal("English-Czech Dictionary", enCs.Name);
                Assert.Equal("CsEn61", enCs.OppositeBookName);
                Assert.True(enCs.DisplayBlocks);
                // CsEn61 is not listed in the file, so the test expects it among NewBooks rather
                // than among the active or available books.
                Assert.Single(bookcase.NewBooks);
                Book csEn = (Book)bookcase.NewBooks[0];
                Assert.Equal("Dictionaries/CsEn61.mbb", csEn.FileName);

                // the new book is put among the available ones, then activated
                csEn.Priority = (byte)bookcase.AvailableBooks.Count;
                // Priority was set from Count before the Add, so it equals the index the book
                // takes in the list; the list was empty, which gives 0.
                bookcase.AvailableBooks.Add(csEn);
                bookcase.SelectedBook = csEn;
                bookcase.MoveToActiveBooks();
                Assert.Equal(new[] { enCs, csEn }, bookcase.ActiveBooks.ToArray());
                // EnCs60 names CsEn61 as its opposite, and the lookup is expected to work from the
                // other side too.
                Assert.Same(enCs, bookcase.FindOppositeBook(csEn));

                // csEn is still selected, so moving it up one place puts it before enCs.
                bookcase.ChangePriority(true);
                Assert.Equal(new[] { csEn, enCs }, bookcase.ActiveBooks.ToArray());
                // A second move up from the first place leaves it first with priority 0.
                bookcase.ChangePriority(true);
                Assert.Equal(0, csEn.Priority);
                bookcase.ChangePriority(false);
                Assert.Equal(new[] { enCs, csEn }, bookcase.ActiveBooks.ToArray());

                // Moving enCs out leaves csEn as the only active book.
                bookcase.SelectedBook = enCs;
                bookcase.MoveToAvailableBooks();
                Assert.Equal(new[] { csEn }, bookcase.ActiveBooks.ToArray());
                Assert.Equal(new[] { enCs }, bookcase.AvailableBooks.ToArray());

                // the last active book stays active
                bookcase.SelectedBook = csEn;
                bookcase.MoveToAvailableBooks();
                Assert.Single(bookcase.ActiveBooks);

                // Both books are now written to the file, so the reloaded bookcase has no NewBooks
                // left.
                bookcase.SaveBooks();
                Bookcase loaded = TestWorld.NewInstance<Bookcase>();
                Assert.Equal("Dictionaries/CsEn61.mbb", ((Book)loaded.ActiveBooks[0]).FileName);
                Assert.Equal("Dictionaries/EnCs60.mbb", ((Book)loaded.AvailableBooks[0]).FileName);
                Assert.Empty(loaded.NewBooks);
            }
            finally
            {
                // Deleted in finally, so a failed assert does not leave the file for the other
                // tests.
                File.Delete(saved);
            }
        }

        [Fact]
        public void BooksMovedInAndOutAreRemovedAgainByTheirPlace()
        {
            string saved = MbeSettings.SettingsDir + "Books.xml";
            // Both shipped books start active, in the order listed.
            File.WriteAllText(saved, "<Bookcase><AvailableBooks></AvailableBooks><ActiveBooks>"
                + "<Book><FilePath>Dictionaries/EnCs60.mbb</FilePath></Book><Book><FilePath>Dictionaries/CsEn61.mbb</FilePath></Book></ActiveBooks></Bookcase>");
            try
            {
                Bookcase bookcase = TestWorld.NewInstance<Bookcase>();
                Book enCs = (Book)bookcase.ActiveBooks[0];
                Book csEn = (Book)bookcase.ActiveBooks[1];
                Book herbs = new Book();
                herbs.FileName = MbeSettings.UserDictionariesDir + "Herbs.mbu";
                Book mint = new Book();
                mint.FileName = MbeSettings.UserDictionariesDir + "Mint.mbu";
                // Only mint gets a priority of its own, which lets the test check that the order
                // comes from the moves and not from this value.
                mint.Priority = 1;
                bookcase.AvailableBooks.AddRange(new[] { herbs, mint });

                // a user book activated after another goes last, and is taken out from there
                Move(bookcase, herbs, bookcase.MoveToActiveBooks);
                Move(bookcase, mint, bookcase.MoveToActiveBooks);
                Move(bookcase, mint, bookcase.MoveToAvailableBooks);
                // herbs goes after csEn and mint after herbs, so mint is taken from the last place
                // and herbs stays third.
                Assert.Equal(new[] { enCs, csEn, herbs }, bookcase.ActiveBooks.ToArray());

                // the books after one taken out are taken out from their new place
                Move(bookcase, enCs, bookcase.MoveToAvailableBooks);
                Move(bookcase, herbs, bookcase.MoveToAvailableBooks);
                // After enCs leaves, herbs moves from index 2 to index 1 and must be taken out
                // from there. The books moved out follow mint in the order they left, which gives
                // mint, enCs, herbs.
                Assert.Equal(new[] { csEn }, bookcase.ActiveBooks.ToArray());
                Assert.Equal(new[] { mint, enCs, herbs }, bookcase.AvailableBooks.ToArray());
            }
            finally
            {
                File.Delete(saved);
            }
        }

        /// <summary>
        /// Selects the book and then runs the given bookcase action, which acts on SelectedBook.
        /// </summary>
        private static void Move(Bookcase bookcase, Book book, System.Action move)
        {
            bookcase.SelectedBook = book;
            move();
        }
    }
}
