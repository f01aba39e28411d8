/*
 * Exposes static functions that script expressions call. Each one receives the running
 * QueryExpressions as an untyped application argument and reaches the host through it. Most of
 * them resolve the project's default database to an IQuerySourceSession and start a fresh session
 * for each snapshot query. The groups are: CSV rendering of records, path rewriting and key
 * completion, emptiness tests, date setters, quote-stripping string and regex helpers, link and
 * URL builders, search, governance users and document copying. ViewLink and ActionLink pass the
 * caller's path to AddIDs, which edits it in place; MakeLink clones the path first.
 */
using System;
using System.IO;
using System.Collections;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using AppSharp.TextProcessing;
using System.Text.RegularExpressions;

using GenParser.ExpressionEngine;
using ZenriNex;
using static ZenriNex.QuerySource;
using XmlDbAdapter;
using System.Collections.Generic;
using System.Text;

namespace ObleRen.BizScript
{
	public partial class QueryExpressions : ISupportsSaxda, IPathRegistration
	{
		public partial class Functions
		{
			/// <summary>
			/// Renders one record as CSV text through WorkflowHelper.DescribeNodeFormat against the
			/// default database session. A node without a Path is described with a null path. Any
			/// file attachments collected go into a throwaway list, so only the text is returned.
			/// </summary>
			public static string CsvNode(object application, IDataSourceNode node)
			{
				QueryExpressions o = (QueryExpressions) application;
				IQueryEngineHost host = o.Host;
				string defaultDatabase = ((Workspace)host).ProjConfig.DefaultDatabase;
				IQuerySourceSession querySession = host.Resolve(defaultDatabase) as IQuerySourceSession;
				StringBuilder csv= new StringBuilder();
				WorkflowHelper.DescribeNodeFormat(null, 0, o.Host, querySession, node.Path == null ? null : CPathExpression.Compile(node.Path), 
					node, csv, new List<FileData>(), WorkflowHelper.NodeOutputFormat.Csv);
				return csv.ToString();
			}

			/// <summary>
			/// Same CSV rendering as CsvNode, but the FileData items gathered during rendering are
			/// appended to the caller's attachments sequence in the order they were produced.
			/// </summary>
			public static string CsvNodeWithFiles(object application, IDataSourceNode node, XmlSequence attachments)
			{
				QueryExpressions o = (QueryExpressions) application;
				IQueryEngineHost host = o.Host;
				string defaultDatabase = ((Workspace)host).ProjConfig.DefaultDatabase;
				IQuerySourceSession querySession = host.Resolve(defaultDatabase) as IQuerySourceSession;
				StringBuilder csv = new StringBuilder();
				List<FileData> fileAttachments= new List<FileData>();
				WorkflowHelper.DescribeNodeFormat(null, 0, o.Host, querySession, node.Path == null ? null : CPathExpression.Compile(node.Path),
					node, csv, fileAttachments, WorkflowHelper.NodeOutputFormat.Csv);
				foreach (FileData fd in fileAttachments)
				{
					attachments.Add(fd);
				}

				return csv.ToString();
			}

			/// <summary>
			/// Rewrites a path so that collection steps use a readable unique key instead of the
			/// numeric ID where the schema allows it. The walk starts at the root element type.
			/// Each step's name is checked against the current complex type. For a step with an ID
			/// predicate on a multi-occurrence field, the record is fetched and the first unique
			/// single-field key of its type is used. For example, the step Customer[ID=5] becomes
			/// Customer[Code=AC1] when Code is such a key and the record holds AC1.
			/// </summary>
			public static CPathExpression GetFriendlyPath(object application, CPathExpression path)
			{
				QueryExpressions o = (QueryExpressions) application;
				IQueryEngineHost host = o.Host;
				string defaultDatabase = ((Workspace)host).ProjConfig.DefaultDatabase;
				IQuerySourceSession querySession = host.Resolve(defaultDatabase) as IQuerySourceSession;

				Schema schema;
				string rootElement;
				string ret = "[Invalid Path!]";
				// The schema and root element name give the type that the first path step is
				// looked up in.
				querySession.GetQueryResultSchema(out schema, out rootElement);
				Schema.ComplexType ctype = schema.FindElement(rootElement);
				StringBuilder sb = new StringBuilder();
				CPathExpression expPath = new CPathExpression();
				QueryRequestDetails details = new QueryRequestDetails();
				details.RowsToReturn = 1;
				CPathExpression resultPath = new CPathExpression();
				foreach (CPathItem pi in path.Path)
				{
					resultPath.AddPath(pi.Name);
					Schema.ElementField f = ctype.FindField(pi.Name);
					if (f == null)
					{
						// The name was already appended at 72, so the partial path returned ends
						// with the unknown step, without its predicate.
						return resultPath;
					}
					expPath.AddPath(pi.Name);
					// expPath keeps the caller's original predicates so the query at 83 finds
					// exactly the record named up to this step, while resultPath collects the
					// rewritten form.
					expPath.GetLastPathItem().Predicate = pi.Predicate;

					// Only steps with an ID predicate move ctype down to the field's element type
					// at 112; other steps leave ctype unchanged for the next lookup.
					if (pi.Predicate != null && 	pi.GetIDPredicate() != null)
					{
						IDataSourceNode rec = host.RunSnapshotQueryNode(querySession.StartSession(), expPath, null);
						string nonIdPred = null;
						Schema.ComplexType etype = schema.FindElement(f.ComplexType);
						if (etype == null)
							return resultPath;
						// A single-occurrence field (MaxOccurs 1) gets no predicate in resultPath,
						// since the parent already identifies it.
						if (f.MaxOccurs != 1)
						{
							if (rec != null && etype.Keys != null)
							{
								foreach (Schema.ComplexType.KeyFieldConfig kf in etype.Keys)
								{
									//skip composite keys
									if (kf.Unique && string.IsNullOrEmpty(kf.Field2))
									{
										nonIdPred = kf.Field1;
										break;
									}
								}
							}

							// The ID predicate is kept when no usable key exists or when the key
							// field is itself a foreign link.
							if (nonIdPred == null || nonIdPred != null && !string.IsNullOrEmpty(etype.FindField(nonIdPred).ForeignLink))
							{
								resultPath.GetLastPathItem().GetPredicate().AddPredicate("ID", pi.GetIDPredicate());
							}
							else
							{
								// nonIdPred is only set when rec was found, so rec is non-null
								// here; the key's value is read from the fetched record.
								resultPath.GetLastPathItem().GetPredicate().AddPredicate(nonIdPred, rec.GetChildData(nonIdPred));
							}
						}
						ctype = etype;
					}
				}
				return resultPath;
			}

