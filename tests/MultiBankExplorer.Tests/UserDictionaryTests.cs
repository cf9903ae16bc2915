/*
 * Checks a user dictionary's round trip through MbeApp: create it, add, edit and remove keywords,
 * export them as text, then read them back from its file with a fresh UserDict.
 */
using System.IO;
using MultiBankExplorer.Data;
using Xunit;

namespace MultiBankExplorer.Tests
{
    [Collection("Program")]
    public class UserDictionaryTests
    {
        public UserDictionaryTests()
        {
            TestWorld.Init();
        }

        [Fact]
        public void CreateAddEditRemoveSaveToTextAndLoadBack()
        {
            Book book = MbeApp.userDictionaries.CreateDictionary("Fruit", "en");
            Assert.Equal(MbeSettings.UserDictionariesDir + "Fruit.mbu", book.FileName);
            UserDict dictionary = (UserDict)MbeApp.userDictionaries.Dictionaries[MbeApp.userDictionaries.Dictionaries.Count - 1];

            dictionary.AddKeyword("pear", "hruška");
            dictionary.AddKeyword("apple", "jablko");
            dictionary.AddKeyword("plum", "švestka");
            // Apple comes first though it was added second, so keywords are kept sorted by index.
            Assert.Equal("apple", ((UserKeyword)dictionary.UserDictionaryKeywords[0]).Index);

            dictionary.EditedKeywordIndex = 0;
            dictionary.EditKeyword("apricot", "meruňka");
            Assert.Equal("meruňka", ((UserKeyword)dictionary.UserDictionaryKeywords[0]).Translation);

            // The list is now apricot, pear, plum, so this drops pear.
            dictionary.RemoveKeyword(1);

            string text = Path.Combine(TestWorld.Root, "fruit.txt");
            dictionary.SaveToTextFile(text);
            // Carriage returns are stripped so the check holds for either line ending.
            Assert.Equal("Fruit\napricot - meruňka\n\nplum - švestka\n\n", File.ReadAllText(text).Replace("\r", ""));

            UserDict loaded = new UserDict("Fruit", "en");
            // No save is called before this, so each change must already be in the dictionary's
            // file.
            loaded.LoadKeywords();
            Assert.Equal(2, loaded.UserDictionaryKeywords.Count);
            Assert.Equal("plum", ((UserKeyword)loaded.UserDictionaryKeywords[1]).Index);
            Assert.Equal("švestka", ((UserKeyword)loaded.UserDictionaryKeywords[1]).Translation);
        }
    }
}
