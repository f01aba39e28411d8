/*
 * Runs BizScript against a fresh workspace and XmlFileDb store for each test instance. The
 * constructor builds the schema, adds a script library "Lib" holding "Twice", and inserts Ada (36)
 * and Bob (41). Every test therefore starts with exactly those two people. Run passes a script to
 * Workspace.RunScript and returns its untyped result, and PeopleCount builds on Run. Tests assert
 * on returned values, on the store's contents, or on the message of the ApplicationException a bad
 * script throws. NewWorkspace is static and internal so that TestMgrJobs can build its own store
 * the same way.
 */
using System;
using System.IO;
using System.Text;
using ObleRen;
using ObleRen.BizScript;
using XmlDbAdapter;
using Xunit;
using ZenriNex;

namespace Tests.BizScript
{
	// BizScript as the program runs it: Workspace.RunScript, on the workspace ApplicationManager
	// creates, over its default store (an XmlFileDb named "SqlAdapter" holding People, Users and
	// StandingData with its notification subscriptions), and QueryExpressions.Evaluate for
	// expressions.
	public class BizScriptJobs
	{
		/// <summary>
		/// Set only in the constructor. xUnit builds a new instance for each test, so no test sees
		/// another test's changes.
		/// </summary>
		readonly Workspace ws;

		public BizScriptJobs()
		{
			Schema schema = Schema.CreateSimpleSchema("Root", "ID", typeof(string), "People", "Person", "Users", "User", "StandingData", "SD");
			schema.CreateSimpleComplexType("Person", "ID", typeof(string), "Name", typeof(string), "Age", typeof(int));
			schema.CreateSimpleComplexType("User", "ID", typeof(string), "EMail", typeof(string), "FullName", typeof(string));
			schema.CreateSimpleComplexType("SD", "ID", typeof(string), "EMailServer", typeof(string), "FromEMail", typeof(string), "Notifications", "Subscription");
			schema.CreateSimpleComplexType("Subscription", "ID", typeof(string), "User", typeof(string), "Event", typeof(string));
			// People, Users and Notifications are marked as sequences, the lists the scripts
			// insert into and load from.
			schema.Root.FindField("People").Sequence = true;
			schema.Root.FindField("Users").Sequence = true;
			schema.FindElement("SD").FindField("Notifications").Sequence = true;
			ws = NewWorkspace(schema, "Root", "Person", "User", "SD", "Subscription");

			Workspace.ProjectConfig.ScriptLibraryPlugin lib = new Workspace.ProjectConfig.ScriptLibraryPlugin();
			lib.Name = "Lib";
			Workspace.ProjectConfig.ScriptLibraryPluginScript twice = new Workspace.ProjectConfig.ScriptLibraryPluginScript();
			twice.Name = "Twice";
			// With the input record (N=21) the script returns 21 * 2 = 42, as the RunPlugin test
			// expects.
			twice.Script = "return #input/N * 2";
			lib.Scripts.Add(twice);
			ws.ProjConfig.ScriptPlugins.Add(lib);

			// A record written without "for" takes the type of the list it is inserted into.
			Run("insert record (Name=\"Ada\", Age=36) for &root/People at &root/People\n" +
				"insert record (Name=\"Bob\", Age=41) at &root/People");
		}

		// A workspace as ApplicationManager creates it, whose default store is an XmlFileDb named
		// "SqlAdapter" on the schema; the given types are keyed by an ID that defaults to a new GUID.
		internal static Workspace NewWorkspace(Schema schema, params string[] keyedTypes)
		{
			// Every name passed must be an element of the schema, because FindElement's result is
			// used directly.
			foreach (string type in keyedTypes)
			{
				schema.FindElement(type).PrimaryKey.Field1 = "ID";
				schema.FindElement(type).FindField("ID").DefaultValue = "=Guid.NewGuid()";
			}
			schema.Uri = "urn:bizscript-tests";

			// Scripts run here as the program's own caller: no user another test left logged in on
			// this thread.
			Radeo.Utilities.Utility.ActionSender = null;
			Workspace ws = (Workspace)new ApplicationManager(null, null, null, null, false).Engine;
			// A name of its own, so the settings of a real installation are not touched.
			ws.ProjConfig.ShortName = "obleren-bizscript-test-" + Guid.NewGuid().ToString("N");
			XmlFileDb db = new XmlFileDb();
			db.Name = "SqlAdapter";
			db.DatabaseSchema = schema;
			// Each call gets a new temporary folder, so every workspace's default.xml is separate.
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			db.LoadFileWhenDone = Path.Combine(folder, "default.xml");
			ws.Controls.Add(db);
			ws.ProjConfig.DefaultDatabase = "SqlAdapter";
			// Called only after the db has been added to the workspace's controls and named as the
			// default database.
			db.OnLoadComplete(ws);
			return ws;
		}

