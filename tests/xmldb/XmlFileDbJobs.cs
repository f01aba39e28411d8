/*
 * Tests an XML-file-backed database end to end through an in-process StoreHost. Helpers build a
 * People schema, Person records and ID-keyed paths, and OpenDb binds a schema and a file to a new
 * XmlFileDb. The facts then drive inserts, a query, an update, a delete, a save and a reload from
 * the same file. Every action runs on a fresh StartSession, so what carries between steps is the
 * database object itself and then the saved file.
 */
using System;
using System.IO;
using Xunit;
using XmlDbAdapter;
using ZenriNex;

namespace Tests.XmlDb
{
	public class XmlFileDbJobs
	{
		/// <summary>Root holding a sequence of Person records (ID, Name, Age).</summary>
		internal static Schema PeopleSchema()
		{
			return PeopleSchema("Root", "Age", typeof(int));
		}

		/// <summary>The same with another root name and another third Person field.</summary>
		internal static Schema PeopleSchema(string root, string field, Type type)
		{
			// From the arguments, the root gets a string ID and a People field of Person type; the
			// next lines add the Person fields, make People a sequence and key both levels on ID.
			Schema schema = Schema.CreateSimpleSchema(root, "ID", typeof(string), "People", "Person");
			schema.CreateSimpleComplexType("Person", "ID", typeof(string), "Name", typeof(string), field, type);
			schema.Root.FindField("People").Sequence = true;
			schema.Root.PrimaryKey.Field1 = "ID";
			schema.FindElement("Person").PrimaryKey.Field1 = "ID";
			schema.Uri = "urn:xmldb-tests";
			return schema;
		}

		internal static XmlInfoSet Person(Schema schema, string id, string name, int age)
		{
			XmlInfoSet rec = new XmlInfoSet(schema, "Person");
			rec["ID"] = id;
			rec["Name"] = name;
			rec["Age"] = age;
			return rec;
		}

		internal static CPathExpression PersonPath(string id)
		{
			// AppendPredicate adds an ID test to the People step, so each call selects one Person
			// by key; callers pass its ToString() to update and delete.
			CPathExpression path = CPathExpression.Compile("/People");
			path.AppendPredicate("ID", id);
			return path;
		}

		/// <summary>Checks that the path holds just the one record, with the given age.</summary>
		internal static void AssertOnly(StoreHost host, QuerySource session, string id, int age)
		{
			// Assert.Single fails unless exactly one row comes back, which also proves a deleted
			// record is gone; Convert.ToInt32 accepts the age whether it comes back as a number or
			// as text.
			IDataSourceNode only = Assert.Single(host.Rows(session, "/People"));
			Assert.Equal(id, only.GetChildData("ID"));
			Assert.Equal(age, Convert.ToInt32(only.GetChildData("Age")));
		}

		/// <summary>
		/// The schema and the file to load are set before OnLoadComplete, the only call here that
		/// is given the host.
		/// </summary>
		static XmlFileDb OpenDb(StoreHost host, Schema schema, string file)
		{
			XmlFileDb db = new XmlFileDb();
			db.DatabaseSchema = schema;
			db.LoadFileWhenDone = file;
			db.OnLoadComplete(host);
			return db;
		}

		[Fact]
		public void RecordIsInsertedQueriedChangedDeletedSavedAndLoaded()
		{
			StoreHost host = new StoreHost();
			Schema schema = PeopleSchema();
			string file = Path.Combine(host.Folder, "default.xml");
			XmlFileDb db = OpenDb(host, schema, file);
			// Fresh GUIDs keep the two keys distinct from each other and from anything an earlier
			// run saved to the same folder.
			string ada = Guid.NewGuid().ToString(), bob = Guid.NewGuid().ToString();

			Assert.True(db.StartSession().InsertAction.ExecuteInsert("/People", Person(schema, ada, "Ada", 36), new string[0], false, null).Successful);
			Assert.True(db.StartSession().InsertAction.ExecuteInsert("/People", Person(schema, bob, "Bob", 41), new string[0], false, null).Successful);

			IDataSourceNode found = host.RunSnapshotQueryNode(db.StartSession(), PersonPath(ada), null);
			Assert.Equal("Ada", found.GetChildData("Name"));

			XmlInfoSet change = new XmlInfoSet(schema, "Person");
			change["Age"] = 37;
			// The change record carries only Age, set to 37, and the path picks Ada by her ID; the
			// reload below expects exactly that age.
			Assert.True(db.StartSession().UpdateAction.ExecuteUpdate(PersonPath(ada).ToString(), change, new string[0], false, null).Successful);
			Assert.True(db.StartSession().DeleteAction.ExecuteDelete("Person", PersonPath(bob).ToString(), new string[0], false, null).Successful);
			db.Save(file);

			// A new host and a rebuilt schema mean the reload can see only what Save wrote to the
			// file, while AssertOnly still queries through the first host.
			XmlFileDb reopened = OpenDb(new StoreHost(), PeopleSchema(), file);
			AssertOnly(host, reopened.StartSession(), ada, 37);
		}

		[Fact]
		public void ChangingAMissingRecordFails()
		{
			StoreHost host = new StoreHost();
			Schema schema = PeopleSchema();
			XmlFileDb db = OpenDb(host, schema, Path.Combine(host.Folder, "default.xml"));
			XmlInfoSet change = new XmlInfoSet(schema, "Person");
			change["Age"] = 37;

			// A fresh GUID matches no stored Person, so the update touches no rows and reports
			// failure with a warning instead of throwing.
			ActionReturn ret = db.StartSession().UpdateAction.ExecuteUpdate(PersonPath(Guid.NewGuid().ToString()).ToString(), change, new string[0], false, null);

			Assert.False(ret.Successful);
			Assert.Contains("No rows were effected", ret.Warnings[0].Details);
		}
	}
}
