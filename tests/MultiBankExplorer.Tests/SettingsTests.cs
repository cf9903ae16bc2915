/*
 * Checks that MbeSettings writes itself to the settings file and that a fresh instance reads the
 * same values back; TestWorld.NewInstance builds that instance through the private constructor. A
 * second test puts a word where a number belongs and expects a message box and a loaded instance
 * instead of a crash. Both tests restore the shared settings file and the English UI culture
 * afterwards, since the other tests use them.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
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
            // The two sample languages are listed with Czech second, and English is the selected
            // one at start.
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
                // Only SaveSettings writes the file, so the new instance sees these values;
                // SearchAlwaysInSubstrings was not changed and must load as false.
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
                // The shared instance is saved with its old values, and the thread's UI culture is
                // set back to English in case loading Czech changed it.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            }
        }

        [Fact]
        public void SettingsFileWithAWordForANumberIsReportedAndTheProgramStarts()
        {
            File.WriteAllText(MbeSettings.SettingsDir + MbeSettings.SettingsFile,
                "<Settings><Themes><AutoPlayInterval>ten</AutoPlayInterval></Themes></Settings>");
            try
            {
                MbeSettings loaded = null;
                Exception error = null;
                // The constructor runs through Post so the message box it shows does not block
                // this thread. Answer then presses OK and fails the test if no box came, and the
                // failure message shows any exception caught.
                UiThread.Post(() =>
                {
                    try
                    {
                        loaded = TestWorld.NewInstance<MbeSettings>();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                });
                Assert.True(UiThread.Answer(DialogResult.OK), "no message box; " + error);
                Assert.True(UiThread.WaitFor(() => loaded != null));
                // Construction carried on past the bad value, and AutoPlayInterval ends as 10.
                Assert.Equal(10, loaded.AutoPlayInterval);
            }
            finally
            {
                // Saving the shared instance replaces the broken file, and a new instance is
                // loaded from it once more on the UI thread.
                MbeApp.settings.SaveSettings();
                UiThread.Run(() => TestWorld.NewInstance<MbeSettings>());
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            }
        }
    }
}