			/// <summary>
			/// Delegates to WorkflowHelper.DescribePath with the expression host.
			/// </summary>
			public static string DescribePath(object application, CPathExpression path)
			{
				QueryExpressions o = (QueryExpressions) application;
				return WorkflowHelper.DescribePath(o.Host, path);
			}

			/// <summary>
			/// Returns a new GUID in the default hyphenated 36-character form.
			/// </summary>
			public static string NewGuid(object application)
			{
				return Guid.NewGuid().ToString();
			}

			/// <summary>
			/// Defined as the negation of NotExists, so both functions agree for every input type.
			/// </summary>
			public static bool Exists(object application, object src)
			{
				return ! QueryExpressions.Functions.NotExists(application, src);
			}

			/// <summary>
			/// Decides emptiness by runtime type, in order: DateTime equal to Utility.NullDate,
			/// numeric zero for double, decimal or int, false, a path with no steps, DBNull, null,
			/// the empty string, a node with no children and a sequence with no items. Any other
			/// type or value counts as existing. For example, 0.0 is missing, while the string "0"
			/// and a float 0 are present.
			/// </summary>
			public static bool NotExists(object application, object src)
			{
				if (src is DateTime)
				{
					DateTime dt = (DateTime)src;
					return dt == Utility.NullDate;
				}

				if (src is double)
				{
					double d = (double)src;
					return d == 0;
				}

				if (src is decimal)
				{
					decimal d = (decimal)src;
					return d == 0;
				}

				if (src is bool)
				{
					bool b = (bool)src;
					return ! b;
				}

				if (src is int)
				{
					int i = (int)src;
					return i == 0;
				}

				if (src is CPathExpression)
				{
					CPathExpression p = src as CPathExpression;
					if (p.Path.Length == 0)
						return true;
					return false;
				}

				if (src is DBNull)
				{
					return true;
				}

				// Tested after the type checks because an is test is false for null, so null
				// always reaches this branch.
				if (src == null)
				{
					return true;
				}

				if (src is string)
				{
					string s = (string)src;
					// Interning maps equal strings to the same instance, so this is true only when
					// s is the empty string; whitespace-only strings count as existing.
					if (string.Intern(s) == string.Intern(""))
						return true;
				}

				if (src is IDataSourceNode)
				{
					IDataSourceNode node = (IDataSourceNode) src;
					if (node.ChildCount == 0)
						return true;
				}

				if (src is IDataSourceSequence)
				{
					IDataSourceSequence seq = (IDataSourceSequence) src;
					if (seq.Count == 0)
					{
						return true;
					}
				}
				
				return false;
			}

			/// <summary>
			/// Formats the time of day with the current culture's short time pattern.
			/// </summary>
			public static string GetTime(object application, DateTime date)
			{
				return date.ToShortTimeString();
			}

			/// <summary>
			/// Keeps the date part, replaces the time of day and parses the combined text with the
			/// current culture. For example, a time of "14:30" gives the same day at 14:30. Text
			/// that does not parse throws FormatException.
			/// </summary>
			public static DateTime SetTime(object application, DateTime date, string time)
			{
				time = Utility.RemoveDoubleQuotes(time);
				date = DateTime.Parse(date.ToShortDateString() + " " + time);
				return date;
			}

