// Stand-in for the Lucene.Net 2.x API that part 002 (FactoryContentSearchProxy) calls: only those
// members, under their 2.x namespaces and names. Every call is handed on to Lucene.Net 4.8, which is
// referenced here under the extern alias Lucene48 so that its names stay out of 002's compile.
extern alias Lucene48;

using System.Collections.Generic;
using System.IO;
using L = Lucene48::Lucene.Net;

namespace Lucene.Net.Store
{
    public abstract class Directory
    {
        internal readonly L.Store.Directory Inner;

        internal Directory(L.Store.Directory inner)
        {
            Inner = inner;
        }

        public void Close()
        {
            Inner.Dispose();
        }
    }

    public class FSDirectory : Directory
    {
        FSDirectory(L.Store.Directory inner) : base(inner)
        {
        }

        /// <summary>
        /// create = true makes the folder when it is missing and erases what it holds;
        /// create = false opens an existing index and throws when there is none.
        /// </summary>
        public static FSDirectory GetDirectory(DirectoryInfo path, bool create)
        {
            if (create)
            {
                path.Create();
                // Every file directly in the folder is deleted, whereas Lucene 2.x's FSDirectory
                // erases only the files its index-file name filter accepts. Subfolders are left
                // alone here.
                foreach (FileInfo file in path.GetFiles())
                {
                    file.Delete();
                }
            }
            L.Store.Directory inner = new L.Store.SimpleFSDirectory(path);
            if (!create && !L.Index.DirectoryReader.IndexExists(inner))
            {
                inner.Dispose();
                throw new FileNotFoundException("No index in " + path.FullName);
            }
            return new FSDirectory(inner);
        }
    }
}

namespace Lucene.Net.Analysis
{
    public abstract class Analyzer
    {
        internal readonly L.Analysis.Analyzer Inner;

        internal Analyzer(L.Analysis.Analyzer inner)
        {
            Inner = inner;
        }
    }
}

namespace Lucene.Net.Analysis.Standard
{
    public class StandardAnalyzer : Lucene.Net.Analysis.Analyzer
    {
        public StandardAnalyzer() : base(new Lucene48::Lucene.Net.Analysis.Standard.StandardAnalyzer(L.Util.LuceneVersion.LUCENE_48))
        {
        }
    }
}

namespace Lucene.Net.Documents
{
    public sealed class Document
    {
        internal readonly L.Documents.Document Inner;

        public Document() : this(new L.Documents.Document())
        {
        }

        internal Document(L.Documents.Document inner)
        {
            Inner = inner;
        }

        public void Add(Field field)
        {
            Inner.Add(field.Inner);
        }

        public string Get(string name)
        {
            return Inner.Get(name);
        }
    }

    public sealed class Field
    {
        /// <summary>
        /// This stub has only YES, whereas Lucene 2.x also has NO and COMPRESS.
        /// </summary>
        public enum Store { YES }

        /// <summary>NO: stored only, not searchable. TOKENIZED: analyzed into searchable terms.</summary>
        public enum Index { NO, TOKENIZED }

        internal readonly L.Documents.Field Inner;

        public Field(string name, string value, Store store, Index index)
        {
            // The store argument is ignored, and both branches store the value, which matches the
            // only Store value this stub offers.
            if (index == Index.TOKENIZED)
            {
                Inner = new L.Documents.TextField(name, value, L.Documents.Field.Store.YES);
            }
            else
            {
                Inner = new L.Documents.StoredField(name, value);
            }
        }
    }
}

namespace Lucene.Net.Index
{
    using Lucene.Net.Analysis;
    using Lucene.Net.Documents;

    public sealed class Term
    {
        readonly string m_field;
        readonly string m_text;

        public Term(string field, string text)
        {
            m_field = field;
            m_text = text;
        }

        public string Text()
        {
            return m_text;
        }

        internal L.Index.Term ToInner()
        {
            return new L.Index.Term(m_field, m_text);
        }
    }

    public class IndexWriter
    {
        readonly L.Index.IndexWriter m_inner;

        /// <summary>create = true starts an empty index; false adds to the index that is there.</summary>
        public IndexWriter(Lucene.Net.Store.Directory directory, Analyzer analyzer, bool create)
        {
            L.Index.IndexWriterConfig config = new L.Index.IndexWriterConfig(L.Util.LuceneVersion.LUCENE_48, analyzer.Inner);
            config.OpenMode = create ? L.Index.OpenMode.CREATE : L.Index.OpenMode.APPEND;
            m_inner = new L.Index.IndexWriter(directory.Inner, config);
        }

