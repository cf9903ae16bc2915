using System.Collections;
using MultiBankExplorer.Data;
using Xunit;

namespace MultiBankExplorer.Tests
{
    [Collection("Program")]
    public class SettingsTests
    {
        public SettingsTests()
        {
            TestWorld.Init();
        }

        [Fact]
        public void SavedSettingsLoadBack()
        {
            MbeSettings settings = MbeApp.settings;
            settings.LoadAvailableLanguages();
            Assert.Equal(2, settings.AvailableLanguages.Count);
            Assert.Equal("cs", ((Language)settings.AvailableLanguages[1]).languageId);
            Assert.Equal("en", settings.SelectedLanguage);

            settings.SelectedLanguage = "cs";
            settings.AutoPlayInterval = 25;
            settings.TreeFntSize = 11f;
            settings.MultiBankExplorerSizeWidth = 900;
            settings.DisplayPhrasesBlock = false;
            settings.PlayPronunciationAutomatically = true;
            try
            {
                settings.SaveSettings();
                MbeSettings loaded = TestWorld.NewInstance<MbeSettings>();
                Assert.Equal("cs", loaded.SelectedLanguage);
                Assert.Equal(25, loaded.AutoPlayInterval);
                Assert.Equal(11f, loaded.TreeFntSize);
                Assert.Equal(900, loaded.MultiBankExplorerSizeWidth);
                Assert.False(loaded.DisplayPhrasesBlock);
                Assert.True(loaded.PlayPronunciationAutomatically);
                Assert.False(loaded.SearchAlwaysInSubstrings);
                loaded.LoadAvailableLanguages();
                Assert.Equal("Čeština", ((Language)loaded.AvailableLanguages[1]).languageName);
            }
            finally
            {
                settings.SelectedLanguage = "en";
                settings.DisplayPhrasesBlock = true;
                settings.PlayPronunciationAutomatically = false;
                settings.SaveSettings();
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            }
        }
    }
}