			/// <summary>
			/// The day is truncated to an int (31.9 gives 31), the time of day is reset to
			/// midnight, and a day outside the month throws ArgumentOutOfRangeException.
			/// </summary>
			public static DateTime SetDayOfMonth(object application, DateTime date, double day)
			{
				date = new DateTime(date.Year, date.Month, (int)day);
				return date;
			}
			
			/// <summary>
			/// The month is truncated and the day and year are kept, so day 31 moved into a 30-day
			/// month throws ArgumentOutOfRangeException; the time of day is reset to midnight.
			/// </summary>
			public static DateTime SetMonth(object application, DateTime date, double month)
			{
				date = new DateTime(date.Year, (int) month, date.Day);
				return date;
			}

		 

			public static string GetPathString(object application, CPathExpression path)
			{
				return path.ToString();
			}
 
			/// <summary>
			/// Script-facing alias that forwards to Substring.
			/// </summary>
			public static string str_Substring(object application, object str, double start, double len)
			{
				return QueryExpressions.Functions.Substring(application, str, start, len);
			}

			/// <summary>
			/// Cuts to len characters and appends "..." unless the text is strictly shorter than
			/// len. For example, "abcdef" with len 3 gives "abc...", and with len 6 gives
			/// "abcdef...". A null str gives "".
			/// </summary>
			public static string str_CropString(object application, object str, double len)
			{
				if (str == null)
					return "";
				str = Utility.RemoveDoubleQuotes(str.ToString());
				string lb = "";
				if (str.ToString().Length < len)
					len = str.ToString().Length;
				else
					lb = "...";
				return str.ToString().Substring(0,(int)len) + lb;
			}

			/// <summary>
			/// Shortens len so the slice never runs past the end. For example, "hello" with start 3
			/// and len 10 gives len 2 and returns "lo". Start and len are truncated to int, and a
			/// start past the end still throws from String.Substring.
			/// </summary>
			public static string Substring(object application, object str, double start, double len)
			{
				if (str == null)
					return "";
				str = Utility.RemoveDoubleQuotes(str.ToString());
				if (str.ToString().Length < start + len)
					len = str.ToString().Length - start;
				return str.ToString().Substring((int) start, (int) len);
			}

			public static string str_SubstringRight(object application, object ostr, double len)
			{
				return QueryExpressions.Functions.SubstringRight(application, ostr, len);
			}

			/// <summary>
			/// Returns the last len characters, such as "ef" from "abcdef" with len 2. If len
			/// exceeds the length, it returns "" rather than the whole string.
			/// </summary>
			public static string SubstringRight(object application, object ostr, double len)
			{
				if (ostr == null) return "";

				QueryExpressions h = (QueryExpressions) application;
				string str = Utility.RemoveDoubleQuotes(ostr.ToString());
				if (len > str.Length)
					return "";
				return str.ToString().Substring(str.Length - (int) len, (int) len);
			}

			/// <summary>
			/// Counts characters after surrounding double quotes are stripped, so a quoted literal
			/// does not count its quote marks.
			/// </summary>
			public static double Length(object application, object ostr)
			{
				string str = Utility.RemoveDoubleQuotes(ostr.ToString());
				return str.Length;
			}

			public static double str_Length(object application, object ostr)
			{
				string str = Utility.RemoveDoubleQuotes(ostr.ToString());
				return str.Length;
			}

			/// <summary>
			/// Uses a zero-based index truncated to int and returns the character as a
			/// one-character string.
			/// </summary>
			public static string str_CharAt(object application, object ostr, double index)
			{
				string str = Utility.RemoveDoubleQuotes(ostr.ToString());
				return str[(int)index].ToString();
			}

			/// <summary>
			/// Looks only at the first character; an empty string throws IndexOutOfRangeException.
			/// </summary>
			public static bool str_IsDigit(object application, object ostr)
			{
				string str = Utility.RemoveDoubleQuotes(ostr.ToString());
				return Char.IsDigit(str[0]);
			}

			public static bool str_IsLetter(object application, object ostr)
			{
				string str = Utility.RemoveDoubleQuotes(ostr.ToString());
				return Char.IsLetter(str[0]);
			}

			/// <summary>
			/// Both source and pattern have their double quotes stripped before matching.
			/// </summary>
			public static bool regex_IsMatch(object application, string source, string pattern)
			{
				source = Utility.RemoveDoubleQuotes(source);
				pattern = Utility.RemoveDoubleQuotes(pattern);
				return Regex.IsMatch(source, pattern);
			}

