/*
 * Serves an XML sequence (Seq) to the query engine through query-source sessions. StartSession
 * hooks navigate, realize and reset handlers that walk from Seq down through schema child fields,
 * keeping the current position in the session's Tag. While Seq is empty, navigation queues
 * RequestFeeds on the query host instead. When that operation finishes, each loaded feed node goes
 * to the host as an insert change. FinishedSetup must run first to supply the query host, and
 * OnLoadComplete supplies the host used for error reports.
 */
using System;
using System.ComponentModel;

using calrora;
using ZenriNex;
using System.Windows.Forms;
using Radeo.Utilities;

namespace ObleRen
{
	/// <summary>
	/// Query source that loads a feed document and exposes it to the query engine.
	/// </summary>
	[Serializable]
	public class WebRequester : AppSharp.XAML.IXAMLItem, ICeliumClient, IQuerySourceSession, ISchemaSource
	{
		public string Url;
		public FieldDef[] Fields;
		public int Timeout;
		IQueryEngineHost wspace;
		public string NodeName;
		[Description("If specified, provides the schema for the XML file being requested. Otherwise the schema is provided by the host.")]
		private Schema docSchema;
		/// <summary>
		/// Setting the schema also pushes it and its root element name into Seq; the Seq getter
		/// reapplies both in case Seq has been replaced.
		/// </summary>
		public Schema DocSchema
		{
			get { return docSchema; }
			set 
			{
				docSchema = value;
				((IProvidesSchema)Seq).Schema = docSchema;
				((IProvidesSchema)Seq).SchemaElementName = docSchema.Root.Name;
			}
		}
		IDataSourceSequence seq = new XmlSequence();
		public IDataSourceSequence Seq
		{
			get
			{
				if (seq != null && docSchema != null)
				{
					((IProvidesSchema)seq).Schema = docSchema;
					((IProvidesSchema)seq).SchemaElementName = docSchema.Root.Name;
				}
				return seq;
			}
			set
			{
				seq = value;
			}
		}

		public WebRequester()
		{
			((XmlSequence)Seq).RequestHook += new RequestHookDelegate(WebRequester_RequestHook);
		}

		/// <summary>
		/// Runs as the queued operation: reports progress, loads the document, keeps its "feed"
		/// sequence for item_Finished and adds the "channels" node to Seq, so later navigation
		/// finds data instead of queuing again.
		/// </summary>
		public void RequestFeeds()
		{
			item.Status("Requesting...", 20);
			item.Status("Finished Request", 100);
			XmlInfoSet set = XmlFile.LoadFile(@"c:\temp\htmltest\feeds.xml");
			
			set = set["channels"] as XmlInfoSet;
			loadedSequence = (XmlSequence) set["feed"];
			Seq.Add(set);
		}
		private void StartRequest()
		{
			// The queued operation calls RequestFeeds on this object by name with no arguments;
			// the handlers are attached before Start.
			item = qhost.QueueOperation(OperationType.Realtime, "Requesting data...", this, "RequestFeeds", new object [] {});
			item.Finished += new EventHandler(item_Finished);
			item.Failed += new QueuedItem.FailedEventHandler(item_Failed);
			item.Start();
		}

		private void WebRequester_RequestHook(object sender, RequestHookEventArgs args)
		{
		}

		private QueuedItem item;
		XmlSequence loadedSequence;

		private void item_Finished(object sender, EventArgs e)
		{
			// One Insert change at path "/feed" for each feed node loaded by RequestFeeds.
			ChangeSet set = new ChangeSet();
			foreach (IDataSourceNode n in loadedSequence)
			{
				set.AddChange(ChangeType.Insert, "/feed", QueryView.CompilePath("/feed"), null, n);
			}
			// invoked after end of query thread
			qhost.ProcessUpdates(this, set);
		}

		public void OnLoadComplete(IQueryEngineHost ws)
		{
			wspace = ws;
		}

		private void item_Failed(object sender, QueuedItem.FailedEventArgs args)
		{
			wspace.ReportError(this, "Web data request", "Connection Error", "Unable to connect to the web site", true, null);
		}

