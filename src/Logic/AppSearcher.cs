using System;
using System.Collections;
using System.Windows.Forms;
using MultiBankExplorer.Data;

namespace MultiBankExplorer.Logic
{
    /// <summary>
    /// Searches the active books for a word and hands the results to the main form.
    /// </summary>
    internal class AppSearcher : Searcher
    {
        /// <summary>
        /// Searches the keywords, phrases, translations, amendments and user dictionaries of the active books,
        /// sets the current keyword and raises DataToDisplay and DataToVisualize through the form.
        /// </summary>
        /// <param name="text">Searched word</param>
        /// <param name="form">Form that shows the results</param>
        internal void Search(string text, Form form)
        {
            mainFrm = form;
            searchedKeyword = text;
            displayedKeywordPrimary = text;
            currentKeyword = null;
            currentUserKeyword = null;

            SearchedIndexes sRes;
            searchInSubstrings = false;
            sRes.primaries = PrimarySearch(false, new ArrayList());
            sRes.primaries.AddRange(PrimarySearch(true, sRes.primaries));
            if (MbeApp.settings.SearchAlwaysInSubstrings)
            {
                searchInSubstrings = true;
                sRes.primaries.AddRange(PrimarySearch(true, sRes.primaries));
                searchInSubstrings = false;
            }
            sRes.phrases = PhraseSearch();
            sRes.translations = TranslationSearch();
            sRes.amendments = AmendmentSearch();
            sRes.users = UserDictionariesSearch();

            string markedTextTag = null;
            string markedText = null;
            if (sRes.primaries.Count > 0)
            {
                currentKeyword = (Keyword)sRes.primaries[0];
            }
            else if (sRes.translations.Count > 0)
            {
                currentKeyword = (Keyword)sRes.translations[0];
                markedTextTag = "P";
                markedText = currentKeyword.Title;
            }
            else if (sRes.phrases.Count > 0)
            {
                currentKeyword = (Keyword)sRes.phrases[0];
                markedTextTag = "F";
                markedText = currentKeyword.Title;
            }
            else if (sRes.amendments.Count > 0)
            {
                currentKeyword = (Keyword)sRes.amendments[0];
                markedTextTag = "TI";
                markedText = currentKeyword.Title;
            }
            else if (sRes.users.Count > 0)
            {
                currentUserKeyword = (UserKeyword)sRes.users[0];
            }

            OnDataToDisplay(new DataToDisplayEventArgs(sRes));
            if (currentKeyword != null)
            {
                OnDataToVisualize(new DataToVisualizeEventArgs(currentKeyword, markedTextTag, markedText));
            }
            else if (currentUserKeyword != null)
            {
                OnUserDataToVisualize(new UserDataToVisualizeEventArgs(currentUserKeyword));
            }
        }

        /// <summary>
        /// Searches a word clicked in an entry.
        /// </summary>
        /// <param name="text">Clicked text</param>
        internal void SplittedWordsSearch(string text)
        {
            string word = text.Trim(MbeSettings.GetTrimChars());
            if (!String.IsNullOrEmpty(word))
            {
                Search(word, mainFrm ?? Application.OpenForms[0]);
            }
        }
    }
}