			/// <summary>
			/// Only the pattern has its quotes stripped; the input is matched as given. Each match
			/// value is added in order of occurrence.
			/// </summary>
			public static IDataSourceSequence regex_Matches(object application, string input, string pattern)
			{
				pattern = Utility.RemoveDoubleQuotes(pattern);
				XmlSequence seq= new XmlSequence();
				foreach (Match m in Regex.Matches(input, pattern))
				{
					seq.Add(m.Value);
				}
				return seq;
			}

			/// <summary>
			/// Keeps the nodes whose named field, converted to text, matches the pattern. Nodes
			/// where the field is null are dropped. The result copies the source's schema and
			/// element name so consumers see the same record type. A null source yields an empty
			/// sequence with no schema.
			/// </summary>
			public static IDataSourceSequence regex_Filter(object application, IDataSourceSequence source, string field, string pattern)
			{
				pattern = Utility.RemoveDoubleQuotes(pattern);
				XmlSequence seq= new XmlSequence();
				if (source == null) return seq;
				seq.Schema = source.Schema;
				seq.SchemaElementName = source.SchemaElementName;
				foreach (IDataSourceNode node in source)
				{
					object o = node.GetChildData(field);
					if (o != null && Regex.IsMatch(o.ToString(), pattern))
					{
						seq.Add(node);
					}
				}
				return seq;
			}

			public static string regex_Replace(object application, string source, string pattern, string replacement)
			{
				source = Utility.RemoveDoubleQuotes(source);
				pattern = Utility.RemoveDoubleQuotes(pattern);
				replacement = Utility.RemoveDoubleQuotes(replacement);
				return Regex.Replace(source, pattern, replacement);
			}

			public static string[] regex_Split(object application, string source, string pattern)
			{
				source = Utility.RemoveDoubleQuotes(source);
				pattern = Utility.RemoveDoubleQuotes(pattern);
				return Regex.Split(source, pattern);
			}

			/// <summary>
			/// Returns the zero-based index of the first match, or -1 when nothing matches.
			/// </summary>
			public static int regex_Match(object application, string source, string pattern)
			{
				source = Utility.RemoveDoubleQuotes(source);
				pattern = Utility.RemoveDoubleQuotes(pattern);
				Match m = Regex.Match(source, pattern);
				if (m != null && m.Success)
					return m.Index;
				return -1;
			}

			/// <summary>
			/// Runs the search service resolved as "WebServer" for the given page and path. The
			/// options string filled in by RunSearch is passed on to SearchEngine.ConstructTags,
			/// and the result's schema is inferred under the element name "Search". Any failure is
			/// rethrown as ApplicationException carrying only the original message text.
			/// </summary>
			public static XmlInfoSet RunSearchEngineQuery(object application, string query, double page, CPathExpression path)
			{
				try
				{
					QueryExpressions exps = (QueryExpressions) application;
					query = Utility.RemoveDoubleQuotes(query);
					Workspace ws = exps.Host as Workspace;
					WebViewServer.WebViewServer server = (WebViewServer.WebViewServer) exps.Host.Resolve("WebServer");

					string outOptions="";
					List<SearchEngineDoc> results = server.GetSearchEngine().RunSearch(ws, ws.GetAppPath(), query, (int) page, ref outOptions, path);

					XmlInfoSet searchRes = SearchEngine.ConstructTags(ws, query, server.GetDefaultDatabase(),
						results, (int) page, outOptions);
					searchRes.InferSchema("Search");
					return searchRes;
				}
				catch (Exception ex)
				{
					throw new ApplicationException("Error running search query: " + ex.Message);
				}
			}

			/// <summary>
			/// PathForNode, PathForRecord, PathOfNode and PathOfRecord all compile the node's
			/// stored Path string into a CPathExpression.
			/// </summary>
			public static CPathExpression PathForNode(object application, IDataSourceNode node)
			{
				return CPathExpression.Compile(node.Path);
			}

			public static CPathExpression PathForRecord(object application, IDataSourceNode node)
			{
				return CPathExpression.Compile(node.Path);
			}

			public static CPathExpression PathOfNode(object application, IDataSourceNode node)
			{
				return CPathExpression.Compile(node.Path);
			}

			public static CPathExpression PathOfRecord(object application, IDataSourceNode node)
			{
				return CPathExpression.Compile(node.Path);
			}