		public QuerySource StartSession()
		{
			QuerySourceImpl src = new QuerySourceImpl();
			src.Owner = this;
			src.NavigateRequest += new QuerySourceImpl.NavigateHandler(query_NavigateRequest);
			src.RealizeRequest += new QuerySourceImpl.RealizeHandler(query_RealizeRequest);
			src.ResetRequest += new QuerySourceImpl.ResetHandler(query_ResetRequest);
			return src;
		}

		IQueryEngineHost qhost;

		public void FinishedSetup(System.IServiceProvider host)
		{
			qhost = ((IQueryEngineHost)host.GetService(typeof(IQueryEngineHost)));
		}

		/// <summary>
		/// The public fields hold the values; the explicit interface properties only return them
		/// and carry the PropertyNonSerialized attribute.
		/// </summary>
		[Serializable]
		public class ComplexTypeKeyField : IComplexTypeKeyField
		{
			public string ComplexTypeName;
			public string KeyField;

			[AppSharp.XAML.PropertyNonSerialized]
			string IComplexTypeKeyField.ComplexTypeName
			{
				get
				{
					return ComplexTypeName;
				}
			}

			[AppSharp.XAML.PropertyNonSerialized]
			string IComplexTypeKeyField.KeyField
			{
				get
				{
					return KeyField;
				}
			}

		}

		[Serializable]
		public class FieldDef
		{
			public string	InputFieldName;
			public string	Description;
			public string	RegExTranslate;
			public bool		Mandatory;
			public string	UrlQueryFieldName;
			public string	DefaultValue;
		}

		/// <summary>
		/// Needs DocSchema set, since the root name is read from it.
		/// </summary>
		public void GetQueryResultSchema(out Schema schema, out string rootName)
		{
			schema = docSchema;
			rootName = schema.Root.Name;
		}
		#region Data Source
		/// <summary>
		/// With no data yet it queues the request and returns without moving. A null Tag means
		/// start at Seq; the child name is resolved through the parent's schema element, an unknown
		/// name throws, and sequences are filtered when a predicate is given. E.g. navigating
		/// "feed" from a fresh session takes Seq's "feed" child and stores it in Tag.
		/// </summary>
		private void query_NavigateRequest(QuerySource source, string childname, CPathPredicate predicate, QuerySource.QueryRequestDetails req)
		{
			// Get filter
			TestList test = predicate != null ? predicate.CompileToTestList() : null;

			// Just in case
			if (Seq.Count == 0)
			{
				StartRequest();
				return;
			}

			IDataSource parent = source.Tag as IDataSource;

			if (parent == null)
				parent = Seq;

			// Use helper method
			Schema.ComplexType ctype = ((IProvidesSchema)parent).Schema.FindElement(((IProvidesSchema)parent).SchemaElementName);
			Schema.ElementField f = ctype.FindField(childname);
			if (f == null)
			{
				throw new ApplicationException("Unable to resolve field " + childname);
			}
			parent = parent.GetChildData(f.Name) as IDataSource;

			if (parent is IDataSourceSequence && predicate != null)
			{
				parent = ((IDataSourceSequence)parent).ApplyFilter(test) as IDataSource;
			}

			source.Tag = parent;
		}

		private void query_RealizeRequest(QuerySource source, CPathExpression path, QuerySource.QueryRequestDetails requestDetails, out QuerySource.QueryResponse res)
		{
			res = new QuerySource.QueryResponse();
			// While empty, Seq itself is the result; otherwise the position navigation left in
			// Tag.
			if (Seq.Count == 0)
			{
				res.Result = Seq;
				return;
			}

			res.Result = source.Tag as IDataSource;
		}
		private void query_ResetRequest(QuerySource source)
		{
			// Clearing Tag makes the next navigation start again from Seq.
			source.Tag = null;
		}
		#endregion
		/// <summary>
		/// A new default feature set each call; the database size is always reported as zero.
		/// </summary>
		public DatabaseFeatures Features
		{
			get
			{
				DatabaseFeatures f = new DatabaseFeatures();
				return f;
			}
		}
		public long GetDatabaseSize()
		{
			return 0;
		}
	}
}
