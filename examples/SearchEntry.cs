/*
 * Builds an index between BeginIndex and EndIndex from every .xml file directly in the given
 * folder, in sorted path order. It then joins the remaining arguments into one phrase, searches
 * for it with a new Search, and prints the hits and the autocomplete suggestions. It returns 2
 * when arguments are missing and 1 when the index cannot be opened.
 */
using System;
using System.IO;
using FactoryContentSearchProxy;

namespace Examples
{
    /// <summary>
    /// search &lt;folder&gt; &lt;words&gt;: indexes the folder's family files, then prints the hits and
    /// the suggestions for the words.
    /// </summary>
    static class SearchEntry
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Examples.exe search <folder> <words>");
                return 2;
            }
            // Every argument after the folder is joined with single spaces, so {dir, "pump",
            // "valve"} searches for "pump valve".
            string words = string.Join(" ", args, 1, args.Length - 1);

            Index index = new Index();
            if (!index.BeginIndex(true))
            {
                Console.Error.WriteLine("the index could not be opened");
                return 1;
            }
            // GetFiles does not recurse into subfolders, and sorting keeps the indexing order and
            // output the same from run to run.
            string[] files = Directory.GetFiles(args[0], "*.xml");
            Array.Sort(files);
            foreach (string file in files)
            {
                Console.WriteLine("indexed {0}: {1}", file, index.AddIndex(file));
            }
            index.EndIndex();

            Search search = new Search();
            Family[] hits = search.SearchResult(words);
            // A null result counts as zero hits, both here and in the loop below.
            Console.WriteLine("hits for \"{0}\": {1}", words, hits == null ? 0 : hits.Length);
            foreach (Family family in hits ?? new Family[0])
            {
                Console.WriteLine("  {0}  {1}  {2}", family.ID, family.DisplayName, family.FilePath);
            }
            string[] suggestions = search.SearchAutoComplement(words);
            Console.WriteLine("suggestions: {0}", suggestions == null ? "(none)" : string.Join(", ", suggestions));
            return 0;
        }
    }
}
