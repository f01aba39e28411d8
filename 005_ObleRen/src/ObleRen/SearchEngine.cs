/*
 * Converts between search records and Lucene documents and builds XML result sets for search
 * pages. SearchEngineDoc writes its properties as Lucene fields, each with its own store, index
 * and boost settings, in GetDocument, and reads most of them back in Initialize. Dates are written
 * and parsed with the installed UI culture's format. SearchEngine owns an Index and passes
 * deletes, additions and refreshes to it on background threads. ConstructTags turns one page of
 * documents into an XmlInfoSet with links and paging entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lucene.Net.Documents;
using ZenriNex;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using System.IO;
using Radeo.Utilities;
using Lucene.Net.Index;

namespace ObleRen
{
    public class SearchEngineDoc
    {
        public string Text { get; set; }
        public string Preview { get; set; }
        public string Id { get; set; }
        public string Path { get; set; }
        public string DisplayPath { get; set; }
        public string Title { get; set; }
        public int RecID { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// DateTime.MinValue here means unset: GetDocument then writes no Created or Modified
        /// field.
        /// </summary>
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        public string PathID { get; set; }
        /// <summary>
        /// Missing fields leave strings null, dates at DateTime.MinValue and RecID at 0. Text is
        /// indexed but not stored, and Id is not read, so neither comes back.
        /// </summary>
        public void Initialize(Document doc)
        {
            Path = GetField(doc, "Path");
            Title = GetField(doc, "Title");
            Preview = GetField(doc, "Preview");
            CreatedBy = GetField(doc, "CreatedBy");
            ModifiedBy = GetField(doc, "ModifiedBy");
            if (GetField(doc, "Created") != null)
            {
                // Parsed with the same culture that GetDocument used to write it. The round trip
                // therefore depends on both running under one installed UI culture.
                Created = DateTime.Parse(doc.GetField("Created").StringValue(), System.Globalization.CultureInfo.InstalledUICulture.DateTimeFormat);
            }
            if (GetField(doc, "Modified") != null)
            {
                Modified = DateTime.Parse(doc.GetField("Modified").StringValue(), System.Globalization.CultureInfo.InstalledUICulture.DateTimeFormat);
            }
            if (GetField(doc, "PathID") != null)
            {
                PathID = doc.GetField("PathID").StringValue();
            }
            if (GetField(doc, "RecID") != null)
            {
                // RecID is always written as a plain integer by GetDocument. Any other text makes
                // Int32.Parse throw.
                RecID = Int32.Parse(doc.GetField("RecID").StringValue());
            }
            DisplayPath = GetField(doc, "DisplayPath");
        }
        string GetField(Document doc, string field)
        {
            Field fld = doc.GetField(field);
            if (fld != null)
            {
                return fld.StringValue();
            }
            return null;
        }
        /// <summary>
        /// A boost of 1.0 means no boost is set on the field.
        /// </summary>
        void Add(Document document, string field, string text, bool store, bool index)
        {
            Add(document, field, text, store, index, 1.0f);
        }
        void Add(Document document, string field, string text, bool store, bool index, float boost)
        {
            // Lucene does not allow a null argument to the Field constructor, so only non-empty text is added
            if (!String.IsNullOrEmpty(text))
            {
                // Indexed fields are tokenized, and unindexed ones are only stored. Of all the
                // fields, only Id keeps term vectors.
                Field f = new Field(field, text, store ? Field.Store.YES : Field.Store.NO, index ? Field.Index.TOKENIZED : Field.Index.NO, ( field == "Id" ) ? Field.TermVector.YES : Field.TermVector.NO);
                // Only boosts above 1.0 are applied, so of the calls in GetDocument only Preview
                // (1.2) and Title (1.7) carry one.
                if (boost > 1.0f)
                {
                    f.SetBoost(boost);
                }
                document.Add(f);
            }
        }
        /// <summary>
        /// Path, DisplayPath and RecID are stored for display but not indexed. PathID holds the
        /// searchable form of Path. RecID is always written, even when it is 0.
        /// </summary>
        public Document GetDocument()
        {
            Document targetDoc = new Document();
            Add(targetDoc, "Text", Text, false, true);
            Add(targetDoc, "Preview", Preview, true, true, 1.2f);
            Add(targetDoc, "Id", Id, true, true);
            Add(targetDoc, "Title", Title, true, true, 1.7f);
            Add(targetDoc, "CreatedBy", CreatedBy, true, true);
            Add(targetDoc, "ModifiedBy", ModifiedBy, true, true);
            if (Created != DateTime.MinValue)
            {
                Add(targetDoc, "Created", Created.ToString(System.Globalization.CultureInfo.InstalledUICulture), true, true);
            }
            if (Modified != DateTime.MinValue)
            {
                Add(targetDoc, "Modified", Modified.ToString(System.Globalization.CultureInfo.InstalledUICulture), true, true);
            }
            Add(targetDoc, "Path", Path, true, false);
            Add(targetDoc, "PathID", EncodePath(CPathExpression.Compile(Path)), true, true);
            Add(targetDoc, "DisplayPath", DisplayPath, true, false);
            Add(targetDoc, "RecID", RecID.ToString(), true, false);
            return targetDoc;
        }

        /// <summary>
        /// Joins each item's name and its ID predicate text with no separators, dropping dashes
        /// from the predicate. Example: an item N with predicate [a-b] adds N[ab], so the whole
        /// path becomes one string.
        /// </summary>
        public static string EncodePath(CPathExpression path) 
        {
            StringBuilder sb = new StringBuilder();
            foreach (CPathItem item in path.Path)
            {
                sb.Append(item.Name);
                string pred = item.GetIDPredicate();
                if (pred != null)
                {
                    pred = pred.Replace("-", "");
                    sb.Append(pred);
                }
            }
            return sb.ToString();
        }
    }

    public class SearchEngine
    {
        /// <summary>
        /// Shared by Close and by the background delete, add and refresh calls.
        /// </summary>
        public Index Index = new Index();

        public void Close()
        {
            Index.Close();
        }

        /// <summary>
        /// With an error it returns only Good=false and the message. Otherwise each document
        /// becomes one result entry. Ten or more documents count as a full page: page 2 with 10
        /// documents sets HasNextPage and links to page=3.
        /// </summary>
        internal static XmlInfoSet ConstructTags(IQueryEngineHost host, string query, string defDatabase, List<SearchEngineDoc> docs, int page, string error)
        {
            XmlInfoSet results = new XmlInfoSet();
            if (!String.IsNullOrEmpty(error))
            {
                results["Good"] = false;
                results["Response"] = error;
                return results;
            }
            results["Good"] = true;
            results["Query"] = query;
            XmlSequence resultsSeq = new XmlSequence();
            results["Results"] = resultsSeq;
            foreach (SearchEngineDoc doc in docs)
            {
                XmlInfoSet result = new XmlInfoSet();
                result["ItemTitle"] = doc.Title;
                result["ItemPath"] = doc.Path;
                result["ItemLink"] = WebViewServer.WebViewServer.CreateURLForXPath(doc.Path, true);
                // Only years 1001 to 3999 get a ModifiedDate, so an unset Modified (year 1) is
                // left out.
                if (doc.Modified.Year > 1000 && doc.Modified.Year < 4000)
                {
                    result["ModifiedDate"] = doc.Modified.ToShortDateString();
                }
                result["Preview"] = doc.Preview;
                result["DisplayPath"] = doc.DisplayPath;
                result["RecID"] = doc.RecID;
                // The document's title is used as a new query to find similar items.
                result["SimilarLink"] = "runsearch.aspx?query=" + AppSharp.TextProcessing.TextMerger.URISafe(doc.Title);
                resultsSeq.Add(result);
            }
            results["Count"] = docs.Count.ToString();
            results["Page"] = page.ToString();
            results["HasNextPage"] = docs.Count >= 10;
            if (docs.Count >= 10)
            {
                results["NextPage"] = "runsearch.aspx?query=" + AppSharp.TextProcessing.TextMerger.URISafe(query) + "&page=" + (page + 1).ToString();
            }
            return results;
        }

        #region Indexing stuff

        internal void DeleteDoc(string fileFolder, IQueryEngineHost host, CPathExpression path, IQuerySourceSession source)
        {
            // This runs in the background to avoid caching issues with the session.
            SafeInvokeHelper.StartThread(Index, "DeleteDocAsync", new Object[] { fileFolder, host, path, source });
        }

        /// <summary>
        /// The Index method is named by a string, so the compiler does not check that NewDocAsync
        /// exists or that the argument array fits it. The same holds for DeleteDoc and RefreshDoc.
        /// </summary>
        internal void NewDoc(string fileFolder, IQueryEngineHost host, CPathExpression path, IDataSourceNode node, IQuerySourceSession source)
        {
            SafeInvokeHelper.StartThread(Index, "NewDocAsync", new Object[] { fileFolder, host, path, node, source });
        }

        internal void RefreshDoc(string fileFolder, IQueryEngineHost host, CPathExpression path, IQuerySourceSession source)
        {
            // This runs in the background to avoid caching issues with the session.
            SafeInvokeHelper.StartThread(Index, "RefreshDocAsync", new Object[] { fileFolder, host, path, source });
        }

        #endregion
    }
}
