namespace ObleRen
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.Text;
	using System.Threading;
	using Radeo.Utilities;
	using ZenriNex;
	using Utility = Radeo.Utilities.Utility;
	using Lucene.Net.Analysis;
	using Lucene.Net.Analysis.Standard;
	using Lucene.Net.Documents;
	using Lucene.Net.Index;
	using Lucene.Net.Search;
	using Lucene.Net.QueryParsers;

	/// <summary>
	/// Keeps a Lucene search index in the "searchIndex" subfolder of a given folder, built from
	/// query results. Every operation that touches the index opens its own reader or writer inside
	/// lock(this) and closes it before returning, so index work on one instance runs one call at a
	/// time.
	/// </summary>
	public class Index
	{
		#region Private Methods
		/// <summary>
		/// Passed to every StandardAnalyzer this class creates, for writing and for parsing queries
		/// alike, so indexing and searching drop the same words.
		/// </summary>
		string[] stopWords = new string[]
		{
			"I",
			"a",
			"about",
			"and",
			"are",
			"as",
			"at",
			"be",
			"by",
			"com",
			"for",
			"from",
			"how",
			"in",
			"is",
			"it",
			"of",
			"on",
			"or",
			"that",
			"the",
			"this",
			"to",
			"was",
			"what",
			"when",
			"where",
			"who",
			"will",
			"with",
			"them"
		};

		ReaderWriterLock readerLock = new ReaderWriterLock();

		/// <summary>
		/// Counts fields that threw while being indexed by AddRecord on this instance; once it
		/// passes 500, AddRecord aborts with an ApplicationException.
		/// </summary>
		private int failures;

		/// <summary>
		/// Index writer whose Close first runs the normal Lucene close and then invokes
		/// IndexWriter's non-public Finalize method on the same instance through reflection.
		/// </summary>
		public class CelIndexWriter : IndexWriter
		{
			public CelIndexWriter(string folder, StandardAnalyzer ana, bool create) : base(folder, ana, create)
			{

			}

			public override void Close()
			{
				base.Close();

				System.Reflection.MethodInfo finalizer = typeof(IndexWriter).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				finalizer.Invoke(this, new object[0]);
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Hits per results page; RunSearch multiplies it by the page number to find where a page
		/// starts.
		/// </summary>
		public const int PageSize = 10;
		#endregion
		#region Public Methods

		/// <summary>
		/// Holds nothing open: readers and writers are created and closed within each call.
		/// </summary>
		public void Close()
		{
		}

		/// <summary>
		/// Re-indexes one record: its old entry is deleted by ID, the path is queried again, and
		/// whatever node comes back is indexed without walking its children.
		/// </summary>
		public void RefreshDocAsync(string fileFolder, IQueryEngineHost host, CPathExpression path, IQuerySourceSession source)
		{
			DeleteDocAsync(fileFolder, host, path, source);

			QuerySource querySource = source.StartSession();
			IDataSource data = host.RunSnapshotQuery(querySource, path, (FieldReference[])null);
			// A sequence result is reduced to the item at position 1; an empty sequence is kept as
			// is and becomes null below.
			if (data != null && data is IDataSourceSequence && ((IDataSourceSequence)data).Count > 0)
				data = ((IDataSourceSequence)data).ItemAt(1) as IDataSource;

			// Anything that is not a node turns into null here, so no document is added.
			data = (data as IDataSourceNode);

			if (data != null)
				NewDocAsync(fileFolder, host, path, (IDataSourceNode)data, source);
		}

		/// <summary>
		/// Removes every indexed document whose Id field equals the ID predicate of the path's last
		/// step. Paths of types flagged DoNotSearchIndex, or without an ID predicate, change
		/// nothing. Errors are logged to the host and not rethrown.
		/// </summary>
		public void DeleteDocAsync(string fileFolder, IQueryEngineHost host, CPathExpression path, IQuerySourceSession source)
		{
			IndexReader reader = null;
			lock (this)
			{
				try
				{
					Schema schema = null;
					string treeNodeName;
					source.GetQueryResultSchema(out schema, out treeNodeName);

					if (path.GetCType(schema).DoNotSearchIndex)
						return;

					string lastPathStep = path.GetLastPathItem().GetIDPredicate();

					if (lastPathStep != null)
					{
						reader = GetIndexReader(fileFolder);
						Term term = new Term("Id", lastPathStep);
						reader.DeleteDocuments(term);
					}
				}
				catch (Exception ex)
				{
					host.DebugTrace("SearchEngine", "Unable to index " + path.ToString() + ": " + ex.Message + "\r\n" + ex.ToString());
				}
				finally
				{
					// Closing the reader is also what writes the deletions into the index.
					if (reader != null)
						reader.Close();
				}
			}
		}

		//This is how a record gets updated after the fact - an event, which we're going to have to do in a straight forward way anyway
		public void NewDocAsync(string fileFolder, IQueryEngineHost host, CPathExpression path, IDataSourceNode node, IQuerySourceSession source)
		{
			// The writer is opened with create set to false, so the record is appended to the
			// existing index rather than replacing it.
			lock (this)
			{
				CelIndexWriter indexWriter = GetIndexWriter(Path.Combine(fileFolder, "searchIndex"), false);
				try
				{
					// The parent path supplies the display path and the parent field name; the
					// original path still addresses the record itself.
					CPathExpression pathNoLast = path.Clone();
					pathNoLast.RemoveLastPathItem();

					string displayPath = WorkflowHelper.DescribePath(host, pathNoLast);
					string parentField = null;
					if (pathNoLast.GetLastPathItem() != null)
						parentField = pathNoLast.GetLastPathItem().Name;

					// Gives the path an ID predicate taken from the node when it has none, so the
					// stored Path, and later deletes by Id, point at this one record. The caller's
					// path object is changed.
					if (string.IsNullOrEmpty(path.GetLastPathItem().GetIDPredicate()))
						path.AppendPredicate("ID", node.GetChildData("ID"));

					Schema schema = null;
					string treeNodeName;
					source.GetQueryResultSchema(out schema, out treeNodeName);

					if (path.GetCType(schema).DoNotSearchIndex)
						return;

					// deep is false, so child collections of the record are not indexed here.
					AddRecord(displayPath, host, indexWriter, source, parentField, node, path, false);
				}
				finally
				{
					indexWriter.Close();
				}
			}
		}
		#endregion;
		#region Private Methods
		/// <summary>
		/// Rebuilds the whole index. The writer is created with create set to true, which replaces
		/// any existing index. Each top-level field of the root schema element is then indexed
		/// recursively under the path "/" plus the field name, and the index is optimized. Failures
		/// are rethrown as ApplicationException.
		/// </summary>
		public void BuildIndex(string fileFolder, IQueryEngineHost host, IQuerySourceSession src)
		{
			DateTime now = DateTime.Now;

			host.DebugTrace("SearchEngine", "Starting to Rebuild Search Index");

			string indexPath = Path.Combine(fileFolder, "searchIndex");

			try
			{
				if (!Directory.Exists(indexPath))
					Directory.CreateDirectory(indexPath);
			}
			catch (Exception ex)
			{
				throw new ApplicationException("Unable to create search index folder: " + indexPath + " : " + ex.Message, ex);
			}

			try
			{
				lock (this)
				{
					CelIndexWriter indexWriter = null;
					indexWriter = GetIndexWriter(indexPath, true);

					Schema schema;
					string treeNodeName;
					src.GetQueryResultSchema(out schema, out treeNodeName);
					try
					{
						// Flushes buffered documents to disk after every 100 added.
						indexWriter.SetMaxBufferedDocs(100);

						foreach (Schema.ElementField field in schema.FindElement(treeNodeName).GetSortedFields())
						{
							AddRecords("", host, indexWriter, src, CPathExpression.Compile("/" + field.Name), null);
						}

						indexWriter.Optimize();
					}
					finally
					{
						indexWriter.Close();
						indexWriter = null;
					}
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException("Unable to create search index: " + ex.Message, ex);
			}
			host.DebugTrace("SearchEngine", "FINISHED REBUILDING SEARCH INDEX: " + (DateTime.Now - now).TotalMinutes + " minutes");
		}

		private CelIndexWriter GetIndexWriter(string folder, bool create)
		{
			if (!Directory.Exists(folder))
				Directory.CreateDirectory(folder);

			// Each writer gets a fresh analyzer built with the shared stop word list.
			return new CelIndexWriter(folder, new StandardAnalyzer(this.stopWords), create);
		}

		/// <summary>
		/// Returns one page of hits that the current user may view. It returns null, with error
		/// set, when the query string cannot be parsed; otherwise it returns a list, which may be
		/// empty.
		/// </summary>
		public List<SearchEngineDoc> RunSearch(IQueryEngineHost host, string fileFolder, string queryString, int page, ref string error, CPathExpression fromRoot)
		{
			List<SearchEngineDoc> ret = new List<SearchEngineDoc>();
			lock (this)
			{
				IndexReader reader = GetIndexReader(fileFolder);
				try
				{
					// build a query
					Searcher searcher = new IndexSearcher(reader);
					Analyzer analyzer = new StandardAnalyzer(this.stopWords);

					// Build a Query object
					QueryParser queryParser = new QueryParser("Title", analyzer);

					// Process-wide setting; it lets wildcard terms such as the PathID prefix
					// expand to any number of clauses without Lucene throwing.
					BooleanQuery.SetMaxClauseCount(int.MaxValue);

					Query query = null;
					Query textQuery = null;

					string fromRootQuery = "";
					// Limits results to documents whose PathID starts with the encoded fromRoot
					// path; the root path "/" means no limit.
					if (fromRoot != null && fromRoot.ToString() != "/")
						fromRootQuery = " AND PathID:" + SearchEngineDoc.EncodePath(fromRoot) + "*";
					try
					{
						string realQueryString = (queryString + fromRootQuery);

						query = queryParser.Parse(realQueryString);

						// The same text is parsed again with Text as the default field, so
						// unqualified words are looked up in both the title and the body.
						queryParser = new QueryParser("Text", analyzer);
						textQuery = queryParser.Parse(realQueryString);
					}
					catch (Exception ex)
					{
						host.DebugTrace("SearchEngine", "Unable to run search: " + ex.ToString());
						error = "Sorry, your request could not be understood";
						return null;
					}

					// Merges the Title and Text queries, so a document matching either field is a
					// hit.
					query = query.Combine(new[]{query, textQuery});

					Hits hits = searcher.Search(query, Sort.RELEVANCE);
					// Pages start at 1: page 3 starts at hit 10 * (3 - 1) = 20, and earlier hits
					// are skipped.
					int pageStart = Index.PageSize * (page - 1);
					int len = hits.Length();
					int totalResults = 0;

					// The host must be a Workspace; the schema of its default database is used for
					// the permission checks below.
					string dbName = ((Workspace)host).ProjConfig.DefaultDatabase;
					IQuerySourceSession src = host.Resolve(dbName) as IQuerySourceSession;
					Schema schema;
					string treeNodeName;
					src.GetQueryResultSchema(out schema, out treeNodeName);

					for (int i = 0; i < len; i++)
					{
						if (i >= pageStart)
						{
							// Counts every hit examined from pageStart on, including ones rejected
							// below. If all are visible, the loop stops after adding the hit that
							// brings the count to 11. Hidden hits still raise the count, so pages
							// can come back shorter.
							totalResults++;
							SearchEngineDoc result = new SearchEngineDoc();

							result.Initialize(hits.Doc(i));

							//Do not return protected rows
							CPathExpression rowPath = CPathExpression.Compile(result.Path);
							Schema.ComplexType info = rowPath.GetCType(schema);
								
							// Hits whose stored path no longer resolves to a schema type are
							// dropped.
							if (info != null)
							{
								bool hasPredicate;
								AccessFlags acc = host.GetSecurityManager().GetPermissions(src, ref rowPath, info, out hasPredicate, false);

								// A row is kept only when the security manager grants View and
								// reports no predicate.
								if (!hasPredicate && acc.View)
								{
									ret.Add(result);
									if (totalResults > PageSize)
										break;
								}
							}
						}
					}

					searcher.Close();
				}
				finally
				{
					if (reader != null)
						reader.Close();
				}
			}
			return ret;
		}

		/// <summary>
		/// Opens the index below fileFolder and reports failures with the index path in the
		/// message; the caller must close the reader.
		/// </summary>
		private static IndexReader GetIndexReader(string fileFolder)
		{
			IndexReader reader = null;
			string indexPath = Path.Combine(fileFolder, "searchIndex");

			try
			{
				reader = IndexReader.Open(indexPath);
			}
			catch (Exception ex)
			{
				throw new ApplicationException("The search index couldn't be opened at " + indexPath + ": " + ex.Message, ex);
			}
			return reader;
		}

		/// <summary>
		/// Indexes every row at path in pages of 500. The loop repeats while a full page comes
		/// back: 1200 rows are fetched as 500, 500 and 200, and then it stops.
		/// </summary>
		internal void AddRecords(string prefix, IQueryEngineHost host, IndexWriter indexWriter, IQuerySourceSession src, CPathExpression path, string parentField)
		{
			QuerySource.QueryRequestDetails def = new QuerySource.QueryRequestDetails();
			Schema schema;
			string treeNodeName;
			src.GetQueryResultSchema(out schema, out treeNodeName);

			if (path.GetCType(schema).DoNotSearchIndex)
				return;

			int startRow = 0;
			int k = 0;
			do
			{
				def.RowsToReturn = 500;
				def.StartingAtRow = startRow;

				IDataSource tmp = host.RunSnapshotQuery(src.StartSession(), path, def);

				IDataSourceSequence seq = tmp as IDataSourceSequence;
				// A single-node result is wrapped in a one-item XmlSequence with the same schema,
				// so one loop handles both shapes.
				if (seq == null && src != null)
				{
					XmlSequence res = new XmlSequence();
					res.Schema = ((IProvidesSchema)tmp).Schema;
					res.SchemaElementName = ((IProvidesSchema)tmp).SchemaElementName;
					res.Add(tmp as IDataSourceNode);
					seq = res;
				}
				if (seq == null)
					return;

				k = seq.Count;
				startRow += k;

				foreach (IDataSourceNode node in seq)
				{
					IDataSourceNode newNode = node;

					CPathExpression newPath = path.Clone();
					// Each row's path gets its key as an ID predicate, so the stored path and Id
					// identify that row; the root path "/" is left as is.
					if (newPath.ToString() != "/")
						newPath.AppendPredicate("ID", XmlInfoSet.GetNodeKey(newNode).ToString());

					// deep is true, so AddRecord recurses back into AddRecords for child
					// collections.
					newNode = AddRecord(prefix, host, indexWriter, src, parentField, newNode, newPath, true);
				}
			} while (k >= def.RowsToReturn);
		}

		/// <summary>
		/// Builds and adds one document for node. Primitive fields become "Title: value" text or
		/// metadata, attachment text is extracted into the same text, and non-primitive fields are
		/// indexed as child records when deep is set. Returns the node, which may have been
		/// replaced by a re-query made with file data.
		/// </summary>
		private IDataSourceNode AddRecord(string prefix, IQueryEngineHost host, IndexWriter indexWriter, IQuerySourceSession src, string parentField, IDataSourceNode node, CPathExpression newPath, bool deep)
		{
			StringBuilder textBuffer = new StringBuilder();
			string preview = "";

			DateTime created = DateTime.MinValue;
			DateTime modified = DateTime.MinValue;
			string createdBy = "";
			string modifiedBy = "";
			string title = XmlInfoSet.GetTitle(node).ToString();
			int recid = -1;

			Schema.ComplexType table = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName);
			string pref = null;

			// The display path chains ancestor titles: prefix "Acme" and title "Invoice 7" give
			// "Acme / Invoice 7".
			if (newPath.ToString() != "/")
				pref = prefix == "" ? title : prefix + " / " + title;
			else
				pref = "";

			bool loaded = false;

			foreach (Schema.ElementField field in table.GetSortedFields())
			{
				try
				{
					//Skip child nodes here old code which we don't need anymore
					if (field.Name == "SubTags")
						continue;

					if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.Attachment)
					{
						if (!loaded)
						{
							try
							{
								QuerySource.QueryRequestDetails def = new QuerySource.QueryRequestDetails();
								//Ask to download file since this is not done by default
								def.DownloadFileData = true;
								// Re-queries the record with file data and replaces node. The as
								// cast leaves node null if the result is not a node.
								node = host.RunSnapshotQuery(src.StartSession(), newPath, def) as IDataSourceNode;
							}
							catch (Exception ex)
							{
								host.DebugTrace("SearchEngine", "Unable to query file at " + pref + ": " + field.Name + ": " + ex.ToString());
							}
						}

						FilterLibrary.FilterCode filter = new FilterLibrary.FilterCode();
						StringBuilder sb = new StringBuilder();
						FileData fileData = node.GetChildData(field.Name) as FileData;
						if (fileData != null)
						{
							string fullPath = null;
							string tempPath = null;
							try
							{
								
								tempPath = host.GetTempFileName();

								try
								{
									// The copy takes the attachment's own extension, which is the
									// only hint of its type that GetTextFromDocument receives.
									fullPath = Path.ChangeExtension(tempPath, Path.GetExtension(fileData.FileName));

									FileStream fs = File.OpenWrite(fullPath);
									Utility.CopyStream(fileData.FileStream, fs, "Copying", -1);
									fs.Close();
									fileData.FileStream.Close();

									filter.GetTextFromDocument(fullPath, ref sb);

									textBuffer.Append(sb.ToString());
								}
								finally
								{
									// Both the temp name from the host and the copy with the
									// changed extension are removed.
									if (tempPath != null && File.Exists(tempPath))
										File.Delete(tempPath);
									if (File.Exists(fullPath))
										File.Delete(fullPath);
								}
							}
							catch (Exception e)
							{
								Utility.PreserveStackTrace(e);
								host.DebugTrace("SearchEngine", "LoadIFilter failed: IFilter cannot be loaded for file at " + pref + ": " + field.Name + ": " + e.ToString());
							}
							finally
							{
								if (File.Exists(fullPath))
									File.Delete(fullPath);
							}
						}
					}
					// Non-primitive fields are child collections. They are indexed as separate
					// records, using this record's display path as prefix and the field name as
					// parentField.
					if (!field.IsTypePrimitive)
					{
						CPathExpression fullPath = newPath.Clone();
						fullPath.AddPath(field.Name);

						if (deep)
							AddRecords(pref, host, indexWriter, src, fullPath, field.Name);
					}
					else
					{
						if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.ForeignKeySecurity)
							continue;

						if (field.VisibleCondition == "False")
							continue;

						object val = node.GetChildData(field.Name);

						if (val != null)
						{
							// Date and author fields fill document properties instead of text. A
							// value of the wrong type makes the cast throw, which is counted as a
							// failure below.
							if (field.Name == table.ModifiedDateField)
								modified = (DateTime)val;
							else if (field.Name == table.ModifiedByField)
								modifiedBy = (string)val;
							else if (field.Name == "_CreatedDate")
								created = (DateTime)val;
							else if (field.Name == "_CreatedBy")
								createdBy = (string)val;
							else if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.RecID)
							{
								recid = int.Parse(val.ToString());
							}
							else
							{
								if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.Title)
								{
									preview += val.ToString() + "  ";
								}

								string styleName = "";
								bool isAttachment = false;

								// Values are formatted for display before they are added, giving
								// text such as "Name: Acme, City: Oslo".
								val = WebViewServer.WebViewServer.ApplyDefaultFormatting(host, field, val, ref styleName, false, ref isAttachment);
								textBuffer.Append((textBuffer.Length == 0 ? "" : ", ") + field.GetTitle() + ": " + val.ToString());
							}
						}
					}
				}
				catch (Exception ex)
				{
					// One failing field skips only that field; past 500 failures the exception
					// leaves AddRecord and reaches the calling rebuild.
					failures++;
					host.DebugTrace("SearchEngine", "Failed to index entry: " + pref + ": " + ex.ToString());

					if (failures > 500)
						throw new ApplicationException("Too many failures building search index; aborting.");
				}
			}

			// Without title fields, the preview is the full text, cut below to 255 characters plus
			// "...".
			if (preview == "")
				preview = textBuffer.ToString();

			var r = new SearchEngineDoc();
			// Records without a node key produce no document.
			if (XmlInfoSet.GetNodeKey(node) != null)
			{
				r.Id = XmlInfoSet.GetNodeKey(node).ToString();
				r.Text = textBuffer.ToString();
				r.Title = title;
				r.Preview = (preview.Length > 255 ? preview.Substring(0, 255) + "..." : preview);
				r.Path = newPath.ToString();
				r.DisplayPath = pref;
				r.Created = created;
				r.CreatedBy = createdBy;
				r.Modified = modified;
				r.ModifiedBy = modifiedBy;
				r.RecID = recid;

				Document doc = r.GetDocument();

				DateTime moddate = r.Modified;
				if (r.Created != Utility.NullDate && r.Created > moddate)
					moddate = r.Created;
				// Shallow records rank higher. "/A[ID=1]/B[ID=2]" splits into 3 parts, giving 0.25
				// / 3 ≈ 0.083 and a boost of about 1.083. A split always has at least one part, so
				// the boost stays between 1 and 1.25.
				float boost = (float).25 / r.Path.Split('/').Length;
				doc.SetBoost(1 + (boost < 1 ? boost : 1));

				// Records with no text at all, such as ones holding only date and author fields,
				// are not added.
				if (r.Text.Length > 0)
					indexWriter.AddDocument(doc);
			}

			return node;
		}
		#endregion;
	}
}
