/*
 * Runs the full record cycle through SqlCeAdapter, then opens a second adapter on the same
 * StoreHost and checks that the changes persisted. OpenDb sets the schema on the config before
 * calling OnLoadComplete and then InitializationComplete.
 */
using System;
using Xunit;
using XmlDbAdapter;
using ZenriNex;

namespace Tests.XmlDb
{
	public class SqlCeAdapterJobs
	{
		static SqlCeAdapter OpenDb(StoreHost host)
		{
			SqlCeAdapter db = new SqlCeAdapter();
			db.Config.DatabaseSchema = XmlFileDbJobs.PeopleSchema();
			db.OnLoadComplete(host);
			db.InitializationComplete();
			return db;
		}

		[Fact]
		public void RecordIsInsertedQueriedChangedDeletedAndReadAgain()
		{
			StoreHost host = new StoreHost();
			SqlCeAdapter db = OpenDb(host);
			Schema schema = db.Config.DatabaseSchema;
			string ada = Guid.NewGuid().ToString(), bob = Guid.NewGuid().ToString();

			Assert.True(db.StartSession().InsertAction.ExecuteInsert("/People", XmlFileDbJobs.Person(schema, ada, "Ada", 36), new string[0], false, null).Successful);
			Assert.True(db.StartSession().InsertAction.ExecuteInsert("/People", XmlFileDbJobs.Person(schema, bob, "Bob", 41), new string[0], false, null).Successful);
			Assert.Equal("Ada", host.RunSnapshotQueryNode(db.StartSession(), XmlFileDbJobs.PersonPath(ada), null).GetChildData("Name"));

			XmlInfoSet change = new XmlInfoSet(schema, "Person");
			change["Age"] = 37;
			Assert.True(db.StartSession().UpdateAction.ExecuteUpdate(XmlFileDbJobs.PersonPath(ada).ToString(), change, new string[0], false, null).Successful);
			Assert.True(db.StartSession().DeleteAction.ExecuteDelete("Person", XmlFileDbJobs.PersonPath(bob).ToString(), new string[0], false, null).Successful);

			// A new adapter on the same host reads back what was stored. The final check therefore
			// sees the written data, not what the first adapter held in memory.
			SqlCeAdapter reopened = OpenDb(host);
			XmlFileDbJobs.AssertOnly(host, reopened.StartSession(), ada, 37);
		}
	}
}
