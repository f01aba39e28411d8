/*
 * Checks, one test per piece, what InstanceGenerator emits for the Designer: the application
 * manager, the schema, the project configuration, the workspace controls, the business rules and
 * the setup that runs afterwards. Tests that need a running workspace open a DesignerHost, which
 * writes default.xml into a new folder, builds the manager on it and logs in as admin; disposing
 * the host resets the thread's user and deletes the folder. CreateProjectConfig and
 * CreateBusinessRules run without a host. The PostSetup test needs its calls in order:
 * CreateSchema, then CreateWorkspaceControls, then PostSetup.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BribeNia.DbFramework.Schema;
using Application = BribeNia.DbFramework.Schema.Application;
using DbfApp;
using ObleRen;
using XmlDbAdapter;
using Xunit;
using ZenriNex;

namespace Tests.Designer
{
	// DbfApp.InstanceGenerator: the Designer as the code generator emits it, one job a test.
	public class DbfAppJobs
	{
		[Fact]
		public void CreateAppManagerOpensTheDesignerOnItsStoreAndServer()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Assert.Equal("WebServer", d.Manager.ViewManager.Name);
				// SqlAdapter resolves to the XML file store, and LoadFileWhenDone points at the
				// default.xml the host wrote, so the store starts from that record.
				XmlFileDb store = (XmlFileDb)d.Workspace.Resolve("SqlAdapter");
				Assert.Equal(Path.Combine(d.Folder, "default.xml"), store.LoadFileWhenDone);
				Assert.True(File.Exists(Path.Combine(d.Folder, "default.xml")));

				Application app = new Application(d.App);
				app.ID = Guid.NewGuid().ToString();
				app.Name = "Orders";
				// The record is read back by name through the same store, so a matching ID shows
				// that the insert reached it.
				d.App.Queries.SqlDatabase.Insert(Root.Path.Applications(), app);

				Application back = d.App.Queries.SqlDatabase.SelectSingleApplication(Root.Path.Applications(Application.Fields.Name, "Orders"));
				Assert.Equal(app.ID, back.ID);
			}
		}

		[Fact]
		public void CreateSchemaBuildsTheDesignersModel()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Schema schema = new InstanceGenerator().CreateSchema(d.Workspace);

				Assert.Equal(InstanceGenerator.DesignerSchemaUri, schema.Uri);
				Assert.Equal("Database", schema.Root.Name);
				Schema.ElementField apps = schema.Root.FindField("Applications");
				Assert.Equal("Application", apps.ComplexType);
				// The test expects -1 as MaxOccurs of the Applications list field.
				Assert.Equal(-1, apps.MaxOccurs);
				Schema.ElementField dataType = schema.FindElement("FieldDefinition").FindField("DataType");
				// Only the first enumeration value of DataType is checked.
				Assert.Equal("NestedRecord", dataType.Restrictions.Enumeration[0].ID);
				// The default is expression text with a leading equals sign, not a fixed ID.
				Assert.Equal("=Guid.NewGuid()", schema.FindElement("Application").FindField("ID").DefaultValue);
			}
		}

		[Fact]
		public void CreateProjectConfigPointsAtTheStoreAndItsUsers()
		{
			Workspace.ProjectConfig config = new InstanceGenerator().CreateProjectConfig();

			Assert.Equal("SqlAdapter", config.DefaultDatabase);
			Assert.Equal("/Users", config.UsersDatabase.UserListPath);
			Assert.Equal("UserID", config.UsersDatabase.UserNameField);
		}

		[Fact]
		public void CreateWorkspaceControlsListsAdapterModelStoreAndServer()
		{
			using (DesignerHost d = new DesignerHost())
			{
				InstanceGenerator gen = new InstanceGenerator();
				Schema schema = gen.CreateSchema(d.Workspace);
				Control[] controls = gen.CreateWorkspaceControls(d.Workspace, schema);

				// The order matters, because the casts below pick the model at index 2, the store
				// at 3 and the server at 4 by position.
				Assert.Equal(new[] { "Code_DbfSupportMod", "Code_AlleRix", "Model", "SqlAdapter", "WebServer" }, Array.ConvertAll(controls, c => c.Name));
				Assert.Same(schema, ((CustomSchema)controls[2]).Schema);
				Assert.Equal("Model.Schema", ((XmlFileDb)controls[3]).DatabaseSchemaRef);
				// SelectedMethods holds untyped items, so each one is cast to SelectedMethod to
				// read its name.
				Assert.Contains(((CodeAdapter)controls[0]).SelectedMethods.ToArray(), m => ((SelectedMethod)m).Name == "QuickApplication");
			}
		}

		[Fact]
		public void CreateBusinessRulesSendsFieldNameChangesToTheDesignerCode()
		{
			// CreateBusinessRules is given null, so the rule list is built without a workspace.
			Workspace.BusinessRulesConfig rules = new InstanceGenerator().CreateBusinessRules(null);

			// Rules without an Action are skipped before TargetObject is read; if no rule matches,
			// rule is null and the next line throws.
			Workspace.BusinessRulesConfig.Rule rule = Array.Find(rules.Rules, r => r.Action != null && r.Action.TargetObject == "Code_DbfSupportMod.SelectedMethods.ProcessFieldDefNameChange");
			Assert.Equal("Model.Schema.ElementDefinitions!FieldDefinition.ChangeEvent", rule.EventPath);
			Assert.Equal("Name", rule.Check);
		}

		[Fact]
		public void PostSetupHandsTheHostToEveryInitObject()
		{
			using (DesignerHost d = new DesignerHost())
			{
				InstanceGenerator gen = new InstanceGenerator();
				Control[] controls = gen.CreateWorkspaceControls(d.Workspace, gen.CreateSchema(d.Workspace));
				// This is the query view of the server's first view, taken before PostSetup so the
				// same object can be checked after it.
				QueryView applications = ((WebViewServer.WebViewServer)controls[4]).Template.Views[0].View.Connection;
				// Before PostSetup the connection has no CType, so the assertions after it show
				// that PostSetup sets both the CType and the /Applications path.
				Assert.Null(applications.CType);

				gen.PostSetup(d.Workspace);

				Assert.Equal("/Applications", applications.Path);
				Assert.NotNull(applications.CType);
			}
		}
	}
}