			/// <summary>
			/// Collects the user records that govern the record type at path. The type is resolved
			/// from the current node's schema and handed to WorkflowHelper.GetGovernanceGroups.
			/// Each group's UserList under the configured group list path is queried, and each
			/// entry's User foreign-link value is followed to the user record. Users are not
			/// de-duplicated, so a user in two groups appears twice.
			/// </summary>
			public static IDataSourceSequence GetGoverningUsersFor(object application, CPathExpression path)
			{
					QueryExpressions exps = (QueryExpressions) application;
					Schema.ElementField ef;
					Schema.ComplexType ctype = path.GetCType(exps.Node.Schema, out ef);

					XmlSequence seq= new XmlSequence();
					Workspace ws = exps.Host as Workspace;
					IQuerySourceSession querySession = ws.Resolve(ws.ProjConfig.DefaultDatabase) as IQuerySourceSession;

 					List<string> groups = WorkflowHelper.GetGovernanceGroups(exps.Host, 
						((Workspace)exps.Host).ProjConfig.DefaultDatabase, ctype, path);

					XmlSequence users = new XmlSequence();
					foreach (string groupName in groups)
					{
						CPathExpression probe= CPathExpression.Compile(ws.ProjConfig.WorkflowSettings.GroupListPath);
						// Builds the group list path with a Name predicate for the group, then
						// steps into UserList.
						probe.AppendPredicate("Name", groupName);
						probe.AddPath("UserList");
						IDataSource nodes = ws.RunSnapshotQuery(querySession.StartSession(), probe, null, true);
						// A single matching entry comes back as a node; wrapping it lets the loop
						// below treat one entry and many entries the same way.
						if (nodes != null && nodes is IDataSourceNode)
						{
							XmlSequence seq2 = new XmlSequence();
							seq2.Add(nodes);
							nodes = seq2;
						}
						foreach (IDataSourceNode userNode in (ICollection) nodes)
						{
							string fieldValue = userNode.GetChildData("User").ToString();
							// The User field holds a foreign-link value, and
							// GetForeignLinkFieldPath extracts the path it points to.
							string path2 = Schema.GetForeignLinkFieldPath(fieldValue);
							IDataSourceNode thenode = ws.RunSnapshotQuery(querySession.StartSession(), 
								CPathExpression.Compile(path2), null, true) as IDataSourceNode;
							if (thenode != null)
							{
								// The found record's Path is set to the link path. The sequence
								// schema is taken from each found record, so the last one sets it.
								thenode.Path=path2;
								seq.Schema = thenode.Schema;
								seq.SchemaElementName = thenode.SchemaElementName;
								seq.Add(thenode);
							}
						}
					}
					return seq;
		}

			/// <summary>
			/// Builds the record's view URL, with IDs added to path, and re-targets its parameters
			/// to commitupdate.aspx through DbfRequestParams.
			/// </summary>
			public static string GetFormUpdatePostUrl(object application, CPathExpression path, CPathExpression fromPath, string fromScreen)
			{
				string url = ViewLink(application, path);
                WebViewServer.WebViewServer.DbfRequestParams dbfPar = new WebViewServer.WebViewServer.DbfRequestParams(url);
                url = dbfPar.ToUrl("commitupdate.aspx");
				return url;
			}

			public static string GetFormHtml(object application, CPathExpression path, string returnUrl)
			{
				QueryExpressions exps = (QueryExpressions) application;
				// The return URL has its double quotes stripped before it is handed to
				// GenerateEditForm.
				return WebViewServer.WebViewServer.GenerateEditForm(exps.Host, path, Utility.RemoveDoubleQuotes(returnUrl));
			}

			public static string GetFormHtmlForAction(object application, CPathExpression path, string actionName, bool isGlobal, string returnUrl)
			{
				QueryExpressions exps = (QueryExpressions) application;
				return WebViewServer.WebViewServer.GenerateEditForm(exps.Host, path, Utility.RemoveDoubleQuotes(returnUrl), 
					Utility.RemoveDoubleQuotes(actionName), isGlobal);
			}

			/// <summary>
			/// Builds a dataview.aspx URL that opens a pending action. An action ID containing
			/// spaces is turned into an identifier by MakeID, so "approve order" becomes
			/// "ApproveOrder". A null or "/" path marks the action as global. Otherwise the path
			/// gets its IDs and is URL-encoded as the context, and it also supplies the default
			/// return URL.
			/// </summary>
			public static string ActionLink(object application, CPathExpression path, string actionID, string returnURL)
			{
				returnURL = Utility.RemoveDoubleQuotes(returnURL);
				actionID = Utility.RemoveDoubleQuotes(actionID);
				if (actionID.Contains(" "))
				{
					actionID = MakeID(application, actionID);
				}
				string context = "";
				if ((path == null || path.ToString() == "/" )) //global action
				{
					context = "&global=true";
				}
				else //normal undefined action
				{
					// AddIDs runs before encoding so the context carries ID-only predicates; it
					// also edits the caller's path.
					AddIDs(application, path);
					context = TextMerger.URISafe(path.ToString());
					if (returnURL == null)
					{
						returnURL = ViewLink(application, path);
					}
				}

				// Fallback for global actions, which get no view link of their own.
				if (returnURL == null)
				{
					returnURL = "dataview.aspx";
				}

				returnURL = AppSharp.TextProcessing.TextMerger.URISafe(returnURL);
				return "dataview.aspx?actioncontext=" + context + "&actionid=" + actionID + "&from=" + returnURL 
					+ "&new=true&view=PendAction&focus=";
			}