		object Run(string script)
		{
			string log = null;
			// The log is passed by reference and then ignored. No arguments are given, and "test"
			// is passed as the last argument.
			return ws.RunScript(ws, script, null, null, null, false, new string[0], ref log, "test").UnTypedData;
		}

		double PeopleCount()
		{
			// Count yields a double, so the cast unboxes a double and the tests compare with
			// values such as 3.0.
			return (double)Run("return Count(load(&root/People))");
		}

		[Fact]
		public void ArithmeticAndStringFunctionsGiveTheResult()
		{
			// "ab" becomes "AB", and 2 + 3 * 4 gives 14 by precedence, so the concatenation is
			// "AB14".
			Assert.Equal("AB14", Run("return str:ToUpper(\"ab\") + (2 + 3 * 4)"));
		}

		[Fact]
		public void AVariableIsDeclaredSetAndReturned()
		{
			// Script numbers come back as doubles: 2 + 5 returns 7.0.
			Assert.Equal(7.0, Run("var #x = 2\nset #x = #x + 5\nreturn #x"));
		}

		[Fact]
		public void AnExpressionIsEvaluatedOverARecordAndVariables()
		{
			XmlInfoSet rec = new XmlInfoSet();
			rec["Qty"] = 3.0;
			rec["Price"] = 2.5;
			// The extra variable is passed as a name/value pair. 3 * 2.5 + 1 gives 8.5.
			Assert.Equal(8.5, new QueryExpressions().Evaluate(ws, rec, null, "#input/Qty * #input/Price + #extra", new object[] { "extra", 1.0 }));
		}

		[Fact]
		public void ALoadQueriesTheStoreWithItsOptions()
		{
			// A stored field keeps its schema type, so Age comes back as the int 36, not as a
			// double.
			Assert.Equal(36, Run("return load(&root/People[Name=\"Ada\"] with top 1)/Age"));
			// Sorting by age, descending, and taking the first record gives Bob, who is 41.
			Assert.Equal("Bob", Run("return load(&root/People with sort (Age descending), top 1)/Name"));
		}

		[Fact]
		public void AnInsertedRecordIsStoredAndKnowsItsPath()
		{
			object path = Run("var #r = new record for &root/People\nset #r/Name = \"Cy\"\ninsert #r at &root/People\nreturn GetPath(#r)");

			Assert.Equal(3.0, PeopleCount());
			Assert.Equal("Cy", Run("return load(&root/People[Name=\"Cy\"] with top 1)/Name"));
			// The path names the record by its generated ID key.
			Assert.StartsWith("/People[ID=", path.ToString());
		}

		[Fact]
		public void ASavedChangeAndADeleteReachTheStore()
		{
			// Ada's age is saved and Bob is deleted, so one person remains, aged 37.
			Run("var #a = load(&root/People[Name=\"Ada\"] with top 1)\nset #a/Age = 37\nsave #a\ndelete at &root/People[Name=\"Bob\"]");

			Assert.Equal(1.0, PeopleCount());
			Assert.Equal(37, Run("return load(&root/People[Name=\"Ada\"] with top 1)/Age"));
		}

		[Fact]
		public void IfElseAndLoopRunTheRightLines()
		{
			// Ada (36) adds 10 and Bob (41) adds 1, for a total of 11.
			Assert.Equal(11.0, Run("var #t = 0\nloop through load(&root/People) as #p\n if #p/Age > 40 then\n  set #t = #t + 1\n else\n  set #t = #t + 10\n end if\nend loop\nreturn #t"));
		}

