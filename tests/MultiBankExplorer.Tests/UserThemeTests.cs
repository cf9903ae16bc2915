/*
 * Checks a user theme's life cycle: create it, rename it along with its file, add and remove
 * keywords, then find it again in a new UserThemes instance and load its keywords.
 */
using System.IO;
using MultiBankExplorer.Data;
using MultiBankExplorer.Logic;
using Xunit;

namespace MultiBankExplorer.Tests
{
    [Collection("Program")]
    public class UserThemeTests
    {
        public UserThemeTests()
        {
            TestWorld.Init();
        }

        [Fact]
        public void CreateRenameAddRemoveKeywordsAndLoadBack()
        {
            MbeApp.userThemes.CreateTheme("Animals");
            Theme theme = (Theme)MbeApp.userThemes.Themes[MbeApp.userThemes.Themes.Count - 1];
            // RenameTheme takes only the new name; the theme it renames is the one set here as
            // SelectedTheme.
            MbeApp.userThemes.SelectedTheme = theme;
            MbeApp.userThemes.RenameTheme("Pets");
            Assert.Equal("Pets", theme.Name);
            Assert.Equal(MbeSettings.ThemesDir + "Pets.mbt", theme.FilePath);
            // The rename moves the file rather than copying it, so Animals.mbt must be gone.
            Assert.False(File.Exists(MbeSettings.ThemesDir + "Animals.mbt"));

            Book book = TestWorld.BookOf("EnCs60");
            theme.AddCurrentKeyword(new Keyword(book, "dog", 0, 0, 0));
            theme.AddCurrentKeyword(new Keyword(book, "cat", 0, 0, 0));
            UserKeyword userKeyword = new UserKeyword();
            userKeyword.Index = "mouse";
            userKeyword.KeywordBook = book;
            // A UserKeyword that carries a book is accepted here as well as a Keyword.
            theme.AddCurrentKeyword(userKeyword);
            Assert.Equal("cat", ((UserThemeKeyword)theme.UserThemeKeywords[0]).Index);
            // Sorted order is cat, dog, mouse, so index 1 removes dog.
            theme.RemoveKeyword(1);

            UserThemes loaded = TestWorld.NewInstance<UserThemes>();
            Theme pets = null;
            foreach (Theme t in loaded.Themes)
            {
                if (t.Name == "Pets")
                {
                    pets = t;
                }
            }
            Assert.NotNull(pets);
            pets.LoadKeywords();
            Assert.Equal(2, pets.UserThemeKeywords.Count);
            Assert.Equal("mouse", ((UserThemeKeyword)pets.UserThemeKeywords[1]).Index);
            // The keyword's book is kept as a relative file name.
            Assert.Equal("Dictionaries/EnCs60.mbb", ((UserThemeKeyword)pets.UserThemeKeywords[1]).BookFileName);
        }
    }
}
