/*
 * Test doubles for the ZenriNex host and data store. TestHost is a RealProxy that answers
 * IQueryEngineHost calls from a dictionary keyed by method name, with built-in answers for
 * snapshot queries and deletes. HostServices hands that proxy to objects that ask for the host
 * during setup. MemoryStore keeps one XmlInfoSet root and acts at once as session owner and as
 * insert, update and delete action. Data builds the Library schema from a text model and fills a
 * store with Book records.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using ZenriNex;

namespace Tests.ZenriNexJobs
{
	// A stand-in for the application host: the members a test gives answer, any other returns its
	// type's default. RunSnapshotQuery walks a path the way the host does: Reset, Navigate each step,
	// then Realize.
	class TestHost : RealProxy
	{
		/// <summary>
		/// Keyed by method name only, so overloads of one name share a handler; each handler gets
		/// the call's argument array, and its result becomes the return value.
		/// </summary>
		public readonly Dictionary<string, Func<object[], object>> Calls = new Dictionary<string, Func<object[], object>>();

		public TestHost() : base(typeof(IQueryEngineHost))
		{
			Calls["RunSnapshotQuery"] = args =>
			{
				QuerySource source = (QuerySource)args[0];
				CPathExpression path = (CPathExpression)args[1];
				// A null third argument is replaced with empty details, so Navigate and Realize
				// always receive an object.
				QuerySource.QueryRequestDetails req = args[2] as QuerySource.QueryRequestDetails ?? new QuerySource.QueryRequestDetails();
				source.Reset();
				foreach (CPathItem item in path.Path)
					source.Navigate(item.Name, item.Predicate, req);
				return source.Realize(path, req).Result;
			};
			// Argument positions 2, 3 and 4 are the delete action, the complex type and the path;
			// the handler returns only the Successful flag.
			Calls["RunDataSourceDelete"] = args => ((IDataDeleteAction)args[2]).ExecuteDelete((string)args[3], (string)args[4], null, false, null).Successful;
		}

		public IQueryEngineHost Host
		{
			// Each read hands out the transparent proxy, whose every interface call lands in
			// Invoke below.
			get { return (IQueryEngineHost)GetTransparentProxy(); }
		}

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			Type rt = ((MethodInfo)call.MethodBase).ReturnType;
			Func<object[], object> f;
			// With no handler, a value-type return gets its default, such as false for bool or 0
			// for int, while void and reference types get null; the null out-argument array sets
			// no out or ref parameter.
			object ret = Calls.TryGetValue(call.MethodName, out f) ? f(call.Args)
				: (rt.IsValueType && rt != typeof(void) ? Activator.CreateInstance(rt) : null);
			return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
		}
	}

	// What a loaded view or schema asks its host for in FinishedSetup.
	class HostServices : IServiceProvider
	{
		IQueryEngineHost host;

		public HostServices(IQueryEngineHost host)
		{
			this.host = host;
		}

		public object GetService(Type serviceType)
		{
			// Any other service type yields null.
			return serviceType == typeof(IQueryEngineHost) ? host : null;
		}
	}

	// An in-memory store over one XmlInfoSet: its sessions navigate by field name and filter by the
	// step's predicate, and it inserts, updates and deletes the records it is given.
	class MemoryStore : IQuerySourceSession, IDataInsertAction, IDataUpdateAction, IDataDeleteAction
	{
		public XmlInfoSet Root;
		public bool FailInserts;
		public QuerySource.QueryRequestDetails LastRequest;

		public MemoryStore(Schema schema)
		{
			Root = new XmlInfoSet(schema, schema.Root.Name);
		}

		public void GetQueryResultSchema(out Schema schema, out string rootType)
		{
			schema = Root.Schema;
			rootType = Root.SchemaElementName;
		}

		public QuerySource StartSession()
		{
			QuerySourceImpl q = new QuerySourceImpl();
			q.Owner = this;
			q.InsertAction = this;
			q.UpdateAction = this;
			q.DeleteAction = this;
			// Each session gets its own cursor, so two sessions from one store walk separately;
			// Reset must come first, since Navigate on a null cursor has no node to read from.
			object current = null;
			q.ResetRequest += s => current = Root;
			q.NavigateRequest += (s, name, pred, req) =>
			{
				object child = ((IDataSourceNode)current).GetChildData(name);
				// Only a sequence with a non-empty predicate is filtered: for
				// /Book[Author="Austen"] the Book sequence is narrowed by the test list compiled
				// from that predicate, while a plain step just moves to the child.
				if (child is IDataSourceSequence && pred != null && pred.Items != null)
					child = ((IDataSourceSequence)child).ApplyFilter(pred.CompileToTestList());
				current = child;
			};
			q.RealizeRequest += (QuerySource s, CPathExpression path, QuerySource.QueryRequestDetails req, out QuerySource.QueryResponse resp) =>
			{
				// The request is kept so a test can inspect which fields the query client asked
				// for.
				LastRequest = req;
				resp = new QuerySource.QueryResponse();
				resp.Result = current;
			};
			return q;
		}

		public long GetDatabaseSize() { return 0; }
		public DatabaseFeatures Features { get { return new DatabaseFeatures(); } }

		// Inserts the record into the sequence the parent path names, e.g. "/Book".
		public ActionReturn ExecuteInsert(string parentPath, IDataSource node, string[] ignoreWarnings, bool validateOnly, UpdateDetails config)
		{
			// Checked before anything else, so a refused insert never creates the sequence.
			if (FailInserts)
				return new ActionReturn("Insert", "The store refused the record");
			// Only the last step names the field, so "/Library/Book" and "/Book" both insert into
			// Book.
			string field = CPathExpression.Compile(parentPath).GetLastPathItem().Name;
			XmlSequence seq = Root.GetChildData(field) as XmlSequence;
			if (seq == null)
			{
				seq = new XmlSequence();
				seq.Schema = Root.Schema;
				// A missing sequence is created on the first insert, typed by the complex type the
				// schema root gives that field.
				seq.SchemaElementName = Root.Schema.Root.FindField(field).ComplexType;
				Root[field] = seq;
			}
			XmlInfoSet copy = new XmlInfoSet(((IProvidesSchema)node).Schema, ((IProvidesSchema)node).SchemaElementName);
			copy.ImportData((IDataSourceNode)node);
			seq.Add(copy);
			return new ActionReturn();
		}

		// Merges the record over the one with its ID.
		public ActionReturn ExecuteUpdate(string nodePath, IDataSource node, string[] ignoreWarnings, bool validateOnly, UpdateDetails config)
		{
			CPathItem item = CPathExpression.Compile(nodePath).GetLastPathItem();
			((XmlInfoSet)((XmlSequence)Root.GetChildData(item.Name)).FindNode("ID", item.GetIDPredicate())).Merge((IDataSourceNode)node);
			return new ActionReturn();
		}

		public ActionReturn ExecuteDelete(string complexType, string path, string[] ignoreWarnings, bool validateOnly, UpdateDetails config)
		{
			// complexType is not used; the path alone picks the sequence and, by its ID predicate,
			// the record to remove.
			CPathItem item = CPathExpression.Compile(path).GetLastPathItem();
			XmlSequence seq = (XmlSequence)Root.GetChildData(item.Name);
			seq.Remove((IDataSourceNode)seq.FindNode("ID", item.GetIDPredicate()));
			return new ActionReturn();
		}

		public Schema.ComplexType Input { get { return null; } }
		public bool IsInputSequence { get { return false; } }
		public string Name { get { return "Memory"; } }
		public string Description { get { return "Memory"; } }
		public string ThrottleByPathField { get { return null; } }
		public bool Throttle { get { return false; } }
		public bool ExpectsContextPath { get { return false; } }
		public Schema.ComplexType ContextPathType { get { return null; } }
		public ActionReturn Execute(IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly) { return new ActionReturn(); }
		public ActionWarning[] GetPossibleWarnings() { return new ActionWarning[0]; }
	}

	static class Data
	{
		// Library holds a list of books: ID (the key), Title, Author and Pages.
		public const string Smodl =
			"schema version 3 uri library\n" +
			"root Library\n" +
			"\tBook :Book []\n" +
			"\n" +
			"type Book\n" +
			"\tID key\n" +
			"\tTitle\n" +
			"\tAuthor\n" +
			"\tPages :decimal\n" +
			"\n";

		public static Schema Library()
		{
			Schema schema = new Schema();
			schema.LoadSmodl(Smodl, null, true);
			return schema;
		}

		public static XmlInfoSet Book(Schema schema, string id, string title, string author, decimal pages)
		{
			XmlInfoSet book = new XmlInfoSet(schema, "Book");
			book["ID"] = id;
			book["Title"] = title;
			book["Author"] = author;
			book["Pages"] = pages;
			return book;
		}

		public static MemoryStore Store(Schema schema, params XmlInfoSet[] books)
		{
			MemoryStore store = new MemoryStore(schema);
			XmlSequence seq = new XmlSequence();
			seq.Schema = schema;
			seq.SchemaElementName = "Book";
			foreach (XmlInfoSet b in books)
				seq.Add(b);
			store.Root["Book"] = seq;
			return store;
		}
	}
}
