using System;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Text;
using MultiBankExplorer.Data;

namespace MultiBankExplorer.Logic
{
    /// <summary>
    /// Takes sounds, pictures and videos out of the multimedia files of a book into the temporary
    /// folder, and plays sounds. A book has one multimedia file per kind beside it, named as the book
    /// with the extension of the kind; it holds entries [byte n][n bytes name][Int64 length][data].
    /// </summary>
    internal class MultimediaDataLoader
    {
        private static SoundPlayer player;
        private bool imageAlreadyLoadedActivating;
        private List<DisplayedVideo> videos = new List<DisplayedVideo>();

        internal bool ImageAlreadyLoadedActivating
        {
            get { return imageAlreadyLoadedActivating; }
            set { imageAlreadyLoadedActivating = value; }
        }

        /// <summary>
        /// Writes the named multimedia of the book into the temporary folder.
        /// </summary>
        /// <param name="fileName">Name of the sound or picture</param>
        /// <param name="type">VID pronunciation; I or TOP picture</param>
        /// <param name="bookFileName">File of the book</param>
        /// <returns>Path of the written file, or null when the book has no such multimedia</returns>
        internal string CreateAndLoadMultimediaFile(string fileName, string type, string bookFileName)
        {
            string dir;
            string extension;
            switch (type)
            {
                case "VID":
                    MbeApp.settings.LoadPronounciationPath(bookFileName);
                    dir = MbeApp.settings.PronounciationDir;
                    extension = MbeSettings.MbpFileExtension;
                    break;
                default:
                    MbeApp.settings.LoadImagesPath(bookFileName);
                    dir = MbeApp.settings.ImagesDir;
                    extension = MbeSettings.MbiFileExtension;
                    break;
            }
            string multimediaFile = dir + "/" + Path.GetFileNameWithoutExtension(bookFileName) + extension;
            foreach (MultimediaStreamStruct multimedia in ReadMultimediaFile(multimediaFile))
            {
                if (multimedia.MultimediaName == fileName)
                {
                    return WriteTemporary(multimedia);
                }
            }
            return null;
        }

        private static List<MultimediaStreamStruct> ReadMultimediaFile(string multimediaFile)
        {
            List<MultimediaStreamStruct> result = new List<MultimediaStreamStruct>();
            if (!File.Exists(multimediaFile))
            {
                return result;
            }
            using (BinaryReader reader = new BinaryReader(File.OpenRead(multimediaFile)))
            {
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    MultimediaStreamStruct multimedia = new MultimediaStreamStruct();
                    multimedia.MultimediaName = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadByte()));
                    multimedia.MultimediaStream = new MemoryStream(reader.ReadBytes((int)reader.ReadInt64()));
                    result.Add(multimedia);
                }
            }
            return result;
        }

        private static string WriteTemporary(MultimediaStreamStruct multimedia)
        {
            Directory.CreateDirectory(MbeSettings.TemporaryDir);
            string path = MbeSettings.TemporaryDir + Path.GetFileName(multimedia.MultimediaName);
            File.WriteAllBytes(path, multimedia.MultimediaStream.ToArray());
            return path;
        }

        /// <summary>
        /// Plays a sound already written into the temporary folder.
        /// </summary>
        internal void PlayAudio(string fileName)
        {
            player = new SoundPlayer(MbeSettings.TemporaryDir + Path.GetFileName(fileName));
            try
            {
                player.Play();
            }
            catch (InvalidOperationException)
            {
                // no sound device
            }
        }

        internal void StopAudio()
        {
            if (player != null)
            {
                player.Stop();
            }
        }

        /// <summary>
        /// Plays the first pronunciation of the entry just shown, when the settings ask for it.
        /// </summary>
        internal static void PronunciationsPlay()
        {
            if (MbeApp.settings.PlayPronunciationAutomatically && MbeApp.appHtmlParser.Pronunciations.Count > 0
                && MbeApp.appSearcher.CurrentKeyword != null)
            {
                string soundFileName = (string)MbeApp.appHtmlParser.Pronunciations[0];
                if (MbeApp.multimediaDataLoader.CreateAndLoadMultimediaFile(soundFileName, "VID",
                    MbeApp.appSearcher.CurrentKeyword.KeywordBook.FileName) != null)
                {
                    MbeApp.multimediaDataLoader.StopAudio();
                    MbeApp.multimediaDataLoader.PlayAudio(soundFileName);
                }
            }
        }

        /// <summary>
        /// Writes all videos of the current keyword's book into the temporary folder and lists them.
        /// </summary>
        internal void LoadAllVideosInList()
        {
            videos.Clear();
            if (MbeApp.appSearcher.CurrentKeyword == null)
            {
                return;
            }
            string bookFileName = MbeApp.appSearcher.CurrentKeyword.KeywordBook.FileName;
            MbeApp.settings.LoadVideosPath(bookFileName);
            foreach (MultimediaStreamStruct multimedia in ReadMultimediaFile(MbeApp.settings.VideosDir + "/"
                + Path.GetFileNameWithoutExtension(bookFileName) + MbeSettings.MbvFileExtension))
            {
                string title = Path.GetFileNameWithoutExtension(multimedia.MultimediaName);
                if (title.Length > MbeSettings.MaxMultimediaTitleLen)
                {
                    title = title.Substring(0, MbeSettings.MaxMultimediaTitleLen);
                }
                videos.Add(new DisplayedVideo(WriteTemporary(multimedia), title));
            }
        }

        /// <summary>
        /// Empties the temporary multimedia folder.
        /// </summary>
        internal void ClearTemporaryData()
        {
            StopAudio();
            DirectoryInfo dir = new DirectoryInfo(MbeSettings.TemporaryDir);
            if (dir.Exists)
            {
                foreach (FileInfo file in dir.GetFiles())
                {
                    try
                    {
                        file.Delete();
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }
    }
}
