using System;
using System.IO;
using System.Runtime.CompilerServices;
using MultiBankExplorer.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MultiBankExplorer.Tests
{
    /// <summary>
    /// All test classes share the program's statics: they run in one collection whose fixture lays the
    /// test world before any of them is made (Mono runs static initializers when it compiles their code).
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramCollection.World>
    {
        public class World
        {
            public World()
            {
                TestWorld.Init();
            }
        }
    }
}

namespace MultiBankExplorer.Tests
{
    /// <summary>
    /// One program folder and one user data folder in a temporary place, shared by all tests:
    /// the program's statics are made once, so the folders are laid before the first of them.
    /// </summary>
    internal static class TestWorld
    {
        internal static readonly string Root = Path.Combine(Path.GetTempPath(), "mbe-tests-" + Guid.NewGuid().ToString("N"));
        internal static readonly string AppDir = Path.Combine(Root, "app");

        static TestWorld()
        {
            // set before any method that names the program's statics is compiled: Mono runs their initializers then
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => RemoveRoot();
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => RemoveRoot();
            Prepare();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Prepare()
        {
            Directory.CreateDirectory(Path.Combine(AppDir, "Dictionaries"));
            Directory.CreateDirectory(Path.Combine(AppDir, "Settings"));
            Environment.CurrentDirectory = AppDir;
            WriteBook("EnCs60");
            WriteBook("CsEn61");
            foreach (string dir in new[] { "ViewerData", "IllustratedThemes" })
            {
                Directory.CreateDirectory(Path.Combine(AppDir, dir));
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir)))
                {
                    File.Copy(file, Path.Combine(AppDir, dir, Path.GetFileName(file)));
                }
            }
            foreach (string file in new[] { "Books.xml", "Settings.xml" })
            {
                File.Copy(Path.Combine(SourceDir, "..", "..", "src", "Settings", file), Path.Combine(AppDir, "Settings", file));
            }
            StartProgramParts();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void StartProgramParts()
        {
            MbeApp.settings.ToString();
        }

        private static void RemoveRoot()
        {
            if (Directory.Exists(Root))
            {
                Directory.Delete(Root, true);
            }
        }

        /// <summary>Lays the folders (once) and makes the program folder the current one.</summary>
        internal static void Init()
        {
            Environment.CurrentDirectory = AppDir;
        }

        /// <summary>
        /// Writes a sample book of stubs/BookWriter into Dictionaries/ as the build does, with the writer run
        /// from the program folder: it becomes the entry assembly, whose folder the program takes multimedia from.
        /// </summary>
        internal static void WriteBook(string name)
        {
            string writer = Path.Combine(AppDir, "BookWriter.exe");
            if (!File.Exists(writer))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BookWriter.exe"), writer);
            }
            AppDomain.CurrentDomain.ExecuteAssembly(writer, new[] { Path.Combine(SourceDir, name + ".txt"), Path.Combine(AppDir, "Dictionaries", name + ".mbb") });
        }

        internal static string SourceDir
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                {
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                }
                return Path.Combine(dir, "stubs", "BookWriter");
            }
        }

        internal static Book BookOf(string name)
        {
            foreach (Book book in MbeApp.bookcase.ActiveBooks)
            {
                if (book.FileName == "Dictionaries/" + name + ".mbb")
                {
                    return book;
                }
            }
            return null;
        }

        /// <summary>Finds the word in the English-Czech book as the themes window does; the keyword becomes the current one.</summary>
        internal static Keyword Find(string word)
        {
            Assert.True(UiThread.Run(() => MbeApp.appSearcher.FindAnyInCurrentBook(BookOf("EnCs60"), word)));
            return MbeApp.appSearcher.CurrentKeyword;
        }

        /// <summary>A new instance of a singleton of the program, as its private constructor makes it.</summary>
        internal static T NewInstance<T>()
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }
}
