/*
 * Reacts to clicks and mouse-overs on elements of the displayed dictionary HTML.
 * ElementSelectReaction and ElementOverReaction both test the element's outer HTML against a
 * sequence of anchored regexes on tag and id or class. Before those tests, they step up to the
 * parent when the element is a SPAN of class DP or KP. Click branches play pronunciation audio
 * through the shared MbeApp.multimediaDataLoader, extract images with a new MultimediaDataLoader
 * and show them in an IllustrationFrm, start a search, or raise the parser's events. Hover
 * branches only set the hand cursor, so a new clickable element type usually needs a branch in
 * both methods.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MultiBankExplorer.Data;
using mBEbrowserSpace;
using System.Collections;
using System;
using MultiBankExplorer.Logic;


namespace MultiBankExplorer.Logic
{
    /// <summary>
    /// An HTML parser that was developed to be as applicable as possible for multimedia Chinsese Japanese dictionaries.
    /// </summary>
    class AppHtmlParser : HtmlParser
    {
        #region Constructor
        public AppHtmlParser()
            : base()
        { 
        }
        #endregion Constructor

        #region Variables

        /// <summary>
        /// Backing value for ContainsImage; apart from that property, nothing in this class reads
        /// or writes it.
        /// </summary>
        bool containsImage;
        /// <summary>
        /// Created with the parser and handed out by reference through Pronunciations, so callers
        /// can change its contents; no code in this class reassigns or fills it.
        /// </summary>
        ArrayList pronunciations= new ArrayList();
        
        #endregion Variables
        
        #region Properties

        internal bool ContainsImage
        {
            get 
            {
                return this.containsImage;
            }
            set
            {   
                this.containsImage = value;
            }
        }
        internal ArrayList Pronunciations
        {
            get
            {
                return pronunciations;
            }
        }
                
        #endregion Properties

        /// <summary>
        /// Needs element and element.Parent to be non-null, since the parent's OuterHtml is read at
        /// once. Each pattern starts with ^ and has no Multiline option, so a match count of 1
        /// means the tag starts the HTML. Because .* does not cross line breaks, the id or class
        /// must appear on the tag's first line.
        /// </summary>
        internal void ElementSelectReaction(HtmlElement element)
        {
            MatchCollection matches;
            string elementHTML = element.OuterHtml;
            string elementText = element.InnerText;
            string parentElementHTML = element.Parent.OuterHtml;

            // LINK_JCE chapter of first link entry formatting is replaced by SPAN_DP, correct the handling first
            matches = Regex.Matches(elementHTML, "^<SPAN .*((class=DP){1})");
            // A DP span is handled as its enclosing element, so the element, its HTML, its text
            // and its parent HTML are all re-read from the parent before any further test.
            if (matches.Count == 1)
            {
                element = element.Parent;
                elementHTML = element.OuterHtml;
                elementText = element.InnerText;
                parentElementHTML = element.Parent.OuterHtml;
            }

            // LINK_JCE chapter of first link entry formatting is replaced by SPAN_KP, correct the handling first
            matches = Regex.Matches(elementHTML, "^<SPAN .*((class=KP){1})");
            // This test runs on the HTML that may already have been lifted by the DP step. For
            // example, a DP span directly inside a KP span ends up handled as the KP span's
            // parent.
            if (matches.Count == 1)
            {
                element = element.Parent;
                elementHTML = element.OuterHtml;
                elementText = element.InnerText;
                parentElementHTML = element.Parent.OuterHtml;
            }

            // PRONUNCIATION
            matches = Regex.Matches(elementHTML, "^<IMG .*((id=VID){1})");
            // Pronunciation icons come as IMG with id=VID or AREA with id=VIDI, and both pass
            // their HTML to PronunciationPlay, which needs file and book attributes in it.
            if (matches.Count == 1)
            {
                PronunciationPlay(elementHTML);
                return;
            }
            
            // PRONUNCIATION
            matches = Regex.Matches(elementHTML, "^<AREA .*((id=VIDI){1})");
            if (matches.Count == 1)
            {
                PronunciationPlay(elementHTML);
                return;
            }

            // images
            matches = Regex.Matches(elementHTML, "^<IMG .*((id=images){1})");
            // The images, textentry and grammar ids all go through HandleImages, which extracts
            // the picture with type "I".
            if (matches.Count == 1)
            {
                HandleImages(elementHTML);
                return;
            }

            // textentry image
            matches = Regex.Matches(elementHTML, "^<IMG .*((id=textentry){1})");
            if (matches.Count == 1)
            {
                HandleImages(elementHTML);
                return;
            }

            matches = Regex.Matches(elementHTML, "^<IMG .*((id=grammar){1})");
            if (matches.Count == 1)
            {
                HandleImages(elementHTML);
                return;
            }

            // TopicalVocabulary
            matches = Regex.Matches(elementHTML, "^<IMG .*((id=TO){1})");
            // The file name is the text after the first ` src="`, with `">` removed, cut to its
            // last path segment. For example, `<IMG id=TO src="pics\top\a.gif">` gives
            // `pics\top\a.gif` and then `a.gif`. Without ` src="` the [1] index throws.
            if (matches.Count == 1)
            {
                string[] separatingSigns = { " src=\"" };
                string pictureAddress = elementHTML.Split(separatingSigns, StringSplitOptions.RemoveEmptyEntries)[1].Replace("\">", "");
                string[] pictureInfo = pictureAddress.Split('\\', '/');
                string fileName = pictureInfo[pictureInfo.Length - 1]; // fileName

                // instantiate multimedialoader
                MultimediaDataLoader tmpMediaLoader = new MultimediaDataLoader();
                // The picture is extracted with type "TOP" from the current keyword's book, so
                // MbeApp.appSearcher.CurrentKeyword must be set. The viewer then opens
                // TemporaryDir plus the same file name.
                tmpMediaLoader.CreateAndLoadMultimediaFile(fileName, "TOP", MbeApp.appSearcher.CurrentKeyword.KeywordBook.FileName);

                string[] parameter = { MbeSettings.TemporaryDir + "/" + fileName };
                IllustrationFrm illustrationFrm = new IllustrationFrm(parameter);
                illustrationFrm.Show();
                return;
            }

            // TopicalVocabularyIndex
            matches = Regex.Matches(elementHTML, "^<SPAN .*((id=TV){1})");
            // Splitting on both ` src="` and `">` makes piece [1] the bare path. For example,
            // `<SPAN id=TV src="x/y.gif">` gives `x/y.gif` and then `y.gif`.
            if (matches.Count == 1)
            {
                string[] separatingSigns = { " src=\"", "\">" };
                string pictureAddress = elementHTML.Split(separatingSigns, StringSplitOptions.RemoveEmptyEntries)[1];
                string[] pictureInfo = pictureAddress.Split('\\', '/');
                string fileName = pictureInfo[pictureInfo.Length - 1]; // fileName

                // instantiate multimedialoader
                MultimediaDataLoader tmpMediaLoader = new MultimediaDataLoader();
                tmpMediaLoader.CreateAndLoadMultimediaFile(fileName, "TOP", MbeApp.appSearcher.CurrentKeyword.KeywordBook.FileName);

                string[] parameter = { MbeSettings.TemporaryDir + "/" + fileName };
                IllustrationFrm illustrationFrm = new IllustrationFrm(parameter);
                illustrationFrm.Show();
                return;
            }

            // video control
            matches = Regex.Matches(elementHTML, "^<SPAN .*((id=A){1})");
            if (matches.Count == 1)
            {
                // Raises OnMediaPlayerTWToClose before the file attribute is read.
                this.OnMediaPlayerTWToClose();
                
                matches = Regex.Matches(elementHTML, "file=\"(.+)\"");
                string fileName = matches[0].Value;
                fileName = fileName.Split('=')[1].Trim('\"');
                return;
            }

            // OverwiewSheet - WG overview
            matches = Regex.Matches(elementHTML, "^<IMG .*((id=videos){1})");
            if (matches.Count == 1)
            {
                // The shared loader's video list is filled before OnVideosTWToDisplay is raised.
                MbeApp.multimediaDataLoader.LoadAllVideosInList();
                this.OnVideosTWToDisplay();
                return;
            }
            
            // search
            matches = Regex.Matches(elementHTML, "^<SPAN .*((class=SEARCHED){1})");
            if (matches.Count == 1)
            {
                // The clicked span's inner text is passed to the searcher as the words to search.
                MbeApp.appSearcher.SplittedWordsSearch(elementText);
                return;
            }

            // Phrase
            matches = Regex.Matches(elementHTML, "^<SPAN .*((class=P-BLOCK){1})");
            if (matches.Count == 1)
            {
                // IsRefreshOnly is set before the event is raised. The args carry the current
                // keyword, the kind "P" and the block's text; the F-BLOCK branch below does the
                // same with "F".
                MbeApp.settings.IsRefreshOnly = true;
                DataToVisualizeEventArgs args = new DataToVisualizeEventArgs(MbeApp.appSearcher.CurrentKeyword, "P", elementText);
                this.OnDataToVisualize(args);
                return;
            }

            // Figuration
            matches = Regex.Matches(elementHTML, "^<SPAN .*((class=F-BLOCK){1})");
            if (matches.Count == 1)
            {
                MbeApp.settings.IsRefreshOnly = true;
                DataToVisualizeEventArgs args = new DataToVisualizeEventArgs(MbeApp.appSearcher.CurrentKeyword, "F", elementText);
                this.OnDataToVisualize(args);
            }
        }

        /// <summary>
        /// Handles the SelectReaction logic for image elements.
        /// </summary>
        /// <param name="elementHtml">The element html.</param>
        private static void HandleImages(string elementHtml)
        {
            // Unlike the TO branch, everything from the first quote after the path is removed with
            // the greedy pattern `".*>`. For example, `a/b.png" width=3>` becomes `a/b.png`, and
            // the last path segment `b.png` is used.
            string[] separatingSigns = { " src=\"" };
            string pictureAddress = elementHtml.Split(separatingSigns, StringSplitOptions.RemoveEmptyEntries)[1];
            pictureAddress = System.Text.RegularExpressions.Regex.Replace(pictureAddress, "\".*>", string.Empty);

            string[] pictureInfo = pictureAddress.Split('\\', '/');
            string fileName = pictureInfo[pictureInfo.Length - 1]; // fileName

            // instantiate multimedialoader
                MultimediaDataLoader tmpMediaLoader = new MultimediaDataLoader();
            tmpMediaLoader.CreateAndLoadMultimediaFile(fileName, "I", MbeApp.appSearcher.CurrentKeyword.KeywordBook.FileName);

            string[] parameter = { MbeSettings.TemporaryDir + "/" + fileName };
            IllustrationFrm illustrationFrm = new IllustrationFrm(parameter);
            illustrationFrm.Show();
        }

        /// <summary>
        /// Handling ELEMENT_WITH_PRONUNCIATIONS OnSelectReaction.
        /// </summary>
        /// <param name="elementHtml">The element HTML.</param>
        internal static void PronunciationPlay(string elementHtml)
        {
            // Both attributes must be present, because matches[0] on an empty collection throws.
            MatchCollection matches;
            
            // The greedy `(.+)` runs to the last quote on the line, so the value is taken as the
            // text between the first two quotes. For example, `file="a.mp3" book="B1"` gives
            // `a.mp3`, and the book pattern gives `B1`.
            matches = Regex.Matches(elementHtml, "file=\"(.+)\"");
            string soundFileName = matches[0].Value;
            soundFileName = soundFileName.Split('\"')[1];

            matches = Regex.Matches(elementHtml, "book=\"(.+)\"");
            string bookName = matches[0].Value;
            bookName = bookName.Split('\"')[1];

            // The sound is extracted with type "VID" from the named book, not from the current
            // keyword's book.
            string result = MbeApp.multimediaDataLoader.CreateAndLoadMultimediaFile(soundFileName, "VID", bookName);
            
            // Playback happens only when the loader returns a non-empty result; current audio is
            // stopped before the new file starts.
            if (!string.IsNullOrEmpty(result))
            {
                MbeApp.multimediaDataLoader.StopAudio();
                MbeApp.multimediaDataLoader.PlayAudio(soundFileName);
            }
        }

        /// <summary>
        /// Static, with no parser state. It only sets Cursor.Current to the hand cursor for
        /// clickable kinds, and an element matching no pattern leaves the cursor unchanged. It
        /// needs element.Parent to be non-null when a DP or KP span is lifted.
        /// </summary>
        internal static void ElementOverReaction(HtmlElement element)
        {
            MatchCollection matches;
            string elementHTML = element.OuterHtml;

            // LINK_JCE chapter of first link entry formatting is replaced by SPAN_DP, correct the handling first
            matches = Regex.Matches(elementHTML, "^<SPAN .*((class=DP){1})");
            if (matches.Count == 1)
            {
                element = element.Parent;
                elementHTML = element.OuterHtml;
            }

            matches = Regex.Matches(elementHTML, "^<SPAN .*((class=KP){1})");
            if (matches.Count == 1)
            {
                element = element.Parent;
                elementHTML = element.OuterHtml;
            }

            // PRONUNCIATION
            matches = Regex.Matches(elementHTML, "^<IMG .*((id=VID){1})");
            if (matches.Count == 1)
            {
                Cursor.Current = Cursors.Hand;
                return;
            }
            
            // PRONUNCIATION
            matches = Regex.Matches(elementHTML, "^<AREA .*((id=VIDI){1})");
            if (matches.Count == 1)
            {
                Cursor.Current = Cursors.Hand;
                return;
            }

            matches = Regex.Matches(elementHTML, "^<IMG .*((id=images){1})");
            if (matches.Count == 1)
            {
                Cursor.Current = Cursors.Hand;
                return;
            }

            // textentry image
            matches = Regex.Matches(elementHTML, "^<IMG .*((id=textentry){1})");
            if (matches.Count == 1)
            {
                Cursor.Current = Cursors.Hand;
                return;
            }

            // grammar image
            matches = Regex.Matches(elementHTML, "^<IMG .*((id=grammar){1})");
            if (matches.Count == 1)
            {
                Cursor.Current = Cursors.Hand;
                return;
            }

            // TopicalVocabulary
            matches = Regex.Matches(elementHTML, "^<IMG .*((id=TO){1})");
            if (matches.Count == 1)
            {
                Cursor.Current = Cursors.Hand;
                return;
            }

            // video control
            matches = Regex.Matches(elementHTML, "^<SPAN .*((id=A){1})");
            if (matches.Count == 1)
            {
                Cursor.Current = Cursors.Hand;
                return;
            }

            // OverwiewSheet
            matches = Regex.Matches(elementHTML, "^<IMG .*((id=videos){1})");
            if (matches.Count == 1)
            {
                Cursor.Current = Cursors.Hand;
                return;
            }

            // search
            matches = Regex.Matches(elementHTML, "^<SPAN .*((class=SEARCHED){1})");
            // This branch has no return, so the P-BLOCK and F-BLOCK tests still run, and they can
            // only set the same cursor.
            if (matches.Count == 1)
            {
                Cursor.Current = Cursors.Hand;
            }

            // Phrase
            matches = Regex.Matches(elementHTML, "^<SPAN .*((class=P-BLOCK){1})");
            if (matches.Count == 1)
            {
                Cursor.Current = Cursors.Hand;
                return;
            }

            // Figuration
            matches = Regex.Matches(elementHTML, "^<SPAN .*((class=F-BLOCK){1})");
            if (matches.Count == 1)
            {
                Cursor.Current = Cursors.Hand;
            }
        }
    }
}
