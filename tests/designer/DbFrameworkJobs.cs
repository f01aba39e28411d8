/*
 * Tests that run the Designer's support module against a throwaway Designer store. Most tests open
 * a fresh DesignerHost, make an application with NewApplication through the QuickApplication
 * action, and find its model or server through the path helpers. Each then runs one action,
 * business rule or generator and checks the store or the output. Actions are called by name
 * through d.Run with a target path and exported input data, and some succeed only when a warning
 * code is passed back. Business rules fire on plain Insert calls. The publish test and Serve use
 * the file system and a local HTTP port; the last test uses the demo data source without a host.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using BribeNia.DbFramework.Schema;
using DbfCode;
using Xunit;
using ZenriNex;
using Application = BribeNia.DbFramework.Schema.Application;

namespace Tests.Designer
{
	// The Designer's own code (DbfCode, registered as Code_DbfSupportMod), run on the Designer's
	// store as its actions, type services and business rules run it.
	public class DbFrameworkJobs
	{
		/// <summary>
		/// Runs QuickApplication with no target path and an in-memory XML store, fails the test
		/// with the action's own text if it does not succeed, then reads the new application back
		/// by its name.
		/// </summary>
		static Application NewApplication(DesignerHost d, string name)
		{
			ActionInputTypesNewApp input = new ActionInputTypesNewApp(d.App);
			input.Name = name;
			input.DataStore = DataStoreTypes.InMemXML;
			ActionReturn ret = d.Run("Code_DbfSupportMod", "QuickApplication", null, input.ExportData());
			Assert.True(ret.Successful, ret.ToString());
			return d.App.Queries.SqlDatabase.SelectSingleApplication(Root.Path.Applications(Application.Fields.Name, name));
		}

		/// <summary>
		/// Builds an unsaved field with a fresh GUID as its ID; callers insert it themselves, and
		/// that insert is what makes the Designer's field rules run on it.
		/// </summary>
		static FieldDefinition NewField(DesignerHost d, string name)
		{
			FieldDefinition field = new FieldDefinition(d.App);
			field.ID = Guid.NewGuid().ToString();
			field.Name = name;
			return field;
		}

		/// <summary>
		/// Keys the path by ID rather than Name, so it keeps finding the record after a rule or
		/// action changes the name.
		/// </summary>
		static PathBuilder.ApplicationPath PathOf(Application app)
		{
			return Root.Path.Applications(Application.Fields.ID, app.ID);
		}

		/// <summary>
		/// The model is first fetched through the unkeyed Model() path, because the returned path
		/// needs the model's ID as its key.
		/// </summary>
		static PathBuilder.ModelPath ModelOf(DesignerHost d, Application app)
		{
			Model model = d.App.Queries.SqlDatabase.SelectSingleModel(PathOf(app).Model());
			return PathOf(app).Model(Model.Fields.ID, model.ID);
		}

		[Fact]
		public void QuickApplicationCreatesAnApplicationWithUsersAndConfiguration()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Orders");
				PathBuilder.ApplicationPath appPath = PathOf(app);

				// QuickApplication is expected to set "admin" as the admin user, seed a Users type
				// with a UserID subfield and a StandingData field, and give the server the chosen
				// data store.
				Assert.Equal("admin", app.AdminUserID);
				Assert.NotNull(d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(appPath.Model().Field(FieldDefinition.Fields.Name, "Users").SubType(FieldDefinition.Fields.Name, "UserID")));
				Assert.NotNull(d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(appPath.Model().Field(FieldDefinition.Fields.Name, "StandingData")));
				Assert.Equal(DataStoreTypes.InMemXML, d.App.Queries.SqlDatabase.SelectSingleApplicationServer(appPath.Server()).DataStore);
				Assert.NotNull(d.App.Queries.SqlDatabase.SelectSingleStandingData(Root.Path.StandingData()));
			}
		}

		[Fact]
		public void PublishingWritesConstructionCodeThatCompiles()
		{
			using (DesignerHost d = new DesignerHost())
			{
				// Eight hex characters of a GUID make the application name, and so the publish
				// folder, new on every run.
				string name = "Pub" + Guid.NewGuid().ToString("N").Substring(0, 8);
				Application app = NewApplication(d, name);
				CodeGen gen = new CodeGen();
				gen.App = d.App;

				gen.PublishApplication(PathOf(app), new ActionInputTypesPublishConfig(d.App));

				// Published files are looked for in a folder named after the application, inside
				// the parent of the host's root rather than the root itself.
				string appFiles = Path.Combine(Path.GetDirectoryName(d.Root), name);
				try
				{
					string code = File.ReadAllText(Path.Combine(appFiles, "App_Code", "construction.cs"));
					Assert.Contains("public Schema InternalCreateSchema2(IQueryEngineHost host)", code);
					Assert.Contains("public static ObleRen.ApplicationManager CreateAppManager(string appPath)", code);
					Assert.Contains("\"Users\"", code);

					// compiled as the published application's loader compiles it (DbfAppTestCtl)
					CompilerParameters options = new CompilerParameters();
					// Writing the assembly into appFiles keeps it inside the folder that the
					// finally block deletes.
					options.OutputAssembly = Path.Combine(appFiles, "construction.dll");
					// Each type here is used only to reach its assembly's file path, which is
					// handed to the compiler as a reference for the generated code.
					foreach (Type t in new Type[] { typeof(ObleRen.DbfAppTestCtl), typeof(ControlLib.TextBoxCtl), typeof(GenParser.Parser), typeof(calrora.BetterListBox), typeof(Radeo.Utilities.AutoGrowArray), typeof(ZenriNex.ActionConfig), typeof(AppSharp.TextProcessing.TextMerger), typeof(XmlDbAdapter.DbAdapter), typeof(System.Data.Constraint), typeof(System.Web.HttpApplication), typeof(System.Drawing.Bitmap), typeof(System.Windows.Forms.Application), typeof(System.Xml.NameTable), typeof(System.ComponentModel.AddingNewEventArgs) })
						options.ReferencedAssemblies.Add(t.Assembly.Location);
					CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, code);
					StringBuilder errors = new StringBuilder();
					// Only errors are collected, each as "line: text", so warnings do not fail the
					// test and a failure shows every error in one message.
					foreach (CompilerError e in results.Errors)
						if (!e.IsWarning)
							errors.AppendLine(e.Line + ": " + e.ErrorText);
					Assert.Equal("", errors.ToString());
				}
				finally
				{
					// The recursive delete runs even when an assert above fails, so later runs do
					// not find an old published folder.
					Directory.Delete(appFiles, true);
				}
			}
		}

		[Fact]
		public void ANewFieldNamedWithASuffixGetsItsTypeFromTheNameRule()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Shop");
				PathBuilder.ModelPath model = ModelOf(d, app);
				// With "Unit Price$" the test expects the rule to strip the space and the trailing
				// "$" for the name ("UnitPrice"), keep the spaced form as the title ("Unit
				// Price"), and pick DecimalNumber as the type.
				FieldDefinition price = NewField(d, "Unit Price$");

				// the Designer's business rule (Code_DbfSupportMod ProcessFieldDefNameChange) runs on the insert
				d.App.Queries.SqlDatabase.Insert(model.Field(), price);

				// The record is read back by ID because the rule renames it, so a lookup by "Unit
				// Price$" would not find it.
				FieldDefinition back = d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(model.Field(FieldDefinition.Fields.ID, price.ID));
				Assert.Equal("UnitPrice", back.Name);
				Assert.Equal("Unit Price", back.Title);
				Assert.Equal(DataTypes.DecimalNumber, back.DataType);
			}
		}

		[Fact]
		public void AFieldNameOfMoreThan65CharactersIsRefused()
		{
			using (DesignerHost d = new DesignerHost())
			{
				PathBuilder.ModelPath model = ModelOf(d, NewApplication(d, "Notes"));

				// Sixty-six characters is one past the limit in the test's name; Record.Exception
				// catches what Insert throws so that its message can be checked.
				Exception e = Record.Exception(() => d.App.Queries.SqlDatabase.Insert(model.Field(), NewField(d, new string('x', 66))));

				Assert.NotNull(e);
				Assert.Contains("too long", e.Message);
			}
		}

		[Fact]
		public void RenamingAnApplicationWarnsOfDataLoss()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Crm");
				// The action's input carries only the new Name value.
				XmlInfoSet rename = new XmlInfoSet();
				rename["Name"] = "Crm2";

				// The first run passes no warning code and is expected to fail with an APPNMCH
				// warning instead of renaming.
				ActionReturn warned = d.Run("Code_DbfSupportMod", "ProcessAppNameUpdate", PathOf(app).GetPath(), rename);
				Assert.False(warned.Successful);
				Assert.Contains(warned.Warnings, w => w.WarningCode == "APPNMCH");

				// The same call with that code passed as the extra argument is expected to go
				// through.
				Assert.True(d.Run("Code_DbfSupportMod", "ProcessAppNameUpdate", PathOf(app).GetPath(), rename, "APPNMCH").Successful);
			}
		}

		[Fact]
		public void DropdownNamesAndMemberNamesBecomeIdentifiers()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Fleet");
				PathBuilder.ModelPath model = ModelOf(d, app);
				DropdownList list = new DropdownList(d.App);
				list.ID = Guid.NewGuid().ToString();
				// The double space and the "!" are there to test cleanup: "vehicle  status!" is
				// expected to become "VehicleStatus", and the member "in service" to become
				// "InService" while its title keeps the typed text.
				list.Name = "vehicle  status!";
				d.App.Queries.SqlDatabase.Insert(model.DropdownList(), list);
				PathBuilder.DropdownListPath listPath = model.DropdownList(DropdownList.Fields.ID, list.ID);
				DropdownListMembers member = new DropdownListMembers(d.App);
				member.ID = Guid.NewGuid().ToString();
				member.Name = "in service";
				d.App.Queries.SqlDatabase.Insert(listPath.Members(), member);

				// Each name rule is run directly, with the record's own path as the target and its
				// exported data as the input, as a name change would supply it.
				Assert.True(d.Run("Code_DbfSupportMod", "ProcessDropdownNameChange", listPath.GetPath(), d.App.Queries.SqlDatabase.SelectSingleDropdownList(listPath).ExportData()).Successful);
				PathBuilder.DropdownListMembersPath memberPath = listPath.Members(DropdownListMembers.Fields.ID, member.ID);
				Assert.True(d.Run("Code_DbfSupportMod", "ProcessDropdownMemberNameChange", memberPath.GetPath(), d.App.Queries.SqlDatabase.SelectSingleDropdownListMembers(memberPath).ExportData()).Successful);

				Assert.Equal("VehicleStatus", d.App.Queries.SqlDatabase.SelectSingleDropdownList(listPath).Name);
				DropdownListMembers back = d.App.Queries.SqlDatabase.SelectSingleDropdownListMembers(memberPath);
				Assert.Equal("InService", back.Name);
				Assert.Equal("in service", back.Title);
			}
		}

		[Fact]
		public void SpreadsheetColumnsBecomeTypedFields()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Stock");
				ActionInputTypesImportSpreadsheetStructure input = new ActionInputTypesImportSpreadsheetStructure(d.App);
				input.Title = "Parts";
				// The first row gives the column names. The values are picked so the test can
				// expect one type per column: text gives ShortString, 12 and 40 give
				// IntegerNumber, 1 and 0.25 give FloatingNumber, and yes/no gives Boolean.
				input.SpreadsheetData = "Part,Count,Weight,Active\r\nBolt,12,1,yes\r\nNut,40,0.25,no";

				ActionReturn ret = d.Run("Code_DbfSupportMod", "ImportFromSpreadsheetDataTopLevel", PathOf(app).GetPath(), input.ExportData());

				Assert.True(ret.Successful, ret.ToString());
				// The Title "Parts" is expected to become a top-level field with one subtype per
				// column.
				PathBuilder.FieldDefinitionPath parts = ModelOf(d, app).Field(FieldDefinition.Fields.Name, "Parts");
				Assert.Equal(DataTypes.ShortString, d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(parts.SubType(FieldDefinition.Fields.Name, "Part")).DataType);
				Assert.Equal(DataTypes.IntegerNumber, d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(parts.SubType(FieldDefinition.Fields.Name, "Count")).DataType);
				Assert.Equal(DataTypes.FloatingNumber, d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(parts.SubType(FieldDefinition.Fields.Name, "Weight")).DataType);
				Assert.Equal(DataTypes.Boolean, d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(parts.SubType(FieldDefinition.Fields.Name, "Active")).DataType);
			}
		}

		[Fact]
		public void ASkeemaFileReplacesTheModel()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Library");
				// The model file is written under the host's root. It has a Genre restriction with
				// two entries, a Book type whose display field is Title, a Genre field tied to
				// that restriction, an Author field of complex type Person, and the Person type
				// itself.
				string file = Path.Combine(d.Root, "library.xml");
				File.WriteAllText(file, "<Model><Name>DbFrameworkModel</Name>" +
					"<Restrictions><EnumID>Genre</EnumID><Entries><EntryID>Poetry</EntryID><Title>Poetry</Title><Position>1</Position></Entries><Entries><EntryID>Novel</EntryID><Title>Novel</Title><Position>2</Position></Entries></Restrictions>" +
					"<Types><Name>Book</Name><Title>Book</Title><DisplayField>Title</DisplayField>" +
					"<Fields><Name>ID</Name></Fields>" +
					"<Fields><Name>Title</Name><PrimitiveType>String</PrimitiveType><Mandatory>true</Mandatory></Fields>" +
					"<Fields><Name>Genre</Name><PrimitiveType>String</PrimitiveType><Restriction>Genre</Restriction></Fields>" +
					"<Fields><Name>Author</Name><FieldType>Complex</FieldType><ComplexType>Person</ComplexType></Fields>" +
					"</Types>" +
					"<Types><Name>Person</Name><Fields><Name>Name</Name><PrimitiveType>String</PrimitiveType></Fields></Types></Model>");
				TasksImportSkeema input = new TasksImportSkeema(d.App);
				input.Filename = file;

				ActionReturn ret = d.Run("Code_DbfSupportMod", "ImportSkeemaFile", PathOf(app).GetPath(), input.ExportData());

				Assert.True(ret.Successful, ret.ToString());
				PathBuilder.ModelPath model = ModelOf(d, app);
				// Users, seeded by QuickApplication, is expected to be gone, so the import
				// replaces the model instead of merging into it.
				Assert.Null(d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(model.Field(FieldDefinition.Fields.Name, "Users")));
				PathBuilder.FieldDefinitionPath book = model.Field(FieldDefinition.Fields.Name, "Book");
				// Title is Book's DisplayField in the file, so it is expected to be flagged as the
				// title field.
				Assert.True(d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(book.SubType(FieldDefinition.Fields.Name, "Title")).IsTitle);
				// The file's ID field is expected not to become a subfield.
				Assert.Null(d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(book.SubType(FieldDefinition.Fields.Name, "ID")));
				FieldDefinition genre = d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(book.SubType(FieldDefinition.Fields.Name, "Genre"));
				// The Genre restriction is expected to become a dropdown list named Genre, linked
				// from the field, with one member for each of its two entries.
				Assert.Equal("Genre", Schema.GetForeignLinkFieldDisplay(genre.DropdownList));
				Assert.Equal(2, d.App.Queries.SqlDatabase.SelectDropdownListMembers(Schema.GetForeignLinkFieldPath<PathBuilder.DropdownListPath>(genre.DropdownList).Members()).Count);
			}
		}

		[Fact]
		public void TheDefaultDatabaseIsFetchedFromTheApplicationsServer()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Depot");
				const string exported = "<?xml version=\"1.0\"?><Database><Items><Name>Crate</Name></Items></Database>";
				// Set on the listener thread and read only after the action has returned, by which
				// time the one request has been answered.
				string asked = null;
				int port = Serve(request => { asked = request.Url.PathAndQuery; return exported; });
				ApplicationServer server = d.App.Queries.SqlDatabase.SelectSingleApplicationServer(PathOf(app).Server());
				PathBuilder.ApplicationServerPath serverPath = PathOf(app).Server(ApplicationServer.Fields.ID, server.ID);
				// Points the server record at the local listener; at 256 the test expects the
				// action to ask that host for a different page with a query string.
				server.UrlOfApp = "http://127.0.0.1:" + port + "/dataview.aspx";
				// GetChanges sends just the changed UrlOfApp to the store.
				d.App.Queries.SqlDatabase.Update(serverPath, server.GetChanges());
				ActionInputTypesSetDefaultData input = new ActionInputTypesSetDefaultData(d.App);
				// The action's App input is a foreign link to the server record, not the
				// application.
				input.App = Schema.MakeForeignLinkField("Server", serverPath.GetPath());

				// Serve answers only one request, so this first run, without the "DEF" code, has
				// to stop before fetching for the second run to receive the page.
				Assert.False(d.Run("Code_DbfSupportMod", "ImportDefaultDatabase", null, input.ExportData()).Successful);
				ActionReturn ret = d.Run("Code_DbfSupportMod", "ImportDefaultDatabase", null, input.ExportData(), "DEF");

				Assert.True(ret.Successful, ret.ToString());
				Assert.Equal("/admintools_dlxall.aspx?filterID=public", asked);
				// DownloadFileData makes the query load the stored file's bytes, so the saved
				// default database can be compared as UTF-8 text with what was served.
				ApplicationServerAdvanced.QueryRequest q = new ApplicationServerAdvanced.QueryRequest();
				q.DownloadFileData = true;
				ApplicationServerAdvanced adv = d.App.Queries.SqlDatabase.SelectSingleApplicationServerAdvanced(serverPath.Advanced().GetPath(), q);
				Assert.Equal(exported, Encoding.UTF8.GetString(adv.DefaultDatabase.Bytes));
			}
		}

		// serves one request on 127.0.0.1 with the page answer gives
		static int Serve(Func<HttpListenerRequest, string> answer)
		{
			// Binding to port 0 lets the OS pick a free port; the probe is stopped right away so
			// HttpListener can take that port.
			System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			HttpListener listener = new HttpListener();
			// HttpListener requires prefixes to end with "/".
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			// GetContext blocks until the first request; the thread answers it once and then stops
			// the listener, so any later request goes unanswered.
			Thread t = new Thread(() =>
			{
				HttpListenerContext c = listener.GetContext();
				byte[] page = Encoding.UTF8.GetBytes(answer(c.Request));
				c.Response.ContentType = "text/xml; charset=utf-8";
				c.Response.ContentLength64 = page.Length;
				c.Response.OutputStream.Write(page, 0, page.Length);
				c.Response.Close();
				listener.Stop();
			});
			// A background thread does not keep the process running if the expected request never
			// comes.
			t.IsBackground = true;
			t.Start();
			// Returns before any request arrives; the caller only needs the port to build the URL.
			return port;
		}

		// the Designer's "Submit .Net Code Module" type service on the application
		static ActionReturn Submit(DesignerHost d, Application app, string fileName, byte[] bytes)
		{
			// Wraps the raw bytes as a file named fileName and runs the submit action on the
			// application's path.
			ActionInputTypesSubmitCodeModule input = new ActionInputTypesSubmitCodeModule(d.App);
			FileData dll = new FileData();
			dll.FileName = fileName;
			dll.Bytes = bytes;
			input.DllFile = dll;
			return d.Run("Code_DbfSupportMod", "SubmitDotNetCodeModule", PathOf(app).GetPath(), input.ExportData());
		}

		[Fact]
		public void ADotNetModuleIsSubmittedWithItsMethods()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Hr");
				// The bytes of an assembly already loaded by the tests give a real DLL to submit.
				byte[] dll = File.ReadAllBytes(typeof(AlleRix.Reminders).Assembly.Location);

				ActionReturn ret = Submit(d, app, "AlleRix.dll", dll);

				Assert.True(ret.Successful, ret.ToString());
				CodeModule.QueryRequest q = new CodeModule.QueryRequest();
				q.IsDeepQuery = true;
				q.DeepQueryConfig = new Synchronizer.TransferConfig();
				q.DeepQueryConfig.TransferLongListsWithoutFilters = true;
				// A deep query with TransferLongListsWithoutFilters brings the module's Function
				// list along with it; the module is expected to be named after the file without
				// ".dll".
				CodeModule module = d.App.Queries.SqlDatabase.SelectSingleCodeModule(PathOf(app).Plugin(CodeModule.Fields.Name, "AlleRix").GetPath(), q);
				// The stored Size is expected to equal the number of bytes submitted.
				Assert.Equal(dll.Length, (int)module.Size);
				Assert.NotNull(module.Function.Find(CodeModuleFunction.Fields.Name, "Reminders"));
			}
		}

		[Fact]
		public void AFileThatIsNoAssemblyIsNotSubmitted()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Hr");

				// Text bytes under a .dll name are expected to be refused, leaving no module
				// record named "Notes".
				ActionReturn ret = Submit(d, app, "Notes.dll", Encoding.UTF8.GetBytes("not an assembly"));

				Assert.False(ret.Successful);
				Assert.Null(d.App.Queries.SqlDatabase.SelectSingleCodeModule(PathOf(app).Plugin(CodeModule.Fields.Name, "Notes")));
			}
		}

		[Fact]
		public void ChangingAPluginScriptKeepsItsHistoryInAFile()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Billing");
				string history = Path.Combine(d.Root, "history");
				StandingData sd = d.App.Queries.SqlDatabase.SelectSingleStandingData(Root.Path.StandingData());
				// The history root is set in standing data before the insert, so the rule writes
				// under the host's root.
				sd.ScriptHistoryRoot = history;
				d.App.Queries.SqlDatabase.Update(Root.Path.StandingData(StandingData.Fields.ID, sd.ID), sd.GetChanges());
				CodeModule plugin = new CodeModule(d.App);
				plugin.ID = Guid.NewGuid().ToString();
				plugin.Name = "Tools";
				d.App.Queries.SqlDatabase.Insert(PathOf(app).Plugin(), plugin);
				CodeModuleDbfScriptFunctions func = new CodeModuleDbfScriptFunctions(d.App);
				func.ID = Guid.NewGuid().ToString();
				func.Name = "Total";
				func.Script = "return 1 + 2";

				// the Designer's business rule (Code_DbfSupportMod RecordPluginScriptHistory) runs on the insert
				d.App.Queries.SqlDatabase.Insert(PathOf(app).Plugin(CodeModule.Fields.ID, plugin.ID).DbfScriptFunctions(), func);

				// Files are expected under history/application/plugin/function, here
				// Billing/Tools/Total, with one file per change whose name ends in "_admin.txt"
				// and whose text starts with the script.
				string[] files = Directory.GetFiles(Path.Combine(history, "Billing", "Tools", "Total"));
				Assert.Single(files);
				Assert.EndsWith("_admin.txt", files[0]);
				Assert.StartsWith("return 1 + 2", File.ReadAllText(files[0]));
			}
		}

		[Fact]
		public void AQuickReportLevelStartsFromItsReportsRecord()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Sales");
				PathBuilder.ModelPath model = ModelOf(d, app);
				// Uses the Users type that QuickApplication seeds as the records the report is on.
				FieldDefinition users = d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(model.Field(FieldDefinition.Fields.Name, "Users"));
				PathBuilder.FieldDefinitionPath usersPath = model.Field(FieldDefinition.Fields.ID, users.ID);
				AdhocReportConfig report = new AdhocReportConfig(d.App);
				report.ID = Guid.NewGuid().ToString();
				report.Title = "User List";
				d.App.Queries.SqlDatabase.Insert(usersPath.AdhocReports(), report);
				PathBuilder.AdhocReportConfigLevelPath levels = usersPath.AdhocReports(AdhocReportConfig.Fields.ID, report.ID).Level();

				// The target is the report's Level list, with no input data.
				ActionReturn ret = d.Run("Code_DbfSupportMod", "PrepareQuickReportLevel", levels.GetPath(), null);

				Assert.True(ret.Successful, ret.ToString());
				// the new level's fields come from the records the report is on
				Assert.Equal(usersPath.GetPath() + "/SubType", Schema.GetForeignLinkFieldPath((string)ret.Data.GetChildData("Source")));
			}
		}

		[Fact]
		public void TheLanguageDictionaryListsTheApplicationsTerms()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Travel");
				// The dictionary is built for a one-application sequence; Password and Users are
				// expected among its terms.
				ApplicationSequence apps = new ApplicationSequence(d.App);
				apps.Add(app);
				Localization localization = new Localization();
				localization.App = d.App;

				ReportsDictionaryReport report = localization.GenerateLanguageDictionaryReport(apps);

				Assert.NotNull(report.Dictionary.Find(ReportsDictionaryReportDictionary.Fields.Term, "Password"));
				Assert.NotNull(report.Dictionary.Find(ReportsDictionaryReportDictionary.Fields.Term, "Users"));
			}
		}

		[Fact]
		public void SdkGenerationWritesClassesForTheModel()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Events");
				SDKGen sdk = new SDKGen();
				sdk.App = d.App;

				// Generates with null as the second argument and expects a UserArea class and a
				// SqlDatabase constant in the output.
				ReportsCodeGenStruc code = sdk.GenerateAllStructures(PathOf(app), null);

				Assert.Contains("public partial class UserArea", code.GeneratedCode);
				Assert.Contains("public const string SqlDatabase = \"SqlAdapter\";", code.GeneratedCode);
			}
		}

		[Fact]
		public void TheDemoDataSourceServesTwoStockRecords()
		{
			Schema schema = Schema.CreateSimpleSchema("Root", "ID", typeof(string), "Stock", "Item");
			schema.CreateSimpleComplexType("Item", "ID", typeof(string), "Stock", typeof(string), "Price", typeof(double));
			// The demo source is started with a null first argument and the Item element as its
			// type, outside any DesignerHost.
			ICelExternalDataSource source = new DbfSupportMod.DemoDataSource();
			source.InitializeDataSource(null, schema.FindElement("Item"));

			// A query for the whole list is expected to return two records.
			IDataSourceSequence all = (IDataSourceSequence)source.Query(CPathExpression.Compile("/Stock"), null);
			Assert.Equal(2, all.Count);
			// ItemAt is called with 2 here and 1 below, so positions in these sequences start at
			// 1; the second record's ID then filters the next query.
			string id = ((IDataSourceNode)all.ItemAt(2)).GetChildData("ID").ToString();
			IDataSourceSequence one = (IDataSourceSequence)source.Query(CPathExpression.Compile("/Stock[ID=\"" + id + "\"]"), null);
			Assert.Equal("THERE", ((IDataSourceNode)one.ItemAt(1)).GetChildData("Stock"));
			// Updating is expected to throw ApplicationException, so the demo source can only be
			// read.
			Assert.Throws<ApplicationException>(() => source.Update(CPathExpression.Compile("/Stock"), (IDataSourceNode)one.ItemAt(1), null));
		}
	}
}