			/// <summary>
			/// Completes and reduces the caller's path to ID predicates in place, then builds its
			/// view URL with no extra query views.
			/// </summary>
			public static string ViewLink(object application, CPathExpression path)
			{
				AddIDs(application, path);
				return WebViewServer.WebViewServer.CreateURLForXPath(path.ToString(), true, new QueryView[] {});
			}

			public static string ScreenLink(object application, CPathExpression path, string screen)
			{
				return ViewLink(application, path) + "&screen=" + Utility.RemoveDoubleQuotes(screen);
			}

			/// <summary>
			/// Adds edit mode and a URL-encoded return link to the view URL.
			/// </summary>
			public static string EditLink(object application, CPathExpression path, string fromLink)
			{
				return ViewLink(application, path) + "&edit=true&from=" 
					+ AppSharp.TextProcessing.TextMerger.URISafe(Utility.RemoveDoubleQuotes(fromLink));
			}

			/// <summary>
			/// Unlike ViewLink, the path is used as given, without AddIDs, and the URL is flagged
			/// for a new record.
			/// </summary>
			public static string CreateLink(object application, CPathExpression path, string fromLink)
			{
				return WebViewServer.WebViewServer.CreateURLForXPath(path.ToString(), true, new QueryView[] {}) 
					+ "&new=true&from=" 
					+ AppSharp.TextProcessing.TextMerger.URISafe(Utility.RemoveDoubleQuotes(fromLink));
			}

			/// <summary>
			/// Returns the folder where blob files of fieldName for the record at path are kept. A
			/// Helper is built over the default database session and takes its document root from
			/// whichever SQL adapter type the session is. The schema is then used to resolve the
			/// folder.
			/// </summary>
			public static string GetInternalFileLocation(object application, CPathExpression path, string fieldName)
			{
				fieldName = Utility.RemoveDoubleQuotes(fieldName);
				QueryExpressions exps = (QueryExpressions) application;
				string dataObject = ((Workspace)exps.Host).ProjConfig.DefaultDatabase;
				IQuerySourceSession session = exps.Host.Resolve(dataObject) as IQuerySourceSession;

				Helper h = new Helper(exps.Host, true, true, true, true,  session);
                if (session is BaseSqlAdapter)
                    h.DocumentRootFolder = ( (BaseSqlAdapter) session).DocumentRootFolder;
                if (session is BaseSqlAdapter2)
                    h.DocumentRootFolder = ((BaseSqlAdapter2)session).DocumentRootFolder;

				Schema schema;
				string rootElement;
				session.GetQueryResultSchema(out schema, out rootElement);
				string folder = h.GetFolderForBlobPath(schema, path, null, fieldName);
				return folder;
			}

			public static string WebLink(object application, object item)
			{
				return QueryExpressions.Functions.WebLinkToCustomView(application, item, null);
			}

			/// <summary>
			/// Builds a friendly page URL for a record given either as a node or as a path; a path
			/// is queried first. A missing record gives "notfound.aspx". The record type must have
			/// a counter field with a value, or ApplicationException is thrown. Title spaces become
			/// underscores. A top-level record whose title is already in MakeID form gets
			/// "w,Customer,Acme_Ltd.aspx"; otherwise the counter leads, as in
			/// "17,Customer,Acme.aspx" for the title "acme".
			/// </summary>
			public static string WebLinkToCustomView(object application, object item, string customView)
			{
				if (customView != null)
				{
					customView = Utility.RemoveDoubleQuotes(customView);
				}
				IDataSourceNode node= item as IDataSourceNode;
				CPathExpression itemLocation = null;
				if (item is CPathExpression)
				{
					QueryExpressions exps = (QueryExpressions) application;
					string defaultDatabase = ((Workspace)exps.Host).ProjConfig.DefaultDatabase;
					IQuerySourceSession querySession = exps.Host.Resolve(defaultDatabase) as IQuerySourceSession;

					node = exps.Host.RunSnapshotQueryNode(querySession.StartSession(), (CPathExpression) item, null);
					itemLocation = item as CPathExpression;
				}

				if (node == null)
					return "notfound.aspx";

				if (itemLocation == null)
					itemLocation = CPathExpression.Compile(node.Path);

				string cpField = null;
				// Takes the first field marked as Counter in the record's element type.
				foreach (Schema.ElementField field in node.Schema.FindElement(node.SchemaElementName).Fields.Values)
				{
					if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.Counter)
					{
						cpField = field.Name;
						break;
					}
				}
				if (cpField == null || node.GetChildData(cpField) == null)
					throw new ApplicationException("Record must contain counter field");

				string title = XmlInfoSet.GetTitle(node).Replace(" ", "_");
				// MakeID capitalizes the first letter and drops other characters, so the equality
				// holds only for titles already in that form; MakeID throws if the title has no
				// letters or digits.
				if (itemLocation.Path.Length == 1 && MakeID(application, title) == title)
				{
					return "w," + node.SchemaElementName + "," + MakeID(application, title) +
						(customView == null ? "" : "," + customView) + ".aspx";
				}
				else
				{
                    return node.GetChildData(cpField).ToString() + "," + node.SchemaElementName + "," + MakeID(application, title) +
						(customView == null ? "" : "," + customView) + ".aspx";
				}
			}

