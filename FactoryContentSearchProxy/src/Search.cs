/*
 * Runs queries against the index that Index builds, opening the index directory and a searcher on
 * each call and closing both in finally. SearchResult requires every key word to prefix-match a
 * Content term and turns the hits into Family objects. SearchAutoComplement accepts a match on any
 * word and returns suggestion strings drawn from index terms and hit display names. Both return
 * null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Search;
using Lucene.Net.Index;
using Lucene.Net.Store;

namespace FactoryContentSearchProxy
{
    public class Search
    {
        public Family[] SearchResult(String strKey)
        {
            Lucene.Net.Store.Directory dir = FSDirectory.GetDirectory(Utilities.IndexDirectory, false);
            IndexSearcher searcher = new IndexSearcher(dir);
            try
            {
                // A key with any character above 255 splits into single characters; other keys
                // split on the Utilities split chars. Each piece is lowercased to match the
                // analyzer's lowercased terms.
                string[] words = Utilities.SplitKeyToArray(strKey);

                BooleanQuery wordsQuery = new BooleanQuery();

                foreach (string word in words)
                {
                    string key = word.Trim().ToLower();
                    if (key.Length > 0)
                    {
                        PrefixQuery pq_key = new PrefixQuery(new Term("Content", key));
                        // MUST makes every word required, so the key pump val matches only
                        // documents that have terms starting with pump and with val.
                        wordsQuery.Add(pq_key, BooleanClause.Occur.MUST);
                    }
                }

                Hits hits = searcher.Search(wordsQuery);
                if (hits.Length() <= 0)
                {
                    return null;
                }

                Family[] result = new Family[hits.Length()];
                for (int i = 0; i < hits.Length(); i++)
                {
                    Document doc = hits.Doc(i);
                    result[i] = Family.Create(doc);
                }

                return result;
            }
            finally
            {
                searcher.Close();
                dir.Close();
            }
        }

        public string[] SearchAutoComplement(string strKey)
        {
            strKey = strKey.Trim().ToLower();
            if (strKey.Length <= 0)
            {
                return null;
            }

            Lucene.Net.Store.Directory dir = FSDirectory.GetDirectory(Utilities.IndexDirectory, false);
            IndexSearcher searcher = new IndexSearcher(dir);

            try
            {
                Term term = new Term("Content", strKey);
                string[] words = Utilities.SplitKeyToArray(strKey);
                Query query = null;
                // A single word becomes one prefix query on the whole trimmed key. Several words
                // are joined with SHOULD, so a document matching any of them counts as a hit.
                if (words.Length == 1)
                {
                    query = new PrefixQuery(term);
                }
                else
                {
                    BooleanQuery wordsQuery = new BooleanQuery();
                    foreach (string word in words)
                    {
                        string key = word.Trim().ToLower();
                        if (key.Length > 0)
                        {
                            PrefixQuery pq_key = new PrefixQuery(new Term("Content", key));
                            wordsQuery.Add(pq_key, BooleanClause.Occur.SHOULD);
                        }
                    }
                    query = wordsQuery;
                }

                Hits hits = searcher.Search(query);
                if (hits.Length() <= 0)
                {
                    return null;
                }

                HashSet<string> resultSet = new HashSet<string>();

                IndexReader reader = searcher.GetIndexReader();

                // Scans every term in the index, independent of the hits, and keeps those that
                // begin with the whole lowercased key.
                TermEnum wordsEnum = reader.Terms();
                while (wordsEnum.Next())
                {
                    string tm = wordsEnum.Term().Text();
                    if (tm.StartsWith(strKey))
                    {
                        resultSet.Add(tm);
                    }
                }

                for (int i = 0; i < hits.Length(); i++)
                {
                    Document doc = hits.Doc(i);
                    string tm = doc.Get("DisplayName");
                    // A display name is added in its original case unless its lowercase form is
                    // already a collected term; for example, Pump is skipped when the term pump
                    // exists, but Pump Valve is added.
                    if (!resultSet.Contains(tm.ToLower()))
                    {
                        resultSet.Add(tm);
                    }
                }

                return resultSet.ToArray();

            }
            finally
            {
                searcher.Close();
                dir.Close();
            }
        }
    }
}
