/*
 * Runs the MongoDB adapter through StoreHost, with each test on its own address. One test inserts,
 * queries, updates and deletes records; the other shows a unique key on Name refusing a second
 * record with the same name. OpenDb registers the schema with the host under the name the adapter
 * refers to. It then calls OnLoadComplete and Startup, in that order, before returning the
 * adapter.
 */
using System;
using Xunit;
using XmlDbAdapter;
using ZenriNex;

namespace Tests.XmlDb
{
	public class MongoDBAdapterJobs
	{
		/// <summary>
		/// Each OpenDb increments this counter atomically, so the first store uses port 27101 and
		/// no two stores in a run share an address.
		/// </summary>
		static int port = 27100;

		/// <summary>A store of its own for each test: the in-process server is keyed by address.</summary>
		internal static MongoDBAdapter OpenDb(StoreHost host, Schema schema)
		{
			host.Objects["PeopleSchema"] = schema;
			MongoDBAdapter db = new MongoDBAdapter();
			db.DatabaseSchemaRef = "PeopleSchema";
			// Interlocked.Increment keeps each address distinct even when tests run in parallel.
			db.ConnectionString = "mongodb://127.0.0.1:" + System.Threading.Interlocked.Increment(ref port);
			db.OnLoadComplete(host);
			db.Startup(null, EventArgs.Empty);
			return db;
		}

		static void InTransaction(Func<ActionReturn> write)
		{
			// TryTransaction runs the write in a transaction and returns its result as an object.
			// A failed ActionReturn fails the test with its Message.
			ActionReturn ret = (ActionReturn)ZenriNex.Utility.TryTransaction(() => write());
			Assert.True(ret.Successful, ret.Message);
		}

		[Fact]
		public void RecordIsInsertedQueriedChangedAndDeleted()
		{
			StoreHost host = new StoreHost();
			Schema schema = XmlFileDbJobs.PeopleSchema();
			MongoDBAdapter db = OpenDb(host, schema);
			string ada = Guid.NewGuid().ToString(), bob = Guid.NewGuid().ToString();

			// Each write runs in a transaction, as the program runs its actions: the rows are
			// written uncommitted and published when the transaction commits.
			InTransaction(() => db.StartSession().InsertAction.ExecuteInsert("/People", XmlFileDbJobs.Person(schema, ada, "Ada", 36), new string[0], false, null));
			InTransaction(() => db.StartSession().InsertAction.ExecuteInsert("/People", XmlFileDbJobs.Person(schema, bob, "Bob", 41), new string[0], false, null));
			Assert.Equal("Ada", host.RunSnapshotQueryNode(db.StartSession(), XmlFileDbJobs.PersonPath(ada), null).GetChildData("Name"));

			XmlInfoSet change = new XmlInfoSet(schema, "Person");
			change["Age"] = 37;
			InTransaction(() => db.StartSession().UpdateAction.ExecuteUpdate(XmlFileDbJobs.PersonPath(ada).ToString(), change, new string[0], false, null));
			// A null from ExecuteDelete is replaced by a new ActionReturn, so InTransaction always
			// has a result to read.
			InTransaction(() => db.StartSession().DeleteAction.ExecuteDelete("Person", XmlFileDbJobs.PersonPath(bob).ToString(), new string[0], false, null) ?? new ActionReturn());

			// AssertOnly checks that only the updated record, now aged 37, remains.
			XmlFileDbJobs.AssertOnly(host, db.StartSession(), ada, 37);
		}

		[Fact]
		public void UniqueKeyClashIsRefused()
		{
			StoreHost host = new StoreHost();
			Schema schema = XmlFileDbJobs.PeopleSchema();
			Schema.ComplexType.KeyFieldConfig key = new Schema.ComplexType.KeyFieldConfig();
			key.Field1 = "Name";
			schema.FindElement("Person").Keys = new Schema.ComplexType.KeyFieldConfig[] { key };
			MongoDBAdapter db = OpenDb(host, schema);

			// Outside a transaction each insert is committed data at once.
			Assert.True(db.StartSession().InsertAction.ExecuteInsert("/People", XmlFileDbJobs.Person(schema, Guid.NewGuid().ToString(), "Ada", 36), new string[0], false, null).Successful);
			// The second insert has a new ID and a different age but the same Name, the key field.
			ActionReturn clash = db.StartSession().InsertAction.ExecuteInsert("/People", XmlFileDbJobs.Person(schema, Guid.NewGuid().ToString(), "Ada", 52), new string[0], false, null);

			Assert.False(clash.Successful);
			Assert.Equal("A record with that value already exists", clash.Warnings[0].Details);
			// The single remaining row still holds the first record's age of 36, so the clashing
			// insert wrote nothing.
			Assert.Equal(36, Convert.ToInt32(Assert.Single(host.Rows(db.StartSession(), "/People")).GetChildData("Age")));
		}
	}
}