			public static string ViewLinkWithHost(object application, CPathExpression path)
			{
				string webServer = (string) GetWebServerName((QueryExpressions) application);
				if (! webServer.Contains("http"))
				{
					webServer = "http://" + webServer;
				}
				return webServer.Trim(new char[] {'/'}) + "/" + ViewLink(application, path);
			}

			/// <summary>
			/// Builds an identifier from ASCII letters, underscores and numeric characters;
			/// everything else is dropped. The first character and each one after a space are
			/// upper-cased. For example, "order no. 5" gives "OrderNo5", while "a-b" gives "Ab"
			/// because only a space starts a word. Null input gives "", and text with nothing kept
			/// throws ApplicationException.
			/// </summary>
			public static string MakeID(object application, string text)
			{
				text = Utility.RemoveDoubleQuotes(text);
				if (text == null) return "";
				StringBuilder sb = new StringBuilder();
				bool startOfWord = true;
				bool hasChars = false;
				foreach (char ch in text)
				{
					if ((ch >='a' && ch <='z') || (ch >='A' && ch <='Z') || ch == '_')
					{
						sb.Append(startOfWord ?  ch.ToString().ToUpper() : ch.ToString());
						hasChars = true;
					}
					else if (char.IsNumber(ch))
					{
						sb.Append(ch.ToString());
						hasChars = true;
					}
					startOfWord = false;
					if (ch == ' ')
					{
						startOfWord = true;
					}
				}
				if (sb.ToString().Length == 0)
					throw new ApplicationException("Identifier expected");
				return sb.ToString();
			}

			public static string str_MakeID2(object application, string text)
			{
				return QueryExpressions.Functions.MakeID2(application, text);
			}

			/// <summary>
			/// Spaces are turned into underscores before the scan, so only the very first character
			/// starts a word, and it is lower-cased. For example, "Order No" gives "order_No".
			/// </summary>
			public static string MakeID2(object application, string text)
			{
				text = Utility.RemoveDoubleQuotes(text);
				if (text == null) return "";
				StringBuilder sb = new StringBuilder();
				bool startOfWord = true;
				bool hasChars = false;
				text = text.Replace(" ", "_");
				foreach (char ch in text)
				{
					if ((ch >='a' && ch <='z') || (ch >='A' && ch <='Z') || ch == '_')
					{
						sb.Append(startOfWord ?  ch.ToString().ToLower() : ch.ToString());
						hasChars = true;
					}
					else if (char.IsNumber(ch))
					{
						sb.Append(ch.ToString());
						hasChars = true;
					}
					startOfWord = false;
					if (ch == ' ')
					{
						startOfWord = true;
					}
				}
				if (sb.ToString().Length == 0)
					throw new ApplicationException("Identifier expected");
				return sb.ToString();
			}                                
			
		 	/// <summary>
		 	/// The absolute view URL and the title are both HTML-encoded into an anchor tag; newTab
		 	/// adds target=_blank.
		 	/// </summary>
		 	public static string MakeHyperlink(object application, string title, CPathExpression path, bool newTab)
			{
				title = Utility.RemoveDoubleQuotes(title);
				return "<a " + (newTab ? "target=_blank" : "") + " href='" + System.Net.WebUtility.HtmlEncode(ViewLinkWithHost(application, path)) + "'>"
					+ System.Net.WebUtility.HtmlEncode(title) + "</a>";
			}

