// Stands in for the Lucene.Net 2.x Lucene.Net.Index.IndexWriter(string, Analyzer, bool), IndexReader.Open(string) with
// DeleteDocuments(Term), and Term, as 005_ObleRen calls them; hands on to Lucene.Net 4.8 on a file-system directory.
extern alias L48;

using L48Version = L48::Lucene.Net.Util.LuceneVersion;

namespace Lucene.Net.Index
{
	public sealed class Term
	{
		internal L48::Lucene.Net.Index.Term Inner;

		public Term(string field, string text)
		{
			Inner = new L48::Lucene.Net.Index.Term(field, text);
		}
	}

	public class IndexWriter
	{
		L48::Lucene.Net.Store.FSDirectory directory;
		L48::Lucene.Net.Index.IndexWriter writer;

		/// <summary>Opens the index in the folder; create empties it (or makes a new one), else it must exist.</summary>
		public IndexWriter(string path, Lucene.Net.Analysis.Analyzer analyzer, bool create)
		{
			directory = L48::Lucene.Net.Store.FSDirectory.Open(path);
			var config = new L48::Lucene.Net.Index.IndexWriterConfig(L48Version.LUCENE_48, analyzer.Inner);
			config.OpenMode = create ? L48::Lucene.Net.Index.OpenMode.CREATE : L48::Lucene.Net.Index.OpenMode.APPEND;
			try
			{
				writer = new L48::Lucene.Net.Index.IndexWriter(directory, config);
			}
			catch
			{
				directory.Dispose();
				throw;
			}
		}

		public void SetMaxBufferedDocs(int maxBufferedDocs)
		{
			writer.Config.MaxBufferedDocs = maxBufferedDocs;
		}

		public void AddDocument(Lucene.Net.Documents.Document doc)
		{
			writer.AddDocument(doc.ToLucene());
		}

		/// <summary>Merges the index down to one segment.</summary>
		public void Optimize()
		{
			writer.ForceMerge(1);
		}

		/// <summary>Commits what was added and releases the index.</summary>
		public virtual void Close()
		{
			if (writer == null)
				return;
			try
			{
				writer.Dispose();
			}
			finally
			{
				writer = null;
				directory.Dispose();
			}
		}
	}

	public class IndexReader
	{
		L48::Lucene.Net.Store.FSDirectory directory;
		internal L48::Lucene.Net.Index.DirectoryReader Inner;
		L48::Lucene.Net.Index.IndexWriter deleter;

		IndexReader(L48::Lucene.Net.Store.FSDirectory directory, L48::Lucene.Net.Index.DirectoryReader reader)
		{
			this.directory = directory;
			Inner = reader;
		}

		/// <summary>Opens the index in the folder; throws when there is none.</summary>
		public static IndexReader Open(string path)
		{
			var dir = L48::Lucene.Net.Store.FSDirectory.Open(path);
			try
			{
				return new IndexReader(dir, L48::Lucene.Net.Index.DirectoryReader.Open(dir));
			}
			catch
			{
				dir.Dispose();
				throw;
			}
		}

		/// <summary>
		/// Deletes every document holding the term and returns how many there were. As in 2.x, the reader takes the
		/// index's write lock at the first deletion and the deletions are written when it is closed.
		/// </summary>
		public int DeleteDocuments(Term term)
		{
			int count = Inner.DocFreq(term.Inner);
			if (deleter == null)
			{
				var config = new L48::Lucene.Net.Index.IndexWriterConfig(L48Version.LUCENE_48, null);
				config.OpenMode = L48::Lucene.Net.Index.OpenMode.APPEND;
				deleter = new L48::Lucene.Net.Index.IndexWriter(directory, config);
			}
			deleter.DeleteDocuments(term.Inner);
			return count;
		}

		public void Close()
		{
			if (Inner == null)
				return;
			try
			{
				if (deleter != null)
					deleter.Dispose();
				Inner.Dispose();
			}
			finally
			{
				deleter = null;
				Inner = null;
				directory.Dispose();
			}
		}
	}
}
