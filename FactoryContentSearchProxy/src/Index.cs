/*
 * Builds the on-disk Lucene index of family files in a session: BeginIndex opens one IndexWriter,
 * AddIndex parses and adds one family file per call, and EndIndex optimizes and closes the writer.
 * The writer field is non-null only while a session is open, so AddIndex and EndIndex return false
 * outside a session and a second BeginIndex is refused. Each family becomes one document whose ID,
 * DisplayName and FilePath are stored for display, while its normalized properties and name form
 * the searchable Content field.
 */
using System;
using Lucene.Net.Store;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Index;
using Lucene.Net.Documents;

namespace FactoryContentSearchProxy
{
    public class Index
    {
        /// <summary>
        /// Null between sessions; only BeginIndex sets it and only EndIndex clears it.
        /// </summary>
        IndexWriter mIndexWriter;
        /// <summary>
        /// Returns false if a session is already open or the writer cannot be created; true for
        /// bOverwrite discards the existing index, false adds to it.
        /// </summary>
        public bool BeginIndex(bool bOverwrite)
        {
            if (mIndexWriter != null)
            {
                return false;
            }

            try
            {
                Directory dir = FSDirectory.GetDirectory(Utilities.IndexDirectory, bOverwrite);
                Lucene.Net.Analysis.Analyzer a = new StandardAnalyzer();
                mIndexWriter = new IndexWriter(dir, a, bOverwrite);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public bool AddIndex(string familyFilePath)
        {
            if (mIndexWriter == null)
            {
                return false;
            }

            try
            {
                // A failure reading or parsing the file is caught and reported as false, and the
                // session stays open for further files.
                Family family = Family.Create(familyFilePath);
                IndexFamily(family, mIndexWriter);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Optimize merges segments before closing; the writer is closed even when Optimize throws,
        /// so a new BeginIndex is not refused.
        /// </summary>
        public bool EndIndex()
        {
            if (mIndexWriter == null)
            {
                return false;
            }

            try
            {
                try
                {
                    mIndexWriter.Optimize();
                }
                finally
                {
                    mIndexWriter.Close();
                    mIndexWriter = null;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private bool IndexFamily(Family family, IndexWriter indexWriter)
        {
            if (indexWriter == null)
            {
                return false;
            }

            Document doc = new Document();
            // ID, DisplayName and FilePath use Field.Index.NO, so they can be read back from hits
            // but cannot be searched; Search matches only Content.
            Field idField = new Field("ID", family.ID, Field.Store.YES, Field.Index.NO);
            doc.Add(idField);

            Field displayNameField = new Field("DisplayName", family.DisplayName, Field.Store.YES, Field.Index.NO);
            doc.Add(displayNameField);

            Field fileNameField = new Field("FilePath", family.FilePath, Field.Store.YES, Field.Index.NO);
            doc.Add(fileNameField);

            // The display name is appended to the properties text so that its words are found by
            // the same prefix queries; the StandardAnalyzer then tokenizes and lowercases Content.
            string tmpStrContent = family.PropertiesFullText + " " + family.DisplayName;

            string strIndexContent = Utilities.GetFormattedIndexString(tmpStrContent);
            Field contentField = new Field("Content", strIndexContent, Field.Store.YES, Field.Index.TOKENIZED);
            doc.Add(contentField);

            indexWriter.AddDocument(doc);

            return true;
        }
    }
}
