// Stand-in for the publisher's book data (.mbb). The real books are not to be
// had here; this writer makes small sample books from a plain source file, in
// the layout that Bookcase.DetectBook, Searcher and DataFormater.LoadData read.
//
// Source file: header lines "name ...", "opposite ...", "language ..",
// "translation-language ..", "index-block-entries N" (at most N index entries
// in a block, so that a small index spans blocks), "media <file in the source's folder>"; then entries
// separated by blank lines, each of lines "keyword ...", "phrase ...",
// "translation ...", "amendment ..." (its index entries) and "text ..." (the XML
// of the entry, the elements the program's stylesheet renders).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace BookWriter
{
    public static class Program
    {
        const int BlockSize = 16384;
        static readonly string[] IndexTypes = { "keyword", "phrase", "translation", "amendment" };
        static readonly char[] NotNeededChars = { ' ', '(', ')', '=', '-', '{', '}', '\\', '*', '+', '.', ';', '?', '/', '<', '>', ',', '!' };

        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: BookWriter <source.txt> <book.mbb>");
                return 2;
            }
            Write(File.ReadAllLines(args[0], Encoding.UTF8), args[1], Path.GetDirectoryName(Path.GetFullPath(args[0])));
            return 0;
        }

        /// <summary>The program's own cipher, inverted: XOR is its own inverse.</summary>
        public static byte[] Encrypt(byte[] data, long block)
        {
            byte[] result = new byte[data.Length];
            for (long i = 0; i < data.Length; i++)
            {
                result[i] = (byte)(data[i] ^ (byte)((block * 31 + i * 7 + 0x5A) & 0xFF));
            }
            return result;
        }

        /// <summary>Writes the book of the given source lines; media files are read from mediaDir.</summary>
        public static void Write(string[] lines, string bookPath, string mediaDir)
        {
            var header = new Dictionary<string, string>();
            var media = new List<string>();
            var entries = new List<List<KeyValuePair<string, string>>>();
            List<KeyValuePair<string, string>> entry = null;
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    entry = null;
                    continue;
                }
                int space = line.IndexOf(' ');
                string key = space < 0 ? line : line.Substring(0, space);
                string value = space < 0 ? "" : line.Substring(space + 1).Trim();
                if (key == "name" || key == "opposite" || key == "language" || key == "translation-language" || key == "index-block-entries")
                {
                    header[key] = value;
                }
                else if (key == "media")
                {
                    media.Add(value);
                }
                else
                {
                    if (entry == null)
                    {
                        entry = new List<KeyValuePair<string, string>>();
                        entries.Add(entry);
                    }
                    entry.Add(new KeyValuePair<string, string>(key, value));
                }
            }

            var book = new MemoryStream();
            book.Write(new byte[BlockSize], 0, BlockSize);

            // entry texts, each encrypted with the block it starts in
            var indexes = IndexTypes.ToDictionary(t => t, t => new List<Tuple<string, long, long>>());
            foreach (var e in entries)
            {
                string text = string.Concat(e.Where(kv => kv.Key == "text").Select(kv => kv.Value));
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                long pos = book.Position;
                book.Write(Encrypt(bytes, pos / BlockSize), 0, bytes.Length);
                foreach (var kv in e.Where(kv => indexes.ContainsKey(kv.Key)))
                {
                    indexes[kv.Key].Add(Tuple.Create(kv.Value, pos, (long)bytes.Length));
                }
            }

            // multimedia files beside the book: one file per kind, entries [byte n][name][Int64 len][bytes]
            foreach (var kind in media.GroupBy(MediaExtension))
            {
                WriteMediaFile(Path.ChangeExtension(bookPath, kind.Key), kind.Select(f => Path.Combine(mediaDir, f)));
            }

            // index blocks, each index followed by an empty block
            var table = new List<Tuple<string, int, int, string>>();
            foreach (string type in IndexTypes)
            {
                string language = type == "translation" ? header["translation-language"] : header["language"];
                CultureInfo culture = new CultureInfo(language);
                var sorted = indexes[type].OrderBy(x => SortKey(x.Item1), StringComparer.Create(culture, true))
                    .ThenBy(x => x.Item1, StringComparer.Ordinal).ToList();
                PadToBlock(book);
                int startBlock = (int)(book.Position / BlockSize);
                int perBlock = header.ContainsKey("index-block-entries") ? int.Parse(header["index-block-entries"], CultureInfo.InvariantCulture) : int.MaxValue;
                int blocks = WriteIndex(book, sorted, startBlock, perBlock);
                book.Write(new byte[BlockSize], 0, BlockSize);
                table.Add(Tuple.Create(type, startBlock, blocks, language));
            }

            byte[] all = book.ToArray();
            byte[] name = Encoding.UTF8.GetBytes(header["name"]);
            Array.Copy(name, 0, all, 1, Math.Min(name.Length, 256));
            byte[] opposite = Encoding.UTF8.GetBytes(header.ContainsKey("opposite") ? header["opposite"] : "");
            Array.Copy(opposite, 0, all, 0x2f00, Math.Min(opposite.Length, 6));
            all[0x2f06] = 0;
            var info = new BinaryWriter(new MemoryStream(all, 13000, BlockSize - 13000));
            info.Write((byte)table.Count);
            foreach (var t in table)
            {
                byte[] id = new byte[25];
                Encoding.UTF8.GetBytes(t.Item1).CopyTo(id, 0);
                info.Write(id);
                info.Write((short)t.Item2);
                info.Write((short)t.Item3);
                info.Write(Encoding.UTF8.GetBytes(t.Item4.PadRight(2).Substring(0, 2)));
            }
            File.WriteAllBytes(bookPath, all);
        }

        /// <summary>The form Searcher compares: without diacritics and without the characters it trims.</summary>
        static string SortKey(string index)
        {
            var sb = new StringBuilder();
            foreach (char c in index.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark && c != '-')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString().Normalize(NormalizationForm.FormC).Trim(NotNeededChars);
        }

        static void PadToBlock(MemoryStream book)
        {
            long rest = book.Position % BlockSize;
            if (rest != 0)
            {
                book.Write(new byte[BlockSize - rest], 0, (int)(BlockSize - rest));
            }
        }

        /// <summary>Index entries [Int16 len][byte n][index][Int64 pos][Int64 len][byte m][title][Int16 len], each block closed by Int16 -1.</summary>
        static int WriteIndex(MemoryStream book, List<Tuple<string, long, long>> sorted, int startBlock, int perBlock)
        {
            int block = startBlock;
            var w = new BinaryWriter(book);
            int used = 0, count = 0;
            foreach (var x in sorted)
            {
                byte[] index = Encoding.UTF8.GetBytes(x.Item1);
                short length = (short)(2 + 1 + index.Length + 8 + 8 + 1 + index.Length + 2);
                if (used + length + 2 > BlockSize || count == perBlock)
                {
                    count = 0;
                    w.Write((short)-1);
                    PadToBlock(book);
                    block++;
                    used = 0;
                }
                w.Write(length);
                w.Write((byte)index.Length);
                w.Write(Encrypt(index, block));
                w.Write(x.Item2);
                w.Write(x.Item3);
                w.Write((byte)index.Length);
                w.Write(Encrypt(index, block));
                w.Write(length);
                used += length;
                count++;
            }
            w.Write((short)-1);
            PadToBlock(book);
            return block - startBlock + 1;
        }

        static void WriteMediaFile(string target, IEnumerable<string> files)
        {
            using (var w = new BinaryWriter(new FileStream(target, FileMode.Create)))
            {
                foreach (string file in files)
                {
                    byte[] name = Encoding.UTF8.GetBytes(Path.GetFileName(file));
                    byte[] data = File.ReadAllBytes(file);
                    w.Write((byte)name.Length);
                    w.Write(name);
                    w.Write((long)data.Length);
                    w.Write(data);
                }
            }
        }

        static string MediaExtension(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".wav": return ".mbp";
                case ".avi": return ".mbv";
                default: return ".mbi";
            }
        }
    }
}
