using System;
using Xunit;
using XmlDbAdapter;
using ZenriNex;

namespace Tests.XmlDb
{
	public class SqlDbAdminJobs
	{
		static SqlCeAdapter2 OpenDb(StoreHost host, Schema schema)
		{
			SqlCeAdapter2 db = new SqlCeAdapter2();
			db.Config.DatabaseSchema = schema;
			db.OnLoadComplete(host);
			db.InitializationComplete();
			return db;
		}

		/// <summary>
		/// Version 2 of the schema drops Person.Age and adds Person.Email: opening the database
		/// with it diffs the stored version 1 definition against it and alters the table in place.
		/// </summary>
		[Fact]
		public void SchemaUpgradeDropsAndAddsFieldsKeepingRecords()
		{
			StoreHost host = new StoreHost();
			Schema v1 = XmlFileDbJobs.PeopleSchema("Database", "Age", typeof(int));
			v1.Version = "1";
			v1.SysVer = 2;	// as the Designer's schemas: root "Database", path kept in _Path and _Path2
			string ada = Guid.NewGuid().ToString();
			Assert.True(OpenDb(host, v1).StartSession().InsertAction.ExecuteInsert("/People", XmlFileDbJobs.Person(v1, ada, "Ada", 36), new string[0], false, null).Successful);

			Schema v2 = XmlFileDbJobs.PeopleSchema("Database", "Email", typeof(string));
			v2.Version = "2";
			v2.SysVer = 2;
			SqlCeAdapter2 upgraded = OpenDb(host, v2);

			IDataSourceNode only = Assert.Single(host.Rows(upgraded.StartSession(), "/People"));
			Assert.Equal("Ada", only.GetChildData("Name"));
			Assert.Null(only.GetChildData("Age"));
			XmlInfoSet change = new XmlInfoSet(v2, "Person");
			change["Email"] = "ada@example.org";
			Assert.True(upgraded.StartSession().UpdateAction.ExecuteUpdate(XmlFileDbJobs.PersonPath(ada).ToString(), change, new string[0], false, null).Successful);
			Assert.Equal("ada@example.org", host.RunSnapshotQueryNode(upgraded.StartSession(), XmlFileDbJobs.PersonPath(ada), null).GetChildData("Email"));
		}
	}
}