			/// <summary>
			/// Returns a foreign-link field value pointing at path. The path is cloned first so
			/// AddIDs does not change the caller's copy. When the title is null or empty, it is
			/// taken from the record fetched at path.
			/// </summary>
			public static string MakeLink(object application, string title, CPathExpression path)
			{
				QueryExpressions o = (QueryExpressions) application;
				if (path == null)
				{
					throw new ApplicationException("Empty path");
				}
				path = path.Clone();
				AddIDs(application, path);
				if (title == null || title == "")
				{
					IQuerySourceSession query2 = o.Host.Resolve(((Workspace)o.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
					Schema schema2; string et2;
					query2.GetQueryResultSchema(out schema2, out et2);
					IDataSourceNode boundnode = o.Host.RunSnapshotQueryNode(query2.StartSession(),
						path, null);
					title = XmlInfoSet.GetTitle(boundnode);
				}

				return Schema.MakeForeignLinkField(Utility.RemoveQuotes(title), path.ToString());
			}

 
			/// <summary>
			/// Copies .DAT files found under docFolder into target, grouped by record type. The
			/// folder segments from the third one onward are read as type and ID pairs to rebuild a
			/// record path. That path is resolved against the default database schema, and the file
			/// goes to target\TypeName\segment-before-file. Source files are not deleted. A file
			/// whose destination equals its source is skipped, and per-file errors are traced under
			/// "MOVE" while the loop continues.
			/// </summary>
			public static void TempMoveDocs(object application, string docFolder, string target) 
			{
				docFolder = Utility.RemoveDoubleQuotes(docFolder);
				target = Utility.RemoveDoubleQuotes(target);
				QueryExpressions o = (QueryExpressions) application;
				string defaultDatabase = ((Workspace)o.Host).ProjConfig.DefaultDatabase;
				IQuerySourceSession querySession = o.Host.Resolve(defaultDatabase) as IQuerySourceSession;

				Schema schema = null;
				string root = null;
				querySession.GetQueryResultSchema(out schema, out root);

				Hashtable files = new Hashtable();
				Win32File.GetFiles(docFolder, files, "*.*");
				Hashtable movedList = new Hashtable();
				DebugLog(application, files.Count.ToString());
				foreach (string file in files.Keys)
				{
					DebugLog(application, file);
					//not always true, could be Documents\Folder.dat
					string[] pathItems = file.Split('\\');
					CPathExpression path = new CPathExpression();
					if (file.ToUpper().EndsWith(".DAT"))
					{
						// Skips the first two segments and reads pairs up to the file name. For
						// example, X\Docs\Customer\5\Invoice\9\a.dat yields
						// Customer[ID=5]/Invoice[ID=9] and the folder target\TypeName\9.
						for (int i = 2; i < pathItems.Length - 1; i += 2)
						{
							path.AddPath(pathItems[i]);
							path.AppendPredicate("ID", pathItems[i + 1]);
						}
						
						//the parent may actually be the last type, not the first one below the blob
						Schema.ComplexType ctype = path.Path == null ? null :
							path.GetCType(schema);

						if (ctype != null)
						{
							string blobFolder = Path.Combine(target, ctype.Name + "\\" + pathItems[pathItems.Length - 2]);
							string folderPath = string.Join("\\", pathItems, 0, pathItems.Length - 2);
							string filename = file;
							try
							{
								if (! Directory.Exists(blobFolder))
								{
									Directory.CreateDirectory(blobFolder);
								}

								FileStream fs = Win32File.OpenRead(filename);
								
								string destFilePath = Path.Combine(blobFolder, Path.GetFileName(filename));
								if (destFilePath == filename)
								{
									fs.Close();
									continue; //skip if ends up in the same location
								}

								movedList[file] = true;
								FileStream fsDest = File.Create(destFilePath);
								Utility.CopyStream(fs, fsDest, null, -1);
								fs.Close();
								fsDest.Close();
							}
							catch (Exception ex)
							{
								string s = ex.Message;
								o.Host.DebugTrace("MOVE", ex.Message);
							}
						}
					}
				}
			}

			/// <summary>
			/// Uses a one-based index, and 0 returns null. A single node acts as a one-item
			/// sequence, so only index 1 returns it. An index above the count returns null.
			/// Otherwise the index is passed to ItemAt truncated but without subtracting 1.
			/// </summary>
			public static object Item(object application, IDataSource seq, double index)
			{
				if (index == 0)
					return null;
				if (seq == null)
					return null;
				if (seq is IDataSourceNode)
				{
					if (index == 1)
						return seq;
					return null;
				}
				#region sequence item
				if (index > ((IDataSourceSequence)seq).Count)
					return null;
				return ((IDataSourceSequence)seq).ItemAt((int) index);
				#endregion
			}

			/// <summary>
			/// Edits path in place: keys are filled in through EnsurePathHasKeys, then every step
			/// keeps only its ID predicates. An empty path is left untouched. The checkOptional
			/// flag is set only when the last step has no explicit predicate.
			/// </summary>
			public static void AddIDs(object application, CPathExpression path)
			{
				QueryExpressions o = (QueryExpressions) application;
				if (path.Path.Length == 0)
					return;
				Workspace ws = o.Host as Workspace;
				IQuerySourceSession session = ws.Resolve(ws.ProjConfig.DefaultDatabase) as IQuerySourceSession;
				bool checkOptional = false;
				if (! path.GetLastPathItem().HasPredicate()) //if the last item does not have an explicit predicate
				{
					checkOptional = true;
				}
				path.EnsurePathHasKeys(o.Host, session, checkOptional, true);
				foreach (CPathItem pi in path.Path)
				{
					pi.LeaveOnlyIDPredicates();
				}
			}

			public static void RaiseEvents(object application, bool raise)
			{
			}

			/// <summary>
			/// Forwards to FireEventEx with the same path as both of its path arguments.
			/// </summary>
			public static object FireEvent(object application, CPathExpression path, string eventType, IDataSourceNode inputData)
			{
				return QueryExpressions.Functions.FireEventEx(application, path, path, eventType, inputData);
			}
		}
	}
}