		[Fact]
		public void AScriptPluginRunsThroughRunPlugin()
		{
			Assert.Equal(42.0, Run("return RunPlugin(\"Lib:Twice\", &root, record (N=21))"));
		}

		[Fact]
		public void AParseErrorNamesItsLine()
		{
			ApplicationException ex = Assert.Throws<ApplicationException>(() => Run("var #x = 1\nset #x = = 2"));
			// The parse error is on the second line, "set #x = = 2".
			Assert.Contains("at line 2", ex.Message);
		}

		[Fact]
		public void AMissingFunctionIsReported()
		{
			ApplicationException ex = Assert.Throws<ApplicationException>(() => Run("var #x = 1\nset #x = NoSuchThing(2)"));
			Assert.Contains("'NoSuchThing' was not found", ex.Message);
		}

		[Fact]
		public void AnUndeclaredVariableCannotBeSet()
		{
			ApplicationException ex = Assert.Throws<ApplicationException>(() => Run("set #y = 1"));
			Assert.Contains("'y' not found", ex.Message);
		}

		[Fact]
		public void ReturnAndExitEndTheScript()
		{
			// The loop returns when #i reaches 3, giving 3 * 100 = 300, so the error line is never
			// reached.
			Assert.Equal(300.0, Run("var #i = 0\nwhile #i < 5\n set #i = #i + 1\n if #i = 3 then\n  return #i * 100\n end if\nend while\nerror \"not reached\""));
			// "exit script" ends the run with no value, so the result is null.
			Assert.Null(Run("exit script\nerror \"not reached\""));
		}

		[Fact]
		public void AnIgnoredErrorIsKeptInTheErrorVariable()
		{
			// After "on error ignore", the script carries on and #error holds "boom".
			Assert.Equal("after boom", Run("on error ignore\nerror \"boom\"\nreturn \"after \" + #error"));
		}

		[Fact]
		public void ARangeLoadStartsAtItsZeroBasedRow()
		{
			// With two people, rows are 0 and 1. "range 1 to 2" yields only row 1, a count of 1,
			// while "range 0 to 2" yields both, a count of 2.
			Assert.Equal("1|2", Run("return Count(load(&root/People with range 1 to 2)) + \"|\" + Count(load(&root/People with range 0 to 2))"));
		}

		[Fact]
		public void AnEmptyRecordIsARecord()
		{
			Assert.IsType<XmlInfoSet>(Run("return record ()"));
		}
	
		[Fact]
		public void ANotificationIsMailedToItsSubscribers()
		{
			StringBuilder mail = new StringBuilder();
			int port = Tests.ObleRenWeb.MailJobs.Serve("220 ready", (line, reader, writer) =>
			{
				mail.AppendLine(line);
				if (line.StartsWith("DATA"))
				{
					writer.Write("354 go ahead\r\n");
					writer.Flush();
					for (string data = reader.ReadLine(); data != "."; data = reader.ReadLine())
						mail.AppendLine(data);
				}
				return line.StartsWith("QUIT") ? "221 bye" : "250 OK";
			});

			// The script stores the mail server and sender, adds a user, and subscribes that user
			// to NewPerson through a "Link|@|" path. It then raises NewPerson for Ada, so the mail
			// must go to the user's address with the given subject.
			Run("insert record (EMailServer=\"127.0.0.1:" + port + "\", FromEMail=\"app@example.com\") for &root/StandingData at &root/StandingData\n" +
				"var #u = record (EMail=\"ada@example.com\", FullName=\"Ada L\") for &root/Users\ninsert #u at &root/Users\n" +
				"insert record (User=\"Link|@|\" + GetPath(#u), Event=\"NewPerson\") for &root/StandingData/Notifications at &root/StandingData/Notifications\n" +
				"var #input = load(&root/People[Name=\"Ada\"] with top 1)\nnotify of [ #input ] NewPerson (\"Ada joined\") at GetPath(#input)");

			Assert.Contains("RCPT TO:<ada@example.com>", mail.ToString());
			Assert.Contains("Subject: Ada joined", mail.ToString());
		}
	}
}