        public void AddDocument(Document doc)
        {
            m_inner.AddDocument(doc.Inner);
        }

        public void Optimize()
        {
            m_inner.ForceMerge(1);
        }

        public void Close()
        {
            m_inner.Dispose();
        }
    }

    public class IndexReader
    {
        readonly L.Index.IndexReader m_inner;

        internal IndexReader(L.Index.IndexReader inner)
        {
            m_inner = inner;
        }

        /// <summary>Every term of every field, by field name and then by text.</summary>
        public TermEnum Terms()
        {
            List<Term> terms = new List<Term>();
            L.Index.Fields fields = L.Index.MultiFields.GetFields(m_inner);
            if (fields != null)
            {
                foreach (string field in fields)
                {
                    L.Index.TermsEnum termsEnum = fields.GetTerms(field).GetEnumerator();
                    while (termsEnum.MoveNext())
                    {
                        terms.Add(new Term(field, termsEnum.Term.Utf8ToString()));
                    }
                }
            }
            return new TermEnum(terms);
        }
    }

    /// <summary>Starts before the first term: Next moves on and tells whether there is one.</summary>
    public class TermEnum
    {
        readonly IList<Term> m_terms;
        int m_position = -1;

        internal TermEnum(IList<Term> terms)
        {
            m_terms = terms;
        }

        public bool Next()
        {
            m_position++;
            return m_position < m_terms.Count;
        }

        public Term Term()
        {
            return m_terms[m_position];
        }
    }
}

namespace Lucene.Net.Search
{
    using Lucene.Net.Documents;
    using Lucene.Net.Index;

    public abstract class Query
    {
        internal abstract L.Search.Query ToInner();
    }

    public class PrefixQuery : Query
    {
        readonly Term m_prefix;

        public PrefixQuery(Term prefix)
        {
            m_prefix = prefix;
        }

        internal override L.Search.Query ToInner()
        {
            return new L.Search.PrefixQuery(m_prefix.ToInner());
        }
    }

    public class BooleanClause
    {
        public enum Occur { MUST, SHOULD }
    }

    public class BooleanQuery : Query
    {
        readonly List<KeyValuePair<Query, BooleanClause.Occur>> m_clauses = new List<KeyValuePair<Query, BooleanClause.Occur>>();

        public void Add(Query query, BooleanClause.Occur occur)
        {
            m_clauses.Add(new KeyValuePair<Query, BooleanClause.Occur>(query, occur));
        }

        internal override L.Search.Query ToInner()
        {
            L.Search.BooleanQuery inner = new L.Search.BooleanQuery();
            foreach (KeyValuePair<Query, BooleanClause.Occur> clause in m_clauses)
            {
                inner.Add(clause.Key.ToInner(), clause.Value == BooleanClause.Occur.MUST ? L.Search.Occur.MUST : L.Search.Occur.SHOULD);
            }
            return inner;
        }
    }

    public class IndexSearcher
    {
        readonly L.Index.DirectoryReader m_reader;
        readonly L.Search.IndexSearcher m_inner;

        public IndexSearcher(Lucene.Net.Store.Directory directory)
        {
            m_reader = L.Index.DirectoryReader.Open(directory.Inner);
            m_inner = new L.Search.IndexSearcher(m_reader);
        }

        /// <summary>Every document that matches, best first.</summary>
        public Hits Search(Query query)
        {
            L.Search.TopDocs top = m_inner.Search(query.ToInner(), System.Math.Max(1, m_reader.MaxDoc));
            return new Hits(m_inner, top.ScoreDocs);
        }

        public IndexReader GetIndexReader()
        {
            return new IndexReader(m_reader);
        }

        public void Close()
        {
            m_reader.Dispose();
        }
    }

    public sealed class Hits
    {
        readonly L.Search.IndexSearcher m_searcher;
        readonly L.Search.ScoreDoc[] m_docs;

        internal Hits(L.Search.IndexSearcher searcher, L.Search.ScoreDoc[] docs)
        {
            m_searcher = searcher;
            m_docs = docs;
        }

        public int Length()
        {
            return m_docs.Length;
        }

        public Document Doc(int n)
        {
            return new Document(m_searcher.Doc(m_docs[n].Doc));
        }
    }
}
